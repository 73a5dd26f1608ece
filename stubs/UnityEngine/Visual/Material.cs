// Stand-in for Unity's Material and Shader.PropertyToID (visual only): a material keeps the
// floats and the texture offset set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Names get IDs counted from 1 in order of first request, and a material stores floats under
    /// those IDs, reading 0 when unset.
    /// </summary>
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> _ids = new Dictionary<string, int>();

        private Shader()
        {
        }

        public static int PropertyToID(string name)
        {
            lock (_ids)
            {
                if (!_ids.TryGetValue(name, out var id))
                    _ids[name] = id = _ids.Count + 1;
                return id;
            }
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, float> _floats = new Dictionary<int, float>();

        private Material()
        {
        }

        public Vector2 mainTextureOffset { get; set; }

        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));

        public float GetFloat(int nameID) => _floats.TryGetValue(nameID, out var value) ? value : 0f;

        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);

        public void SetFloat(int nameID, float value) => _floats[nameID] = value;
    }
}
