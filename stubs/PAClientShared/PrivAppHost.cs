// Stand-in for PAClientShared's PrivAppHost, one circle. The real host syncs the circle with other
// devices; here its state is a JSON file in the circle's folder, protected with the IProtectData
// type handed to ClientShared.StartUp, and its files lie in that folder too.
using MessagesPCL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PAClientShared
{
    public class TopicRecord
    {
        public string TopicId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsPrivate { get; set; }
        public bool Joined { get; set; }
        /// <summary>The topic's AES key, base64.</summary>
        public string Key { get; set; }
        public List<string> Members { get; set; } = new List<string>();
    }

    public class MemberRecord
    {
        public string ProfileId { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public bool Locked { get; set; }
        public List<string> UnlockCodes { get; set; } = new List<string>();
    }

    /// <summary>One revision of a file.</summary>
    public class FileRecord
    {
        public string FmapID { get; set; }
        public string TopicID { get; set; }
        public string FileName { get; set; }
        public int RevisionNumber { get; set; }
        public long FileSize { get; set; }
        public string OwnerID { get; set; }
        public string Description { get; set; }
    }

    public class InviteRecord
    {
        public string InviteId { get; set; }
        public string AuthCode { get; set; }
        public bool IsAddDevice { get; set; }
        public long CreatedSecsSince2000 { get; set; }
        public long ExpiresSecsSince2000 { get; set; }
    }

    public class VerificationRecord
    {
        public string RequestAuthVerificationId { get; set; }
        public long EventTimeSecsSince2000 { get; set; }
        public string Verifier { get; set; }
        public int Status { get; set; }
        public string Details { get; set; }
        public string CustomerId { get; set; }
    }

    public class PrivAppSettings
    {
        public string AppID { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string CustomerId { get; set; }
        public string CustomerToken { get; set; }
        public string CreatingProfile { get; set; }
        public string CreatingDevice { get; set; }
        public int SyncPriority { get; set; }
        public string PublicKey { get; set; }
        public string PrivateKey { get; set; }
        public List<TopicRecord> Topics { get; set; } = new List<TopicRecord>();
        public List<MemberRecord> Members { get; set; } = new List<MemberRecord>();
        public List<FileRecord> Files { get; set; } = new List<FileRecord>();
        public List<MessageWithUserID> Messages { get; set; } = new List<MessageWithUserID>();
        public List<InviteRecord> Invites { get; set; } = new List<InviteRecord>();
        public List<VerificationRecord> Verifications { get; set; } = new List<VerificationRecord>();
        public Dictionary<string, string> ServiceTokens { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> ServiceConfigurations { get; set; } = new Dictionary<string, string>();
    }

    public class PrivAppHost
    {
        public event EventHandler OnNewMessage;
        public event EventHandler OnNewMessages;
        public event Func<string, ExternalObject, bool> OnExternalObject;
        public event EventHandler CircleMemberStatusChanged;
        public event EventHandler FileMapUpdated;

        private readonly PrivAppSettings _settings;
        private bool _stopped;

        public string AppID => _settings.AppID;

        internal PrivAppHost(PrivAppSettings settings)
        {
            _settings = settings;
        }

        private static string CircleFolder(string appId)
        {
            return Path.Combine(PrivAppConfig.BaseFolder, appId);
        }

        private static string StateFile(string appId)
        {
            return Path.Combine(CircleFolder(appId), "circle.dat");
        }

        private string FilePath(FileRecord record)
        {
            return Path.Combine(CircleFolder(AppID), "files", record.FmapID + "." + record.RevisionNumber);
        }

        internal static PrivAppHost Load(string appId)
        {
            var json = ClientShared.Instance.ProtectData.Unprotect(File.ReadAllBytes(StateFile(appId)));
            return new PrivAppHost(JsonConvert.DeserializeObject<PrivAppSettings>(Encoding.UTF8.GetString(json)));
        }

        /// <summary>Writes the circle's state; a stopped host writes nothing.</summary>
        public void Save()
        {
            if (_stopped)
            {
                return;
            }
            Directory.CreateDirectory(CircleFolder(AppID));
            var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_settings));
            File.WriteAllBytes(StateFile(AppID), ClientShared.Instance.ProtectData.Protect(json));
        }

        public PrivAppSettings GetSettings()
        {
            return _settings;
        }

        public string GetCircleName()
        {
            return _settings.DisplayName;
        }

        public void Stop()
        {
            _stopped = true;
        }

        /// <summary>This device leaves the circle: its member is removed.</summary>
        public void LeaveCircle()
        {
            CircleMemberStatusChanged?.Invoke(this, new CircleMemberStatusChangedEventArgs { AppID = AppID, MemberJoinStatus = MemberJoinStatus.Removed });
        }

        public static void DeleteLocalCircleDataOnCircleLeave(string appId)
        {
            if (Directory.Exists(CircleFolder(appId)))
            {
                Directory.Delete(CircleFolder(appId), true);
            }
        }

        /// <summary>Gives the message its id and time, keeps it and announces it.</summary>
        public MessageWithUserID AddMessage(MessageWithUserID message)
        {
            message.MessageID = Guid.NewGuid().ToString();
            message.AppID = AppID;
            message.MessageTimeOffset = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            _settings.Messages.Add(message);
            Save();
            OnNewMessage?.Invoke(this, new NewMessageEventArgs { Message = message });
            return message;
        }

        public string GetCircleInternalTempForFileName(string fileName)
        {
            var folder = Path.Combine(CircleFolder(AppID), "temp");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// Moves the file into the circle: a file of the same name in the topic gets a new
        /// revision, any other a new FmapID.
        /// </summary>
        public FileRecord AddFile(string topicId, string fileName, string description, string ownerId, string sourcePath)
        {
            var latest = GetDisplayFileRecordsForChannel(topicId).FirstOrDefault(r => string.Equals(r.FileName, fileName, StringComparison.OrdinalIgnoreCase));
            var record = new FileRecord
            {
                FmapID = latest?.FmapID ?? Guid.NewGuid().ToString(),
                RevisionNumber = (latest?.RevisionNumber ?? 0) + 1,
                TopicID = topicId,
                FileName = fileName,
                Description = description,
                OwnerID = ownerId,
                FileSize = new System.IO.FileInfo(sourcePath).Length
            };
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath(record)));
            File.Move(sourcePath, FilePath(record), true);
            _settings.Files.Add(record);
            Save();
            FileMapUpdated?.Invoke(this, new FileMapUpdatedEventArgs { AppID = AppID, FmapID = record.FmapID });
            return record;
        }

        public bool DeleteFile(string fmapId)
        {
            var revisions = _settings.Files.Where(r => r.FmapID == fmapId).ToList();
            foreach (var record in revisions)
            {
                Paths.SafeDelete(FilePath(record));
                _settings.Files.Remove(record);
            }
            Save();
            FileMapUpdated?.Invoke(this, new FileMapUpdatedEventArgs { AppID = AppID, FmapID = fmapId });
            return revisions.Count > 0;
        }

        /// <summary>The latest revision of each file of the topic.</summary>
        public List<FileRecord> GetDisplayFileRecordsForChannel(string topicId)
        {
            return _settings.Files.Where(r => r.TopicID == topicId).GroupBy(r => r.FmapID)
                .Select(g => g.OrderBy(r => r.RevisionNumber).Last()).ToList();
        }

        public FileRecord GetGlobalFileRecordFromFMAP(string fmapId)
        {
            return _settings.Files.Where(r => r.FmapID == fmapId).OrderBy(r => r.RevisionNumber).LastOrDefault();
        }

        /// <summary>Every file is on this device already.</summary>
        public bool EnsureFileAvailableLocally(dtoResult result, FileRecord record, bool startDownload)
        {
            result.Succeeded("");
            return true;
        }

        /// <summary>A read-only copy of the file's latest revision.</summary>
        public dtoResult PrepareChannelFileForReadOnlyView(string fmapId, bool openSplit, out string fullPath, out bool loadSPFile)
        {
            var result = new dtoResult();
            loadSPFile = false;
            fullPath = Path.Combine(CircleFolder(AppID), "view", fmapId);
            var record = GetGlobalFileRecordFromFMAP(fmapId);
            if (record == null)
            {
                result.Failed("File not found");
                return result;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            File.Copy(FilePath(record), fullPath, true);
            result.Succeeded("");
            return result;
        }
    }
}
