/*
 * Drives the game's mission flow as a drawable game component. Every Update advances a rescue
 * celebration, checks whether the running mission has lost its whole actor list, and runs one step
 * of a story mission state machine held in StaticGameStates.missionState. It then runs one step of
 * a separate challenge mission machine in missionChallengeState. Both machines share
 * inMissionState, numActorsInMission and the endMissionWithCinematic / endMissionWithOutCinematic
 * flags, and they close each mission through MissionResetandSave, with ChecksForFinalMission
 * deciding when the final mission opens. The DropAndCarry helpers move injured actors between
 * carried, dropped and rescued states for one or two players, and Draw renders the ankh and the
 * cave hint into one or two viewports.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace AcidRainHeroes
{
    /// <summary>
    /// Component registered with the game that holds references to the players, hands, helicopter,
    /// rain, dialog and message objects it is given and steers them from its Update. In LoadContent
    /// it creates its own particle component and six cinematic components and adds them to
    /// Game.Components, so their Update and Draw run alongside this one.
    /// </summary>
    public class MissionManager : Microsoft.Xna.Framework.DrawableGameComponent 
    {
        #region Variables


        /// <summary>
        /// Per-mission phase shared by both state machines. ChangeMission asks the current mission
        /// case to run its one-time setup. CaveMission marks a cave mission that is set up but
        /// waits for the cave map before spawning anything. On means actors are out and the
        /// empty-list check at the top of Update may end the mission. Off is set by that check when
        /// it fires.
        /// </summary>
        public enum InMissionState
        {
            On,
            Off,
            ChangeMission,
            CaveMission
        }

        private SpriteBatch spriteBatch;
		private ContentManager content;

        private AudioManager audioManager;

        private GameplayScreen gamePlayScreen;
        private Player player;
        private Player2 player2;
        private ActorManager actorManager;
        private TheHand theHand;
        private TheHand2 theHand2;
        private Helicopter helicopter;
        private AcidRain acidRain;

        /// <summary>
        /// Controller index passed to every cinematic's PlayCinematic1 call in LoadContent; the
        /// constructor replaces this default with its argument.
        /// </summary>
        public PlayerIndex playerIndex = PlayerIndex.One;

        private Dialog dialog;
        private GameMessage gameMessage;
        private GameMessage saveGameMessage;
        private GameMessage missionDisplay;
        private ScreenManager screenManager;

        private Rectangle titleSafeArea;

        private SpriteFont font;

        /// <summary>
        /// Wall segment at world position (3540, 1890), 20 wide and 320 tall. While the cave
        /// entrance mission runs on the cave map, players and actors are pushed out of it.
        /// </summary>
        private Rectangle caveEntranceBlockade;

        /// <summary>
        /// Set by EndGameSad for each player found carrying the child. Once latched, that player is
        /// moved into the helicopter basket on every later call, even though its rescue state has
        /// already been changed to Rescue. The final mission setup clears both flags.
        /// </summary>
        private bool playerIsCarrying;
        private bool player2IsCarrying;

        /// <summary>
        /// Set when the cave entrance mission spawns its actors and cleared on any frame that
        /// mission runs away from the cave map; DrawMissionManager draws the pulsing stick hint
        /// while it is true.
        /// </summary>
        public bool drawCaveControlsIcon;
        private string moveString;
        private Vector2 moveStringPos;
        private Vector2 moveOrigin;
        public Vector2 leftThumbPos;
        private Vector2 leftThumbOrigin;

        public bool IsLeftThumbStickPressed;

        private Texture2D HUDSheet;

        /// <summary>
        /// Display time passed to every MissionDisplayStart call. everyoneRescuedDelay is used only
        /// by the cave entrance mission's EveryoneRescued message; the other missions pass 10
        /// directly.
        /// </summary>
        private int missionDisplayDelay = 10;
        private int everyoneRescuedDelay = 10;

        /// <summary>
        /// Latch that makes the group save cabin respawn run once. Only the failed ending of that
        /// mission clears it, so after a full rescue it stays set.
        /// </summary>
        private bool isCabinColliding;
        /// <summary>
        /// One-shot guard for the end game. EndGameHappy counts the rescue, and EndGameSad scatters
        /// the actor, only on the first call that finds it false.
        /// </summary>
        private bool isCollidingBasket;

        /// <summary>
        /// Guards one-shot steps: the flare and reward message of a cinematic ending, the one-time
        /// part of BeginFinalMissionRescue and the challenge completion message.
        /// MissionResetandSave clears it for the next mission.
        /// </summary>
        private bool gameMessageOn;
        /// <summary>
        /// finalGameMessageOn and decisionOn latch the two steps of StartFinalMissionMessages. The
        /// pause and rescue message start once, and then the decision dialog starts once.
        /// </summary>
        private bool finalGameMessageOn;
        private bool decisionOn;

        /// <summary>
        /// Ensures EndCredits is called once, whether it is reached from the EndGame story state or
        /// the EndChallengeGame challenge state.
        /// </summary>
        private bool endGameCreditsOn;

        /// <summary>
        /// Public ending selectors. The final mission's rescue step and the EndGame state read
        /// them, and this class never writes them.
        /// </summary>
        public bool endGameHappy;
        public bool endGameSad;

        /// <summary>
        /// Latch for UnPauseThisGame, so the main map components are turned back on only on its
        /// first call.
        /// </summary>
        private bool unPauseGame;

        /// <summary>
        /// Starts Off. The StartUp state switches it to ChangeMission once the tutorial is
        /// complete, which lets the current mission case run its setup.
        /// </summary>
        public InMissionState inMissionState = InMissionState.Off;

        public bool iconParticlesOnce = true;

        /// <summary>
        /// Seconds since each hand's hint last fired in the father and son mission. They drive the
        /// 10 second FollowChopper repeat and the 12 second ToPickUpzone repeat.
        /// </summary>
        private float handTimer;
        private float hand2Timer;

        /// <summary>
        /// Set when the first tutorial message is started, so the StartUp state does not restart it
        /// on the following frames.
        /// </summary>
        private bool startTutorial;

        /// <summary>
        /// The carry helpers re-arm it when a free player touches an injured actor, and the
        /// collision helpers clear it after playing RescueInjured, so the sound plays once per
        /// pickup. The flag is shared by both players.
        /// </summary>
        private bool playRescueInjured = true;
        /// <summary>
        /// Values written to the helicopter's heliWanderTrackingValue and its reset value. Each
        /// mission setup uses the high value, and MotherAndScouts and InjuredMan switch to the
        /// medium one once their dialog is down.
        /// </summary>
        private float heliTrackingHigh = .3f;
        private float heliTrackingMed = .1f;

        //Ankh Particle Texture
        Texture2D handShake;
        /// <summary>
        /// handShake, injuredChild, heart, group, medical and darkness are passed as title card
        /// icons to MissionDisplayStart by the six story missions that set the matching treasure
        /// chest coin. The other missions pass null.
        /// </summary>
        Texture2D injuredChild;
        Texture2D heart;
        Texture2D group;
        Texture2D medical;
        Texture2D darkness;

        //Ankh Particles
        private Vector2 ankhOrigin;
        /// <summary>
        /// Screen point the celebration ankh and its particles are centred on; Update recomputes it
        /// every frame for the split screen layout.
        /// </summary>
        private Vector2 celebAnkhPos;
        /// <summary>
        /// Animation state for one ankh pass. AnkhUp grows the scales and fades the alphas each
        /// Update, DrawMissionManager advances the shadow offsets, and AnkhReset restores these
        /// starting values.
        /// </summary>
        private float celebAnkhScale = 0.0f;
        private float celebAnkhAlpha = 1.0f;
        private float celebAnkhScaleShadow = 0.0f;
        private float celebShadowOffsetX = 0.0f;
        private float celebShadowOffsetY = 0.0f;
        private float celebAnkhAlphaShadow = 0.6f;
        /// <summary>
        /// Scale at which one ankh pass ends. At 0.065 per Update, growing from 0 to 10 takes 154
        /// Updates.
        /// </summary>
        private float celebAnkhScaleMax = 10f;
        private float rescueCelebrateTimer = 0.0f;

        //Mission Actors
        private int numActorsInMission;
        /// <summary>
        /// Count of finished ankh passes in the current mission. Update ends the celebration when
        /// it equals NumOfRescuesPerMission, and MissionResetandSave zeroes it. numActorsInMission
        /// is set by each mission setup and compared with both the kill count and the rescue count.
        /// </summary>
        private int ankhCounter;

        //Cinematics
        public Cinematics kissCinematic;
        /// <summary>
        /// Each cinematic is a separate component created hidden in LoadContent. A mission's full
        /// rescue enables it with its smoke overlay, waits until its state reads Stop, then sets it
        /// back to Play and hides it. kissCinematic serves MotherAndScouts.
        /// </summary>
        public Cinematics injuredChildCinematic;
        public Cinematics fatherAndSonCinematic;
        public Cinematics multipleInjuriesCinematic;
        public Cinematics throughDarknessCinematic;
        public Cinematics groupSaveCinematic;
        /// <summary>
        /// Single-frame 256 by 480 image used by the group save cinematic, where the other
        /// cinematics use animated textures from the screen manager.
        /// </summary>
        private AnimatedTexture groupSaveImage;

        /// <summary>
        /// Set by Update when, after the last ankh pass, the rescues counted this mission equal
        /// numActorsInMission. For missions without a cinematic it only means everyone was rescued.
        /// MissionResetandSave clears it.
        /// </summary>
        public bool endMissionWithCinematic;
        /// <summary>
        /// Set when a running mission's actor list empties with no full rescue pending. The mission
        /// case then reports and moves on; cave missions wait for the main map first. EndGameSad
        /// clears it on every call.
        /// </summary>
        public bool endMissionWithOutCinematic;

        /// <summary>
        /// Pixie dust particle component added to Game.Components. Update enables and shows it only
        /// while an ankh is growing, and switches it off after the last pass of a celebration.
        /// </summary>
        public GenericParticleClass ankhParticles;

        #endregion

        #region Main Methods

        /// <summary>
        /// Stores the collaborators it is given and fetches the SpriteBatch, ContentManager and
        /// AudioManager from Game.Services, so those services must be registered before this
        /// component is built.
        /// </summary>
        public MissionManager(Game game, GameplayScreen gamePlayScreen, Player player, Player2 player2,Dialog dialog, 
            GameMessage gameMessage, GameMessage saveGameMessage, GameMessage missionDisplay, ActorManager actorManager,
            TheHand theHand, TheHand2 theHand2, Helicopter heliCopter, AcidRain acidRain, ScreenManager screenManager, PlayerIndex playerIndex)
            : base(game)
        {
            this.gamePlayScreen = gamePlayScreen;
            this.player = player;
            this.player2 = player2;
            this.dialog = dialog;
            this.gameMessage = gameMessage;
            this.saveGameMessage = saveGameMessage;
            this.missionDisplay = missionDisplay;
            this.actorManager = actorManager;
            this.theHand = theHand;
            this.theHand2 = theHand2;
            this.helicopter = heliCopter;
            this.acidRain = acidRain;
            this.screenManager = screenManager;
            this.playerIndex = playerIndex;

            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

        }

        /// <summary>
        /// Queues the opening text only when a game starts in the Prelude state; Update's Prelude
        /// case waits for that message to close before moving on.
        /// </summary>
        public override void Initialize()
        {
            //Starts Opening Game Message at beginning of the game
            if (StaticGameStates.missionState == StaticGameStates.MissionState.Prelude)
            {
                gameMessage.GameMessageStart(GameMessage.MessageChoice.OpeningText, false, 0.0f);
            }

            base.Initialize();
        }

        /// <summary>
        /// Loads the font and textures, builds the particle system and six cinematics as hidden
        /// components drawn at order 30, and lays out the cave control hint relative to the title
        /// safe area.
        /// </summary>
        protected override void LoadContent()
        {
            // The title safe area is read once, from the viewport active at load time, and reused
            // for ankh and hint placement.
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
            font = content.Load<SpriteFont>("Fonts/DayRoman36");

            HUDSheet = content.Load<Texture2D>("HUD/HUDSheet");

            // Same values as the rectangle the cave entrance mission pushes players and actors out
            // of.
            caveEntranceBlockade = new Rectangle(3540, 1890, 20, 320);

            //Ankh Particle Texture
            handShake = content.Load<Texture2D>("Treasures/HandShakeFinal");
            injuredChild = content.Load<Texture2D>("Treasures/InjuredChildFinal");
            heart = content.Load<Texture2D>("Treasures/HeartFinal");
            group = content.Load<Texture2D>("Treasures/GroupFinal");
            medical = content.Load<Texture2D>("Treasures/MedicalFinal");
            darkness = content.Load<Texture2D>("Treasures/ThroughDarknessFinal");

            //Ankh Particles
            celebAnkhPos = new Vector2(titleSafeArea.Center.X, titleSafeArea.Center.Y);

            // Centre of the 256 by 116 ankh source rectangle used in DrawMissionManager (256 / 2 =
            // 128, 116 / 2 = 58), so the ankh scales about its middle.
            ankhOrigin = new Vector2(128, 58);

            // Added as its own component. Update turns it on while an ankh grows and off when the
            // last ankh of a celebration ends.
            ankhParticles = new GenericParticleClass(Game, 40, "Particle Textures/PixieDust", 50, 200, 0, 0, 2.0f, 7.0f, 0.1f, 0.3f, 10, 20, -1, 1, SpriteBlendMode.Additive, false, 100, true, 0, 360, true, 10, 30, 0, 0, true);
            Game.Components.Add(ankhParticles);


            //Load Cinematics
            kissCinematic = new Cinematics(Game);
            // Every cinematic gets draw order 30, is registered with the game and is immediately
            // disabled and hidden. PlayCinematic1 and PlayCinematic2 are given its textures while
            // it is still hidden, and the mission endings enable it later.
            kissCinematic.DrawOrder = 30;
            Game.Components.Add(kissCinematic);
            kissCinematic.Enabled = kissCinematic.Visible = false;

            kissCinematic.PlayCinematic1(2, true, false, true, screenManager.kissAnimatedTexture1, playerIndex, false);
            kissCinematic.PlayCinematic2(screenManager.kissAnimatedTexture2);

            // The screen manager's animated textures for this cinematic are started here, at load
            // time, not when the mission ends.
            screenManager.kissAnimatedTexture1.Play();
            screenManager.kissAnimatedTexture2.Play();


            // Position and frame size of the image match: (128, 240) is half of the 256 by 480
            // frame loaded below.
            Vector2 groupSaveImagePos = new Vector2(128, 240);
            float groupSaveImageDegree = 0;
            float groupSaveScaler = 1.0f;

            groupSaveImage = new AnimatedTexture(groupSaveImagePos, groupSaveImageDegree, groupSaveScaler);
            groupSaveImage.Load(content, "Cinematics/GroupSaveImage", 1, 1, 256, 480);

            groupSaveCinematic = new Cinematics(Game);
            groupSaveCinematic.DrawOrder = 30;
            Game.Components.Add(groupSaveCinematic);
            groupSaveCinematic.Enabled = groupSaveCinematic.Visible = false;

            groupSaveCinematic.PlayCinematic1(1, true, false, false, groupSaveImage, playerIndex, false);

            injuredChildCinematic = new Cinematics(Game);
            injuredChildCinematic.DrawOrder = 30;
            Game.Components.Add(injuredChildCinematic);
            injuredChildCinematic.Enabled = injuredChildCinematic.Visible = false;

            injuredChildCinematic.PlayCinematic1(1, true, true, false, screenManager.ChildReturnTexture, playerIndex, false);
            screenManager.ChildReturnTexture.Play();

            multipleInjuriesCinematic = new Cinematics(Game);
            multipleInjuriesCinematic.DrawOrder = 30;
            Game.Components.Add(multipleInjuriesCinematic);
            multipleInjuriesCinematic.Enabled = multipleInjuriesCinematic.Visible = false;

            multipleInjuriesCinematic.PlayCinematic1(1, true, true, false, screenManager.injuredManTexture, playerIndex, false);
            screenManager.injuredManTexture.Play();

            throughDarknessCinematic = new Cinematics(Game);
            throughDarknessCinematic.DrawOrder = 30;
            Game.Components.Add(throughDarknessCinematic);
            throughDarknessCinematic.Enabled = throughDarknessCinematic.Visible = false;

            throughDarknessCinematic.PlayCinematic1(1, true, true, false, screenManager.throughDarknessTexture, playerIndex, false);
            screenManager.throughDarknessTexture.Play();

            fatherAndSonCinematic = new Cinematics(Game);
            fatherAndSonCinematic.DrawOrder = 30;
            Game.Components.Add(fatherAndSonCinematic);
            fatherAndSonCinematic.Enabled = fatherAndSonCinematic.Visible = false;

            fatherAndSonCinematic.PlayCinematic1(2, true, false, true, screenManager.handShakeAnimatedTexture1, playerIndex, false);
            fatherAndSonCinematic.PlayCinematic2(screenManager.handShakeAnimatedTexture2);
            screenManager.handShakeAnimatedTexture1.Play();
            screenManager.handShakeAnimatedTexture2.Play();

           
            // The hint is laid out once here. moveOrigin is half the measured text size, so the
            // string is drawn centred on moveStringPos.
            moveString = "Flashlight Right Stick";
            moveOrigin = font.MeasureString(moveString) / 2;
            // Origin at the bottom centre of the stick texture, so leftThumbPos marks where its
            // bottom edge sits.
            leftThumbOrigin = new Vector2(ScreenManager.LeftThumbStick.Width / 2, ScreenManager.LeftThumbStick.Height);
            // Example with a safe area top of 36, text 40 high (moveOrigin.Y 20) and a stick
            // texture 64 high: the stick's bottom-centre anchor lands at Y 36 + 20 + 32 + 10 = 98,
            // and the text's centre at Y 36 + 20 + 64 = 120. Both are centred on the safe area's
            // X.
            leftThumbPos = new Vector2(titleSafeArea.Center.X, titleSafeArea.Top + moveOrigin.Y + leftThumbOrigin.Y / 2 + 10);
            moveStringPos = new Vector2(titleSafeArea.Center.X, titleSafeArea.Top + moveOrigin.Y + leftThumbOrigin.Y);

            base.LoadContent();
        }

        /// <summary>
        /// Runs in a fixed order each frame. It places and advances the rescue ankh, tests whether
        /// the running mission has ended by losing its actor list, then steps the story mission
        /// switch and the challenge mission switch. Because the ending test comes first, the
        /// mission cases see endMissionWithOutCinematic on the same frame it is set.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            rescueCelebrateTimer += elapsedTime;

            //Update Ankh Position for proper screen placement for Split Screen
            if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
            {
                // Vertical split screen shifts the ankh left by half the current viewport width.
                // For example, a safe area centred at X 640 with a 640-wide viewport puts the ankh
                // at X 320. The origin is set to the same 128, 58 in both branches.
                celebAnkhPos = new Vector2(titleSafeArea.Center.X - Game.GraphicsDevice.Viewport.Width / 2, titleSafeArea.Center.Y);
                ankhOrigin = new Vector2(128, 58);
            }
            else
            {
                celebAnkhPos = new Vector2(titleSafeArea.Center.X, titleSafeArea.Center.Y);
                ankhOrigin = new Vector2(128, 58);
            }

            //Call Ankh Up
            if (StaticGameVariables.RescueCelebrate == true)
            {
                // Both lines run on every Update while RescueCelebrate is true, not once per
                // rescue: the helicopter sound stays faded and PlaySound is called again each
                // frame.
                Helicopter.heliSndFadeOut = true;

                audioManager.PlaySound("HeroCelebrationFinal16");

                // One ankh pass. AnkhUp adds 0.065 to the scale per call, so from 0 it takes 154
                // Updates to reach the maximum of 10: 153 steps give 9.945, and the 154th clamps
                // to 10. Particles are added at the ankh centre on each of those frames.
                if (celebAnkhScale < celebAnkhScaleMax)
                {
                    AnkhUp();

                    ankhParticles.Enabled = ankhParticles.Visible = true;

                    UpdateRescueAnkhParticles(celebAnkhPos);
                }
                else
                {
                    // The scale has reached its maximum, so the pass is over: the ankh values
                    // return to their start and one more finished pass is counted.
                    AnkhReset();
                    ankhCounter++;

                    // The celebration lasts one pass per rescue counted this mission. In a
                    // two-actor mission, the first rescue makes NumOfRescuesPerMission 1; one pass
                    // raises ankhCounter to 1 and the celebration stops. The second rescue raises
                    // it to 2, and a second pass brings ankhCounter to 2. If both are rescued
                    // together, the first pass leaves 1 against 2, so a second pass follows before
                    // it stops.
                    if (ankhCounter == StaticGameVariables.NumOfRescuesPerMission)
                    {
                        StaticGameVariables.RescueCelebrate = false;
                        Helicopter.heliSndFadeOut = false;

                        ankhParticles.Enabled = ankhParticles.Visible = false;

                        // A full rescue ends the mission through the cinematic branch of the
                        // current mission case. For example, Father and Son sets
                        // numActorsInMission to 2, so this fires when the pass for the second
                        // rescue finishes. Because the test sits here, after the last pass, the
                        // ending waits for the celebration.
                        if (StaticGameVariables.NumOfRescuesPerMission == numActorsInMission)
                        {
                            endMissionWithCinematic = true;
                        }
                    }
                }

            }

            // Ending by attrition: a running mission whose actor list has emptied, with no
            // celebration in progress and no full rescue pending, is switched Off and flagged so
            // its case reports and moves on. For example, InjuredChild spawns two actors; one
            // rescued and one killed leaves rescues at 1, so no cinematic is flagged, and once
            // both have left the list this branch fires.
            if (inMissionState == InMissionState.On && !StaticGameVariables.RescueCelebrate && actorManager.actorList.Count <= 0 && !endMissionWithCinematic)
            {
                inMissionState = InMissionState.Off;
                endMissionWithOutCinematic = true;

                // Everyone in the mission was killed, so one of the messages below is shown. The
                // mission cases skip their MissionIncomplete message in exactly this case, by
                // comparing the same two counts.
                if (StaticGameVariables.NumOfActorsKilled == numActorsInMission)
                {
                    // The message depends on where the loss happened: cave map or main map. The
                    // final mission gets its own message and penalty on either map.
                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                    {
                        if (StaticGameStates.missionState == StaticGameStates.MissionState.FinalMission)
                        {
                            // Shown for 12 seconds with the Boo sound. Player 2's health is zeroed
                            // only in two-player games.
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.FinalMissionKilledTheChild, true, 12.0f);
                            audioManager.PlaySound("Boo");
                            //Kills Player Character if final mission is missed by killing the child
                            Player.PlayerHealth = 0.0f;
                            if (StaticGameVariables.Is2Player)
                                Player2.PlayerHealth = 0.0f;
                        }

                        else
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryOneKilledCave, true, 12.0f);
                    }

                    else if (StaticGameStates.missionState == StaticGameStates.MissionState.FinalMission)
                    {
                        gameMessage.GameMessageStart(GameMessage.MessageChoice.FinalMissionKilledTheChild, true, 12.0f);
                        audioManager.PlaySound("Boo");
                        //Kills Player Character if final mission is missed by killing the child
                        Player.PlayerHealth = 0.0f;

                        if (StaticGameVariables.Is2Player)
                            Player2.PlayerHealth = 0.0f;
                    }

                    else
                        gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryOneKilledMap, true, 12.0f);

                }
            }

            //This is the beginning of the mission state machine
            switch (StaticGameStates.missionState)
            {
                // Waits until the opening text queued by Initialize has closed. The choice is
                // checked as well, so the close of some other message does not count.
                case StaticGameStates.MissionState.Prelude:
                    if (gameMessage.messageScreen == GameMessage.MessageScreen.Off &&
                        gameMessage.messageChoice == GameMessage.MessageChoice.OpeningText)
                    {
                        // Moves to StartUp on the frame the opening text closes. It clears the
                        // shared GameMessageOn flag, resets the message so the tutorial can start,
                        // sets the helicopter's wander tracking to the high value, and releases
                        // two roaming bears with different settings at the player's cave exit.
                        StaticGameStates.missionState = StaticGameStates.MissionState.StartUp;

                        GameplayScreen.GameMessageOn = false;
                        gameMessage.MessageReset();

                        //Send Angry Bears after the player
                        actorManager.MakeRoamingBear(GameplayScreen.PlayerCaveExitPos, 2.0f, .100f, GameplayScreen.PlayerCaveExitPos, false, -0.2f, 600, 1, 6);
                        actorManager.MakeRoamingBear(GameplayScreen.PlayerCaveExitPos, 1.9f, .050f, GameplayScreen.PlayerCaveExitPos, false, 0.2f, 350, .7f, 8);

                        //Turn off Spot wander min, wand max for start of game
                        helicopter.heliWanderTrackingValue = heliTrackingHigh;
                        helicopter.heliWanderTrackingValueReset = heliTrackingHigh;
                    }


                    break;

                case StaticGameStates.MissionState.StartUp:
                    // Until TutorialComplete is set, this case drives the tutorial. Afterwards it
                    // only sets inMissionState to ChangeMission on every frame; this case itself
                    // never changes missionState.
                    if (StaticGameVariables.TutorialComplete == false)
                    {
                        // Waits until Player.playerAlpha reaches 1, so the first tutorial message
                        // appears only after the player is fully visible. startTutorial keeps it
                        // from being restarted.
                        if (Player.playerAlpha >= 1 && startTutorial == false)
                        {
                            gameMessage.messageChoice = GameMessage.MessageChoice.TutorialOpening;
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.TutorialOpening, false, 0.0f);
                            startTutorial = true;
                        }

                        // Each tutorial message starts the next on the first frame
                        // GameplayScreen.GameMessageOn is false after it. The chain runs
                        // TutorialOpening, TutorialOpening1, TutorialTryZoomOut,
                        // TutorialTryZoomIn, TutorialPressA, RainTip. messageChoice is set by hand
                        // before each GameMessageStart, so this switch sees the new step on the
                        // next frame.
                        switch (gameMessage.messageChoice)
                        {
                            case GameMessage.MessageChoice.TutorialOpening:
                                // Called with false on every frame TutorialOpening is the current
                                // choice; the RainTip step makes the same call with true when the
                                // chain ends.
                                gamePlayScreen.PauseGameComponentsOnOffTutorial(false);
                                if (!GameplayScreen.GameMessageOn)
                                {
                                    gameMessage.messageChoice = GameMessage.MessageChoice.TutorialOpening1;
                                    gameMessage.GameMessageStart(GameMessage.MessageChoice.TutorialOpening1, false, 0.0f);
                                }
                                break;

                            case GameMessage.MessageChoice.TutorialOpening1:
                                if (!GameplayScreen.GameMessageOn)
                                {
                                    gameMessage.messageChoice = GameMessage.MessageChoice.TutorialTryZoomOut;
                                    gameMessage.GameMessageStart(GameMessage.MessageChoice.TutorialTryZoomOut, false, 0.0f);
                                }
                                break;

                            case GameMessage.MessageChoice.TutorialTryZoomOut:
                                if (!GameplayScreen.GameMessageOn)
                                {
                                    gameMessage.messageChoice = GameMessage.MessageChoice.TutorialTryZoomIn;
                                    gameMessage.GameMessageStart(GameMessage.MessageChoice.TutorialTryZoomIn, false, 0.0f);
                                }
                                break;

                            case GameMessage.MessageChoice.TutorialTryZoomIn:
                                if (!GameplayScreen.GameMessageOn)
                                {
                                    gameMessage.messageChoice = GameMessage.MessageChoice.TutorialPressA;
                                    gameMessage.GameMessageStart(GameMessage.MessageChoice.TutorialPressA, false, 0.0f);
                                }
                                break;

                            case GameMessage.MessageChoice.TutorialPressA:
                                if (!GameplayScreen.GameMessageOn)
                                {
                                    gameMessage.messageChoice = GameMessage.MessageChoice.RainTip;
                                    gameMessage.GameMessageStart(GameMessage.MessageChoice.RainTip, false, 0.0f);
                                }
                                break;
                            // Last step. When RainTip closes, the components get the call with
                            // true and TutorialComplete is set, so from the next frame this case
                            // takes its else branch.
                            case GameMessage.MessageChoice.RainTip:
                                if (!GameplayScreen.GameMessageOn)
                                {
                                    //Turn Tutorial Stuff on
                                    gamePlayScreen.PauseGameComponentsOnOffTutorial(true);
                                    StaticGameVariables.TutorialComplete = true;
                                }
                                break;
                        }

                        //Goes here after the tutorial message is ended
                    }
                    else
                        inMissionState = InMissionState.ChangeMission;

                    break;

                // First story mission, and the pattern the others follow. A complete flag skips to
                // the next state. ChangeMission runs setup once and switches to On. DialogDown
                // keeps the helicopter's seek state fixed. Of the two ending flags, one plays a
                // reward cinematic and marks the mission complete; the other reports and moves on
                // without marking it, so a failed mission comes round again on the next loop.
                case StaticGameStates.MissionState.FatherAndSon:

                    if (StaticGameVariables.FatherAndSonComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.CaveEntrance;
                    }
                    else
                    {
                        // One-time setup on the first frame inMissionState is ChangeMission. It
                        // starts the dialog, the title card with the handshake icon, the two
                        // actors near (2000, 4550), the treasure coin and the guiding hands, and
                        // ends with On so it does not repeat.
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.FatherAndSon, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Father And Son", true, missionDisplayDelay, handShake);
                            actorManager.MakeHatMan(new Vector2(2000, 4550), false);
                            actorManager.MakeSon(new Vector2(2000, 4540), false);
                            numActorsInMission = 2;
                            // Main-map mission: cave collision and the post-survival-kit cave
                            // flight are turned off, undoing what a preceding cave mission set.
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;

                            ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.handShakeCoin;

                            // The hand hints start in PointToActor; the second hand is used only
                            // in two-player games.
                            theHand.Enabled = theHand.Visible = true;
                            theHand.handState = TheHand.HandState.PointToActor;

                            if (StaticGameVariables.Is2Player)
                            {
                                theHand2.Enabled = theHand2.Visible = true;
                                theHand2.handState = TheHand2.HandState.PointToActor;
                            }

                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            // Re-applied on every frame the dialog is down, so the helicopter
                            // keeps seeking actors rather than resuming a pattern left over from
                            // an earlier state.
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;
                        }

                        //this checks to make sure the hand is not pointing some place after the mission is over
                        switch (theHand.handState)
                        {
                            // While the hand points at the actor, the timer counts up. Past 10
                            // seconds the hand is shown with a 3 second FollowChopper message and
                            // the timer restarts, so the hint repeats about every 10 seconds until
                            // an actor starts chasing.
                            case TheHand.HandState.PointToActor:
                                handTimer += elapsedTime;

                                if (handTimer > 10)
                                {
                                    theHand.HandIsOn = true;
                                    gameMessage.GameMessageStart(GameMessage.MessageChoice.FollowChopper, true, 3.0f);
                                    handTimer = 0.0f;
                                }


                                // Any actor in the Chasing state moves the hint to the pickup zone
                                // with an 8 second ToPickUpzone message. The loop does not stop at
                                // the first match, so with both actors chasing, the message is
                                // started once per chasing actor in the same frame.
                                foreach (Actor actor in actorManager.actorList)
                                {
                                    if (actor.actorState == Actor.ActorState.Chasing)
                                    {
                                        handTimer = 0.0f;
                                        theHand.HandIsOn = true;
                                        theHand.handState = TheHand.HandState.PointToPickUpZone;
                                        gameMessage.GameMessageStart(GameMessage.MessageChoice.ToPickUpzone, true, 8.0f);
                                    }
                                }

                                break;

                            // At the pickup zone the message repeats every 12 seconds, and once
                            // any actor is marked rescueThisActor the hand is switched Off.
                            case TheHand.HandState.PointToPickUpZone:
                                handTimer += elapsedTime;

                                if (handTimer > 12)
                                {
                                    gameMessage.GameMessageStart(GameMessage.MessageChoice.ToPickUpzone, true, 8.0f);
                                    handTimer = 0.0f;
                                }

                                foreach (Actor actor in actorManager.actorList)
                                {
                                    if (actor.rescueThisActor == true)
                                    {
                                        theHand.HandIsOn = false;
                                        theHand.handState = TheHand.HandState.Off;
                                    }
                                }


                                break;

                            // In Off, the hand component is disabled and hidden only once its
                            // handTrans fade has dropped to 0.01 or below.
                            case TheHand.HandState.Off:
                                if (theHand.handTrans <= 0.01f)
                                    theHand.Enabled = theHand.Visible = false;
                                break;
                        }

                        // Player 2's hand follows the same rules with its own timer, hand2Timer.
                        if (StaticGameVariables.Is2Player)
                        {
                            //this checks to make sure the hand is not pointing some place after the mission is over
                            switch (theHand2.handState)
                            {
                                case TheHand2.HandState.PointToActor:
                                    hand2Timer += elapsedTime;

                                    if (hand2Timer > 10)
                                    {
                                        theHand2.HandIsOn = true;
                                        gameMessage.GameMessageStart(GameMessage.MessageChoice.FollowChopper, true, 3.0f);
                                        hand2Timer = 0.0f;
                                    }


                                    foreach (Actor actor in actorManager.actorList)
                                    {
                                        if (actor.actorState == Actor.ActorState.Chasing)
                                        {
                                            hand2Timer = 0.0f;
                                            theHand2.HandIsOn = true;
                                            theHand2.handState = TheHand2.HandState.PointToPickUpZone;
                                            gameMessage.GameMessageStart(GameMessage.MessageChoice.ToPickUpzone, true, 8.0f);
                                        }
                                    }

                                    break;

                                case TheHand2.HandState.PointToPickUpZone:
                                    hand2Timer += elapsedTime;

                                    if (hand2Timer > 12)
                                    {
                                        gameMessage.GameMessageStart(GameMessage.MessageChoice.ToPickUpzone, true, 8.0f);
                                        hand2Timer = 0.0f;
                                    }

                                    foreach (Actor actor in actorManager.actorList)
                                    {
                                        if (actor.rescueThisActor == true)
                                        {
                                            theHand2.HandIsOn = false;
                                            theHand2.handState = TheHand2.HandState.Off;
                                        }
                                    }


                                    break;

                                case TheHand2.HandState.Off:
                                    if (theHand2.handTrans <= 0.01f)
                                        theHand2.Enabled = theHand2.Visible = false;
                                    break;
                            }
                        }

                        // Full rescue: the cinematic and its smoke overlay are enabled on every
                        // frame until the cinematic reports Stop.
                        if (endMissionWithCinematic)
                        {
                            fatherAndSonCinematic.Enabled = fatherAndSonCinematic.Visible = true;
                            fatherAndSonCinematic.gameScreenSmoke.Enabled = fatherAndSonCinematic.gameScreenSmoke.Visible = true;

                            // The reward is granted once per ending. gameMessageOn stops the extra
                            // flare and the reward message from repeating each frame, and
                            // MissionResetandSave clears it for the next mission.
                            if (gameMessageOn == false)
                            {
                                StaticGameVariables.NumOfFlares++;
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.FatherAndSonReward, true, 10.0f);
                                gameMessageOn = true;
                            }

                            // The helicopter sound is held faded while the cinematic plays and is
                            // released when it finishes.
                            Helicopter.heliSndFadeOut = true;

                            if (fatherAndSonCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                            {
                                // Play is written back before hiding, so a later check of this
                                // cinematic does not read the Stop left from this run.
                                fatherAndSonCinematic.cineMaticState = Cinematics.CimematicState.Play;

                                fatherAndSonCinematic.Enabled = fatherAndSonCinematic.Visible = false;
                                fatherAndSonCinematic.gameScreenSmoke.Enabled = fatherAndSonCinematic.gameScreenSmoke.Visible = false;

                                StaticGameStates.missionState = StaticGameStates.MissionState.CaveEntrance;

                                Helicopter.heliSndFadeOut = false;

                                // The complete flag is set before MissionResetandSave runs its
                                // save. The CaveEntrance case then runs its setup on the next
                                // frame, because inMissionState is now ChangeMission.
                                StaticGameVariables.FatherAndSonComplete = true;

                                MissionResetandSave();

                                ChecksForFinalMission();
                            }
                        }

                        if (endMissionWithOutCinematic)
                        {
                            // MissionIncomplete is skipped when everyone was killed, because the
                            // top of Update already showed an EveryOneKilled message for that
                            // case.
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            // The hands are forced Off so they stop pointing once the mission is
                            // over; their Off case hides them after the fade.
                            theHand.HandIsOn = false;
                            theHand.handState = TheHand.HandState.Off;

                            if (StaticGameVariables.Is2Player)
                            {
                                theHand2.HandIsOn = false;
                                theHand2.handState = TheHand2.HandState.Off;
                            }

                            // The mission moves on without setting FatherAndSonComplete, so it is
                            // played again on the next pass through the mission list.
                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveEntrance;

                            ChecksForFinalMission();
                        }
                    }
                    break;

                // Cave mission pattern. Setup only clears old cave enemies and sets CaveMission;
                // actors and nests are spawned later, on the first frame spent on the cave map. A
                // failed cave mission is finished only after a return to the main map, so
                // endMissionWithOutCinematic can stay set while the players are still underground.
                case StaticGameStates.MissionState.CaveEntrance:
                    if (StaticGameVariables.CaveEntranceComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.InjuredChild;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            // Clears enemies, nests and sounds left from an earlier cave visit
                            // before this mission spawns its own.
                            actorManager.RemoveAllCaveEnemiesNestsAndSounds();
                            dialog.DialogBaseHeli(Dialog.DialogSequence.CaveEntrance, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Into the Dark", true, missionDisplayDelay, null);
                            inMissionState = InMissionState.CaveMission;
                            // Cave collision and the helicopter's post-survival-kit cave flight
                            // are turned on by the cave missions, and off again by the main-map
                            // mission setups.
                            StaticGameVariables.CaveCollisionOn = true;
                            StaticGameVariables.HeliToCavePostSurviveKit = true;
                        }

                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            // While the dialog is down, the helicopter seeks the cave. Spawning
                            // inside the cave switches it to SeekActor.
                            Helicopter.seekState = Helicopter.SeekState.SeekCave;
                        }

                        // Everything in this block applies only while the cave map is loaded; on
                        // any other map the else branch turns the control hint off.
                        if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                        {
                            // Runs once: spawning moves inMissionState to On, so later cave frames
                            // skip this block. The two actors start inside the cave, alongside a
                            // roach nest and a spider nest, and the tip message and control hint
                            // appear at the same moment.
                            if (inMissionState == InMissionState.CaveMission)
                            {
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.CaveEntranceTip, true, 10.0f);
                                drawCaveControlsIcon = true;
                                actorManager.MakeGreyHairMan(new Vector2(1080, 2050), true);
                                actorManager.MakeSon(new Vector2(1080, 2050), true);
                                numActorsInMission = 2;

                                actorManager.MakeEnemyRoachNest(new Vector2(1400, 2050), 10, false);
                                actorManager.MakeEnemySpiderNest(new Vector2(1700, 1890), 10, false);

                                inMissionState = InMissionState.On;

                                //This check chopper state machine to make sure it doesn't default start a previous state.
                                Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                                Helicopter.seekState = Helicopter.SeekState.SeekActor;
                            }

                            //keeps player from falling into random spot into cave
                            if (Player.PlayerRockCollisionRect.Intersects(caveEntranceBlockade))
                            {
                                // Pushes the player out by the smallest move that ends the overlap
                                // with the blockade. The rectangle passed here has the same values
                                // as caveEntranceBlockade.
                                Vector2 translation = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerRockCollisionRect, new Rectangle(3540, 1890, 20, 320));
                                Player.PlayerPos += translation;
                            }

                            if (StaticGameVariables.Is2Player)
                            {
                                //keeps player 2 from falling into random spot into cave
                                if (Player2.PlayerRockCollisionRect.Intersects(caveEntranceBlockade))
                                {
                                    Vector2 translation = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerRockCollisionRect, new Rectangle(3540, 1890, 20, 320));
                                    Player2.PlayerPos += translation;
                                }
                            }

                            // Actors get the same push, so no one passes the blockade while the
                            // cave map is active.
                            foreach (Actor actor in actorManager.actorList)
                            {
                                //keeps actor from falling into random spot into cave
                                if (actor.ActorCollisionRect.Intersects(caveEntranceBlockade))
                                {
                                    Vector2 translation = GameplayScreen.CalcualteMinimumTranslationDistance(actor.ActorCollisionRect, caveEntranceBlockade);
                                    actor.actorPos += translation;
                                }

                            }

                        }
                        else
                            drawCaveControlsIcon = false;

                        // This mission has no cinematic. A full rescue shows EveryoneRescued for
                        // everyoneRescuedDelay seconds, marks the mission complete and advances to
                        // InjuredChild in the same frame.
                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionState = StaticGameStates.MissionState.InjuredChild;
                            Helicopter.heliSndFadeOut = false;
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryoneRescued, true, everyoneRescuedDelay);
                            StaticGameVariables.CaveEntranceComplete = true;
                            MissionResetandSave();
                            ChecksForFinalMission();
                        }

                        // A failed cave mission waits for the main map. Until then this branch is
                        // skipped and the flag stays set.
                        if (endMissionWithOutCinematic && StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.InjuredChild;

                            ChecksForFinalMission();
                        }
                    }

                    break;

                // Main-map mission with an injured child who must be carried. Setup spawns the
                // child and a son at (5000, 1800) and sets the injured child coin. Each frame,
                // DropAndCarryChild handles pickups and drops. A full rescue plays the injured
                // child cinematic.
                case StaticGameStates.MissionState.InjuredChild:
                    if (StaticGameVariables.InjuredChildComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeeperStill;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.InjuredChild, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Minor Sacrifice", true, missionDisplayDelay, injuredChild);
                            actorManager.MakeInjuredChild(new Vector2(5000, 1800), false);
                            actorManager.MakeGroupSon(new Vector2(5000, 1800), false);
                            numActorsInMission = 2;
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;
                            ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.injuredChildCoin;
                            fatherAndSonCinematic.playChestAnime = true;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;
                        }

                        // Every actor is passed in; DropAndCarryChild ignores all but a living
                        // InjuredChild actor.
                        foreach (Actor actor in actorManager.actorList)
                        {
                            DropAndCarryChild(actor);
                        }

                        if (endMissionWithCinematic)
                        {
                            Helicopter.heliSndFadeOut = true;

                            injuredChildCinematic.Enabled = injuredChildCinematic.Visible = true;
                            injuredChildCinematic.gameScreenSmoke.Enabled = injuredChildCinematic.gameScreenSmoke.Visible = true;

                            if (gameMessageOn == false)
                            {
                                StaticGameVariables.NumOfFlares++;
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.InjuredChildReward, true, 10.0f);
                                gameMessageOn = true;
                            }

                            if (injuredChildCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                            {
                                injuredChildCinematic.cineMaticState = Cinematics.CimematicState.Play;

                                injuredChildCinematic.Enabled = injuredChildCinematic.Visible = false;
                                injuredChildCinematic.gameScreenSmoke.Enabled = injuredChildCinematic.gameScreenSmoke.Visible = false;

                                StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeeperStill;

                                Helicopter.heliSndFadeOut = false;

                                StaticGameVariables.InjuredChildComplete = true;

                                MissionResetandSave();

                                ChecksForFinalMission();
                            }
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeeperStill;

                            ChecksForFinalMission();
                        }
                    }
                    break;

                // Second cave mission. It follows the CaveEntrance pattern without the blockade
                // push or the control hint, and the helicopter is sent to SeekFlyAway while the
                // dialog is down.
                case StaticGameStates.MissionState.CaveDeeperStill:
                    if (StaticGameVariables.CaveDeeperStillComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.MotherAndScouts;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            actorManager.RemoveAllCaveEnemiesNestsAndSounds();
                            dialog.DialogBaseHeli(Dialog.DialogSequence.CaveDeeperStill, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Deeper Still", true, missionDisplayDelay, null);
                            inMissionState = InMissionState.CaveMission;
                            StaticGameVariables.CaveCollisionOn = true;
                            StaticGameVariables.HeliToCavePostSurviveKit = true;
                        }

                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekFlyAway;
                        }

                        if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && inMissionState == InMissionState.CaveMission)
                        {

                            // A mother and daughter deep in the cave with three roach and three
                            // spider nests; both actors must be rescued.
                            actorManager.MakeGroupMother(new Vector2(6220, 4240), true);
                            actorManager.MakeGroupDaughter(new Vector2(6230, 4250), true);
                            actorManager.MakeEnemyRoachNest(new Vector2(4230, 3550), 10,false);
                            actorManager.MakeEnemyRoachNest(new Vector2(5400, 3600), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(4800, 3400), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(5200, 4000), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(5050, 2950), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(5900, 1600), 10, false);
                            numActorsInMission = 2;
                            inMissionState = InMissionState.On;

                            //This check chopper state machine to make sure it doesn't default start a previous state.
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;
                        }

                        // No cinematic: a full rescue shows EveryoneRescued for 10 seconds and
                        // advances to MotherAndScouts.
                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionState = StaticGameStates.MissionState.MotherAndScouts;
                            Helicopter.heliSndFadeOut = false;
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryoneRescued, true, 10.0f);
                            StaticGameVariables.CaveDeeperStillComplete = true;
                            MissionResetandSave();
                            ChecksForFinalMission();
                        }

                        if (endMissionWithOutCinematic && StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.MotherAndScouts;

                            ChecksForFinalMission();
                        }

                    }
                    break;

                // Three actors at (8000, 2500) with the heart coin; a full rescue plays the kiss
                // cinematic.
                case StaticGameStates.MissionState.MotherAndScouts:
                    if (StaticGameVariables.MotherAndScoutsComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.InjuredMan;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.MotherAndScouts, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Eternal Gratitude", true, missionDisplayDelay, heart);
                            actorManager.MakeRedHead(new Vector2(8000, 2500), false);
                            actorManager.MakeBoyScout(new Vector2(8000, 2500), false);
                            actorManager.MakeGirlScout(new Vector2(8000, 2500), false);
                            numActorsInMission = 3;
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;
                            ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.heartCoin;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;

                            // Unlike most missions, once the dialog is down the helicopter's
                            // wander tracking drops from the high value 0.3 to the medium 0.1, and
                            // this is written on every such frame.
                            helicopter.heliWanderTrackingValue = heliTrackingMed;
                            helicopter.heliWanderTrackingValueReset = heliTrackingMed;
                        }

                        if (endMissionWithCinematic)
                        {
                            Helicopter.heliSndFadeOut = true;

                            kissCinematic.Enabled = kissCinematic.Visible = true;
                            kissCinematic.gameScreenSmoke.Enabled = kissCinematic.gameScreenSmoke.Visible = true;

                            if (gameMessageOn == false)
                            {
                                StaticGameVariables.NumOfFlares++;
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MotherAndScoutsReward, true, 10.0f);
                                gameMessageOn = true;
                            }

                            if (kissCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                            {
                                kissCinematic.cineMaticState = Cinematics.CimematicState.Play;

                                kissCinematic.Enabled = kissCinematic.Visible = false;
                                kissCinematic.gameScreenSmoke.Enabled = kissCinematic.gameScreenSmoke.Visible = false;

                                StaticGameStates.missionState = StaticGameStates.MissionState.InjuredMan;

                                Helicopter.heliSndFadeOut = false;

                                StaticGameVariables.MotherAndScoutsComplete = true;

                                MissionResetandSave();

                                ChecksForFinalMission();
                            }
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.InjuredMan;

                            ChecksForFinalMission();
                        }
                    }
                    break;

                // A single injured adult at (2000, 4540) who must be carried, handled each frame
                // by DropAndCarryAdult. A full rescue has no cinematic and advances to GroupSave.
                case StaticGameStates.MissionState.InjuredMan:
                    if (StaticGameVariables.InjuredManComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.GroupSave;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.InjuredMan, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Injured Man", true, missionDisplayDelay, null);
                            actorManager.MakeInjuredMan(new Vector2(2000, 4540), false);
                            numActorsInMission = 1;
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;

                            helicopter.heliWanderTrackingValue = heliTrackingMed;
                            helicopter.heliWanderTrackingValueReset = heliTrackingMed;
                        }

                        foreach (Actor actor in actorManager.actorList)
                        {
                            DropAndCarryAdult(actor);
                        }

                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionState = StaticGameStates.MissionState.GroupSave;
                            Helicopter.heliSndFadeOut = false;
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryoneRescued, true, 10.0f);
                            StaticGameVariables.InjuredManComplete = true;
                            MissionResetandSave();
                            ChecksForFinalMission();
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.GroupSave;

                            ChecksForFinalMission();
                        }
                    }
                    break;

                // Four family actors start hidden near (7840, 620) and are respawned and shown the
                // first time player 1 touches the cabin rectangle. A full rescue plays the group
                // save cinematic.
                case StaticGameStates.MissionState.GroupSave:
                    if (StaticGameVariables.GroupSaveComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeepEchoes;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.GroupSave, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Needs of the Many", true, missionDisplayDelay, group);
                            actorManager.MakeGroupFather(new Vector2(7840, 620), false);
                            actorManager.MakeGroupMother(new Vector2(7850, 625), false);
                            actorManager.MakeGroupSon(new Vector2(7860, 625), false);
                            actorManager.MakeGroupDaughter(new Vector2(7860, 625), false);

                            // The actors are hidden as soon as they are spawned and stay undrawn
                            // until the cabin respawn below.
                            foreach (Actor actor in actorManager.actorList)
                            {
                                actor.drawActor = false;
                            }

                            numActorsInMission = 4;
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;
                            ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.groupCoin;

                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekFlyAway;
                        }

                        // First contact with the cabin clears the actor list and spawns the four
                        // again at the same spots. The actor manager's draw order is 11 while
                        // player 1 stays in the rectangle, and
                        // GameplayScreen.ActorManagerDrawOrderReset is restored once player 1
                        // leaves. Because the list is refilled in the same call, the empty-list
                        // check at the top of the next Update still sees four actors.
                        if (Player.PlayerCollisionRect.Intersects(FrontOfPlayer.cabinPlayerCollisionRect))
                        {
                            if (!isCabinColliding)
                            {
                                actorManager.actorList.Clear();

                                actorManager.DrawOrder = 11;
                                actorManager.MakeGroupFather(new Vector2(7840, 620), false);
                                actorManager.MakeGroupMother(new Vector2(7850, 625), false);
                                actorManager.MakeGroupSon(new Vector2(7860, 625), false);
                                actorManager.MakeGroupDaughter(new Vector2(7860, 625), false);

                                isCabinColliding = true;
                            }
                        }
                        else
                            actorManager.DrawOrder = GameplayScreen.ActorManagerDrawOrderReset;


                        if (endMissionWithCinematic)
                        {
                            Helicopter.heliSndFadeOut = true;

                            groupSaveCinematic.Enabled = groupSaveCinematic.Visible = true;
                            groupSaveCinematic.gameScreenSmoke.Enabled = groupSaveCinematic.gameScreenSmoke.Visible = true;

                            if (gameMessageOn == false)
                            {
                                StaticGameVariables.NumOfFlares++;
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.GroupSaveReward, true, 10.0f);
                                gameMessageOn = true;
                            }

                            if (groupSaveCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                            {
                                groupSaveCinematic.cineMaticState = Cinematics.CimematicState.Play;

                                groupSaveCinematic.Enabled = groupSaveCinematic.Visible = false;
                                groupSaveCinematic.gameScreenSmoke.Enabled = groupSaveCinematic.gameScreenSmoke.Visible = false;

                                StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeepEchoes;

                                Helicopter.heliSndFadeOut = false;

                                StaticGameVariables.GroupSaveComplete = true;

                                MissionResetandSave();

                                ChecksForFinalMission();
                            }
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeepEchoes;

                            // The cabin latch is cleared here, on the failed ending, so a replay
                            // of this mission can respawn the family again.
                            isCabinColliding = false;
                            ChecksForFinalMission();
                        }
                    }
                    break;

                // Third cave mission: three adults near (8700, 3700) and nine nests, following the
                // cave pattern, with the helicopter seeking the cave while the dialog is down.
                case StaticGameStates.MissionState.CaveDeepEchoes:
                    if (StaticGameVariables.CaveDeepEchoesComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.SpreadOut;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;
                            actorManager.RemoveAllCaveEnemiesNestsAndSounds();
                            dialog.DialogBaseHeli(Dialog.DialogSequence.CaveDeepEchoes, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Deep Echoes", true, missionDisplayDelay, null);
                            inMissionState = InMissionState.CaveMission;
                            StaticGameVariables.CaveCollisionOn = true;
                            StaticGameVariables.HeliToCavePostSurviveKit = true;
                        }

                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekCave;
                        }

                        if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && inMissionState == InMissionState.CaveMission)
                        {
                            actorManager.MakeRedHead(new Vector2(8700, 3700), true);
                            actorManager.MakeGreyHairMan(new Vector2(8705, 3700), true);
                            actorManager.MakeHatMan(new Vector2(8715, 3700), true);
                            actorManager.MakeEnemySpiderNest(new Vector2(2080, 2180), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(4690, 2800), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(6150, 3340), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(8250, 3330), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(8500, 1990), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(8700, 4000), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(4400, 950), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(9057, 2919), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(8064, 1303), 10, false);
                            numActorsInMission = 3;
                            inMissionState = InMissionState.On;

                            //This check chopper state machine to make sure it doesn't default start a previous state.
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;
                        }

                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionState = StaticGameStates.MissionState.SpreadOut;
                            Helicopter.heliSndFadeOut = false;
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryoneRescued, true, 10.0f);
                            StaticGameVariables.CaveDeepEchoesComplete = true;
                            MissionResetandSave();
                            ChecksForFinalMission();
                        }

                        if (endMissionWithOutCinematic && StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.SpreadOut;

                            ChecksForFinalMission();
                        }
                    }
                    break;

                // Five actors placed far apart across the main map. A full rescue has no cinematic
                // and advances to MultipleInjuries.
                case StaticGameStates.MissionState.SpreadOut:
                    if (StaticGameVariables.SpreadOutComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.MultipleInjuries;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.Spreadout, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Spread Out", true, missionDisplayDelay, null);
                            actorManager.MakeGreyHairMan(new Vector2(3800, 2400), false);
                            actorManager.MakeGroupDaughter(new Vector2(3600, 650), false);
                            actorManager.MakeRedHead(new Vector2(8200, 560), false);
                            actorManager.MakeHatMan(new Vector2(6700, 4100), false);
                            actorManager.MakeGroupMother(new Vector2(4800, 4600), false);
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            numActorsInMission = 5;
                            StaticGameVariables.CaveCollisionOn = false;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;
                        }

                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionState = StaticGameStates.MissionState.MultipleInjuries;
                            Helicopter.heliSndFadeOut = false;
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryoneRescued, true, 10.0f);
                            StaticGameVariables.SpreadOutComplete = true;
                            MissionResetandSave();
                            ChecksForFinalMission();
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.MultipleInjuries;

                            ChecksForFinalMission();
                        }
                    }
                    break;

                // Four actors at (6000, 3900), including an injured adult and an injured child, so
                // both carry helpers run for every actor. A full rescue plays the multiple
                // injuries cinematic.
                case StaticGameStates.MissionState.MultipleInjuries:
                    if (StaticGameVariables.MultipleInjuriesComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.SingleMan;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.MultipleInjuries, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Order of the Cross", true, missionDisplayDelay, medical);
                            actorManager.MakeInjuredMan(new Vector2(6000, 3900), false);
                            actorManager.MakeInjuredChild(new Vector2(6000, 3900), false);
                            actorManager.MakeRedHead(new Vector2(6000, 3900), false);
                            actorManager.MakeGroupSon(new Vector2(6000, 3900), false);
                            numActorsInMission = 4;
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;
                            ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.medicalCoin;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;
                        }

                        foreach (Actor actor in actorManager.actorList)
                        {
                            DropAndCarryAdult(actor);
                            DropAndCarryChild(actor);
                        }

                        if (endMissionWithCinematic)
                        {
                            Helicopter.heliSndFadeOut = true;

                            multipleInjuriesCinematic.Visible = multipleInjuriesCinematic.Enabled = true;
                            multipleInjuriesCinematic.gameScreenSmoke.Visible = multipleInjuriesCinematic.gameScreenSmoke.Enabled = true;

                            if (gameMessageOn == false)
                            {
                                StaticGameVariables.NumOfFlares++;
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MultipleInjuriesReward, true, 10.0f);
                                gameMessageOn = true;
                            }

                            if (multipleInjuriesCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                            {
                                multipleInjuriesCinematic.cineMaticState = Cinematics.CimematicState.Play;

                                multipleInjuriesCinematic.Visible = multipleInjuriesCinematic.Enabled = false;
                                multipleInjuriesCinematic.gameScreenSmoke.Visible = multipleInjuriesCinematic.gameScreenSmoke.Enabled = false;

                                StaticGameStates.missionState = StaticGameStates.MissionState.SingleMan;

                                Helicopter.heliSndFadeOut = false;

                                StaticGameVariables.MultipleInjuriesComplete = true;

                                MissionResetandSave();

                                ChecksForFinalMission();
                            }
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.SingleMan;

                            ChecksForFinalMission();
                        }
                    }
                    break;

                // One actor at (3000, 3540), with the helicopter sent to SeekFlyAway while the
                // dialog is down. Unlike the other main-map setups, it leaves
                // HeliToCavePostSurviveKit as it was.
                case StaticGameStates.MissionState.SingleMan:
                    if (StaticGameVariables.SingleManComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.CaveThroughDarkness;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.SingleMan, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("One Lone Guy", true, missionDisplayDelay, null);
                            actorManager.MakeGreyHairMan(new Vector2(3000, 3540), false);
                            numActorsInMission = 1;
                            StaticGameVariables.CaveCollisionOn = false;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekFlyAway;
                        }


                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveThroughDarkness;
                            Helicopter.heliSndFadeOut = false;
                            gameMessage.GameMessageStart(GameMessage.MessageChoice.EveryoneRescued, true, 10.0f);
                            StaticGameVariables.SingleManComplete = true;
                            MissionResetandSave();
                            ChecksForFinalMission();
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            MissionResetandSave();

                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveThroughDarkness;

                            ChecksForFinalMission();
                        }
                    }
                    break;


                // Last story mission in the loop and the point where the final mission is decided.
                // When it is already complete, it jumps to FatherAndSon and asks
                // ChecksForFinalMission again. If every story mission is complete, the cases skip
                // one step per frame round the loop and run this check each time round.
                case StaticGameStates.MissionState.CaveThroughDarkness:
                    if (StaticGameVariables.CaveThroughDarknessComplete)
                    {
                        StaticGameStates.missionState = StaticGameStates.MissionState.FatherAndSon;
                        ChecksForFinalMission();
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {

                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            actorManager.RemoveAllCaveEnemiesNestsAndSounds();
                            dialog.DialogBaseHeli(Dialog.DialogSequence.CaveThroughDarkness, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Through Darkness", true, missionDisplayDelay, darkness);
                            inMissionState = InMissionState.CaveMission;
                            StaticGameVariables.CaveCollisionOn = true;
                            StaticGameVariables.HeliToCavePostSurviveKit = true;
                            ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.throughDarknessCoin;
                        }

                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekCave;
                        }

                        if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && inMissionState == InMissionState.CaveMission)
                        {
                            actorManager.MakeRedHead(new Vector2(9000, 1250), true);
                            actorManager.MakeInjuredMan(new Vector2(9005, 1255), true);
                            actorManager.MakeHatMan(new Vector2(9000, 1260), true);
                            actorManager.MakeEnemyRoachNest(new Vector2(6180, 3590), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(5900, 1490), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(4350, 1530), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(8670, 1350), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(8210, 1610), 10, false);
                            actorManager.MakeEnemySpiderNest(new Vector2(9000, 850), 10, false);
                            actorManager.MakeEnemyRoachNest(new Vector2(8670, 1350), 10, false);
                            actorManager.MakeRoamingBear(new Vector2(8200, 1900), 2.0f, .200f, new Vector2(8200, 3000), true, -0.2f, 1000, 1, 6);
                            numActorsInMission = 3;
                            inMissionState = InMissionState.On;

                            //This check chopper state machine to make sure it doesn't default start a previous state.
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;

                        }

                        foreach (Actor actor in actorManager.actorList)
                        {
                            DropAndCarryAdult(actor);
                        }

                        if (endMissionWithCinematic)
                        {
                            Helicopter.heliSndFadeOut = true;

                            throughDarknessCinematic.Visible = throughDarknessCinematic.Enabled = true;
                            throughDarknessCinematic.gameScreenSmoke.Visible = throughDarknessCinematic.gameScreenSmoke.Enabled = true;

                            if (gameMessageOn == false)
                            {
                                StaticGameVariables.NumOfFlares++;
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.CaveThroughDarknessReward, true, 10.0f);
                                gameMessageOn = true;
                            }

                            if (throughDarknessCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                            {
                                throughDarknessCinematic.cineMaticState = Cinematics.CimematicState.Play;

                                throughDarknessCinematic.Visible = throughDarknessCinematic.Enabled = false;
                                throughDarknessCinematic.gameScreenSmoke.Visible = throughDarknessCinematic.gameScreenSmoke.Enabled = false;

                                Helicopter.heliSndFadeOut = false;

                                StaticGameVariables.CaveThroughDarknessComplete = true;

                                MissionResetandSave();

                                // Neither ending sets missionState. ChecksForFinalMission does it:
                                // to FinalMission, or, with the conditions unmet, back to
                                // FatherAndSon with the denied message. AllMissionsPlayedOnce is
                                // set first because that check does nothing while it is false.
                                StaticGameVariables.AllMissionsPlayedOnce = true;

                                ChecksForFinalMission();
                            }
                        }

                        // The failed ending sets AllMissionsPlayedOnce too, so reaching the end of
                        // the list opens the final mission check whether or not this mission was
                        // completed.
                        if (endMissionWithOutCinematic && StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                        {
                            //end the cave mission into the final mission
                            MissionResetandSave();

                            StaticGameVariables.AllMissionsPlayedOnce = true;

                            ChecksForFinalMission();
                        }
                    }

                    break;

                // Final mission: the injured child waits deep in the cave and must be carried out
                // to the helicopter. It has no complete flag. A full rescue moves to EndGame, and
                // a failure on the main map restarts this same state.
                case StaticGameStates.MissionState.FinalMission:
                    // One-time setup: it clears cave enemies, starts the final dialog and the Hero
                    // title card, sends the helicopter toward the cave, turns the cave flags on
                    // and clears both carry latches used by EndGameSad.
                    if (inMissionState == InMissionState.ChangeMission)
                    {
                        //Turn Spot wander min, wand max
                        helicopter.heliWanderTrackingValue = heliTrackingHigh;
                        helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                        actorManager.RemoveAllCaveEnemiesNestsAndSounds();
                        dialog.DialogBaseHeli(Dialog.DialogSequence.FinalMission, false);
                        missionDisplay.Enabled = missionDisplay.Visible = true;
                        missionDisplay.MissionDisplayStart("Hero", true, missionDisplayDelay, null);

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                        Helicopter.seekState = Helicopter.SeekState.SeekCave;
                        inMissionState = InMissionState.CaveMission;
                        StaticGameVariables.CaveCollisionOn = true;
                        StaticGameVariables.HeliToCavePostSurviveKit = true;
                        playerIsCarrying = false;
                        player2IsCarrying = false;
                    }

                    // Spawns once on reaching the cave map: the injured child alone at (8700,
                    // 3700) among six nests and a roaming bear, with one actor to rescue.
                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && inMissionState == InMissionState.CaveMission)
                    {
                        //This activates the last child death sequence
                        actorManager.MakeInjuredChild(new Vector2(8700, 3700), true);
                        actorManager.MakeEnemySpiderNest(new Vector2(2080, 2180), 10, false);
                        actorManager.MakeEnemyRoachNest(new Vector2(4690, 2800), 10, false);
                        actorManager.MakeEnemySpiderNest(new Vector2(6150, 3340), 10, false);
                        actorManager.MakeEnemyRoachNest(new Vector2(8250, 3330), 10, false);
                        actorManager.MakeEnemySpiderNest(new Vector2(8500, 4100), 10, false);
                        actorManager.MakeEnemyRoachNest(new Vector2(8700, 4000), 10, false);
                        actorManager.MakeRoamingBear(new Vector2(8200, 3980), 2.0f, 2.300f, new Vector2(8200, 3980), true, -0.2f, 10000, 1, 6);
                        numActorsInMission = 1;
                        inMissionState = InMissionState.On;

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                        Helicopter.seekState = Helicopter.SeekState.SeekCave;
                    }

                    // The child is carried with DropAndCarryChild, as in the InjuredChild mission.
                    foreach (Actor actor in actorManager.actorList)
                    {
                        DropAndCarryChild(actor);
                    }

                    //This activates the rescue once the player carries the child out of the cave
                    if (player.rescueState == Player.RescueState.CarryChild && StaticGameStates.mapState == StaticGameStates.MapState.MainMap
                        && Helicopter.helicopterState != Helicopter.HelicopterState.Rescue)
                    {
                        // Called on every frame player 1 carries the child on the main map, until
                        // the helicopter enters its Rescue state.
                        BeginFinalMissionRescue();
                    }

                    if (Helicopter.helicopterState == Helicopter.HelicopterState.Rescue)
                    {
                        // Reaching the basket while still carrying the child pauses the game,
                        // starts the rescue message and then the decision dialog.
                        if (helicopter.basketRect.Intersects(Player.PlayerCollisionRect)
                            && player.rescueState == Player.RescueState.CarryChild)
                        {
                            StartFinalMissionMessages();
                        }

                        // endGameHappy or endGameSad selects the ending applied to each remaining
                        // actor on every frame while the helicopter is in Rescue; with neither
                        // set, nothing happens here.
                        foreach (Actor actor in actorManager.actorList)
                        {
                            if (endGameHappy)
                                EndGameHappy(actor);

                            if (endGameSad)
                                EndGameSad(actor);
                        }

                    }

                    // Player 2 can trigger the same run and basket steps. The ending calls are
                    // made only in player 1's block above.
                    if (StaticGameVariables.Is2Player)
                    {

                        //This activates the rescue once player 2 carries the child out of the cave

                        if (player2.rescueState == Player2.RescueState.CarryChild && StaticGameStates.mapState == StaticGameStates.MapState.MainMap
                            && Helicopter.helicopterState != Helicopter.HelicopterState.Rescue)
                        {
                            BeginFinalMissionRescue();
                        }


                        if (Helicopter.helicopterState == Helicopter.HelicopterState.Rescue)
                        {
                            if (helicopter.basketRect.Intersects(Player2.PlayerCollisionRect)
                                && player2.rescueState == Player2.RescueState.CarryChild)
                            {
                                StartFinalMissionMessages();
                            }
                        }
                    }

                    // Happy ending trace: EndGameHappy counts one rescue and starts the
                    // celebration. After its single ankh pass, NumOfRescuesPerMission 1 equals
                    // numActorsInMission 1, which sets this flag.
                    if (endMissionWithCinematic)
                    {
                        //Ends the Final Mission and starts the game end sequence
                        StaticGameStates.missionState = StaticGameStates.MissionState.EndGame;
                    }

                    // A failure back on the main map resets and saves. The helicopter and every
                    // enemy are set back toward ordinary chase values, enemies are moved to the
                    // cave's outside position, and missionState is set to FinalMission again, so
                    // the setup runs on the next frame.
                    if (endMissionWithOutCinematic && StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    {
                        //Killed the child and mother and out of cave
                        MissionResetandSave();

                        helicopter.heliSpeedMax = 6;
                        helicopter.heliChaseDistance = 350;
                        helicopter.maxSpotSpeed = 7;
                        helicopter.spotChaseDistance = 500;

                        foreach (Enemy enemy in actorManager.enemyList)
                        {
                            enemy.enemyPos = new Vector2(Terrain.caveOutsidePos.X, Terrain.caveOutsidePos.Y);
                            enemy.enemyChaseDistance = 600;
                            enemy.enemyChaseDistance = 350;
                            enemy.maxEnemySpeed = 2;
                            enemy.maxEnemySpeedReset = 2;
                            enemy.enemyTurnSpeed = 0.1f;
                        }

                        //This resets the Final Mission
                        StaticGameStates.missionState = StaticGameStates.MissionState.FinalMission;                        
                    }
                    break;

                // Rolls the end credits once: the happy version for 7 seconds when endGameHappy is
                // set, otherwise the sad version for 10 seconds.
                case StaticGameStates.MissionState.EndGame:
                    if (endGameHappy)
                    {
                        if (endGameCreditsOn == false)
                        {
                            gamePlayScreen.EndCredits(7.0f, "Happy");
                            endGameCreditsOn = true;
                        }
                    }
                    else
                    {
                        if (endGameCreditsOn == false)
                        {
                            gamePlayScreen.EndCredits(10.0f, "Sad");
                            endGameCreditsOn = true;
                        }
                    }
                    break;

            }



            //this check for challenge missions
            switch (StaticGameStates.missionChallengeState)
            {
                // Challenge missions run in this second switch on the same frame as the story
                // switch. They share inMissionState, numActorsInMission, the ending flags and
                // MissionResetandSave with it. They cycle through BearTrap, EndlessHoard and
                // Trauma, skipping completed ones. Either ending advances, but only a full rescue
                // sets the complete flag, and both endings call ChecksForChallengeMissions.
                case StaticGameStates.MissionChallengeState.BearTrap:
                    if (StaticGameVariables.BearTrapComplete)
                    {
                        StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.EndlessHoard;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.BearTrap, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Bear Trap", true, missionDisplayDelay, null);
                            // The three actors of MotherAndScouts plus the same two roaming bears
                            // that the opening releases at the player's cave exit.
                            actorManager.MakeRedHead(new Vector2(8000, 2500), false);
                            actorManager.MakeBoyScout(new Vector2(8000, 2500), false);
                            actorManager.MakeGirlScout(new Vector2(8000, 2500), false);
                            //Send Angry Bears after the player
                            actorManager.MakeRoamingBear(GameplayScreen.PlayerCaveExitPos, 2.0f, .100f, GameplayScreen.PlayerCaveExitPos, false, -0.2f, 600, 1, 6);
                            actorManager.MakeRoamingBear(GameplayScreen.PlayerCaveExitPos, 1.9f, .050f, GameplayScreen.PlayerCaveExitPos, false, 0.2f, 350, .7f, 8);
                            numActorsInMission = 3;
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;

                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;
                        }

                        // No cinematic or reward message: a full rescue marks the challenge
                        // complete and moves to EndlessHoard.
                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.EndlessHoard;

                            StaticGameVariables.BearTrapComplete = true;

                            MissionResetandSave();

                            ChecksForChallengeMissions();
                        }

                        // A failed challenge also moves on, leaving BearTrapComplete false, so the
                        // challenge comes round again in a later cycle.
                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.EndlessHoard;

                            MissionResetandSave();

                            ChecksForChallengeMissions();
                        }
                    }
                    break;

                // Cave challenge: the CaveDeepEchoes actor and nest layout plus the
                // CaveThroughDarkness roaming bear, with every nest created with its last argument
                // true instead of false.
                case StaticGameStates.MissionChallengeState.EndlessHoard:
                    if (StaticGameVariables.EndlessHoardComplete)
                    {
                        StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.Trauma;
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.EndlessHoard, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Endless Hoard", true, missionDisplayDelay, null);
                            inMissionState = InMissionState.CaveMission;
                            StaticGameVariables.CaveCollisionOn = true;
                            StaticGameVariables.HeliToCavePostSurviveKit = true;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekCave;
                        }

                        if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && inMissionState == InMissionState.CaveMission)
                        {
                            actorManager.MakeRedHead(new Vector2(8700, 3700), true);
                            actorManager.MakeGreyHairMan(new Vector2(8705, 3700), true);
                            actorManager.MakeHatMan(new Vector2(8715, 3700), true);
                            actorManager.MakeEnemySpiderNest(new Vector2(2080, 2180), 10, true);
                            actorManager.MakeEnemyRoachNest(new Vector2(4690, 2800), 10, true);
                            actorManager.MakeEnemySpiderNest(new Vector2(6150, 3340), 10, true);
                            actorManager.MakeEnemyRoachNest(new Vector2(8250, 3330), 10, true);
                            actorManager.MakeEnemySpiderNest(new Vector2(8500, 1990), 10, true);
                            actorManager.MakeEnemyRoachNest(new Vector2(8700, 4000), 10, true);
                            actorManager.MakeEnemyRoachNest(new Vector2(4400, 950), 10, true);
                            actorManager.MakeEnemyRoachNest(new Vector2(9057, 2919), 10, true);
                            actorManager.MakeEnemySpiderNest(new Vector2(8064, 1303), 10, true);
                            actorManager.MakeRoamingBear(new Vector2(8200, 1900), 2.0f, .200f, new Vector2(8200, 3000), true, -0.2f, 1000, 1, 6);
                            numActorsInMission = 3;
                            inMissionState = InMissionState.On;

                            //This check chopper state machine to make sure it doesn't default start a previous state.
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;

                        }

                        if (endMissionWithCinematic)
                        {
                            StaticGameVariables.EndlessHoardComplete = true;

                            StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.Trauma;

                            MissionResetandSave();

                            ChecksForChallengeMissions();
                        }

                        if (endMissionWithOutCinematic && StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.Trauma;

                            MissionResetandSave();

                            ChecksForChallengeMissions();
                        }
                    }

                    break;

                // Main-map challenge with eight actors, carried with both helpers, and the medical
                // coin as treasure.
                case StaticGameStates.MissionChallengeState.Trauma:
                    // When Trauma is already complete, the machine wraps to BearTrap and checks
                    // completion again, so three completed challenges lead to EndChallengeGame.
                    if (StaticGameVariables.TraumaComplete)
                    {
                        StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.BearTrap;
                        ChecksForChallengeMissions();
                    }
                    else
                    {
                        if (inMissionState == InMissionState.ChangeMission)
                        {
                            //Turn Spot wander min, wand max
                            helicopter.heliWanderTrackingValue = heliTrackingHigh;
                            helicopter.heliWanderTrackingValueReset = heliTrackingHigh;

                            dialog.DialogBaseHeli(Dialog.DialogSequence.Trauma, false);
                            missionDisplay.Enabled = missionDisplay.Visible = true;
                            missionDisplay.MissionDisplayStart("Trauma", true, missionDisplayDelay, null);
                            actorManager.MakeInjuredMan(new Vector2(6000, 3900), false);
                            actorManager.MakeGreyHairMan(new Vector2(6000, 3900), false);
                            actorManager.MakeRedHead(new Vector2(6000, 3900), false);
                            actorManager.MakeBoyScout(new Vector2(6000, 3900), false);
                            actorManager.MakeInjuredChild(new Vector2(6600, 650), false);
                            actorManager.MakeGroupSon(new Vector2(6600, 650), false);
                            actorManager.MakeGroupDaughter(new Vector2(6600, 650), false);
                            actorManager.MakeGirlScout(new Vector2(6600, 650), false);
                            // Two groups of four, so a full rescue needs eight counted rescues.
                            numActorsInMission = 8;
                            StaticGameVariables.HeliToCavePostSurviveKit = false;
                            StaticGameVariables.CaveCollisionOn = false;
                            ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.medicalCoin;
                            inMissionState = InMissionState.On;
                        }

                        //This check chopper state machine to make sure it doesn't default start a previous state.
                        if (dialog.dialogScreen == Dialog.DialogScreen.DialogDown)
                        {
                            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                            Helicopter.seekState = Helicopter.SeekState.SeekActor;
                        }

                        foreach (Actor actor in actorManager.actorList)
                        {
                            DropAndCarryAdult(actor);
                            DropAndCarryChild(actor);
                        }

                        if (endMissionWithCinematic)
                        {
                            StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.BearTrap;
                            StaticGameVariables.TraumaComplete = true;
                            MissionResetandSave();
                            ChecksForChallengeMissions();
                        }

                        if (endMissionWithOutCinematic)
                        {
                            if (StaticGameVariables.NumOfActorsKilled != numActorsInMission)
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.MissionIncomplete, true, 10.0f);

                            StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.BearTrap;

                            MissionResetandSave();

                            ChecksForChallengeMissions();
                        }
                    }

                    break;

                // Reached from ChecksForChallengeMissions; rolls the happy credits once, for 7
                // seconds.
                case StaticGameStates.MissionChallengeState.EndChallengeGame:
                    if (endGameCreditsOn == false)
                    {
                        gamePlayScreen.EndCredits(7.0f, "Happy");
                        endGameCreditsOn = true;
                    }
                    break;
            }

            base.Update(gameTime);
        }


        /// <summary>
        /// Draws the overlay into viewPort1, and into viewPort2 as well when split screen is on.
        /// Both passes use the same screen positions within their own viewport.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Viewport = Engine.viewPort1;
            DrawMissionManager(gameTime);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawMissionManager(gameTime);
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the celebration ankh with its shadow while RescueCelebrate is set, and the pulsing
        /// cave control hint while drawCaveControlsIcon is set, in one alpha-blended batch.
        /// </summary>
        public void DrawMissionManager(GameTime gameTime)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            
            //Draw Ankh
            if (StaticGameVariables.RescueCelebrate == true)
            {
                // The shadow offset grows here, in drawing, by 2 pixels per call. With split
                // screen on it grows 4 pixels per frame. AnkhReset zeroes it at the end of each
                // pass.
                celebShadowOffsetX += 2.0f;
                celebShadowOffsetY += 2.0f;

                // The shadow is drawn first and the ankh over it. Both take the 256 by 116 cell at
                // (1024, 0) of HUD.HUDSheet with the centre origin; the shadow uses its own
                // faster-growing scale and fading alpha.
                spriteBatch.Draw(HUD.HUDSheet, new Vector2(celebAnkhPos.X + celebShadowOffsetX, celebAnkhPos.Y + celebShadowOffsetY), new Rectangle(1024, 0, 256, 116), 
                    new Color(0, 0, 0, celebAnkhAlphaShadow), 0f, ankhOrigin, celebAnkhScaleShadow, SpriteEffects.None, 0f);
                spriteBatch.Draw(HUD.HUDSheet, celebAnkhPos, new Rectangle(1024, 0, 256, 116), 
                    new Color(1, 1, 1, celebAnkhAlpha), 0f, ankhOrigin, celebAnkhScale, SpriteEffects.None, 0f);
            }

            if (drawCaveControlsIcon)
            {
                float scale = 1.0f;
                
                

                // Calculate an oscillating scale value
                double time = gameTime.TotalGameTime.TotalSeconds;
                // Math.Sin gives -1 to 1, so oscillation runs from 0 to 2 and scale from 1.0 to
                // 1.1, about once every 1.05 seconds (2π / 6). The text draws at that scale minus
                // 0.2, giving 0.8 to 0.9, and the stick at plus 0.2, giving 1.2 to 1.3.
                float oscillation = (float)Math.Sin(time * 6) + 1;
                scale += oscillation * 0.05f;

                // A copy offset by (1, 2) is drawn first, then the white text over it.
                spriteBatch.DrawString(font, moveString, new Vector2(moveStringPos.X + 1, moveStringPos.Y + 2), new Color(0, 0, 0, 0), 0.0f, moveOrigin, scale - 0.2f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, moveString, moveStringPos, new Color(255, 255, 255, 255), 0.0f, moveOrigin, scale - 0.2f, SpriteEffects.None, 0f);

                spriteBatch.Draw(ScreenManager.LeftThumbStick, leftThumbPos, null, new Color(255, 255, 255, 255), 0f, leftThumbOrigin, scale + 0.2f, SpriteEffects.None, 0f);
            }

            spriteBatch.End();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Marks all twelve story missions complete. ChecksForFinalMission calls it when the final
        /// mission opens, so any regular story case that runs afterwards takes its complete branch
        /// and skips ahead.
        /// </summary>
        private void CompleteAllMissions()
        {
            StaticGameVariables.FatherAndSonComplete = true;
            StaticGameVariables.CaveEntranceComplete = true;
            StaticGameVariables.InjuredChildComplete = true;
            StaticGameVariables.CaveDeeperStillComplete = true;
            StaticGameVariables.MotherAndScoutsComplete = true;
            StaticGameVariables.InjuredManComplete = true;
            StaticGameVariables.GroupSaveComplete = true;
            StaticGameVariables.CaveDeepEchoesComplete = true;
            StaticGameVariables.SpreadOutComplete = true;
            StaticGameVariables.MultipleInjuriesComplete = true;
            StaticGameVariables.SingleManComplete = true;
            StaticGameVariables.CaveThroughDarknessComplete = true;
        }

        /// <summary>
        /// Puts player 1 into CarryChild and hides the child at the player's position.
        /// DropAndCarryChild calls it on each frame their rectangles overlap under its pickup
        /// conditions.
        /// </summary>
        private void PlayerInjuredChildCollision(Actor actor)
        {
            player.rescueState = Player.RescueState.CarryChild;
            actor.actorPos = Player.PlayerPos;
            actor.drawActor = false;

            // Plays the pickup sound once. It then waits for a carry helper to set
            // playRescueInjured again on a new pickup.
            if (playRescueInjured == true)
            {
                audioManager.PlaySound("RescueInjured");
                playRescueInjured = false;
            }

            // In the cave, the player's flare burn cue is stopped, disposed and nulled while
            // carrying. The drop code in the carry helpers creates and plays a fresh FlareBurn cue
            // when it finds the field null.
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player.FlareBurnCue !=null)
            {
                player.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                player.FlareBurnCue.Dispose();
                player.FlareBurnCue = null;
            }
        }

        /// <summary>
        /// Player 2 version of PlayerInjuredChildCollision, using the same sound latch as player 1.
        /// </summary>
        private void Player2InjuredChildCollision(Actor actor)
        {
            player2.rescueState = Player2.RescueState.CarryChild;
            actor.actorPos = Player2.PlayerPos;
            actor.drawActor = false;

            if (playRescueInjured == true)
            {
                audioManager.PlaySound("RescueInjured");
                playRescueInjured = false;
            }

            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player2.FlareBurnCue != null)
            {
                player2.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                player2.FlareBurnCue.Dispose();
                player2.FlareBurnCue = null;
            }
        }


        /// <summary>
        /// Same steps as the child version, but puts player 1 into CarryAdult.
        /// </summary>
        private void PlayerInjuredAdultCollision(Actor actor)
        {
            player.rescueState = Player.RescueState.CarryAdult;
            actor.actorPos = Player.PlayerPos;
            actor.drawActor = false;

            if (playRescueInjured == true)
            {
                audioManager.PlaySound("RescueInjured");
                playRescueInjured = false;
            }

            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player.FlareBurnCue != null)
            {
                player.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                player.FlareBurnCue.Dispose();
                player.FlareBurnCue = null;
            }
        }

        /// <summary>
        /// Player 2 version for an injured adult.
        /// </summary>
        private void Player2InjuredAdultCollision(Actor actor)
        {
            player2.rescueState = Player2.RescueState.CarryAdult;
            actor.actorPos = Player2.PlayerPos;
            actor.drawActor = false;

            if (playRescueInjured == true)
            {
                audioManager.PlaySound("RescueInjured");
                playRescueInjured = false;
            }

            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player2.FlareBurnCue != null)
            {
                player2.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                player2.FlareBurnCue.Dispose();
                player2.FlareBurnCue = null;
            }
        }

        /// <summary>
        /// Turns the final mission into a race to the helicopter once the child is carried onto the
        /// main map. The speed and chase settings are written on every call. The message, the rain
        /// shutdown, the seek change and the enemy placement happen once, guarded by gameMessageOn.
        /// </summary>
        private void BeginFinalMissionRescue()
        {
            //swing the chopper around

            StaticGameVariables.CaveCollisionOn = false;

            helicopter.heliSpeedMax = 8;
            helicopter.heliChaseDistance = 10000;
            helicopter.maxSpotSpeed = 10;
            helicopter.spotChaseDistance = 10000;

            if (gameMessageOn == false)
            {
                gameMessage.GameMessageStart(GameMessage.MessageChoice.FinalMissionRunForit, true, 5.0f);
                gameMessageOn = true;

                // Acid rain is disabled and hidden for the run.
                acidRain.Enabled = acidRain.Visible = false;

                //This check chopper state machine to make sure it doesn't default start a previous state.
                Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
                Helicopter.seekState = Helicopter.SeekState.SeekFinalRescue;

                // enemyTurn is 0 for the first enemy and 0.05 afterwards, so the first enemy turns
                // at 0.1 and every later one at 0.05. All enemies are placed 400 units right of
                // Terrain.caveOutsidePos.
                float enemyTurn = 0;

                foreach (Enemy enemy in actorManager.enemyList)
                {
                    enemy.enemyPos = new Vector2(Terrain.caveOutsidePos.X + 400, Terrain.caveOutsidePos.Y);
                    enemy.enemyChaseDistance = 10000;
                    enemy.maxEnemySpeed = 2;
                    enemy.maxEnemySpeedReset = 2;
                    enemy.enemyTurnSpeed = 0.1f - enemyTurn;
                    enemyTurn = 0.05f;
                }
            }
        }

        /// <summary>
        /// Called on each frame a carrier overlaps the helicopter basket during the rescue. The
        /// first call pauses the main map components, shows the final rescue message and pauses
        /// each enemy's bear chase sound. Once that message has closed, the decision dialog opens,
        /// also once.
        /// </summary>
        private void StartFinalMissionMessages()
        {
            Helicopter.heliSndFadeOut = true;

            if (finalGameMessageOn == false)
            {
                gamePlayScreen.PauseGameComponentsOnOffMainMap(false);
                gameMessage.GameMessageStart(GameMessage.MessageChoice.FinalMissionRescue, true, 10.0f);
                finalGameMessageOn = true;

                foreach (Enemy enemy in actorManager.enemyList)
                {
                    enemy.bearChaseSndInstance.Pause();
                }
            }

            if (!GameplayScreen.GameMessageOn && decisionOn == false)
            {
                dialog.DialogBaseHeli(Dialog.DialogSequence.Decision, false);
                decisionOn = true;
            }
        }

        /// <summary>
        /// Happy ending step, called every frame for each actor while the helicopter is in Rescue
        /// and endGameHappy is set. It turns the paused components back on once, puts the carrier
        /// into Rescue and parks the actor in the basket. On the first call only, it counts the
        /// rescue and starts the celebration whose end finishes the game.
        /// </summary>
        private void EndGameHappy(Actor actor)
        {
            UnPauseThisGame();

            // In two-player games only a player carrying the child changes state. With one player,
            // player 1 is set to Rescue without a check.
            if (StaticGameVariables.Is2Player)
            {
                if (player.rescueState == Player.RescueState.CarryChild)
                {
                    player.rescueState = Player.RescueState.Rescue;
                }

                if (player2.rescueState == Player2.RescueState.CarryChild)
                {
                    player2.rescueState = Player2.RescueState.Rescue;
                }
            }
            else
            {
                player.rescueState = Player.RescueState.Rescue;
            }

            actor.actorState = Actor.ActorState.Rescue;
            actor.actorPos = new Vector2(helicopter.basketRect.Center.X, helicopter.basketRect.Center.Y);
            actor.drawActor = true;

            // isCollidingBasket makes the count happen once. NumOfRescuesTotal and
            // NumOfRescuesPerMission rise by one, and RescueCelebrate starts the ankh pass in
            // Update.
            if (isCollidingBasket == false)
            {
                isCollidingBasket = true;
                StaticGameVariables.NumOfRescuesTotal++;
                StaticGameVariables.NumOfRescuesPerMission++;
                StaticGameVariables.RescueCelebrate = true;
                actor.removeRescuedActor = true;
            }

            // Both players are left with at least 20 health: for example, 12 becomes 20 and 35
            // stays 35.
            if (Player.PlayerHealth < 20.0f)
            {
                Player.PlayerHealth = 20.0f;
            }

            if (StaticGameVariables.Is2Player && Player2.PlayerHealth < 20.0f)
            {
                Player2.PlayerHealth = 20.0f;
            }
        }

        /// <summary>
        /// Sad ending step, called every frame for each actor while the helicopter is in Rescue and
        /// endGameSad is set. The first call drops the actor near where it was with a random tilt.
        /// Every call keeps the carrying player in the basket and stops the final mission from
        /// treating the state as a failure.
        /// </summary>
        private void EndGameSad(Actor actor)
        {
            UnPauseThisGame();

            if (isCollidingBasket == false)
            {
                // Moves the actor by up to 50 units on each axis and rebuilds its 30 by 90
                // collision box around the new spot; for example, position (1000, 500) gives a box
                // starting at (985, 455).
                actor.actorPos.X += Engine.RandomBetween(-50, 50);
                actor.actorPos.Y += Engine.RandomBetween(-50, 50);
                actor.actorDegrees = Engine.RandomBetween(-180, 180);
                actor.ActorCollisionRect = new Rectangle((int)actor.actorPos.X - 15, (int)actor.actorPos.Y - 45, 30, 90);
                actor.drawActor = true;
                isCollidingBasket = true;
            }

            if (StaticGameVariables.Is2Player)
            {
                if (player.rescueState == Player.RescueState.CarryChild)
                {
                    playerIsCarrying = true;

                    player.rescueState = Player.RescueState.Rescue;
                }

                if (player2.rescueState == Player2.RescueState.CarryChild)
                {
                    player2IsCarrying = true;

                    player2.rescueState = Player2.RescueState.Rescue;
                }

                // The carrying flags latch because the rescue states were just changed to Rescue;
                // without them the player would be placed in the basket only on the first call.
                // Draw order 26 is set on each player moved into the basket.
                if (playerIsCarrying)
                {
                    Player.PlayerPos = new Vector2(helicopter.basketRect.Center.X, helicopter.basketRect.Center.Y);
                    player.DrawOrder = 26;
                }

                if (player2IsCarrying)
                {
                    Player2.PlayerPos = new Vector2(helicopter.basketRect.Center.X, helicopter.basketRect.Center.Y);
                    player2.DrawOrder = 26;
                }
            }

            else
            {
                player.rescueState = Player.RescueState.Rescue;
                Player.PlayerPos = new Vector2(helicopter.basketRect.Center.X, helicopter.basketRect.Center.Y);
                player.DrawOrder = 26;
            }

            // Cleared on every call, so the final mission's failure branch, which restarts the
            // mission, does not run during this ending. The actor is also kept from removal as
            // dead, and its health is kept at 8 or more.
            endMissionWithOutCinematic = false;
            actor.removeDeadActor = false;

            if (actor.ActorHealth < 8.0f)
            {
                actor.ActorHealth = 8.0f;
            }
        }

        /// <summary>
        /// Per-frame carry logic for one actor, acting only on a living InjuredChild. In order, it
        /// holds the child still where required, puts it back on the ground when a carrier has
        /// dropped it, lets a free player pick it up on contact within the loaded map, and parks a
        /// rescued child in its basket. The player 2 half repeats these steps in two-player games.
        /// </summary>
        private void DropAndCarryChild(Actor actor)
        {
            if (actor.actorType == "InjuredChild" && actor.actorState != Actor.ActorState.Death)
            {
                // A child in the cave, or one that has found shelter, has all three speeds set to
                // zero, so it does not move on its own.
                if (actor.InCave)
                {
                    actor.maxActorSpeed = 0.0f;
                    actor.slowedSpeed = 0.0f;
                    actor.maxActorSpeedReset = 0.0f;
                }

                else if (actor.actorState == Actor.ActorState.FoundShelter)
                {
                    actor.maxActorSpeed = 0.0f;
                    actor.slowedSpeed = 0.0f;
                    actor.maxActorSpeedReset = 0.0f;
                }

                // Dropped: the child is put back down near player 1 on a random diagonal. If the
                // player has died, the offset is 51 sideways and 114 vertically plus a
                // RandomBetween(0, 10) jitter; for example, a player at (1000, 500) with case 0
                // and jitters 4 and 7 gives (1055, 621). Otherwise the offset is RandomBetween(30,
                // 60) on each axis.
                if (player.rescueState == Player.RescueState.DroppedChild)
                {

                    if (player.animationState == Player.AnimationState.Death)
                    {
                        int rand = Engine.Random.Next(2);

                        switch (rand)
                        {
                            case 0:
                                actor.actorPos.X = Player.PlayerPos.X + Engine.RandomBetween(0, 10) + 51;
                                actor.actorPos.Y = Player.PlayerPos.Y + Engine.RandomBetween(0, 10) + 114;
                                break;
                            case 1:
                                actor.actorPos.X = Player.PlayerPos.X - Engine.RandomBetween(0, 10) - 51;
                                actor.actorPos.Y = Player.PlayerPos.Y - Engine.RandomBetween(0, 10) - 114;
                                break;
                        }
                    }
                    else
                    {

                        int rand = Engine.Random.Next(2);

                        switch (rand)
                        {
                            case 0:
                                actor.actorPos.X = Player.PlayerPos.X + Engine.RandomBetween(30, 60);
                                actor.actorPos.Y = Player.PlayerPos.Y + Engine.RandomBetween(30, 60);
                                break;
                            case 1:
                                actor.actorPos.X = Player.PlayerPos.X - Engine.RandomBetween(30, 60);
                                actor.actorPos.Y = Player.PlayerPos.Y - Engine.RandomBetween(30, 60);
                                break;
                        }
                    }

                    // The child gets a random tilt and a fresh 30 by 65 collision box starting 15
                    // units left of and above its new position. Player 1 then returns to Rescue,
                    // and the child is shown again.
                    actor.actorDegrees = Engine.RandomBetween(-180, 180);
                    actor.ActorCollisionRect = new Rectangle((int)actor.actorPos.X - 15, (int)actor.actorPos.Y - 15, 30, 65);
                    player.rescueState = Player.RescueState.Rescue;
                    actor.drawActor = true;

                    // In the cave, the flare sound stopped at pickup is replaced by a new
                    // FlareBurn cue.
                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player.FlareBurnCue == null)
                    {
                        player.FlareBurnCue = audioManager.GetCue("FlareBurn");
                        player.FlareBurnCue.Play();
                    }
                }


                // Pickup needs player 1 to overlap the child while player 2 is not carrying a
                // child and player 1 is not carrying an adult. The child must be on the loaded
                // map: outside the cave when on the main map, inside it when on the cave map.
                if (player2.rescueState != Player2.RescueState.CarryChild && Player.PlayerCollisionRect.Intersects(actor.ActorCollisionRect)
                    && player.rescueState != Player.RescueState.CarryAdult)
                {
                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap && !actor.InCave)
                    {
                        // A player still in Rescue who touches a child not yet at the basket is
                        // making a fresh pickup, so the sound is re-armed before the collision
                        // helper plays it.
                        if (player.rescueState == Player.RescueState.Rescue && !actor.isCollidingBasket)
                        {
                            playRescueInjured = true;
                        }

                        PlayerInjuredChildCollision(actor);
                    }

                    else if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && actor.InCave)
                    {
                        if (player.rescueState == Player.RescueState.Rescue && !actor.isCollidingBasket)
                        {
                            playRescueInjured = true;
                        }

                        PlayerInjuredChildCollision(actor);
                    }
                }

                // A rescued child is held at its basket centre and drawn, and player 1 is set back
                // to Rescue, on every frame.
                if (actor.actorState == Actor.ActorState.Rescue)
                {
                    player.rescueState = Player.RescueState.Rescue;
                    actor.actorPos = new Vector2(actor.basketRect.Center.X, actor.basketRect.Center.Y);
                    actor.drawActor = true;
                }



                // Player 2 mirror of the drop, pickup and basket steps, with the two players'
                // roles swapped in the pickup test.
                if (StaticGameVariables.Is2Player)
                {
                    if (player2.rescueState == Player2.RescueState.DroppedChild)
                    {
                        if (player2.animationState == Player2.AnimationState.Death)
                        {
                            int rand = Engine.Random.Next(2);

                            switch (rand)
                            {
                                case 0:
                                    actor.actorPos.X = Player2.PlayerPos.X + Engine.RandomBetween(0, 10) + 51;
                                    actor.actorPos.Y = Player2.PlayerPos.Y + Engine.RandomBetween(0, 10) + 114;
                                    break;
                                case 1:
                                    actor.actorPos.X = Player2.PlayerPos.X - Engine.RandomBetween(0, 10) - 51;
                                    actor.actorPos.Y = Player2.PlayerPos.Y - Engine.RandomBetween(0, 10) - 114;
                                    break;
                            }
                        }
                        else
                        {
                            int rand = Engine.Random.Next(2);

                            switch (rand)
                            {
                                case 0:
                                    actor.actorPos.X = Player2.PlayerPos.X + Engine.RandomBetween(30, 60);
                                    actor.actorPos.Y = Player2.PlayerPos.Y + Engine.RandomBetween(30, 60);
                                    break;
                                case 1:
                                    actor.actorPos.X = Player2.PlayerPos.X - Engine.RandomBetween(30, 60);
                                    actor.actorPos.Y = Player2.PlayerPos.Y - Engine.RandomBetween(30, 60);
                                    break;
                            }
                        }

                        actor.actorDegrees = Engine.RandomBetween(-180, 180);
                        actor.ActorCollisionRect = new Rectangle((int)actor.actorPos.X - 15, (int)actor.actorPos.Y - 15, 30, 65);
                        player2.rescueState = Player2.RescueState.Rescue;
                        actor.drawActor = true;

                        if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player2.FlareBurnCue == null)
                        {
                            player2.FlareBurnCue = audioManager.GetCue("FlareBurn");
                            player2.FlareBurnCue.Play();
                        }
                    }


                    if (player.rescueState != Player.RescueState.CarryChild && Player2.PlayerCollisionRect.Intersects(actor.ActorCollisionRect)
                        && player2.rescueState != Player2.RescueState.CarryAdult)
                    {
                        if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap && !actor.InCave)
                        {
                            if (player2.rescueState == Player2.RescueState.Rescue && !actor.isCollidingBasket)
                            {
                                playRescueInjured = true;
                            }

                            Player2InjuredChildCollision(actor);
                        }

                        else if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && actor.InCave)
                        {
                            if (player2.rescueState == Player2.RescueState.Rescue && !actor.isCollidingBasket)
                            {
                                playRescueInjured = true;
                            }

                            Player2InjuredChildCollision(actor);
                        }
                    }

                    if (actor.actorState == Actor.ActorState.Rescue)
                    {
                        player2.rescueState = Player2.RescueState.Rescue;
                        actor.actorPos = new Vector2(actor.basketRect.Center.X, actor.basketRect.Center.Y);
                        actor.drawActor = true;
                    }
                }
            }
        }

        /// <summary>
        /// Per-frame carry logic for a living InjuredMan actor. It follows DropAndCarryChild with
        /// three differences. The collision box is 30 by 90 and centred on the actor. The actor's
        /// top speed follows the player's state. The pickup test excludes the other player carrying
        /// an adult and this player carrying a child.
        /// </summary>
        private void DropAndCarryAdult(Actor actor)
        {
            if (actor.actorType == "InjuredMan" && actor.actorState != Actor.ActorState.Death)
            {
                if (player.rescueState == Player.RescueState.DroppedAdult)
                {
                    if (player.animationState == Player.AnimationState.Death)
                    {
                        int rand = Engine.Random.Next(2);

                        switch (rand)
                        {
                            case 0:
                                actor.actorPos.X = Player.PlayerPos.X + Engine.RandomBetween(0, 10) + 51;
                                actor.actorPos.Y = Player.PlayerPos.Y + Engine.RandomBetween(0, 10) + 114;
                                break;
                            case 1:
                                actor.actorPos.X = Player.PlayerPos.X - Engine.RandomBetween(0, 10) - 51;
                                actor.actorPos.Y = Player.PlayerPos.Y - Engine.RandomBetween(0, 10) - 114;
                                break;
                        }
                    }
                    else
                    {
                        int rand = Engine.Random.Next(2);

                        switch (rand)
                        {
                            case 0:
                                actor.actorPos.X = Player.PlayerPos.X + Engine.RandomBetween(30, 60);
                                actor.actorPos.Y = Player.PlayerPos.Y + Engine.RandomBetween(30, 60);
                                break;
                            case 1:
                                actor.actorPos.X = Player.PlayerPos.X - Engine.RandomBetween(30, 60);
                                actor.actorPos.Y = Player.PlayerPos.Y - Engine.RandomBetween(30, 60);
                                break;
                        }
                    }

                    actor.actorDegrees = Engine.RandomBetween(-180, 180);
                    // Box 30 wide and 90 high centred on the new position; for example, (1000,
                    // 500) gives a box starting at (985, 455).
                    actor.ActorCollisionRect = new Rectangle((int)actor.actorPos.X - 15, (int)actor.actorPos.Y - 45, 30, 90);
                    player.rescueState = Player.RescueState.Rescue;
                    actor.drawActor = true;

                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player.FlareBurnCue == null)
                    {
                        player.FlareBurnCue = audioManager.GetCue("FlareBurn");
                        player.FlareBurnCue.Play();
                    }
                }

                // A dead player 1 stops the actor; otherwise its top speed is set to 2 and pickup
                // is tested. The value is written every frame, and in two-player games the player
                // 2 block below writes it again, so player 2's state sets the final value.
                if (player.animationState == Player.AnimationState.Death)
                {
                    actor.maxActorSpeed = 0.0f;
                }

                else
                {
                    actor.maxActorSpeed = 2.0f;

                    if (player2.rescueState != Player2.RescueState.CarryAdult && Player.PlayerCollisionRect.Intersects(actor.ActorCollisionRect)
                        && player.rescueState != Player.RescueState.CarryChild)
                    {
                        if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap && !actor.InCave)
                        {
                            if (player.rescueState == Player.RescueState.Rescue && !actor.isCollidingBasket)
                            {
                                playRescueInjured = true;
                            }

                            PlayerInjuredAdultCollision(actor);
                        }

                        else if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && actor.InCave)
                        {
                            if (player.rescueState == Player.RescueState.Rescue && !actor.isCollidingBasket)
                            {
                                playRescueInjured = true;
                            }

                            PlayerInjuredAdultCollision(actor);
                        }
                    }
                }

                if (actor.actorState == Actor.ActorState.Rescue)
                {
                    player.rescueState = Player.RescueState.Rescue;
                    actor.actorPos = new Vector2(actor.basketRect.Center.X, actor.basketRect.Center.Y);
                    actor.drawActor = true;
                }



                if (StaticGameVariables.Is2Player)
                {
                    if (player2.rescueState == Player2.RescueState.DroppedAdult)
                    {
                        if (player2.animationState == Player2.AnimationState.Death)
                        {
                            int rand = Engine.Random.Next(2);

                            switch (rand)
                            {
                                case 0:
                                    actor.actorPos.X = Player2.PlayerPos.X + Engine.RandomBetween(0, 10) + 51;
                                    actor.actorPos.Y = Player2.PlayerPos.Y + Engine.RandomBetween(0, 10) + 114;
                                    break;
                                case 1:
                                    actor.actorPos.X = Player2.PlayerPos.X - Engine.RandomBetween(0, 10) - 51;
                                    actor.actorPos.Y = Player2.PlayerPos.Y - Engine.RandomBetween(0, 10) - 114;
                                    break;
                            }
                        }
                        else
                        {
                            int rand = Engine.Random.Next(2);

                            switch (rand)
                            {
                                case 0:
                                    actor.actorPos.X = Player2.PlayerPos.X + Engine.RandomBetween(30, 60);
                                    actor.actorPos.Y = Player2.PlayerPos.Y + Engine.RandomBetween(30, 60);
                                    break;
                                case 1:
                                    actor.actorPos.X = Player2.PlayerPos.X - Engine.RandomBetween(30, 60);
                                    actor.actorPos.Y = Player2.PlayerPos.Y - Engine.RandomBetween(30, 60);
                                    break;
                            }
                        }

                        actor.actorDegrees = Engine.RandomBetween(-180, 180);
                        actor.ActorCollisionRect = new Rectangle((int)actor.actorPos.X - 15, (int)actor.actorPos.Y - 45, 30, 90);
                        player2.rescueState = Player2.RescueState.Rescue;
                        actor.drawActor = true;

                        if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && player2.FlareBurnCue == null)
                        {
                            player2.FlareBurnCue = audioManager.GetCue("FlareBurn");
                            player2.FlareBurnCue.Play();
                        }
                    }

                    if (player2.animationState == Player2.AnimationState.Death)
                    {
                        actor.maxActorSpeed = 0.0f;
                    }

                    else
                    {
                        actor.maxActorSpeed = 2.0f;

                        if (player.rescueState != Player.RescueState.CarryAdult && Player2.PlayerCollisionRect.Intersects(actor.ActorCollisionRect)
                            && player2.rescueState != Player2.RescueState.CarryChild)
                        {
                            if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap && !actor.InCave)
                            {
                                if (player2.rescueState == Player2.RescueState.Rescue && !actor.isCollidingBasket)
                                {
                                    playRescueInjured = true;
                                }

                                Player2InjuredAdultCollision(actor);
                            }

                            else if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap && actor.InCave)
                            {
                                if (player2.rescueState == Player2.RescueState.Rescue && !actor.isCollidingBasket)
                                {
                                    playRescueInjured = true;
                                }

                                Player2InjuredAdultCollision(actor);
                            }
                        }
                    }

                    if (actor.actorState == Actor.ActorState.Rescue)
                    {
                        player2.rescueState = Player2.RescueState.Rescue;
                        actor.actorPos = new Vector2(actor.basketRect.Center.X, actor.basketRect.Center.Y);
                        actor.drawActor = true;
                    }
                }
            }
        }

        /// <summary>
        /// Closes a mission and prepares the next. inMissionState goes to ChangeMission, so the
        /// next mission case runs its setup. The per-mission kill, rescue and ankh counts return to
        /// zero, both ending flags and gameMessageOn are cleared, and the game is auto-saved when a
        /// save device exists. Each caller sets any complete flag before calling it.
        /// </summary>
        private void MissionResetandSave()
        {
            inMissionState = InMissionState.ChangeMission;

            //Reset Number of Actors Killed
            StaticGameVariables.NumOfActorsKilled = 0;
            StaticGameVariables.NumOfRescuesPerMission = 0;
            ankhCounter = 0;

            endMissionWithCinematic = false;
            endMissionWithOutCinematic = false;
            gameMessageOn = false;

            if (Engine.SaveDevice != null)
            {
                // In trial mode, GameSaveDisabled shows for 6 seconds instead of a save. Otherwise
                // IsAutoSave is set, the save runs and GameSaved shows for 4 seconds. With no save
                // device, neither message appears.
                if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == true)
                {
                    saveGameMessage.Enabled = saveGameMessage.Visible = true;
                    saveGameMessage.GameMessageStart(GameMessage.MessageChoice.GameSaveDisabled, true, 6.0f);
                }
                else
                {
                    StaticGameVariables.IsAutoSave = true;
                    Engine.SaveDevice.Save(Engine.FileName, Engine.SaveGameSerialize);

                    saveGameMessage.Enabled = saveGameMessage.Visible = true;
                    saveGameMessage.GameMessageStart(GameMessage.MessageChoice.GameSaved, true, 4.0f);
                }
            }
        }

        /// <summary>
        /// Decides whether the final mission opens. Nothing happens until AllMissionsPlayedOnce is
        /// set at the end of CaveThroughDarkness. After that it needs all six treasure flags and at
        /// least 20 total rescues. For example, all treasures with 19 rescues fails, and if the
        /// state is still CaveThroughDarkness, the denied message shows and play returns to
        /// FatherAndSon.
        /// </summary>
        private void ChecksForFinalMission()
        {
            if (StaticGameVariables.AllMissionsPlayedOnce == true)
            {
                if (StaticGameVariables.TreasureHandShake == true &&
                    StaticGameVariables.TreasureInjuredChild == true &&
                    StaticGameVariables.TreasureHeart == true &&
                    StaticGameVariables.TreasureGroupSave == true &&
                    StaticGameVariables.TreasureMedical == true &&
                    StaticGameVariables.TreasureThroughDarkness == true &&
                    StaticGameVariables.NumOfRescuesTotal >= 20)
                {

                    gameMessage.GameMessageStart(GameMessage.MessageChoice.FinalMissionAchievedMessage, true, 12.0f);

                    // On success, every story mission is marked complete, the game is reset and
                    // saved again, and the state moves to FinalMission. Its setup runs on the next
                    // frame because inMissionState is now ChangeMission.
                    CompleteAllMissions();
                    MissionResetandSave();
                    StaticGameStates.missionState = StaticGameStates.MissionState.FinalMission;
                }

                else
                {
                    // Only a call made while the state is still CaveThroughDarkness shows the
                    // denial and loops back. Calls from other mission endings come after they have
                    // advanced the state, so they change nothing.
                    if (StaticGameStates.missionState == StaticGameStates.MissionState.CaveThroughDarkness)
                    {
                        gameMessage.GameMessageStart(GameMessage.MessageChoice.FinalMissionDeniedMessage, true, 12.0f);
                        StaticGameStates.missionState = StaticGameStates.MissionState.FatherAndSon;
                    }
                }

            }
        }

        /// <summary>
        /// When all three challenges are complete, shows the completion message once, resets and
        /// saves, and moves to EndChallengeGame, whose case rolls the credits. Otherwise it does
        /// nothing.
        /// </summary>
        private void ChecksForChallengeMissions()
        {

            if (StaticGameVariables.BearTrapComplete && StaticGameVariables.EndlessHoardComplete && StaticGameVariables.TraumaComplete)
            {
                if (gameMessageOn == false)
                {
                    gameMessage.GameMessageStart(GameMessage.MessageChoice.ChallengeMissionsComplete, true, 10.0f);
                    gameMessageOn = true;
                }

                MissionResetandSave();

                StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.EndChallengeGame;
            }
        }


        /// <summary>
        /// One growth step per Update. The ankh fades by 0.005 and grows by 0.065, and its shadow
        /// fades by 0.005 and grows by 0.08, each value clamped. Over the 154 steps of a pass, the
        /// ankh's alpha ends near 0.23, the shadow's alpha reaches 0 after 120 steps, and the
        /// shadow's scale hits its cap of 12 after 150.
        /// </summary>
        private void AnkhUp()
        {
            celebAnkhAlpha -= .005f;
            celebAnkhAlpha = MathHelper.Clamp(celebAnkhAlpha, 0, 1);

            celebAnkhAlphaShadow -= .005f;
            celebAnkhAlphaShadow = MathHelper.Clamp(celebAnkhAlphaShadow, 0, .6f);

            celebAnkhScale += .065f;
            celebAnkhScale = MathHelper.Clamp(celebAnkhScale, 0, celebAnkhScaleMax);

            celebAnkhScaleShadow += .08f;
            celebAnkhScaleShadow = MathHelper.Clamp(celebAnkhScaleShadow, 0, celebAnkhScaleMax + 2.0f);
        }

        /// <summary>
        /// Restores the starting values for the next pass, including the shadow offsets that
        /// DrawMissionManager advances.
        /// </summary>
        private void AnkhReset()
        {
            celebAnkhAlpha = 1.0f;
            celebAnkhAlphaShadow = 0.6f;
            celebAnkhScale = 0.0f;
            celebAnkhScaleShadow = 0.0f;
            celebShadowOffsetX = 0.0f;
            celebShadowOffsetY = 0.0f;
        }

        /// <summary>
        /// Calls PauseGameComponentsOnOffMainMap(true) on the first call only. unPauseGame is never
        /// cleared in this class, so later calls do nothing.
        /// </summary>
        private void UnPauseThisGame()
        {
            if (unPauseGame == false)
            {
                gamePlayScreen.PauseGameComponentsOnOffMainMap(true);
                unPauseGame = true;
            }
        }

        /// <summary>
        /// Adds particles at the given point on each frame the ankh grows, so the burst stays
        /// centred on the ankh. The position is copied into a new vector before it is passed on.
        /// </summary>
        public void UpdateRescueAnkhParticles(Vector2 rescueCelPos)
        {
            Vector2 position = Vector2.Zero;
            position.X = rescueCelPos.X ;
            position.Y = rescueCelPos.Y;

            ankhParticles.AddParticles(position);

        }
        #endregion
    }
}
