/*
 * Plays a bonus wheel on one player's panel for each bet event that arrives for its index.
 * ShowWheelSpin queues the bet's spin data, and CheckNextSpin runs queued spins one at a time. It
 * slides the wheel in if needed, picks a sector whose multiplier matches, and hands off to
 * ShowSpinToSector, whose timeline calls StartSpin and then StopSpin, which ends in ShowWin. When
 * a spin's callback finds the queue empty, the wheel slides out. _isCurrentlySpin, _isShowing and
 * _currentWheelShowProgress are shared across these steps, and most animations are built on the
 * one Path, so each StopPath cancels whatever was queued there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LightJson;

using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Model;

using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Common.Utils;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;

using SolreTec.Piggy.Views.Wheel;

using TMPro;

using UnityEngine;

using Math = UnityEngine.Mathf;
using CollectionUtils = SolreTec.Common.Utils.CollectionUtils;
using CPath = org.ElvoMex.Core.Path.CPath;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    public class PlayerPanelWheelView : AIndexedBinder
    {
        #region Sheet

        /// <summary>
        /// The wheel is moved between these two positions by the show curve.
        /// </summary>
        [SerializeField] private RectTransform _wheelStartPos;
        [SerializeField] private RectTransform _wheelEndPos;
        [SerializeField] private RectTransform _wheelTransform;
        [SerializeField] private CanvasGroup _wheelCanvasGroup;

        /// <summary>
        /// Duration of a full show or hide from progress 0 to 1; a partial one uses the matching
        /// fraction of it.
        /// </summary>
        [SerializeField] private float _showWheelAnimTime;
        [SerializeField] private AnimationCurve _showWheelPositionCurve;
        [SerializeField] private AnimationCurve _showWheelAlphaCurve;

        [Space][SerializeField] private RectTransform _wheelSpinTransform;
        [SerializeField] private PiggyWheelSectorView[] _sectors;
        [SerializeField] private PiggyWheelActiveSectorBorder _wheelSectorBorder;
        [SerializeField] private PiggyWheelLightView[] _lights;

        [Header("Reward")]
        [SerializeField] private TMP_Text _rewardText;
        [SerializeField] private Transform _rewardTextStartPos;
        [SerializeField] private Transform _rewardTextEndPos;

        #endregion
        /// <summary>
        /// StopSpin turns a sector index into an angle with 360 / SectorsCount degrees per sector.
        /// </summary>
        private int SectorsCount => _sectors.Length;

        /// <summary>
        /// Set true only after the show easing has finished, and false as soon as a hide starts.
        /// </summary>
        private bool _isShowing;
        /// <summary>
        /// Keeps a single spin running; further bets wait in the queue until the running spin's
        /// callback clears this flag.
        /// </summary>
        private bool _isCurrentlySpin;
        private Queue<WheelSpinOptions> _wheelSpinOptions = new Queue<WheelSpinOptions>();

        /// <summary>
        /// Last value passed to SetWheelShowAnimValue, so show and hide can continue from a
        /// half-finished animation.
        /// </summary>
        private float _currentWheelShowProgress;

        #region Const

        /// <summary>
        /// Multiplier of each sector by index; 2, 5 and 10 each appear three times, so each
        /// multiplier has three sectors to choose from.
        /// </summary>
        private static readonly int[] _wheelValues = { 5, 10, 2, 5, 10, 2, 5, 10, 2 };

        private const float BEFORE_SPIN_WHEEL_TIME = 0.1f;

        private const float SPIN_WHEEL_TIME = 3.5f;

        /// <summary>
        /// The spin starts with a quadratic ease-in over 0.4 s that turns the wheel by -120
        /// degrees.
        /// </summary>
        private const float ACCELERATION_TIME = 0.4f;
        private const float ACCELERATION_ANGLE = -120f;

        /// <summary>
        /// GetSpinProgressFixed adds full turns while the angle is below this value.
        /// </summary>
        private const float WHEEL_ANLE_THRESHOLD = -180f;
        
        /// <summary>
        /// One full linear turn of -360 degrees takes 0.4 s, about 900 degrees per second. The
        /// linear segments in StartSpin and StopSpin scale their time by the fraction of a turn
        /// they cover.
        /// </summary>
        private const float FULL_SPIN_TIME = 0.4f;
        private const float FULL_CIRCLE_ANGLE = -360f;
        
        /// <summary>
        /// Duration of the back ease-out that brings the wheel onto the target sector.
        /// </summary>
        private const float DECCELERATION_ADD_TIME = 0.3f;
        
        /// <summary>
        /// Added to each sector's angle when computing where the wheel stops.
        /// </summary>
        private const float SECTOR_SHIFT = 15f;

        /// <summary>
        /// The spin timeline waits this long after StopSpin before calling onSpinEnd; StopSpin's
        /// highlight and ShowWin steps run on Path during it.
        /// </summary>
        private const float WAIT_AFTER_SPIN_TIME = 4f;

        private const float SHOW_REWARD_TIME = 0.75f;

        private const float SHOW_REWARD_WAIT_TIME = 0.1f;

        private const float HIDE_REWARD_TIME = 0.95f;
        
        private const float FLY_MONEY_PARTICLES_TIME = 0.65f;

        private const int FLY_MONEY_PARTICLES_COUNT = 4;

        private const float FLY_MONEY_PARTICLES_INTERVAL = 0.1f;

        private const float TAKE_REWARD_ANIM_TIME = 0.3f;

        private const float WAIT_BEFORE_HIGHLIGHT_TIME = 0.1f;
        private const float HIGHLIGHT_SECTOR_WAIT_TIME = 1.02f;

        /// <summary>
        /// Balance type passed to BalanceOffsetStorage and to the balance offset animation event.
        /// </summary>
        private const int KEF_MONEY_BALANCE_TYPE = 3;

        #endregion

        protected BalanceOffsetStorage BalanceOffsetStorage => Model.Get(CommonUtils.FieldBalance(Index, "BalanceOffsetStorage"), (BalanceOffsetStorage)null);

        #region Bind

        /// <summary>
        /// Restores the hidden, idle state before subscribing, so a rebind starts with the wheel
        /// off, no spin flagged and the reward text invisible.
        /// </summary>
        protected override void Bind()
        {
            base.Bind();

            Path.StopPath();
            _isShowing = false;
            _isCurrentlySpin = false;
            SetWheelShowAnimValue(0f);
            _wheelCanvasGroup.gameObject.SetActive(false);
            SetRewardTextAnimValue(0f);

            // The event name includes Index, so each panel receives only the bets for its own
            // player.
            Model.EventManager.Bind<MwPiggyBetPlace>(CommonUtils.Event(Index, "ShowWheelSpinForBet"), ShowWheelSpin);
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind<MwPiggyBetPlace>(CommonUtils.Event(Index, "ShowWheelSpinForBet"), ShowWheelSpin);

            base.Unbind();
        }

        #endregion

        #region Show/Hide

        /// <summary>
        /// LerpUnclamped lets curve values below 0 or above 1 overshoot the end positions.
        /// </summary>
        private void SetWheelShowAnimValue(float value)
        {
            _wheelTransform.position = Vector3.LerpUnclamped(_wheelStartPos.position, _wheelEndPos.position, _showWheelPositionCurve.Evaluate(value));
            _wheelCanvasGroup.alpha = _showWheelAlphaCurve.Evaluate(value);

            _currentWheelShowProgress = value;
        }

        /// <summary>
        /// Bet and BonusMultiplier are cast to int; the multiplier later selects the sector.
        /// </summary>
        private void ShowWheelSpin(MwPiggyBetPlace betPlace)
        {
            WheelSpinOptions spinData = new WheelSpinOptions()
            {
                Place = betPlace.Place,
                Bet = (int)betPlace.Bet,
                Win = betPlace.BonusWin,
                Mult = (int)betPlace.BonusMultiplier
            };

            _wheelSpinOptions.Enqueue(spinData);

            CheckNextSpin();
        }

        /// <summary>
        /// Returns true only when a spin was started, and false when the queue is empty or a spin
        /// is already running. For example, two bets arrive together: the first starts and the
        /// second waits. When the first spin's callback clears the flag, this method dequeues the
        /// second, so the wheel stays shown.
        /// </summary>
        private bool CheckNextSpin()
        {
            if(_wheelSpinOptions.Count == 0)
            {
                return false;
            }

            if(_isCurrentlySpin)
            {
                return false;
            }

            _isCurrentlySpin = true;

            WheelSpinOptions nextSpinStarOptions = _wheelSpinOptions.Dequeue();

            int randomSector = GetRandomSectorWithMult(nextSpinStarOptions.Mult);

            // Stops anything still on Path, such as a hide in progress, before queueing new steps.
            Path.StopPath();

            // If a hide was stopped at progress 0.4, the show runs from 0.4 to 1 in 60% of
            // _showWheelAnimTime.
            if(!_isShowing)
            {
                float startValue = _currentWheelShowProgress;

                Path.Action(() =>
                {
                    ResetBeforeSpin();
                    _wheelCanvasGroup.gameObject.SetActive(true);
                })
                .EasingLinear(_showWheelAnimTime * (1f - startValue), startValue, 1f, SetWheelShowAnimValue)
                .Action(() =>
                {
                    _isShowing = true;
                });
            }

            // Appended after the show steps, so the spin begins only once the wheel is fully
            // shown.
            Path
            .Action(() =>
            {
                Model.EventManager.Invoke("OnWheelSpinStart", nextSpinStarOptions.Place);

                ShowSpinToSector(randomSector, nextSpinStarOptions.Win, () =>
                {
                    _isCurrentlySpin = false;

                    Model.EventManager.Invoke("OnPlayerWheelSpinEnd", nextSpinStarOptions.Place, nextSpinStarOptions.Bet);

                    // Another queued spin keeps the wheel visible; with none left, it slides out.
                    if(!CheckNextSpin())
                    {
                        HideWheel();
                    }
                });
            });

            return true;
        }

        /// <summary>
        /// Appended to Path after the finished spin, with a duration proportional to the current
        /// progress, so from 1 it takes the full _showWheelAnimTime. _isShowing is cleared before
        /// the hide starts.
        /// </summary>
        private void HideWheel()
        {
            float startValue = _currentWheelShowProgress;

            Path.Action(() =>
            {
                _isShowing = false;
            })
            .EasingLinear(_showWheelAnimTime * startValue, startValue, 0f, SetWheelShowAnimValue)
            .Action(() =>
            {
                _wheelCanvasGroup.gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// A multiplier not on the wheel is replaced by the nearest value in _wheelValues. For
        /// example, 8 is 3 from 5 and 2 from 10, so 10 is used and the result is sector 1, 4 or 7;
        /// 7 is 2 from 5 and 3 from 10, giving sector 0, 3 or 6.
        /// </summary>
        private int GetRandomSectorWithMult(int mult)
        {
            // Reused list, cleared on each call.
            _sectorsToChoose.Clear();

            if(!_wheelValues.Contains(mult))
            {
                int appropMult = _wheelValues[0];

                for(int i = 1; i < _wheelValues.Length; i++)
                {
                    int v = _wheelValues[i];
                    if(v != appropMult && Math.Abs(mult - v) < Math.Abs(mult - appropMult))
                    {
                        appropMult = v;
                    }
                }

                mult = appropMult;
            }

            for(int i = 0; i < _wheelValues.Length; i++)
            {
                if(_wheelValues[i] == mult)
                {
                    _sectorsToChoose.Add(i);
                }
            }

            return _sectorsToChoose.RandomElement(false);
        }

        /// <summary>
        /// Puts sectors, lights, border and reward text back to their idle look;
        /// GetTotalGotScoreTest(0L) yields an empty string.
        /// </summary>
        private void ResetBeforeSpin()
        {
            for(int i = 0; i < _sectors.Length; i++)
            {
                _sectors[i].ResetGraphics();
            }

            for(int i = 0; i < _lights.Length; i++)
            {
                _lights[i].ResetLight();
            }

            _wheelSectorBorder.ResetGraphics();
            
            SetRewardTextAnimValue(0f);
            
            _rewardText.text = GetTotalGotScoreTest(0L);
        }

        #endregion

        #region Spin

        /// <summary>
        /// A negative index returns at once, without starting the timeline or calling onSpinEnd.
        /// </summary>
        private void ShowSpinToSector(int needSector, long win, Action onSpinEnd = null)
        {
            if(needSector < 0)
            {
                return;
            }

            ResetBeforeSpin();

            // The timeline is a 0.1 s pause, StartSpin, 3.5 s of spinning, StopSpin, a 4 s wait
            // and then onSpinEnd. StartSpin and StopSpin rebuild Path while this timeline runs on
            // the path from CreateNewPath.
            CreateNewPath(false)
                .Wait(BEFORE_SPIN_WHEEL_TIME)
                .Action(StartSpin)
                .Wait(SPIN_WHEEL_TIME)
                .Action(() =>
                {
                    StopSpin(needSector, win);
                })
                .Wait(WAIT_AFTER_SPIN_TIME)
                .Action(() =>
                {
                    onSpinEnd?.Invoke();
                });
        }

        public void StartSpin()
        {
            // Example: at rest at 0 degrees, the wheel eases from 0 to -120 in 0.4 s. It then
            // turns linearly from -120 to -360 in 0.4 × 240 / 360 ≈ 0.27 s, which keeps the 900
            // degrees per second speed.
            float startValue = GetSpinProgressFixed;

            float accelerationStartAngle = startValue + ACCELERATION_ANGLE;

            Path.StopPath();
            Path.EasingQuadEaseIn(ACCELERATION_TIME, startValue, accelerationStartAngle, UpdateSpinProgress)
                .EasingLinear(FULL_SPIN_TIME * (FULL_CIRCLE_ANGLE - accelerationStartAngle) / FULL_CIRCLE_ANGLE, accelerationStartAngle, FULL_CIRCLE_ANGLE, UpdateSpinProgress)
                .Action(SetupMovingSpin);
        }

        /// <summary>
        /// Looping a 0 to -360 turn repeats seamlessly because both angles are the same rotation;
        /// it runs until StopSpin stops Path.
        /// </summary>
        private void SetupMovingSpin()
        {
            Path.StopPath();
            Path.Loop = true;
            Path.EasingLinear(FULL_SPIN_TIME, 0f, FULL_CIRCLE_ANGLE, UpdateSpinProgress);
        }

        public void StopSpin(int sectorIndex, long win)
        {
            // eulerAngles.z lies in 0..360, and the loop shifts it into -360..0. So 90 becomes
            // -270, and the first round from there to -360 takes 0.4 × 90 / 360 = 0.1 s.
            float startValue = _wheelSpinTransform.localRotation.eulerAngles.z;

            for(; startValue > 0; startValue += FULL_CIRCLE_ANGLE) ;

            float spinToAngle = 360f / SectorsCount * sectorIndex + SECTOR_SHIFT + FULL_CIRCLE_ANGLE;   // in order to spin again

            // Keeps spinToAngle at or below -120, so decelerationAngle is never positive and the
            // second linear round turns the same way. With nine sectors, sector 2 gives 80 + 15 -
            // 360 = -265, which is kept; sector 7 gives -65, which is moved to -425.
            if(spinToAngle > ACCELERATION_ANGLE)
            {
                spinToAngle += FULL_CIRCLE_ANGLE;
            }

            // The last 120 degrees are covered by the back ease-out; for -265 the linear part ends
            // at -145 after 0.4 × 145 / 360 ≈ 0.16 s.
            float decelerationAngle = spinToAngle - ACCELERATION_ANGLE;

            float firstRoundTime = FULL_SPIN_TIME * (FULL_CIRCLE_ANGLE - startValue) / FULL_CIRCLE_ANGLE;
            float secondRoundTime = FULL_SPIN_TIME * decelerationAngle / FULL_CIRCLE_ANGLE;

            Path.StopPath();
            Path.EasingLinear(firstRoundTime, startValue, FULL_CIRCLE_ANGLE, UpdateSpinProgress)
                .EasingLinear(secondRoundTime, 0f, decelerationAngle, UpdateSpinProgress)
                .EasingBackEaseOut(DECCELERATION_ADD_TIME, decelerationAngle, spinToAngle, UpdateSpinProgress)
                .Wait(WAIT_BEFORE_HIGHLIGHT_TIME)
                .Action(() =>
                {
                    // Only the chosen sector is highlighted; every other sector gets a shadow.
                    for(int i = 0; i < _sectors.Length; i++)
                    {
                        if(i == sectorIndex)
                        {
                            _sectors[i].HighlightSector();
                        }
                        else
                        {
                            _sectors[i].ShowShadow();
                        }
                    }

                    _wheelSectorBorder.ShowHighlight();

                    for(int i = 0; i < _lights.Length; i++)
                    {
                        _lights[i].ShowLightBlink();
                    }
                })
                .Wait(HIGHLIGHT_SECTOR_WAIT_TIME)
                .Action(() =>
                {
                    // Removes the shadows again, leaving the chosen sector highlighted, then
                    // queues the reward on Path.
                    for(int i = 0; i < _sectors.Length; i++)
                    {
                        if(i == sectorIndex)
                        {
                            continue;
                        }

                        _sectors[i].HideShadow();
                    }

                    ShowWin(win);
                });
        }

        /// <summary>
        /// Adds full turns while the angle is below -180 and returns the result as the ease-in
        /// start angle.
        /// </summary>
        private float GetSpinProgressFixed
        {
            get
            {
                float progress = _wheelSpinTransform.localRotation.eulerAngles.z;

                for (; progress < WHEEL_ANLE_THRESHOLD; progress -= FULL_CIRCLE_ANGLE) ;

                return progress;
            }
        }

        private void UpdateSpinProgress(float spinProgress)
        {
            _wheelSpinTransform.localRotation = Quaternion.Euler(0f, 0f, spinProgress);
        }

        /// <summary>
        /// The reward text counts up from 0 to win while moving in, then the reward events fire,
        /// then the text counts down and fades out.
        /// </summary>
        private void ShowWin(long win)
        {
            Path.Action(() =>
            {
                _rewardText.text = GetTotalGotScoreTest(0L);
            })
            .EasingQuadEaseOut(SHOW_REWARD_TIME, 0f, 1f, (progress) =>
            {
                _rewardText.text = GetTotalGotScoreTest((long)Math.Lerp(0f, win, progress));
                SetRewardTextAnimValue(progress);
            })
            .Wait(SHOW_REWARD_WAIT_TIME)
            .Action(() =>
            {
                // PlayerListScale defaults to 1 when unset and is forwarded with the particle
                // event.
                float scale = Model.GetFloat("PlayerListScale", 1f);
                Model.EventManager.Invoke(CommonUtils.Event(Index, "FlyMoneyParticles"), _rewardText.transform.position, FLY_MONEY_PARTICLES_TIME,
                                      FLY_MONEY_PARTICLES_COUNT, FLY_MONEY_PARTICLES_INTERVAL, scale);
                
                // The offset change is limited by a negative offset of type
                // KEF_MONEY_BALANCE_TYPE. An offset of -300 with a win of 500 gives 300, an offset
                // of -800 gives the full 500, and an offset of 0 or more gives 0.
                long balanceOffsetChange = win;
                long kefVortexMoneyOffset = BalanceOffsetStorage.GetBalanceOffset(KEF_MONEY_BALANCE_TYPE, Index);
                if(kefVortexMoneyOffset >= 0)
                {
                    balanceOffsetChange = 0;
                }
                else if( -kefVortexMoneyOffset < win )
                {
                    balanceOffsetChange = -kefVortexMoneyOffset;
                }

                Model.EventManager.Invoke(CommonUtils.Event(Index, "AnimateBalanceOffsetChangeWithDelay"), KEF_MONEY_BALANCE_TYPE, balanceOffsetChange,
                                          Index,
                                          TAKE_REWARD_ANIM_TIME,
                                          FLY_MONEY_PARTICLES_TIME);

                // Receives the full win, independent of the offset change above.
                Model.EventManager.Invoke(CommonUtils.Event(Index, "ShowAddBalanceWithDelay"), win, FLY_MONEY_PARTICLES_TIME);
            })
            .EasingLinear(HIDE_REWARD_TIME, 1f, 0f, (progress) =>
            {
                _rewardText.text = GetTotalGotScoreTest((long)Math.Lerp(0f, win, progress));
                // Only alpha is faded here; the text stays at the end position until
                // SetRewardTextAnimValue is called again.
                _rewardText.alpha = progress;
            })
            ;
        }

        /// <summary>
        /// Zero and negative amounts give an empty string, so the text is blank at the start of the
        /// count-up and at the end of the count-down.
        /// </summary>
        private string GetTotalGotScoreTest(long scores)
        {
            if(scores <= 0)
            {
                return string.Empty;
            }
            else
            {
                return "+" + GameUtils.FormatValue(scores);
            }
        }

        private void SetRewardTextAnimValue(float value)
        {
            _rewardText.transform.position = Vector3.LerpUnclamped(_rewardTextStartPos.position, _rewardTextEndPos.position, value);
            _rewardText.alpha = value;
        }

        #endregion
        /// <summary>
        /// Scratch list for GetRandomSectorWithMult.
        /// </summary>
        private List<int> _sectorsToChoose = new List<int>();

        /// <summary>
        /// One queued spin built from a bet event.
        /// </summary>
        private class WheelSpinOptions
        {
            public int Place;

            public int Bet;
            
            public long Win;
            
            public int Mult;
        }
    }
}
