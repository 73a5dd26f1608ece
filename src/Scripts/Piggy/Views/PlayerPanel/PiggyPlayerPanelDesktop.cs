using SolreTec.Piggy.Base;
using SolreTec.SingleGameCommon.Players;
using UnityEngine;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    // The player's panel on desktop; its borders follow the places beside it (as PlinkoPlayerPanelDesktop).
    public class PiggyPlayerPanelDesktop : MonoBehaviourTool2D
    {
        [SerializeField] private PlayerBorders _playerBorders;

        public void SetBorderSettings(int playerAll, int indexThis, float areaWidth)
        {
            _playerBorders.SetBorderSettings(playerAll, indexThis, areaWidth, RectTransform.rect.width);
        }
    }
}
