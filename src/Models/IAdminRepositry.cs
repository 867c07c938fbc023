/*
 * Declares the operations for adding voters, candidates and admins.
 */
using System.Web;

namespace WebVALLERO.Models
{
    public interface IAdminRepositry
    {
        void AddVoter(Voter voter);
        void AddCandidate(Candidate candidate);
        void SignUpAdmin(Admin admin);

    }
}
