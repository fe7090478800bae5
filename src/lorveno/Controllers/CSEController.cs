/*
 * Exposes anonymous HTTP endpoints under api/CSE. The wrap, unwrap, rewrap, takeout_unwrap and
 * digest posts each return an empty 200. Only the status call builds a body: a fixed StatusInfo
 * object that OkObjectResult serializes.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;

namespace lorveno.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [AllowAnonymous]
    public class CSEController : ControllerBase
    {
        [HttpPost("digest")]
        public IActionResult digest()
        {
            return new OkResult();
        }

        [HttpPost("takeout_unwrap")]
        public IActionResult takeout_unwrap()
        {
            return new OkResult();
        }

        [HttpPost("rewrap")]
        public IActionResult rewrap()
        {
            return new OkResult();
        }

        [HttpGet("status")]
        [HttpOptions("status")]
        [AllowAnonymous]
        public IActionResult status()
        {
            // Every field is a constant, so each status call returns identical content; the
            // operations list names all six routes of this controller.
            StatusInfo sInfo = new StatusInfo
            {
                server_type = "KACLS",
                vendor_id = "DemoVendor",
                version = "demo",
                name = "Key Access Service",
                operations_supported = new[] { "wrap", "unwrap", "status", "rewrap", "takeout_unwrap", "digest" }
            };
            return new OkObjectResult(sInfo);
        }

        [HttpPost("unwrap")]
        public IActionResult unwrap()
        {         
            return new OkResult();
        }

        [HttpPost("wrap")]
        public IActionResult wrap()
        {         
            return new OkResult();
        }
    }

    /// <summary>
    /// Plain data carrier for the status response body, with no behavior of its own.
    /// </summary>
    public class StatusInfo
    {
        public string server_type { get; set; }
        public string vendor_id { get; set; }
        public string version { get; set; }
        public string name { get; set; }
        public string[] operations_supported { get; set; }
    }
}
