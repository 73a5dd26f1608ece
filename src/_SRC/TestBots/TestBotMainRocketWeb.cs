/*
 * Supplies the test bot main with its Rocket web pieces. Each player is a TestBotPlayerRocketWeb,
 * and each device is a TestBotDeviceRocketWeb built with the connection it should use.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Core.Model;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.TestBots;

namespace SolreTec.RocketGameWL._SRC.TestBots
{
    // The load-test scene's main: bots playing Rocket on the web protocol against the first web server of Cfg.
    public class TestBotMainRocketWeb : TestBotMain
    {
        protected override TestBotPlayer CreatePlayer(int place, DynamicModel model, TestBotGameClient gameClient, FastLogger logger)
        {
            return new TestBotPlayerRocketWeb(place, model, gameClient, logger);
        }

        protected override TestBotDevice CreateDevice(ByteString token, int index, int accountId, FastLogger logger, Func<int, DynamicModel, TestBotGameClient, FastLogger, TestBotPlayer> playerFactory)
        {
            // Every device connects to the first web address for the current URL type. If no
            // address is configured for that type, the indexing throws.
            var server = Cfg.AvailableConnectionsWeb[Cfg.CurrentUrlType][0];
            return new TestBotDeviceRocketWeb(token, index, accountId, logger, playerFactory, new ServerAddressData { Data = server, Ip = server.Address });
        }
    }
}
