/*
 * Holds the state and construction of the player-controlled hero, an XNA drawable game component.
 * The constructor stores the screen, manager, message, actor and vibration references it is given,
 * and takes the sprite batch, content manager and audio manager from the game's service container.
 * It then places the hero at the gameplay screen's start position, builds its drawing and
 * collision rectangles, picks its starting transparency from the mission state and restores full
 * health. It also creates a death cinematic component that stays hidden until enabled. Many
 * position, size and visibility fields are static, so other classes read them directly and every
 * Player instance shares one copy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AcidRainHeroes
{
    public partial class Player : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor from its arguments. The next four fields are filled the same
        /// way, except spriteBatch, content and audioManager, which come from the game's service
        /// container.
        /// </summary>
        GameplayScreen gamePlayScreen;
        ScreenManager screenManager;
        Rectangle screenBounds;
        SpriteBatch spriteBatch;
        ContentManager content;
        GameMessage gameMessage;
        ActorManager actorManager;
        Vibrator vibrator;
        AudioManager audioManager;
        Texture2D mapObjectsSheet;
        Texture2D testRect;
        SpriteFont font;

        /// <summary>
        /// The hero starts in the Sleep animation state, the Rescue rescue state and the Stand cave
        /// state.
        /// </summary>
        public AnimationState animationState = AnimationState.Sleep;
        public RescueState rescueState = RescueState.Rescue;
        public CaveAnimationState caveAnimationState = CaveAnimationState.Stand;
        Vector2 PlayerOrigin;
        IdleLoopState idleLoopState;

        /// <summary>
        /// Static and rebuilt by each constructor call, so if more than one Player is created, the
        /// most recent one's values win. The same applies to PlayerPos, PlayerRect, playerScale and
        /// playerAlpha below.
        /// </summary>
        public static Rectangle   PlayerCollisionRect;
        public static Rectangle PlayerRockCollisionRect;
        public static Vector2 PlayerPos;
        Vector2 startPlayerPos;
        public static Rectangle   PlayerRect;
        public static float playerScale;
        public static float playerAlpha;
        /// <summary>
        /// An instance field initializer can only read static members, so PlayerHealth is static.
        /// This initializer runs before the constructor body, when PlayerHealth still holds its
        /// earlier value. The constructor syncs this field again after resetting health.
        /// </summary>
        float oldPlayerHealth=PlayerHealth;
        float playerScaleReset;
        public Vector2 playerSpeed;
        /// <summary>
        /// Top movement speed is 7.0. The slowed run and walk speeds further down (5.0 and 3.0) are
        /// both below it.
        /// </summary>
        float maxPlayerSpeed = 7.0f;
        float maxPlayerSpeedReset;
        float runFramerateFactor = 7.0f;
        float frameRate;
        float playerAttackedTimer;
        float playerDegrees;
        float leftStickAngle;
        GamePadState gamepad;
        KeyboardState keyboard;
        Vector2 leftStick;
        Vector2 rightStick;
        float playerSlowedRunSpeed=5.0f;
        float playerSlowedwWalkSpeed = 3.0f;
        public PlayerIndex playerIndex;
        /// <summary>
        /// A SpriteEffects value that the drawing code can apply when the hero is rendered.
        /// </summary>
        SpriteEffects flip;
        string animationControl; 
        //Running animations
        AnimatedTexture playerUpRun;
        /// <summary>
        /// Each directional animation set in this class has seven entries: Up, UpRight, Right,
        /// DownRight, Down, DownLeft and UpLeft. None of them has a plain Left entry.
        /// </summary>
        AnimatedTexture playerUpRightRun;
        AnimatedTexture playerRightRun;
        AnimatedTexture playerDownRightRun;
        AnimatedTexture playerDownRun;
        AnimatedTexture playerDownLeftRun;
        AnimatedTexture playerUpLeftRun;
        //Rescue child running
        AnimatedTexture rescueChildUpRun;
        AnimatedTexture rescueChildUpRightRun;
        AnimatedTexture rescueChildRightRun;
        AnimatedTexture rescueChildDownRightRun;
        AnimatedTexture rescueChildDownRun;
        AnimatedTexture rescueChildDownLeftRun;
        AnimatedTexture rescueChildUpLeftRun;
        AnimatedTexture rescueChildUpWalk;
        AnimatedTexture rescueChildUpRightWalk;
        AnimatedTexture rescueChildRightWalk;
        AnimatedTexture rescueChildDownRightWalk;
        AnimatedTexture rescueChildDownWalk;
        AnimatedTexture rescueChildDownLeftWalk;
        AnimatedTexture rescueChildUpLeftWalk;
        AnimatedTexture rescueChildStandUp;
        AnimatedTexture rescueChildStandUpRight;
        AnimatedTexture rescueChildStandRight;
        AnimatedTexture rescueChildStandDownRight;
        AnimatedTexture rescueChildStandDown;
        AnimatedTexture rescueChildStandDownLeft;
        AnimatedTexture rescueChildStandUpLeft;
        //Rescue man walking
        AnimatedTexture rescueManUpWalk;
        AnimatedTexture rescueManUpRightWalk;
        AnimatedTexture rescueManRightWalk;
        AnimatedTexture rescueManDownRightWalk;
        AnimatedTexture rescueManDownWalk;
        AnimatedTexture rescueManDownLeftWalk;
        AnimatedTexture rescueManUpLeftWalk;
        AnimatedTexture rescueManStandUp;
        AnimatedTexture rescueManStandUpRight;
        AnimatedTexture rescueManStandRight;
        AnimatedTexture rescueManStandDownRight;
        AnimatedTexture rescueManStandDown;
        AnimatedTexture rescueManStandDownLeft;
        AnimatedTexture rescueManStandUpLeft;
        //Player attacked run/walk
        AnimatedTexture attackedRunUp;
        AnimatedTexture attackedRunUpRight;
        AnimatedTexture attackedRunRight;
        AnimatedTexture attackedRunDownRight;
        AnimatedTexture attackedRunDown;
        AnimatedTexture attackedRunDownLeft;
        AnimatedTexture attackedRunUpLeft;
        AnimatedTexture attackedWalkUp;
        AnimatedTexture attackedWalkUpRight;
        AnimatedTexture attackedWalkRight;
        AnimatedTexture attackedWalkDownRight;
        AnimatedTexture attackedWalkDown;
        AnimatedTexture attackedWalkDownLeft;
        AnimatedTexture attackedWalkUpLeft;
        //Walking animations
        AnimatedTexture playerUpWalk;
        AnimatedTexture playerUpRightWalk;
        AnimatedTexture playerRightWalk;
        AnimatedTexture playerDownRightWalk;
        AnimatedTexture playerDownWalk;
        AnimatedTexture playerDownLeftWalk;
        AnimatedTexture playerUpLeftWalk;
        AnimatedTexture standUp;
        AnimatedTexture standUpRight;
        AnimatedTexture standRight;
        AnimatedTexture standDownRight;
        AnimatedTexture standDown;
        AnimatedTexture standDownLeft;
        AnimatedTexture standUpLeft;
        //Idle animations
        AnimatedTexture playerIdleArmsCross;
        AnimatedTexture playerIdleTapFoot;
        AnimatedTexture playerIdleBeckon;
        /// <summary>
        /// Starts at zero when the hero is constructed.
        /// </summary>
        float IdleTimer = 0;

        //Player attacked animations
        AnimatedTexture attackedUp;
        AnimatedTexture attackedUpRight;
        AnimatedTexture attackedRight;
        AnimatedTexture attackedDownRight;
        AnimatedTexture attackedDown;
        AnimatedTexture attackedDownLeft;
        AnimatedTexture attackedUpLeft;
        //Running with flare animations
        AnimatedTexture runFlareUp;
        AnimatedTexture runFlareUpRight;
        AnimatedTexture runFlareRight;
        AnimatedTexture runFlareDownRight;
        AnimatedTexture runFlareDown;
        AnimatedTexture runFlareDownLeft;
        AnimatedTexture runFlareUpLeft;
        //Standing with flare animations
        AnimatedTexture standFlareUp;
        AnimatedTexture standFlareUpRight;
        AnimatedTexture standFlareRight;
        AnimatedTexture standFlareDownRight;
        AnimatedTexture standFlareDown;
        AnimatedTexture standFlareDownLeft;
        AnimatedTexture standFlareUpLeft;
        //Running with flare in cave animations
        AnimatedTexture caveRunFlareUp;
        AnimatedTexture caveRunFlareUpRight;
        AnimatedTexture caveRunFlareRight;
        AnimatedTexture caveRunFlareDownRight;
        AnimatedTexture caveRunFlareDown;
        AnimatedTexture caveRunFlareDownLeft;
        AnimatedTexture caveRunFlareUpLeft;
        //Standing with flare in cave animations
        AnimatedTexture caveStandUp;
        AnimatedTexture caveStandUpRight;
        AnimatedTexture caveStandRight;
        AnimatedTexture caveStandDownRight;
        AnimatedTexture caveStandDown;
        AnimatedTexture caveStandDownLeft;
        AnimatedTexture caveStandUpLeft;
        //Walking with flare in cave animations
        AnimatedTexture caveWalkFlareUp;
        AnimatedTexture caveWalkFlareUpRight;
        AnimatedTexture caveWalkFlareRight;
        AnimatedTexture caveWalkFlareDownRight;
        AnimatedTexture caveWalkFlareDown;
        AnimatedTexture caveWalkFlareDownLeft;
        AnimatedTexture caveWalkFlareUpLeft;
        //Walking with binocs forward animations
        AnimatedTexture binocLookUp;
        AnimatedTexture binocLookUpRight;
        AnimatedTexture binocLookRight;
        AnimatedTexture binocLookDownRight;
        AnimatedTexture binocLookDown;
        AnimatedTexture binocLookDownLeft;
        AnimatedTexture binocLookUpLeft;
        //Walking with binocs backwards animations
        AnimatedTexture binocLookReverseUp;
        AnimatedTexture binocLookReverseUpRight;
        AnimatedTexture binocLookReverseRight;
        AnimatedTexture binocLookReverseDownRight;
        AnimatedTexture binocLookReverseDown;
        AnimatedTexture binocLookReverseDownLeft;
        AnimatedTexture binocLookReverseUpLeft;
        //Walking with cellphone forward animations
        AnimatedTexture cellPhoneUp;
        AnimatedTexture cellPhoneUpRight;
        AnimatedTexture cellPhoneRight;
        AnimatedTexture cellPhoneDownRight;
        AnimatedTexture cellPhoneDown;
        AnimatedTexture cellPhoneDownLeft;
        AnimatedTexture cellPhoneUpLeft;
        //Walking with cellphone backwards animations
        AnimatedTexture cellPhoneReverseUp;
        AnimatedTexture cellPhoneReverseUpRight;
        AnimatedTexture cellPhoneReverseRight;
        AnimatedTexture cellPhoneReverseDownRight;
        AnimatedTexture cellPhoneReverseDown;
        AnimatedTexture cellPhoneReverseDownLeft;
        AnimatedTexture cellPhoneReverseUpLeft;
        
        AnimatedTexture playerDeath;

        AnimatedTexture playerSleep;
 
        //Other
        public static Vector2 flarePos;
        float flareScale;
        float flareRotation;
        Vector2 flareDirection;
        float flareAngle;
        float flarePower;
        float flareMinScaleHeight;
        float flareStepScale;
        int flareHitY;
        public bool ThrowFlare;
        float targetDirectionDegrees;
        float flareRunThrowStartTimer;

        /// <summary>
        /// The flare starts in the Stop state and fully opaque, with alpha 1.0.
        /// </summary>
        FlareState flareState = FlareState.Stop;
        float flareAlpha = 1.0f;
        public Texture2D lightBeam;
        /// <summary>
        /// The four light-beam spheres are static and shared by all instances, the same as the
        /// player rectangles.
        /// </summary>
        public static BoundingSphere lightBeamCollisionSphere1;
        public static BoundingSphere lightBeamCollisionSphere2;
        public static BoundingSphere lightBeamCollisionSphere3;
        public static BoundingSphere lightBeamCollisionSphere4;
        Vector2 lightBeamOrigin;
        Vector2 lightBeamPos;
        Vector2 flashLightPos;
        public Cinematics DeathCinematic;
        public GenericParticleClass FlareFire;
        public GenericParticleClass FlareSmoke;
        public Vector2 FlareFirePos;
        public bool TitleThemeFadeOutStartUp;
        /// <summary>
        /// Sound cues for the light beam and flare burns. lightBeamStartSnd is a private flag that
        /// sits beside them.
        /// </summary>
        public Cue lightBeamBurnCue;
        bool lightBeamStartSnd;
        public Cue FlareBurnCue;

        #endregion

        #region Constructor

        /// <summary>
        /// Must run before the component is used, because it sets the static position and
        /// rectangles that other classes read. It also adds a separate cinematic component to the
        /// game.
        /// </summary>
        public Player(Game game, GameplayScreen gamePlayScreen, ScreenManager screenManager, GameMessage gameMessage, ActorManager actorManager, Vibrator vibrator)
            : base(game)
        {
            this.gamePlayScreen = gamePlayScreen;
            this.screenManager = screenManager;
            this.gameMessage = gameMessage;
            this.actorManager = actorManager;
            this.vibrator = vibrator;

            // GetService returns null for a type that was never registered. In that case the cast
            // also gives null, and the field stays null.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

            // Vector2 is a struct, so PlayerPos gets its own copy of the start position. Later
            // moves of the hero do not change GameplayScreen.PlayerStartPos.
            PlayerPos = GameplayScreen.PlayerStartPos;
            // A 180 by 180 drawing rectangle centered on the position. For example, PlayerPos
            // (400, 300) gives X 310, Y 210, width 180 and height 180.
            PlayerRect = new Rectangle((int)PlayerPos.X - 90, (int)PlayerPos.Y - 90, 180, 180);
            // A narrower body box that sits off-center. X is PlayerPos.X minus 24 and Y is
            // PlayerPos.Y minus 60, with a width of 41 and a height of 104. For PlayerPos (400,
            // 300) that is (376, 240, 41, 104), covering x 376 to 417 and y 240 to 344. So the box
            // reaches 60 pixels above the center and 44 below it, and 24 pixels to the left and 17
            // to the right.
            PlayerCollisionRect = new Rectangle((int)PlayerPos.X - 30 + 6, (int)PlayerPos.Y - 60, 41, 104);
            // Scale is reset to full size on every construction.
            playerScale = 1.0f;
            // During StartUp and Prelude the hero starts fully transparent. In every other mission
            // state it starts fully visible.
            if (StaticGameStates.missionState == StaticGameStates.MissionState.StartUp || StaticGameStates.missionState == StaticGameStates.MissionState.Prelude)
            {
                playerAlpha = 0.0f;
            }
            else
            {
                playerAlpha = 1.0f;
            }
            // Health is refilled first, and then oldPlayerHealth is matched to it. The comparison
            // value therefore starts equal to current health, not to whatever the field
            // initializer read before the refill.
            PlayerHealth = PlayerMaxHealth;
            oldPlayerHealth = PlayerHealth;
            // Saved separately from PlayerPos, so the spawn point is still known after the hero
            // moves.
            startPlayerPos = PlayerPos;

            // The death cinematic is its own component with draw order 25. Once added to the
            // game's components it takes part in updating and drawing, but Enabled and Visible are
            // set to false right away. It stays inert until some other code turns it on.
            DeathCinematic = new Cinematics(game);
            DeathCinematic.DrawOrder = 25;
            game.Components.Add(DeathCinematic);
            DeathCinematic.Enabled = DeathCinematic.Visible = false;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Adds no setup of its own and simply runs the base DrawableGameComponent initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
    }
}
