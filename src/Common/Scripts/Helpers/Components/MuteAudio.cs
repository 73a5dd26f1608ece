/*
 * Zeroes the global AudioListener volume while this component lives: Start saves the previous
 * volume, and OnDestroy puts it back.
 */
using UnityEngine;

namespace RocketGame.Tools
{
    public class MuteAudio : MonoBehaviour
    {
        private float _volume;
        
        void Start()
        {
            _volume = AudioListener.volume;
            AudioListener.volume = 0;
        }

        void OnDestroy()
        {
            AudioListener.volume = _volume;
        }
    }
}
