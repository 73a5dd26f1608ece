using System.Collections.Generic;

namespace org.ElvoMex.Core.Utils
{
    public static class DictionaryHelper
    {
        // The keys of both; where both hold a key, the first one's value wins.
        public static Dictionary<string, object> UnionDictionaries(Dictionary<string, object> first, Dictionary<string, object> second)
        {
            var result = new Dictionary<string, object>(second);
            foreach (var field in first)
                result[field.Key] = field.Value;
            return result;
        }
    }
}
