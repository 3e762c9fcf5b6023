#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// The pause menu comes up over the top of the game,
    /// giving the player options to resume or quit.
    /// </summary>
    class PauseMenuScreen: MenuScreen
    {
        #region Fields
        private AudioManager audioManager = null;
        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public PauseMenuScreen()
            : base("Paused", " ")
        {
            // Flag that there is no need for the game to transition
            // off when the pause menu is on top of it.
            IsPopup = true;

            // Pause menu entries
            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

            // Subscribe to event handlers
            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;
           

            // Add entries to the menu.
            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);

        }


        #endregion
        #region Handle Input


        /// <summary>
        /// Quitting is never immediate. A confirmation box is pushed on top, and only its Accepted
        /// event leaves the game.
        /// </summary>
        private void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Are you sure you want to quit this game?");
            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }


        /// <summary>
        /// Event handler for when the user confirms quitting the game.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // The background and main menu replace every screen, this pause menu included. Passing
            // false means the load runs without the slow loading indicator.
            LoadingScreen.Load(ScreenManager, false, null,
            new BackgroundScreen(),
            new MainMenuScreen());
            ScreenManager.DrawOrder = 4;
            ScreenManager.TitleThemeFadeIn = true;
            // The cue is looked up again here because this screen holds no reference to the audio
            // service until the player confirms the quit.
            audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));
            // The title theme is assigned and started only after the fade-in flag is set, so the
            // screen manager picks up the new cue with that flag already on.
            ScreenManager.TitleThemeCue = audioManager.GetCue("MenuThemeDouble");
            ScreenManager.TitleThemeCue.Play();
            
        }

        #endregion
    }
}
