using System;
using System.Collections.Generic;
using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// The profile's records of one ReferenceType, made from its reference collection. Saved as
    /// its own simple properties plus "items" (each record's Serialize).
    /// </summary>
    public class DataCollection
    {
        #region Properties
        /// <summary>
        /// The key of the collection in the profile ("resources").
        /// </summary>
        public string Id { get; set; }
        public ReferenceCollection Reference { get; private set; }
        /// <summary>
        /// The records of an untyped collection; DataCollection&lt;T&gt; keeps typed ones.
        /// </summary>
        public List<Data> Items { get; } = new List<Data>();
        public virtual IEnumerable<Data> All => Items;
        protected virtual Type ItemType => typeof(Data);

        public event Action OnChangedCollection;
        #endregion

        #region Public
        /// <summary>
        /// Takes the record of every reference that has one.
        /// </summary>
        public virtual void Init(ReferenceCollection reference)
        {
            Reference = reference;
            foreach (var item in reference.All)
            {
                if (item.Data != null) Add(item.Data);
            }
        }

        public virtual void Add(Data item)
        {
            item.Collection = this;
            Items.Add(item);
        }

        public T GetItem<T>(string id) where T : Data
        {
            return All.FirstOrDefault(x => x.Id == id) as T;
        }

        public void Send()
        {
            OnChangedCollection?.Invoke();
        }

        /// <summary>
        /// Reads the collection saved under key in a whole profile, if it is there.
        /// </summary>
        public void Load(string key, Dictionary<string, object> profile)
        {
            object value;
            if (profile.TryGetValue(key, out value) && value is Dictionary<string, object>) Deserealize((Dictionary<string, object>)value);
        }

        public void Load(Dictionary<string, object> data)
        {
            Deserealize(data);
        }

        public virtual Dictionary<string, object> Serialize()
        {
            var result = JsonHelper.Values(this);
            result["items"] = All.Select(x => (object)x.Serialize()).ToList();
            return result;
        }

        /// <summary>
        /// Known records (by id) read their saved values; unknown ones are made from theirs.
        /// </summary>
        public virtual void Deserealize(Dictionary<string, object> data)
        {
            JsonHelper.Fill(this, data.Where(x => x.Key != "items" && x.Key != "Id").ToDictionary(x => x.Key, x => x.Value));
            object items;
            if (!data.TryGetValue("items", out items)) return;
            foreach (Dictionary<string, object> values in (List<object>)items)
            {
                var id = values.FirstOrDefault(x => string.Equals(x.Key, "id", StringComparison.OrdinalIgnoreCase)).Value as string;
                var item = GetItem<Data>(id);
                if (item != null) item.Deserealize(values);
                else Add((Data)Activator.CreateInstance(ItemType, values));
            }
        }
        #endregion
    }

    /// <summary>
    /// A collection of records of one class.
    /// </summary>
    public class DataCollection<T> : DataCollection where T : Data
    {
        public new List<T> Items { get; } = new List<T>();
        public override IEnumerable<Data> All => Items;
        protected override Type ItemType => typeof(T);

        public override void Add(Data item)
        {
            item.Collection = this;
            Items.Add((T)item);
        }
    }
}
