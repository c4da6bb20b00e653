namespace eService.Web.Controllers
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Configuration;
    using Microsoft.AspNetCore.Http;
    using eService.Model;
    using eService.Common;
    using eService.Logging;
    using eService.Model.Common;
    using eService.Web.Common;

    public partial class SchedulingSlateController : Controller
    {
    }
}
