using Google.Protobuf;
using Grpc.Core;
using PAClientShared;
using RentaZo.Controllers;
using System;
using System.Linq;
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
                    status = new ReturnStatus { Result = false, Message = ex.Message };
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
                    return new ReturnStatus { Result = false, Message = "The token was refused." };
                }
                reply.Token = request.Token;
                return null;
            });
        }
    }
}
