/*
 * Listens for middleware game events and acts only on a restart event. It then raises an FSM event
 * and stops the running path. Through a path frame action, it loads either the current scene again
 * or the main game scene.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using static org.ElvoMex.Tools.GlobalModelFields;
using SolreTec.Common.Internal.Middleware;
using UnityEngine.SceneManagement;
using SolreTec.Common.GameComponents.GameEvent;

namespace SolreTec.Common.GameComponents
{
    public class RestartEventController : Binder
    {
        [UnityEngine.SerializeField]
        bool _restartThisScene;

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
        }

        protected void OnGameEvent(MwGameEvent ev)
        {
            // All other event types are ignored.
            if (ev.Type != EGameEventType.Restart)
            {
                return;
            }

            Fsm.Invoke("OnRestartEvent");
            Path.StopPath();
            
            Path.ActionFrame(() =>
            {
                Log.Error("RestartEventController.OnGameEvent: Restarting scene");
                ChangeScene();
            });
        }

        protected void ChangeScene()
        {
            // Stored before the load starts, while the active scene is still the one being left.
            GlobalModel.Set("ReturnGameScene", SceneManager.GetActiveScene().name);
            SceneLogger.ChangeScene(_restartThisScene ? SceneManager.GetActiveScene().name : ClientCfg.MainGameScene);
        }
    }
}
