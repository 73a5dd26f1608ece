/*
 * Visual for one carousel slot: shows a game's lobby art, and fades and tints the slot by a float
 * offset.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Lobby {
    public class LobbyGameInfoItem : MonoBehaviour {
        [SerializeField] private Image gameIcon;
        [SerializeField] private Image gameLogo;
        [SerializeField] private Image border;
        [SerializeField] private Image faider;
        [SerializeField] private float faderAlpha;
        [SerializeField] private Color _borderAnimStart;
        [SerializeField] private Color _borderAnimEnd;

        public void SetData(GameInfo.GameLobbyData lobbyData) {
            gameIcon.sprite = lobbyData.Icon;
            gameLogo.sprite = lobbyData.Logo;
            // A missing logo is hidden by alpha 0 rather than shown as an empty image.
            gameLogo.color = gameLogo.color.SetA(lobbyData.Logo == null ? 0 : 1);
            gameLogo.transform.localScale = lobbyData.LogoScale;
            gameLogo.transform.localPosition = lobbyData.LogoLocalPosition;
        }

        public void ShowFaider(float f) {
            // The sign is dropped so offsets on either side look the same. Lerp clamps to 0..1, so
            // -0.5 gives half of faderAlpha and values past 1 give the full value.
            f = Mathf.Abs(f);
            faider.color = faider.color.SetA(Mathf.Lerp(0, faderAlpha, f));
            border.color = Color.Lerp(_borderAnimStart, _borderAnimEnd, f);
        }
    }
}
