/*
 * Keeps a text module initialized: the module is injected or created, initialized through Init,
 * and initialized again on every scene load until Dispose unsubscribes.
 */
using System;
using UnityEngine.SceneManagement;

namespace org.ElvoMex.Tools.TextLang
{
    public class InitTextService : IDisposable
    {
        private IInitTextModule _initTextModule;

        public InitTextService()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }
        
        public InitTextService(IInitTextModule initTextModule) : this()
        {
            _initTextModule = initTextModule;
            // Only this constructor calls Init; the parameterless one leaves that to the caller.
            Init();
        }
        
        public void Init()
        {
            // A module is created only when none was injected, so later Init calls reuse the same
            // instance.
            if (_initTextModule == null) _initTextModule = CreateInitTextModule();
            _initTextModule.Init();
        }

        public void Dispose()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }
        
        protected virtual IInitTextModule CreateInitTextModule()
        {
            return new InitTextModule();
        }
        
        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            _initTextModule.Init();
        }
    }
}
