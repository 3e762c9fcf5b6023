/*
 * Sets up the second player as a drawable game component. It declares the player's animation sets,
 * movement, flare, light-beam and sound state, and its constructor links it to the shared screen,
 * message, actor, vibration and audio objects. The constructor places the player at
 * GameplayScreen.Player2StartPos, builds draw and collision rectangles around that point, picks a
 * starting transparency from the current mission and fills health to the maximum. Many fields are
 * static, so other classes read the position, rectangles, scale, alpha, flare position and
 * light-beam spheres through the type rather than an instance. The constructor also creates and
 * registers a death cinematic that stays switched off until something enables it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using AcidRainHeroes;
using Microsoft.Xna.Framework.Audio;

namespace AcidRainHeroes
{
    public partial class Player2 : Microsoft.Xna.Framework.DrawableGameComponent
    {
        // Declare our animation state variable
        public AnimationState animationState = AnimationState.Sleep;
        // Declare our animation state variable
        public CaveAnimationState caveAnimationState = CaveAnimationState.Stand;
        // Declare our animation state variable
        public RescueState rescueState = RescueState.Rescue;

        private GameplayScreen gamePlayScreen;

        private ScreenManager screenManager;
        private Rectangle screenBounds;
        private SpriteBatch spriteBatch;
        private ContentManager content;
        private GameMessage gameMessage;

        // Actors
        private ActorManager actorManager;

        //Vibrators
        private Vibrator vibrator2;

        private AudioManager audioManager;

        //Background
        private Texture2D mapObjectsSheet;
        private Texture2D testRect;
        /// <summary>
        /// Static, so this collision rectangle is one value for the type and other classes can
        /// reach it without a Player2 reference.
        /// </summary>
        public static Rectangle PlayerCollisionRect;
        public static Rectangle PlayerRockCollisionRect;   
        private Rectangle titleSafeArea;
        private SpriteFont font;

        private Vector2 PlayerOrigin;
        private Texture2D messageBoxTexture;
        private IdleLoopState idleLoopState;

        // Define our spritesheet animations
        private AnimatedTexture playerUpRun, playerUpRightRun, playerRightRun, playerDownRightRun, playerDownRun, playerDownLeftRun, playerUpLeftRun,

            rescueChildUpRun, rescueChildUpRightRun, rescueChildRightRun, rescueChildDownRightRun, rescueChildDownRun, rescueChildDownLeftRun, rescueChildUpLeftRun,
            rescueChildUpWalk, rescueChildUpRightWalk, rescueChildRightWalk, rescueChildDownRightWalk, rescueChildDownWalk, rescueChildDownLeftWalk, rescueChildUpLeftWalk,
            rescueChildStandUp, rescueChildStandUpRight, rescueChildStandRight, rescueChildStandDownRight, rescueChildStandDown, rescueChildStandDownLeft, rescueChildStandUpLeft,

            rescueManUpWalk, rescueManUpRightWalk, rescueManRightWalk, rescueManDownRightWalk, rescueManDownWalk, rescueManDownLeftWalk, rescueManUpLeftWalk,
            rescueManStandUp, rescueManStandUpRight, rescueManStandRight, rescueManStandDownRight, rescueManStandDown, rescueManStandDownLeft, rescueManStandUpLeft,

            attackedRunUp, attackedRunUpRight, attackedRunRight, attackedRunDownRight, attackedRunDown, attackedRunDownLeft, attackedRunUpLeft,
            attackedWalkUp, attackedWalkUpRight, attackedWalkRight, attackedWalkDownRight, attackedWalkDown, attackedWalkDownLeft, attackedWalkUpLeft,
            playerUpWalk, playerUpRightWalk, playerRightWalk, playerDownRightWalk, playerDownWalk, playerDownLeftWalk, playerUpLeftWalk,
            standUp, standUpRight, standRight, standDownRight, standDown, standDownLeft, standUpLeft,

            playerIdleArmsCross, playerIdleTapFoot, playerIdleBeckon;

        float IdleTimer;

        /// <summary>
        /// The attacked and flare sets follow the same seven-direction order as the sets above: up,
        /// up-right, right, down-right, down, down-left, up-left.
        /// </summary>
        private AnimatedTexture attackedUp, attackedUpRight, attackedRight, attackedDownRight, attackedDown, attackedDownLeft, attackedUpLeft,
        runFlareUp, runFlareUpRight, runFlareRight, runFlareDownRight, runFlareDown, runFlareDownLeft, runFlareUpLeft,
        standFlareUp, standFlareUpRight, standFlareRight, standFlareDownRight, standFlareDown, standFlareDownLeft, standFlareUpLeft,

        caveRunFlareUp, caveRunFlareUpRight, caveRunFlareRight, caveRunFlareDownRight, caveRunFlareDown, caveRunFlareDownLeft, caveRunFlareUpLeft,
        caveStandUp, caveStandUpRight, caveStandRight, caveStandDownRight, caveStandDown, caveStandDownLeft, caveStandUpLeft,
        caveWalkFlareUp, caveWalkFlareUpRight, caveWalkFlareRight, caveWalkFlareDownRight, caveWalkFlareDown, caveWalkFlareDownLeft, caveWalkFlareUpLeft;

        public static Vector2 PlayerPos;
        private Vector2 startPlayerPos;
        public static Rectangle PlayerRect;
        /// <summary>
        /// playerScale and playerAlpha are static like the position; the constructor sets scale to
        /// 1 and takes alpha from the mission.
        /// </summary>
        public static float playerScale;
        public static float playerAlpha;
        private float playerScaleReset;
        public Vector2 playerSpeed;
        /// <summary>
        /// Starting top speed of 7; the slowed run and walk speeds below are lower, at 5 and 3.
        /// </summary>
        private float maxPlayerSpeed = 7.0f;
        private float maxPlayerSpeedReset;
        private float runFramerateFactor = 7.0f;
        private float playerSlowedRunSpeed = 5.0f;
        private float playerSlowedwWalkSpeed = 3.0f;
        private float frameRate;

        private float playerAttackedTimer;

        private float playerDegrees;
        private float leftStickAngle;

        // Input devices
        private GamePadState gamepad;
        private KeyboardState keyboard;

        // Left stick Used to drive player
        private Vector2 leftStick;
        private Vector2 rightStick;

        public PlayerIndex playerIndex;

        private SpriteEffects flip = SpriteEffects.None;
        string animationControl;
        private AnimatedTexture binocLookUp, binocLookDown, binocLookRight, binocLookLeft, binocLookUpRight, binocLookDownRight, binocLookDownLeft, binocLookUpLeft,
            binocLookReverseUp, binocLookReverseDown, binocLookReverseRight, binocLookReverseLeft, binocLookReverseUpRight, binocLookReverseDownRight, binocLookReverseDownLeft, binocLookReverseUpLeft,
            cellPhoneUp, cellPhoneDown, cellPhoneRight, cellPhoneLeft, cellPhoneUpRight, cellPhoneDownRight, cellPhoneDownLeft, cellPhoneUpLeft,
            cellPhoneReverseUp, cellPhoneReverseDown, cellPhoneReverseRight, cellPhoneReverseLeft, cellPhoneReverseUpRight, cellPhoneReverseDownRight, cellPhoneReverseDownLeft, cellPhoneReverseUpLeft;
        private AnimatedTexture playerDeath, playerSleep;

        /// <summary>
        /// A field initializer can only read static members, so this takes PlayerHealth as it
        /// stands before the constructor runs. The constructor copies it again after refilling
        /// health, so the two start equal.
        /// </summary>
        private float oldPlayerHealth = PlayerHealth;

        public static Vector2 flarePos;
        private float flareScale;
        private float flareRotation;
        private Vector2 flareDirection;

        private float flareAngle;
        private float flarePower;

        private float flareMinScaleHeight;
        private float flareStepScale;
        private int flareHitY;
        /// <summary>
        /// The flare starts fully opaque.
        /// </summary>
        private float flareAlpha = 1;

        public bool ThrowFlare;

        /// <summary>
        /// The flare starts in the Stop state, and ThrowFlare starts false as an unset bool.
        /// </summary>
        FlareState flareState = FlareState.Stop;

        private float targetDirectionDegrees;

        public Texture2D lightBeam;

        private float flareRunThrowStartTimer;
        /// <summary>
        /// These four static spheres let other classes test collisions against the light beam
        /// without a Player2 reference.
        /// </summary>
        public static BoundingSphere lightBeamCollisionSphere1;
        public static BoundingSphere lightBeamCollisionSphere2;
        public static BoundingSphere lightBeamCollisionSphere3;
        public static BoundingSphere lightBeamCollisionSphere4;
        private Vector2 lightBeamOrigin;
        private Vector2 lightBeamPos;

        private Vector2 flashLightPos;

        // The cinematic that plays when the player touches the green acid rain.
        public Cinematics DeathCinematic;

        public GenericParticleClass FlareFire, FlareSmoke;
        public Vector2 FlareFirePos;
        public bool TitleThemeFadeOutStartUp;
        // Sounds
        public Cue lightBeamBurnCue;
        public Cue FlareBurnCue;

        /// <summary>
        /// Starts false, marking the light-beam burn sound as not yet started.
        /// </summary>
        private bool lightBeamStartSnd = false;

        /// <summary>
        /// Keeps the objects it is given, then pulls the sprite batch, content manager and audio
        /// manager from game.Services.
        /// </summary>
        public Player2(Game game, GameplayScreen gamePlayScreen, ScreenManager screenManager, GameMessage gameMessage, ActorManager actorManager, Vibrator vibrator2, PlayerIndex playerIndex) : base(game)
        {
            this.gamePlayScreen = gamePlayScreen;

            this.screenManager = screenManager;
            this.gameMessage = gameMessage;
            this.actorManager = actorManager;
            this.vibrator2 = vibrator2;

            this.playerIndex = playerIndex;

            // GetService returns null when no service of the requested type is registered, and the
            // cast passes that null through. These three fields therefore depend on the game
            // registering a SpriteBatch, ContentManager and AudioManager before this constructor
            // runs.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

            // PlayerPos is static, so setting it here replaces the position seen by every reader
            // of Player2.PlayerPos. startPlayerPos keeps a copy of this spawn point.
            PlayerPos = GameplayScreen.Player2StartPos;
            // This is a 180 by 180 box centred on the position. For a start of (400, 300) it
            // covers X 310 to 490 and Y 210 to 390.
            PlayerRect = new Rectangle((int)PlayerPos.X - 90, (int)PlayerPos.Y - 90, 180, 180);
            // This is a narrower body box offset from the centre. X - 30 + 6 puts its left edge 24
            // pixels left of the position, so from (400, 300) it spans X 376 to 417 and Y 240 to
            // 344.
            PlayerCollisionRect = new Rectangle((int)PlayerPos.X - 30 + 6, (int)PlayerPos.Y - 60, 41, 104);

            playerScale = 1f;

            // In the StartUp and Prelude missions the player starts fully transparent. In
            // every other mission it starts fully opaque.
            if (StaticGameStates.missionState == StaticGameStates.MissionState.StartUp || StaticGameStates.missionState == StaticGameStates.MissionState.Prelude)
            {
                playerAlpha = 0;
            }
            else playerAlpha = 1;

            // Health starts at PlayerMaxHealth, and oldPlayerHealth is then matched to it so the
            // two begin with no difference.
            PlayerHealth = PlayerMaxHealth;
            oldPlayerHealth = PlayerHealth;

            // Stores the spawn point separately, because PlayerPos is static and can be changed by
            // other code.
            startPlayerPos = PlayerPos;

            // The cinematic is its own component. Adding it to game.Components lets the game
            // update and draw it alongside the player.
            DeathCinematic = new Cinematics(game);
            // Among drawable components a higher DrawOrder draws later, so 25 places the cinematic
            // above components with lower values.
            DeathCinematic.DrawOrder = 25;
            game.Components.Add(DeathCinematic);
            // With both flags off, the cinematic neither updates nor draws until something turns
            // them back on.
            DeathCinematic.Enabled = DeathCinematic.Visible = false;
        }

        /// <summary>
        /// Only the base call runs here; keeping it lets DrawableGameComponent do its own setup.
        /// </summary>
        public override void Initialize()
        {

            base.Initialize();
        }
    }
}
