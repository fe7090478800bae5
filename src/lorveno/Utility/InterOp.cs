/*
 * Finds, on Linux, which process holds an established TCP connection on a given local port. It
 * reads the kernel connection tables, then the user database, then each process's descriptor
 * links, and returns what it found in a ProcessOnPort. Nothing is cached between calls.
 */
namespace lorveno.Utility
{
    using Newtonsoft.Json;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;

    public class ProcessOnPort
    {
        public DateTime GatherTimeUTC { get; internal set; }
        public uint PortNo { get; set; }
        public string Owner { get; set; }
        public Process ProcessInfo { get; set; }
        public X509Certificate2 Cert { get; set; }
    }

    public class InterOp
    {
        /// <summary>
        /// The process that holds the local end of the established TCP connection on portNo, and
        /// its owner's user name, from /proc. ProcessInfo stays null when none is found.
        /// </summary>
        public static ProcessOnPort GetProcessInfoForRemotePort(uint portNo)
        {
            ProcessOnPort rto = new ProcessOnPort();
            rto.GatherTimeUTC = DateTime.UtcNow;
            rto.PortNo = portNo;
            rto.ProcessInfo = null;
            rto.Cert = null;

            // Columns: sl local_address rem_address st tx:rx tr:when retrnsmt uid timeout inode
            var connection = File.ReadLines("/proc/net/tcp").Concat(File.ReadLines("/proc/net/tcp6"))
                .Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                .FirstOrDefault(c => c[1].EndsWith(":" + portNo.ToString("X4")) && c[3] == "01");
            if (connection == null)
            {
                return rto;
            }
            // Field 7 is the uid. It is matched against the third colon-separated field of
            // /etc/passwd, and the first field, the user name, is taken; Owner stays null when no
            // entry matches.
            rto.Owner = File.ReadLines("/etc/passwd").Select(line => line.Split(':')).FirstOrDefault(u => u[2] == connection[7])?[0];
            var socket = "socket:[" + connection[9] + "]";
            // A socket descriptor links to "socket:[inode]", so the first numeric /proc entry
            // holding a link to this inode is chosen.
            foreach (var pid in Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(name => name.All(char.IsDigit)))
            {
                try
                {
                    if (Directory.GetFiles("/proc/" + pid + "/fd").Any(fd => new FileInfo(fd).LinkTarget == socket))
                    {
                        rto.ProcessInfo = Process.GetProcessById(int.Parse(pid));
                        break;
                    }
                }
                catch (Exception)
                {
                    // the process ended, or its descriptors are not ours to read
                }
            }
            return rto;
        }

    }
}
