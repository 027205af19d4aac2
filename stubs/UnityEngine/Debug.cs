// Stand-in for the Unity engine: Debug, logging to the console (drawing calls do nothing).
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Fixed at false in this stub, while Unity answers true in the Editor and in development
        /// builds.
        /// </summary>
        public static bool isDebugBuild => false;

        static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : message.ToString();
            Console.Out.WriteLine(prefix + text);
        }

        public static void Log(object message) => Write("", message);
        /// <summary>
        /// The context object is ignored here, while Unity uses it to link the Console entry to
        /// that object.
        /// </summary>
        public static void Log(object message, Object context) => Write("", message);
        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
        public static void LogFormat(Object context, string format, params object[] args) => Write("", string.Format(format, args));
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogWarning(object message, Object context) => Write("Warning: ", message);
        public static void LogWarningFormat(string format, params object[] args) => Write("Warning: ", string.Format(format, args));
        public static void LogWarningFormat(Object context, string format, params object[] args) => Write("Warning: ", string.Format(format, args));
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogError(object message, Object context) => Write("Error: ", message);
        public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));
        public static void LogErrorFormat(Object context, string format, params object[] args) => Write("Error: ", string.Format(format, args));
        public static void LogException(Exception exception) => Write("Exception: ", exception);

        public static void Assert(bool condition)
        {
            if (!condition) Write("Error: ", "Assertion failed");
        }

        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }
}
