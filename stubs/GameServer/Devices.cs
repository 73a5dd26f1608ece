// The game-server stand-in: the devices it knows by token, their PINs, pairing and balances.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GameServer
{
    public class Devices
    {
        public const string Currency = "FUN";
        private const long StartCredits = 100000;

        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _pins = new Dictionary<string, string>();
        private readonly HashSet<string> _paired = new HashSet<string>();
        private readonly Dictionary<(string, uint), long> _credits = new Dictionary<(string, uint), long>();
        private readonly Dictionary<ulong, string> _ids = new Dictionary<ulong, string>();

        public void Pair(string token)
        {
            lock (_lock)
            {
                _paired.Add(token);
            }
        }

        // Pairs the device that was shown this PIN; its token, or null when no device has it.
        public string PairByPin(string pin)
        {
            lock (_lock)
            {
                var token = _pins.Where(p => p.Value == pin && !_paired.Contains(p.Key)).Select(p => p.Key).FirstOrDefault();
                if (token != null)
                {
                    _paired.Add(token);
                }

                return token;
            }
        }

        // The PIN of a device that is not paired (printed when it is first given), else null.
        public string PinOf(string token)
        {
            lock (_lock)
            {
                if (_paired.Contains(token))
                {
                    return null;
                }

                if (!_pins.TryGetValue(token, out var pin))
                {
                    pin = NewPin(token);
                    _pins[token] = pin;
                    Console.WriteLine($"{token} -> {pin}   (type: pair {pin})");
                }

                return pin;
            }
        }

        public long Credits(string token, uint place)
        {
            lock (_lock)
            {
                if (!_credits.TryGetValue((token, place), out var credits))
                {
                    credits = StartCredits;
                    _credits[(token, place)] = credits;
                }

                return credits;
            }
        }

        // Adds the amount (negative: takes it) to the place's credits unless they would fall below zero.
        public bool AddCredits(string token, uint place, long amount)
        {
            lock (_lock)
            {
                var credits = Credits(token, place) + amount;
                if (credits < 0)
                {
                    return false;
                }

                _credits[(token, place)] = credits;
                return true;
            }
        }

        // The device id that other devices know this one by (in the Rocket round's bets), from the token.
        public ulong IdOf(string token)
        {
            lock (_lock)
            {
                var id = (ulong)Hash(token);
                _ids[id] = token;
                return id;
            }
        }

        // The name of a device known by its id, from its token; null for an id no device has.
        public string NameOf(ulong id)
        {
            lock (_lock)
            {
                return _ids.TryGetValue(id, out var token) ? $"Device {token.Substring(0, Math.Min(6, token.Length))}" : null;
            }
        }

        // Six digits from the token, so a device keeps its PIN across restarts; the next free one on a clash.
        private string NewPin(string token)
        {
            var pin = Hash(token) % 900000 + 100000;
            while (_pins.ContainsValue(pin.ToString()))
            {
                pin = pin == 999999 ? 100000 : pin + 1;
            }

            return pin.ToString();
        }

        // FNV-1a of the token.
        private static uint Hash(string token)
        {
            uint hash = 2166136261;
            foreach (var b in Encoding.UTF8.GetBytes(token))
            {
                hash = (hash ^ b) * 16777619;
            }

            return hash;
        }
    }
}
