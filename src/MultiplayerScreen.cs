/*
 * Runs a multiplayer options menu where the controlling player sets two-player mode, mission type,
 * split screen on or off, split orientation and auto switch, all kept in the shared static classes
 * StaticGameVariables and StaticGameStates. LoadContent loads textures and fixes every marker and
 * highlight position. It then turns off the menu cinematics, reloads a saved file if one exists
 * and resets the active split-screen state before placing the markers from the stored settings.
 * HandleInput moves a wrapping selection over five rows and toggles the chosen setting; rows 1 to
 * 4 respond only while two-player mode is on. Update re-syncs the markers from the statics each
 * frame, Draw renders them, and cancel saves or offers an unlock before leaving.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace AcidRainHeroes
{
    /// <summary>
    /// Settings screen whose real state lives in the static settings classes; the fields here
    /// mostly hold where each marker sprite is drawn, and the chosen position also serves as the
    /// on/off state checked by HandleInput.
    /// </summary>
    class MultiPlayerScreen : GameScreen
    {
        /// <summary>
        /// Created in LoadContent only if still null, so a second LoadContent reuses it;
        /// UnloadContent frees everything loaded through it.
        /// </summary>
        private ContentManager content;
        private AudioManager audioManager;
        /// <summary>
        /// menuPosList and menuWidthList are parallel: entry i gives the top-left corner and width
        /// of the highlight box for row i, and menuChoice indexes both.
        /// </summary>
        private List<Vector2> menuPosList = new List<Vector2>();
        private List<int> menuWidthList = new List<int>();
        private List<Vector2> menuButtonPosList = new List<Vector2>();
        private Texture2D testrect;
        private SpriteFont font;
        /// <summary>
        /// Row index, kept in the range 0 to menuPosList.Count - 1 by the wrap-around in
        /// HandleInput.
        /// </summary>
        private int menuChoice = 0;
        private string ButtonString;
        /// <summary>
        /// Set on cancel so Draw shows the pressed B sprite; the screen exits in the same call.
        /// </summary>
        private bool IsButtonBPressed;
        /// <summary>
        /// Set by any select and cleared by Draw after it has drawn the pressed A sprite once, so
        /// the pressed look lasts one frame.
        /// </summary>
        private bool IsButtonAPressed;
        private string moveString;
        private string pressButtonAString;
        private Vector2 moveStringPos;
        private Vector2 moveOrigin;
        private Vector2 leftThumbPos;
        private Vector2 leftThumbOrigin;
        private Vector2 pressAPos;

        /// <summary>
        /// Raised with the pressing player's index on every select and on cancel, before the
        /// setting changes.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        /// <summary>
        /// Set true whenever the selection moves up, down, left or right.
        /// </summary>
        public bool IsLeftThumbStickPressed;
        SpriteBatch spriteBatch;

        private Vector2 textOrigin;
        private Vector2 buttonTextPosition;
        private Color color;
        private Texture2D screen1;
        private Texture2D screen2;
        private Texture2D multiPlayerButton;

        /// <summary>
        /// Each setting has a current position field plus two fixed candidates. HandleInput
        /// compares the current one to a candidate with Vector2 equality to tell which state is
        /// shown. This works because the two candidates differ, e.g. On (324, top+113) and Off
        /// (492, top+113).
        /// </summary>
        private Vector2 Player2ButtonPos;
        private Vector2 Player2ButtonPosOff;
        private Vector2 Player2ButtonPosOn;

        private Vector2 missionButtonPos;
        private Vector2 missionButtonPosStory;
        private Vector2 missionButtonPosChallenge;

        private Vector2 SplitScreenOnButtonPos;
        private Vector2 SplitScreenOnButtonPosOn;
        private Vector2 SplitScreenOnButtonPosOff;

        private Vector2 SplitScreenButtonPos;
        private Vector2 SplitScreenButtonPosVer;
        private Vector2 SplitScreenButtonPosHor;

        private Vector2 AutoSwitchButtonPos;
        private Vector2 AutoSwitchButtonPosOn;
        private Vector2 AutoSwitchButtonPosOff;


        /// <summary>
        /// Copied once in LoadContent; every Y coordinate below is an offset from its Top.
        /// </summary>
        private Rectangle titleSafeArea;

        /// <summary>
        /// Also used as the two-player flag: 1 enables rows 1 to 4 in HandleInput and draws the
        /// second layer and its markers opaque, 0.4 dims them. It is only ever given these two
        /// values, so the exact float compare in HandleInput holds.
        /// </summary>
        private float screen2Alpha = 0.4f;
        /// <summary>
        /// Constructor for the MultiPlayerScreen
        /// </summary>
        public MultiPlayerScreen()
        {
            // Fade-in takes one second and fade-out half a second.
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// This method loads textures & sound and positions them on screen
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            titleSafeArea = ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea;
            testrect = content.Load<Texture2D>("Background/Map/WorldRectangle");
            audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));
            font = ScreenManager.MenuFont;
            screen1 = content.Load<Texture2D>("Menugraphics/MultiPlayerScreen1");
            screen2 = content.Load<Texture2D>("Menugraphics/MultiPlayerScreen2");
            
            multiPlayerButton = content.Load<Texture2D>("Menugraphics/MultiPlayerButton");

            // Candidate marker positions use absolute X with Y offset from the safe-area top. Each
            // On/Off pair shares a row: 113 for two-player and mission, 339 for the split rows,
            // 474 for auto switch.
            Player2ButtonPosOn = new Vector2(324, titleSafeArea.Top + 113);
            Player2ButtonPosOff = new Vector2(492, titleSafeArea.Top + 113);

            missionButtonPosStory = new Vector2(645, titleSafeArea.Top + 113);
            missionButtonPosChallenge = new Vector2(863, titleSafeArea.Top + 113);

            SplitScreenOnButtonPosOn = new Vector2(495, titleSafeArea.Top + 339);
            SplitScreenOnButtonPosOff = new Vector2(647, titleSafeArea.Top + 339);

            SplitScreenButtonPosVer = new Vector2(774, titleSafeArea.Top + 339);
            SplitScreenButtonPosHor = new Vector2(977, titleSafeArea.Top + 339);

            AutoSwitchButtonPosOn = new Vector2(772, titleSafeArea.Top + 474);
            AutoSwitchButtonPosOff = new Vector2(975, titleSafeArea.Top + 474);

            ButtonString = "Save And Exit";
            moveString = "Left     Stick";
            pressButtonAString = "Press     Select";

            // Half the measured size is used as the origin so the hint text is centred on
            // moveStringPos.
            moveOrigin = font.MeasureString(moveString) / 2;
            // Origin is the bottom centre of the thumbstick icon, so the icon stands upward from
            // leftThumbPos, which shares moveStringPos's X.
            leftThumbOrigin = new Vector2(ScreenManager.LeftThumbStick.Width / 2, ScreenManager.LeftThumbStick.Height);
            leftThumbPos = new Vector2(titleSafeArea.Center.X + 475, titleSafeArea.Top + 80);
            moveStringPos = new Vector2(titleSafeArea.Center.X + 475, titleSafeArea.Top + 40);
            pressAPos = new Vector2(titleSafeArea.Center.X + 473, titleSafeArea.Top + 100);

            // Five highlight rows are added in row order 0 to 4. For example, row 0 starts 335
            // pixels left of the safe-area centre and 65 below its top, with a 270-pixel-wide box.
            menuPosList.Add(new Vector2(titleSafeArea.Center.X - 335, titleSafeArea.Top + 65));
            menuWidthList.Add(270);

            menuPosList.Add(new Vector2(titleSafeArea.Center.X - 45, titleSafeArea.Top + 65));
            menuWidthList.Add(380);

            menuPosList.Add(new Vector2(titleSafeArea.Center.X - 160, titleSafeArea.Top + 291));
            menuWidthList.Add(250);

            menuPosList.Add(new Vector2(titleSafeArea.Center.X + 90, titleSafeArea.Top + 291));
            menuWidthList.Add(380);

            menuPosList.Add(new Vector2(titleSafeArea.Center.X + 110, titleSafeArea.Top + 426));
            menuWidthList.Add(330);

            // Defaults only; TieButtonToSetting at the end of this method replaces them from the
            // stored settings.
            Player2ButtonPos = Player2ButtonPosOff;
            missionButtonPos = missionButtonPosStory;
            SplitScreenOnButtonPos = SplitScreenOnButtonPosOff;
            SplitScreenButtonPos = SplitScreenButtonPosVer;
            AutoSwitchButtonPos = AutoSwitchButtonPosOn;

            spriteBatch = ScreenManager.SpriteBatch;
            textOrigin = font.MeasureString(ButtonString) / 2;
            // Centred horizontally, near the bottom of ScreenManager's safe area rather than the
            // local copy.
            buttonTextPosition = new Vector2(ScreenManager.titleSafeArea.Center.X, ScreenManager.titleSafeArea.Bottom - (textOrigin.Y / 2) + 5);
            color = Color.Red;

            //Turn off Cinematic drawing when in this screen
            ScreenManager.deathMenuCinematic.Enabled = ScreenManager.deathMenuCinematic.Visible = false;
            ScreenManager.trackingMenuCinematic.Enabled = ScreenManager.trackingMenuCinematic.Visible = false;
            ScreenManager.kissMenuCinematic.Enabled = ScreenManager.kissMenuCinematic.Visible = false;
            ScreenManager.handShakeMenuCinematic.Enabled = ScreenManager.handShakeMenuCinematic.Visible = false;
            ScreenManager.injuredManCinematic.Enabled = ScreenManager.injuredManCinematic.Visible = false;
            ScreenManager.throughDarknessCinematic.Enabled = ScreenManager.throughDarknessCinematic.Visible = false;
            ScreenManager.caveRunCinematic.Enabled = ScreenManager.caveRunCinematic.Visible = false;
            ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = false;

            //Load Previously saved files, so this screen doesn't start from "Zero"
            if (Engine.SaveDevice != null)
            {
                // Loading only when the file exists lets saved settings fill the statics before
                // the markers are placed.
                if (Engine.SaveDevice.FileExists(Engine.FileName))
                {
                    Engine.SaveDevice.Load(Engine.FileName, Engine.LoadGameSerialize);
                }
            }


            // Whatever was loaded, the split screen starts inactive in Full mode.
            // splitScreenUserChoice is not reset, so the orientation marker keeps the saved
            // choice.
            StaticGameVariables.IsSplitScreenOn = false;
            StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;

            


            // The dim level follows the loaded two-player flag so rows 1 to 4 are enabled or not
            // to match it.
            if (StaticGameVariables.Is2Player)
            {
                screen2Alpha = 1;
            }
            else
            {
                screen2Alpha = 0.4f;
            }

            // Called last so the markers reflect the freshly loaded settings.
            TieButtonToSetting();
            
        }       


        /// <summary>
        /// Maps each static setting to its marker position. It runs from LoadContent and every
        /// Update, so a setting changed anywhere shows on the next frame. Each HandleInput branch
        /// changes the marker and the static together, so this call agrees with them.
        /// </summary>
        void TieButtonToSetting()
        {
            if (StaticGameVariables.Is2Player)
            {
                Player2ButtonPos = Player2ButtonPosOn;
            }
            else
            { 
                Player2ButtonPos = Player2ButtonPosOff; 
            }

            if (StaticGameVariables.MissionStory)
            {
                missionButtonPos = missionButtonPosStory;
            }
            else
            {
                missionButtonPos = missionButtonPosChallenge;
            }

            if (StaticGameVariables.IsSplitScreenButtonOn)
            {
                SplitScreenOnButtonPos = SplitScreenOnButtonPosOn;
            }
            else
            {
                SplitScreenOnButtonPos = SplitScreenOnButtonPosOff;
            }

            // Two separate checks: if the user choice is neither Vertical nor Horizontal, the
            // orientation marker keeps its previous position.
            if (StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
            {
                SplitScreenButtonPos = SplitScreenButtonPosVer;
            }
            if (StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Horizontal)
            {
                SplitScreenButtonPos = SplitScreenButtonPosHor;
            }

            if (StaticGameVariables.IsAutoSwitchOn)
            {
                AutoSwitchButtonPos = AutoSwitchButtonPosOn;
            }
            else
            {
                AutoSwitchButtonPos = AutoSwitchButtonPosOff;
            }

        }

        /// <summary>
        /// Unload the Content from memory
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void HandleInput(InputState input)
        {
            // Up or left moves back, down or right moves forward, both wrapping. With five rows,
            // pressing up on row 0 gives -1, which wraps to 4, and pressing down on row 4 gives 5,
            // which wraps to 0.
            if (input.IsMenuUp(ControllingPlayer) || input.IsMenuLeft(ControllingPlayer))
            {
                menuChoice--;
                IsLeftThumbStickPressed = true;
                if (menuChoice < 0)
                {
                    menuChoice = menuPosList.Count - 1;
                }
                audioManager.PlaySound("MenuScroll");
            }
            if (input.IsMenuDown(ControllingPlayer) || input.IsMenuRight(ControllingPlayer))
            {
                menuChoice++;
                IsLeftThumbStickPressed = true;
                if (menuChoice >= menuPosList.Count)
                {
                    menuChoice = 0;
                }
                audioManager.PlaySound("MenuScroll");
            }
            
            PlayerIndex playerIndex;

            // Row 0 is outside the screen2Alpha check, so two-player can always be toggled.
            if (menuChoice == 0)
            {
                if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                {
                    if (Accepted != null)
                    {
                        Accepted(this, new PlayerIndexEventArgs(playerIndex));
                    }
                    audioManager.PlaySound("SelectA");
                    IsButtonAPressed = true;

                    // Turning two-player on clears split screen and auto switch. Turning it off
                    // also restores Full mode and story missions, and the changed statics move the
                    // other markers on the next Update.
                    if (Player2ButtonPos == Player2ButtonPosOff)
                    {
                        Player2ButtonPos = Player2ButtonPosOn;
                        StaticGameVariables.Is2Player = true;

                        StaticGameVariables.IsSplitScreenOn = false;
                        StaticGameVariables.IsSplitScreenButtonOn = false;
                        StaticGameVariables.IsAutoSwitchOn = false;

                        screen2Alpha = 1;

                    }
                    else
                    {
                        Player2ButtonPos = Player2ButtonPosOff;
                        StaticGameVariables.Is2Player = false;

                        StaticGameVariables.IsSplitScreenOn = false;
                        StaticGameVariables.IsSplitScreenButtonOn = false;
                        StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
                        StaticGameVariables.IsAutoSwitchOn = false;
                        StaticGameVariables.MissionStory = true;

                        screen2Alpha = 0.4f;
                    }

                    


                }
            }

            // Rows 1 to 4 act only while two-player is on; otherwise select on them does nothing.
            if (screen2Alpha == 1)
            {
                if (menuChoice == 1)
                {
                    if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                    {
                        if (Accepted != null)
                        {
                            Accepted(this, new PlayerIndexEventArgs(playerIndex));
                        }
                        audioManager.PlaySound("SelectA");
                        IsButtonAPressed = true;

                        // Switching to challenge also marks the tutorial complete, and switching
                        // back to story clears it.
                        if (missionButtonPos == missionButtonPosStory)
                        {
                            missionButtonPos = missionButtonPosChallenge;
                            StaticGameVariables.MissionStory = false;
                            StaticGameVariables.TutorialComplete = true;
                        }
                        else
                        {
                            missionButtonPos = missionButtonPosStory;
                            StaticGameVariables.MissionStory = true;
                            StaticGameVariables.TutorialComplete = false;
                        }
                    }
                }

                if (menuChoice == 2)
                {
                    if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                    {
                        if (Accepted != null)
                        {
                            Accepted(this, new PlayerIndexEventArgs(playerIndex));
                        }
                        audioManager.PlaySound("SelectA");
                        IsButtonAPressed = true;

                        // Turning split screen on also turns auto switch on and sets both mode and
                        // user choice to Vertical, while IsSplitScreenOn stays false. Turning it
                        // off clears both flags and restores Full mode.
                        if (SplitScreenOnButtonPos == SplitScreenOnButtonPosOff)
                        {
                            SplitScreenOnButtonPos = SplitScreenOnButtonPosOn;
                            StaticGameVariables.IsSplitScreenOn = false;
                            StaticGameVariables.IsAutoSwitchOn = true;
                            StaticGameVariables.IsSplitScreenButtonOn = true;
                            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                            StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Vertical;
                            StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
                        }
                        else
                        {
                            SplitScreenOnButtonPos = SplitScreenOnButtonPosOff;
                            StaticGameVariables.IsSplitScreenOn = false;
                            StaticGameVariables.IsSplitScreenButtonOn = false;
                            StaticGameVariables.IsAutoSwitchOn = false;
                            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
                            StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
                       }
                    }
                }

                if (menuChoice == 3)
                {
                    if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                    {
                        if (Accepted != null)
                        {
                            Accepted(this, new PlayerIndexEventArgs(playerIndex));
                        }
                        audioManager.PlaySound("SelectA");
                        IsButtonAPressed = true;

                        // The orientation toggle sets the user choice and the split mode together,
                        // whether or not the split-screen row is on.
                        if (SplitScreenButtonPos == SplitScreenButtonPosVer)
                        {
                            SplitScreenButtonPos = SplitScreenButtonPosHor;
                            StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Horizontal;
                            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Horizontal;

                        }
                        else
                        {
                            SplitScreenButtonPos = SplitScreenButtonPosVer;
                            StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Vertical;
                            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                        }
                    }
                }

                if (menuChoice == 4)
                {
                    if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                    {
                        if (Accepted != null)
                        {
                            Accepted(this, new PlayerIndexEventArgs(playerIndex));
                        }
                        audioManager.PlaySound("SelectA");
                        IsButtonAPressed = true;

                        // Turning auto switch on also puts the split mode back to Full with the
                        // split inactive.
                        if (AutoSwitchButtonPos == AutoSwitchButtonPosOn)
                        {
                            AutoSwitchButtonPos = AutoSwitchButtonPosOff;
                            StaticGameVariables.IsAutoSwitchOn = false;
                        }
                        else
                        {
                            AutoSwitchButtonPos = AutoSwitchButtonPosOn;
                            StaticGameVariables.IsAutoSwitchOn = true;
                            StaticGameVariables.IsSplitScreenOn = false;
                            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;

                        }  
                    }
                }

            }
            

            // Cancel re-enables five of the eight cinematics disabled in LoadContent; the
            // hand-shake, injured-man and cave-run ones stay off.
            if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                if (Accepted != null)
                {
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                }
                IsButtonBPressed = true;
                audioManager.PlaySound("SelectA");

                ScreenManager.deathMenuCinematic.Enabled = ScreenManager.deathMenuCinematic.Visible = true;
                ScreenManager.trackingMenuCinematic.Enabled = ScreenManager.trackingMenuCinematic.Visible = true;
                ScreenManager.kissMenuCinematic.Enabled = ScreenManager.kissMenuCinematic.Visible = true;
                ScreenManager.throughDarknessCinematic.Enabled = ScreenManager.throughDarknessCinematic.Visible = true;
                ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = true;

                // Nothing is saved without a save device. In trial mode a message box offering the
                // unlock is added instead of saving; ExitScreen runs in every case, after the box
                // is queued.
                if (Engine.SaveDevice != null)
                {
                    if (Guide.IsTrialMode)
                    {
                        MessageBoxScreen messageBox = new MessageBoxScreen("Saving is disabled in Trial mode.\nUnlock the game for only 80 points\nto Save and Load.\nDo you want to unlock the game?");
                        messageBox.Accepted += UnlockGameEntrySelected;
                        ScreenManager.AddScreen(messageBox, ControllingPlayer);
                    }
                    else
                    {
                        Engine.SaveDevice.Save(Engine.FileName, Engine.SaveGameSerialize);
                    }
                }

                ExitScreen();

            }
        }

        /// <summary>
        /// Trial mode is checked again because the game may have been unlocked since the box
        /// opened. The marketplace opens only for a signed-in gamer allowed to buy content, and
        /// everyone else gets the explanation box.
        /// </summary>
        void UnlockGameEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (Guide.IsTrialMode)
            {
                SignedInGamer gamer = Gamer.SignedInGamers[e.PlayerIndex];
                if (gamer != null && gamer.Privileges.AllowPurchaseContent)
                {
                    Guide.ShowMarketplace(e.PlayerIndex);
                }
                else
                {
                    UnableToPurchaseMessage();
                }
            }
        }

        void UnableToPurchaseMessage()
        {
            MessageBoxScreen messageBox =
                new MessageBoxScreen("Either you need to sign in to Live\nto purchase this game or you do not\nhave privileges to purchase this game.");

            ScreenManager.AddScreen(messageBox, ControllingPlayer);
        }


        /// <summary>
        /// Passes false in place of coveredByOtherScreen, so the base update never treats this
        /// screen as covered, e.g. while the trial message box is on top. It then re-syncs the
        /// markers.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);
            TieButtonToSetting();
        }

        public override void Draw(GameTime gameTime)
        {
            color = ScreenManager.Color;

            // pulsate = 1 + (sin(6t) + 1) * 0.05, so it swings between 1.0 and 1.1 about once a
            // second. At t = 0, sin is 0, pulse is 1 and pulsate is 1.05.
            float pulsate = 1;
            double time = gameTime.TotalGameTime.TotalSeconds;
            float pulse = (float)Math.Sin(time * 6) + 1;
            pulsate += pulse * 0.05f;

            spriteBatch.Begin();

            // Both layers are drawn at the safe-area top; the second is blended with screen2Alpha
            // so it looks dimmed when two-player is off.
            spriteBatch.Draw(screen1, new Vector2(0, titleSafeArea.Top), Color.White);
            spriteBatch.Draw(screen2, new Vector2(0, titleSafeArea.Top), new Color(1, 1, 1, screen2Alpha));
            
            spriteBatch.DrawString(font, ButtonString, buttonTextPosition, new Color(0, 0, 0, TransitionAlpha), 0, textOrigin, 1, SpriteEffects.None, 0);

            // The B icon sits 190 pixels left of the exit text. Both sprites use ButtonA's size
            // for their centre origin.
            if (IsButtonBPressed)
            {
                spriteBatch.Draw(ScreenManager.ButtonBPressed,
                    new Vector2(buttonTextPosition.X - 190, buttonTextPosition.Y - 2), null,
                    new Color(255, 255, 255, TransitionAlpha), 0f,
                new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(ScreenManager.ButtonB,
                    new Vector2(buttonTextPosition.X - 190, buttonTextPosition.Y - 2), null,
                    new Color(255, 255, 255, TransitionAlpha), 0f,
                    new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1f, SpriteEffects.None, 0f);
            }

            // Drawn twice, a black copy offset by one pixel as a shadow, then white on top. Scale
            // pulsate - 0.3 keeps it between 0.7 and 0.8.
            spriteBatch.DrawString(font, pressButtonAString, new Vector2(pressAPos.X +1, pressAPos.Y +1), new Color(0, 0, 0,
                    (float)TransitionAlpha), 0f, font.MeasureString(pressButtonAString) / 2, pulsate - 0.3f, SpriteEffects.None, 0f);
            spriteBatch.DrawString(font, pressButtonAString, pressAPos, new Color(1, 1, 1,
                    (float)TransitionAlpha), 0f, font.MeasureString(pressButtonAString) / 2, pulsate - 0.3f, SpriteEffects.None, 0f);

            // Clearing the flag here makes the pressed sprite show for exactly one drawn frame per
            // select.
            if (IsButtonAPressed)
            {
                spriteBatch.Draw(ScreenManager.ButtonAPressed,
                    pressAPos, null,
                    new Color(255, 255, 255, TransitionAlpha), 0,
                    new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), pulsate, SpriteEffects.None, 0f);
                IsButtonAPressed = false;
            }
            else
            {
                spriteBatch.Draw(ScreenManager.ButtonA,
                    pressAPos, null,
                    new Color(255, 255, 255, TransitionAlpha), 0,
                    new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), pulsate, SpriteEffects.None, 0f);
            }

            // The movement hint appears only when there is more than one row to move between. The
            // text scales 0.6 to 0.7 and the icon 1.2 to 1.3.
            if (menuPosList.Count > 1)
            {
                spriteBatch.DrawString(font, moveString, new Vector2(moveStringPos.X + 1, moveStringPos.Y + 2), new Color(0, 0, 0,
                        (float)TransitionAlpha), 0f, moveOrigin, pulsate - 0.4f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, moveString, moveStringPos, new Color(1, 1, 1,
                        (float)TransitionAlpha), 0f, moveOrigin, pulsate - 0.4f, SpriteEffects.None, 0f);

                spriteBatch.Draw(ScreenManager.LeftThumbStick, leftThumbPos,
                    null, new Color(255, 255, 255, TransitionAlpha), 0, leftThumbOrigin, pulsate + 0.2f, SpriteEffects.None, 0f);

            }

            // Highlight box is 120 pixels tall at the selected row's position and width, tinted
            // black.
            if (menuPosList.Count > 0)
            {
                spriteBatch.Draw(testrect, new Rectangle((int)menuPosList[(int)menuChoice].X, (int)menuPosList[(int)menuChoice].Y, menuWidthList[(int)menuChoice], 120), null, Color.Black);
            }

            // The two-player marker is always opaque because row 0 is always active; the other
            // markers use screen2Alpha to look disabled.
            spriteBatch.Draw(multiPlayerButton, Player2ButtonPos, Color.White);

            spriteBatch.Draw(multiPlayerButton, missionButtonPos, new Color(1, 1, 1, screen2Alpha));

            spriteBatch.Draw(multiPlayerButton, SplitScreenOnButtonPos, new Color(1, 1, 1, screen2Alpha));
            spriteBatch.Draw(multiPlayerButton, SplitScreenButtonPos, new Color(1, 1, 1, screen2Alpha));

            spriteBatch.Draw(multiPlayerButton, AutoSwitchButtonPos, new Color(1, 1, 1, screen2Alpha));


            


            // Ends the single batch begun above, after which every sprite of the frame is drawn.
            spriteBatch.End();
        }

    }//eof:class

}//eof:namespace
