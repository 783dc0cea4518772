/*
 * Stretches a texture, loaded straight from the game's content rather than the cache, over the
 * whole viewport as the bottom-layer sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNATools.Enums;

namespace XNATools.Engine2D
{
    /// <summary>
    /// Sprite under all others, covering the window
    /// </summary>
    public class Background : Sprite
    {
        public Background(Game game, string texture) : base(game, texture, Layer.BACKGROUND, 0, false) { }

        public override void Initialize()
        {
            base.Initialize();

            Viewport screen = GraphicsDevice.Viewport;

            // A 400×300 texture on an 800×600 viewport gives Scale (2, 2); Bounds are recomputed
            // at once because Update has not run yet.
            Scale = Helper.ComputeScale(Texture.Width, Texture.Height, screen.Width, screen.Height);
            ForceTransformBounds();
        }
    }
}
