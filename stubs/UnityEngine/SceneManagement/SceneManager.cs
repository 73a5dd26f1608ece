// Stand-in for Unity's UnityEngine.SceneManagement. There are no scene files: a host registers
// the root components of each scene name, or the code that builds its content (RegisterScene).
// LoadScene takes effect at the end of the frame: the objects not kept by DontDestroyOnLoad are
// destroyed, the new roots created, and sceneLoaded and activeSceneChanged raised.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene : IEquatable<Scene>
    {
        internal Scene(string name, int handle)
        {
            this.name = name;
            this.handle = handle;
        }

        public string name { get; }

        public int handle { get; }

        public bool isLoaded => handle != 0 && handle == SceneManager.GetActiveScene().handle;

        public bool Equals(Scene other) => handle == other.handle;

        public override bool Equals(object obj) => obj is Scene other && Equals(other);

        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        private static Scene _active = new Scene(string.Empty, 0);
        private static (string name, AsyncOperation operation)? _pending;
        private static int _handles;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>Stand-in only: the roots of a scene, one GameObject per component type.</summary>
        public static void RegisterScene(string name, params Type[] rootComponents) => RegisterScene(name, () =>
        {
            foreach (var type in rootComponents)
                new GameObject(type.Name).AddComponent(type);
        });

        /// <summary>Stand-in only: a scene whose objects the content action creates.</summary>
        public static void RegisterScene(string name, Action content) => _scenes[name] = content;

        public static Scene GetActiveScene() => _active;

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!_scenes.ContainsKey(sceneName))
                throw new ArgumentException($"Scene '{sceneName}' couldn't be loaded because it has not been registered.");
            var operation = new AsyncOperation();
            _pending = (sceneName, operation);
            return operation;
        }

        internal static void LoadPending()
        {
            if (_pending == null)
                return;
            var (name, operation) = _pending.Value;
            _pending = null;
            foreach (var root in EngineLoop.Roots().Where(go => !go.DontDestroy))
                EngineLoop.DestroyNow(root);
            var previous = _active;
            _active = new Scene(name, ++_handles);
            _scenes[name]();
            operation.isDone = true;
            sceneLoaded?.Invoke(_active, LoadSceneMode.Single);
            activeSceneChanged?.Invoke(previous, _active);
        }
    }
}
