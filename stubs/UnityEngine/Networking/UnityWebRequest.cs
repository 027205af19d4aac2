// Stand-in for the Unity engine: UnityWebRequest and WWW for local files (read at once); nothing connects to any address.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] m_Data;

        internal DownloadHandler() { }

        public byte[] data => m_Data;

        public string text => m_Data == null ? "" : System.Text.Encoding.UTF8.GetString(m_Data);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() { }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly string m_Url;

        UnityWebRequest(string url)
        {
            m_Url = url;
            downloadHandler = new DownloadHandler();
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public DownloadHandler downloadHandler { get; set; }

        public string error { get; private set; }

        public void Dispose() { }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            // The file is read and the operation completed before SendWebRequest returns, so the
            // result is ready at once. In Unity the request runs in the background and isDone
            // turns true later.
            downloadHandler.m_Data = LocalFile.Read(m_Url, out var err);
            error = err;
            op.Complete();
            return op;
        }
    }

    // A path or file:// address read from disk; any other address is refused, as there is no network here.
    internal static class LocalFile
    {
        internal static byte[] Read(string url, out string error)
        {
            error = null;
            string path = url ?? "";
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = Uri.UnescapeDataString(path.Substring(7));
            else if (path.Contains("://"))
            {
                error = "Cannot connect to destination host";
                return null;
            }
            try { return File.ReadAllBytes(path); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                error = "Cannot open file: " + e.Message;
                return null;
            }
        }
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly byte[] m_Bytes;

        public WWW(string url)
        {
            m_Bytes = Networking.LocalFile.Read(url, out _);
        }

        public override bool keepWaiting => false;

        public string text => m_Bytes == null ? "" : System.Text.Encoding.UTF8.GetString(m_Bytes);
    }
}
