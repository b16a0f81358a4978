// Stand-in for Unity's UnityEngine.Networking web requests: there is no outside network, so every request ends with a network error.
using System;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        public string contentType;
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public byte[] data;
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    /// <summary>
    /// Derives from YieldInstruction, not from AsyncOperation as in Unity, so it has no isDone,
    /// progress or completed event; read the request's own isDone and error instead.
    /// </summary>
    public class UnityWebRequestAsyncOperation : YieldInstruction { }

    public class UnityWebRequest : IDisposable
    {
        public string url;
        public string method;
        public UploadHandler uploadHandler;
        public DownloadHandler downloadHandler;
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public string error { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        /// <summary>Ends at once with a network error.</summary>
        public UnityWebRequestAsyncOperation Send()
        {
            isDone = true;
            isNetworkError = true;
            error = "Cannot connect to destination host";
            return new UnityWebRequestAsyncOperation();
        }

        public void Dispose() { }
    }
}
