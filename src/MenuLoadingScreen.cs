using AcidRainHeroes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace AcidRainHeroes
{
    /// <summary>
    /// Screen that clears every other screen, waits until one frame has been drawn without them,
    /// and then adds the screens it was given. For a slow load, a second thread keeps drawing this
    /// screen while the main thread adds the new screens.
    /// </summary>
    class MenuLoadingScreen : GameScreen
    {
        
        private bool loadingIsSlow;
        private bool otherScreensAreGone;

        private GameScreen[] screensToLoad;
        private Thread backgroundThread;
        private EventWaitHandle backgroundThreadExit;

        private GraphicsDevice graphicsDevice;
        private GameTime loadStartTime;
        private TimeSpan loadAnimationTimer;
        private string presents;
        private string buy1, buy2, buy3;
        private PlayerAnimation playerAnimation;

        enum PlayerAnimation
        {
            Start,
            Loop,
        }

        /// <summary>
        /// The constructor is private: loading screens should
        /// be activated via the static Load method instead.
        /// </summary>
        private MenuLoadingScreen(ScreenManager screenManager, bool loadingIsSlow,
                              GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);


            // If we are going to do some slow loading, launch a background
            // thread that will take care of rendering the loading screen.
            if (loadingIsSlow)
            {
                // The thread is created here but only started in Update, once the old screens are
                // gone.
                backgroundThread = new Thread(BackgroundWorkerThread);
                
                backgroundThreadExit = new ManualResetEvent(false);

                graphicsDevice = screenManager.GraphicsDevice;
            }
        }


        /// <summary>
        /// Activates the loading screen.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                PlayerIndex? controllingPlayer,
                                params GameScreen[] screensToLoad)
        {
            
            // Tell all the current screens to transition off.
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            // Create and activate the loading screen.
            MenuLoadingScreen loadingScreen = new MenuLoadingScreen(screenManager,
                                                                loadingIsSlow,
                                                                screensToLoad);

            // This screen is added while the old screens are still transitioning off. The load
            // waits for them in Draw.
            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }


        /// <summary>
        /// Updates the loading screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                      bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // If all the previous screens have finished transitioning
            // off, it is time to actually perform the load.
            if (otherScreensAreGone)
            {
                // Start the background thread, which will loop until told to quit.
                if (backgroundThread != null)
                {
                    // This must be set before Start, because GetGameTime on the worker thread adds
                    // its deltas to this value.
                    loadStartTime = gameTime;
                    // From here until Join, this thread is busy adding screens while the worker
                    // thread draws and presents frames about every 33 ms.
                    backgroundThread.Start();
                }

                // Remove the loading screen.
                ScreenManager.RemoveScreen(this);

                // When we are done loading, add the real screens in its place.
                foreach (GameScreen screen in screensToLoad)
                {
                    // Null entries in the params array are skipped.
                    if (screen != null)
                    {
                        // The new screens take the player that was passed to Load.
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                    }
                }


                // Signal the background thread to quit.
                if (backgroundThread != null)
                {
                    // The event is a ManualResetEvent, so it stays set and the worker's next
                    // WaitOne returns true and ends its loop. Join then waits for any frame that
                    // is still being drawn.
                    backgroundThreadExit.Set();

                    // Wait for the background thread to exit.
                    backgroundThread.Join();

                    // This runs only after Join, so the worker thread is no longer stepping this
                    // animation while it is rewound.
                    ScreenManager.playerClimbStart.Reset();
                    ScreenManager.playerClimbStart.Play();
                }

                // Some games dont draw the loading screen and instead wait until load is complete.
                // Because of this, the first time you called update will be the first time they have 
                // been drawn. This can cause the value to be large, and cause the things to jump when
                // they first start being drawn. This fixes that, because it essentially causes update
                // to be called before the first actual draw. 
                ScreenManager.Game.ResetElapsedTime();
            }           
        }

        /// <summary>
        /// Draws the loading screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // If we are the only active screen, that means all the previous screens
            // must have finished transitioning off. We check for this in the Draw
            // method, rather than in Update, because it isn't enough just for the
            // screens to be gone: in order for the transition to look good we must
            // have actually drawn a frame without them before we perform the load.
            if ((ScreenState == ScreenState.Active) &&
                (ScreenManager.GetScreens().Length == 1))
            {
                // This is only a flag. The load itself happens in the next Update, so at least one
                // frame without the old screens has already been presented.
                otherScreensAreGone = true;
            }


            // The gameplay screen takes a while to load, so we display a loading
            // message while that is going on, but the menus load very quickly, and
            // it would look silly if we flashed this up for just a fraction of a
            // second while returning from the game to the menus. This parameter
            // tells us how long the loading is going to take, so we know whether
            // to bother drawing the message.
            if (loadingIsSlow)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                SpriteFont font = ScreenManager.MenuFont;
                SpriteFont bigfont = ScreenManager.LogoFont;
                float X = 0f;
                float Y = 70f;
                // In trial mode the loading text moves down and right to leave room for the sales
                // text, which is placed relative to the centred position.
                if (Guide.IsTrialMode == true)
                {
                    X = 90f;
                    Y = 170f;
                }

                string message = "Loading";
                presents = "Presents";
                buy1 = "Acid Rain";
                buy2 = "13 progessively challenging missions";
                buy3 = "for only $1";
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
                Vector2 textSize = font.MeasureString(message);
                // All text offsets below are measured from where "Loading" would be centred,
                // without its dots.
                Vector2 position = (viewportSize - textSize) / 2;

                // TransitionAlpha fades the text in with the screen's transition.
                Color textColour = new Color(223, 223, 223, TransitionAlpha);
                // Every update, increment the load timer, then use this value
                // to add ellipses after the end of the Loading word.
                loadAnimationTimer += gameTime.ElapsedGameTime;
                // The dots repeat in a cycle of 0 to 9, adding one every 0.2 s, so the full cycle
                // is 2 s. For example, at 1.3 s the value is 6.5 % 10, which gives 6 dots.
                int i = (int)((loadAnimationTimer.TotalSeconds * 5) % 10);
                message += new string('.', i);

                float playerTransitionTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

                ScreenManager.playerClimbStart.UpdateFrame(playerTransitionTime);
                // Once the start animation reaches its last frame, it is paused and the loop
                // animation takes over. From then on only the loop animation advances.
                if (ScreenManager.playerClimbStart.FrameCountDown <= 1)
                {
                    ScreenManager.playerClimbStart.Pause();
                    ScreenManager.playerClimbLoop.UpdateFrame(playerTransitionTime);
                    playerAnimation = PlayerAnimation.Loop;
                }
                else
                {
                    playerAnimation = PlayerAnimation.Start;
                }
                // Begin a spritbatch and draw the loading text.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
                // Studio logo
                spriteBatch.Draw(ScreenManager.PermaFrostLogo, new Vector2(viewport.TitleSafeArea.Center.X, viewport.TitleSafeArea.Center.Y + 22), null, new Color(255, 255, 255, TransitionAlpha), 0.0f, new Vector2(ScreenManager.PermaFrostLogo.Width / 2, ScreenManager.PermaFrostLogo.Height / 2), 1f, SpriteEffects.None, 0);
                // Loading text
                spriteBatch.DrawString(font, message, position + new Vector2(X + 1f, Y + 1f), new Color(0, 0, 0, TransitionAlpha));
                spriteBatch.DrawString(font, message, position + new Vector2(X, Y), textColour);

                if (Guide.IsTrialMode == true)
                {
                    // Presents
                    spriteBatch.DrawString(bigfont, presents, position + new Vector2(106f, -16f), new Color(0, 0, 0, TransitionAlpha), 0.0f, new Vector2(0, 0), 1.5f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(bigfont, presents, position + new Vector2(105f, -15f), textColour, 0.0f, new Vector2(0, 0), 1.5f, SpriteEffects.None, 0);

                    // Buy Acid Rain
                    spriteBatch.DrawString(bigfont, buy1, position + new Vector2(116f, 46f), new Color(0, 0, 0, TransitionAlpha), 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(bigfont, buy1, position + new Vector2(115f, 45f), textColour, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(bigfont, buy2, position + new Vector2(-41f, 83f), new Color(0, 0, 0, TransitionAlpha), 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(bigfont, buy2, position + new Vector2(-40f, 82f), textColour, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(bigfont, buy3, position + new Vector2(111f, 120f), new Color(0, 0, 0, TransitionAlpha), 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(bigfont, buy3, position + new Vector2(110f, 119f), textColour, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
                }
                switch (playerAnimation)
                {
                    case PlayerAnimation.Start:
                        // The climber is drawn at a fixed position, not one relative to the
                        // viewport.
                        ScreenManager.playerClimbStart.DrawFrame(spriteBatch, new Vector2(460, 504), Color.White, 0.0f, 1.0f, SpriteEffects.None, 0);
                        break;
                    case PlayerAnimation.Loop:
                        ScreenManager.playerClimbLoop.DrawFrame(spriteBatch, new Vector2(460, 504), Color.White, 0.0f, 1.0f, SpriteEffects.None, 0);
                        break;
                }
                spriteBatch.End();
            }
        }


        /// <summary>
        /// Worker thread performs the actual slow work of device loading.
        /// </summary>
        private void BackgroundWorkerThread()
        {
            // Using a stopwatch here means we are independent of however arbitrarily
            // long real time seems to pass while the main thread is busy loading.
            long timestamp = Stopwatch.GetTimestamp();

            // We keep updating and drawing until the main game
            // thread signals us to quit.
            while (backgroundThreadExit.WaitOne(33, false) == false)
            {
                // Fake up a GameTime object using the timestamp.
                GameTime gameTime = GetGameTime(ref timestamp);

                // Draw now runs on the worker thread. It is the same Draw the screen manager
                // calls, so it also steps the animations and the dot timer.
                DrawLoadAnimation(gameTime);
            }
        }


        /// <summary>
        /// Returns the time since the previous call and moves lastTime forward. For example, with a
        /// Stopwatch frequency of 10,000,000 and a delta of 330,000, the elapsed time is 330,000
        /// TimeSpan ticks, which is 33 ms.
        /// </summary>
        private GameTime GetGameTime(ref long lastTime)
        {
            // Work out how much time has passed.
            long newTime = Stopwatch.GetTimestamp();
            long timestamp = newTime - lastTime;
            lastTime = newTime;

            TimeSpan elapsedGameTime =
                TimeSpan.FromTicks(timestamp * TimeSpan.TicksPerSecond / Stopwatch.Frequency);

            // Fake up a GameTime object via adding timestamp changes to our initial 
            // gameTime values. This avoids drift over time.
            return new GameTime(loadStartTime.TotalGameTime + elapsedGameTime,
                elapsedGameTime);
        }


        /// <summary>
        /// Draws an animation while the task is running.
        /// </summary>
        private void DrawLoadAnimation(GameTime gameTime)
        {
            // The device is null when loading is not slow or after an earlier failure, so nothing
            // is drawn.
            if (graphicsDevice == null || graphicsDevice.IsDisposed)
            {
                return;
            }

            try
            {
                // The game's own Draw is not running during the load, so the back buffer has to be
                // cleared here.
                graphicsDevice.Clear(new Color(48, 62, 82));

                // Draw the loading part. But dont kill the entire thread if it fails.
                Draw(gameTime);

                // Tell the graphics card to show the back buffer.
                graphicsDevice.Present();
            }
            catch
            {
                // After one failure every later call returns early. The thread keeps waiting for
                // the exit signal but draws nothing for the rest of this load.
                graphicsDevice = null;
            }
        }
    }
}
