/*
 * Contract for voter and candidate lookups and edits; Ninject resolves it to VoterRepositry for
 * VoterController.
 */
using System.Collections.Generic;

namespace WebVALLERO.Models
{
   public partial interface IVoterRepositry
    {
        IEnumerable<Voter> GetAll();
        Voter Get(int id);
        Voter Add(Voter item);
        void Remove(int id);
        bool Update(Voter item);
        IEnumerable<Candidate> GetAllCandidate();
        Candidate GetCandidate( string name );

    }
}
