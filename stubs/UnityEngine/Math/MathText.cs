// Part of the stand-in for Unity's UnityEngine (math): the ToString of the math types, as Unity
// writes them ("(1.00, 2.00, 3.00)"), in the invariant culture.
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    internal static class MathText
    {
        // The numbers are joined by ", " unless a label (a string) stands between them.
        internal static string Join(string open, string format, params object[] parts)
        {
            var text = new StringBuilder(open);
            var previousWasNumber = false;
            foreach (var part in parts)
            {
                if (part is string label)
                {
                    text.Append(label);
                    previousWasNumber = false;
                    continue;
                }
                if (previousWasNumber)
                    text.Append(", ");
                text.Append(((System.IFormattable)part).ToString(format, CultureInfo.InvariantCulture));
                previousWasNumber = true;
            }
            return text.Append(')').ToString();
        }
    }
}
