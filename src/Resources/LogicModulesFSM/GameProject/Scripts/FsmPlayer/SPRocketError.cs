/*
 * Shows an error for a player and then leaves it. Entering sets the pilot to Ready and makes the
 * error visible, and exiting hides it again. The state returns through ReturnState after a single
 * timed call, leaves earlier on any key release, and goes to Play if a bet refresh shows that the
 * server holds a bet for this player.
 */
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using SolreTec.SingleGameCommon.Client;
using System.Collections.Concurrent;
using UniRx;
using UnityEngine;

namespace RocketGame.FsmPlayer
{
    public class SPRocketError : ASPRocketBase
    {
        public override string StateName => "Error";


        public SPRocketError(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);
            // GoBack is scheduled once, with 2f.
            AddOne(GoBack, 2f);
            Bind("OnPlayerBetRefresh", OnPlayerBetRefresh);
            Bind<SolreTec.Common.Device.ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        public void Enter()
        {
            Rocket.Status = EPilotPlayerStateType.Ready;
            Model.Set(Field("ErrorVisible"), true);
        }

        public void OnPlayerBetRefresh()
        {
            // A bet the server holds for this player means the failed request actually went
            // through, so play continues with that bet.
            if (TryFindPlayerBet(out var result))
            {
                Stats.Stats.AddStat("BetIncorrectlyHandleStateError");
                Stats.PlayerLogWarn($"FOUND INCORRECTLY HANDLE BET in ERROR state: {result}");
                Rocket.PilotBet = result;
                Parent.Change("Play");
            }
        }
        public void Exit()
        {
            Model.Set(Field("ErrorVisible"), false);
        }
        public void GoBack()
        {
            Parent.Change(ReturnState());
        }

        public void OnDeviceEvent(SolreTec.Common.Device.ECustomInputCode key, bool value)
        {
            if (!value)
            {
                // In the Bet phase the released key is stored as TransparentKey and the player
                // goes to Ready, and in any other phase the player goes to Wait.
                if (Rocket.State.Status == ZalmeNo.Internal.Proto.Stellar.PEventGameState.Bet)
                {
                    Model.Set(Field("TransparentKey"), key);
                    Parent.Change("Ready");
                }
                else
                {
                    Parent.Change("Wait");
                }
            }
        }
    }
}
