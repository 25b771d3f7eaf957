/*
 * Renders the regulatory information page's default view for Index, found by MVC naming
 * conventions.
 */
using System;
using System.Web.Mvc;

namespace NorneTro.Controllers
{
	public class RegulatoryInformationController:Controller
	{
		public ActionResult Index()
		{
			 return View();
		}
	}
}
