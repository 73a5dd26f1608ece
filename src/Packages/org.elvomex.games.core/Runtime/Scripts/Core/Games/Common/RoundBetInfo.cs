namespace org.ElvoMex.Core.Games.Common
{
    // A line of the Rocket round's bet list: the player's own bet, another device's or a local bot's.
    public class RoundBetInfo
    {
        public string Name { get; set; }

        public long Bet { get; set; }

        /// <summary>
        /// For a local bot: Bet times the coefficient over 100. A bet of 500 at 250 wins 1250.
        /// </summary>
        public long Win { get; set; }

        public long Time { get; set; }

        // When the bet was won (unix ms), 0 until then.
        public long TimeWin { get; set; }

        // The coefficient (x100) at which a local bot takes its win.
        public int TargetWinKf { get; set; }

        public bool IsPlayer { get; set; }

        public bool IsCurrentDevice { get; set; }

        public bool IsMobile { get; set; }

        public int Place { get; set; }

        public ulong DeviceId { get; set; }
    }
}
