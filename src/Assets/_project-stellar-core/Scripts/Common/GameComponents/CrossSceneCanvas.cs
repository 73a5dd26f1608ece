/*
 * Keeps one canvas per _canvasName alive across scene loads and points it at each new scene's main
 * camera. The first instance for a name registers in the static dictionary and persists; any later
 * one with the same name destroys its own GameObject in Awake.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolreTec.Common.GameComponents
{
    public class CrossSceneCanvas : MonoBehaviourPath 
    {
        private static Dictionary<string, CrossSceneCanvas> _dict = new Dictionary<string, CrossSceneCanvas>();
       
        [SerializeField] private Canvas _canvas;
        [SerializeField] private string _canvasName;
        
        private void Awake() 
        {
            if (_dict.ContainsKey(_canvasName)) 
            {
                Destroy(gameObject);
                return;
            }
            
            _dict.Add(_canvasName, this);
            
            if (_canvas == null)
                _canvas = GetComponentInChildren<Canvas>(true);
            
            DontDestroyOnLoad(gameObject);
            SceneManager.sceneLoaded += OnSceneLoaded;
            UpdateCamera();
        }

        private void OnDestroy()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // UpdateCamera is deferred through the base class's Path instead of running inside the
            // sceneLoaded callback.
            Path.WaitFrame(0f)
                .Action(UpdateCamera);
        }

        private void UpdateCamera()
        {
            if (_canvas == null) 
                return;
            
            var mainCam = Camera.main;
            if (mainCam == null)
                return;
            
            _canvas.worldCamera = mainCam;
                
            // Overlay canvases take no camera, so the reference is cleared again. If no main
            // camera exists, the earlier return leaves the previous one assigned.
            if (_canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                _canvas.worldCamera = null; 
        }
    }   
}
