/*
 * Sets up the web app that Program hosts. The constructor reads the data folder and the log host
 * from configuration, then gives the shared client its application object. ConfigureServices
 * registers Basic authentication, gRPC with HTTP API mapping, controllers, and very large request
 * limits. Configure builds the request pipeline: it answers unauthenticated /CircleFiles requests
 * with 401, serves the base folder's files under that path, enables web sockets, and maps the gRPC
 * service, the controllers and a root text. Last, it calls CircleApiService.GetStarted.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.FileProviders;
using System;
using System.IO;
using System.Text;
using lorveno.Services;
using PAClientShared;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace lorveno
{
    public class Startup
    {
        private static PAClientShared.IPALog m_log = null;

        private static PAClientShared.IPALog log
        {
            get
            {
                if (m_log == null)
                    m_log = PAClientShared.Logging.GetClassLogger("");
                return m_log;
            }
        }

        /// <summary>
        /// Static so other classes can read configuration; it is set each time a Startup is
        /// constructed.
        /// </summary>
        public static IConfiguration Configuration { get; private set; }

        /// <summary>
        /// Appends a time-stamped line to a fixed file path. Write errors are printed to the
        /// console and never thrown.
        /// </summary>
        void LogIt(string msg)
        {
            try
            {
                var path = "C:\\startup.txt";
                File.AppendAllText(path, DateTime.Now.ToLongTimeString() + "  " + msg + "\n");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;

            // A missing or empty DataFolder value falls back to the default folder name.
            var appFolder = Configuration.GetValue<string>("DataFolder");
            if (!String.IsNullOrEmpty(appFolder))
            {
                CoreAppSpecific.AppFolder = appFolder;
            }
            else
            {
                CoreAppSpecific.AppFolder = "RentaZo";
            }

            // Replaces MinLogging's UDP target only when LogHost is present in configuration;
            // otherwise the current value is kept.
            MinLogging.LogHost = Configuration.GetValue("LogHost", MinLogging.LogHost);

            // Runs in the constructor, which the host calls before ConfigureServices and
            // Configure.
            ClientShared.Instance.ApplicationSpecific = new CoreAppSpecific();
        }

        void UpdateSignalRUserMap(string userName)
        {
            var i = new Tuple<string, string>(Program.SignalRConnectionID, userName);

            // call rest api
            var httpClient = new System.Net.Http.HttpClient();
            var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(i), Encoding.UTF8, "application/json");
            var response = httpClient.PostAsync("https://usermap.example/api/MapUser", content);
            string responseString = response.Result.Content.ReadAsStringAsync().Result;
        }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddCors();
            services.AddAuthorization();

            // Registers a scheme named Basic and makes it the default, so UseAuthentication runs
            // CustomAuthenticationHandler on every request to set context.User.
            services.AddAuthentication("Basic")
                    .AddScheme<BasicAuthenticationOptions, CustomAuthenticationHandler>("Basic", null);

            services.AddSingleton<ICustomAuthenticationManager, CustomAuthenticationManager>();
            services.AddGrpcHttpApi();

            services.AddControllers()
                .AddJsonOptions(opts =>
                {
                    // A null naming policy keeps property names as declared in C#, instead of
                    // converting them to camel case.
                    opts.JsonSerializerOptions.PropertyNamingPolicy = null;
                });

            services.Configure<Microsoft.AspNetCore.Server.Kestrel.Core.KestrelServerOptions>(options =>
            {
                options.AllowSynchronousIO = true;
                // 2147483648 bytes is 2 GiB, one more than int.MaxValue, so this limit is a long.
                options.Limits.MaxRequestBodySize = 2147483648;
            });
            services.Configure<FormOptions>(x =>
            {
                // These form limits are int-typed, so int.MaxValue is the largest value they can
                // take for form values and multipart bodies.
                x.ValueLengthLimit = int.MaxValue;
                x.MultipartBodyLengthLimit = int.MaxValue;
            });
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            string basePath = "";

            try
            {
                // If the base folder cannot be read, the error is logged and rethrown, so startup
                // stops before the file provider below is built from it.
                basePath = PAClientShared.PrivAppConfig.BaseFolder;
            }
            catch (Exception ex)
            {
                LogIt(ex.Message);
                Console.WriteLine(ex);
                throw;
            }

            // The order matters: routing, CORS, then authentication and authorization. This way
            // the /CircleFiles check that follows sees the user already resolved.
            app.UseRouting();
            // Any origin, method and header is allowed, so pages from any site can call these
            // endpoints. Browser scripts may also read the access-control-allow-origin response
            // header.
            app.UseCors(x => x
                .AllowAnyOrigin()
                .AllowAnyMethod()
                .AllowAnyHeader()
                .WithExposedHeaders("access-control-allow-origin"));

            app.UseAuthentication();
            app.UseAuthorization();

            // the data folder is private: its files go only to a caller that passed authentication
            app.UseWhen(context => context.Request.Path.StartsWithSegments("/CircleFiles") && context.User.Identity?.IsAuthenticated != true,
                denied => denied.Run(context =>
                {
                    // Ends the request here with a 401 status and no body, so the static file
                    // middleware below never runs for it.
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return Task.CompletedTask;
                }));

            // Files under basePath are served below /CircleFiles. For example, basePath/a/b.txt is
            // served at /CircleFiles/a/b.txt.
            PhysicalFileProvider fileProvider = new PhysicalFileProvider(basePath);

            app.UseStaticFiles(
                new StaticFileOptions
                {
                    FileProvider = fileProvider,
                    RequestPath = new PathString("/CircleFiles")
                }
                );

            var wso = new WebSocketOptions
            {
                KeepAliveInterval = TimeSpan.FromSeconds(120)
            };
            // Open web sockets get a keep-alive every 120 seconds.
            app.UseWebSockets(wso);

            app.UseEndpoints(endpoints =>
            {
                // Only the gRPC service requires an authorized user here; the controllers and the
                // root path have no such requirement in this mapping.
                endpoints.MapGrpcService<CircleApiService>().RequireAuthorization();
                endpoints.MapControllers();
                endpoints.MapGet("/", async context =>
                {
                    await context.Response.WriteAsync("RentaZo is running. Use the SDK to make calls to this endpoint.");
                });
            });

            // Called once per Configure, after the whole pipeline and its endpoints are set up.
            CircleApiService.GetStarted();

        }
    }
}
