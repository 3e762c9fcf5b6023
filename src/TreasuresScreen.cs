/*
 * Shows which of six treasure coins the player has earned and offers a Continue prompt over an
 * animated treasure chest. LoadContent turns each set StaticGameVariables treasure flag into one
 * entry in two parallel lists (grid position and coin texture). It also hides the menu cinematics
 * and switches the chest on. HandleInput cycles coinChoice through those lists and, on select,
 * raises Accepted and sets ScreenManager.TreasureChestFadeOut. Update times the chosen coin's
 * grow-then-fade from the chest's frame countdowns and exits once the chest alpha reaches zero;
 * Draw renders text, placeholders and the enlarged coin in one SpriteBatch pass faded by
 * TransitionAlpha.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using AcidRainHeroes;
#endregion

namespace AcidRainHeroes
{
    class TreasuresScreen : GameScreen
    {

        #region Fields


        /// <summary>
        /// Parallel to coinTexList: index i in both lists describes the same earned coin. Order
        /// follows the flag checks in LoadContent, so the lists hold 0 to 6 entries and an unset
        /// flag shifts later coins to lower indices.
        /// </summary>
        List<Vector2> coinPosList = new List<Vector2>();
        List<Texture2D> coinTexList = new List<Texture2D>();
        /// <summary>
        /// Created on the first LoadContent call and released as a whole in UnloadContent, which
        /// also frees every texture loaded through it.
        /// </summary>
        ContentManager content;
        AudioManager audioManager;

        /// <summary>
        /// Stretched to a 100x100 square behind the enlarged coin and tinted gold in Draw.
        /// </summary>
        Texture2D testrect;
        SpriteFont font;
        /// <summary>
        /// Index into coinPosList and coinTexList. HandleInput wraps it at both ends; with an empty
        /// list it can become -1, which Draw never uses because it checks Count first.
        /// </summary>
        int coinChoice = 0;

        string ButtonString;
        /// <summary>
        /// Set on select to swap the A icon for its pressed image; nothing in this class clears it.
        /// </summary>
        bool IsButtonAPressed = false;

        string moveString;
        Vector2 moveStringPos;
        Vector2 moveOrigin;

        Vector2 leftThumbPos;
        Vector2 leftThumbOrigin;

        /// <summary>
        /// Makes the icon particle burst at the thumb-stick hint run on one frame only.
        /// </summary>
        bool iconParticlesOnce = true;

        /// <summary>
        /// Set by the first left or right input; from then on Draw hides the move hint.
        /// </summary>
        public bool IsLeftThumbStickPressed = false;

        SpriteBatch spriteBatch;
        Vector2 textOrigin;
        Vector2 textPosition;

        Vector2 titlePosition;
        Vector2 titleOrigin1;
        Vector2 titleOrigin2;
        Color color;
        
        /// <summary>
        /// Guards the Update logic so the chest-finished branch (re-enable cinematics, ExitScreen)
        /// runs once, not on every frame of the transition off.
        /// </summary>
        bool treasureChestOn = true;

        /// <summary>
        /// Turned on by the first CoinUp call and never turned off, so the enlarged coin keeps
        /// being drawn (possibly at zero alpha) afterwards.
        /// </summary>
        bool drawCoinBlowUp = false;
        /// <summary>
        /// Scale of the enlarged coin, kept in 0..1; starts at and resets to 0.5.
        /// </summary>
        float stillScale = 0.5f;
        float coinAlpha = 1f;

        Rectangle titleSafeArea;

        string treasureText1;
        string treasureText2;

        Texture2D coinBlank;
        string handShakeLabel;
        string heartLabel;
        string medicalLabel;
        string injuredChildLabel;
        string throughDarknessLabel;
        string groupCoinLabel;

        #endregion

        #region Events

        /// <summary>
        /// Event raised when the player confirms this screen.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public TreasuresScreen()
        {
            // Fade in over one second and out over half a second; TransitionAlpha in Draw follows
            // these.
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        #endregion
        public override void LoadContent()
        {
            //Loads all the graphics related with this screen
            if (content == null)
            {
                // Only built when missing, so a second LoadContent reuses the same manager.
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            titleSafeArea = ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea;
            
            testrect = content.Load<Texture2D>("Background/Map/WorldRectangle");
            audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));

            font = ScreenManager.MenuFont;

            coinBlank = content.Load<Texture2D>("Treasures/coinBlank");
            handShakeLabel = "Father\n  Son\n Bond";
            heartLabel = " Eternal\nGratitude";
            medicalLabel = "Order\nof the\nCross";
            injuredChildLabel = " Minor\nSacrifice";
            throughDarknessLabel = "Through\nDarkness";
            groupCoinLabel = "Needs\nof the\nMany";

            ButtonString = "Continue";
            moveString = "Move Left Stick";

            // Half the text size, used as a centering origin, so the hint text is positioned by
            // its center.
            moveOrigin = font.MeasureString(moveString)/2;
            // Bottom-center origin: the stick image rests on leftThumbPos instead of being
            // centered on it.
            leftThumbOrigin = new Vector2(ScreenManager.LeftThumbStick.Width / 2, ScreenManager.LeftThumbStick.Height);
            // Puts the stick above the hint text. For example, with moveOrigin (80, 15) and a
            // 64-pixel-tall stick, the text center sits at Left+70, Bottom-15 and the stick's
            // bottom edge at Left+70, Bottom-47.
            leftThumbPos = new Vector2(titleSafeArea.Left + moveOrigin.X - 10, titleSafeArea.Bottom - (moveOrigin.Y + leftThumbOrigin.Y / 2));
            moveStringPos = new Vector2(titleSafeArea.Left + moveOrigin.X - 10, titleSafeArea.Bottom - moveOrigin.Y);       

            // Earned coins go on a 3x2 grid 100 pixels apart: columns at Center.X -110, -10, +90
            // and rows at Center.Y -78, +22. These spots differ from the placeholder slots used in
            // Draw.
            if (StaticGameVariables.TreasureHandShake)
            {
                coinPosList.Add(new Vector2(titleSafeArea.Center.X - 110, titleSafeArea.Center.Y - 78));
                coinTexList.Add(content.Load<Texture2D>("Treasures/HandShakeFinal"));
            }

            if (StaticGameVariables.TreasureHeart)
            {
                coinPosList.Add(new Vector2(titleSafeArea.Center.X - 10, titleSafeArea.Center.Y - 78));
                coinTexList.Add(content.Load<Texture2D>("Treasures/HeartFinal"));
            }

            if (StaticGameVariables.TreasureMedical)
            {
                coinPosList.Add(new Vector2(titleSafeArea.Center.X + 90, titleSafeArea.Center.Y - 78));
                coinTexList.Add(content.Load<Texture2D>("Treasures/MedicalFinal"));
            }

            if (StaticGameVariables.TreasureInjuredChild)
            {
                coinPosList.Add(new Vector2(titleSafeArea.Center.X - 110, titleSafeArea.Center.Y + 22));
                coinTexList.Add(content.Load<Texture2D>("Treasures/InjuredChildFinal"));
            }

            if (StaticGameVariables.TreasureThroughDarkness)
            {
                coinPosList.Add(new Vector2(titleSafeArea.Center.X - 10, titleSafeArea.Center.Y + 22));
                coinTexList.Add(content.Load<Texture2D>("Treasures/ThroughDarknessFinal"));
            }

            if (StaticGameVariables.TreasureGroupSave)
            {
                coinPosList.Add(new Vector2(titleSafeArea.Center.X + 90, titleSafeArea.Center.Y + 22));
                coinTexList.Add(content.Load<Texture2D>("Treasures/GroupFinal"));
            }

            // Two halves of one instruction, drawn on separate lines in Draw.
            treasureText1 = "Collect all 6 meritorious coins and";
            treasureText2 = "rescue 20 people to play the final mission.";

            spriteBatch = ScreenManager.SpriteBatch;
            textOrigin = font.MeasureString(ButtonString) / 2;
            // Centered horizontally on ScreenManager's own title-safe rectangle and lifted 4
            // pixels plus a quarter of the text height above its bottom.
            textPosition = new Vector2(ScreenManager.titleSafeArea.Center.X, ScreenManager.titleSafeArea.Bottom - (textOrigin.Y / 2) - 4);

            titlePosition = new Vector2(ScreenManager.titleSafeArea.Center.X , 0);
            // Each line gets its own centering origin because the two strings differ in width.
            titleOrigin1 = font.MeasureString(treasureText1) / 2;
            titleOrigin2 = font.MeasureString(treasureText2) / 2;
            color = Color.Red;

            // The menu cinematics are switched off while the chest plays; Update switches five of
            // them back on when the chest is done.
            ScreenManager.deathMenuCinematic.Enabled = ScreenManager.deathMenuCinematic.Visible = false;
            ScreenManager.trackingMenuCinematic.Enabled = ScreenManager.trackingMenuCinematic.Visible = false;
            ScreenManager.kissMenuCinematic.Enabled = ScreenManager.kissMenuCinematic.Visible = false;
            ScreenManager.handShakeMenuCinematic.Enabled = ScreenManager.handShakeMenuCinematic.Visible = false;
            ScreenManager.injuredManCinematic.Enabled = ScreenManager.injuredManCinematic.Visible = false;
            ScreenManager.throughDarknessCinematic.Enabled = ScreenManager.throughDarknessCinematic.Visible = false;
            ScreenManager.caveRunCinematic.Enabled = ScreenManager.caveRunCinematic.Visible = false;
            ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = false;


            // The chest component is what Update watches (alphaAnime and frame countdowns) to time
            // the coin animation and the exit.
            ScreenManager.treasureChest.Enabled = ScreenManager.treasureChest.Visible = true;
            
        }

        public override void UnloadContent()
        {
            // Releases every texture loaded for this screen, including the coin textures still
            // referenced by coinTexList.
            content.Unload();
        }

        #region Handle Input

        /// <summary>
        /// Responds to user input, changing which coin is selected
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // We raise the Accepted event when the player confirms.
            if (input.IsMenuLeft(ControllingPlayer))
            {
                // Decrement, then wrap below zero to the last coin. For example, with 3 coins, 0
                // becomes -1 and then 2. CoinReset restarts the grow animation for the newly
                // chosen coin.
                coinChoice--;
                IsLeftThumbStickPressed = true;
                CoinReset();
                if (coinChoice < 0)
                {
                    coinChoice = coinPosList.Count - 1;
                }
                audioManager.PlaySound("Coinflip");
            }

            if (input.IsMenuRight(ControllingPlayer))
            {
                // Increment, then wrap past the end to 0. With an empty list this also maps -1 or
                // 0 back to 0.
                coinChoice++;
                IsLeftThumbStickPressed = true;
                CoinReset();
                if (coinChoice >= coinPosList.Count)
                {
                    coinChoice = 0;
                }
                audioManager.PlaySound("Coinflip");
            }


            PlayerIndex player;
            // Confirming does not exit directly: it raises Accepted, marks the A button pressed
            // and starts the chest fade, and Update exits once that fade reaches zero alpha.
            if (input.IsMenuSelect(ControllingPlayer, out player))
            {
                if (Accepted != null)
                {
                    Accepted(this, new PlayerIndexEventArgs(player));
                    
                }
                IsButtonAPressed = true;
                audioManager.PlaySound("SelectA");
                ScreenManager.TreasureChestFadeOut = true;
            }
            
        }

        #endregion

        #region UpdateDraw

        /// <summary>
        /// The overridden Update Function which is used to call several functions, which needed to updated per frame
        /// </summary>

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the base transition logic treating this
            // screen as uncovered, so it keeps fading in or staying active even when another
            // screen is on top.
            base.Update(gameTime, otherScreenHasFocus, false);
            //Handle update Logic
            if (treasureChestOn)
            {
                // Reassigned on every frame while the chest is active.
                ScreenManager.DrawOrder = 31;
                // Chest fully faded: re-enable the death, tracking, kiss, through-darkness and
                // rescue-still cinematics (the hand-shake, injured-man and cave-run ones stay
                // off), clear the fade flag, hide the chest and begin exiting.
                if (ScreenManager.treasureChest.alphaAnime <= 0f)
                {
                    ScreenManager.deathMenuCinematic.Enabled = ScreenManager.deathMenuCinematic.Visible = true;
                    ScreenManager.trackingMenuCinematic.Enabled = ScreenManager.trackingMenuCinematic.Visible = true;
                    ScreenManager.kissMenuCinematic.Enabled = ScreenManager.kissMenuCinematic.Visible = true;
                    ScreenManager.throughDarknessCinematic.Enabled = ScreenManager.throughDarknessCinematic.Visible = true;
                    ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = true;
                    ScreenManager.TreasureChestFadeOut = false;
                    treasureChestOn = false;
                    ScreenManager.treasureChest.Enabled = ScreenManager.treasureChest.Visible = false;
                    ExitScreen();
                }

                // Coin timing follows the chest frames. Once boxOpen2 is down to 1, CoinUp grows
                // the coin while boxClose is at 7 or more; below 7, CoinDown fades and shrinks it.
                // Growing from 0.5 reaches 1 after 13 frames of +0.04 (clamped).
                if (ScreenManager.treasureChest.boxOpen2.FrameCountDown <= 1)
                {
                    if (ScreenManager.treasureChest.boxClose.FrameCountDown < 7)
                    {
                        CoinDown();
                    }
                    else
                    {
                        CoinUp();
                        drawCoinBlowUp = true;
                    }
                }
            }
        }

        /// <summary>
        /// The overridden Draw which is used to call several functions, which draws the items which to be rendered per frame
        /// </summary>

        public override void Draw(GameTime gameTime)
        {
            // Overwrites the Color.Red set in LoadContent with ScreenManager's current color on
            // every frame.
            color = ScreenManager.Color;

            float pulsate = 1;

            // pulsate = 1 + 0.1*(sin(6t)+1) swings between 1.0 and 1.2, one cycle about every 1.05
            // seconds. The hint text uses it minus 0.2 (0.8..1.0) and the stick image plus 0.2
            // (1.2..1.4).
            double time = gameTime.TotalGameTime.TotalSeconds;
            float pulse = ((float)Math.Sin(time * 6)) + 1;
            pulsate += pulse * 0.1f;


            // Start the batch
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            
            //Draws the Text
            spriteBatch.DrawString(font, treasureText1, new Vector2(titlePosition.X + 1, titleSafeArea.Bottom - 151), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, titleOrigin1, 0.8f, SpriteEffects.None, 0);
            // Each colored line follows its black copy drawn one pixel right and one up, so the
            // shadow sits behind it. The lines are 50 pixels apart at 0.8 scale.
            spriteBatch.DrawString(font, treasureText1, new Vector2(titlePosition.X, titleSafeArea.Bottom - 150), new Color(color.R, color.G, color.B, TransitionAlpha), 0, titleOrigin1, 0.8f, SpriteEffects.None, 0);

            spriteBatch.DrawString(font, treasureText2, new Vector2(titlePosition.X + 1, titleSafeArea.Bottom - 101), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, titleOrigin2, 0.8f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, treasureText2, new Vector2(titlePosition.X, titleSafeArea.Bottom - 100), new Color(color.R, color.G, color.B, TransitionAlpha), 0, titleOrigin2, 0.8f, SpriteEffects.None, 0);

            // Only a black copy of Continue is drawn, with no colored copy.
            spriteBatch.DrawString(font, ButtonString, textPosition, new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, textOrigin, 1.0f, SpriteEffects.None, 0);
            // The A icon sits 130 pixels left of the Continue center. Both images use ButtonA's
            // size for their origin.
            if (IsButtonAPressed)
            {
                spriteBatch.Draw(ScreenManager.ButtonAPressed, new Vector2(textPosition.X - 130, textPosition.Y - 2), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(ScreenManager.ButtonA, new Vector2(textPosition.X - 130, textPosition.Y - 2), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1f, SpriteEffects.None, 0f);
            }

            // The hint appears only when there is more than one earned coin to cycle through.
            // After the first move it is replaced by a single particle burst at the stick
            // position.
            if (coinTexList.Count > 1)
            {
                if (IsLeftThumbStickPressed)
                {
                    if (iconParticlesOnce)
                    {
                        ScreenManager.RunIconParticles(leftThumbPos);
                        iconParticlesOnce = false;
                    }
                }
                else
                {
                    //Draws the Left Thumb Stick Image (in the move instruction)
                    spriteBatch.DrawString(font, moveString, new Vector2(moveStringPos.X + 1, moveStringPos.Y + 2), new Color(0f, 0f, 0f, (float)TransitionAlpha), 0, moveOrigin, pulsate - 0.2f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, moveString, moveStringPos, new Color(1f, 1f, 1f, (float)TransitionAlpha), 0, moveOrigin, pulsate - 0.2f, SpriteEffects.None, 0);
                    spriteBatch.Draw(ScreenManager.LeftThumbStick, leftThumbPos, null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, leftThumbOrigin, pulsate + 0.2f, SpriteEffects.None, 0f);
                }
            }

            // Extra horizontal offset for the middle and inner slots; at 0 the slot layout is
            // fixed.
            float Shift = 0;

            Color goldColor = Color.Gold;
            goldColor = new Color(goldColor.R, goldColor.G, goldColor.B, TransitionAlpha);
            float scale = 0.5f;
            

            Vector2 handShakeOrigin = font.MeasureString(handShakeLabel) / 2;
            Vector2 heartOrigin = font.MeasureString(heartLabel) / 2;
            Vector2 medicalOrigin = font.MeasureString(medicalLabel) / 2;
            Vector2 injuredChildOrigin = font.MeasureString(injuredChildLabel) / 2;
            Vector2 throughDarknessOrigin = font.MeasureString(throughDarknessLabel) / 2;
            Vector2 groupCoinOrigin = font.MeasureString(groupCoinLabel) / 2;

            // Six placeholder slots in a V: the outer pair 70 pixels from each edge and 150 above
            // center, the middle pair 170 in and 50 above, the inner pair 270 in and 50 below. The
            // mapping is hand-shake, heart and medical on the left and group, darkness and injured
            // child on the right.
            Vector2 tRow0 = new Vector2(titleSafeArea.Left + 70, titleSafeArea.Center.Y - 150);
            Vector2 tRow1_0 = new Vector2(titleSafeArea.Left + 70 + 100 + Shift, titleSafeArea.Center.Y - 50);
            Vector2 tRow2_0 = new Vector2(titleSafeArea.Left + 70 + 200 + 2 * Shift, titleSafeArea.Center.Y + 50);
            Vector2 tRow2_1 = new Vector2(titleSafeArea.Right - 70 - 200 - 2 * Shift, titleSafeArea.Center.Y + 50);
            Vector2 tRow1_1 = new Vector2(titleSafeArea.Right - 70 - 100 - Shift, titleSafeArea.Center.Y - 50);
            Vector2 tRow0_1 = new Vector2(titleSafeArea.Right - 70, titleSafeArea.Center.Y - 150);

            // The blank coin is drawn with its texture point (50, 50) placed on the slot position.
            Vector2 coinOrigin = new Vector2(50, 50);

            int BlackAlphaValue = 0;

            // The drop shadow only appears late in the fade-in. Its alpha is TransitionAlpha minus
            // 160, so 0 up to 160, 40 at 200 and 95 at 255.
            if (TransitionAlpha > 160)
            {
                BlackAlphaValue = TransitionAlpha - 160;
            }
           
            // Placeholders are drawn only for treasures not yet earned: a shadow offset (5, 5),
            // the blank coin, and a half-scale gold label with a black copy offset (1, 2).
            if (!StaticGameVariables.TreasureHandShake)
            {
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow0.X + 5, (float)tRow0.Y + 5), null, new Color((byte)0, (byte)0, (byte)0, (byte)BlackAlphaValue), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow0.X, (float)tRow0.Y), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, handShakeLabel, new Vector2((float)tRow0.X + 1, (float)tRow0.Y + 2), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, handShakeOrigin, scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, handShakeLabel, tRow0, goldColor, 0, handShakeOrigin, scale, SpriteEffects.None, 0);
            }

            // Heart placeholder in the left middle slot.
            if (!StaticGameVariables.TreasureHeart)
            {
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow1_0.X + 5, (float)tRow1_0.Y + 5), null, new Color((byte)0, (byte)0, (byte)0, (byte)BlackAlphaValue), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow1_0.X, (float)tRow1_0.Y), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, heartLabel, new Vector2((float)tRow1_0.X + 1, (float)tRow1_0.Y + 2), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, heartOrigin, scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, heartLabel, tRow1_0, goldColor, 0, heartOrigin, scale, SpriteEffects.None, 0);
            }

            // Medical placeholder in the left inner slot, below center.
            if (!StaticGameVariables.TreasureMedical)
            {
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow2_0.X + 5, (float)tRow2_0.Y + 5), null, new Color((byte)0, (byte)0, (byte)0, (byte)BlackAlphaValue), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow2_0.X, (float)tRow2_0.Y), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, medicalLabel, new Vector2((float)tRow2_0.X + 1, (float)tRow2_0.Y + 2), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, medicalOrigin, scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, medicalLabel, tRow2_0, goldColor, 0, medicalOrigin, scale, SpriteEffects.None, 0);
            }

            // Injured-child placeholder in the right inner slot.
            if (!StaticGameVariables.TreasureInjuredChild)
            {
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow2_1.X + 5, (float)tRow2_1.Y + 5), null, new Color((byte)0, (byte)0, (byte)0, (byte)BlackAlphaValue), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow2_1.X, (float)tRow2_1.Y), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, injuredChildLabel, new Vector2((float)tRow2_1.X + 1, (float)tRow2_1.Y + 2), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, injuredChildOrigin, scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, injuredChildLabel, tRow2_1, goldColor, 0, injuredChildOrigin, scale, SpriteEffects.None, 0);
            }

            // Through-darkness placeholder in the right middle slot.
            if (!StaticGameVariables.TreasureThroughDarkness)
            {
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow1_1.X + 5, (float)tRow1_1.Y + 5), null, new Color((byte)0, (byte)0, (byte)0, (byte)BlackAlphaValue), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow1_1.X, (float)tRow1_1.Y), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, throughDarknessLabel, new Vector2((float)tRow1_1.X + 1, (float)tRow1_1.Y + 2), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, throughDarknessOrigin, scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, throughDarknessLabel, tRow1_1, goldColor, 0, throughDarknessOrigin, scale, SpriteEffects.None, 0);
            }

            // Group placeholder in the top-right outer slot.
            if (!StaticGameVariables.TreasureGroupSave)
            {
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow0_1.X + 5, (float)tRow0_1.Y + 5), null, new Color((byte)0, (byte)0, (byte)0, (byte)BlackAlphaValue), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(coinBlank, new Vector2((float)tRow0_1.X, (float)tRow0_1.Y), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0f, coinOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, groupCoinLabel, new Vector2((float)tRow0_1.X + 1, (float)tRow0_1.Y + 2), new Color((byte)(0), (byte)(0), (byte)(0), TransitionAlpha), 0, groupCoinOrigin, scale, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, groupCoinLabel, tRow0_1, goldColor, 0, groupCoinOrigin, scale, SpriteEffects.None, 0);
            }

            // Drawn only after growth has begun and when at least one coin was earned. A 100x100
            // gold square is centered on the coin's grid spot, and the coin is scaled by
            // stillScale around its texture point (100, -30). Both use coinAlpha.
            if (drawCoinBlowUp && coinTexList.Count > 0)
            {
                spriteBatch.Draw(testrect, new Rectangle((int)coinPosList[coinChoice].X - 50, (int)coinPosList[coinChoice].Y - 50, 100, 100), null, new Color(0.82f, 0.73f, 0.38f, coinAlpha));
                spriteBatch.Draw(coinTexList[coinChoice], coinPosList[coinChoice], null, new Color(1f, 1f, 1f, coinAlpha), 0f, new Vector2(100, -30), stillScale, SpriteEffects.None, 0f);
            }

            // End the batch
            spriteBatch.End();
        }


        #endregion

        #region Helper Functions

        /// <summary>
        /// Grows by 0.04 per call. The clamp makes the value land exactly on 1, so the inequality
        /// check then stops further growth.
        /// </summary>
        void CoinUp()
        {
            if (stillScale != 1)
            {
                stillScale += 0.04f;
                stillScale = MathHelper.Clamp(stillScale, 0f, 1f);
            }
        }

        /// <summary>
        /// Fades by 0.04 and shrinks by 0.2 per call, so the coin has shrunk to nothing after about
        /// five calls while alpha needs 25 to reach 0. The clamp makes alpha land exactly on 0,
        /// which ends the updates.
        /// </summary>
        void CoinDown()
        {
            if (coinAlpha != 0)
            {
                coinAlpha -= 0.04f;
                coinAlpha = MathHelper.Clamp(coinAlpha, 0f, 1f);
                stillScale -= 0.2f;
                stillScale = MathHelper.Clamp(stillScale, 0f, 1f);
            }
        }

        /// <summary>
        /// Restores the starting alpha and scale so the newly chosen coin replays its animation;
        /// drawCoinBlowUp is left unchanged.
        /// </summary>
        void CoinReset()
        {
            coinAlpha = 1f;
            stillScale = 0.5f;
        }
        #endregion
    }
}
