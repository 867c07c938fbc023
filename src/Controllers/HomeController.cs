using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebVALLERO.Models;

namespace WebVALLERO.Controllers
{
    /// <summary>
    /// Class File for HomeController
    /// </summary>
    public class HomeController : Controller
    {
        /// <summary>
        /// Acction Result for Loggin in a Voter
        /// </summary>
        /// <returns>
        ///     return Index View
        /// </returns>
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        ///     Action Result ot View Sign UP Page 
        /// </summary>
        /// <returns>
        ///     View Sign Up Page
        /// </returns>
        public ActionResult SignUp()
        {
            return View();
        }

        /// <summary>
        ///     To Register a new Voter 
        /// </summary>
        /// <returns>
        ///     Redirect to Index Page
        /// </returns>
        public ActionResult signUpDb()
        {
            Database1Entities d = new Database1Entities();
            Voter v = new Voter();
            // Reads raw form fields instead of a bound model, so model validation attributes do
            // not run here.
            v.Name = Request["user_name"];
            // Only the output of PasswordHash.Make is stored, never the submitted password.
            v.password = PasswordHash.Make(Request["password"]);
            v.Cnic = Request["Cnic"];
            d.Voters.Add(v);
            d.SaveChanges();
            return RedirectToAction("Index");


        }

        /// <summary>
        ///     Action Resut to Check the Page To Sign In the Voter
        /// </summary>
        /// <returns>
        ///     View Sign in 
        /// </returns>
        public ActionResult signIn()
        {
            return View();
        }

        /// <summary>
        ///     To Check if the candidates are available in the List 
        /// </summary>
        /// <returns>
        ///    Return Page 
        /// </returns>
        public ActionResult parties()
        {
            return View();
        }

        /// <summary>
        /// To Sign In User
        /// </summary>
        /// <returns>
        ///     If Exist with that password, Go to index page , if not redirect to singUp page
        /// </returns>
        public ActionResult signInLog()
        {
            String name = Request["user_name"];
            String password = Request["password"];
            Database1Entities d = new Database1Entities();
            // Several voters may share a name, so each row's hash is tested in memory and the
            // first match wins. No match gives null and a redirect to SignUp.
            Voter v = d.Voters.Where(x => x.Name == name).AsEnumerable().FirstOrDefault(x => PasswordHash.Matches(x.password, password));
            if (v == null)
            {
                return RedirectToAction("SignUp");
            }
            else { return RedirectToAction("Index"); }
        }

        /// <summary>
        ///     To Check the Voter Name in the database if Exist
        /// </summary>
        /// <returns>
        ///     Return Success
        /// </returns>
        public JsonResult checkUserName()
        {
            Database1Entities d = new Database1Entities();
            String name = Request["u"];
            // Returns true when the name is already taken. AllowGet is needed because MVC refuses
            // to return JSON to GET requests by default.
            Voter v = d.Voters.FirstOrDefault(x=>x.Name == name);
           
            if (v != null)
            { return Json(true, JsonRequestBehavior.AllowGet); }
            else
            { return Json(false, JsonRequestBehavior.AllowGet); }

        }

        /// <summary>
        /// Action Result to Show Individual Voters in index page
        /// </summary>
        /// <returns>
        ///     View
        /// </returns>
        public ActionResult logInOptions()
        {
            return View();
        }

        /// <summary>
        /// Get the Details of All the Candidates and Return to client
        /// </summary>
        /// <returns>
        ///     Json Result
        /// </returns>
        public JsonResult GetCandidate()
        {
            Database1Entities d = new Database1Entities();
            // Sends every candidate with all fields, including the Picture bytes.
            List<Candidate> c = (from x in d.Candidates select x).ToList();
            return Json(c, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// To Return the Details of the candidates
        /// </summary>
        /// <returns></returns>
        public JsonResult GetCandidateOn()
        {
            String name = Request["u"];
            Database1Entities d = new Database1Entities();
            // Null when no candidate has the name, in which case the client receives a JSON null.
            Candidate c = d.Candidates.FirstOrDefault(x => x.Name.Equals(name));

            return Json(c, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        ///     LogOut the user by Redirect to Index Page
        /// </summary>
        /// <returns></returns>
        public ActionResult LOgOut()
        {
            // Abandon clears the whole session, so both the admin flag and a logged-in voter are
            // dropped.
            Session.Abandon();
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Action Result For Display of the National Assembly Results
        /// </summary>
        /// <returns>
        ///     National Assembly List
        /// </returns>
        public ActionResult NAResult()
        {
            Database1Entities d = new Database1Entities();
            List<NationalAssembly> n = (from x in d.NationalAssemblies select x).ToList();
            return View(n);
        }

        /// <summary>
        /// Return  Views to the Administrator to See all The Voters
        /// </summary>
        /// <returns>
        ///  Return List
        /// </returns>
        public ActionResult VoterDetails()
        {
            // HomeController has no OnActionExecuting filter, so this repeats the admin check from
            // AdminController.
            if ((string)Session["Status"] != "Yes")
            {
                return RedirectToAction("logInAdmin", "Admin");
            }
            Database1Entities d = new Database1Entities();
            List<Voter> l = (from x in d.Voters select x).ToList();
            return View(l);
        }

        /// <summary>
        /// To View All The Candidates to the Administrator 
        /// </summary>
        /// <returns>
        /// Candinate List
        /// </returns>
        public ActionResult CandidateDetails()
        {
             Database1Entities d = new Database1Entities();
             List<Candidate> c = (from x in d.Candidates select x).ToList();
             return View(c);
        }

       

    }
}
