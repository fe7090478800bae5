// Stand-in for PAClientShared, the client core. The real core syncs circles with a cloud service;
// here every circle lives on this one device, one folder per circle under PrivAppConfig.BaseFolder.
using MessagesPCL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PAClientShared
{
    public enum StartupEvents
    {
        SecondaryStartupFinished
    }

    public class StartupEventArgs : EventArgs
    {
        public StartupEvents Status { get; set; }
    }

    public class NewPrivAppFoundEventArgs : EventArgs
    {
        public string AppID { get; set; }
        public PrivAppHost Host { get; set; }
    }

    public class NewMessageEventArgs : EventArgs
    {
        public MessageWithUserID Message { get; set; }
    }

    public class NewMessagesEventArgs : EventArgs
    {
        public List<MessageWithUserID> Msgs { get; set; }
    }

    public class CircleMemberStatusChangedEventArgs : EventArgs
    {
        public string AppID { get; set; }
        public MemberJoinStatus MemberJoinStatus { get; set; }
    }

    public class FileMapUpdatedEventArgs : EventArgs
    {
        public string AppID { get; set; }
        public string FmapID { get; set; }
    }

    /// <summary>Sends the core's UDP notices; no setting is processed here.</summary>
    public class UdpSender
    {
        public void ProcessSetting(string setting)
        {
        }
    }

    public class ClientBackgroundTasks
    {
        public DateTime GetServerTime()
        {
            return DateTime.UtcNow;
        }
    }

    public class ClientShared
    {
        public static ClientShared Instance { get; } = new ClientShared();

        /// <summary>This machine's UTC clock: there is no server here.</summary>
        public static DateTime ServerTime => DateTime.UtcNow;

        public static event EventHandler OnStartupEvent;
        public event EventHandler OnNewPrivApp;

        public IApplicationSpecific ApplicationSpecific { get; set; }
        public IPlatformSpecific PlatformSpecificHandler { get; set; }
        public UdpSender UdpSenderSingleton { get; } = new UdpSender();
        public ClientBackgroundTasks m_clientBackgroundTasks = new ClientBackgroundTasks();

        internal IProtectData ProtectData { get; private set; }
        private List<PrivAppHost> _hosts = new List<PrivAppHost>();

        /// <summary>Makes this device's key pair once; it is kept in the settings.</summary>
        public static void Bootstrap()
        {
            if (string.IsNullOrEmpty(PrivAppConfig.Settings.PrivateKey))
            {
                Instance.PlatformSpecificHandler.GenerateRSAKeys(out var privateKey, out var publicKey);
                PrivAppConfig.Settings.PrivateKey = privateKey;
                PrivAppConfig.Settings.PublicKey = publicKey;
                PrivAppConfig.Settings.Save();
            }
        }

        /// <summary>
        /// Loads this device's circles and announces each, then the end of startup. Nothing crosses
        /// a network here, so the transport types and the web service are not used.
        /// </summary>
        public void StartUp(Type fileType, Type msgType, IPAWebService webService, Type protectType)
        {
            ProtectData = (IProtectData)Activator.CreateInstance(protectType);
            List<PrivAppHost> hosts;
            lock (PrivAppConfig.Settings)
            {
                hosts = PrivAppConfig.Settings.Circles.Select(PrivAppHost.Load).ToList();
                _hosts = hosts;
            }
            foreach (var host in hosts)
            {
                OnNewPrivApp?.Invoke(this, new NewPrivAppFoundEventArgs { AppID = host.AppID, Host = host });
            }
            OnStartupEvent?.Invoke(this, new StartupEventArgs { Status = StartupEvents.SecondaryStartupFinished });
        }

        /// <summary>A new circle with this device's member as its owner and only member.</summary>
        public PrivAppHost CreateCircle(string name, string description, string customerId, string customerToken)
        {
            PlatformSpecificHandler.GenerateRSAKeys(out var privateKey, out var publicKey);
            var memberId = Guid.NewGuid().ToString();
            var host = new PrivAppHost(new PrivAppSettings
            {
                AppID = Guid.NewGuid().ToString(),
                DisplayName = name,
                Description = description,
                CustomerId = customerId,
                CustomerToken = customerToken,
                CreatingProfile = memberId,
                CreatingDevice = PrivAppConfig.DeviceProfileID,
                PublicKey = publicKey,
                PrivateKey = privateKey,
                Members = { new MemberRecord { ProfileId = memberId, UserName = Environment.UserName, DisplayName = Environment.UserName } }
            });
            host.Save();
            lock (PrivAppConfig.Settings)
            {
                PrivAppConfig.Settings.Circles.Add(host.AppID);
                PrivAppConfig.Settings.Save();
                _hosts = _hosts.Append(host).ToList();
            }
            OnNewPrivApp?.Invoke(this, new NewPrivAppFoundEventArgs { AppID = host.AppID, Host = host });
            return host;
        }

        internal void RemoveHost(string appId)
        {
            _hosts = _hosts.Where(h => !string.Equals(h.AppID, appId, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        public List<PrivAppHost> GetPrivAppHosts()
        {
            return _hosts;
        }

        public PrivAppHost GetPrivappHostByID(string appId, bool ignoreCase)
        {
            return _hosts.FirstOrDefault(h => string.Equals(h.AppID, appId, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }

        public static void SleepSafe(int milliseconds)
        {
            try
            {
                Thread.Sleep(milliseconds);
            }
            catch (ThreadInterruptedException)
            {
            }
        }
    }
}
