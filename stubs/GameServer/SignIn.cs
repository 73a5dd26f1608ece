// The game-server stand-in's sign-in: a one-time password per phone, handed back in the answer's
// "debug" field and printed here instead of an SMS; a matching one (used once) gives a session token.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace GameServer
{
    public class SignIn
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _otps = new Dictionary<string, string>();

        public string IssueOtp(string phone)
        {
            var otp = RandomNumberGenerator.GetInt32(100000).ToString("D5");
            lock (_lock)
            {
                _otps[phone] = otp;
            }

            Console.WriteLine($"OTP for {phone}: {otp}");
            return otp;
        }

        // A new session token when the OTP is the one issued to the phone, else null.
        public string TokenFor(string phone, string otp)
        {
            lock (_lock)
            {
                if (otp == null || !_otps.TryGetValue(phone, out var issued) || issued != otp)
                {
                    return null;
                }

                _otps.Remove(phone);
            }

            return Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
        }
    }
}
