/*
 * Base asset for sprite lists that can be read by index or by name, with an optional fallback
 * name.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Sprites.SpriteCollection
{
    public abstract class ASpriteCollection : ScriptableObject
    {
        public abstract int Count { get; }

        public abstract Sprite GetSprite(int index);
        public abstract Sprite GetSprite(string spriteName, string defaultName = null);
        public abstract bool HasSprite(string spriteName);
    }
}
