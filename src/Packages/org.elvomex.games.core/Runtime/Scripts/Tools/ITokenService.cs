using Google.Protobuf;

namespace org.ElvoMex.Tools
{
    // Holds the device token of the client; Token stays empty until the service has one.
    public interface ITokenService
    {
        ByteString Token { get; }

        void HardSetToken(string token);
    }
}
