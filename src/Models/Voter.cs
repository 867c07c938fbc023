/*
 * A voter record that the repository stores directly as a row of the Voters set.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace WebVALLERO.Models
{
    public class Voter
    {
        public int Id { get; set; }

        /// <summary>
        /// Name, Cnic and password are the only fields that data-annotation validation requires,
        /// and each shows the same message; the remaining fields accept null or empty values.
        /// </summary>
        [Required(ErrorMessage = "This is Required")]
        public string Name { get; set; }

        [Required(ErrorMessage = "This is Required")]
        public string Cnic { get; set; }

        /// <summary>
        /// Add stores a PasswordHash.Make result here, and logInVoterDB compares the submitted
        /// value against it.
        /// </summary>
        [Required(ErrorMessage = "This is Required")]
        public string password { get; set; }

        public string NationalAssembly { get; set; }
        public string ProvincialAssembly { get; set; }
        public string SecretCode { get; set; }
        public string NationalVote { get; set; }
        public string ProvincialVote { get; set; }
        public string City { get; set; }
        public string PollingStation { get; set; }
    }
}
