namespace lorveno.Utility
{
    using Newtonsoft.Json;
    using System;
    using System.Diagnostics;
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

        public static ProcessOnPort GetProcessInfoForRemotePort(uint portNo)
        {
            ProcessOnPort rto = new ProcessOnPort();
            rto.GatherTimeUTC = DateTime.UtcNow;
            rto.PortNo = portNo;
            rto.ProcessInfo = null;
            rto.Cert = null;
            return rto;
        }

    }
}
