/*
 * Builds the game's main menu of nine entries, each wired to a handler that pushes another screen
 * onto ScreenManager, starts play through LoadingScreen or asks for confirmation with a
 * MessageBoxScreen whose Accepted event carries the real action. Progress lives in the static
 * classes StaticGameVariables and StaticGameStates, and Engine.SaveDevice moves it to and from a
 * file. NewGameSettingsAndSave resets that state to new-game values and writes it back, while
 * LoadGame reads it from the file. In trial mode, saving and loading are replaced by a prompt that
 * leads to the marketplace unlock flow. Every path that starts gameplay, and each construction of
 * the menu, forces split screen off and full-screen mode on.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    internal class MainMenuScreen : MenuScreen
    {

        #region Initialization
        
        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen() : base("Acid Rain", "A Hero's Journey")
        {
            // Create our menu entries.
            MenuEntry playNewGameMenuEntry = new MenuEntry("New Game");
            MenuEntry loadGameMenuEntry = new MenuEntry("Load Game");
            MenuEntry multiPlayerMenuEntry = new MenuEntry("MultiPlayer");
            MenuEntry treasuresMenuEntry = new MenuEntry("Rewards");
            MenuEntry controlsMenuEntry = new MenuEntry("Controls");
            MenuEntry unlockGuideMenuEntry = new MenuEntry("Unlock Game 80 pts");
            MenuEntry missionSelectMenuEntry = new MenuEntry("Mission Select");
            MenuEntry creditsMenuEntry = new MenuEntry("Credits");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            // Hook up menu event handlers.
            playNewGameMenuEntry.Selected += PlayNewGameMenuEntrySelected;
            loadGameMenuEntry.Selected += LoadGameMenuEntrySelected;
            multiPlayerMenuEntry.Selected += MultiPlayerEntrySelected;
            treasuresMenuEntry.Selected += TreasuresEntrySelected;
            controlsMenuEntry.Selected += ControlsEntrySelected;
            unlockGuideMenuEntry.Selected += UnlockGameEntrySelected;
            missionSelectMenuEntry.Selected += MissionSelectMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsEntrySelected;
            // Exit shares the OnCancel path with the cancel button, so both show the same exit
            // confirmation.
            exitMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(playNewGameMenuEntry);
            MenuEntries.Add(loadGameMenuEntry);
            MenuEntries.Add(multiPlayerMenuEntry);
            MenuEntries.Add(treasuresMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(unlockGuideMenuEntry);
            MenuEntries.Add(missionSelectMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(exitMenuEntry);

            // Load the saved game file if it exists
            if (Engine.SaveDevice != null)
            {
                if (Engine.SaveDevice.FileExists(Engine.FileName))
                {
                    // This runs on every construction, including when PauseMenuScreen's quit path
                    // builds a new MainMenuScreen. The static state is therefore reloaded from the
                    // last save each time the menu reappears.
                    Engine.SaveDevice.Load(Engine.FileName,
                        new LoadAction(Engine.LoadGameSerialize)
                        );
                }
            }

            // Split-screen state is reset here so the menu and any game started from it begin in
            // single full-screen mode.
            Engine.DrawSplitScreenParticles = false;
            StaticGameVariables.IsSplitScreenOn = false;
            StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;

        }


        #endregion

        #region Handle Input
        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayNewGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Cleared so a new game does not start with the mission-select option still set from
            // an earlier visit to Mission Select.
            MissionSelectScreen.SelectMissionOption = false;
            // Check to see if save file exists, if it does ask
            // Player to confirm to delete it or not
            if (Engine.SaveDevice != null)
            {
                // When a save exists, nothing is reset until the player accepts. Declining leaves
                // the saved progress and the menu untouched.
                if (Engine.SaveDevice.FileExists(Engine.FileName))
                {
                    MessageBoxScreen confirmDeleteFileMessageBox =
                        new MessageBoxScreen(
                        "When the game AutoSaves, you will\n"
                        + "lose all previously saved progress.\n" 
                        + "Are you sure you want to continue?");

                    // ConfirmDeleteMessageBoxAccepted does the same reset, save and load as the
                    // no-file branch below.
                    confirmDeleteFileMessageBox.Accepted += ConfirmDeleteMessageBoxAccepted;

                        ScreenManager.AddScreen(confirmDeleteFileMessageBox,
                        ControllingPlayer);
                }
                else
                {
                    
                    // The reset and save come before LoadingScreen.Load, so the new GameplayScreen
                    // sees the new-game values.
                    NewGameSettingsAndSave();

                    LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                        new GameplayScreen());
                }
            }
            else
            {
                // Without a storage device the flags are still reset, but NewGameSettingsAndSave
                // writes nothing.
                NewGameSettingsAndSave();

                LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                    new GameplayScreen());
            }
            

        }

        #region New Game Settings and Save
        /// <summary>
        /// Resets mission completion, treasure flags and counters to their new-game values, then
        /// saves them. With no SaveDevice nothing is written, and in trial mode an unlock prompt is
        /// shown instead of saving.
        /// </summary>
        private void NewGameSettingsAndSave()
        {
            StaticGameVariables.FatherAndSonComplete = false;
            StaticGameVariables.CaveEntranceComplete = false;
            StaticGameVariables.InjuredChildComplete = false;
            StaticGameVariables.CaveDeeperStillComplete = false;
            StaticGameVariables.MotherAndScoutsComplete = false;
            StaticGameVariables.InjuredManComplete = false;

            StaticGameVariables.GroupSaveComplete = false;
            StaticGameVariables.CaveDeepEchoesComplete = false;
            StaticGameVariables.SpreadOutComplete = false;
            StaticGameVariables.MultipleInjuriesComplete = false;
            StaticGameVariables.SingleManComplete = false;
            StaticGameVariables.CaveThroughDarknessComplete = false;
            StaticGameVariables.EndCreditsRolled = false;
            StaticGameVariables.FinalMissionComplete = false;
            StaticGameVariables.BearTrapComplete = false;
            StaticGameVariables.EndlessHoardComplete = false;
            StaticGameVariables.TraumaComplete = false;
            // MissionStory picks the starting point. When true, the tutorial is pending, the
            // collision counter is 0, the first helicopter dialog is on and ExitTent is false.
            // When false, the tutorial counts as complete, the counter is 1, the dialog is off and
            // ExitTent is true.
            if (StaticGameVariables.MissionStory == true)
            {
                StaticGameVariables.TutorialComplete = false;
                StaticGameVariables.numOfCellRectCollisions = 0;
                StaticGameVariables.HeliPlayerDialog1 = true;
                GameplayScreen.ExitTent = false; 
            }
            else
            {
                StaticGameVariables.TutorialComplete = true;
                StaticGameVariables.numOfCellRectCollisions = 1;
                StaticGameVariables.HeliPlayerDialog1 = false;
                GameplayScreen.ExitTent = true; 
            }
            StaticGameVariables.NumOfRescuesTotal = 0;
            // Every new game starts with 5 flares.
            StaticGameVariables.NumOfFlares = 5;
            StaticGameVariables.AllMissionsPlayedOnce = false;
            StaticGameVariables.TreasureInjuredChild = false;
            StaticGameVariables.TreasureThroughDarkness = false;
            StaticGameVariables.TreasureGroupSave = false;
            StaticGameVariables.TreasureHandShake = false;
            StaticGameVariables.TreasureHeart = false;
            StaticGameVariables.TreasureMedical = false;
            StaticGameVariables.TreasureExcessiveDeath = false;
            StaticGameVariables.UltimateReward = false;
            StaticGameVariables.IsSplitScreenOn = false;
            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
            // IsAutoSave is cleared before the Save call below, and LoadGameMenuEntrySelected
            // offers a load only while this flag is true.
            StaticGameVariables.IsAutoSave = false;

            if (Engine.SaveDevice != null)
            {
                // In trial mode no save is written. Accepting the prompt runs
                // UnlockGameEntrySelected, the same handler as the Unlock menu entry.
                if (Guide.IsTrialMode)
                {
                    MessageBoxScreen confirmUnlockGameMessageBox =
                        new MessageBoxScreen(
                        "Auto Save is disabled in Trial mode.\n"
                        + "Unlock the game for only 80 points\n" 
                        + "to Save and Load.\n" 
                        + "Do you want to unlock the game?");
                    confirmUnlockGameMessageBox.Accepted 
                        += UnlockGameEntrySelected;

                    ScreenManager.AddScreen(confirmUnlockGameMessageBox,
                        ControllingPlayer);
                }
                else
                {
                    // SaveGameSerialize is passed as the SaveAction, so the device decides when it
                    // runs and what it writes.
                    Engine.SaveDevice.Save(Engine.FileName,
                        new SaveAction(Engine.SaveGameSerialize)
                        );
                }
            }
        }
        #endregion

        /// <summary>
        /// Event handler for when the Load Game menu entry is selected.
        /// </summary>
        void LoadGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {

            // Cleared as in PlayNewGameMenuEntrySelected, so a load does not inherit the
            // mission-select option.
            MissionSelectScreen.SelectMissionOption = false;
            // With no storage device, selecting Load Game does nothing.
            if (Engine.SaveDevice != null)
            {
                // Trial mode is checked first, so trial players see the unlock prompt even when a
                // save file exists.
                if (Guide.IsTrialMode)
                {
                    MessageBoxScreen confirmUnlockGameMessageBox =
                        new MessageBoxScreen(
                        "Auto Save is disabled in Trial mode.\n"
                        + "Unlock the game for only 80 points\n" 
                        + "to Save and Load.\n"
                        + "Do you want to unlock the game?");
                    confirmUnlockGameMessageBox.Accepted 
                        += UnlockGameEntrySelected;

                        ScreenManager.AddScreen(confirmUnlockGameMessageBox, 
                        ControllingPlayer);
                }
                else if (Engine.SaveDevice.FileExists(Engine.FileName)
                    && StaticGameVariables.IsAutoSave)
                {
                    // Reached only when the file exists and IsAutoSave is true. If either fails
                    // outside trial mode, selecting Load Game shows nothing and does nothing.
                    MessageBoxScreen confirmReplayMissionMessageBox =
                        new MessageBoxScreen(
                        "Since incomplete missions are recycled\n"
                        + "and replayed, you will begin at the 1st\n"
                        + "mission where you did not save everyone.\n"
                        + "Do you want to continue?");

                    // The actual load is deferred to LoadGame and runs only if the player accepts.
                    confirmReplayMissionMessageBox.Accepted
                        += LoadGame;
                    
                    ScreenManager.AddScreen(confirmReplayMissionMessageBox, 
                        ControllingPlayer);
                }
            }
        }

        void MultiPlayerEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // A new MultiPlayerScreen is created on each selection and tied to the controller that
            // selected it.
            ScreenManager.AddScreen(new MultiPlayerScreen(), e.PlayerIndex);
        }

        void TreasuresEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new TreasuresScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Serves both as the menu entry handler and as the Accepted handler of the trial-mode
        /// prompts, since both events pass PlayerIndexEventArgs. Outside trial mode it does
        /// nothing.
        /// </summary>
        void UnlockGameEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (Guide.IsTrialMode)
            {
                // The gamer is looked up for the selecting controller, and the result is null when
                // no profile is signed in on it.
                SignedInGamer gamer =
                    Gamer.SignedInGamers[e.PlayerIndex];
                if (gamer != null && 
                    gamer.Privileges.AllowPurchaseContent == true)
                {
                    // Only a signed-in gamer allowed to purchase content reaches the marketplace.
                    // Everyone else gets the explanation message.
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
            // The text covers both causes, because the caller does not tell a missing sign-in
            // apart from missing privileges.
            MessageBoxScreen messageBox =
                new MessageBoxScreen(
                "Either you need to sign in to Live\n" +
                "to purchase this game or you do not\n" +
                "have privileges to purchase this game.");
            ScreenManager.AddScreen(messageBox, ControllingPlayer);
        }

        void CreditsEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Credits are unavailable in trial mode, so the entry silently does nothing there.
            if (!Guide.IsTrialMode)
            {
                // Menu cinematics and effects are turned off before the credits screen is pushed,
                // so they do not keep running beneath it.
                PrepareForEndCredits();

                ScreenManager.AddScreen(new EndCreditsScreen(0, "Happy"),
                    ControllingPlayer);
            }
        }

        /// <summary>
        /// Switches off every menu cinematic together with its cinematicSmoke, plus menuClouds and
        /// fullScreenSmoke. It also starts the title theme fading out if it is playing.
        /// </summary>
        void PrepareForEndCredits()
        {
            // Check to see if Music is Playing and fade it out
            if (ScreenManager.TitleThemeCue.IsPlaying)
            {
                // Only the fade flag is set here. The cue itself is not stopped in this method.
                ScreenManager.TitleThemeFadeOut = true;
            }
            
            // *** TURN OFF ALL CINEMATICS AND SCENES ***
            //
            // Death Scene
            ScreenManager.deathMenuCinematic.Enabled =
                ScreenManager.deathMenuCinematic.Visible = false;
            // The chained assignment sets Visible to false and then Enabled to that same false, so
            // both are off after one statement.
            ScreenManager.deathMenuCinematic.cinematicSmoke.Enabled =
                ScreenManager.deathMenuCinematic.cinematicSmoke.Visible
                = false;
            // Tracking
            ScreenManager.trackingMenuCinematic.Enabled =
                ScreenManager.trackingMenuCinematic.Visible = false;
            ScreenManager.trackingMenuCinematic.cinematicSmoke.Enabled =
                ScreenManager.trackingMenuCinematic.cinematicSmoke.Visible
                = false;
            // Kiss
            ScreenManager.kissMenuCinematic.Enabled =
                ScreenManager.kissMenuCinematic.Visible = false;
            ScreenManager.kissMenuCinematic.cinematicSmoke.Enabled =
                ScreenManager.kissMenuCinematic.cinematicSmoke.Visible
                = false;
            // Hand Shake
            ScreenManager.handShakeMenuCinematic.Enabled =
                ScreenManager.handShakeMenuCinematic.Visible = false;
            ScreenManager.handShakeMenuCinematic.cinematicSmoke.Enabled =
                ScreenManager.handShakeMenuCinematic.cinematicSmoke.Visible
                = false;
            // Injured Man
            ScreenManager.injuredManCinematic.Enabled =
                ScreenManager.injuredManCinematic.Visible = false;
            ScreenManager.injuredManCinematic.cinematicSmoke.Enabled =
                ScreenManager.injuredManCinematic.cinematicSmoke.Visible
                = false;
            // Through Darkness
            ScreenManager.throughDarknessCinematic.Enabled =
                ScreenManager.throughDarknessCinematic.Visible = false;
            ScreenManager.throughDarknessCinematic.cinematicSmoke.Enabled =
                ScreenManager.throughDarknessCinematic.cinematicSmoke.Visible
                = false;
            // Cave Run
            ScreenManager.caveRunCinematic.Enabled =
                ScreenManager.caveRunCinematic.Visible = false;
            ScreenManager.caveRunCinematic.cinematicSmoke.Enabled =
                ScreenManager.caveRunCinematic.cinematicSmoke.Visible
                = false;
            // Rescue Stills
            ScreenManager.rescueStillShots.Enabled =
                ScreenManager.rescueStillShots.Visible = false;
            ScreenManager.rescueStillShots.cinematicSmoke.Enabled =
                ScreenManager.rescueStillShots.cinematicSmoke.Visible
                = false;
            // Menu Clouds
            ScreenManager.menuClouds.Enabled =
                ScreenManager.menuClouds.Visible = false;
            // Full Screen Smoke
            ScreenManager.fullScreenSmoke.Enabled =
                ScreenManager.fullScreenSmoke.Visible = false;

            
            
        }

        void MissionSelectMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // A fresh MissionSelectScreen is pushed each time, tied to the selecting controller.
            ScreenManager.AddScreen(new MissionSelectScreen(), e.PlayerIndex);
        }

        void ControlsEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // A fresh ControlScreen is pushed each time, tied to the selecting controller.
            ScreenManager.AddScreen(new ControlScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the game.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Exiting always goes through this confirmation, whether it comes from the cancel
            // input or from the Exit entry.
            MessageBoxScreen confirmExitMessageBox =
                new MessageBoxScreen("Are you sure you want to exit this game?");

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            
            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }
        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Ends the game through the Game instance that owns ScreenManager.
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// Runs only after the player accepts losing the existing save. It then resets, saves and
        /// starts a new game exactly as the no-file path does.
        /// </summary>
        void ConfirmDeleteMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // The new-game values are saved over the existing file here, unless trial mode
            // replaces the save with the unlock prompt.
            NewGameSettingsAndSave();

            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                           new GameplayScreen());
        }

        /// <summary>
        /// Reached only from the Load Game confirmation, where SaveDevice was already checked to be
        /// non-null and the file to exist.
        /// </summary>
        void LoadGame(object sender, PlayerIndexEventArgs e)
        {

            // Load SaveData
            Engine.SaveDevice.Load(Engine.FileName,
                new LoadAction(Engine.LoadGameSerialize)
                );
            
            // Load Screen
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                            new GameplayScreen());

            // Make sure no corruption is possible with Split Screen
            StaticGameVariables.IsSplitScreenOn = false;
            // The split-screen reset comes after the Load call, so it overrides any split-screen
            // values the loaded data set.
            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
        }

        

        #endregion

    }
}
