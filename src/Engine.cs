/*
 * Hosts the game. The constructor fixes a 1280x720 windowed back buffer, records the main
 * viewport, seeds the static game-wide settings, and adds the gamer services component and a
 * ScreenManager that starts on the title screen; Main runs it. Static members hold data shared
 * across screens: one Random, the two viewports that split-screen drawing uses, and the GameData
 * record. Saving copies the static progress flags and split-screen settings into GameData and
 * writes it as XML. Loading reads XML into a new GameData and copies it back into the statics only
 * if that read returns a GameData.
 */
#region Using Statements
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Engine : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Created first in the constructor, because setScreenSizes reads it.
        /// </summary>
        GraphicsDeviceManager graphics;
        public static bool OldAcidRain = true;
        public static bool DrawSplitScreenParticles = false;
        ScreenManager screenManager;
        /// <summary>
        /// Single shared save record; SaveGameSerialize fills it from the statics, and a successful
        /// load replaces it with the deserialized object.
        /// </summary>
        public static GameData GameData = new GameData();
        public static string FileName = "GameData";
        /// <summary>
        /// One shared Random, so all callers of RandomBetween draw from a single sequence instead
        /// of separate generators built close together in time.
        /// </summary>
        public static Random Random = new Random();
        /// <summary>
        /// setScreenSizes gives viewPort1 the device viewport, while viewPort2 is only
        /// default-constructed there.
        /// </summary>
        public static Viewport viewPort1;
        public static Viewport viewPort2;
        public static ISaveDevice SaveDevice;

        /// <summary>
        /// Returns a random value between a min and a max
        /// </summary>
        /// <param name="min">The minimum value</param>
        /// <param name="max">The maximum value</param>
        public static float RandomBetween(float min, float max)
        {
            // Returns a uniform value in [min, max), since NextDouble is below 1. With min 2, max
            // 5 and NextDouble 0.5 the result is 2 + 0.5 * 3 = 3.5; if min exceeds max the range
            // is reversed.
            return min + (float)Random.NextDouble() * (max - min);
        }

        private void setScreenSizes()
        {
            // ApplyChanges runs after the size and windowed mode are set, so the device viewport
            // read below reflects this 1280x720 request.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            graphics.IsFullScreen = false;
            graphics.ApplyChanges();
            Window.Title = "Acid Rain Heroes";

            //create viewports
            viewPort1 = new Viewport();
            viewPort2 = new Viewport();

            // viewPort1 copies the device's current viewport, while viewPort2 keeps the default
            // values from the line above, since nothing here gives it bounds.
            viewPort1 = graphics.GraphicsDevice.Viewport;
        }

        public Engine()
        {
            // Content loads resolve relative to the Content folder.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            setScreenSizes();

            // Set up Input variables
            StaticGameVariables.Is2Player = false;
            StaticGameVariables.MissionStory = true;
            StaticGameVariables.IsSplitScreenOn = false;
            StaticGameVariables.IsAutoSwitchOn = true;
            StaticGameVariables.IsSplitScreenButtonOn = false;

            // Startup defaults for player count and split screen; a loaded save overwrites them
            // through SetLoadGameVariables.
            StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Vertical;

            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;

            StaticGameVariables.IsAutoSave = false;

            // Registered as a component so the game updates it with the rest.
            Components.Add(new GamerServicesComponent(this));
            
            // The title screen is queued on the ScreenManager at construction, before Initialize
            // or LoadContent run.
            screenManager = new ScreenManager(this, graphics);
            Components.Add(screenManager);
            screenManager.AddScreen(new AcidRainTitleScreen(), null);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {


            base.Update(gameTime);
        }

        /// <summary>
        /// Refreshes GameData from the statics first, so the XML matches the state at call time. It
        /// writes to writer.BaseStream directly rather than through the StreamWriter's text buffer,
        /// and it neither flushes nor closes the writer.
        /// </summary>
        public static void SaveGameSerialize(StreamWriter writer)
        {
            SetSaveGameVariables();
            XmlSerializer serializer = new XmlSerializer(typeof(GameData));
            serializer.Serialize(writer.BaseStream, GameData);
        }

        public static void LoadGameSerialize(StreamReader reader)
        {
            // A null XmlResolver stops the reader from fetching any external resource the document
            // refers to.
            XmlSerializer serializer = new XmlSerializer(typeof(GameData));
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.XmlResolver = null;
            GameData data;
            // The using block disposes the XmlReader afterwards; this method does not catch
            // exceptions from malformed XML, so they reach the caller.
            using (XmlReader xmlReader = XmlReader.Create(reader.BaseStream, settings))
            {
                data = serializer.Deserialize(xmlReader) as GameData;
            }

            // If the result is null or not a GameData, the current GameData and every static stay
            // unchanged; only a GameData result replaces the record and is then pushed into the
            // statics.
            if (data != null)
            {
                GameData = data;
                SetLoadGameVariables();
            }
        }

        /// <summary>
        /// Copies each saved static into GameData field by field; a new flag in StaticGameVariables
        /// persists only once it has a line here and a matching line in SetLoadGameVariables.
        /// </summary>
        public static void SetSaveGameVariables()
        {
            GameData.NumOfRescuesTotalSaved = StaticGameVariables.NumOfRescuesTotal;
            GameData.NumOfFlaresSaved = StaticGameVariables.NumOfFlares;
            GameData.AllMissionsPlayedOnce = StaticGameVariables.AllMissionsPlayedOnce;
            GameData.IsAutoSaveSaved = StaticGameVariables.IsAutoSave;
            GameData.TreasureInjuredChildSaved = StaticGameVariables.TreasureInjuredChild;
            GameData.TreasureThroughDarknessSaved = StaticGameVariables.TreasureThroughDarkness;
            GameData.TreasureGroupSaveSaved = StaticGameVariables.TreasureGroupSave;
            GameData.TreasureHandShakeSaved = StaticGameVariables.TreasureHandShake;
            GameData.TreasureHeartSaved = StaticGameVariables.TreasureHeart;
            GameData.TreasureMedicalSaved = StaticGameVariables.TreasureMedical;
            GameData.TreasureExcessiveDeathSaved = StaticGameVariables.TreasureExcessiveDeath;
            GameData.UltimateRewardSaved = StaticGameVariables.UltimateReward;
            GameData.TutorialCompleteSaved = StaticGameVariables.TutorialComplete;
            GameData.FatherAndSonCompleteSaved = StaticGameVariables.FatherAndSonComplete;
            GameData.CaveEntranceCompleteSaved = StaticGameVariables.CaveEntranceComplete;
            GameData.InjuredChildCompleteSaved = StaticGameVariables.InjuredChildComplete;
            GameData.CaveDeeperStillCompleteSaved = StaticGameVariables.CaveDeeperStillComplete;
            GameData.MotherAndScoutsCompleteSaved = StaticGameVariables.MotherAndScoutsComplete;
            GameData.InjuredManCompleteSaved = StaticGameVariables.InjuredManComplete;
            GameData.GroupSaveCompleteSaved = StaticGameVariables.GroupSaveComplete;
            GameData.CaveDeepEchoesCompleteSaved = StaticGameVariables.CaveDeepEchoesComplete;
            GameData.SpreadOutCompleteSaved = StaticGameVariables.SpreadOutComplete;
            GameData.MultipleInjuriesCompleteSaved = StaticGameVariables.MultipleInjuriesComplete;
            GameData.SingleManCompleteSaved = StaticGameVariables.SingleManComplete;
            GameData.CaveThroughDarknessCompleteSaved = StaticGameVariables.CaveThroughDarknessComplete;
            GameData.EndCreditsRolledSaved = StaticGameVariables.EndCreditsRolled;
            GameData.FinalMissionCompleteSaved = StaticGameVariables.FinalMissionComplete;
            GameData.BearTrapCompleteSaved = StaticGameVariables.BearTrapComplete;
            GameData.EndlessHoardCompleteSaved = StaticGameVariables.EndlessHoardComplete;
            GameData.TraumaCompleteSaved = StaticGameVariables.TraumaComplete;

            // Options are saved alongside progress, so a load restores the player count and the
            // split-screen setup too.
            GameData.Is2PlayerSaved = StaticGameVariables.Is2Player;

            GameData.MissionStorySaved = StaticGameVariables.MissionStory;
            GameData.IsSplitScreenOnSaved = StaticGameVariables.IsSplitScreenOn;
            GameData.IsAutoSwitchOnSaved = StaticGameVariables.IsAutoSwitchOn;
            GameData.IsSplitScreenButtonOnSaved = StaticGameVariables.IsSplitScreenButtonOn;

            // Each enum switch maps a static value to the GameData member of the same name. A
            // value without a case leaves the stored field as it was, so a new enum member needs a
            // case here and in SetLoadGameVariables.
            switch (StaticGameStates.splitScreenSwitch)
            {
                case StaticGameStates.SplitScreenSwitch.Less1287Less727:
                    GameData.splitScreenSwitchSaved = GameData.SplitScreenSwitchSaved.Less1287Less727;
                    break;
                case StaticGameStates.SplitScreenSwitch.Greater1280Less727:
                    GameData.splitScreenSwitchSaved = GameData.SplitScreenSwitchSaved.Greater1280Less727;
                    break;
                case StaticGameStates.SplitScreenSwitch.Greater1280Greater720:
                    GameData.splitScreenSwitchSaved = GameData.SplitScreenSwitchSaved.Greater1280Greater720;
                    break;
                case StaticGameStates.SplitScreenSwitch.Less1287Greater720:
                    GameData.splitScreenSwitchSaved = GameData.SplitScreenSwitchSaved.Less1287Greater720;
                    break;
                case StaticGameStates.SplitScreenSwitch.None:
                    GameData.splitScreenSwitchSaved = GameData.SplitScreenSwitchSaved.None;
                    break;
            }

            // Only Vertical and Horizontal are mapped for the user's split-screen choice.
            switch (StaticGameStates.splitScreenUserChoice)
            {
                case StaticGameStates.SplitScreenUserChoice.Vertical:
                    GameData.splitScreenUserChoiceSaved = GameData.SplitScreenUserChoiceSaved.Vertical;
                    break;
                case StaticGameStates.SplitScreenUserChoice.Horizontal:
                    GameData.splitScreenUserChoiceSaved = GameData.SplitScreenUserChoiceSaved.Horizontal;
                    break;
            }

            switch (StaticGameStates.splitScreenMode)
            {
                case StaticGameStates.SplitScreenMode.Vertical:
                    GameData.splitScreenModeSaved = GameData.SplitScreenModeSaved.Vertical;
                    break;
                case StaticGameStates.SplitScreenMode.Horizontal:
                    GameData.splitScreenModeSaved = GameData.SplitScreenModeSaved.Horizontal;
                    break;
                case StaticGameStates.SplitScreenMode.Full:
                    GameData.splitScreenModeSaved = GameData.SplitScreenModeSaved.Full;
                    break;
            }
        }

        /// <summary>
        /// Reverse of SetSaveGameVariables; LoadGameSerialize calls it after a successful read.
        /// </summary>
        public static void SetLoadGameVariables()
        {
            StaticGameVariables.NumOfRescuesTotal = GameData.NumOfRescuesTotalSaved;
            StaticGameVariables.NumOfFlares = GameData.NumOfFlaresSaved;
            StaticGameVariables.AllMissionsPlayedOnce = GameData.AllMissionsPlayedOnce;
            // These three lines do not come from the save: they reset session state to fixed
            // values whenever a save is loaded.
            StaticGameVariables.numOfCellRectCollisions = 1;
            StaticGameVariables.HeliPlayerDialog1 = false;
            GameplayScreen.ExitTent = true;


            StaticGameVariables.IsAutoSave = GameData.IsAutoSaveSaved;


            StaticGameVariables.TreasureInjuredChild = GameData.TreasureInjuredChildSaved;
            StaticGameVariables.TreasureThroughDarkness = GameData.TreasureThroughDarknessSaved;
            StaticGameVariables.TreasureGroupSave = GameData.TreasureGroupSaveSaved;
            StaticGameVariables.TreasureHandShake = GameData.TreasureHandShakeSaved;
            StaticGameVariables.TreasureHeart = GameData.TreasureHeartSaved;
            StaticGameVariables.TreasureMedical = GameData.TreasureMedicalSaved;
            StaticGameVariables.TreasureExcessiveDeath = GameData.TreasureExcessiveDeathSaved;
            StaticGameVariables.UltimateReward = GameData.UltimateRewardSaved;
            StaticGameVariables.TutorialComplete = GameData.TutorialCompleteSaved;
            StaticGameVariables.FatherAndSonComplete = GameData.FatherAndSonCompleteSaved;
            StaticGameVariables.CaveEntranceComplete = GameData.CaveEntranceCompleteSaved;
            StaticGameVariables.InjuredChildComplete = GameData.InjuredChildCompleteSaved;
            StaticGameVariables.CaveDeeperStillComplete = GameData.CaveDeeperStillCompleteSaved;
            StaticGameVariables.MotherAndScoutsComplete = GameData.MotherAndScoutsCompleteSaved;
            StaticGameVariables.InjuredManComplete = GameData.InjuredManCompleteSaved;
            StaticGameVariables.GroupSaveComplete = GameData.GroupSaveCompleteSaved;
            StaticGameVariables.CaveDeepEchoesComplete = GameData.CaveDeepEchoesCompleteSaved;
            StaticGameVariables.SpreadOutComplete = GameData.SpreadOutCompleteSaved;
            StaticGameVariables.MultipleInjuriesComplete = GameData.MultipleInjuriesCompleteSaved;
            StaticGameVariables.SingleManComplete = GameData.SingleManCompleteSaved;
            StaticGameVariables.CaveThroughDarknessComplete = GameData.CaveThroughDarknessCompleteSaved;
            StaticGameVariables.EndCreditsRolled = GameData.EndCreditsRolledSaved;
            StaticGameVariables.FinalMissionComplete = GameData.FinalMissionCompleteSaved;
            StaticGameVariables.BearTrapComplete = GameData.BearTrapCompleteSaved;
            StaticGameVariables.EndlessHoardComplete = GameData.EndlessHoardCompleteSaved;
            StaticGameVariables.TraumaComplete = GameData.TraumaCompleteSaved;

            // Player count and split-screen options from the save override the defaults set in the
            // constructor.
            StaticGameVariables.Is2Player = GameData.Is2PlayerSaved;

            StaticGameVariables.MissionStory = GameData.MissionStorySaved;
            StaticGameVariables.IsSplitScreenOn = GameData.IsSplitScreenOnSaved;
            StaticGameVariables.IsAutoSwitchOn = GameData.IsAutoSwitchOnSaved;
            StaticGameVariables.IsSplitScreenButtonOn = GameData.IsSplitScreenButtonOnSaved;

            // Uses the same name-for-name mapping as saving; a stored value without a case leaves
            // the current static setting untouched.
            switch (GameData.splitScreenSwitchSaved)
            {
                case GameData.SplitScreenSwitchSaved.Less1287Less727:
                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
                    break;
                case GameData.SplitScreenSwitchSaved.Greater1280Less727:
                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Greater1280Less727;
                    break;
                case GameData.SplitScreenSwitchSaved.Greater1280Greater720:
                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Greater1280Greater720;
                    break;
                case GameData.SplitScreenSwitchSaved.Less1287Greater720:
                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Greater720;
                    break;
                case GameData.SplitScreenSwitchSaved.None:
                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.None;
                    break;
            }

            switch (GameData.splitScreenUserChoiceSaved)
            {
                case GameData.SplitScreenUserChoiceSaved.Vertical:
                    StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Vertical;
                    break;
                case GameData.SplitScreenUserChoiceSaved.Horizontal:
                    StaticGameStates.splitScreenUserChoice = StaticGameStates.SplitScreenUserChoice.Horizontal;
                    break;
            }

            switch (GameData.splitScreenModeSaved)
            {
                case GameData.SplitScreenModeSaved.Vertical:
                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                    break;
                case GameData.SplitScreenModeSaved.Horizontal:
                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Horizontal;
                    break;
                case GameData.SplitScreenModeSaved.Full:
                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
                    break;
            }
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Clears to a fixed colour (RGB 48, 62, 82) before base.Draw draws the components, so
            // their output lands on top of it.
            graphics.GraphicsDevice.Clear(new Color(48, 62, 82));
            base.Draw(gameTime);
        }

        /// <summary>
        /// The entry point is nested inside Engine; the using block disposes the game once Run
        /// returns at exit.
        /// </summary>
        private static class Program
        {
            /// <summary>
            /// The main entry point for the application.
            /// </summary>
            private static void Main()
            {
                using (Engine game = new Engine())
                {
                    game.Run();
                }
            }
        }
    }
}
