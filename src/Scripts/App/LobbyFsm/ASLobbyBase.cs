/*
 * Base for lobby FSM states that checks a reload state name on a loop and changes scene when one
 * is pending; subclasses override CheckSystemMsg to change or disable that check.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using SolreTec.Common;
using UnityEngine.SceneManagement;

namespace SolreTec.Lobby.LobbyFsm
{
    public abstract class ASLobbyBase : FSMState
    {
        protected ASLobbyBase()
        {
            AddLoop(CheckSystemMsg, 1, 1);
        }

        protected virtual void CheckSystemMsg()
        {
            CheckNeedChangeScene();
        }

        /// <summary>
        /// Returns true only when a scene change was started, so callers can skip their own
        /// follow-up work.
        /// </summary>
        protected bool CheckNeedChangeScene()
        {
            var s = CommonUtils.GetReloadStateName(); 
            switch (s)
            {
                case "LangUpdateReload":
                    SceneLogger.ChangeScene(SceneManager.GetActiveScene().name);
                    return true;
                case "GameBlocked":
                    return false;
                case "Update":
                    SceneLogger.ChangeScene("Update");
                    return true;
                default:    
                    return false;
            }               
        }
    }
}
