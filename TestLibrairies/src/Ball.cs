/*
 * Moves a ball sprite diagonally from the screen centre and spins it, turning it back from
 * whichever screen border it crosses. The constructor sets its speed and a (1,1) direction.
 * Initialize places, scales and sets the rotation centre. Update flips the matching direction
 * component on a border hit, then steps position and rotation by elapsed milliseconds.
 */
using Microsoft.Xna.Framework;
using XNATools;
using XNATools.Engine2D;
using XNATools.Managers;
using XNATools.Enums;

namespace TestLibrairies
{
    public class Ball : Sprite
    {
        public Ball(Game game)
            : base(game, @"Textures\ball", Layer.SPRITE, 1, false) 
        {
            this.speed = 0.1f;
            base.Direction = Vector2.One;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.rotation = 0.01f;
            base.Position = ScreenManager.ScreenCenter;
            base.RotationCenter = base.Center;
            base.Scale = new Vector2(0.1f);

            base.ForceTransformBounds();
        }

        public override void Update(GameTime gameTime)
        {
            OutBorder border;
            if (base.IsOutOfBounds(out border, OutOfBoundsBehaviour.AVOID))
            {
                switch (border)
                {
                    case OutBorder.LEFT:
                        Direction.X = 1;
                        break;
                    case OutBorder.RIGHT:
                        Direction.X = -1;
                        break;
                    case OutBorder.TOP:
                        Direction.Y = 1;
                        break;
                    case OutBorder.BOTTOM:
                        Direction.Y = -1;
                        break;
                }
            }

            // Movement scales with frame time: at speed 0.1 and a 16 ms frame, each axis moves 1.6
            // units, so only the sign of each Direction component sets the heading.
            base.Position = base.Position.Update(Direction * speed * gameTime.ElapsedGameTime.Milliseconds);
            // At 0.01 per millisecond, a 16 ms frame adds 0.16 to Rotation.
            base.Rotation += this.rotation * gameTime.ElapsedGameTime.Milliseconds;
            base.Update(gameTime);
        }
    }
}
