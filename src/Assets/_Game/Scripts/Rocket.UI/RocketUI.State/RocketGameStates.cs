/*
 * Holds the shared phase dispatcher for round UI and the Kf status level display.
 * ARocketStateBehaviour receives each game state from the model and forwards it to ApplyState. It
 * calls SetBetStatus, SetPlayStatus or SetLoseStatus once per phase change. KfStatus watches
 * MainKfView during Play, steps through a fixed table of thresholds, and publishes the reached
 * level's gradient, additional sound level and NeedMainKfOffset flag. The three binders at the end
 * react to those published values by setting a material float, toggling background objects or
 * playing a configured sound.
 */
using System;
using JetBrains.Annotations;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Internal.Scripts.Tools.Binders;
using DEventMethod = org.ElvoMex.Core.DEventMethod<SolreTec.Common.Internal.Middleware.MwGameState>;
using UnityEngine;
using UnityEngine.UI;
using org.ElvoMex.Tools.Anims.AnimCore;
using TMPro;
using System.Collections.Generic;
using System.Linq;
using SolreTec;
using Translation = org.ElvoMex.Core.Translation;

namespace RocketGame.UI.State
{
    public abstract class ARocketStateBehaviour : Binder
    {
        #region Inspector

        /// <summary>
        /// When set, the Play handler starts shortly before the Bet phase ends instead of waiting
        /// for the Play state.
        /// </summary>
        [SerializeField] private bool _hardSetPlayAfterBet;
        [SerializeField] private bool _mustShowPlayState;

        #endregion

        [SerializeField] private bool _setStateOnEnable = true;
        /// <summary>
        /// Fraction of the remaining Bet time after which the early Play handler runs; see
        /// OnStateChanged.
        /// </summary>
        [SerializeField] private float _hardSetPlayAfterBetTimeRate = .99f;

        /// <summary>
        /// Holds the pending early-Play timer; it is stopped on every phase change.
        /// </summary>
        private CPath _pathBetToPlay = CPath.Create();

        private PEventGameState _status;

        private MwGameState _stateCurrent;

        /// <summary>
        /// True once SetPlayStatus has run for the current round, so the real Play state does not
        /// call it a second time.
        /// </summary>
        private bool _isPlaying;

        #region Base Impl

        protected ARocketStateBehaviour()
        {
            AddEnable(EnableComponent);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<MwGameState>("OnStateChanged", OnStateChanged);
        }

        protected virtual void EnableComponent()
        {
            if (_setStateOnEnable)
            {
                // Replays the model's state shortly after enabling. ApplyState runs again, but
                // phase handlers fire only if the phase changed while the component was disabled.
                AddOne(RefreshState, 0.01f);
            }
        }

        private void RefreshState()
        {
            if (StateModel != null)
            {
                OnStateChanged(StateModel);
            }
        }

        protected MwGameState StateCurrent => _stateCurrent;
        /// <summary>
        /// StateModel reads the model directly, while StateCurrent is the last state passed through
        /// OnStateChanged.
        /// </summary>
        protected MwGameState StateModel => Model.Get<MwGameState>("State");

        protected void OnStateChanged(MwGameState state)
        {
            _stateCurrent = state;
            // ApplyState sees every update, including repeated states within a phase.
            ApplyState(state);
            
            // Phase handlers run only on a phase change. The default status is ignored and leaves
            // _status as it was.
            if (_status == state.Status || state.Status == default)
            {
                return;
            }

            _status = state.Status;

            PreApplyStatus(state.Status);

            // Any phase change cancels a pending early Play from a previous Bet.
            _pathBetToPlay.StopPath();

            switch (state.Status)
            {
                case PEventGameState.Bet:
                    SetBetStatus();
                    if (_hardSetPlayAfterBet)
                    {
                        // Waits the given fraction of the remaining Bet time, e.g. 10000 / 1000 ×
                        // 0.99 = 9.9 s, then runs the Play handler and marks it done.
                        _pathBetToPlay.Wait((state.EndTime - state.CurrentTime) / 1000f * _hardSetPlayAfterBetTimeRate)
                            .Action(() =>
                            {
                                _isPlaying = true;
                                SetPlayStatus();
                            });
                    }
                    break;
                case PEventGameState.Play:
                    if (!_isPlaying)
                    {
                        _isPlaying = true;
                        SetPlayStatus();
                    }
                    break;
                case PEventGameState.Win:
                    // Win can arrive without a Play before it. With _mustShowPlayState set, the
                    // Play handler runs first so both appear in order.
                    if (_mustShowPlayState && !_isPlaying)
                    {
                        SetPlayStatus();
                    }

                    SetLoseStatus();
                    break;
                default:
                    Log.Error($"Error: ArgumentOutOfRangeException = {_status}");
                    break;
            }

            // Reset for every non-Play phase. The early Play action sets it again later, after
            // this reset.
            if (state.Status != PEventGameState.Play)
            {
                _isPlaying = false;
            }
        }

        /// <summary>
        /// Called once per phase change, before the matching Set…Status handler.
        /// </summary>
        protected virtual void PreApplyStatus(PEventGameState gameStatus)
        {

        }

        protected virtual void ApplyState(MwGameState state)
        {

        }

        protected abstract void SetBetStatus();
        protected abstract void SetPlayStatus();
        protected abstract void SetLoseStatus();

        #endregion
    }

    /// <summary>
    /// Shows a level label that rises with the displayed Kf during Play, and a turbo level when
    /// hyper speed starts.
    /// </summary>
    public class KfStatus : ARocketStateBehaviour
    {
        private class KfStatusData
        {
            public int Level;
            public int Gradient;
            public ulong Kf;
            public ulong MaxKf;
            public int AdditionalSound;
        }

        [SerializeField] private TMP_Text tLabel;
        [SerializeField] private AxAnim upStateAnim;

        private List<KfStatusData> _statusDatas;
        private KfStatusData _statusTurbo;

        private KfStatusData _currentKfStatus;

        private int _level;

        private bool _turboEnabled;

        public KfStatus()
        {
            // Thresholds in ascending Kf order. Each level's MaxKf is filled in StartThis with the
            // next level's Kf.
            _statusDatas = new List<KfStatusData>()
            {
                new KfStatusData() {Level = 0, Gradient = -1, Kf = 000, AdditionalSound = 0},
                new KfStatusData() {Level = 1, Gradient = 0, Kf = 300, AdditionalSound = 1},
                new KfStatusData() {Level = 2, Gradient = 1, Kf = 600, AdditionalSound = 2},
                new KfStatusData() {Level = 3, Gradient = 1, Kf = 1200, AdditionalSound = 3},
                new KfStatusData() {Level = 4, Gradient = 2, Kf = 2000, AdditionalSound = 4},
                new KfStatusData() {Level = 5, Gradient = 2, Kf = 5000, AdditionalSound = 5},
                new KfStatusData() {Level = 6, Gradient = 2, Kf = 10000, AdditionalSound = 5},
                new KfStatusData() {Level = 7, Gradient = 2, Kf = 20000, AdditionalSound = 5},
                new KfStatusData() {Level = 8, Gradient = 2, Kf = 50000, AdditionalSound = 5},
            };

            // Level 999 is higher than every table level, so switching to it counts as a level
            // rise and plays the popup.
            _statusTurbo = new KfStatusData() {Level = 999, Gradient = 2, Kf = 100, MaxKf = 999999};

            // -1 matches no level, so the first RefreshLevel with a status set always applies it.
            _level = -1;

            AddStart(StartThis);
            AddEnable(EnableThis);
        }

        private void StartThis()
        {
            AutoBind("OnHyperSpeedStateChanged", OnHyperSpeedStateChanged);
            AutoBind("OnMainKfViewChanged", OnMainKfViewChanged);
            SetKfStatusData(0);
            for (int i = 0; i < _statusDatas.Count; i++)
            {
                // For example, level 1 gets MaxKf 600 from level 2, and the last level gets
                // 9999999.
                _statusDatas[i].MaxKf = (i + 1 < _statusDatas.Count
                    ? _statusDatas[i + 1].Kf
                    : 9999999U);
            }
        }

        private void EnableThis()
        {
            // A silent refresh updates the label and model values on enable without the animation
            // or popup sound.
            RefreshLevel(true);
        }

        private void OnHyperSpeedStateChanged()
        {
            if (Model.GetBool("HyperSpeedState", false))
            {
                _turboEnabled = true;
                _currentKfStatus = _statusTurbo;
                RefreshLevel();
            }
        }

        protected override void SetBetStatus()
        {
            _turboEnabled = false;
            SetKfStatusData(0);
        }

        protected override void SetPlayStatus()
        {
        }

        protected override void SetLoseStatus()
        {
        }

        private void OnMainKfViewChanged()
        {
            var state = StateCurrent;
            if (state == null || state.Status != PEventGameState.Play || _turboEnabled)
            {
                return;
            }

            // Advances one level per MainKfView change. At level 1 (MaxKf 600), a value of 2500
            // moves only to level 2, and following changes step it further.
            if ((ulong)Model.GetLong("MainKfView", 100) >= _currentKfStatus.MaxKf)
            {
                SetKfStatusData(_currentKfStatus.Level + 1);
            }
        }

        private void SetKfStatusData(int index)
        {
            // Indexes past the table are clamped to the last level.
            if (index >= _statusDatas.Count)
            {
                index = _statusDatas.Count - 1;
            }

            _currentKfStatus = _statusDatas[index];

            // When the object is inactive, only _currentKfStatus changes; EnableThis applies it
            // silently later.
            if (gameObject.activeInHierarchy)
            {
                RefreshLevel();
            }
        }

        private void RefreshLevel(bool silent = false)
        {
            if (_currentKfStatus == null || _level == _currentKfStatus.Level)
            {
                return;
            }

            // Level 0 has Gradient -1, so the offset is requested only from level 1 upward or in
            // turbo.
            Model.Set("NeedMainKfOffset", _currentKfStatus.Gradient >= 0 || _turboEnabled);

            // The animation and popup sound play only when the level rises to one above 0, and
            // Gradient picks the sound.
            if (!silent && _currentKfStatus.Level > _level && _currentKfStatus.Level > 0)
            {
                upStateAnim.Play();
                switch (_currentKfStatus.Gradient)
                {
                    case 0:
                        Model.EventManager.Invoke("OnSoundManagerPlay", "popup_good");
                        break;
                    case 1:
                        Model.EventManager.Invoke("OnSoundManagerPlay", "popup_awesome");
                        break;
                    case 2:
                        Model.EventManager.Invoke("OnSoundManagerPlay", "popup_outstanding");
                        break;
                }
            }

            _level = _currentKfStatus.Level;

            tLabel.text = _level > 0
                ? Translation.Text.Get($"app.game.kf_status.level_{_level}")
                : "";
            // Gradient doubles as the background level, and AdditionalSound is sent as an event
            // for the sound binder.
            Model.Set("MainKfStatusBackgroundLevel", _currentKfStatus.Gradient);
            Model.EventManager.Invoke("OnMainKfStatusAdditionalSoundLevel", _currentKfStatus.AdditionalSound);
        }
    }

    /// <summary>
    /// Sets a float on the image's material, taken from _materialValues at the background level
    /// index.
    /// </summary>
    public class KFStatusBackgroundMaterialFloat : Binder
    {
        [SerializeField] private Image _image;
        [SerializeField] private string _materialField;
        [SerializeField] private float[] _materialValues;

        private int _level;
        private Material _imageMaterial;

        protected override void BindOnStart()
        {
            base.BindOnStart();
            _imageMaterial = _image.material;
            this.AutoBind<int>("OnMainKfStatusBackgroundLevelChanged", SetBackground);
            SetBackground(Model.Get<int>("MainKfStatusBackgroundLevel", -1));
        }

        private void SetBackground(int level)
        {
            // Repeated levels are ignored (the field starts at 0). Levels outside the array, such
            // as -1, leave the material as it is.
            if (_level == level)
            {
                return;
            }

            _level = level;

            if (level >= 0 && level < _materialValues.Length)
            {
                _imageMaterial.SetFloat(_materialField, _materialValues[level]);
            }
        }
    }

    /// <summary>
    /// Keeps at most one background object active: the one at the background level index.
    /// </summary>
    public class KFStatusBackgrounds : Binder
    {
        [SerializeField] private GameObject[] _backgrounds;

        private int _level;

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<int>("OnMainKfStatusBackgroundLevelChanged", SetBackground);
            SetBackground(Model.Get<int>("MainKfStatusBackgroundLevel", -1));
        }

        private void SetBackground(int level)
        {
            if (_level == level)
            {
                return;
            }

            _level = level;

            // All objects are turned off first, so -1 or an out-of-range level leaves none active.
            for (int i = 0; i < _backgrounds.Length; i++)
            {
                _backgrounds[i].SetActive(false);
            }

            if (level >= 0 && level < _backgrounds.Length)
            {
                _backgrounds[level].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Plays the configured sound for an additional sound level, but only while the global-model
    /// flag named by _modelField is true.
    /// </summary>
    public class KFStatusSoundsGlobalModelBinder : Binder
    {
        [SerializeField] private string _modelField;
        [SerializeField, Space] private KFStatusSoundOptions[] _sounds;

        private bool _isActive = false;

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<int>("OnMainKfStatusAdditionalSoundLevel", SetBackground);
            Settings.GlobalModel.EventManager.Bind<bool>($"On{_modelField}Changed", OnModeChanged);
            OnModeChanged(Settings.GlobalModel.GetBool(_modelField, false));
        }

        private void SetBackground(int level)
        {
            if (!_isActive)
            {
                return;
            }

            // Levels with no configured entry play nothing; if a level is listed more than once,
            // the first entry wins.
            if (!_sounds.Any(x => x.Level == level))
            {
                return;
            }

            Model.EventManager.Invoke("OnSoundManagerPlay", _sounds.First(x => x.Level == level).Sound);
        }

        private void OnModeChanged(bool isActive)
        {
            _isActive = isActive;
        }

        [Serializable]
        private struct KFStatusSoundOptions
        {
            public int Level;
            public string Sound;
        }
    }
}
