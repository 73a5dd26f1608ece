/*
 * Shows or hides a settings panel when model click events built from the serialized names fire.
 * Its sound and music buttons flip global mute flags and save them.
 */
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools.Internal;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Windows
{
    public class WebSettingsWindow : MonoBehaviour
    {
        [SerializeField] 
        private GameObject _content;

        [SerializeField] 
        private string _openButtonModelName;

        [SerializeField] 
        private string _closeButtonModelName;

        [Space]
        [SerializeField] 
        private Button _soundBtn;
        
        [SerializeField] 
        private Button _musicBtn;

        private void Start()
        {
            // An empty name skips that subscription. Otherwise the event is "On" + name + "Click",
            // so the name "Settings" listens for "OnSettingsClick".
            if (!string.IsNullOrEmpty(_openButtonModelName))
            {
                Model.EventManager.Bind($"On{_openButtonModelName}Click", OnClickOpen);
            }
            
            if (!string.IsNullOrEmpty(_closeButtonModelName))
            {
                Model.EventManager.Bind($"On{_closeButtonModelName}Click", OnClickClose);
            }

            _musicBtn.onClick.AddListener(OnClickMusic);
            _soundBtn.onClick.AddListener(OnClickSound);
        }

        /// <summary>
        /// Removes each subscription using the same built names and handlers as Start.
        /// </summary>
        private void OnDestroy()
        {
            if (!string.IsNullOrEmpty(_openButtonModelName))
            {
                Model.EventManager.UnBind($"On{_openButtonModelName}Click", OnClickOpen);
            }
            
            if (!string.IsNullOrEmpty(_closeButtonModelName))
            {
                Model.EventManager.UnBind($"On{_closeButtonModelName}Click", OnClickClose);
            }
            _musicBtn.onClick.RemoveListener(OnClickMusic);
            _soundBtn.onClick.RemoveListener(OnClickSound);
        }

        private void OnClickOpen()
        {
            _content.SetActive(true);
        }

        private void OnClickClose()
        {
            _content.SetActive(false);
        }

        private void OnClickSound()
        {
            // The sound button toggles MuteAllSound, while the music button toggles MuteBgSound.
            ChangeToggle("MuteAllSound");
        }

        private void OnClickMusic()
        {
            ChangeToggle("MuteBgSound");
        }

        /// <summary>
        /// Inverts the current global value, so false becomes true, then stores it in the global
        /// model and persists it under the same key.
        /// </summary>
        private void ChangeToggle(string key)
        {
            bool toggleValue = !GlobalModel.GetBool(key);
            GlobalModel.Set(key, toggleValue);
            DataSaver.Save(toggleValue, key);
        }
    }
}
