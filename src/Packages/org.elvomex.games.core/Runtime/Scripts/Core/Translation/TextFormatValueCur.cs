namespace org.ElvoMex.Core.Translation
{
    // The argument of the value format, e.g. "{Value:pt(cur,0.01)}{Cur}" (the server's
    // "{credits:…}{currency}"): the value in points and the currency.
    public class TextFormatValueCur
    {
        public TextFormatValueCur(long value, string cur)
        {
            Value = value;
            Cur = cur;
        }

        public long Value { get; }

        public string Cur { get; }
    }
}
