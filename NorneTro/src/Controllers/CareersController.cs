/*
 * Renders the careers page's default view for the Index action, found by MVC naming conventions.
 */
using System;
using System.Web.Mvc;

namespace NorneTro.Controllers
{
	public class CareersController:Controller
	{
		public ActionResult Index()
		{
			 return View();
		}
	}
}
