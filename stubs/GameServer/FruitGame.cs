// The game-server stand-in, Fruit slot: the instant fruit slot (the bet cost, a round per request
// that places bets, the current and previous states of each device) and the hi/lo double game,
// paid from and into the device's credits. Answers the TCP requests with InstantFruitSlot or
// DoubleGame set (TcpServer adds the balances, the trx and the status Ok it leaves unset).
using System;
using System.Collections.Generic;
using System.Linq;
using ZalmeNo.Internal.Proto.Stellar;

namespace GameServer
{
    public static class FruitGame
    {
        public const ulong BetCost = 10;

        // The reels as the client lays them out (Reels.Initialize): the kind of each reel sector and
        // its lucky chance in percent. The client shows server sector s on reel sector 23 - s.
        private static readonly int[] SectorKinds = { 5, 7, 2, 2, 3, 3, 1, 6, 6, 8, 3, 5, 5, 7, 0, 0, 3, 1, 1, 4, 4, 9, 3, 7 };
        private static readonly int[] LuckyChances = { 0, 0, 50, 0, 0, 3, 0, 0, 3, 0, 0, 3, 0, 0, 3, 0, 0, 3, 0, 3, 0, 0, 0, 3 };

        // Kinds 0-7 are the fruits a player bets on (symbol = kind); 8 and 9 are lucky sectors.
        private const int FruitKinds = 8;

        private static readonly object _lock = new object();
        private static readonly Dictionary<string, Slot> _slots = new Dictionary<string, Slot>();

        // All the draws (sectors, lucky extras, the double's outcome) come from here.
        public static Random Random { get; set; } = new Random();

        public static PClientResponse Handle(PClientRequest request, string token, Devices devices)
        {
            lock (_lock)
            {
                if (!_slots.TryGetValue(token, out var slot))
                {
                    slot = new Slot();
                    _slots[token] = slot;
                }

                var response = new PClientResponse();
                if (request.InstantFruitSlot != null)
                {
                    response.InstantFruitSlot = AnswerSlot(request.InstantFruitSlot, slot, token, devices, response);
                }

                if (request.DoubleGame != null)
                {
                    response.DoubleGame = AnswerDouble(request.DoubleGame, slot, token, devices);
                }

                return response;
            }
        }

        // A fruit pays its bet count times the bet cost times 24 / (its sectors on the reels), for each sector of it lit.
        private static int Multiplier(int fruit) => SectorKinds.Length / SectorKinds.Count(kind => kind == fruit);

        private static PInstantFruitSlotGameResponse AnswerSlot(PInstantFruitSlotGameRequest request, Slot slot, string token, Devices devices,
            PClientResponse response)
        {
            var answer = new PInstantFruitSlotGameResponse();
            if (request.Info != null)
            {
                answer.Info = new PInstantFruitSlotInfo { Bet = BetCost };
            }

            if (request.PlaceBet.Count > 0)
            {
                var stateId = request.PlaceBet[0].StateId;
                if (stateId == slot.Current.Id)
                {
                    Play(request.PlaceBet, slot, token, devices);
                }
                else if (stateId != slot.Previous?.Id)
                {
                    response.Status = PStatus.Error;
                    response.StatusDescription = $"state {stateId} is not the current state {slot.Current.Id}";
                }

                // A repeated request for the round just played gets that round again.
            }

            answer.States = new PInstantFruitSlotStates { CurrentState = slot.Current.Clone(), PrevState = slot.Previous?.Clone() };
            return answer;
        }

        // The bets the credits cover are taken, the sectors drawn and the lit fruits paid; the round
        // becomes the previous state, and each player's round win may be risked in the double game.
        private static void Play(IEnumerable<PInstantFruitSlotBet> bets, Slot slot, string token, Devices devices)
        {
            var sectors = DrawSectors();
            var lit = sectors.Select(sector => SectorKinds[SectorKinds.Length - 1 - sector]).ToList();
            var played = new PInstantFruitSlotState { Id = slot.Current.Id, Sectors = { sectors } };
            foreach (var request in bets)
            {
                var cost = request.Places.Sum(place => (long)place.BetCount) * (long)BetCost;
                if (cost <= 0 || !devices.AddCredits(token, request.PlaceId, -cost))
                {
                    continue;
                }

                var bet = new PInstantFruitSlotBet { PlaceId = request.PlaceId, StateId = slot.Current.Id };
                foreach (var place in request.Places)
                {
                    var multi = lit.Count(kind => kind == place.Symbol) * (place.Symbol >= 0 && place.Symbol < FruitKinds ? Multiplier(place.Symbol) : 0);
                    var win = place.BetCount * (long)BetCost * multi;
                    bet.Places.Add(new PInstantFruitSlotPlace { Symbol = place.Symbol, BetCount = place.BetCount, Multi = multi, Win = win });
                    bet.TotalWin += win;
                }

                devices.AddCredits(token, bet.PlaceId, bet.TotalWin);
                slot.RiskWins[bet.PlaceId] = bet.TotalWin;
                played.Bets.Add(bet);
            }

            slot.Previous = played;
            slot.Current = new PInstantFruitSlotState { Id = played.Id + 1 };
        }

        // The sector the reels stop on; a lucky sector always, a fruit sector by its lucky chance,
        // lights one to three more fruit sectors.
        private static List<uint> DrawSectors()
        {
            var first = Random.Next(0, SectorKinds.Length);
            var reel = SectorKinds.Length - 1 - first;
            var sectors = new List<uint> { (uint)first };
            var lucky = SectorKinds[reel] >= FruitKinds || LuckyChances[reel] > 0 && Random.Next(0, 100) < LuckyChances[reel];
            var extra = lucky ? Random.Next(1, 4) : 0;
            while (sectors.Count <= extra)
            {
                var sector = Random.Next(0, SectorKinds.Length);
                if (!sectors.Contains((uint)sector) && SectorKinds[SectorKinds.Length - 1 - sector] < FruitKinds)
                {
                    sectors.Add((uint)sector);
                }
            }

            return sectors;
        }

        // The client sends only the stake, not its guess (it shows a card on the side of the
        // outcome): the stake is doubled or lost at even odds. Only a place with a win to risk plays.
        private static PDoubleGameResponse AnswerDouble(PDoubleGameRequest request, Slot slot, string token, Devices devices)
        {
            var bet = request.Bet;
            if (bet == null || bet.Bet == 0)
            {
                return new PDoubleGameResponse { Status = PDoubleGameStatus.Failed };
            }

            if (!slot.RiskWins.TryGetValue(bet.PlaceId, out var riskWin) || riskWin <= 0)
            {
                return new PDoubleGameResponse { Status = PDoubleGameStatus.InsufficientWinMoney };
            }

            if (!devices.AddCredits(token, bet.PlaceId, -(long)bet.Bet))
            {
                return new PDoubleGameResponse { Status = PDoubleGameStatus.InsufficientMoney };
            }

            var win = Random.Next(0, 2) == 1 ? bet.Bet * 2 : 0;
            devices.AddCredits(token, bet.PlaceId, (long)win);
            slot.RiskWins[bet.PlaceId] = (long)win;
            return new PDoubleGameResponse
            {
                Status = PDoubleGameStatus.Ok,
                Bet = new PDoubleGameBet { PlaceId = bet.PlaceId, Bet = bet.Bet, Win = win }
            };
        }

        private class Slot
        {
            public PInstantFruitSlotState Current { get; set; } = new PInstantFruitSlotState { Id = 1 };

            public PInstantFruitSlotState Previous { get; set; }

            // The win each place may risk: its last round's win, then what the double game left of it.
            public Dictionary<uint, long> RiskWins { get; } = new Dictionary<uint, long>();
        }
    }
}
