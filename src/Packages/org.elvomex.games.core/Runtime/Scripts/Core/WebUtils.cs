using System;

namespace org.ElvoMex.Core
{
    public static class WebUtils
    {
        // The value of a query parameter of the url; null when the url has none of that name.
        public static string ExtractField(string url, string field)
        {
            var start = string.IsNullOrEmpty(url) ? -1 : url.IndexOf('?');
            if (start < 0)
            {
                return null;
            }

            var end = url.IndexOf('#', start);
            var query = end < 0 ? url.Substring(start + 1) : url.Substring(start + 1, end - start - 1);
            foreach (var pair in query.Split('&'))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                if (Uri.UnescapeDataString(parts[0]) == field)
                {
                    return parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : "";
                }
            }

            return null;
        }

        // A variable that the hosting web page defines; only a WebGL build has a page, so none here.
        public static string GetParamValue(string name) => null;
    }
}
