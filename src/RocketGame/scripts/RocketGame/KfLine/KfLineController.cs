/*
 * Runs a column of multiplier labels that scroll past the rocket during a round. Awake clones
 * _count labels from the prototype. Init gives each label an evenly spaced phase offset and one
 * shared KfLineDataHolder. While speed is positive, each frame advances a shared rate. Labels pull
 * a value from the holder whenever they wrap, and every _startSteps pulls the controller puts the
 * next computed multiplier into the holder. Label colour and scale depend on distance to the
 * rocket anchor. Bet hides the labels, Play accelerates them, and Lose decelerates them to a stop.
 * Hyper speed doubles the speed and uses the model's "MainKfView" value.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using RocketGame.UI.State;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using MelsaTra.Core;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;


namespace RocketGame.KfLine
{
    public class KfLineController : ARocketStateBehaviour
    {
        [SerializeField] private KfLineItem       _proto;
        [SerializeField] private RectTransform    _container;
        [SerializeField] private Gradient         _colorItemsLifetime;
        [SerializeField] private Gradient         _extraAlphaGradient;
        [SerializeField] private AnimationCurve   _scaleCurve;
        [SerializeField] private AnimationCurve   _accelCurve;

        [SerializeField] private float        _speedForce   = 1f;
        [SerializeField] private int          _count        = 8;
        [SerializeField] private float        _maxItemDistance      = 5f;
        [SerializeField] private float        _scaleRate    = 1f;
        [SerializeField] private float        _timeAcceleration = 1f;
        [SerializeField] private int          _startSteps = 7;

        private float MultiAccel
        {
            get
            {
                // A missing state or a non-positive MultAccel falls back to 0.05.
                float multAccel = StateCurrent?.MultAccel ?? 0f;
                return multAccel <= 0f ? 0.05f : multAccel;
            }
        }

        /// <summary>
        /// If no Play state arrives for this many seconds of _currentTime, new values stop being
        /// generated.
        /// </summary>
        private const float TimeFromLastStateMax = 3f;
        
        private List<KfLineItem> _items = new List<KfLineItem>();

        private KfLineDataHolder _dataHolder;
        
        private float   _currentRate;
        private float   _speedRate;
        private float   _nextValueTime;
        private float   _lastStateUpdateTime;
        private float   _currentAlphaRate;
        private int     _nextStepsSpawn;
        private float   _sizeItemY;
        private float   _startTime;
        /// <summary>
        /// Advances only by 0.05 per loop tick in UpdateCurrentTime, and is re-based to Time.time
        /// in Play.
        /// </summary>
        private float   _currentTime;
        private float   _timeOffsetRealRate;
        private Vector2 _rangePosContainer;
        private float   _turboSpeedRate = 1f;
        private bool    _turbo;
        
        private Transform TargetRocketAnchor
        {
            get
            {
                if (_targetRocketAnchor == null)
                {
                    // Looked up in the model on first use and cached once found.
                    _targetRocketAnchor = Model.Get<Transform>("TargetRocketAnchor");
                }

                return _targetRocketAnchor;
            }
        }
        
        private CPath _pathAccel;

        private Transform _targetRocketAnchor;

        public KfLineController()
        {
            AddAwake(AwakeThis);
            AddStart(Init);
            AddUpdate(UpdateThis);
            AddLoop(UpdateCurrentTime, 0.05f);
        }

        private void AwakeThis()
        {
            _items = new List<KfLineItem>();
            // Unscaled label height, used by Init for the stacking layout.
            _sizeItemY = (_proto.transform as RectTransform).rect.height;
            for (int i = 0; i < _count; i++)
            {
                _items.Add(Instantiate(_proto, _container, false));
            }
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind("OnHyperSpeedStateChanged", OnHyperSpeedStateChanged);
        }

        public void Init()
        {
            _dataHolder = new KfLineDataHolder();
            
            Vector3[] corners = new Vector3[4];
            _container.GetWorldCorners(corners);
            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so this holds
            // the world Y of the container's bottom (x) and top (y).
            _rangePosContainer = new Vector2(corners[0].y, corners[1].y);
            // Gap between stacked labels. Example: an 800-high container with 8 labels of height
            // 50 gives (800 - 400) / 7 ≈ 57.1.
            float stepY = Mathf.Max(0, (_container.rect.size.y - _sizeItemY * _items.Count) / (_items.Count - 1));

            float widthFull = (_sizeItemY * _items.Count + stepY * (_items.Count - 1)) * _proto.transform.localScale.y;
            // Labels travel from +half to -half of the stack height. With the numbers above and
            // scale 1, that is 400 down to -400.
            Vector2 posOffset = new Vector2(widthFull * 0.5f, -widthFull * 0.5f);

            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].name = $"KfProgressItem_{i}";
                // Offsets (i + 0.5) / count spread the labels evenly over one cycle. For 8 labels
                // they are 0.0625, 0.1875, ..., 0.9375.
                _items[i].Init(i, posOffset, (i + 0.5f) / _items.Count, _dataHolder);
            }
            
            SetPos(_currentRate);
        }
        
        private void SetPos(float rate)
        {
            _currentRate = rate;
            
            foreach (var item in _items)
            {
                item.MoveTo(rate);
            }
        }

        private void UpdateCurrentTime()
        {
            _currentTime += 0.05f;
        }

        private void UpdateThis()
        {
            if (_speedRate > 0)
            {
                // One unit of rate moves every label through one full cycle, and turbo doubles the
                // advance.
                SetPos(_currentRate + _speedRate * _speedForce * Time.deltaTime * _turboSpeedRate);
                SetPosSelected(TargetRocketAnchor.position.y);
            }

            // A positive _startTime marks a running round. Once labels have taken _nextStepsSpawn
            // values since the last reset, a new value is queued.
            if (_startTime > 0 && _dataHolder.RequestCount >= _nextStepsSpawn)
            {
                // When the state is stale, the threshold moves up by one, so the check repeats
                // after the next pull without queuing a value.
                if (_currentTime - _lastStateUpdateTime > TimeFromLastStateMax)
                {
                    _nextStepsSpawn++;
                    return;
                }
                
                float currentTime = _currentTime;
                _nextStepsSpawn += _startSteps;

                if (_turbo)
                {
                    _dataHolder.SetData((int) Model.GetLong("MainKfView"));
                }
                else
                {
                    // The value is capped at 100100, which shows as 1001.00x because labels divide
                    // by 100.
                    _dataHolder.SetData(Mathf.Min(100100, CalcKf(currentTime, _startTime)));
                }
            }                
        }

        private void Play()
        {
            SetTurbo(false);
            
            Path.StopPath();
            // Label alpha fades in over 0.3 s from its current value.
            EasingPath
                .EasingLinear(Path, 0.3f, _currentAlphaRate, 1,
                              (float f) => {_currentAlphaRate = f;});

            // Setting -1 empties the holder and resets RequestCount to 0.
            _dataHolder.SetData(-1);
            
            _startTime = Time.time;
            _currentTime = Time.time;
            
            _currentRate = 0f;
            
            _speedRate = 1;   
            int middleIndex = _items.Count / 2;
            
            // Labels are filled from the last index down. The middle one gets 100 (shown as 1.00x)
            // and the one _startSteps below it gets the current multiplier. Every other label gets
            // -1, which shows "" before 100 is set and "-" after it.
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                var item = _items[i];

                item.ResetItem(0f);
                
                if (i == middleIndex)
                {
                    _dataHolder.SetData(100);
                }

                if (i == middleIndex - _startSteps)
                {
                    _dataHolder.SetData(CalcKf(_currentTime, _startTime));
                }

                item.SetData(_dataHolder.GetData());
            }

            // After the loop RequestCount equals the label count. Example: 8 labels with
            // _startSteps 7 give a threshold of 4 + 14 = 18.
            _nextStepsSpawn = middleIndex + _startSteps * 2;
            
            _pathAccel?.Clear();
            // Acceleration runs on its own path, so the Path.StopPath used for alpha does not
            // cancel it.
            _pathAccel = CreateNewPath();
            EasingPath
                .EasingLinear(_pathAccel, _timeAcceleration, 0, 1,
                    (float f) =>
                    {
                        // Speed follows _accelCurve while the eased input goes from 0 to 1 over
                        // _timeAcceleration seconds.
                        _speedRate = _accelCurve.Evaluate(f);
                    });
        }

        private void Stop()
        {
            _pathAccel?.Clear();
            _pathAccel = CreateNewPath();
            if (_turbo)
            {
                // In turbo, deceleration begins after a 0.25 s pause.
                _pathAccel.Wait(0.25f);
            }
            EasingPath
                .EasingCircEaseOut(_pathAccel, 0.5f, _speedRate, 0,
                    (float f) =>
                    {
                        _speedRate = f;
                    })
                .Action(() =>
                {
                    // Ending the round here clears turbo, marks no round running and halts
                    // movement in UpdateThis.
                    SetTurbo(false);
                    _startTime = -1;
                    _speedRate = 0;
                });
        }

        private void OnHyperSpeedStateChanged()
        {
            // This only switches turbo on; it is cleared in Play and at the end of Stop.
            if (Model.GetBool("HyperSpeedState") && !_turbo)
            {
                SetTurbo(true);
            }
        }

        private void SetTurbo(bool isTurbo)
        {
            _turbo = isTurbo;
            _turboSpeedRate = isTurbo ? 2f : 1f;
        }
        
        private int CalcKf(float time, float startTime)
        {
            // The rocket's height inside the container: 0 at the top edge, 1 at the bottom edge.
            float rate = Mathf.InverseLerp(_rangePosContainer.y, _rangePosContainer.x, TargetRocketAnchor.position.y);

            float timeOffsetRealRate = rate / (_speedRate * _speedForce * _turboSpeedRate);
            
            float timeDelta = time - startTime + timeOffsetRealRate;
            // Example: MultiAccel 0.05 and timeDelta 10 s give 100 + 0.05 * 100 * 50 = 350, shown
            // as 3.50x.
            double versionKfWithCoeffient = 100d + MultiAccel * timeDelta * timeDelta * 50d;

            return (int) versionKfWithCoeffient;
        }

        private ulong CalcTimeFromKf(long kf)
        {
            double log = Math.Sqrt((kf - 100d) / 2.5);
            // Example: kf 350 gives sqrt(250 / 2.5) = 10, returned as 10000.
            return (ulong) (log * 1000);
        }

        public void SetPosSelected(float posAnchorY)
        {
            foreach (var item in _items)
            {
                // lifeRate is 1 when a label sits level with the anchor and falls to 0 at
                // _maxItemDistance world units away.
                float lifeRate = Mathf.Clamp01(Mathf.InverseLerp(_maxItemDistance, 0, Math.Abs(item.RectTransformThis.position.y - posAnchorY)));
                Color color = _colorItemsLifetime.Evaluate(lifeRate);
                Color evaluateAlpha = _extraAlphaGradient.Evaluate(item.CurrentRate % 1f);

                // Alpha is the lower of the two gradients. The whole colour, RGB included, is then
                // scaled by the fade-in rate.
                item.SetColor(color.SetA(Mathf.Min(color.a, evaluateAlpha.a)) * _currentAlphaRate);   
                item.SetScale(_scaleCurve.Evaluate(lifeRate) * _scaleRate);
            }
        }
        
        protected override void ApplyState(MwGameState state)
        {
            base.ApplyState(state);

            // Server times are in milliseconds. Example: CurrentTime - StartTime = 4000 puts the
            // start 4 s before the current Time.time.
            _startTime = Time.time - (state.CurrentTime - state.StartTime) / 1000f;
            if (state.Status == PEventGameState.Play)
            {
                _lastStateUpdateTime = _currentTime;
            }
        }
        
        protected override void SetBetStatus()
        {
            _nextStepsSpawn = 0;
            
            // Hides the labels immediately by applying alpha 0 through SetPosSelected.
            _currentAlphaRate = 0;
              SetPosSelected(TargetRocketAnchor.position.y);
        }

        protected override void SetPlayStatus()
        {
            _container.gameObject.SetActive(true);
            Play();
        }

        protected override void SetLoseStatus()
        {
            Stop();
        }
    }
}
