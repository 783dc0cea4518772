using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using XNATools.Managers;
using XNATools.Services;
using XNATools.Events;
using XNATools.Events.EventArgs;
using XNATools.Enums;
using XNATools.Diagnostics;

using XNATools.Engine2D;
using TestLibrairies;

namespace Demo2D
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class GameMain : Game
    {
        GraphicsDeviceManager graphics;
       
        CachedContentManager<Texture2D> TextureCache;
        InputManager InputManager;

        Ball ball;
        Bat bat;

        List<Brick> bricks = new List<Brick>();

        //adjust those values as you wish :
        int bricksInWidth = 6;
        int bricksInHeight = 3;
        public GameMain()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // This is set in the constructor so that it is already in place before Initialize
            // creates any components.
            ServiceManager.Game = this;
        }
         
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The sprite batch is registered first because Draw fetches it from ServiceManager.
            ServiceManager.AddSpriteBatch(new SpriteBatch(GraphicsDevice));           

            ScreenManager.GraphicsDeviceManager = graphics;

            ScreenManager.ChangeResolution(800, 600);

            ScreenManager.DebugFrame = new DebugFrame(this, Vector2.Zero, FrameDisplay.Vertical, Color.Black);
            ScreenManager.DebugFrame.AddDebugObject("Mouse");
            ScreenManager.DebugFrame.AddDebugObject("Screen");

            // The window bounds are read once here, so this debug line does not update if the
            // window is resized later.
            ScreenManager.DebugFrame.AddDebugObjectData("Screen", "Screen size: Width: " + Window.ClientBounds.Width+", Height:"
                + Window.ClientBounds.Height+"; Keep ratio: "+ScreenManager.KeepAspectRatio);

            TextureCache = new CachedContentManager<Texture2D>(this, "Textures", true);

            InputManager = new InputManager(this);
            new KeyboardService(this);
            new MouseService(this);

            InputManager.KeyboardAction += new KeyboardActionEventHandler(InputManager_KeyboardAction);
            InputManager.MouseMove += new MouseActionEventHandler(InputManager_MouseMove);

            // The instance is not kept in a field.
            new Background(this, "Textures\\grass");

            ball = new Ball(this);
            bat = new Bat(this);
            this.IsMouseVisible = true;

            // Each Brick is created here, and LoadContent positions it later. The list then holds
            // bricksInWidth * bricksInHeight entries, 6 * 3 = 18 with the values above.
            for (int i = 0; i < bricksInWidth * bricksInHeight;i++) {
                bricks.Add(new Brick(this));
            }

            // This call comes last so that it initializes every component that was added above.
            base.Initialize();                      
        }

        void InputManager_MouseMove(object sender, MouseActionEventArgs e)
        {
            ScreenManager.DebugFrame["Mouse"] = e.MouseService.Position.ToString();
        }

        void InputManager_KeyboardAction(object sender, KeyboardActionEventArgs e)
        {
            if (e.KeyboardService.IsKeyDown(Keys.Escape))
            {
                Exit();
            }
        }
        
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // The row is centred using integer division. For a width of 6, 6/2 = 3, so the left
            // edge sits three brick widths left of the screen centre. Every brick is assumed to be
            // as large as bricks[0].
            Vector2 currentPosition = new Vector2(ScreenManager.ScreenCenter.X - bricksInWidth/2*(bricks[0].Bounds.Width), 0);

            for (int i = 0; i < bricksInHeight; i++) {
                for (int j = 0; j < bricksInWidth; j++) {
                    // Row i and column j map to the flat index i * bricksInWidth + j, which
                    // matches the order in which Initialize filled the list.
                    bricks[i * bricksInWidth + j].Position = currentPosition;
                    currentPosition.X += bricks[0].Bounds.Width;
                }
                // Each new row restarts at the same left edge and moves down by one brick height.
                currentPosition.X = ScreenManager.ScreenCenter.X - bricksInWidth / 2 * (bricks[0].Bounds.Width);
                currentPosition.Y += bricks[0].Bounds.Height;
            }
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // The list is not changed inside the foreach, because changing a List<T> while
            // enumerating it throws. The removal happens after the loop.
            List<Brick> bricksToRemove = new List<Brick>();
            foreach (Brick b in bricks) {
                if (b.Intersects(ball)) {
                    // Multiplying by -1 reverses both axes of the direction, once for all the
                    // bricks hit in this frame.
                    if (bricksToRemove.Count == 0) ball.Direction *= -1;
                    bricksToRemove.Add(b);
                    // The brick is taken out of Components here so that it stops updating and
                    // drawing straight away.
                    Components.Remove(b);
                }
            }

            bricks.RemoveAll(bricksToRemove.Contains);

            if (ball.Intersects(bat)) {
                // Only Y is set, upward rather than negated, so the ball keeps its horizontal
                // travel and a ball still inside the bat next frame keeps heading up.
                ball.Direction.Y = -1;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            ServiceManager.Get<SpriteBatch>().Begin();
            
            // Components draw between Begin and End of the shared batch.
            base.Draw(gameTime);

            ServiceManager.Get<SpriteBatch>().End();
        }
    }
}
