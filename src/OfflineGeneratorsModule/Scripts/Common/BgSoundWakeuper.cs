/*
 * On every enable, schedules three tries, after chained waits of 0.1, 3 and 7 seconds, to start
 * the assigned audio source. Each try does nothing if the source is muted or already playing.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class BgSoundWakeuper : MonoBehaviourTool
    {
        [SerializeField] private AudioSource _bgAudioSource;
    
        public BgSoundWakeuper()
        {
            AddEnable(EnableThis);
        }
    
        private void EnableThis()
        {
            Path.StopPath();
            Path.Wait(0.1f).Action(SoundWakeup) // Sound Wakeup
                .Wait(3.0f).Action(SoundWakeup) // Sound Wakeup
                .Wait(7.0f).Action(SoundWakeup); // Sound Wakeup
        }
    
        private void SoundWakeup()
        {
            if (!_bgAudioSource.mute && !_bgAudioSource.isPlaying)
            {
                _bgAudioSource.PlayDelayed(0.1f);
            }
        }
    }
}
