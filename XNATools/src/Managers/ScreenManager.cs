using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNATools.Diagnostics;

namespace XNATools.Managers
{
    /// <summary>
    /// Screen settings of the running game
    /// </summary>
    public static class ScreenManager
    {
        public static GraphicsDeviceManager GraphicsDeviceManager { get; set; }

        /// <summary>
        /// Frame showing the game's debug objects
        /// </summary>
        public static DebugFrame DebugFrame { get; set; }

        /// <summary>
        /// Whether the aspect ratio is kept when the window is resized
        /// </summary>
        public static bool KeepAspectRatio { get; set; }

        /// <summary>
        /// Centre of the screen
        /// </summary>
        public static Vector2 ScreenCenter
        {
            get
            {
                Viewport screen = GraphicsDeviceManager.GraphicsDevice.Viewport;

                return new Vector2(screen.Width / 2f, screen.Height / 2f);
            }
        }

        /// <summary>
        /// Apply a new size to the back buffer
        /// </summary>
        /// <param name="width">Width in pixels</param>
        /// <param name="height">Height in pixels</param>
        public static void ChangeResolution(int width, int height)
        {
            GraphicsDeviceManager.PreferredBackBufferWidth = width;
            GraphicsDeviceManager.PreferredBackBufferHeight = height;
            GraphicsDeviceManager.ApplyChanges();
        }
    }
}
