using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNATools.Managers
{
    /// <summary>
    /// Access to the services of the running game
    /// </summary>
    public static class ServiceManager
    {
        /// <summary>
        /// The running game, whose services are used
        /// </summary>
        public static Game Game { get; set; }

        /// <summary>
        /// Register the SpriteBatch that every component draws with
        /// </summary>
        /// <param name="spriteBatch">The shared SpriteBatch</param>
        public static void AddSpriteBatch(SpriteBatch spriteBatch)
        {
            Game.Services.AddService(typeof(SpriteBatch), spriteBatch);
        }

        /// <summary>
        /// Get the game's service of type T, or null if none is registered
        /// </summary>
        /// <typeparam name="T">Type of the service</typeparam>
        public static T Get<T>()
        {
            return (T)Game.Services.GetService(typeof(T));
        }
    }
}
