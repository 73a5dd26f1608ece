/*
 * Sets ErrorVisible on entry and clears it on exit. It goes back to Ready after 2 seconds or on
 * the first release of any device key, whichever comes first.
 */
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // The balance does not cover the bet: the message shows for 2 s or until a key is released.
    public class SPErrorFruit : AStatePlayerBaseFruit
    {
        public override string StateName => "Error";

        public SPErrorFruit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
            AddOne(GoBack, 2f);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        private void EnterThis()
        {
            Model.Set(Field("ErrorVisible"), true);
        }

        private void ExitThis()
        {
            Model.Set(Field("ErrorVisible"), false);
        }

        private void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // Presses, where value is true, are ignored; only a release leaves the state early.
            if (!value)
            {
                GoBack();
            }
        }

        private void GoBack()
        {
            Parent.Change("Ready");
        }
    }
}
