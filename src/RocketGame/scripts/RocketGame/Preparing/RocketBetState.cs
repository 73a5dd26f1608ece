/*
 * Animates the rocket before launch during the bet phase. Entering Bet, or enabling while the
 * model is in Bet, puts the rocket at its start anchor, shows the container and plays the start
 * fire. It then schedules a fly-out that begins timeFlyOutStart seconds before betting ends and
 * hides the container afterwards. Play and Lose stop the path, hide the container and stop the
 * fire. Skin changes go to an optional skin builder, and Initialize runs its setup only once.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using RocketGame.UI.State;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;
using UnityEngine.Serialization;
using SolreTec.Common.Internal.Middleware;
using SolreTec.RocketGame.Skin;


namespace RocketGame.Preparing
{
    public class RocketBetState : ARocketStateBehaviour
    {
        [SerializeField]                                        protected ParticleSystem startFire;
        [SerializeField]                                        protected RectTransform  rocket;
        [SerializeField]                                        protected GameObject     container;
        
        [SerializeField, Space(5)] protected ARocketSkinBuilder _skinBuilder;
        
        [SerializeField] protected float    timeFlyOutStart    = 1f;
        [SerializeField] protected float    timeFlyOutDuration = 1f;
        [SerializeField] protected Vector2  _rocketStartAnchor;

        protected float _lastPos;
        
        private bool _isInited;

        public RocketBetState()
        {
            AddEnable(EnableThis);
        }

        public void Initialize()
        {
            if (_isInited)
            {
                return;
            }
            
            _isInited = true;
            Initialize_Inner();
        }

        protected virtual void Initialize_Inner()
        {
            Stop();
            
            if (_skinBuilder)
            {
                _skinBuilder.Initialize();
            }
        }
        
        protected void EnableThis()
        {
            MwGameState stateModel = StateModel;
            // Enabling before any state exists does nothing.
            if (stateModel == null)
            {
                return;
            }

            if (stateModel.Status == PEventGameState.Bet)
            {
                SetBetInner(stateModel);
            }
        }

        protected override void SetBetStatus()
        {
            SetBetInner(StateCurrent);
        }
        
        private void SetBetInner(MwGameState state)
        {
            SetStartState();

            // Remaining bet time in seconds. Example: EndTime - CurrentTime = 5000 gives 5.
            float time = (state.EndTime - state.CurrentTime) / 1000f;
            Run(time);
            
            // Other listeners get the same remaining time, so their screen change can match the
            // countdown.
            Model.EventManager.Invoke("DoChangeScreenAnimation", time);
        }

        protected override void SetPlayStatus()
        {
            Stop();
        }
        
        protected override void SetLoseStatus()
        {
            Stop();
        }
        
        protected virtual void Run(float timeToPlay)
        {
            // Without a rocket nothing is scheduled, so the container is not hidden by Run either.
            if (!rocket)
            {
                return;
            }
            
            Path.StopPath();
            EasingPath
                .EasingCircEaseIn(
                    Path
                        .Wait(Mathf.Max(0, timeToPlay - timeFlyOutStart))
                        .Action(() =>
                        {
                            if (startFire != null)
                            {
                                // The fire stops at the moment the rocket starts to rise.
                                startFire.Stop();
                            }
                        }),
                    timeFlyOutDuration,
                    0f,
                    1,
                    SetPos)
                .Action(() =>
                        {
                            if (container)
                            {
                                container.SetActive(false);
                            }
                        });
        }

        protected virtual void SetStartState()
        {
            SetPos(0f);
            
            if (container)
            {
                container.SetActive(true);
            }

            PlayStartFire();
        }
        
        protected virtual void Stop()
        {
            Path.StopPath();

            if (container)
            {
                container.SetActive(false);
            }
            
            if (startFire != null)
            {
                startFire.Stop();
            }
        }
        
        protected virtual void SetPos(float value)
        {
            if (!rocket)
            {
                return;
            }
            
            _lastPos = value;
            
            // Setting anchorMin and anchorMax to the same point pins the rocket. Its Y anchor
            // rises by the eased value, so 1 lifts it by the full parent height.
            var anchorVector = new Vector2(_rocketStartAnchor.x, _rocketStartAnchor.y + value);
            rocket.anchorMin = anchorVector;
            rocket.anchorMax = anchorVector;
        }

        protected virtual void PlayStartFire()
        {
            if (!startFire)
            {
                return;
            }
            
            startFire.Play();
        }

        /// <summary>
        /// Skin parameters are passed on only when a skin builder is assigned.
        /// </summary>
        public void UpdateSkin(IList<int> skinParams)
        {
            if (_skinBuilder)
            {
                _skinBuilder.UpdateSkin(skinParams);
            }
        }
    }
}
