using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using System.Threading;
using System.Diagnostics;

namespace AcidRainHeroes
{
    /// <summary>
    /// The loading screen coordinates transitions between the menu system and the
    /// game itself. Normally one screen will transition off at the same time as
    /// the next screen is transitioning on, but for larger transitions that can
    /// take a longer time to load their data, we want the menu system to be entirely
    /// gone before we start loading the game. This is done as follows:
    /// 
    /// - Tell all the existing screens to transition off.
    /// - Activate a loading screen, which will transition on at the same time.
    /// - The loading screen watches the state of the previous screens.
    /// - When it sees they have finished transitioning off, it activates the real
    ///   next screen, which may take a long time to load its data. The loading
    ///   screen will be the only thing displayed while this load is taking place.
    /// </summary>
    class LoadingScreen : GameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;

        GameScreen[] screensToLoad;
        
        Thread backgroundThread;
        EventWaitHandle backgroundThreadExit;
        GraphicsDevice graphicsDevice;
        GameTime loadStartTime;
        TimeSpan loadAnimationTimer;
        enum PlayerAnimation
        {
            Start,
            Loop
        }
        string presents;
        string buy1;
        string buy2;
        string buy3;
        PlayerAnimation playerAnimation;

        #region Initialization

        /// <summary>
        /// The constructor is private: loading screens should
        /// be activated via the static Load method instead.
        /// </summary>
        private LoadingScreen(ScreenManager screenManager, bool loadingIsSlow,
                              GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;
            
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            
            // If we are going to do some slow loading, launch a background
            // thread that will take care of rendering the load animation.
            if (loadingIsSlow)
            {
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
            LoadingScreen loadingScreen = new LoadingScreen(screenManager,
                                                            loadingIsSlow,
                                                            screensToLoad);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }


        #endregion

        #region Update and Draw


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
                // The thread is started only after all other screens are gone. Its start time is
                // recorded first, because GetGameTime builds each frame time on loadStartTime.
                if (backgroundThread != null)
                {
                    loadStartTime = gameTime;
                    // From here the background thread draws the animation while this thread is
                    // blocked in the AddScreen calls below.
                    backgroundThread.Start();
                }
                
                ScreenManager.RemoveScreen(this);

                // Null entries in screensToLoad are skipped, so callers may pass optional screens.
                foreach (GameScreen screen in screensToLoad)
                {
                    if (screen != null)
                    {
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                    }
                }
                if (backgroundThread != null)
                {
                    // Setting the event ends the worker loop, and Join waits for its last frame to
                    // finish. Without this, the worker could still be drawing to the device when
                    // this thread resumes normal drawing.
                    backgroundThreadExit.Set();
                    backgroundThread.Join();
                    // The start animation was left paused on its last frame by Draw, so it is
                    // rewound here and the next slow load begins its climb from the first frame.
                    ScreenManager.playerClimbStart.Reset();
                    ScreenManager.playerClimbStart.Play();
                }

                // Once the load has finished, we use ResetElapsedTime to tell
                // the  game timing mechanism that we have just finished a very
                // long frame, and that it should not try to catch up.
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
                // This flag is never cleared. The next Update performs the load exactly once,
                // because it also removes this screen.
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
                SpriteFont font3 = ScreenManager.LogoFont;
                float offsetX = 0;
                float offsetY = 70;
                // In trial mode the Loading text moves 90 right and 170 down to make room for the
                // promotion lines above it.
                if (Guide.IsTrialMode)
                {
                    offsetX = 90;
                    offsetY = 170;
                }
               
                string message = "Loading";
                presents = "Presents";
                buy1 = "Acid Rain Heroes";
                buy2 = "13 Story and 6 Co-Op Missions";
                buy3 = "for only $1";
                
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
                Vector2 textSize = font.MeasureString(message);
                // The position is measured before the dots are appended, so the text stays put as
                // the dots grow.
                Vector2 textPosition = (viewportSize - textSize) / 2;
                Color color = new Color(223, 223, 223, TransitionAlpha);

                // Add an animated dots string after the message
                loadAnimationTimer += gameTime.ElapsedGameTime;
                // This gives five dots per second, wrapping every two seconds with 0 to 9 dots.
                // For example, a timer of 1.3 s gives (int)6.5 % 10 = 6 dots.
                int numDots = (int)(loadAnimationTimer.TotalSeconds * 5.0) % (10);
                message += new string('.', numDots);
                // Update Animation
                float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                // The start clip plays until its last frame. It is then paused there while the
                // loop clip advances instead. playerAnimation is recomputed on every draw from
                // that countdown.
                ScreenManager.playerClimbStart.UpdateFrame(elapsed);
                if(ScreenManager.playerClimbStart.FrameCountDown <= 1)
                {
                    ScreenManager.playerClimbStart.Pause();
                    ScreenManager.playerClimbLoop.UpdateFrame(elapsed);
                    playerAnimation = PlayerAnimation.Loop;
                }
                else   
                    playerAnimation = PlayerAnimation.Start;

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None );
               

                // The logo is drawn with its own centre as origin, so it sits centred on the
                // title-safe area, 22 pixels low.
                spriteBatch.Draw(ScreenManager.PermaFrostLogo, new Vector2(viewport.TitleSafeArea.Center.X, viewport.TitleSafeArea.Center.Y+22), null, new Color(255, 255, 255, TransitionAlpha), 0.0f, new Vector2(ScreenManager.PermaFrostLogo.Width / 2, ScreenManager.PermaFrostLogo.Height / 2), 1f, SpriteEffects.None, 0);

                // Draw the text shadow
                spriteBatch.DrawString(font, message, new Vector2(textPosition.X + offsetX + 1, textPosition.Y + offsetY + 1), new Color(0, 0, 0, TransitionAlpha));
                // Draw the text itself
                spriteBatch.DrawString(font, message, new Vector2(textPosition.X + offsetX, textPosition.Y+offsetY), color);

                // trial mode texts
                if (Guide.IsTrialMode)
                {

                    // Every promotion line is placed relative to the unshifted Loading position.
                    // Each shadow is drawn first, one pixel down and right of its text, so the
                    // text covers it.
                    spriteBatch.DrawString(font3, presents, new Vector2(textPosition.X + 106, textPosition.Y-16), new Color(0, 0, 0, TransitionAlpha), 0f, new Vector2(0, 0), 1.5f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(font3, presents, new Vector2(textPosition.X + 105, textPosition.Y -15), color, 0f, new Vector2(0, 0), 1.5f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(font3, buy1, new Vector2(textPosition.X + 81, textPosition.Y + 46), new Color(0, 0, 0, TransitionAlpha), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(font3, buy1, new Vector2(textPosition.X + 80, textPosition.Y + 45), color, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(font3, buy2, new Vector2(textPosition.X - 41, textPosition.Y + 83), new Color(0, 0, 0, TransitionAlpha), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(font3, buy2, new Vector2(textPosition.X - 40, textPosition.Y + 82), color, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(font3, buy3, new Vector2(textPosition.X + 111, textPosition.Y + 120), new Color(0, 0, 0, TransitionAlpha), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(font3, buy3, new Vector2(textPosition.X +110, textPosition.Y + 119), color, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                }
                // Animation draw
                switch (playerAnimation)
                {
                    case PlayerAnimation.Start:
                        // This is a fixed pixel position, not relative to the viewport or the
                        // title-safe area.
                        ScreenManager.playerClimbStart.DrawFrame(spriteBatch, new Vector2(460, 504), Color.White, 0f, 1f, SpriteEffects.None, 0);
                        break;
                    case PlayerAnimation.Loop:
                        ScreenManager.playerClimbLoop.DrawFrame(spriteBatch, new Vector2(460, 504), Color.White, 0f, 1f, SpriteEffects.None, 0);
                        break;
                }
                

                spriteBatch.End();
            }
        }

        #endregion

        #region Background Loading Thread


        /// <summary>
        /// Worker thread procedure for the background loading thread.
        /// It waits on the exit event with a short timeout, so the load
        /// animation is redrawn at roughly the same rate as the rest of the
        /// game while giving the primary game thread a chance to run.
        /// </summary>
        void BackgroundWorkerThread()
        {
            // lastTime carries the previous frame's timestamp between calls, so each GameTime
            // holds only the time since the last frame.
            long lastTime = Stopwatch.GetTimestamp();

            // The 33 ms timeout gives roughly 30 frames a second. WaitOne returns true once the
            // exit event is set, which ends the loop.
            while (!backgroundThreadExit.WaitOne(33, false))
            {
                // Draw the animation
                DrawLoadAnimation(GetGameTime(ref lastTime));
            }
        }


        /// <summary>
        /// Calculates a GameTime to approximately represent the current
        /// point in time, because we are not actually running the real
        /// game timing mechanism in this background thread.
        /// </summary>
        GameTime GetGameTime(ref long lastTime)
        {
            long now = Stopwatch.GetTimestamp();

            long delta = now - lastTime;
            lastTime = now;

            // Stopwatch ticks are converted to TimeSpan ticks, multiplying before dividing to keep
            // precision. For example, with Frequency 3,000,000, a delta of 100,000 gives 100,000 ×
            // 10,000,000 / 3,000,000 = 333,333 ticks, about 33.3 ms.
            TimeSpan deltaTimeSpan = TimeSpan.FromTicks(delta *
                                               TimeSpan.TicksPerSecond /
                                               Stopwatch.Frequency);

            return new GameTime(loadStartTime.TotalGameTime + deltaTimeSpan,
                                deltaTimeSpan);
        }


        /// <summary>
        /// Draws an animation every time the screen is painted while
        /// a background load is going on.
        /// </summary>
        void DrawLoadAnimation(GameTime gameTime)
        {
            // graphicsDevice is null when loading is not slow, or after an earlier failed frame.
            if (graphicsDevice == null || graphicsDevice.IsDisposed)
                return;

            try
            {
                // Draw only puts sprites on top, so the whole back buffer is cleared to the
                // loading background colour first.
                graphicsDevice.Clear(new Color(48, 62, 82));

                // This runs the normal Draw on the worker thread with the synthetic time. That
                // also advances the dots timer and the climb animation.
                Draw(gameTime); 

                graphicsDevice.Present();
            }
            catch
            {
                // We can't throw an exception because we are executing in a
                // background thread. Instead we drop the graphics device so
                // that no further drawing is attempted from this thread.
                graphicsDevice = null;
            }
        }


        #endregion
    }
}
