/*
 * Serves a plain-text startup log at GET "/" without authentication or rate limiting. Startup code
 * in other classes appends lines to the shared static buffer in OverviewData, and each request
 * returns everything appended so far.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Text;

namespace DataConnector 
{
    [AllowAnonymous]
    [Route("/")]
    [ApiExplorerSettings(GroupName = "Utility")]
    [ApiController]
    [Microsoft.AspNetCore.RateLimiting.DisableRateLimiting]
    public class OverviewController : ControllerBase
    {
        [HttpGet]
        public IActionResult Index()
        {
            return Content(OverviewData.GetOverviewData);
        }
    }

    public static class OverviewData
    {
        private static StringBuilder _overviewData = new StringBuilder("");
        internal static void AppendLine(string text) {
            _overviewData.AppendLine(text);
        }
        internal static string GetOverviewData {
            get {
                return _overviewData.ToString();
            }
        }
    }
}
