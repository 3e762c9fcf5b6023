/*
 * Drives the title, the main menu and the screens its entries open, using keyboard presses sent
 * through GameDriver. Each test first resets the screens with ToMainMenu or PassTitle, so it does
 * not depend on what earlier tests left behind. ChooseEntry presses Down the given number of times
 * and then Enter, so the constants here are menu positions.
 */
using System.Linq;
using AcidRainHeroes;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AcidRainHeroes.Tests
{
    /// <summary>
    /// The title, the main menu and the screens its entries open, driven with the keyboard.
    /// </summary>
    [Collection("Game")]
    public class MenuTests
    {
        /// <summary>
        /// These are entry positions from 0 in trial mode. Outside trial the unlock entry is gone,
        /// so every later entry moves up by one.
        /// </summary>
        const int NewGame = 0, LoadGame = 1, MultiPlayer = 2, Rewards = 3, Controls = 4, Unlock = 5, MissionSelect = 6, Credits = 7, Exit = 8;

        readonly GameDriver game;

        public MenuTests(GameDriver game)
        {
            this.game = game;
        }

        [Fact]
        public void StartOpensTheTitleInA1280x720WindowWithThemeAndClouds()
        {
            // StartScreen was captured after the game's first frame, when the fixture was built,
            // so this check holds in any test order.
            Assert.IsType<AcidRainTitleScreen>(game.StartScreen);
            Assert.Equal(1280, game.Get(() => game.Game.GraphicsDevice.PresentationParameters.BackBufferWidth));
            Assert.Equal(720, game.Get(() => game.Game.GraphicsDevice.PresentationParameters.BackBufferHeight));
            Assert.False(game.Get(() => game.Screens.TitleThemeCue.IsStopped));
            Assert.True(game.Get(() => game.Screens.menuClouds.Visible));
        }

        [Fact]
        public void TitleSelectChoosesTheSaveDeviceThenTheHeroScreenLeadsToTheMainMenu()
        {
            game.PassTitle();

            // PassTitle clears SaveDevice before pressing Enter, so a non-null value here was set
            // by the title.
            Assert.NotNull(game.Get(() => Engine.SaveDevice));

            game.Press(Keys.Enter);
            game.WaitForScreen<MainMenuScreen>();
        }

        [Fact]
        public void MenuUpWrapsToExitWhoseBoxEndsTheGame()
        {
            game.ToMainMenu();
            bool exiting = false;
            // The handler is attached on the game thread. Press waits for its frame to finish, so
            // the flag is set by the time it is checked.
            game.Do(() => game.Game.Exiting += (s, e) => exiting = true);

            // Up from the first entry wraps around to the last entry, Exit.
            game.Press(Keys.Up);
            game.Press(Keys.Enter);
            game.WaitForScreen<MessageBoxScreen>();
            game.Press(Keys.Enter);

            Assert.True(exiting);
        }

        [Fact]
        public void EscapeOnTheMainMenuAsksBeforeExitingAndEscapeKeepsPlaying()
        {
            game.ToMainMenu();

            game.Press(Keys.Escape);
            game.WaitForScreen<MessageBoxScreen>();
            // The second Escape cancels the box, and the menu comes back active.
            game.Press(Keys.Escape);

            game.WaitForScreen<MainMenuScreen>();
        }

        [Fact]
        public void NewGameLoadsGameplayInTheTent()
        {
            game.ToMainMenu();

            game.ChooseEntry(NewGame);

            // 1200 frames leave room for the loading between the menu and play.
            game.WaitForScreen<GameplayScreen>(1200);
            Assert.Equal(StaticGameStates.MapState.TentMap, game.Get(() => StaticGameStates.mapState));
        }

        [Fact]
        public void LoadGameInTrialOffersTheUnlockWhichAsksToSignIn()
        {
            game.PassTitle();
            game.ToMainMenu();

            game.ChooseEntry(LoadGame);
            MessageBoxScreen offer = game.WaitForScreen<MessageBoxScreen>();
            // Enter accepts the unlock offer.
            game.Press(Keys.Enter);

            // The offer closes and the sign-in message opens in its place.
            Assert.True(game.FramesUntil(() => game.Screens.GetScreens().Last() is MessageBoxScreen box && box != offer && box.IsActive));
        }

        [Fact]
        public void UnlockGameWithNobodySignedInAsksToSignIn()
        {
            game.ToMainMenu();

            game.ChooseEntry(Unlock);

            // With nobody signed in, the unlock entry opens a message box rather than the
            // purchase.
            game.WaitForScreen<MessageBoxScreen>();
        }

        [Fact]
        public void RewardsAndControlsOpenAndReturnOnSelect()
        {
            game.ToMainMenu();
            game.ChooseEntry(Rewards);
            game.WaitForScreen<TreasuresScreen>();
            game.Press(Keys.Enter);
            game.WaitForScreen<MainMenuScreen>();

            game.ToMainMenu();
            game.ChooseEntry(Controls);
            game.WaitForScreen<ControlScreen>();
            game.Press(Keys.Enter);
            game.WaitForScreen<MainMenuScreen>();
        }

        [Fact]
        public void CreditsDoNothingInTrial()
        {
            game.ToMainMenu();

            game.ChooseEntry(Credits);
            // 30 frames give any screen change time to happen before checking that the menu is
            // still on top.
            game.Frames(30);

            Assert.IsType<MainMenuScreen>(game.Top);
        }

        [Fact]
        public void CreditsRollOutsideTrialAndReturnToTheMainMenu()
        {
            game.ToMainMenu(trial: false);

            // Outside trial the unlock entry is gone, so Credits is one entry higher.
            game.ChooseEntry(Credits - 1);
            // 1200 frames leave room for the screen change into the credits.
            game.WaitForScreen<EndCreditsScreen>(1200);
            game.Press(Keys.Enter);

            // After the credits, the return to the main menu may take as long again.
            game.WaitForScreen<MainMenuScreen>(1200);
        }
    }
}
