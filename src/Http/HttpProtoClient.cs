/*
 * Sends protobuf messages as binary HTTP POST bodies and decodes the byte replies, exposing each
 * call as a UniRx observable. Request runs the request Prepare hook and packs the message, then
 * posts it through RestApiService. It unpacks the reply and passes it through the response Prepare
 * hook before emitting it. Every request can be cut short by a cancel observable. The default one
 * is a subject fired on Unity's active-scene change, but that event is hooked only when the
 * constructor flag is set. Dispose unhooks the scene event and completes the subject.
 */
using System;
using Google.Protobuf;
using log4net;
using org.ElvoMex.Internal.Tools;
using UniRx;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

namespace org.ElvoMex.Internal.Http
{
    public partial class HttpProtoClient<RQ, RS> : IDisposable where RQ : IMessage<RQ> where RS : IMessage<RS>, new()
    {
        private RestApiService _restService;
        private readonly Subject<Unit> _cancelOnSceneChanged = new Subject<Unit>();

        private IPacketPacker<RQ> _packetPacker;
        private IPacketUnPacker<RS> _packetUnPacker;
        private HttpConfig _config;
        private ILog _logger;
        protected ILog Logger => _logger;
        private UnityEngine.Events.UnityAction<Scene, Scene> _onActiveSceneChanged;

        public HttpProtoClient(HttpConfig config, ILog logger, IPacketPacker<RQ> packer, IPacketUnPacker<RS> unPacker, bool cancelAllOnSceneChange = false)
        {
            _config = config;
            _logger = logger;
            _packetPacker = packer;
            _packetUnPacker = unPacker;
            // RestApiService keeps this same dictionary instance and applies it to every request,
            // so later edits to config.Headers affect later requests.
            config.Headers ??= new();
            _restService = new RestApiService(config.Url, config.Headers, LogManager.GetLogger("HTTP"), isBinary: true);

            if (cancelAllOnSceneChange)
            {
                EnsureSceneCancelSubscription();
            }
        }

        /// <summary>
        /// Hooks for subclasses to adjust the message just before packing and just after unpacking;
        /// the default returns it unchanged.
        /// </summary>
        protected virtual RQ Prepare(RQ request)
        {
            return request;
        }

        protected virtual RS Prepare(RS response)
        {
            return response;
        }

        private void EnsureSceneCancelSubscription()
        {
            // Keeps the scene handler from being attached twice; the stored delegate is what
            // Dispose needs to detach it.
            if (_onActiveSceneChanged != null)
            {
                return;
            }

            _onActiveSceneChanged = (_, _) =>
            {
                // Without cancelAllOnSceneChange this subject never emits, so the one-argument
                // Request is then not cancelled by scene changes.
                if (_cancelOnSceneChanged.HasObservers)
                {
                    _cancelOnSceneChanged.OnNext(Unit.Default);
                }
            };
            SceneManager.activeSceneChanged += _onActiveSceneChanged;
        }

        public void Dispose()
        {
            if (_onActiveSceneChanged != null)
            {
                SceneManager.activeSceneChanged -= _onActiveSceneChanged;
                _onActiveSceneChanged = null;
            }

            _cancelOnSceneChanged.OnCompleted();
            _cancelOnSceneChanged.Dispose();
        }

        public IObservable<RS> Request(RQ request, string path)
        {
            return Request(request, _cancelOnSceneChanged, path);
        }

        public IObservable<RS> Request(RQ request, IObservable<Unit> cancel, string path)
        {
            // Nothing is sent until subscription, and each subscription sends its own POST.
            return Observable.Create<RS>(observer =>
            {
                var prepared = Prepare(request);
                if (_config.Debug)
                {
                    _logger.Debug($"REQUEST {path} {prepared}");
                }

                var post = _restService.PostAndGetBytes(path, _packetPacker.Pack(prepared))
                    .Select(data =>
                    {
                        var response = Prepare(_packetUnPacker.Unpack(new ArraySegment<byte>(data)));
                        if (_config.Debug)
                        {
                            _logger.Debug($"RESPONSE {path} {response}");
                        }

                        return response;
                    })
                    .Subscribe(observer);

                // On a cancel signal the POST subscription is released first, then the observer
                // fails with a "Canceled" HttpProtoException.
                var canceled = cancel.Subscribe(_ =>
                {
                    post.Dispose();
                    observer.OnError(new HttpProtoException("Canceled"));
                });

                // Disposing the returned subscription releases both the POST and the cancel
                // listener.
                return new CompositeDisposable { post, canceled };
            });
        }
    }

    /// <summary>
    /// Carries the status, error text and body of a failed web request. The message-only
    /// constructor also serves for cancellation, where it reports status 0 and ConnectionError.
    /// </summary>
    public class HttpProtoException : Exception
    {
        public int StatusCode { get; }          // e.g. 0 (network), 404, 500…
        public string Error { get; }          // unity web request error string
        public string ResponseText { get; }   // body (if any)
        public UnityWebRequest.Result Result { get; }

        public HttpProtoException(UnityWebRequest request)
            : base($"HTTP {(int) request.responseCode} {request.error}")
        {
            // responseCode is a long in UnityWebRequest and is narrowed to int here.
            StatusCode = (int) request.responseCode;
            Error = request.error;
            ResponseText = request.downloadHandler?.text;
            Result = request.result;
        }

// Optional: network/connection errors or DNS
        public HttpProtoException(string message)
            : base(message)
        {
            StatusCode = 0;
            Error = message;
            ResponseText = null;
            Result = UnityWebRequest.Result.ConnectionError;
        }
    }
}
