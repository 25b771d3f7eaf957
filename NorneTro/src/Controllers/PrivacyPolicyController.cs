/*
 * Renders the privacy policy's default view for the Index action, found by MVC naming conventions.
 */
using System;
using System.Web.Mvc;

namespace NorneTro.Controllers
{
	public class PrivacyPolicyController:Controller
	{
		public ActionResult Index()
		{
			 return View();
		}
	}
}
