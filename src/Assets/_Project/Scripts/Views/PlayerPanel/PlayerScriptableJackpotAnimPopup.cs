/*
 * Shows a jackpot popup for one player, then closes and hides it on a timer. The model flag
 * P{index}JackpotShow is true from the open until the close animation starts.
 */
using System.Globalization;
using org.ElvoMex.Tools.Anims.AnimCore;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using SolreTec.Common.GameComponents.GameEvent.Popup;
using UnityEngine;

namespace SolreTec.Piggy.Views.PlayerPanel
{
  public class PlayerScriptableJackpotAnimPopup : APlayerPopup
  {
    [SerializeField]
    AxAnim
      openAnim;

    [SerializeField]
    AxAnim
      closeAnim;

    [SerializeField]
    CanvasGroup
      alphaEffect;

    [SerializeField]
    float
      timeAnim;

    [SerializeField]
    float
      timeDisable;

    public override void Show(string title, string value, int playerIndex)
    {
      // Null or empty titles pass through; others are upper-cased with the invariant culture, so
      // the result does not depend on the device locale.
      var fixedTitle = string.IsNullOrEmpty(title) ? title : title.ToUpper(CultureInfo.InvariantCulture);
      base.Show(fixedTitle, value, playerIndex);
      openAnim.Play();
      Model.Set($"P{playerIndex}JackpotShow", true);
      alphaEffect.alpha = 1;
      // Assigning a new path replaces any previous timeline. With timeAnim 2 and timeDisable 1,
      // the close starts at 2 s, the fade finishes at 2.75 s and the object is deactivated at 3 s.
      Path = CPath.Create()
                  .Wait(timeAnim).Action(() =>
                   {
                     closeAnim.Play();
                     Model.Set($"P{playerIndex}JackpotShow", false);
                     // The fade runs on its own path, so it proceeds while Path waits out
                     // timeDisable.
                     CreateNewPath(false).EasingLinear(timeDisable * 0.75f, 1.0f, 0.0f,
                                          (f) => { alphaEffect.alpha = f; });
                   })
                  .Wait(timeDisable).Action(() => { gameObject.SetActive(false); });
    }

    public override void ResetOnDisable() { Path.Clear(); }
  }
}
