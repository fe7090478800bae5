/*
 * Exposes HTTP endpoints that move files between clients and a circle. Upload reads a JSON form
 * field naming the circle and topic, writes each posted file to a temp path supplied by the circle
 * host, and hands that file to an upload task that deletes it on failure. Download and
 * CheckDownloadFile both find the circle and its file record by FMAP id, then call
 * EnsureFileAvailableLocally. While the file is not local yet, Download returns a text message and
 * CheckDownloadFile returns a reply code, so clients poll CheckDownloadFile before calling
 * Download. Validation errors become 400s in Upload and Download, but 200 replies with Result
 * false in CheckDownloadFile.
 */
using lorveno;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace RentaZo.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FileController : ControllerBase
    {
        /// <summary>
        /// Expects multipart form data, with the files bound to the list and a "request" field
        /// holding UploadFileRequest JSON.
        /// </summary>
        [HttpPost("Upload")]
        public IActionResult Upload(List<IFormFile> files)
        {
            var json = Request.Form["request"];
            UploadFileRequest request = null;
            // Malformed JSON is swallowed here, so it falls through to the null check below and
            // becomes a 400.
            try { request = Newtonsoft.Json.JsonConvert.DeserializeObject<UploadFileRequest>(json.ToString()); }
            catch (Newtonsoft.Json.JsonException) { }

            if (request == null)
                return BadRequest("Bad Json for Request.");
            if (string.IsNullOrEmpty(request.CircleId))
                return BadRequest("Empty Circle Id");
            if (string.IsNullOrEmpty(request.TopicId))
                return BadRequest("Empty Topic Id");

            ReturnStatus status = new ReturnStatus();
            // FindCircle returns null and fills status with the reason when the circle id doesn't
            // resolve, and that message goes to the client.
            var host = lorveno.Services.CircleApiService.FindCircle(request.CircleId, out status);

            if (host == null)
                return BadRequest(status.Message);

            // A status with Result false means the topic was rejected for this host, and its
            // message becomes the 400 body.
            status = lorveno.Services.CircleApiService.ValidTopicCheck(host, request.TopicId);
            if (!status.Result)
                return BadRequest(status.Message);

            foreach (var formFile in files)
            {
                // GetFileName strips any directory part the client sent, so only the bare name
                // reaches the temp path. Empty files and entries without a name are skipped
                // without an error.
                var fileName = System.IO.Path.GetFileName(formFile.FileName);
                if (formFile.Length > 0 && !string.IsNullOrEmpty(fileName))
                {
                    var circleFile = host.GetCircleInternalTempForFileName(fileName);

                    using (var stream = System.IO.File.Create(circleFile))
                    {
                        formFile.CopyTo(stream);
                    }

                    // The same request object is reused for every file, with FileName set to the
                    // current one just before its upload call.
                    request.FileName = fileName;

                    //the .ContinueWith delete the temp.encr when fails (in any fails.. sharepoint, iis, readfiles)
                    var ret1 = lorveno.Services.CircleApiService.UploadFileAndDelete(request, circleFile);
                    ret1.ContinueWith(t => { if (!t.Result.Status.Result)PAClientShared.Paths.SafeDelete(circleFile); });
                }
            }

            // Returned as soon as every file is written and its upload task started, because the
            // loop does not wait for those tasks, so upload outcomes are not part of this reply.
            return Ok("All good");
        }

        /// <summary>
        /// CircleId and FmapId bind from the query string.
        /// </summary>
        [HttpGet("DownloadFile")]
        public IActionResult Download([FromQuery] DownloadFileRequest request)
        {
            if (request == null)
                return BadRequest("Bad Json for Request.");
            if (string.IsNullOrEmpty(request.CircleId))
                return BadRequest("Empty CircleId");
            if (string.IsNullOrEmpty(request.FmapId))
                return BadRequest("Empty FmapId");

            ReturnStatus status;
            var host = lorveno.Services.CircleApiService.FindCircle(request.CircleId, out status);

            if (host == null)
                return BadRequest(status.Message);

            var record = host.GetGlobalFileRecordFromFMAP(request.FmapId);
            if (record == null)
                return BadRequest("Circle file not found.");

            MessagesPCL.dtoResult ret = new MessagesPCL.dtoResult();
            // A false result means the file is not on local disk yet, and the client gets a 200
            // text message instead of file bytes. It should poll CheckDownloadFile and retry.
            bool isAvail = host.EnsureFileAvailableLocally(ret, record, true);
            if (!isAvail)
            {
                return Ok("Download started");
            }

            string filePath = "";
            bool loadSPFile = false;
            // Produces the local path to serve, and a failed result turns its MessageText into a
            // 400.
            ret = host.PrepareChannelFileForReadOnlyView(request.FmapId, false, out filePath, out loadSPFile);
            if (!ret.Result)
                return BadRequest(ret.MessageText);

            // Streams the file from disk as generic binary, offering the record's FileName as the
            // download name.
            return PhysicalFile(filePath!, "application/octet-stream", record.FileName);
        }

        //use this endpoint to check if file should be ready to download or if we need to wait.
        [HttpGet("CheckDownloadFile")]
        public IActionResult CheckDownloadFile([FromQuery] DownloadFileRequest request)
        {
            // Result starts true, so a request that passes every check below comes back as success
            // with no error code.
            AddFileReply reply = new AddFileReply() { Status = new ReturnStatus() { Result = true } };

            if (request == null)
            {
                reply.Status.Result = false;
                reply.Status.Message = "Bad CheckDownloadFile Request.";
                return Ok(reply);
            }
            if (string.IsNullOrEmpty(request.CircleId))
            {
                reply.Status.Result = false;
                reply.Status.Message = "Empty CircleId";
                return Ok(reply);
            }
            if (string.IsNullOrEmpty(request.FmapId))
            {
                reply.Status.Result = false;
                reply.Status.Message = "Empty FmapId";
                return Ok(reply);
            }

            ReturnStatus status;
            var host = lorveno.Services.CircleApiService.FindCircle(request.CircleId, out status);
            if (host == null)
            {
                // The whole status from FindCircle replaces the default, carrying its Result and
                // Message to the client.
                reply.Status = status;
                return Ok(reply);
            }
            var record = host.GetGlobalFileRecordFromFMAP(request.FmapId);
            if (record == null)
            {
                reply.Status.Result = false;
                reply.Status.ErrorCode = (int)CircleConstants.ErrorCodes.FileNotFound;
                reply.Status.Message = "Circle file not found.";
                return Ok(reply);
            }

            MessagesPCL.dtoResult ret = new MessagesPCL.dtoResult();
            bool isAvail = host.EnsureFileAvailableLocally(ret, record, true);
            // A file that is not local yet still reports Result true, and the client tells it
            // apart by ErrorCode NotAvailableDownloadStarted and asks again later.
            if (!isAvail)
            {
                reply.Status.Result = true;
                reply.Status.ErrorCode = (int)CircleConstants.ErrorCodes.NotAvailableDownloadStarted;
                reply.Status.Message = "Download started";
                return Ok(reply);
            }

            return Ok(reply);
        }

        /// <summary>
        /// This is the only endpoint here marked AllowAnonymous. It writes to the console and
        /// returns an empty 200.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("HelloWorld")]
        public IActionResult HelloWorld()
        {
            Console.WriteLine("Hello");
            return Ok();
        }
    }
}
