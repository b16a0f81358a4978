// Stand-in for Unity's UnityEngine.Debug: writes log lines to standard output through Host.Log.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Host.Log(Text(message));
        public static void LogFormat(string format, params object[] args) => Host.Log(string.Format(format, args));
        /// <summary>
        /// Puts the level in a text prefix on the one output stream; Unity keeps the message text
        /// as given and records warning or error as the log type.
        /// </summary>
        public static void LogWarning(object message) => Host.Log("[Warning] " + Text(message));
        public static void LogError(object message) => Host.Log("[Error] " + Text(message));

        public static void LogException(Exception exception)
        {
            while (exception is TargetInvocationException && exception.InnerException != null) exception = exception.InnerException;
            // Writes a single stack frame, the one GameFrame picks; Unity logs the exception with
            // its whole stack trace.
            Host.Log("[Exception] " + exception.GetType().Name + ": " + exception.Message + GameFrame(exception));
        }

        static string Text(object message) => message == null ? "Null" : message.ToString();

        // The innermost frame of the game's own code (not the engine stand-in, not .NET or a library).
        static string GameFrame(Exception exception)
        {
            StackFrame[] frames = new StackTrace(exception, true).GetFrames();
            StackFrame pick = null;
            foreach (StackFrame f in frames)
            {
                Type t = f.GetMethod()?.DeclaringType;
                if (t == null) continue;
                string asm = t.Assembly.GetName().Name;
                if (t.Assembly == typeof(Debug).Assembly || asm.StartsWith("System") || asm.StartsWith("Microsoft") || asm.StartsWith("Newtonsoft")) continue;
                pick = f;
                break;
            }
            if (pick == null && frames.Length > 0) pick = frames[0];
            if (pick == null) return "";
            MethodBase m = pick.GetMethod();
            string at = "\n  at " + m?.DeclaringType?.FullName + "." + m?.Name + "()";
            if (pick.GetFileName() != null) at += " (at " + Path.GetFileName(pick.GetFileName()) + ":" + pick.GetFileLineNumber() + ")";
            return at;
        }
    }
}
