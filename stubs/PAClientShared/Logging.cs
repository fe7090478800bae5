// Stand-in for PAClientShared, the client core: logging and small helpers, only the members this
// service calls.
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace PAClientShared
{
    public interface IPALog
    {
        void InfoFormat(string fmt, params object[] args);
        void Info(string fmt);
        void DebugFormat(string fmt, params object[] args);
        void Debug(string fmt);
        void WarnFormat(string fmt, params object[] args);
        void Warn(string fmt);
        void ErrorFormat(string fmt, params object[] args);
        void Error(string fmt);
        void LogAtLevel(Type declaringType, string msg, int logLevel);
        string GetMostRecentEntriesForLogLevel(int noOfKb, int logLevel = 40000);
        void SetLevel(int logLevel);
        IPALog GetLogger(string loggerName);
        IPALog GetSubLogger(string logID);
    }

    public static class Logging
    {
        /// <summary>The program's logger; set once at start.</summary>
        public static IPALog Logger { get; set; }

        public static IPALog GetClassLogger(string loggerName = "")
        {
            return Logger.GetLogger(loggerName);
        }
    }

    /// <summary>Logs entering a method at once and leaving it when disposed.</summary>
    public sealed class MethodLoggerX : IDisposable
    {
        private readonly int _logLevel;
        private readonly string _methodName;

        private MethodLoggerX(int logLevel, string methodName)
        {
            _logLevel = logLevel;
            _methodName = methodName;
            Logging.Logger.LogAtLevel(typeof(MethodLoggerX), "Enter " + methodName, logLevel);
        }

        public static MethodLoggerX Log(string methodName)
        {
            return new MethodLoggerX(30000, methodName);
        }

        public static MethodLoggerX Log(int logLevel, string methodName)
        {
            return new MethodLoggerX(logLevel, methodName);
        }

        public void Dispose()
        {
            Logging.Logger.LogAtLevel(typeof(MethodLoggerX), "Leave " + _methodName, _logLevel);
        }
    }

    public static class EH
    {
        public static string MethodName([CallerMemberName] string methodName = "")
        {
            return methodName;
        }

        public static void StdLogException(IPALog log, Exception ex, string details = "")
        {
            log.Error(ex + " " + details);
        }
    }

    public static class ReflectionHelper
    {
        /// <summary>"name=value" of the member the expression reads.</summary>
        public static string PrintNameVal<T>(Expression<Func<T>> expression, bool withType)
        {
            var name = expression.Body is MemberExpression member ? member.Member.Name : expression.Body.ToString();
            var type = withType ? "(" + typeof(T).Name + ")" : "";
            return name + type + "=" + expression.Compile()();
        }
    }

    public static class StringExtensions
    {
        public static bool IsNullEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    public static class Paths
    {
        public static void SafeDelete(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                Logging.Logger.Warn("SafeDelete " + path + ": " + ex.Message);
            }
        }
    }

    public static class PaConstants
    {
        public static class Client
        {
            public const string UNNAMED = "Unnamed";
        }
    }
}
