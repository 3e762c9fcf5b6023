#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// Lets the player start story play at a chosen mission. The choice is read by GameplayScreen
    /// when the hero leaves the tent. The story skips a mission whose …Complete flag is set, so
    /// only the missions still to be completed are offered, and the final mission only once every
    /// other mission is complete (the state in which MissionManager unlocks it).
    /// </summary>
    class MissionSelectScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// The missions in story order, as GameplayScreen numbers them.
        /// </summary>
        public enum SelectMissionEnum
        {
            FatherAndSon,
            CaveEntrance,
            InjuredChild,
            CaveDeeperStill,
            MotherAndScouts,
            InjuredMan,
            GroupSave,
            SpreadOut,
            MultipleInjuries,
            CaveDeepEchoes,
            SingleMan,
            CaveThroughDarkness,
            FinalMission,
            EndGame,
        }

        /// <summary>
        /// True when play was started from this screen, so the chosen mission is played.
        /// </summary>
        public static bool SelectMissionOption = false;

        /// <summary>
        /// The mission chosen.
        /// </summary>
        public static SelectMissionEnum selectMissionEnum = SelectMissionEnum.FatherAndSon;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor fills in one entry for each mission that can be played.
        /// </summary>
        public MissionSelectScreen()
            : base("Mission Select", " ")
        {
            AddMission("Father And Son", SelectMissionEnum.FatherAndSon, StaticGameVariables.FatherAndSonComplete);
            AddMission("Into the Dark", SelectMissionEnum.CaveEntrance, StaticGameVariables.CaveEntranceComplete);
            AddMission("Minor Sacrifice", SelectMissionEnum.InjuredChild, StaticGameVariables.InjuredChildComplete);
            AddMission("Deeper Still", SelectMissionEnum.CaveDeeperStill, StaticGameVariables.CaveDeeperStillComplete);
            AddMission("Eternal Gratitude", SelectMissionEnum.MotherAndScouts, StaticGameVariables.MotherAndScoutsComplete);
            AddMission("Injured Man", SelectMissionEnum.InjuredMan, StaticGameVariables.InjuredManComplete);
            AddMission("Needs of the Many", SelectMissionEnum.GroupSave, StaticGameVariables.GroupSaveComplete);
            AddMission("Spread Out", SelectMissionEnum.SpreadOut, StaticGameVariables.SpreadOutComplete);
            AddMission("Order of the Cross", SelectMissionEnum.MultipleInjuries, StaticGameVariables.MultipleInjuriesComplete);
            AddMission("Deep Echoes", SelectMissionEnum.CaveDeepEchoes, StaticGameVariables.CaveDeepEchoesComplete);
            AddMission("One Lone Guy", SelectMissionEnum.SingleMan, StaticGameVariables.SingleManComplete);
            AddMission("Through Darkness", SelectMissionEnum.CaveThroughDarkness, StaticGameVariables.CaveThroughDarknessComplete);

            // With no story mission left, the final mission is offered.
            if (MenuEntries.Count == 0)
            {
                AddMission("Hero", SelectMissionEnum.FinalMission, StaticGameVariables.FinalMissionComplete);
            }
        }

        /// <summary>
        /// Adds an entry for a mission that is not complete yet.
        /// </summary>
        void AddMission(string name, SelectMissionEnum mission, bool complete)
        {
            if (complete)
                return;

            MenuEntry entry = new MenuEntry(name);
            entry.Selected += (sender, e) => MissionEntrySelected(mission, e.PlayerIndex);
            MenuEntries.Add(entry);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Starts play the way New Game does, with the chosen mission to be played.
        /// </summary>
        void MissionEntrySelected(SelectMissionEnum mission, PlayerIndex playerIndex)
        {
            SelectMissionOption = true;
            selectMissionEnum = mission;

            LoadingScreen.Load(ScreenManager, true, playerIndex, new GameplayScreen());
        }

        #endregion
    }
}
