/*
 * Deactivates its own GameObject a set number of seconds after each enable, stopping any pending
 * Path sequence before scheduling the new one.
 */
using org.ElvoMex.Core;

namespace SolreTec.Common.Tools
{
    public class AutoDisable : MonoBehaviourTool
    {
        public float time = 1f;

        public AutoDisable()
        {
            AddEnable(OnEnableThis);
        }

        private void OnEnableThis()
        {
            Path.StopPath();
            Path.Wait(time).Action(() => { gameObject.SetActive(false);});
        }
    }
}
