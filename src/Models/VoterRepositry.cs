using System;
using System.Linq;
using System.Web;

namespace WebVALLERO.Models
{
    public class VoterRepositry : IVoterRepositry
    {
        public bool logInVoterDB(Voter voter)
        {

            using (Database1Entities dbContext = new Database1Entities())
            {
                int i= dbContext.Voters.Where(x => x.Name == voter.Name).Where(y => y.password == voter.password).Count();
                if(i!=0)
                return true;
                else
                return false;

            }
        }
    }
}
