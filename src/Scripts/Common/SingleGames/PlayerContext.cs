using org.ElvoMex.Core.Model;

namespace SolreTec.Common.SingleGames
{
    // A part of one player's state, kept in the game model under the player's field names.
    public abstract class PlayerContext
    {
        // No caller passes true for the last argument; what it switched is not visible in the code.
        protected PlayerContext(int playerIndex, DynamicModel model, bool reserved = false)
        {
            PlayerIndex = playerIndex;
            Model = model;
        }

        protected int PlayerIndex { get; }

        protected DynamicModel Model { get; }

        public string Field(string name) => CommonUtils.Field(PlayerIndex, name);
    }
}
