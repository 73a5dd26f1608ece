/*
 * On start it builds the scene's state machine from six states and starts it at "Init". After that
 * the machine is advanced every frame by Unity's frame time.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector
{
    /// <summary>
    /// Main component of the network connection scene: runs the FSM of its windows.
    /// </summary>
    public class NetConnectorMain : ACommonSceneMain
    {
        public NetConnectorMain()
        {
            AddStart(StartThis);
            AddUpdate(UpdateThis);
        }

        private void StartThis()
        {
            Fsm = new FSM();
            Fsm.Add(new SNetInit());
            Fsm.Add(new SNetConnectChoose());
            Fsm.Add(new SNetConnectLink());
            Fsm.Add(new SNetSelectWifi());
            Fsm.Add(new SNetConnectWifi());
            Fsm.Add(new SNetCheckWifiConnect());
            Fsm.Start("Init");
        }

        private void UpdateThis()
        {
            // The null check covers any update that comes before StartThis has created the
            // machine.
            Fsm?.DoUpdate(Time.deltaTime);
        }
    }
}
