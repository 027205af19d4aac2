// Stand-in for the Unity engine: Screen, Resolution and Cursor, holding the values set (no window, no pointer).
using System;

namespace UnityEngine
{
    public enum FullScreenMode
    {
        ExclusiveFullScreen = 0,
        FullScreenWindow = 1,
        MaximizedWindow = 2,
        Windowed = 3,
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public static class Screen
    {
        static int s_Width = 1920, s_Height = 1080, s_RefreshRate = 60;

        // The display modes this machine is taken to offer.
        static readonly Resolution[] s_Resolutions =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
        };

        public static int width => s_Width;
        public static int height => s_Height;
        /// <summary>
        /// Fixed at 96 in this stub; Unity reports the display's own value, or 0 when it cannot
        /// find it.
        /// </summary>
        public static float dpi => 96f;
        public static Resolution[] resolutions => (Resolution[])s_Resolutions.Clone();
        public static Resolution currentResolution => new Resolution { width = s_Width, height = s_Height, refreshRate = s_RefreshRate };
        public static Rect safeArea => new Rect(0f, 0f, s_Width, s_Height);
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate)
        {
            // The new size takes effect at once here; Unity applies a resolution change only when
            // the current frame ends.
            s_Width = width;
            s_Height = height;
            if (preferredRefreshRate > 0) s_RefreshRate = preferredRefreshRate;
            fullScreenMode = fullscreenMode;
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) =>
            SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed, preferredRefreshRate);
    }

    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2,
    }

    public enum CursorMode
    {
        Auto = 0,
        ForceSoftware = 1,
    }

    // SetCursor takes a Texture2D, so it is declared beside Texture2D.
    public static partial class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }
}
