using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNATools.Enums;
using XNATools.Managers;

namespace XNATools.Engine2D
{
    /// <summary>
    /// Textured component drawn with the shared SpriteBatch. It joins the game's components when
    /// it is created.
    /// </summary>
    public class Sprite : DrawableGameComponent
    {
        private string _TextureName;

        private bool _Cached;

        private Rectangle _Bounds;

        /// <summary>
        /// Direction of the movement
        /// </summary>
        public Vector2 Direction;

        protected float speed;

        protected float rotation;

        protected Vector2 movement;

        /// <summary>
        /// Initialize a new instance of Sprite
        /// </summary>
        /// <param name="game">Game showing the sprite</param>
        /// <param name="texture">Asset name of the texture</param>
        /// <param name="layer">Layer in which the sprite is drawn</param>
        /// <param name="order">Drawing order inside the layer</param>
        /// <param name="cached">Whether the texture comes through the CachedContentManager, by its name in its folder</param>
        public Sprite(Game game, string texture, Layer layer, int order, bool cached) : base(game)
        {
            _TextureName = texture;
            _Cached = cached;
            Scale = Vector2.One;
            DrawOrder = (int)layer * 1000 + order;
            game.Components.Add(this);
        }

        /// <summary>
        /// Initialize a new instance of Sprite whose texture comes through the CachedContentManager
        /// </summary>
        public Sprite(Game game, string texture, Layer layer) : this(game, texture, layer, 0, true) { }

        public Vector2 Position { get; set; }

        public float Rotation { get; set; }

        /// <summary>
        /// Point of the texture drawn at Position, around which the sprite turns
        /// </summary>
        public Vector2 RotationCenter { get; set; }

        public Vector2 Scale { get; set; }

        public Texture2D Texture { get; private set; }

        /// <summary>
        /// Centre of the texture
        /// </summary>
        public Vector2 Center
        {
            get { return new Vector2(Texture.Width / 2f, Texture.Height / 2f); }
        }

        /// <summary>
        /// Screen rectangle covered by the drawn sprite, as of the last Update or ForceTransformBounds
        /// </summary>
        public Rectangle Bounds
        {
            get { return _Bounds; }
        }

        protected override void LoadContent()
        {
            if (_Cached)
            {
                Texture = ServiceManager.Get<CachedContentManager<Texture2D>>().Get(_TextureName);
            }
            else
            {
                Texture = Game.Content.Load<Texture2D>(_TextureName);
            }

            ForceTransformBounds();
        }

        /// <summary>
        /// Compute Bounds now from the position, rotation centre, scale and rotation
        /// </summary>
        public void ForceTransformBounds()
        {
            Matrix transform = Matrix.CreateTranslation(-RotationCenter.X, -RotationCenter.Y, 0) * Matrix.CreateScale(Scale.X, Scale.Y, 1)
                * Matrix.CreateRotationZ(Rotation) * Matrix.CreateTranslation(Position.X, Position.Y, 0);
            Vector2[] corners = { Vector2.Zero, new Vector2(Texture.Width, 0), new Vector2(0, Texture.Height), new Vector2(Texture.Width, Texture.Height) };

            Vector2.Transform(corners, ref transform, corners);

            Vector2 min = Vector2.Min(Vector2.Min(corners[0], corners[1]), Vector2.Min(corners[2], corners[3]));
            Vector2 max = Vector2.Max(Vector2.Max(corners[0], corners[1]), Vector2.Max(corners[2], corners[3]));

            _Bounds = new Rectangle((int)Math.Round(min.X), (int)Math.Round(min.Y), (int)Math.Round(max.X - min.X), (int)Math.Round(max.Y - min.Y));
        }

        public bool Intersects(Sprite sprite)
        {
            return Bounds.Intersects(sprite.Bounds);
        }

        /// <summary>
        /// Check whether the sprite passes a window edge
        /// </summary>
        /// <param name="border">The edge passed, the first of left, right, top and bottom</param>
        /// <param name="behaviour">What is done with a sprite that passes an edge</param>
        public bool IsOutOfBounds(out OutBorder border, OutOfBoundsBehaviour behaviour)
        {
            Viewport screen = GraphicsDevice.Viewport;
            Vector2 back = new Vector2(Math.Max(0, -Bounds.Left) + Math.Min(0, screen.Width - Bounds.Right),
                Math.Max(0, -Bounds.Top) + Math.Min(0, screen.Height - Bounds.Bottom));

            border = Bounds.Left < 0 ? OutBorder.LEFT : Bounds.Right > screen.Width ? OutBorder.RIGHT : Bounds.Top < 0 ? OutBorder.TOP : OutBorder.BOTTOM;

            if (back == Vector2.Zero)
            {
                return false;
            }

            if (behaviour == OutOfBoundsBehaviour.AVOID)
            {
                Position += back;
                ForceTransformBounds();
            }

            return true;
        }

        public override void Update(GameTime gameTime)
        {
            ForceTransformBounds();
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            ServiceManager.Get<SpriteBatch>().Draw(Texture, Position, null, Color.White, Rotation, RotationCenter, Scale, SpriteEffects.None, 0);
        }
    }
}
