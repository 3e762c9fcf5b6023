using AcidRainHeroes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AcidRainHeroes.Tests
{
    [Collection("Game")]
    public class MissionSelectTests
    {
        readonly GameDriver game;

        public MissionSelectTests(GameDriver game)
        {
            this.game = game;
        }

        /// <summary>
        /// Walks the hero onto the tent's way out, as GameplayScreen checks it, until the main map
        /// is entered.
        /// </summary>
        bool LeaveTheTent()
        {
            game.Do(() => GameplayScreen.ExitTent = true);
            return game.FramesUntil(() =>
            {
                Player.PlayerPos = new Vector2(Terrain.tentInsideRect.Left + 125,
                    Terrain.tentInsideRect.Bottom - (Player.PlayerRect.Height - 130) + 50);
                return StaticGameStates.mapState == StaticGameStates.MapState.MainMap;
            }, 300);
        }

        [Fact]
        public void AChosenMissionIsTheOnePlayedOnLeavingTheTent()
        {
            game.Do(() =>
            {
                StaticGameVariables.MissionStory = true;
                StaticGameVariables.Is2Player = false;
                StaticGameVariables.FatherAndSonComplete = false;
                StaticGameVariables.CaveEntranceComplete = true;
                StaticGameVariables.InjuredChildComplete = false;
            });
            game.ToMainMenu();
            game.ChooseEntry(6);
            game.WaitForScreen<MissionSelectScreen>();

            // Into the Dark is complete, so the second entry is Minor Sacrifice.
            game.ChooseEntry(1);
            game.WaitForScreen<GameplayScreen>(1200);

            // The opening text is closed with Space, which starts the story.
            for (int i = 0; i < 10 && game.Get(() => StaticGameStates.missionState) != StaticGameStates.MissionState.StartUp; i++)
            {
                game.Press(Keys.Space);
                game.Frames(60);
            }
            Assert.Equal(StaticGameStates.MissionState.StartUp, game.Get(() => StaticGameStates.missionState));

            Assert.True(LeaveTheTent());
            Assert.Equal(StaticGameStates.MissionState.InjuredChild, game.Get(() => StaticGameStates.missionState));
        }
    }
}
