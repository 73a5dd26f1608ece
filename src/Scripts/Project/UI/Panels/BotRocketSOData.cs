/*
 * Serializable data for bot rows. BotHistoryViewData holds one resolved sprite and colour set.
 * BotHistoryViewStateCollections looks up that set in per-player collections, picking a separate
 * place sprite for mobile.
 */
using SolreTec.Common.GameComponents.Colors;
using UnityEngine;

namespace RocketGame.UI
{
    [System.Serializable]
    public class BotHistoryViewData
    {
        public Sprite bg;
        public Sprite place;
        public Sprite glow;
        public Color titleColor;
        public Color nameColor;
    }

    [System.Serializable]
    public class BotHistoryViewStateCollections
    {
        [SerializeField] PlayerColorSpriteCollection _bg;
        [SerializeField] PlayerColorSpriteCollection _place;
        [SerializeField] PlayerColorSpriteCollection _placeMobile;
        [SerializeField] PlayerColorSpriteCollection _glow;
        [SerializeField] PlayerColorCollection _nameColor;
        [SerializeField] PlayerColorCollection _titleColor;

        public BotHistoryViewData GetPlayerData(int player, bool isMobile)
        {
            // Negative player indices fall back to the entry for player 0.
            if (player < 0) player = 0;
            
            // A new object is built on every call, so callers never share an instance.
            return new BotHistoryViewData
            {
                bg = _bg.GetSprite(player),
                titleColor = _titleColor.GetColor(player),
                glow = _glow.GetSprite(player),
                nameColor = _nameColor.GetColor(player),
                place = isMobile ? _placeMobile.GetSprite(player) : _place.GetSprite(player),
            };
        }
    }
}
