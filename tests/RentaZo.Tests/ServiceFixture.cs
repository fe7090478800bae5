/*
 * Starts the program's own host once for every test class in the "service" collection, with a
 * temporary data folder and a loopback log host, and offers helpers that post JSON to /v1 methods
 * with the app key header and a bearer token. The constructor blocks until the service is past
 * initialization and then registers the token under the app key, so every helper call is
 * authenticated. A startup filter records the identity each request ended with. Dispose stops the
 * host when the collection's tests are done.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using lorveno;
using lorveno.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using PAClientShared;
using Xunit;

namespace RentaZo.Tests;

/// <summary>
/// xUnit gives every class in this collection the same ServiceFixture and does not run them in
/// parallel, which both the fixed port and the global socket count depend on.
/// </summary>
[CollectionDefinition("service")]
public class ServiceCollection : ICollectionFixture<ServiceFixture>
{
}

/// <summary>The program's own host on 127.0.0.1:31415 with a fresh data folder, and a token of the test's own.</summary>
public class ServiceFixture : IDisposable
{
    public const string AppKey = "test-app-key";
    public readonly string DataFolder = Directory.CreateTempSubdirectory("rentazo-").FullName;
    /// <summary>
    /// Valid from five minutes before the fixture starts until one hour after it.
    /// </summary>
    public readonly string Token = MakeToken(DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddHours(1));
    public readonly HttpClient Http = new() { BaseAddress = new Uri("http://127.0.0.1:31415") };
    /// <summary>The identity of the last request, as the authentication handler made it.</summary>
    public ClaimsPrincipal LastUser;
    private readonly IHost host;

    public ServiceFixture()
    {
        Logging.Logger = new MinLogging();
        host = Program.CreateHostBuilder(new[] { "--DataFolder=" + DataFolder, "--LogHost=127.0.0.1" })
            .ConfigureServices(services => services.AddSingleton<IStartupFilter>(new CaptureUser(this)))
            .Build();
        host.Start();
        ReturnStatus status;
        // FindCircle with an empty id is polled every 50 ms while it answers CircleNotInitilized;
        // any other outcome, found or another error, ends the wait.
        while (CircleApiService.FindCircle("", out status) == null && status.ErrorCode == (int)CircleConstants.ErrorCodes.CircleNotInitilized)
        {
            Thread.Sleep(50);
        }
        // Set only after start-up, this makes Token the single accepted token for AppKey,
        // replacing any set already stored there.
        CustomAuthenticationManager.Tokens[AppKey] = new HashSet<string> { Token };
    }

    /// <summary>An unsigned JWT valid from..to.</summary>
    public static string MakeToken(DateTime from, DateTime to)
    {
        var jwt = new JwtSecurityToken(claims: new[] { new Claim("name", "tester") }, notBefore: from, expires: to);
        return new JwtSecurityTokenHandler().WriteToken(jwt);
    }

    public Task<HttpResponseMessage> Post(string path, object body, string appKey = AppKey, string authorization = null)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, path)
        {
            Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json")
        };
        // Passing null for appKey or authorization leaves that header out; Authorization is added
        // without validation, so any string reaches the server unchanged.
        if (appKey != null)
        {
            request.Headers.Add("x-circle-appkey", appKey);
        }
        if (authorization != null)
        {
            request.Headers.TryAddWithoutValidation("Authorization", authorization);
        }
        return Http.SendAsync(request);
    }

    /// <summary>Calls /v1/method with the test's token and answers the reply's JSON.</summary>
    public async Task<JsonElement> Call(string method, object body)
    {
        var response = await Post("/v1/" + method, body, AppKey, "Bearer " + Token);
        // A non-2xx status throws here; a failing method is expected to reply 2xx with
        // Status.Result false.
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    /// <summary>Calls /v1/method and asserts that it succeeded.</summary>
    public async Task<JsonElement> Ok(string method, object body)
    {
        var reply = await Call(method, body);
        Assert.True(reply.GetProperty("Status").GetProperty("Result").GetBoolean(), reply.ToString());
        return reply;
    }

    public static int ErrorCode(JsonElement reply)
    {
        // The failure is asserted before the ErrorCode is read, so a caller that ignores the
        // returned code still checks that the call failed.
        Assert.False(reply.GetProperty("Status").GetProperty("Result").GetBoolean(), reply.ToString());
        return reply.GetProperty("Status").GetProperty("ErrorCode").GetInt32();
    }

    public async Task<string> NewCircle(string name = "Circle")
    {
        return (await Ok("createCircle", new { CircleName = name, CircleDescription = name + " description" })).GetProperty("CircleId").GetString();
    }

    public async Task<string> NewTopic(string circleId, string name = "Topic")
    {
        return (await Ok("createTopic", new { CircleId = circleId, TopicName = name, TopicDescription = name + " description" })).GetProperty("TopicId").GetString();
    }

    private class CaptureUser : IStartupFilter
    {
        private readonly ServiceFixture fixture;

        public CaptureUser(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next)
        {
            return app =>
            {
                app.Use((context, call) =>
                {
                    // OnStarting runs just before the response headers go out, and by then the
                    // rest of the pipeline has set context.User, so the identity captured is the
                    // final one.
                    context.Response.OnStarting(() =>
                    {
                        fixture.LastUser = context.User;
                        return Task.CompletedTask;
                    });
                    return call();
                });
                next(app);
            };
        }
    }

    public void Dispose()
    {
        host.StopAsync().Wait();
        host.Dispose();
    }
}
