/*
 * Idle state of the settings screen. Its buttons toggle window mode, music and GPU culling, open
 * display selection, or confirm with Play. On entry it rechecks whether there is more than one
 * monitor, to decide whether the display button is shown. It also replays any button the Init
 * state saved under TransparentBtn.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using static org.ElvoMex.Core.Settings;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    /// <summary>
    /// Состояние готовности.
    /// </summary>
    public class ScreenSettingsReadyState : ScreenSettingsBaseState
    {
        /// <inheritdoc />
        public override string StateName => "Ready";
        
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public ScreenSettingsReadyState()
        {
            AddEnter(Enter);
            AddExit(Exit);

            Bind<string>("OnBtn", OnBtn);
        }
        
        //---------------------------------------------------------------------
        #region PUBLIC METHODS
        //---------------------------------------------------------------------

        //---------------------------------------------------------------------
        #endregion

        //---------------------------------------------------------------------
        #region PRIVATE METHODS
        //---------------------------------------------------------------------

        private void Enter()
        {
            Model.Set("DisplayButtonVisible", GetMonitorsCount() > 1);
            
            var btn = Model.GetString("TransparentBtn");
            // The saved button is cleared after it is handled, so re-entering Ready, for example
            // on return from DisplaySettings, does not trigger it again.
            if (!string.IsNullOrEmpty(btn))
            {
                OnBtn(btn);
                Model.Set("TransparentBtn", null);
            }
        }
        
        private void Exit()
        {
        }
        
        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "DisplaySettings":
                    Parent.Change("DisplaySettings");
                    break;
                case "WindowMode":
                    // Each toggle goes through ScreenSettingsModel, whose setters also update the
                    // matching translated title.
                    ScreenSettingsModel.Fullscreen = !ScreenSettingsModel.Fullscreen;
                    break;
                case "MusicMode":
                    ScreenSettingsModel.Music = !ScreenSettingsModel.Music;
                    break;
                case "GPUCulling":
                    ScreenSettingsModel.GPUCulling = !ScreenSettingsModel.GPUCulling;
                    break;
                case "Play":
                    // Raises the same ConfirmSettings event that the Init state's AddOne action
                    // raises.
                    Model.EventManager.Invoke("ConfirmSettings");
                    break;
            }
        }
        
        //---------------------------------------------------------------------
        #endregion
    }
}
