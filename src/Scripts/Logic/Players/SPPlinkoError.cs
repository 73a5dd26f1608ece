/*
 * The player's error state. It raises the player's ErrorVisible flag while active and returns to
 * Play either from the one-shot GoBack or when any device key is released.
 */
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;

namespace SolreTec.Plinko.Players
{
    public class SPPlinkoError : ASPPlinkoBase
    {
        public override string StateName => "Error";

        public SPPlinkoError(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
            AddOne(GoBack, 2);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnErrorDeviceEvent);
        }

        private void EnterThis()
        {
            ResetPlayerPresses();
            Model.Set(Field("ErrorVisible"), true);
        }

        private void ExitThis()
        {
            Model.Set(Field("ErrorVisible"), false);
        }

        private void GoBack()
        {
            Parent.Change("Play");
        }

        private void OnErrorDeviceEvent(ECustomInputCode key, bool value)
        {
            // Only a release (false) leaves the state; a press of any key does nothing.
            if (!value)
            {
                Parent.Change("Play");
            }
        }
    }
}
