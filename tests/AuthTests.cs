using System;
using System.Collections.Generic;
using GameServer;
using SolreTec.Common.Auth;
using SolreTec.Common.SystemSrc;
using UniRx;
using Xunit;

namespace Tests
{
    // The auth service (phone OTP) against the game-server stand-in's sign-in on 127.0.0.1.
    public class AuthTests
    {
        private const string Phone = "+254 712 345 678";

        [Fact]
        public void SendOtpGivesTheOtpOfThePhone()
        {
            WithAuth(auth =>
            {
                var sent = Await(auth.SendOTP(Phone));

                Assert.True(sent.success);
                Assert.Matches("^[0-9]{5}$", sent.debug);
            });
        }

        [Fact]
        public void LoginWithTheSentOtpReturnsAToken()
        {
            WithAuth(auth =>
            {
                var otp = Await(auth.SendOTP(Phone)).debug;
                var wrong = otp == "00000" ? "11111" : "00000";
                Assert.Throws<Exception>(() => Await(auth.LoginWithOTP(Phone, wrong)));

                var login = Await(auth.LoginWithOTP(Phone, otp));

                Assert.True(login.success);
                Assert.False(string.IsNullOrEmpty(login.token));
            });
        }

        [Fact]
        public void RegisterWithTheSentOtpReturnsAToken()
        {
            WithAuth(auth =>
            {
                var otp = Await(auth.SendOTP(Phone)).debug;

                var registered = Await(auth.RegisterWithOTP(Phone, otp));

                Assert.True(registered.success);
                Assert.False(string.IsNullOrEmpty(registered.token));
            });
        }

        [Fact]
        public void ABadPhoneIsRefusedBeforeAnyRequest()
        {
            var auth = new AuthService();
            // Nothing listens there: a request would fail only after frames, with another error.
            auth.Configure(new RestApiService($"http://127.0.0.1:{LoopbackServers.FreePort()}", new Dictionary<string, string>()));
            Exception error = null;

            auth.SendOTP("invalid_phone").Subscribe(_ => { }, e => error = e);

            Assert.IsType<ArgumentException>(error);
        }

        private static void WithAuth(Action<AuthService> test)
        {
            World.Reset();
            var port = LoopbackServers.FreePort();
            var server = new WebServer(new Devices(), port);
            server.StartAsync().Wait();
            try
            {
                var auth = new AuthService();
                var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
                auth.Configure(new RestApiService($"http://127.0.0.1:{port}", headers), 10f, true);
                test(auth);
            }
            finally
            {
                server.StopAsync().Wait();
            }
        }

        // Steps the frame loop until the answer (returned) or the error (thrown).
        private static T Await<T>(IObservable<T> source)
        {
            var done = false;
            var value = default(T);
            Exception error = null;
            source.Subscribe(v => { value = v; done = true; }, e => { error = e; done = true; });
            Assert.True(LoopbackServers.Until(() => done, seconds: 15));
            if (error != null)
            {
                throw error;
            }

            return value;
        }
    }
}
