/*
 * Desktop version of the player panel. It also plays a click animation when the slot's device
 * button is released, and passes border layout to PlayerBorders using this panel's width.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.Device;
using SolreTec.SingleGameCommon.Players;
using UnityEngine;
namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerPanelDesktop : PlinkoPlayerPanel {
    [SerializeField] private AxAnim _clickAnim;
    [SerializeField] private PlayerBorders _playerBorders;
    private RectTransform _playerRect;
    public PlinkoPlayerPanelDesktop() {
      AddAwake( InitComponents );
    }

    protected override void Bind() {
      base.Bind();
      Model.EventManager.Bind<ECustomInputCode, bool>( CommonUtils.Event( Index, "DeviceBtn" ), OnDeviceEvent );
    }

    protected override void Unbind() {
      base.Unbind();
      Model.EventManager.UnBind<ECustomInputCode, bool>( CommonUtils.Event( Index, "DeviceBtn" ), OnDeviceEvent );
    }

    private void InitComponents() {
      // The rect is cached at Awake, and SetBorderSettings reads it, so border settings need Awake
      // to have run.
      _playerRect = GetComponent<RectTransform>();
    }

    public void SetBorderSettings( int playerAll, int indexThis, float areaWidth ) {
      _playerBorders.SetBorderSettings( playerAll, indexThis, areaWidth, _playerRect.rect.width );
    }

    protected void OnDeviceEvent( ECustomInputCode code, bool down ) {
      // Only the release (down is false) plays the animation, and a missing animation is skipped.
      if(!down && _clickAnim != null) {
        _clickAnim.Play();
      }
    }
  }
}
