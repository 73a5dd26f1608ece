/*
 * Serializable name and sprite pair, editable in the inspector and exposed read-only; the name
 * starts empty.
 */
using System;
using UnityEngine;

namespace org.ElvoMex.Tools.Sprites.SpriteCollection.Named
{
    [Serializable]
    public class SpriteNameData
    {
        [SerializeField] private string spriteName = string.Empty;
        public string SpriteName => spriteName;

        [SerializeField] private Sprite sprite;
        public Sprite Sprite => sprite;
    }
}
