using System.Collections.Generic;
using System.Linq;
using AcidRainHeroes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AcidRainHeroes.Tests
{
    /// <summary>
    /// The ways of playing: the MultiPlayer screen's options, pause, challenge mode, two players
    /// with split screen, and the end of the story.
    /// </summary>
    [Collection("Game")]
    public class ModeTests
    {
        const int NewGame = 0, MultiPlayer = 2, MissionSelect = 6;

        readonly GameDriver game;

        public ModeTests(GameDriver game)
        {
            this.game = game;
        }

        /// <summary>
        /// Sets the MultiPlayer screen's options, starts a New Game from the main menu and closes
        /// the opening text with Space, which starts the story (StartUp).
        /// </summary>
        void StartPlay(bool story, bool twoPlayers = false, bool splitScreen = false, bool autoSwitch = false,
            StaticGameStates.SplitScreenUserChoice choice = StaticGameStates.SplitScreenUserChoice.Vertical)
        {
            game.Hold();
            game.Do(() =>
            {
                StaticGameVariables.MissionStory = story;
                StaticGameVariables.Is2Player = twoPlayers;
                StaticGameVariables.IsSplitScreenButtonOn = splitScreen;
                StaticGameVariables.IsAutoSwitchOn = autoSwitch;
                StaticGameStates.splitScreenUserChoice = choice;
            });
            game.ToMainMenu();
            // The menu theme swells to full first (a fade-in and the tent's fade-out together
            // would hold each other off).
            Assert.True(game.FramesUntil(() => !game.Screens.TitleThemeFadeIn));
            game.ChooseEntry(NewGame);
            game.WaitForScreen<GameplayScreen>(1200);
            game.CloseTheOpeningText();
        }

        /// <summary>
        /// Runs play until the condition holds, answering each message or dialog that is up
        /// with the keys given; false when it never held.
        /// </summary>
        bool PlayUntil(System.Func<bool> condition, params Keys[] answer)
        {
            for (int i = 0; i < 200; i++)
            {
                if (game.Get(condition))
                    return true;
                if (game.Get(() => GameplayScreen.GameMessageOn || GameplayScreen.DialogOn))
                    game.Press(answer);
                game.Frames(5);
            }
            return game.Get(condition);
        }

        /// <summary>
        /// Walks the hero down (S) to the tent's way out until the main map is entered.
        /// </summary>
        void LeaveTheTent()
        {
            Assert.True(game.HoldUntil(() => StaticGameStates.mapState == StaticGameStates.MapState.MainMap, 300, Keys.S));
        }

        [Fact]
        public void MultiPlayerOptionsChosenOnTheScreenAreWhatPlayStartsWith()
        {
            game.PassTitle();
            game.Do(() =>
            {
                if (Engine.SaveDevice.FileExists(Engine.FileName))
                    Engine.SaveDevice.Delete(Engine.FileName);
                StaticGameVariables.Is2Player = false;
                StaticGameVariables.MissionStory = true;
                StaticGameVariables.IsSplitScreenButtonOn = false;
                StaticGameVariables.IsAutoSwitchOn = true;
                StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Vertical;
            });
            game.ToMainMenu();
            game.ChooseEntry(MultiPlayer);
            game.WaitForScreen<MultiPlayerScreen>();

            // Two players on; then, one option to the right each: challenge missions, split
            // screen on, horizontal, auto switch off.
            game.Press(Keys.Enter);
            for (int option = 1; option <= 4; option++)
            {
                game.Press(Keys.Right);
                game.Press(Keys.Enter);
            }

            // Save and Exit: in trial, the unlock offer instead of the save.
            game.Press(Keys.Escape);
            game.WaitForScreen<MessageBoxScreen>();
            game.Press(Keys.Escape);
            game.WaitForScreen<MainMenuScreen>();
            game.Press(Keys.Up);
            game.Press(Keys.Up);
            game.ChooseEntry(NewGame);
            game.WaitForScreen<GameplayScreen>(1200);

            Assert.True(game.Get(() => StaticGameVariables.Is2Player));
            Assert.False(game.Get(() => StaticGameVariables.MissionStory));
            Assert.True(game.Get(() => StaticGameVariables.IsSplitScreenButtonOn));
            Assert.False(game.Get(() => StaticGameVariables.IsAutoSwitchOn));
            Assert.Equal(StaticGameStates.SplitScreenUserChoice.Horizontal, game.Get(() => StaticGameStates.splitScreenUserChoice));
        }

        [Fact]
        public void PauseStopsPlayAndResumeRunsItAgain()
        {
            StartPlay(story: false);
            Player player = game.Component<Player>();

            game.Press(Keys.Escape);
            game.WaitForScreen<PauseMenuScreen>();
            Assert.False(game.Get(() => player.Enabled));

            game.Press(Keys.Enter);
            game.WaitForScreen<GameplayScreen>();

            Assert.True(game.FramesUntil(() => player.Enabled, 60));
            LeaveTheTent();
        }

        [Fact]
        public void QuitFromPauseAsksThenReturnsToTheMainMenuWithItsTheme()
        {
            StartPlay(story: false);
            // Once the hero is up, the title theme fades out and stops.
            LeaveTheTent();
            Assert.True(game.FramesUntil(() => !game.Screens.TitleThemeCue.IsPlaying));

            game.Press(Keys.Escape);
            game.WaitForScreen<PauseMenuScreen>();
            game.Press(Keys.Down);
            game.Press(Keys.Enter);
            game.WaitForScreen<MessageBoxScreen>();
            game.Press(Keys.Enter);

            game.WaitForScreen<MainMenuScreen>();
            Assert.True(game.Get(() => game.Screens.TitleThemeCue.IsPlaying));
        }

        [Fact]
        public void ChallengeModeStartsWithBearTrapOnLeavingTheTentThenEndlessHoard()
        {
            StartPlay(story: false, twoPlayers: true);
            Assert.Equal(StaticGameStates.MissionChallengeState.StartUp, game.Get(() => StaticGameStates.missionChallengeState));

            // Closing the opening text called for player two, who joins with Enter.
            Player2 player2 = game.Component<Player2>();
            Assert.True(game.HoldUntil(() => player2.Enabled, 30, Keys.Enter));

            LeaveTheTent();

            Assert.Equal(StaticGameStates.MissionChallengeState.BearTrap, game.Get(() => StaticGameStates.missionChallengeState));
            Assert.Equal(StaticGameStates.MissionState.None, game.Get(() => StaticGameStates.missionState));

            // Bear Trap's three survivors die (as acid rain kills them): the challenge ends
            // incomplete and Endless Hoard, a cave challenge, follows.
            ActorManager actors = game.Component<ActorManager>();
            Assert.True(game.FramesUntil(() => actors.actorList.Count == 3, 60));
            game.Do(() => actors.actorList.ForEach(actor => actor.ActorHealth = 0));

            Assert.True(game.FramesUntil(() => StaticGameStates.missionChallengeState == StaticGameStates.MissionChallengeState.EndlessHoard, 600));
            Assert.True(game.FramesUntil(() => StaticGameVariables.CaveCollisionOn, 60));
            Assert.False(game.Get(() => StaticGameVariables.BearTrapComplete));

            // In the cave, a nest the hero comes near sends out its bugs. A bug of an endless nest
            // that dies is put back at its nest; dying again, it plays its death through once more
            // before it is put back.
            Terrain terrain = game.Component<Terrain>();
            Assert.True(game.FramesUntil(() =>
            {
                if (actors.enemyNestList.Any(nest => nest.caveEnemyList.Count > 0))
                    return true;
                if (actors.enemyNestList.Count > 0)
                    Player.PlayerPos = actors.enemyNestList[0].enemyNestPos;
                else
                    Player.PlayerPos = new Vector2(terrain.caveOutsideRect.Center.X, terrain.caveOutsideRect.Center.Y);
                return false;
            }, 600));
            EnemyNestEnemy bug = game.Get(() => actors.enemyNestList.First(nest => nest.caveEnemyList.Count > 0).caveEnemyList[0]);
            for (int death = 0; death < 2; death++)
            {
                game.Do(() => bug.CaveEnemyHealth = 0);
                game.Frames(2);
                Assert.True(game.Get(() => bug.CaveEnemyHealth <= 0), "the bug was put back without its death");
                Assert.True(game.FramesUntil(() => bug.CaveEnemyHealth > 0, 200));
            }
        }

        [Fact]
        public void PlayerTwoJoinsWithEnterAndTheSplitFollowsTheirDistanceInTheChosenOrientation()
        {
            StartPlay(story: true, twoPlayers: true, splitScreen: true, autoSwitch: true,
                choice: StaticGameStates.SplitScreenUserChoice.Horizontal);
            Player2 player2 = game.Component<Player2>();

            // Closing the opening text called for player two, who joins with Enter; moving wakes
            // the hero, and the tutorial begins. Its messages close with Space, Z or C.
            Assert.True(game.HoldUntil(() => player2.Enabled, 30, Keys.Enter));
            game.Hold(Keys.S);
            game.Frames(5);
            game.Hold();
            Assert.True(PlayUntil(() => StaticGameVariables.TutorialComplete && !GameplayScreen.GameMessageOn, Keys.Space, Keys.Z, Keys.C));

            // The way out opens as the helicopter's first call leaves it.
            game.Do(() => GameplayScreen.ExitTent = true);
            LeaveTheTent();
            Assert.False(game.Get(() => StaticGameVariables.IsSplitScreenOn));

            // Apart across the map, the view splits the way chosen; together again, it is whole.
            float far = game.Get(() => 1300f / ScreenManager.Camera.scale);
            game.Do(() => Player2.PlayerPos = Player.PlayerPos + new Vector2(far, 0));
            Assert.True(game.FramesUntil(() => StaticGameVariables.IsSplitScreenOn && !GameplayScreen.ChangeSplitScreen, 30));
            Assert.Equal(StaticGameStates.SplitScreenMode.Horizontal, game.Get(() => StaticGameStates.splitScreenMode));
            Assert.Equal(new Rectangle(0, 0, 1280, 360), game.Get(() => Engine.viewPort1.Bounds));
            Assert.Equal(new Rectangle(0, 360, 1280, 360), game.Get(() => Engine.viewPort2.Bounds));

            game.Do(() => Player2.PlayerPos = Player.PlayerPos);
            Assert.True(game.FramesUntil(() => !StaticGameVariables.IsSplitScreenOn && !GameplayScreen.ChangeSplitScreen, 30));
            Assert.Equal(new Rectangle(0, 0, 1280, 720), game.Get(() => Engine.viewPort1.Bounds));

            game.Do(() =>
            {
                StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Vertical;
                Player2.PlayerPos = Player.PlayerPos + new Vector2(far, 0);
            });
            Assert.True(game.FramesUntil(() => StaticGameVariables.IsSplitScreenOn && !GameplayScreen.ChangeSplitScreen, 30));
            Assert.Equal(StaticGameStates.SplitScreenMode.Vertical, game.Get(() => StaticGameStates.splitScreenMode));
            Assert.Equal(new Rectangle(0, 0, 640, 720), game.Get(() => Engine.viewPort1.Bounds));
            Assert.Equal(new Rectangle(640, 0, 640, 720), game.Get(() => Engine.viewPort2.Bounds));
        }

        [Fact]
        public void TheFinalMissionsPickupRollsTheEndCreditsThenTheMainMenu()
        {
            // Every story mission complete, as MissionManager.CompleteAllMissions leaves them
            // when the final mission unlocks: Mission Select offers only the final one, "Hero".
            game.Hold();
            game.Do(() =>
            {
                StaticGameVariables.MissionStory = true;
                StaticGameVariables.Is2Player = false;
                StaticGameVariables.FatherAndSonComplete = StaticGameVariables.CaveEntranceComplete =
                    StaticGameVariables.InjuredChildComplete = StaticGameVariables.CaveDeeperStillComplete =
                    StaticGameVariables.MotherAndScoutsComplete = StaticGameVariables.InjuredManComplete =
                    StaticGameVariables.GroupSaveComplete = StaticGameVariables.CaveDeepEchoesComplete =
                    StaticGameVariables.SpreadOutComplete = StaticGameVariables.MultipleInjuriesComplete =
                    StaticGameVariables.SingleManComplete = StaticGameVariables.CaveThroughDarknessComplete = true;
                StaticGameVariables.FinalMissionComplete = false;
                StaticGameVariables.TutorialComplete = true;
                GameplayScreen.ExitTent = true;
            });
            game.ToMainMenu();
            game.ChooseEntry(MissionSelect);
            game.WaitForScreen<MissionSelectScreen>();
            game.ChooseEntry(0);
            game.WaitForScreen<GameplayScreen>(1200);
            game.CloseTheOpeningText();
            LeaveTheTent();
            Assert.Equal(StaticGameStates.MissionState.FinalMission, game.Get(() => StaticGameStates.missionState));

            // The long walks are cut short: the hero is put at the cave's mouth, then at the
            // child, then at the way out; the helicopter circles the cave's mouth meanwhile, where
            // the mission sends it.
            Terrain terrain = game.Component<Terrain>();
            Helicopter helicopter = game.Component<Helicopter>();
            ActorManager actors = game.Component<ActorManager>();
            Player player = game.Component<Player>();
            Assert.True(game.FramesUntil(() =>
            {
                if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                    return true;
                Player.PlayerPos = new Vector2(terrain.caveOutsideRect.Center.X, terrain.caveOutsideRect.Center.Y);
                return false;
            }, 120));
            Assert.True(game.FramesUntil(() =>
            {
                if (player.rescueState == Player.RescueState.CarryChild)
                    return true;
                if (actors.actorList.Count > 0)
                    Player.PlayerPos = actors.actorList[0].actorPos;
                return false;
            }, 120));
            game.Do(() => helicopter.heliPos = Terrain.caveOutsidePos);
            Assert.True(game.FramesUntil(() =>
            {
                if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    return true;
                Player.PlayerPos = new Vector2(Terrain.caveInsideRect.Center.X, Terrain.caveInsideRect.Center.Y);
                return false;
            }, 120));

            // Out with the child, the helicopter comes down for him; the messages close with
            // Space, and Space in the last dialog takes the child along.
            Assert.True(PlayUntil(() => game.Screens.GetScreens().Last() is EndCreditsScreen, Keys.Space));
            Assert.Equal(StaticGameStates.MissionState.EndGame, game.Get(() => StaticGameStates.missionState));
            Assert.True(game.Get(() => StaticGameVariables.EndCreditsRolled));

            game.WaitForScreen<EndCreditsScreen>();
            game.Press(Keys.Enter);
            game.WaitForScreen<MainMenuScreen>(1200);
        }
    }
}
