/*
 * Calls the plain controllers directly through the fixture's HttpClient and checks the fixed
 * status codes and bodies they return: the CSE status and operations, each Credentials route, the
 * license queries and HelloWorld. The QR code response is compared with one built locally from the
 * same text and settings.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using lorveno;
using PAClientShared;
using Xunit;

namespace RentaZo.Tests;

/// <summary>api/CSE, api/Credentials and api/File/HelloWorld answer as their code says.</summary>
[Collection("service")]
public class ControllerTests
{
    private readonly ServiceFixture service;

    public ControllerTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Fact]
    public async Task TheControllersAnswerAsCoded()
    {
        var http = service.Http;
        // A single empty JSON body is reused for every POST route in the table below.
        var empty = new StringContent("{}", Encoding.UTF8, "application/json");
        var status = await http.GetFromJsonAsync<JsonElement>("/api/CSE/status");
        Assert.Equal("KACLS", status.GetProperty("server_type").GetString());
        foreach (var operation in new[] { "wrap", "unwrap", "rewrap", "digest", "takeout_unwrap" })
        {
            // Each CSE operation is posted with no body and must still return 200.
            Assert.Equal(HttpStatusCode.OK, (await http.PostAsync("/api/CSE/" + operation, null)).StatusCode);
        }

        // Each key is the method, a space and the action name; the loop splits it at the space and
        // sends a body only with POST.
        var expected = new Dictionary<string, HttpStatusCode>
        {
            ["POST GetCredentials"] = HttpStatusCode.NoContent,
            ["POST GetCredentialsForCode"] = HttpStatusCode.NoContent,
            ["POST ProcessLogin"] = HttpStatusCode.OK,
            ["POST StoreCredentials"] = HttpStatusCode.OK,
            ["GET UpdatePIN"] = HttpStatusCode.NoContent,
            ["GET UpdateConfiguration"] = HttpStatusCode.NoContent,
            ["POST GetQRCode"] = HttpStatusCode.NoContent
        };
        foreach (var (route, code) in expected)
        {
            var parts = route.Split(' ');
            var request = new HttpRequestMessage(new HttpMethod(parts[0]), "/api/Credentials/" + parts[1]) { Content = parts[0] == "POST" ? empty : null };
            Assert.Equal(code, (await http.SendAsync(request)).StatusCode);
        }
        Assert.False(await http.GetFromJsonAsync<bool>("/api/Credentials/HasValidCircleAccessLicense"));
        Assert.False(await http.GetFromJsonAsync<bool>("/api/Credentials/CircleAccessLicense"));
        Assert.False((await http.GetFromJsonAsync<JsonElement>("/api/Credentials/GetLicenseInfo")).GetProperty("Loaded").GetBoolean());
        Assert.Equal(HttpStatusCode.OK, (await http.PostAsync("/api/File/HelloWorld", null)).StatusCode);

        // SignalRConnectionID is static and becomes the last '|' part of the QR text; it is
        // cleared right after the call so that other tests see it empty.
        Program.SignalRConnectionID = "c1";
        var qrCode = await (await http.PostAsync("/api/Credentials/GetQRCode", null)).Content.ReadAsStringAsync();
        Program.SignalRConnectionID = "";
        var text = "https://access.login.example/login/deviceid" + PrivAppConfig.DeviceProfileID + "|YOUR_APP_REQUEST_KEY|c1";
        // Built with the same text, error correction level Q and 3 pixels per module, so the
        // base64 of the bitmap must match the response exactly.
        var bitmap = new QRCoder.BitmapByteQRCode(new QRCoder.QRCodeGenerator().CreateQrCode(text, QRCoder.QRCodeGenerator.ECCLevel.Q)).GetGraphic(3);
        Assert.Equal(Convert.ToBase64String(bitmap), qrCode);
    }
}
