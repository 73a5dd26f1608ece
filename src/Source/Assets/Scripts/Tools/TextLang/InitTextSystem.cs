/*
 * Persistent singleton that owns a text initialization module. The first instance creates it
 * through an overridable factory and runs Init. It survives scene loads and runs Init again after
 * each one, while any later instance destroys its own game object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace org.ElvoMex.Tools.TextLang
{
    public class InitTextSystem: MonoBehaviour
    {
        private IInitTextModule _initTextModule;
        public static InitTextSystem Instance;
        
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                _initTextModule = CreateInitTextModule();
                _initTextModule.Init();
                SceneManager.sceneLoaded += OnSceneLoaded;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                if (Instance != this)
                {
                    Destroy(gameObject);
                }
            }
        }
        
        /// <summary>
        /// Subclasses override this to supply a different module. The base version returns a plain
        /// InitTextModule.
        /// </summary>
        protected virtual IInitTextModule CreateInitTextModule()
        {
            return new InitTextModule();
        }
        
        private void OnDestroy()
        {
            // Only the owning instance unsubscribes and clears Instance, so destroying a duplicate
            // leaves the live one registered.
            if (Instance == this)
            {
                SceneManager.sceneLoaded -= OnSceneLoaded;
                Instance = null;
            }
        }
        
        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            _initTextModule.Init();
        }
    }
}
