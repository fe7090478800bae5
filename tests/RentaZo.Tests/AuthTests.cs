/*
 * Tests the service's bearer-token authentication through the shared ServiceFixture. A request
 * without the app key header, or without a known and unexpired bearer token, gets 401. An expired
 * token is moved from the known list to the invalid list, and a good token's claims reach the user
 * the fixture captures while each call is counted per app key and route. An unknown token is
 * checked against a local HTTP listener that answers as the token service. The static
 * CustomAuthenticationManager dictionaries and TokenService.ValidateTokenURL outlive each test, so
 * every assertion compares against a value taken before the call or unique to this test.
 */
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using lorveno.Services;
using PAClientShared;
using Xunit;

namespace RentaZo.Tests;

/// <summary>The rules of CustomAuthenticationHandler and CustomAuthenticationManager.</summary>
[Collection("service")]
public class AuthTests
{
    /// <summary>
    /// One fixture is shared by the classes of the "service" collection, so tokens, counters and
    /// circles left by one test remain visible to the others.
    /// </summary>
    private readonly ServiceFixture service;

    public AuthTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>
    /// Each row lacks exactly one part: the app key header, the Authorization header, the Bearer
    /// scheme, a non-empty token, or a token the service knows.
    /// </summary>
    [Theory]
    [InlineData(null, "good")]
    [InlineData(ServiceFixture.AppKey, null)]
    [InlineData(ServiceFixture.AppKey, "Basic abc")]
    [InlineData(ServiceFixture.AppKey, "Bearer ")]
    [InlineData(ServiceFixture.AppKey, "Bearer unknown-token")]
    public async Task CallsWithoutAValidTokenAreUnauthorized(string appKey, string authorization)
    {
        // InlineData accepts only constants, and the real token exists only once the fixture is
        // running, so "good" is a marker that is swapped for it here.
        if (authorization == "good")
        {
            authorization = "Bearer " + service.Token;
        }
        var response = await service.Post("/v1/servicestatus", new { }, appKey, authorization);
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task AnExpiredTokenIsRefusedAndRememberedAsInvalid()
    {
        // Valid from two hours ago until one hour ago, so the token has already expired when it is
        // sent.
        var expired = ServiceFixture.MakeToken(DateTime.UtcNow.AddHours(-2), DateTime.UtcNow.AddHours(-1));
        // Adding the token to the app key's known list means the refusal can only come from its
        // expiry, not from the token being unknown.
        CustomAuthenticationManager.Tokens[ServiceFixture.AppKey].Add(expired);

        var response = await service.Post("/v1/servicestatus", new { }, ServiceFixture.AppKey, "Bearer " + expired);

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Contains(expired, CustomAuthenticationManager.InvalidTokens);
        Assert.DoesNotContain(expired, CustomAuthenticationManager.Tokens[ServiceFixture.AppKey]);
    }

    [Fact]
    public async Task AGoodTokensClaimsReachTheIdentityAndTheCallIsCounted()
    {
        // ApiTracking is static and other tests also call servicestatus, so the count is read
        // first; a missing app key entry or route gives 0, and one call must raise the count by
        // exactly 1.
        CustomAuthenticationManager.ApiTracking.TryGetValue(ServiceFixture.AppKey, out var before);
        var countBefore = before?.GetValueOrDefault("/v1/servicestatus") ?? 0;

        await service.Ok("servicestatus", new { });

        // The "name" claim comes from the token, and PrimaryGroupSid holds the app key the call
        // was made with.
        Assert.Equal("tester", service.LastUser.FindFirst("name").Value);
        Assert.Equal(ServiceFixture.AppKey, service.LastUser.FindFirst(ClaimTypes.PrimaryGroupSid).Value);
        Assert.Equal(countBefore + 1, CustomAuthenticationManager.ApiTracking[ServiceFixture.AppKey]["/v1/servicestatus"]);
    }

    /// <summary>
    /// The first answer refuses the token outright, and the second claims success with signature
    /// fields the service does not accept; both must end with the token refused.
    /// </summary>
    [Theory]
    [InlineData("{\"Result\":false}")]
    [InlineData("{\"Result\":true,\"StringData1\":\"secret\",\"StringData2\":\"signed\",\"StringData3\":\"AAAA\"}")]
    public async Task TheTokenServiceGetsTheCheckAndItsAnswerCountsOnlyWithItsSignature(string answer)
    {
        // Binding to port 0 makes the OS choose a free port; it is read and released so that the
        // HttpListener below can claim it.
        var free = new TcpListener(System.Net.IPAddress.Loopback, 0);
        free.Start();
        var port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // ValidateTokenURL is static, so it is restored in finally even if an assertion fails;
        // otherwise later tests would call a listener that has already closed.
        var savedUrl = TokenService.ValidateTokenURL;
        TokenService.ValidateTokenURL = $"http://127.0.0.1:{port}/api/ValidateToken";
        PrivAppConfig.Settings.UserID = Guid.Empty.ToString();
        // A fresh token for each run, so the InvalidTokens check cannot match one added by an
        // earlier test.
        var token = "token-" + Guid.NewGuid();
        // Makes sure ApiTracking holds a servicestatus count above 0, which the check sent to the
        // token service must carry as Item4.
        await service.Ok("servicestatus", new { });
        try
        {
            // Waits for the single request, reads its body, sends back the canned answer and
            // returns the parsed body. Unwrap flattens the nested task so that it can be awaited
            // once the authorize call has returned.
            var received = listener.GetContextAsync().ContinueWith(async t =>
            {
                var body = await new StreamReader(t.Result.Request.InputStream).ReadToEndAsync();
                await t.Result.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(answer));
                t.Result.Response.Close();
                return JsonDocument.Parse(body).RootElement;
            }).Unwrap();

            var response = await service.Post("/v1/authorize", new { Token = token });
            var reply = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
            var check = await received;

            // The check is serialized as a tuple: app key, token and device profile id in Items 1
            // to 3, the call counts in Item4, then the machine name and the device profile id
            // again.
            Assert.Equal((ServiceFixture.AppKey, token, PrivAppConfig.DeviceProfileID, Environment.MachineName, PrivAppConfig.DeviceProfileID),
                (check.GetProperty("Item1").GetString(), check.GetProperty("Item2").GetString(), check.GetProperty("Item3").GetString(), check.GetProperty("Item5").GetString(), check.GetProperty("Item6").GetString()));
            Assert.True(check.GetProperty("Item4").GetProperty("/v1/servicestatus").GetInt32() > 0);
            Assert.False(reply.GetProperty("Status").GetProperty("Result").GetBoolean());
            Assert.Contains(token, CustomAuthenticationManager.InvalidTokens);
        }
        finally
        {
            TokenService.ValidateTokenURL = savedUrl;
        }
    }
}
