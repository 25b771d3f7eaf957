/*
 * Renders specialist-area pages with no model or logic; each View() call resolves to this
 * controller's view folder and the view sharing the action's name.
 */
using System.Web;
using System.Web.Mvc;

namespace NorneTro.Controllers
{
    public class SpecialistAreasController : Controller
    {
        //
        // GET: /SpecialistAreas/

        public ActionResult Shipyards()
        {
            return View();
        }

        public ActionResult EnergyPowerAndNaturalResources()
        {
            return View();
        }

        public ActionResult PortsAndTerminals()
        {
            return View();
        }

        public ActionResult PropertyAndConstruction()
        {
            return View();
        }


    }
}
