/*
 * Implements the platform hooks that the shared client library calls through IPlatformSpecific.
 * Most members return fixed answers: empty strings, null, true or false, or the input unchanged.
 * This way shared code always gets a defined value without doing any platform work. The few
 * members with real effects open a file through the shell, make RSA key pairs, return the machine
 * name, and log through a class logger made on first use. Main-thread checks depend on the host
 * setting AnyWindow; while it is null, every check reports false.
 */
using MessagesPCL;
using PAClientShared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace lorveno
{
    public class CoreSpecificHandler : PAClientShared.IPlatformSpecific
    {
        private static IPALog m_log = null;

        /// <summary>
        /// Made on first read and kept in m_log, so no logger is requested until some member
        /// actually logs.
        /// </summary>
        private static IPALog log
        {
            get
            {
                if (m_log == null)
                    m_log = Logging.GetClassLogger("");
                return m_log;
            }
        }
        // Put this in here so we can make sure we are dispatching actions onto the right thread.
        public static ISynchronizeInvoke AnyWindow = null;

        static public int BadgeCount = 0;

        public CoreSpecificHandler()
        {
        }

        /// <summary>
        /// True only when AnyWindow exists and says no invoke is needed, meaning the caller already
        /// runs on that object's thread. While AnyWindow is unset, the answer is false on every
        /// thread.
        /// </summary>
        public bool IsMainThread()
        {
            return (AnyWindow != null && !AnyWindow.InvokeRequired);
        }

        /// <summary>
        /// Always reports zero seconds, so any idle threshold above zero is never reached.
        /// </summary>
        public uint SecondsSinceLastInput()
        {
            return 0;
        }

        public string GetFilePathForThumbnail(byte[] thumbnail, bool relativePath)
        {
            return "";
        }

        public void MsgAffectedByAddUpdate(string msgId)
        {
            try
            {
                // new StackFrame().GetMethod().Name yields this method's own name, so the line is
                // prefixed with MsgAffectedByAddUpdate. Any failure while logging is swallowed, so
                // the caller is never interrupted.
                log.InfoFormat("{0} arg.MessageID is {1}", (new StackFrame()).GetMethod().Name, msgId);
            }
            catch (Exception e) { }
        }

        public string EnhanceMarkup(string markup)
        {
            return markup;
        }

        public MessagesPCL.PlatformCapability GetPlatformCapabilities()
        {
            // Reports only the audio-message capability.
            return PlatformCapability.CP_AudioMsg;
        }

        public void InitPlatformSpecificHandler(Object context)
        {

        }

        //Event invoked when user takes action on toast notification
        private static void ToastActivatedHandler(System.Object sender, EventArgs e)
        {
        }
        private static void ToastDismissedHandler(System.Object sender, EventArgs e)
        {
        }

        public void ShowToastNotification(PaQueryResultEntry entry)
        {

        }

        public bool SupportsExternalViewer()
        {
            return true;
        }
        public bool OpenExternalFileWithViewer(string fullPath, out string errorMsg)
        {

            try
            {
                errorMsg = "";
                log.InfoFormat("{0} starting {1}", (new StackFrame()).GetMethod().Name, fullPath);
                // UseShellExecute = true lets the operating system open fullPath with whatever
                // program is registered for its type, so documents can be opened, not just
                // executables. .NET Core defaults this to false, which would try to run the file
                // directly.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(fullPath) { UseShellExecute = true });
                return true;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file or no registered program, returns false with
                // the exception message in errorMsg. On success, errorMsg is empty.
                errorMsg = e.Message;
                return false;
            }
        }

        public void HideToast(string msgID)
        {

        }

        public string GetThumbnailPlatformPathForImageFile(string imageFileName, bool relativePath)
        {
            return ("");
        }

        public byte[] GetDefaultAvatarBytes()
        {
            return null;
        }

        /// <summary>
        /// As an explicit interface implementation, this member can be reached only through an
        /// IPlatformSpecific reference, not through a CoreSpecificHandler variable.
        /// </summary>
        string PAClientShared.IPlatformSpecific.GetMD5ImagePath(string mpfID, PrivAppHost host)
        {
            return String.Empty;
        }
        byte[] PAClientShared.IPlatformSpecific.ResizeImageIfTooBigConvertToJpg(byte[] imgBytes, int widthThreshold, int heightThreshold)
        {
            // Returns the same array that was passed in, so no resizing or conversion happens
            // whatever the thresholds are.
            return (imgBytes);
        }

        public void EnsureImageThumbnailExists(String imageFileNameOnly)
        {

        }

        bool PAClientShared.IPlatformSpecific.CopyToClipboard(string text)
        {
            return false;
        }

        string PAClientShared.IPlatformSpecific.GetAvatarPathForMasterProfile(MasterProfileSettings mpf)
        {
            return "";
        }

        public string GetDeviceIdentifierOfSomeSort()
        {
            // Uses the machine name, so two installs on one machine share an identifier, and
            // renaming the machine changes it.
            return System.Environment.MachineName;
        }
        public void SetCurrentState(ApplicationState s)
        {
        }
        public ApplicationState CurrentState()
        {
            // Always reports Dead. SetCurrentState stores nothing, so this answer never reflects
            // calls to it.
            return (ApplicationState.Dead);
        }

        public List<string> FilesToDelete()
        {
            return new List<string>();
        }

        public DevicePlatform GetPlatform()
        {
            // Reports WinUWP whichever operating system the process runs on.
            return DevicePlatform.WinUWP;
        }

        public bool HasExternalFileAccess()
        {
            return true;
        }

        public void AskForExternalFileAccess()
        {
            return;
        }

        /// <summary>
        /// Makes a fresh 2048-bit key pair on every call and returns both halves as XML. It always
        /// returns true; a failure inside the provider throws instead.
        /// </summary>
        public bool GenerateRSAKeys(out string privateKey, out string publicKey)
        {
            using System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider(2048);
            // Passing false exports only the modulus and exponent, so this string can be handed
            // out.
            publicKey = rsa.ToXmlString(false);
            // Passing true also exports the private parameters, so this string must stay with its
            // owner.
            privateKey = rsa.ToXmlString(true);
            return true;
        }

        public byte[] GetSharedBytesAssetByName(string assetName)
        {
            return null;
        }

        public bool HasRecordAudioAccess()
        {
            return true;
        }

        public void AskForRecordAudioAccess()
        {
        }
        public void Shutdown()
        {
        }

        /// <summary>
        /// Records nothing and reports success at once, so doneEncoding is never signalled here.
        /// </summary>
        public bool PaPttStartRecording(string targetFile, System.Threading.ManualResetEvent doneEncoding)
        {
            return true;
        }

        public void PaPttStopRecording()
        {

        }

        public TimeSpan PaPttGetLastRecordingLength()
        {
            // One tick, the smallest non-zero duration, so callers never see a length of zero.
            return new TimeSpan(1);
        }
        public bool PaPttPlayRecording(String mp4File)
        {
            return true;
        }

        public bool FileSupportsTextExtraction(string filename)
        {
            return false;
        }

        public string ExtractPlainText(string fileName)
        {
            return "";
        }
    }
}
