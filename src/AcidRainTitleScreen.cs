/*
 * Runs the title screen: four background layers scroll sideways at their own speeds and wrap,
 * three drip sprites under the title text stretch and fade on separate timed cycles, and a prompt
 * with an A-button icon waits for a menu select. LoadContent must run before Update or Draw, since
 * both read the textures, positions and font it sets. Update advances the scroll positions and the
 * drip state machines each frame, and Draw reads those fields, turning each drip's growth into a
 * vertical scale. A menu select raises Accepted, starts save-device selection, queues
 * HeroDefinedScreen, switches the drips to a fade-out and exits this screen.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace AcidRainHeroes
{
    class AcidRainTitleScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Taken from ScreenManager in LoadContent; Draw only begins and ends a batch on it.
        /// </summary>
        SpriteBatch spriteBatch;
        /// <summary>
        /// Screen-local content manager rooted at "Content"; every texture loaded here goes through
        /// it, so UnloadContent releases them together.
        /// </summary>
        ContentManager content;
        AudioManager audioManager;

        Texture2D testRect;

        SharedSaveDevice sharedDevice;

        /// <summary>
        /// Label drawn beside the A button; it is measured once in LoadContent, so changing it
        /// later would leave textOrigin centred on the old text.
        /// </summary>
        string ButtonString;
        /// <summary>
        /// Set on menu select and never cleared here; Draw swaps the A-button icon for its pressed
        /// version from then on.
        /// </summary>
        bool IsButtonAPressed;

        #endregion

        #region Background Scroll
        Texture2D back1;
        Texture2D back2;
        Texture2D back3;
        Texture2D back4;
        Vector2 origin;
        Vector2 screenPos1;
        Vector2 screenPos2;
        Vector2 screenPos3;
        Vector2 screenPos4;
        Vector2 textureSize;

        /// <summary>
        /// Scroll speeds in pixels per second, multiplied by elapsed seconds in Update; e.g. in one
        /// second back3 moves 9 px while back4 moves 3 px, so the layers drift apart.
        /// </summary>
        float back1Speed = 7.0f;
        float back2Speed = 5.0f;
        float back3Speed = 9.0f;
        float back4Speed = 3.0f;
        #endregion

        #region Title Screen Graphics
        Rectangle titleArea;
        Rectangle titleScreenSourceRect;
        Texture2D titleText;
        Vector2 titleTextPos;
        Texture2D titleTextDrip1;
        Texture2D titleTextDrip2;
        Texture2D titleTextDrip3;
        Vector2 titleTextDripPos;
        Texture2D subTitleText;
        Vector2 subTitleTextPos;
        Rectangle subTitleRect;
        /// <summary>
        /// IndexY grows while a drip falls; Draw adds it to titleDripYStart to get the vertical
        /// scale, so a drip starts at 0.2 of its texture height.
        /// </summary>
        float titleDripIndexY1 = 0.0f;
        float titleDripIndexY2 = 0.0f;
        float titleDripIndexY3 = 0.0f;
        float titleDripScaleY1 = 0.0f;
        float titleDripScaleY2 = 0.0f;
        float titleDripScaleY3 = 0.0f;
        /// <summary>
        /// Drip opacities in the 0..1 float colour range, kept apart from TransitionAlpha.
        /// </summary>
        float titleDripAlpha1 = 0.0f;
        float titleDripAlpha2 = 0.0f;
        float titleDripAlpha3 = 0.0f;

        float titleDripYStart = 0.2f;
        /// <summary>
        /// Seconds since each drip last reset; a drip in its fade-in state waits until its timer
        /// reaches its delay before falling.
        /// </summary>
        float Drip1Timer = 0.0f;
        float Drip2Timer = 0.0f;
        float Drip3Timer = 0.0f;
        /// <summary>
        /// Has no initializer, so it starts at 0 and drip 1 begins falling on the first Update;
        /// later values come from TitleDripReset1.
        /// </summary>
        float Drip1Delay;
        /// <summary>
        /// Random.Next excludes its upper bound, so the first delay is 1 or 2 seconds for drip 2
        /// and 2, 3 or 4 seconds for drip 3.
        /// </summary>
        float Drip2Delay = (float)Engine.Random.Next(1, 3);
        float Drip3Delay = (float)Engine.Random.Next(2, 5);

        /// <summary>
        /// Each drip moves between its fade-in value, which here means waiting out the delay, and
        /// its falling value; drip 1 also has DripFadeOut1, which HandleInput sets so that Update
        /// fades all three drips out.
        /// </summary>
        enum DripState1
        {
            DripFadeIn1,
            DripFadeOut1,
            DripFalling1,
            DripReset1             
        }
        /// <summary>
        /// Enum fields default to their first value, so all three drips start in the fade-in
        /// (waiting) state.
        /// </summary>
        DripState1 dripState1;
        enum DripState2
        {
            DripFadeIn2,           
            DripFalling2,          
            DripReset2   
        }
        DripState2 dripState2;
        enum DripState3
        {
            DripFadeIn3,
            DripFalling3,
            DripReset3
        }
        DripState3 dripState3;
        #endregion

        #region Ring the user to press a key
        SpriteFont font;
        Vector2 textOrigin;
        Vector2 textPosition;
        #endregion

        #region Events

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;

        #endregion

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public AcidRainTitleScreen()
        {         
            // Fade-on and fade-off durations of the screen transition; scenery and text are drawn
            // with TransitionAlpha, the drips are not.
            this.TransitionOnTime = TimeSpan.FromSeconds(1.0);
            this.TransitionOffTime = TimeSpan.FromSeconds(1.5);
        }

        public override void LoadContent()
        {

            // Created only once, so a second LoadContent call reuses the same manager rather than
            // making another.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services,"Content");
            }
            spriteBatch = ScreenManager.SpriteBatch;

            // Sized from the title-safe area but anchored at 0,0; its width bounds the scroll
            // drawing and its centre places the title.
            titleArea = new Rectangle(0, 0, this.ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea.Width,this.ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea.Height);

            audioManager = (AudioManager)this.ScreenManager.Game.Services.GetService(typeof(AudioManager));
            testRect = content.Load<Texture2D>("Background/Map/WorldRectangle");
            // Title music starts as soon as content loads.
            this.ScreenManager.TitleThemeCue.Play();
            ButtonString = "Continue";

            #region Background Scroll Init
            back1 = content.Load<Texture2D>("MenuGraphics/Back1");
            back2 = content.Load<Texture2D>("MenuGraphics/Back2");
            back3 = content.Load<Texture2D>("MenuGraphics/Back3");
            back4 = content.Load<Texture2D>("MenuGraphics/Back4");
            origin = new Vector2(0, 0);
            // Starting offsets are staggered (full width, a third, a half, full width) so the
            // layers do not line up; Update's modulo wraps any offset that is past its texture
            // width.
            screenPos1 = new Vector2(titleArea.Width,0);
            screenPos2 = new Vector2(titleArea.Width / 3,0);
            screenPos3 = new Vector2(titleArea.Width/2,0);
            screenPos4 = new Vector2(titleArea.Width,0);
            // Only X is used: it holds back1's width, and Draw subtracts it for the trailing copy
            // of every layer, not only back1.
            textureSize = new Vector2(back1.Width, 0);
            #endregion

            #region Title Screen Graphics Init
            titleText = content.Load<Texture2D>("MenuGraphics/AcidRainTitleText");
            // Title sits 100 px above the safe area's vertical centre, with the drips 5 px below
            // the centre and the subtitle 30 px below it.
            titleTextPos = new Vector2(200,titleArea.Center.Y - 100);

            titleTextDrip1 = content.Load<Texture2D>("MenuGraphics/TitleTextDrips1");
            titleTextDrip2 = content.Load<Texture2D>("MenuGraphics/TitleTextDrips2");
            titleTextDrip3 = content.Load<Texture2D>("MenuGraphics/TitleTextDrips3");

            titleScreenSourceRect = new Rectangle(0, 0, this.titleText.Width, this.titleText.Height);

            titleTextDripPos = new Vector2(200, this.titleArea.Center.Y + 5);
            
            subTitleText = content.Load<Texture2D>("MenuGraphics/AcidRainHeroesSubTitle");
            subTitleTextPos = new Vector2(280, titleArea.Center.Y + 30);
            subTitleRect = new Rectangle((int)subTitleTextPos.X, (int)subTitleTextPos.Y, subTitleText.Width, subTitleText.Height);
            #endregion

            #region Enable Clouds
            // Turns on the shared menu clouds so they both update and draw while the title is up.
            ScreenManager.menuClouds.Enabled = ScreenManager.menuClouds.Visible = true;
            #endregion

            #region Font Init
            font = this.ScreenManager.MenuFont;

            // Half the measured text size, used as the draw origin so the label is centred on
            // textPosition.
            textOrigin = font.MeasureString(this.ButtonString) / 2;
            // Centred horizontally; vertically the label's centre sits a quarter of the text
            // height plus 4 px above the safe-area bottom, e.g. a 40 px tall label gives origin Y
            // 20 and a centre 14 px above the bottom.
            textPosition = new Vector2(this.ScreenManager.titleSafeArea.Center.X, this.ScreenManager.titleSafeArea.Bottom - (textOrigin.Y / 2.0f) - 4);
            #endregion

        }
        #endregion

        #region Input Handling
        #region HandleInput event handler
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // playerIndex receives the pad that pressed select; the save-device handlers below
            // capture it, so any re-prompt goes to that same player.
            if (input.IsMenuSelect(this.ControllingPlayer, out playerIndex))
            {
                // Accepted is raised first, before the save prompt and the screen changes.
                if (Accepted != null)
                {
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                }

                IsButtonAPressed = true;

                audioManager.PlaySound("SelectA");

                #region Initialize SharedSaveDevice - Proceed To Hero Defined

                // A new save device is made on each menu select and registered as a game
                // component, so the game updates it while its prompt runs.
                sharedDevice = new SharedSaveDevice("AcidRainHeroesSave");

                ScreenManager.Game.Components.Add(this.sharedDevice);
                // A chosen device becomes the engine-wide save target.
                this.sharedDevice.DeviceSelected += new EventHandler((s, e) => 
                 {
                     Engine.SaveDevice = (SaveDevice)s;
                     return;
                 });
                // Cancelling or losing the device clears the engine's save device and asks to
                // prompt the same player again.
                sharedDevice.DeviceSelectorCanceled += new EventHandler<SaveDeviceEventArgs>((s, e) => 
                {
                    Engine.SaveDevice = null;
                    e.Response = SaveDeviceEventResponse.Prompt;
                    e.PlayerToPrompt = playerIndex;
                });

                sharedDevice.DeviceDisconnected += new EventHandler<SaveDeviceEventArgs>((s, e) => 
                {
                    Engine.SaveDevice = null;
                    e.PlayerToPrompt = playerIndex;
                    e.Response = SaveDeviceEventResponse.Prompt;
                });

                // When the reselect prompt closes, the engine is left with no save device.
                sharedDevice.DeviceReselectPromptClosed += new EventHandler<SaveDevicePromptEventArgs>((s, e) => 
                {
                    Engine.SaveDevice = null;
                    return;
                });

                // Handlers are attached first so they are in place for whatever result the prompt
                // produces.
                sharedDevice.PromptForDevice();
                #endregion

                #region Add HeroDefinedScreen To Screen Manager
                this.ScreenManager.AddScreen(new HeroDefinedScreen(), null);
                #endregion

                // Putting drip 1 in its fade-out state makes Update call AllDripsDown every frame,
                // so the drips fade during the exit instead of cycling on.
                dripState1 = DripState1.DripFadeOut1;

                #region Exit Screen
                ExitScreen();
                #endregion

            }
        }
        #endregion
        #endregion

        #region Unload Content

        public override void UnloadContent()
        {
            // Releases every asset loaded through this screen's own manager; the sprite batch and
            // font come from ScreenManager and are not touched.
            content.Unload();
        }

        #endregion

        #region Update and Draw
        #region Update
        #region Update event handler
        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            #region Update Background Screen Scroll
            // Passes false in place of coveredByOtherScreen, so the base update always treats this
            // screen as uncovered.
            base.Update(gameTime, otherScreenHasFocus, false);

            // Frame time in seconds, so scroll speed and drip timers do not depend on frame rate;
            // the drip growth and alpha steps are per call and do.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            screenPos1.X += elapsed * back1Speed;
            // The modulo keeps X within [0, texture width); e.g. with a 1600 px texture, 1599.9 +
            // 0.12 becomes 0.02, and Draw's second copy at X minus the width fills the gap on the
            // left.
            screenPos1.X = screenPos1.X % back1.Width;

            screenPos2.X += elapsed * back2Speed;
            screenPos2.X = screenPos2.X % back2.Width;

            screenPos3.X += elapsed * back3Speed;
            screenPos3.X = screenPos3.X % back3.Width;

            screenPos4.X += elapsed * back4Speed;
            screenPos4.X = screenPos4.X % back4.Width;
            #endregion

            #region Update the Drips Falling
            // Timers run in every state; only the fade-in state reads them.
            Drip1Timer += elapsed;
            Drip2Timer += elapsed;
            Drip3Timer += elapsed;

            // Once HandleInput sets the fade-out state this runs every frame and drip 1 stops
            // advancing, while drips 2 and 3 still run their own cycle after it in the same frame.
            if (dripState1 == DripState1.DripFadeOut1)
            {
                AllDripsDown();
            }

            // The fade-in state only waits: once the timer passes the delay the drip switches to
            // falling, and its actual fade-in happens inside DripFalling1.
            if (dripState1 == DripState1.DripFadeIn1 && Drip1Timer >= Drip1Delay)
            {
                dripState1 = DripState1.DripFalling1;
            }

            if (dripState2 == DripState2.DripFadeIn2 && Drip2Timer >= Drip2Delay)
            {
                dripState2 = DripState2.DripFalling2;
            }
            if (dripState3 == DripState3.DripFadeIn3 && Drip3Timer >= Drip3Delay)
            {
                dripState3 = DripState3.DripFalling3;
            }

            if (dripState1 == DripState1.DripFalling1)
            {
                DripFalling1();
            }
            if (dripState2 == DripState2.DripFalling2)
            {
                DripFalling2();
            }
            if (dripState3 == DripState3.DripFalling3)
            {
                DripFalling3();
            }
            #endregion

        }
        #endregion
        #endregion

        #region Draw
        #region Draw event handler
        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Immediate sort mode draws in call order, so the order below is the layering: back1
            // at the bottom, then back2 to back4, title, drips 1 and 2, subtitle, drip 3, and the
            // prompt on top.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.None);

            #region Draw the background screen scroll
            // The main copy is skipped once its left edge is past the safe-area width; the copy
            // one back1 width to the left is always drawn, so together they span from X minus that
            // width to X plus it.
            if (screenPos1.X < titleArea.Width)
            {
                spriteBatch.Draw(back1, screenPos1, null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(back1, screenPos1 - (textureSize), null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);

            if (screenPos2.X < titleArea.Width)
            {
                spriteBatch.Draw(back2, screenPos2, null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(back2, screenPos2 - (textureSize), null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);

            if (screenPos3.X < titleArea.Width)
            {
                spriteBatch.Draw(back3, screenPos3, null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(back3, screenPos3 - (textureSize), null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);

            if (screenPos4.X < titleArea.Width)
            {
                spriteBatch.Draw(back4, screenPos4, null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(back4, screenPos4 - (textureSize), null, new Color(255, 255, 255, TransitionAlpha), 0.0f, origin, 1.0f, SpriteEffects.None, 0);
            #endregion

            #region Draw Title and SubTitle
            
            spriteBatch.Draw(titleText, titleTextPos, null, new Color(255, 255, 255, TransitionAlpha), 0.0f, new Vector2(0, 0), new Vector2(1.0f, 1.0f), SpriteEffects.None, 0);

            // Vertical scale grows from 0.2 as the drip falls; e.g. index 1.3 draws the drip at
            // 1.5 times its texture height, stretched downward from its top-left origin.
            titleDripScaleY1 = titleDripYStart + titleDripIndexY1;
            // Drips use float colour with their own alpha instead of TransitionAlpha, so during
            // the exit only AllDripsDown fades them.
            spriteBatch.Draw(titleTextDrip1, titleTextDripPos, null, new Color(1.0f, 1.0f, 1.0f, titleDripAlpha1), 0.0f, new Vector2(0, 0), new Vector2(1.0f, titleDripScaleY1), SpriteEffects.None, 0);

            titleDripScaleY2 = titleDripYStart + titleDripIndexY2;
            // Drips 2 and 3 are placed 5 px higher than drip 1.
            spriteBatch.Draw(titleTextDrip2, new Vector2(titleTextDripPos.X, titleTextDripPos.Y - 5), null, new Color(1.0f, 1.0f, 1.0f, titleDripAlpha2), 0.0f, new Vector2(0, 0), new Vector2(1.0f, titleDripScaleY2), SpriteEffects.None, 0);

            spriteBatch.Draw(subTitleText, subTitleTextPos, null, new Color(255, 255, 255, TransitionAlpha), 0.0f, new Vector2(0, 0), new Vector2(1.0f, 1.0f), SpriteEffects.None, 0);

            titleDripScaleY3 = titleDripYStart + titleDripIndexY3;
            spriteBatch.Draw(titleTextDrip3, new Vector2(titleTextDripPos.X, titleTextDripPos.Y - 5), null, new Color(1.0f, 1.0f, 1.0f, titleDripAlpha3), 0.0f, new Vector2(0, 0), new Vector2(1.0f, titleDripScaleY3), SpriteEffects.None, 0);
            #endregion

            #region Screen manager
            // Black label centred on textPosition through textOrigin, fading with the transition.
            spriteBatch.DrawString(font, ButtonString,
                 textPosition, new Color(0, 0, 0, TransitionAlpha),
                               0, textOrigin, 1.0f, SpriteEffects.None, 0);

            if (IsButtonAPressed == true)
            {
                // Icon centred 130 px left of the label's centre and 2 px above it; the origin
                // uses ButtonA's size for both icons.
                spriteBatch.Draw(ScreenManager.ButtonAPressed, new Vector2(textPosition.X - 130.0f, textPosition.Y - 2), null, new Color(255, 255, 255, TransitionAlpha), 0, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(ScreenManager.ButtonA, ((new Vector2(textPosition.X - 130.0f, textPosition.Y - 2))), null, new Color(255, 255, 255, TransitionAlpha), 0, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
           
            #endregion

            spriteBatch.End();          
        }
        #endregion
        #endregion
        #endregion

        #region Drip Control Methods

        /// <summary>
        /// Drip 1 grows 0.01 to 0.02 in scale per frame and fades in by 0.04 per frame (about 25
        /// frames to full) until its growth reaches a threshold, then fades out by 0.01 per frame
        /// (about 100 frames) and resets to wait for a new delay.
        /// </summary>
        void DripFalling1()
        {
            // Growth is applied on every call before the threshold test, so the drip keeps
            // stretching while it fades out; the threshold is redrawn from Random.Next(2, 5) on
            // each call, so it is 2, 3 or 4 on any frame, and at 0.01 to 0.02 per frame the index
            // takes about 100 to 200 frames to first reach 2.
            titleDripIndexY1 += Engine.RandomBetween(0.01f, 0.02f);

            //The Drip Has Pooled One Last Time and Is With Now Faded Out Before it Falls Again
            if (titleDripIndexY1 >= (Engine.Random.Next(2, 5)))
            {
                // Clamped before the step, so the stored alpha can dip just under 0, which the <=
                // 0 check below catches.
                titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0.0f, 1.0f);
                titleDripAlpha1 -= 0.01f;

                //The Drip Has Faded Out. Reset the Drip and Then Fade it Back In
                if (titleDripAlpha1 <= 0.0f)
                {
                    // The reset zeroes growth, alpha and timer and picks the next wait; the
                    // fade-in state then makes Update hold the drip until that wait elapses.
                    TitleDripReset1();
                    
                    dripState1 = DripState1.DripFadeIn1;
                }

            }
            //Drip is falling. Keep Fading Alpha In.
            else
            {
                // Clamped before adding, so the stored value can end up to 0.04 above 1; the
                // fade-out branch clamps it again first.
                titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0.0f, 1.0f);
                titleDripAlpha1 += 0.04f;
            }

        }

        /// <summary>
        /// Same cycle as drip 1, but its threshold is Random.Next(1, 3), so 1 or 2, and drip 2
        /// falls a shorter distance before it fades.
        /// </summary>
        void DripFalling2()
        {
            titleDripIndexY2 += Engine.RandomBetween(0.01f, 0.02f);

            //The Drip Has Pooled One Last Time and Is With Now Faded Out Before it Falls Again
            if (titleDripIndexY2 >= (Engine.Random.Next(1, 3)))
            {
                titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0.0f, 1.0f);
                titleDripAlpha2 -= 0.01f;

                //The Drip Has Faded Out. Reset the Drip and Then Fade it Back In
                if (titleDripAlpha2 <= 0.0f)
                {
                    TitleDripReset2();

                    dripState2 = DripState2.DripFadeIn2;
                }

            }
            //Drip is falling. Keep Fading Alpha In.
            else
            {
                titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0.0f, 1.0f);
                titleDripAlpha2 += 0.04f;
            }

        }

        /// <summary>
        /// Same cycle as drip 1, with the same threshold of 2 to 4.
        /// </summary>
        void DripFalling3()
        {
            titleDripIndexY3 += Engine.RandomBetween(0.01f, 0.02f);

            //The Drip Has Pooled One Last Time and Is With Now Faded Out Before it Falls Again
            if (titleDripIndexY3 >= (Engine.Random.Next(2, 5)))
            {
                titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0.0f, 1.0f);
                titleDripAlpha3 -= 0.01f;

                //The Drip Has Faded Out. Reset the Drip and Then Fade it Back In
                if (titleDripAlpha3 <= 0.0f)
                {
                    TitleDripReset3();

                    dripState3 = DripState3.DripFadeIn3;
                }

            }
            //Drip is falling. Keep Fading Alpha In.
            else
            {
                titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0.0f, 1.0f);
                titleDripAlpha3 += 0.04f;
            }

        }

        /// <summary>
        /// Restarts drip 1 at zero growth and alpha; its next wait is Random.Next(1, 3), so 1 or 2
        /// seconds, counted by Drip1Timer.
        /// </summary>
        void TitleDripReset1()
        {
            titleDripAlpha1 = 0.0f;
            titleDripIndexY1 = 0.0f;
            Drip1Timer = 0.0f;
            Drip1Delay = (float)Engine.Random.Next(1, 3);
        }

        /// <summary>
        /// Random.Next(1, 2) can only return 1, so drip 2 always waits one second after a reset.
        /// </summary>
        void TitleDripReset2()
        {
            titleDripAlpha2 = 0.0f;
            titleDripIndexY2 = 0.0f;
            Drip2Timer = 0.0f;
            Drip2Delay = (float)Engine.Random.Next(1, 2);
        }

        /// <summary>
        /// Drip 3's next wait is 2 or 3 seconds, a shorter range than its first delay of 2 to 4.
        /// </summary>
        void TitleDripReset3()
        {
            titleDripAlpha3 = 0.0f;
            titleDripIndexY3 = 0.0f;
            Drip3Timer = 0.0f;
            Drip3Delay = (float)Engine.Random.Next(2, 4);
        }
        /// <summary>
        /// Drops all three drip alphas by 0.10 per call and clamps them at 0, so a fully opaque
        /// drip is gone after 10 frames; timers and growth are left as they are.
        /// </summary>
        void AllDripsDown()
        {
            titleDripAlpha1 -= 0.10f;
            titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0.0f, 1.0f);

            titleDripAlpha2 -= 0.10f;
            titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0.0f, 1.0f);

            titleDripAlpha3 -= 0.10f;
            titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0.0f, 1.0f);

        }
        #endregion
    }
}
