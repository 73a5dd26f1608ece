/*
 * Shows or hides a player panel's side borders and edge glows, and scales border width by the
 * player count.
 */
using System;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.SingleGameCommon.Players
{
    [Serializable]
    public class PlayerBorders
    {
        [SerializeField] private GameObject _glowLeft;
        [SerializeField] private GameObject _glowRight;
        [SerializeField] private RectTransform _borderLeft;
        [SerializeField] private RectTransform _borderRight;
        [SerializeField] private float _borderNormalSize = 12.2f;

        public void SetBorderSettings(
            int playersAll, 
            int indexThis, 
            float areaWidth, 
            float playerWidth
            )
        {
            bool leftEdgeBorder = indexThis == 0;
            bool rightEdgeBorder = indexThis == playersAll - 1;

            float playersSpace = playersAll * playerWidth;
            // Players fill the area when their total width reaches it within 0.01; then the outer
            // edges drop their border and glow.
            bool playersSpaceOuter = playersSpace > areaWidth || StaticUtils.FEquals(playersSpace, areaWidth, 0.01f);

            // Width shrinks past five players: 12.2 at five or fewer, and 12.2 × 5 / 8 = 7.625 for
            // eight.
            float borderSize = _borderNormalSize * (5f / Mathf.Max(5f, (float)playersAll));

            _glowLeft.SetActive(leftEdgeBorder && !playersSpaceOuter);
            _glowRight.SetActive(rightEdgeBorder && !playersSpaceOuter);
            // Inner borders always show; an edge border hides only when players fill the area.
            _borderLeft.gameObject.SetActive(!playersSpaceOuter || !leftEdgeBorder);
            _borderRight.gameObject.SetActive(!playersSpaceOuter || !rightEdgeBorder);
            _borderLeft.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, borderSize);
            _borderRight.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, borderSize);
        }
    }
}
