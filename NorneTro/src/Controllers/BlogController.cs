/*
 * Serves the blog pages: Index renders its default view, and each article action is reached by the
 * hyphenated URL name in its attribute.
 */
using System;
using System.Web.Mvc;

namespace NorneTro.Controllers
{
  public class BlogController:Controller {
    public ActionResult Index()
    {
        return View();
    }
    /// <summary>
    /// Routing matches the attribute's string, not the method name, so each view is named
    /// explicitly rather than looked up by that action name.
    /// </summary>
    [ActionName("Marine-Insurance-And-Cargo-Clauses")]
    public ActionResult MarineInsCargoClauses()
    {
        return View("MarineInsCargoClauses");
    }

    [ActionName("3-Unprecedented-Risk-Pharma-Chemical-Companies")]
    public ActionResult UnprecedentedRiskPharmaNChem()
    {
        return View("UnprecedentedRiskPharmaNChem");
    }

    [ActionName("3-Ways-To-Mitigate-The-Undetected-Risks-In-Pharma-And-Chemical-Industry")]
    public ActionResult MitigateUndetectedRiskPharmaNChem()
    {
        return View("MitigateUndetectedRiskPharmaNChem");
    }

    [ActionName("Why-Cyber-Insurance-Is-A-Must-Have-For-Pharma-And-Chemical-Companies")]
    public ActionResult CyberInsuranceForPharmaNChem()
    {
        return View("CyberInsuranceForPharmaNChem");
    }
  }
}
