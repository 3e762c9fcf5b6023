/*
 * Draws a binoculars overlay and, while it is up, steers a camera from BinocularView (Camera in
 * Full split mode, Camera2 otherwise). Update drives a three-state cycle: SweepIn slides and
 * rotates a 1280x720 frame from the HUD sheet onto the screen, On places the camera from
 * BinocularView and clamps camera and view to the map, and SweepOut slides the frame back off and
 * calls BinocReset, which returns to SweepIn. A timer-driven blink lowers a black top lid over
 * several updates. Update also places controller hints for split-screen layouts, and Draw shows
 * them once the frame has nearly finished rotating in.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// LoadContent must run before Update or Draw, since both use the font, textures, safe area and
    /// positions it sets.
    /// </summary>
    public class Binoculars2 : DrawableGameComponent
    {

        #region SpriteBatch

        /// <summary>
        /// Both are taken from the game's services in the constructor, so a SpriteBatch and a
        /// ContentManager must be registered there before this component is created.
        /// </summary>
        SpriteBatch spriteBatch;
        ContentManager content;

        /// <summary>
        /// Full viewport size with Left and Top at 0, set in LoadContent; the view clamp in
        /// BinocScreenBoundry relies on that zero origin.
        /// </summary>
        Rectangle screenBounds;
        Rectangle titleSafeArea;

        Player player;

        SpriteFont font;
        string closeString;
        Vector2 closeStringPos;
        string zoomString;
        Vector2 zoomStringPos;
        Vector2 moveStringPos;
        string moveString;
        /// <summary>
        /// Half of each string's measured size, so each hint string is drawn centred on its
        /// position.
        /// </summary>
        Vector2 zoomOrigin;
        Vector2 moveOrigin;
        Vector2 closeOrigin;

        Vector2 buttonBPos;
        Vector2 leftTriggerPos;
        Vector2 rightTriggerPos;
        Vector2 leftThumbPos;
        /// <summary>
        /// Bottom-centre origins for the button icons, so each icon stands on its position's Y.
        /// </summary>
        Vector2 buttonBOrigin;
        Vector2 leftTriggerOrigin;
        Vector2 rightTriggerOrigin;
        Vector2 leftThumbOrigin;

        /// <summary>
        /// B is set false during sweep-in and true during sweep-out; no code here sets the other
        /// three, which pick pressed or pulsing icons in DrawBinoculars.
        /// </summary>
        public bool IsButtonBPressed;
        public bool IsRightTriggerPressed;
        public bool IsLeftTriggerPressed;
        public bool IsLeftThumbStickPressed;
        /// <summary>
        /// Scale of the left stick icon while it is pressed, recomputed each draw to range from 1
        /// to 1.2.
        /// </summary>
        float thumbStickScale;

        //Animation stuff
        double time;
        /// <summary>
        /// Holds sin(time * 6) + 1, so it ranges from 0 to 2 with a period of about 1.05 seconds.
        /// </summary>
        float pulsate;

        //Binox sweep in/out
        public enum BinocState
        {
            /// <summary>
            /// First member of the enum, so binocState starts here and the frame sweeps in on the
            /// first update.
            /// </summary>
            SweepIn,
            /// <summary>
            /// No method here enters this state; once entered, each update moves the frame back off
            /// screen until BinocReset returns to SweepIn.
            /// </summary>
            SweepOut,
            /// <summary>
            /// Frame fully in; camera placement and both clamps run only in this state.
            /// </summary>
            On
        }
        public BinocState binocState;
        #endregion

        #region Variables

        //---Eyelids------
        Texture2D blankTexture;

        /// <summary>
        /// Frame draw scale, reset to 1x1 each update and halved along the split axis in
        /// split-screen.
        /// </summary>
        Vector2 scale = new Vector2(1f, 1f);

        public float maxBinocSpeed = 50f;

        //---Binoculars---

        Vector2 binocTexturePos;
        /// <summary>
        /// World point the camera follows while On; public, and this class only copies a player
        /// position into it and clamps it.
        /// </summary>
        public Vector2 BinocularView;
        /// <summary>
        /// Frame rotation in radians, derived from degrees and clamped to 0..1.
        /// </summary>
        float binocRotation;
        /// <summary>
        /// Starts at 35 and moves 1.7 per sweep step; the hints are drawn only while it is below 3.
        /// </summary>
        float degrees;
        Vector2 origin;
        /// <summary>
        /// Height of the top lid drawn from the screen top; a blink grows it from 20 to 620, where
        /// it meets the bottom lid drawn from y 620 with height 100.
        /// </summary>
        int eyeLidTopHeight;
        int eyeLidBottomHeight;
        /// <summary>
        /// Seconds since the last blink; a blink starts once it reaches blinkInterval, a whole
        /// number from 2 to 9.
        /// </summary>
        float blinkEye;
        int blinkInterval;
        /// <summary>
        /// Lid opacity; 255 makes the lids solid black.
        /// </summary>
        byte alpha = 255;
        /// <summary>
        /// While true, DrawBinoculars draws both lids.
        /// </summary>
        public bool blink;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the player and fetches shared services; nothing is loaded until LoadContent runs.
        /// </summary>
        public Binoculars2(Game game, Player player)
            : base(game)
        {
            this.player = player;

            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
        }

        #endregion

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Sets the full-screen hint layout, the off-screen start of the frame and the first blink
        /// interval; Update later moves the hints for split-screen layouts.
        /// </summary>
        protected override void LoadContent()
        {
            screenBounds = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;

            // The origins below are measured with this font, so it must load first.
            font = content.Load<SpriteFont>("Fonts/DayRoman36");
            closeString = "Close";
            zoomString = "Zoom";
            moveString = "Move";
            closeOrigin = font.MeasureString(closeString) / 2f;
            zoomOrigin = font.MeasureString(zoomString) / 2f;
            moveOrigin = font.MeasureString(moveString) / 2f;

            // Integer division halves the width, so odd widths round down.
            buttonBOrigin = new Vector2(ScreenManager.ButtonB.Width / 2, ScreenManager.ButtonB.Height);
            leftTriggerOrigin = new Vector2(ScreenManager.LeftTrigger.Width / 2, ScreenManager.LeftTrigger.Height);
            rightTriggerOrigin = new Vector2(ScreenManager.RightTrigger.Width / 2, ScreenManager.RightTrigger.Height);
            leftThumbOrigin = new Vector2(ScreenManager.LeftThumbStick.Width / 2, ScreenManager.LeftThumbStick.Height);

            // Move sits right of the stick icon, Close against the safe area's right edge and Zoom
            // at the screen's horizontal centre; each Y lifts the text centre a quarter of its
            // height plus 4 pixels above the safe area bottom.
            moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width,
                        titleSafeArea.Bottom - (moveOrigin.Y / 2f) - 4);
            closeStringPos = new Vector2(titleSafeArea.Right - closeOrigin.X,
                        titleSafeArea.Bottom - (closeOrigin.Y / 2f) - 4);
            zoomStringPos = new Vector2(screenBounds.Width / 2,
                        titleSafeArea.Bottom - (zoomOrigin.Y / 2f) - 4);

            buttonBPos = new Vector2(titleSafeArea.Right - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10, titleSafeArea.Bottom);
            // Triggers sit 90 pixels either side of the safe area's centre, flanking the Zoom
            // text.
            leftTriggerPos = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2 - 90, titleSafeArea.Bottom);
            rightTriggerPos = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2 + 90, titleSafeArea.Bottom);
            leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom);

            blankTexture = content.Load<Texture2D>("MenuGraphics/blank");
            
            // Frame starts one frame-width to the right, at X 1280, and sweep-in brings it to 0.
            binocTexturePos = new Vector2(1280f, 0f);
            origin = new Vector2(1280, 360);


            // 35 degrees is about 0.61 radians, inside the 0..1 rotation clamp, so the frame
            // starts tilted.
            degrees = 35f;

            eyeLidTopHeight = 20;
            eyeLidBottomHeight = 100;
            // Random.Next excludes its upper bound, so the first blink comes after 2 to 9 seconds.
            blinkInterval = Engine.Random.Next(2, 10);

            // Starts the view at Player.PlayerPos; during sweep-in Update overwrites it with
            // Player2.PlayerPos on every update.
            BinocularView = Player.PlayerPos;

            base.LoadContent();
        }

        /// <summary>
        /// Each update runs the split-screen layout, then the blink timer, then the state machine,
        /// in that order.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Reset every update so a change of split mode never keeps an old scale; with one
            // player the whole layout block is skipped and the LoadContent positions stay.
            scale = new Vector2(1f, 1f);
            //---Split Screen---
            if (StaticGameVariables.Is2Player)
            {
                if (StaticGameVariables.IsSplitScreenOn)
                {
                    switch (StaticGameStates.splitScreenMode)
                    {
                        // Frame is squeezed to half width for the side-by-side split.
                        case StaticGameStates.SplitScreenMode.Vertical:  
                                      scale = new Vector2(0.5f, 1.0f);

                                      //P1
                                      buttonBPos = new Vector2(titleSafeArea.Center.X - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10 + 10, titleSafeArea.Bottom);
                                      closeStringPos = new Vector2(titleSafeArea.Center.X - closeOrigin.X,
                         titleSafeArea.Bottom - (closeOrigin.Y / 2f) - 4);
                                      // Zoom and both triggers are centred 320 pixels left of the
                                      // safe area centre, with the triggers 90 either side of that
                                      // point.
                                      zoomStringPos = new Vector2(titleSafeArea.Center.X - 320,
                                                    titleSafeArea.Bottom - (zoomOrigin.Y / 2f) - 4);

                                      leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90 - 320, titleSafeArea.Bottom);
                                      rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90 - 320 , titleSafeArea.Bottom);
                                      leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom);
                         moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width,
                                                     titleSafeArea.Bottom - (moveOrigin.Y / 2f) - 4);

                                      //P2
                                      buttonBPos = new Vector2(titleSafeArea.Center.X - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10 + 10, titleSafeArea.Bottom + 20);
                                      closeStringPos = new Vector2(titleSafeArea.Center.X - closeOrigin.X,
                         titleSafeArea.Bottom + 20 - (closeOrigin.Y / 2f) - 4);
                                      zoomStringPos = new Vector2(titleSafeArea.Center.X - 320,
                                                    titleSafeArea.Bottom + 20 - (zoomOrigin.Y / 2f) - 4);

                                      leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90 - 320, titleSafeArea.Bottom + 20);
                                      rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90 - 320, titleSafeArea.Bottom + 20);
                                      leftThumbPos = new Vector2(titleSafeArea.Left - 90 + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom + 20);
                         moveStringPos = new Vector2(titleSafeArea.Left - 90 + moveOrigin.X + ScreenManager.LeftThumbStick.Width,
                                                     titleSafeArea.Bottom + 20 - (moveOrigin.Y / 2f) - 4);
                                      break;
                        case StaticGameStates.SplitScreenMode.Horizontal: 
                                      // Frame is squeezed to half height, and every hint moves up
                                      // 360 pixels from the full-screen layout.
                                      scale = new Vector2(1.0f, 0.5f);

                                      //P1
                                      buttonBPos = new Vector2(titleSafeArea.Right - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10, titleSafeArea.Bottom - 360);
                                      closeStringPos = new Vector2(titleSafeArea.Right - closeOrigin.X,
                         titleSafeArea.Bottom - (closeOrigin.Y / 2f) - 4  - 360f);
                                      zoomStringPos = new Vector2(screenBounds.Width / 2,
                                                    titleSafeArea.Bottom - (zoomOrigin.Y / 2f) - 4  - 360f);

                                      leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90, titleSafeArea.Bottom - 360);
                                      rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90, titleSafeArea.Bottom  - 360);
                                      leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom - 360);
                         moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width,
                                                     titleSafeArea.Bottom - (moveOrigin.Y / 2f) - 4  - 360f);
                                      break;
                    }
                }
                else //NOT Split Screen
                {
                    // Two players without split screen get the LoadContent layout again, which
                    // also undoes any split layout placed by an earlier update.
                    buttonBPos = new Vector2(titleSafeArea.Right - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10, titleSafeArea.Bottom);
                    closeStringPos = new Vector2(titleSafeArea.Right - closeOrigin.X,
                        titleSafeArea.Bottom - (closeOrigin.Y / 2f) - 4);
                    zoomStringPos = new Vector2(screenBounds.Width / 2,
                                    titleSafeArea.Bottom - (zoomOrigin.Y / 2f) - 4);

                    leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90, titleSafeArea.Bottom);
                    rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90, titleSafeArea.Bottom);
                    leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom);
                    moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width,
                                titleSafeArea.Bottom - (moveOrigin.Y / 2f) - 4);
                }
            }

            // The timer runs in every state; once it reaches the interval, BlinkEye runs on each
            // update until the lid closes and the timer resets. Because this runs before the
            // sweep-out block, that block's blink flag and closed lid win for the frame.
            blinkEye += elapsed;
            if (blinkEye >= blinkInterval)
            {
                blink = true;
                BlinkEye();
            }

            //---Sweep In---
            if (binocState == BinocState.SweepIn)
            {
                // While sweeping in, the look point keeps following player two, so looking starts
                // from the player.
                BinocularView = Player2.PlayerPos;
                // Shows B unpressed while the frame comes in.
                IsButtonBPressed = false;
                BinocSweepIn();
            }

            //---Sweep Out---
            if (binocState == BinocState.SweepOut)
            {
                // B shows pressed and the lids stay drawn throughout the sweep-out, with
                // SweepOutBlink holding the top lid closed.
                IsButtonBPressed = true;
                blink = true;
                BinocSweepOut();
            }

            if (binocState == BinocState.On)
            {
                // The camera is placed from the view, then clamped to the map, then the view
                // itself is clamped, so the next update's placement starts from a view inside the
                // map.
                CameraBinocsAttach();
                CameraScreenBoundryForBinocs();
                BinocScreenBoundry();
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Split screen renders into viewport 2, otherwise viewport 1; the overlay is drawn the
            // same way in both.
            if (StaticGameVariables.IsSplitScreenOn)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawBinoculars(gameTime);
            }
            else
            {
                GraphicsDevice.Viewport = Engine.viewPort1;
                DrawBinoculars(gameTime);
            }

            base.Draw(gameTime);
        }


        public void DrawBinoculars(GameTime gameTime)
        {
            // AlphaBlend lets the alpha of the lid colour take effect.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            thumbStickScale = 1f;
            time = gameTime.TotalGameTime.TotalSeconds;   
            // At time 0 pulsate is 1, giving a stick scale of 1.1; it peaks at 1.2 and dips to
            // 1.0.
            pulsate = (float)Math.Sin(time * 6) + 1; 
            thumbStickScale += pulsate * 0.1f;

            // Top lid grows down from y 0, bottom lid is a fixed band from y 620 to 720, and a
            // blink ends when the top lid reaches 620.
            if(blink == true) 
            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, screenBounds.Width, eyeLidTopHeight), new Color(0, 0, 0, (int)alpha));
            if (blink == true)
            spriteBatch.Draw(blankTexture, new Rectangle(0, 620, screenBounds.Width, eyeLidBottomHeight), new Color(0, 0, 0, (int)alpha));

            // Source rectangle takes the 1280x720 frame from the HUD sheet; with origin (0,0) the
            // rotation pivots on its top-left corner.
            spriteBatch.Draw(HUD.HUDSheet, binocTexturePos, new Rectangle(0, 304, 1280, 720), Color.White, 
               binocRotation, new Vector2(0f, 0f), scale, SpriteEffects.None, 0f); 

            // Sweep-in removes 1.7 degrees per update from 35, so degrees drop below 3 on the 19th
            // update (2.7), three updates before X reaches 0; a later sweep-out from -2.4 hides
            // the hints again on its 4th update.
            if(degrees < 3)
            {
                spriteBatch.DrawString(font, moveString, moveStringPos,
                Color.White, 0f, moveOrigin, 1f, SpriteEffects.None, 0.0f);
                // A pressed stick pulses with thumbStickScale; otherwise it is drawn at scale 1.
                if (IsLeftThumbStickPressed == true)
                {
                    spriteBatch.Draw(ScreenManager.LeftThumbStick, leftThumbPos, null, Color.White, 
                        0f, leftThumbOrigin, thumbStickScale, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(ScreenManager.LeftThumbStick, leftThumbPos, null, Color.White,
                        0f, leftThumbOrigin, 1f, SpriteEffects.None, 0f);
                }

                spriteBatch.DrawString(font, closeString, closeStringPos,
                Color.White, 0f, closeOrigin, 1f, SpriteEffects.None, 0.0f);
                if (IsButtonBPressed == true)
                {
                    spriteBatch.Draw(ScreenManager.ButtonBPressed, buttonBPos, null, Color.White,
                        0f, buttonBOrigin, 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(ScreenManager.ButtonB, new Vector2(buttonBPos.X - closeOrigin.X, buttonBPos.Y), null, Color.White,
                     0f, buttonBOrigin, 1f, SpriteEffects.None, 0f);
                }

                spriteBatch.DrawString(font, zoomString, zoomStringPos,
                Color.White, 0f, zoomOrigin, 1f, SpriteEffects.None, 0.0f);
                // Pressed triggers swap to their pressed textures instead of pulsing.
                if (IsRightTriggerPressed == true)
                {
                    spriteBatch.Draw(ScreenManager.RightTriggerPressed, rightTriggerPos, null, Color.White,
                        0f, rightTriggerOrigin, 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(ScreenManager.RightTrigger, rightTriggerPos, null, Color.White,
                        0f, rightTriggerOrigin, 1f, SpriteEffects.None, 0f);   
                }
                if (IsLeftTriggerPressed == true)
                {
                    spriteBatch.Draw(ScreenManager.LeftTriggerPressed, leftTriggerPos, null, Color.White,
                        0f, leftTriggerOrigin, 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(ScreenManager.LeftTrigger, leftTriggerPos, null, Color.White,
                        0f, leftTriggerOrigin, 1f, SpriteEffects.None, 0f);
                }
            }
  
            spriteBatch.End();
        }

        /// <summary>
        /// Each update moves the frame 60 left and 40 up and removes 1.7 degrees of tilt. From X
        /// 1280 it takes 22 updates: 21 give 20, and the 22nd clamps -40 to 0 and switches to On. Y
        /// clamps at 0, so a sweep starting from Y 0 is purely horizontal, while one starting after
        /// a sweep-out, from Y 720, also rises.
        /// </summary>
        private void BinocSweepIn()
        {
            degrees -= 1.7f;
            binocTexturePos.X -= 60;
            binocTexturePos.X = MathHelper.Clamp((float)binocTexturePos.X, 0f, 1280f);

            binocTexturePos.Y -= 40;
            binocTexturePos.Y = MathHelper.Clamp((float)binocTexturePos.Y, 0f, 720);

            binocRotation = MathHelper.ToRadians(degrees);
            // Once degrees go negative near the end of the sweep, this clamp lays the frame flat
            // at 0.
            binocRotation = MathHelper.Clamp(binocRotation, 0f, 1f);

            if (binocTexturePos.X <= 0)
            {
                binocState = BinocState.On;
            }
        }

        /// <summary>
        /// Reverse of BinocSweepIn: 60 right, 40 down and 1.7 degrees more tilt per update, with
        /// the top lid held closed. From X 0 it takes 22 updates to reach 1280, where BinocReset
        /// ends the cycle; Y reaches its 720 clamp after 18.
        /// </summary>
        private void BinocSweepOut()
        {
            degrees += 1.7f;
            binocTexturePos.X += 60;
            binocTexturePos.X = MathHelper.Clamp((float)binocTexturePos.X, 0f, 1280f);

            binocTexturePos.Y += 40;
            binocTexturePos.Y = MathHelper.Clamp((float)binocTexturePos.Y, 0f, 720);

            binocRotation = MathHelper.ToRadians(degrees);
            binocRotation = MathHelper.Clamp(binocRotation, 0f, 1f);

            SweepOutBlink();

            if (binocTexturePos.X >= 1280)
            {
                BinocReset();
            }
        }

        /// <summary>
        /// Resets the binocular to its initial values for the SweepIn.
        /// </summary>
        private void BinocReset()
        {
            //---Sweep Out will now call Sweep In---
            binocState = BinocState.SweepIn;
            // Clears GameplayScreen.BinocularsOn2 and returns Camera2 to zoom 1; binocTexturePos
            // stays where the sweep-out stopped, so the next sweep-in starts from there.
            GameplayScreen.BinocularsOn2 = false;
            //---Zoom---
            ScreenManager.Camera2.scale = 1f;

            // Same starting tilt and lid heights as LoadContent; blinkEye is not cleared here, so
            // the blink timer carries on.
            degrees = 35f;
            eyeLidTopHeight = 20;
            eyeLidBottomHeight = 100;
            blink = false;
        }

        /// <summary>
        /// Each call lowers the top lid 60 pixels. From 20 it reaches 620 on the 10th call, where
        /// the blink ends, the timer restarts and a new 2-to-9-second interval is drawn; the bottom
        /// lid stays at 100 throughout.
        /// </summary>
        private void BlinkEye()
        {
            eyeLidTopHeight += 60;
            eyeLidTopHeight = (int)MathHelper.Clamp((float)eyeLidTopHeight, 0f, 620f);

            eyeLidBottomHeight = 100;
            if (eyeLidTopHeight >= 620)
            {
                blink = false;
                blinkEye = 0f;
                eyeLidTopHeight = 20;
                blinkInterval = Engine.Random.Next(2, 10);
            }

        }

        /// <summary>
        /// Snaps the top lid fully closed at 620; it is called on every sweep-out update, so a
        /// BlinkEye reset earlier in the same update cannot reopen it.
        /// </summary>
        private void SweepOutBlink()
        {
            eyeLidTopHeight = 620;

            eyeLidBottomHeight = 100;

        }

        /// <summary>
        /// Attach camera to Player
        /// </summary>
        private void CameraBinocsAttach()
        {
            //---Split Screen---
            if(StaticGameStates.splitScreenMode == StaticGameStates.SplitScreenMode.Full)  
            {
                // Screen size is divided by the zoom scale, so the view point, offset by half the
                // player's scaled size, lands at the screen centre. Example: screen 1280 wide,
                // player 64 wide, view X 1000: scale 1 gives 1000 + 32 - 640 = 392, scale 2 gives
                // 1000 + 16 - 320 = 696.
                ScreenManager.Camera.Position.X = BinocularView.X + (Player2.PlayerRect.Width / ScreenManager.Camera.scale) / 2 -
                             (screenBounds.Width / ScreenManager.Camera.scale) / 2;

                ScreenManager.Camera.Position.Y = BinocularView.Y + (Player2.PlayerRect.Height / ScreenManager.Camera.scale) / 2 -
                             (screenBounds.Height / ScreenManager.Camera.scale) / 2;
            }
            else
            {
                    // Outside Full mode, Camera2 is steered with the same formula and its own
                    // scale.
                    ScreenManager.Camera2.Position.X = BinocularView.X + (Player2.PlayerRect.Width / ScreenManager.Camera2.scale) / 2 -
                            (screenBounds.Width / ScreenManager.Camera2.scale) / 2;

                    ScreenManager.Camera2.Position.Y = BinocularView.Y + (Player2.PlayerRect.Height / ScreenManager.Camera2.scale) / 2 -
                            (screenBounds.Height / ScreenManager.Camera2.scale) / 2;
            }
        }

        /// <summary>
        /// Ceilings camera when Binoculars are on with scale +
        /// </summary>
        private void CameraScreenBoundryForBinocs()
        {
            // Margins in screen pixels: left and right let the camera pass the map's side edges,
            // and top sets how far short of the map bottom it stops. With two players and split
            // screen on, Vertical gives left 60 and right 705, and Horizontal gives left 160 and
            // top 390.
            int left = 160;  
            int top = 110;   
            int right = 155;

            if (StaticGameVariables.Is2Player && StaticGameVariables.IsSplitScreenOn)
            {
                switch (StaticGameStates.splitScreenMode)
                {
                    case StaticGameStates.SplitScreenMode.Vertical:
                                  left -= 100;
                                  top = 110;
                                  right += 550;
                                      break;
                    case StaticGameStates.SplitScreenMode.Horizontal:
                                  left = 160;
                                  top += 280;
                                      break;
                }
            }

            // The camera chosen here follows splitScreenMode alone, matching CameraBinocsAttach,
            // while the margin changes above also need two players with split screen on.
            if (StaticGameStates.splitScreenMode == StaticGameStates.SplitScreenMode.Full)
            {
                // Stop camera from moving off screen left.
                if (ScreenManager.Camera.Position.X < (screenBounds.Left - left) / ScreenManager.Camera.scale)
                {
                    ScreenManager.Camera.Position.X = (screenBounds.Left - left) / ScreenManager.Camera.scale;
                }

                //Stop camera from moving off screen top.
                if (ScreenManager.Camera.Position.Y < screenBounds.Top - 1100f / ScreenManager.Camera.scale)
                {
                    // The division binds to 1100 alone, so with Top 0 and scale 2 the floor is
                    // -550; the top margin is not used for this limit.
                    ScreenManager.Camera.Position.Y = screenBounds.Top - 1100f / ScreenManager.Camera.scale;
                }

                //Stop camera from moving off screen right.
                if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - (screenBounds.Width - right) / ScreenManager.Camera.scale)
                {
                    // Example: screen 1280 wide, right 155, scale 2: the camera stops at
                    // TotalMapWidth - 562.5.
                    ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - (screenBounds.Width - right) / ScreenManager.Camera.scale;
                }

                //Stop camera from moving off screen bottom.
                if (ScreenManager.Camera.Position.Y > (Terrain.TotalMapHeight) - (screenBounds.Height - top) / ScreenManager.Camera.scale)
                {
                    // The bottom limit uses the top margin: with height 720, top 110 and scale 1,
                    // the camera stops 610 above the map bottom.
                    ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - (screenBounds.Height - top) / ScreenManager.Camera.scale;
                }
            }
            else //Camera 2
            {
                // Stop camera from moving off screen left.
                if (ScreenManager.Camera2.Position.X < (screenBounds.Left - left) / ScreenManager.Camera2.scale)
                {
                    // Same four limits, applied to Camera2 with its own scale.
                    ScreenManager.Camera2.Position.X = (screenBounds.Left - left) / ScreenManager.Camera2.scale;
                }

                //Stop camera from moving off screen top.
                if (ScreenManager.Camera2.Position.Y < screenBounds.Top - 1100f / ScreenManager.Camera2.scale)
                {
                    ScreenManager.Camera2.Position.Y = screenBounds.Top - 1100f / ScreenManager.Camera2.scale;
                }

                //Stop camera from moving off screen right.
                if (ScreenManager.Camera2.Position.X > Terrain.TotalMapWidth - (screenBounds.Width - right) / ScreenManager.Camera2.scale)
                {
                    ScreenManager.Camera2.Position.X = Terrain.TotalMapWidth - (screenBounds.Width - right) / ScreenManager.Camera2.scale;
                }

                //Stop camera from moving off screen bottom.
                if (ScreenManager.Camera2.Position.Y > (Terrain.TotalMapHeight) - (screenBounds.Height - top) / ScreenManager.Camera2.scale)
                {
                    ScreenManager.Camera2.Position.Y = Terrain.TotalMapHeight - (screenBounds.Height - top) / ScreenManager.Camera2.scale;
                }
            }
        }

        /// <summary>
        /// Keeps BinocularView inside the map, using Player2's rectangle: X between 0 and the map
        /// width minus the player width, Y between -500 and the map height minus the player height.
        /// Left and top are checked before right and bottom, so on a map smaller than the player
        /// the right and bottom limits win.
        /// </summary>
        private void BinocScreenBoundry()
        {
            // Stop Binoc from moving off screen left.
            if (BinocularView.X < screenBounds.Left)
            {
                BinocularView.X = screenBounds.Left;
            }

            //Stop Binoc from moving off screen top.
            if (BinocularView.Y < screenBounds.Top - 500)
            {
                BinocularView.Y = screenBounds.Top - 500;
            }

            //Stop Binoc from moving off screen bottom.
            if (BinocularView.Y > Terrain.TotalMapHeight - Player2.PlayerRect.Height)
            {
                BinocularView.Y = Terrain.TotalMapHeight - Player2.PlayerRect.Height;

            }

            //Stop Binoc from moving off screen right.
            if (BinocularView.X > Terrain.TotalMapWidth - Player2.PlayerRect.Width)
            {
                BinocularView.X = Terrain.TotalMapWidth - Player2.PlayerRect.Width;
            }
        }
    }
}
