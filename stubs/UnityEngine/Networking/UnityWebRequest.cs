// Stand-in for Unity's UnityWebRequest: real HTTP through one shared HttpClient, and a file:// URL
// (StreamingAssets) read from disk as the player does. SendWebRequest starts the request on a
// task; result, responseCode, error and the download handler's data are set when it ends, and then
// the returned operation's isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient _client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        private readonly string _url;
        private readonly string _method;
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private volatile bool _aborted;

        public UnityWebRequest(string url, string method)
        {
            _url = url;
            _method = method;
        }

        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        /// <summary>Seconds before the request is cut off; 0 means no limit.</summary>
        public int timeout { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public Result result { get; private set; }

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        public void SetRequestHeader(string name, string value)
        {
            _headers[name] = value;
        }

        /// <summary>
        /// Sending the same request twice starts a second run here. Unity throws an
        /// InvalidOperationException when a request is sent again.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation();
            if (timeout > 0)
                _cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            // The request runs on a thread-pool task, so result, responseCode, error and isDone
            // may change partway through a frame. Unity updates them on the main thread.
            Task.Run(() => Uri.TryCreate(_url, UriKind.Absolute, out var uri) && uri.IsFile ? ReadFile(uri, operation) : Run(operation));
            return operation;
        }

        public void Abort()
        {
            _aborted = true;
            _cancel.Cancel();
        }

        public void Dispose()
        {
            Abort();
        }

        private async Task ReadFile(Uri uri, UnityWebRequestAsyncOperation operation)
        {
            try
            {
                var data = await File.ReadAllBytesAsync(uri.LocalPath, _cancel.Token);
                if (downloadHandler != null)
                    downloadHandler.Data = data;
                result = Result.Success;
            }
            catch (Exception e)
            {
                error = e.Message;
                result = Result.ConnectionError;
            }
            operation.isDone = true;
        }

        private async Task Run(UnityWebRequestAsyncOperation operation)
        {
            try
            {
                using (var request = new HttpRequestMessage(new HttpMethod(_method), _url))
                {
                    if (uploadHandler != null)
                    {
                        request.Content = new ByteArrayContent(uploadHandler.Data ?? Array.Empty<byte>());
                        var contentType = _headers.TryGetValue("Content-Type", out var value) ? value : "application/octet-stream";
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                    }
                    foreach (var header in _headers)
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    using (var response = await _client.SendAsync(request, _cancel.Token))
                    {
                        var body = await response.Content.ReadAsByteArrayAsync(_cancel.Token);
                        if (downloadHandler != null)
                            downloadHandler.Data = body;
                        responseCode = (long)response.StatusCode;
                        if (responseCode >= 400)
                        {
                            error = $"HTTP/{response.Version} {responseCode} {response.ReasonPhrase}";
                            result = Result.ProtocolError;
                        }
                        else
                        {
                            result = Result.Success;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                error = _aborted ? "Request aborted" : _cancel.IsCancellationRequested ? "Request timeout" : e.Message;
                result = Result.ConnectionError;
            }
            operation.isDone = true;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation()
        {
        }
    }
}
