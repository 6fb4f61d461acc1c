using System;
using System.Collections.Generic;
using System.IO;
using CyreLor;
using Player;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        private const string Scene = "splat";

        private static string NewSaveDir()
        {
            return Path.Combine(Path.GetTempPath(), "cyrelor_data_" + Guid.NewGuid().ToString("N"));
        }

        private static IProfileCommon Profile => StaticType.ProfileCommon.Instance<IProfileCommon>();

        private static DataResource Gold => ReferenceType.Resources.GetDatas<DataResources>().GetItem<DataResource>("resources.gold");

        // Job 4: values set in one run come back when the player starts again on the same save folder.
        [Fact]
        public void ProfileComesBackAfterRestart()
        {
            var dir = NewSaveDir();
            var session = new Session(Scene, saveDir: dir);
            Gold.Increment(42);
            "longs.moves.session".GetData<DataLong>(ReferenceType.Longs).Set(17);
            "strings.login".GetData<DataString>(ReferenceType.Strings).Set("Kira");
            var level = ReferenceType.Scenes.GetDatas<DataLevelsSplat>().CurrentLevel;
            level.Begin();
            session.Execute("wait 3");
            level.End(true, 9);
            double start = level.StartTime, end = level.EndTime;
            Assert.True(end > start);

            new Session(Scene, saveDir: dir);
            Assert.Equal(42, Gold.Value);
            Assert.Equal(17, "longs.moves.session".GetData<DataLong>(ReferenceType.Longs).Value);
            Assert.Equal("Kira", "strings.login".GetData<DataString>(ReferenceType.Strings).Value);
            var again = level.Id.GetData<DataLevelSplat>(ReferenceType.Scenes);
            Assert.NotSame(level, again);
            Assert.Equal(start, again.StartTime);
            Assert.Equal(end, again.EndTime);
            Assert.True(again.Skipped);
            Assert.Equal(9, again.Steps);
        }

        // A resource price refuses to pay more than the payer holds, and takes nothing then.
        [Fact]
        public void PriceRefusesWhenShort()
        {
            new Session(Scene, saveDir: NewSaveDir());
            Gold.Increment(15);
            var price = new ReferencePriceResource { ResourceId = "resources.gold", Amount = 10 };
            bool? answer = null;

            Assert.False(price.Check(Profile, 2));
            Assert.False(price.Pay(Profile, ok => answer = ok, 2));
            Assert.False(answer);
            Assert.Equal(15, Gold.Value);
            Assert.Equal(1, price.GetMaximumCount(Profile));

            Assert.True(price.Pay(Profile, ok => answer = ok));
            Assert.True(answer);
            Assert.Equal(5, Gold.Value);
            Assert.Equal(5, Profile.GetDependence(ReferenceType.Resources, "resources.gold"));
        }

        // A profile read from elsewhere (the cloud copy) rebuilds its records from the saved values
        // alone, and loading it into the live profile changes only what it holds.
        [Fact]
        public void SavedProfileLoadsWithoutReferences()
        {
            new Session(Scene, saveDir: NewSaveDir());
            Gold.Increment(3);
            "strings.login".GetData<DataString>(ReferenceType.Strings).Set("Local");
            var saved = JsonHelper.FromJSON(Profile.GetJSON());
            var strings = (Dictionary<string, object>)saved["strings"];
            strings["items"] = new List<object> { new Dictionary<string, object> { { "Id", "strings.login" }, { "Value", "Cloud" } } };

            var copy = new DataStrings();
            copy.Load("strings", saved);
            Assert.Equal("Cloud", copy.GetItem<DataString>("strings.login").Value);

            saved.Remove("resources");
            Profile.Deserealize(saved);
            Assert.Equal("Cloud", "strings.login".GetData<DataString>(ReferenceType.Strings).Value);
            Assert.Equal(3, Gold.Value);
        }
    }
}
