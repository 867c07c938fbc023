using System;
using System.Web;

namespace WebVALLERO.Models
{
    public interface IVoterRepositry
    {
        Boolean logInVoterDB(Voter voter);
    }
}
