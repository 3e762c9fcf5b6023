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

            game.CloseTheOpeningText();

            // The way out is open, as the helicopter's call opens it; the hero walks down to it.
            game.Do(() => GameplayScreen.ExitTent = true);
            Assert.True(game.HoldUntil(() => StaticGameStates.mapState == StaticGameStates.MapState.MainMap, 300, Keys.S));
            Assert.Equal(StaticGameStates.MissionState.InjuredChild, game.Get(() => StaticGameStates.missionState));
        }
    }
}
