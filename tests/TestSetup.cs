using Xunit;

// The engine stand-in is one process-wide world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    internal static class SavedProfile
    {
        /// <summary>
        /// A new save folder that holds this profile (profile.json), as an earlier run leaves it.
        /// </summary>
        public static string Folder(string profile)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cyrelor-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "profile.json"), profile);
            return folder;
        }
    }
}
