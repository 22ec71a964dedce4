/*
 * Serves service pages: one service's details with its provider and category name, the full list
 * of services, or the services in one category. Each action queries the controller's single
 * UrbanEntities context and passes results to its view through ViewBag rather than a model. The
 * context lives as long as the controller and is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Urbans.Models;

namespace Urbans.Controllers
{
    public class ServicesController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by every action and released in Dispose
        /// below.
        /// </summary>
        UrbanEntities ub = new UrbanEntities();
        // GET: Services
        public ActionResult Services(int data)
        {
            var Service = ub.Mst_Services.Where(x => x.Id == data).FirstOrDefault();
            if (Service == null) return HttpNotFound();
            // No null check here, so the view can receive a null provider.
            var provider = ub.Mst_ProviderSignin.Where(x => x.Id == Service.ProviderID).FirstOrDefault();            
            ViewBag.CatName = ub.Mst_Category.Where(x => x.Id == Service.CategoryID).FirstOrDefault().Categories;
            ViewBag.Service = Service;
            ViewBag.Provider = provider;
            return View();
        }

        public ActionResult AllServices()
        {
            try
            {
                var services = ub.Mst_Services.ToList();
                ViewBag.List = services;
                ViewBag.ServiceName ="All Services";
                return View();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public ActionResult ServiceGrid(int data)
        {
            try
            {
                // A category with no services gives an empty list, not a 404; only a missing
                // category row returns HttpNotFound.
                var services = ub.Mst_Services.Where(x => x.CategoryID == data).ToList();
                var category = ub.Mst_Category.Where(x => x.Id == data).FirstOrDefault();
                if (category == null) return HttpNotFound();
                ViewBag.List = services;
                ViewBag.ServiceName = category.Categories;
                return View();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The context is released only when disposing is true.
            if (disposing) ub.Dispose();
            base.Dispose(disposing);
        }
    }
}
