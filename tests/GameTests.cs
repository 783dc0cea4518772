/*
 * Plays the demo game one frame at a time and checks what it shows and how it reacts. Input is
 * faked by editing the platform's held-key list or moving the mouse. Results are read from sprite
 * members, from private fields by reflection and from pixels rendered off screen. Each test starts
 * its own game and disposes of it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Demo2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TestLibrairies;
using XNATools.Diagnostics;
using XNATools.Engine2D;
using XNATools.Managers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// GameMain run frame by frame, one update a frame; needs a display (xvfb-run).
    /// </summary>
    public class GameTests
    {
        static GameMain Start()
        {
            GameMain game = new GameMain();

            // Capping the elapsed time at one target step (about 16.7 ms by default) keeps each
            // RunOneFrame to a single update however long the test waits, so movement per frame
            // stays predictable.
            game.MaxElapsedTime = game.TargetElapsedTime;
            // The first frame initializes the game, loading content and placing the sprites, and
            // then runs one update.
            game.RunOneFrame();

            return game;
        }

        // The keys held down, as MonoGame's SDL platform fills them from key events.
        static List<Keys> HeldKeys()
        {
            // The list itself is returned, so adding or removing a key changes what the next
            // Keyboard.GetState, and so KeyboardService, reports.
            return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        static Color[] Draw(GameMain game)
        {
            Color[] pixels = new Color[800 * 600];
            RenderTarget2D target = new RenderTarget2D(game.GraphicsDevice, 800, 600);

            game.GraphicsDevice.SetRenderTarget(target);
            // Game.Draw is protected, so it is invoked by reflection, and it draws every component
            // into the bound target without presenting.
            typeof(Game).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, new object[] { new GameTime() });
            game.GraphicsDevice.SetRenderTarget(null);
            target.GetData(pixels);

            return pixels;
        }

        [Fact]
        public void StartShowsBricksBallBatAndDebugFrame()
        {
            using (GameMain game = Start())
            {
                Ball ball = game.Components.OfType<Ball>().Single();
                Bat bat = game.Components.OfType<Bat>().Single();
                Color[] pixels = Draw(game);

                Assert.Equal(18, game.Components.OfType<Brick>().Count());
                // The union of all brick bounds spans x 160 to 640 and y 0 to 90, which centres
                // the bricks at the top of the 800-pixel window.
                Assert.Equal(new Rectangle(160, 0, 480, 90), game.Components.OfType<Brick>().Select(b => b.Bounds).Aggregate(Rectangle.Union));
                Assert.Equal(new Rectangle(0, 0, 800, 600), game.Components.OfType<Background>().Single().Bounds);
                Assert.InRange(Vector2.Distance(ball.Position, new Vector2(400, 300)), 0, 3);
                Assert.Equal(600, bat.Bounds.Bottom);
                Assert.Equal(new Point(800, 600), game.Window.ClientBounds.Size);

                // Pixel (10, 300) should show only the background, and (400, 45) lies inside the
                // brick area.
                Assert.Equal(new Color(60, 150, 60), pixels[300 * 800 + 10]);
                Assert.Equal(new Color(190, 40, 40), pixels[45 * 800 + 400]);
                Assert.Equal(new Color(240, 240, 240), pixels[(int)ball.Position.Y * 800 + (int)ball.Position.X]);
                Assert.Equal(new Color(120, 70, 30), pixels[bat.Bounds.Center.Y * 800 + bat.Bounds.Center.X]);
                // The "Mouse" and "Screen" lines, in black, one under the other
                Assert.Contains(Color.Black, pixels.Take(19 * 800));
                Assert.Contains(Color.Black, pixels.Skip(19 * 800).Take(19 * 800));
            }
        }

        [Fact]
        public void BallMovesSpinsAndComesBackFromEachEdge()
        {
            using (GameMain game = Start())
            {
                Ball ball = game.Components.OfType<Ball>().Single();
                Vector2 position = ball.Position;
                float rotation = ball.Rotation;

                game.RunOneFrame();

                Assert.True(ball.Position.X > position.X && ball.Position.Y > position.Y);
                Assert.True(ball.Rotation > rotation);

                // Each case puts the ball 3 pixels from one edge, heading out through it. Only the
                // component toward that edge may flip, and the ball must end inside the viewport.
                var edges = new[]
                {
                    (At: new Vector2(3, 300), Heading: new Vector2(-1, 1), Inward: new Vector2(1, 1)),
                    (At: new Vector2(797, 300), Heading: new Vector2(1, 1), Inward: new Vector2(-1, 1)),
                    (At: new Vector2(50, 3), Heading: new Vector2(1, -1), Inward: new Vector2(1, 1)),
                    (At: new Vector2(50, 597), Heading: new Vector2(1, 1), Inward: new Vector2(1, -1)),
                };

                foreach (var edge in edges)
                {
                    ball.Position = edge.At;
                    ball.Direction = edge.Heading;
                    // Setting Position leaves Bounds stale until Update or this call recomputes
                    // them, so they are refreshed before the frame runs.
                    ball.ForceTransformBounds();

                    game.RunOneFrame();

                    Assert.Equal(edge.Inward, ball.Direction);
                    Assert.True(game.GraphicsDevice.Viewport.Bounds.Contains(ball.Bounds));
                }
            }
        }

        [Fact]
        public void BallRemovesTheBrickItHitsAndBouncesOffTheBat()
        {
            using (GameMain game = Start())
            {
                Ball ball = game.Components.OfType<Ball>().Single();
                Bat bat = game.Components.OfType<Bat>().Single();
                Brick brick = game.Components.OfType<Brick>().Last();

                // Starting at the brick's centre and heading up and right, the ball must remove
                // that brick in one frame and leave with direction (-1, 1).
                ball.Position = brick.Bounds.Center.ToVector2();
                ball.Direction = new Vector2(1, -1);
                ball.ForceTransformBounds();
                game.RunOneFrame();

                Assert.DoesNotContain(brick, game.Components);
                Assert.Equal(17, game.Components.OfType<Brick>().Count());
                Assert.Equal(new Vector2(-1, 1), ball.Direction);

                // Two adjacent bricks hit in one frame: both go, and the ball bounces once
                Brick left = game.Components.OfType<Brick>().ElementAt(12), right = game.Components.OfType<Brick>().ElementAt(13);
                // Both passes start at the right brick's left edge. The first removes both bricks
                // and bounces once to (-1, 1); the second finds nothing there and keeps (1, -1).
                for (int i = 0; i < 2; i++)
                {
                    ball.Position = new Vector2(right.Bounds.Left, right.Bounds.Center.Y);
                    ball.Direction = new Vector2(1, -1);
                    ball.ForceTransformBounds();
                    game.RunOneFrame();

                    Assert.Equal(i == 0 ? new Vector2(-1, 1) : new Vector2(1, -1), ball.Direction);
                }
                Assert.DoesNotContain(left, game.Components);
                Assert.DoesNotContain(right, game.Components);

                // Still inside the bat on the next frame, the ball keeps heading up
                ball.Position = bat.Bounds.Center.ToVector2();
                ball.Direction = new Vector2(-1, 1);
                ball.ForceTransformBounds();
                // Two frames inside the bat flip the vertical direction once, to up, and the
                // second frame must not flip it back.
                game.RunOneFrame();
                game.RunOneFrame();

                Assert.Equal(new Vector2(-1, -1), ball.Direction);
            }
        }

        [Fact]
        public void ArrowsMoveTheBatUntilReleasedAndNotOutOfTheWindow()
        {
            using (GameMain game = Start())
            {
                Bat bat = game.Components.OfType<Bat>().Single();
                float x = bat.Position.X;

                HeldKeys().Add(Keys.Left);
                game.RunOneFrame();
                game.RunOneFrame();
                HeldKeys().Remove(Keys.Left);

                Assert.True(bat.Position.X < x);

                // On the release frame Left is still in the previous keyboard state, so one more
                // frame runs before the position is taken and checked for stillness.
                game.RunOneFrame();
                x = bat.Position.X;
                game.RunOneFrame();

                Assert.Equal(x, bat.Position.X);

                // The bat starts at x 690 with Right held. One step is about 0.3 × 16.7 ≈ 5 px,
                // hence the 805 limit, and after ten frames the right edge must be past 795.
                bat.Position = new Vector2(690, bat.Position.Y);
                HeldKeys().Add(Keys.Right);
                for (int i = 0; i < 10; i++)
                {
                    game.RunOneFrame();
                    // At most one frame's step (0.3 px/ms) past the edge before it is brought back
                    Assert.InRange(bat.Bounds.Right, 700, 805);
                }
                HeldKeys().Remove(Keys.Right);

                Assert.True(bat.Bounds.Right > 795);
            }
        }

        [Fact]
        public void MouseUpdatesTheDebugFrameAndEscapeCloses()
        {
            using (GameMain game = Start())
            {
                bool exiting = false;
                game.Exiting += (sender, e) => exiting = true;

                // The pointer is moved to (120, 80) and two frames run, after which the Mouse
                // entry must hold that point as Point.ToString writes it.
                Mouse.SetPosition(120, 80);
                game.RunOneFrame();
                game.RunOneFrame();

                var debugObjects = (OrderedDictionary<string, string>)typeof(DebugFrame)
                    .GetField("_DebugObjects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ScreenManager.DebugFrame);
                Assert.Equal("{X:120 Y:80}", debugObjects["Mouse"]);
                Assert.False(exiting);

                // Holding Escape for a single frame must be enough to raise the game's Exiting
                // event.
                HeldKeys().Add(Keys.Escape);
                game.RunOneFrame();
                HeldKeys().Remove(Keys.Escape);

                Assert.True(exiting);
            }
        }
    }
}
