/*
 * Base for TCP transports. It stores the config and the three callbacks given to Init. Subclasses
 * report events through OnConnected, OnReceive and OnDisconnected, which count connects and
 * disconnects and forward each event to the stored callbacks.
 */
using System;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;

namespace org.ElvoMex.Internal.Transports
{
    public abstract class ATcpTransport
    {
        private Action _onConnect;
        private Action _onDisconnect;
        private Action<ArraySegment<byte>> _onReceive;

        /// <summary>
        /// Cumulative counts that only grow; ClientRequester reads their change on each Update.
        /// </summary>
        public int TransportConnected { get; private set; } = 0;
        public int TransportDisconnect { get; private set; } = 0;

        protected readonly log4net.ILog Log = log4net.LogManager.GetLogger("TRANSPORT");

        protected TcpConfig Config { get; private set; }

        public virtual void Init(TcpConfig config, Action connect, Action disconnect, Action<ArraySegment<byte>> receive)
        {
            Config = config;

            _onConnect = connect;
            _onDisconnect = disconnect;
            _onReceive = receive;
        }

        /// <summary>
        /// Null until Init has set Config.
        /// </summary>
        public virtual string Ip => Config?.Host;

        public abstract void Update(float time);

        public abstract void Connect();

        public abstract void Disconnect();

        public abstract void Reconnect();

        public abstract void Send(ArraySegment<byte> data);

        public abstract bool IsConnected();

        public abstract bool IsDisconnected();

        /// <summary>
        /// After Dispose the callbacks are null, so later events are still counted but no longer
        /// forwarded.
        /// </summary>
        public virtual void Dispose()
        {
            _onConnect = null;
            _onDisconnect = null;
            _onReceive = null;
        }

        public virtual string GetConnectionString()
        {
            return string.Format("Host:{0} Port:{1}", Config.Host, Config.Port);
        }

        protected virtual void OnConnected()
        {
            Log.Error("<color=green>Connected to server " + GetConnectionString() + "</color>");

            TransportConnected++;
            _onConnect?.Invoke();
        }

        protected virtual void OnReceive(ArraySegment<byte> data)
        {
            _onReceive?.Invoke(data);
        }

        protected virtual void OnDisconnected()
        {
            Log.Error("<color=red>Disconnected from server " + GetConnectionString() + "</color>");

            TransportDisconnect++;
            _onDisconnect?.Invoke();
        }
    }
}
