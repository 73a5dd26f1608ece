namespace org.ElvoMex.Core.Translation
{
    // The argument of a text with a time in it, e.g. "{Time}" in a phase text.
    public class TextFormatTime
    {
        public TextFormatTime(string time)
        {
            Time = time;
        }

        public string Time { get; }
    }
}
