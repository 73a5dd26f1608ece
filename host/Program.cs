// The Unity player's part for the scripts of src/: it registers the scenes the code loads
// (Scenes.cs), hands the command-line flags to CommandLineArgs, loads the first scene
// and runs the frame loop until Application.Quit; each line typed on stdin becomes key presses
// (its characters pressed together: "1" or "q"; or a key name such as "enter" or "space"),
// "hold <keys> <seconds>" holds them down, and "click <name>" clicks the button of that name.
using System;
using System.Collections.Generic;
using System.Threading;
using org.ElvoMex.Tools;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Program
    {
        private const float FrameSeconds = 1f / 60f;

        public static int Main(string[] args)
        {
            log4net.Config.BasicConfigurator.Configure();
            CommandLineArgs.SetArgs(args);
            // A web build's page comes from its server: -base_url stands for the page's address.
            Application.SetAbsoluteUrl(CommandLineArgs.GetFlagString("base_url"));

            Scenes.Register();

            var firstScene = CommandLineArgs.GetFlagString("scene");
            SceneManager.LoadScene(string.IsNullOrEmpty(firstScene) ? "ScreenSelector" : firstScene);

            new Thread(ReadKeys) { IsBackground = true }.Start();
            EngineLoop.Run(FrameSeconds);
            return 0;
        }

        private static readonly Dictionary<string, Key> _namedKeys = new Dictionary<string, Key>(StringComparer.OrdinalIgnoreCase)
        {
            { "enter", Key.Enter },
            { "space", Key.Space },
            { "esc", Key.Escape },
            { "up", Key.UpArrow },
            { "down", Key.DownArrow },
            { "left", Key.LeftArrow },
            { "right", Key.RightArrow },
        };

        // A pointer click on the first active object of that name that takes clicks: a button, or a
        // click area such as the screen settings' ClickEventInvoker.
        public static void Click(string name)
        {
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.name == name && behaviour.isActiveAndEnabled && behaviour is IPointerClickHandler handler)
                {
                    handler.OnPointerClick(null);
                    return;
                }
            }
        }

        private static void ReadKeys()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("click "))
                {
                    var name = line.Substring("click ".Length);
                    EngineLoop.Post(() => Click(name));
                    continue;
                }
                // "hold <keys> <seconds>" keeps the keys down that long.
                var frames = 1;
                var parts = line.Split(' ');
                if (parts.Length == 3 && parts[0] == "hold" && float.TryParse(parts[2], out var seconds))
                {
                    line = parts[1];
                    frames = Math.Max(1, (int)(seconds / FrameSeconds));
                }
                foreach (var key in Keys(line))
                    Keyboard.Hold(key, frames);
            }
        }

        private static IEnumerable<Key> Keys(string line)
        {
            if (_namedKeys.TryGetValue(line, out var named))
            {
                yield return named;
                yield break;
            }
            foreach (var c in line)
            {
                if (char.IsDigit(c))
                    yield return c == '0' ? Key.Digit0 : Key.Digit1 + (c - '1');
                else if (char.IsLetter(c) && c < 128)
                    yield return Key.A + (char.ToUpperInvariant(c) - 'A');
                else if (c == ',')
                    yield return Key.Comma;
            }
        }
    }
}
