namespace AcidRainHeroes
{
    public static class StaticGameVariables
    {
        #region Static Game Variables
        /// <summary>
        /// A static variable controlled by player colliding with heli.
        /// Goes through Map to heli.update
        /// </summary>
        public static int NumOfRescuesTotal = 0;
        /// <summary>
        /// Counted per mission, while NumOfRescuesTotal goes on across missions.
        /// </summary>
        public static int NumOfRescuesPerMission = 0;
        /// <summary>
        /// A static variable controlled by player actor ontact and damage to actors.
        /// Triggers if the player hits an Actor and its helth runs out
        /// </summary>
        
        public static int NumOfActorsKilled = 0;
        public static int NumOfActorsKilledTotal = 0;
       //Flares
        public static int NumOfFlares;
        //Cell Phone to Load Mapstate Stage
        public static int numOfCellRectCollisions;
        public static bool BringHeliToThrownFlare = false;
        
        //Drop Medical Kit change
        /// <summary>
        /// A static variable controlled by player colliding with missions in
        /// the Engine.LoadGame.
        /// </summary>        
        public static bool HeliToCavePostSurviveKit = false;
        /// <summary>
        /// A static variable controlled by player colliding with borders in
        /// the Map.     
        /// </summary>        
        public static bool CaveCollisionOn = false;
        //Player Health Manager
        public static bool PlayerHealthReset = false;
        /// <summary>
        /// Player 2 copies of the Player 1 health and attack flags; code that sets one for Player 1
        /// in two player mode must also handle these.
        /// </summary>
        public static bool Player2HealthReset = false;
        /// <summary>
        /// Set by acid rain hits and other attacks to ask for a rumble; left set until other code
        /// clears it.
        /// </summary>
        public static bool PlayerAttacked = false;
        public static bool Player2Attacked = false;
        public static bool PlayerAttackedVibratorEnemy = false;
        public static bool Player2AttackedVibratorEnemy = false;
        public static bool PlayerAttackedVibratorNestEnemy = false;
        public static bool Player2AttackedVibratorNestEnemy = false;
        //Trees
        /// <summary>
        /// A static variable controlled by if the player or actor hits a tree trigger and back
        /// </summary>
        public static bool TreesReset = false;
        /// <summary>
        /// PLACEHOLDER WHOSE PURPOSE IS SET TO TRUE IF ALL MISSIONS HAVE BEEN COMPLETED
        /// </summary>
        public static bool AllMissionsPlayedOnce;

        //PauseState
        
        public static bool IsAutoSave = false;        



        
        /// <summary>
        /// Marks the tutorial as done, as distinct from TutorialOff, which skips it.
        /// </summary>
        public static bool TutorialComplete = false;
        /// <summary>

        /// The starter tutorial for new players can be turned off here.

        /// </summary>

        public static bool TutorialOff = false;

        //Missions
        public static bool FatherAndSonComplete = false;
        /// <summary>
        /// One flag per mission, set once that mission is finished.
        /// </summary>
        public static bool CaveEntranceComplete = false;
        public static bool InjuredChildComplete = false;
        public static bool CaveDeeperStillComplete = false;
        public static bool MotherAndScoutsComplete = false;
        public static bool InjuredManComplete = false;
        public static bool GroupSaveComplete = false;
        public static bool CaveDeepEchoesComplete = false;
        public static bool SpreadOutComplete = false;
        public static bool MultipleInjuriesComplete = false;
        public static bool SingleManComplete = false;
        public static bool CaveThroughDarknessComplete = false;
        public static bool FinalMissionComplete = false;
        //end credits
        public static bool EndCreditsRolled = false;
        public static bool BearTrapComplete = false;
        public static bool EndlessHoardComplete = false;
        public static bool TraumaComplete = false;
        //Tresures
        public static bool RescueCelebrate = false;
        /// <summary>
        /// Treasure flags, one per treasure collected.
        /// </summary>
        public static bool TreasureInjuredChild = false;
        public static bool TreasureThroughDarkness = false;
        public static bool TreasureGroupSave = false;
        public static bool TreasureHandShake = false;
        public static bool TreasureHeart = false;
        public static bool TreasureMedical = false;
        public static bool TreasureExcessiveDeath = false;
        //Game Ultimate Reward
        public static bool UltimateReward = false;

        //Diaolog Modifiers.......................................
        //Story
        public static bool HeliPlayerDialog1;
        //2 Player IsTrue Unlocked after B Mission
        //This indicates if the game has 2 player unlocked
        public static bool Is2Player;
        //Sets current Story indicator
        public static bool MissionStory;
        //This indicates if we are in split screen mode
        // If set to false the game will track one player continuously and zoom in and out depending on player position
        public static bool IsSplitScreenOn = false;
        //This indicates if we are in Auto Switch mode
        // If set to true the game will only track one player continuously and switch which player to track after certain amount of deaths 
        public static bool IsAutoSwitchOn = false;
        //This indicates if Split Screen Button is On
        public static bool IsSplitScreenButtonOn = false;
        #endregion
    }
}
