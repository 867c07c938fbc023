/*
 * Holds an administrator record; Name and Password are required for model validation, and Password
 * stores a hash once AdminRepositry.SignUpAdmin has run.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace WebVALLERO.Models
{
    /// <summary>
    /// Admin Model Class
    /// </summary>
    public class Admin
    {
        public int Id { get; set; }
        
        [Required(ErrorMessage = "This is Required")]
        public string Name { get; set; }

        [Required(ErrorMessage = "This is Required")]
        public string Password { get; set; }
        public string Cnic { get; set; }
        public string SecretCode { get; set; }
    }
}
