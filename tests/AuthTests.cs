using System;
using System.Collections.Generic;
using GameServer;
using Host;
using org.ElvoMex.Tools;
using SolreTec.Common.Auth;
using SolreTec.Common.SystemSrc;
using SolreTec.Common.Tests;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    // The auth service (phone OTP) against the game-server stand-in's sign-in on 127.0.0.1.
    public class AuthTests : IDisposable
    {
        /// <summary>
        /// A port free on this machine, so the server does not collide with another listener.
        /// </summary>
        private readonly int _port = LoopbackServers.FreePort();
        private readonly WebServer _server;

        public AuthTests()
        {
            _server = new WebServer(new Devices(), _port);
            // Waited on so the server listens before the screen's first request.
            _server.StartAsync().Wait();
        }

        // The auth service's test screen, as the host starts it, its buttons pressed: the sent OTP
        // fills its field, a wrong one is refused, the sent one logs in, a new one registers.
        [Fact]
        public void TestScreenSendsTheOtpLogsInWithItOnlyAndRegisters()
        {
            // The world is static and shared with other tests, so it is emptied first.
            World.Reset();
            // As the host does with -base_url: the page's address, from which the screen takes its server.
            CommandLineArgs.SetArgs(new[] { "-base_url", $"http://127.0.0.1:{_port}/" });
            Application.SetAbsoluteUrl($"http://127.0.0.1:{_port}/");
            Scenes.Register();
            SceneManager.LoadScene("AuthServiceTest");
            EngineLoop.Step(0.02f);
            var screen = Object.FindObjectOfType<AuthServiceTest>();
            var otp = Scenes.Get<TMP_InputField>(screen, "otpInput");
            var status = Scenes.Get<TMP_Text>(screen, "statusText");
            // Polls for up to 15 s, since the screen configures its services over frames.
            Assert.True(Until(() => status.text == "Status: Services configured"));

            Host.Program.Click("sendOtpButton");
            Assert.True(Until(() => status.text == "Status: OTP sent successfully"));
            var sent = otp.text;
            // Always differs from the sent code: "11111" if it was "00000", otherwise "00000".
            otp.text = sent == "00000" ? "11111" : "00000";
            Host.Program.Click("loginButton");
            Assert.True(Until(() => status.text.StartsWith("Status: Login failed")));
            otp.text = sent;
            Host.Program.Click("loginButton");
            Assert.True(Until(() => status.text == "Status: Login successful"));

            // A fresh code is requested for the registration.
            Host.Program.Click("sendOtpButton");
            Assert.True(Until(() => status.text == "Status: OTP sent successfully"));
            Host.Program.Click("registerButton");
            Assert.True(Until(() => status.text == "Status: Registration successful"));
        }

        [Fact]
        public void ABadPhoneIsRefusedBeforeAnyRequest()
        {
            var auth = new AuthService();
            // Nothing listens there: a request would fail only after frames, with another error.
            auth.Configure(new RestApiService($"http://127.0.0.1:{LoopbackServers.FreePort()}", new Dictionary<string, string>()));
            Exception error = null;

            // No frame is stepped between Subscribe and the assert, so the error has to arrive
            // during Subscribe, before any request.
            auth.SendOTP("invalid_phone").Subscribe(_ => { }, e => error = e);

            Assert.IsType<ArgumentException>(error);
        }

        private static bool Until(Func<bool> condition) => LoopbackServers.Until(condition, seconds: 15);

        public void Dispose()
        {
            // xUnit makes a new instance for each test, so each test starts and stops its own
            // server on its own port.
            _server.StopAsync().Wait();
        }
    }
}
