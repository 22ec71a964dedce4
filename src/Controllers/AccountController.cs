/*
 * Handles sign-in and two sign-up flows against the UrbanEntities database. Sign-up hashes the
 * password once and writes it to two tables inside one transaction: a role-specific table and the
 * shared Mst_LoginDetails table. Because of that, login only needs to read Mst_LoginDetails. Login
 * matches by email, verifies the hash, stores the row in session and issues a forms-authentication
 * cookie. Each controller instance owns one context and releases it in Dispose.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.UI;
using Urbans.Models;

namespace Urbans.Controllers
{
    public class AccountController : Controller
    {
        /// <summary>
        /// Created once per controller instance; every action here shares this context, and Dispose
        /// releases it.
        /// </summary>
        UrbanEntities urban = new UrbanEntities();
        /// <summary>
        /// Reads the same named connection-string entry that the context itself uses.
        /// </summary>
        string conn = System.Configuration.ConfigurationManager.ConnectionStrings["UrbanEntities"].ConnectionString;
        // GET: Account
        public ActionResult Login()
        {
            return View();
        }
        [HttpPost]
        public ActionResult userAuthentication(LoginDetailsModel model)
        {
            try
            {

                // The email filter runs in SQL, but AsEnumerable switches to memory because hash
                // verification cannot be translated to SQL. If several rows share one email, the
                // first whose hash matches wins. A null password is checked as an empty string.
                var customer = urban.Mst_LoginDetails.Where(x => x.Email == model.Email).AsEnumerable().FirstOrDefault(x => Crypto.VerifyHashedPassword(x.Password, model.Password ?? ""));
                Boolean authen = customer != null;
                if (authen)
                {
                    // The whole login row, including IsProvider, is kept in session for later
                    // requests to read.
                    Session["UserDetails"] = customer;
                    // The cookie carries the display name, not the email, and false makes it last
                    // only for the browser session.
                    System.Web.Security.FormsAuthentication.SetAuthCookie(customer.Name, false);
                    return RedirectToAction("Index", "Home");
                }
                else
                {
                    // A failed match gives no message; it just sends the user back to the login
                    // page.
                    return RedirectToAction("Login", "Account");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ActionResult ChooseSignUp()
        {
            return View();
        }

        public ActionResult ProviderSignUp()
        {
            return View();
        }
        [HttpPost]
        public ActionResult ProviderSignUp(ProvideSignin Model)
        {
            try
            {
                // Hashed once, before the transaction, so the signup row and the login row store
                // the identical hash string.
                string passwordHash = Crypto.HashPassword(Model.Password ?? "");
                // Both inserts share this transaction. If the second save fails or throws, the
                // first insert is rolled back too, so no signup row is left without a matching
                // login row.
                using (var tran = urban.Database.BeginTransaction())
                {
                    try
                    {
                        Mst_ProviderSignin pro = new Mst_ProviderSignin
                        {
                            Email = Model.Email,
                            PName = Model.PName,
                            Password = passwordHash,
                            Phone = Model.Phone
                        };
                        urban.Mst_ProviderSignin.Add(pro);
                        // SaveChanges returns the number of rows written, so a positive count
                        // means the provider row was inserted.
                        int saveStatus = urban.SaveChanges();
                        if (saveStatus > 0)
                        {
                            // IsProvider true marks this login as a provider; UsersSignup writes
                            // false into the same table.
                            Mst_LoginDetails loginDetails = new Mst_LoginDetails
                            {
                                Name=Model.PName,
                                Password = passwordHash,
                                Phone = Model.Phone,
                                Email = Model.Email,
                                IsProvider = true

                            };
                            urban.Mst_LoginDetails.Add(loginDetails);
                            saveStatus = urban.SaveChanges();
                            if (saveStatus > 0)
                            {
                                tran.Commit();
                                return RedirectToAction("Index", "Home");
                            }
                            else
                            {
                                tran.Rollback();
                                return RedirectToAction("ProviderSignUp", "Account");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rolls back before rethrowing so a half-finished signup is not committed.
                        tran.Rollback();
                        throw ex;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ActionResult UsersSignup()
        {
            return View();
        }
        [HttpPost]
        public ActionResult UsersSignup(UserSignin Model)
        {
            try
            {
                string passwordHash = Crypto.HashPassword(Model.Password ?? "");
                // Same two-table, one-transaction sequence as ProviderSignUp, but the first row
                // goes to Mst_UserSignin.
                using (var tran = urban.Database.BeginTransaction())
                {
                    try
                    {
                        Mst_UserSignin userSignin = new Mst_UserSignin
                        {
                            Email = Model.Email,
                            Name = Model.Name,
                            Password = passwordHash,
                            Phone = Model.Phone
                        };
                        urban.Mst_UserSignin.Add(userSignin);
                        int saveStatus = urban.SaveChanges();
                        if (saveStatus > 0)
                        {
                            Mst_LoginDetails loginDetails = new Mst_LoginDetails
                            {
                                Name = Model.Name,
                                Password = passwordHash,
                                Phone = Model.Phone,
                                Email = Model.Email,
                                IsProvider = false
                            };
                            urban.Mst_LoginDetails.Add(loginDetails);
                            saveStatus = urban.SaveChanges();
                            if (saveStatus>0)
                            {
                                tran.Commit();
                                return RedirectToAction("Index", "Home");
                            }
                            else
                            {
                                tran.Rollback();
                                return RedirectToAction("UsersSignup", "Account");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        throw ex;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

   
        protected override void Dispose(bool disposing)
        {
            // The context is disposed only when disposing is true, that is, on an explicit dispose
            // call.
            if (disposing) urban.Dispose();
            base.Dispose(disposing);
        }
    }
}
