/*
 * Shows a wheel star in a slot for each active player and hides the rest. On start, each star gets
 * a one-based index. A change to the model's "ActivePlayerIndexes" list only raises a flag, and
 * the next LateUpdate clears it and moves the stars into their slots.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Piggy.Views.Wheel
{
    public class PiggyWheelStarsContainer : Binder
    {
        [SerializeField] 
        private PiggyWheelStarView[] _stars;

        [SerializeField] 
        private RectTransform[] _starContainers;

        private bool _needChangeParents;
        
        protected override void BindOnStart()
        {
            base.BindOnStart();

            for (int i = 0; i < _stars.Length; i++)
            {
                // _stars[0] stands for player 1, matching the starIndex + 1 check in
                // TryChangeParents.
                var starPlaceForPlayerIndex = i + 1;
                _stars[i].Index = starPlaceForPlayerIndex;
            }
            
            AutoBind(Constants.OnChanged("ActivePlayerIndexes"), OnActivePlayerIndexesChanged);
            // Marks a layout pass right away so the first frame is arranged without waiting for a
            // change event.
            OnActivePlayerIndexesChanged();
        }

        private void OnActivePlayerIndexesChanged()
        {
            // Several changes in one frame lead to a single relayout in LateUpdate.
            _needChangeParents = true;
        }

        private void LateUpdate()
        {
            if (!_needChangeParents)
            {
                return;
            }
            _needChangeParents = false;
            
            TryChangeParents();
        }

        private void TryChangeParents()
        {
            var activePlayerIndexes = Model.Get<List<int>>("ActivePlayerIndexes");

            // Containers fill in star order. For active players [2, 4] with four stars, star 2
            // goes to container 0 and star 4 to container 1, while stars 1 and 3 are hidden.
            var currContainerIndex = 0;
            for (var starIndex = 0; starIndex < _stars.Length; starIndex++)
            {
                PiggyWheelStarView pStar = _stars[starIndex];
                if (currContainerIndex >= activePlayerIndexes.Count)
                {
                    pStar.gameObject.SetActive(false);
                    continue;
                }

                if (!activePlayerIndexes.Contains(starIndex + 1))
                {
                    pStar.gameObject.SetActive(false);
                    continue;
                }
                var container = _starContainers[currContainerIndex];
                if (pStar.transform.parent != container)
                {
                    pStar.transform.SetParent(container);
                    // The position is reset only when the parent changes, so the star sits at the
                    // slot's origin.
                    pStar.transform.localPosition = Vector3.zero;
                }
                pStar.gameObject.SetActive(true);
                currContainerIndex++;
            }
        }

        public void TurnAllStarsOff()
        {
            foreach (var star in _stars)
            {
                star.TurnActiveOff();
            }
        }
    }
}
