// Stand-in for UnityEngine.PlayerPrefs: int and string values kept in PlayerPrefs.json in
// Application.persistentDataPath, read on first use and written by Save().
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;

        /// <summary>
        /// Unity keeps PlayerPrefs in a platform store (the registry on Windows, for example), not
        /// in a JSON file under persistentDataPath.
        /// </summary>
        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, object> Values => _values ??= Load();

        public static void SetInt(string key, int value) => Values[key] = value;

        public static int GetInt(string key) => GetInt(key, 0);

        /// <summary>As in Unity, a key stored as a string gives the default.</summary>
        public static int GetInt(string key, int defaultValue) =>
            Values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value ?? "";

        public static string GetString(string key) =>
            Values.TryGetValue(key, out var value) && value is string text ? text : "";

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key) => Values.Remove(key);

        public static void DeleteAll() => Values.Clear();

        /// <summary>
        /// Only this call writes the file. Unity also saves PlayerPrefs when the application quits,
        /// so here any value set without Save is lost at exit.
        /// </summary>
        public static void Save()
        {
            using (var stream = File.Create(FilePath))
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
            {
                writer.WriteStartObject();
                foreach (var pair in Values)
                {
                    if (pair.Value is int number)
                        writer.WriteNumber(pair.Key, number);
                    else
                        writer.WriteString(pair.Key, (string)pair.Value);
                }
                writer.WriteEndObject();
            }
        }

        private static Dictionary<string, object> Load()
        {
            var values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
                return values;
            using (var document = JsonDocument.Parse(File.ReadAllText(FilePath)))
            {
                foreach (var property in document.RootElement.EnumerateObject())
                {
                    if (property.Value.ValueKind == JsonValueKind.Number)
                        values[property.Name] = property.Value.GetInt32();
                    else if (property.Value.ValueKind == JsonValueKind.String)
                        values[property.Name] = property.Value.GetString();
                }
            }
            return values;
        }
    }
}
