using System.Text.RegularExpressions;

namespace SolreTec.Lobby {
    public partial class ExternalGameLauncher {
        // One argument for ProcessStartInfo.Arguments, quoted by the rules the child splits them with:
        // backslashes are doubled only before a quote (or the closing quote), quotes are escaped.
        private static string QuoteArg(string arg) {
            if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
                return arg;

            var escaped = Regex.Replace(arg, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }
    }
}
