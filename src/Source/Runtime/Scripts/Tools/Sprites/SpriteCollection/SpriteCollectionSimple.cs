/*
 * Asset holding a plain sprite list, looked up by an index clamped to the ends, or by each
 * sprite's asset name with an optional fallback name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace org.ElvoMex.Tools.Sprites.SpriteCollection
{
    [CreateAssetMenu(fileName = "SpriteCollection", menuName = "Ax/SpriteCollection")]
    public class SpriteCollectionSimple : ASpriteCollection
    {
        [SerializeField] private List<Sprite> sprites = new List<Sprite>();


        public override int Count => sprites.Count;

        public override Sprite GetSprite(int index)
        {
            // With three sprites, for example, index -1 returns the first and 5 the third; an
            // empty list throws.
            if (index < 0)
                return sprites[0];
            if (index >= sprites.Count)
                return sprites[^1];
            return sprites[index];
        }

        public override Sprite GetSprite(string spriteName, string defaultName = null)
        {
            var sprite = sprites.FirstOrDefault(t => t.name == spriteName);

            if (sprite == null) sprite = sprites.FirstOrDefault(t => t.name == defaultName);

            return sprite;
        }

        public override bool HasSprite(string spriteName)
        {
            return sprites.Any(t => t.name == spriteName);
        }

        public List<Sprite> GetCollection()
        {
            // Returns the asset's own list, so changes made by the caller alter the collection.
            return sprites;
        }
    }
}
