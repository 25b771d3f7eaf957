/*
 * Returns static service pages; each action passes no model and lets MVC find the view named after
 * the action, so no request data is read.
 */
using System.Web;
using System.Web.Mvc;

namespace NorneTro.Controllers
{
    public class ServicesController : Controller
    {
        //
        // GET: /Services/

        public ActionResult INDUSTRY()
        {
            return View();
        }

        public ActionResult Approach()
        {
            return View();
        }

        public ActionResult People()
        {
            return View();
        }




        public ActionResult GlobalServiceCapability()
        {
            return View();
        }


    }
}
