/*
 * Quits the application shortly after the scene starts, through a single scheduled call to Exit.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes
{
    public class WrongLauncherMain : MonoBehaviourTool
    {
        public WrongLauncherMain()
        {
            AddOne(Exit, 1);
        }

        public void Exit()
        {
            Application.Quit();
        }
    }
}
