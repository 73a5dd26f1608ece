using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;

namespace SolreTec
{
    // A client update is ready: the "Update" scene installs it.
    public class SUpdate : FSMState
    {
        public override string StateName => "Update";

        public SUpdate()
        {
            AddEnter(() => SceneLogger.ChangeScene("Update"));
        }
    }
}
