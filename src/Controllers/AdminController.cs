using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebVALLERO.Models;

namespace WebVALLERO.Controllers
{
    /// <summary>
    ///     Controller Class to Handle the Admin Side
    /// </summary>
    public class AdminController : Controller
    {
        private IAdminRepositry repo;

        /// <summary>
        ///     Dependancy Injection of the Repositry inside Controller Using Ninject
        /// </summary>
        /// <param name="obj">
        ///     Repositry Object
        /// </param>
        public AdminController( IAdminRepositry obj )
        {
            this.repo = obj;
        }

        /// <summary>
        ///     Lets only a logged in Admin past the Log In and Sign Up pages
        /// </summary>
        protected override void OnActionExecuting( ActionExecutingContext filterContext )
        {
            // Every action except the two named here requires Session["Status"] to be "Yes", and a
            // missing session value fails the check. The names are compared as strings, so
            // renaming either action locks it behind login.
            String action = filterContext.ActionDescriptor.ActionName;
            if (action != "logInAdmin" && action != "SignUpAdmin" && (string)this.Session["Status"] != "Yes")
            {
                filterContext.Result = this.RedirectToAction("logInAdmin");
            }
        }
        
        /// <summary>
        ///     To View Sign Up Page
        /// </summary>
        /// <returns></returns>
        public ActionResult SignUpAdmin()
        {
            return this.View();
        }

        /// <summary>
        ///     To save Admin to the Database
        /// </summary>
        /// <param name="admin">
        ///     Admin Class Object
        /// </param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SignUpAdmin( Admin admin )
        {
           Database1Entities db = new Database1Entities();
           // Anyone may create the first admin while the Admins table is empty. After that, only a
           // logged-in admin can add more.
           if (db.Admins.Any() && (string)this.Session["Status"] != "Yes")
           {
               return this.RedirectToAction("logInAdmin");
           }
           // The repository replaces the plain password with its hash before saving.
           this.repo.SignUpAdmin(admin);
           return this.View();
        }

        /// <summary>
        ///     To Remove Voter from Database 
        /// </summary>
        /// <returns>
        ///     Returns View
        /// </returns>
        public ActionResult DeleteVoter(  )
        {
            
            return this.View();
        }


        /// <summary>
        ///     To Remove voter in the Database by Name 
        /// </summary>
        /// <param name="v">
        ///     Voter Details in Object Type
        /// </param>
        /// <returns>
        ///     View
        /// </returns>
        [HttpPost]
        public ActionResult DeleteVoter( Voter v )
        {
          
           Database1Entities d = new Database1Entities();
           // Removes every voter with this name, not just one. With no match, SaveChanges has
           // nothing to write.
           var vs = from x in d.Voters
                    where x.Name.Equals(v.Name)
                    select x;
           foreach (var item in vs)
           {
                d.Voters.Remove(item);
           }
           d.SaveChanges();
           return this.View();
        }

        public ActionResult DeleteCandidate()
        {

            return this.View();
        }


        /// <summary>
        ///     To Remove candidate in the Database by Name 
        /// </summary>
        /// <param name="v">
        ///     Candidate Details in Object Type
        /// </param>
        /// <returns>
        ///     View
        /// </returns>
        [HttpPost]
        public ActionResult DeleteCandidate(Candidate v)
        {

            Database1Entities d = new Database1Entities();
            // As with voters, every candidate sharing the name is removed.
            var vs = from x in d.Candidates
                     where x.Name.Equals(v.Name)
                     select x;
            foreach (var item in vs)
            {
                d.Candidates.Remove(item);
            }
            d.SaveChanges();
            return this.View();
        }
        /// <summary>
        ///     View LogIn Page for Admin
        /// </summary>
        /// <returns>
        ///     View
        /// </returns>
        public ActionResult logInAdmin()
        {
            return this.View();
        }

        /// <summary>
        ///     To Log in / Admin
        /// </summary>
        /// <param name="voter">
        ///     The Voter Details If it is Possible To add LogIn for the Voter
        /// </param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult logInAdmin( Voter voter )
        {
            Database1Entities d = new Database1Entities();

            // The name filter runs in the database. AsEnumerable then brings the matches into
            // memory because PasswordHash.Matches cannot be translated to SQL. Zero matches sends
            // the user to the sign-up view.
            int num = (from x in d.Admins.Where(a => a.Name.Equals(voter.Name)).AsEnumerable()
                      where PasswordHash.Matches(x.Password, voter.password)
                      select x).Count();
            if (num != 0)
            {
                // OnActionExecuting and HomeController.VoterDetails both check this exact value.
                this.Session["Status"] = "Yes";
                return this.View();
            }
            else
            {
                return this.View("SignUpAdmin");
            }
        }
         
        /// <summary>
        ///     To Handle View for Adding Voter
        /// </summary>
        /// <returns></returns>
        public ActionResult AddVoter()
        {
            return this.View();
        }

        /// <summary>
        ///     To Save Details of Voter
        /// </summary>
        /// <param name="voter"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AddVoter( Voter voter )
        {
                // The repository hashes the password in place before saving.
                this.repo.AddVoter(voter);
                return this.View();
        }

        /// <summary>
        ///     To Show Page to ADD Candidate
        /// </summary>
        /// <returns></returns>
        public ActionResult AddCandidate()
        {
            return this.View();
        }

        /// <summary>
        ///     To Save Details of Candidate
        /// </summary>
        /// <param name="candidate"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AddCandidate( Candidate candidate )
        {
            
            this.repo.AddCandidate(candidate);
            return this.View();
            
        }

        /// <summary>
        ///     For View to Update the Details of the Voter
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateVoter()
        {
             String cnic = "12345-1234567-1";
             Database1Entities d = new Database1Entities();
             var v = from x in d.Voters
                    where x.Cnic.Equals(cnic)
                    select x;
             return this.View(v);
        }

        [HttpPost]
        public ActionResult UpdateVoter( Voter voter )
        {
            
             Database1Entities db = new Database1Entities();
             // Rows are found by CNIC, so the CNIC itself cannot be changed here, and every row
             // with that CNIC receives the same values.
             var v = from x in db.Voters where x.Cnic.Equals(voter.Cnic) select x;
             foreach (Voter v1 in v)
             {
                 v1.City = voter.City;
                 v1.Name = voter.Name;
                 v1.PollingStation = voter.PollingStation;
                 v1.ProvincialAssembly = voter.ProvincialAssembly;
                 // A posted value equal to the stored hash means the password was left unchanged,
                 // so it is kept. Any other value, for example "abc", is taken as a new plain
                 // password and hashed.
                 v1.password = voter.password == v1.password ? v1.password : PasswordHash.Make(voter.password);
             }
             db.SaveChanges();
             return this.View();
        }



      }
}
