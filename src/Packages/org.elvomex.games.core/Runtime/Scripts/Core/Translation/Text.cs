using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using SmartFormat;
using UnityEngine;

namespace org.ElvoMex.Core.Translation
{
    // Texts by key, looked up along a chain of tables (e.g. "es", "en", "common"); each table is
    // StreamingAssets/Translations/<name>.json, one JSON object of key → text.
    public static class Text
    {
        private static readonly List<Dictionary<string, string>> _tables = new List<Dictionary<string, string>>();

        public static void Init(string[] languageChain)
        {
            _tables.Clear();
            foreach (var name in languageChain)
            {
                var file = System.IO.Path.Combine(Application.streamingAssetsPath, "Translations", name + ".json");
                if (File.Exists(file))
                {
                    _tables.Add(JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)));
                }
            }
        }

        // The first table's text for the key, formatted by SmartFormat with the arguments if any;
        // the key itself when no table has it.
        public static string Get(string key, params object[] args)
        {
            foreach (var table in _tables)
            {
                if (table.TryGetValue(key, out var text))
                {
                    return args.Length == 0 ? text : Smart.Format(text, args);
                }
            }

            return key;
        }
    }
}
