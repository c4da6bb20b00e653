namespace eService.Web.Controllers
{
    using eService.Web.Common;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// The scheduling slate, the page the menus name as the default one: its pages open only
    /// within a session (SessionTimeoutAttribute).
    /// </summary>
    [ServiceFilter(typeof(SessionTimeoutAttribute))]
    public partial class SchedulingSlateController
    {
        /// <summary>The slate's page, in the layout.</summary>
        public IActionResult Index()
        {
            return View();
        }
    }
}
