#region Using Statements
using System;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// The saved game: the progress, treasure and option flags that Engine copies from and to
    /// StaticGameVariables and StaticGameStates, and that XmlSerializer writes as public fields.
    /// </summary>
    [Serializable]
    public class GameData
    {
        #region Progress

        public int NumOfRescuesTotalSaved;
        public int NumOfFlaresSaved;
        public bool AllMissionsPlayedOnce;
        public bool IsAutoSaveSaved;

        public bool TutorialCompleteSaved;
        public bool FatherAndSonCompleteSaved;
        public bool CaveEntranceCompleteSaved;
        public bool InjuredChildCompleteSaved;
        public bool CaveDeeperStillCompleteSaved;
        public bool MotherAndScoutsCompleteSaved;
        public bool InjuredManCompleteSaved;
        public bool GroupSaveCompleteSaved;
        public bool CaveDeepEchoesCompleteSaved;
        public bool SpreadOutCompleteSaved;
        public bool MultipleInjuriesCompleteSaved;
        public bool SingleManCompleteSaved;
        public bool CaveThroughDarknessCompleteSaved;
        public bool EndCreditsRolledSaved;
        public bool FinalMissionCompleteSaved;
        public bool BearTrapCompleteSaved;
        public bool EndlessHoardCompleteSaved;
        public bool TraumaCompleteSaved;

        #endregion

        #region Treasures

        public bool TreasureInjuredChildSaved;
        public bool TreasureThroughDarknessSaved;
        public bool TreasureGroupSaveSaved;
        public bool TreasureHandShakeSaved;
        public bool TreasureHeartSaved;
        public bool TreasureMedicalSaved;
        public bool TreasureExcessiveDeathSaved;
        public bool UltimateRewardSaved;

        #endregion

        #region Options

        public bool Is2PlayerSaved;
        public bool MissionStorySaved;
        public bool IsSplitScreenOnSaved;
        public bool IsAutoSwitchOnSaved;
        public bool IsSplitScreenButtonOnSaved;

        /// <summary>
        /// The saved twin of StaticGameStates.SplitScreenSwitch, with the same members.
        /// </summary>
        public enum SplitScreenSwitchSaved
        {
            Less1287Less727,
            Greater1280Less727,
            Greater1280Greater720,
            Less1287Greater720,
            None,
        }

        /// <summary>
        /// The saved twin of StaticGameStates.SplitScreenUserChoice, with the same members.
        /// </summary>
        public enum SplitScreenUserChoiceSaved
        {
            Vertical,
            Horizontal,
        }

        /// <summary>
        /// The saved twin of StaticGameStates.SplitScreenMode, with the same members.
        /// </summary>
        public enum SplitScreenModeSaved
        {
            Vertical,
            Horizontal,
            Full,
        }

        public SplitScreenSwitchSaved splitScreenSwitchSaved;
        public SplitScreenUserChoiceSaved splitScreenUserChoiceSaved;
        public SplitScreenModeSaved splitScreenModeSaved;

        #endregion
    }
}
