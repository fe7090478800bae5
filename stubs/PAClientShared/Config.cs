// Stand-in for PAClientShared, the client core: configuration, the platform and application
// hooks, and the device's encryption. Only the members this service calls.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PAClientShared
{
    public interface IApplicationSpecific
    {
        string GetAppFolder();
    }

    public interface IProtectData
    {
        byte[] Protect(byte[] toProtect);
        byte[] Unprotect(byte[] encrypted);
    }

    public interface IPAWebService
    {
    }

    public interface IPlatformSpecific
    {
        void InitPlatformSpecificHandler(object context);
        string GetDeviceIdentifierOfSomeSort();
        DevicePlatform GetPlatform();
        bool GenerateRSAKeys(out string privateKey, out string publicKey);
        string GetMD5ImagePath(string mpfID, PrivAppHost host);
        byte[] ResizeImageIfTooBigConvertToJpg(byte[] imgBytes, int widthThreshold, int heightThreshold);
        bool CopyToClipboard(string text);
        string GetAvatarPathForMasterProfile(MasterProfileSettings mpf);
    }

    public class MasterProfileSettings
    {
    }

    public class PaQueryResultEntry
    {
    }

    public enum ApplicationState
    {
        Dead
    }

    public enum DevicePlatform
    {
        WinUWP = 1
    }

    /// <summary>A settings object kept as JSON in the data folder, one file per type.</summary>
    public class BasePersistedJson
    {
        private static string FileFor(Type type)
        {
            return PrivAppConfig.DataFile(type.Name + ".settings");
        }

        public static T LoadJsonObject<T>() where T : BasePersistedJson, new()
        {
            var path = FileFor(typeof(T));
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : new T();
        }

        public void Save()
        {
            File.WriteAllText(FileFor(GetType()), JsonConvert.SerializeObject(this));
        }
    }

    public class ClientSettings : BasePersistedJson
    {
        public DateTime CreationUTC { get; set; }
        public string DeviceProfileID { get; set; } = Guid.NewGuid().ToString();
        public string UserID { get; set; } = Guid.Empty.ToString();
        public string PublicKey { get; set; }
        public string PrivateKey { get; set; }
        /// <summary>The AppIDs of this device's circles.</summary>
        public List<string> Circles { get; set; } = new List<string>();
    }

    public static class PrivAppConfig
    {
        public static ClientSettings Settings { get; set; }

        /// <summary>The application folder under LocalApplicationData, or itself when absolute; created.</summary>
        public static string BaseFolder
        {
            get
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    ClientShared.Instance.ApplicationSpecific.GetAppFolder());
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string DeviceProfileID => Settings.DeviceProfileID;
        public static string PublicKey => Settings.PublicKey;
        public static string PrivateKey => Settings.PrivateKey;

        public static string DataFile(string fileName)
        {
            return Path.Combine(BaseFolder, fileName);
        }

        /// <summary>Drops the circle from the settings and from the running circles.</summary>
        public static bool RemoveCircle(string appId)
        {
            lock (Settings)
            {
                var removed = Settings.Circles.RemoveAll(id => string.Equals(id, appId, StringComparison.OrdinalIgnoreCase)) > 0;
                Settings.Save();
                ClientShared.Instance.RemoveHost(appId);
                return removed;
            }
        }
    }

    /// <summary>Hybrid encryption: a fresh AES key, wrapped with an RSA XML key.</summary>
    public static class EncryptionCore
    {
        public static string EncryptGenAES(string publicKey, string text)
        {
            using var rsa = RSA.Create();
            rsa.FromXmlString(publicKey);
            using var aes = Aes.Create();
            var wrappedKey = rsa.Encrypt(aes.Key, RSAEncryptionPadding.OaepSHA256);
            var data = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            return string.Join(".", Convert.ToBase64String(wrappedKey), Convert.ToBase64String(aes.IV), Convert.ToBase64String(data));
        }

        public static string DecryptGenAES(string privateKey, string encrypted)
        {
            var parts = encrypted.Split('.');
            using var rsa = RSA.Create();
            rsa.FromXmlString(privateKey);
            using var aes = Aes.Create();
            aes.Key = rsa.Decrypt(Convert.FromBase64String(parts[0]), RSAEncryptionPadding.OaepSHA256);
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(parts[2]), Convert.FromBase64String(parts[1])));
        }
    }
}
