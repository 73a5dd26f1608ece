/*
 * Animates one Plinko ball from its drop point through a precomputed grid path, then records and
 * reports its bet result. BeginDrop resets state and writes a start entry to this place's LastBets
 * list. It then chains onto Path an entry segment (QueueFirst), one segment per consecutive pair
 * of path items (QueueNextPart, which may swap in a two-leg nail bounce through AddBouncePart),
 * and a finish (QueueLast into a cup, or SendOut off the board). Each segment moves the ball along
 * a quadratic Bezier through _startPos, _midPoint and _endPos and hits the grid object it leaves.
 * While a segment runs, _currentSegmentMovement and _currentSegmentT let a screen-ratio change
 * rebuild its points, and _getLastStartPos carries the previous segment's end-point function into
 * the next. BallCurrentBet starts at the bet, is scaled by MultBet and MultBetOnEnd, and is
 * compared with TotalWin in OnBallDropEnd.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Plinko.Data;
using SolreTec.Plinko.Gameplay;
using SolreTec.Plinko.Views.GridObjects;
using SolreTec.Plinko.Views.GridObjects.Cups;
using SolreTec.Plinko.Views.GridObjects.Nails;
using SolreTec.Plinko.Views.GridObjects.Zeros;
using UnityEngine;

namespace SolreTec.Plinko.Views.Balls
{
    public class PlinkoBall : AIndexedBinder
    {
        [SerializeField]
        private Transform _ballRotation;
        [Space]
        [SerializeField]
        private RectTransform _ballShineContainer;
        /// <summary>
        /// One localScale per bonus stage. Index 0 is the scale set by ResetBonus, and
        /// BallCurrentBonus indexes into this array, so it needs at least one entry.
        /// </summary>
        [SerializeField]
        private Vector3[] _ballShineScaleStages;
        /// <summary>
        /// Maps the linear 0..1 progress of the shine animation to the lerp factor. Curve values
        /// outside 0..1 overshoot the stage scale because the lerp is unclamped.
        /// </summary>
        [SerializeField]
        private AnimationCurve _shineScaleCurve;
        /// <summary>
        /// _minRotation and _maxRotation bound the random spin speed picked for each segment.
        /// UpdateRotation multiplies that speed by 100 to get degrees per second.
        /// </summary>
        [SerializeField] private float _minRotation = 3f;
        [SerializeField] private float _maxRotation = 6f;
        [SerializeField] private float _shineScaleTime = 0.5f;

        /// <summary>
        /// Down options are picked at random for downward steps and for the exit, and side options
        /// for pure Left or Right steps. Each option supplies Duration, MidpointX_Normalized and
        /// MidpointY for the curve's control point.
        /// </summary>
        [Header("Animation options")]
        [SerializeField]
        private BallAnimationOptions[] _downAnimationOptions;
        [SerializeField]
        private BallAnimationOptions[] _sideAnimationOptions;
        /// <summary>
        /// Used for both legs of a nail bounce, with the randomized duration split 55/45 between
        /// them.
        /// </summary>
        [SerializeField]
        private BallAnimationOptions _bounceAnimationOptions;
        /// <summary>
        /// Shapes only the entry segment from the spawn transform to the first grid object.
        /// </summary>
        [SerializeField]
        private BallAnimationOptions _startAnimationOptions;

        [Header("Debug")]
        private MwPlinkoBet _betData;
        /// <summary>
        /// Set by BeginDrop. Segment i runs from element i to element i+1, and the code treats each
        /// element's Direction as the move into that element.
        /// </summary>
        private PathfinderItem[] _ballPath;
        /// <summary>
        /// _startDropTime and _ballDropGuid identify this drop's LastBets entry, so
        /// UpdateNewBetOnResult can find it again.
        /// </summary>
        private DateTime _startDropTime;
        private Guid _ballDropGuid;
        /// <summary>
        /// Spin speed in hundredths of degrees per second, signed by direction. A value of zero
        /// stops UpdateRotation.
        /// </summary>
        private float _rotationSpeed;

        /// <summary>
        /// Child IIndexed components, filled once by TryInitIndexed.
        /// </summary>
        private List<IIndexed> _indexedList = new List<IIndexed>();

        /// <summary>
        /// The entry segment lasts 0.16 s and scales the ball from 0.2 to 1. END_BALL_ANIM_TIME is
        /// the 1-to-0 shrink used on a losing finish.
        /// </summary>
        private const float START_BALL_DROP_TIME = 0.16f;
        public const float END_BALL_ANIM_TIME = 0.15f;
        private const float BALL_START_SCALE = 0.2f;

        private bool _indexedInited;

        /// <summary>
        /// Progress 0..1 of the running segment. It is replayed into _currentSegmentMovement after
        /// a screen-ratio change.
        /// </summary>
        private float _currentSegmentT;
        /// <summary>
        /// Rebuilds the running segment's curve points. It is set when a segment starts and cleared
        /// when the segment ends, so null means there is nothing to rebuild.
        /// </summary>
        private Action<float> _currentSegmentMovement;

        /// <summary>
        /// End-point function of the previous segment, used as the start when a segment is rebuilt.
        /// When it is null, the start falls back to the from object's top hit position.
        /// </summary>
        private Func<Vector3> _getLastStartPos;

        /// <summary>
        /// Control points shared by every segment except the entry, which keeps its start and end
        /// in locals.
        /// </summary>
        private Vector3 _startPos;
        private Vector3 _midPoint;
        private Vector3 _endPos;

        public MwPlinkoBet BetData => _betData;

        /// <summary>
        /// Starts at the bet and is multiplied during the flight. OnBallDropEnd expects it to equal
        /// TotalWin at the end.
        /// </summary>
        public long BallCurrentBet { get; private set; }
        public int BallCurrentBonus { get; private set; }

        /// <summary>
        /// Registers UpdateRotation through AddUpdate at construction, so the ball spins whenever
        /// _rotationSpeed is non-zero.
        /// </summary>
        public PlinkoBall()
        {
            AddUpdate(UpdateRotation);
        }

        /// <summary>
        /// Collects the IIndexed components below this object only once. The true argument includes
        /// inactive children, and this component is removed because GetComponentsInChildren also
        /// returns the object's own components.
        /// </summary>
        private void TryInitIndexed()
        {
            if (_indexedInited)
                return;

            GetComponentsInChildren(true, _indexedList);
            _indexedList.Remove(this);
            _indexedInited = true;
        }

        /// <summary>
        /// Copies this ball's Index to every collected child, so they all follow the same place.
        /// </summary>
        protected override void Bind()
        {
            base.Bind();
            TryInitIndexed();
            foreach (var binder in _indexedList)
            {
                binder.Index = Index;
            }
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            // Subscribes to the screen-ratio event, so the running segment can be recomputed for
            // the new layout.
            AutoBind("OnScreenRatioChanged", OnScreenRatioChanged);
        }

        /// <summary>
        /// Inactive balls are ignored. Otherwise the method waits one frame on a separate path from
        /// CreateNewPath(false) instead of Path, then calls CheckSizeCoroutine.
        /// </summary>
        private void OnScreenRatioChanged()
        {
            if (!gameObject.activeSelf)
                return;

            CreateNewPath(false)
                .WaitFrame()
                .Action(CheckSizeCoroutine);
        }

        private void CheckSizeCoroutine()
        {
            Debug.Log("Try remove ball");
            // Recomputes the current segment's start, control and end points at its current
            // progress. The easing callback then moves the ball along the updated points.
            _currentSegmentMovement?.Invoke(_currentSegmentT);
        }

        /// <summary>
        /// Order matters here. The bet data and Index are set before OnBallStartDrop is raised and
        /// before the statistics entry is written. Path.StopPath runs before the new segments are
        /// chained onto Path.
        /// </summary>
        public void BeginDrop(MwPlinkoBet bet, PathfinderItem[] ballFlyPath, Transform startPosTransform, Quaternion startRot, float startRotationSpeed, Action onDropEnd)
        {
            _betData = bet;

            _ballPath = ballFlyPath;
            _startDropTime = DateTime.Now;
            _ballDropGuid = Guid.NewGuid();

            Index = bet.Place;

            SetBet(bet.Bet);

            ResetBonus();
            Model.EventManager.Invoke("OnBallStartDrop", this);

            AddNewBetToStatisticOnStart();

            transform.SetPositionAndRotation(startPosTransform.position, startRot);
            _rotationSpeed = startRotationSpeed;

            Path.StopPath();
            // The ball body starts at scale 0, so it stays invisible until the entry segment grows
            // it.
            SetEndBallAnimProgress(0f);
            QueueFirst(startPosTransform);

            // Segment i goes from item i to item i+1, so a path of n items yields n-1 segments. A
            // one-item path gets only the entry and the finish.
            for (int i = 0; i < _ballPath.Length - 1; i++)
            {
                QueueNextPart(i);
            }

            QueueLast(onDropEnd);
        }

        /// <summary>
        /// Entry segment: flies from startPosTransform to the first grid object over
        /// START_BALL_DROP_TIME while growing from BALL_START_SCALE to full size.
        /// </summary>
        private void QueueFirst(Transform startPosTransform)
        {
            AGridObject to = _ballPath[0].GridObject;
            Vector3 startPos, endPos;

            // Reads the start from the transform on every call, so a rebuild follows a moved spawn
            // point. The control point sits MidpointX_Normalized of the way across and MidpointY
            // above the start. Example: start (0, 5), end x 10, normalized 0.3 and MidpointY 2
            // give a mid point of (3, 7).
            void SetPositions()
            {
                startPos = startPosTransform.position;
                endPos = GetEndPos();
                _midPoint = new Vector3(
                    Mathf.Lerp(startPos.x, endPos.x, _startAnimationOptions.MidpointX_Normalized),
                    startPos.y + _startAnimationOptions.MidpointY,
                    startPos.z);
            }

            // Lands on the side of the first object that the next move heads towards. Right or
            // BottomRight uses the right hit, BottomLeft or Left uses the left hit, and anything
            // else, or a single-item path, uses the top.
            Vector3 GetEndPos()
            {
                if (_ballPath.Length > 1)
                {
                    switch (_ballPath[1].Direction)
                    {
                        case PathfinderItem.Directions.Right:
                            return to.GetRandomRightHitPos();
                        case PathfinderItem.Directions.BottomRight:
                            return to.GetRandomRightHitPos();
                        case PathfinderItem.Directions.BottomLeft:
                            return to.GetRandomLeftHitPos();
                        case PathfinderItem.Directions.Left:
                            return to.GetRandomLeftHitPos();
                        default:
                            return to.GetTopHitPos();
                    }
                }

                return to.GetTopHitPos();
            }

            SetPositions();

            EasingPath
                .EasingLinear(Path.Action(() =>
                {
                    // Set inside the leading action, so rebuilds apply only while this segment
                    // runs.
                    _currentSegmentMovement = delegate(float t)
                    {
                        SetPositions();
                        QuadraticBezierLerp(startPos, _midPoint, endPos, t);
                    };
                }), START_BALL_DROP_TIME, 0f, 1f, (t) =>
                {
                    _currentSegmentT = t;
                    transform.position = QuadraticBezierLerp(startPos, _midPoint, endPos, t);
                    // Scale goes from 0.2 at t=0 to 1 at t=1; at t=0.5 it is 0.6.
                    SetEndBallAnimProgress(Mathf.Lerp(BALL_START_SCALE, 1f, t));
                })
                .Action(delegate
                {
                    _currentSegmentMovement = null;
                    // Hands the next segment this object's end-point function for rebuilds.
                    _getLastStartPos = GetEndPos;
                });
        }

        /// <summary>
        /// Does nothing before any bet is set. A mismatch between TotalWin and BallCurrentBet is
        /// only logged, and the statistics entry is still updated. ShowWin, keyed by Index, fires
        /// only when TotalWin is positive.
        /// </summary>
        private void OnBallDropEnd()
        {
            if (_betData == null)
            {
                return;
            }

            if (_betData.TotalWin != BallCurrentBet)
            {
                Log.Error($"Different bet result on animation and in data. Need = {_betData.TotalWin}, on ball = {BallCurrentBet}");
            }

            UpdateNewBetOnResult();

            if (_betData.TotalWin <= 0L)
            {
                return;
            }

            Model.EventManager.Invoke(CommonUtils.Event(Index, "ShowWin"), _betData);
        }

        /// <summary>
        /// Writes an unfinished entry (OnEnd false, zero payout) at the front of this place's
        /// LastBets list. It then trims the list to the 20 newest entries and refreshes the model
        /// field.
        /// </summary>
        private void AddNewBetToStatisticOnStart()
        {
            LastBetStatisticalData statisticalData = new LastBetStatisticalData
            {
                Guid = _ballDropGuid,
                Time = _startDropTime,
                Type = ELastBetDataType.BET,
                Bet = _betData.Bet,
                OnEnd = false,
                PayKf = 0,
                Profit = 0
            };

            var data = Model.Get(CommonUtils.Field(_betData.Place, "LastBets"), (List<LastBetStatisticalData>)null);
            data.Insert(0, statisticalData);
            while (data.Count > 20)
            {
                data.RemoveAt(data.Count - 1);
            }
            Model.Refresh(CommonUtils.Field(_betData.Place, "LastBets"));
        }

        /// <summary>
        /// Replaces this drop's entry, matched by Guid, with the finished one carrying TotalKf and
        /// TotalWin. If 20 newer drops have been logged since, the entry has been trimmed away and
        /// nothing changes.
        /// </summary>
        private void UpdateNewBetOnResult()
        {
            var data = Model.Get(CommonUtils.Field(_betData.Place, "LastBets"), (List<LastBetStatisticalData>)null);
            var index = data.FindIndex(x => x.Guid == _ballDropGuid);
            if (index < 0)
            {
                return;
            }
            LastBetStatisticalData betData = new LastBetStatisticalData
            {
                Guid = _ballDropGuid,
                Time = _startDropTime,
                Type = ELastBetDataType.BET,
                Bet = _betData.Bet,
                OnEnd = true,
                PayKf = _betData.TotalKf,
                Profit = _betData.TotalWin
            };
            data[index] = betData;
            Model.Refresh(CommonUtils.Field(_betData.Place, "LastBets"));
        }

        private void SetBet(long bet)
        {
            BallCurrentBet = bet;
            UpdateBetText();
        }

        /// <summary>
        /// Applies an integer multiplier immediately and raises OnBallBetChanged with the new
        /// value.
        /// </summary>
        public void MultBet(long mult)
        {
            BallCurrentBet *= mult;
            UpdateBetText();
        }

        /// <summary>
        /// The multiplier is in hundredths: a bet of 500 times 150 gives 75000, and dividing by 100
        /// gives 750. Integer division truncates, and a result of 0 or less is not announced.
        /// </summary>
        public void MultBetOnEnd(long mult)
        {
            BallCurrentBet *= mult;
            BallCurrentBet /= 100L;
            if (BallCurrentBet > 0L)
            {
                UpdateBetText();
            }
        }

        private void UpdateBetText()
        {
            Model.EventManager.Invoke("OnBallBetChanged", this, BallCurrentBet);
        }

        /// <summary>
        /// Hides the shine and resets it to the stage 0 scale.
        /// </summary>
        public void ResetBonus()
        {
            BallCurrentBonus = 0;
            _ballShineContainer.gameObject.SetActive(false);
            _ballShineContainer.localScale = _ballShineScaleStages[0];
        }

        /// <summary>
        /// Moves up one stage but never past the last. At the top stage the early return skips the
        /// animation: with three stages and bonus 2, Min(2, 3) is 2, which is not above 2.
        /// </summary>
        public void IncreaseBonus()
        {
            int newBonusStage = Math.Min(_ballShineScaleStages.Length - 1, BallCurrentBonus + 1);

            if (newBonusStage <= BallCurrentBonus)
                return;

            BallCurrentBonus = newBonusStage;
            ShowScaleAnim();
        }

        /// <summary>
        /// Animates from the container's current scale, so a stage change during an animation
        /// continues from the present size. It runs on its own path from CreateNewPath(false)
        /// rather than on Path.
        /// </summary>
        private void ShowScaleAnim()
        {
            _ballShineContainer.gameObject.SetActive(true);
            var startScale = _ballShineContainer.localScale;
            var endScale = _ballShineScaleStages[BallCurrentBonus];
            EasingPath.EasingLinear(CreateNewPath(false), _shineScaleTime, 0f, 1f, delegate(float progress)
            {
                var easedProgress = _shineScaleCurve.Evaluate(progress);
                _ballShineContainer.localScale = Vector3.LerpUnclamped(startScale, endScale, easedProgress);
            });
        }

        /// <summary>
        /// Chains the segment from item currentPathID to item currentPathID+1, or hands it to
        /// AddBouncePart. Random.Range(0, 3) on ints returns 0, 1 or 2, so a bounce is attempted
        /// two times in three, and only when an item after the target exists.
        /// </summary>
        public void QueueNextPart(int currentPathID)
        {
            var hasBounce = UnityEngine.Random.Range(0, 3) > 0;
            var canSwitchNext = _ballPath.Length > currentPathID + 2;

            AGridObject from = _ballPath[currentPathID].GridObject;
            PathfinderItem to = _ballPath[currentPathID + 1];

            if (hasBounce && canSwitchNext)
            {
                bool rightBounce;
                // A right bounce needs a BottomRight move and a right neighbour of from that is a
                // GridNail and not IsX2. The left case mirrors this.
                if (to.IsBottomRight && from.Near[PathfinderItem.Directions.Right].GridObject is GridNail rightNear1 && rightNear1 != null)
                {
                    rightBounce = !rightNear1.IsX2;
                }
                else
                {
                    rightBounce = false;
                }

                bool leftBounce;
                if (to.IsBottomLeft && from.Near[PathfinderItem.Directions.Left].GridObject is GridNail leftNear1 && leftNear1 != null)
                {
                    leftBounce = !leftNear1.IsX2;
                }
                else
                {
                    leftBounce = false;
                }

                // The bounce is used only if a right bounce is followed by an item that
                // IsLeftOrDown, or a left bounce by one that IsRightOrDown. && binds tighter than
                // ||, so each side is checked as a pair.
                if (rightBounce && _ballPath[currentPathID + 2].IsLeftOrDown || leftBounce && _ballPath[currentPathID + 2].IsRightOrDown)
                {
                    AddBouncePart(currentPathID);
                    return;
                }
            }

            var dir = to.Direction;
            BallAnimationOptions srcPart;

            // Runs when the segment starts. It hits from, takes the ball's actual position as the
            // start, and picks a fresh spin that is negative for Right, BottomRight and TopRight
            // moves.
            void MovePart()
            {
                from.Hit(this);
                SetPositions(false);
                _rotationSpeed = UnityEngine.Random.Range(_minRotation, _maxRotation);
                if (dir == PathfinderItem.Directions.Right || dir == PathfinderItem.Directions.BottomRight || dir == PathfinderItem.Directions.TopRight)
                {
                    _rotationSpeed *= -1f;
                }
                _currentSegmentMovement = delegate(float t)
                {
                    SetPositions(true);
                    QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                };
            }

            // updateStart false reads the live position. True, used by rebuilds, derives the start
            // from the previous segment's end-point function, or from from's top hit position.
            void SetPositions(bool updateStart)
            {
                if (updateStart)
                {
                    _startPos = _getLastStartPos?.Invoke() ?? from.GetTopHitPos();
                }
                else
                {
                    _startPos = transform.position;
                }
                _endPos = GetEndPos();
                _midPoint = new Vector3(
                    Mathf.Lerp(_startPos.x, _endPos.x, srcPart.MidpointX_Normalized),
                    _startPos.y + srcPart.MidpointY,
                    _startPos.z);
            }

            // The end point on to depends on the move after it, as in QueueFirst. The last item,
            // or any upward move, lands on its top.
            Vector3 GetEndPos()
            {
                if (_ballPath.Length > currentPathID + 2)
                {
                    PathfinderItem.Directions nextDir = _ballPath[currentPathID + 2].Direction;

                    switch (nextDir)
                    {
                        case PathfinderItem.Directions.Right:
                            return to.GridObject.GetRandomRightHitPos();
                        case PathfinderItem.Directions.BottomRight:
                            return to.GridObject.GetRandomRightHitPos();
                        case PathfinderItem.Directions.BottomLeft:
                            return to.GridObject.GetRandomLeftHitPos();
                        case PathfinderItem.Directions.Left:
                            return to.GridObject.GetRandomLeftHitPos();
                        case PathfinderItem.Directions.Up:
                        case PathfinderItem.Directions.TopLeft:
                        case PathfinderItem.Directions.TopRight:
                        default:
                            return to.GridObject.GetTopHitPos();
                    }
                }

                return to.GridObject.GetTopHitPos();
            }

            // Pure Left or Right steps use side options, and every other direction uses down
            // options. srcPart is assigned here, before the path callbacks that read it are
            // chained.
            switch (dir)
            {
                case PathfinderItem.Directions.Right:
                    srcPart = _sideAnimationOptions[UnityEngine.Random.Range(0, _sideAnimationOptions.Length)];
                    break;
                case PathfinderItem.Directions.Left:
                    srcPart = _sideAnimationOptions[UnityEngine.Random.Range(0, _sideAnimationOptions.Length)];
                    break;
                case PathfinderItem.Directions.BottomRight:
                case PathfinderItem.Directions.BottomLeft:
                case PathfinderItem.Directions.Up:
                case PathfinderItem.Directions.TopLeft:
                case PathfinderItem.Directions.TopRight:
                default:
                    srcPart = _downAnimationOptions[UnityEngine.Random.Range(0, _downAnimationOptions.Length)];
                    break;
            }

            // Duration varies by ±10%: a 0.5 s option runs between 0.45 and 0.55 s.
            var time = srcPart.Duration * UnityEngine.Random.Range(0.9f, 1.1f);
            EasingPath
                .EasingLinear(Path.Action(() => MovePart()), time, 0f, 1f, (t) =>
                {
                    _currentSegmentT = t;
                    transform.position = QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                })
                .Action(() =>
                {
                    // The next segment's rebuild starts from this segment's end-point function.
                    _getLastStartPos = GetEndPos;
                    _currentSegmentMovement = null;
                });
        }

        /// <summary>
        /// Builds two legs: from the current object to the side of the neighbouring nail, then from
        /// there to the target item. Both legs use _bounceAnimationOptions, taking 55% and 45% of
        /// the randomized duration.
        /// </summary>
        public void AddBouncePart(int currentPathID)
        {
            AGridObject from = _ballPath[currentPathID].GridObject;
            AGridObject to = _ballPath[currentPathID + 1].GridObject;

            PathfinderItem.Directions dir = _ballPath[currentPathID + 1].Direction;
            AGridObject bounceTarget;
            // A BottomRight move bounces off the right neighbour; any other direction bounces off
            // the left one.
            if (dir == PathfinderItem.Directions.BottomRight)
            {
                bounceTarget = _ballPath[currentPathID].GridObject.Near[PathfinderItem.Directions.Right].GridObject;
            }
            else
            {
                bounceTarget = _ballPath[currentPathID].GridObject.Near[PathfinderItem.Directions.Left].GridObject;
            }

            var srcPart = _bounceAnimationOptions;
            var time = srcPart.Duration * UnityEngine.Random.Range(0.9f, 1.1f);

            void MovePart1()
            {
                from.Hit(this);
                SetPositionsToBounce(false);
                _rotationSpeed = UnityEngine.Random.Range(_minRotation, _maxRotation);
                if (dir == PathfinderItem.Directions.Right || dir == PathfinderItem.Directions.BottomRight || dir == PathfinderItem.Directions.TopRight)
                {
                    _rotationSpeed *= -1f;
                }
                _currentSegmentMovement = delegate(float t)
                {
                    SetPositionsToBounce(true);
                    QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                };
            }

            void SetPositionsToBounce(bool updateStart)
            {
                if (updateStart)
                {
                    _startPos = _getLastStartPos?.Invoke() ?? from.GetTopHitPos();
                }
                else
                {
                    _startPos = transform.position;
                }

                // Moving BottomRight, the ball meets the nail's left side; otherwise it meets the
                // right side.
                if (dir == PathfinderItem.Directions.BottomRight)
                {
                    _endPos = bounceTarget.GetLeftSideBouncePos();
                }
                else
                {
                    _endPos = bounceTarget.GetRightSideBouncePos();
                }

                _midPoint = new Vector3(
                    Mathf.Lerp(_startPos.x, _endPos.x, srcPart.MidpointX_Normalized),
                    _startPos.y + srcPart.MidpointY,
                    _startPos.z);
            }

            // Second leg: hits the bounce nail, starts from the ball's current position and aims
            // at to's end point.
            void MovePart2()
            {
                _rotationSpeed *= -1f;
                bounceTarget.Hit(this);
                SetPositionsWithBounce(false);
                _rotationSpeed = UnityEngine.Random.Range(_minRotation, _maxRotation);
                if (dir == PathfinderItem.Directions.Right || dir == PathfinderItem.Directions.BottomRight || dir == PathfinderItem.Directions.TopRight)
                {
                    _rotationSpeed *= -1f;
                }
                _currentSegmentMovement = delegate(float t)
                {
                    SetPositionsWithBounce(true);
                    QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                };
            }

            void SetPositionsWithBounce(bool updateStart)
            {
                if (updateStart)
                {
                    _startPos = _getLastStartPos?.Invoke() ?? from.GetTopHitPos();
                }
                else
                {
                    _startPos = transform.position;
                }
                _endPos = GetEndPos();
                _midPoint = new Vector3(
                    Mathf.Lerp(_startPos.x, _endPos.x, srcPart.MidpointX_Normalized),
                    _startPos.y + srcPart.MidpointY,
                    _startPos.z);
            }

            // End-point function of the first leg. It is published so a rebuild of the second leg
            // restarts from the nail side.
            Vector3 GetBouncePos()
            {
                Vector3 bouncePos;
                if (dir == PathfinderItem.Directions.BottomRight)
                {
                    bouncePos = bounceTarget.GetLeftSideBouncePos();
                }
                else
                {
                    bouncePos = bounceTarget.GetRightSideBouncePos();
                }
                return bouncePos;
            }

            Vector3 GetEndPos()
            {
                if (_ballPath.Length > currentPathID + 2)
                {
                    PathfinderItem.Directions nextDir = _ballPath[currentPathID + 2].Direction;

                    switch (nextDir)
                    {
                        case PathfinderItem.Directions.Right:
                            return to.GetRandomRightHitPos();
                        case PathfinderItem.Directions.BottomRight:
                            return to.GetRandomRightHitPos();
                        case PathfinderItem.Directions.BottomLeft:
                            return to.GetRandomLeftHitPos();
                        case PathfinderItem.Directions.Left:
                            return to.GetRandomLeftHitPos();
                        default:
                            return to.GetTopHitPos();
                    }
                }

                return to.GetTopHitPos();
            }

            // The first leg's closing action publishes GetBouncePos and sets up the second leg at
            // once, so no separate leading action is chained for that leg.
            var toBouncePath = EasingPath
                .EasingLinear(Path.Action(() => MovePart1()), time * 0.55f, 0f, 1f, (t) =>
                {
                    _currentSegmentT = t;
                    transform.position = QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                })
                .Action(delegate
                {
                    _getLastStartPos = GetBouncePos;
                    MovePart2();
                });

            // Example: Duration 0.4 with a factor of 1.0 gives legs of 0.22 s and 0.18 s.
            EasingPath
                .EasingLinear(toBouncePath, time * 0.45f, 0f, 1f, (t) =>
                {
                    _currentSegmentT = t;
                    transform.position = QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                })
                .Action(() =>
                {
                    _getLastStartPos = GetEndPos;
                    _currentSegmentMovement = null;
                });
        }

        /// <summary>
        /// Finishes the flight. A non-Out last item should hold a GridCup, which is hit before the
        /// end sequence; any other object only logs an error, and the end sequence still runs. An
        /// Out item leaves the board through SendOut instead.
        /// </summary>
        private void QueueLast(Action onDropEnd)
        {
            var last = _ballPath[_ballPath.Length - 1];
            if (last.Type != PathfinderItem.Types.Out)
            {
                // True only when the last object is a GridCup.
                if (last.GridObject as GridCup)
                {
                    Path.Action(() => last.GridObject.Hit(this));
                }
                else
                {
                    Log.Error($"Error on ball drop. No cup on position {last.GridPos}");
                }
                QueueOnBallEnd(onDropEnd);
                return;
            }

            PathfinderItem.Directions outDir;
            // Exits BottomRight when that neighbour is Out; otherwise it exits BottomLeft without
            // checking that side.
            if (last.GridObject.Near[PathfinderItem.Directions.BottomRight].Type == PathfinderItem.Types.Out)
            {
                outDir = PathfinderItem.Directions.BottomRight;
            }
            else
            {
                outDir = PathfinderItem.Directions.BottomLeft;
            }
            SendOut(last.GridObject, outDir, onDropEnd);
        }

        /// <summary>
        /// Exit segment lasting 1.5 to 1.8 s that ends 3 units to the side and 50 below the start.
        /// Its closing action runs OnBallDropEnd and then onDropEnd, skipping the cup end sequence
        /// and its shrink.
        /// </summary>
        private void SendOut(AGridObject from, PathfinderItem.Directions outDir, Action onDropEnd)
        {
            var srcPart = _downAnimationOptions[UnityEngine.Random.Range(0, _downAnimationOptions.Length)];

            EasingPath
                .EasingLinear(Path.Action(() =>
                {
                    from.Hit(this);
                    SetPositions(false);
                    _rotationSpeed = UnityEngine.Random.Range(_minRotation, _maxRotation);
                    if (outDir == PathfinderItem.Directions.Right || outDir == PathfinderItem.Directions.BottomRight || outDir == PathfinderItem.Directions.TopRight)
                    {
                        _rotationSpeed *= -1f;
                    }
                    _currentSegmentMovement = delegate(float t)
                    {
                        SetPositions(true);
                        QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                    };
                }), UnityEngine.Random.Range(1.5f, 1.8f), 0f, 1f, (t) =>
                {
                    _currentSegmentT = t;
                    transform.position = QuadraticBezierLerp(_startPos, _midPoint, _endPos, t);
                })
                .Action(delegate
                {
                    _currentSegmentMovement = null;
                    _getLastStartPos = null;
                    OnBallDropEnd();
                    onDropEnd();
                });

            void SetPositions(bool updateStart)
            {
                if (updateStart)
                {
                    _startPos = _getLastStartPos?.Invoke() ?? from.GetTopHitPos();
                }
                else
                {
                    _startPos = transform.position;
                }

                // Only the three leftward directions move left; every other direction, BottomRight
                // included, moves right. The end z is forced to 0, while the control point keeps
                // the start's z.
                float offsetX = 3f;
                float endY = 50f;
                switch (outDir)
                {
                    case PathfinderItem.Directions.BottomLeft:
                        _endPos = new Vector3(_startPos.x - offsetX, _startPos.y - endY, 0f);
                        break;
                    case PathfinderItem.Directions.Left:
                        _endPos = new Vector3(_startPos.x - offsetX, _startPos.y - endY, 0f);
                        break;
                    case PathfinderItem.Directions.TopLeft:
                        _endPos = new Vector3(_startPos.x - offsetX, _startPos.y - endY, 0f);
                        break;
                    default:
                        _endPos = new Vector3(_startPos.x + offsetX, _startPos.y - endY, 0f);
                        break;
                }

                _midPoint = new Vector3(
                    Mathf.Lerp(_startPos.x, _endPos.x, srcPart.MidpointX_Normalized),
                    _startPos.y + srcPart.MidpointY,
                    _startPos.z);
            }
        }

        /// <summary>
        /// hasWin is read from the bet data when the sequence is chained, not when it runs. Winners
        /// vanish at once on landing, and losers shrink over END_BALL_ANIM_TIME. Both then clear
        /// the rebuild state and call onDropEnd.
        /// </summary>
        private void QueueOnBallEnd(Action onDropEnd)
        {
            var hasWin = _betData.TotalWin > 0L;

            Path.Action(() =>
            {
                _rotationSpeed = 0f;
                OnBallDropEnd();
                // With progress pinned at 1, a rebuild after landing only recomputes _startPos. It
                // uses the previous end point, or the last object's position if there is none.
                _currentSegmentT = 1f;
                _currentSegmentMovement = delegate
                {
                    if (_getLastStartPos != null)
                    {
                        _startPos = _getLastStartPos();
                    }
                    else
                    {
                        var lastItem = _ballPath[_ballPath.Length - 1];
                        _startPos = lastItem.GridObject.transform.position;
                    }
                };
                Model.EventManager.Invoke("OnBallFlyEnd", this, _betData.TotalWin);
                if (hasWin)
                {
                    SetEndBallAnimProgress(0f);
                }
            });

            if (!hasWin)
            {
                // Shrinks the ball from 1 to 0 by feeding the progress straight into its scale.
                EasingPath.EasingLinear(Path, END_BALL_ANIM_TIME, 1f, 0f, SetEndBallAnimProgress);
            }

            Path.Action(
                () =>
                {
                    _currentSegmentMovement = null;
                    _getLastStartPos = null;
                    onDropEnd?.Invoke();
                });
        }

        /// <summary>
        /// Sets a uniform scale on the rotating child: 0 hides the ball and 1 is full size.
        /// </summary>
        private void SetEndBallAnimProgress(float progress)
        {
            _ballRotation.transform.localScale = new Vector3(progress, progress, progress);
        }

        /// <summary>
        /// Adds _rotationSpeed * 100 degrees per second about Z, keeping X and Y at 0. Example: a
        /// speed of 4 and a 0.02 s frame turn the ball 8 degrees.
        /// </summary>
        private void UpdateRotation(float deltaTime)
        {
            if (_rotationSpeed == 0f)
                return;

            Vector3 eulerAngles = _ballRotation.eulerAngles;
            _ballRotation.rotation = Quaternion.Euler(
                0f,
                0f,
                eulerAngles.z + _rotationSpeed * 100 * deltaTime);
        }

        /// <summary>
        /// De Casteljau evaluation of a quadratic Bezier: t=0 gives start and t=1 gives end. At
        /// t=0.5 it gives 0.25 start + 0.5 mid + 0.25 end, so the curve bends towards mid without
        /// passing through it.
        /// </summary>
        public Vector3 QuadraticBezierLerp(Vector3 start, Vector3 mid, Vector3 end, float t)
        {
            return Vector3.Lerp(Vector3.Lerp(start, mid, t), Vector3.Lerp(mid, end, t), t);
        }
    }
}
