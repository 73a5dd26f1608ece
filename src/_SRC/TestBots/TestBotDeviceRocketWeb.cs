/*
 * Assembles a Rocket bot device through its overrides: a model seeded with an empty state, a
 * response handler with the Rocket module, the Rocket converter and a Rocket updater. InitGame
 * stores the requester, subscribes to state changes and asks for game info, retrying after errors.
 * Every state then goes to each player and each player FSM, while a status change is announced to
 * the FSMs only once. Dispose drops the subscription before the base cleanup runs.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using RocketGame.FsmMain;
using RocketGame.FsmPlayer;
using SolreTec.Common;
using SolreTec.Common.GameComponents;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.RocketGame.RocketInternal;
using SolreTec.TestBots;
using UniRx;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.RocketGameWL._SRC.TestBots
{
    // A Rocket device as RocketGameMain, RocketStateUpdater and RocketPlayerMain set it up, without the scene.
    public class TestBotDeviceRocketWeb : TestBotDevice
    {
        /// <summary>
        /// Holds the last non-default status passed on to the FSMs. It starts at the enum default,
        /// so the first non-default status always counts as a change.
        /// </summary>
        private PEventGameState _status;

        public TestBotDeviceRocketWeb(ByteString token, int index, int accountId, FastLogger logger,
            Func<int, DynamicModel, TestBotGameClient, FastLogger, TestBotPlayer> playerFactory, ServerAddressData connection)
            : base(token, index, accountId, logger, playerFactory, connection, true)
        {
        }

        protected override DynamicModel CreateModel() =>
            new GameModel(new Dictionary<string, object>
            {
                {"State", new MwGameState()},
                {"MaxPlayerCount", 8},
                {"LobbyButtonBlockOpts", new Dictionary<int, bool>()}
            });

        protected override ResponseHandler CreateResponseHandler(DynamicModel model) =>
            new(model, true,
                new List<AResponseHandlerModule>
                {
                    new SolreTec.RocketGame._SRC.RocketInternal.RocketResponseHandlerModule(model, 10)
                });

        protected override MiddlewareConverter CreateMiddlewareConverter() => new MiddlewareConverterRocket();

        protected override GameUpdater CreateGameUpdater(DynamicModel model, IGameClient client) =>
            new RocketGameUpdater(model, client, new GameInternalData(TestCfg.Settings.GameModule, "default"), false);

        protected override void InitGame()
        {
            // The requester must be stored before RequestGameInfo runs, because that method reads
            // it back from the model under this key.
            Model.Set("RocketGameClient", new RocketGameClientRequester(Model, Client));
            // The handler is bound before the info request, so states that arrive while it is
            // pending are not missed.
            Model.EventManager.Bind<MwGameState>("OnStateChanged", OnStateChanged);
            RequestGameInfo();
        }

        // As SRocketInit of the game's main: the players leave Init once the info is applied.
        private void RequestGameInfo()
        {
            // Answers without GameInfo are dropped without a retry. On an error the whole request
            // is sent again after one second, with no limit on attempts.
            Model.Get<RocketGameClientRequester>("RocketGameClient")
                .Request(new MwRocketRequest { RequestGameInfo = true, RequestHistoryInfo = true })
                .Where(res => res.GameInfo != null)
                .Subscribe(res =>
                {
                    Model.ApplyInfo(res.GameInfo);
                    Model.Set("Currency", res.Currency);
                    // InfoApplied is set only after the info and currency are in the model.
                    Model.Set("InfoApplied", true);
                }, e => Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(t => RequestGameInfo()));
        }

        protected override void InitPlayer(int place)
        {
            Model.Set(CommonUtils.Field(place, "PlayerContextRocket"), new PlayerContextRocket(place, Model));
            // The web context is handed the PlayerContextCash already stored in the model for this
            // place.
            Model.Set(CommonUtils.Field(place, "PlayerContextRocketWeb"), new PlayerContextRocketWeb(place, Model, Model.Get<PlayerContextCash>(CommonUtils.Field(place, "PlayerContextCash"))));
        }

        private void OnStateChanged(MwGameState state)
        {
            // Falls back to an empty list when no player FSMs are registered.
            var fsms = Model.GetList<FSM>("playerfsms", new List<FSM>());

            foreach (var player in Players)
            {
                player.OnStateChanged(state);
            }

            // Every state reaches the players and each FSM's OnStateTick, even when its status is
            // unchanged. Only a new, non-default status also fires OnStateChanged. For example,
            // statuses A, A, B give three ticks and two changes.
            fsms.ForEach(f => f.Invoke("OnStateTick", state));

            if (_status == state.Status || state.Status == default)
            {
                return;
            }

            _status = state.Status;
            fsms.ForEach(f => f.Invoke("OnStateChanged"));
        }

        public override void Dispose()
        {
            // Unbinding the same handler stops the model from calling back into a disposed device.
            Model.EventManager.UnBind<MwGameState>("OnStateChanged", OnStateChanged);
            base.Dispose();
        }
    }
}
