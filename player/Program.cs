using System;

namespace Player
{
    /// <summary>
    /// dotnet run --project player -- &lt;scene&gt; [--platform X] [--save DIR] [--seed N]; then one
    /// command a line from standard input (see Session.Execute).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The first argument is always the scene name; the options follow it.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: player <farm|splat|merge|battle|playfab|services|base> [--platform X] [--save DIR] [--seed N] [--connector connector|onscene|dynamic]");
                return 1;
            }
            string platform = null, save = null;
            int seed = 0;
            // Options are read in pairs after the scene name. An unrecognised option is skipped
            // together with the word after it, and a last option with no value is ignored.
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--platform": platform = args[i + 1]; break;
                    case "--save": save = args[i + 1]; break;
                    // A seed that is not an integer throws here, before any session starts.
                    case "--seed": seed = int.Parse(args[i + 1]); break;
                }
            }
            var session = new Session(args[0], platform, save, seed);
            Console.WriteLine("save: " + session.SaveDir);
            string line;
            // Input ends at end of stream or at a line that is "quit", with or without surrounding
            // spaces.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    Console.Write(session.Execute(line));
                }
                catch (Exception e)
                {
                    // A wrapped exception, as reflection throws, is reported by its cause.
                    Console.WriteLine("error: " + (e.InnerException ?? e));
                }
            }
            return 0;
        }
    }
}
