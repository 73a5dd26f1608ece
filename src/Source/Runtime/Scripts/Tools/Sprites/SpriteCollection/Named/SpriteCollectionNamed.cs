/*
 * Asset holding sprites paired with names set in the inspector; lookups go by clamped index, or by
 * the pair's name rather than the sprite's asset name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace org.ElvoMex.Tools.Sprites.SpriteCollection.Named
{
    [CreateAssetMenu(fileName = "SpriteNameCollection", menuName = "Ax/SpriteNameCollection")]
    public class SpriteCollectionNamed : ASpriteCollection
    {
        public List<SpriteNameData> sprites = new List<SpriteNameData>();

        public override int Count => sprites.Count;

        public override Sprite GetSprite(int index)
        {
            // Out-of-range indices clamp: -3 gives the first sprite and Count+2 the last; an empty
            // list throws.
            if (index < 0)
                return sprites[0].Sprite;
            if (index >= sprites.Count)
                return sprites[^1].Sprite;
            return sprites[index].Sprite;
        }

        public override Sprite GetSprite(string spriteName, string defaultName = null)
        {
            var sprite = sprites.FirstOrDefault(t => t.SpriteName == spriteName)?.Sprite;

            // Unity's null check also treats an entry with no sprite assigned as missing, so that
            // case falls back to defaultName too; null is returned if neither name matches.
            if (sprite == null)
                sprite = sprites.FirstOrDefault(t => t.SpriteName == defaultName)?.Sprite;

            return sprite;
        }

        public override bool HasSprite(string spriteName)
        {
            return sprites.Any(t => t.SpriteName == spriteName);
        }
    }
}
