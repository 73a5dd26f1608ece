/*
 * Drives the visuals of one reel sector. Initialize records the fruit kind and resets the sector.
 * PlayLight and PlayIdleLight switch the lamp on through a coroutine that switches it off after a
 * set time. PlayWinEffect shows the win effect, and ResetThis hides both the lamp and the effect
 * and stops any pending coroutine. AddPlayer and RemovePlayer keep the set of betting player
 * indexes and rewrite the label from it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FruitSlots._SRC.Data;
using org.ElvoMex.Core;
using SolreTec;
using TMPro;
using UnityEngine;

namespace FruitSlots._SRC.Field
{
    // A sector of the reels: its lamp (the spin and the idle animations), its win effect, and the
    // marks of the players who bet on its fruit.
    public class ReelSector : Binder
    {
        [SerializeField] private GameObject _light;
        [SerializeField] private GameObject _winEffect;
        [SerializeField] private TMP_Text _players;
        [SerializeField] private float _lightTime = 0.15f;

        /// <summary>
        /// Holds player indexes in the order they were added, with no duplicates. AddPlayer and
        /// RemovePlayer keep it that way and refresh the text only when the set actually changes.
        /// </summary>
        private readonly List<int> _playerIndexes = new List<int>();

        public EFruitsType CurrentType { get; private set; }

        public void Initialize(EFruitsType type, int luckyChance)
        {
            CurrentType = type;
            ResetThis();
        }

        public void PlayLight()
        {
            PlayIdleLight(_lightTime, 0);
        }

        // The lamp is on for timeOpen, then goes off over timeClose.
        public void PlayIdleLight(float timeOpen, float timeClose)
        {
            // Light gets the summed time as one wait. With the default _lightTime, PlayLight
            // passes 0.15 + 0, so the lamp is lit for 0.15 s.
            StartCoroutine(Light(timeOpen + timeClose));
        }

        public void PlayWinEffect()
        {
            _winEffect.SetActive(true);
        }

        public void ResetThis()
        {
            // Stopping the coroutines first keeps a pending Light from touching the lamp after the
            // reset.
            StopAllCoroutines();
            _light.SetActive(false);
            _winEffect.SetActive(false);
        }

        public void AddPlayer(int index)
        {
            if (!_playerIndexes.Contains(index))
            {
                _playerIndexes.Add(index);
                ChangePlayerVisible();
            }
        }

        public void RemovePlayer(int index)
        {
            if (_playerIndexes.Remove(index))
            {
                ChangePlayerVisible();
            }
        }

        public void ChangePlayerVisible()
        {
            // Shows only the indexes whose PlayerVisible flag is set in the model, in ascending
            // order and separated by spaces. For example, visible indexes 3 and 1 give "1 3". If
            // none is visible, the text is empty.
            _players.text = string.Join(" ", _playerIndexes
                .Where(index => Model.GetBool(CommonUtils.Field(index, "PlayerVisible")))
                .OrderBy(index => index));
        }

        private IEnumerator Light(float time)
        {
            _light.SetActive(true);
            yield return new WaitForSeconds(time);
            _light.SetActive(false);
        }
    }
}
