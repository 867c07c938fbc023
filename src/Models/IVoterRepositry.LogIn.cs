/*
 * One part of the voter repository contract: checking a voter's login credentials.
 */
using System;
using System.Web;

namespace WebVALLERO.Models
{
    public partial interface IVoterRepositry
    {
        Boolean logInVoterDB(Voter voter);
    }
}
