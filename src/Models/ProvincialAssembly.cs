/*
 * Vote tally for one candidate in one provincial seat, shaped like NationalAssembly and exposed as
 * Database1Entities.ProvincialAssemblies.
 */
using System;
using System.Web;

namespace WebVALLERO.Models
{
    /// <summary>
    /// Provincial Assembly Class for Database
    /// </summary>
    public class ProvincialAssembly
    {
        public int Id { get; set; }
        public string ProvincialAssemblyNo { get; set; }
        public string CandidateCnic { get; set; }
        public Nullable<int> VotesNo { get; set; }
        public string Winner { get; set; }
    }
}
