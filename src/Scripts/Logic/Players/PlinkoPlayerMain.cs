/*
 * A main Plinko player that passes each border layout to both its base player and its desktop
 * panel.
 */
using SolreTec.Plinko.Views.PlayerPanel;
using UnityEngine;

namespace SolreTec.Plinko.Players
{
    public class PlinkoPlayerMain : APlinkoPlayer
    {
        [Space, SerializeField] private PlinkoPlayerPanelDesktop _plinkoPlayerPanel;

        public override void SetBorderSettings(int all, int current, float areaWidth)
        {
            base.SetBorderSettings(all, current, areaWidth);
            _plinkoPlayerPanel.SetBorderSettings(all, current, areaWidth);
        }
    }
}
