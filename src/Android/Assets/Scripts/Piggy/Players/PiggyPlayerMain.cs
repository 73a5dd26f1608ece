/*
 * Desktop piggy player that passes border layout settings (panel count, its own position and the
 * area width) to both its base player and its desktop player panel.
 */
using SolreTec.Piggy.Views.PlayerPanel;
using SolreTec.SingleGameCommon.Players;
using UnityEngine;

namespace SolreTec.Piggy.Players
{
    public class PiggyPlayerMain : APiggyPlayer
    {
        [Space, SerializeField] private PiggyPlayerPanelDesktop _piggyPlayerPanel;

        public override void SetBorderSettings(int all, int current, float areaWidth)
        {
            base.SetBorderSettings(all, current, areaWidth);
            _piggyPlayerPanel.SetBorderSettings(all, current, areaWidth);
        }
    }
}
