/*
 * Reads and writes voters and candidates through Database1Entities. Each method opens its own
 * context and disposes of it before returning. Results are materialized inside the using block so
 * they stay usable after disposal. Add hashes the password with PasswordHash.Make, and
 * logInVoterDB later checks that stored value with PasswordHash.Matches.
 */
using System;
using System.Collections.Generic;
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
                // The Name filter runs in the database. AsEnumerable moves the password check into
                // memory, because LINQ to Entities cannot translate PasswordHash.Matches into SQL.
                // If any row matches, the result is true, even when several voters share the name.
                int i= dbContext.Voters.Where(x => x.Name == voter.Name).AsEnumerable().Where(y => PasswordHash.Matches(y.password, voter.password)).Count();
                if(i!=0)
                return true;
                else
                return false;

            }
        }

        public IEnumerable<Voter> GetAll()
        {
            using (Database1Entities d = new Database1Entities())
            {
                return d.Voters.ToList();
            }
        }

        public Voter Get(int id)
        {
            using (Database1Entities d = new Database1Entities())
            {
                // Returns null when no voter has this id.
                return d.Voters.FirstOrDefault(x => x.Id == id);
            }
        }

        public Voter Add(Voter item)
        {
            using (Database1Entities d = new Database1Entities())
            {
                // Overwrites the password on the caller's own object, so the caller sees the hash
                // after the call as well.
                item.password = PasswordHash.Make(item.password);
                d.Voters.Add(item);
                d.SaveChanges();
                return item;
            }
        }

        public void Remove(int id)
        {
            using (Database1Entities d = new Database1Entities())
            {
                // RemoveRange over the filter does nothing and throws no error when no voter has
                // this id.
                d.Voters.RemoveRange(d.Voters.Where(x => x.Id == id));
                d.SaveChanges();
            }
        }

        public bool Update(Voter item)
        {
            using (Database1Entities d = new Database1Entities())
            {
                Voter v = d.Voters.FirstOrDefault(x => x.Id == item.Id);
                if (v == null)
                    return false;
                // Copies item's values onto the tracked row, so SaveChanges updates only the
                // columns that differ.
                d.Entry(v).CurrentValues.SetValues(item);
                d.SaveChanges();
                return true;
            }
        }

        public IEnumerable<Candidate> GetAllCandidate()
        {
            using (Database1Entities d = new Database1Entities())
            {
                return d.Candidates.ToList();
            }
        }

        public Candidate GetCandidate(string name)
        {
            using (Database1Entities d = new Database1Entities())
            {
                // Returns null when no candidate has this name; if several share it, whichever row
                // the database returns first.
                return d.Candidates.FirstOrDefault(x => x.Name == name);
            }
        }
    }
}
