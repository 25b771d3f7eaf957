/*
 * Serves static product pages: each action takes no input and returns the view named after that
 * action, so adding a page means adding an action and a matching view.
 */
using System.Web;
using System.Web.Mvc;

namespace NorneTro.Controllers
{
    public class ProductsController : Controller
    {
        //
        // GET: /Products/

        public ActionResult Property()
        {
            return View();
        }

        public ActionResult Marine()
        {
            return View();
        }

        public ActionResult EmployeeBenefits()
        {
            return View();
        }

        public ActionResult LiabilityAndCredit()
        {
            return View();
        }

        public ActionResult Miscellanous()
        {
            return View();
        }

    }
}
