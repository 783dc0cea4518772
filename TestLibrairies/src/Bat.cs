/*
 * Drives a paddle sprite along the bottom of the window from the keyboard. The constructor
 * subscribes to the input manager's keyboard events. Left and Right presses set a horizontal
 * velocity and releases clear it. Update applies that velocity scaled by elapsed milliseconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using XNATools;
using XNATools.Engine2D;
using XNATools.Managers;
using XNATools.Enums;
using XNATools.Services.Interfaces;
using XNATools.Events.EventArgs;

namespace TestLibrairies
{
    public class Bat : Sprite
    {
        public Bat(Game game)
            : base(game, @"Textures\trampo", Layer.SPRITE, 0, false)
        {
            this.movement = Vector2.Zero;

            var inputManager = ServiceManager.Get<IInputManagerService>();
            inputManager.KeyboardAction += new XNATools.Events.KeyboardActionEventHandler(inputManager_KeyboardAction);
        }

        public override void Initialize()
        {
            base.Initialize();
            base.Scale = Helper.ComputeScale(Texture.Width, Texture.Height, 100, 70);
            base.ForceTransformBounds();
            // ForceTransformBounds runs first so that Bounds reflects the new scale when its
            // height is subtracted here.
            base.Position = new Vector2(ScreenManager.ScreenCenter.X, Game.Window.ClientBounds.Height - Bounds.Height);
        }

        public override void Update(GameTime gameTime)
        {
            OutBorder border;
            // Movement is applied only while the bat is not reported out of bounds.
            if (!base.IsOutOfBounds(out border, OutOfBoundsBehaviour.AVOID))
            {
                base.Position = base.Position.Update(movement * gameTime.ElapsedGameTime.Milliseconds);
            }

            base.Update(gameTime);
        }

        #region Events listeners

        void inputManager_KeyboardAction(object sender, KeyboardActionEventArgs e)
        {
            // Either release zeroes movement, so pressing Left (-0.3), then Right (0.3), then
            // releasing Left leaves 0 while Right is still held.
            if (e.KeyboardService.KeyIsJustPressed(Keys.Left))
                movement.X = -0.3f;
            if (e.KeyboardService.KeyIsJustPressed(Keys.Right))
                movement.X = 0.3f;
            if (e.KeyboardService.KeyIsJustReleased(Keys.Left))
                movement.X = 0;
            if (e.KeyboardService.KeyIsJustReleased(Keys.Right))
                movement.X = 0;
        }

        #endregion

    }
}
