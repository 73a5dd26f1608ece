/*
 * Mobile disconnect scene. It hides the loading window on start, and any response enables device
 * input and moves to the scene that GetReturnSceneAndClear gives for the configured main game
 * scene. It makes no pin, maintenance or block checks.
 */
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;

namespace SolreTec.Common.SystemSrc.CommonScenes
{
    public class DisconnectMainMobile : ADisconnectMain
    {
        public DisconnectMainMobile()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            GlobalModelFields.Windows.LoadingWindow = false;
        }

        protected override bool ApplyResponse(SolreTec.Common.Internal.Middleware.MwResponse res)
        {
            GlobalModelFields.DeviceInputAvailable = true;
            var nextScene = CommonUtils.GetReturnSceneAndClear(GlobalModelFields.ClientCfg.MainGameScene);
            SceneLogger.ChangeScene(nextScene);
            return true;
        }
    }
}
