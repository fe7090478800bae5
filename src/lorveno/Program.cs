/*
 * Starts the process. It installs MinLogging as the shared logger, then builds and runs a generic
 * host that serves the web app configured in Startup. Kestrel listens only on the loopback
 * address: port 31415 carries plain HTTP, and port 31414 carries HTTPS using a certificate file
 * read from beside the executable. Only local clients can reach either port.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using System.Reflection;
using System.Net;
using System.Diagnostics.Tracing;
using System.IO;
using PAClientShared;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using System.Threading;

namespace lorveno
{
    public class Program
    {
        public static string APP_VERSION = "1.2.20.818";
        /// <summary>
        /// Static initializers run in declaration order, so APP_VERSION is already set when this
        /// text is built from it.
        /// </summary>
        public static string BUILD_DETAILS = $"{Program.APP_VERSION}-master-b6aa28-built-2025-10-29-09-31-24";

        public static string SignalRConnectionID = "";
        public static EventWaitHandle SignalRConnectionChanged = null;
        public static EventWaitHandle SignalLogin = null;

        public static string CredentialLookupHash = null;
        private static IPALog m_log = null;

        private static IPALog log
        {
            get
            {
                if (m_log == null)
                    m_log = Logging.GetClassLogger("");
                return m_log;
            }
        }
        public static void Main(string[] args)
        {
            // Installed first, before the host or Startup is built.
            Logging.Logger = new MinLogging();
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            // UseSystemd and UseWindowsService each take effect only when that service manager
            // starts the process; otherwise the host runs as a console app.
            return Host.CreateDefaultBuilder(args)
                .UseSystemd()
                .UseWindowsService()
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                    webBuilder.ConfigureKestrel(options =>
                    {
                        options.Listen(System.Net.IPAddress.Loopback, 31415);
                        options.Listen(System.Net.IPAddress.Loopback, 31414, listenOptions =>
                        {
                            string assemblyPath = Assembly.GetExecutingAssembly().Location;
                            string exeDir = Path.GetDirectoryName(assemblyPath);
                            string pfxPath = Path.Join(exeDir, "RentaZo.pfx");
                            // The certificate is loaded when Kestrel sets up this endpoint. A
                            // missing or unreadable file, or a wrong password, throws an
                            // exception, and the host does not start.
                            X509Certificate2 cert = new X509Certificate2(
                                File.ReadAllBytes(pfxPath)
                                , "PFX_PASSWORD_PLACEHOLDER");
                            listenOptions.UseHttps(cert);
                        });

                    });
                });
        }
    }
}
