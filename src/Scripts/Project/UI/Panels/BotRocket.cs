/*
 * Displays a single bot row, showing a win state or a play state. SetData picks the name and value
 * text, a translated status label and a colour and sprite set chosen by player index and mobile
 * flag. It then applies them, and optionally plays the win animations, which are stopped and reset
 * when the row leaves the win state.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.GameComponents.Colors;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.UI
{
    public class BotRocket : ABot
    {
        [SerializeField] BotHistoryViewStateCollections _win;
        [SerializeField] BotHistoryViewStateCollections _play;
        
        [Space]
        
        [SerializeField] TMP_Text _tStatus;
        [SerializeField] TMP_Text _tValue;
        [SerializeField] TMP_Text _tName;
        [SerializeField] Image _iPlace;
        [SerializeField] Image _iBg;
        [SerializeField] Image _iGlow;
        
        [Space]
        
        [SerializeField] List<AxAnim> _winAnims;


        private bool _isWinState;
        private BotHistoryViewData _state;

        protected override void SetData(int player, string playerName, string betValue, string winValue, bool isWin, bool showWinAnim, bool mobile)
        {
            _tName.text = playerName;
            // A winning row shows the win value, otherwise the bet value.
            _tValue.text = isWin ? winValue : betValue;
            _tStatus.text = org.ElvoMex.Core.Translation.Text.Get(isWin ? "app.game.bots.win" : "app.game.bots.play");
            // The set comes from _win or _play according to isWin; the player index and mobile
            // flag pick the entries inside it.
            _state = (isWin ? _win : _play).GetPlayerData(player, mobile);
            ApplyCurrentView(isWin);
            
            if (showWinAnim)
            {
                PlayWinAnim();
            }
        }

        private void PlayWinAnim()
        {
            _winAnims.ForEach(w => w.Play());
        }

        private void ApplyCurrentView(bool isWin)
        {
            _tStatus.color = _state.titleColor;
            _tValue.color = _state.titleColor;
            _tName.color = _state.nameColor;
           
            _iPlace.sprite = _state.place;
            _iBg.sprite = _state.bg;
            _iGlow.sprite = _state.glow;

            // The win animations are reset only on a win-to-play transition, so rows that stay in
            // one state are left alone.
            if (!isWin && _isWinState)
            {
                _winAnims.ForEach(w =>
                {
                    w.Stop();
                    w.ResetThis();
                });
            }

            // Remembered here so the next call can detect that transition.
            _isWinState = isWin;
        }
    }
}
