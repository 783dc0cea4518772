using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XNATools.Services
{
    /// <summary>
    /// Keyboard state of this update against the last one. It joins the game's components, updated
    /// before the others, and is registered as the game's service of its own type.
    /// </summary>
    public class KeyboardService : GameComponent
    {
        private KeyboardState _LastState;

        private KeyboardState _State;

        public KeyboardService(Game game) : base(game)
        {
            UpdateOrder = -1;
            game.Components.Add(this);
            game.Services.AddService(typeof(KeyboardService), this);
        }

        public override void Update(GameTime gameTime)
        {
            _LastState = _State;
            _State = Keyboard.GetState();
            base.Update(gameTime);
        }

        public bool IsKeyDown(Keys key)
        {
            return _State.IsKeyDown(key);
        }

        public bool KeyIsJustPressed(Keys key)
        {
            return _State.IsKeyDown(key) && _LastState.IsKeyUp(key);
        }

        public bool KeyIsJustReleased(Keys key)
        {
            return _State.IsKeyUp(key) && _LastState.IsKeyDown(key);
        }

        /// <summary>
        /// Whether a key is down in this update or was down in the last one, so that a release
        /// counts too
        /// </summary>
        internal bool HasAction
        {
            get { return _State.GetPressedKeyCount() > 0 || _LastState.GetPressedKeyCount() > 0; }
        }
    }
}
