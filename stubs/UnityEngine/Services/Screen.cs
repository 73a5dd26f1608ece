// Stand-ins for UnityEngine.Screen, Display, DisplayInfo, Resolution and RefreshRate: one
// 1920x1080 display at 60 Hz; SetResolution and fullScreen store their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static bool fullScreen { get; set; } = true;

        /// <summary>
        /// There is always this one mode. Unity lists the modes the monitor supports.
        /// </summary>
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1920, height = 1080, refreshRateRatio = new RefreshRate { numerator = 60, denominator = 1 } }
        };

        public static DisplayInfo mainWindowDisplayInfo => new DisplayInfo();

        public static void GetDisplayLayout(List<DisplayInfo> displayLayout)
        {
            displayLayout.Clear();
            displayLayout.Add(new DisplayInfo());
        }

        /// <summary>
        /// Width, height and fullScreen change at once here. Unity applies a resolution change when
        /// the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public class Display
    {
        public static Display[] displays = { new Display(true) };

        private Display(bool active)
        {
            this.active = active;
        }

        public static Display main => displays[0];

        public bool active { get; private set; }

        public int systemWidth => 1920;

        public int systemHeight => 1080;

        public void Activate() => active = true;
    }

    public struct DisplayInfo
    {
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }

        public RefreshRate refreshRateRatio { get; set; }
    }

    public struct RefreshRate
    {
        public uint numerator;

        public uint denominator;
    }
}
