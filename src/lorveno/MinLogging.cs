/*
 * A minimal IPALog that writes log lines to a text file and also sends them by UDP. Every public
 * logging call maps to a fixed numeric level and goes through LogIt. LogIt drops anything below
 * the shared threshold, stamps the line, appends it to the file and sends it as a datagram. The
 * threshold, file path and UDP host are static, so every instance shares them, including instances
 * made by GetLogger and GetSubLogger. Each instance has its own UdpClient.
 */
using PAClientShared;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace lorveno
{
    public class MinLogging : IPALog
    {

        public String LoggerName = String.Empty;
        UdpClient _client = new UdpClient();
        private static string LogFile="CSLog.txt";

        /// <summary>
        /// Lines below this level are dropped. With the default of 40000, Info (40000), Warn
        /// (60000) and Error (70000) pass, but Debug (30000) does not. SetLevel changes it for all
        /// instances.
        /// </summary>
        public static int m_paUserDesiredLogLevel = 40000;
        /// <summary>Where each log line is sent by UDP; the LogHost setting changes it.</summary>
        public static string LogHost = "255.255.255.255";

        /// <summary>
        /// Runs once, before first use, to fix the file path. When the working directory is the
        /// root or the app's Library folder, the file goes under the current user's Library/Logs
        /// subfolder; otherwise it goes in the working directory. The folder is created if missing,
        /// and any failure is only written to Trace.
        /// </summary>
        static MinLogging()
        {
            try
            {
                if (Environment.CurrentDirectory == "/" || Environment.CurrentDirectory == "/Library/RentaZo")
                {
                    LogFile = Path.Combine($"/Users/{Environment.UserName}/Library/Logs/RentaZo", LogFile);
                }
                else
                {
                    LogFile = Path.Combine(Environment.CurrentDirectory, LogFile);
                }

                var dir = Path.GetDirectoryName(LogFile);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        private void LogIt(int thisLogLevel, string str)
        {
            try
            {
                if (thisLogLevel >= m_paUserDesiredLogLevel)
                {
                    // For example, level 40000 on thread 5 gives 40000|local time|5|message, with
                    // fields split by vertical bars.
                    str = $"{thisLogLevel}|{DateTime.Now}|{Thread.CurrentThread.ManagedThreadId}|{str}";

                    // Appends and sends run one at a time across all threads, so lines from
                    // different threads do not interleave.
                    lock (LogFile)
                    {
                        File.AppendAllText(LogFile, str + Environment.NewLine);

                        // Lines under 512 characters are sent whole in one datagram. Longer ones
                        // are replaced by a notice giving their length, while the file still gets
                        // the full line. ASCII encoding turns each non-ASCII character into a
                        // question mark in the datagram.
                        if (str.Length < 512)
                        {
                            byte[] buf = Encoding.ASCII.GetBytes(str);
                            _client.Send(buf, buf.Length, LogHost, 6868);
                        }
                        else
                        {
                            byte[] buf = Encoding.ASCII.GetBytes($"String to long. Length: {str.Length}");
                            _client.Send(buf, buf.Length, LogHost, 6868);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // File and network failures go only to Trace, so a failed write never reaches the
                // caller.
                Trace.WriteLine(ex);
            }
        }

        public void InfoFormat(string fmt, params object[] args)
        {
            LogIt(40000, String.Format(fmt, args));
        }
        public void Info(string fmt)
        {
            LogIt(40000, fmt);
        }

        public void DebugFormat(string fmt, params object[] args)
        {
            LogIt(30000, String.Format(fmt, args));
        }
        public void Debug(string fmt)
        {
            LogIt(30000, fmt);
        }


        public void WarnFormat(string fmt, params object[] args)
        {
            LogIt(60000, String.Format(fmt, args));
        }
        public void Warn(string fmt)
        {
            LogIt(60000, fmt);
        }

        public void ErrorFormat(string fmt, params object[] args)
        {
            LogIt(70000, String.Format(fmt, args));
        }
        public void Error(string fmt)
        {
            LogIt(70000, fmt);
        }

        public void LogAtLevel(Type declaringType, string msg, int logLevel)
        {
            LogIt(logLevel, msg);
        }
        /// <summary>
        /// Always returns an empty string, whatever size or level is asked for.
        /// </summary>
        public string GetMostRecentEntriesForLogLevel(int noOfKb, int logLevel = 40000)
        {
            return "";
        }
        public void SetLevel(int logLevel)
        {
            m_paUserDesiredLogLevel = logLevel;
        }

        public IPALog GetLogger(string loggerName)
        {
            // The name is stored but never written into log lines.
            MinLogging lgr = new MinLogging();
            lgr.LoggerName = loggerName;
            return (lgr);
        }
        public IPALog GetSubLogger(string logID)
        {
            return (new MinLogging());
        }
    }
}
