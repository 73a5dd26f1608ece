/*
 * Component holding only an open time, 600 seconds by default.
 */
using org.ElvoMex.Core;

namespace SolreTec.Lobby {
    public class OpenRocketChecker : Binder {
        [UnityEngine.SerializeField] private double _openTime = 10 * 60;
   }
}
