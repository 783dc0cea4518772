using Microsoft.Xna.Framework;
using XNATools.Events;
using XNATools.Events.EventArgs;
using XNATools.Services;
using XNATools.Services.Interfaces;

namespace XNATools.Managers
{
    /// <summary>
    /// Raises the input events from the game's KeyboardService and MouseService. It joins the
    /// game's components and is registered as its IInputManagerService.
    /// </summary>
    public class InputManager : GameComponent, IInputManagerService
    {
        /// <summary>
        /// Raised on each update in which a key is down or has just been released
        /// </summary>
        public event KeyboardActionEventHandler KeyboardAction;

        /// <summary>
        /// Raised on each update in which the mouse has moved
        /// </summary>
        public event MouseActionEventHandler MouseMove;

        public InputManager(Game game) : base(game)
        {
            game.Components.Add(this);
            game.Services.AddService(typeof(IInputManagerService), this);
        }

        public override void Update(GameTime gameTime)
        {
            KeyboardService keyboardService = ServiceManager.Get<KeyboardService>();
            MouseService mouseService = ServiceManager.Get<MouseService>();

            if (KeyboardAction != null && keyboardService.HasAction)
            {
                KeyboardAction(this, new KeyboardActionEventArgs(keyboardService));
            }

            if (MouseMove != null && mouseService.HasMoved)
            {
                MouseMove(this, new MouseActionEventArgs(mouseService));
            }

            base.Update(gameTime);
        }
    }
}
