/*
 * Holds one visual variant of a jackpot entry: its texts, glow animation, min-bet panel and a list
 * of states, each with font materials, objects and animations. SetState stops the current state,
 * plays the one whose Type matches and applies its font materials.
 */
using org.ElvoMex.Tools.Anims;
using SolreTec.Common.ScriptableObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using AnimCore = org.ElvoMex.Tools.Anims.AnimCore;

namespace SolreTec.GameComponents.Jp
{
    public class JackpotItemView : MonoBehaviour
    {
        [SerializeField] private List<JackpotItemState> _states;
        [SerializeField] private TMP_Text _tName;
        [SerializeField] private TMP_Text _tValue;
        [SerializeField] private AnimCore.AxAnim _glowAnim;
        [SerializeField] private JpMinBetPlayerPanel _jpMinBetPlayerPanel;

        [SerializeField] private Vector2 _size;
        public Vector2 Size => _size;

        private JackpotItemState _currentState;
        /// <summary>
        /// Returns the glow only in the Ready state and null otherwise.
        /// </summary>
        public AnimCore.AxAnim GlowAnim => CurrentStateType == EJackpotItemState.Ready ? _glowAnim : null;
        public EJackpotItemState CurrentStateType { get; private set; }

        public void SetValue(string value)
        {
            _tValue.text = value;
        }

        public void SetName(string jpName)
        {
            _tName.text = jpName;
        }

        public virtual void SetMinBet(long value)
        {
            // The min-bet panel is optional.
            if (_jpMinBetPlayerPanel != null)
            {
                _jpMinBetPlayerPanel.UpdateIndicators(value);
            }
        }
        
        public void SetState(EJackpotItemState state, bool hard = false)
        {
            // Repeating the same state is ignored unless hard is set, so its animations are not
            // restarted.
            if (CurrentStateType == state && !hard)
                return;
            
            // If no entry matches, the old state is stopped, nothing plays and the fonts stay, but
            // CurrentStateType still changes.
            var newState = _states.FirstOrDefault(s => s.Type == state);
            
            _currentState?.Stop();
            newState?.Play();
            ApplyState(newState);
            _currentState = newState;
            CurrentStateType = state;
        }

        private void ApplyState(JackpotItemState state)
        {
            if (state == null)
                return;
            
            _tValue.fontMaterial = state.FontMaterialValue;
            _tName.fontMaterial = state.FontMaterialName;
        }
    }

    /// <summary>
    /// One serialized state: Play activates its objects and starts its animations, and Stop does
    /// the reverse.
    /// </summary>
    [Serializable]
    public class JackpotItemState
    {
        public EJackpotItemState Type;
        public Material FontMaterialValue;
        public Material FontMaterialName;
        public GameObject[] StateObjects;
        public AnimCore.AxAnim[] Anims;

        public void Play()
        {
            foreach (var s in StateObjects)
                s.gameObject.SetActive(true);

            foreach (var a in Anims)
                a.Play();
        }
        
        public void Stop()
        {
            foreach (var s in StateObjects)
                s.gameObject.SetActive(false);
            
            foreach (var a in Anims)
                a.Stop();
        }
    }
}
