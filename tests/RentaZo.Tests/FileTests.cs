/*
 * Exercises file storage end to end against the shared host, through both the JSON methods under
 * /v1 and the multipart and query-string endpoints under api/File. Each test makes its own circle
 * and topic through the fixture, so no test sees another's files. A file is addressed by the
 * FmapId that enumFiles reports, and every later call (check, download, rename, revisions, delete)
 * passes that FmapId together with the circle id.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Xunit;
using static lorveno.CircleConstants;

namespace RentaZo.Tests;

/// <summary>Files over the RPCs and api/File.</summary>
[Collection("service")]
public class FileTests
{
    private readonly ServiceFixture service;

    public FileTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Fact]
    public async Task AFileUploadedThroughTheControllerDownloadsByteForByte()
    {
        var circleId = await service.NewCircle();
        var topicId = await service.NewTopic(circleId);
        // The bytes include 0 and values above 127, so any text re-encoding along the way would
        // change the downloaded content and fail the equality check below.
        var bytes = new byte[] { 0, 1, 2, 250, 255 };
        // The form carries the circle and topic as a JSON string in the part named "request" and
        // the content in the part named "files"; the file name given here is what the download's
        // Content-Disposition must echo.
        var form = new MultipartFormDataContent
        {
            { new StringContent(JsonSerializer.Serialize(new { CircleId = circleId, TopicId = topicId })), "request" },
            { new ByteArrayContent(bytes), "files", "data.bin" }
        };

        Assert.Equal(HttpStatusCode.OK, (await service.Http.PostAsync("/api/File/Upload", form)).StatusCode);
        // The new topic holds only this upload, so the first entry of Files is the uploaded file.
        var fmapId = (await service.Ok("enumFiles", new { CircleId = circleId, TopicId = topicId })).GetProperty("Files")[0].GetProperty("FmapId").GetString();
        var check = await service.Http.GetFromJsonAsync<JsonElement>($"/api/File/CheckDownloadFile?CircleId={circleId}&FmapId={fmapId}");
        var download = await service.Http.GetAsync($"/api/File/DownloadFile?CircleId={circleId}&FmapId={fmapId}");

        Assert.True(check.GetProperty("Status").GetProperty("Result").GetBoolean());
        Assert.Equal(bytes, await download.Content.ReadAsByteArrayAsync());
        Assert.Equal("data.bin", download.Content.Headers.ContentDisposition.FileName);
    }

    [Fact]
    public async Task TheSameNameMakesARevisionAndFilesAreRenamedAndDeleted()
    {
        var circleId = await service.NewCircle();
        var topicId = await service.NewTopic(circleId);
        // Both uploads use the same name, so the second becomes revision 2 of one file rather than
        // a second entry.
        foreach (var text in new[] { "first", "second" })
        {
            await service.Ok("uploadFile", new { CircleId = circleId, TopicId = topicId, FileName = "notes.txt", FileData = Encoding.UTF8.GetBytes(text) });
        }

        var files = (await service.Ok("enumFiles", new { CircleId = circleId, TopicId = topicId })).GetProperty("Files");
        var fmapId = files[0].GetProperty("FmapId").GetString();
        var revisions = (await service.Ok("enumRevisions", new { CircleId = circleId, FmapId = fmapId })).GetProperty("Files");
        Assert.Equal(1, files.GetArrayLength());
        Assert.Equal(2, files[0].GetProperty("RevisionNumber").GetInt32());
        Assert.Equal(new[] { 1, 2 }, revisions.EnumerateArray().Select(r => r.GetProperty("RevisionNumber").GetInt32()));

        await service.Ok("renameFile", new { CircleId = circleId, FmapId = fmapId, NewFilename = "renamed.txt" });
        // Renaming keeps the FmapId, and a download answers the latest revision's content, here
        // "second"; the byte array arrives base64-encoded in the JSON.
        var download = await service.Ok("downloadFile", new { CircleId = circleId, FmapId = fmapId });
        Assert.Equal("renamed.txt", download.GetProperty("FileInfo").GetProperty("FileName").GetString());
        Assert.Equal("second", Encoding.UTF8.GetString(download.GetProperty("FileData").GetBytesFromBase64()));

        await service.Ok("deleteFile", new { CircleId = circleId, FmapId = fmapId });
        Assert.Empty((await service.Ok("enumFiles", new { CircleId = circleId, TopicId = topicId })).GetProperty("Files").EnumerateArray());
    }

    [Fact]
    public async Task AnUnknownFileIsFileNotFound()
    {
        var circleId = await service.NewCircle();

        Assert.Equal((int)ErrorCodes.FileNotFound, ServiceFixture.ErrorCode(await service.Call("downloadFile", new { CircleId = circleId, FmapId = "no-such-file" })));
        var check = await service.Http.GetFromJsonAsync<JsonElement>($"/api/File/CheckDownloadFile?CircleId={circleId}&FmapId=no-such-file");
        Assert.Equal((int)ErrorCodes.FileNotFound, check.GetProperty("Status").GetProperty("ErrorCode").GetInt32());
        // The same unknown id is FileNotFound in both JSON replies, while the DownloadFile
        // endpoint answers plain HTTP 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await service.Http.GetAsync($"/api/File/DownloadFile?CircleId={circleId}&FmapId=no-such-file")).StatusCode);
    }
}
