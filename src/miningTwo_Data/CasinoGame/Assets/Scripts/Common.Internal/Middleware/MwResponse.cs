/*
 * Top-level reply envelope: Status, StatusDescription and ResponseCode report the outcome. The
 * other properties carry connection, device, balance, jackpot, event and lobby data, plus one
 * reply part per game. SPlinkoInit reads GameSettings and TopWins from ResponsePlinko, so that
 * part must be filled when it replies to plinko's info request.
 */
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using SolreTec.Internal.Proto.GalleNo;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwResponse
    {
        /// <summary>
        /// Unspecified, the enum's zero value, is what a response holds when nothing sets Status.
        /// </summary>
        public MwResponseGameStatus Status { get; set; }

        public string StatusDescription { get; set; }

        public int ResponseCode { get; set; }

        public ByteString Trx { get; set; }

        public bool IsExpired { get; set; }

        public PClientResponse RawResponse { get; set; }

        public PModule GameModule { get; set; }

        public int PlaceId { get; set; }

        public ulong DeviceId { get; set; }

        public string Pin { get; set; }

        public string Currency { get; set; }

        public PConnection Connection { get; set; }

        public PPing Ping { get; set; }

        public RepeatedField<PBalance> Balances { get; set; }

        public PEventJackpots Jackpots { get; set; }

        public List<MwGameEvent> GameEvents { get; set; }

        public PDeviceNames DeviceNames { get; set; }

        public MwGameInfo GameInfo { get; set; }

        public PModuleLobbyState LobbyState { get; set; }

        public MwRocketResponse ResponseRocket { get; set; }

        public MwPiggyResponse ResponsePiggy { get; set; }

        public MwPlinkoResponse ResponsePlinko { get; set; }

        public PInstantFruitSlotGameResponse ResponseFruit { get; set; }

        public PDoubleGameResponse ResponseDouble { get; set; }
    }
}
