using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XNATools.Services
{
    /// <summary>
    /// Mouse state of this update against the last one. It joins the game's components, updated
    /// before the others, and is registered as the game's service of its own type.
    /// </summary>
    public class MouseService : GameComponent
    {
        private MouseState _LastState;

        private MouseState _State;

        public MouseService(Game game) : base(game)
        {
            UpdateOrder = -1;
            game.Components.Add(this);
            game.Services.AddService(typeof(MouseService), this);
        }

        public override void Update(GameTime gameTime)
        {
            _LastState = _State;
            _State = Mouse.GetState();
            base.Update(gameTime);
        }

        /// <summary>
        /// Position of the mouse in the window
        /// </summary>
        public Point Position
        {
            get { return _State.Position; }
        }

        internal bool HasMoved
        {
            get { return _State.Position != _LastState.Position; }
        }
    }
}
