/*
 * The profile collection whose records are all DataString texts.
 */
namespace CyreLor
{
    public class DataStrings : DataCollection<DataString> { }
}
