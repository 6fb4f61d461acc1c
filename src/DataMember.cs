/*
 * A leaderboard row that can only be built from a dictionary, so Nick, Score, Place and the rest
 * are read through Data's Deserealize (JsonHelper.Fill).
 */
using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// One row of a leaderboard: Place is zero-based.
    /// </summary>
    public class DataMember : Data
    {
        #region Properties
        public string PlayerId { get; set; }
        public string Nick { get; set; }
        public double Score { get; set; }
        public long Place { get; set; }
        public bool IsMe { get; set; }
        #endregion

        #region Constructors
        public DataMember(Dictionary<string, object> data) : base(data) { }
        #endregion
    }
}
