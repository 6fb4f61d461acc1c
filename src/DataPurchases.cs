/*
 * The profile collection whose records are all DataPurchase counts.
 */
namespace CyreLor
{
    public class DataPurchases : DataCollection<DataPurchase> { }
}
