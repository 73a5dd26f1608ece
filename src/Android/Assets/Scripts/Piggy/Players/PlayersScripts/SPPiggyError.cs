/*
 * Error state for one player that marks the player as playing, shows the error, returns to the
 * prior action state once through a scheduled GoBack, and hides the error on exit.
 */
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Device;
using ZalmeNo.Internal.Proto.Stellar;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Translation;

namespace SolreTec.Piggy.Players
{
    public class SPPiggyError : ASPPiggyBase
    {
        public override string StateName => "Error";

        public SPPiggyError(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);
            AddOne(GoBack, 2);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnErrorDeviceEvent);
        }

        public void Enter()
        {
            Piggy.Status = Base.EPiggyPlayerStateType.Play;
            Model.Set(Field("ErrorVisible"), true);
        }

        public void Exit()
        {
            Model.Set(Field("ErrorVisible"), false);
        }

        public void GoBack()
        {
            Parent.Change(ReturnActionState());
        }

        public void OnErrorDeviceEvent(ECustomInputCode key, bool value)
        {
            if (!value)
            {
                // Reacts only to events with a false value: if the server game is still in Play,
                // the key is saved as TransparentKey so Play's Enter can replay it; otherwise the
                // player goes on to take the bank break.
                if (Piggy.State.Status == PEventGameState.Play)
                {
                    Model.Set(Field("TransparentKey"), key);
                    Parent.Change("Play");
                }
                else
                    Parent.Change("RequestTakeBankBreak");
            }
        }
    }
}
