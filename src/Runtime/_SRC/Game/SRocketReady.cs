/*
 * Betting phase between rounds. Entry resets the path scheduler, fake-bot list and queue, marks
 * ReadyState and enables device input. It also requests game and history info and checks the
 * status at once, in case play has already started. A one-shot CheckBots then keeps adding local
 * fake bots at random intervals. Its delays run on a CPath timer that the 0.1 s loop advances only
 * while this state is current. The Christmas background track follows the global XmasMode flag
 * through an event bound on entry and unbound on exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Core.Model;
using SolreTec;
using SolreTec.Common;
using org.ElvoMex.Core.Path;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmMain
{
    public class SRocketReady : ARocketGameBaseState
    {
        public override string StateName { get; } = "Ready";

        /// <summary>
        /// Schedules delayed CheckBots calls; StopPath on entry discards waits left over from the
        /// previous round.
        /// </summary>
        private CPath _path = CPath.Create();
        private FakeLocalBotsSettings _fakeLocalBotsSettings = new();
        /// <summary>
        /// Shuffled pool of bot templates, rebuilt from the settings whenever it runs empty.
        /// </summary>
        private Queue<RoundBetInfo> _fakeBotsQueue;
        /// <summary>
        /// Counts bots held back while the connection was flagged, so they can be added in a burst
        /// once it recovers.
        /// </summary>
        private int _skippedBotsOnConnection;

        public SRocketReady(DynamicModel model) : base(model)
        {
            AddEnter(Enter);
            AddEnter(RefreshInfo);
            AddEnter(OnStateChanged);
            AddEnter(CheckModeSpecificSounds);
            AddOne(CheckBots, 1f);
            AddLoop(UpdatePath, 0.1f);
            AddExit(UnbindSpecificSounds);
            Bind("OnStateChanged", OnStateChanged);
        }

        public void Enter()
        {
            _path.StopPath();
            _fakeLocalBotsSettings.CalcMax();
            _skippedBotsOnConnection = 0;
            Model.Set("ReadyState", true);
            GlobalModelFields.DeviceInputAvailable = true;
            // A new list and queue each round drop the previous round's fake bots; CheckBots
            // rebuilds the queue.
            BotsFakeLocal = new List<RoundBetInfo>();
            _fakeBotsQueue = new Queue<RoundBetInfo>();
            Model.EventManager.Invoke("UpdateRocketSkin");
            LogState("ready");
        }

        private void CheckModeSpecificSounds()
        {
            if (GlobalModel.GetBool("XmasMode"))
            {
                Model.EventManager.Invoke("OnSoundManagerPlay", "xmas_bg_bet");
            }

            // Paired with UnBind in UnbindSpecificSounds on exit, so repeated visits do not stack
            // handlers.
            GlobalModel.EventManager.Bind<bool>("OnXmasModeChanged", OnXmasModeChanged);
        }

        private void UnbindSpecificSounds()
        {
            GlobalModel.EventManager.UnBind<bool>("OnXmasModeChanged", OnXmasModeChanged);
        }
        
        private void OnXmasModeChanged(bool isModeActive)
        {
            if (isModeActive)
            {
                Model.EventManager.Invoke("OnSoundManagerPlay", "xmas_bg_bet");
            }
            else
            {
                Model.EventManager.Invoke("OnSoundManagerStop", "xmas_bg_bet");
            }
        }

        public void CheckBots()
        {
            if (!GlobalModel.GetBool("EnableLocalBot"))
                return;
            // No bots until CurrentTime is 2200 past StartTime; until then it retries every 0.5 s.
            if (State.CurrentTime - State.StartTime < 2200)
            {
                _path.Wait(0.5F).Action(CheckBots);
                return;
            }

            if (_fakeBotsQueue == null || _fakeBotsQueue.Count == 0)
            {
                var newQueueItemsCollection = _fakeLocalBotsSettings
                    .GetRandomRocketBetInfo()
                    .OrderBy(_ => UnityEngine.Random.value).ToList();
                _fakeBotsQueue = new Queue<RoundBetInfo>(newQueueItemsCollection);
            }

            // Stops once real plus fake bots reach Max, e.g. Max 30 with 20 real and 10 fake, and
            // then schedules no further check.
            if (Bots == null || Bots.Count + BotsFakeLocal.Count >= _fakeLocalBotsSettings.Max ||
                _fakeBotsQueue.Count == 0)
                return;

            if (Model.GetBool("ConnectionProblem"))
            {
                // While the connection is flagged no bot is added; skips are counted until real +
                // fake + skipped reach Max, after which it only polls every 0.5–1 s.
                if (Bots.Count + BotsFakeLocal.Count + _skippedBotsOnConnection < _fakeLocalBotsSettings.Max)
                    _skippedBotsOnConnection++;
                else
                {
                    _path.Wait(UnityEngine.Random.Range(0.5F, 1F)).Action(CheckBots);
                    return;
                }
            }
            else
            {
                var betArray = Model.Get<int[]>("BetArray", new[] {100});
                var indexBase = Mathf.Min(5, betArray.Length);
                // Squaring a uniform value favours low bet indices: with five or more bets, index
                // 0 is picked when the value is below about 0.447, and index 4 only above about
                // 0.894.
                var index = Mathf.FloorToInt(Mathf.Pow(UnityEngine.Random.value, 2f) * indexBase);
                var botInfo = _fakeBotsQueue.Dequeue();
                botInfo.Bet = betArray[index];
                botInfo.Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                // Lower bound is 105–119, because integer Range excludes 120, and the cap is 1000;
                // with min 110 and t 0.5 the result is 110 + 890·0.25, which rounds to 332.
                botInfo.TargetWinKf = RandomBiasedToMin(UnityEngine.Random.Range(105, 120), 1000);
                BotsFakeLocal.Add(botInfo);
                Model.Refresh("BotsFakeLocal");
                // After recovery, each skipped slot is filled at once by recursing until the
                // counter reaches zero.
                if (_skippedBotsOnConnection > 0)
                {
                    _skippedBotsOnConnection--;
                    CheckBots();
                    return;
                }
            }

            // 40% chance to add the next bot immediately; otherwise it waits 0.25–0.7 s.
            if (UnityEngine.Random.Range(0, 100) < 40)
            {
                CheckBots();
                return;
            }

            _path.Wait(UnityEngine.Random.Range(0.25f, 0.7F)).Action(CheckBots);
        }

        /// <summary>
        /// Raising t to a power above 1 pulls results toward min; with power 2, t 0.5 lands a
        /// quarter of the way.
        /// </summary>
        int RandomBiasedToMin(int min, int max, float power = 2f)
        {
            float t = UnityEngine.Random.value;
            t = Mathf.Pow(t, power);
            return Mathf.RoundToInt(Mathf.Lerp(min, max, t));
        }

        public void RefreshInfo()
        {
            Client.Request(new MwRocketRequest
                {
                    RequestGameInfo = true,
                    RequestHistoryInfo = true
                }, null, true, 0, true)
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    // Present GameInfo is applied to the model; a missing one only logs a warning,
                    // and request errors go to Log.Error.
                    if (res.GameInfo != null)
                    {
                        Model.ApplyInfo(res.GameInfo);
                    }
                    else
                    {
                        Log.Warn("Info is NULL");
                    }
                }, Log.Error);
        }

        private void UpdatePath()
        {
            // Keeps scheduled bot checks from firing while another state is current.
            if (Parent.CurrentStateName == StateName)
                _path.DoUpdate(0.1f);
        }

        public void OnStateChanged()
        {
            switch (State.Status)
            {
                case PEventGameState.Play:
                case PEventGameState.Win:
                    Parent.Change("Play");
                    break;
            }
        }
    }
}
