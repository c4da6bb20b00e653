using eService.Model.Master;
using eService.Web.Common;
using Microsoft.AspNetCore.Mvc;

namespace eService.Web.Areas.Admin.Controllers
{
    /// <summary>
    /// Admin › Users: the message box of the user pages (_UserRolePopUp), which their script fills
    /// with a success, information or warning text.
    /// </summary>
    [Area("Admin")]
    [ServiceFilter(typeof(SessionTimeoutAttribute))]
    public class UserController : Controller
    {
        /// <summary>The message box, for the user pages to load into their dialog.</summary>
        [HttpGet]
        public IActionResult UserRolePopUp()
        {
            return PartialView("_UserRolePopUp", new UserDetails());
        }
    }
}
