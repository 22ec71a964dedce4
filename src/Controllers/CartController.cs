/*
 * Runs a booking flow over one shared entity context. Booking loads a service with its provider
 * and category name for the view. SaveData stores a posted appointment and returns, as a JSON
 * string, the PaymentType path carrying the new appointment's id. PaymentType then reloads that
 * appointment joined with its provider details. The book action stores a Booking and returns the
 * Success path, falling back to the PaymentType path when nothing is saved.
 */
using AutoMapper;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Urbans.Models;

namespace Urbans.Controllers
{
    public class CartController : Controller
    {
        /// <summary>
        /// One context per controller instance: every action uses it, and Dispose releases it.
        /// </summary>
        UrbanEntities ub = new UrbanEntities();
        public ActionResult Booking(int data)
        {

            // FirstOrDefault yields null for an unknown id, which the next line turns into a 404.
            var Service = ub.Mst_Services.Where(x => x.Id == data).FirstOrDefault();
            if (Service == null) return HttpNotFound();
            // No null check here, so the view receives whatever this lookup yields, including
            // null.
            var Provider = ub.Mst_ProviderSignin.Where(x => x.Id == Service.ProviderID).FirstOrDefault();
            ViewBag.CatName = ub.Mst_Category.Where(x => x.Id == Service.CategoryID).FirstOrDefault().Categories;
            ViewBag.Service = Service;
            ViewBag.Provider = Provider;
            return View();
        }
        public ActionResult PaymentType(int data)
        {
            // An inner join, so an appointment with no matching Mst_ProviderDetails row gives no
            // result and AppDtls ends up null.
            var AppDtls = (from AD in ub.AppointmentDetails join
                                Pd in ub.Mst_ProviderDetails on AD.ProviderId equals Pd.ID
                                where AD.Id == data select new AppointmentDetailModel
                                {
                                    ProviderName = Pd.ProviderName,
                                    AppDate = AD.AppDate,
                                    AppTime = AD.AppTime,
                                    Price = AD.Price,
                                    ProviderId = Pd.ID,

                                }).FirstOrDefault();
            ViewBag.AppDtls = AppDtls;
            return View();
        }
        [HttpPost]
        public JsonResult book(Models.Book Model)
        {
            try
            {
                if (Model != null)
                {

                    // The mapping configuration is built on every call and copies like-named
                    // properties from Book onto a new Booking.
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<Book, Models.Booking>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var booking = mapper.Map<Book, Models.Booking>(Model);

                    // ProviderID is assigned after mapping, so it holds the posted value whatever
                    // the mapper produced.
                    booking.ProviderID = Model.ProviderID;
                    ub.Bookings.Add(booking);

                    // SaveChanges returns the number of rows written, so 0 sends the client back
                    // to the PaymentType path instead of Success.
                    int status = ub.SaveChanges();
                    if (status > 0)
                    {
                        // The result is a path string wrapped in JSON, not an HTTP redirect.
                        return Json("/Cart/Success", JsonRequestBehavior.AllowGet);
                    }
                    else
                    {
                        return Json("/Cart/PaymentType", JsonRequestBehavior.AllowGet);
                    }
                }
                else
                {
                    // A null model skips saving entirely and returns the same fallback path as a
                    // failed save.
                    return Json("/Cart/PaymentType", JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        public ActionResult Success()
        {
            return View();
        }

        public JsonResult SaveData(AppointmentDetailModel model)
        {
            try
            {
                var config = new MapperConfiguration(cfg =>
                {
                    cfg.CreateMap<AppointmentDetailModel, AppointmentDetail>();
                });

                IMapper mapper = config.CreateMapper();
                var appointment = mapper.Map<AppointmentDetailModel, AppointmentDetail>(model);
                ub.AppointmentDetails.Add(appointment);

                int status = ub.SaveChanges();
                if (status > 0)
                {
                    // The Id is read after SaveChanges, so the path carries the key stored for the
                    // new row; for example, Id 42 gives /Cart/PaymentType?data=42.
                    return Json("/Cart/PaymentType?data=" + appointment.Id, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json("/Cart/Booking", JsonRequestBehavior.AllowGet);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The context is released only on an explicit dispose, not during finalization.
            if (disposing) ub.Dispose();
            base.Dispose(disposing);
        }
    }
}
