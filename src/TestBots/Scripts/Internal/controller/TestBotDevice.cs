/*
 * The constructor builds the model and a TestBotGameClient for the account and token. Init then
 * creates the underlying game client, stores it in the model, runs the game's setup, creates the
 * updater and makes one player per place. Every frame the client updates first, then the updater,
 * then each player in place order. Subclasses supply the model, response handler, middleware
 * converter and updater, and may hook InitGame and InitPlayer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.TestBots
{
    // One bot device: its own model, game client with its token, updater and players, as a game scene has them.
    public abstract class TestBotDevice : IDisposable
    {
        private readonly FastLogger _logger;
        private readonly Func<int, DynamicModel, TestBotGameClient, FastLogger, TestBotPlayer> _playerFactory;
        private readonly ServerAddressData _connection;
        private readonly bool _isWeb;

        public TestBotGameClient Client { get; }
        public List<TestBotPlayer> Players { get; } = new List<TestBotPlayer>();
        public GameStats.GameStats DeviceStats => Client.Stats;
        public GameUpdater GameUpdater { get; private set; }
        public TcpStats TcpStats => Client.TcpStats;

        protected DynamicModel Model { get; }

        protected TestBotDevice(ByteString token, int index, int accountId, FastLogger logger,
            Func<int, DynamicModel, TestBotGameClient, FastLogger, TestBotPlayer> playerFactory, ServerAddressData connection, bool isWeb)
        {
            _logger = logger;
            _playerFactory = playerFactory;
            _connection = connection;
            _isWeb = isWeb;
            // CreateModel is a virtual call made from the base constructor, so an override runs
            // before the subclass constructor's body and must not rely on anything set there.
            Model = CreateModel();
            Client = new TestBotGameClient(accountId, token, logger, Model);
        }

        public void Init()
        {
            Client.CreateGameClient(_connection, _isWeb, Model, CreateResponseHandler(Model), CreateMiddlewareConverter());
            // It is stored before InitGame and the players run, so they can read it from the
            // model.
            Model.Set("GameClient", Client);
            InitGame();
            GameUpdater = CreateGameUpdater(Model, Client);
            // It is set before the loop, so the count is already in the model when each player's
            // Init runs.
            Model.Set("PlayersCount", TestCfg.Settings.PlayersOnDevice);

            // Places run from 1 to PlayersOnDevice inclusive, so 3 gives places 1, 2 and 3, and 0
            // or less makes no players.
            for (int place = 1; place <= TestCfg.Settings.PlayersOnDevice; place++)
            {
                var player = _playerFactory(place, Model, Client, _logger);
                player.Init();
                // The hook runs after player.Init and before the player is added to Players.
                InitPlayer(place);
                Players.Add(player);
            }
        }

        public long GetBalance()
        {
            // Adds up the real balances of all players; the result is 0 before Init or when there
            // are no players.
            return Players.Sum(p => p.BalanceReal);
        }

        public void UpdateThis(float deltaTime)
        {
            Client.DoUpdate(deltaTime);
            // The updater is null until Init has run.
            GameUpdater?.DoUpdate(deltaTime);

            foreach (var player in Players)
            {
                player.UpdateThis(deltaTime);
            }
        }

        public virtual void Dispose()
        {
            // The updater is disposed before the client it was built on.
            GameUpdater?.Dispose();
            Client.Dispose();
        }

        protected abstract DynamicModel CreateModel();
        protected abstract ResponseHandler CreateResponseHandler(DynamicModel model);
        protected abstract MiddlewareConverter CreateMiddlewareConverter();
        protected abstract GameUpdater CreateGameUpdater(DynamicModel model, IGameClient client);

        // What the game's main sets up before the players come (requesters, event bindings).
        protected virtual void InitGame()
        {
        }

        // The game's own player contexts, beside those the player made.
        protected virtual void InitPlayer(int place)
        {
        }
    }
}
