/*
 * Strips each <...> tag, so "<b>Hi</b>" becomes "Hi".
 */
using System.Text.RegularExpressions;

namespace org.ElvoMex.Tools.Runtime.Scripts.Utils
{
    public static class StringUtils
    {
        public static string RemoveTags(this string str) => Regex.Replace(str, "<[^>]*>", string.Empty);
    }
}
