/*
 * Sets an Image's sprite from the player color at this binder's Index, refreshing on enable and
 * whenever Bind runs. A PlayerColorSpriteCollection, when assigned, is used instead of the inline
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using SolreTec.Common.Device;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.GameComponents.Skin
{
    public class ImageSpriteSkinned : AIndexedBinder
    {
        [SerializeField]
        private Image icon;
        [SerializeField]
        private PlayerColorSpriteCollection sprites;
        [SerializeField]
        private List<PlayerColorData<Sprite>> _items;
        [SerializeField]
        private Sprite defaultSprite;

        public ImageSpriteSkinned()
        {
            AddAwake(AwakeThis);
            AddEnable(RefreshThis);
        }

        void AwakeThis()
        {
            if(icon == null)
            {
                icon = GetComponent<Image>();
            }
        }

        protected override void Bind()
        {
            base.Bind();
            RefreshThis();
        }

        void RefreshThis()
        {
            if (sprites != null)
            {
                // Only this path falls back to defaultSprite when the collection has no sprite.
                icon.sprite = sprites.GetSprite(Index) ?? defaultSprite;
            }
            else
            {
                icon.sprite = GetSprite(Index);
            }
        }

        Sprite GetSprite(int playerIndex)
        {
            // Maps Index to a color through DeviceUtils, then takes the first list entry of that
            // color; with no match the sprite becomes null.
            var data = _items.FirstOrDefault(c => c.Type == DeviceUtils.GetPlayerColorAtIndex(playerIndex));
            return data?.Data;
        }
    }
}
