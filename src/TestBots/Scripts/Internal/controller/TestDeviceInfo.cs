namespace SolreTec.TestBots
{
    public class TestDeviceInfo
    {
        public int AccountId;
        public string Token;

        // As a line of devices/tokens.txt.
        public override string ToString()
        {
            return Token;
        }
    }
}
