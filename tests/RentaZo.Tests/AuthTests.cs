using System.Net;
using lorveno.Services;
using Xunit;

namespace RentaZo.Tests;

/// <summary>The rules of CustomAuthenticationHandler and CustomAuthenticationManager.</summary>
[Collection("service")]
public class AuthTests
{
    private readonly ServiceFixture service;

    public AuthTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Theory]
    [InlineData(null, "good")]
    [InlineData(ServiceFixture.AppKey, null)]
    [InlineData(ServiceFixture.AppKey, "Basic abc")]
    [InlineData(ServiceFixture.AppKey, "Bearer ")]
    [InlineData(ServiceFixture.AppKey, "Bearer unknown-token")]
    public async Task CallsWithoutAValidTokenAreUnauthorized(string appKey, string authorization)
    {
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
        var expired = ServiceFixture.MakeToken(DateTime.UtcNow.AddHours(-2), DateTime.UtcNow.AddHours(-1));
        CustomAuthenticationManager.Tokens[ServiceFixture.AppKey].Add(expired);

        var response = await service.Post("/v1/servicestatus", new { }, ServiceFixture.AppKey, "Bearer " + expired);

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Contains(expired, CustomAuthenticationManager.InvalidTokens);
        Assert.DoesNotContain(expired, CustomAuthenticationManager.Tokens[ServiceFixture.AppKey]);
    }
}
