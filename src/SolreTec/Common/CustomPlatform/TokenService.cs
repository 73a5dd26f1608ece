using Google.Protobuf;
using org.ElvoMex.Tools;

namespace SolreTec.Common.CustomPlatform
{
    // The client's token: given at start, or set later as a hex string (the form of a device key).
    public class TokenService : ITokenService
    {
        public TokenService(ByteString token)
        {
            Token = token;
        }

        public ByteString Token { get; private set; }

        public void HardSetToken(string token)
        {
            Token = ByteString.CopyFrom(KeyGenUtils.StringToByteArray(token));
        }
    }
}
