/*
 * Moves a helicopter around the map each frame and steers it toward a target position chosen by a
 * seek state, using wander, tracking and caught states with distance hysteresis, plus a spotlight
 * that follows the same target with its own state machine. Update first measures distances and
 * advances the current turn or rescue animation. It then sets the rotor volume from the player
 * distance and calls WhoToSeek before UpdateHeli, so steering uses this frame's target, and
 * finally calls UpdateSpot. Reaching the pickup zone or a final-rescue target switches to a rescue
 * mode that lowers and raises a basket. Catching a thrown flare drops a survival kit that restores
 * health when touched. The seek, helicopter, caught-pattern and kit states are public statics that
 * other classes also read and write.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// As a DrawableGameComponent, the game calls Update and Draw on it each frame once LoadContent
    /// has built its textures, sound instance and health-up cinematic.
    /// </summary>
    public class Helicopter : DrawableGameComponent
    {
        #region Private
        ContentManager content;
        SpriteBatch spriteBatch;
        AudioManager audioManager;
        Player player;
        Player2 player2;
        ActorManager actorManager;
        /// <summary>
        /// Passed to the health-up cinematic when it is set up in LoadContent.
        /// </summary>
        public PlayerIndex playerIndex;
        SpriteFont font;
        Rectangle titleSafeArea;
        /// <summary>
        /// Last clamped turn per frame, written by TurnToFace and by the circling pattern.
        /// TurnHeliAnimation reads its sign and size to choose the left or right turn animation.
        /// </summary>
        float heliTurnAmount;
        public SoundEffect heliSound;
        /// <summary>
        /// Created once in LoadContent. AlterHeliSound loops it and sets its volume on every
        /// Update.
        /// </summary>
        public SoundEffectInstance heliSoundInstance;
        #endregion

        #region Public

        /// <summary>
        /// Static flag. While true, AlterHeliSound stops using the distance rule and lowers the
        /// volume by 0.1 per frame until it reaches 0.
        /// </summary>
        public static bool heliSndFadeOut = false;

        // Determines the spot behavior.
        SpotState spotState = SpotState.WanderAroundEntity;

        /// <summary>
        /// Decides which position WhoToSeek copies into entityPos each frame, and which chase and
        /// caught distances the helicopter and spot use.
        /// </summary>
        public enum SeekState
        {
            SeekPlayer,
            SeekActor,
            SeekFlyAway,
            SeekHeliPickUpZone,
            SeekCave,
            SeekFlare,
            SeekFinalRescue
        }
        /// <summary>
        /// Also overwritten by Update on every frame while
        /// StaticGameVariables.BringHeliToThrownFlare is set, and by the rescue and kit-drop code
        /// when they finish.
        /// </summary>
        public static SeekState seekState = SeekState.SeekPlayer;

        /// <summary>
        /// Chosen by distance in UpdateHeli unless a caught pattern is active or the state is
        /// Rescue. Rescue is left only by code that sets the state explicitly.
        /// </summary>
        public enum HelicopterState
        {
            TrackingEntity,
            CaughtEntity,
            WanderAroundEntity,
            Rescue
        }

        /// <summary>
        /// While this is anything but None, UpdateHeli skips the distance-based reselection of
        /// helicopterState, so the current behaviour continues until some branch sets it back to
        /// None.
        /// </summary>
        public enum CaughtPattern
        {
            FlyCirclePattern,
            Hover,
            WanderAround,
            FinalRescuePattern,
            None
        }

        public static HelicopterState helicopterState = HelicopterState.WanderAroundEntity;
        public static CaughtPattern caughtPattern = CaughtPattern.None;

        // Setting up speed variables
        public float heliSpeedMax = 6.0f;
        /// <summary>
        /// Speeds are pixels per Update call. Movement multiplies heliSpeedCurrent by the heading
        /// without using elapsed time.
        /// </summary>
        float heliSpeedWander = 5.0f;
        float heliSpeedCircle = 4.0f;
        /// <summary>
        /// Largest heading change in radians that a TurnToFace call may apply in one frame while
        /// tracking.
        /// </summary>
        float heliTurnSpeed = 0.035f;

        //Helicopter enemy vs flares
        public float heliChaseDistance = 350f;
        /// <summary>
        /// Inside this distance, minus or plus half the hysteresis, the helicopter counts as having
        /// caught its target. WhoToSeek raises or lowers it per seek state.
        /// </summary>
        float heliCaughtDistance = 200f;

        /// <summary>
        /// Values written back into heliChaseDistance and heliCaughtDistance after a caught player
        /// or a wandering or tracking spot, which undoes the per-seek overrides.
        /// </summary>
        float heliChaseDistReset = 350f;
        float heliCaughtDistReset = 200f;

        // Hysteresis ensures smooth transitions from one state to another
        float heliHysteresis = 15f;
        /// <summary>
        /// While caught and seeking the player or an actor, a target farther than this clears the
        /// circling pattern so the distance states take over again.
        /// </summary>
        int caughtPatternBreakAwayDist = 400;

        //Track or off the course from an entity
        public float heliWanderTrackingValue = 0.3f;
        public float heliWanderTrackingValueReset = 0.3f;
        /// <summary>
        /// Multiplier on the random jitter turn in Wander. It drops to 0.07 while the spot has
        /// caught the target, which makes the helicopter wander less.
        /// </summary>
        float heliWanderOffCourseValue = 0.15f;
        float heliWanderOffCourseValueReset = 0.15f;

        // Spotlight
        public float maxSpotSpeed = 7.0f;
        float spotTurnSpeed = 0.5f;
        public float spotChaseDistance = 500f;
        /// <summary>
        /// Spot-to-target distance under which the spot counts as caught. WhoToSeek resets it per
        /// seek state.
        /// </summary>
        float spotCaughtDistance = 20f;
        float spotHysteresis = 15f;
        float spotWanderTrackingValue = 4f;
        float spotWanderOffCourseValue = 0.4f;

        /// <summary>
        /// Farthest the spot may drift from the helicopter before it turns back toward it.
        /// UpdateSpot widens or narrows this by hysteresis.
        /// </summary>
        float spotMaxDist = 1000f;

        /// <summary>
        /// Selects which AnimatedTexture Update advances and Draw renders. The Beg and End states
        /// are one-shot transitions into and out of the looping Rescue, TurnRight and TurnLeft
        /// clips.
        /// </summary>
        private enum HeliAnimState
        {
            Straight,
            Rescue,
            RescueBeg,
            RescueEnd,
            TurnRightBeg,
            TurnRightEnd,
            TurnLeftBeg,
            TurnLeftEnd,
            TurnRight,
            TurnLeft
        }
        #endregion

        #region Private
        // Determines the spot behavior.
        private enum SpotState
        {
            /// <summary>
            /// TrackingEntity, CaughtEntity and WanderAroundEntity mirror the helicopter states.
            /// ReverseDirection turns the spot back toward the helicopter. Off stops both updating
            /// and drawing the spot.
            /// </summary>
            TrackingEntity,
            CaughtEntity,
            WanderAroundEntity,
            ReverseDirection,
            Off
        }

        /// <summary>
        /// Current target. WhoToSeek writes it each frame, and UpdateHeli, Wander, SpotWander and
        /// UpdateSpot read it.
        /// </summary>
        Vector2 entityPos = new Vector2(0, 0);
        /// <summary>
        /// Gate that lets a turn-begin animation start only once. It is set back to true only when
        /// a turn-end animation finishes.
        /// </summary>
        bool turnOnce = true;

        float maxHeliVolume = .6f;

        /// <summary>
        /// Basket shadow offset. It shrinks while the basket lowers and grows while it rises.
        /// maxShadowOffset caps it and also sets the helicopter shadow's vertical offset.
        /// </summary>
        float ShadowOffset = 90f;
        float maxShadowOffset = 90f;
        Vector2 actorPos = new Vector2(0, 0);

        /// <summary>
        /// Speed applied on every frame. SpeedChange eases it toward a goal, while Hover and the
        /// final rescue set it directly.
        /// </summary>
        float heliSpeedCurrent;
        /// <summary>
        /// Heading in radians kept within minus pi to pi. Zero points along +X, and movement uses
        /// its cosine and sine.
        /// </summary>
        float heliOrientation;
        Vector2 heliWanderDirection;
        /// <summary>
        /// Copy of the starting position, used as the target for SeekFlyAway.
        /// </summary>
        Vector2 flyAwayPos;
        HeliAnimState heliAnimState;
        float spotOrientation;
        float lightBeamOrientation;
        Vector2 spotWanderDirection;

        Texture2D lightBeam;
        Vector2 lightBeamOrigin;
        /// <summary>
        /// Measured at the start of Update. UpdateSpot uses it for the max-distance check and
        /// DrawHelicopter uses it to stretch the light beam.
        /// </summary>
        float heliToSpotDist;
        Texture2D spotLight;
        Vector2 spotPos;
        Vector2 spotOrigin;
        float scaleLightBeamIndex;

        AnimatedTexture heliStraight;
        AnimatedTexture heliRescue;

        AnimatedTexture heliRescueBeg;
        AnimatedTexture heliRescueEnd;

        AnimatedTexture heliTurnRight;
        AnimatedTexture heliTurnLeft;

        AnimatedTexture heliTurnRightBeg;
        AnimatedTexture heliTurnRightEnd;
        AnimatedTexture heliTurnLeftBeg;
        AnimatedTexture heliTurnLeftEnd;
        /// <summary>
        /// Either 0 or 1, picking the counter-clockwise or clockwise circling direction in
        /// UpdateCaughtPattern.
        /// </summary>
        int caughtTurnDir;
        public Vector2 heliPos;
        Vector2 heliOrigin;
        float heliRotation;
        float heliToPlayerDist;
        float heliToActorDist;
        float heliToFlareDist;
        float heliToCaveDist;
        /// <summary>
        /// Fixed rescue hover point, 750 pixels above the map's bottom edge.
        /// </summary>
        Vector2 heliPickUpSpot;
        /// <summary>
        /// Computed in AlterHeliSound after the volume is applied, so each new value reaches the
        /// sound instance on the next frame.
        /// </summary>
        float heliVolume;
        #endregion

        #region Private

        /// <summary>
        /// Distance from the helicopter to entityPos, updated only outside the Rescue state. It is
        /// read by the caught branches that decide whether to keep circling.
        /// </summary>
        float distanceFromEntity;
        #endregion

        #region Private
        #region Basket and Cable
        AnimatedTexture rescueBasket;
        Vector2 basketPos;
        /// <summary>
        /// How far the basket hangs below the helicopter, from 0 to 360 pixels, moving 1 pixel per
        /// frame.
        /// </summary>
        float basketOffset = 0;

        /// <summary>
        /// Basket hit box. It is rebuilt each rescue frame from basketPos, which DrawHelicopter
        /// computes.
        /// </summary>
        public Rectangle basketRect;
        /// <summary>
        /// The rescue basket cycle runs Lowering, PausedBottom, Raising, PausedTop, then back to
        /// Lowering.
        /// </summary>
        enum BasketState
        {
            Lowering,
            Raising,
            PausedBottom,
            PausedTop
        }
        BasketState basketState;
        /// <summary>
        /// Seconds spent paused at the bottom. RescueActors starts raising after 2 seconds.
        /// </summary>
        float basketCounter;
        Texture2D basketCable;
        /// <summary>
        /// Vertical scale of the cable texture. It grows by 0.065 per frame while lowering and
        /// shrinks by the same amount while raising.
        /// </summary>
        float cableScale = 0;
        #endregion
        #region Survival Kit
        /// <summary>
        /// Set when the helicopter catches a thrown flare. While it is true, Update runs
        /// DropSurvivalKit each frame until a player picks up the kit.
        /// </summary>
        bool dropSurvivalKit = false;

        /// <summary>
        /// Kit lifecycle: Launch places it, DeployChute plays the chute clip, Loop falls and fades,
        /// WaitForCollision waits for a player, and Stop fades the still image before a reset to
        /// Launch.
        /// </summary>
        public enum SurvivalKitState
        {
            Launch,
            DeployChute,
            Loop,
            WaitForCollision,
            Stop
        }
        public static SurvivalKitState survivalKitState = SurvivalKitState.Launch;
        AnimatedTexture kitDeploy;
        AnimatedTexture kitLoop;
        Texture2D kitStill;
        /// <summary>
        /// Pickup area set when the kit lands, tested against both players' collision rectangles.
        /// </summary>
        Rectangle kitCollisionRect;
        Texture2D kitBurst;
        Vector2 kitBurstOrigin;
        /// <summary>
        /// Where the landed kit and its pulsing burst are drawn, taken from the falling kit's final
        /// position.
        /// </summary>
        Vector2 kitStillPos;
        Vector2 kitStillOrigin;
        Vector2 kitOrigin;
        Vector2 kitPos;
        float kitRotation;

        /// <summary>
        /// Fades in steps of 0.1 once the falling kit reaches half scale. The WaitForCollision
        /// transition happens when it reaches 0.
        /// </summary>
        float kitAlpha = 1;
        float kitBurstAlpha = 1;
        float kitStillAlpha = 1;

        float kitAlphaShadow = 0.2f;
        float kitScale = 1.0f;
        /// <summary>
        /// Falling shadow scale, shrinking from 2 to 0.5 as the kit descends.
        /// </summary>
        float kitShadowScale = 2f;

        /// <summary>
        /// Shadow displacement from the kit, shrinking from 120 to 0 while falling so the kit seems
        /// to near the ground.
        /// </summary>
        float kitShadowOffset = 120;
        float kitMaxShadowOffset = 120;

        /// <summary>
        /// Per-frame drift added to the falling kit's position, chosen once at launch.
        /// </summary>
        float randomX;
        float randomY;

        /// <summary>
        /// Total game seconds, used only to drive the sine pulses of the kit burst.
        /// </summary>
        double time;
        float kitBurstScale;
        float pulsate;

        /// <summary>
        /// Green and blue channel of the burst tint, pulsing between 0.8 and 1.0.
        /// </summary>
        float kitBurstGreenOffset;
        float greenpulse;
        #endregion

        ///Health Up
        public Cinematics PlayerHealthUpCine;
        AnimatedTexture playerHealthUpAnime;

        #endregion

        #region Init
        /// <summary>
        /// Keeps the players and actor manager for rescue checks. The sprite batch, audio manager
        /// and content manager come from game services, so those services must be registered before
        /// construction.
        /// </summary>
        public Helicopter(Game game, Player player, Player2 player2, ActorManager actorManager, PlayerIndex playerIndex)
            : base(game)
        {
            this.player = player;
            this.player2 = player2;
            this.actorManager = actorManager;
            this.playerIndex = playerIndex;

            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Captured once. KitScreenBoundry uses its left and top edges to clamp the falling
            // kit.
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;

            font = content.Load<SpriteFont>("Fonts/DayRoman36");
            heliSound = content.Load<SoundEffect>("Audio/HeliClip");
            heliSoundInstance = heliSound.CreateInstance();

            // Half of the 448 by 388 frame size, so every helicopter clip rotates about its
            // centre.
            heliOrigin = new Vector2(224, 194);
            heliRotation = 0;
            float scale = 1.0f;

            heliStraight = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliStraight.Load(content, "Helicopter/HeliStraight", 4, 60, 448, 388);

            heliRescue = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliRescue.Load(content, "Helicopter/HeliRescue", 4, 60, 448, 388);

            heliRescueBeg = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliRescueBeg.Load(content, "Helicopter/HeliRescueBeg", 16, 45, 448, 388);

            heliRescueEnd = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliRescueEnd.Load(content, "Helicopter/HeliRescueEnd", 16, 45, 448, 388);

            heliTurnRight = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliTurnRight.Load(content, "Helicopter/HelicopterTurnRight", 4, 60, 448, 388);

            heliTurnLeft = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliTurnLeft.Load(content, "Helicopter/HelicopterTurnLeft", 4, 60, 448, 388);

            heliTurnRightBeg = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliTurnRightBeg.Load(content, "Helicopter/HelicopterTurnRightBeg", 16, 45, 448, 388);

            heliTurnRightEnd = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliTurnRightEnd.Load(content, "Helicopter/HelicopterTurnRightEnd", 16, 45, 448, 388);

            heliTurnLeftBeg = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliTurnLeftBeg.Load(content, "Helicopter/HelicopterTurnLeftBeg", 16, 45, 448, 388);

            heliTurnLeftEnd = new AnimatedTexture(heliOrigin, heliRotation, scale);
            heliTurnLeftEnd.Load(content, "Helicopter/HelicopterTurnLeftEnd", 16, 45, 448, 388);

            // Starting position at (-1100, 500). flyAwayPos copies it so SeekFlyAway sends the
            // helicopter back here.
            heliPos = new Vector2(-1100, 500);
            flyAwayPos = heliPos;

            heliPickUpSpot = new Vector2(270, Terrain.TotalMapHeight - 750);

            heliToPlayerDist = Vector2.Distance(heliPos, Player.PlayerPos);



            // Basket
            Vector2 originPubLoc = new Vector2(0, 0);
            float rotationPubLoc = 0;
            float scalePubLoc = 1.0f;
            rescueBasket = new AnimatedTexture(originPubLoc, rotationPubLoc, scalePubLoc);
            rescueBasket.Load(content, "Helicopter/RescueBasket", 19, 20, 128, 79);

            // The basket clip stays paused until a rescue begins and UpdateHeli calls Play on it.
            rescueBasket.Pause();

            // Initial hit box size taken from the basket frame's xfactor and yfactor. The position
            // is filled in during rescues.
            basketRect = new Rectangle(0, 0, rescueBasket.xfactor, rescueBasket.yfactor);

            basketCable = content.Load<Texture2D>("Helicopter/BasketCable");

            lightBeam = content.Load<Texture2D>("Helicopter/LightBeamFinal");
            // Origin at the beam's left edge, halfway up, so the beam starts at the helicopter and
            // extends along lightBeamOrientation.
            lightBeamOrigin = new Vector2(0, lightBeam.Height / 2);

            spotLight = content.Load<Texture2D>("Helicopter/SpotLight128");
            spotPos = heliPos;
            // Centred origin, so the spot is drawn centred on spotPos.
            spotOrigin = new Vector2(spotLight.Width / 2, spotLight.Height / 2);


            //Load the survival kit
            kitStill = content.Load<Texture2D>("Helicopter/AidKitStill");
            kitStillOrigin = new Vector2(kitStill.Width / 2, kitStill.Height / 2);
            kitBurst = content.Load<Texture2D>("Helicopter/AidKitBurst");
            // Adding 88 to the origin's Y shifts the burst image 88 pixels, times the scale,
            // upward from centred on kitStillPos.
            kitBurstOrigin = new Vector2(kitBurst.Width / 2, kitBurst.Height / 2 + 88);
            kitOrigin = new Vector2(128, 128);
            kitRotation = 0;

            float kitScale = 1.0f;

            kitDeploy = new AnimatedTexture(kitOrigin, kitRotation, kitScale);
            kitLoop = new AnimatedTexture(kitOrigin, kitRotation, kitScale);

            kitDeploy.Load(content, "Helicopter/SurvivalKitDeploy", 35, 24, 256, 256);
            kitLoop.Load(content, "Helicopter/SurvivalKitLoop", 25, 20, 256, 256);

            // player health up cinematic

            PlayerHealthUpCine = new Cinematics(Game);
            // Draw order 30 is stored on the cinematic before it is registered with
            // Game.Components, and it starts both disabled and hidden.
            PlayerHealthUpCine.DrawOrder = 30;
            Game.Components.Add(PlayerHealthUpCine);
            PlayerHealthUpCine.Enabled = PlayerHealthUpCine.Visible = false;

            Vector2 originPlayerHealthUp = new Vector2(59, 128);
            float rotationPlayerHealthUp = 0;
            float scalePlayerHealthUp = 1.0f;
            playerHealthUpAnime = new AnimatedTexture(originPlayerHealthUp, rotationPlayerHealthUp,
                scalePlayerHealthUp);
            playerHealthUpAnime.Load(content, "Cinematics/PlayerHealthUp", 24, 13, 118, 256);
            PlayerHealthUpCine.PlayCinematic1(1, false, true, false, playerHealthUpAnime, playerIndex, true);

            base.LoadContent();
        }
        #endregion


        #region Update
        /// <summary>
        /// Order matters. Distances are measured first, then sound, targeting, movement and the
        /// spot are updated, then the flare override, kit drop, kit pickup and cinematic
        /// bookkeeping run.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Only the animation clips, the basket pause timer and the kit use elapsed seconds.
            // Helicopter and spot movement are per frame.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Measured before any movement this frame, so these distances describe positions from
            // the end of the previous Update.
            heliToPlayerDist = Vector2.Distance(heliPos, Player.PlayerPos);
            heliToActorDist = Vector2.Distance(heliPos, actorPos);
            heliToFlareDist = Vector2.Distance(heliPos, Player.flarePos);
            heliToCaveDist = Vector2.Distance(heliPos, Terrain.caveOutsidePos);
            heliToSpotDist = Vector2.Distance(heliPos, spotPos);

            switch (heliAnimState)
            {
                case HeliAnimState.Straight:
                    heliStraight.UpdateFrame(elapsed);
                    break;

                // When the rescue-begin clip reaches its last frame it is paused and the looping
                // hover clip takes over.
                case HeliAnimState.RescueBeg:
                    if (heliRescueBeg.FrameCountDown <= 1)
                    {
                        heliRescueBeg.Pause();
                        heliAnimState = HeliAnimState.Rescue;
                    }
                    else
                    {
                        heliRescueBeg.UpdateFrame(elapsed);
                    }
                    break;

                case HeliAnimState.Rescue:
                    heliRescue.UpdateFrame(elapsed);
                    break;

                // Finishing the rescue-end clip resets the rescue-begin clip for the next rescue
                // and returns the helicopter to wandering, and the distance states take over from
                // there.
                case HeliAnimState.RescueEnd:
                    if (heliRescueEnd.FrameCountDown <= 1)
                    {
                        heliRescueEnd.Stop();

                        heliRescueBeg.Reset();
                        heliRescueBeg.Play();
                        heliAnimState = HeliAnimState.Straight;
                        helicopterState = HelicopterState.WanderAroundEntity;
                    }
                    else
                    {
                        heliRescueEnd.Play();
                        heliRescueEnd.UpdateFrame(elapsed);
                    }
                    break;

                // When the turn-begin clip reaches its last frame it switches to the looping
                // right-turn clip. TurnHeliAnimation later moves on to the end clip once the turn
                // amount falls.
                case HeliAnimState.TurnRightBeg:
                    if (heliTurnRightBeg.FrameCountDown <= 1)
                    {
                        heliTurnRightBeg.Stop();
                        heliAnimState = HeliAnimState.TurnRight;
                        heliTurnRightBeg.Play();
                    }
                    else
                    {
                        heliTurnRightBeg.UpdateFrame(elapsed);
                    }
                    break;

                case HeliAnimState.TurnLeftBeg:
                    if (heliTurnLeftBeg.FrameCountDown <= 1)
                    {
                        heliTurnLeftBeg.Stop();
                        heliAnimState = HeliAnimState.TurnLeft;
                        heliTurnLeftBeg.Play();
                    }
                    else
                    {
                        heliTurnLeftBeg.UpdateFrame(elapsed);
                    }

                    break;

                // Finishing a turn-end clip returns to straight flight and sets turnOnce, so the
                // next sharp turn can play its begin clip again.
                case HeliAnimState.TurnRightEnd:
                    if (heliTurnRightEnd.FrameCountDown <= 1)
                    {
                        heliTurnRightEnd.Stop();
                        heliAnimState = HeliAnimState.Straight;
                        turnOnce = true;
                        heliTurnRightEnd.Play();
                    }
                    else
                    {
                        heliTurnRightEnd.UpdateFrame(elapsed);
                    }
                    heliTurnRightEnd.UpdateFrame(elapsed);
                    break;

                case HeliAnimState.TurnLeftEnd:
                    if (heliTurnLeftEnd.FrameCountDown <= 1)
                    {
                        heliTurnLeftEnd.Stop();
                        heliAnimState = HeliAnimState.Straight;
                        turnOnce = true;
                        heliTurnLeftEnd.Play();
                    }
                    else
                    {
                        heliTurnLeftEnd.UpdateFrame(elapsed);
                    }
                    break;

                case HeliAnimState.TurnRight:
                    heliTurnRight.UpdateFrame(elapsed);
                    break;

                case HeliAnimState.TurnLeft:
                    heliTurnLeft.UpdateFrame(elapsed);
                    break;
            }
            // WhoToSeek runs before UpdateHeli so the helicopter steers toward this frame's
            // target. AlterHeliSound uses the distance measured above.
            AlterHeliSound();
            WhoToSeek();
            UpdateHeli(elapsed);

            // spotlight based off of when heli is in predator mode
            if (spotState != SpotState.Off)
            {
                UpdateSpot(elapsed);
            }
            
            // Runs after UpdateHeli, so forcing SeekFlare takes effect next frame. Clearing
            // caughtPattern makes UpdateHeli pick a state from distance again.
            if (StaticGameVariables.BringHeliToThrownFlare)
            {
                  seekState = SeekState.SeekFlare;
                  caughtPattern = CaughtPattern.None;
            }

            if (dropSurvivalKit)
            {
                DropSurvivalKit(elapsed);
            }
            // Both players are tested on the same frame. A touch by either one sets that player's
            // health to its maximum, shows the cinematic and smoke, and moves the kit to Stop.
            if (survivalKitState == SurvivalKitState.WaitForCollision)
            {
                if (Player.PlayerCollisionRect.Intersects(kitCollisionRect))
                {
                    Player.PlayerHealth = Player.PlayerMaxHealth;
                    StaticGameVariables.PlayerHealthReset = true;
                    //Player Health 
                    PlayerHealthUpCine.Enabled = PlayerHealthUpCine.Visible = true;
                    PlayerHealthUpCine.gameScreenSmoke.Enabled = PlayerHealthUpCine.gameScreenSmoke.Visible = true;

                    survivalKitState = SurvivalKitState.Stop;
                    dropSurvivalKit = false;
                }
                if (StaticGameVariables.Is2Player)
                {
                    if (Player2.PlayerCollisionRect.Intersects(kitCollisionRect))
                    {
                        Player2.PlayerHealth = Player2.PlayerMaxHealth;
                        StaticGameVariables.Player2HealthReset = true;

                        //Player Health 
                        PlayerHealthUpCine.Enabled = PlayerHealthUpCine.Visible = true;
                        PlayerHealthUpCine.gameScreenSmoke.Enabled = PlayerHealthUpCine.gameScreenSmoke.Visible = true;

                        survivalKitState = SurvivalKitState.Stop;
                        dropSurvivalKit = false;
                    }
                }
            }

            // When the cinematic reports Stop, it is set back to Play and hidden, ready for the
            // next kit pickup.
            if (PlayerHealthUpCine.cineMaticState == Cinematics.CimematicState.Stop)
            {
                PlayerHealthUpCine.cineMaticState = Cinematics.CimematicState.Play;
                PlayerHealthUpCine.Enabled = PlayerHealthUpCine.Visible = false;
                PlayerHealthUpCine.gameScreenSmoke.Enabled = PlayerHealthUpCine.gameScreenSmoke.Visible = false;
            }

            // Requests the HealthUp sound on every Update for as long as the cinematic is visible.
            if (PlayerHealthUpCine.Visible)
                audioManager.PlaySound("HealthUp");


            // After pickup, the landed kit fades every frame. SurvivalKitReset returns the kit to
            // Launch once the burst is invisible.
            if (survivalKitState == SurvivalKitState.Stop)
            {
                kitStillFadeOut();
            }

            base.Update(gameTime);
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draws the helicopter once in player one's viewport with the first camera, and again in
        /// the second viewport with the second camera only when split screen is on.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            //player's 1 Viewport
            GraphicsDevice.Viewport = Engine.viewPort1;
            DrawHelicopter(gameTime, ScreenManager.Camera.Transform);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                //player's 2 viewport
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawHelicopter(gameTime, ScreenManager.Camera2.Transform);
            }
            base.Draw(gameTime);
        }

        /// <summary>
        /// Uses up to three sprite batches in order: an additive one for the beam and spot, another
        /// additive one for the kit burst, and an alpha-blend one for the kit, helicopter, basket
        /// and cable. Later batches draw over earlier ones.
        /// </summary>
        public void DrawHelicopter(GameTime gameTime, Matrix cameraMatrix)
        {
            #region SpotLight
            // Draw spot
            if (spotState != SpotState.Off)
            {
                spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.None, cameraMatrix);

                // Stretches the beam so its drawn width equals the helicopter-to-spot distance.
                // For a 256-pixel-wide beam and a distance of 640, the index is (640-256)/256 =
                // 1.5 and the X scale is 2.5, giving 640 pixels.
                scaleLightBeamIndex = (heliToSpotDist - lightBeam.Width) / lightBeam.Width;

                spriteBatch.Draw(lightBeam, heliPos, null, Color.White, lightBeamOrientation, lightBeamOrigin,
                    new Vector2(1 + scaleLightBeamIndex, 1.0f), SpriteEffects.None, 0.0f);

                spriteBatch.Draw(spotLight, spotPos, null, Color.White, spotOrientation, spotOrigin, 1.0f,
                    SpriteEffects.None, 0.0f);

                spriteBatch.End();
            }
            #endregion

            spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.None, cameraMatrix);

            #region Survival Kit
            if (survivalKitState == SurvivalKitState.WaitForCollision || survivalKitState == SurvivalKitState.Stop)
            {
                // sin(3t)+1 ranges from 0 to 2, so the burst scale swings between 0.2 and 1.2. The
                // green and blue offset pulses twice as fast between 0.8 and 1.0.
                time = gameTime.TotalGameTime.TotalSeconds;

                kitBurstScale = 0.2f;
                pulsate = (float)Math.Sin((double)time * 3) + 1;
                kitBurstScale += pulsate * 0.5f;

                kitBurstGreenOffset = 0.8f;
                greenpulse = (float)Math.Sin((double)time * 6) + 1;
                kitBurstGreenOffset += greenpulse * 0.1f;

                // Red stays at full strength while green and blue pulse, and the alpha follows
                // kitBurstAlpha as it fades after pickup.
                spriteBatch.Draw(kitBurst, new Vector2(kitStillPos.X, kitStillPos.Y), null,
                    new Color(1, kitBurstGreenOffset, kitBurstGreenOffset, kitBurstAlpha), 0, kitBurstOrigin, kitBurstScale, SpriteEffects.None, 0);
            }
            spriteBatch.End();

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraMatrix);

            // While in the air, the kit's shadow is drawn first in translucent black, offset by
            // kitShadowOffset plus 10 on X, so the kit itself covers it.
            switch (survivalKitState)
            {
                case SurvivalKitState.DeployChute:
                    kitDeploy.DrawFrame(spriteBatch, new Vector2(kitPos.X + kitShadowOffset + 10, kitPos.Y + kitShadowOffset),
                        new Color(0, 0, 0, 0.2f), 0, 1.0f, SpriteEffects.None, 0);

                    kitDeploy.DrawFrame(spriteBatch, kitPos, Color.White, 0, 1.0f, SpriteEffects.None, 0);
                    break;

                case SurvivalKitState.Loop:

                    // drawing the shadow of the kit first, so that the actual kit is drawn over the shadow
                    kitLoop.DrawFrame(spriteBatch, new Vector2(kitPos.X + kitShadowOffset + 10, kitPos.Y + kitShadowOffset),
                        new Color(0, 0, 0, kitAlphaShadow), 0, kitShadowScale, SpriteEffects.None, 0);

                    kitLoop.DrawFrame(spriteBatch, kitPos, new Color(1, 1, 1, kitAlpha), 0, kitScale, SpriteEffects.None, 0);
                    break;
            }

            // The landed kit is drawn while waiting for pickup and while fading afterward, on top
            // of its burst from the earlier batch.
            if (survivalKitState == SurvivalKitState.WaitForCollision || survivalKitState == SurvivalKitState.Stop)
            {
                spriteBatch.Draw(kitStill, kitStillPos, null,
                    new Color(1, 1, 1, kitStillAlpha), 0, kitStillOrigin, 1.0f, SpriteEffects.None, 0);
            }

            #endregion

            // Every case draws a black shadow at alpha 80, twice the size and offset by 100 on X
            // and maxShadowOffset on Y, then the helicopter at heliPos. The rescue clips are
            // flipped vertically.
            switch (heliAnimState)
            {
                case HeliAnimState.Straight:

                    heliStraight.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.None, 1.0f);

                    heliStraight.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.None, 1.0f);

                    break;

                case HeliAnimState.Rescue:
                    heliRescue.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.FlipVertically, 1.0f);

                    heliRescue.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.FlipVertically, 1.0f);

                    break;

                case HeliAnimState.RescueBeg:
                    heliRescueBeg.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.FlipVertically, 1.0f);

                    heliRescueBeg.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.FlipVertically, 1.0f);

                    break;
                case HeliAnimState.RescueEnd:
                    heliRescueEnd.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.FlipVertically, 1.0f);

                    heliRescueEnd.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.FlipVertically, 1.0f);

                    break;

                case HeliAnimState.TurnRightBeg:

                    heliTurnRightBeg.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.None, 1.0f);

                    heliTurnRightBeg.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.None, 1.0f);

                    break;

                case HeliAnimState.TurnRightEnd:

                    heliTurnRightEnd.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.None, 1.0f);

                    heliTurnRightEnd.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.None, 1.0f);

                    break;

                case HeliAnimState.TurnLeftBeg:

                    heliTurnLeftBeg.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.None, 1.0f);

                    heliTurnLeftBeg.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.None, 1.0f);

                    break;

                case HeliAnimState.TurnLeftEnd:

                    heliTurnLeftEnd.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.None, 1.0f);

                    heliTurnLeftEnd.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.None, 1.0f);

                    break;

                case HeliAnimState.TurnRight:

                    heliTurnRight.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.None, 1.0f);

                    heliTurnRight.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.None, 1.0f);

                    break;

                case HeliAnimState.TurnLeft:

                    heliTurnLeft.DrawFrame(spriteBatch, new Vector2(heliPos.X + 100, heliPos.Y + maxShadowOffset),
                        new Color((byte)0, (byte)0, (byte)0, (byte)80), heliOrientation, 2.0f, SpriteEffects.None, 1.0f);

                    heliTurnLeft.DrawFrame(spriteBatch, heliPos, Color.White, heliOrientation, 1.0f, SpriteEffects.None, 1.0f);

                    break;
            }

            // had to split up the draw into two parts for XBOX.
            if (helicopterState == HelicopterState.Rescue)
            {
                // basketPos is computed here in Draw. RescueActors and FinalMissionRescue build
                // basketRect from it on the next Update, so the hit box follows the last drawn
                // position.
                basketPos = new Vector2((heliPos.X) - (rescueBasket.xfactor / 2), heliPos.Y + 10);

                // Drawing the shadow first, so that the cable/basket is over the shadow
                // Drawing the basket and cable of the helicopter
                rescueBasket.DrawFrame(spriteBatch,
                    new Vector2(basketPos.X + ShadowOffset, basketPos.Y + basketOffset + ShadowOffset),
                    new Color((byte)0, (byte)0, (byte)0, (byte)80), 0, 1.0f, SpriteEffects.None, 1.0f);

                rescueBasket.DrawFrame(spriteBatch, new Vector2(basketPos.X, basketPos.Y + basketOffset),
                    Color.White, 0, 1.0f, SpriteEffects.None, 1.0f);

                // rope shadow and rope
                spriteBatch.Draw(basketCable,
                    new Vector2(basketPos.X + (rescueBasket.xfactor / 2) + ShadowOffset, basketPos.Y + ShadowOffset),
                    null, new Color((byte)0, (byte)0, (byte)0, (byte)80), 0,
                    new Vector2(basketCable.Width / 2, 0), new Vector2(1.0f, cableScale), SpriteEffects.None, 0);

                spriteBatch.Draw(basketCable,
                    new Vector2((basketPos.X + (rescueBasket.xfactor / 2)), basketPos.Y),
                    null, Color.White, 0, new Vector2(basketCable.Width / 2, 0), new Vector2(1.0f, cableScale),
                    SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        #region Sound Alter
        /// <summary>
        /// Starts the looping rotor sound if it has stopped, and otherwise applies the volume and
        /// resumes it, which undoes a pause made when the volume reached zero.
        /// </summary>
        public void AlterHeliSound()
        {
            if (heliSoundInstance.State == SoundState.Stopped)
            {
                heliSoundInstance.Volume = heliVolume;
                heliSoundInstance.IsLooped = true;
                heliSoundInstance.Play();
            }
            else
            {
                heliSoundInstance.Volume = heliVolume;
                heliSoundInstance.Resume();
            }

            if (!heliSndFadeOut)
            {
                // Closer than 500 pixels the volume is 0.6. From 500 outward it is 1 - d/1000, so
                // 500 gives 0.5, 800 gives 0.2, and 1000 or more gives 0, which pauses the sound.
                if (heliToPlayerDist >= 500)
                {
                    heliVolume = 1 - (heliToPlayerDist / 1000);
                    heliVolume = MathHelper.Clamp(heliVolume, 0, 1.0f);
                }
                else
                {
                    heliVolume = maxHeliVolume;
                }

                if (heliVolume <= 0)
                {
                    heliSoundInstance.Pause();
                }
            }
            else
            {
                HeliSoundFadeOut();
            }

        }

        /// <summary>
        /// Lowers the volume by 0.1 per frame, so a volume of 0.6 reaches 0 in six frames. Clamping
        /// keeps it at 0 afterward.
        /// </summary>
        void HeliSoundFadeOut()
        {
            heliVolume -= 0.1f;
            heliVolume = MathHelper.Clamp(heliVolume, 0, 1.0f);
        }

        #endregion
        #endregion

        #region Seek
        /// <summary>
        /// Only some cases assign the chase and caught distances, so values set by one seek state
        /// stay in place after switching to a state that leaves them alone.
        /// </summary>
        public void WhoToSeek()
        {
            switch (seekState)
            {
                case SeekState.SeekPlayer:
                    entityPos = Player.PlayerPos;
                    spotChaseDistance = 500f;
                    spotCaughtDistance = 20;
                    break;

                case SeekState.SeekActor:
                    FindActor();
                    entityPos = actorPos;
                    spotChaseDistance = 500f;
                    spotCaughtDistance = 20f;
                    break;

                case SeekState.SeekFlyAway:
                    spotState = SpotState.Off;
                    entityPos = flyAwayPos;
                    break;

                // A chase distance of 10000 keeps the helicopter tracking from anywhere. The
                // caught distance of 100 makes UpdateHeli begin the rescue once it is that close.
                case SeekState.SeekHeliPickUpZone:
                    actorManager.FadeOutChasingPlayerTheme = true;
                    spotState = SpotState.Off;
                    entityPos = heliPickUpSpot;
                    heliChaseDistance = 10000f;
                    heliCaughtDistance = 100f;
                    break;

                // All four distances are set so that both the helicopter and the spot track the
                // cave entrance from anywhere and count as caught within 20 pixels.
                case SeekState.SeekCave:
                    entityPos = Terrain.caveOutsidePos;
                    heliChaseDistance = 10000f;
                    heliCaughtDistance = 20f;
                    spotChaseDistance = 10000f;
                    spotCaughtDistance = 20f;
                    break;

                case SeekState.SeekFlare:
                    entityPos = Player.flarePos;
                    heliChaseDistance = 10000f;

                    // trying to get it to come closer to where the flare is thrown
                    heliCaughtDistance = 60f;

                    spotChaseDistance = 10000f;
                    spotCaughtDistance = 40f;

                    break;

                // Targets a point 300 pixels above player one, with a smaller Y. In two-player
                // games a player two in Rescue state overrides that target, and otherwise it stays
                // on player one.
                case SeekState.SeekFinalRescue:
                    entityPos = new Vector2(Player.PlayerPos.X, Player.PlayerPos.Y - 300);

                    if (StaticGameVariables.Is2Player)
                    {
                        if (player.rescueState == Player.RescueState.Rescue)
                        {
                            entityPos = new Vector2(Player.PlayerPos.X, Player.PlayerPos.Y - 300);
                        }
                        if (player2.rescueState == Player2.RescueState.Rescue)
                        {
                            entityPos = new Vector2(Player2.PlayerPos.X, Player2.PlayerPos.Y - 300);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Each iteration overwrites actorPos, so it ends holding the last actor's position. An
        /// empty list leaves the previous actorPos in place.
        /// </summary>
        public void FindActor()
        {
            for (int i = 0; i < actorManager.actorList.Count; i++)
            {
                actorPos = actorManager.actorList[i].actorPos;
            }
        }
        #endregion

        #region Helicopter Rescue
        /// <summary>
        /// Runs every frame in the Rescue state outside the final mission. The heading is fixed at
        /// 180 degrees, and the basket lowers for 360 frames, waits 2 seconds, rises, then ends the
        /// rescue.
        /// </summary>
        public void RescueActors(float elapsed)
        {
            //Update the basket Rectangle
            basketRect = new Rectangle((int)basketPos.X, (int)(basketPos.Y + basketOffset), rescueBasket.xfactor, rescueBasket.yfactor);

            //The copter is pointed down. get to face to the Left
            heliOrientation = MathHelper.ToRadians(180);

            switch (basketState)
            {
                case BasketState.Lowering:
                    // Steps of 1 keep the float on whole numbers, so the exact comparison with 360
                    // below is reached after 360 frames.
                    basketOffset++;
                    basketOffset = MathHelper.Clamp(basketOffset, 0.0f, 360);

                    cableScale = cableScale + 0.065f;

                    // The basket shadow closes in by 0.3 per frame while lowering and reaches 0
                    // after 300 frames. It moves back out by 0.4 per frame while raising.
                    ShadowOffset -= 0.3f;
                    ShadowOffset = MathHelper.Clamp(ShadowOffset, 0, maxShadowOffset);

                    if (basketOffset == 360)
                    {
                        basketState = BasketState.PausedBottom;
                    }
                    break;

                case BasketState.Raising:
                    basketOffset--;
                    basketOffset = MathHelper.Clamp(basketOffset, 0.0f, 360);

                    cableScale = cableScale - 0.065f;

                    ShadowOffset += .4f;
                    ShadowOffset = MathHelper.Clamp(ShadowOffset, 0, maxShadowOffset);

                    // inside the foreach loop, this will check if they are being updated, or not
                    foreach (Actor thisActor in actorManager.actorList)
                    {
                        if (thisActor.rescueThisActor)
                        {
                            thisActor.ActorRescue(basketRect);
                        }
                    }

                    if (basketOffset == 0)
                    {
                        basketState = BasketState.PausedTop;
                    }
                    break;

                case BasketState.PausedBottom:

                    rescueBasket.Pause();

                    // so the actor shows up above the wall.
                    actorManager.DrawOrder = 26; // will always be above the wall.

                    // IMPORTANT: still rescuing actor even if the basked is still [Coming Up]
                    foreach (Actor thisActor in actorManager.actorList)
                    {
                        if (thisActor.rescueThisActor)
                        {
                            thisActor.ActorRescue(basketRect);
                        }
                    }

                    // Counts real seconds at the bottom, so the 2-second wait does not depend on
                    // frame rate.
                    basketCounter += elapsed;

                    if (basketCounter >= 2)
                    {
                        basketState = BasketState.Raising;

                        basketCounter = 0;
                    }
                    break;

                case BasketState.PausedTop:
                    rescueBasket.Pause();

                    // when helicopter is hovering upward.
                    actorManager.DrawOrder = GameplayScreen.ActorManagerDrawOrderReset;

                    // Removes rescued actors while walking by index. The i-- makes the loop
                    // revisit the slot that RemoveAt just filled.
                    for (int i = 0; i < actorManager.actorList.Count; i++)
                    {
                        Actor thisActor = actorManager.actorList[i];
                        if (thisActor.removeRescuedActor)
                        {
                            actorManager.actorList.RemoveAt(i--);
                        }
                    }
                    // turn off the flares for pub-location
                    Terrain.PickUpZoneFlaresOn = false;

                    helicopterState = HelicopterState.WanderAroundEntity;
                    caughtPattern = CaughtPattern.None;


                    heliAnimState = HeliAnimState.RescueEnd;


                    // If actors remain on the main map the helicopter goes after an actor. If
                    // actors remain on any other map, seekState is left unchanged. If none remain
                    // it returns to the player.
                    if (actorManager.actorList.Count > 0)
                    {
                        if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                        {
                            seekState = SeekState.SeekActor;
                        }
                    }
                    else
                    {
                        seekState = SeekState.SeekPlayer;
                    }

                    // Re-arms the basket cycle and restores the shadow offsets for the next
                    // rescue.
                    basketState = BasketState.Lowering;

                    spotState = SpotState.WanderAroundEntity;

                    actorManager.FadeOutChasingPlayerTheme = false;

                    basketOffset = 0;
                    ShadowOffset = 90;
                    maxShadowOffset = 90;
                    break;
            }
        }
        #endregion

        #region Final Mission Rescue
        /// <summary>
        /// Same basket motion as RescueActors, but raising starts as soon as the lowering or
        /// resting basket touches a player in Rescue state. Lowering and raising also set fixed
        /// flight speeds.
        /// </summary>
        public void FinalMissionRescue(float elapsed)
        {
            #region Final Mission Rescue
            //Update the basket Rectangle
            basketRect = new Rectangle((int)basketPos.X, (int)(basketPos.Y + basketOffset), rescueBasket.xfactor, rescueBasket.yfactor);

            //The copter is pointed down. get to face to the Left
            heliOrientation = MathHelper.ToRadians(180);

            switch (basketState)
            {
                case BasketState.Lowering:
                    basketOffset++;
                    basketOffset = MathHelper.Clamp(basketOffset, 0.0f, 360);

                    cableScale = cableScale + 0.065f;

                    ShadowOffset -= 0.3f;
                    ShadowOffset = MathHelper.Clamp(ShadowOffset, 0, maxShadowOffset);

                    actorManager.DrawOrder = 26;

                    // Player one is always checked, and player two only in two-player games.
                    // Either touch starts raising on this same frame.
                    if (basketRect.Intersects(Player.PlayerCollisionRect) && player.rescueState == Player.RescueState.Rescue)
                    {
                        basketState = BasketState.Raising;
                    }
                    if (StaticGameVariables.Is2Player)
                    {
                        if (basketRect.Intersects(Player2.PlayerCollisionRect) && player2.rescueState == Player2.RescueState.Rescue)
                        {
                            basketState = BasketState.Raising;
                        }
                    }

                    if (basketOffset == 360)
                    {
                        basketState = BasketState.PausedBottom;
                    }

                    // Speed is set directly each frame, skipping SpeedChange's ramp. With the
                    // heading fixed at 180 degrees, the helicopter moves 6.8 pixels per frame
                    // toward -X while lowering.
                    heliSpeedCurrent = 6.8f;
                    heliSpeedMax = 6.8f;

                    break;

                case BasketState.Raising:
                    basketOffset--;
                    basketOffset = MathHelper.Clamp(basketOffset, 0.0f, 360);

                    cableScale = cableScale - 0.065f;

                    ShadowOffset += .4f;
                    ShadowOffset = MathHelper.Clamp(ShadowOffset, 0, maxShadowOffset);

                    actorManager.DrawOrder = 26;

                    heliSpeedCurrent = 2f;
                    heliSpeedMax = 2f;

                    if (basketOffset == 0)
                    {
                        basketState = BasketState.PausedTop;
                    }
                    break;

                case BasketState.PausedBottom:
                    rescueBasket.Pause();

                    actorManager.DrawOrder = 26;

                    basketCounter += elapsed;

                    if (basketRect.Intersects(Player.PlayerCollisionRect) && player.rescueState == Player.RescueState.Rescue)
                    {
                        basketState = BasketState.Raising;
                    }
                    if (StaticGameVariables.Is2Player)
                    {
                        if (basketRect.Intersects(Player2.PlayerCollisionRect) && player2.rescueState == Player2.RescueState.Rescue)
                        {
                            basketState = BasketState.Raising;
                        }
                    }
                    break;

                // Once the basket is back up, all actors are cleared, the mission switches to
                // EndGame, and speeds and offsets return to their defaults.
                case BasketState.PausedTop:
                    rescueBasket.Pause();

                    actorManager.actorList.Clear();

                    heliAnimState = HeliAnimState.RescueEnd;

                    basketState = BasketState.Lowering;


                    StaticGameStates.missionState = StaticGameStates.MissionState.EndGame;

                    basketOffset = 0;
                    ShadowOffset = 90;
                    maxShadowOffset = 90;

                    heliSpeedCurrent = 6f;
                    heliSpeedMax = 6f;

                    actorManager.FadeOutChasingPlayerTheme = false;
                    break;
            }
            #endregion
        }
        #endregion

        #region Helicopter Behavior
        /// <summary>
        /// Picks a state from the distance to entityPos with hysteresis, runs that state's
        /// steering, then moves heliPos by heliSpeedCurrent along the heading and updates the turn
        /// animation.
        /// </summary>
        void UpdateHeli(float elapsed)
        {
            // helicopter
            float currentHeliChaseDist = heliChaseDistance;
            float currentHeliCaughtDist = heliCaughtDistance;

            // to make sure state changes from playerchasing and playercaught has smooth transitions
            switch (helicopterState)
            {
                case HelicopterState.TrackingEntity:
                    // With chase 350, caught 200 and hysteresis 15, tracking keeps going until
                    // past 357.5 and counts as caught only under 192.5. Wandering needs the target
                    // closer than 342.5 to start tracking.
                    currentHeliChaseDist += heliHysteresis / 2;
                    currentHeliCaughtDist -= heliHysteresis /2;
                    break;

                case HelicopterState.WanderAroundEntity:
                    currentHeliChaseDist -= heliHysteresis /2;
                    break;

                case HelicopterState.CaughtEntity:
                    currentHeliCaughtDist += heliHysteresis / 2;
                    break;
            }

            // The state is re-chosen from distance only outside Rescue and while no caught pattern
            // is active.
            if (helicopterState != HelicopterState.Rescue)
            {
                // Update the helicopter
                distanceFromEntity = Vector2.Distance(heliPos, entityPos);

                if (caughtPattern == CaughtPattern.None)
                {
                    // Rerolled every frame until a caught pattern is set. After that it stays
                    // fixed because this branch is skipped.
                    caughtTurnDir = Engine.Random.Next(2);

                    if (distanceFromEntity > currentHeliChaseDist)
                    {
                        helicopterState = HelicopterState.WanderAroundEntity;
                    }
                    else if (distanceFromEntity > currentHeliCaughtDist)
                    {
                        helicopterState = HelicopterState.TrackingEntity;
                    }
                    else
                    {
                        helicopterState = HelicopterState.CaughtEntity;
                    }
                }
            }

            #region Behavior of Helicopter
            switch (helicopterState)
            {
                case HelicopterState.WanderAroundEntity:
                    // Wandering steers by random jitter plus a pull toward the target, and speeds
                    // up or slows toward 5 pixels per frame.
                    Wander(heliPos, ref heliWanderDirection, ref heliOrientation, heliTurnSpeed);

                    SpeedChange(heliSpeedWander);
                    break;

                case HelicopterState.TrackingEntity:
                    heliOrientation = TurnToFace(heliPos, entityPos, heliOrientation, heliTurnSpeed);

                    SpeedChange(heliSpeedMax);
                    break;

                case HelicopterState.CaughtEntity:

                    switch (seekState)
                    {

                        case SeekState.SeekPlayer:
                            // The circling pattern keeps the helicopter in the caught state on
                            // later frames. It ends only once the player is more than 400 pixels
                            // away.
                            if (distanceFromEntity > caughtPatternBreakAwayDist)
                            {
                                caughtPattern = CaughtPattern.None;
                            }
                            else
                            {
                                caughtPattern = CaughtPattern.FlyCirclePattern;

                            }
                            UpdateCaughtPattern();

                            // Undoes chase and caught distances left by earlier seek states,
                            // putting them back to 350 and 200.
                            heliChaseDistance = heliChaseDistReset;
                            heliCaughtDistance = heliCaughtDistReset;
                            break;

                        case SeekState.SeekActor:
                            // Update Actor - Helicopter Behavior
                            // determine to hover or pass by when player is the entity
                            if (distanceFromEntity > caughtPatternBreakAwayDist)
                            {
                                caughtPattern = CaughtPattern.None;
                            }
                            else
                            {
                                caughtPattern = CaughtPattern.FlyCirclePattern;
                            }
                            UpdateCaughtPattern();
                            break;

                        // Snaps the helicopter onto the pickup point, enters Rescue and sets
                        // Hover, which makes the speed zero this frame.
                        case SeekState.SeekHeliPickUpZone:
                            heliPos  = heliPickUpSpot;

                            helicopterState = HelicopterState.Rescue;

                            heliAnimState = HeliAnimState.RescueBeg;

                            caughtPattern = CaughtPattern.Hover;

                            rescueBasket.Play();

                            heliRescue.Play();
                            UpdateCaughtPattern();
                            break;

                        case SeekState.SeekCave:
                            caughtPattern = CaughtPattern.FlyCirclePattern;

                            UpdateCaughtPattern();
                            
                            break;

                        // Circles the flare and starts the kit drop. Clearing the flag stops
                        // Update from forcing SeekFlare again, and DropSurvivalKit later chooses
                        // the next seek state.
                        case SeekState.SeekFlare:

                            caughtPattern = CaughtPattern.FlyCirclePattern;

                            UpdateCaughtPattern();


                            dropSurvivalKit = true;

                            StaticGameVariables.BringHeliToThrownFlare = false;
                            break;

                        // Enters Rescue without a caught pattern. FinalMissionRescue then drives
                        // the speed, and the fixed heading carries the helicopter toward -X.
                        case SeekState.SeekFinalRescue:
                            helicopterState = HelicopterState.Rescue;

                            heliAnimState = HeliAnimState.RescueBeg;

                            spotState = SpotState.Off;

                            rescueBasket.Play();

                            heliRescue.Play();
                            break;

                        default:
                            caughtPattern = CaughtPattern.Hover;
                            UpdateCaughtPattern();
                            break;
                    }
                    break;

                case HelicopterState.Rescue:
                    if (seekState == SeekState.SeekFinalRescue)
                    {
                        FinalMissionRescue(elapsed);
                        rescueBasket.UpdateFrame(elapsed);

                        // When heliPos.X reaches 900 or less, the final rescue ends whatever the
                        // basket state. The basket resets, and the helicopter and spot track the
                        // final-rescue target at higher speeds from any distance.
                        if (heliPos.X <= 900)
                        {
                            helicopterState = HelicopterState.TrackingEntity;

                            // when the heli fly away
                            seekState = SeekState.SeekFinalRescue;

                            heliAnimState = HeliAnimState.RescueEnd;

                            basketState = BasketState.Lowering;

                            basketOffset = 0;
                            ShadowOffset = 90;
                            maxShadowOffset = 90;

                            cableScale = 0;

                            // "chasing... spot move out faster so he could watch you flying over"
                            spotState = SpotState.TrackingEntity;

                            heliSpeedMax = 8f;

                            heliChaseDistance = 10000f;
                            maxSpotSpeed = 10f;
                            spotChaseDistance = 10000f;
                        }
                    }
                    else
                    {
                        caughtPattern = CaughtPattern.None;

                        RescueActors(elapsed);
                        rescueBasket.UpdateFrame(elapsed);
                    }
                    break;
            }
            #endregion

            //Update the helicopter and the components following the helicopter
            Vector2 direction = new Vector2((float)Math.Cos(heliOrientation), (float)Math.Sin(heliOrientation));
            heliPos += direction * heliSpeedCurrent;

            TurnHeliAnimation();
        }

        /// <summary>
        /// A turn of 0.020 rad or more in either direction starts that side's begin clip, once per
        /// turn through turnOnce. When the amount falls back inside ±0.0019, an active turn on that
        /// side switches to its end clip.
        /// </summary>
        void TurnHeliAnimation()
        {
            if (heliTurnAmount <= -0.020f)
            {
                TurnLeftBegOnce();
            }
            else if (heliTurnAmount < 0.0019f)
            {
                if (heliAnimState == HeliAnimState.TurnLeft || heliAnimState == HeliAnimState.TurnLeftEnd)
                {
                    heliAnimState = HeliAnimState.TurnLeftEnd;
                }
            }

            if (heliTurnAmount >= 0.020f)
            {
                TurnRightBegOnce();
            }
            else if (heliTurnAmount > -0.0019f)
            {
                if (heliAnimState == HeliAnimState.TurnRight || heliAnimState == HeliAnimState.TurnRightEnd)
                {
                    heliAnimState = HeliAnimState.TurnRightEnd;
                }
            }
        }

        /// <summary>
        /// Circling turns by 0.02 rad per frame, so a full circle takes about 314 frames. At the
        /// circle speed of 4 that is about 1257 pixels of path, a radius near 200.
        /// </summary>
        void UpdateCaughtPattern()
        {
            float offsetOrientation = 0;

            switch (caughtPattern)
            {
                case CaughtPattern.FlyCirclePattern:
                    SpeedChange(heliSpeedCircle);

                    switch (caughtTurnDir)
                    {
                        case 0:
                            offsetOrientation = -0.02f;
                            break;

                        case 1:
                            offsetOrientation = 0.02f;
                            break;

                    }
                    // Writing exactly ±0.02 into heliTurnAmount meets the 0.020 threshold in
                    // TurnHeliAnimation, so circling plays the turn animation.
                    heliTurnAmount = offsetOrientation;
                    heliOrientation += offsetOrientation;
                    break;

                case CaughtPattern.Hover:
                    heliSpeedCurrent = 0;
                    break;

                case CaughtPattern.WanderAround:
                    Wander(heliPos, ref heliWanderDirection, ref heliOrientation, heliTurnSpeed);

                    SpeedChange(heliSpeedWander);
                    break;

                case CaughtPattern.FinalRescuePattern:
                    break;

            }
        }

        /// <summary>
        /// Makes two turns per call. First a small random turn, 0.15 × 0.035 ≈ 0.005 rad at most,
        /// toward a jittered unit direction. Then a turn toward entityPos whose limit grows with
        /// the square of distance over the target's smaller coordinate.
        /// </summary>
        void Wander(Vector2 position, ref Vector2 wanderDirection, ref float orientation, float turnSpeed)
        {


            wanderDirection.X += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());
            wanderDirection.Y += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());

            if (wanderDirection != Vector2.Zero)
            {
                wanderDirection.Normalize();
            }
            orientation = TurnToFace(position, position + wanderDirection, orientation, heliWanderOffCourseValue * turnSpeed);

            // Turn towards the path to the target
            Vector2 target;
            target.X = entityPos.X;
            target.Y = entityPos.Y;

            // #1. Find the distance from the chaser (seeker) to the target (entity):
            float distance = Vector2.Distance(target, position);

            // #2. Find which coordinate is smaller (eigher x or y) and put on the denominator.
            float smallerCoord = Math.Min(target.Y, target.X);

            // #3. Divide the distance value by the smaller coord value.
            float proportionValue = distance / smallerCoord;

            // #4. Multiply your proportion value by itself (for a squared effect):
            proportionValue = proportionValue * proportionValue;

            // #5. Apply your proportion value to your heliChasingValue and your HeliTurnSpeed multiplied together:
            float TurnSpeedValue = heliWanderTrackingValue * proportionValue * turnSpeed;

            orientation = TurnToFace(position, target, orientation, TurnSpeedValue);

        }

        /// <summary>
        /// Turns from currentAngle toward the bearing to faceThis by at most turnSpeed. For
        /// example, from 3.0 toward -3.0 the raw difference of -6.0 wraps to 0.283 and is clamped
        /// to 0.035, giving 3.035. It also records the clamped turn for the animation.
        /// </summary>
        float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            // consider this vector as Xpos,Ypos coordinate
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            // we calculate the arctan of Y/X -- giving us radians.
            float desiredAngle = (float)Math.Atan2(y, x);

            // angle difference stays the same.
            float difference = WrapAngle(desiredAngle - currentAngle);
            
            // make a difference of -Speed and +Speed
            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            heliTurnAmount = difference;

            return WrapAngle(currentAngle + difference);
        }

        /// <summary>
        /// Adds or subtracts 2π until the angle lies between -π and π, so headings and differences
        /// take the shortest way around.
        /// </summary>
        float WrapAngle(float radians)
        {
            // only radians that are greater/lesser than PI will be valid.
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }

            return radians;
        }

        /// <summary>
        /// Accelerates by 0.05 and brakes by 0.02 per frame, clamped so it never passes the goal or
        /// drops below 0. Going from 6 down to the wander speed of 5 takes 50 frames.
        /// </summary>
        void SpeedChange(float newSpeed)
        {
            if (heliSpeedCurrent < newSpeed)
            {
                heliSpeedCurrent += 0.05f;
                heliSpeedCurrent = MathHelper.Clamp(heliSpeedCurrent, 0, newSpeed); 
            }
            else if (heliSpeedCurrent > newSpeed)
            {
                heliSpeedCurrent -= 0.02f;
                heliSpeedCurrent = MathHelper.Clamp(heliSpeedCurrent, 0, newSpeed);
            }
            else
            {
                heliSpeedCurrent = newSpeed;
            }
        }

        /// <summary>
        /// Starts the right turn-begin clip only if no turn is already in progress, as tracked by
        /// turnOnce.
        /// </summary>
        void TurnRightBegOnce()
        {
            if (turnOnce)
            {
                heliAnimState = HeliAnimState.TurnRightBeg;
                turnOnce = false;
            }
        }
        void TurnLeftBegOnce()
        {
            if (turnOnce)
            {
                heliAnimState = HeliAnimState.TurnLeftBeg;
                turnOnce = false;
            }
        }
        #endregion

        #region Spotlight behavior
        /// <summary>
        /// Adjusts the thresholds by hysteresis, picks a spot state (the max-distance check comes
        /// first), steers the spot, turns the beam toward it, then moves the spot along its
        /// heading. The caught state also changes how tightly the helicopter wanders.
        /// </summary>
        public void UpdateSpot(float elapsed)
        {
            // For the Spot
            float currentSpotChaseDist = spotChaseDistance;
            float currentSpotCaughtDist = spotCaughtDistance;
            float currentSpotMaxDist = spotMaxDist;
            float currentHeliToSpotMinDist = 0; 

            // to make sure state changes from playerchasing and playercaught 
            // has smooth transitions
            switch (spotState)
            {
                case SpotState.WanderAroundEntity:
                    currentSpotChaseDist -= spotHysteresis / 2;
                    // While wandering, the spot may drift to 1150 pixels from the helicopter. Once
                    // reversing, it keeps heading back until it is within 850.
                    currentSpotMaxDist += spotHysteresis * 10;
                    break;

                case SpotState.ReverseDirection:
                    currentSpotMaxDist -= spotHysteresis * 10;
                    break;

                case SpotState.TrackingEntity:
                    currentSpotChaseDist += spotHysteresis /2;
                    currentSpotCaughtDist -= spotHysteresis/2;
                    break;

                case SpotState.CaughtEntity:
                    currentSpotCaughtDist += spotHysteresis /2;
                    break;

                case SpotState.Off:
                    break;
            }

            float distanceSpotToEntity = Vector2.Distance(spotPos, entityPos);

            if (heliToSpotDist > currentSpotMaxDist)
            {
                spotState = SpotState.ReverseDirection;
            }
            else if (distanceSpotToEntity > currentSpotChaseDist)
            {
                spotState = SpotState.WanderAroundEntity;
            }
            else if (distanceSpotToEntity > currentSpotCaughtDist)
            {
                spotState = SpotState.TrackingEntity;
            }
            else
            {
                spotState = SpotState.CaughtEntity;
            }

            #region Behavior of Spot

            switch (spotState)
            {
                case SpotState.WanderAroundEntity:
                    heliWanderTrackingValue = heliWanderTrackingValueReset;
                    heliChaseDistance = heliChaseDistReset;
                    heliWanderOffCourseValue = heliWanderOffCourseValueReset;

                    SpotWander(spotPos, ref spotWanderDirection, ref spotOrientation, spotTurnSpeed);
                        
                    currentHeliToSpotMinDist = maxSpotSpeed;

                    break;
                case SpotState.ReverseDirection:
                    spotOrientation = SpotTurnToFace(spotPos, heliPos, spotOrientation, spotTurnSpeed);

                    currentHeliToSpotMinDist = maxSpotSpeed;
                    break;

                case SpotState.TrackingEntity:
                    heliWanderTrackingValue = heliWanderTrackingValueReset;
                    heliChaseDistance = heliChaseDistReset;
                    heliWanderOffCourseValue = heliWanderOffCourseValueReset;

                    spotOrientation = SpotTurnToFace(spotPos, entityPos, spotOrientation, spotTurnSpeed);

                    currentHeliToSpotMinDist = maxSpotSpeed;
                    break;

                case SpotState.CaughtEntity:

                    // While the spot rests on the target, the helicopter's chase distance takes
                    // the spot's chase distance. The tracking pull rises tenfold and the jitter
                    // roughly halves, so the wandering helicopter closes in.
                    heliChaseDistance = spotChaseDistance;

                    heliWanderTrackingValue = 3;
                    heliWanderOffCourseValue = 0.07f;

                    currentHeliToSpotMinDist = 0;

                    spotOrientation = SpotTurnToFace(spotPos, entityPos, spotOrientation, spotTurnSpeed);
                    break;

                case SpotState.Off:
                    break;
            }

            // The beam turns toward the spot by at most 0.5 rad per frame, the same limit the spot
            // uses.
            lightBeamOrientation = LightBeamTurnToFace(heliPos, spotPos, lightBeamOrientation, spotTurnSpeed);

            Vector2 spotPosDirection = new Vector2((float)Math.Cos(spotOrientation), (float)Math.Sin(spotOrientation));
            // The spot moves maxSpotSpeed, normally 7 pixels per frame, along its heading. It
            // stays still when caught, because the step is left at 0.
            spotPos += spotPosDirection * currentHeliToSpotMinDist;

            #endregion
        }

        /// <summary>
        /// Same two-step steering as Wander, with the spot's values: the jitter turn is at most 0.4
        /// × 0.5 = 0.2 rad, and the pull toward entityPos uses a multiplier of 4.
        /// </summary>
        void SpotWander(Vector2 position, ref Vector2 wanderDirection, ref float orientation, float turnSpeed)
        {
            wanderDirection.X += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());
            wanderDirection.Y += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());

            if (wanderDirection != Vector2.Zero)
            {
                wanderDirection.Normalize();
            }
            orientation = SpotTurnToFace(position, position + wanderDirection, orientation, spotWanderOffCourseValue * turnSpeed);

            // Turn towards the path to the target
            Vector2 target;
            target.X = entityPos.X;
            target.Y = entityPos.Y;

            // #1. Find the distance from the chaser (seeker) to the target (entity):
            float distance = Vector2.Distance(target, position);

            // #2. Find which coordinate is smaller (eigher x or y) and put on the denominator.
            float smallerCoord = Math.Min(target.Y, target.X);

            // #3. Divide the distance value by the smaller coord value.
            float proportionValue = distance / smallerCoord;

            // #4. Multiply your proportion value by itself (for a squared effect):
            proportionValue = proportionValue * proportionValue;

            // #5. Apply your proportion value to your tracking value and your turn speed multiplied together:
            float TurnSpeedValue = spotWanderTrackingValue * proportionValue * turnSpeed;

            orientation = SpotTurnToFace(position, target, orientation, TurnSpeedValue);
        }

        /// <summary>
        /// Same math as TurnToFace, but it does not write heliTurnAmount, so spot and beam turns
        /// never trigger the helicopter's turn animation.
        /// </summary>
        static float SpotTurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            float desiredAngle = (float)Math.Atan2(y, x);

            float difference = SpotWrapAngle(desiredAngle - currentAngle);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return SpotWrapAngle(currentAngle + difference);
        }

        static float SpotWrapAngle(float radians)
        {
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }

            return radians;
        }

        static float LightBeamTurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            float desiredAngle = (float)Math.Atan2(y, x);

            float difference = LightBeamWrapAngle(desiredAngle - currentAngle);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return LightBeamWrapAngle(currentAngle + difference);
        }

        static float LightBeamWrapAngle(float radians)
        {
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }

            return radians;
        }
        #endregion

        #region Drop Survival Kit
        /// <summary>
        /// The stages use consecutive if statements, so one call can move from Launch straight into
        /// the first DeployChute frame.
        /// </summary>
        void DropSurvivalKit(float elapsed)
        {
            if (survivalKitState == SurvivalKitState.Launch)
            {
                kitPos = new Vector2(heliPos.X, heliPos.Y - 50);
                // Random.Next excludes its upper bound, so the X drift is -2, -1, 0 or 1 and the Y
                // drift is -1 or 0 pixels per frame.
                randomX = Engine.Random.Next(-2, 2);
                randomY = Engine.Random.Next(-1, 1);

                survivalKitState = SurvivalKitState.DeployChute;
            }

            if (survivalKitState == SurvivalKitState.DeployChute)
            {
                kitDeploy.UpdateFrame(elapsed);

                if (kitDeploy.FrameCountDown <= 1)
                {
                    kitDeploy.Pause();
                    survivalKitState = SurvivalKitState.Loop;
                }
            }

            if (survivalKitState == SurvivalKitState.Loop)
            {
                kitLoop.UpdateFrame(elapsed);

                // kitScale drops 0.001 per frame from 1.0 to 0.5, about 500 frames of falling.
                // After that the loop pauses and the kit fades over roughly ten frames.
                if (kitScale > 0.5f)
                {
                    KitFalling();
                }
                else
                {
                    kitLoop.Pause();

                    KitFadeOut();

                    if (kitAlpha <= 0)
                    {
                        // The pickup rectangle has the still texture's size, with its top-left
                        // corner at the landing point.
                        kitStillPos = new Vector2(kitPos.X, kitPos.Y);
                        kitCollisionRect = new Rectangle((int)kitStillPos.X, (int)kitStillPos.Y, kitStill.Width, kitStill.Height);

                        survivalKitState = SurvivalKitState.WaitForCollision;

                        // After a kit drop, the final mission on the main map goes back to the final
                        // rescue while the hero carries the child. Otherwise it goes to the cave if
                        // requested, or back to actors.
                        if (StaticGameStates.missionState == StaticGameStates.MissionState.FinalMission &&
                            player.rescueState == Player.RescueState.CarryChild && StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                        {
                            caughtPattern = CaughtPattern.None;
                            seekState = SeekState.SeekFinalRescue;
                        }
                        else if (StaticGameVariables.HeliToCavePostSurviveKit)
                        {
                            seekState = SeekState.SeekCave;
                            caughtPattern = CaughtPattern.None;
                        }

                        else
                        {
                            seekState = SeekState.SeekActor;
                            caughtPattern = CaughtPattern.None;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Each call lowers the kit alpha by 0.1 and the shadow alpha by 0.01. Clamping before
        /// subtracting lets a value dip just below its range for one frame.
        /// </summary>
        void KitFadeOut()
        {
            kitAlpha = MathHelper.Clamp(kitAlpha, 0, 1);
            kitAlpha -= 0.1f;

            kitAlphaShadow = MathHelper.Clamp(kitAlphaShadow, 0, 0.3f);
            kitAlphaShadow -= 0.01f;
        }

        /// <summary>
        /// The still kit disappears after 20 frames at 0.05 per frame. The burst lasts 125 frames
        /// at 0.008, and reaching 0 resets the kit.
        /// </summary>
        void kitStillFadeOut()
        {
            kitStillAlpha -= 0.05f; // hurrying the opacity out

            kitStillAlpha = MathHelper.Clamp(kitStillAlpha, 0, 1);


            kitBurstAlpha -= (0.008f); 
            kitBurstAlpha = MathHelper.Clamp(kitBurstAlpha, 0, 1);

            if (kitBurstAlpha <= 0)
            {
                SurvivalKitReset();
            }
        }

        /// <summary>
        /// Each falling frame shrinks the shadow offset by 0.25 (120 to 0 in 480 frames) and both
        /// scales toward their floor of 0.5, then drifts the kit and keeps it inside the bounds.
        /// </summary>
        void KitFalling()
        {
            kitShadowOffset -= 0.25f;
            kitShadowOffset = MathHelper.Clamp(kitShadowOffset, 0, kitMaxShadowOffset);

            kitShadowScale -= 0.003f;
            kitShadowScale = MathHelper.Clamp(kitShadowScale, 0.5f, 2);

            kitScale -= 0.001f;
            kitScale = MathHelper.Clamp(kitScale, 0.5f, 1.0f);

            kitPos.Y += randomY;
            kitPos.X += randomX;

            KitScreenBoundry();
        }

        /// <summary>
        /// Returns every kit value to its starting point and rewinds both clips. The next drop
        /// still needs dropSurvivalKit to be set again by a caught flare.
        /// </summary>
        void SurvivalKitReset()
        {
            survivalKitState = SurvivalKitState.Launch;

            kitAlpha = 1;
            kitAlphaShadow = 0.2f;
            kitScale = 1.0f;
            kitShadowScale = 2f;

            kitShadowOffset = 120;
            kitMaxShadowOffset = 120;

            kitStillAlpha = 1;
            kitBurstAlpha = 1;

            kitDeploy.Reset();
            kitLoop.Reset();

            kitDeploy.Play();
            kitLoop.Play();
        }


        // boundry where the last plane is. far right.
        public void KitScreenBoundry()
        {
            // Clamps the kit's centre so half a deploy frame stays inside the title-safe area's
            // left and top edges and inside the map's right and bottom edges.
            if (kitPos.X - kitDeploy.xfactor / 2 < titleSafeArea.Left)
                kitPos.X = titleSafeArea.Left + kitDeploy.xfactor / 2;
            if (kitPos.Y - kitDeploy.yfactor / 2 < titleSafeArea.Top)
                kitPos.Y = titleSafeArea.Top + kitDeploy.yfactor / 2;

            // make it so we position the bottom..
            if (kitPos.Y + kitDeploy.yfactor / 2 > Terrain.TotalMapHeight)
                kitPos.Y = Terrain.TotalMapHeight - kitDeploy.yfactor / 2;
            if (kitPos.X + kitDeploy.xfactor / 2 > Terrain.TotalMapWidth)
                kitPos.X = Terrain.TotalMapWidth - kitDeploy.xfactor / 2;
        }
        #endregion
    }
}
