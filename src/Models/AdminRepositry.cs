/*
 * Writes voters, candidates and admins to the database for AdminController. Each call opens and
 * disposes its own Database1Entities, so nothing is shared between calls. AddVoter and SignUpAdmin
 * overwrite the plain password on the passed object with its hash before saving.
 */
using System.Web;

namespace WebVALLERO.Models
{
    public class AdminRepositry : IAdminRepositry
    {
        public void AddVoter(Voter voter)
        {
            using (Database1Entities d = new Database1Entities())
            {
                // Replaces the caller's plain password with the hash, so the caller's object
                // changes too.
                voter.password = PasswordHash.Make(voter.password);
                d.Voters.Add(voter);
                d.SaveChanges();
            }
        }

        public void AddCandidate(Candidate candidate)
        {
            using (Database1Entities d = new Database1Entities())
            {
                d.Candidates.Add(candidate);
                d.SaveChanges();
            }
        }

        public void SignUpAdmin(Admin admin)
        {
            using (Database1Entities d = new Database1Entities())
            {
                // Stores the hash in place of the plain password; AdminController.logInAdmin later
                // checks input with PasswordHash.Matches.
                admin.Password = PasswordHash.Make(admin.Password);
                d.Admins.Add(admin);
                d.SaveChanges();
            }
        }
    }
}
