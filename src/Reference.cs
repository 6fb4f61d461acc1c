using System;
using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// One item of the game's config (see ReferencesContainer for the format). Its fields are the
    /// public properties with a setter of its class; Data is its record in the profile, of the
    /// class DataClass names, starting from the values of Start.
    /// </summary>
    public class Reference : IReference
    {
        #region Properties
        private Data data;

        public string Id { get; set; }
        public string ClearVersion { get; set; }
        public long Order { get; set; }
        public ReferenceType Type { get; set; }
        public bool Draw { get; set; }
        public string DataClass { get; set; }
        public Dictionary<string, object> Start { get; set; }

        public Data Data
        {
            get
            {
                if (data == null && !string.IsNullOrEmpty(DataClass))
                {
                    data = (Data)Activator.CreateInstance(JsonHelper.FindType(DataClass), Id, this);
                    if (Start != null) data.Deserealize(Start);
                }
                return data;
            }
        }
        #endregion

        #region Public
        public virtual Dictionary<string, object> Serialize()
        {
            return JsonHelper.Values(this);
        }

        public virtual void Deserealize(Dictionary<string, object> dictionary)
        {
            JsonHelper.Fill(this, dictionary);
        }
        #endregion
    }
}
