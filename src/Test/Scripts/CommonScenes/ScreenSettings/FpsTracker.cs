/*
 * Measures frame rate only while a scene whose name starts with GAME_ is active, keeping a single
 * persistent instance across scene loads. In such a scene each frame adds 1/unscaledDeltaTime to a
 * 100-slot ring buffer with a running sum, so the average is the sum divided by the filled slots.
 * One loop saves that average to PlayerPrefs under LastFps, which the screen settings scene reads
 * to step quality, and another logs it. Both need at least 30 samples.
 */
using org.ElvoMex.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    public class FpsTracker : MonoBehaviourPathEx
    {
        public static FpsTracker Instance { get; private set; }

        private float[] _fpsBuffer = new float[BufferSize];
        private int _index = 0;
        private int _count = 0;
        private float _sum = 0f;
        
        private bool _isGameScene = false;

        private const int BufferSize = 100;
        private const string PrefsKey = "LastFps";

        public FpsTracker()
        {
            AddLoop(SaveAverageToPrefs, 1, 1);
            AddLoop(LogAverageFps, 10, -1);
        }
        
        private void Awake()
        {
            // A second tracker created by a later scene load destroys itself, leaving the first
            // instance and its buffer in place.
            if (Instance != null)
            {
                Destroy(gameObject);
                return;
            }
            Instance = this;
            DontDestroyOnLoad(gameObject);
            
            SceneManager.activeSceneChanged += OnActiveSceneChanged;
            UpdateSceneFlag(SceneManager.GetActiveScene().name);
        }

        private void OnDestroy()
        {
            // Only the kept instance subscribed in Awake, so only it unsubscribes.
            if (Instance == this)
            {
                SceneManager.activeSceneChanged -= OnActiveSceneChanged;
            }
        }

        private void OnActiveSceneChanged(Scene prev, Scene current)
        {
            UpdateSceneFlag(current.name);
        }

        private void UpdateSceneFlag(string sceneName)
        {
            _isGameScene = sceneName.StartsWith("GAME_");
        }

        protected override void Update()
        {
            // The base update runs first so inherited scheduled work continues even outside game
            // scenes.
            base.Update();
            if (!_isGameScene)
            {
                return;
            }
            
            float currentFps = 1f / Time.unscaledDeltaTime;
            
            if (_count < BufferSize)
            {
                _fpsBuffer[_index] = currentFps;
                _sum += currentFps;
                _count++;
            }
            else
            {
                // Once the buffer is full, the oldest sample at _index is subtracted before being
                // overwritten. For example, replacing 40 with 60 raises a sum of 5000 to 5020, an
                // average of 50.2.
                _sum -= _fpsBuffer[_index];
                _fpsBuffer[_index] = currentFps;
                _sum += currentFps;
            }
            
            _index++;
            if (_index >= BufferSize)
            {
                _index = 0;
            }
        }

        private void SaveAverageToPrefs()
        {
            if (_count < 30 || !_isGameScene)
            {
                return;
            }
            
            float average = _sum / _count;
            // Truncated to int, so an average of 29.9 is stored as 29.
            PlayerPrefs.SetInt(PrefsKey, (int)average);
            PlayerPrefs.Save();
        }

        private void LogAverageFps()
        {
            if (_count < 30 || !_isGameScene)
            {
                return;
            }
            Log.Info($"Current avg fps = [{_sum / _count}]");
        }
        
        private void SetFps(int fps)
        {
            PlayerPrefs.SetInt(PrefsKey, fps);
            PlayerPrefs.Save();
        }
    }
}
