using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace WebVALLERO.Models
{
   public partial interface IVoterRepositry
    {
        IEnumerable<Voter> GetAll();
        Voter Get(int name);
        Voter Add(Voter item);
        void Remove(int id);
        bool Update(Voter item);
        IEnumerable<Candidate> GetAllCandidate();
        Candidate GetCandidate( string name );

    }
}
