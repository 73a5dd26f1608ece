/*
 * Picks a crack hole to animate, preferring one not already showing, and returns its world
 * position for a puff.
 */
using System.Linq;
using SolreTec.Common.Utils;
using UnityEngine;

namespace SolreTec.Piggy.Views.PiggyBank
{
    public class PiggyHolesListView : MonoBehaviour
    {
        [SerializeField] private PiggyHoleView[] _crackHoles;

        public Vector3 ShowCrackHole()
        {
            // With no holes, nothing is shown and Vector3.zero is returned.
            if (_crackHoles == null || _crackHoles.Length == 0)
                return Vector3.zero;

            var firstNotShowing = _crackHoles.Where(x => x.IsShowing == false)
                .RandomElement();           //  пытаюсь найти где еще не анимируется пузырек
            // The fallback to any hole restarts that hole's animation.
            if (firstNotShowing == null)    // есди нет, анимирую рандомный
                firstNotShowing = _crackHoles.RandomElement();

            firstNotShowing.ShowAnimated();

            return firstNotShowing.transform.position;
        }
    }
}
