/*
 * Sprite that starts at the screen centre, tilted by a quarter pi and shrunk to a tenth, then
 * drifts and spins. Each Update asks the base class whether the sprite is partly out of bounds; if
 * so, it turns the crossed axis back inward with a random magnitude, re-rolls the spin and nudges
 * the speed up, so the motion keeps changing after each bounce.
 */
using Microsoft.Xna.Framework;
using XNATools.Enums;
using XNATools.Engine2D;
using XNATools.Managers;
using XNATools;
using XNATools.Helper;

namespace TestLibrairies
{
    public class Regular : Sprite
    {
        #region Constructors
        public Regular(Game game) : base(game, "die-texture-3", Layer.Background, 0, true)
        {
            _Direction = Vector2.One;
            _Speed = 0.1f;
            _RotationSpeed = 0.001f;
            _Source = new Rectangle(0, 0, 256, 256);
        }

        /// <summary>
        /// Runs the default constructor first, then replaces its 256x256 source rectangle with the
        /// given one.
        /// </summary>
        public Regular(Game game, Rectangle source) : this(game)
        {
            _Source = source;
        }
        #endregion

        #region Methods
        public override void Initialize()
        {
            base.Initialize();

            Position = ScreenManager.ScreenCenter;
            Source = _Source;
            RotationCenter = Center;
            Rotation = MathHelper.Pi / 4;

            ForceTransformBounds();
            Scale = new Vector2(0.1f);
        }

        public override void Update(GameTime gameTime)
        {
            OutBorder outBorder = OutBorder.None;
            // The check reports through the ref argument which border was crossed.
            if (IsOutOfBounds(OutOfBoundsBehaviour.Partial, ref outBorder))
            {
                switch (outBorder)
                {
                    case OutBorder.Top:
                        // Only the crossed axis changes: leaving the top makes Y positive, so the
                        // sprite heads down, since screen Y grows downward.
                        _Direction.Y = 1 + RandomNumber.Next(0, 3);
                        break;

                    case OutBorder.Bottom:
                        _Direction.Y = -1 - RandomNumber.Next(0, 3);
                        break;

                    case OutBorder.Left:
                        _Direction.X = 1 + RandomNumber.Next(0, 3);
                        break;

                    case OutBorder.Right:
                        _Direction.X = -1 - RandomNumber.Next(0, 3);
                        break;

                    case OutBorder.None:
                        break;
                }

                // This runs on every out-of-bounds frame, so speed can grow more than once per
                // bounce.
                _RotationSpeed = (float)RandomNumber.NextDouble() / 100;
                _Speed += (float)RandomNumber.NextDouble() / 1000;
            }
            // Direction is not normalized: (3, 1) at speed 0.1 over 16 ms moves by (4.8, 1.6).
            Position = this.Position.Update(_Direction * _Speed * gameTime.ElapsedGameTime.Milliseconds);
            Rotation += gameTime.ElapsedGameTime.Milliseconds * _RotationSpeed;
            base.Update(gameTime);
        }
        #endregion
    }
}
