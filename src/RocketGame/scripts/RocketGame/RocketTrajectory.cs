/*
 * Animates the rocket and its filled trajectory during a round. Bet returns the rocket to its
 * recorded start position and the fill to its minimum. Play starts a per-frame animation. Phase 1
 * samples SpeedX and SpeedY over elapsed time until both reach about 1, then a ping-pong phase
 * samples PingPongX and PingPongY on its own clock. Hyper speed triples the reported speed and the
 * ping-pong clock. Lose waits 0.1 s, flies the rocket out along its up direction, plays the lose
 * animation and ends the per-frame updates. Speed and, during phase 1, direction are published to
 * the model.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools.Anims.AnimCore;
using RocketGame.UI.State;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace RocketGame.Trajectory
{
    public class RocketTrajectory : ARocketStateBehaviour
    {
        [SerializeField]               protected RectTransform        m_FillTrajectory;
        [SerializeField]               protected RectTransform        m_Rocket;
        [SerializeField]               protected RectTransform        m_DropPoint;
        [SerializeField]               protected AnimationCurve       SpeedX;
        [SerializeField]               protected AnimationCurve       SpeedY;
        [SerializeField]               protected AnimationCurve       PingPongX;
        [SerializeField]               protected AnimationCurve       PingPongY;
        [SerializeField][Range(0, 1)]  private   float                m_Ratio;
        [Header("Lose")]
        [SerializeField] private   float        _speedFlyOut = 6000;
        /// <summary>
        /// Added to the Y of the facing vector to tilt the rocket.
        /// </summary>
        [SerializeField] protected float        _rocketOffsetAngle;
        [SerializeField] private   AxAnim       _trajectoryLoseAnim;
        
        private const float HYPER_SPEED_MULTIPLIER = 3f;
        
        private ParticleSystem.MainModule[] _fireModules;
        
        private float   _time;
        /// <summary>
        /// Accumulated, speed-scaled ping-pong time, so switching hyper speed changes the rate
        /// without jumping the curve position.
        /// </summary>
        private float   _lastPingPongTime;
        private float   _lastPingPongCheckTime;
        private bool    _isPingPongStart;
        private Vector2 _normalizedDirection;
        private bool    _isRun;
        private Vector3 _rocketStartPos;
        private bool    _isHyperSpeed;
        private bool    _isPlayingState;
        private float   _speed;

        /// <summary>
        /// Each assignment also publishes the value as "RocketTrajectorySpeed".
        /// </summary>
        protected float RocketSpeed
        {
            get => _speed;
            set
            {
                _speed = value;
                Model.Set("RocketTrajectorySpeed", _speed);
            }
        }
        
        public RocketTrajectory()
        {
            AddAwake(Init);
            AddStart(StartThis);
            AddUpdate(Animate);
        }

        private void Init()
        {
        }

        private void StartThis()
        {
            // The start position is captured once here and restored on every Bet and Play.
            _rocketStartPos = m_Rocket.localPosition;
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<bool>("OnHyperSpeedStateChanged", SetHyperSpeedAnimation);
        }

        private void SetHyperSpeedAnimation(bool isActive)
        {
            _isHyperSpeed = isActive;
        }

        protected override void SetBetStatus()
        {
            _isPlayingState = false;
            
            Path.StopPath();
            _trajectoryLoseAnim.ResetThis();
            RocketSetStartPos();
            
            _isRun = false;
            _isPingPongStart = false;
            
            SetNormalizedDirection(Vector2.zero);
        }

        protected override void SetPlayStatus()
        {
            Path.StopPath();

            _isPlayingState = true;
            
            _trajectoryLoseAnim.ResetThis();
            RocketSetStartPos();

            _time = Time.time;
            _lastPingPongTime = 0;
            _lastPingPongCheckTime = _time;
            
            _isRun = true;
            
            _normalizedDirection = Vector2.zero;
            RocketSpeed = 0;
            
            if (gameObject.activeInHierarchy)
            {
                Model.EventManager.Invoke("OnSoundManagerPlay", "rocket_start");
                Model.EventManager.Invoke("OnSoundManagerLoop", "rocket_active");
            }
        }

        protected override void SetLoseStatus()
        {
            Path.StopPath();
            
            // A Lose without a preceding Play queues SetPlayStatus as the first path step, ahead
            // of the fly-out.
            if (!_isPlayingState)
            {
                _isPlayingState = false;
                Path.Action(SetPlayStatus);
            }
            
            Path
                .Wait(0.1f)
                .Action(() =>
                {
                    RocketFlyOut();

                    _trajectoryLoseAnim.Play();

                    _isRun = false;
                    _isPingPongStart = false;
                });
        }
        
        private void Animate()
        {
            if (!_isRun)
            {
                return;
            }
            
            // The drop point follows the rocket every running frame.
            m_DropPoint.position = m_Rocket.position;

            if (!_isPingPongStart)
            {
                Animate_Phase_1();
            }
            else if (_isPingPongStart)
            {
                Animate_Phase_PingPong();
            }
            
            SetNormalizedDirection(_normalizedDirection);
        }
        
        private void Animate_Phase_1()
        {
            float timeDelta = Time.time - _time;

            _normalizedDirection.x = SpeedX.Evaluate(timeDelta);
            _normalizedDirection.y = SpeedY.Evaluate(timeDelta);
            // Example: x 0.5 and y 0.5 give 0.25 + 1 * 3.75 = 4.0, or 11.5 with hyper speed. With
            // both at 1 it is 7.75 normally.
            RocketSpeed = 0.25f + (_normalizedDirection.x + _normalizedDirection.y) * 3.75f * (_isHyperSpeed ? HYPER_SPEED_MULTIPLIER : 1f);

            Vector2 normalizedValue = _normalizedDirection;
            // Once both curves reach 0.999 the ping-pong phase takes over and its clocks restart
            // from now.
            if (normalizedValue.y >= 0.999f && normalizedValue.x >= 0.999f)
            {
                _isPingPongStart = true;
                _time = Time.time;
                _lastPingPongTime = 0;
                _lastPingPongCheckTime = _time;
            }
        }
        
        private void Animate_Phase_PingPong()
        {
            float currentTime = Time.time;
            
            // Example: a 0.02 s frame in hyper speed advances the curves by 0.06.
            float delta = (currentTime - _lastPingPongCheckTime) * (_isHyperSpeed ? HYPER_SPEED_MULTIPLIER : 1);
            _lastPingPongTime += delta;
            _lastPingPongCheckTime = currentTime;
            
            _normalizedDirection.x = PingPongX.Evaluate(_lastPingPongTime);
            _normalizedDirection.y = PingPongY.Evaluate(_lastPingPongTime);
        }

        private void RocketFlyOut()
        {
            if (gameObject.activeInHierarchy)
            {
                Model.EventManager.Invoke("OnSoundManagerPlay", "rocket_end");
                Model.EventManager.Invoke("OnSoundManagerStop", "rocket_start");
                Model.EventManager.Invoke("OnSoundManagerStop", "rocket_active");
            }
            
            Path.StopPath();

            EasingPath
                .EasingLinear(Path, 2f, 0, 1,
                              (float f) =>
                              {
                                  // The eased value is unused. For 2 s the rocket moves each frame
                                  // by speed times frame time along its current up, about 12000
                                  // units in total with the default speed.
                                  m_Rocket.localPosition += m_Rocket.up * (_speedFlyOut * Time.deltaTime);
                              });
        }

        private void RocketSetStartPos()
        {
            m_Rocket.localPosition = _rocketStartPos;
        }
        
        private void SetNormalizedDirection(Vector2 value)
        {
            // Limits are 0 to 1.1 for x and 0.24 to 1.2 for y, so Bet's zero vector becomes (0,
            // 0.24).
            value.x = Mathf.Clamp(value.x, 0, 1.1f);
            value.y = Mathf.Clamp(value.y, 0.24f, 1.2f);
            _normalizedDirection = value;
            
            m_FillTrajectory.anchorMax = _normalizedDirection;

            // Subtracting the 0.24 floor makes the direction relative to the minimum. Example:
            // (0.76, 1.0) becomes (0.76, 0.76), normalized to about (0.707, 0.707).
            Vector2 vectorSin = (_normalizedDirection + Vector2.down * 0.24f).normalized;
            vectorSin.y += _rocketOffsetAngle;
            
            m_Rocket.up = vectorSin;

            // During ping-pong the published background direction stays at its last phase 1 value.
            if (!_isPingPongStart)
            {
                Model.Set("BackgroundDirection", _normalizedDirection);
            }
        }
    }
}
