using System.Collections.Generic;
using System.Linq;

namespace CyreLor.FARM
{
    /// <summary>
    /// A shop offer: a bonus grade, an action, a time warp or an in-app purchase with its price.
    /// Buy asks for Page.PurchaseConfirm first; confirmed, it pays and applies the offer (a
    /// purchase goes to the store).
    /// </summary>
    public class ShopItemData : IShopItemData
    {
        #region Fields
        private readonly Page page;
        private bool enough;
        #endregion

        public ShopItemData(Data data, Page page, ReferenceBonusGrade grade = null)
        {
            Data = data;
            Grade = grade;
            this.page = page;
        }

        #region Properties
        public Data Data { get; private set; }
        public ReferenceBonusGrade Grade { get; private set; }
        public DataBonusFarm Bonus => Data as DataBonusFarm;
        public DataAction Action => Data as DataAction;
        public DataTimeWarp TimeWarp => Data as DataTimeWarp;
        public DataPurchase Purchase => Data as DataPurchase;
        public DataPlant Plant => Bonus != null && Bonus.Reference.SlotAttachment ? Slot.Plant : null;
        private DataSlotFarm Slot => ReferenceType.Slots.GetData<DataSlotFarm>(Bonus.Reference.Slot);
        public ReferencePriceResource Price => IsBonus ? Grade.Price : ((ReferenceAction)Data.Reference).Price;
        public string ResourceID => Price.ResourceId;
        public DataResource Resource => ReferenceType.Resources.GetData<DataResource>(ResourceID);
        public string Name => Data.ReferenceId + ".name";
        public string ID => IsBonus ? Grade.Id : Data.Id;
        public string Icon => "Icons/Shop/" + Data.ReferenceId;
        public bool EnoughMoney => Price.Check(StaticType.ProfileCommon.Instance<IPayer>());
        /// <summary>
        /// True once when the offer became affordable since the last ask.
        /// </summary>
        public bool JustGotMoney
        {
            get
            {
                bool was = enough;
                enough = EnoughMoney;
                return enough && !was;
            }
        }
        public bool IsBonus => Bonus != null;
        public bool IsAction => Action != null;
        public bool IsTimeWarp => TimeWarp != null;
        public bool IsPurchase => Purchase != null;
        #endregion

        #region API
        public void Buy(IPayer payer, bool confirmed = false)
        {
            if (!confirmed)
            {
                ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.PurchaseConfirm, this, page);
                return;
            }

            if (IsPurchase)
            {
                StaticType.InApp.Instance<IInAppListener>().BuyPurchase(Data.Id);
                return;
            }

            if (!Price.Pay(payer))
            {
                return;
            }

            if (IsBonus)
            {
                Bonus.Grade = Grade.Level;
                Bonus.Send();
                if (Bonus.Reference.SlotAttachment && Bonus.ReferenceId.Contains("slot.profits."))
                {
                    Slot.SetProfitMod(Grade.Settings[SettingName.Count].current);
                }
                else if (Bonus.Reference.SlotAttachment)
                {
                    Slot.SetIntervalMod(Grade.Settings[SettingName.Count].current);
                }
                return;
            }

            // A loot-box action's reward is owned boxes (the single one's is the box its card then opens).
            ReferencePriceResource reward = ((ReferenceAction)Data.Reference).Reward;
            if (reward != null)
            {
                double amount = IsTimeWarp ? ReferenceType.Slots.GetDatas<DataSlotsFarm>().CurrentIncome * ((ReferenceRewardEarning)reward).Seconds : reward.Amount;
                payer.GetDatas<DataResources>(ReferenceType.Resources).GetItem<DataResource>(reward.ResourceId).Increment(amount);
            }
        }

        /// <summary>
        /// The offers of a page: on Page.Crops the loot-box actions, else every grade of the bonuses
        /// (of filled slots for slot bonuses), the other actions, the time warps and the purchases.
        /// </summary>
        public static List<IShopItemData> GetOffers(Page page)
        {
            IEnumerable<DataAction> actions = ReferenceType.Actions.GetDatas<DataCollection>().Items.Cast<DataAction>();
            if (page == Page.Crops)
            {
                return actions.Where(x => x.ReferenceId.Contains("lootBox")).Select(x => (IShopItemData)new ShopItemData(x, page)).ToList();
            }

            var grades = ReferenceType.BonusGrades.GetRefs<ReferenceCollection>().All.OfType<ReferenceBonusGrade>();
            return ReferenceType.PermatentBonuses.GetDatas<DataBonusesFarm>().Items.Where(x => !x.Reference.SlotAttachment || ReferenceType.Slots.GetData<DataSlotFarm>(x.Reference.Slot).IsFilled)
                .SelectMany(x => grades.Where(g => g.Bonus == x.ReferenceId).Select(g => (IShopItemData)new ShopItemData(x, page, g)))
                .Concat(actions.Where(x => !x.ReferenceId.Contains("lootBox")).Select(x => new ShopItemData(x, page)))
                .Concat(ReferenceType.TimeWarps.GetDatas<DataCollection>().Items.Select(x => new ShopItemData(x, page)))
                .Concat(ReferenceType.Purchases.GetDatas<DataPurchases>().Items.Select(x => new ShopItemData(x, page))).ToList();
        }
        #endregion
    }
}
