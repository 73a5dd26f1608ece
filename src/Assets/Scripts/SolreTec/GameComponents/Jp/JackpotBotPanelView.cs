/*
 * Shows a jackpot-win banner for one device or shop: it fills sprites, texts and effects from a
 * game event, then moves the banner through open, popup-close and full-close phases. SetData must
 * run first, because it fills the visuals and resets a two-round countdown. ShowNewJackpot then
 * scales the open animation to the screen aspect, opens the panel and schedules the popup close
 * ten seconds later on the shared Path. OnRoundEnd counts rounds down and calls Close(false) when
 * the count reaches zero. _isOpen and _isPopupOpen stop each phase from repeating, and while the
 * object is inactive each phase sets the final animation values instead of playing them.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using AnimCore = org.ElvoMex.Tools.Anims.AnimCore;

namespace SolreTec.GameComponents.Jp
{
    public class JackpotBotPanelView : MonoBehaviourPath
    {
        /// <summary>
        /// Seconds between starting the close animations and hiding the content container during a
        /// soft Close.
        /// </summary>
        [SerializeField] private float _waitForContentCloseTime = 0.25f;
        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _nameBigText;
        [SerializeField] private TMP_Text _playerNameText;
        [SerializeField] private TMP_Text _valueText;
        [SerializeField] private TMP_Text _valueBigText;
        [Space][SerializeField] private GameObject _contentContainer;
        [Space][SerializeField] private Image _placeImage;
        [SerializeField] private PlayerColorSpriteCollection _placesCollection;
        [Space][SerializeField] private Image _backgroundImage;
        [SerializeField] private PlayerColorSpriteCollection _backgroundsCollection;
        [Space][SerializeField] private Image[] _shineImages;
        [SerializeField] private PlayerColorSpriteCollection _shineCollection;
        [Space][SerializeField] private Image _glowBackImage;
        [SerializeField] private PlayerColorSpriteCollection _glowBacksCollection;
        [Space][SerializeField] private GameObject[] _effectsCurrent;
        [SerializeField] private GameObject[] _effectsOther;
        [Space][SerializeField] private Image _globalImage;
        [SerializeField] private Sprite _globalPCSprite;
        [SerializeField] private Sprite _globalMobileSprite;
        [Space][SerializeField] private ParticleSystem[] _effects;
        [Space][SerializeField] private AnimCore.AxAnim[] _openAnims;
        [SerializeField] private AnimCore.AxAnim[] _closePopupAnims;
        [SerializeField] private AnimCore.AxAnim[] _closeAnims;
        [Space][SerializeField] private AxScriptableAnim _openScaleAnim;
        [SerializeField] private AxScriptableAnim _idleScaleAnim;
        /// <summary>
        /// The aspect-ratio range from here to _maxAspectRatio maps linearly onto the scale range
        /// _minOpenScale to _maxOpenScale in CalculateAspectRatioOptions.
        /// </summary>
        [Space][SerializeField] private float _minAspectRatio = 1.54f;
        [SerializeField][Space(26)] private float _maxAspectRatio = 1.778f;
        [SerializeField] private float _minOpenScale = 1.0f;
        [SerializeField][Space(26)] private float _maxOpenScale = 1.3f;
        /// <summary>
        /// Delay after Open before the pulse animations start.
        /// </summary>
        [Space][SerializeField] private float _pulseWait;
        [SerializeField] private AnimCore.AxAnim[] _pulseAnims;
        /// <summary>
        /// Both flags start true, so Open returns at once until Close has run at least once.
        /// </summary>
        private bool _isOpen = true;
        private bool _isPopupOpen = true;
        
        /// <summary>
        /// Number of OnRoundEnd calls after SetData before the panel closes itself.
        /// </summary>
        private const int WAIT_FOR_ROUNDS = 2;
        private int _roundsLeft;
        /// <summary>
        /// Seconds the popup stays up before ShowNewJackpot closes it.
        /// </summary>
        private const float POPUP_TIME = 10f;
        /// <summary>
        /// Both paths come from CreateNewPath, so they can be stopped apart from the main Path,
        /// which holds the popup timer.
        /// </summary>
        private CPath _pulseWaitPath;
        private CPath _closeContentPath;
        
        /// <summary>
        /// Holds the pending popup closer while the timer runs, so that disabling the object closes
        /// the popup and still fires its callback.
        /// </summary>
        private Action _onDisable;
        
        public void Init()
        {
            
        }
        
        public void SetData(MwGameEvent data, string shopName, PClient client, long amount)
        {
            // A positive device id marks a jackpot won at this table and is also the sprite key.
            // Zero or below selects the "other" effects and the shop name.
            int deviceId = (int)data.DeviceId;
            bool isCurrentPlayerJp = deviceId > 0;
            
            // Every sprite collection is keyed by the same device id, including non-positive ones.
            _placeImage.sprite = _placesCollection.GetSprite(deviceId);
            _backgroundImage.sprite = _backgroundsCollection.GetSprite(deviceId);
            _glowBackImage.sprite = _glowBacksCollection.GetSprite(deviceId);
            foreach (var image in _shineImages)
                image.sprite = _shineCollection.GetSprite(deviceId);

            foreach (var current in _effectsCurrent)
                current.SetActive(isCurrentPlayerJp);

            foreach (var other in _effectsOther)
                other.SetActive(!isCurrentPlayerJp);

            _globalImage.sprite = client == PClient.Mobile ? _globalMobileSprite : _globalPCSprite;
            _globalImage.gameObject.SetActive(true);

            // A winning device shows a translated player-number label, and any other case shows
            // the shop name.
            _playerNameText.text = isCurrentPlayerJp ? org.ElvoMex.Core.Translation.Text.Get("app.game.player_num", deviceId) : shopName;

            // Stays null when the event name is empty, so both name labels are then cleared.
            string eventName = null;
            if (!string.IsNullOrEmpty(data.EventName))
                eventName = data.EventName.ToUpper();

            _nameText.text = eventName;
            _nameBigText.text = eventName;

            string formattedValueString = GameUtils.GetFormattedValueString(amount, "");
            _valueText.text = formattedValueString;
            _valueBigText.text = formattedValueString;

            // Resets the countdown, so the second OnRoundEnd call after this closes the panel.
            _roundsLeft = WAIT_FOR_ROUNDS;
        }

        /// <summary>
        /// Calls onClosePopup once when the popup closes: when the timer fires, when the object is
        /// disabled first, or at once if the object is already inactive.
        /// </summary>
        public void ShowNewJackpot(Action onClosePopup)
        {
            CalculateAspectRatioOptions();
            Open();
            if (gameObject.activeInHierarchy)
            {
                // Cancels any earlier popup timer, so a second jackpot restarts the full ten
                // seconds.
                Path.StopPath();
                Path.Wait(POPUP_TIME).Action(StopPopupAndClosePopupInNextTick);
                // If the object is disabled before the timer fires, OnDisable runs this same
                // closer, so onClosePopup is not lost.
                _onDisable = StopPopupAndClosePopupInNextTick;
            }
            else
            {
                // An inactive object would not advance the path, so the popup is closed right
                // away.
                StopPopupAndClosePopupInNextTick();
            }
            
            // Clears _onDisable at the end, so the closer cannot run a second time from OnDisable.
            void StopPopupAndClosePopupInNextTick()
            {
                Path.StopPath();
                ClosePopup();
                onClosePopup?.Invoke();
                _onDisable = null;
            }
        }

        private void OnDisable()
        {
            _onDisable?.Invoke();
        }

        private void CalculateAspectRatioOptions()
        {
            // Example: 1920x1080 gives 1.778, which reaches the maximum, so the scale is 1.3.
            // 1600x1200 gives 1.333, at or below 1.54, so the scale is 1.0. A ratio of 1.659,
            // halfway between the limits, gives InverseLerp 0.5 and a scale of 1.15.
            float ratio = (float)Screen.width / (float)Screen.height;

            float resultScale;
            if (ratio >= _maxAspectRatio)
                resultScale = _maxOpenScale;
            else if (ratio <= _minAspectRatio)
                resultScale = _minOpenScale;
            else
                resultScale = Mathf.Lerp(_minOpenScale, _maxOpenScale, Mathf.InverseLerp(_minAspectRatio, _maxAspectRatio, ratio));
            
            // Sets the last key of the open scale curve to the computed scale, so the open
            // animation ends there. The key's time and tangents are kept.
            var openCurve = _openScaleAnim.CFG.Scale;
            var openKeyCount = openCurve.keys.Length;
            var openKeyframe = openCurve.keys[openKeyCount - 1];
            var newOpenScaleKeyframe = new Keyframe(openKeyframe.time, resultScale, openKeyframe.inTangent, openKeyframe.outTangent, openKeyframe.inWeight, openKeyframe.outWeight);
            
            // Keyframes read from keys are copies, so the key is removed and added again rather
            // than edited in place.
            openCurve.RemoveKey(openKeyCount - 1);
            openCurve.AddKey(newOpenScaleKeyframe);

            
            // Gives the first key of the idle curve the same scale, so the idle animation starts
            // where the open animation ended.
            var idleScaleCurve = _idleScaleAnim.CFG.Scale;
            var notOpenKeyFrame = idleScaleCurve.keys[0];
            var newIdleScaleKeyFrame = new Keyframe(notOpenKeyFrame.time, resultScale, notOpenKeyFrame.inTangent, notOpenKeyFrame.outTangent, notOpenKeyFrame.inWeight, notOpenKeyFrame.outWeight);
            
            idleScaleCurve.RemoveKey(0);
            idleScaleCurve.AddKey(newIdleScaleKeyFrame);
        }

        private void Open()
        {
            if (_isOpen)
                return;

            // Shows the content again in case a soft Close had hidden it.
            _contentContainer.SetActive(true);
            _isOpen = true;
            _isPopupOpen = true;
            
            
            // Cancels a pending hide from Close(false), so the content does not vanish after
            // reopening.
            _closeContentPath?.StopPath();
            _closeContentPath = null;
            
            // Stops the animations before replaying them, so they restart from the beginning.
            foreach (var anim in _pulseAnims)
                anim.Stop();
            
            foreach(var anim in _openAnims)
                anim.Stop();
            
            if (gameObject.activeInHierarchy)
            {
                foreach(var anim in _openAnims)
                    anim.Play();
                
                _pulseWaitPath?.StopPath();
                // Replaces any earlier pulse timer, then starts the pulse animations after
                // _pulseWait.
                _pulseWaitPath = CreateNewPath().Wait(_pulseWait).Action(() =>
                {
                    foreach (var anim in _pulseAnims)
                        anim.Play();
                });

                foreach (var particle in _effects)
                {
                    // Clears leftover particles from the previous show before playing again.
                    particle.Clear();
                    particle.Play();
                }
            }
            else
            {
                // While inactive, the open animations jump to their end values (1) and the
                // particles stay stopped.
                foreach (var anim in _openAnims)
                    (anim as AnimCore.IAxAnimSetValues)?.SetValues(1);
                
                foreach (var particle in _effects)
                {
                    particle.Stop();
                    particle.Clear();
                }
            }
        }
        
        /// <summary>
        /// Shrinks the popup back into the resting panel. The content stays visible and only the
        /// popup phase ends.
        /// </summary>
        private void ClosePopup()
        {
            if (!_isPopupOpen)
                return;
            
            _contentContainer.SetActive(true);
            _isPopupOpen = false;
            // Stops the popup timer on the main Path.
            Path.StopPath();
            
            _pulseWaitPath?.StopPath();
            _pulseWaitPath = null;
            
            _closeContentPath?.StopPath();
            _closeContentPath = null;
            
            // Stops and resets the pulses, so the panel rests in its unpulsed pose.
            foreach (var anim in _pulseAnims)
            {
                anim.Stop();
                anim.ResetThis();
            }
            
            if (gameObject.activeInHierarchy)
            {
                foreach(var anim in _closePopupAnims)
                    anim.Play();
            }
            else
            {
                // While inactive, resets the open animations and jumps the popup-close animations
                // to their end values.
                foreach(var anim in _openAnims)
                {
                    anim.Stop();
                    anim.ResetThis();
                }
                
                foreach(var anim in _closePopupAnims)
                    (anim as AnimCore.IAxAnimSetValues)?.SetValues(1);
            }

            foreach (var particle in _effects)
            {
                particle.Stop();
                particle.Clear();
            }
        }

        /// <summary>
        /// A hard close, or any close while inactive, resets the animations and hides the content
        /// at once. A soft close plays _closeAnims and hides the content after
        /// _waitForContentCloseTime, and Open cancels that hide if it reopens first.
        /// </summary>
        public void Close(bool hard)
        {
            if (!_isOpen)
                return;
            
            _isOpen = false;
            _isPopupOpen = false;
            // _onDisable is left as it is, so if the popup timer had not fired, a later disable
            // still runs the closer and its onClosePopup callback.
            Path.StopPath();
            
            _pulseWaitPath?.StopPath();
            _pulseWaitPath = null;

            if (!hard && gameObject.activeInHierarchy)
            {
                foreach(var anim in _closeAnims)
                    anim.Play();
                
                _closeContentPath?.StopPath();
                _closeContentPath = CreateNewPath().Wait(_waitForContentCloseTime).Action(() =>
                {
                    _contentContainer.SetActive(false);
                });
            }
            else
            {
                // Resets the open and popup-close animations, jumps the close animations to their
                // end values and hides the content immediately.
                foreach(var anim in _openAnims)
                {
                    anim.Stop();
                    anim.ResetThis();
                }
                
                foreach(var anim in _closePopupAnims)
                {
                    anim.Stop();
                    anim.ResetThis();
                }
                
                foreach(var anim in _closeAnims)
                    (anim as AnimCore.IAxAnimSetValues)?.SetValues(1);
                
                _contentContainer.SetActive(false);
            }
        }
        
        /// <summary>
        /// Example: after SetData, the first call lowers the count to 1 and does nothing else. The
        /// second lowers it to 0, closes the panel and invokes onCloseSuccessAction. Later calls
        /// return without invoking it.
        /// </summary>
        public void OnRoundEnd(Action onCloseSuccessAction)
        {
            if (_roundsLeft <= 0)
                return;
            
            _roundsLeft--;

            if (_roundsLeft <= 0)
            {
                Close(false);
                onCloseSuccessAction?.Invoke();
            }
        }
    }
}
