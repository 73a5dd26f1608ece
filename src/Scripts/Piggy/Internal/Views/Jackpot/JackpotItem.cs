/*
 * Two jackpot item states with implicit values, Ready 0 and Win 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Jackpot {
    public enum EJackpotItemState {
        Ready,
        Win
    }
}
