using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Model;
using SolreTec;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.SingleGames;

namespace org.ElvoMex.Core.FiniteStateMachine
{
    // A state of one player's FSM. The player's contexts are in the model under the player's fields
    // (the player main sets them before the FSM starts).
    public abstract class AStatePlayerBase : FSMState
    {
        private readonly DynamicModel _model;

        protected AStatePlayerBase(int playerIndex, DynamicModel model)
        {
            PlayerIndex = playerIndex;
            _model = model;
        }

        protected int PlayerIndex { get; }

        protected override DynamicModel Model => _model;

        protected PlayerContextCash Cash => Model.Get<PlayerContextCash>(Field("PlayerContextCash"));

        protected PlayerContextInput Input => Model.Get<PlayerContextInput>(Field("PlayerContextInput"));

        protected PlayerContextStats Stats => Model.Get<PlayerContextStats>(Field("PlayerContextStats"));

        protected PlayerContextBetControl BetControl => Model.Get<PlayerContextBetControl>(Field("PlayerContextBetControl"));

        protected IGameClient GameClient => Model.Get<IGameClient>("GameClient");

        protected APlayerDevice PlayerDevice =>
            GlobalModel.Get<List<APlayerDevice>>("PlayersDevices")?.FirstOrDefault(device => device.PlayerIndex == PlayerIndex);

        protected string Field(string name) => CommonUtils.Field(PlayerIndex, name);

        protected string Event(string name) => CommonUtils.Event(PlayerIndex, name);

        protected string EventBalance(string name) => CommonUtils.EventBalance(PlayerIndex, name);

        // Whether the balance field covers the bet; a shortfall goes to the player's log unless showNotice is off.
        protected bool CheckAvailableBalance(int bet, string field = "Balance", string message = "", bool showNotice = true)
        {
            var balance = Model.GetLong(CommonUtils.FieldBalance(PlayerIndex, field));
            if (balance >= bet)
            {
                return true;
            }

            if (showNotice)
            {
                Stats?.PlayerLogWarn($"{message}: {field} {balance} does not cover the bet {bet}");
            }

            return false;
        }
    }
}
