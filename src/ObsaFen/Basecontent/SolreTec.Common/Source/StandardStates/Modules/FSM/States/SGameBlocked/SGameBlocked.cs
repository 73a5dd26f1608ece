using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;

namespace SolreTec
{
    // The game is blocked (maintenance, blocked device, mobile clients off): the disconnect window shows
    // the reason and input is off until the block is lifted, then the game starts again from "Init".
    public class SGameBlocked : FSMState
    {
        public override string StateName => "GameBlocked";

        public SGameBlocked()
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
            AddLoop(CheckBlocked, 1f);
        }

        private void EnterThis()
        {
            GlobalModelFields.DeviceInputAvailable = false;
            GlobalModel.Set("DisconnectWindow", true);
            SetMessage();
        }

        private void ExitThis()
        {
            GlobalModel.Set("DisconnectMessage", "");
            GlobalModel.Set("DisconnectWindow", false);
            GlobalModelFields.DeviceInputAvailable = true;
        }

        private void SetMessage()
        {
            if (GlobalModel.GetBool("BlockDevice"))
            {
                GlobalModel.Set("DisconnectMessage", GlobalModel.GetString("BlockDeviceMessage"));
                return;
            }

            GlobalModel.Set("DisconnectMessage", GlobalModel.GetBool("Maintenance") ? GlobalModel.GetString("MaintenanceMessage") : "");
        }

        private void CheckBlocked()
        {
            var stateName = CommonUtils.GetReloadStateName();
            if (stateName == StateName)
            {
                SetMessage();
                return;
            }

            Parent.Change(stateName ?? "Init");
        }
    }
}
