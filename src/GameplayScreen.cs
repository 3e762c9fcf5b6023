/*
 * Runs the main play screen: LoadContent resets shared static game state, builds and registers
 * every game component with its draw order, and loads enemy animations, while UnloadContent stops
 * cues and removes those components again. Each frame, HandleInput reads both players' controls,
 * pauses or resumes component groups and routes presses to dialogs and messages. Update applies
 * split-screen changes and calls CheckGameState, which moves play between the tent, main map and
 * cave. Draw only refreshes the camera transforms. Much state is shared through public static
 * fields here and in StaticGameVariables and StaticGameStates, and helpers separate players from
 * obstacles with CalcualteMinimumTranslationDistance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace AcidRainHeroes
{
    /// <summary>
    /// A GameScreen whose hooks (LoadContent, HandleInput, Update, Draw, UnloadContent) drive a
    /// play session; the components it builds live in ScreenManager.Game.Components rather than
    /// inside the screen, so once added they are updated and drawn by the game itself, and this
    /// class mostly switches them on and off.
    /// </summary>
    public class GameplayScreen : GameScreen
    {
        // Used to turn the helicopter on and off to avoid pausing animations temporarily
        bool PauseGameHelicopterTurnOn = false;

        /// <summary>
        /// PlayerStartPos and Player2StartPos are reset in LoadContent and compared with the
        /// players' live positions near the end of CheckGameState.
        /// </summary>
        public static Vector2 PlayerStartPos = new Vector2(890, 830);
        public static Vector2 Player2StartPos = new Vector2(940, 830);
        /// <summary>
        /// PlayerCaveStartPos is where players and carried actors are placed on entering the cave;
        /// PlayerCaveExitPos is where they reappear on the main map when leaving it.
        /// </summary>
        public static Vector2 PlayerCaveStartPos = new Vector2(480, 2050);
        public static Vector2 PlayerCaveExitPos = new Vector2(8880, 3590);

        /// <summary>
        /// Draw order given to actorManager at load; 7 places it after terrain (5) and before both
        /// players (8).
        /// </summary>
        public static int ActorManagerDrawOrderReset = 7;

        /// <summary>
        /// Set when the split-screen layout must be rebuilt; Update applies it through
        /// ChangeSplitScreenMode on its next pass and then clears it.
        /// </summary>
        public static bool ChangeSplitScreen = false;
        /// <summary>
        /// While checkForPlayer2 is true, HandleInput polls for a second controller each call;
        /// PrintPlayer2Connect is raised while no distinct second player index has been found.
        /// </summary>
        public static bool checkForPlayer2 = false;
        public static bool PrintPlayer2Connect = false;

        /// <summary>
        /// Binocular switches for each player; CheckGameState enables and shows, or disables and
        /// hides, each Binoculars component from these on every frame.
        /// </summary>
        public static bool BinocularsOn;
        public static bool BinocularsOn2;
        public static bool CellPhoneOn;

        /// <summary>
        /// DialogOn and GameMessageOn make HandleInput show the dialog or message and route confirm
        /// or cancel presses to it; ExitTent makes CheckGameState place the tent exit rectangle.
        /// </summary>
        public static bool DialogOn;
        public static bool GameMessageOn;
        public static bool ExitTent;

        /// <summary>
        /// Resume requests read in HandleInput whenever the pause condition is not met; each
        /// re-enables its map's component group and is cleared, so the resume work runs once per
        /// request.
        /// </summary>
        public static bool ComponentsMainMapPauseResume;
        public static bool ComponentsCaveMapPauseResume;

        /// <summary>
        /// Edge-detection latches: true while a player overlaps the cell phone or binoculars
        /// rectangle, so a pickup fires only on the frame the overlap begins.
        /// </summary>
        bool isCellColliding;
        bool isBinocColliding;
        bool isBinocColliding2;

        /// <summary>
        /// Screen-owned content manager, created on the first LoadContent, registered as a game
        /// service and unloaded in UnloadContent.
        /// </summary>
        ContentManager content;

        AudioManager audioManager;

        /// <summary>
        /// One vibrator per player: vibrator goes to player and volcanoRocks, vibrator2 to player2,
        /// and both to each acid rain component.
        /// </summary>
        Vibrator vibrator;
        Vibrator vibrator2;

        Terrain terrain;
        FrontOfPlayer frontOfPlayer;
        Player player;
        Player2 player2;
        ActorManager actorManager;
        AcidRain acidRain;
        AcidRain2 acidRain2;
        VolcanoRocks volcanoRocks;
        HUD HUD;
        TheHand theHand;
        TheHand2 theHand2;
        Clouds clouds;
        Helicopter helicopter;
        Binoculars binoculars;
        Binoculars2 binoculars2;
        Dialog dialog;
        GameMessage gameMessage;
        /// <summary>
        /// Three separate GameMessage components, so a general message, a save notice and a mission
        /// display each keep their own state; all three are passed to missionManager.
        /// </summary>
        GameMessage saveGameMessage;
        GameMessage missionDisplay;
        MissionManager missionManager;

        /// <summary>
        /// Looping cave ambience cue; null outside the cave, so CheckGameState creates and plays a
        /// new one on each cave entry.
        /// </summary>
        Cue caveScaryCue;

        /// <summary>
        /// Copy of the InputState from the most recent HandleInput call; CheckGameState reads
        /// binocular button presses from it.
        /// </summary>
        InputState input;

        /// <summary>
        /// Per-player snapshots taken in HandleInput; the camera transforms in Draw and both
        /// binocular controls read them.
        /// </summary>
        KeyboardState keyboardState;
        GamePadState gamePadState;
        KeyboardState keyboardState2;
        GamePadState gamePadState2;
        /// <summary>
        /// playerIndex2 starts as the enum default, PlayerIndex.One; while it equals playerIndex1,
        /// no second player has been assigned.
        /// </summary>
        PlayerIndex playerIndex1;
        PlayerIndex playerIndex2;

        /// <summary>
        /// Scratch values shared by the enemy animation setup in LoadContent; each group reassigns
        /// origin before constructing its textures.
        /// </summary>
        float rotation;
        float scale;
        Vector2 origin;

        // EnemyNest
        public AnimatedTexture enemyNestAnime;

        // Enemy
        AnimatedTexture enemyRunUp;
        AnimatedTexture enemyRunUpRight;
        AnimatedTexture enemyRunRight;
        AnimatedTexture enemyRunDownRight;
        AnimatedTexture enemyRunDown;
        AnimatedTexture enemyRunDownLeft;
        AnimatedTexture enemyRunUpLeft;

        AnimatedTexture enemyAttackUp;
        AnimatedTexture enemyAttackUpRight;
        AnimatedTexture enemyAttackRight;
        AnimatedTexture enemyAttackDownRight;
        AnimatedTexture enemyAttackDown;
        AnimatedTexture enemyAttackDownLeft;
        AnimatedTexture enemyAttackUpLeft;

        AnimatedTexture enemyIdleUp;
        AnimatedTexture enemyIdleUpRight;
        AnimatedTexture enemyIdleRight;
        AnimatedTexture enemyIdleDownRight;
        AnimatedTexture enemyIdleDown;
        AnimatedTexture enemyIdleDownLeft;
        AnimatedTexture enemyIdleUpLeft;

        AnimatedTexture enemyDeathUp;
        AnimatedTexture enemyDeathUpRight;
        AnimatedTexture enemyDeathRight;
        AnimatedTexture enemyDeathDownRight;
        AnimatedTexture enemyDeathDown;
        AnimatedTexture enemyDeathDownLeft;
        AnimatedTexture enemyDeathUpLeft;

        // -------------------------------------------------------------------

        public GameplayScreen()
        {
            // The screen fades in over 1.5 seconds and out over 0.5 seconds.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }
        
        /// <summary>
        /// Builds a fresh session. Static flags are reset first because static fields keep their
        /// values from any earlier GameplayScreen. Components are then created in dependency order:
        /// vibrators, messages and actorManager before the players that take them, player before
        /// the systems that follow it, and the helicopter, hands and acidRain before
        /// missionManager, which receives them all.
        /// </summary>
        public override void LoadContent()
        {
            // Created only once per screen instance, so a repeated LoadContent reuses the same
            // manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Looked up as a game service; GetService returns null when nothing is registered, and
            // the later PlaySound and GetCue calls depend on this value.
            audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));

            PlayerStartPos = new Vector2(890, 830);
            Player2StartPos = new Vector2(940, 830);
            BinocularsOn = false;
            BinocularsOn2 = false;
            CellPhoneOn = false;
            DialogOn = false;
            GameMessageOn = false;
            ComponentsMainMapPauseResume = false;
            ComponentsCaveMapPauseResume = false;

            StaticGameVariables.NumOfRescuesPerMission = 0;
            StaticGameVariables.BringHeliToThrownFlare = false;
            StaticGameVariables.HeliToCavePostSurviveKit = false;
            StaticGameVariables.CaveCollisionOn = false;
            StaticGameVariables.PlayerHealthReset = false;
            StaticGameVariables.Player2HealthReset = false;
            StaticGameVariables.PlayerAttacked = false;
            StaticGameVariables.Player2Attacked = false;
            StaticGameVariables.TreesReset = false;

            Terrain.PickUpZoneFlaresOn = false;

            // A session always starts in the tent, at the Prelude mission step and the StartUp
            // challenge state.
            StaticGameStates.missionState = StaticGameStates.MissionState.Prelude;
            StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.StartUp;
            StaticGameStates.mapState = StaticGameStates.MapState.TentMap;

            // Zoomed out to 0.2 at the start; the cave transitions set 1.0. The split-screen
            // thresholds in Update divide by this value, so the zoom changes when the screen
            // splits.
            AcidRainHeroes.ScreenManager.Camera.scale = .2f;
            AcidRainHeroes.ScreenManager.Camera.Position = new Vector2(0, 0);

            // Null so the cave state creates the ambience cue on first entry.
            caveScaryCue = null;

            // GameServiceContainer.AddService throws if a ContentManager service is already
            // registered, which is why UnloadContent removes it before the next session.
            ScreenManager.Game.Services.AddService(typeof(ContentManager), content);

            // Vibrators are registered as plain components; each player's rumble goes through its
            // own instance.
            vibrator = new Vibrator(ScreenManager.Game);
            ScreenManager.Game.Components.Add(vibrator);

            vibrator2 = new Vibrator(ScreenManager.Game);
            ScreenManager.Game.Components.Add(vibrator2);

            // DrawOrder 400 puts the messages and dialog above every other component built here;
            // each starts disabled and hidden until HandleInput turns it on.
            gameMessage = new GameMessage(ScreenManager.Game, this.ScreenManager);
            gameMessage.DrawOrder = 400;
            ScreenManager.Game.Components.Add(gameMessage);
            gameMessage.Enabled = gameMessage.Visible = false;

            saveGameMessage = new GameMessage(ScreenManager.Game, this.ScreenManager);
            saveGameMessage.DrawOrder = 400;
            ScreenManager.Game.Components.Add(saveGameMessage);
            saveGameMessage.Enabled = saveGameMessage.Visible = false;

            missionDisplay = new GameMessage(ScreenManager.Game, this.ScreenManager);
            missionDisplay.DrawOrder = 400;
            ScreenManager.Game.Components.Add(missionDisplay);
            missionDisplay.Enabled = missionDisplay.Visible = false;

            actorManager = new ActorManager(ScreenManager.Game);
            actorManager.DrawOrder = ActorManagerDrawOrderReset;
            ScreenManager.Game.Components.Add(actorManager);

            // player2 is built before player but stays disabled and hidden; HandleInput enables it
            // once a second controller is claimed, and Update shows it in two-player mode.
            player2 = new Player2(ScreenManager.Game, this, this.ScreenManager, gameMessage, actorManager, vibrator2, PlayerIndex.Two);
            player2.DrawOrder = 8;
            ScreenManager.Game.Components.Add(player2);
            player2.Enabled = false;
            player2.Visible = false;

            // Only player, not player2, is handed to dialog, terrain and both binocular
            // components.
            player = new Player(ScreenManager.Game, this, this.ScreenManager, gameMessage, actorManager, vibrator);
            player.DrawOrder = 8;
            ScreenManager.Game.Components.Add(player);

            dialog = new Dialog(ScreenManager.Game, player);
            dialog.DrawOrder = 400;
            ScreenManager.Game.Components.Add(dialog);
            dialog.Enabled = dialog.Visible = false;

            // Terrain draws at 5, below actors (7) and players (8); frontOfPlayer at 10 sits
            // between the two draw orders, 8 and 11, that the collision helpers give a player.
            terrain = new Terrain(ScreenManager.Game, player);
            terrain.DrawOrder = 5;
            ScreenManager.Game.Components.Add(terrain);

            frontOfPlayer = new FrontOfPlayer(ScreenManager.Game);
            frontOfPlayer.DrawOrder = 10;
            ScreenManager.Game.Components.Add(frontOfPlayer);

            volcanoRocks = new VolcanoRocks(ScreenManager.Game, vibrator, player, player2);
            volcanoRocks.DrawOrder = 12;
            ScreenManager.Game.Components.Add(volcanoRocks);

            clouds = new Clouds(ScreenManager.Game);
            clouds.DrawOrder = 16;
            ScreenManager.Game.Components.Add(clouds);

            // Both acid rain components draw at 14; acidRain2 stays off until Draw turns it on for
            // split screen on the main or tent map.
            acidRain = new AcidRain(ScreenManager.Game, vibrator, vibrator2, actorManager, player, player2);
            acidRain.DrawOrder = 14;
            ScreenManager.Game.Components.Add(acidRain);

            acidRain2 = new AcidRain2(ScreenManager.Game, vibrator, vibrator2, actorManager, player, player2);
            acidRain2.DrawOrder = 14;
            ScreenManager.Game.Components.Add(acidRain2);
            acidRain2.Enabled = false;
            acidRain2.Visible = false;

            // ControllingPlayer.Value throws InvalidOperationException if this screen was added
            // without a controlling player.
            helicopter = new Helicopter(ScreenManager.Game, player, player2, actorManager, ControllingPlayer.Value);
            helicopter.DrawOrder = 25;
            ScreenManager.Game.Components.Add(helicopter);
            helicopter.Enabled = false;
            helicopter.Visible = false;

            // The helicopter keeps its states in static fields, so they are reset for the new
            // session here and again near the end of LoadContent.
            Helicopter.survivalKitState = Helicopter.SurvivalKitState.Launch;

            // Binoculars draw at 300, above the world but below dialogs and messages at 400.
            binoculars = new Binoculars(ScreenManager.Game, player);
            binoculars.DrawOrder = 300;
            ScreenManager.Game.Components.Add(binoculars);
            binoculars.Enabled = false;
            binoculars.Visible = false;

            binoculars2 = new Binoculars2(ScreenManager.Game, player);
            binoculars2.DrawOrder = 300;
            ScreenManager.Game.Components.Add(binoculars2);
            binoculars2.Enabled = false;
            binoculars2.Visible = false;

            // Both pointing hands begin off; Update turns them on when an actor is in distress.
            theHand = new TheHand(ScreenManager.Game, helicopter, actorManager);
            theHand.DrawOrder = 20;
            ScreenManager.Game.Components.Add(theHand);
            theHand.Enabled = false;
            theHand.Visible = false;

            theHand2 = new TheHand2(ScreenManager.Game, helicopter, actorManager);
            theHand2.DrawOrder = 20;
            ScreenManager.Game.Components.Add(theHand2);
            theHand2.Enabled = false;
            theHand2.Visible = false;

            // HUD at 19 draws above clouds (16) and rain (14) but below the hands (20) and the
            // helicopter (25).
            HUD = new HUD(ScreenManager.Game, actorManager);
            HUD.DrawOrder = 19;
            ScreenManager.Game.Components.Add(HUD);

            // missionManager receives nearly every component so it can drive the story; unlike
            // most optional components it is enabled and visible from the start.
            missionManager = new MissionManager(ScreenManager.Game, this, player, player2, dialog, gameMessage, saveGameMessage, missionDisplay, 
                actorManager, theHand, theHand2, helicopter, acidRain, this.ScreenManager, ControllingPlayer.Value);
            missionManager.DrawOrder = 11;
            ScreenManager.Game.Components.Add(missionManager);
            missionManager.Enabled = missionManager.Visible = true;

            // For series of actors
            actorManager.MakeBoyScout(new Vector2(800, 800), false);
            // One actor of each kind is created with the flag false; actorList, enemyList and
            // enemyNestList are all cleared near the end of LoadContent, so none of these remain
            // listed when play starts.
            actorManager.MakeGirlScout(new Vector2(500, 500), false);
            actorManager.MakeGreyHairMan(new Vector2(500, 500), false);
            actorManager.MakeGroupDaughter(new Vector2(500, 500), false);
            actorManager.MakeGroupFather(new Vector2(500, 500), false);
            actorManager.MakeGroupMother(new Vector2(500, 500), false);
            actorManager.MakeGroupSon(new Vector2(500, 500), false);
            actorManager.MakeHatMan(new Vector2(500, 500), false);
            actorManager.MakeInjuredChild(new Vector2(800, 800), false);
            actorManager.MakeInjuredMan(new Vector2(500, 500), false);
            actorManager.MakeRedHead(new Vector2(500, 500), false);
            // The roaming bear takes several numeric settings besides its position; they are
            // passed through unchanged.
            actorManager.MakeRoamingBear(new Vector2(500, 500), 2, 0.1f, new Vector2(500, 500), false, 0.0f, 400.0f, 1.0f, 2);
            actorManager.MakeSon(new Vector2(500, 500), false);
            actorManager.MakeEnemyRoachNest(new Vector2(0, 0), 1, false);
            actorManager.MakeEnemySpiderNest(new Vector2(0, 0), 1, false);

            // Animation related textures

            // ---------- EnemyNest ----------

            // Cockcroaches
            enemyNestAnime = new AnimatedTexture(new Vector2(128, 102), 0, 1f);
            // Each origin in this section is half of the last two numbers passed to Load: 256 and
            // 204 give (128, 102) here, and 128 and 84 give (64, 42) for the spider nest.
            enemyNestAnime.Load(content, "Background/Cave/RoachNest", 24, 20, 256, 204);


            // Spiders
            enemyNestAnime = new AnimatedTexture(new Vector2(64, 42), 0, 1f);
            enemyNestAnime.Load(content, "Background/Cave/SpiderNest", 24, 20, 128, 84);


            // ---------- Enemy ----------

            rotation = 0;
            // Rotation 0 and scale 1 are shared by every enemy texture built below.
            scale = 1.0f;

            // Cockroach
            origin = new Vector2(44, 44);

                // Run
                enemyRunUp = new AnimatedTexture(origin, rotation, scale);
                enemyRunUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyRunRight = new AnimatedTexture(origin, rotation, scale);
                enemyRunDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyRunDown = new AnimatedTexture(origin, rotation, scale);
                enemyRunDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyRunUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyRunUp.Load(content, "Cockroach/RunUp", 6, 22, 88, 88);
                // The seven directions of each action share one origin and the same four numbers;
                // only the asset name changes.
                enemyRunUpRight.Load(content, "Cockroach/RunUpRight", 6, 22, 88, 88);
                enemyRunRight.Load(content, "Cockroach/RunRight", 6, 22, 88, 88);
                enemyRunDownRight.Load(content, "Cockroach/RunDownRight", 6, 22, 88, 88);
                enemyRunDown.Load(content, "Cockroach/RunDown", 6, 22, 88, 88);
                enemyRunDownLeft.Load(content, "Cockroach/RunDownLeft", 6, 22, 88, 88);
                enemyRunUpLeft.Load(content, "Cockroach/RunUpLeft", 6, 22, 88, 88);

            // Cockroach
            origin = new Vector2(48, 44);

                // Attack
                enemyAttackUp = new AnimatedTexture(origin, rotation, scale);
                enemyAttackUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyAttackRight = new AnimatedTexture(origin, rotation, scale);
                enemyAttackDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyAttackDown = new AnimatedTexture(origin, rotation, scale);
                enemyAttackDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyAttackUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyAttackUp.Load(content, "Cockroach/AttackUp", 22, 30, 96, 89);
                // Attack origin (48, 44) follows the same halving: 96 / 2 = 48, and 89 / 2 = 44.5
                // is set as 44.
                enemyAttackUpRight.Load(content, "Cockroach/AttackUpRight", 22, 30, 96, 89);
                enemyAttackRight.Load(content, "Cockroach/AttackRight", 22, 30, 96, 89);
                enemyAttackDownRight.Load(content, "Cockroach/AttackDownRight", 22, 30, 96, 89);
                enemyAttackDown.Load(content, "Cockroach/AttackDown", 22, 30, 96, 89);
                enemyAttackDownLeft.Load(content, "Cockroach/AttackDownLeft", 22, 30, 96, 89);
                enemyAttackUpLeft.Load(content, "Cockroach/AttackUpLeft", 22, 30, 96, 89);

            // Cockroach            
            origin = new Vector2(41, 40);

                // Idle
                enemyIdleUp = new AnimatedTexture(origin, rotation, scale);
                enemyIdleUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyIdleRight = new AnimatedTexture(origin, rotation, scale);
                enemyIdleDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyIdleDown = new AnimatedTexture(origin, rotation, scale);
                enemyIdleDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyIdleUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyIdleUp.Load(content, "Cockroach/IdleUp", 8, 10, 82, 80);
                // Idle origin (41, 40) is half of 82 and 80.
                enemyIdleUpRight.Load(content, "Cockroach/IdleUpRight", 8, 10, 82, 80);
                enemyIdleRight.Load(content, "Cockroach/IdleRight", 8, 10, 82, 80);
                enemyIdleDownRight.Load(content, "Cockroach/IdleDownRight", 8, 10, 82, 80);
                enemyIdleDown.Load(content, "Cockroach/IdleDown", 8, 10, 82, 80);
                enemyIdleDownLeft.Load(content, "Cockroach/IdleDownLeft", 8, 10, 82, 80);
                enemyIdleUpLeft.Load(content, "Cockroach/IdleUpLeft", 8, 10, 82, 80);

            // Cockroach            
            origin = new Vector2(42, 42);

                // Death
                enemyDeathUp = new AnimatedTexture(origin, rotation, scale);
                enemyDeathUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyDeathRight = new AnimatedTexture(origin, rotation, scale);
                enemyDeathDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyDeathDown = new AnimatedTexture(origin, rotation, scale);
                enemyDeathDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyDeathUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyDeathUp.Load(content, "Cockroach/DeathUp", 10, 10, 84, 84);
                // Death origin (42, 42) is half of 84.
                enemyDeathUpRight.Load(content, "Cockroach/DeathUpRight", 10, 10, 84, 84);
                enemyDeathRight.Load(content, "Cockroach/DeathRight", 10, 10, 84, 84);
                enemyDeathDownRight.Load(content, "Cockroach/DeathDownRight", 10, 10, 84, 84);
                enemyDeathDown.Load(content, "Cockroach/DeathDown", 10, 10, 84, 84);
                enemyDeathDownLeft.Load(content, "Cockroach/DeathDownLeft", 10, 10, 84, 84);
                enemyDeathUpLeft.Load(content, "Cockroach/DeathUpLeft", 10, 10, 84, 84);

            // Spider
            origin = new Vector2(44, 44);

                // Run
                enemyRunUp = new AnimatedTexture(origin, rotation, scale);
                // Every spider group keeps origin (44, 44), half of the 88 by 88 passed to each of
                // its Load calls.
                enemyRunUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyRunRight = new AnimatedTexture(origin, rotation, scale);
                enemyRunDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyRunDown = new AnimatedTexture(origin, rotation, scale);
                enemyRunDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyRunUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyRunUp.Load(content, "Spider/RunUp", 6, 22, 88, 88);
                enemyRunUpRight.Load(content, "Spider/RunUpRight", 6, 22, 88, 88);
                enemyRunRight.Load(content, "Spider/RunRight", 6, 22, 88, 88);
                enemyRunDownRight.Load(content, "Spider/RunDownRight", 10, 22, 88, 88);
                enemyRunDown.Load(content, "Spider/RunDown", 6, 22, 88, 88);
                enemyRunDownLeft.Load(content, "Spider/RunDownLeft", 6, 22, 88, 88);
                enemyRunUpLeft.Load(content, "Spider/RunUpLeft", 6, 22, 88, 88);

                // Attack
                enemyAttackUp = new AnimatedTexture(origin, rotation, scale);
                enemyAttackUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyAttackRight = new AnimatedTexture(origin, rotation, scale);
                enemyAttackDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyAttackDown = new AnimatedTexture(origin, rotation, scale);
                enemyAttackDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyAttackUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyAttackUp.Load(content, "Spider/AttackUp", 21, 30, 88, 88);
                enemyAttackUpRight.Load(content, "Spider/AttackUpRight", 21, 30, 88, 88);
                enemyAttackRight.Load(content, "Spider/AttackRight", 21, 30, 88, 88);
                enemyAttackDownRight.Load(content, "Spider/AttackDownRight", 21, 30, 88, 88);
                enemyAttackDown.Load(content, "Spider/AttackDown", 21, 30, 88, 88);
                enemyAttackDownLeft.Load(content, "Spider/AttackDownLeft", 21, 30, 88, 88);
                enemyAttackUpLeft.Load(content, "Spider/AttackUpLeft", 21, 30, 88, 88);

                // Idle
                enemyIdleUp = new AnimatedTexture(origin, rotation, scale);
                enemyIdleUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyIdleRight = new AnimatedTexture(origin, rotation, scale);
                enemyIdleDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyIdleDown = new AnimatedTexture(origin, rotation, scale);
                enemyIdleDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyIdleUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyIdleUp.Load(content, "Spider/IdleUp", 8, 10, 88, 88);
                enemyIdleUpRight.Load(content, "Spider/IdleUpRight", 8, 10, 88, 88);
                enemyIdleRight.Load(content, "Spider/IdleRight", 8, 10, 88, 88);
                enemyIdleDownRight.Load(content, "Spider/IdleDownRight", 8, 10, 88, 88);
                enemyIdleDown.Load(content, "Spider/IdleDown", 8, 10, 88, 88);
                enemyIdleDownLeft.Load(content, "Spider/IdleDownLeft", 8, 10, 88, 88);
                enemyIdleUpLeft.Load(content, "Spider/IdleUpLeft", 8, 10, 88, 88);
                                                
                // Death
                enemyDeathUp = new AnimatedTexture(origin, rotation, scale);
                enemyDeathUpRight = new AnimatedTexture(origin, rotation, scale);
                enemyDeathRight = new AnimatedTexture(origin, rotation, scale);
                enemyDeathDownRight = new AnimatedTexture(origin, rotation, scale);
                enemyDeathDown = new AnimatedTexture(origin, rotation, scale);
                enemyDeathDownLeft = new AnimatedTexture(origin, rotation, scale);
                enemyDeathUpLeft = new AnimatedTexture(origin, rotation, scale);

                // Load
                enemyDeathUp.Load(content, "Spider/DeathUp", 15, 10, 88, 88);
                enemyDeathUpRight.Load(content, "Spider/DeathUpRight", 15, 10, 88, 88);
                enemyDeathRight.Load(content, "Spider/DeathRight", 15, 10, 88, 88);
                enemyDeathDownRight.Load(content, "Spider/DeathDownRight", 15, 10, 88, 88);
                enemyDeathDown.Load(content, "Spider/DeathDown", 15, 10, 88, 88);
                enemyDeathDownLeft.Load(content, "Spider/DeathDownLeft", 15, 10, 88, 88);
                enemyDeathUpLeft.Load(content, "Spider/DeathUpLeft", 15, 10, 88, 88);

            // Clearing after the sample actors are made leaves the mission logic with empty actor,
            // enemy and nest lists; cave enemies and their sounds are removed before the nest list
            // itself is cleared.
            actorManager.actorList.Clear();
            actorManager.enemyList.Clear();
            actorManager.RemoveAllCaveEnemiesNestsAndSounds();
            actorManager.enemyNestList.Clear();

            // The helicopter starts wandering around an entity, with no caught pattern, seeking
            // the player.
            Helicopter.helicopterState = Helicopter.HelicopterState.WanderAroundEntity;
            Helicopter.caughtPattern = Helicopter.CaughtPattern.None;
            Helicopter.seekState = Helicopter.SeekState.SeekPlayer;

            // A forced collection after the heavy load, just before the elapsed time is reset.
            System.GC.Collect();

            // Once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.                
            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Rebuilds Engine.viewPort1 and viewPort2 from the preferred back-buffer size. With a 1280
        /// by 720 buffer, Vertical gives two 640 by 720 halves at x 0 and 640, and Horizontal gives
        /// two 1280 by 360 halves at y 0 and 360; integer division drops an odd pixel. Called from
        /// Update when ChangeSplitScreen is set and on resume while split screen is on.
        /// </summary>
        public void ChangeSplitScreenMode()
        {
            switch (StaticGameStates.splitScreenMode)
            {
                case StaticGameStates.SplitScreenMode.Vertical:
                    Engine.DrawSplitScreenParticles = true;
                    Engine.viewPort1.X = 0;
                    Engine.viewPort1.Y = 0;
                    Engine.viewPort1.Width = this.ScreenManager.graphics.PreferredBackBufferWidth / 2;
                    Engine.viewPort1.Height = this.ScreenManager.graphics.PreferredBackBufferHeight;
                    Engine.viewPort2.X = this.ScreenManager.graphics.PreferredBackBufferWidth / 2;
                    Engine.viewPort2.Y = 0;
                    Engine.viewPort2.Width = this.ScreenManager.graphics.PreferredBackBufferWidth / 2;
                    Engine.viewPort2.Height = this.ScreenManager.graphics.PreferredBackBufferHeight;
                    break;

                case StaticGameStates.SplitScreenMode.Horizontal:
                    Engine.DrawSplitScreenParticles = true;
                    Engine.viewPort1.X = 0;
                    Engine.viewPort1.Y = 0;
                    Engine.viewPort1.Width = this.ScreenManager.graphics.PreferredBackBufferWidth;
                    Engine.viewPort1.Height = this.ScreenManager.graphics.PreferredBackBufferHeight / 2;
                    Engine.viewPort2.X = 0;
                    Engine.viewPort2.Y = this.ScreenManager.graphics.PreferredBackBufferHeight / 2;
                    Engine.viewPort2.Width = this.ScreenManager.graphics.PreferredBackBufferWidth;
                    Engine.viewPort2.Height = this.ScreenManager.graphics.PreferredBackBufferHeight / 2;
                    break;

                // Full resizes only viewPort1 and turns split-screen particles off; viewPort2
                // keeps its last bounds.
                case StaticGameStates.SplitScreenMode.Full:
                    Engine.viewPort1.X = 0;
                    Engine.viewPort1.Y = 0;
                    Engine.viewPort1.Width = this.ScreenManager.graphics.PreferredBackBufferWidth;
                    Engine.viewPort1.Height = this.ScreenManager.graphics.PreferredBackBufferHeight;
                    Engine.DrawSplitScreenParticles = false;
                    break;

                // Any other mode leaves both viewports unchanged.
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Does its work only while the screen is active: applies a pending split-screen change,
        /// runs the automatic split in two-player mode, advances the map state machine, then
        /// updates the pointing hands and drops dead actors.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Seconds since the last frame, passed on to CheckGameState.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
               
            if (IsActive)
            {
                if (StaticGameVariables.Is2Player == true)
                {
                    // Player two is made visible on every active frame in two-player mode; it has
                    // been hidden since LoadContent.
                    player2.Visible = true;

                    // A change requested on an earlier frame is applied here, before this frame's
                    // distance check, so a switch decided below takes effect on the next Update.
                    if (ChangeSplitScreen)
                    {
                        ChangeSplitScreenMode();

                        ChangeSplitScreen = false;
                    }

                    // Auto switch: a small state machine on the players' world distance.
                    // Thresholds are screen pixels divided by Camera.scale, so at scale 0.2 the
                    // 1287 limit is 6435 world units and at 1.0 it is 1287. Split turns on above
                    // 1287 horizontally or 727 vertically but off only below 1280 or 720, so a
                    // distance between the two values keeps the current mode instead of flipping
                    // every frame.
                    if (StaticGameVariables.IsAutoSwitchOn)
                    {
                        float distanceFromPlayersX = MathHelper.Distance(Player.PlayerPos.X, Player2.PlayerPos.X);
                        float distanceFromPlayersY = MathHelper.Distance(Player.PlayerPos.Y, Player2.PlayerPos.Y);

                        switch (StaticGameStates.splitScreenSwitch)
                        {
                            // Full screen: the three checks are mutually exclusive. At scale 1, X
                            // 1500 and Y 300 take the first branch, X 500 and Y 900 the second,
                            // and X 1500 and Y 900 the third. Each split takes Vertical or
                            // Horizontal from the user's choice, not from the direction in which
                            // the players separated.
                            case StaticGameStates.SplitScreenSwitch.Less1287Less727:
                                if (distanceFromPlayersX > 1287f / AcidRainHeroes.ScreenManager.Camera.scale && distanceFromPlayersY < 720f / AcidRainHeroes.ScreenManager.Camera.scale)
                                {
                                    ChangeSplitScreen = true;
                                    StaticGameVariables.IsSplitScreenOn = true;
                                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Greater1280Less727;
                                    if (StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                                    {
                                        StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                                    }
                                    else
                                    {
                                        StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Horizontal;
                                    }
                                }
                                if (distanceFromPlayersX < 1280f / AcidRainHeroes.ScreenManager.Camera.scale && distanceFromPlayersY > 727f / AcidRainHeroes.ScreenManager.Camera.scale)
                                {
                                    ChangeSplitScreen = true;
                                    StaticGameVariables.IsSplitScreenOn = true;
                                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Greater720;
                                    if (StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                                    {
                                        StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                                    }
                                    else
                                    {
                                        StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Horizontal;
                                    }
                                }
                                if (distanceFromPlayersX > 1287f / AcidRainHeroes.ScreenManager.Camera.scale && distanceFromPlayersY > 727f / AcidRainHeroes.ScreenManager.Camera.scale)
                                {
                                    ChangeSplitScreen = true;
                                    StaticGameVariables.IsSplitScreenOn = true;
                                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Greater1280Greater720;
                                    if (StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                                    {
                                        StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                                    }
                                    else
                                    {
                                        StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Horizontal;
                                    }
                                }
                                break;

                            // Split by horizontal spread: full screen returns only when X drops
                            // below 1280, whatever the vertical distance.
                            case StaticGameStates.SplitScreenSwitch.Greater1280Less727:
                                if (distanceFromPlayersX < 1280f / AcidRainHeroes.ScreenManager.Camera.scale)
                                {
                                    ChangeSplitScreen = true;
                                    StaticGameVariables.IsSplitScreenOn = false;
                                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
                                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
                                }
                                break;

                            // Split on both axes: either distance dropping below its lower bound
                            // restores full screen.
                            case StaticGameStates.SplitScreenSwitch.Greater1280Greater720:
                                if (distanceFromPlayersX < 1280f / AcidRainHeroes.ScreenManager.Camera.scale || distanceFromPlayersY < 720f / AcidRainHeroes.ScreenManager.Camera.scale)
                                {
                                    ChangeSplitScreen = true;
                                    StaticGameVariables.IsSplitScreenOn = false;
                                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
                                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
                                }
                                break;

                            // Split by vertical spread: full screen returns when Y drops below
                            // 720.
                            case StaticGameStates.SplitScreenSwitch.Less1287Greater720:
                                if (distanceFromPlayersY < 720f / AcidRainHeroes.ScreenManager.Camera.scale)
                                {
                                    ChangeSplitScreen = true;
                                    StaticGameVariables.IsSplitScreenOn = false;
                                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
                                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
                                }
                                break;

                            // With no switch state, only the split mode is set from the user's
                            // choice; ChangeSplitScreen is not raised, so the viewports are not
                            // rebuilt here.
                            case StaticGameStates.SplitScreenSwitch.None:
                                if (StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                                {
                                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                                }
                                else
                                {
                                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Horizontal;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }

                // Runs the tent, main map and cave logic plus the binocular handling for this
                // frame.
                CheckGameState(elapsed);

                // The hands are left alone during the FatherAndSon mission. Otherwise each actor
                // sets the hands on or off in turn, so the last actor in the list decides their
                // state for the frame; an actor flagged for removal still takes part before it is
                // removed.
                for (int i = 0; i < actorManager.actorList.Count; i++)
                {
                    if (StaticGameStates.missionState != StaticGameStates.MissionState.FatherAndSon)
                    {
                        if (actorManager.actorList[i].actorInDistress)
                        {
                            theHand.Enabled = theHand.Visible = true;
                            theHand.handState = TheHand.HandState.PointToActor;
                            theHand.HandIsOn = true;
                            theHand.handScale = 0.7f;

                            if (StaticGameVariables.Is2Player == true)
                            {
                                theHand2.Enabled = theHand2.Visible = true;
                                theHand2.handState = TheHand2.HandState.PointToActor;
                                theHand2.HandIsOn = true;
                                theHand2.handScale = 0.7f;
                            }
                        }
                        else
                        {
                            theHand.Enabled = theHand.Visible = false;

                            if (StaticGameVariables.Is2Player == true)
                            {
                                theHand2.Enabled = theHand2.Visible = false;
                            }
                        }
                    }

                    if (actorManager.actorList[i].removeDeadActor)
                    {
                        // Stepping i back after RemoveAt makes the loop revisit slot i, which now
                        // holds the next actor, so none is skipped.
                        actorManager.actorList.RemoveAt(i--);
                    }
                }
            }
        }

        /// <summary>
        /// Reads this frame's input: claims a second controller when asked, pauses on the pause
        /// button or a lost gamepad, resumes component groups after a pause, and routes presses to
        /// the dialog, game message and cave controls icon. A null input throws
        /// ArgumentNullException.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            
            // Look up inputs for the active player profile.
            this.input = input;
            // The controlling player is re-read on every call and pushed to player, so
            // playerIndex1 is correct again even after an input check on the last call wrote a
            // different index into it.
            playerIndex1 = ControllingPlayer.Value;
            player.playerIndex = ControllingPlayer.Value;

            // The state arrays are indexed by the enum value, PlayerIndex.One to Four mapping to 0
            // to 3.
            keyboardState = input.CurrentKeyboardStates[(int)playerIndex1];
            gamePadState = input.CurrentGamePadStates[(int)playerIndex1];

            // Trace with player one on PlayerIndex.One: playerIndex2 starts as One, so
            // CheckPlayerTwoStart is polled and the connect prompt is raised. Once another pad
            // presses Start, playerIndex2 becomes that index, and the next call takes the else
            // branch, enabling player2 and ending the search.
            if (checkForPlayer2)
            {
                if (playerIndex2 == playerIndex1)
                {
                    PrintPlayer2Connect = true;
                    PlayerIndex playerIndexOut;
                    // With no other controller pressing Start, the out value equals playerIndex1,
                    // so the search repeats next call; the bool result is not used.
                    CheckPlayerTwoStart(playerIndex1, out playerIndexOut);
                    playerIndex2 = playerIndexOut;
                }
                else
                {
                    player2.Enabled = true;
                    PrintPlayer2Connect = false;
                    player2.playerIndex = playerIndex2;
                    checkForPlayer2 = false;
                }
            }

            // Read even in one-player mode; with no second player claimed, this is the same slot
            // as player one.
            keyboardState2 = input.CurrentKeyboardStates[(int)playerIndex2];
            gamePadState2 = input.CurrentGamePadStates[(int)playerIndex2];

            bool gamePadDisconnected = !gamePadState.IsConnected &&
                   input.GamePadWasConnected[(int)playerIndex1];

            bool gamePadDisconnected2 = !gamePadState2.IsConnected &&
                   input.GamePadWasConnected[(int)playerIndex2];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            if (input.IsPauseGame(null) || gamePadDisconnected || gamePadDisconnected2)
            {
                // The pause menu uses one full viewport, so split screen is collapsed to Full and
                // the switch state reset to its full-screen value; after resuming, the auto switch
                // starts again from Less1287Less727 and re-splits if the players are still far
                // apart.
                if (StaticGameVariables.IsSplitScreenOn)
                {
                    Engine.viewPort1.X = 0;
                    Engine.viewPort1.Y = 0;
                    Engine.viewPort1.Width = this.ScreenManager.graphics.PreferredBackBufferWidth;
                    Engine.viewPort1.Height = this.ScreenManager.graphics.PreferredBackBufferHeight;
                    // The back buffer is cleared to a fixed color while the layout collapses.
                    ScreenManager.graphics.GraphicsDevice.Clear(new Color(48, 62, 82));
                    Engine.DrawSplitScreenParticles = false;
                    StaticGameVariables.IsSplitScreenOn = false;
                    StaticGameStates.splitScreenSwitch = StaticGameStates.SplitScreenSwitch.Less1287Less727;
                    StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Full;
                }

                // If no distinct second player has been claimed, the connect prompt flag is raised
                // again.
                if (playerIndex2 == playerIndex1)
                {
                    PrintPlayer2Connect = true;
                }

                // The tent and main map share one component group; the cave has its own smaller
                // group.
                if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap || StaticGameStates.mapState == StaticGameStates.MapState.TentMap)
                {
                    PauseGameComponentsOnOffMainMap(false);
                }

                if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                {
                    PauseGameComponentsOnOffCaveMap(false);
                }

                // Vibration is stopped for both indices; in one-player mode playerIndex2 may
                // repeat playerIndex1.
                Microsoft.Xna.Framework.Input.GamePad.SetVibration(playerIndex1, 0.0f, 0.0f);
                Microsoft.Xna.Framework.Input.GamePad.SetVibration(playerIndex2, 0.0f, 0.0f);

                // Looping cues are paused rather than stopped, so the resume path below can
                // continue them.
                if (terrain.riverSoundCue != null)
                    terrain.riverSoundCue.Pause();

                if (StaticGameVariables.Is2Player == true)
                {
                    if (terrain.riverSoundCue2 != null)
                        terrain.riverSoundCue2.Pause();

                    if (player2.FlareBurnCue != null)
                        player2.FlareBurnCue.Pause();
                }

                // Only while the chest component is enabled: its coin sound gets pitch 0 and is
                // stopped and disposed if it is playing, its fade-out is requested and its
                // animation state cleared.
                if (AcidRainHeroes.ScreenManager.treasureChest.Enabled)
                {
                    // Turn off lingering cinema coin sound
                    if (!AcidRainHeroes.ScreenManager.treasureChest.coinSpinSndInstance.IsDisposed)
                    {
                        AcidRainHeroes.ScreenManager.treasureChest.coinSpinSndInstance.Pitch = 0f;
                        if (AcidRainHeroes.ScreenManager.treasureChest.coinSpinSndInstance.State == SoundState.Playing)
                        {
                            AcidRainHeroes.ScreenManager.treasureChest.coinSpinSndInstance.Stop();
                            AcidRainHeroes.ScreenManager.treasureChest.coinSpinSndInstance.Dispose();
                        }
                    }

                    // Chest thing
                    AcidRainHeroes.ScreenManager.TreasureChestFadeOut = true;

                    // So that animation doesn't play
                    AcidRainHeroes.ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.none;
                }

                // ChasingPlayerCue doesn't pause so had to do a workaround because it messed up
                if (actorManager.chasingPlayerCue != null && actorManager.chasingPlayerCue.IsPlaying)
                {
                    actorManager.chasingPlayerCue.Pause();
                }

                // Each enemy's chase sound is paused only if it is currently playing.
                foreach (Enemy enemy in actorManager.enemyList)
                {
                    if (enemy.bearChaseSndInstance.State == SoundState.Playing)
                    {
                        enemy.bearChaseSndInstance.Pause();
                    }
                }

                // The helicopter and flare sounds are paused for either map group.
                if (helicopter.heliSoundInstance != null)
                    helicopter.heliSoundInstance.Pause();

                if (player.FlareBurnCue != null)
                    player.FlareBurnCue.Pause();

                // 600 is above the highest component draw order set in this class (400), so the
                // screen manager and the pause menu draw over dialogs and messages.
                this.ScreenManager.DrawOrder = 600;

                // The pause menu belongs to the same controlling player as this screen.
                this.ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
            else
            {
                // Resume path: a true flag re-enables the main-map group once, rebuilds the
                // viewports if split screen is on, and resumes the river cues that pausing left
                // paused.
                if (ComponentsMainMapPauseResume)
                {
                    PauseGameComponentsOnOffMainMap(true);
                    ComponentsMainMapPauseResume = false;

                    if (StaticGameVariables.IsSplitScreenOn)
                    {
                        ChangeSplitScreenMode();
                    }

                    if ((terrain.riverSoundCue != null) && terrain.riverSoundCue.IsPaused)
                        terrain.riverSoundCue.Resume();

                    if (StaticGameVariables.Is2Player == true)
                    {
                        if ((terrain.riverSoundCue2 != null) && terrain.riverSoundCue2.IsPaused)
                            terrain.riverSoundCue2.Resume();
                    }
                }

                // The cave resume also continues both players' flare cues, which the main-map
                // resume does not touch.
                if (ComponentsCaveMapPauseResume)
                {
                    PauseGameComponentsOnOffCaveMap(true);
                    ComponentsCaveMapPauseResume = false;

                    if ((terrain.riverSoundCue != null) && terrain.riverSoundCue.IsPaused)
                        terrain.riverSoundCue.Resume();

                    if (StaticGameVariables.Is2Player == true)
                    {
                        if ((terrain.riverSoundCue2 != null) && terrain.riverSoundCue2.IsPaused)
                            terrain.riverSoundCue2.Resume();

                        if ((player2.FlareBurnCue != null) && player2.FlareBurnCue.IsPaused)
                            player2.FlareBurnCue.Resume();
                    }

                    if ((player.FlareBurnCue != null) && player.FlareBurnCue.IsPaused)
                        player.FlareBurnCue.Resume();
                }
            }

            // While a dialog is on it is shown every call; Space or A confirms and Tab or B
            // declines, and both set the dialog screen to DialogDown. Passing null lets a press
            // from any player count, and playerIndex1 is passed as the out argument, so the call
            // overwrites it.
            if (DialogOn)
            {
                dialog.Enabled = dialog.Visible = true;

                if (input.IsNewKeyPress(Keys.Space, null, out playerIndex1) ||
                    input.IsNewButtonPress(Buttons.A, null, out playerIndex1))
                {
                    audioManager.PlaySound("SelectA");

                    // Confirming at the end of the start-up comm brings in the helicopter and from
                    // then on includes it in the main-map pause toggling.
                    if (dialog.StartCommOver)
                    {
                        helicopter.Enabled = helicopter.Visible = true;
                        PauseGameHelicopterTurnOn = true;
                        StaticGameVariables.HeliPlayerDialog1 = true;
                    }

                    if (dialog.Mission1DialogOver)
                    {
                        ExitTent = true;
                    }

                    // At the Decision step, A leads to the happy ending and B to the sad ending,
                    // both flagged on missionManager.
                    if (dialog.dialogSequence == Dialog.DialogSequence.Decision)
                    {
                        missionManager.endGameHappy = true;
                    }

                    dialog.IsButtonAPressed = true;
                    dialog.dialogScreen = Dialog.DialogScreen.DialogDown;
                }

                if (input.IsNewKeyPress(Keys.Tab, null, out playerIndex1) ||
                    input.IsNewButtonPress(Buttons.B, null, out playerIndex1))
                {
                    audioManager.PlaySound("SelectB");

                    dialog.IsButtonBPressed = true;
                    dialog.dialogScreen = Dialog.DialogScreen.DialogDown;

                    // Declining has its own checks: declining the start-up comm also brings in the
                    // helicopter, and declining during HeliPlayerDialog1 opens the tent exit.
                    if (dialog.commState == Dialog.CommsState.StartUpComm)
                    {
                        helicopter.Enabled = helicopter.Visible = true;
                        PauseGameHelicopterTurnOn = true;
                        StaticGameVariables.HeliPlayerDialog1 = true;
                    }

                    if (dialog.commState == Dialog.CommsState.HeliPlayerDialog1)
                    {
                        ExitTent = true;
                    }

                    if (dialog.dialogSequence == Dialog.DialogSequence.Decision)
                    {
                        missionManager.endGameSad = true;
                    }
                }
            }

            // Messages are dismissed only by the matching control: the zoom-out tutorial waits for
            // Z or the left trigger, the zoom-in tutorial for C or the right trigger, and every
            // other message for Space or A.
            if (GameMessageOn)
            {
                gameMessage.Enabled = gameMessage.Visible = true;

                if (gameMessage.messageChoice == GameMessage.MessageChoice.TutorialTryZoomOut)
                {
                    if (input.IsNewKeyPress(Keys.Z, null, out playerIndex1) ||
                        input.IsNewButtonPress(Buttons.LeftTrigger, null, out playerIndex1))
                    {
                        audioManager.PlaySound("SelectA");
                        gameMessage.IsButtonPressed = true;
                        gameMessage.messageScreen = GameMessage.MessageScreen.MessageDown;
                    }
                }
                else if (gameMessage.messageChoice == GameMessage.MessageChoice.TutorialTryZoomIn)
                {
                    if (input.IsNewKeyPress(Keys.C, null, out playerIndex1) ||
                        input.IsNewButtonPress(Buttons.RightTrigger, null, out playerIndex1))
                    {
                        audioManager.PlaySound("SelectA");
                        gameMessage.IsButtonPressed = true;
                        gameMessage.messageScreen = GameMessage.MessageScreen.MessageDown;
                    }
                }
                else
                {
                    if (input.IsNewKeyPress(Keys.Space, null, out playerIndex1) ||
                        input.IsNewButtonPress(Buttons.A, null, out playerIndex1))
                    {
                        audioManager.PlaySound("SelectA");
                        gameMessage.IsButtonPressed = true;
                        gameMessage.messageScreen = GameMessage.MessageScreen.MessageDown;
                    }
                }
            }

            // In the cave during the CaveEntrance mission, right-stick use hides the controls
            // icon, and the icon particles run once at missionManager.leftThumbPos.
            if (StaticGameStates.missionState == StaticGameStates.MissionState.CaveEntrance)
            {
                if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                {
                    if (input.IsRightStick(null))
                    {
                        missionManager.drawCaveControlsIcon = false;

                        if (missionManager.iconParticlesOnce)
                        {
                            this.ScreenManager.RunIconParticles(missionManager.leftThumbPos);
                            missionManager.iconParticlesOnce = false;
                        }
                    }
                }
            }
        }

        // Checks whether a second player pressed start.
        public static bool CheckPlayerTwoStart(PlayerIndex playerOne, out PlayerIndex playerTwo)
        {
            // Defaults to playerOne, so a caller can compare the result with playerOne to learn
            // whether anyone was found. Checks run in a fixed order, pads One and Two, then Enter
            // on keyboard Two, then pads Three and Four, and the first hit wins; a press on
            // playerOne's own device is ignored.
            playerTwo = playerOne;

            // Check xbox first.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed
                && playerOne != PlayerIndex.One)
            {
                playerTwo = PlayerIndex.One;
                return true;
            }
            if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed
                && playerOne != PlayerIndex.Two)
            {
                playerTwo = PlayerIndex.Two;
                return true;
            }

            // Check Keyboard.
            if (Keyboard.GetState(PlayerIndex.Two).IsKeyDown(Keys.Enter)
                && playerOne != PlayerIndex.Two)
            {
                playerTwo = PlayerIndex.Two;
                return true;
            }

            if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed
                && playerOne != PlayerIndex.Three)
            {
                playerTwo = PlayerIndex.Three;
                return true;
            }

            if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed
                && playerOne != PlayerIndex.Four)
            {
                playerTwo = PlayerIndex.Four;
                return true;
            }            

            return false;
        }

        /// <summary>
        /// Toggles only player for the tutorial pause.
        /// </summary>
        public void PauseGameComponentsOnOffTutorial(bool enabled)
        {
            player.Enabled = enabled;
        }

        /// <summary>
        /// Switches updating of the tent and main-map group; Visible is untouched, so disabled
        /// components still draw their last state. The helicopter is included only after
        /// PauseGameHelicopterTurnOn is set, so a resume cannot start it before its introduction.
        /// </summary>
        public void PauseGameComponentsOnOffMainMap(bool enabled)
        {
            vibrator.Enabled = enabled;
            terrain.Enabled = enabled;
            frontOfPlayer.Enabled = enabled;
            player.Enabled = enabled;
            actorManager.Enabled = enabled;
            volcanoRocks.Enabled = enabled;
            HUD.Enabled = enabled;
            clouds.Enabled = enabled;
            acidRain.Enabled = enabled;

            if (StaticGameVariables.Is2Player == true)
            {
                player2.Enabled = enabled;
                acidRain2.Enabled = enabled;
            }

            if (PauseGameHelicopterTurnOn) { helicopter.Enabled = enabled; }
        }

        /// <summary>
        /// Cave counterpart; it also toggles gameMessage but leaves out the rain, clouds, volcano
        /// rocks and helicopter, which ComponentsCaveVSMainMap already turned off on cave entry.
        /// </summary>
        private void PauseGameComponentsOnOffCaveMap(bool enabled)
        {
            actorManager.Enabled = enabled;
            vibrator.Enabled = enabled;
            terrain.Enabled = enabled;
            frontOfPlayer.Enabled = enabled;
            HUD.Enabled = enabled;
            gameMessage.Enabled = enabled;
            player.Enabled = enabled;
        
            if (StaticGameVariables.Is2Player == true)
            {
                player2.Enabled = enabled;
            }
        }

        /// <summary>
        /// Silences vibration and looping sounds, pauses the main-map group, marks the credits as
        /// rolled, raises the screen manager's draw order to 600 and adds an EndCreditsScreen with
        /// no controlling player, passing the delay and ending type through.
        /// </summary>
        public void EndCredits(float endGameCreditsDelay, string endGameType)
        {
            Microsoft.Xna.Framework.Input.GamePad.SetVibration(playerIndex1, 0.0f, 0.0f);
            Microsoft.Xna.Framework.Input.GamePad.SetVibration(playerIndex2, 0.0f, 0.0f);

            if (terrain.riverSoundCue != null)
                terrain.riverSoundCue.Pause();

            if (StaticGameVariables.Is2Player == true)
            {
                if (terrain.riverSoundCue2 != null)
                    terrain.riverSoundCue2.Pause();
            }

            foreach (Enemy enemy in actorManager.enemyList)
            {
                if (enemy.bearChaseSndInstance.State == SoundState.Playing)
                {
                    enemy.bearChaseSndInstance.Pause();
                }
            }

            if (player.FlareBurnCue != null)
                player.FlareBurnCue.Pause();

            if (StaticGameVariables.Is2Player == true)
            {
                if (player2.FlareBurnCue != null)
                    player2.FlareBurnCue.Pause();
            }

            PauseGameComponentsOnOffMainMap(false);

            StaticGameVariables.EndCreditsRolled = true;

            this.ScreenManager.DrawOrder = 600;

            this.ScreenManager.AddScreen(new EndCreditsScreen(endGameCreditsDelay, endGameType), null);
        }

        /// <summary>
        /// Moves player one's binocular view. On a pad the stick length scales maxBinocSpeed and is
        /// multiplied by each stick axis, so speed grows with the square of deflection: with
        /// maxBinocSpeed 20, full right moves 20 a frame and half right 0.5 x 20 x 0.5 = 5. Y is
        /// negated because stick up is positive while screen Y grows downward. Deflection of 0.2 or
        /// less counts as released.
        /// </summary>
        private void BinocularControl()
        {
            if (gamePadState.IsConnected)
            {
                Vector2 joystickLeft = gamePadState.ThumbSticks.Left;
                Vector2 speed = new Vector2(joystickLeft.Length() * binoculars.maxBinocSpeed, joystickLeft.Length() * binoculars.maxBinocSpeed);

                if (joystickLeft.Length() > 0.2f)
                {
                    binoculars.IsLeftThumbStickPressed = true;
                    binoculars.BinocularView = binoculars.BinocularView + new Vector2(speed.X * gamePadState.ThumbSticks.Left.X, speed.Y * gamePadState.ThumbSticks.Left.Y * -1);
                }
                else
                {
                    binoculars.IsLeftThumbStickPressed = false;
                }
            }
            else
            {
                // Without a connected pad, arrow keys or WASD move the view 40 per frame per key;
                // opposite keys cancel and a diagonal moves 40 on both axes.
                binoculars.IsLeftThumbStickPressed = false;

                if (keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.W))
                {
                    binoculars.IsLeftThumbStickPressed = true;
                    binoculars.BinocularView.Y -= 40f;
                }
                if (keyboardState.IsKeyDown(Keys.Down) || keyboardState.IsKeyDown(Keys.S))
                {
                    binoculars.IsLeftThumbStickPressed = true;
                    binoculars.BinocularView.Y += 40f;
                }
                if (keyboardState.IsKeyDown(Keys.Left) || keyboardState.IsKeyDown(Keys.A))
                {
                    binoculars.IsLeftThumbStickPressed = true;
                    binoculars.BinocularView.X -= 40f;
                }
                if (keyboardState.IsKeyDown(Keys.Right) || keyboardState.IsKeyDown(Keys.D))
                {
                    binoculars.IsLeftThumbStickPressed = true;
                    binoculars.BinocularView.X += 40f;
                }
            }
        }

        /// <summary>
        /// Player two's counterpart of BinocularControl, driving binoculars2 from gamePadState2.
        /// </summary>
        private void BinocularControl2()
        {
            if (gamePadState2.IsConnected)
            {
                Vector2 joystickLeft = gamePadState2.ThumbSticks.Left;
                Vector2 speed = new Vector2(joystickLeft.Length() * binoculars2.maxBinocSpeed, joystickLeft.Length() * binoculars2.maxBinocSpeed);

                if (joystickLeft.Length() > 0.2f)
                {
                    binoculars2.IsLeftThumbStickPressed = true;
                    binoculars2.BinocularView = binoculars2.BinocularView + new Vector2(speed.X * gamePadState2.ThumbSticks.Left.X, speed.Y * gamePadState2.ThumbSticks.Left.Y * -1);
                }
                else
                {
                    binoculars2.IsLeftThumbStickPressed = false;
                }
            }
            else
            {
                binoculars2.IsLeftThumbStickPressed = false;

                if (keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.W))
                {
                    binoculars2.IsLeftThumbStickPressed = true;
                    binoculars2.BinocularView.Y -= 40f;
                }
                if (keyboardState.IsKeyDown(Keys.Down) || keyboardState.IsKeyDown(Keys.S))
                {
                    binoculars2.IsLeftThumbStickPressed = true;
                    binoculars2.BinocularView.Y += 40f;
                }
                if (keyboardState.IsKeyDown(Keys.Left) || keyboardState.IsKeyDown(Keys.A))
                {
                    binoculars2.IsLeftThumbStickPressed = true;
                    binoculars2.BinocularView.X -= 40f;
                }
                if (keyboardState.IsKeyDown(Keys.Right) || keyboardState.IsKeyDown(Keys.D))
                {
                    binoculars2.IsLeftThumbStickPressed = true;
                    binoculars2.BinocularView.X += 40f;
                }
            }
        }

        /// <summary>
        /// Draw only updates camera transforms and toggles acidRain2; the components draw
        /// themselves. In split screen each camera gets its own player's input, in shared-screen
        /// two-player mode one camera takes both players' input, and in one-player mode only player
        /// one's.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (StaticGameVariables.Is2Player == true)
            {
                if (StaticGameVariables.IsSplitScreenOn)
                {
                    // Second acid rain only on the Main Map and Tent Map.
                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap || StaticGameStates.mapState == StaticGameStates.MapState.TentMap)
                    {
                        // The second rain and its burst and smoke are turned on here only for the
                        // main and tent maps; in the cave this branch leaves them as they are.
                        acidRain2.Enabled = acidRain2.Visible = true;
                        acidRain2.acidRainBurst.Enabled = acidRain2.acidRainBurst.Visible = true;
                        acidRain2.acidRainBurstSmoke.Enabled = acidRain2.acidRainBurstSmoke.Visible = true;
                    }

                    AcidRainHeroes.ScreenManager.Camera.TransformMatrix(gameTime, keyboardState, gamePadState, binoculars);

                    AcidRainHeroes.ScreenManager.Camera2.TransformMatrix(gameTime, keyboardState2, gamePadState2, binoculars);                    
                }
                else
                {
                    acidRain2.Enabled = acidRain2.Visible = false;
                    acidRain2.acidRainBurst.Enabled = acidRain2.acidRainBurst.Visible = false;
                    acidRain2.acidRainBurstSmoke.Enabled = acidRain2.acidRainBurstSmoke.Visible = false;

                    AcidRainHeroes.ScreenManager.Camera.TransformMatrix(gameTime, keyboardState, gamePadState, keyboardState2, gamePadState2, binoculars);
                }
            }
            else
            {
                AcidRainHeroes.ScreenManager.Camera.TransformMatrix(gameTime, keyboardState, gamePadState, binoculars);

                acidRain2.Enabled = acidRain2.Visible = false;
                acidRain2.acidRainBurst.Enabled = acidRain2.acidRainBurst.Visible = false;
                acidRain2.acidRainBurstSmoke.Enabled = acidRain2.acidRainBurstSmoke.Visible = false;
            }
        }

        /// <summary>
        /// Per-frame map state machine. TentMap clamps players, fades the tent, handles binocular
        /// and phone pickups and the exit to MainMap; MainMap handles the tent and cave entrances
        /// and obstacle collisions; CaveMap plays the ambience, handles cave collisions and the
        /// exit. Binocular components, B-button handling and tent fades follow for every state.
        /// </summary>
        private void CheckGameState(float elapsed)
        {
            switch (StaticGameStates.mapState)
            {
                case StaticGameStates.MapState.TentMap:

                    // Fading theme out in TentMap instead of missionManager because player.timetillTitleThemeFadeOut only ticks down no matter what state the game is in.
                    if (ScreenManager.TitleThemeCue.IsPlaying && player.TitleThemeFadeOutStartUp)
                    {
                        // The fade request is raised once; clearing TitleThemeFadeOutStartUp keeps
                        // it from repeating.
                        ScreenManager.TitleThemeFadeOut = true;
                        player.TitleThemeFadeOutStartUp = false;
                    }

                    // Limit Player movement
                    PlayerTentMapBoundry();

                    // Tent Methods

                    //Fade In version
                    TentFadeIn();

                    // Both pickups are edge-triggered; see UseBinoculars and UseCellPhone.
                    UseBinoculars();
                    UseCellPhone();

                    // This must be last so that Player moves first in update, other wise the player has a pause effect in TentMap.
                    if (terrain.tentClosedAlpha >= 1.0f) { OpenTent(); }

                    // This piece of code is for changing components between tent and caveMap. Helicopter is off during TentMap OR auto pause is on.
                    if (StaticGameVariables.HeliPlayerDialog1)
                    {
                        // Once the helicopter has caught its entity, the follow-up heli dialog
                        // starts and the flag is cleared so it starts only once.
                        if (Helicopter.helicopterState == Helicopter.HelicopterState.CaughtEntity)
                        {
                            StaticGameVariables.HeliPlayerDialog1 = false;
                            dialog.DialogBaseHeli(Dialog.DialogSequence.HeliPlayerDialog1, false);
                        }
                    }

                    // State Machine to advance story
                    if (ExitTent)
                    {
                        // The exit strip is 250 wide and 10 tall at the tent's left edge, raised
                        // from the bottom by the player rectangle's height minus 130. With a
                        // bottom of 1000 and a height of 200, its top is 1000 - 70 = 930.
                        terrain.tentExitCollisionRect = new Rectangle(Terrain.tentInsideRect.Left, Terrain.tentInsideRect.Bottom - (Player.PlayerRect.Height - 130), 250, 10);
                    }
                    else
                    {
                        // Collapsed to zero size at the origin until ExitTent is set.
                        terrain.tentExitCollisionRect = new Rectangle(0, 0, 0, 0);
                    }

                    if (Player.PlayerCollisionRect.Intersects(terrain.tentExitCollisionRect))
                    {
                        // Leaving the tent switches to MainMap and asks for a trees reset; the
                        // helicopter then joins the pause toggling.
                        StaticGameStates.mapState = StaticGameStates.MapState.MainMap;

                        StaticGameVariables.TreesReset = true;

                        PauseGameHelicopterTurnOn = true;

                        // Give control to the players but only in the beginning
                        // Important to check for a tutorial state;        
                        if (StaticGameStates.missionState == StaticGameStates.MissionState.StartUp)
                        {
                            // Mission selection happens only on an exit while missionState is
                            // still StartUp. In story mode a chosen mission sets missionState
                            // directly and no choice means FatherAndSon; EndGame and unlisted
                            // values leave missionState at StartUp.
                            if (StaticGameVariables.MissionStory)
                            {
                                // Check for select missions screen, to determine what state to go into, 
                                // follows mission order. Different missions can have different mission times in order.
                                // This is distructive to previous missions. Works like a switch case.
                                if (MissionSelectScreen.SelectMissionOption)
                                {
                                    switch (MissionSelectScreen.selectMissionEnum)
                                    {
                                        case MissionSelectScreen.SelectMissionEnum.EndGame:
                                            // 13
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.FatherAndSon:    
                                            // 0                                                                                    
                                            StaticGameStates.missionState = StaticGameStates.MissionState.FatherAndSon;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.CaveEntrance:        
                                            // 1
                                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveEntrance;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.InjuredChild:
                                            // 2                                        
                                            StaticGameStates.missionState = StaticGameStates.MissionState.InjuredChild;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.CaveDeeperStill:
                                            // 3
                                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeeperStill;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.MotherAndScouts:
                                            // 4
                                            StaticGameStates.missionState = StaticGameStates.MissionState.MotherAndScouts;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.InjuredMan:
                                            // 5
                                            StaticGameStates.missionState = StaticGameStates.MissionState.InjuredMan;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.GroupSave:
                                            // 6
                                            StaticGameStates.missionState = StaticGameStates.MissionState.GroupSave;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.SpreadOut:
                                            // 7
                                            StaticGameStates.missionState = StaticGameStates.MissionState.SpreadOut;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.MultipleInjuries:
                                            //8
                                            StaticGameStates.missionState = StaticGameStates.MissionState.MultipleInjuries;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.CaveDeepEchoes:
                                            // 9
                                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveDeepEchoes;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.SingleMan:
                                            // 10
                                            StaticGameStates.missionState = StaticGameStates.MissionState.SingleMan;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.CaveThroughDarkness:
                                            // 11
                                            StaticGameStates.missionState = StaticGameStates.MissionState.CaveThroughDarkness;
                                            break;

                                        case MissionSelectScreen.SelectMissionEnum.FinalMission:
                                            // 12
                                            StaticGameStates.missionState = StaticGameStates.MissionState.FinalMission;
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                else 
                                { 
                                    // Default story start when no mission was picked.
                                    StaticGameStates.missionState = StaticGameStates.MissionState.FatherAndSon;
                                }
                            }
                            else
                            {
                                // Outside story mode the challenge sequence starts at BearTrap and
                                // the story state becomes None.
                                StaticGameStates.missionChallengeState = StaticGameStates.MissionChallengeState.BearTrap;
                                StaticGameStates.missionState = StaticGameStates.MissionState.None;
                            }

                            // When a save file exists at Engine.FileName, the helicopter appears
                            // at once and the GameLoaded message is raised.
                            if (Engine.SaveDevice != null && Engine.SaveDevice.FileExists(Engine.FileName))
                            {
                                helicopter.Enabled = helicopter.Visible = true;
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.GameLoaded, true, 5f);
                            }
                        }
                    }
                    break;

                case StaticGameStates.MapState.MainMap:
                    // Entering TentMap
                    if (Player.PlayerCollisionRect.Intersects(terrain.tentEnterCollisionRect)) { 
                        // Touching the tent entrance returns to TentMap.
                        StaticGameStates.mapState = StaticGameStates.MapState.TentMap; }

                    // The cave entrance is checked only once CaveCollisionOn is set.
                    if (StaticGameVariables.CaveCollisionOn)
                    {                        
                        // Enter CaveMap       
                        // Player 1
                        if (Player.PlayerCollisionRect.Intersects(terrain.caveOutsideRect))
                        {
                            // Actors travel with the player who enters: idle actors always, the
                            // injured child only while that player carries it, and the
                            // injured man only while that player carries an adult. They are all
                            // placed at the cave start point.
                            foreach (Actor actorItem in actorManager.actorList)
                            {
                                if (actorItem.actorState == Actor.ActorState.Idle)
                                {
                                    actorItem.actorPos = PlayerCaveStartPos;
                                    actorItem.InCave = true;
                                }

                                if (actorItem.actorType == "InjuredChild" && player.rescueState == Player.RescueState.CarryChild)
                                {
                                    actorItem.actorPos = PlayerCaveStartPos;
                                    actorItem.InCave = true;
                                }

                                if (actorItem.actorType == "InjuredMan" && player.rescueState == Player.RescueState.CarryAdult)
                                {
                                    actorItem.actorPos = PlayerCaveStartPos;
                                    actorItem.InCave = true;
                                }
                            }

                            // The cave is viewed at scale 1.0, and both players are placed at the
                            // cave start so they enter together.
                            AcidRainHeroes.ScreenManager.Camera.scale = 1.0f;

                            Player.PlayerPos = PlayerCaveStartPos;

                            if (StaticGameVariables.Is2Player == true)
                            {
                                Player2.PlayerPos = Player.PlayerPos;
                            }

                            // The HUD runs its transition effect, main-map-only components are
                            // switched off and the cave particle components switched on.
                            HUD.MapToCaveTransitionOn = true;

                            StaticGameStates.mapState = StaticGameStates.MapState.CaveMap;

                            ComponentsCaveVSMainMap(false);
                            ComponentsSpecificToCave(true);

                            actorManager.FadeOutChasingPlayerTheme = true;

                            // The flare cue is created only if absent;
                            // CaveAudioOffAndMapTransitionEffect disposes and nulls it on exit, so
                            // each visit gets a fresh cue.
                            if (player.FlareBurnCue == null)
                            {
                                player.FlareBurnCue = audioManager.GetCue("FlareBurn");
                                player.FlareBurnCue.Play();

                            }

                            audioManager.PlaySound("FlareLight");

                            // Pauses main map helicopter sounds
                            if (helicopter.heliSoundInstance != null)
                                helicopter.heliSoundInstance.Pause();

                            // Collects after the map swap.
                            System.GC.Collect();

                        }

                        // Player 2
                        if (StaticGameVariables.Is2Player == true)
                        {
                            // Player two entering mirrors player one, except that actors follow
                            // player2's rescue state and player one is moved to player two's spot.
                            if (Player2.PlayerCollisionRect.Intersects(terrain.caveOutsideRect))
                            {
                                foreach (Actor actorItem in actorManager.actorList)
                                {
                                    if (actorItem.actorState == Actor.ActorState.Idle)
                                    {
                                        actorItem.actorPos = PlayerCaveStartPos;
                                        actorItem.InCave = true;
                                    }

                                    if (actorItem.actorType == "InjuredChild" && player2.rescueState == Player2.RescueState.CarryChild)
                                    {
                                        actorItem.actorPos = PlayerCaveStartPos;
                                        actorItem.InCave = true;
                                    }

                                    if (actorItem.actorType == "InjuredMan" && player2.rescueState == Player2.RescueState.CarryAdult)
                                    {
                                        actorItem.actorPos = PlayerCaveStartPos;
                                        actorItem.InCave = true;
                                    }
                                }

                                AcidRainHeroes.ScreenManager.Camera.scale = 1.0f;

                                Player2.PlayerPos = PlayerCaveStartPos;

                                Player.PlayerPos = Player2.PlayerPos;

                                HUD.MapToCaveTransitionOn = true;

                                StaticGameStates.mapState = StaticGameStates.MapState.CaveMap;

                                ComponentsCaveVSMainMap(false);
                                ComponentsSpecificToCave(true);

                                actorManager.FadeOutChasingPlayerTheme = true;

                                if (player2.FlareBurnCue == null)
                                {
                                    player2.FlareBurnCue = audioManager.GetCue("FlareBurn");
                                    player2.FlareBurnCue.Play();

                                }

                                audioManager.PlaySound("FlareLight");

                                // Pauses main map helicopter sounds
                                if (helicopter.heliSoundInstance != null)
                                    helicopter.heliSoundInstance.Pause();

                                System.GC.Collect();

                            }
                        }
                    }

                    // Runs on every MainMap frame, including the one in which the cave was just
                    // entered and the players already moved to the cave start.
                    PlayerCollisionsDrawOrder();
                    
                    break;

                case StaticGameStates.MapState.CaveMap:

                    // Created once per visit; CaveAudioOffAndMapTransitionEffect and UnloadContent
                    // stop, dispose and null it.
                    if (caveScaryCue == null)
                    {
                        caveScaryCue = audioManager.GetCue("CaveScary");
                        caveScaryCue.Play();
                    }

                    // Cave objects and enemy nests push the players out and set their draw order
                    // before the exit test.
                    PlayerCaveCollisionsDrawOrder();

                    // Player 1
                    if (Player.PlayerCollisionRect.Intersects(Terrain.caveInsideRect))
                    {
                        // Touching the static caveInsideRect leaves the cave: camera scale 1.0,
                        // cave audio stopped, travelling actors moved to PlayerCaveExitPos with
                        // InCave cleared, and the players placed there on the main map.
                        AcidRainHeroes.ScreenManager.Camera.scale = 1.0f;

                        CaveAudioOffAndMapTransitionEffect();

                        foreach (Actor actorItem in actorManager.actorList)
                        {
                            if (actorItem.actorState == Actor.ActorState.Idle)
                            {
                                actorItem.actorPos = PlayerCaveExitPos;
                                actorItem.InCave = false;
                            }

                            if (actorItem.actorType == "InjuredChild" && player.rescueState == Player.RescueState.CarryChild)
                            {
                                actorItem.actorPos = PlayerCaveExitPos;
                                actorItem.InCave = false;
                            }

                            if (actorItem.actorType == "InjuredMan" && player.rescueState == Player.RescueState.CarryAdult)
                            {
                                actorItem.actorPos = PlayerCaveExitPos;
                                actorItem.InCave = false;
                            }
                        }

                        Player.PlayerPos = PlayerCaveExitPos;

                        if (StaticGameVariables.Is2Player == true)
                        {
                            Player2.PlayerPos = Player.PlayerPos;
                        }

                        StaticGameStates.mapState = StaticGameStates.MapState.MainMap;

                        StaticGameVariables.TreesReset = true;

                        // Reverses the entry switching: main-map components on, cave particles
                        // off.
                        ComponentsCaveVSMainMap(true);
                        ComponentsSpecificToCave(false);

                        System.GC.Collect();
                    }

                    // Player 2
                    if (StaticGameVariables.Is2Player == true)
                    {
                        // Player two exiting mirrors player one, with player one moved to player
                        // two's exit spot.
                        if (Player2.PlayerCollisionRect.Intersects(Terrain.caveInsideRect))
                        {
                            AcidRainHeroes.ScreenManager.Camera.scale = 1.0f;

                            CaveAudioOffAndMapTransitionEffect();

                            foreach (Actor actorItem in actorManager.actorList)
                            {
                                if (actorItem.actorState == Actor.ActorState.Idle)
                                {
                                    actorItem.actorPos = PlayerCaveExitPos;
                                    actorItem.InCave = false;
                                }

                                if (actorItem.actorType == "InjuredChild" && player2.rescueState == Player2.RescueState.CarryChild)
                                {
                                    actorItem.actorPos = PlayerCaveExitPos;
                                    actorItem.InCave = false;
                                }

                                if (actorItem.actorType == "InjuredMan" && player2.rescueState == Player2.RescueState.CarryAdult)
                                {
                                    actorItem.actorPos = PlayerCaveExitPos;
                                    actorItem.InCave = false;
                                }
                            }

                            Player2.PlayerPos = PlayerCaveExitPos;

                            Player.PlayerPos = Player2.PlayerPos;

                            StaticGameStates.mapState = StaticGameStates.MapState.MainMap;

                            StaticGameVariables.TreesReset = true;

                            ComponentsCaveVSMainMap(true);
                            ComponentsSpecificToCave(false);

                            System.GC.Collect();
                        }
                    }
                    break;

                default:                    
                    break;
            }

            // The binocular components follow the flags each frame; the view is moved only while
            // they are on.
            if (BinocularsOn == true)
            {
                binoculars.Enabled = true;
                binoculars.Visible = true;
                
                BinocularControl();
            }
            else
            {
                binoculars.Enabled = false;
                binoculars.Visible = false;
            }

            if (BinocularsOn2 == true)
            {
                binoculars2.Enabled = true;
                binoculars2.Visible = true;

                BinocularControl2();
            }
            else
            {
                binoculars2.Enabled = false;
                binoculars2.Visible = false;
            }

            // Engagement. Checks all the states and makes sure that main component GameplayScreen isn't in dialog mode
            if (!DialogOn)
            {
                // Checks to make sure that the B button will not bring up the binoculars during each state, 
                // except on Tent Map and on starting state (set to story "start").
                // It's the only place that input is read for the player.
                // On starting state B only puts away binoculars picked up in the tent.
                if (StaticGameStates.missionState != StaticGameStates.MissionState.StartUp || BinocularsOn || BinocularsOn2)
                {
                    // New push of the B key.
                    // Player 1
                    if (player.animationState != Player.AnimationState.Sleep)
                    {
                        // B toggles: with the binoculars showing, the player's binocular state is
                        // reversed and they sweep out; otherwise BinocularsOn is set unless in the
                        // cave or at StartUp. Player one's press is read for ControllingPlayer.
                        if (input.IsNewKeyPress(Keys.B, ControllingPlayer, out playerIndex1) ||
                            input.IsNewButtonPress(Buttons.B, ControllingPlayer, out playerIndex1))
                        {
                            // Turn off binoculars.
                            if (binoculars.Visible)
                            {
                                player.BinocReverseStateSet();

                                binoculars.binocState = Binoculars.BinocState.SweepOut;
                            }
                            else
                            {
                                // Can not turn on binoculars in cave or on starting state.
                                if (StaticGameStates.mapState != StaticGameStates.MapState.CaveMap && StaticGameStates.missionState != StaticGameStates.MissionState.StartUp)
                                {
                                    BinocularsOn = true;
                                }
                            }
                        }
                    }

                    // Player 2
                    if (StaticGameVariables.Is2Player == true)
                    {
                        if (player2.animationState != Player2.AnimationState.Sleep)
                        {
                            // Player two's press is read for playerIndex2, which is also the out
                            // argument, so the call reassigns it.
                            if (input.IsNewKeyPress(Keys.B, playerIndex2, out playerIndex2) ||
                                input.IsNewButtonPress(Buttons.B, playerIndex2, out playerIndex2))
                            {
                                // Turn off binoculars.
                                if (binoculars2.Visible)
                                {
                                    player2.BinocReverseStateSet();

                                    binoculars2.binocState = Binoculars2.BinocState.SweepOut;
                                }
                                else
                                {
                                    // Can not turn on binoculars in cave or on starting state.
                                    if (StaticGameStates.mapState != StaticGameStates.MapState.CaveMap && StaticGameStates.missionState != StaticGameStates.MissionState.StartUp)
                                    {
                                        BinocularsOn2 = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (StaticGameStates.missionState == StaticGameStates.MissionState.StartUp &&
                Player.PlayerPos != PlayerStartPos || Player2.PlayerPos != Player2StartPos)
            {
                OpenTent();
            }

            // On every frame outside the tent, TentFadeOut lowers both tent alphas.
            if (StaticGameStates.mapState != StaticGameStates.MapState.TentMap)
            {
                TentFadeOut();
            }
        }

        /// <summary>
        /// Stops and disposes every looping cue the screen or players may hold, then removes
        /// components, clears the actor lists and unloads content. The ContentManager service is
        /// removed first so the next LoadContent can add it again.
        /// </summary>
        public override void UnloadContent()
        {
            ScreenManager.Game.Services.RemoveService(typeof(ContentManager));

            if (terrain.riverSoundCue != null)
            {
                terrain.riverSoundCue.Stop(AudioStopOptions.Immediate);
                terrain.riverSoundCue.Dispose();
                terrain.riverSoundCue = null;
            }

            if (StaticGameVariables.Is2Player == true)
            {
                if (terrain.riverSoundCue2 != null)
                {
                    terrain.riverSoundCue2.Stop(AudioStopOptions.Immediate);
                    terrain.riverSoundCue2.Dispose();
                    terrain.riverSoundCue2 = null;
                }
            }

            if (caveScaryCue != null)
            {
                caveScaryCue.Stop(AudioStopOptions.Immediate);
                caveScaryCue.Dispose();
                caveScaryCue = null;
            }

            if (player.FlareBurnCue != null)
            {
                player.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                player.FlareBurnCue.Dispose();
                player.FlareBurnCue = null;
            }

            // player2's cues are released even in one-player mode, since LoadContent always
            // creates player2.
            if (player2.FlareBurnCue != null)
            {
                player2.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                player2.FlareBurnCue.Dispose();
                player2.FlareBurnCue = null;
            }

            if (player.lightBeamBurnCue != null)
            {
                player.lightBeamBurnCue.Stop(AudioStopOptions.Immediate);
                player.lightBeamBurnCue.Dispose();
                player.lightBeamBurnCue = null;
            }

            if (player2.lightBeamBurnCue != null)
            {
                player2.lightBeamBurnCue.Stop(AudioStopOptions.Immediate);
                player2.lightBeamBurnCue.Dispose();
                player2.lightBeamBurnCue = null;
            }

            // Components are removed before the lists are cleared and the content is unloaded.
            CleanupGameComponents();

            actorManager.actorList.Clear();

            actorManager.enemyList.Clear();
            actorManager.RemoveAllCaveEnemiesNestsAndSounds();
            actorManager.enemyNestList.Clear();

            // Releases every asset loaded through this screen's content manager, including the
            // enemy animations.
            content.Unload();

            base.UnloadContent();
        }


        /// <summary>
        /// Removes each component this screen added, plus the particle and cinematic sub-components
        /// reached through them, taking all of them out of the game's update and draw. The treasure
        /// chest is only disabled and reset, and missionManager is also disabled after removal.
        /// </summary>
        private void CleanupGameComponents()
        {
            ScreenManager.Game.Components.Remove(vibrator);
            ScreenManager.Game.Components.Remove(vibrator2);
            ScreenManager.Game.Components.Remove(player);
            ScreenManager.Game.Components.Remove(player2);
            ScreenManager.Game.Components.Remove(player.DeathCinematic);
            ScreenManager.Game.Components.Remove(player.DeathCinematic.gameScreenSmoke);
            ScreenManager.Game.Components.Remove(player.FlareFire);
            ScreenManager.Game.Components.Remove(player.FlareSmoke);
            ScreenManager.Game.Components.Remove(player2.DeathCinematic);
            ScreenManager.Game.Components.Remove(player2.DeathCinematic.gameScreenSmoke);
            ScreenManager.Game.Components.Remove(player2.FlareFire);
            ScreenManager.Game.Components.Remove(player2.FlareSmoke);
            ScreenManager.Game.Components.Remove(dialog);
            ScreenManager.Game.Components.Remove(terrain);
            ScreenManager.Game.Components.Remove(terrain.waterSplash);
            ScreenManager.Game.Components.Remove(terrain.flareFire1);
            ScreenManager.Game.Components.Remove(terrain.flareFire2);
            ScreenManager.Game.Components.Remove(terrain.flareFire3);
            ScreenManager.Game.Components.Remove(terrain.flareFire4);
            ScreenManager.Game.Components.Remove(terrain.flareSmoke1);
            ScreenManager.Game.Components.Remove(terrain.flareSmoke2);
            ScreenManager.Game.Components.Remove(terrain.flareSmoke3);
            ScreenManager.Game.Components.Remove(terrain.flareSmoke4);
            ScreenManager.Game.Components.Remove(frontOfPlayer);
            ScreenManager.Game.Components.Remove(frontOfPlayer.burnTreeParticles);
            ScreenManager.Game.Components.Remove(frontOfPlayer.volcanoSmoke);
            ScreenManager.Game.Components.Remove(frontOfPlayer.smokeParticles);            
            ScreenManager.Game.Components.Remove(volcanoRocks);
            ScreenManager.Game.Components.Remove(volcanoRocks.explosionGround);
            ScreenManager.Game.Components.Remove(volcanoRocks.explosionGroundRocks);
            ScreenManager.Game.Components.Remove(volcanoRocks.explosionSmoke);
            ScreenManager.Game.Components.Remove(volcanoRocks.rockContrails);
            ScreenManager.Game.Components.Remove(volcanoRocks.rockExplosion);
            ScreenManager.Game.Components.Remove(clouds);
            ScreenManager.Game.Components.Remove(HUD);
            ScreenManager.Game.Components.Remove(HUD.flareFire);
            ScreenManager.Game.Components.Remove(HUD.milkSmoke);
            ScreenManager.Game.Components.Remove(HUD.milkSmoke2);            
            ScreenManager.Game.Components.Remove(HUD.actorAnkhDeath);
            ScreenManager.Game.Components.Remove(HUD.actorDeath);
            ScreenManager.Game.Components.Remove(gameMessage);
            ScreenManager.Game.Components.Remove(saveGameMessage);
            ScreenManager.Game.Components.Remove(missionDisplay);
            ScreenManager.Game.Components.Remove(actorManager);
            ScreenManager.Game.Components.Remove(acidRain);
            ScreenManager.Game.Components.Remove(acidRain.acidRainBurstSmoke);
            ScreenManager.Game.Components.Remove(acidRain.acidRainBurst);
            ScreenManager.Game.Components.Remove(acidRain2);
            ScreenManager.Game.Components.Remove(acidRain2.acidRainBurstSmoke);
            ScreenManager.Game.Components.Remove(acidRain2.acidRainBurst);

            ScreenManager.Game.Components.Remove(helicopter);
            ScreenManager.Game.Components.Remove(helicopter.PlayerHealthUpCine);
            ScreenManager.Game.Components.Remove(helicopter.PlayerHealthUpCine.gameScreenSmoke);

            ScreenManager.Game.Components.Remove(binoculars);
            ScreenManager.Game.Components.Remove(binoculars2);
            ScreenManager.Game.Components.Remove(missionManager);
            ScreenManager.Game.Components.Remove(missionManager.ankhParticles);
            ScreenManager.Game.Components.Remove(theHand);
            ScreenManager.Game.Components.Remove(theHand2);
            ScreenManager.Game.Components.Remove(actorManager.lightBlast);
            ScreenManager.Game.Components.Remove(actorManager.roachExplode);
            ScreenManager.Game.Components.Remove(actorManager.roachGoreSpray);
            ScreenManager.Game.Components.Remove(actorManager.spiderExplode);
            ScreenManager.Game.Components.Remove(actorManager.spiderGoreSpray);

            ScreenManager.Game.Components.Remove(actorManager.roachNestRocks);            
            ScreenManager.Game.Components.Remove(actorManager.roachNestGround);
            ScreenManager.Game.Components.Remove(actorManager.spiderNestEggPart);
            ScreenManager.Game.Components.Remove(actorManager.spiderNestEggSpray);            

            // The chest is reached through AcidRainHeroes.ScreenManager and is hidden rather than
            // removed.
            AcidRainHeroes.ScreenManager.treasureChest.Enabled = AcidRainHeroes.ScreenManager.treasureChest.Visible = false;
            AcidRainHeroes.ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.none;

            ScreenManager.Game.Components.Remove(missionManager.fatherAndSonCinematic);
            ScreenManager.Game.Components.Remove(missionManager.fatherAndSonCinematic.gameScreenSmoke);
            ScreenManager.Game.Components.Remove(missionManager.injuredChildCinematic);
            ScreenManager.Game.Components.Remove(missionManager.injuredChildCinematic.gameScreenSmoke);
            ScreenManager.Game.Components.Remove(missionManager.kissCinematic);
            ScreenManager.Game.Components.Remove(missionManager.kissCinematic.gameScreenSmoke);
            ScreenManager.Game.Components.Remove(missionManager.multipleInjuriesCinematic);
            ScreenManager.Game.Components.Remove(missionManager.multipleInjuriesCinematic.gameScreenSmoke);
            ScreenManager.Game.Components.Remove(missionManager.throughDarknessCinematic);
            ScreenManager.Game.Components.Remove(missionManager.throughDarknessCinematic.gameScreenSmoke);
            ScreenManager.Game.Components.Remove(missionManager.groupSaveCinematic);
            ScreenManager.Game.Components.Remove(missionManager.groupSaveCinematic.gameScreenSmoke);

            missionManager.Enabled = missionManager.Visible = false;
        }

        /// <summary>
        /// Switches the main-map-only group and its particle children together; CheckGameState
        /// passes false on cave entry and true on exit. Binoculars and dialog are included, so both
        /// are off in the cave.
        /// </summary>
        public void ComponentsCaveVSMainMap(bool enabled)
        {
            helicopter.Enabled = helicopter.Visible = enabled;

            clouds.Enabled = clouds.Visible = enabled;
            dialog.Enabled = dialog.Visible = enabled;
            binoculars.Enabled = binoculars.Visible = enabled;
            binoculars2.Enabled = binoculars2.Visible = enabled;

            acidRain.Enabled = acidRain.Visible = enabled;
            acidRain.acidRainBurst.Enabled = acidRain.acidRainBurst.Visible = enabled;
            acidRain.acidRainBurstSmoke.Enabled = acidRain.acidRainBurstSmoke.Visible = enabled;

            volcanoRocks.Enabled = volcanoRocks.Visible = enabled;
            volcanoRocks.explosionGround.Enabled = volcanoRocks.explosionGround.Visible = enabled;
            volcanoRocks.explosionGroundRocks.Enabled = volcanoRocks.explosionGroundRocks.Visible = enabled;
            volcanoRocks.explosionSmoke.Enabled = volcanoRocks.explosionSmoke.Visible = enabled;
            volcanoRocks.rockContrails.Enabled = volcanoRocks.rockContrails.Visible = enabled;
            volcanoRocks.rockExplosion.Enabled = volcanoRocks.rockExplosion.Visible = enabled;
            
            terrain.waterSplash.Enabled = terrain.waterSplash.Visible = enabled;
            terrain.flareFire1.Enabled = terrain.flareFire1.Visible = enabled;
            terrain.flareFire2.Enabled = terrain.flareFire2.Visible = enabled;
            terrain.flareFire3.Enabled = terrain.flareFire3.Visible = enabled;
            terrain.flareFire4.Enabled = terrain.flareFire4.Visible = enabled;
            terrain.flareSmoke1.Enabled = terrain.flareSmoke1.Visible = enabled;
            terrain.flareSmoke2.Enabled = terrain.flareSmoke2.Visible = enabled;
            terrain.flareSmoke3.Enabled = terrain.flareSmoke3.Visible = enabled;
            terrain.flareSmoke4.Enabled = terrain.flareSmoke4.Visible = enabled;

            frontOfPlayer.burnTreeParticles.Enabled = frontOfPlayer.burnTreeParticles.Visible = enabled;
            frontOfPlayer.volcanoSmoke.Enabled = frontOfPlayer.volcanoSmoke.Visible = enabled;
            frontOfPlayer.smokeParticles.Enabled = frontOfPlayer.smokeParticles.Visible = enabled;
        }

        /// <summary>
        /// Enemy explosion, gore and nest particle components, on only while in the cave.
        /// </summary>
        public void ComponentsSpecificToCave(bool enabled)
        {
            actorManager.lightBlast.Enabled = actorManager.lightBlast.Visible = enabled;
            actorManager.roachExplode.Enabled = actorManager.roachExplode.Visible = enabled;
            actorManager.roachGoreSpray.Enabled = actorManager.roachGoreSpray.Visible = enabled;
            actorManager.spiderExplode.Enabled = actorManager.spiderExplode.Visible = enabled;
            actorManager.spiderGoreSpray.Enabled = actorManager.spiderGoreSpray.Visible = enabled;

            actorManager.roachNestRocks.Enabled = actorManager.roachNestRocks.Visible = enabled;
            actorManager.roachNestGround.Enabled = actorManager.roachNestGround.Visible = enabled;
            actorManager.spiderNestEggPart.Enabled = actorManager.spiderNestEggPart.Visible = enabled;
            actorManager.spiderNestEggSpray.Enabled = actorManager.spiderNestEggSpray.Visible = enabled;
        }

        /// <summary>
        /// Leaving the cave: starts the HUD transition, clears the chasing-theme fade flag, stops
        /// and disposes the cave ambience, light beam and flare cues and nulls them so the next
        /// entry makes new ones, then pauses nest bug sounds and enemy chase sounds.
        /// </summary>
        public void CaveAudioOffAndMapTransitionEffect()
        {
            HUD.CaveToMapTransitionOn = true;

            actorManager.FadeOutChasingPlayerTheme = false;

            if (caveScaryCue != null)
            {
                caveScaryCue.Stop(AudioStopOptions.Immediate);
                caveScaryCue.Dispose();
                caveScaryCue = null;
            }

            if (player.lightBeamBurnCue != null)
            {
                player.lightBeamBurnCue.Stop(AudioStopOptions.Immediate);
                player.lightBeamBurnCue.Dispose();
                player.lightBeamBurnCue = null;
            }

            if (StaticGameVariables.Is2Player == true)
            {
                if (player2.lightBeamBurnCue != null)
                {
                    player2.lightBeamBurnCue.Stop(AudioStopOptions.Immediate);
                    player2.lightBeamBurnCue.Dispose();
                    player2.lightBeamBurnCue = null;
                }
            }

            if (player.FlareBurnCue != null)
            {
                player.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                player.FlareBurnCue.Dispose();
                player.FlareBurnCue = null;
            }

            if (StaticGameVariables.Is2Player == true)
            {
                if (player2.FlareBurnCue != null)
                {
                    player2.FlareBurnCue.Stop(AudioStopOptions.Immediate);
                    player2.FlareBurnCue.Dispose();
                    player2.FlareBurnCue = null;
                }
            }

            // Pause cockraoch sound instances
            foreach (EnemyNest enemyNest in actorManager.enemyNestList)
            {
                foreach (EnemyNestEnemy enemyNestEnemy in enemyNest.caveEnemyList)
                {
                    if (!enemyNestEnemy.bugWanderSndInstance.IsDisposed)
                    {
                        enemyNestEnemy.bugMovementSndInstance.Pause();                        
                    }
                    
                    if (!enemyNestEnemy.bugWanderSndInstance.IsDisposed)
                    {
                        enemyNestEnemy.bugWanderSndInstance.Pause();
                    }
                }
            }

            // Chase sounds of main-map enemies are paused unless disposed.
            foreach (Enemy enemy in actorManager.enemyList)
            {
                if (!enemy.bearChaseSndInstance.IsDisposed)
                {
                    enemy.bearChaseSndInstance.Pause(); 
                }
                
                if (!enemy.bearChaseSndInstance.IsDisposed)
                {
                    enemy.bearChaseSndInstance.Pause();
                }
            }
        }

        /// <summary>
        /// Sorts and separates players against front objects on the main map. Draw order starts at
        /// 8, under frontOfPlayer at 10; a player overlapping an object whose collision bottom is
        /// lower than the object's is in front and drawn at 11. In front, only the rock rect is
        /// pushed out; behind, the whole collision rect is pushed out by the minimum translation.
        /// </summary>
        private void PlayerCollisionsDrawOrder()
        {
            player.DrawOrder = 8;

            for (int i = 0; i < frontOfPlayer.numFrontObjects; i++)
            {
                // Slots with zero source width are skipped.
                if (frontOfPlayer.frontObjects[i].SourceRect.Width != 0)
                {
                    if (Player.PlayerCollisionRect.Intersects(frontOfPlayer.frontObjects[i].CollisionRect))
                    {
                        // Example: a player bottom of 520 against an object bottom of 500 means
                        // the player stands lower on screen, so it draws over the object.
                        if (Player.PlayerCollisionRect.Bottom > frontOfPlayer.frontObjects[i].CollisionRect.Bottom)
                        {
                            player.DrawOrder = 11;

                            if (Player.PlayerRockCollisionRect.Intersects(frontOfPlayer.frontObjects[i].CollisionRect))
                            {
                                Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerRockCollisionRect,
                                    frontOfPlayer.frontObjects[i].CollisionRect);
                                // Move player
                                Player.PlayerPos += depth;
                            }
                        }
                        else
                        {
                            player.DrawOrder = 8;
                            
                            Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerCollisionRect, frontOfPlayer.frontObjects[i].CollisionRect);                            
                            Player.PlayerPos += depth;

                        }
                    }
                }
            }

            // Player two repeats the same checks with its own draw order.
            if (StaticGameVariables.Is2Player == true)
            {
                player2.DrawOrder = 8;

                for (int i = 0; i < frontOfPlayer.numFrontObjects; i++)
                {
                    if (frontOfPlayer.frontObjects[i].SourceRect.Width != 0)
                    {
                        if (Player2.PlayerCollisionRect.Intersects(frontOfPlayer.frontObjects[i].CollisionRect))
                        {
                            if (Player2.PlayerCollisionRect.Bottom > frontOfPlayer.frontObjects[i].CollisionRect.Bottom)
                            {
                                player2.DrawOrder = 11;

                                if (Player2.PlayerRockCollisionRect.Intersects(frontOfPlayer.frontObjects[i].CollisionRect))
                                {
                                    Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerRockCollisionRect,
                                        frontOfPlayer.frontObjects[i].CollisionRect);
                                    // Move player
                                    Player2.PlayerPos += depth;
                                }
                            }
                            else
                            {
                                player2.DrawOrder = 8;

                                Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerCollisionRect, frontOfPlayer.frontObjects[i].CollisionRect);
                                Player2.PlayerPos += depth;

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cave version: the same front-or-behind rule against the cave objects and then every
        /// enemy nest's collision rect, for each player.
        /// </summary>
        private void PlayerCaveCollisionsDrawOrder()
        {
            player.DrawOrder = 8;

            for (int i = 0; i < frontOfPlayer.numCaveObjects; i++)
            {
                if (Player.PlayerCollisionRect.Intersects(frontOfPlayer.caveObjects[i].CollisionRect))
                {
                    if (Player.PlayerCollisionRect.Bottom > frontOfPlayer.caveObjects[i].CollisionRect.Bottom)
                    {
                        player.DrawOrder = 11;

                        if (Player.PlayerRockCollisionRect.Intersects(frontOfPlayer.caveObjects[i].CollisionRect))
                        {
                            Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerRockCollisionRect,
                                frontOfPlayer.caveObjects[i].CollisionRect);

                            // Move player player
                            Player.PlayerPos += depth;
                        }
                    }
                    else                    
                    {
                        player.DrawOrder = 8;                        
                        Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerCollisionRect, frontOfPlayer.caveObjects[i].CollisionRect);
                        Player.PlayerPos += depth;                        
                    }
                }
            }

            // Nests use the same rule as cave objects.
            foreach (EnemyNest enemyNest in actorManager.enemyNestList)
            {
                if (Player.PlayerCollisionRect.Intersects(enemyNest.enemyNestCollisionRect))
                {
                    if (Player.PlayerCollisionRect.Bottom > enemyNest.enemyNestCollisionRect.Bottom)
                    {
                        player.DrawOrder = 11;

                        if (Player.PlayerRockCollisionRect.Intersects(enemyNest.enemyNestCollisionRect))
                        {
                            Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerRockCollisionRect,
                                enemyNest.enemyNestCollisionRect);

                            // Move player player
                            Player.PlayerPos += depth;
                        }
                    }
                    else
                    {
                        player.DrawOrder = 8;
                        Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerCollisionRect, enemyNest.enemyNestCollisionRect);
                        Player.PlayerPos += depth;
                    }
                }
            }

            if (StaticGameVariables.Is2Player == true)
            {
                player2.DrawOrder = 8;

                for (int i = 0; i < frontOfPlayer.numCaveObjects; i++)
                {
                    if (Player2.PlayerCollisionRect.Intersects(frontOfPlayer.caveObjects[i].CollisionRect))
                    {
                        if (Player2.PlayerCollisionRect.Bottom > frontOfPlayer.caveObjects[i].CollisionRect.Bottom)
                        {
                            player2.DrawOrder = 11;

                            if (Player2.PlayerRockCollisionRect.Intersects(frontOfPlayer.caveObjects[i].CollisionRect))
                            {
                                Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerRockCollisionRect,
                                    frontOfPlayer.caveObjects[i].CollisionRect);

                                // Move player player
                                Player2.PlayerPos += depth;
                            }
                        }
                        else
                        {
                            player2.DrawOrder = 8;
                            Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerCollisionRect, frontOfPlayer.caveObjects[i].CollisionRect);
                            Player2.PlayerPos += depth;
                        }
                    }
                }

                foreach (EnemyNest enemyNest in actorManager.enemyNestList)
                {
                    if (Player2.PlayerCollisionRect.Intersects(enemyNest.enemyNestCollisionRect))
                    {
                        if (Player2.PlayerCollisionRect.Bottom > enemyNest.enemyNestCollisionRect.Bottom)
                        {
                            player2.DrawOrder = 11;

                            if (Player2.PlayerRockCollisionRect.Intersects(enemyNest.enemyNestCollisionRect))
                            {
                                Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerRockCollisionRect,
                                    enemyNest.enemyNestCollisionRect);

                                // Move player player
                                Player2.PlayerPos += depth;
                            }
                        }
                        else
                        {
                            player2.DrawOrder = 8;
                            Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerCollisionRect, enemyNest.enemyNestCollisionRect);
                            Player2.PlayerPos += depth;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps each player inside Terrain.tentInsideRect, with margins of 45 left and right, 70
        /// at the top and 90 at the bottom of PlayerPos. With the rect's Left at 100, an X of 120
        /// is set to 145. Player two is clamped only during StartUp.
        /// </summary>
        private void PlayerTentMapBoundry()
        {
            // Player 1
            // Check box constraint X
            if (Player.PlayerPos.X - 45f < Terrain.tentInsideRect.Left)
                Player.PlayerPos.X = Terrain.tentInsideRect.Left + 45;

            // Check box constraint Y
            if (Player.PlayerPos.Y - 70f < Terrain.tentInsideRect.Top)
                Player.PlayerPos.Y = Terrain.tentInsideRect.Top + 70;

            // Check box constraint Y
            if (Player.PlayerPos.Y + 90f > Terrain.tentInsideRect.Bottom)
                Player.PlayerPos.Y = Terrain.tentInsideRect.Bottom - 90;

            // Check box constraint X
            if (Player.PlayerPos.X + 45f > Terrain.tentInsideRect.Right)
                Player.PlayerPos.X = Terrain.tentInsideRect.Right - 45;

            // Player 2
            if (StaticGameVariables.Is2Player == true && StaticGameStates.missionState == StaticGameStates.MissionState.StartUp)
            {
                // Check box constraint X
                if (Player2.PlayerPos.X - 45f < Terrain.tentInsideRect.Left)
                    Player2.PlayerPos.X = Terrain.tentInsideRect.Left + 45;

                // Check box constraint Y
                if (Player2.PlayerPos.Y - 70f < Terrain.tentInsideRect.Top)
                    Player2.PlayerPos.Y = Terrain.tentInsideRect.Top + 70;

                // Check box constraint Y
                if (Player2.PlayerPos.Y + 90f > Terrain.tentInsideRect.Bottom)
                    Player2.PlayerPos.Y = Terrain.tentInsideRect.Bottom - 90;

                // Check box constraint X
                if (Player2.PlayerPos.X + 45f > Terrain.tentInsideRect.Right)
                    Player2.PlayerPos.X = Terrain.tentInsideRect.Right - 45;
            }
        }

        /// <summary>
        /// Edge-triggered pickup: BinocularsOn is set only on the frame a player starts overlapping
        /// binocsCollisionRect, so putting them away while still standing there does not switch
        /// them straight back on.
        /// </summary>
        private void UseBinoculars()
        {
            // Check to see if the character is near the binoculars.

            // Player 1
            if (Player.PlayerCollisionRect.Intersects(terrain.binocsCollisionRect))
            {
                if (!isBinocColliding)
                {
                    BinocularsOn = true;
                    isBinocColliding = true;
                }
            }
            else
            {
                isBinocColliding = false;
            }

            // Player 2
            if (StaticGameVariables.Is2Player == true)
            {
                if (Player2.PlayerCollisionRect.Intersects(terrain.binocsCollisionRect))
                {
                    if (!isBinocColliding2)
                    {
                        BinocularsOn2 = true;
                        isBinocColliding2 = true;
                    }
                }
                else
                {
                    isBinocColliding2 = false;
                }
            }
        }

        /// <summary>
        /// Phone touches trigger dialogs by count. From 0, the first touch plays StartUpComm and
        /// the count becomes 1. A later touch finds 1, plays PlayerToHeliRndCommm, and the
        /// decrement then increment leave it at 1, so every later touch plays that comm.
        /// isCellColliding blocks repeats until the player steps off.
        /// </summary>
        private void UseCellPhone()
        {
            // Check to see if the character is near the cell phone.
            if (Player.PlayerCollisionRect.Intersects(terrain.cellCollisionRect))
            {
                if (!isCellColliding)
                {
                    if (StaticGameVariables.numOfCellRectCollisions == 0)
                    {
                        dialog.DialogBaseHeli(Dialog.DialogSequence.StartUpComm, true);
                        isCellColliding = true;
                    }
                    // Checked after the first branch, which leaves the count at 0, so one touch
                    // never runs both.
                    if (StaticGameVariables.numOfCellRectCollisions == 1)
                    {
                        dialog.DialogBaseHeli(Dialog.DialogSequence.PlayerToHeliRndCommm, true);
                        isCellColliding = true;
                        StaticGameVariables.numOfCellRectCollisions--;
                    }

                    StaticGameVariables.numOfCellRectCollisions++;
                }
            }
            else
            {
                isCellColliding = false;
            }
        }

        /// <summary>
        /// Raises the open-tent alpha by 0.010 per call after clamping it to [0, 1], so a ramp from
        /// 0 to 1 takes about 100 calls.
        /// </summary>
        private void TentFadeIn()
        {
            if (terrain.tentOpenAlpha != 1.0f)
            {
                terrain.tentOpenAlpha = MathHelper.Clamp(terrain.tentOpenAlpha, 0f, 1f);
                terrain.tentOpenAlpha += .010f;
            }
        }

        /// <summary>
        /// Lowers both tent alphas by 0.010 per call after clamping them; the guard looks only at
        /// tentOpenAlpha.
        /// </summary>
        private void TentFadeOut()
        {
            if (terrain.tentOpenAlpha != 0.0f)
            {
                terrain.tentClosedAlpha = MathHelper.Clamp(terrain.tentClosedAlpha, 0f, 1f);
                terrain.tentOpenAlpha = MathHelper.Clamp(terrain.tentOpenAlpha, 0f, 1f);

                terrain.tentClosedAlpha -= .010f;
                terrain.tentOpenAlpha -= .010f;
            }
        }

        /// <summary>
        /// Lowers the closed-tent alpha by 0.010 per call after clamping it to [0, 1].
        /// </summary>
        private void OpenTent()
        {            
            if (terrain.tentClosedAlpha != 0.0f)
            {
                terrain.tentClosedAlpha = MathHelper.Clamp(terrain.tentClosedAlpha, 0f, 1f);
                terrain.tentClosedAlpha -= .010f;
            }
        }

        // Smallest offset that pushes Rect1 out of Rect2 along one axis
        public static Vector2 CalcualteMinimumTranslationDistance(Rectangle Rect1, Rectangle Rect2)
        {
            // Compares the four overlap depths and keeps the smallest, meaning Rect1 is pushed
            // left, right, up or down. Rect1 (0, 0, 100, 100) and Rect2 (80, 10, 50, 50) give 20,
            // 130, 90 and 60, so the result is (-20, 0), moving Rect1 20 left. Ties keep the
            // earlier candidate because the test is strict less-than. Callers check Intersects
            // first; for rects that do not overlap, a depth can be negative.
            Vector2 MTD = Vector2.Zero;
            
            float depth = 0;
            float minDepth = 0;
            int axis = 0;
            int dir = 0;

            depth = Rect1.Right - Rect2.Left;
            minDepth = depth;
            axis = 0;
            dir = -1;

            depth = Rect2.Right - Rect1.Left;
            if (depth < minDepth)
            {
                minDepth = depth;
                axis = 0;
                dir = 1;
            }

            depth = Rect1.Bottom - Rect2.Top;
            if (depth < minDepth)
            {
                minDepth = depth;
                axis = 1;
                dir = -1;
            }

            depth = Rect2.Bottom - Rect1.Top;
            if (depth < minDepth)
            {
                minDepth = depth;
                axis = 1;
                dir = 1;
            }

            // Only the chosen axis gets a value; the other stays 0.
            if (axis == 1)
                MTD.Y = dir * minDepth;
            else
                MTD.X = dir * minDepth;

            return MTD;
        }
    }
}
