using System;
using System.Collections.Generic;
using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// The config items of one ReferenceType (or a list inside an item), with the collection's own
    /// fields. See ReferencesContainer for the format.
    /// </summary>
    public class ReferenceCollection
    {
        #region Properties
        /// <summary>
        /// The key of the profile's collection ("resources").
        /// </summary>
        public string Id { get; set; }
        public ReferenceType Type { get; set; }
        /// <summary>
        /// The DataCollection class the profile makes from this one; none, no profile data.
        /// </summary>
        public string Collection { get; set; }
        /// <summary>
        /// Default Reference class and Data class of the items.
        /// </summary>
        public string ItemClass { get; set; }
        public string ItemData { get; set; }
        /// <summary>
        /// The items of an untyped collection; ReferenceCollection&lt;T&gt; keeps typed ones.
        /// </summary>
        public List<Reference> Items { get; } = new List<Reference>();
        public virtual IEnumerable<Reference> All => Items;
        protected virtual Type ItemType => typeof(Reference);
        #endregion

        #region Public
        public T GetItem<T>(string id) where T : Reference
        {
            return All.FirstOrDefault(x => x.Id == id) as T;
        }

        protected virtual void Add(Reference item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// Sets the collection's fields, then makes the items (their class: "class", else ItemClass,
        /// else the collection's item class), each with this Type and ItemData unless it names its own.
        /// </summary>
        public virtual void Deserealize(Dictionary<string, object> data)
        {
            JsonHelper.Fill(this, data.Where(x => x.Key != "items").ToDictionary(x => x.Key, x => x.Value));
            object items;
            if (!data.TryGetValue("items", out items)) return;
            var itemType = ItemClass != null ? JsonHelper.FindType(ItemClass) : ItemType;
            foreach (Dictionary<string, object> values in (List<object>)items)
            {
                var item = (Reference)JsonHelper.Create(new Dictionary<string, object> { { "Type", Type }, { "DataClass", ItemData } }
                    .Concat(values).GroupBy(x => x.Key).ToDictionary(x => x.Key, x => x.Last().Value), itemType);
                Add(item);
            }
        }
        #endregion
    }

    /// <summary>
    /// A collection of items of one class.
    /// </summary>
    public class ReferenceCollection<T> : ReferenceCollection where T : Reference
    {
        public new List<T> Items { get; } = new List<T>();
        public override IEnumerable<Reference> All => Items;
        protected override Type ItemType => typeof(T);

        protected override void Add(Reference item)
        {
            Items.Add((T)item);
        }
    }
}
