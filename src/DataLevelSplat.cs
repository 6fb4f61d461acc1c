/*
 * Records timing, step count and skip status for one level attempt, calling the base Data Send
 * once when Begin stamps the start and again when End stamps the finish.
 */
using System.Collections.Generic;

namespace CyreLor
{
    public class DataLevelSplat : Data
    {
        public double StartTime { get; set; }
        public double EndTime { get; set; }
        public long Steps { get; set; }
        /// <summary>
        /// Subtracts StartTime from EndTime, so it is meaningful only after End has run following
        /// Begin.
        /// </summary>
        public double Duration { get { return EndTime - StartTime; } }

        public bool Skipped { get; set; }
        public bool Completed { get; set; }

        /// <summary>
        /// Hides the base Reference with a cast, which throws InvalidCastException if the stored
        /// reference is another IReference type.
        /// </summary>
        public new ReferenceLevelSplat Reference { get { return (ReferenceLevelSplat)base.Reference; } }

        public void Begin()
        {
            StartTime = ExtensionsBase.CurrentTime();
            Send();
        }


        public void End(bool skip, long steps)
        {
            EndTime = ExtensionsBase.CurrentTime();
            Skipped = skip;
            Steps = steps;
            Send();
        }


        public DataLevelSplat(string id, IReference reference) : base(id, reference) { }
        public DataLevelSplat(Dictionary<string, object> data) : base(data) { }

        public override void Deserealize(Dictionary<string, object> data)
        {
            base.Deserealize(data);
        }

        public override Dictionary<string, object> Serialize()
        {
            return base.Serialize();
        }
    }
}
