/*
 * Passes the Pager it receives, unchanged, to the component's default view; the component itself
 * computes nothing.
 */
using eService.Model.Common;
using Microsoft.AspNetCore.Mvc;

namespace eService.Web.Views.Shared.Components.Pagination
{
    /// <summary>The pager of a list (Views/Shared/Components/Pagination/Default.cshtml).</summary>
    public class PaginationViewComponent : ViewComponent
    {
        public IViewComponentResult Invoke(Pager pager)
        {
            return View(pager);
        }
    }
}
