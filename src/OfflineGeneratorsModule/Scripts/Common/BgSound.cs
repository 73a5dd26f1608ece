/*
 * Keeps one background music player alive across scene loads and keeps its mute state matched to
 * the global MuteMusicFocus setting. Awake claims a static slot or destroys any later duplicate.
 * Start binds to the setting's change event and also re-runs the same check on a chained timer.
 * OnDestroy releases the slot and unbinds.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class BgSound : MonoBehaviourTool
    {
        [SerializeField] private AudioSource _bgAudioSource;
        
        /// <summary>
        /// Shared by all instances; only the first one to wake owns it, and only the owner unbinds
        /// when destroyed.
        /// </summary>
        private static BgSound _instance;
        
        public BgSound()
        {
            AddAwake(AwakeThis);
            AddStart(StartThis);
            AddDestroy(OnDestroyThis);
        }

        private void AwakeThis()
        {
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private void StartThis()
        {
            if (_bgAudioSource != null)
            {
                GlobalModel.EventManager.Bind(Constants.OnChanged("MuteMusicFocus"), OnMuteMusicFocusChanged);
                // Applies the current setting at once instead of waiting for the first change
                // event.
                OnMuteMusicFocusChanged();
            }

            Path.StopPath();
            // Re-checks after waits of 1, 5 and 10 seconds chained together, so a source that is
            // unmuted but not yet playing gets started again.
            Path.Wait(1f).Action(OnMuteMusicFocusChanged) // Sound Wakeup
                .Wait(5.0f).Action(OnMuteMusicFocusChanged) // Sound Wakeup
                .Wait(10f).Action(OnMuteMusicFocusChanged); // Sound Wakeup
        }

        private void OnMuteMusicFocusChanged()
        {
            var mute = GlobalModelFields.Audio.MuteMusicFocus;
            // Muting only silences the source while playback keeps running, so unmuting resumes
            // without a restart.
            _bgAudioSource.mute = mute;
            
            PlayWithDelay();
        }

        private void PlayWithDelay()
        {
            if (!_bgAudioSource.mute && !_bgAudioSource.isPlaying)
            {
                _bgAudioSource.PlayDelayed(0.1f);
            }
        }

        private void OnDestroyThis()
        {
            if (_instance == this)
            {
                _instance = null;
                GlobalModel.EventManager.UnBind(Constants.OnChanged("MuteMusicFocus"), OnMuteMusicFocusChanged);
            }
        }
    }
}
