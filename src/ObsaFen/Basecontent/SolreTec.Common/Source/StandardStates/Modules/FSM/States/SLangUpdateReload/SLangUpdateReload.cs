using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using UnityEngine.SceneManagement;

namespace SolreTec
{
    // The language has changed: the current scene is loaded again with the new texts.
    public class SLangUpdateReload : FSMState
    {
        public override string StateName => "LangUpdateReload";

        public SLangUpdateReload()
        {
            AddEnter(() => SceneLogger.ChangeScene(SceneManager.GetActiveScene().name));
        }
    }
}
