/*
 * Per-player view of rocket round data in the shared model. The round state and the pilot bet list
 * use global keys shared by all players, while the player's status and own pilot bet use
 * per-player Field keys.
 */
using SolreTec.Common.SingleGames;
using org.ElvoMex.Common.Util;
using org.ElvoMex.Core.Model;
using SolreTec.RocketGame;
using ZalmeNo.Common;
using System.Collections.Generic;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmPlayer
{
    public class PlayerContextRocket : PlayerContext
    {
        public PlayerContextRocket(int playerIndex, DynamicModel model) : base(playerIndex, model) { }

        public MwGameState State => Model.Get<MwGameState>("State");

        /// <summary>
        /// Reads EPilotPlayerStateType.Empty when no status has been stored.
        /// </summary>
        public EPilotPlayerStateType Status { get => Model.Get(Field("Status"), EPilotPlayerStateType.Empty); set => Model.Set(Field("Status"), value); }

        public MwBet PilotBet
        {
            get => Model.Get<MwBet>(Field("PilotBet"));
            set => Model.Set(Field("PilotBet"), value);
        }

        public List<MwBet> CurrentPilotBets
        {
            // When no list is stored, a new empty list is returned; adding to it changes nothing
            // in the model until it is set back.
            get => Model.Get<List<MwBet>>("PilotPlayerBets") ?? new List<MwBet>();
            set => Model.Set("PilotPlayerBets", value);
        }
    }
}
