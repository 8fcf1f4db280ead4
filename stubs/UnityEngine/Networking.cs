// A stand-in for the Unity engine, not Unity: web requests, made for real through HttpClient.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest request;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public string text
        {
            get { return request.downloadHandler.text; }
        }

        public override bool keepWaiting
        {
            get { return !request.isDone; }
        }

        public void Dispose()
        {
            request.Dispose();
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// A GET through HttpClient, which takes its proxy from HTTP_PROXY; a plain path or a file://
    /// address is read from disk. On failure the text is "" and the failure is printed. The proxy is
    /// the one set when the request is sent.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        readonly string url;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        UnityWebRequest(string url)
        {
            this.url = url;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        public bool isDone
        {
            get { return downloadHandler.task != null && downloadHandler.task.IsCompleted; }
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            downloadHandler.task = Fetch(url, HttpClient.DefaultProxy);
            return new UnityWebRequestAsyncOperation(() => isDone);
        }

        /// <summary>Lets go of the downloaded text.</summary>
        public void Dispose()
        {
            downloadHandler.task = null;
        }

        static async Task<string> Fetch(string url, IWebProxy proxy)
        {
            try
            {
                if (!url.Contains("://") || url.StartsWith("file://"))
                {
                    return File.ReadAllText(url.Contains("://") ? new Uri(url).LocalPath : url);
                }
                using (HttpClient client = new HttpClient(new HttpClientHandler { Proxy = proxy }))
                {
                    return await client.GetStringAsync(url);
                }
            }
            catch (Exception e)
            {
                Debug.Log("GET " + url + " failed: " + e.Message);
                return "";
            }
        }
    }

    public class DownloadHandler
    {
        internal Task<string> task;

        public string text
        {
            get { return task != null && task.IsCompleted ? task.Result : ""; }
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(Func<bool> done) : base(done)
        {
        }
    }
}
