/*
 * Turns per-player "GotScore" events into flying "+score" labels and a running total panel. Each
 * event rents a FlyingScoreView from a pool and flies it from the given world position to
 * _addGotScoreTextFlyEndPos, adding its win to _totalGotScore on arrival. The panel fades in,
 * publishing its alpha to Model for PlayerIncomeInverseView, and stays up until
 * _showTotalScoreTime passes without an arrival. Hiding fires money-particle and balance-offset
 * events through Model, counts the text down and fades out. The shared Path holds the show and
 * hide timers, guarded by _waitingToShow and _isShowing. On disable, wins still in flight are
 * credited straight to BalanceOffsetStorage.
 */
using System.Collections.Generic;
using Coffee.UIExtensions;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;
using SolreTec.Common.Tools;
using SolreTec.Common.Tools.Indexing;
using SolreTec.ObjectPool;
using TMPro;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Players
{
    public class PlayerIncomeView : AIndexedBinder
    {
        /// <summary>
        /// How long the panel stays after the last arrival before hiding.
        /// </summary>
        [SerializeField] private float _showTotalScoreTime = 2.5f;

        [SerializeField] private CanvasGroup _textCanvas;

        [SerializeField] private TMP_Text _totalGotScoreText;

        [SerializeField] private TextAnimPinger _totalGotScorePinger;

        [SerializeField] private bool _needPlusInScore = true;

        [SerializeField] private UIParticle _totalFlyEndParticles;

        [Space] [SerializeField] private FlyingScoreView _addGotScoreTextPrefab;
        [SerializeField] private Transform _addGotScoreTextFlyEndPos;
        /// <summary>
        /// Created on first receipt of a non-null particles container; OnGotScore assumes it
        /// already exists.
        /// </summary>
        private GameObjectPool<FlyingScoreView> _addScoresPool;

        [Header("Fly Time Options")] [SerializeField]
        private float _flyUpTime = 0.3f;

        [SerializeField] private float _flyToEndTime = 0.55f;
        [SerializeField] private float _flyIntervals = 0.1f;
        [SerializeField] private float _flyMoneyTime = 0.6f;

        [SerializeField] private float _pingTime = 0.15f;

        private Transform _particlesContainer;

        /// <summary>
        /// Offset type used both for BalanceOffsetStorage and for the offset animation event.
        /// </summary>
        protected virtual int BalanceOffsetType => 2;

        protected BalanceOffsetStorage BalanceOffsetStorage =>
            Model.Get<BalanceOffsetStorage>(CommonUtils.FieldBalance(Index, "BalanceOffsetStorage"));

        /// <summary>
        /// _waitingToShow is true from queuing the fade-in until it ends; _isShowing is true from
        /// then until a hide begins.
        /// </summary>
        private bool _waitingToShow;
        private bool _isShowing;

        private const float TOTAL_GOT_SCORE_SHOW_TIME = 0.3f;
        private const float TOTAL_GOT_SCORE_HIDE_TIME = 0.4f;
        private const float WAIT_BEFORE_TOTAL_GOT_SCORE_HIDE_TIME = 0.2f;

        /// <summary>
        /// Wins that have arrived but not yet been sent to the balance.
        /// </summary>
        private long _totalGotScore;

        /// <summary>
        /// Views that are in flight or in their post-arrival pause; removing an entry before
        /// returning it stops a view going back to the pool twice.
        /// </summary>
        private List<FlyingScoreView> _currentAddFlyScores = new List<FlyingScoreView>();

        public PlayerIncomeView()
        {
            AddAwake(AwakeThis);
            AddDisable(DisableThis);
        }

        private void AwakeThis()
        {
            _textCanvas.alpha = 0f;
            _totalGotScoreText.alpha = 1f;
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind<Transform>("OnParticlesContainerChanged", OnChangeParticlesContainer);
            OnChangeParticlesContainer(Model.Get<Transform>("ParticlesContainer"));

            // Publishes the starting alpha, 0 after Awake, so the inverse view starts in step.
            Model.Set(CommonUtils.Field(Index, "IncomePanelAlpha"), _textCanvas.alpha);
        }

        private void OnChangeParticlesContainer(Transform particlesContainer)
        {
            // A null container keeps the previous one.
            if (!particlesContainer)
            {
                return;
            }

            _particlesContainer = particlesContainer;

            // The pool is made only once, so later container changes do not move pooled views.
            if (_addScoresPool == null)
            {
                _addScoresPool =
                    new GameObjectPool<FlyingScoreView>(_addGotScoreTextPrefab, particlesContainer);
            }
        }

        protected override void Bind()
        {
            base.Bind();

            Model.EventManager.Bind<long, Vector3>(CommonUtils.Event(Index, "GotScore"), OnGotScore);
            Model.EventManager.Bind(CommonUtils.Event(Index, "HideScore"), HideScores);
            Model.EventManager.Bind("HideAllScores", HideScores);
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind<long, Vector3>(CommonUtils.Event(Index, "GotScore"), OnGotScore);
            Model.EventManager.UnBind(CommonUtils.Event(Index, "HideScore"), HideScores);
            Model.EventManager.UnBind("HideAllScores", HideScores);

            base.Unbind();
        }

        private void OnGotScore(long win, Vector3 startPos)
        {
            // While inactive, the event is dropped: no label flies and the win is not added.
            if (!isActiveAndEnabled)
            {
                return;
            }

            var addScores = _addScoresPool.Rent();
            _currentAddFlyScores.Add(addScores);
            addScores.Index = Index;
            // Position and scale are reset because a pooled view keeps the end state of its
            // previous flight.
            addScores.transform.position = startPos;
            addScores.transform.localScale = Vector3.one;
            addScores.Scores = win;
            addScores.FlyUpAndCurve(_addGotScoreTextFlyEndPos, _flyUpTime, _flyToEndTime,
                () =>
                {
                    _totalGotScorePinger.ScalePingAnim(_pingTime, _pingTime, 1.1f);
                },
                () =>
                {
                    // The total grows on arrival, not when the event comes; if the panel is
                    // already up, the hide timer restarts.
                    _totalGotScore += win;
                    _totalGotScoreText.text = GetTotalGotScoreTest(_totalGotScore);
                    _totalFlyEndParticles.Play();
                    if (_isShowing)
                    {
                        UpdateTimer();
                    }
                }, () =>
                {
                    // Remove returns false if DisableThis already returned and cleared the view.
                    if (_currentAddFlyScores.Remove(addScores))
                    {
                        _addScoresPool.Return(addScores);
                    }
                });

            // A show is already queued, so extra wins only fly.
            if (_waitingToShow)
            {
                return;
            }

            // If the panel is already showing, this cancels the pending hide, and UpdateTimer
            // re-arms it when this flight arrives.
            Path.StopPath();

            if (!_isShowing)
            {
                _waitingToShow = true;
                // When the panel is almost invisible (alpha below 0.05), its fade-in is held back.
                if (_textCanvas.alpha < 0.05f)
                {
                    Path.Wait(_flyUpTime); // ждем, пока первый копеечный кошелек долетит
                }

                AddShowTotalScoresToPath();

                // With defaults the wait is 0.55 − 0.3 + 2.5 = 2.75 s. After the 0.3 s hold and
                // the 0.3 s fade, the hide lands at 3.35 s, which is 2.5 s after the first arrival
                // at 0.3 + 0.55 = 0.85 s.
                Path.Wait(_flyToEndTime - TOTAL_GOT_SCORE_SHOW_TIME + _showTotalScoreTime)
                    .Action(HideTotalScores);
            }
        }

        private void UpdateTimer()
        {
            Path.StopPath();
            Path.Wait(_showTotalScoreTime).Action(HideTotalScores);
        }

        private void HideScores()
        {
            // Hide requests are ignored while the panel is fading in or already hidden.
            if (!_isShowing)
            {
                return;
            }

            Path.StopPath();
            HideTotalScores();
        }

        private void AddShowTotalScoresToPath()
        {
            var startTextAlpha = _textCanvas.alpha;

            Path.Action(() =>
                {
                    // Re-read inside the step, because it may run after a wait while the alpha has
                    // changed.
                    startTextAlpha = _textCanvas.alpha;
                    _totalGotScoreText.alpha = 1f;
                    _totalGotScoreText.text = GetTotalGotScoreTest(_totalGotScore);
                })
                .EasingLinear(TOTAL_GOT_SCORE_SHOW_TIME, 0, 1f,
                    progress =>
                    {
                        _textCanvas.alpha = Mathf.Lerp(startTextAlpha, 1f, progress);
                        Model.Set(CommonUtils.Field(Index, "IncomePanelAlpha"), _textCanvas.alpha);
                    })
                .Action(() =>
                {
                    _isShowing = true;
                    _waitingToShow = false;
                });
        }

        private void HideTotalScores()
        {
            var startTextAlpha = _textCanvas.alpha;

            // While labels are still flying, the gathered total is sent now and zeroed, and the
            // panel stays up with a fresh timer instead of fading.
            if (_currentAddFlyScores.Count > 0)
            {
                FlyMoneyParticlesToBalance(_totalGotScore);

                _totalGotScore = 0;

                UpdateTimer();
                return;
            }

            // Both are overwritten by the first step when it runs.
            long wasScores = _totalGotScore, wasScoresThreshold = _totalGotScore;
            Path
                .Action(() =>
                {
                    _isShowing = false;

                    FlyMoneyParticlesToBalance(_totalGotScore);

                    SendTotalGotScoreEvent(_totalGotScore);

                    wasScores = _totalGotScore;
                    // The text counts from the full total to 66% over 0.2 s, then to 0 during the
                    // fade; 1000 goes to 660 and then 0, with casts truncating.
                    wasScoresThreshold = (long) (_totalGotScore * 0.66f);
                    _totalGotScore = 0;
                })
                .EasingLinear(WAIT_BEFORE_TOTAL_GOT_SCORE_HIDE_TIME, 0, 1f,
                    progress =>
                    {
                        _totalGotScoreText.text = GetTotalGotScoreTest((long) Mathf.Lerp(
                            wasScores,
                            wasScoresThreshold
                            , progress));
                    })
                .EasingLinear(TOTAL_GOT_SCORE_HIDE_TIME, 0, 1f,
                    progress =>
                    {
                        _textCanvas.alpha = Mathf.Lerp(startTextAlpha, 0f, progress);
                        Model.Set(CommonUtils.Field(Index, "IncomePanelAlpha"), _textCanvas.alpha);
                        _totalGotScoreText.text = GetTotalGotScoreTest((long) Mathf.Lerp(
                            wasScoresThreshold,
                            0f
                            , progress));
                    });
        }

        protected virtual void SendTotalGotScoreEvent(long totalGotScore)
        {
        }

        private void FlyMoneyParticlesToBalance(long balance)
        {
            // One particle per 200, clamped to 3..8: 500 gives 3, 1000 gives 5, 5000 gives 8.
            int flyCount = System.Math.Clamp((int) (balance / 200), 3, 8);
            float needScale = Model.GetFloat("PlayerListScale", 1);

            Model.EventManager.Invoke(CommonUtils.Event(Index, "FlyMoneyParticles"),
                _addGotScoreTextFlyEndPos.position, _flyMoneyTime, flyCount, _flyIntervals, needScale);

            // Time at which the last particle launches: 5 particles at 0.1 s intervals give 0.4 s,
            // passed along with the fly time.
            var flyEndTime = (flyCount - 1) * _flyIntervals;
            Model.EventManager.Invoke(CommonUtils.Event(Index, "AnimateBalanceOffsetChangeWithDelay"),
                BalanceOffsetType, balance, Index, flyEndTime, _flyMoneyTime);
        }

        private string GetTotalGotScoreTest(long scores)
        {
            // Zero or less gives an empty string, so the text vanishes as the countdown reaches 0.
            if (scores <= 0)
            {
                return string.Empty;
            }

            return _needPlusInScore
                ? "+" + GameUtils.FormatValue(scores)
                : GameUtils.FormatValue(scores);
        }

        private void DisableThis()
        {
            // With an Index of 0 or less, disabling skips all cleanup.
            if (Index <= 0)
            {
                return;
            }

            Path.StopPath();

            if (_currentAddFlyScores.Count > 0)
            {
                // In-flight wins are folded into the total, so they are credited rather than lost.
                foreach (var flyingScore in _currentAddFlyScores)
                {
                    flyingScore.ResetAnimation();
                    _addScoresPool.Return(flyingScore);
                    _totalGotScore += flyingScore.Scores;
                }

                _currentAddFlyScores.Clear();
            }

            if (_totalGotScore > 0)
            {
                // Credited directly to the storage with no particles or animation.
                BalanceOffsetStorage.ChangeBalanceOffset(BalanceOffsetType, _totalGotScore, Index);
                _totalGotScore = 0;
            }

            // Resets the panel and both flags, so the next event starts from hidden.
            _textCanvas.alpha = 0;
            Model.Set(CommonUtils.Field(Index, "IncomePanelAlpha"), 0f);
            _isShowing = false;
            _waitingToShow = false;
        }
    }
}
