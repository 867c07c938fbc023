/*
 * Holds a candidate; Required fields drive MVC validation. NationalAssembly is the seat that
 * VoterController matches against a voter's seat, and Cnic becomes CandidateCnic in a
 * NationalAssembly tally row.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
namespace WebVALLERO.Models
{
    public class Candidate
    {
        public int Id { get; set; }
        [Required(ErrorMessage = "This is Required")]
        
        public String Name { get; set; }

        [Required(ErrorMessage = "This is Required")]
        public String Cnic { get; set; }
        public String Description { get; set; }
        public String Party { get; set; }

        [Required(ErrorMessage = "This is Required")]
        public String symbol { get; set; }
        public String Qualification { get; set; }
        [Required(ErrorMessage = "This is Required")]
        public String Account { get; set; }
        /// <summary>
        /// Raw image bytes; JSON responses from GetCandidate include them.
        /// </summary>
        public byte[] Picture { get; set; }

        /// <summary>
        /// Compared by string equality, so "NA-1" and "na-1" name different seats.
        /// </summary>
        public string NationalAssembly { get; set; }
        public string ProvincialAssembly { get; set; }
    }
}
