namespace org.ElvoMex.Core.MVCS
{
    // The names of the model events that views bind to (PiggyResultTextView).
    public static class Emit
    {
        public static class PiggyBankEmits
        {
            public const string OnShowPiggyBreak = nameof(OnShowPiggyBreak);
            public const string OnResetPiggyState = nameof(OnResetPiggyState);
        }

        public static class MiddlewareEmits
        {
            public const string OnGameRewardChanged = nameof(OnGameRewardChanged);
        }
    }
}
