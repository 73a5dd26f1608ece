// Stand-in for UniRx's MainThreadDispatcher: runs coroutines on a DontDestroyOnLoad GameObject
// made on first use; a call from another thread starts the coroutine at the next frame.
using System.Collections;
using System.Threading;
using UnityEngine;

namespace UniRx
{
    public class MainThreadDispatcher : MonoBehaviour
    {
        private static MainThreadDispatcher _instance;

        public static void SendStartCoroutine(IEnumerator routine)
        {
            if (Thread.CurrentThread == EngineLoop.MainThread)
                Instance.StartCoroutine(routine);
            else
                EngineLoop.Post(() => Instance.StartCoroutine(routine));
        }

        private static MainThreadDispatcher Instance
        {
            get
            {
                if (_instance == null)
                {
                    var dispatcher = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(dispatcher);
                    _instance = dispatcher.AddComponent<MainThreadDispatcher>();
                }
                return _instance;
            }
        }
    }
}
