using Google.Protobuf;
using Grpc.Core;
using lorveno.Utility;
using MessagesPCL;
using PAClientShared;
using RentaZo.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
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
        private static IPALog m_log = null;
        private static IPALog log => m_log ??= Logging.GetClassLogger("");

        private static RunORama runORama;
        private static DateTime startedUtc;

        /// <summary>Starts the client core in the background and hooks its events to the websockets.</summary>
        public static void GetStarted()
        {
            startedUtc = DateTime.UtcNow;
            runORama = new RunORama();
            runORama.OnStartupEvent += (sender, e) => WebSocketsManager.SendStartUpEventToConnectedClients((StartupEventArgs)e);
            runORama.OnNewCircle += (sender, e) => WebSocketsManager.SendNewCircleEventToConnectedClients((NewPrivAppFoundEventArgs)e);
            runORama.OnNewMessage += msg => WebSocketsManager.SendMessageToConnectedClients(msg.AppID, msg.MessageType);
            Task.Run(() =>
            {
                try
                {
                    runORama.Start();
                }
                catch (Exception ex)
                {
                    EH.StdLogException(log, ex);
                }
            });
        }

        private static ReturnStatus Ok()
        {
            return new ReturnStatus { Result = true };
        }

        private static ReturnStatus Fail(ErrocCodes code, string message)
        {
            return new ReturnStatus { Result = false, ErrorCode = (int)code, Message = message };
        }

        private static ReturnStatus Fail(string message)
        {
            return Fail(ErrocCodes.NoError, message);
        }

        public static PrivAppHost FindCircle(string circleId, out ReturnStatus status)
        {
            var host = runORama.GetCircle(circleId);
            if (host != null)
            {
                status = Ok();
            }
            else if (!runORama.AllDone)
            {
                status = Fail(ErrocCodes.CircleNotInitilized, "The circles are not loaded yet.");
            }
            else
            {
                status = Fail(ErrocCodes.CircleNotFound, "Circle not found.");
            }
            return host;
        }

        private static TopicRecord FindTopic(PrivAppHost host, string topicId)
        {
            return host.GetSettings().Topics.FirstOrDefault(t => string.Equals(t.TopicId, topicId, StringComparison.OrdinalIgnoreCase));
        }

        public static ReturnStatus ValidTopicCheck(PrivAppHost host, string topicId)
        {
            return FindTopic(host, topicId) != null ? Ok() : Fail(ErrocCodes.TopicNotFound, "Topic not found.");
        }

        /// <summary>
        /// Answers a call: with circleId null the body runs at once; otherwise only for a circle
        /// FindCircle finds (and, with topicId not null, a topic ValidTopicCheck accepts), one call
        /// at a time per circle. The body fills the reply and returns its status, null for success;
        /// an exception becomes a failed status.
        /// </summary>
        private static Task<T> Answer<T>(string circleId, string topicId, Func<PrivAppHost, T, ReturnStatus> body) where T : IMessage, new()
        {
            var reply = new T();
            PrivAppHost host = null;
            var status = Ok();
            if (circleId != null)
            {
                host = FindCircle(circleId, out status);
                if (host != null && topicId != null)
                {
                    status = ValidTopicCheck(host, topicId);
                }
            }
            if (status.Result)
            {
                try
                {
                    lock (host ?? new object())
                    {
                        status = body(host, reply) ?? status;
                    }
                }
                catch (Exception ex)
                {
                    EH.StdLogException(log, ex);
                    status = Fail(ex.Message);
                }
            }
            reply.Descriptor.FindFieldByName("Status").Accessor.SetValue(reply, status);
            return Task.FromResult(reply);
        }

        public static Task<UploadFileReply> UploadFileAndDelete(UploadFileRequest request, string filePath)
        {
            return Answer<UploadFileReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                host.AddFile(request.TopicId, request.FileName, request.Description, host.GetSettings().CreatingProfile, filePath);
                return null;
            });
        }

        public override Task<ServiceStatusReply> serviceStatus(ServiceStatusRequest request, ServerCallContext context)
        {
            return Answer<ServiceStatusReply>(null, null, (host, reply) =>
            {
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
                string appKey = context.GetHttpContext().Request.Headers["x-circle-appkey"];
                if (!TokenService.Authenticate(appKey, request.Token))
                {
                    return Fail("The token was refused.");
                }
                reply.Token = request.Token;
                return null;
            });
        }

        private const int BackgroundPriority = 0;
        private const int ForegroundPriority = 1;

        /// <summary>This device's member: the one that created the circle.</summary>
        private static MemberRecord Me(PrivAppHost host)
        {
            return host.GetSettings().Members.First(m => m.ProfileId == host.GetSettings().CreatingProfile);
        }

        private static ProfileInfo ToProfileInfo(MemberRecord member)
        {
            return new ProfileInfo { ProfileId = member.ProfileId, UserName = member.UserName, DisplayName = member.DisplayName };
        }

        private static DeviceInfo ThisDevice()
        {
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
                if (string.IsNullOrWhiteSpace(request.CircleName))
                {
                    return Fail("CircleName is empty.");
                }
                reply.CircleId = ClientShared.Instance.CreateCircle(request.CircleName, request.CircleDescription, request.CustomerId, request.CustomerToken).AppID;
                return null;
            });
        }

        public override Task<DeleteCircleReply> deleteCircle(DeleteCircleRequest request, ServerCallContext context)
        {
            return Answer<DeleteCircleReply>(request.CircleId, null, (host, reply) =>
            {
                host.LeaveCircle();
                return null;
            });
        }

        public override Task<EnumTopicsReply> enumTopics(EnumTopicsRequest request, ServerCallContext context)
        {
            return Answer<EnumTopicsReply>(request.CircleId, null, (host, reply) =>
            {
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
                var topic = new TopicRecord
                {
                    TopicId = Guid.NewGuid().ToString(),
                    Name = request.TopicName,
                    Description = request.TopicDescription,
                    IsPrivate = request.IsPrivate,
                    Joined = true,
                    Key = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)),
                    Members = { Me(host).ProfileId }
                };
                host.GetSettings().Topics.Add(topic);
                host.Save();
                reply.TopicId = topic.TopicId;
                return null;
            });
        }

        public override Task<UpdateTopicReply> updateTopic(UpdateTopicRequest request, ServerCallContext context)
        {
            return Answer<UpdateTopicReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                var topic = FindTopic(host, request.TopicId);
                topic.Name = request.Name;
                topic.Description = request.Description;
                host.Save();
                return null;
            });
        }

        /// <summary>Joins or leaves every topic named, or none when one is unknown.</summary>
        private static Task<T> SetJoined<T>(string circleId, IEnumerable<string> topicIds, bool joined) where T : IMessage, new()
        {
            return Answer<T>(circleId, null, (host, reply) =>
            {
                var topics = topicIds.Select(id => FindTopic(host, id)).ToList();
                if (topics.Contains(null))
                {
                    return Fail(ErrocCodes.TopicNotFound, "Topic not found.");
                }
                topics.ForEach(t => t.Joined = joined);
                host.Save();
                return null;
            });
        }

        public override Task<JoinTopicReply> joinTopic(JoinTopicRequest request, ServerCallContext context)
        {
            return SetJoined<JoinTopicReply>(request.CircleId, request.TopicId, true);
        }

        public override Task<LeaveTopicReply> leaveTopic(LeaveTopicRequest request, ServerCallContext context)
        {
            return SetJoined<LeaveTopicReply>(request.CircleId, request.TopicId, false);
        }

        /// <summary>Adds the circle's member to the topic, or takes it out.</summary>
        private static Task<T> SetTopicMember<T>(string circleId, string topicId, string memberId, bool isMember) where T : IMessage, new()
        {
            return Answer<T>(circleId, topicId, (host, reply) =>
            {
                if (!host.GetSettings().Members.Any(m => m.ProfileId == memberId))
                {
                    return Fail(ErrocCodes.MasterProfileNotFound, "Member not found in the circle.");
                }
                var members = FindTopic(host, topicId).Members;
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
                if (request.MemberId != Me(host).ProfileId)
                {
                    return Fail(ErrocCodes.MasterProfileNotFound, "Member not found in the circle.");
                }
                host.LeaveCircle();
                return null;
            });
        }

        public override Task<SetProfilePropertyReply> setProfileProperty(SetProfilePropertyRequest request, ServerCallContext context)
        {
            return Answer<SetProfilePropertyReply>(request.CircleId, null, (host, reply) =>
            {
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
                host.Save();
                return null;
            });
        }

        public override Task<SetUserIdReply> setUserId(SetUserIdRequest request, ServerCallContext context)
        {
            return Answer<SetUserIdReply>(null, null, (none, reply) =>
            {
                PrivAppConfig.Settings.UserID = request.UserId;
                PrivAppConfig.Settings.Save();
                return null;
            });
        }

        private static Task<T> SetSyncPriority<T>(string circleId, int priority) where T : IMessage, new()
        {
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
                reply.PeerFileCountTotal = reply.PeerFileCountDownloaded = files.Count;
                reply.PeerBytesTotal = reply.PeerBytesDownloaded = files.Sum(f => f.FileSize);
                return null;
            });
        }

        private static ReturnStatus FileNotFound()
        {
            return Fail(ErrocCodes.FileNotFound, "File not found.");
        }

        private static FileInfo ToFileInfo(FileRecord record)
        {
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
                var path = host.GetCircleInternalTempForFileName(request.FileName);
                File.WriteAllBytes(path, request.FileData.ToByteArray());
                return UploadFileAndDelete(request, path).Result.Status;
            });
        }

        public override Task<EnumFilesReply> enumFiles(EnumFilesRequest request, ServerCallContext context)
        {
            return Answer<EnumFilesReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
                reply.Files.AddRange(host.GetDisplayFileRecordsForChannel(request.TopicId).Select(ToFileInfo));
                return null;
            });
        }

        public override Task<DownloadFileReply> downloadFile(DownloadFileRequest request, ServerCallContext context)
        {
            return Answer<DownloadFileReply>(request.CircleId, null, (host, reply) =>
            {
                var record = host.GetGlobalFileRecordFromFMAP(request.FmapId);
                if (record == null)
                {
                    return FileNotFound();
                }
                var ret = new MessagesPCL.dtoResult();
                if (!host.EnsureFileAvailableLocally(ret, record, true))
                {
                    return new ReturnStatus { Result = true, ErrorCode = (int)ErrocCodes.NotAvailableDownloadStarted, Message = "Download started" };
                }
                ret = host.PrepareChannelFileForReadOnlyView(request.FmapId, false, out var filePath, out _);
                if (!ret.Result)
                {
                    return Fail(ret.MessageText);
                }
                reply.FileInfo = ToFileInfo(record);
                reply.FileData = ByteString.CopyFrom(File.ReadAllBytes(filePath));
                return null;
            });
        }

        public override Task<RenameFileReply> renameFile(RenameFileRequest request, ServerCallContext context)
        {
            return Answer<RenameFileReply>(request.CircleId, null, (host, reply) =>
            {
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
                return host.DeleteFile(request.FmapId) ? null : FileNotFound();
            });
        }

        public override Task<EnumRevisionsReply> enumRevisions(EnumRevisionsRequest request, ServerCallContext context)
        {
            return Answer<EnumRevisionsReply>(request.CircleId, null, (host, reply) =>
            {
                reply.Files.AddRange(host.GetSettings().Files.Where(r => r.FmapID == request.FmapId).OrderBy(r => r.RevisionNumber).Select(ToFileInfo));
                return reply.Files.Count > 0 ? null : FileNotFound();
            });
        }

        private static MessageInfo ToMessageInfo(MessageWithUserID message)
        {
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
            return host.GetSettings().Messages.FirstOrDefault(m => m.MessageID == messageId);
        }

        public override Task<AddMessageReply> addMessage(AddMessageRequest request, ServerCallContext context)
        {
            return Answer<AddMessageReply>(request.CircleId, request.TopicId, (host, reply) =>
            {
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
                var caller = InterOp.GetProcessInfoForRemotePort((uint)context.GetHttpContext().Connection.RemotePort);
                if (caller.ProcessInfo != null)
                {
                    reply.RedirUrl = WebSocketsManager.SendLoginWithCircle(request.Url, caller.ProcessInfo.MainModule.ModuleName, caller.Owner).Result;
                }
                return string.IsNullOrEmpty(reply.RedirUrl) ? Fail(ErrocCodes.CircleTrayNotRunning, "No websocket of the calling program is open.") : null;
            });
        }

        private const int RAVVerified = 1;
        private const long InviteLifetimeSecs = 7 * 24 * 3600;

        private static long SecsSince2000(DateTime utc)
        {
            return (long)(utc - new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        private static InviteInfo ToInviteInfo(InviteRecord invite)
        {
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
                var now = SecsSince2000(ClientShared.ServerTime);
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
                reply.Invites.AddRange(host.GetSettings().Invites.Where(i => i.ExpiresSecsSince2000 > now).Select(ToInviteInfo));
                return null;
            });
        }

        public override Task<RevokeInviteReply> revokeInvite(RevokeInviteRequest request, ServerCallContext context)
        {
            return Answer<RevokeInviteReply>(request.CircleId, null, (host, reply) =>
            {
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
                        host.GetSettings().Invites.Remove(invite);
                        host.GetSettings().Verifications.Add(verification);
                        host.Save();
                        reply.RequestAuthVerificationId = verification.RequestAuthVerificationId;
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
                if (request.NumberOfCodes < 1)
                {
                    return Fail("NumberOfCodes must be at least 1.");
                }
                var me = Me(host);
                me.Locked = true;
                me.UnlockCodes = Enumerable.Range(0, request.NumberOfCodes).Select(i => RandomNumberGenerator.GetHexString(16)).ToList();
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
                if (!request.UnlockCodes.Order().SequenceEqual(me.UnlockCodes.Order()))
                {
                    return Fail("The unlock codes are wrong.");
                }
                me.Locked = false;
                me.UnlockCodes.Clear();
                host.Save();
                return null;
            });
        }
    }
}
