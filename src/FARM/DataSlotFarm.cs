using System;
using System.Collections.Generic;

namespace CyreLor.FARM
{
    /// <summary>
    /// A farm slot: the plant in it and the multipliers of its profit and of its interval.
    /// </summary>
    public class DataSlotFarm : Data
    {
        #region Properties
        public string PlantId { get; set; }
        public double ProfitMod { get; set; } = 1;
        public double IntervalMod { get; set; } = 1;
        public new ReferenceSlotFarm Reference => (ReferenceSlotFarm)base.Reference;
        public bool IsFilled => !string.IsNullOrEmpty(PlantId);
        public DataPlant Plant => IsFilled ? ReferenceType.Plants.GetData<DataPlant>(PlantId) : null;
        /// <summary>
        /// Gold per second.
        /// </summary>
        public double Income => IsFilled ? Plant.Reference.Profit * ProfitMod * IntervalMod / Plant.Reference.Interval : 0;

        public event Action OnLocalIntervalModChanged, OnLocalProfitsModChanged;
        #endregion

        public DataSlotFarm(string id, IReference reference) : base(id, reference) { }
        public DataSlotFarm(Dictionary<string, object> data) : base(data) { }

        #region API
        /// <summary>
        /// Plants the plant here; a plant planted for the first time is opened.
        /// </summary>
        public void Sow(DataPlant plant)
        {
            PlantId = plant.Id;
            if (!plant.Opened)
            {
                plant.Opened = true;
                plant.Send();
            }
            Send();
        }

        public void SetProfitMod(double value)
        {
            ProfitMod = value;
            Send();
            OnLocalProfitsModChanged?.Invoke();
        }

        /// <summary>
        /// value times as many harvests in the same time.
        /// </summary>
        public void SetIntervalMod(double value)
        {
            IntervalMod = value;
            Send();
            OnLocalIntervalModChanged?.Invoke();
        }
        #endregion
    }
}
