/*
 * Applies a target frame rate once at Start, optionally setting the vSync count first.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Runtime.Scripts.Tools
{
    public class FpsLimiter : MonoBehaviour
    {
        [SerializeField] private int _fps = 60;
        [SerializeField] private bool _setVSync;
        [SerializeField] private int _vSyncCount;

        private void Start()
        {
            // A non-zero vSync count makes Unity ignore targetFrameRate.
            if (_setVSync) QualitySettings.vSyncCount = _vSyncCount;

            Application.targetFrameRate = _fps;
        }
    }
}
