/*
 * Shows a brick sprite that only scales its texture to a fifth during Initialize, then recomputes
 * its bounds for that scale.
 */
using Microsoft.Xna.Framework;
using XNATools;
using XNATools.Engine2D;
using XNATools.Managers;
using XNATools.Enums;

namespace TestLibrairies
{
    public class Brick : Sprite
    {
        public Brick(Game game)
            : base(game, "brick", Layer.SPRITE)
        {

        }

        public override void Initialize()
        {
            base.Initialize();
            base.Scale = new Vector2(0.2f);
            base.ForceTransformBounds();
        }
    }
}
