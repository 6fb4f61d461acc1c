using System.Linq;
using CyreLor;
using CyreLor.FARM;
using Player;
using Xunit;

namespace Tests
{
    public class FarmTests
    {
        static string Run(Session s, params string[] cmds) { var r = string.Join("", cmds.Select(c => "> " + c + "\n" + s.Execute(c))); System.Console.WriteLine(r); return r; }
        static DataResource Res(string id) => ReferenceType.Resources.GetData<DataResource>(id);

        [Fact]
        public void Explore()
        {
            var s = new Session("farm");
            Run(s, "send UI RequestPage Page.PickPlant data:Slots:slots.0", "click Canvas/WindowPickPlant/itemsParent/ItemPickPlant[plants.corn]/button");
            Run(s, "click Canvas/WindowTopRight/btnShop", "click Canvas/WindowShopFarm/itemsParent/ItemShop[grades.seeds.profits.1]/button", "click Canvas/WindowTopRight/btnShop", "click Canvas/WindowShopFarm/itemsParent/ItemShop[grades.slot.profits.0.1]/button", "click Canvas/WindowPurchaseConfirm/btnClose", "click Canvas/WindowShopFarm/itemsParent/ItemShop[grades.slot.profits.0.1]/button", "click Canvas/WindowPurchaseConfirm/btnAction", "wait 1");
            System.Console.WriteLine(string.Join("\n", Session.Log));
        }
    }
}
