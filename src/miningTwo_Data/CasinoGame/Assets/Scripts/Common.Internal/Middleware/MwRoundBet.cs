/*
 * One entry of MwRocketResponse.RoundBets as settable data: place, device and client ids, an
 * IsPlayer flag, Bet, Win, Kf, round and two times.
 */
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwRoundBet
    {
        public int Place { get; set; }

        public ulong DeviceId { get; set; }

        public PClient ClientId { get; set; }

        public bool IsPlayer { get; set; }

        public long Bet { get; set; }

        public long Win { get; set; }

        public long Kf { get; set; }

        public long Round { get; set; }

        public long CreatedTime { get; set; }

        public long WinTime { get; set; }
    }
}
