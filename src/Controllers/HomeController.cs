/*
 * Serves the site's pages from one entity context that is disposed with the controller. Index
 * shows up to ten services to anonymous visitors and to signed-in users who are not providers. It
 * sends providers to the Provider action, judged by the Mst_LoginDetails object kept in Session
 * under "UserDetails". The remaining actions only render their views.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Urbans.Models;

namespace Urbans.Controllers
{
    public class HomeController : Controller
    {
        private UrbanEntities urban = new UrbanEntities();


        public ActionResult Index()
        {

            if (!User.Identity.IsAuthenticated)
            {
                // With no OrderBy, Take(10) returns the first ten rows in whatever order the store
                // yields.
                ViewBag.Top = urban.Mst_Services.Take(10).ToList();
                return View();
            }
            else
            {
                var loginDetails = Session["UserDetails"] as Mst_LoginDetails;
                // The null-conditional test with == true sends both a missing session entry and a
                // null IsProvider to the else branch, so only an explicit true redirects.
                if (loginDetails?.IsProvider == true)
                {
                    return RedirectToAction("Provider");
                }
                else
                {
                    ViewBag.Top = urban.Mst_Services.Take(10).ToList();
                    return View();
                }
            }
        }
        public ActionResult Provider()
        {
            return View();
        }
        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }
        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }
        public ActionResult Blog()
        {
            return View();
        }
        public ActionResult TopProviders()
        {
            return View();
        }
        public ActionResult ContactUs()
        {
            return View();
        }
        public ActionResult AboutUs()
        {
            return View();
        }

        protected override void Dispose(bool disposing)
        {
            // The context is released only on an explicit dispose, not during finalization.
            if (disposing) urban.Dispose();
            base.Dispose(disposing);
        }
    }
}
