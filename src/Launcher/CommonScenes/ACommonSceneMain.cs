using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;

namespace SolreTec.Common.SystemSrc.CommonScenes
{
    // Main component of a system scene (launcher, disconnect): the scene gets a model of its own.
    public abstract class ACommonSceneMain : MonoBehaviourTool
    {
        protected ACommonSceneMain()
        {
            AddAwake(AwakeCommon);
        }

        private void AwakeCommon()
        {
            Settings.Model = new SimpleModel();
        }
    }
}
