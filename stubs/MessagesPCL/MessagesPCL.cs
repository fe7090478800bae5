// Stand-in for MessagesPCL, the client core's message and DTO library: only the members this
// service calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace MessagesPCL
{
    public class dtoResult
    {
        public bool Result { get; set; }
        public string MessageText { get; set; }
        public string StringData1 { get; set; }
        public string StringData2 { get; set; }
        public string StringData3 { get; set; }

        public void Succeeded(string message)
        {
            Result = true;
            MessageText = message;
        }

        public void Failed(string message)
        {
            Result = false;
            MessageText = message;
        }
    }

    public class dtoValidateToken
    {
        public string EncryptedValidateTokenParts { get; set; }
    }

    public class ValidateTokenParts
    {
        public string AppKey { get; set; }
        public string Token { get; set; }
    }

    /// <summary>RSA encryption to an XML public key; the result is base64.</summary>
    public class EncyptPFS
    {
        public string XMLPublicKey { get; set; }

        public string EncryptString(string text)
        {
            using var rsa = RSA.Create();
            rsa.FromXmlString(XMLPublicKey);
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), RSAEncryptionPadding.OaepSHA256));
        }
    }

    /// <summary>A holder of six values, sent as JSON.</summary>
    public class h<T1, T2, T3, T4, T5, T6>
    {
        public T1 Item1 { get; set; }
        public T2 Item2 { get; set; }
        public T3 Item3 { get; set; }
        public T4 Item4 { get; set; }
        public T5 Item5 { get; set; }
        public T6 Item6 { get; set; }

        public h(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
            Item5 = item5;
            Item6 = item6;
        }
    }

    public enum MessageTypes
    {
    }

    public class MessageWithUserID
    {
        public string MessageID { get; set; }
        public string UserID { get; set; }
        public string AppID { get; set; }
        public string TopicID { get; set; }
        public MessageTypes MessageType { get; set; }
        public int MessageSubType { get; set; }
        public string Message { get; set; }
        public string Context { get; set; }
        public string ObjectPath { get; set; }
        public string Base64Data { get; set; }
        public string AdditionalJson { get; set; }
        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public ulong MessageTimeOffset { get; set; }
    }

    public class ExternalObject
    {
    }

    public enum MemberJoinStatus
    {
        Removed = 1
    }

    public enum PlatformCapability
    {
        CP_AudioMsg = 1
    }
}
