/*
 * Static profile that is also a payer and converts to and from a string-keyed dictionary and JSON
 * text.
 */
using System.Collections.Generic;

namespace CyreLor
{
    public interface IProfileCommon : IStatic, IPayer
    {
        void Deserealize(Dictionary<string, object> data);
        Dictionary<string, object> Serialize();
        string GetJSON();
        Dictionary<string, string> GetJSONValues();

    }
}
