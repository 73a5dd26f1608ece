/*
 * Wraps UnityWebRequest GET and POST in coroutines exposed as UniRx observables, prepending the
 * base URL and applying the stored headers to every request. The public methods differ only in how
 * the result is mapped: text, the request itself, raw bytes, or a JsonUtility object. Each
 * coroutine polls until the request is done or cancelled. It then emits one value and completes,
 * or errors with HttpProtoException, and waits a second before disposing the request. The binary
 * flag only decides whether response bodies are also logged as text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using log4net;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace org.ElvoMex.Internal.Http
{
    public class RestApiService
    {
        private string _baseUrl;
        private Dictionary<string, string> _headers;
        private ILog _logger;
        private bool _isBinary;

        public RestApiService(string baseUrl, Dictionary<string, string> headers, ILog logger = null, bool isBinary = false)
        {
            _baseUrl = baseUrl;
            _headers = headers;
            _logger = logger ?? LogManager.GetLogger("HTTP");
            _isBinary = isBinary;
        }
        
        public IObservable<string> Get(string point)
        {
            // FromCoroutine starts a fresh coroutine per subscription and signals the token when
            // the subscriber disposes.
            return Observable.FromCoroutine<string>((observer, cancel) =>
            {
                return Get(point, observer, cancel);
            });
        }

        public IObservable<UnityWebRequest> PostRaw(string point, string json)
        {
            return Observable.FromCoroutine<UnityWebRequest>((observer, cancel) =>
            {
                return Post(point, Encoding.UTF8.GetBytes(json), observer, cancel);
            });
        }


        public IObservable<string> Post(string point, string json)
        {
            // Select runs synchronously inside OnNext, so the text is read before the coroutine
            // disposes the request a second later.
            return PostRaw(point, json).Select(res => res.downloadHandler.text);
        }

        public IObservable<byte[]> PostAndGetBytes(string point, ArraySegment<byte> body)
        {
            return Observable.FromCoroutine<UnityWebRequest>((observer, cancel) =>
            {
                return Post(point, body, observer, cancel);
            }).Select(res =>  res.downloadHandler.data);
        }

        /// <summary>
        /// Parsing runs inside Select, so a JsonUtility exception ends the stream with an error
        /// instead of escaping to the caller.
        /// </summary>
        public IObservable<T> Get<T>(string point)
        {
            return Get(point).Select(t =>
            {
                return JsonUtility.FromJson<T>(t);
            });
        }
        
        public IObservable<T> Post<T>(string point, string json)
        {
            return Post(point, json).Select(t =>
            {
                return JsonUtility.FromJson<T>(t);
            });
        }

        private IEnumerator Get(string point, IObserver<string> observer, CancellationToken token)
        {
            var url = _baseUrl + point;
            _logger.Debug($"GET {url}");
            var request = UnityWebRequest.Get(url);
            // Timeout is in seconds; a timed-out request ends with a non-Success result and so
            // reaches OnError as HttpProtoException(request).
            request.timeout = 5;
            foreach (var header in _headers)
            {
                request.SetRequestHeader(header.Key, header.Value);
            }

            var operation = request.SendWebRequest();
            // Checked once per frame, so cancellation is noticed at most one frame late.
            while (!operation.isDone && token.IsCancellationRequested == false)
            {
                yield return null;
            }

            if (token.IsCancellationRequested)
            {
                request.Abort();
                observer.OnError(new HttpProtoException("Canceled"));
                yield break;
            }

            if (request.result == UnityWebRequest.Result.Success)
            {
                _logger.Debug(_isBinary ? $"GET RESPONSE {request.downloadHandler.data.Length}" : $"GET RESPONSE {request.downloadHandler.data.Length} {request.downloadHandler.text}");
                observer.OnNext(request.downloadHandler.text);
                observer.OnCompleted();
            }
            else
            {
                observer.OnError(new HttpProtoException(request));
            }

            yield return new WaitForSeconds(1);
            request.Dispose();
        }

        private IEnumerator Post(string point, ArraySegment<byte> bodyRaw,
            IObserver<UnityWebRequest> observer, CancellationToken token)
        {
            string url = _baseUrl + point;
            _logger.Debug($"POST {url}, {bodyRaw.Count}");

            // UploadHandlerRaw takes a whole array, so a partial segment is copied first. For
            // example, offset 4 and count 10 in a 20-byte array give a new 10-byte body; a segment
            // covering the whole array is used as is.
            byte[] body = bodyRaw.Array;
            if (bodyRaw.Offset != 0 || bodyRaw.Count != body.Length)
            {
                body = new byte[bodyRaw.Count];
                Buffer.BlockCopy(bodyRaw.Array, bodyRaw.Offset, body, 0, bodyRaw.Count);
            }
            
            UnityWebRequest request = new UnityWebRequest(url, "POST");
            request.uploadHandler = new UploadHandlerRaw(body);
            // A buffer download handler is needed so that downloadHandler.data and text can be
            // read by PostAndGetBytes and Post.
            request.downloadHandler = new DownloadHandlerBuffer();
            request.timeout = 5;

            foreach (var header in _headers)
            {
                request.SetRequestHeader(header.Key, header.Value);
            }

            var operation = request.SendWebRequest();

            while (!operation.isDone && token.IsCancellationRequested == false)
                yield return null;

            if (token.IsCancellationRequested)
            {
                request.Abort();
                observer.OnError(new HttpProtoException("Canceled"));
                yield break;
            }

            if (request.result == UnityWebRequest.Result.Success)
            {
                _logger.Debug(_isBinary ? $"POST RESPONSE {request.downloadHandler.data.Length}" : $"POST RESPONSE {request.downloadHandler.data.Length} {request.downloadHandler.text}");
                // Emits the request itself so callers can pick text or bytes.
                observer.OnNext(request);
                observer.OnCompleted();
            }
            else
            {
                observer.OnError(new HttpProtoException(request));
            }
            //wait 1 second to move react events before dispose
            yield return new WaitForSeconds(1);
            request.Dispose();
        }
    }
}
