using System;
using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// One record of the player's profile, made from its reference. Serialize/Deserealize carry
    /// every public property with a setter of simple type (see JsonHelper), so subclasses only add
    /// properties.
    /// </summary>
    public class Data
    {
        #region Properties
        private string referenceId;

        public string Id { get; private set; }
        public IReference Reference { get; private set; }
        public string ReferenceId
        {
            get { return Reference != null ? Reference.Id : referenceId; }
            private set { referenceId = value; }
        }
        /// <summary>
        /// The collection that holds this record; it hears every Send.
        /// </summary>
        public DataCollection Collection { get; set; }

        public event Action OnChangedItem;
        #endregion

        #region Constructors
        public Data(string id, IReference reference)
        {
            Id = id;
            Reference = reference;
        }

        public Data(Dictionary<string, object> data)
        {
            Deserealize(data);
        }
        #endregion

        #region Public
        /// <summary>
        /// Tells the listeners of the record and of its collection that it changed.
        /// </summary>
        public void Send()
        {
            OnChangedItem?.Invoke();
            Collection?.Send();
        }

        /// <summary>
        /// The amount this record holds for prices and requirements (IPayer.GetDependence).
        /// </summary>
        public virtual long GetDependence()
        {
            return 0;
        }

        public virtual Dictionary<string, object> Serialize()
        {
            return JsonHelper.Values(this);
        }

        public virtual void Deserealize(Dictionary<string, object> data)
        {
            JsonHelper.Fill(this, data);
        }
        #endregion
    }
}
