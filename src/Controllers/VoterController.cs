using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebVALLERO.Models;

namespace WebVALLERO.Controllers
{
    /// <summary>
    ///     Class File for Voter Controler 
    /// </summary>
    public class VoterController : Controller
    {
        IVoterRepositry repo;

        /// <summary>
        ///     Constructor having object of Voter Repositry So we can pass .
        /// </summary>
        /// <param name="repo">Repositry Object </param>
        public VoterController( IVoterRepositry repo)
        {
            this.repo = repo;
        }
        
        /// <summary>
        /// View Sign UP Page
        /// </summary>
        /// <returns></returns>
        public ActionResult signUpVoter()
        {

            return View();
        }

        /// <summary>
        /// To Return Log In Page
        /// </summary>
        /// <returns></returns>
        public ActionResult logInVoter()
        {
            return View();
        }

        /// <summary>
        /// To Check the Login  of the User
        /// </summary>
        /// <param name="voter">
        /// Takes Voter With the Name and Password
        /// </param>
        /// <returns>
        /// If Not Correct return back to signupVoter Page
        /// </returns>
        [HttpPost]
        public ActionResult logInVoter( Voter voter )
        {
            Database1Entities d = new Database1Entities();

            // Uses the same in-memory hash check as the admin login. The first matching voter is
            // accepted.
            Voter found = (from x in d.Voters.Where(v => v.Name.Equals(voter.Name)).AsEnumerable()
                      where PasswordHash.Matches(x.password, voter.password)
                      select x).FirstOrDefault();
            if (found != null)
            {
                // Stores the whole Voter entity, which CastVote, GetCandidate and CastedVote read.
                // Later database changes to this voter are not seen through the session copy.
                this.Session["name"] = found;
                return this.View();
            }
            else
            {
                return this.View("signUpVoter");
            }
        }

        /// <summary>
        /// Check if Name of Voter already Exist in the Database
        /// </summary>
        /// <returns>
        ///     Return Json Result 
        /// </returns>
        public JsonResult Check(  )
        {
            Database1Entities d = new Database1Entities();
            String name = Request["u"];
            // The result is true when at least one voter already has the name.
            int f = (from x in d.Voters
                      where x.Name == name
                     select x).Count();
            if (f == 0)
            {
                return this.Json(false, JsonRequestBehavior.AllowGet);
            }else
            {
                return this.Json(true, JsonRequestBehavior.AllowGet);

            }
        }
         
        
        /// <summary>
        ///     Action Result for Checking and  View Candidate To Cast Vote to
        /// </summary>
        /// <returns>
        ///     Candidates of the Voter 
        /// </returns>
        public ActionResult CastVote()
        {
            Database1Entities d = new Database1Entities();
            // Only candidates of the logged-in voter's national assembly are listed. The value is
            // null when no voter is in session.
            String na = (this.Session["name"] as Voter)?.NationalAssembly;
            List<Candidate> c = (from x in d.Candidates
                                where x.NationalAssembly.Equals(na)
                                select x).ToList();
            return View(c);
            
        }

        /// <summary>
        /// Log Out Voter It will Redirect to Index
        /// </summary>
        /// <returns>
        ///     Return Index Page 
        /// </returns>
        public ActionResult LOgOut()
        {
            this.Session.Abandon();
            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        ///     Return Json Result to Client about Candidates Against 
        /// </summary>
        /// <returns>
        /// Json Result
        /// </returns>
        public JsonResult GetCandidate()
        {
            Database1Entities d = new Database1Entities();
            String na = (this.Session["name"] as Voter)?.NationalAssembly;
            List<Candidate> c = (from x in d.Candidates
                                      where x.NationalAssembly.Equals(na)
                                      select x).ToList();
            return this.Json(c, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        ///     To Check the Cast Vote of the User
        /// </summary>
        /// <returns>
        ///     Returns View
        /// </returns>
        public ActionResult CheckVote()
        {
            return this.View();
        }

        /// <summary>
        /// Cast Vote and Save To the Data base
        /// </summary>
        /// <returns>
        ///     Json Result of the Candidate
        /// </returns>
        public JsonResult CastedVote()
        {
            // Requires a voter in session. Without one the cast yields null, and reading
            // voter.NationalAssembly in the query below throws.
            Voter voter = (Voter)this.Session["name"];
            String name = this.Request["u"];
            Database1Entities d = new Database1Entities();
            // The candidate must both be in the voter's own assembly and match the posted name.
            // Otherwise nothing is saved and only the list is returned.
            var c = from x in d.Candidates
                                 where x.NationalAssembly.Equals(voter.NationalAssembly)
                                 where x.Name.Equals(name)
                                 select x;
            Candidate candidate = c.FirstOrDefault();
            if (candidate != null)
            {
                // Sets the vote on the database row and on the session copy, so the session
                // matches without reloading.
                d.Voters.First(x => x.Id == voter.Id).NationalVote = voter.NationalVote = candidate.Name;
                // There is one tally row per assembly number and candidate CNIC, created with a
                // count of 1 on the first vote.
                NationalAssembly n = d.NationalAssemblies.FirstOrDefault(x => x.NationalAssemblyNo == candidate.NationalAssembly && x.CandidateCnic == candidate.Cnic);
                if (n == null)
                {
                    d.NationalAssemblies.Add(new NationalAssembly { NationalAssemblyNo = candidate.NationalAssembly, CandidateCnic = candidate.Cnic, VotesNo = 1 });
                }
                else
                {
                    // VotesNo is nullable and null counts as zero: null becomes 1 and 4 becomes 5.
                    n.VotesNo = (n.VotesNo ?? 0) + 1;
                }
                // The voter update and the tally change go through a single SaveChanges, so both
                // are written or neither is.
                d.SaveChanges();
            }
            // The assembly's candidate list is returned whether or not a vote was recorded.
            List<Candidate> c1 = (from x in d.Candidates
                                where x.NationalAssembly.Equals(voter.NationalAssembly) select x).ToList();
            
            return this.Json(c1, JsonRequestBehavior.AllowGet);
        }
    }
}
