/*
 * Shows each cycled sprite on a UI Image set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace org.ElvoMex.Tools.Runtime.Scripts.Tools.Sprites.SpriteChanger
{
    public class SpriteChangerImage : ASpriteChanger
    {
        [SerializeField] private Image _icon;
        protected override void SetSprite(Sprite sprite) => _icon.sprite = sprite;
    }
}
