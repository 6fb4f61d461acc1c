/*
 * Reference record with an id, a ClearVersion string, an order, a type, data and a draw flag,
 * convertible to and from a string-keyed dictionary.
 */
using System.Collections.Generic;

namespace CyreLor
{
    public interface IReference
    {
        string Id { get; }
        string ClearVersion { get; }
        long Order { get; }
        ReferenceType Type { get; }
        Data Data { get; }
        bool Draw { get; }
        Dictionary<string, object> Serialize();
        void Deserealize(Dictionary<string, object> dictionary);
    }
}
