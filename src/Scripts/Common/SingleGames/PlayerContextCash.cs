using org.ElvoMex.Core.Model;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;

namespace SolreTec.Common.SingleGames
{
    // The player's bet (chosen by index from the model's BetArray; the game model keeps P{i}Bet in step)
    // and balance. The balance offsets are summed into P{i}BalanceOffset, the balance shown is P{i}Balance.
    public class PlayerContextCash : PlayerContext
    {
        public PlayerContextCash(int playerIndex, DynamicModel model, bool reserved = false) : base(playerIndex, model, reserved)
        {
            var storageField = CommonUtils.FieldBalance(PlayerIndex, "BalanceOffsetStorage");
            if (Model.Get<BalanceOffsetStorage>(storageField) == null)
            {
                Model.Set(storageField, new BalanceOffsetStorage(Model, CommonUtils.FieldBalance(PlayerIndex, "BalanceOffset")));
            }
        }

        public int[] BetArray => Model.GetArrayOfInt("BetArray", new int[0]);

        // Out of range it turns round, as the game model does.
        public int BetIndex
        {
            get => Model.GetInt(Field("BetIndex"));
            set
            {
                var count = BetArray.Length;
                Model.Set(Field("BetIndex"), value >= count ? 0 : value < 0 ? count - 1 : value);
            }
        }

        public int Bet => Model.GetInt(Field("Bet"));

        public long BalanceReal => Model.GetLong(CommonUtils.FieldBalance(PlayerIndex, "BalanceReal"));

        public BalanceOffsetStorage BalanceOffsetStorage => Model.Get<BalanceOffsetStorage>(CommonUtils.FieldBalance(PlayerIndex, "BalanceOffsetStorage"));

        public bool BalanceUpdateBlock
        {
            get => Model.GetBool(Field("BalanceUpdateBlock"));
            set => Model.Set(Field("BalanceUpdateBlock"), value);
        }
    }
}
