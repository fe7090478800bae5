/*
 * Serves the CircleApi gRPC calls against the circles, topics, files, messages, invites and keys
 * that the client core holds on this device. GetStarted must run first: it creates the shared
 * RunORama that FindCircle asks for circles, and starts it in the background. Nearly every call
 * goes through Answer. Answer finds the circle and topic, holds that circle's lock while a small
 * body fills the reply, and writes the resulting ReturnStatus into the reply's Status field.
 * Bodies change the circle's settings in memory and then call Save. Sealing with topic keys, RSA
 * signing and secure files follow the same path.
 */
using Google.Protobuf;
using Grpc.Core;
using lorveno.Utility;
using MessagesPCL;
using Newtonsoft.Json;
using PAClientShared;
using RentaZo.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using static lorveno.CircleConstants;

namespace lorveno.Services
{
    /// <summary>
    /// The CircleApi service. Every call that names a circle starts with FindCircle, and every call
    /// that names a topic with ValidTopicCheck; failures answer Status.Result false with an
    /// ErrorCode and a message.
    /// </summary>
    public class CircleApiService : CircleApi.CircleApiBase
    {
        /// <summary>
        /// Created lazily by the log property through ??= on first read, then reused by every call.
        /// </summary>
        private static IPALog m_log = null;
        private static IPALog log => m_log ??= Logging.GetClassLogger("");

        /// <summary>
        /// Shared by all calls and set only by GetStarted. FindCircle reads it outside Answer's
        /// try, so a circle lookup before GetStarted throws a NullReferenceException rather than
        /// answering a status.
        /// </summary>
        private static RunORama runORama;
        /// <summary>
        /// Start time for serviceStatus's uptime, set only by GetStarted.
        /// </summary>
        private static DateTime startedUtc;

        /// <summary>Starts the client core in the background and hooks its events to the websockets.</summary>
        public static void GetStarted()
        {
            // Taken before anything starts, so uptime counts from the call of GetStarted, not from
            // the end of loading.
            startedUtc = DateTime.UtcNow;
            runORama = new RunORama();
            // The three handlers are attached before Start runs, so startup, new-circle and
            // new-message events raised during loading already reach the connected websockets.
            runORama.OnStartupEvent += (sender, e) => WebSocketsManager.SendStartUpEventToConnectedClients((StartupEventArgs)e);
            runORama.OnNewCircle += (sender, e) => WebSocketsManager.SendNewCircleEventToConnectedClients((NewPrivAppFoundEventArgs)e);
            runORama.OnNewMessage += msg => WebSocketsManager.SendMessageToConnectedClients(msg.AppID, msg.MessageType);
            // Start runs on a thread-pool thread, so GetStarted returns at once. While
            // runORama.AllDone is false, FindCircle answers CircleNotInitilized for circles it
            // cannot find yet.
            Task.Run(() =>
            {
                try
                {
                    runORama.Start();
                }
                catch (Exception ex)
                {
                    // A failing Start is only logged; GetStarted has already returned by then and
                    // no caller sees the exception.
                    EH.StdLogException(log, ex);
                }
            });
        }

        /// <summary>
        /// The success status every call starts from; bodies return null to keep it.
        /// </summary>
        private static ReturnStatus Ok()
        {
            return new ReturnStatus { Result = true };
        }

        /// <summary>
        /// The code is stored as an int, since ReturnStatus.ErrorCode is numeric.
        /// </summary>
        private static ReturnStatus Fail(ErrorCodes code, string message)
        {
            return new ReturnStatus { Result = false, ErrorCode = (int)code, Message = message };
        }

        private static ReturnStatus Fail(string message)
        {
            // Failures with no specific code carry ErrorCodes.NoError together with Result false,
            // so callers have to read Result to tell success from failure.
            return Fail(ErrorCodes.NoError, message);
        }

        /// <summary>
        /// Has three outcomes: the host with Ok; null with CircleNotInitilized while
        /// runORama.AllDone is false; or null with CircleNotFound once loading is done. For
        /// example, an unknown id asked during startup gets CircleNotInitilized, and the same id
        /// asked after loading gets CircleNotFound.
        /// </summary>
        public static PrivAppHost FindCircle(string circleId, out ReturnStatus status)
        {
            var host = runORama.GetCircle(circleId);
            if (host != null)
            {
                status = Ok();
            }
            else if (!runORama.AllDone)
            {
                status = Fail(ErrorCodes.CircleNotInitilized, "The circles are not loaded yet.");
            }
            else
            {
                status = Fail(ErrorCodes.CircleNotFound, "Circle not found.");
            }
            return host;
        }

        /// <summary>
        /// Topic ids match case-insensitively, so "ABC" finds a topic stored as "abc". The first
        /// match wins and null means no topic. Code that needs the stored spelling reads TopicId
        /// from the returned record.
        /// </summary>
        private static TopicRecord FindTopic(PrivAppHost host, string topicId)
        {
            return host.GetSettings().Topics.FirstOrDefault(t => string.Equals(t.TopicId, topicId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only reports the result. Callers still call FindTopic to get the record, which after a
        /// successful check is known not to be null.
        /// </summary>
        public static ReturnStatus ValidTopicCheck(PrivAppHost host, string topicId)
        {
            return FindTopic(host, topicId) != null ? Ok() : Fail(ErrorCodes.TopicNotFound, "Topic not found.");
        }

        /// <summary>
        /// Answers a call: with circleId null the body runs at once; otherwise only for a circle
        /// FindCircle finds (and, with topicId not null, a topic ValidTopicCheck accepts), one call
        /// at a time per circle. The body fills the reply and returns its status, null for success;
        /// an exception becomes a failed status.
        /// </summary>
        private static Task<T> Answer<T>(string circleId, string topicId, Func<PrivAppHost, T, ReturnStatus> body) where T : IMessage, new()
        {
            // A fresh reply of the generated message type, which is why T carries the new()
            // constraint.
            var reply = new T();
            PrivAppHost host = null;
            // Stays Ok when circleId is null, so calls without a circle always reach the body.
            var status = Ok();
            if (circleId != null)
            {
                host = FindCircle(circleId, out status);
                // The topic is checked only when the circle was found; a missing circle keeps
                // FindCircle's failure status.
                if (host != null && topicId != null)
                {
                    status = ValidTopicCheck(host, topicId);
                }
            }
            // A failed lookup skips the body, so the reply holds only defaults plus the failed
            // Status.
            if (status.Result)
            {
                try
                {
                    // a call without a circle shares nothing to lock
                    lock (host ?? new object())
                    {
                        // Locking on the host object keeps two calls for one circle from running
                        // their bodies at once, while calls for different circles run in parallel.
                        // Monitor locks are reentrant, so a body that calls Answer again for the
                        // same circle, as uploadFile does, takes the lock again without deadlock.
                        // A null from the body keeps the lookup's Ok.
                        status = body(host, reply) ?? status;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the body is logged and answered with its message and
                    // ErrorCodes.NoError.
                    EH.StdLogException(log, ex);
                    status = Fail(ex.Message);
                }
            }
            // T is only known as IMessage, so Status is set through the protobuf descriptor. Every
            // reply type used here must declare a field named exactly Status of type ReturnStatus;
            // otherwise this line throws, and it lies outside the try.
            reply.Descriptor.FindFieldByName("Status").Accessor.SetValue(reply, status);
            // Everything above runs synchronously on the calling thread. The returned Task is
            // already completed, so .Result on it, as in uploadFile, returns at once.
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Checks the circle and topic again through Answer, then records the file at filePath
        /// under the topic, owned by this device's member as Me finds it. The status of the
        /// returned completed task tells the outcome.
        /// </summary>
        public static Task<UploadFileReply> UploadFileAndDelete(UploadFileRequest request, string filePath)
        {
            return Answer<UploadFileReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                host.AddFile(request.TopicId, request.FileName, request.Description, Me(host).ProfileId, filePath);
                return null;
            });
        }

        public override Task<ServiceStatusReply> serviceStatus(ServiceStatusRequest request, ServerCallContext context)
        {
            // No circle is named, so this answers even before any circle has loaded.
            return Answer<ServiceStatusReply>(null, null, (host, reply) =>
            {
                // Whole seconds since GetStarted, truncated: 90.7 seconds become 90.
                reply.UptimeInSeconds = (int)(DateTime.UtcNow - startedUtc).TotalSeconds;
                reply.AppVersion = Program.APP_VERSION;
                reply.BuildVersion = Program.BUILD_DETAILS;
                return null;
            });
        }

        public override Task<AppAuthorizationReply> authorize(AppAuthorizationRequest request, ServerCallContext context)
        {
            return Answer<AppAuthorizationReply>(null, null, (host, reply) =>
            {
                // The app key comes from an HTTP header of the gRPC call. A missing header
                // converts to null, which goes to TokenService.Authenticate as is.
                string appKey = context.GetHttpContext().Request.Headers["x-circle-appkey"];
                if (!TokenService.Authenticate(appKey, request.Token))
                {
                    return Fail("The token was refused.");
                }
                // On success the request's token is echoed back unchanged; no new token is issued
                // here.
                reply.Token = request.Token;
                return null;
            });
        }

        /// <summary>
        /// Values written to the circle's SyncPriority by background and foreground and reported
        /// back by getSyncStatus.
        /// </summary>
        private const int BackgroundPriority = 0;
        private const int ForegroundPriority = 1;

        /// <summary>This device's member: the one that created the circle.</summary>
        private static MemberRecord Me(PrivAppHost host)
        {
            // This device's member is the one whose ProfileId equals the circle's CreatingProfile.
            // First throws when no member matches, and inside an Answer body that becomes a failed
            // status.
            return host.GetSettings().Members.First(m => m.ProfileId == host.GetSettings().CreatingProfile);
        }

        private static ProfileInfo ToProfileInfo(MemberRecord member)
        {
            return new ProfileInfo { ProfileId = member.ProfileId, UserName = member.UserName, DisplayName = member.DisplayName };
        }

        private static DeviceInfo ThisDevice()
        {
            // Describes this device only. DeviceId is PrivAppConfig.DeviceProfileID, the same id
            // that revokeDevice, pkiEncrypt and getUserPublicKey use.
            var platform = ClientShared.Instance.PlatformSpecificHandler;
            return new DeviceInfo
            {
                DeviceId = PrivAppConfig.DeviceProfileID,
                DeviceName = platform.GetDeviceIdentifierOfSomeSort(),
                Platform = (int)platform.GetPlatform(),
                IsCurrentDevice = true
            };
        }

        public override Task<EnumCirclesReply> enumCircles(EnumCirclesRequest request, ServerCallContext context)
        {
            // Lists every host that ClientShared.Instance returns, with no circle lookup and no
            // circle lock, copying five fields of each host's settings.
            return Answer<EnumCirclesReply>(null, null, (none, reply) =>
            {
                foreach (var circle in ClientShared.Instance.GetPrivAppHosts().Select(h => h.GetSettings()))
                {
                    reply.CircleMeta.Add(new CircleInfo
                    {
                        CircleId = circle.AppID,
                        CircleName = circle.DisplayName,
                        CircleDescription = circle.Description,
                        CreatingProfile = circle.CreatingProfile,
                        CreatingDevice = circle.CreatingDevice
                    });
                }
                return null;
            });
        }

        public override Task<CreateCircleReply> createCircle(CreateCircleRequest request, ServerCallContext context)
        {
            return Answer<CreateCircleReply>(null, null, (none, reply) =>
            {
                // Whitespace-only names are refused before anything is created. The description
                // and customer fields go to CreateCircle as given.
                if (string.IsNullOrWhiteSpace(request.CircleName))
                {
                    return Fail("CircleName is empty.");
                }
                // Only the new circle's AppID is returned.
                reply.CircleId = ClientShared.Instance.CreateCircle(request.CircleName, request.CircleDescription, request.CustomerId, request.CustomerToken).AppID;
                return null;
            });
        }

        public override Task<DeleteCircleReply> deleteCircle(DeleteCircleRequest request, ServerCallContext context)
        {
            return Answer<DeleteCircleReply>(request.CircleId, null, (host, reply) =>
            {
                // Deleting a circle here means this device leaves it.
                host.LeaveCircle();
                return null;
            });
        }

        public override Task<EnumTopicsReply> enumTopics(EnumTopicsRequest request, ServerCallContext context)
        {
            return Answer<EnumTopicsReply>(request.CircleId, null, (host, reply) =>
            {
                // Reports the stored Joined and IsPrivate flags as they are, including topics this
                // device has not joined.
                foreach (var topic in host.GetSettings().Topics)
                {
                    reply.Topics.Add(new TopicInfo
                    {
                        TopicId = topic.TopicId,
                        TopicName = topic.Name,
                        TopicDescription = topic.Description,
                        IsJoined = topic.Joined,
                        IsPrivate = topic.IsPrivate
                    });
                }
                return null;
            });
        }

        public override Task<CreateTopicReply> createTopic(CreateTopicRequest request, ServerCallContext context)
        {
            return Answer<CreateTopicReply>(request.CircleId, null, (host, reply) =>
            {
                // The new topic gets a fresh GUID as its id, is joined at once and lists this
                // device's member as its only member. Its key is freshly generated and stored as
                // Base64; Seal and Unseal later decode it.
                var topic = new TopicRecord
                {
                    TopicId = Guid.NewGuid().ToString(),
                    Name = request.TopicName,
                    Description = request.TopicDescription,
                    IsPrivate = request.IsPrivate,
                    Joined = true,
                    Key = Convert.ToBase64String(Helpers.GenerateAes256KeyForCircleAccess()),
                    Members = { Me(host).ProfileId }
                };
                host.GetSettings().Topics.Add(topic);
                // As everywhere in this service, the settings change is followed by Save while the
                // circle's lock is still held.
                host.Save();
                reply.TopicId = topic.TopicId;
                return null;
            });
        }

        public override Task<UpdateTopicReply> updateTopic(UpdateTopicRequest request, ServerCallContext context)
        {
            // Passing TopicId to Answer makes it check the topic, so FindTopic below cannot return
            // null.
            return Answer<UpdateTopicReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                var topic = FindTopic(host, request.TopicId);
                // Both fields are overwritten even when the request leaves them empty.
                topic.Name = request.Name;
                topic.Description = request.Description;
                host.Save();
                return null;
            });
        }

        /// <summary>Joins or leaves every topic named, or none when one is unknown.</summary>
        private static Task<T> SetJoined<T>(string circleId, IEnumerable<string> topicIds, bool joined) where T : IMessage, new()
        {
            // The topic ids are checked here rather than by Answer, since Answer takes only a
            // single topic id.
            return Answer<T>(circleId, null, (host, reply) =>
            {
                // Every id is looked up before anything changes. For example, ids [A, X] with X
                // unknown give [topicA, null], so the call fails and A keeps its old Joined flag.
                var topics = topicIds.Select(id => FindTopic(host, id)).ToList();
                if (topics.Contains(null))
                {
                    return Fail(ErrorCodes.TopicNotFound, "Topic not found.");
                }
                // An empty id list reaches this line and succeeds without changing any topic.
                topics.ForEach(t => t.Joined = joined);
                host.Save();
                return null;
            });
        }

        public override Task<JoinTopicReply> joinTopic(JoinTopicRequest request, ServerCallContext context)
        {
            // Here request.TopicId is the request's list of topic ids, passed on as the
            // IEnumerable that SetJoined takes.
            return SetJoined<JoinTopicReply>(request.CircleId, request.TopicId, true);
        }

        public override Task<LeaveTopicReply> leaveTopic(LeaveTopicRequest request, ServerCallContext context)
        {
            return SetJoined<LeaveTopicReply>(request.CircleId, request.TopicId, false);
        }

        /// <summary>Adds the circle's member to the topic, or takes it out.</summary>
        private static Task<T> SetTopicMember<T>(string circleId, string topicId, string memberId, bool isMember) where T : IMessage, new()
        {
            // Answer checks the circle and the one topic; the member is checked against the
            // circle's members in the body.
            return Answer<T>(circleId, topicId, (host, reply) =>
            {
                // Only circle members can be put into a topic. An unknown id fails with
                // MasterProfileNotFound and changes nothing.
                if (!host.GetSettings().Members.Any(m => m.ProfileId == memberId))
                {
                    return Fail(ErrorCodes.MasterProfileNotFound, "Member not found in the circle.");
                }
                var members = FindTopic(host, topicId).Members;
                // Removing first and then adding keeps a member from being listed twice: adding an
                // existing member leaves it listed once, and removing a non-member still succeeds.
                members.Remove(memberId);
                if (isMember)
                {
                    members.Add(memberId);
                }
                host.Save();
                return null;
            });
        }

        public override Task<AddMemberToTopicReply> addMemberToTopic(AddMemberToTopicRequest request, ServerCallContext context)
        {
            return SetTopicMember<AddMemberToTopicReply>(request.CircleId, request.TopicId, request.MemberId, true);
        }

        public override Task<RemoveMemberFromTopicReply> removeMemberFromTopic(RemoveMemberFromTopicRequest request, ServerCallContext context)
        {
            return SetTopicMember<RemoveMemberFromTopicReply>(request.CircleId, request.TopicId, request.MemberId, false);
        }

        public override Task<EnumTopicMembersReply> enumTopicMembers(EnumTopicMembersRequest request, ServerCallContext context)
        {
            return Answer<EnumTopicMembersReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                var topic = FindTopic(host, request.TopicId);
                // Goes through the circle's member list, so the answer follows the circle's order,
                // and topic member ids that match no circle member are left out.
                reply.Profiles.AddRange(host.GetSettings().Members.Where(m => topic.Members.Contains(m.ProfileId)).Select(ToProfileInfo));
                return null;
            });
        }

        public override Task<EnumCircleMembersReply> enumCircleMembers(EnumCircleMembersRequest request, ServerCallContext context)
        {
            return Answer<EnumCircleMembersReply>(request.CircleId, null, (host, reply) =>
            {
                reply.Profiles.AddRange(host.GetSettings().Members.Select(ToProfileInfo));
                return null;
            });
        }

        public override Task<WhoAmIReply> whoAmI(WhoAmIRequest request, ServerCallContext context)
        {
            return Answer<WhoAmIReply>(request.CircleId, null, (host, reply) =>
            {
                // Only this device is reported. Locked is the flag that LockUser sets and
                // UnlockUser clears.
                reply.MemberId = Me(host).ProfileId;
                reply.Devices.Add(ThisDevice());
                reply.Locked = Me(host).Locked;
                return null;
            });
        }

        /// <summary>This device is the one device of this device's member.</summary>
        public override Task<EnumDevicesReply> enumDevices(EnumDevicesRequest request, ServerCallContext context)
        {
            return Answer<EnumDevicesReply>(request.CircleId, null, (host, reply) =>
            {
                // An empty ProfileId means this device's member. Any other member gets an empty
                // list rather than a failure.
                if (string.IsNullOrEmpty(request.ProfileId) || request.ProfileId == Me(host).ProfileId)
                {
                    reply.Devices.Add(ThisDevice());
                }
                return null;
            });
        }

        public override Task<RevokeDeviceReply> revokeDevice(RevokeDeviceRequest request, ServerCallContext context)
        {
            return Answer<RevokeDeviceReply>(request.CircleId, null, (host, reply) =>
            {
                // Only this device can be revoked, and revoking it makes this device leave the
                // circle, as deleteCircle does.
                if (request.DeviceId != PrivAppConfig.DeviceProfileID)
                {
                    return Fail("Device not found in the circle.");
                }
                host.LeaveCircle();
                return null;
            });
        }

        public override Task<RemoveMemberReply> removeMember(RemoveMemberRequest request, ServerCallContext context)
        {
            return Answer<RemoveMemberReply>(request.CircleId, null, (host, reply) =>
            {
                // Only this device's own member can be removed, and removing it means leaving the
                // circle. Every other id fails with MasterProfileNotFound.
                if (request.MemberId != Me(host).ProfileId)
                {
                    return Fail(ErrorCodes.MasterProfileNotFound, "Member not found in the circle.");
                }
                host.LeaveCircle();
                return null;
            });
        }

        public override Task<SetProfilePropertyReply> setProfileProperty(SetProfilePropertyRequest request, ServerCallContext context)
        {
            return Answer<SetProfilePropertyReply>(request.CircleId, null, (host, reply) =>
            {
                // Property names match exactly and case-sensitively: "DisplayName" and "UserName"
                // work, while "displayname" fails.
                switch (request.PropertyName)
                {
                    case nameof(MemberRecord.DisplayName):
                        Me(host).DisplayName = request.PropertyValue;
                        break;
                    case nameof(MemberRecord.UserName):
                        Me(host).UserName = request.PropertyValue;
                        break;
                    default:
                        return Fail("Unknown profile property " + request.PropertyName);
                }
                // Save runs only after a known property was set, since the default case returns
                // first.
                host.Save();
                return null;
            });
        }

        public override Task<SetUserIdReply> setUserId(SetUserIdRequest request, ServerCallContext context)
        {
            // A device-wide setting, so no circle is looked up and no circle lock is held.
            return Answer<SetUserIdReply>(null, null, (none, reply) =>
            {
                PrivAppConfig.Settings.UserID = request.UserId;
                PrivAppConfig.Settings.Save();
                return null;
            });
        }

        private static Task<T> SetSyncPriority<T>(string circleId, int priority) where T : IMessage, new()
        {
            // The only difference between foreground and background is the value written here.
            return Answer<T>(circleId, null, (host, reply) =>
            {
                host.GetSettings().SyncPriority = priority;
                host.Save();
                return null;
            });
        }

        public override Task<ForegroundReply> foreground(ForegroundRequest request, ServerCallContext context)
        {
            return SetSyncPriority<ForegroundReply>(request.CircleId, ForegroundPriority);
        }

        public override Task<BackgroundReply> background(BackgroundRequest request, ServerCallContext context)
        {
            return SetSyncPriority<BackgroundReply>(request.CircleId, BackgroundPriority);
        }

        /// <summary>
        /// Every file of the circle is on this device, so all of them count as downloaded and
        /// SyncState stays 0: nothing is left to sync.
        /// </summary>
        public override Task<GetSyncStatusReply> getSyncStatus(GetSyncStatusRequest request, ServerCallContext context)
        {
            return Answer<GetSyncStatusReply>(request.CircleId, null, (host, reply) =>
            {
                var files = host.GetSettings().Files;
                reply.SyncPriority = host.GetSettings().SyncPriority;
                // Downloaded always equals total, for both counts and bytes. For example, three
                // records of 10, 20 and 30 bytes give 3 of 3 files and 60 of 60 bytes.
                reply.PeerFileCountTotal = reply.PeerFileCountDownloaded = files.Count;
                reply.PeerBytesTotal = reply.PeerBytesDownloaded = files.Sum(f => f.FileSize);
                return null;
            });
        }

        /// <summary>
        /// The shared failure for calls that look files up by FmapId.
        /// </summary>
        private static ReturnStatus FileNotFound()
        {
            return Fail(ErrorCodes.FileNotFound, "File not found.");
        }

        private static FileInfo ToFileInfo(FileRecord record)
        {
            // Uploaded is always true for records answered here; the other fields are copied from
            // the record.
            return new FileInfo
            {
                FileName = record.FileName,
                RevisionNumber = record.RevisionNumber,
                FileSize = record.FileSize,
                FmapId = record.FmapID,
                OwnerId = record.OwnerID,
                Uploaded = true,
                Description = record.Description
            };
        }

        public override Task<UploadFileReply> uploadFile(UploadFileRequest request, ServerCallContext context)
        {
            return Answer<UploadFileReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // The uploaded bytes go to a temp path of the circle first, because
                // UploadFileAndDelete takes a file path.
                var path = host.GetCircleInternalTempForFileName(request.FileName);
                File.WriteAllBytes(path, request.FileData.ToByteArray());
                // The nested Answer runs inside this call's lock, which the reentrant lock allows.
                // Its Status becomes this call's status, so a failure in there is passed on.
                // .Result does not wait, since the task is already completed.
                return UploadFileAndDelete(request, path).Result.Status;
            });
        }

        public override Task<EnumFilesReply> enumFiles(EnumFilesRequest request, ServerCallContext context)
        {
            return Answer<EnumFilesReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // Lists what the host reports for the topic as a channel; Answer has already
                // checked that the topic exists.
                reply.Files.AddRange(host.GetDisplayFileRecordsForChannel(request.TopicId).Select(ToFileInfo));
                return null;
            });
        }

        public override Task<DownloadFileReply> downloadFile(DownloadFileRequest request, ServerCallContext context)
        {
            return Answer<DownloadFileReply>(request.CircleId, null, (host, reply) =>
            {
                // Files are looked up by FMAP id across the circle; null fails with FileNotFound.
                var record = host.GetGlobalFileRecordFromFMAP(request.FmapId);
                if (record == null)
                {
                    return FileNotFound();
                }
                var ret = new dtoResult();
                // When the file isn't available on this device yet, the call answers Result true
                // with NotAvailableDownloadStarted and no data. Callers therefore have to check
                // ErrorCode as well and ask again later.
                if (!host.EnsureFileAvailableLocally(ret, record, true))
                {
                    return new ReturnStatus { Result = true, ErrorCode = (int)ErrorCodes.NotAvailableDownloadStarted, Message = "Download started" };
                }
                // The out path names the copy to read. A failed result passes its MessageText on
                // as the failure message.
                ret = host.PrepareChannelFileForReadOnlyView(request.FmapId, false, out var filePath, out _);
                if (!ret.Result)
                {
                    return Fail(ret.MessageText);
                }
                reply.FileInfo = ToFileInfo(record);
                // The whole file is read into memory and copied into the reply in one piece.
                reply.FileData = ByteString.CopyFrom(File.ReadAllBytes(filePath));
                return null;
            });
        }

        public override Task<RenameFileReply> renameFile(RenameFileRequest request, ServerCallContext context)
        {
            return Answer<RenameFileReply>(request.CircleId, null, (host, reply) =>
            {
                // All revisions share the FmapId, so all of them get the new name; if none are
                // found the call answers FileNotFound.
                var revisions = host.GetSettings().Files.Where(r => r.FmapID == request.FmapId).ToList();
                if (revisions.Count == 0)
                {
                    return FileNotFound();
                }
                revisions.ForEach(r => r.FileName = request.NewFilename);
                host.Save();
                return null;
            });
        }

        public override Task<DeleteFileReply> deleteFile(DeleteFileRequest request, ServerCallContext context)
        {
            return Answer<DeleteFileReply>(request.CircleId, null, (host, reply) =>
            {
                // DeleteFile's bool decides between success and FileNotFound.
                return host.DeleteFile(request.FmapId) ? null : FileNotFound();
            });
        }

        public override Task<EnumRevisionsReply> enumRevisions(EnumRevisionsRequest request, ServerCallContext context)
        {
            return Answer<EnumRevisionsReply>(request.CircleId, null, (host, reply) =>
            {
                // Revisions come back in ascending revision number: stored numbers 3, 1, 2 are
                // answered as 1, 2, 3. If none are found the call fails, and the reply keeps the
                // empty list.
                reply.Files.AddRange(host.GetSettings().Files.Where(r => r.FmapID == request.FmapId).OrderBy(r => r.RevisionNumber).Select(ToFileInfo));
                return reply.Files.Count > 0 ? null : FileNotFound();
            });
        }

        private static MessageInfo ToMessageInfo(MessageWithUserID message)
        {
            // MessageType is sent as its int value; addMessage casts the request's int back to
            // MessageTypes.
            return new MessageInfo
            {
                MessageId = message.MessageID,
                UserId = message.UserID,
                MessageTimeOffset = message.MessageTimeOffset,
                Message = message.Message,
                MessageType = (int)message.MessageType,
                MessageSubType = message.MessageSubType,
                Context = message.Context,
                ObjectPath = message.ObjectPath,
                Base64Data = message.Base64Data,
                AdditionalJson = message.AdditionalJson
            };
        }

        private static MessageWithUserID FindMessage(PrivAppHost host, string messageId)
        {
            // Message ids match exactly and case-sensitively, unlike topic ids; the first match
            // wins.
            return host.GetSettings().Messages.FirstOrDefault(m => m.MessageID == messageId);
        }

        public override Task<AddMessageReply> addMessage(AddMessageRequest request, ServerCallContext context)
        {
            return Answer<AddMessageReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // The sender is always this device's member, whatever the caller sends. The reply
                // is built from the message AddMessage returns, not from the request.
                reply.Message = ToMessageInfo(host.AddMessage(new MessageWithUserID
                {
                    UserID = Me(host).ProfileId,
                    TopicID = request.TopicId,
                    MessageType = (MessageTypes)request.MessageType,
                    MessageSubType = request.MessageSubType,
                    Message = request.Message,
                    Context = request.Context,
                    ObjectPath = request.ObjectPath,
                    Base64Data = request.Base64Data,
                    AdditionalJson = request.AdditionalJson
                }));
                return null;
            });
        }

        public override Task<GetMessageReply> getMessage(GetMessageRequest request, ServerCallContext context)
        {
            return Answer<GetMessageReply>(request.CircleId, null, (host, reply) =>
            {
                var message = FindMessage(host, request.MessageId);
                if (message == null)
                {
                    return Fail("Message not found.");
                }
                reply.Message = ToMessageInfo(message);
                return null;
            });
        }

        /// <summary>The topic's messages whose type and subtype pass the filters; an empty filter passes all.</summary>
        public override Task<GetMessagesReply> getMessages(GetMessagesRequest request, ServerCallContext context)
        {
            return Answer<GetMessagesReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // For example, MsgTypeFilters [2] with empty SubTypeFilters passes every message
                // of type 2 in the topic, whatever its subtype.
                reply.Messages.AddRange(host.GetSettings().Messages
                    .Where(m => m.TopicID == request.TopicId)
                    .Where(m => request.MsgTypeFilters.Count == 0 || request.MsgTypeFilters.Contains((int)m.MessageType))
                    .Where(m => request.SubTypeFilters.Count == 0 || request.SubTypeFilters.Contains(m.MessageSubType))
                    .Select(ToMessageInfo));
                return null;
            });
        }

        public override Task<DeleteMessageReply> deleteMessage(DeleteMessageRequest request, ServerCallContext context)
        {
            return Answer<DeleteMessageReply>(request.CircleId, null, (host, reply) =>
            {
                var message = FindMessage(host, request.MessageId);
                if (message == null)
                {
                    return Fail("Message not found.");
                }
                // The removed message is still answered, built from the same object after removal.
                host.GetSettings().Messages.Remove(message);
                host.Save();
                reply.Message = ToMessageInfo(message);
                return null;
            });
        }

        /// <summary>
        /// Asks the websocket of the calling program and user to log in at Url, and answers its
        /// reply as RedirUrl.
        /// </summary>
        public override Task<LoginWithCircleReply> loginWithCircle(LoginWithCircleRequest request, ServerCallContext context)
        {
            return Answer<LoginWithCircleReply>(null, null, (none, reply) =>
            {
                // The caller's TCP port is mapped to its local process and owner, so the login
                // request goes to the websocket of that program and user.
                var caller = InterOp.GetProcessInfoForRemotePort((uint)context.GetHttpContext().Connection.RemotePort);
                if (caller.ProcessInfo != null)
                {
                    // .Result blocks this call until the websocket answers. No circle lock is held
                    // in the meantime, since Answer was given no circle.
                    reply.RedirUrl = WebSocketsManager.SendLoginWithCircle(request.Url, caller.ProcessInfo.MainModule.ModuleName, caller.Owner).Result;
                }
                // Two cases both leave RedirUrl empty and fail with CircleTrayNotRunning: no
                // process was found, or no reply came from a websocket.
                return string.IsNullOrEmpty(reply.RedirUrl) ? Fail(ErrorCodes.CircleTrayNotRunning, "No websocket of the calling program is open.") : null;
            });
        }

        /// <summary>
        /// The status stored in the verifications that processInvite creates.
        /// </summary>
        private const int RAVVerified = 1;
        /// <summary>
        /// Seven days: 7 × 24 × 3600 = 604800 seconds, added to the creation time.
        /// </summary>
        private const long InviteLifetimeSecs = 7 * 24 * 3600;

        private static long SecsSince2000(DateTime utc)
        {
            // Whole seconds since the start of 2000 in UTC, truncated. For example, one and a half
            // days after that start gives 129600.
            return (long)(utc - new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        private static InviteInfo ToInviteInfo(InviteRecord invite)
        {
            // IsAddDevice stays in the stored record and is not part of InviteInfo.
            return new InviteInfo
            {
                InviteId = invite.InviteId,
                AuthCode = invite.AuthCode,
                CreatedSecsSince2000 = invite.CreatedSecsSince2000,
                ExpiresSecsSince2000 = invite.ExpiresSecsSince2000
            };
        }

        public override Task<GenInviteReply> genInvite(GenInviteRequest request, ServerCallContext context)
        {
            return Answer<GenInviteReply>(request.CircleId, null, (host, reply) =>
            {
                // Times come from ClientShared.ServerTime; enumInvites and processInvite compare
                // against the same clock.
                var now = SecsSince2000(ClientShared.ServerTime);
                // AuthCode is always six digits: GetInt32(1000000) gives 0 to 999999 and "D6" pads
                // with zeros, so 42 becomes "000042". The invite id is a fresh GUID.
                var invite = new InviteRecord
                {
                    InviteId = Guid.NewGuid().ToString(),
                    AuthCode = RandomNumberGenerator.GetInt32(1000000).ToString("D6"),
                    IsAddDevice = request.IsAddDevice,
                    CreatedSecsSince2000 = now,
                    ExpiresSecsSince2000 = now + InviteLifetimeSecs
                };
                host.GetSettings().Invites.Add(invite);
                host.Save();
                reply.Invite = ToInviteInfo(invite);
                return null;
            });
        }

        public override Task<EnumInvitesReply> enumInvites(EnumInvitesRequest request, ServerCallContext context)
        {
            return Answer<EnumInvitesReply>(request.CircleId, null, (host, reply) =>
            {
                var now = SecsSince2000(ClientShared.ServerTime);
                // Expired invites are left out of the answer but stay stored. An invite counts as
                // expired from the second ExpiresSecsSince2000 is reached, which matches
                // processInvite's <= check.
                reply.Invites.AddRange(host.GetSettings().Invites.Where(i => i.ExpiresSecsSince2000 > now).Select(ToInviteInfo));
                return null;
            });
        }

        public override Task<RevokeInviteReply> revokeInvite(RevokeInviteRequest request, ServerCallContext context)
        {
            return Answer<RevokeInviteReply>(request.CircleId, null, (host, reply) =>
            {
                // RemoveAll removes every invite with that id. A count of 0 fails, and Save runs
                // only when something was removed.
                if (host.GetSettings().Invites.RemoveAll(i => i.InviteId == request.InviteId) == 0)
                {
                    return Fail("Invite not found.");
                }
                host.Save();
                return null;
            });
        }

        /// <summary>
        /// An open invite of one of this device's circles with its AuthCode is used up, and the
        /// verification this device made of it is kept in that circle.
        /// </summary>
        public override Task<ProcessInviteReply> processInvite(ProcessInviteRequest request, ServerCallContext context)
        {
            // The request names no circle, so Answer holds no lock, and each host is locked here
            // while it is searched.
            return Answer<ProcessInviteReply>(null, null, (none, reply) =>
            {
                var now = SecsSince2000(ClientShared.ServerTime);
                foreach (var host in ClientShared.Instance.GetPrivAppHosts())
                {
                    lock (host)
                    {
                        var invite = host.GetSettings().Invites.FirstOrDefault(i => i.InviteId == request.InviteId);
                        if (invite == null)
                        {
                            continue;
                        }
                        // The first circle that holds the invite id decides: a wrong code or an
                        // expired invite fails at once, without searching the other circles.
                        if (invite.AuthCode != request.AuthCode || invite.ExpiresSecsSince2000 <= now)
                        {
                            return Fail("The invite's AuthCode is wrong or the invite has expired.");
                        }
                        var verification = new VerificationRecord
                        {
                            RequestAuthVerificationId = Guid.NewGuid().ToString(),
                            EventTimeSecsSince2000 = now,
                            Verifier = PrivAppConfig.DeviceProfileID,
                            Status = RAVVerified,
                            Details = "Invite " + invite.InviteId + " accepted",
                            CustomerId = host.GetSettings().CustomerId
                        };
                        // Removing the invite makes it single use. A second call with the same id
                        // finds nothing and fails with Invite not found.
                        host.GetSettings().Invites.Remove(invite);
                        host.GetSettings().Verifications.Add(verification);
                        host.Save();
                        reply.RequestAuthVerificationId = verification.RequestAuthVerificationId;
                        // Returning inside the lock still releases it, since lock exits in a
                        // finally block.
                        return null;
                    }
                }
                return Fail("Invite not found.");
            });
        }

        public override Task<GetRAVStatusReply> getRAVStatus(GetRAVStatusRequest request, ServerCallContext context)
        {
            return Answer<GetRAVStatusReply>(null, null, (none, reply) =>
            {
                // Searches every circle without taking their locks. The first verification with
                // the id is answered, together with the circle it was found in.
                foreach (var host in ClientShared.Instance.GetPrivAppHosts())
                {
                    var verification = host.GetSettings().Verifications.FirstOrDefault(v => v.RequestAuthVerificationId == request.RequestAuthVerificationId);
                    if (verification != null)
                    {
                        reply.RequestAuthVerificationId = verification.RequestAuthVerificationId;
                        reply.EventTimeSecsSince2000 = verification.EventTimeSecsSince2000;
                        reply.Verifier = verification.Verifier;
                        reply.RAVStatus = verification.Status;
                        reply.Details = verification.Details;
                        reply.CircleId = host.AppID;
                        reply.CustomerId = verification.CustomerId;
                        return null;
                    }
                }
                return Fail("Request auth verification not found.");
            });
        }

        /// <summary>Locks this device's member; the fresh unlock codes come back encrypted to this device's key.</summary>
        public override Task<LockUserReply> LockUser(LockUserRequest request, ServerCallContext context)
        {
            return Answer<LockUserReply>(request.CircleId, null, (host, reply) =>
            {
                // At least one code is needed. For example, NumberOfCodes 3 gives three codes of
                // 16 random hex characters each.
                if (request.NumberOfCodes < 1)
                {
                    return Fail("NumberOfCodes must be at least 1.");
                }
                var me = Me(host);
                me.Locked = true;
                // The new list replaces any codes stored by an earlier LockUser.
                me.UnlockCodes = Enumerable.Range(0, request.NumberOfCodes).Select(i => RandomNumberGenerator.GetHexString(16)).ToList();
                // The codes are saved in plain form before they are encrypted for the reply, each
                // one separately with PrivAppConfig.PublicKey.
                host.Save();
                reply.EncryptedUnlockCodes.AddRange(me.UnlockCodes.Select(code => EncryptionCore.EncryptGenAES(PrivAppConfig.PublicKey, code)));
                return null;
            });
        }

        /// <summary>Exactly the codes of the last LockUser unlock the member.</summary>
        public override Task<UnlockUserReply> UnlockUser(UnlockUserRequest request, ServerCallContext context)
        {
            return Answer<UnlockUserReply>(request.CircleId, null, (host, reply) =>
            {
                var me = Me(host);
                // Both lists are sorted before they are compared, so order does not matter but
                // count and duplicates do: [b, a] matches stored [a, b], while [a] does not.
                if (!request.UnlockCodes.Order().SequenceEqual(me.UnlockCodes.Order()))
                {
                    return Fail("The unlock codes are wrong.");
                }
                me.Locked = false;
                // Clearing the codes ends their use once the member is unlocked.
                me.UnlockCodes.Clear();
                host.Save();
                return null;
            });
        }

        /// <summary>The key/value store of one topic of one circle, in its own file under the data folder.</summary>
        private static SecureKeyStore KeyStore(PrivAppHost host, string topicId)
        {
            // The file name uses the stored TopicId rather than the request's spelling, so ids
            // that differ only in case open the same store. A new SecureKeyStore is created for
            // each call.
            return new SecureKeyStore(PrivAppConfig.DataFile("keyvalue." + host.AppID + "." + FindTopic(host, topicId).TopicId));
        }

        public override Task<AddValueReply> addValue(AddValueRequest request, ServerCallContext context)
        {
            return Answer<AddValueReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                KeyStore(host, request.TopicId).AddValue(request.KeyName, request.Value);
                return null;
            });
        }

        public override Task<GetValueReply> getValue(GetValueRequest request, ServerCallContext context)
        {
            return Answer<GetValueReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // Value is set even when the key is not found; found alone decides the status.
                reply.Value = KeyStore(host, request.TopicId).GetValue(request.KeyName, out var found);
                return found ? null : Fail("Key not found.");
            });
        }

        public override Task<EnumKeysReply> enumKeys(EnumKeysRequest request, ServerCallContext context)
        {
            return Answer<EnumKeysReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                reply.Keys.AddRange(KeyStore(host, request.TopicId).GetKeys());
                return null;
            });
        }

        public override Task<DeleteKeyReply> deleteKey(DeleteKeyRequest request, ServerCallContext context)
        {
            return Answer<DeleteKeyReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // DeleteKey's bool decides between success and Key not found.
                return KeyStore(host, request.TopicId).DeleteKey(request.KeyName) ? null : Fail("Key not found.");
            });
        }

        /// <summary>
        /// Data sealed with a topic's key holds FileName and Data; a secure file holds CircleId,
        /// TopicId and the sealed Data.
        /// </summary>
        private class SealedData
        {
            public string CircleId { get; set; }
            public string TopicId { get; set; }
            public string FileName { get; set; }
            /// <summary>
            /// Newtonsoft writes byte arrays as Base64 strings, so Data appears in the JSON as
            /// Base64 text.
            /// </summary>
            public byte[] Data { get; set; }
        }

        /// <summary>
        /// AES-GCM's 12-byte nonce and 16-byte tag come before the cipher text in every sealed
        /// array.
        /// </summary>
        private const int NonceSize = 12;
        private const int TagSize = 16;

        /// <summary>AES-GCM with the topic's key: nonce, tag, then the cipher text.</summary>
        private static byte[] Seal(TopicRecord topic, string fileName, byte[] data)
        {
            // The plain text is the JSON of SealedData with only FileName and Data set; CircleId
            // and TopicId stay null inside it.
            var plain = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new SealedData { FileName = fileName, Data = data }));
            // The cipher text is as long as the plain text. For example, 100 plain bytes give 12 +
            // 16 + 100 = 128 bytes, with the cipher text starting at offset 28.
            var sealedData = new byte[NonceSize + TagSize + plain.Length];
            // A fresh random nonce for each call, so sealing the same data twice gives different
            // bytes.
            RandomNumberGenerator.Fill(sealedData.AsSpan(0, NonceSize));
            // AesGcm accepts only 16, 24 or 32-byte keys, so topic.Key must decode from Base64 to
            // one of these lengths.
            using var aes = new AesGcm(Convert.FromBase64String(topic.Key), TagSize);
            // The arguments are nonce, plain text, cipher text span and tag span, so the tag is
            // written between the nonce and the cipher text.
            aes.Encrypt(sealedData.AsSpan(0, NonceSize), plain, sealedData.AsSpan(NonceSize + TagSize), sealedData.AsSpan(NonceSize, TagSize));
            return sealedData;
        }

        /// <summary>Throws unless the data was sealed with this topic's key.</summary>
        private static SealedData Unseal(TopicRecord topic, byte[] sealedData)
        {
            // Input shorter than 28 bytes gives a negative length here and throws; inside an
            // Answer body that becomes a failed status.
            var plain = new byte[sealedData.Length - NonceSize - TagSize];
            using var aes = new AesGcm(Convert.FromBase64String(topic.Key), TagSize);
            // Decrypt checks the tag and throws on a wrong key or changed bytes, so no plain text
            // is deserialized in that case.
            aes.Decrypt(sealedData.AsSpan(0, NonceSize), sealedData.AsSpan(NonceSize + TagSize), sealedData.AsSpan(NonceSize, TagSize), plain);
            return JsonConvert.DeserializeObject<SealedData>(Encoding.UTF8.GetString(plain));
        }

        public override Task<EncryptReply> encrypt(EncryptRequest request, ServerCallContext context)
        {
            return Answer<EncryptReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // The text is sealed as UTF-8 together with the request's FileName, and the sealed
                // bytes are answered as Base64.
                reply.EncryptedData = Convert.ToBase64String(Seal(FindTopic(host, request.TopicId), request.FileName, Encoding.UTF8.GetBytes(request.ToEncrypt)));
                return null;
            });
        }

        public override Task<DecryptReply> decrypt(DecryptRequest request, ServerCallContext context)
        {
            return Answer<DecryptReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // ToDecrypt must be the Base64 that encrypt produced for the same topic; the file
                // name sealed with it comes back too.
                var contents = Unseal(FindTopic(host, request.TopicId), Convert.FromBase64String(request.ToDecrypt));
                reply.DecryptedData = Encoding.UTF8.GetString(contents.Data);
                reply.FileName = contents.FileName;
                return null;
            });
        }

        private static string Sign(string privateKey, string data)
        {
            // The private key is read from .NET's RSA XML format. The Base64 signature is PKCS#1
            // v1.5 over the SHA-256 of the UTF-8 data, so a verifier must use the same hash and
            // padding.
            using var rsa = RSA.Create();
            rsa.FromXmlString(privateKey);
            return Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(data), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        public override Task<GetCirclePublicKeyReply> getCirclePublicKey(GetCirclePublicKeyRequest request, ServerCallContext context)
        {
            return Answer<GetCirclePublicKeyReply>(request.CircleId, null, (host, reply) =>
            {
                // signDataWithCircleKey signs with the PrivateKey stored in the same settings.
                reply.PublicKey = host.GetSettings().PublicKey;
                return null;
            });
        }

        public override Task<SignDataWithCircleKeyReply> signDataWithCircleKey(SignDataWithCircleKeyRequest request, ServerCallContext context)
        {
            return Answer<SignDataWithCircleKeyReply>(request.CircleId, null, (host, reply) =>
            {
                reply.Signature = Sign(host.GetSettings().PrivateKey, request.Data);
                return null;
            });
        }

        public override Task<GetUserPublicKeyReply> getUserPublicKey(GetUserPublicKeyRequest request, ServerCallContext context)
        {
            return Answer<GetUserPublicKeyReply>(null, null, (none, reply) =>
            {
                // The key id answered is this device's profile id, the same id ThisDevice reports.
                reply.KeyId = PrivAppConfig.DeviceProfileID;
                reply.PublicKey = PrivAppConfig.PublicKey;
                return null;
            });
        }

        public override Task<SignDataWithUserKeyReply> signDataWithUserKey(SignDataWithUserKeyRequest request, ServerCallContext context)
        {
            return Answer<SignDataWithUserKeyReply>(null, null, (none, reply) =>
            {
                reply.Signature = Sign(PrivAppConfig.PrivateKey, request.Data);
                return null;
            });
        }

        /// <summary>This device is the one device known here.</summary>
        public override Task<PkiEncryptReply> pkiEncrypt(PkiEncryptRequest request, ServerCallContext context)
        {
            return Answer<PkiEncryptReply>(null, null, (none, reply) =>
            {
                // Only this device's id is accepted. The data is then encrypted with this device's
                // own public key, so pkiDecrypt here can read it back.
                if (request.DeviceId != PrivAppConfig.DeviceProfileID)
                {
                    return Fail("Device not found.");
                }
                reply.EncryptedData = EncryptionCore.EncryptGenAES(PrivAppConfig.PublicKey, request.ToEncrypt);
                return null;
            });
        }

        public override Task<PkiDecryptReply> pkiDecrypt(PkiDecryptRequest request, ServerCallContext context)
        {
            return Answer<PkiDecryptReply>(null, null, (none, reply) =>
            {
                // Takes no device id; the input must have been encrypted to
                // PrivAppConfig.PublicKey.
                reply.DecryptedData = EncryptionCore.DecryptGenAES(PrivAppConfig.PrivateKey, request.EncryptedData);
                return null;
            });
        }

        /// <summary>The contents sealed with the topic's key, with the circle and topic to find that key again.</summary>
        private static string SecureJson(PrivAppHost host, string topicId, string fileName, byte[] data)
        {
            // The outer JSON names the circle and the stored spelling of the topic id, and its
            // Data holds the sealed inner JSON. FileName is set only inside the sealed part.
            var topic = FindTopic(host, topicId);
            return JsonConvert.SerializeObject(new SealedData { CircleId = host.AppID, TopicId = topic.TopicId, Data = Seal(topic, fileName, data) });
        }

        /// <summary>
        /// The URL path prefix that getSecureFileContents looks for when it maps a URL back to a
        /// data file.
        /// </summary>
        private const string CircleFilesPath = "/CircleFiles/";
        private const string SecureFilesFolder = "SecureFiles";

        /// <summary>Writes a secure file under the data folder and answers its URL under /CircleFiles.</summary>
        private static string StoreSecureFile(ServerCallContext context, string secureJson)
        {
            // A fresh GUID name for each call, so later calls do not overwrite earlier files.
            var fileName = Guid.NewGuid() + ".json";
            // Creates the folder when it is missing and does nothing when it already exists.
            Directory.CreateDirectory(PrivAppConfig.DataFile(SecureFilesFolder));
            File.WriteAllText(Path.Combine(PrivAppConfig.DataFile(SecureFilesFolder), fileName), secureJson);
            var request = context.GetHttpContext().Request;
            // The URL uses the scheme and host of the current request, followed by
            // /CircleFiles/SecureFiles/ and the file name. getSecureFileContents maps the part
            // after /CircleFiles/ back through PrivAppConfig.DataFile, so the two must agree on
            // the folder.
            return request.Scheme + "://" + request.Host + CircleFilesPath + SecureFilesFolder + "/" + fileName;
        }

        public override Task<SecureContentsReply> secureContents(SecureContentsRequest request, ServerCallContext context)
        {
            return Answer<SecureContentsReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                // Contents are sealed as UTF-8 with an empty file name. The secure JSON is always
                // answered; the file is written only when Store is set.
                reply.SecureContentsData = SecureJson(host, request.TopicId, "", Encoding.UTF8.GetBytes(request.Contents));
                if (request.Store)
                {
                    reply.SecureFileUrl = StoreSecureFile(context, reply.SecureContentsData);
                }
                return null;
            });
        }

        /// <summary>Secures a local file (FileUri), a circle file (FMapId) or Contents.</summary>
        public override Task<SecureFileReply> secureFile(SecureFileRequest request, ServerCallContext context)
        {
            return Answer<SecureFileReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                var fileName = "";
                byte[] data;
                // FileUri wins over FMapId, and FMapId over Contents. FileUri is read as a local
                // path, and its last segment becomes the file name.
                if (!string.IsNullOrEmpty(request.FileUri))
                {
                    fileName = Path.GetFileName(request.FileUri);
                    data = File.ReadAllBytes(request.FileUri);
                }
                else if (!string.IsNullOrEmpty(request.FMapId))
                {
                    var record = host.GetGlobalFileRecordFromFMAP(request.FMapId);
                    if (record == null)
                    {
                        return FileNotFound();
                    }
                    // Reads the copy the host prepares for viewing and takes the record's file
                    // name.
                    host.PrepareChannelFileForReadOnlyView(request.FMapId, false, out var filePath, out _);
                    fileName = record.FileName;
                    data = File.ReadAllBytes(filePath);
                }
                else
                {
                    // Contents alone give an empty file name.
                    data = Encoding.UTF8.GetBytes(request.Contents);
                }
                // The file is always stored here, unlike in secureContents, and only its URL is
                // answered.
                reply.SecureFileUrl = StoreSecureFile(context, SecureJson(host, request.TopicId, fileName, data));
                return null;
            });
        }

        /// <summary>Opens SecureFileData, or the secure file at FileUri: a path, or a /CircleFiles/ URL of this service.</summary>
        public override Task<GetSecureFileContentsReply> getSecureFileContents(GetSecureFileContentsRequest request, ServerCallContext context)
        {
            return Answer<GetSecureFileContentsReply>(null, null, (none, reply) =>
            {
                // SecureFileData wins; FileUri is read only when SecureFileData is empty.
                var json = request.SecureFileData.ToStringUtf8();
                if (request.SecureFileData.IsEmpty)
                {
                    // For example, a FileUri ending in /CircleFiles/SecureFiles/a%20b.json is read
                    // from PrivAppConfig.DataFile("SecureFiles/a b.json"). A FileUri without
                    // /CircleFiles/, in any letter case, is read as a path.
                    var index = request.FileUri.IndexOf(CircleFilesPath, StringComparison.OrdinalIgnoreCase);
                    json = File.ReadAllText(index < 0 ? request.FileUri : PrivAppConfig.DataFile(Uri.UnescapeDataString(request.FileUri.Substring(index + CircleFilesPath.Length))));
                }
                var secured = JsonConvert.DeserializeObject<SealedData>(json);
                // The circle and topic come from the file itself, so Answer ran with no circle and
                // no lock. They are checked here with the same lookups Answer uses, and a failed
                // status is returned as it is.
                var host = FindCircle(secured.CircleId, out var status);
                if (host == null)
                {
                    return status;
                }
                status = ValidTopicCheck(host, secured.TopicId);
                if (!status.Result)
                {
                    return status;
                }
                var contents = Unseal(FindTopic(host, secured.TopicId), secured.Data);
                // Only the inner FileName and Data are used; FileSize is the count of decrypted
                // bytes.
                reply.SecureFileInfo = new FileInfo { FileName = contents.FileName, FileSize = contents.Data.Length };
                reply.FileData = ByteString.CopyFrom(contents.Data);
                return null;
            });
        }

        private static string ServiceKey(int serviceId, string name)
        {
            // For example, service 3 with the name "main" gives the key "3/main". Tokens and
            // configurations use the same format in separate dictionaries.
            return serviceId + "/" + name;
        }

        public override Task<StoreTokenReply> storeToken(StoreTokenRequest request, ServerCallContext context)
        {
            return Answer<StoreTokenReply>(request.CircleId, null, (host, reply) =>
            {
                // Stores the token under that key, overwriting any earlier token.
                host.GetSettings().ServiceTokens[ServiceKey(request.ServiceId, request.TokenName)] = request.TokenJson;
                host.Save();
                return null;
            });
        }

        public override Task<ConfigureServiceReply> configureService(ConfigureServiceRequest request, ServerCallContext context)
        {
            return Answer<ConfigureServiceReply>(request.CircleId, null, (host, reply) =>
            {
                // Stores the configuration under ServiceId and InstanceName, overwriting any
                // earlier one.
                host.GetSettings().ServiceConfigurations[ServiceKey(request.ServiceId, request.InstanceName)] = request.ServiceConfigurationJson;
                host.Save();
                return null;
            });
        }

        /// <summary>The stored token for a configured instance of the service.</summary>
        public override Task<LogintoServiceReply> logintoService(LogintoServiceRequest request, ServerCallContext context)
        {
            return Answer<LogintoServiceReply>(request.CircleId, null, (host, reply) =>
            {
                // The configuration is looked up by InstanceName and the token by TokenName, both
                // under the same ServiceId. The configuration is only checked for presence and is
                // not read.
                if (!host.GetSettings().ServiceConfigurations.ContainsKey(ServiceKey(request.ServiceId, request.InstanceName)))
                {
                    return Fail("The service instance is not configured.");
                }
                if (!host.GetSettings().ServiceTokens.TryGetValue(ServiceKey(request.ServiceId, request.TokenName), out var token))
                {
                    return Fail("The token is not stored.");
                }
                // Answers the stored token JSON exactly as storeToken received it.
                reply.ServiceReturn = token;
                return null;
            });
        }
    }
}
