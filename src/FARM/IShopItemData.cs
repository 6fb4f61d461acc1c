/*
 * A shop entry exposes its data views, price, name, icon and money flags, plus a Buy call that
 * takes the paying party.
 */
namespace CyreLor.FARM
{
	public interface IShopItemData
	{
		DataBonusFarm Bonus { get; }
		ReferenceBonusGrade Grade { get; }
		DataAction Action { get; }
		Data Data { get; }
		DataTimeWarp TimeWarp { get; }
		DataResource Resource { get; }
		DataPlant Plant { get; }
		DataPurchase Purchase { get; }
		string ResourceID { get; }
		ReferencePriceResource Price { get; }
		string Name { get; }
		string ID { get; }
		bool EnoughMoney { get; }
		bool JustGotMoney { get; }
		bool IsBonus { get; }
		bool IsAction { get; }
		bool IsTimeWarp { get; }
		bool IsPurchase { get; }
		string Icon { get; }

		/// <summary>
		/// Callers that leave out confirmed pass false.
		/// </summary>
		void Buy( IPayer payer, bool confirmed = false );
	}
}
