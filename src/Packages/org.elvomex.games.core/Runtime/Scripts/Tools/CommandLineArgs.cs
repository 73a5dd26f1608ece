using System;
using System.Collections.Generic;

namespace org.ElvoMex.Tools
{
    // The flags of the command line: "-name value" and "-flag".
    public static class CommandLineArgs
    {
        private static string[] _hostArgs;

        public static Dictionary<string, string> Args { get; } = new Dictionary<string, string>();

        // For a host that starts the player itself: its arguments take the place of the process's.
        public static void SetArgs(string[] args)
        {
            _hostArgs = args;
            RepackCommandArgs();
        }

        // Reads the command line into Args; flags set in code and not on the command line stay.
        public static void RepackCommandArgs()
        {
            var args = _hostArgs ?? Environment.GetCommandLineArgs();
            for (var i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("-"))
                {
                    continue;
                }

                var name = args[i].TrimStart('-');
                var hasValue = i + 1 < args.Length && !args[i + 1].StartsWith("-");
                Args[name] = hasValue ? args[++i] : "";
            }
        }

        public static bool GetFlagBool(string name) => Args.ContainsKey(name);

        public static string GetFlagString(string name) => Args.TryGetValue(name, out var value) ? value : null;

        public static int GetFlagInt(string name) => int.TryParse(GetFlagString(name), out var value) ? value : 0;
    }
}
