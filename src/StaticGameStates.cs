/*
 * Holds the game's current mission, challenge, map and split-screen settings in public static
 * fields that any code can read or change. Each field starts at a fixed value: Prelude, StartUp,
 * TentMap, Less1287Less727, Full and Vertical.
 */
namespace AcidRainHeroes
{
    public static class StaticGameStates
    {
        /// <summary>
        /// Static initialisers run before the class is first used, and the values then persist for
        /// the life of the process unless reassigned.
        /// </summary>
        public static StaticGameStates.MissionState missionState = StaticGameStates.MissionState.Prelude;
        public static StaticGameStates.MissionChallengeState missionChallengeState = StaticGameStates.MissionChallengeState.StartUp;
        public static StaticGameStates.MapState mapState = StaticGameStates.MapState.TentMap;
        public static StaticGameStates.SplitScreenSwitch splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
        public static StaticGameStates.SplitScreenMode splitScreenMode = StaticGameStates.SplitScreenMode.Full;
        public static StaticGameStates.SplitScreenUserChoice splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Vertical;

        public enum MapState
        {
            TentMap,
            MainMap,
            CaveMap,
        }

        public enum MissionChallengeState
        {
            StartUp,
            BearTrap,
            EndlessHoard,
            Trauma,
            EndChallengeGame,
        }

        /// <summary>
        /// Members are numbered from 0 in listed order, so inserting one shifts the numbers after
        /// it; this matters to any code that casts or compares these values as integers.
        /// </summary>
        public enum MissionState
        {
            Prelude,
            StartUp,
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
            None,
        }

        /// <summary>
        /// SplitScreenUserChoice has only Vertical and Horizontal, while this mode adds Full.
        /// </summary>
        public enum SplitScreenMode
        {
            Vertical,
            Horizontal,
            Full,
        }

        public enum SplitScreenSwitch
        {
            Less1287Less727,
            Greater1280Less727,
            Greater1280Greater720,
            Less1287Greater720,
            None,
        }

        public enum SplitScreenUserChoice
        {
            Vertical,
            Horizontal,
        }
    }
}
