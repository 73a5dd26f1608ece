// The game-server stand-in: the Rocket (crash) round loop that every client plays, over TCP or web.
// A bet phase, then a multiplier (x100) rising each tick from 100 as the client draws it
// (100 + MultAccel * t^2 * 100 / 2, t in seconds), up to a random crash point; bets are settled
// from the requests: a take before the crash wins bet x multiplier, a bet with an auto-take
// multiplier is taken when the multiplier reaches it, any other bet is lost at the crash.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GameServer
{
    public enum RocketPhase
    {
        Bet,
        Play,
        Crash
    }

    public enum RocketBetStatus
    {
        Accept,
        Win,
        Lose
    }

    public enum RocketError
    {
        None,
        WrongPhase,
        BetPlaced,
        NoBet,
        InsufficientBalance,
        WrongBet
    }

    public class RocketBet
    {
        public ulong Id { get; set; }
        public string Token { get; set; }
        public uint Place { get; set; }
        public ulong Round { get; set; }
        public long Amount { get; set; }
        // The auto-take multiplier (x100), 0 for none.
        public long AutoKf { get; set; }
        // The multiplier it was taken at, 0 until then.
        public long Kf { get; set; }
        public long Win { get; set; }
        public RocketBetStatus Status { get; set; }
        // Unix milliseconds of the bet and of its win, 0 until then.
        public long CreatedAt { get; set; }
        public long WinAt { get; set; }

        public RocketBet Copy() => (RocketBet)MemberwiseClone();
    }

    // The round as a client sees it at one moment; times are unix milliseconds.
    public class RocketState
    {
        public ulong Round { get; set; }
        public RocketPhase Phase { get; set; }
        public long Kf { get; set; }
        public long Tick { get; set; }
        public long StartTime { get; set; }
        public long EndTime { get; set; }
        public long CurrentTime { get; set; }
    }

    public class RocketGame : IDisposable
    {
        public const double MultAccel = 0.05;
        public const int TickMs = 100;
        private const int HistoryLength = 20;

        private readonly object _lock = new object();
        private readonly Devices _devices;
        private readonly int _betMs;
        private readonly int _crashMs;
        private readonly Func<long> _nextCrash;
        private readonly List<RocketBet> _bets = new List<RocketBet>();
        private readonly List<long> _history = new List<long>();
        private readonly Thread _loop;
        private volatile bool _stopped;

        private ulong _round;
        private RocketPhase _phase;
        private long _phaseStart;
        private long _kf;
        private long _tick;
        private long _crashKf;
        private ulong _lastBetId;

        // Raised after every tick, off the lock (on the loop's thread).
        public event Action Ticked;

        // betMs and crashMs: how long the bet phase and the crash (round end) phase last;
        // nextCrash: the crash multiplier (x100) of each round, random when not given.
        public RocketGame(Devices devices, int betMs = 8000, int crashMs = 3000, Func<long> nextCrash = null)
        {
            _devices = devices;
            _betMs = betMs;
            _crashMs = crashMs;
            var random = new Random();
            _nextCrash = nextCrash ?? (() => RandomCrash(random));
            for (var i = 0; i < HistoryLength; i++)
            {
                _history.Add(RandomCrash(random));
            }

            StartRound(Now());
            _loop = new Thread(Loop) { IsBackground = true, Name = "RocketGame" };
            _loop.Start();
        }

        public RocketState State
        {
            get
            {
                lock (_lock)
                {
                    return new RocketState
                    {
                        Round = _round,
                        Phase = _phase,
                        Kf = _kf,
                        Tick = _tick,
                        StartTime = _phaseStart,
                        EndTime = _phase == RocketPhase.Bet ? _phaseStart + _betMs : _phase == RocketPhase.Crash ? _phaseStart + _crashMs : 0,
                        CurrentTime = Now()
                    };
                }
            }
        }

        // The last crash multipliers, the newest first.
        public long[] History
        {
            get
            {
                lock (_lock)
                {
                    return _history.ToArray();
                }
            }
        }

        // The device's bets of the current round.
        public List<RocketBet> BetsOf(string token)
        {
            lock (_lock)
            {
                return _bets.Where(b => b.Token == token).Select(b => b.Copy()).ToList();
            }
        }

        // The bets of the current round whose device is not this one.
        public List<RocketBet> BetsOfOthers(string token)
        {
            lock (_lock)
            {
                return _bets.Where(b => b.Token != token).Select(b => b.Copy()).ToList();
            }
        }

        public RocketError PlaceBet(string token, uint place, long amount, long autoKf, out RocketBet bet)
        {
            bet = null;
            lock (_lock)
            {
                if (_phase != RocketPhase.Bet)
                {
                    return RocketError.WrongPhase;
                }

                if (_bets.Any(b => b.Token == token && b.Place == place))
                {
                    return RocketError.BetPlaced;
                }

                if (amount <= 0)
                {
                    return RocketError.WrongBet;
                }

                if (!_devices.AddCredits(token, place, -amount))
                {
                    return RocketError.InsufficientBalance;
                }

                var placed = new RocketBet
                {
                    Id = ++_lastBetId,
                    Token = token,
                    Place = place,
                    Round = _round,
                    Amount = amount,
                    AutoKf = autoKf > 100 ? autoKf : 0,
                    Status = RocketBetStatus.Accept,
                    CreatedAt = Now()
                };
                _bets.Add(placed);
                bet = placed.Copy();
                return RocketError.None;
            }
        }

        // betId 0: the place's bet, whichever it is.
        public RocketError CancelBet(string token, uint place, ulong betId, out RocketBet bet)
        {
            bet = null;
            lock (_lock)
            {
                var placed = Find(token, place, betId);
                if (_phase != RocketPhase.Bet)
                {
                    return RocketError.WrongPhase;
                }

                if (placed == null)
                {
                    return RocketError.NoBet;
                }

                _devices.AddCredits(token, place, placed.Amount);
                _bets.Remove(placed);
                bet = placed.Copy();
                return RocketError.None;
            }
        }

        public RocketError Take(string token, uint place, ulong betId, out RocketBet bet)
        {
            bet = null;
            lock (_lock)
            {
                var placed = Find(token, place, betId);
                if (_phase != RocketPhase.Play)
                {
                    return RocketError.WrongPhase;
                }

                if (placed == null || placed.Status != RocketBetStatus.Accept)
                {
                    return RocketError.NoBet;
                }

                Win(placed, _kf);
                bet = placed.Copy();
                return RocketError.None;
            }
        }

        public void Dispose()
        {
            _stopped = true;
        }

        public static long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        // The multiplier (x100) t milliseconds into the flight.
        public static long KfAt(long ms)
        {
            var t = ms / 1000.0;
            return 100 + (long)(MultAccel * t * t * 100 / 2);
        }

        // 1% of rounds crash at once; otherwise 0.99 / (1 - u), as crash games draw it, capped at 100x.
        private static long RandomCrash(Random random)
        {
            var kf = (long)(99 / (1 - random.NextDouble()));
            return Math.Clamp(kf, 100, 10000);
        }

        private RocketBet Find(string token, uint place, ulong betId)
        {
            return _bets.FirstOrDefault(b => b.Token == token && b.Place == place && (betId == 0 || b.Id == betId));
        }

        private void Loop()
        {
            while (!_stopped)
            {
                Thread.Sleep(TickMs);
                lock (_lock)
                {
                    Tick(Now());
                }

                Ticked?.Invoke();
            }
        }

        private void Tick(long now)
        {
            switch (_phase)
            {
                case RocketPhase.Bet:
                    if (now >= _phaseStart + _betMs)
                    {
                        _phase = RocketPhase.Play;
                        _phaseStart = now;
                    }

                    break;
                case RocketPhase.Play:
                    _tick++;
                    var kf = Math.Min(KfAt(now - _phaseStart), _crashKf);
                    foreach (var bet in _bets.Where(b => b.Status == RocketBetStatus.Accept && b.AutoKf > 0 && b.AutoKf <= kf && b.AutoKf < _crashKf))
                    {
                        Win(bet, bet.AutoKf);
                    }

                    _kf = kf;
                    if (kf >= _crashKf)
                    {
                        foreach (var bet in _bets.Where(b => b.Status == RocketBetStatus.Accept))
                        {
                            bet.Status = RocketBetStatus.Lose;
                        }

                        _history.Insert(0, _crashKf);
                        _history.RemoveAt(_history.Count - 1);
                        _phase = RocketPhase.Crash;
                        _phaseStart = now;
                    }

                    break;
                case RocketPhase.Crash:
                    if (now >= _phaseStart + _crashMs)
                    {
                        StartRound(now);
                    }

                    break;
            }
        }

        private void StartRound(long now)
        {
            _round++;
            _bets.Clear();
            _phase = RocketPhase.Bet;
            _phaseStart = now;
            _kf = 100;
            _tick = 0;
            _crashKf = Math.Max(100, _nextCrash());
        }

        private void Win(RocketBet bet, long kf)
        {
            bet.Kf = kf;
            bet.Win = bet.Amount * kf / 100;
            bet.Status = RocketBetStatus.Win;
            bet.WinAt = Now();
            _devices.AddCredits(bet.Token, bet.Place, bet.Win);
        }
    }
}
