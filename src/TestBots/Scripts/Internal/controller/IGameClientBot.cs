/*
 * Game client contract extended with TCP statistics and a registration flag for bots.
 */
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;

namespace SolreTec.TestBots {
    public interface IGameClientBot : IGameClient {
        TcpStats TcpStats { get; }
        bool IsNotRegister { get; }
    }
}
