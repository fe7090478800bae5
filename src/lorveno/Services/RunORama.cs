/*
 * Boots the shared client runtime and passes its circle events on to this object's public
 * delegates. Start loads the persisted settings and wires the platform handler and the startup and
 * new-app events. It then starts ClientShared with providers resolved from providers.json next to
 * the executable, or, when that file is absent, with built-in Azure file and topic types and a
 * SOAP-backed web service. Each new PrivAppHost has its message, member-status and file-map events
 * hooked and becomes CurrentAppHost. GetCircle answers only after the secondary startup phase sets
 * AllDone, and GetTxtFileByNameWithCache serves a circle channel's text files from a per-instance
 * cache.
 */
using System;
using MessagesPCL;
using AzureCommsStandard;
using PAClientShared;
using ServiceReference1;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using System.Threading.Tasks;
using lorveno;

namespace lorveno.Services
{
    public class RunORama
    {
        public delegate void OnMessage(MessageWithUserID msg);
        /// <summary>
        /// Receives every message, whether it arrived alone or in a batch; while null, messages are
        /// only logged.
        /// </summary>
        public OnMessage OnNewMessage = null;

        public EventHandler OnStartupEvent = null;
        public EventHandler OnNewCircle = null;
        public EventHandler FileListUpdated = null;
        public EventHandler MemberStatusChanged = null;

        public PrivAppHost CurrentAppHost { get; set; } = null;
        /// <summary>
        /// Set when the secondary startup phase finishes; nothing here resets it.
        /// </summary>
        public bool AllDone { get; private set; } = false;

        private static IPALog log = null;
        /// <summary>
        /// Text contents keyed by circle, channel and file name, ignoring case, so Notes.txt and
        /// NOTES.TXT share an entry. Entries are written only by GetTxtFileByNameWithCache and
        /// never removed here, so a changed file keeps returning its first cached text.
        /// </summary>
        private Dictionary<string, string> _txtFileCache = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public void Start()
        {
            // Foring CoreAppSpecific as a place holder to provide app specificity to ClientShared, but for REST API
            // currently not don't require any app info out of settings yet.
            ClientShared.Instance.ApplicationSpecific = new CoreAppSpecific();


            // A CreationUTC still at DateTime.MinValue marks settings that were never stamped;
            // they get the current UTC time and are saved once.
            PrivAppConfig.Settings = BasePersistedJson.LoadJsonObject<ClientSettings>();
            if (PrivAppConfig.Settings.CreationUTC == DateTime.MinValue)
            {
                PrivAppConfig.Settings.CreationUTC = DateTime.UtcNow;
                PrivAppConfig.Settings.Save();
            }

            // log is static and null until this assignment, and LogApplicationPaths and every
            // event handler write to it.
            log = Logging.GetClassLogger("");

            LogApplicationPaths();

            ClientShared.Instance.PlatformSpecificHandler = new CoreSpecificHandler();
            ClientShared.Bootstrap();
            ClientShared.Instance.PlatformSpecificHandler.InitPlatformSpecificHandler(null);

            ClientShared.Instance.UdpSenderSingleton.ProcessSetting("");

            // Both handlers are attached before either StartUp call below, so events raised while
            // starting are delivered here.
            ClientShared.OnStartupEvent += OnStartUpEvent;
            ClientShared.Instance.OnNewPrivApp += OnNewPrivApp;


            Configuration config = null;

            // providers.json and alvavex.json are both looked up in the executable's folder.
            var folderPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            log.Info("folderPath: " + folderPath);
            var configPath = Path.Combine(folderPath, "providers.json");
            if (File.Exists(configPath))
            {
                log.Info("Found " + configPath);
                config = new Configuration();
                try
                {
                    config.LoadFromJson(configPath);
                }
                catch(Exception e)
                {
                    log.Info("Error processing " + configPath);
                    log.Error(e.Message);
                    if(e.InnerException != null)
                    {
                        log.Error(e.InnerException.Message);
                    }
                }
            }
            else
            {
                log.Info("Not Found " + configPath);
            }



            if (config != null)
            {
                try
                {
                    // The configured web service type must implement IPAWebService and have a
                    // public parameterless constructor. The file and pub/sub types are passed to
                    // StartUp as Type objects.
                    var webService = (IPAWebService)Activator.CreateInstance(config.IWebServiceType);
                    ClientShared.Instance.StartUp(config.IFileType, config.IMsgPushPopType, webService, typeof(ProtectData));
                    string alvavexPath;
                    // The token URL comes from alvavex.json only for this exact type name.
                    // Otherwise TokenService.ValidateTokenURL keeps its current value.
                    if (config.IWebService.Type == "ALVAVEX_Implementor_Library.WebService")
                    {
                        alvavexPath = Path.Combine(folderPath, "alvavex.json");
                        if (File.Exists(alvavexPath))
                        {
                            try
                            {
                                var jsonString = System.IO.File.ReadAllText(alvavexPath);
                                var alvavexConfig = JsonConvert.DeserializeObject<ALVAVEXConfiguration>(jsonString);
                                TokenService.ValidateTokenURL = alvavexConfig.ValidateTokenURL;
                                log.Info("Setting VerifyTokenUrl to: " + alvavexConfig.ValidateTokenURL);
                            }
                            catch(Exception e)
                            {
                                log.Error("Error processing alvavex.json: " + e.Message);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error("Error creating providers: " + e.Message);
                }
            }
            // config is non-null whenever providers.json exists, even if loading it threw, so this
            // fallback runs only when the file is missing. A failed load or provider creation
            // means this method never calls StartUp.
            if (config == null)
            {
                var client    = new CircleSupportSoapClient(CircleSupportSoapClient.EndpointConfiguration.CircleSupportSoap12);
                var circleSvc = new CircleSupportIProxy(client);
                // The same Azure type fills both the file transfer and the topic roles.
                ClientShared.Instance.StartUp(typeof(AzureFileXferAndTopicSubMobile), typeof(AzureFileXferAndTopicSubMobile), circleSvc, typeof(ProtectData));
            }
        }

        /// <summary>
        /// Diagnostic output only; any failure is logged as a warning and swallowed so that startup
        /// continues.
        /// </summary>
        void LogApplicationPaths()
        {
            try 
            { 
                log.Warn("Environment.SpecialFolder.LocalApplicationData=" + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                log.Warn("Environment.CurrentDirectory=" + Environment.CurrentDirectory);
                log.Warn("Environment.UserName=" + Environment.UserName);
                log.Warn("PrivAppConfig.BaseFolder=" + PrivAppConfig.BaseFolder);
                log.Warn("CoreAppSpecific.AppFolder=" + CoreAppSpecific.AppFolder);
                log.Warn("Environment.OSVersion.Platform=" + Environment.OSVersion.Platform.ToString());

                log.Warn("IsMac=" + RuntimeInformation.IsOSPlatform(OSPlatform.OSX));
                log.Warn("IsLinux=" + RuntimeInformation.IsOSPlatform(OSPlatform.Linux));
                log.Warn("IsWindows=" + RuntimeInformation.IsOSPlatform(OSPlatform.Windows));
            }
            catch (Exception e) { log.Warn("Error logging paths . " + e.Message); }
        }
        /// <summary>
        /// Only the latest host is kept in CurrentAppHost. Earlier hosts keep their handlers, so
        /// their events still reach the public delegates.
        /// </summary>
        private void OnNewPrivApp(object sender, EventArgs e)
        {
            var ne = (NewPrivAppFoundEventArgs)e;
            var appSettings = ne.Host.GetSettings();
            var host = ne.Host as PrivAppHost;
            host.OnNewMessage += NewCircleMessage;
            host.OnNewMessages += NewCircleMessages;
            host.OnExternalObject += OnExternalObject;
            host.CircleMemberStatusChanged += CircleMemberStatusChanged;
            host.FileMapUpdated += FileMapUpdated;
            log.Info(" *** NewCircleEvent : " + appSettings.DisplayName + " found");
            this.CurrentAppHost = host;
            if(OnNewCircle != null)
            {
                OnNewCircle.Invoke(sender,e);
            }
        }

        private void FileMapUpdated(object sender, EventArgs e)
        {
            if (FileListUpdated != null)
            {
                FileListUpdated.Invoke(sender, e);
            }

        }

        /// <summary>
        /// When this device is marked Removed, the circle is dropped from the configuration at
        /// once. Stopping the host and deleting its local data run on a background task, with a
        /// 10-second pause between them. Subscribers are notified for every status without waiting
        /// for that cleanup.
        /// </summary>
        private void CircleMemberStatusChanged(object sender, EventArgs e)
        {
            try
            {
                CircleMemberStatusChangedEventArgs evt = (CircleMemberStatusChangedEventArgs)e;
                log.InfoFormat("{0} for circle {1} status {2}", new StackFrame().GetMethod().Name, evt?.AppID,evt?.MemberJoinStatus);

                var circleName = PaConstants.Client.UNNAMED;

                PrivAppHost host = ClientShared.Instance.GetPrivappHostByID(evt?.AppID, true);

                bool thisDeviceDeleted = false;

                if (host == null)
                {
                    log.InfoFormat("{0} HOST WAS NULL for circle {1} status {2}", new StackFrame().GetMethod().Name, evt?.AppID, evt?.MemberJoinStatus);
                }
                else
                {
                    thisDeviceDeleted = evt?.MemberJoinStatus == MemberJoinStatus.Removed;
                    if (thisDeviceDeleted)
                    {
                        circleName = host.GetCircleName();

                        PrivAppConfig.RemoveCircle(evt.AppID);

                        Task.Factory.StartNew(() =>
                        {
                            log.InfoFormat("{0} is stopping the host {1} and deleting its data", new StackFrame().GetMethod().Name, host.AppID);
                            // Board has been destroyed.  Stop it and remove all local
                            // circle data.  Sleeping long to make sure this code will run
                            // this device finally stops processing incoming messages from
                            // other devices that don't understand the circle is gone.
                            host.Stop();
                            ClientShared.SleepSafe(10000);
                            PrivAppHost.DeleteLocalCircleDataOnCircleLeave(evt.AppID);
                        });
                    }
                }


                if (MemberStatusChanged != null)
                {
                    MemberStatusChanged.Invoke(sender, e);
                }
            }
            catch(Exception ex)
            {
                // Exceptions, including a failed cast of e, stop here and are not rethrown.
                EH.StdLogException(log, ex, ReflectionHelper.PrintNameVal(() => e, false));
            }            
        }

        /// <summary>
        /// Returns false for every external object.
        /// </summary>
        private bool OnExternalObject(string appId, ExternalObject eo)
        {
            return false;
        }

        /// <summary>
        /// Fails on zero matches or more than one, or when the read-only view cannot be made.
        /// Returns success with no StringData1 while a download is pending. Otherwise StringData1
        /// holds the file text.
        /// </summary>
        private dtoResult GetTxtFileByName(PrivAppHost host, string topicId, string filename)
        {
            dtoResult ret = new dtoResult();

            var files = host.GetDisplayFileRecordsForChannel(topicId);
            // Counts matches with current-culture case-insensitive comparison, then fetches with
            // ordinal case-insensitive comparison. Two records "a.txt" and "A.TXT" therefore fail
            // here as duplicates.
            var foundCount = files.Where(r => string.Compare(r.FileName, filename, StringComparison.CurrentCultureIgnoreCase) == 0).Count();

            if(foundCount > 1)
            {
                ret.Failed("More than one file of name " + filename + " was found.");
                return ret;
            }
            var foundFile = files.FirstOrDefault(p => string.Compare(p.FileName, filename, StringComparison.OrdinalIgnoreCase) == 0);
            if (foundFile == null)
            {
                ret.Failed("File not found");
                return ret;
            }

            dtoResult inner_result = new dtoResult();
            // The result object passed here is not read afterwards;
            // PrepareChannelFileForReadOnlyView's result replaces it.
            var isReady = host.EnsureFileAvailableLocally(inner_result, foundFile, true);
            if (isReady == false)
            {
                ret.Succeeded("Download started");
                return ret;
            }
            var fullPath = "";
            bool opensplit;
            inner_result = host.PrepareChannelFileForReadOnlyView(foundFile.FmapID, false, out fullPath, out opensplit);
            if (inner_result.Result == false)
            {
                // That failure result is returned as is, message included.
                return inner_result;
            }

            ret.StringData1 = File.ReadAllText(fullPath);
            ret.Succeeded("");
            return ret;
        }


        /// <summary>
        /// The key joins AppID, channel and file name with underscores: circle "c1", channel "t2"
        /// and file "n.txt" give "c1_t2_n.txt". Only results that carry text are cached, so a
        /// pending download or a failure is tried again on the next call.
        /// </summary>
        public dtoResult GetTxtFileByNameWithCache(PrivAppHost host, string topicId, string filename)
        {
            dtoResult ret = new dtoResult();

            var key = $"{host.AppID}_{topicId}_{filename}";

            if (_txtFileCache.ContainsKey(key))
            {
                ret.Succeeded("");
                ret.StringData1 = _txtFileCache[key];
            }
            else
            {
                ret = GetTxtFileByName(host, topicId, filename);
                if(ret.Result && ret.StringData1 != null)
                {
                    _txtFileCache[key] = ret.StringData1;
                }
            }


            return ret;
        }

        private  void NewCircleMessage(object sender, EventArgs e)
        {
            NewMessageEventArgs eventArgs = (NewMessageEventArgs)e;
            log.Info(" *** NewMessageEvent: " + eventArgs.Message.ToString());
            if (OnNewMessage != null)
            {                
                OnNewMessage(eventArgs.Message);
            }
        }

        /// <summary>
        /// Each message in the batch goes to OnNewMessage separately, in order.
        /// </summary>
        private void NewCircleMessages(object sender, EventArgs e)
        {
            NewMessagesEventArgs eventArgs = (NewMessagesEventArgs)e;
            log.Info(" *** NewMessagesEvent: " + eventArgs.ToString());
            if (OnNewMessage != null)
            {
                foreach (var m in eventArgs.Msgs)
                {
                    OnNewMessage(m);
                }
            }
        }
        /// <summary>
        /// AllDone is set only on SecondaryStartupFinished, while subscribers receive every startup
        /// status.
        /// </summary>
        private  void OnStartUpEvent(object sender, EventArgs e)
        {
            StartupEventArgs evt = (StartupEventArgs)e;
            log.Info(" *** StartUpEvent : " + evt.Status.ToString());
            if(evt.Status == StartupEvents.SecondaryStartupFinished)
            {
                AllDone = true;
            }
            if (OnStartupEvent != null)
            {
                OnStartupEvent(sender, e);
            }
        }

        /// <summary>
        /// Returns null before startup finishes and when no host matches. Matching lowercases both
        /// sides, so "ABC" finds host "abc".
        /// </summary>
        public PrivAppHost GetCircle(string circleId)
        {
            if(AllDone == false)
            {
                return null;
            }
            var circles = ClientShared.Instance.GetPrivAppHosts();
            foreach (var h in circles)
            {
                if (h.AppID.ToLower() == circleId.ToLower())
                {
                    return h;
                }
            }
            return null;
        }
    }
}
