/*
 * Checks that the profile survives a restart: a second Session on the same save folder must bring
 * back resources, longs, strings and level results set in the first. A fresh temporary folder for
 * each run keeps saved state from leaking between tests.
 */
using System;
using System.IO;
using CyreLor;
using Player;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        private const string Scene = "splat";

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every call names a new folder.
        /// </summary>
        private static string NewSaveDir()
        {
            return Path.Combine(Path.GetTempPath(), "cyrelor_data_" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Looked up again on every read, so after the restart the value comes from the data the
        /// current session holds.
        /// </summary>
        private static DataResource Gold => ReferenceType.Resources.GetDatas<DataResources>().GetItem<DataResource>("resources.gold");

        // Values set in one run come back when the player starts again on the same save folder.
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
            // Advances simulated time so that EndTime comes out greater than StartTime.
            session.Execute("wait 3");
            // After the reload, Skipped is true and Steps is 9, matching these two arguments.
            level.End(true, 9);
            double start = level.StartTime, end = level.EndTime;
            Assert.True(end > start);

            // Same folder, new session: the level found below is a different object with the same
            // times, so its values were read from the save.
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
    }
}
