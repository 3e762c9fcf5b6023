using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AcidRainHeroes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AcidRainHeroes.Tests
{
    /// <summary>
    /// Story play started by New Game. What would take minutes of play is set the way the game
    /// sets it: the hero is put on the rectangle the code checks, a flag is raised as the code
    /// that owns it raises it.
    /// </summary>
    [Collection("Game")]
    public class StoryTests
    {
        const int NewGame = 0;

        readonly GameDriver game;

        public StoryTests(GameDriver game)
        {
            this.game = game;
        }

        [Fact]
        public void TheHeroSleepsInTheTentUntilMovedWithTheKeysThenWakesForTheTutorial()
        {
            StartStory();
            Player player = game.Component<Player>();
            game.Frames(5);
            Assert.Equal(Player.AnimationState.Sleep, game.Get(() => player.animationState));

            Assert.True(game.HoldUntil(() => Player.PlayerPos.X > GameplayScreen.PlayerStartPos.X, 10, Keys.D));

            Assert.NotEqual(Player.AnimationState.Sleep, game.Get(() => player.animationState));
            Assert.True(game.FramesUntil(() => Player.playerAlpha >= 1, 60));
            Assert.True(game.FramesUntil(() => game.Find<GameMessage>(message => message.messageChoice == GameMessage.MessageChoice.TutorialOpening).Visible, 10));
        }

        [Fact]
        public void BinocularsPickedUpInTheTentAtTheStartArePutAwayWithBAndTheHeroWalksOnToThePhone()
        {
            StartStory(twoPlayers: true);
            // Closing the opening text asked for player two, who joins with Enter. X resets the
            // opening zoom: the heroes on one screen are kept inside the camera's last view, and
            // at the opening zoom the binoculars leave that view far from them.
            Assert.True(game.HoldUntil(() => game.Find<Player2>().Enabled, 10, Keys.Enter));
            Assert.True(game.HoldUntil(() => ScreenManager.Camera.scale == 1, 5, Keys.X));
            game.Do(() => StaticGameVariables.TutorialComplete = true);

            // The keys move both heroes; player two, waking nearer, reaches the binoculars first.
            Assert.True(game.HoldUntil(() => GameplayScreen.BinocularsOn2, 300, Keys.D), "player two never reached the binoculars");
            Assert.False(game.Get(() => GameplayScreen.BinocularsOn));
            // Player two's binoculars sweep in from player two, not from the hero.
            Binoculars2 binoculars2 = game.Component<Binoculars2>();
            game.Frames(1);
            Assert.Equal(Binoculars2.BinocState.SweepIn, game.Get(() => binoculars2.binocState));
            Assert.Equal(game.Get(() => Player2.PlayerPos), game.Get(() => binoculars2.BinocularView));
            Assert.NotEqual(game.Get(() => Player.PlayerPos), game.Get(() => binoculars2.BinocularView));
            Assert.Equal(StaticGameStates.MissionState.StartUp, game.Get(() => StaticGameStates.missionState));
            game.Press(Keys.B);
            Assert.True(game.FramesUntil(() => !GameplayScreen.BinocularsOn2, 300), "B did not put player two's binoculars away");

            Assert.True(game.HoldUntil(() => GameplayScreen.BinocularsOn, 300, Keys.D), "the hero never reached the binoculars");
            game.Press(Keys.B);
            Assert.True(game.FramesUntil(() => !GameplayScreen.BinocularsOn, 300), "B did not put the binoculars away");
            // B opens none while the story starts.
            game.Press(Keys.B);
            Assert.False(game.Get(() => GameplayScreen.BinocularsOn || GameplayScreen.BinocularsOn2));

            Assert.True(game.HoldUntil(() => Player.PlayerPos.X < 930, 60, Keys.A));
            Assert.True(game.HoldUntil(() => GameplayScreen.DialogOn, 120, Keys.W), "the hero never reached the phone");
        }

        [Fact]
        public void FatherAndSonEndsWithItsRewardChestAndTheCaveMissionFollows()
        {
            StartStory();
            LeaveTheTent();
            MissionManager missionManager = game.Component<MissionManager>();
            int flares = game.Get(() => StaticGameVariables.NumOfFlares);

            // Both survivors have reached the basket, which counts them as Actor does.
            game.Do(() =>
            {
                StaticGameVariables.NumOfRescuesTotal += 2;
                StaticGameVariables.NumOfRescuesPerMission += 2;
                StaticGameVariables.RescueCelebrate = true;
            });

            Assert.True(game.FramesUntil(() => missionManager.fatherAndSonCinematic.Visible && AcidRainHeroes.ScreenManager.treasureChest.Visible, 900),
                "no reward cinematic with its chest");
            Assert.Equal(flares + 1, game.Get(() => StaticGameVariables.NumOfFlares));

            Assert.True(game.HoldUntil(() => StaticGameStates.missionState == StaticGameStates.MissionState.CaveEntrance, 600, Keys.Space));
            Assert.True(game.Get(() => StaticGameVariables.FatherAndSonComplete));
            Assert.True(game.FramesUntil(() => StaticGameVariables.CaveCollisionOn, 10));
        }

        [Fact]
        public void SurvivorsLedToThePickUpZoneAreCountedWhenTheyReachTheBasket()
        {
            StartStory();
            LeaveTheTent();
            Helicopter helicopter = game.Component<Helicopter>();
            int total = game.Get(() => StaticGameVariables.NumOfRescuesTotal);

            // The hero has led both survivors into the pick-up zone, and the helicopter is over
            // its pick-up spot (Helicopter's heliPickUpSpot).
            game.Do(() =>
            {
                Vector2 zone = new Vector2(Terrain.pickUpZoneCollisionRect.Center.X, Terrain.pickUpZoneCollisionRect.Center.Y);
                Player.PlayerPos = zone + new Vector2(30, 0);
                foreach (Actor actor in game.Find<ActorManager>().actorList)
                    actor.actorPos = zone;
                helicopter.heliPos = new Vector2(270, Terrain.TotalMapHeight - 750);
            });

            Assert.True(game.FramesUntil(() => StaticGameVariables.NumOfRescuesPerMission == 2, 1200),
                "rescues counted: " + game.Get(() => StaticGameVariables.NumOfRescuesPerMission));
            Assert.Equal(total + 2, game.Get(() => StaticGameVariables.NumOfRescuesTotal));
        }

        [Fact]
        public void TheHeroWhoseHealthRunsOutPlaysTheDeathCinematicAndWakesAtTheStart()
        {
            StartStory();
            LeaveTheTent();
            Player player = game.Component<Player>();

            game.Do(() => Player.PlayerHealth = 0);

            Assert.True(game.FramesUntil(() => player.animationState == Player.AnimationState.Death && player.DeathCinematic.Visible, 10));
            // Space cuts the cinematic short; left alone it closes itself after 4 s.
            Assert.True(game.HoldUntil(() => player.animationState != Player.AnimationState.Death, 600, Keys.Space));
            Assert.Equal(Player.PlayerMaxHealth, game.Get(() => Player.PlayerHealth));
            Assert.Equal(GameplayScreen.PlayerStartPos, game.Get(() => Player.PlayerPos));
            Assert.False(game.Get(() => player.DeathCinematic.Visible));

            // The start lies in the tent's doorway, so the hero is back in the tent, and the
            // mission goes on.
            Assert.True(game.FramesUntil(() => StaticGameStates.mapState == StaticGameStates.MapState.TentMap, 10));
            Assert.Equal(StaticGameStates.MissionState.FatherAndSon, game.Get(() => StaticGameStates.missionState));
        }

        [Fact]
        public void TheCaveMissionsSurvivorsWaitInTheCaveAndComeOutWithTheHero()
        {
            StartStory();
            game.Do(() => StaticGameVariables.FatherAndSonComplete = true);
            LeaveTheTent();
            Assert.True(game.FramesUntil(() => StaticGameStates.missionState == StaticGameStates.MissionState.CaveEntrance && StaticGameVariables.CaveCollisionOn, 10));
            Helicopter helicopter = game.Component<Helicopter>();
            List<Actor> actors = game.Component<ActorManager>().actorList;

            EnterTheCave();
            Assert.True(game.FramesUntil(() => actors.Count == 2 && actors.All(actor => actor.InCave && actor.actorState == Actor.ActorState.Idle), 10));
            Assert.False(game.Get(() => helicopter.Enabled));

            game.Do(() => Player.PlayerPos = new Vector2(Terrain.caveInsideRect.Center.X, Terrain.caveInsideRect.Center.Y));

            Assert.True(game.FramesUntil(() => StaticGameStates.mapState == StaticGameStates.MapState.MainMap, 10));
            Assert.All(game.Get(() => actors.ToList()), actor => Assert.False(actor.InCave));
            Assert.True(game.Get(() => helicopter.Enabled));
        }

        [Fact]
        public void QuittingFromPauseInTheCaveSilencesTheCave()
        {
            StartStory();
            game.Do(() => StaticGameVariables.FatherAndSonComplete = true);
            LeaveTheTent();
            GameplayScreen gameplay = game.WaitForScreen<GameplayScreen>();
            EnterTheCave();
            game.Frames(1);
            Cue caveScary = (Cue)typeof(GameplayScreen).GetField("caveScaryCue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gameplay);
            Assert.True(game.Get(() => caveScary.IsPlaying));
            // The title theme has faded out by then, as a quit during its fade would hold the
            // menu's fade-in.
            Assert.True(game.FramesUntil(() => !game.Screens.TitleThemeCue.IsPlaying));

            game.Press(Keys.Escape);
            game.WaitForScreen<PauseMenuScreen>();
            game.Press(Keys.Down);
            game.Press(Keys.Enter);
            game.WaitForScreen<MessageBoxScreen>();
            game.Press(Keys.Enter);
            game.WaitForScreen<MainMenuScreen>();
            // The menu theme swells back to full, and the cave is silent.
            Assert.True(game.FramesUntil(() => !game.Screens.TitleThemeFadeIn));

            Assert.False(game.Get(() => caveScary.IsPlaying), "the cave's sound plays on in the menu");
        }

        [Fact]
        public void TheAutosaveAtMissionEndIsRefusedInTrialAndWrittenOutsideIt()
        {
            game.PassTitle();
            ISaveDevice saveDevice = game.Get(() => Engine.SaveDevice);
            game.Do(() => saveDevice.Delete(Engine.FileName));

            StartStory(trial: true, keepSaveDevice: true);
            LeaveTheTent();
            EndMission();
            Assert.True(game.Component<GameMessage>(message => message.messageChoice == GameMessage.MessageChoice.GameSaveDisabled).Enabled);
            Assert.False(game.Get(() => saveDevice.FileExists(Engine.FileName)));

            StartStory(trial: false, keepSaveDevice: true);
            LeaveTheTent();
            // New Game has saved the fresh campaign; only the mission's own save may write now.
            game.Do(() => saveDevice.Delete(Engine.FileName));
            EndMission();
            Assert.True(game.Get(() => saveDevice.FileExists(Engine.FileName)));

            game.Do(() => saveDevice.Delete(Engine.FileName));
        }

        [Fact]
        public void AHeroCarryingTheChildDropsItWhenHit()
        {
            StartStory(twoPlayers: true);
            Player player = game.Component<Player>();
            Player2 player2 = game.Component<Player2>();

            // Closing the opening text asked for player two, who joins with Enter.
            Assert.True(game.HoldUntil(() => player2.Enabled, 10, Keys.Enter));
            game.Do(() => StaticGameVariables.FatherAndSonComplete = true);
            LeaveTheTent();

            AssertBothDropTheChildWhenHit(player, player2, inCave: false);

            EnterTheCave();

            AssertBothDropTheChildWhenHit(player, player2, inCave: true);
        }

        /// <summary>
        /// Both heroes stand carrying the child, as picking it up leaves them, and are hit.
        /// </summary>
        void AssertBothDropTheChildWhenHit(Player player, Player2 player2, bool inCave)
        {
            Assert.True(game.FramesUntil(() => inCave
                ? player.caveAnimationState == Player.CaveAnimationState.Stand && player2.caveAnimationState == Player2.CaveAnimationState.Stand
                : player.animationState == Player.AnimationState.IdleLoop && player2.animationState == Player2.AnimationState.IdleLoop, 120));
            game.Do(() =>
            {
                player.rescueState = Player.RescueState.CarryChild;
                player2.rescueState = Player2.RescueState.CarryChild;
                StaticGameVariables.PlayerAttacked = true;
                StaticGameVariables.Player2Attacked = true;
            });
            game.Frames(1);
            Assert.Equal(Player.RescueState.DroppedChild, game.Get(() => player.rescueState));
            Assert.Equal(Player2.RescueState.DroppedChild, game.Get(() => player2.rescueState));
            game.Do(() =>
            {
                player.rescueState = Player.RescueState.Rescue;
                player2.rescueState = Player2.RescueState.Rescue;
            });
        }

        /// <summary>
        /// New Game from the main menu, up to the end of the opening text.
        /// </summary>
        void StartStory(bool trial = true, bool keepSaveDevice = false, bool twoPlayers = false)
        {
            game.Do(() =>
            {
                if (!keepSaveDevice)
                    Engine.SaveDevice = null;
                StaticGameVariables.MissionStory = true;
                StaticGameVariables.Is2Player = twoPlayers;
                StaticGameVariables.IsSplitScreenButtonOn = false;
                StaticGameVariables.IsAutoSwitchOn = false;
                MissionSelectScreen.SelectMissionOption = false;
            });
            game.ToMainMenu(trial);
            game.ChooseEntry(NewGame);
            game.WaitForScreen<GameplayScreen>(1200);

            game.CloseTheOpeningText();
        }

        /// <summary>
        /// With the tutorial behind him, the hero answers the cell phone, whose call (skipped)
        /// brings the helicopter; after the helicopter's own call the tent's exit is open and he
        /// steps on it. The first mission not yet done begins on the main map.
        /// </summary>
        void LeaveTheTent()
        {
            MissionManager missionManager = game.Component<MissionManager>();
            Helicopter helicopter = game.Component<Helicopter>();
            Terrain terrain = game.Component<Terrain>();
            game.Do(() => StaticGameVariables.TutorialComplete = true);
            Assert.True(game.FramesUntil(() => missionManager.inMissionState == MissionManager.InMissionState.ChangeMission, 10));

            game.Do(() => Player.PlayerPos = new Vector2(terrain.cellCollisionRect.Center.X, Terrain.tentInsideRect.Top + 70));
            Assert.True(game.FramesUntil(() => GameplayScreen.DialogOn, 10));
            CloseDialog();
            Assert.True(game.Get(() => helicopter.Enabled));

            game.Do(() =>
            {
                GameplayScreen.ExitTent = true;
                Player.PlayerPos = new Vector2(Terrain.tentInsideRect.Left + 100, Terrain.tentInsideRect.Bottom - 90);
            });
            Assert.True(game.FramesUntil(() => StaticGameStates.mapState == StaticGameStates.MapState.MainMap, 10));
            Assert.True(game.FramesUntil(() => missionManager.inMissionState != MissionManager.InMissionState.ChangeMission, 10));
            CloseDialog();
        }

        /// <summary>
        /// Once the mission opens the cave, its dialog is closed and the hero is put at the cave's
        /// mouth, which takes him in.
        /// </summary>
        void EnterTheCave()
        {
            Assert.True(game.FramesUntil(() => StaticGameVariables.CaveCollisionOn, 10));
            CloseDialog();
            Terrain terrain = game.Component<Terrain>();
            game.Do(() => Player.PlayerPos = new Vector2(terrain.caveOutsideRect.Center.X, terrain.caveOutsideRect.Center.Y));
            Assert.True(game.FramesUntil(() => StaticGameStates.mapState == StaticGameStates.MapState.CaveMap, 10));
        }

        /// <summary>
        /// Tab skips the rest of the dialog.
        /// </summary>
        void CloseDialog()
        {
            game.Press(Keys.Tab);
            Assert.True(game.FramesUntil(() => !GameplayScreen.DialogOn, 60));
        }

        /// <summary>
        /// The last survivors leave the map, as the basket takes rescued ones away.
        /// </summary>
        void EndMission()
        {
            StaticGameStates.MissionState mission = game.Get(() => StaticGameStates.missionState);
            game.Do(() => game.Find<ActorManager>().actorList.Clear());
            Assert.True(game.FramesUntil(() => StaticGameStates.missionState != mission, 10));
        }
    }
}
