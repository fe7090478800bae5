#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace lorveno {
  /// <summary>
  /// The Rentazo definition..
  /// </summary>
  public static class CircleApi
  {
    static readonly string __ServiceName = "circlegrpc.CircleApi";

    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::lorveno.ServiceStatusRequest> __Marshaller_circlegrpc_ServiceStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ServiceStatusRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.ServiceStatusReply> __Marshaller_circlegrpc_ServiceStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ServiceStatusReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.AppAuthorizationRequest> __Marshaller_circlegrpc_AppAuthorizationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AppAuthorizationRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.AppAuthorizationReply> __Marshaller_circlegrpc_AppAuthorizationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AppAuthorizationReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumCirclesRequest> __Marshaller_circlegrpc_EnumCirclesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumCirclesRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumCirclesReply> __Marshaller_circlegrpc_EnumCirclesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumCirclesReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.CreateCircleRequest> __Marshaller_circlegrpc_CreateCircleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.CreateCircleRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.CreateCircleReply> __Marshaller_circlegrpc_CreateCircleReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.CreateCircleReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteCircleRequest> __Marshaller_circlegrpc_DeleteCircleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteCircleRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteCircleReply> __Marshaller_circlegrpc_DeleteCircleReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteCircleReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetSyncStatusRequest> __Marshaller_circlegrpc_GetSyncStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetSyncStatusRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetSyncStatusReply> __Marshaller_circlegrpc_GetSyncStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetSyncStatusReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumInvitesRequest> __Marshaller_circlegrpc_EnumInvitesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumInvitesRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumInvitesReply> __Marshaller_circlegrpc_EnumInvitesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumInvitesReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GenInviteRequest> __Marshaller_circlegrpc_GenInviteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GenInviteRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GenInviteReply> __Marshaller_circlegrpc_GenInviteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GenInviteReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.RevokeInviteRequest> __Marshaller_circlegrpc_RevokeInviteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RevokeInviteRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.RevokeInviteReply> __Marshaller_circlegrpc_RevokeInviteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RevokeInviteReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.ProcessInviteRequest> __Marshaller_circlegrpc_ProcessInviteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ProcessInviteRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.ProcessInviteReply> __Marshaller_circlegrpc_ProcessInviteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ProcessInviteReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetRAVStatusRequest> __Marshaller_circlegrpc_GetRAVStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetRAVStatusRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetRAVStatusReply> __Marshaller_circlegrpc_GetRAVStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetRAVStatusReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumTopicsRequest> __Marshaller_circlegrpc_EnumTopicsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumTopicsRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumTopicsReply> __Marshaller_circlegrpc_EnumTopicsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumTopicsReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.CreateTopicRequest> __Marshaller_circlegrpc_CreateTopicRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.CreateTopicRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.CreateTopicReply> __Marshaller_circlegrpc_CreateTopicReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.CreateTopicReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.JoinTopicRequest> __Marshaller_circlegrpc_JoinTopicRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.JoinTopicRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.JoinTopicReply> __Marshaller_circlegrpc_JoinTopicReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.JoinTopicReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.LeaveTopicRequest> __Marshaller_circlegrpc_LeaveTopicRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LeaveTopicRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.LeaveTopicReply> __Marshaller_circlegrpc_LeaveTopicReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LeaveTopicReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.AddMemberToTopicRequest> __Marshaller_circlegrpc_AddMemberToTopicRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AddMemberToTopicRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.AddMemberToTopicReply> __Marshaller_circlegrpc_AddMemberToTopicReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AddMemberToTopicReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.RemoveMemberFromTopicRequest> __Marshaller_circlegrpc_RemoveMemberFromTopicRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RemoveMemberFromTopicRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.RemoveMemberFromTopicReply> __Marshaller_circlegrpc_RemoveMemberFromTopicReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RemoveMemberFromTopicReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumFilesRequest> __Marshaller_circlegrpc_EnumFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumFilesRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumFilesReply> __Marshaller_circlegrpc_EnumFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumFilesReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.UploadFileRequest> __Marshaller_circlegrpc_UploadFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.UploadFileRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.UploadFileReply> __Marshaller_circlegrpc_UploadFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.UploadFileReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.DownloadFileRequest> __Marshaller_circlegrpc_DownloadFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DownloadFileRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.DownloadFileReply> __Marshaller_circlegrpc_DownloadFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DownloadFileReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.RenameFileRequest> __Marshaller_circlegrpc_RenameFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RenameFileRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.RenameFileReply> __Marshaller_circlegrpc_RenameFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RenameFileReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteFileRequest> __Marshaller_circlegrpc_DeleteFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteFileRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteFileReply> __Marshaller_circlegrpc_DeleteFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteFileReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumRevisionsRequest> __Marshaller_circlegrpc_EnumRevisionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumRevisionsRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumRevisionsReply> __Marshaller_circlegrpc_EnumRevisionsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumRevisionsReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.AddMessageRequest> __Marshaller_circlegrpc_AddMessageRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AddMessageRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.AddMessageReply> __Marshaller_circlegrpc_AddMessageReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AddMessageReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetMessageRequest> __Marshaller_circlegrpc_GetMessageRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetMessageRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetMessageReply> __Marshaller_circlegrpc_GetMessageReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetMessageReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetMessagesRequest> __Marshaller_circlegrpc_GetMessagesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetMessagesRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetMessagesReply> __Marshaller_circlegrpc_GetMessagesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetMessagesReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteMessageRequest> __Marshaller_circlegrpc_DeleteMessageRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteMessageRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteMessageReply> __Marshaller_circlegrpc_DeleteMessageReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteMessageReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.ForegroundRequest> __Marshaller_circlegrpc_ForegroundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ForegroundRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.ForegroundReply> __Marshaller_circlegrpc_ForegroundReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ForegroundReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.BackgroundRequest> __Marshaller_circlegrpc_BackgroundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.BackgroundRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.BackgroundReply> __Marshaller_circlegrpc_BackgroundReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.BackgroundReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumCircleMembersRequest> __Marshaller_circlegrpc_EnumCircleMembersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumCircleMembersRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumCircleMembersReply> __Marshaller_circlegrpc_EnumCircleMembersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumCircleMembersReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumTopicMembersRequest> __Marshaller_circlegrpc_EnumTopicMembersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumTopicMembersRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumTopicMembersReply> __Marshaller_circlegrpc_EnumTopicMembersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumTopicMembersReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumDevicesRequest> __Marshaller_circlegrpc_EnumDevicesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumDevicesRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumDevicesReply> __Marshaller_circlegrpc_EnumDevicesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumDevicesReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.RevokeDeviceRequest> __Marshaller_circlegrpc_RevokeDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RevokeDeviceRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.RevokeDeviceReply> __Marshaller_circlegrpc_RevokeDeviceReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RevokeDeviceReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.WhoAmIRequest> __Marshaller_circlegrpc_WhoAmIRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.WhoAmIRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.WhoAmIReply> __Marshaller_circlegrpc_WhoAmIReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.WhoAmIReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.LockUserRequest> __Marshaller_circlegrpc_LockUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LockUserRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.LockUserReply> __Marshaller_circlegrpc_LockUserReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LockUserReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.UnlockUserRequest> __Marshaller_circlegrpc_UnlockUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.UnlockUserRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.UnlockUserReply> __Marshaller_circlegrpc_UnlockUserReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.UnlockUserReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.RemoveMemberRequest> __Marshaller_circlegrpc_RemoveMemberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RemoveMemberRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.RemoveMemberReply> __Marshaller_circlegrpc_RemoveMemberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.RemoveMemberReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.UpdateTopicRequest> __Marshaller_circlegrpc_UpdateTopicRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.UpdateTopicRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.UpdateTopicReply> __Marshaller_circlegrpc_UpdateTopicReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.UpdateTopicReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EncryptRequest> __Marshaller_circlegrpc_EncryptRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EncryptRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EncryptReply> __Marshaller_circlegrpc_EncryptReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EncryptReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.DecryptRequest> __Marshaller_circlegrpc_DecryptRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DecryptRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.DecryptReply> __Marshaller_circlegrpc_DecryptReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DecryptReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.StoreTokenRequest> __Marshaller_circlegrpc_StoreTokenRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.StoreTokenRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.StoreTokenReply> __Marshaller_circlegrpc_StoreTokenReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.StoreTokenReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.ConfigureServiceRequest> __Marshaller_circlegrpc_ConfigureServiceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ConfigureServiceRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.ConfigureServiceReply> __Marshaller_circlegrpc_ConfigureServiceReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.ConfigureServiceReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.LogintoServiceRequest> __Marshaller_circlegrpc_LogintoServiceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LogintoServiceRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.LogintoServiceReply> __Marshaller_circlegrpc_LogintoServiceReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LogintoServiceReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumKeysRequest> __Marshaller_circlegrpc_EnumKeysRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumKeysRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.EnumKeysReply> __Marshaller_circlegrpc_EnumKeysReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.EnumKeysReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.AddValueRequest> __Marshaller_circlegrpc_AddValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AddValueRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.AddValueReply> __Marshaller_circlegrpc_AddValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.AddValueReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetValueRequest> __Marshaller_circlegrpc_GetValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetValueRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetValueReply> __Marshaller_circlegrpc_GetValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetValueReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteKeyRequest> __Marshaller_circlegrpc_DeleteKeyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteKeyRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.DeleteKeyReply> __Marshaller_circlegrpc_DeleteKeyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.DeleteKeyReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetCirclePublicKeyRequest> __Marshaller_circlegrpc_GetCirclePublicKeyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetCirclePublicKeyRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetCirclePublicKeyReply> __Marshaller_circlegrpc_GetCirclePublicKeyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetCirclePublicKeyReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.SignDataWithCircleKeyRequest> __Marshaller_circlegrpc_SignDataWithCircleKeyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SignDataWithCircleKeyRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.SignDataWithCircleKeyReply> __Marshaller_circlegrpc_SignDataWithCircleKeyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SignDataWithCircleKeyReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetUserPublicKeyRequest> __Marshaller_circlegrpc_GetUserPublicKeyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetUserPublicKeyRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetUserPublicKeyReply> __Marshaller_circlegrpc_GetUserPublicKeyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetUserPublicKeyReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.SignDataWithUserKeyRequest> __Marshaller_circlegrpc_SignDataWithUserKeyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SignDataWithUserKeyRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.SignDataWithUserKeyReply> __Marshaller_circlegrpc_SignDataWithUserKeyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SignDataWithUserKeyReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.LoginWithCircleRequest> __Marshaller_circlegrpc_LoginWithCircleRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LoginWithCircleRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.LoginWithCircleReply> __Marshaller_circlegrpc_LoginWithCircleReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.LoginWithCircleReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.SecureFileRequest> __Marshaller_circlegrpc_SecureFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SecureFileRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.SecureFileReply> __Marshaller_circlegrpc_SecureFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SecureFileReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetSecureFileContentsRequest> __Marshaller_circlegrpc_GetSecureFileContentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetSecureFileContentsRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.GetSecureFileContentsReply> __Marshaller_circlegrpc_GetSecureFileContentsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.GetSecureFileContentsReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.SecureContentsRequest> __Marshaller_circlegrpc_SecureContentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SecureContentsRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.SecureContentsReply> __Marshaller_circlegrpc_SecureContentsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SecureContentsReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.SetUserIdRequest> __Marshaller_circlegrpc_SetUserIdRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SetUserIdRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.SetUserIdReply> __Marshaller_circlegrpc_SetUserIdReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SetUserIdReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.PkiEncryptRequest> __Marshaller_circlegrpc_PkiEncryptRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.PkiEncryptRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.PkiEncryptReply> __Marshaller_circlegrpc_PkiEncryptReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.PkiEncryptReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.PkiDecryptRequest> __Marshaller_circlegrpc_PkiDecryptRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.PkiDecryptRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.PkiDecryptReply> __Marshaller_circlegrpc_PkiDecryptReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.PkiDecryptReply.Parser));
    static readonly grpc::Marshaller<global::lorveno.SetProfilePropertyRequest> __Marshaller_circlegrpc_SetProfilePropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SetProfilePropertyRequest.Parser));
    static readonly grpc::Marshaller<global::lorveno.SetProfilePropertyReply> __Marshaller_circlegrpc_SetProfilePropertyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::lorveno.SetProfilePropertyReply.Parser));

    static readonly grpc::Method<global::lorveno.ServiceStatusRequest, global::lorveno.ServiceStatusReply> __Method_serviceStatus = new grpc::Method<global::lorveno.ServiceStatusRequest, global::lorveno.ServiceStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "serviceStatus",
        __Marshaller_circlegrpc_ServiceStatusRequest,
        __Marshaller_circlegrpc_ServiceStatusReply);

    static readonly grpc::Method<global::lorveno.AppAuthorizationRequest, global::lorveno.AppAuthorizationReply> __Method_authorize = new grpc::Method<global::lorveno.AppAuthorizationRequest, global::lorveno.AppAuthorizationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "authorize",
        __Marshaller_circlegrpc_AppAuthorizationRequest,
        __Marshaller_circlegrpc_AppAuthorizationReply);

    static readonly grpc::Method<global::lorveno.EnumCirclesRequest, global::lorveno.EnumCirclesReply> __Method_enumCircles = new grpc::Method<global::lorveno.EnumCirclesRequest, global::lorveno.EnumCirclesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumCircles",
        __Marshaller_circlegrpc_EnumCirclesRequest,
        __Marshaller_circlegrpc_EnumCirclesReply);

    static readonly grpc::Method<global::lorveno.CreateCircleRequest, global::lorveno.CreateCircleReply> __Method_createCircle = new grpc::Method<global::lorveno.CreateCircleRequest, global::lorveno.CreateCircleReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "createCircle",
        __Marshaller_circlegrpc_CreateCircleRequest,
        __Marshaller_circlegrpc_CreateCircleReply);

    static readonly grpc::Method<global::lorveno.DeleteCircleRequest, global::lorveno.DeleteCircleReply> __Method_deleteCircle = new grpc::Method<global::lorveno.DeleteCircleRequest, global::lorveno.DeleteCircleReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "deleteCircle",
        __Marshaller_circlegrpc_DeleteCircleRequest,
        __Marshaller_circlegrpc_DeleteCircleReply);

    static readonly grpc::Method<global::lorveno.GetSyncStatusRequest, global::lorveno.GetSyncStatusReply> __Method_getSyncStatus = new grpc::Method<global::lorveno.GetSyncStatusRequest, global::lorveno.GetSyncStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getSyncStatus",
        __Marshaller_circlegrpc_GetSyncStatusRequest,
        __Marshaller_circlegrpc_GetSyncStatusReply);

    static readonly grpc::Method<global::lorveno.EnumInvitesRequest, global::lorveno.EnumInvitesReply> __Method_enumInvites = new grpc::Method<global::lorveno.EnumInvitesRequest, global::lorveno.EnumInvitesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumInvites",
        __Marshaller_circlegrpc_EnumInvitesRequest,
        __Marshaller_circlegrpc_EnumInvitesReply);

    static readonly grpc::Method<global::lorveno.GenInviteRequest, global::lorveno.GenInviteReply> __Method_genInvite = new grpc::Method<global::lorveno.GenInviteRequest, global::lorveno.GenInviteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "genInvite",
        __Marshaller_circlegrpc_GenInviteRequest,
        __Marshaller_circlegrpc_GenInviteReply);

    static readonly grpc::Method<global::lorveno.RevokeInviteRequest, global::lorveno.RevokeInviteReply> __Method_revokeInvite = new grpc::Method<global::lorveno.RevokeInviteRequest, global::lorveno.RevokeInviteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "revokeInvite",
        __Marshaller_circlegrpc_RevokeInviteRequest,
        __Marshaller_circlegrpc_RevokeInviteReply);

    static readonly grpc::Method<global::lorveno.ProcessInviteRequest, global::lorveno.ProcessInviteReply> __Method_processInvite = new grpc::Method<global::lorveno.ProcessInviteRequest, global::lorveno.ProcessInviteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "processInvite",
        __Marshaller_circlegrpc_ProcessInviteRequest,
        __Marshaller_circlegrpc_ProcessInviteReply);

    static readonly grpc::Method<global::lorveno.GetRAVStatusRequest, global::lorveno.GetRAVStatusReply> __Method_getRAVStatus = new grpc::Method<global::lorveno.GetRAVStatusRequest, global::lorveno.GetRAVStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getRAVStatus",
        __Marshaller_circlegrpc_GetRAVStatusRequest,
        __Marshaller_circlegrpc_GetRAVStatusReply);

    static readonly grpc::Method<global::lorveno.EnumTopicsRequest, global::lorveno.EnumTopicsReply> __Method_enumTopics = new grpc::Method<global::lorveno.EnumTopicsRequest, global::lorveno.EnumTopicsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumTopics",
        __Marshaller_circlegrpc_EnumTopicsRequest,
        __Marshaller_circlegrpc_EnumTopicsReply);

    static readonly grpc::Method<global::lorveno.CreateTopicRequest, global::lorveno.CreateTopicReply> __Method_createTopic = new grpc::Method<global::lorveno.CreateTopicRequest, global::lorveno.CreateTopicReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "createTopic",
        __Marshaller_circlegrpc_CreateTopicRequest,
        __Marshaller_circlegrpc_CreateTopicReply);

    static readonly grpc::Method<global::lorveno.JoinTopicRequest, global::lorveno.JoinTopicReply> __Method_joinTopic = new grpc::Method<global::lorveno.JoinTopicRequest, global::lorveno.JoinTopicReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "joinTopic",
        __Marshaller_circlegrpc_JoinTopicRequest,
        __Marshaller_circlegrpc_JoinTopicReply);

    static readonly grpc::Method<global::lorveno.LeaveTopicRequest, global::lorveno.LeaveTopicReply> __Method_leaveTopic = new grpc::Method<global::lorveno.LeaveTopicRequest, global::lorveno.LeaveTopicReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "leaveTopic",
        __Marshaller_circlegrpc_LeaveTopicRequest,
        __Marshaller_circlegrpc_LeaveTopicReply);

    static readonly grpc::Method<global::lorveno.AddMemberToTopicRequest, global::lorveno.AddMemberToTopicReply> __Method_addMemberToTopic = new grpc::Method<global::lorveno.AddMemberToTopicRequest, global::lorveno.AddMemberToTopicReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "addMemberToTopic",
        __Marshaller_circlegrpc_AddMemberToTopicRequest,
        __Marshaller_circlegrpc_AddMemberToTopicReply);

    static readonly grpc::Method<global::lorveno.RemoveMemberFromTopicRequest, global::lorveno.RemoveMemberFromTopicReply> __Method_removeMemberFromTopic = new grpc::Method<global::lorveno.RemoveMemberFromTopicRequest, global::lorveno.RemoveMemberFromTopicReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "removeMemberFromTopic",
        __Marshaller_circlegrpc_RemoveMemberFromTopicRequest,
        __Marshaller_circlegrpc_RemoveMemberFromTopicReply);

    static readonly grpc::Method<global::lorveno.EnumFilesRequest, global::lorveno.EnumFilesReply> __Method_enumFiles = new grpc::Method<global::lorveno.EnumFilesRequest, global::lorveno.EnumFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumFiles",
        __Marshaller_circlegrpc_EnumFilesRequest,
        __Marshaller_circlegrpc_EnumFilesReply);

    static readonly grpc::Method<global::lorveno.UploadFileRequest, global::lorveno.UploadFileReply> __Method_uploadFile = new grpc::Method<global::lorveno.UploadFileRequest, global::lorveno.UploadFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "uploadFile",
        __Marshaller_circlegrpc_UploadFileRequest,
        __Marshaller_circlegrpc_UploadFileReply);

    static readonly grpc::Method<global::lorveno.DownloadFileRequest, global::lorveno.DownloadFileReply> __Method_downloadFile = new grpc::Method<global::lorveno.DownloadFileRequest, global::lorveno.DownloadFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "downloadFile",
        __Marshaller_circlegrpc_DownloadFileRequest,
        __Marshaller_circlegrpc_DownloadFileReply);

    static readonly grpc::Method<global::lorveno.RenameFileRequest, global::lorveno.RenameFileReply> __Method_renameFile = new grpc::Method<global::lorveno.RenameFileRequest, global::lorveno.RenameFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "renameFile",
        __Marshaller_circlegrpc_RenameFileRequest,
        __Marshaller_circlegrpc_RenameFileReply);

    static readonly grpc::Method<global::lorveno.DeleteFileRequest, global::lorveno.DeleteFileReply> __Method_deleteFile = new grpc::Method<global::lorveno.DeleteFileRequest, global::lorveno.DeleteFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "deleteFile",
        __Marshaller_circlegrpc_DeleteFileRequest,
        __Marshaller_circlegrpc_DeleteFileReply);

    static readonly grpc::Method<global::lorveno.EnumRevisionsRequest, global::lorveno.EnumRevisionsReply> __Method_enumRevisions = new grpc::Method<global::lorveno.EnumRevisionsRequest, global::lorveno.EnumRevisionsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumRevisions",
        __Marshaller_circlegrpc_EnumRevisionsRequest,
        __Marshaller_circlegrpc_EnumRevisionsReply);

    static readonly grpc::Method<global::lorveno.AddMessageRequest, global::lorveno.AddMessageReply> __Method_addMessage = new grpc::Method<global::lorveno.AddMessageRequest, global::lorveno.AddMessageReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "addMessage",
        __Marshaller_circlegrpc_AddMessageRequest,
        __Marshaller_circlegrpc_AddMessageReply);

    static readonly grpc::Method<global::lorveno.GetMessageRequest, global::lorveno.GetMessageReply> __Method_getMessage = new grpc::Method<global::lorveno.GetMessageRequest, global::lorveno.GetMessageReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getMessage",
        __Marshaller_circlegrpc_GetMessageRequest,
        __Marshaller_circlegrpc_GetMessageReply);

    static readonly grpc::Method<global::lorveno.GetMessagesRequest, global::lorveno.GetMessagesReply> __Method_getMessages = new grpc::Method<global::lorveno.GetMessagesRequest, global::lorveno.GetMessagesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getMessages",
        __Marshaller_circlegrpc_GetMessagesRequest,
        __Marshaller_circlegrpc_GetMessagesReply);

    static readonly grpc::Method<global::lorveno.DeleteMessageRequest, global::lorveno.DeleteMessageReply> __Method_deleteMessage = new grpc::Method<global::lorveno.DeleteMessageRequest, global::lorveno.DeleteMessageReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "deleteMessage",
        __Marshaller_circlegrpc_DeleteMessageRequest,
        __Marshaller_circlegrpc_DeleteMessageReply);

    static readonly grpc::Method<global::lorveno.ForegroundRequest, global::lorveno.ForegroundReply> __Method_foreground = new grpc::Method<global::lorveno.ForegroundRequest, global::lorveno.ForegroundReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "foreground",
        __Marshaller_circlegrpc_ForegroundRequest,
        __Marshaller_circlegrpc_ForegroundReply);

    static readonly grpc::Method<global::lorveno.BackgroundRequest, global::lorveno.BackgroundReply> __Method_background = new grpc::Method<global::lorveno.BackgroundRequest, global::lorveno.BackgroundReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "background",
        __Marshaller_circlegrpc_BackgroundRequest,
        __Marshaller_circlegrpc_BackgroundReply);

    static readonly grpc::Method<global::lorveno.EnumCircleMembersRequest, global::lorveno.EnumCircleMembersReply> __Method_enumCircleMembers = new grpc::Method<global::lorveno.EnumCircleMembersRequest, global::lorveno.EnumCircleMembersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumCircleMembers",
        __Marshaller_circlegrpc_EnumCircleMembersRequest,
        __Marshaller_circlegrpc_EnumCircleMembersReply);

    static readonly grpc::Method<global::lorveno.EnumTopicMembersRequest, global::lorveno.EnumTopicMembersReply> __Method_enumTopicMembers = new grpc::Method<global::lorveno.EnumTopicMembersRequest, global::lorveno.EnumTopicMembersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumTopicMembers",
        __Marshaller_circlegrpc_EnumTopicMembersRequest,
        __Marshaller_circlegrpc_EnumTopicMembersReply);

    static readonly grpc::Method<global::lorveno.EnumDevicesRequest, global::lorveno.EnumDevicesReply> __Method_enumDevices = new grpc::Method<global::lorveno.EnumDevicesRequest, global::lorveno.EnumDevicesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumDevices",
        __Marshaller_circlegrpc_EnumDevicesRequest,
        __Marshaller_circlegrpc_EnumDevicesReply);

    static readonly grpc::Method<global::lorveno.RevokeDeviceRequest, global::lorveno.RevokeDeviceReply> __Method_revokeDevice = new grpc::Method<global::lorveno.RevokeDeviceRequest, global::lorveno.RevokeDeviceReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "revokeDevice",
        __Marshaller_circlegrpc_RevokeDeviceRequest,
        __Marshaller_circlegrpc_RevokeDeviceReply);

    static readonly grpc::Method<global::lorveno.WhoAmIRequest, global::lorveno.WhoAmIReply> __Method_whoAmI = new grpc::Method<global::lorveno.WhoAmIRequest, global::lorveno.WhoAmIReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "whoAmI",
        __Marshaller_circlegrpc_WhoAmIRequest,
        __Marshaller_circlegrpc_WhoAmIReply);

    static readonly grpc::Method<global::lorveno.LockUserRequest, global::lorveno.LockUserReply> __Method_LockUser = new grpc::Method<global::lorveno.LockUserRequest, global::lorveno.LockUserReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LockUser",
        __Marshaller_circlegrpc_LockUserRequest,
        __Marshaller_circlegrpc_LockUserReply);

    static readonly grpc::Method<global::lorveno.UnlockUserRequest, global::lorveno.UnlockUserReply> __Method_UnlockUser = new grpc::Method<global::lorveno.UnlockUserRequest, global::lorveno.UnlockUserReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnlockUser",
        __Marshaller_circlegrpc_UnlockUserRequest,
        __Marshaller_circlegrpc_UnlockUserReply);

    static readonly grpc::Method<global::lorveno.RemoveMemberRequest, global::lorveno.RemoveMemberReply> __Method_removeMember = new grpc::Method<global::lorveno.RemoveMemberRequest, global::lorveno.RemoveMemberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "removeMember",
        __Marshaller_circlegrpc_RemoveMemberRequest,
        __Marshaller_circlegrpc_RemoveMemberReply);

    static readonly grpc::Method<global::lorveno.UpdateTopicRequest, global::lorveno.UpdateTopicReply> __Method_updateTopic = new grpc::Method<global::lorveno.UpdateTopicRequest, global::lorveno.UpdateTopicReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "updateTopic",
        __Marshaller_circlegrpc_UpdateTopicRequest,
        __Marshaller_circlegrpc_UpdateTopicReply);

    static readonly grpc::Method<global::lorveno.EncryptRequest, global::lorveno.EncryptReply> __Method_encrypt = new grpc::Method<global::lorveno.EncryptRequest, global::lorveno.EncryptReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "encrypt",
        __Marshaller_circlegrpc_EncryptRequest,
        __Marshaller_circlegrpc_EncryptReply);

    static readonly grpc::Method<global::lorveno.DecryptRequest, global::lorveno.DecryptReply> __Method_decrypt = new grpc::Method<global::lorveno.DecryptRequest, global::lorveno.DecryptReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "decrypt",
        __Marshaller_circlegrpc_DecryptRequest,
        __Marshaller_circlegrpc_DecryptReply);

    static readonly grpc::Method<global::lorveno.StoreTokenRequest, global::lorveno.StoreTokenReply> __Method_storeToken = new grpc::Method<global::lorveno.StoreTokenRequest, global::lorveno.StoreTokenReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "storeToken",
        __Marshaller_circlegrpc_StoreTokenRequest,
        __Marshaller_circlegrpc_StoreTokenReply);

    static readonly grpc::Method<global::lorveno.ConfigureServiceRequest, global::lorveno.ConfigureServiceReply> __Method_configureService = new grpc::Method<global::lorveno.ConfigureServiceRequest, global::lorveno.ConfigureServiceReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "configureService",
        __Marshaller_circlegrpc_ConfigureServiceRequest,
        __Marshaller_circlegrpc_ConfigureServiceReply);

    static readonly grpc::Method<global::lorveno.LogintoServiceRequest, global::lorveno.LogintoServiceReply> __Method_logintoService = new grpc::Method<global::lorveno.LogintoServiceRequest, global::lorveno.LogintoServiceReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "logintoService",
        __Marshaller_circlegrpc_LogintoServiceRequest,
        __Marshaller_circlegrpc_LogintoServiceReply);

    static readonly grpc::Method<global::lorveno.EnumKeysRequest, global::lorveno.EnumKeysReply> __Method_enumKeys = new grpc::Method<global::lorveno.EnumKeysRequest, global::lorveno.EnumKeysReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "enumKeys",
        __Marshaller_circlegrpc_EnumKeysRequest,
        __Marshaller_circlegrpc_EnumKeysReply);

    static readonly grpc::Method<global::lorveno.AddValueRequest, global::lorveno.AddValueReply> __Method_addValue = new grpc::Method<global::lorveno.AddValueRequest, global::lorveno.AddValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "addValue",
        __Marshaller_circlegrpc_AddValueRequest,
        __Marshaller_circlegrpc_AddValueReply);

    static readonly grpc::Method<global::lorveno.GetValueRequest, global::lorveno.GetValueReply> __Method_getValue = new grpc::Method<global::lorveno.GetValueRequest, global::lorveno.GetValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getValue",
        __Marshaller_circlegrpc_GetValueRequest,
        __Marshaller_circlegrpc_GetValueReply);

    static readonly grpc::Method<global::lorveno.DeleteKeyRequest, global::lorveno.DeleteKeyReply> __Method_deleteKey = new grpc::Method<global::lorveno.DeleteKeyRequest, global::lorveno.DeleteKeyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "deleteKey",
        __Marshaller_circlegrpc_DeleteKeyRequest,
        __Marshaller_circlegrpc_DeleteKeyReply);

    static readonly grpc::Method<global::lorveno.GetCirclePublicKeyRequest, global::lorveno.GetCirclePublicKeyReply> __Method_getCirclePublicKey = new grpc::Method<global::lorveno.GetCirclePublicKeyRequest, global::lorveno.GetCirclePublicKeyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getCirclePublicKey",
        __Marshaller_circlegrpc_GetCirclePublicKeyRequest,
        __Marshaller_circlegrpc_GetCirclePublicKeyReply);

    static readonly grpc::Method<global::lorveno.SignDataWithCircleKeyRequest, global::lorveno.SignDataWithCircleKeyReply> __Method_signDataWithCircleKey = new grpc::Method<global::lorveno.SignDataWithCircleKeyRequest, global::lorveno.SignDataWithCircleKeyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "signDataWithCircleKey",
        __Marshaller_circlegrpc_SignDataWithCircleKeyRequest,
        __Marshaller_circlegrpc_SignDataWithCircleKeyReply);

    static readonly grpc::Method<global::lorveno.GetUserPublicKeyRequest, global::lorveno.GetUserPublicKeyReply> __Method_getUserPublicKey = new grpc::Method<global::lorveno.GetUserPublicKeyRequest, global::lorveno.GetUserPublicKeyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getUserPublicKey",
        __Marshaller_circlegrpc_GetUserPublicKeyRequest,
        __Marshaller_circlegrpc_GetUserPublicKeyReply);

    static readonly grpc::Method<global::lorveno.SignDataWithUserKeyRequest, global::lorveno.SignDataWithUserKeyReply> __Method_signDataWithUserKey = new grpc::Method<global::lorveno.SignDataWithUserKeyRequest, global::lorveno.SignDataWithUserKeyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "signDataWithUserKey",
        __Marshaller_circlegrpc_SignDataWithUserKeyRequest,
        __Marshaller_circlegrpc_SignDataWithUserKeyReply);

    static readonly grpc::Method<global::lorveno.LoginWithCircleRequest, global::lorveno.LoginWithCircleReply> __Method_loginWithCircle = new grpc::Method<global::lorveno.LoginWithCircleRequest, global::lorveno.LoginWithCircleReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "loginWithCircle",
        __Marshaller_circlegrpc_LoginWithCircleRequest,
        __Marshaller_circlegrpc_LoginWithCircleReply);

    static readonly grpc::Method<global::lorveno.SecureFileRequest, global::lorveno.SecureFileReply> __Method_secureFile = new grpc::Method<global::lorveno.SecureFileRequest, global::lorveno.SecureFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "secureFile",
        __Marshaller_circlegrpc_SecureFileRequest,
        __Marshaller_circlegrpc_SecureFileReply);

    static readonly grpc::Method<global::lorveno.GetSecureFileContentsRequest, global::lorveno.GetSecureFileContentsReply> __Method_getSecureFileContents = new grpc::Method<global::lorveno.GetSecureFileContentsRequest, global::lorveno.GetSecureFileContentsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getSecureFileContents",
        __Marshaller_circlegrpc_GetSecureFileContentsRequest,
        __Marshaller_circlegrpc_GetSecureFileContentsReply);

    static readonly grpc::Method<global::lorveno.SecureContentsRequest, global::lorveno.SecureContentsReply> __Method_secureContents = new grpc::Method<global::lorveno.SecureContentsRequest, global::lorveno.SecureContentsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "secureContents",
        __Marshaller_circlegrpc_SecureContentsRequest,
        __Marshaller_circlegrpc_SecureContentsReply);

    static readonly grpc::Method<global::lorveno.SetUserIdRequest, global::lorveno.SetUserIdReply> __Method_setUserId = new grpc::Method<global::lorveno.SetUserIdRequest, global::lorveno.SetUserIdReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "setUserId",
        __Marshaller_circlegrpc_SetUserIdRequest,
        __Marshaller_circlegrpc_SetUserIdReply);

    static readonly grpc::Method<global::lorveno.PkiEncryptRequest, global::lorveno.PkiEncryptReply> __Method_pkiEncrypt = new grpc::Method<global::lorveno.PkiEncryptRequest, global::lorveno.PkiEncryptReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "pkiEncrypt",
        __Marshaller_circlegrpc_PkiEncryptRequest,
        __Marshaller_circlegrpc_PkiEncryptReply);

    static readonly grpc::Method<global::lorveno.PkiDecryptRequest, global::lorveno.PkiDecryptReply> __Method_pkiDecrypt = new grpc::Method<global::lorveno.PkiDecryptRequest, global::lorveno.PkiDecryptReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "pkiDecrypt",
        __Marshaller_circlegrpc_PkiDecryptRequest,
        __Marshaller_circlegrpc_PkiDecryptReply);

    static readonly grpc::Method<global::lorveno.SetProfilePropertyRequest, global::lorveno.SetProfilePropertyReply> __Method_setProfileProperty = new grpc::Method<global::lorveno.SetProfilePropertyRequest, global::lorveno.SetProfilePropertyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "setProfileProperty",
        __Marshaller_circlegrpc_SetProfilePropertyRequest,
        __Marshaller_circlegrpc_SetProfilePropertyReply);

    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::lorveno.CircleReflection.Descriptor.Services[0]; }
    }
    
    /// <summary>Base class for server-side implementations of CircleApi</summary>
    [grpc::BindServiceMethod(typeof(CircleApi), "BindService")]
    public abstract class CircleApiBase
    {
      public virtual global::System.Threading.Tasks.Task<global::lorveno.ServiceStatusReply> serviceStatus(global::lorveno.ServiceStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.AppAuthorizationReply> authorize(global::lorveno.AppAuthorizationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumCirclesReply> enumCircles(global::lorveno.EnumCirclesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.CreateCircleReply> createCircle(global::lorveno.CreateCircleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.DeleteCircleReply> deleteCircle(global::lorveno.DeleteCircleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetSyncStatusReply> getSyncStatus(global::lorveno.GetSyncStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumInvitesReply> enumInvites(global::lorveno.EnumInvitesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GenInviteReply> genInvite(global::lorveno.GenInviteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.RevokeInviteReply> revokeInvite(global::lorveno.RevokeInviteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.ProcessInviteReply> processInvite(global::lorveno.ProcessInviteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetRAVStatusReply> getRAVStatus(global::lorveno.GetRAVStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumTopicsReply> enumTopics(global::lorveno.EnumTopicsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.CreateTopicReply> createTopic(global::lorveno.CreateTopicRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.JoinTopicReply> joinTopic(global::lorveno.JoinTopicRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.LeaveTopicReply> leaveTopic(global::lorveno.LeaveTopicRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.AddMemberToTopicReply> addMemberToTopic(global::lorveno.AddMemberToTopicRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.RemoveMemberFromTopicReply> removeMemberFromTopic(global::lorveno.RemoveMemberFromTopicRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumFilesReply> enumFiles(global::lorveno.EnumFilesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.UploadFileReply> uploadFile(global::lorveno.UploadFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.DownloadFileReply> downloadFile(global::lorveno.DownloadFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.RenameFileReply> renameFile(global::lorveno.RenameFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.DeleteFileReply> deleteFile(global::lorveno.DeleteFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumRevisionsReply> enumRevisions(global::lorveno.EnumRevisionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.AddMessageReply> addMessage(global::lorveno.AddMessageRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetMessageReply> getMessage(global::lorveno.GetMessageRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetMessagesReply> getMessages(global::lorveno.GetMessagesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.DeleteMessageReply> deleteMessage(global::lorveno.DeleteMessageRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.ForegroundReply> foreground(global::lorveno.ForegroundRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.BackgroundReply> background(global::lorveno.BackgroundRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumCircleMembersReply> enumCircleMembers(global::lorveno.EnumCircleMembersRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumTopicMembersReply> enumTopicMembers(global::lorveno.EnumTopicMembersRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumDevicesReply> enumDevices(global::lorveno.EnumDevicesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.RevokeDeviceReply> revokeDevice(global::lorveno.RevokeDeviceRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.WhoAmIReply> whoAmI(global::lorveno.WhoAmIRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.LockUserReply> LockUser(global::lorveno.LockUserRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.UnlockUserReply> UnlockUser(global::lorveno.UnlockUserRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.RemoveMemberReply> removeMember(global::lorveno.RemoveMemberRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.UpdateTopicReply> updateTopic(global::lorveno.UpdateTopicRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EncryptReply> encrypt(global::lorveno.EncryptRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.DecryptReply> decrypt(global::lorveno.DecryptRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.StoreTokenReply> storeToken(global::lorveno.StoreTokenRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.ConfigureServiceReply> configureService(global::lorveno.ConfigureServiceRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.LogintoServiceReply> logintoService(global::lorveno.LogintoServiceRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.EnumKeysReply> enumKeys(global::lorveno.EnumKeysRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.AddValueReply> addValue(global::lorveno.AddValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetValueReply> getValue(global::lorveno.GetValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.DeleteKeyReply> deleteKey(global::lorveno.DeleteKeyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetCirclePublicKeyReply> getCirclePublicKey(global::lorveno.GetCirclePublicKeyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.SignDataWithCircleKeyReply> signDataWithCircleKey(global::lorveno.SignDataWithCircleKeyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetUserPublicKeyReply> getUserPublicKey(global::lorveno.GetUserPublicKeyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.SignDataWithUserKeyReply> signDataWithUserKey(global::lorveno.SignDataWithUserKeyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.LoginWithCircleReply> loginWithCircle(global::lorveno.LoginWithCircleRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.SecureFileReply> secureFile(global::lorveno.SecureFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.GetSecureFileContentsReply> getSecureFileContents(global::lorveno.GetSecureFileContentsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.SecureContentsReply> secureContents(global::lorveno.SecureContentsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.SetUserIdReply> setUserId(global::lorveno.SetUserIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.PkiEncryptReply> pkiEncrypt(global::lorveno.PkiEncryptRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.PkiDecryptReply> pkiDecrypt(global::lorveno.PkiDecryptRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::lorveno.SetProfilePropertyReply> setProfileProperty(global::lorveno.SetProfilePropertyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(CircleApiBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_serviceStatus, serviceImpl.serviceStatus)
          .AddMethod(__Method_authorize, serviceImpl.authorize)
          .AddMethod(__Method_enumCircles, serviceImpl.enumCircles)
          .AddMethod(__Method_createCircle, serviceImpl.createCircle)
          .AddMethod(__Method_deleteCircle, serviceImpl.deleteCircle)
          .AddMethod(__Method_getSyncStatus, serviceImpl.getSyncStatus)
          .AddMethod(__Method_enumInvites, serviceImpl.enumInvites)
          .AddMethod(__Method_genInvite, serviceImpl.genInvite)
          .AddMethod(__Method_revokeInvite, serviceImpl.revokeInvite)
          .AddMethod(__Method_processInvite, serviceImpl.processInvite)
          .AddMethod(__Method_getRAVStatus, serviceImpl.getRAVStatus)
          .AddMethod(__Method_enumTopics, serviceImpl.enumTopics)
          .AddMethod(__Method_createTopic, serviceImpl.createTopic)
          .AddMethod(__Method_joinTopic, serviceImpl.joinTopic)
          .AddMethod(__Method_leaveTopic, serviceImpl.leaveTopic)
          .AddMethod(__Method_addMemberToTopic, serviceImpl.addMemberToTopic)
          .AddMethod(__Method_removeMemberFromTopic, serviceImpl.removeMemberFromTopic)
          .AddMethod(__Method_enumFiles, serviceImpl.enumFiles)
          .AddMethod(__Method_uploadFile, serviceImpl.uploadFile)
          .AddMethod(__Method_downloadFile, serviceImpl.downloadFile)
          .AddMethod(__Method_renameFile, serviceImpl.renameFile)
          .AddMethod(__Method_deleteFile, serviceImpl.deleteFile)
          .AddMethod(__Method_enumRevisions, serviceImpl.enumRevisions)
          .AddMethod(__Method_addMessage, serviceImpl.addMessage)
          .AddMethod(__Method_getMessage, serviceImpl.getMessage)
          .AddMethod(__Method_getMessages, serviceImpl.getMessages)
          .AddMethod(__Method_deleteMessage, serviceImpl.deleteMessage)
          .AddMethod(__Method_foreground, serviceImpl.foreground)
          .AddMethod(__Method_background, serviceImpl.background)
          .AddMethod(__Method_enumCircleMembers, serviceImpl.enumCircleMembers)
          .AddMethod(__Method_enumTopicMembers, serviceImpl.enumTopicMembers)
          .AddMethod(__Method_enumDevices, serviceImpl.enumDevices)
          .AddMethod(__Method_revokeDevice, serviceImpl.revokeDevice)
          .AddMethod(__Method_whoAmI, serviceImpl.whoAmI)
          .AddMethod(__Method_LockUser, serviceImpl.LockUser)
          .AddMethod(__Method_UnlockUser, serviceImpl.UnlockUser)
          .AddMethod(__Method_removeMember, serviceImpl.removeMember)
          .AddMethod(__Method_updateTopic, serviceImpl.updateTopic)
          .AddMethod(__Method_encrypt, serviceImpl.encrypt)
          .AddMethod(__Method_decrypt, serviceImpl.decrypt)
          .AddMethod(__Method_storeToken, serviceImpl.storeToken)
          .AddMethod(__Method_configureService, serviceImpl.configureService)
          .AddMethod(__Method_logintoService, serviceImpl.logintoService)
          .AddMethod(__Method_enumKeys, serviceImpl.enumKeys)
          .AddMethod(__Method_addValue, serviceImpl.addValue)
          .AddMethod(__Method_getValue, serviceImpl.getValue)
          .AddMethod(__Method_deleteKey, serviceImpl.deleteKey)
          .AddMethod(__Method_getCirclePublicKey, serviceImpl.getCirclePublicKey)
          .AddMethod(__Method_signDataWithCircleKey, serviceImpl.signDataWithCircleKey)
          .AddMethod(__Method_getUserPublicKey, serviceImpl.getUserPublicKey)
          .AddMethod(__Method_signDataWithUserKey, serviceImpl.signDataWithUserKey)
          .AddMethod(__Method_loginWithCircle, serviceImpl.loginWithCircle)
          .AddMethod(__Method_secureFile, serviceImpl.secureFile)
          .AddMethod(__Method_getSecureFileContents, serviceImpl.getSecureFileContents)
          .AddMethod(__Method_secureContents, serviceImpl.secureContents)
          .AddMethod(__Method_setUserId, serviceImpl.setUserId)
          .AddMethod(__Method_pkiEncrypt, serviceImpl.pkiEncrypt)
          .AddMethod(__Method_pkiDecrypt, serviceImpl.pkiDecrypt)
          .AddMethod(__Method_setProfileProperty, serviceImpl.setProfileProperty).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CircleApiBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_serviceStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.ServiceStatusRequest, global::lorveno.ServiceStatusReply>(serviceImpl.serviceStatus));
      serviceBinder.AddMethod(__Method_authorize, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.AppAuthorizationRequest, global::lorveno.AppAuthorizationReply>(serviceImpl.authorize));
      serviceBinder.AddMethod(__Method_enumCircles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumCirclesRequest, global::lorveno.EnumCirclesReply>(serviceImpl.enumCircles));
      serviceBinder.AddMethod(__Method_createCircle, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.CreateCircleRequest, global::lorveno.CreateCircleReply>(serviceImpl.createCircle));
      serviceBinder.AddMethod(__Method_deleteCircle, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.DeleteCircleRequest, global::lorveno.DeleteCircleReply>(serviceImpl.deleteCircle));
      serviceBinder.AddMethod(__Method_getSyncStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetSyncStatusRequest, global::lorveno.GetSyncStatusReply>(serviceImpl.getSyncStatus));
      serviceBinder.AddMethod(__Method_enumInvites, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumInvitesRequest, global::lorveno.EnumInvitesReply>(serviceImpl.enumInvites));
      serviceBinder.AddMethod(__Method_genInvite, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GenInviteRequest, global::lorveno.GenInviteReply>(serviceImpl.genInvite));
      serviceBinder.AddMethod(__Method_revokeInvite, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.RevokeInviteRequest, global::lorveno.RevokeInviteReply>(serviceImpl.revokeInvite));
      serviceBinder.AddMethod(__Method_processInvite, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.ProcessInviteRequest, global::lorveno.ProcessInviteReply>(serviceImpl.processInvite));
      serviceBinder.AddMethod(__Method_getRAVStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetRAVStatusRequest, global::lorveno.GetRAVStatusReply>(serviceImpl.getRAVStatus));
      serviceBinder.AddMethod(__Method_enumTopics, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumTopicsRequest, global::lorveno.EnumTopicsReply>(serviceImpl.enumTopics));
      serviceBinder.AddMethod(__Method_createTopic, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.CreateTopicRequest, global::lorveno.CreateTopicReply>(serviceImpl.createTopic));
      serviceBinder.AddMethod(__Method_joinTopic, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.JoinTopicRequest, global::lorveno.JoinTopicReply>(serviceImpl.joinTopic));
      serviceBinder.AddMethod(__Method_leaveTopic, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.LeaveTopicRequest, global::lorveno.LeaveTopicReply>(serviceImpl.leaveTopic));
      serviceBinder.AddMethod(__Method_addMemberToTopic, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.AddMemberToTopicRequest, global::lorveno.AddMemberToTopicReply>(serviceImpl.addMemberToTopic));
      serviceBinder.AddMethod(__Method_removeMemberFromTopic, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.RemoveMemberFromTopicRequest, global::lorveno.RemoveMemberFromTopicReply>(serviceImpl.removeMemberFromTopic));
      serviceBinder.AddMethod(__Method_enumFiles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumFilesRequest, global::lorveno.EnumFilesReply>(serviceImpl.enumFiles));
      serviceBinder.AddMethod(__Method_uploadFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.UploadFileRequest, global::lorveno.UploadFileReply>(serviceImpl.uploadFile));
      serviceBinder.AddMethod(__Method_downloadFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.DownloadFileRequest, global::lorveno.DownloadFileReply>(serviceImpl.downloadFile));
      serviceBinder.AddMethod(__Method_renameFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.RenameFileRequest, global::lorveno.RenameFileReply>(serviceImpl.renameFile));
      serviceBinder.AddMethod(__Method_deleteFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.DeleteFileRequest, global::lorveno.DeleteFileReply>(serviceImpl.deleteFile));
      serviceBinder.AddMethod(__Method_enumRevisions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumRevisionsRequest, global::lorveno.EnumRevisionsReply>(serviceImpl.enumRevisions));
      serviceBinder.AddMethod(__Method_addMessage, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.AddMessageRequest, global::lorveno.AddMessageReply>(serviceImpl.addMessage));
      serviceBinder.AddMethod(__Method_getMessage, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetMessageRequest, global::lorveno.GetMessageReply>(serviceImpl.getMessage));
      serviceBinder.AddMethod(__Method_getMessages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetMessagesRequest, global::lorveno.GetMessagesReply>(serviceImpl.getMessages));
      serviceBinder.AddMethod(__Method_deleteMessage, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.DeleteMessageRequest, global::lorveno.DeleteMessageReply>(serviceImpl.deleteMessage));
      serviceBinder.AddMethod(__Method_foreground, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.ForegroundRequest, global::lorveno.ForegroundReply>(serviceImpl.foreground));
      serviceBinder.AddMethod(__Method_background, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.BackgroundRequest, global::lorveno.BackgroundReply>(serviceImpl.background));
      serviceBinder.AddMethod(__Method_enumCircleMembers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumCircleMembersRequest, global::lorveno.EnumCircleMembersReply>(serviceImpl.enumCircleMembers));
      serviceBinder.AddMethod(__Method_enumTopicMembers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumTopicMembersRequest, global::lorveno.EnumTopicMembersReply>(serviceImpl.enumTopicMembers));
      serviceBinder.AddMethod(__Method_enumDevices, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumDevicesRequest, global::lorveno.EnumDevicesReply>(serviceImpl.enumDevices));
      serviceBinder.AddMethod(__Method_revokeDevice, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.RevokeDeviceRequest, global::lorveno.RevokeDeviceReply>(serviceImpl.revokeDevice));
      serviceBinder.AddMethod(__Method_whoAmI, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.WhoAmIRequest, global::lorveno.WhoAmIReply>(serviceImpl.whoAmI));
      serviceBinder.AddMethod(__Method_LockUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.LockUserRequest, global::lorveno.LockUserReply>(serviceImpl.LockUser));
      serviceBinder.AddMethod(__Method_UnlockUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.UnlockUserRequest, global::lorveno.UnlockUserReply>(serviceImpl.UnlockUser));
      serviceBinder.AddMethod(__Method_removeMember, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.RemoveMemberRequest, global::lorveno.RemoveMemberReply>(serviceImpl.removeMember));
      serviceBinder.AddMethod(__Method_updateTopic, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.UpdateTopicRequest, global::lorveno.UpdateTopicReply>(serviceImpl.updateTopic));
      serviceBinder.AddMethod(__Method_encrypt, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EncryptRequest, global::lorveno.EncryptReply>(serviceImpl.encrypt));
      serviceBinder.AddMethod(__Method_decrypt, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.DecryptRequest, global::lorveno.DecryptReply>(serviceImpl.decrypt));
      serviceBinder.AddMethod(__Method_storeToken, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.StoreTokenRequest, global::lorveno.StoreTokenReply>(serviceImpl.storeToken));
      serviceBinder.AddMethod(__Method_configureService, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.ConfigureServiceRequest, global::lorveno.ConfigureServiceReply>(serviceImpl.configureService));
      serviceBinder.AddMethod(__Method_logintoService, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.LogintoServiceRequest, global::lorveno.LogintoServiceReply>(serviceImpl.logintoService));
      serviceBinder.AddMethod(__Method_enumKeys, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.EnumKeysRequest, global::lorveno.EnumKeysReply>(serviceImpl.enumKeys));
      serviceBinder.AddMethod(__Method_addValue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.AddValueRequest, global::lorveno.AddValueReply>(serviceImpl.addValue));
      serviceBinder.AddMethod(__Method_getValue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetValueRequest, global::lorveno.GetValueReply>(serviceImpl.getValue));
      serviceBinder.AddMethod(__Method_deleteKey, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.DeleteKeyRequest, global::lorveno.DeleteKeyReply>(serviceImpl.deleteKey));
      serviceBinder.AddMethod(__Method_getCirclePublicKey, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetCirclePublicKeyRequest, global::lorveno.GetCirclePublicKeyReply>(serviceImpl.getCirclePublicKey));
      serviceBinder.AddMethod(__Method_signDataWithCircleKey, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.SignDataWithCircleKeyRequest, global::lorveno.SignDataWithCircleKeyReply>(serviceImpl.signDataWithCircleKey));
      serviceBinder.AddMethod(__Method_getUserPublicKey, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetUserPublicKeyRequest, global::lorveno.GetUserPublicKeyReply>(serviceImpl.getUserPublicKey));
      serviceBinder.AddMethod(__Method_signDataWithUserKey, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.SignDataWithUserKeyRequest, global::lorveno.SignDataWithUserKeyReply>(serviceImpl.signDataWithUserKey));
      serviceBinder.AddMethod(__Method_loginWithCircle, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.LoginWithCircleRequest, global::lorveno.LoginWithCircleReply>(serviceImpl.loginWithCircle));
      serviceBinder.AddMethod(__Method_secureFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.SecureFileRequest, global::lorveno.SecureFileReply>(serviceImpl.secureFile));
      serviceBinder.AddMethod(__Method_getSecureFileContents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.GetSecureFileContentsRequest, global::lorveno.GetSecureFileContentsReply>(serviceImpl.getSecureFileContents));
      serviceBinder.AddMethod(__Method_secureContents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.SecureContentsRequest, global::lorveno.SecureContentsReply>(serviceImpl.secureContents));
      serviceBinder.AddMethod(__Method_setUserId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.SetUserIdRequest, global::lorveno.SetUserIdReply>(serviceImpl.setUserId));
      serviceBinder.AddMethod(__Method_pkiEncrypt, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.PkiEncryptRequest, global::lorveno.PkiEncryptReply>(serviceImpl.pkiEncrypt));
      serviceBinder.AddMethod(__Method_pkiDecrypt, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.PkiDecryptRequest, global::lorveno.PkiDecryptReply>(serviceImpl.pkiDecrypt));
      serviceBinder.AddMethod(__Method_setProfileProperty, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::lorveno.SetProfilePropertyRequest, global::lorveno.SetProfilePropertyReply>(serviceImpl.setProfileProperty));
    }

  }
}
#endregion
