/*
 * Shows a player-indexed sprite on an Image: every assignment to Index, even of the same value,
 * replaces icon.sprite with the sprite that the sprites collection returns for that index.
 */
using System;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Tools.Indexing
{
    public class IndexedImageSprite : MonoBehaviour, IIndexed
    {
        [SerializeField] private Image                      icon;
        [SerializeField] private PlayerColorSpriteCollection sprites;
        [SerializeField] private Sprite                     defaultSprite;

        private int _index;
        public int Index
        {
            get => _index;
            set
            {
                _index = value;
                SetSpriteIndexed(_index);
            }
        }

        private void SetSpriteIndexed(int index)
        {
            icon.sprite = sprites.GetSprite(index);
        }
    }
}
