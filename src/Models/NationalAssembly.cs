/*
 * Vote tally for one candidate in one national seat. CastedVote finds a row by NationalAssemblyNo
 * and CandidateCnic, adding one with VotesNo 1 when none exists.
 */
using System;
using System.Web;

namespace WebVALLERO.Models
{
    /// <summary>
    /// National Assembly Class  For Database
    /// </summary>
    public class NationalAssembly
    {
        public int Id { get; set; }
        public string NationalAssemblyNo { get; set; }
        public string CandidateCnic { get; set; }
        /// <summary>
        /// Null counts as zero: CastedVote computes (null ?? 0) + 1 = 1.
        /// </summary>
        public Nullable<int> VotesNo { get; set; }
        public string Winner { get; set; }
    }
}
