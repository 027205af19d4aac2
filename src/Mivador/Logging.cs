/*
 * Wraps Unity's Debug logging with a local timestamp prefix and a trailing newline. Every message
 * is dropped unless the player is a development build or is running in the editor. Each overload
 * takes either a plain message or a composite format string with arguments, optionally with a
 * context object, and hands it to the matching Debug call with the same severity.
 */
using System;
using UnityEngine;

namespace Mivador
{
    public static class Logging
    {
        private static bool enable;

        static Logging()
        {
            // Set once when the class is first used; nothing else assigns it, so logging cannot be
            // switched at runtime.
            enable = UnityEngine.Debug.isDebugBuild || Application.isEditor;
        }

        /// <summary>
        /// Local time to the millisecond followed by " : ". It is evaluated again on each log call.
        /// </summary>
        static string CurTime { get { return DateTime.Now.ToString("yy-MM-dd HH:mm:ss:fff") + " : "; } }

        public static void Log(string msg)
        {
            if (enable)
                Debug.Log(CurTime + msg + "\n");
        }

        public static void Log(UnityEngine.Object context, string msg)
        {
            if (enable)
                Debug.Log(CurTime + msg + "\n", context);
        }

        /// <summary>
        /// The prefix is joined into the format string itself, so any braces in it would be read as
        /// placeholders. The timestamp pattern produces none.
        /// </summary>
        public static void Log(string format, params object[] args)
        {
            if (enable)
                Debug.LogFormat(CurTime + format + "\n", args);
        }

        public static void Log(UnityEngine.Object context, string format, params object[] args)
        {
            if (enable)
                Debug.LogFormat(context, CurTime + format + "\n", args);
        }

        public static void LogWarning(string msg)
        {
            if (enable)
                Debug.LogWarning(CurTime + msg + "\n");
        }

        public static void LogWarning(UnityEngine.Object context, string msg)
        {
            if (enable)
                Debug.LogWarning(CurTime + msg + "\n", context);
        }

        public static void LogWarning(string format, params object[] args)
        {
            if (enable)
                Debug.LogWarningFormat(CurTime + format + "\n", args);
        }

        public static void LogWarning(UnityEngine.Object context, string format, params object[] args)
        {
            if (enable)
                Debug.LogWarningFormat(context, CurTime + format + "\n", args);
        }

        public static void LogError(string msg)
        {
            if (enable)
                Debug.LogError(CurTime + msg + "\n");
        }

        public static void LogError(UnityEngine.Object context, string msg)
        {
            if (enable)
                Debug.LogError(CurTime + msg + "\n", context);
        }

        public static void LogError(string format, params object[] args)
        {
            if (enable)
                Debug.LogErrorFormat(CurTime + format + "\n", args);
        }

        public static void LogError(UnityEngine.Object context, string format, params object[] args)
        {
            if (enable)
                Debug.LogErrorFormat(context, CurTime + format + "\n", args);
        }
    }
}
