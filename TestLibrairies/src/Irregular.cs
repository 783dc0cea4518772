/*
 * Sprite that sits at the screen centre and spins about its own centre, with each frame's turn
 * scaled by elapsed milliseconds so the spin rate does not depend on frame rate.
 */
using Microsoft.Xna.Framework;
using XNATools.Enums;
using XNATools.Engine2D;
using XNATools.Managers;

namespace TestLibrairies
{
    public class Irregular : Sprite
    {
        #region Constructors
        public Irregular(Game game) : base(game, "Textures\\Equerre", Layer.Background, 0, false)
        {
            _RotationSpeed = 0.0001f;
        }
        #endregion

        #region Methods
        public override void Initialize()
        {
            base.Initialize();

            Position = ScreenManager.ScreenCenter;
            RotationCenter = Center;
        }

        public override void Update(GameTime gameTime)
        {
            // At 0.0001 per millisecond, a 16 ms frame adds 0.0016 to Rotation.
            Rotation += (_RotationSpeed * gameTime.ElapsedGameTime.Milliseconds);
            base.Update(gameTime);
        }
        #endregion
    }
}
