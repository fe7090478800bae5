/*
 * Checks the host's basics: the root page, servicestatus reporting Program.APP_VERSION and
 * BUILD_DETAILS for the fixture's token, and authorize refusing an unknown token.
 */
using lorveno;
using lorveno.Services;
using Xunit;

namespace RentaZo.Tests;

[Collection("service")]
public class ServiceTests
{
    private readonly ServiceFixture service;

    public ServiceTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Fact]
    public async Task RootSaysItIsRunning()
    {
        var text = await service.Http.GetStringAsync("/");
        Assert.Contains("RentaZo is running", text);
    }

    [Fact]
    public async Task ServiceStatusAnswersTheVersionForAGoodToken()
    {
        // servicestatus takes an empty body and needs only the app key and bearer token.
        var reply = await service.Ok("servicestatus", new { });
        Assert.Equal(Program.APP_VERSION, reply.GetProperty("AppVersion").GetString());
        Assert.Equal(Program.BUILD_DETAILS, reply.GetProperty("BuildVersion").GetString());
    }

    [Fact]
    public async Task AuthorizeIsRefusedByTheTokenService()
    {
        // Posted with the app key but no Authorization header; the refused token is then expected
        // to appear in CustomAuthenticationManager.InvalidTokens.
        var response = await service.Post("/v1/authorize", new { Token = "not-a-known-token" });
        var reply = System.Text.Json.JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        Assert.False(reply.GetProperty("Status").GetProperty("Result").GetBoolean());
        Assert.Contains("not-a-known-token", CustomAuthenticationManager.InvalidTokens);
    }
}
