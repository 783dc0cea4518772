using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNATools.Enums;
using XNATools.Managers;

namespace XNATools.Diagnostics
{
    /// <summary>
    /// Shows named debug texts above every sprite. It joins the game's components and draws with
    /// the shared SpriteBatch.
    /// </summary>
    public class DebugFrame : DrawableGameComponent
    {
        private Vector2 _Position;

        private Color _Color;

        private SpriteFont _Font;

        private OrderedDictionary<string, string> _DebugObjects = new OrderedDictionary<string, string>();

        /// <summary>
        /// Initialize a new instance of DebugFrame
        /// </summary>
        /// <param name="game">Game showing the frame</param>
        /// <param name="position">Position of the first object</param>
        /// <param name="display">Layout of the objects; Vertical, the only one, puts each under the previous</param>
        /// <param name="color">Colour of the texts</param>
        public DebugFrame(Game game, Vector2 position, FrameDisplay display, Color color) : base(game)
        {
            _Position = position;
            _Color = color;
            DrawOrder = int.MaxValue;
            game.Components.Add(this);
        }

        /// <summary>
        /// Add an object to show, with an empty text
        /// </summary>
        /// <param name="name">Name of the object</param>
        public void AddDebugObject(string name)
        {
            _DebugObjects.Add(name, string.Empty);
        }

        /// <summary>
        /// Set the text shown for an object
        /// </summary>
        /// <param name="name">Name of the object</param>
        /// <param name="data">Text to show</param>
        public void AddDebugObjectData(string name, string data)
        {
            _DebugObjects[name] = data;
        }

        public string this[string name]
        {
            set { AddDebugObjectData(name, value); }
        }

        protected override void LoadContent()
        {
            _Font = Game.Content.Load<SpriteFont>("DebugFont");
        }

        public override void Draw(GameTime gameTime)
        {
            Vector2 position = _Position;

            foreach (KeyValuePair<string, string> debugObject in _DebugObjects)
            {
                ServiceManager.Get<SpriteBatch>().DrawString(_Font, debugObject.Key + ": " + debugObject.Value, position, _Color);
                position.Y += _Font.LineSpacing;
            }
        }
    }
}
