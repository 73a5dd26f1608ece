/*
 * Decides, at most once per round, whether to launch a background UFO animation while a round is
 * in play. Its settings come from the global model: an enable flag and a semicolon-separated
 * config string, each re-read whenever its change event fires. The time of the last shown UFO is
 * kept in GlobalModelFields.Ufo.LastIdleUfoTime. ApplyState runs a chain of checks and then rolls
 * a percentage chance before invoking ShowIdleUfoAnimation with a reward. Bet and lose states
 * reset the per-round attempt flag and the block set by another UFO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using RocketGame.UI.State;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;
using Random = UnityEngine.Random;

namespace RocketGame.PilotCommon.Game.CommunityJackpot
{
        public class IdleUFOController : ARocketStateBehaviour
        {
                /// <summary>
                /// The *_INDEX fields give positions in the config string: 0 minimum multiplier, 1
                /// maximum multiplier, 2 seconds between UFOs, 3 minimum coefficient, 4 chance in
                /// percent.
                /// </summary>
                private int MAX_MULT_INDEX = 1;
                private int _minMult = 0;
                private int DEFAULT_MIN_MULT = 0;
                private int MIN_MULT_INDEX = 0;
                private int _maxMult = 0;
                private int DEFAULT_MAX_MULT = 0;

                /// <summary>
                /// Measured in seconds, because it is compared against TotalSeconds in ApplyState.
                /// </summary>
                private long _timeBetweenUfo = 3600;
                private long DEFAULT_TIME_BETWEEN_UFO = 3600;
                private int TIME_BETWEEN_UFO_INDEX = 2;
                private long _minKFForUFO = 400;
                private long DEFAULT_MIN_KF = 400;
                private int MIN_KF_INDEX = 3;
                private int _idleUfoChance = 30;
                private int DEFAULT_UFO_CHANCE = 30;
                private int UFO_CHANCE_INDEX = 4;

                private bool _idleUFOEnabled = false;
                /// <summary>
                /// Set once the round has been decided either way, and cleared only by SetBetStatus
                /// or SetLoseStatus.
                /// </summary>
                private bool _wasUFOTriedThisRound = false;

                public IdleUFOController()
                {
                        // The global bindings made in BindOnStart are removed on destroy, so the
                        // global event manager stops calling this component's handlers.
                        AddDestroy(OnDestroyUFOController);
                }

                protected override void BindOnStart()
                {
                        base.BindOnStart();
                        GlobalModel.EventManager.Bind(Constants.OnChanged(nameof(GlobalModelFields.Ufo.IdleUfoEnable)),
                                        OnIdleUfoEnableChanged);
                        GlobalModel.EventManager.Bind(Constants.OnChanged(nameof(GlobalModelFields.Ufo.IdleUfoConfig)),
                                        OnIdleUfoConfigChanged);
                        // Called directly so the current values apply at start without waiting for
                        // a change event.
                        OnIdleUfoEnableChanged();
                        OnIdleUfoConfigChanged();

                        // A default DateTime means no time was ever stored; seeding it with now
                        // makes the first idle UFO wait a full interval.
                        if (GlobalModelFields.Ufo.LastIdleUfoTime == default(DateTime))
                        {
                                GlobalModelFields.Ufo.LastIdleUfoTime = DateTime.UtcNow;
                        }
                }

                private void OnIdleUfoEnableChanged()
                {
                        bool value = GlobalModelFields.Ufo.IdleUfoEnable;
                        _idleUFOEnabled = value;
                        Log.Info($"Idle UFO turned: value = {value}");
                }

                void OnIdleUfoConfigChanged()
                {
                        var ufoConfig = GlobalModelFields.Ufo.IdleUfoConfig;

                        // An empty config keeps the previously parsed values, which at first are
                        // the field initializers.
                        if (string.IsNullOrEmpty(ufoConfig))
                        {
                                return;
                        }

                        // Example: "2;5;1800;300;25" gives multipliers 2 to 5, 1800 seconds,
                        // minimum coefficient 300 and a 25 percent chance. With "2;x", only the
                        // minimum multiplier is parsed, and every other field falls back to its
                        // DEFAULT_ value.
                        var configSplit = ufoConfig.Split(';');

                        if (configSplit.Length > MIN_MULT_INDEX && int.TryParse(configSplit[MIN_MULT_INDEX], out var minMult))
                        {
                                _minMult = minMult;
                        }
                        else
                        {
                                _minMult = DEFAULT_MIN_MULT;
                        }

                        if (configSplit.Length > MAX_MULT_INDEX && int.TryParse(configSplit[MAX_MULT_INDEX], out var maxMult))
                        {
                                _maxMult = maxMult;
                        }
                        else
                        {
                                _maxMult = DEFAULT_MAX_MULT;
                        }

                        if (configSplit.Length > TIME_BETWEEN_UFO_INDEX &&
                            long.TryParse(configSplit[TIME_BETWEEN_UFO_INDEX], out var timeBetweenUfo))
                        {
                                _timeBetweenUfo = timeBetweenUfo;
                        }
                        else
                        {
                                _timeBetweenUfo = DEFAULT_TIME_BETWEEN_UFO;
                        }

                        if (configSplit.Length > MIN_KF_INDEX && long.TryParse(configSplit[MIN_KF_INDEX], out var minKF))
                        {
                                _minKFForUFO = minKF;
                        }
                        else
                        {
                                _minKFForUFO = DEFAULT_MIN_KF;
                        }

                        if (configSplit.Length > UFO_CHANCE_INDEX && int.TryParse(configSplit[UFO_CHANCE_INDEX], out var ufoChance))
                        {
                                _idleUfoChance = ufoChance;
                        }
                        else
                        {
                                _idleUfoChance = DEFAULT_UFO_CHANCE;
                        }
                }

                /// <summary>
                /// The order of checks matters: some failures mark the round as tried and end all
                /// further attempts this round, while others return without marking, so a later
                /// state in the same round can still pass.
                /// </summary>
                protected override void ApplyState(MwGameState state)
                {
                        if (!_idleUFOEnabled)
                        {
                                return;
                        }

                        if (state == null)
                        {
                                return;
                        }

                        if (state.Status != PEventGameState.Play)
                        {
                                return;
                        }

                        if (_wasUFOTriedThisRound)
                        {
                                return;
                        }

                        //Отменяет полёт НЛО, если работает другой НЛО (например вместо фонового НЛО применяется активированный)
                        if (Model.GetBool("IdleUfoBlockedByAnotherUfo", false))
                        {
                                return;
                        }

                        var timeFromLastUfoTime = DateTime.UtcNow.Subtract(GlobalModelFields.Ufo.LastIdleUfoTime).TotalSeconds;
                        // Example: with a 3600 second interval and 1000 seconds elapsed, the log
                        // shows 2600 remaining and the round is marked tried, so no further checks
                        // run until the next bet or lose status.
                        if (timeFromLastUfoTime < _timeBetweenUfo)
                        {
                                Log.Debug($"Idle UFO declined: next Ufo after {_timeBetweenUfo - timeFromLastUfoTime}");
                                _wasUFOTriedThisRound = true;
                                return;
                        }

                        // Returns without marking the round, so a later state in the same round
                        // with a higher KfValue can still trigger the UFO.
                        if (state.KfValue < _minKFForUFO)
                        {
                                return;
                        }

                        var activePlayers = Model.Get<List<int>>("ActivePlayerIndexes");
                        if (activePlayers == null || activePlayers.Count == 0)
                        {
                                Log.Info("Idle UFO declined: no active players");
                                _wasUFOTriedThisRound = true;
                                return;
                        }

                        var bets = Model.Get<List<MwBet>>("PilotPlayerBets");
                        if (bets == null)
                        {
                                Log.Info("Idle UFO declined: no bets list");
                                _wasUFOTriedThisRound = true;
                                return;
                        }

                        // Any bet that is accepted, won or lost stops the attempt without marking
                        // the round, so the check repeats on each later state.
                        if (bets.Count(x => x.Status is MwBetStatus.Accept or MwBetStatus.Win or MwBetStatus.Lose) > 0)
                        {
                                return;
                        }

                        // The round is marked before the roll, so a failed roll is not retried in
                        // the same round.
                        _wasUFOTriedThisRound = true;

                        // The integer Random.Range(0, 100) yields 0 to 99, so a chance of 30
                        // succeeds on 30 of the 100 values.
                        if (Random.Range(0, 100) < _idleUfoChance)
                        {
                                long currentReward = 0;
                                // With the default minimum multiplier of 0, no reward is computed
                                // and 0 is sent.
                                if (_minMult > 0)
                                {
                                        // Takes the smallest entry of BetArray, or 1 when the
                                        // Model has no array.
                                        var betCost = Model.Get<int[]>("BetArray", new[] { 1 }).Min();
                                        int playersCount = Model.GetInt("PlayersCount");
                                        // The integer Random.Range excludes its upper bound, hence
                                        // the + 1. Example: bet 10, 4 players and multipliers 2 to
                                        // 5 give rewards from 80 to 200. The product is computed
                                        // in int before being stored in the long.
                                        var rewardToShow = betCost * playersCount * Random.Range(_minMult, _maxMult + 1);
                                        currentReward = rewardToShow;
                                }

                                // The cooldown timestamp moves only when a UFO is actually shown.
                                GlobalModelFields.Ufo.LastIdleUfoTime = DateTime.UtcNow;
                                Log.Info(
                                                $"Show Idle UFO: currentUfoTime = {GlobalModelFields.Ufo.LastIdleUfoTime}, Kf = {state.KfValue}, rewardToShow = {currentReward}");
                                Model.EventManager.Invoke("ShowIdleUfoAnimation", currentReward);
                        }
                }

                /// <summary>
                /// Preparing for a new round clears the attempt flag and any block left by another
                /// UFO in the previous round.
                /// </summary>
                protected override void SetBetStatus()
                {
                        _wasUFOTriedThisRound = false;
                        Model.Set("IdleUfoBlockedByAnotherUfo", false);
                }

                protected override void SetLoseStatus()
                {
                        _wasUFOTriedThisRound = false;
                        Model.Set("IdleUfoBlockedByAnotherUfo", false);
                }

                /// <summary>
                /// Play status needs no setup here because ApplyState handles the play state.
                /// </summary>
                protected override void SetPlayStatus() { }

                private void OnDestroyUFOController()
                {
                        GlobalModel.EventManager.UnBind(Constants.OnChanged(nameof(GlobalModelFields.Ufo.IdleUfoEnable)),
                                        OnIdleUfoEnableChanged);
                        GlobalModel.EventManager.UnBind(Constants.OnChanged(nameof(GlobalModelFields.Ufo.IdleUfoConfig)),
                                        OnIdleUfoConfigChanged);
                }
        }
}
