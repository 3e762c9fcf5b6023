/*
 * Draws a binocular overlay that slides in from the right, lets the camera follow a separate view
 * point, and then slides back out, with button hints and eyelid blinks layered on top. Update runs
 * a three-state machine (SweepIn, SweepOut, On) that moves and tilts the overlay texture. Once the
 * state is On, Update centers ScreenManager.Camera on BinocularView and clamps both to the map
 * size from Terrain. Hint positions come from the title-safe area in LoadContent, and in
 * two-player games they are rebuilt every frame to fit the split-screen halves. DrawBinoculars
 * only reads what Update leaves behind: texture position, rotation, scale, eyelid heights and
 * pressed flags.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
     public class Binoculars : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        ContentManager content;
        /// <summary>
        /// screenBounds covers the whole viewport from (0,0), and titleSafeArea is the viewport's
        /// title-safe rectangle, which anchors every hint position.
        /// </summary>
        Rectangle screenBounds, titleSafeArea;
        Player player;

        SpriteFont font;
        string closeString, zoomString, moveString;
        Vector2 closeStringPos, zoomStringPos, moveStringPos;
        Vector2 zoomOrigin, moveOrigin, closeOrigin;

        Vector2 buttonBPos, leftTriggerPos, rightTriggerPos, leftThumbPos;
        Vector2 buttonBOrigin, leftTriggerOrigin, rightTriggerOrigin, leftThumbOrigin;

        /// <summary>
        /// These flags choose between the pressed and idle icons in DrawBinoculars. Within this
        /// class only the sweep states write IsButtonBPressed: false while sweeping in, true while
        /// sweeping out.
        /// </summary>
        public bool IsButtonBPressed, IsRightTriggerPressed, IsLeftTriggerPressed, IsLeftThumbStickPressed;

        /// <summary>
        /// thumbStickScale is rebuilt on every draw from pulsate, which DrawBinoculars derives from
        /// the total game time stored in time.
        /// </summary>
        float thumbStickScale = 1f;
        double time;
        float pulsate;

        public enum BinocState
        {
            SweepIn,
            SweepOut,
            On
        }

        Texture2D blankTexture;

        /// <summary>
        /// Starts as SweepIn, the enum's default value, so the first Update begins the slide-in.
        /// </summary>
        public BinocState binocState;
        /// <summary>
        /// Top-left of the overlay texture. It starts off-screen at X 1280, moves 60 px per frame
        /// horizontally and 40 px vertically, and is clamped to 0..1280 and 0..720.
        /// </summary>
        Vector2 binocTexturePos;
        public Vector2 BinocularView;
        float binocRotation;

        /// <summary>
        /// Overlay tilt in degrees. It starts at 35 and changes by 1.7 per sweep frame, and the
        /// hints are drawn only while it is below 3.
        /// </summary>
        float degrees;

        Vector2 origin;

        /// <summary>
        /// Overlay draw scale. Update resets it to (1,1) each frame and halves it along the split
        /// axis in split-screen.
        /// </summary>
        Vector2 scale = new Vector2(1, 1);

        /// <summary>
        /// Eyelid bar heights in pixels. The top bar grows down from row 0, and the bottom bar is
        /// drawn from row 620 with a height of 100, so a top height of 620 closes the eye on a
        /// 720-high screen.
        /// </summary>
        int eyeLidTopHeight, eyeLidBottomHeight;
        /// <summary>
        /// Seconds since the last blink, compared each frame against blinkInterval, which is drawn
        /// from Engine.Random.Next(2, 10).
        /// </summary>
        float blinkEye;
        int blinkInterval;
        /// <summary>
        /// While blink is true, DrawBinoculars paints both eyelid bars.
        /// </summary>
        public bool blink;
        public float maxBinocSpeed = 50f;
        /// <summary>
        /// Eyelid opacity; 255 draws the bars fully opaque black.
        /// </summary>
        byte alpha = 255;

        public Binoculars(Game game, Player player)
            : base(game)
        {
            this.player = player;

            // SpriteBatch and ContentManager must both be registered as game services before
            // construction, since LoadContent and Draw use them without further checks.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            screenBounds = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;

            font = content.Load<SpriteFont>("Fonts/DayRoman36");

            closeString = "Close";
            zoomString = "Zoom";
            moveString = "Move";

            // Each text origin is half the measured size, so every string is drawn centered on its
            // position.
            closeOrigin = font.MeasureString(closeString) / 2;
            zoomOrigin = font.MeasureString(zoomString) / 2;
            moveOrigin = font.MeasureString(moveString) / 2;

            // Icon origins are bottom-center, so an icon's position marks where the middle of its
            // lower edge sits.
            buttonBOrigin = new Vector2(ScreenManager.ButtonB.Width / 2, ScreenManager.ButtonB.Height);
            leftTriggerOrigin = new Vector2(ScreenManager.LeftTrigger.Width / 2, ScreenManager.LeftTrigger.Height);
            rightTriggerOrigin = new Vector2(ScreenManager.RightTrigger.Width / 2, ScreenManager.RightTrigger.Height);
            leftThumbOrigin = new Vector2(ScreenManager.LeftThumbStick.Width / 2, ScreenManager.LeftThumbStick.Height);

            // Button B's bottom-center sits 1.5 × ButtonB.Width + 10 px left of the safe area's
            // right edge.
            buttonBPos = new Vector2(titleSafeArea.Right - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10, titleSafeArea.Bottom);

            // Because closeOrigin.X is half the text width, Close ends at the safe right edge.
            // Each text center sits a quarter of the text height plus 4 px above the safe bottom,
            // the line where the bottom-anchored icons end.
            closeStringPos = new Vector2(titleSafeArea.Right - closeOrigin.X, titleSafeArea.Bottom - closeOrigin.Y / 2 - 4);

            zoomStringPos = new Vector2(screenBounds.Width / 2, titleSafeArea.Bottom - zoomOrigin.Y / 2 - 4);

            // The triggers sit 90 px left and right of the safe area's horizontal center, on
            // either side of the centered Zoom text.
            leftTriggerPos = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2 - 90, titleSafeArea.Bottom);
            rightTriggerPos = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2 + 90, titleSafeArea.Bottom);

            leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom);

            moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width, titleSafeArea.Bottom - moveOrigin.Y / 2 - 4);


            blankTexture = content.Load<Texture2D>("MenuGraphics/blank");

            // The overlay starts fully off the right edge. With degrees at 35 (about 0.61 rad), it
            // also starts tilted.
            binocTexturePos = new Vector2(1280, 0);

            origin = new Vector2(1280, 360);

            degrees = 35f;

            eyeLidTopHeight = 20;
            eyeLidBottomHeight = 100;

            // The first blink waits for this interval; BlinkEye draws a new one after every
            // completed blink.
            blinkInterval = Engine.Random.Next(2, 10);

            // The view starts at the player, and SweepIn keeps resetting it to the player each
            // frame until the overlay is in place.
            BinocularView = Player.PlayerPos;

            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {
            // Elapsed seconds for this frame. This local hides the double time field that
            // DrawBinoculars uses for the pulse.
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Resetting scale every frame means leaving split-screen restores full-size drawing on
            // the next Update.
            scale = new Vector2(1, 1);

            #region If 2 player is on update the buttons/strings to reflect this
            // Single-player games keep the LoadContent layout. In two-player games every position
            // is rebuilt each frame, so a change of split mode shows up on the next Update.
            if (StaticGameVariables.Is2Player)
            {
                if (StaticGameVariables.IsSplitScreenOn)
                {
                    switch (StaticGameStates.splitScreenMode)
                    {
                        case StaticGameStates.SplitScreenMode.Vertical:
                            // A vertical split halves the overlay's width. Since it is drawn from
                            // its top-left, it ends up over the left half of the screen.
                            scale = new Vector2(.5f, 1f);

                            buttonBPos = new Vector2(titleSafeArea.Center.X - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10 + 10, titleSafeArea.Bottom);

                            closeStringPos = new Vector2(titleSafeArea.Center.X - closeOrigin.X, titleSafeArea.Bottom - closeOrigin.Y / 2 - 4);

                            zoomStringPos = new Vector2(titleSafeArea.Center.X - 320, titleSafeArea.Bottom - zoomOrigin.Y / 2 - 4);

                            leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90 - 320, titleSafeArea.Bottom);
                            rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90 - 320, titleSafeArea.Bottom);

                            leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom);

                            moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width, titleSafeArea.Bottom - moveOrigin.Y / 2 - 4);


                            // For a vertical split the hints sit 20 px below the safe bottom. Zoom
                            // and the triggers are centered 320 px left of screen center, which is
                            // 320 on a 1280-wide screen, the middle of the left half. Move and the
                            // thumbstick shift 90 px left.
                            buttonBPos = new Vector2(titleSafeArea.Center.X - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10 + 10, titleSafeArea.Bottom + 20);

                            closeStringPos = new Vector2(titleSafeArea.Center.X - closeOrigin.X, titleSafeArea.Bottom + 20 - closeOrigin.Y / 2 - 4);

                            zoomStringPos = new Vector2(titleSafeArea.Center.X - 320, titleSafeArea.Bottom + 20 - zoomOrigin.Y / 2 - 4);

                            leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90 - 320, titleSafeArea.Bottom + 20);
                            rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90 - 320, titleSafeArea.Bottom + 20);

                            leftThumbPos = new Vector2(titleSafeArea.Left - 90 + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom + 20);

                            moveStringPos = new Vector2(titleSafeArea.Left - 90 + moveOrigin.X + ScreenManager.LeftThumbStick.Width, titleSafeArea.Bottom + 20 - moveOrigin.Y / 2 - 4);
                            break;



                        case StaticGameStates.SplitScreenMode.Horizontal:
                            // A horizontal split halves the height, so the overlay covers the top
                            // half. Every hint moves up 360 px, half of a 720-high screen.
                            scale = new Vector2(1, .5f);

                            buttonBPos = new Vector2(titleSafeArea.Right - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10, titleSafeArea.Bottom - 360);

                            closeStringPos = new Vector2(titleSafeArea.Right - closeOrigin.X, titleSafeArea.Bottom - closeOrigin.Y / 2 - 4 - 360);

                            zoomStringPos = new Vector2(screenBounds.Width / 2, titleSafeArea.Bottom - zoomOrigin.Y / 2 - 4 - 360);

                            leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90, titleSafeArea.Bottom - 360);
                            rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90, titleSafeArea.Bottom - 360);

                            leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom - 360);

                            moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width, titleSafeArea.Bottom - moveOrigin.Y / 2 - 4 - 360);
                            break;
                    }
                }
                else
                {
                    // Two players without split screen get the same spots as LoadContent; for the
                    // triggers, Center.X equals X + Width / 2.
                    buttonBPos = new Vector2(titleSafeArea.Right - ScreenManager.ButtonB.Width - buttonBOrigin.X - 10, titleSafeArea.Bottom);

                    closeStringPos = new Vector2(titleSafeArea.Right - closeOrigin.X, titleSafeArea.Bottom - closeOrigin.Y / 2 - 4);

                    zoomStringPos = new Vector2(screenBounds.Width / 2, titleSafeArea.Bottom - zoomOrigin.Y / 2 - 4);

                    leftTriggerPos = new Vector2(titleSafeArea.Center.X - 90, titleSafeArea.Bottom);
                    rightTriggerPos = new Vector2(titleSafeArea.Center.X + 90, titleSafeArea.Bottom);

                    leftThumbPos = new Vector2(titleSafeArea.Left + ScreenManager.LeftThumbStick.Width / 2, titleSafeArea.Bottom);

                    moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X + ScreenManager.LeftThumbStick.Width, titleSafeArea.Bottom - moveOrigin.Y / 2 - 4);
                }
            }
            #endregion
            // Once blinkEye reaches the interval, BlinkEye runs every frame, because blinkEye is
            // reset only when the lid has fully closed.
            blinkEye += time;

            if (blinkEye >= blinkInterval)
            {
                blink = true;
                BlinkEye();
            }

            // The three state checks are separate ifs, so a change made inside one branch can act
            // in the same frame. For example, reaching On in BinocSweepIn runs the camera code at
            // once.
            if (binocState == BinocState.SweepIn)
            {
                BinocularView = Player.PlayerPos;
                IsButtonBPressed = false;
                BinocSweepIn();
            }

            if (binocState == BinocState.SweepOut)
            {
                // While sweeping out, the B icon shows as pressed and blink forces the eyelids on;
                // SweepOutBlink then holds them closed.
                IsButtonBPressed = true;
                blink = true;
                BinocSweepOut();
            }

            if (binocState == BinocState.On)
            {
                // Order matters here. The camera is centered on BinocularView and clamped to the
                // map before BinocularView itself is clamped, so a view clamped now moves the
                // camera only on the next frame.
                CameraBinocsAttach();
                CameraScreenBoundryForBinocs();
                BinocScreenBoundry();
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Make sure it is drawing to the main viewport otherwise it will look all contorted
            GraphicsDevice.Viewport = Engine.viewPort1;

            DrawBinoculars(gameTime);

            base.Draw(gameTime);
        }

        public void DrawBinoculars(GameTime gameTime)
        {
            spriteBatch.Begin();
            thumbStickScale = 1;

            time = gameTime.TotalGameTime.TotalSeconds;
            // pulsate runs from 0 to 2 with a period of about 1.05 s (2π/6), so the pressed
            // thumbstick scales between 1 and 1.2.
            pulsate = (float)System.Math.Sin(time * 6) + 1;
            thumbStickScale += pulsate * .1f;

            // Draw the eyelid
            if (blink)
            {
                // The top bar covers rows 0..eyeLidTopHeight and the bottom bar rows 620..720; at
                // a top height of 620 the two meet.
                spriteBatch.Draw(blankTexture, new Rectangle(0, 0, screenBounds.Width, eyeLidTopHeight), new Color(0, 0, 0, (int)alpha));
                spriteBatch.Draw(blankTexture, new Rectangle(0, 620, screenBounds.Width, eyeLidBottomHeight), new Color(0, 0, 0, (int)alpha));
            }

            // Draws the 1280x720 overlay region of HUD.HUDSheet that starts at y 304. It is
            // rotated about its top-left corner by binocRotation and stretched by the split-screen
            // scale.
            spriteBatch.Draw(HUD.HUDSheet, binocTexturePos, new Rectangle(0, 304, 1280, 720), Color.White, binocRotation, new Vector2(0, 0), scale, SpriteEffects.None, 0);

            // Hints appear only near the end of the slide-in. Starting at 35 and falling 1.7 per
            // frame, degrees drops below 3 on the 19th SweepIn frame (35 - 19 × 1.7 = 2.7). It
            // stays below 3 until SweepOut raises it again.
            if (degrees < 3)
            {
                // Move
                spriteBatch.DrawString(font, moveString, moveStringPos, Color.White, 0f, moveOrigin, 1f, SpriteEffects.None, 0f);

                // Only the thumbstick pulses when its flag is set; the other pressed flags switch
                // to a separate pressed texture.
                if (IsLeftThumbStickPressed)
                    spriteBatch.Draw(ScreenManager.LeftThumbStick, leftThumbPos, null, Color.White, 0f, leftThumbOrigin, thumbStickScale, SpriteEffects.None, 0f);
                else
                    spriteBatch.Draw(ScreenManager.LeftThumbStick, leftThumbPos, null, Color.White, 0f, leftThumbOrigin, 1f, SpriteEffects.None, 0f);

                // Close
                spriteBatch.DrawString(font, closeString, closeStringPos, Color.White, 0f, closeOrigin, 1f, SpriteEffects.None, 0f);

                // The idle B icon is drawn closeOrigin.X further left than the pressed one.
                if (IsButtonBPressed)
                    spriteBatch.Draw(ScreenManager.ButtonBPressed, buttonBPos, null, Color.White, 0f, buttonBOrigin, 1f, SpriteEffects.None, 0f);
                else
                    spriteBatch.Draw(ScreenManager.ButtonB, new Vector2(buttonBPos.X - closeOrigin.X, buttonBPos.Y), null, Color.White, 0f, buttonBOrigin, 1f, SpriteEffects.None, 0f);

                // Zoom
                spriteBatch.DrawString(font, zoomString, zoomStringPos, Color.White, 0f, zoomOrigin, 1f, SpriteEffects.None, 0f);

                // Right trigger
                if (IsRightTriggerPressed)
                    spriteBatch.Draw(ScreenManager.RightTriggerPressed, rightTriggerPos, null, Color.White, 0f, rightTriggerOrigin, 1f, SpriteEffects.None, 0f);
                else
                    spriteBatch.Draw(ScreenManager.RightTrigger, rightTriggerPos, null, Color.White, 0f, rightTriggerOrigin, 1f, SpriteEffects.None, 0f);

                // Left trigger
                if (IsLeftTriggerPressed)
                    spriteBatch.Draw(ScreenManager.LeftTriggerPressed, leftTriggerPos, null, Color.White, 0f, leftTriggerOrigin, 1f, SpriteEffects.None, 0f);
                else
                    spriteBatch.Draw(ScreenManager.LeftTrigger, leftTriggerPos, null, Color.White, 0f, leftTriggerOrigin, 1f, SpriteEffects.None, 0f);
            }

            spriteBatch.End();
        }

        private void BinocSweepIn()
        {
            // Each frame the tilt drops 1.7 degrees and the overlay moves 60 px left and 40 px up.
            // Starting from X 1280, X reaches 0 after 22 frames (1280 / 60 ≈ 21.3). By then
            // degrees is 35 - 37.4 = -2.4, so the rotation clamps to 0.
            degrees -= 1.7f;
            binocTexturePos.X -= 60;
            binocTexturePos.X = MathHelper.Clamp(binocTexturePos.X, 0, 1280);

            binocTexturePos.Y -= 40;
            binocTexturePos.Y = MathHelper.Clamp(binocTexturePos.Y, 0, 720);

            binocRotation = MathHelper.ToRadians(degrees);
            // Clamping to 0..1 radians stops the overlay tilting the other way once degrees goes
            // negative.
            binocRotation = MathHelper.Clamp(binocRotation, 0f, 1f);

            if (binocTexturePos.X <= 0)
            {
                binocState = BinocState.On;
            }
        }

        private void BinocSweepOut()
        {
            // Mirrors BinocSweepIn: X returns to 1280 after 22 frames, and Y, clamped at 720, ends
            // at the bottom.
            degrees += 1.7f;
            binocTexturePos.X += 60;
            binocTexturePos.X = MathHelper.Clamp(binocTexturePos.X, 0, 1280);

            binocTexturePos.Y += 40;
            binocTexturePos.Y = MathHelper.Clamp(binocTexturePos.Y, 0, 720);

            binocRotation = MathHelper.ToRadians(degrees);
            binocRotation = MathHelper.Clamp(binocRotation, 0f, 1f);

            SweepOutBlink();

            // Reaching the right edge ends the sweep. BinocReset leaves binocTexturePos unchanged,
            // so the next SweepIn starts from where this one stopped.
            if (binocTexturePos.X >= 1280)
                BinocReset();
        }

        private void BinocReset()
        {
            binocState = BinocState.SweepIn;
            // Switches binocular mode off in GameplayScreen and restores camera zoom to 1 before
            // the next sweep-in.
            GameplayScreen.BinocularsOn = false;
            ScreenManager.Camera.scale = 1;

            degrees = 35f;

            eyeLidTopHeight = 20;
            eyeLidBottomHeight = 100;
            blink = false;
        }

        private void BlinkEye()
        {
            // Closes the top lid 60 px per frame. Starting from 20, it reaches 620 after 10
            // frames; then the blink ends, the timer restarts and a new interval is drawn.
            eyeLidTopHeight += 60;
            eyeLidTopHeight = (int)MathHelper.Clamp(eyeLidTopHeight, 0, 620);

            eyeLidBottomHeight = 100;

            if (eyeLidTopHeight >= 620)
            {
                blink = false;
                blinkEye = 0;
                eyeLidTopHeight = 20;
                blinkInterval = Engine.Random.Next(2, 10);
            }
        }

        private void SweepOutBlink()
        {
            // Pins the top lid at 620, so together with the 100-high bottom bar at row 620 the
            // screen stays covered for the whole sweep-out.
            eyeLidTopHeight = 620;
            eyeLidBottomHeight = 100;
        }

        private void CameraBinocsAttach()
        {
            // Centers a player-sized box on BinocularView in the zoomed view. With scale 2, view X
            // 1000, player width 64 and screen width 1280: 1000 + 16 - 320 = 696.
            ScreenManager.Camera.Position.X = BinocularView.X + Player.PlayerRect.Width / ScreenManager.Camera.scale / 2 - screenBounds.Width / ScreenManager.Camera.scale / 2;

            ScreenManager.Camera.Position.Y = BinocularView.Y + Player.PlayerRect.Height / ScreenManager.Camera.scale / 2 - screenBounds.Height / ScreenManager.Camera.scale / 2;
        }

        private void CameraScreenBoundryForBinocs()
        {
            // left lets the camera go left of x 0, while right and top are subtracted from the
            // screen size in the right and bottom clamps. On a 1280x720 viewport at scale 1 with
            // no split, camera X stays between -160 and TotalMapWidth - 1125, and Y between -1100
            // and TotalMapHeight - 610. The upward limit divides only the 1100 by scale.
            int left = 160, top = 110, right = 155;

            if (StaticGameVariables.Is2Player && StaticGameVariables.IsSplitScreenOn)
            {
                switch (StaticGameStates.splitScreenMode)
                {
                    case StaticGameStates.SplitScreenMode.Vertical:
                        // Vertical split: left becomes 60 and right 705, so X may reach
                        // TotalMapWidth - 575 at scale 1.
                        left -= 100;

                        top = 110;

                        right += 550;
                        break;


                    case StaticGameStates.SplitScreenMode.Horizontal:
                        left = 160;

                        // Horizontal split: top becomes 390, so at scale 1 the bottom clamp allows
                        // Y up to TotalMapHeight - 330 on a 720-high viewport.
                        top += 280;
                        break;
                }
            }

            // Left
            if (ScreenManager.Camera.Position.X < (screenBounds.Left - left) / ScreenManager.Camera.scale)
                ScreenManager.Camera.Position.X = (screenBounds.Left - left) / ScreenManager.Camera.scale;

            // Up
            if (ScreenManager.Camera.Position.Y < screenBounds.Top - 1100 / ScreenManager.Camera.scale)
                ScreenManager.Camera.Position.Y = screenBounds.Top - 1100 / ScreenManager.Camera.scale;

            // Right
            if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - (screenBounds.Width - right) / ScreenManager.Camera.scale)
                ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - (screenBounds.Width - right) / ScreenManager.Camera.scale;

            // Down
            if (ScreenManager.Camera.Position.Y > Terrain.TotalMapHeight - (screenBounds.Height - top) / ScreenManager.Camera.scale)
                ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - (screenBounds.Height - top) / ScreenManager.Camera.scale;
        }

        private void BinocScreenBoundry()
        {
            // Keeps the view point inside the map. X runs from the screen's left edge to
            // TotalMapWidth minus the player width, and Y from 500 above the top to TotalMapHeight
            // minus the player height.
            if (BinocularView.X < screenBounds.Left)
                BinocularView.X = screenBounds.Left;

            if (BinocularView.Y < screenBounds.Top - 500)
                BinocularView.Y = screenBounds.Top - 500;

            if (BinocularView.Y > Terrain.TotalMapHeight - Player.PlayerRect.Height)
                BinocularView.Y = Terrain.TotalMapHeight - Player.PlayerRect.Height;

            if (BinocularView.X > Terrain.TotalMapWidth - Player.PlayerRect.Width)
                BinocularView.X = Terrain.TotalMapWidth - Player.PlayerRect.Width;
        }
    }
}
