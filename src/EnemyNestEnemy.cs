/*
 * Runs one nest bug, either a cockroach or a spider: it moves, picks targets, attacks, reacts to
 * player light beams, plays sounds and is drawn. Each frame UpdateEnemy rebuilds the collision
 * shapes, tests them against the players' beam spheres and marks the enemy dead at zero health.
 * While alive, it pushes out of cave rectangles, runs the distance-based state machine in EnemyAI
 * and clamps to the map. Last, UpdateEnemyAnimation picks a facing sector. It writes
 * animationControl and flip, which DrawEnemy reads, so update must run before draw. In the Death
 * state a timed sequence adds gore, stops the sounds, explodes and sets RemoveDeadCaveEnemy;
 * ResetEndlessEnemy makes the same instance reusable.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

// *******************************************************
// First Section of this file are the methods and variables.
// *******************************************************

namespace AcidRainHeroes
{
    /// <summary>
    /// A nest enemy (cockroach or spider) with its AI, animation, sounds and rendering.
    /// </summary>
    public class EnemyNestEnemy
    {
        #region Fields


        //*********************
        // Enums and Variables
        //*********************

        //Xna attributes
        Game game;
        /// <summary>
        /// DrawEnemy calls Draw on this batch without calling Begin or End, so the caller must have
        /// the batch begun before drawing enemies.
        /// </summary>
        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;
        ActorManager actorManager;
        SpriteFont font;
        Rectangle titleSafeArea;

        //Enemy AI variables
        public EnemyAIState enemyAIState;
        /// <summary>
        /// Reset to Player1 at the start of every UpdateEnemy. WhoToSeek switches it to Player2
        /// only when player 2 is strictly closer, and EntityAttacked reads it to decide whose
        /// health drops.
        /// </summary>
        public AttackPlayer attackPlayer;
        /// <summary>
        /// Stays None until WhoToSeek first runs; while it is None, EntityAttacked changes nothing
        /// even if an attack frame is reached.
        /// </summary>
        public AttackState attackState = AttackState.None;
        /// <summary>
        /// Whole seconds of wandering allowed before the enemy idles. Next(3, 7) yields 3 to 6, and
        /// EnemyAI compares it against wanderTimer, which is counted in seconds.
        /// </summary>
        int wanderRandom = Engine.Random.Next(3, 7);
        /// <summary>
        /// Health removed per update for each beam touching the enemy. With both players' beams on
        /// it, that is 2 per update.
        /// </summary>
        float caveEnemyLightDamage = 1f;
        /// <summary>
        /// Position of whatever WhoToSeek chose to go after, either a player or the closest actor.
        /// EnemyAI measures its chase and attack distances to this point.
        /// </summary>
        Vector2 entityPos = new Vector2(0, 0);
        /// <summary>
        /// Health taken from a player per landed attack frame; the next field is the same amount
        /// for an actor.
        /// </summary>
        float playerHitDamage = 1f;
        float actorHitDamage = 1f;


        //Cockroach Animated Textures
        AnimatedTexture enemyRunUp, 
                        enemyRunUpRight, 
                        enemyRunRight, 
                        enemyRunDownRight, 
                        enemyRunDown, 
                        enemyRunDownLeft, 
                        enemyRunUpLeft;

        /// <summary>
        /// Like the run set, each of these sets has seven directions and no Left; left-facing
        /// frames reuse the Right texture drawn with a horizontal flip.
        /// </summary>
        AnimatedTexture enemyAttackUp, 
                        enemyAttackUpRight, 
                        enemyAttackRight, 
                        enemyAttackDownRight, 
                        enemyAttackDown, 
                        enemyAttackDownLeft, 
                        enemyAttackUpLeft;

        /// <summary>
        /// Idle textures are only drawn and never advanced by UpdateEnemyAnimation, so they show
        /// whatever frame they currently hold.
        /// </summary>
        AnimatedTexture enemyIdleUp, 
                        enemyIdleUpRight, 
                        enemyIdleRight, 
                        enemyIdleDownRight, 
                        enemyIdleDown, 
                        enemyIdleDownLeft, 
                        enemyIdleUpLeft;

        /// <summary>
        /// Death textures advance only while the state is Death, during the 1.5 second pause before
        /// the enemy explodes.
        /// </summary>
        AnimatedTexture enemyDeathUp, 
                        enemyDeathUpRight, 
                        enemyDeathRight, 
                        enemyDeathDownRight, 
                        enemyDeathDown, 
                        enemyDeathDownLeft, 
                        enemyDeathUpLeft;


        /// <summary>
        /// Direction key ("Right", "UpLeft", "Left" and so on) written by UpdateEnemyAnimation and
        /// matched in DrawEnemy. It is null until the first update, and a null key matches no draw
        /// case, so no bug sprite is drawn before then.
        /// </summary>
        string animationControl;
        /// <summary>
        /// Reset to None on every animation update and set to FlipHorizontally only for the Left
        /// sector.
        /// </summary>
        SpriteEffects flip;
        /// <summary>
        /// Seconds spent in the Death state. The gore stain starts fading at 1.3 and the explosion
        /// happens at 1.5.
        /// </summary>
        float deathPauseCounter;


        //Movement variables
        float idleTimer = 0f;
        /// <summary>
        /// wanderTimer counts seconds of wandering until it passes wanderRandom. idleTimer then
        /// counts idle seconds until it passes 3, which sends the enemy back to Wander.
        /// </summary>
        float wanderTimer = 0f;
        /// <summary>
        /// Unit vector rebuilt each EnemyAI call from enemyOrientation as (cos, sin) and multiplied
        /// by the speed to move the enemy.
        /// </summary>
        Vector2 heading = new Vector2();
        /// <summary>
        /// Distance moved per update, not per second, because EnemyAI adds heading times this value
        /// without scaling by elapsed time.
        /// </summary>
        float currentEnemySpeed = 0f;
        /// <summary>
        /// Heading angle with Y negated, so positive values point up on screen; it is converted to
        /// degrees in the next field.
        /// </summary>
        float enemyAngle;
        /// <summary>
        /// Range -180 to 180 degrees, with 0 pointing right and 90 pointing up;
        /// UpdateEnemyAnimation slices it into eight facing sectors.
        /// </summary>
        float enemyDegrees;
        /// <summary>
        /// Facing in radians in screen coordinates, where Y grows downward. TurnToFace keeps it
        /// within -pi to pi.
        /// </summary>
        float enemyOrientation;
        

        //Health Variables
        public float CaveEnemyHealth;
        /// <summary>
        /// Set true once the death sequence reaches 1.5 seconds. This class never removes itself,
        /// so whoever holds the enemy must read this flag.
        /// </summary>
        public bool RemoveDeadCaveEnemy = false;


        //Collision Variables
        public Rectangle CaveEnemyCollisionRect;
        /// <summary>
        /// Rebuilt every update around CaveEnemyPos. The light-beam tests use it, and
        /// EnemyMapBoundry uses its radius to keep the enemy inside the map edges.
        /// </summary>
        public BoundingSphere CaveEnemyCollisionSphere;


        //Set in Constructor
        Vector2 origin;
        /// <summary>
        /// Passed to every AnimatedTexture when it is created; LoadContent sets it to 0 before any
        /// texture is made.
        /// </summary>
        float rotation;
        float scale;
        /// <summary>
        /// Only "Cockroach" and "Spider" load textures. With any other value the animation fields
        /// stay null, and UpdateEnemy needs enemyRunUp to build the collision shapes.
        /// </summary>
        public string enemyType;
        /// <summary>
        /// World position of the enemy. EnemyAI moves it, CaveCollisions pushes it out of terrain,
        /// EnemyMapBoundry clamps it, and DrawEnemy draws the bug and its shadow from it.
        /// </summary>
        public Vector2 CaveEnemyPos;
        /// <summary>
        /// Point that Wander keeps turning toward; the pull grows with the square of the distance
        /// to it.
        /// </summary>
        Vector2 wanderFocusPoint;
        /// <summary>
        /// Starts as the zero vector. Wander adds random jitter each update and normalizes it, so
        /// it drifts like a random walk that lasts across updates.
        /// </summary>
        Vector2 wanderDirection;
        /// <summary>
        /// Set to currentEnemySpeed times 20 in EnemyAI and used only to set TimePerFrame on the
        /// run textures.
        /// </summary>
        float frameRate;
        /// <summary>
        /// Per-enemy tuning values from the constructor. The chase and attack distances are radii
        /// around the target, and hysteresis widens or narrows them depending on the current state.
        /// </summary>
        float maxEnemySpeed;
        float enemyTurnSpeed;
        float enemyChaseDistance;
        float enemyAttackDistance;
        float enemyHysteresis;
        /// <summary>
        /// Starts each update as the distance to player 1. WhoToSeek lowers it to player 2's
        /// distance when player 2 is nearer, and the sound volume code reads it.
        /// </summary>
        float enemyToPlayerDist;
        float enemyToPlayer2Dist;
        /// <summary>
        /// Position of the chosen player; Evade flees from this point even when the enemy's target
        /// is an actor.
        /// </summary>
        Vector2 playerToChase;
        /// <summary>
        /// Kept between updates. WhoToSeek overwrites it only while the actor list has entries.
        /// </summary>
        Actor closestActor = null;
        

        //Particle Textures
        Texture2D roachGoreStain,
                  spiderGoreStain;
        /// <summary>
        /// Turned on at the start of Death; while on, DrawEnemy draws the stain and grows it.
        /// </summary>
        public bool enemyGoreStainOn = false;
        /// <summary>
        /// Alpha of the stain's tint; EnemyGoreStainFadeOut lowers it by 0.08 per update once the
        /// enemy has been dead for 1.3 seconds.
        /// </summary>
        float enemyGoreStainAlpha = 1f; //transparency is at maximum to start with
        /// <summary>
        /// The stain starts invisible at scale 0 and grows by enemyGoreStainScaleInc on every draw
        /// until it reaches maxStainScale.
        /// </summary>
        float enemyGoreStainScale = 0f;
        /// <summary>
        /// The growth step, tilt and maximum size of the stain are rolled once per instance;
        /// ResetEndlessEnemy does not roll them again.
        /// </summary>
        float enemyGoreStainScaleInc = Engine.RandomBetween(0.005f, 0.02f); //This discplays a random number between the two parameters
        float enemyGoreStainRotation = Engine.RandomBetween(-0.2f, 0.2f); //This discplays a random number between the two parameters
        float maxStainScale = Engine.RandomBetween(0.5f, 1.2f); //This discplays a random number between the two parameters
        

        //Light beam collisions
        public bool RoachLightCollide = false;
        /// <summary>
        /// One flag per player's beam, the first for player 1 and this one for player 2. Each is
        /// updated only while that player's beam scale is non-zero, and otherwise keeps its last
        /// value. EnemyAI reads them to evade and to take damage.
        /// </summary>
        public bool RoachLightCollide2 = false;


        //Sound Elements
        SoundEffect bugMovementSnd;
        /// <summary>
        /// Each enemy owns its own instance, so looping and volume are set per enemy. The instance
        /// is disposed when the enemy dies, and ResetEndlessEnemy creates a new one.
        /// </summary>
        public SoundEffectInstance bugMovementSndInstance;
        SoundEffect bugWanderSnd;
        public SoundEffectInstance bugWanderSndInstance;
        /// <summary>
        /// Target volumes worked out from distance each update; they reach the instances only when
        /// BugMovementSound or BugWanderSound runs.
        /// </summary>
        float bugMovementVol;
        float bugWanderVol;
        /// <summary>
        /// When true, the Alter methods lower the volume by 0.1 per update instead of setting it
        /// from distance.
        /// </summary>
        bool bugMovementFadeOut = false;
        bool bugWanderFadeOut = false;

        #endregion

        #region Initialization


        /// <summary>
        /// //Constructor
        /// </summary>
        /// <param name="game"></param>
        public EnemyNestEnemy(Game game, ActorManager actorManager, string enemyType, Vector2 enemyPos,
            Vector2 wanderFocusPoint, float EnemyHealth, float maxEnemySpeed, float enemyTurnSpeed, 
            float enemyChaseDistance, float enemyCaughtDistance, float enemyHysteresis)
        {
            // enemyCaughtDistance is stored as enemyAttackDistance, the radius inside which
            // EnemyAI switches to Attack.
            this.game = game;
            this.actorManager = actorManager;
            this.enemyType = enemyType;
            this.CaveEnemyPos = enemyPos;
            this.wanderFocusPoint = wanderFocusPoint;
            this.CaveEnemyHealth = EnemyHealth;
            this.maxEnemySpeed = maxEnemySpeed;
            this.enemyTurnSpeed = enemyTurnSpeed;
            this.enemyChaseDistance = enemyChaseDistance;
            this.enemyAttackDistance = enemyCaughtDistance;
            this.enemyHysteresis = enemyHysteresis;

            //Get services from game services
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            // The ContentManager and AudioManager must already be registered in game services,
            // because LoadContent runs right away and loads through content.
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

            // Called from the constructor, so every texture and sound instance exists as soon as
            // the enemy is built.
            LoadContent();
        }


        /// <summary>
        /// Load the game content
        /// </summary>
        public void LoadContent()
        {
            font = content.Load<SpriteFont>("Fonts/DayRoman36");

            // Copies the viewport's title-safe area into a Rectangle of the same position and
            // size.
            titleSafeArea = new Rectangle(game.GraphicsDevice.Viewport.TitleSafeArea.Left, game.GraphicsDevice.Viewport.TitleSafeArea.Top,
                                game.GraphicsDevice.Viewport.TitleSafeArea.Width, game.GraphicsDevice.Viewport.TitleSafeArea.Height);

            roachGoreStain = content.Load<Texture2D>("Particle Textures/RoachGore");
            spiderGoreStain = content.Load<Texture2D>("Particle Textures/SpiderGoreStain");

            bugMovementSnd = content.Load<SoundEffect>("Audio/BugMovementFinal");
            // Creating an instance per enemy lets each bug loop, pause and change volume without
            // affecting other bugs using the same SoundEffect.
            bugMovementSndInstance = bugMovementSnd.CreateInstance();
            bugWanderSnd = content.Load<SoundEffect>("Audio/BugWander");
            bugWanderSndInstance = bugWanderSnd.CreateInstance();


            //Enemy Animation Sprites and Poses
            rotation = 0; //This needs to be 0 at all times
            // Scale is 1 and shared by every draw of the bug, its shadow and all animation sets.
            scale = 1;

            // Builds seven directional textures for each of four poses. Each set gets an origin,
            // and the last two Load arguments are the same for the whole set.
            switch (enemyType)
            {
                case "Cockroach":
                    // (44, 44) is half of the 88 and 88 passed as the last two Load arguments. The
                    // other cockroach origins, (48, 44), (41, 40) and (42, 42), likewise sit at
                    // about half of their sets' values.
                    origin = new Vector2(44, 44);
                    enemyRunUp = new AnimatedTexture(origin, rotation, scale);
                    enemyRunUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyRunRight = new AnimatedTexture(origin, rotation, scale);
                    enemyRunDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyRunDown = new AnimatedTexture(origin, rotation, scale);
                    enemyRunDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyRunUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyRunUp.Load(content, "Cockroach/RunUp", 6, 22, 88, 88);
                    enemyRunUpRight.Load(content, "Cockroach/RunUpRight", 6, 22, 88, 88);
                    enemyRunRight.Load(content, "Cockroach/RunRight", 6, 22, 88, 88);
                    enemyRunDownRight.Load(content, "Cockroach/RunDownRight", 6, 22, 88, 88);
                    enemyRunDown.Load(content, "Cockroach/RunDown", 6, 22, 88, 88);
                    enemyRunDownLeft.Load(content, "Cockroach/RunDownLeft", 6, 22, 88, 88);
                    enemyRunUpLeft.Load(content, "Cockroach/RunUpLeft", 6, 22, 88, 88);
                    origin = new Vector2(48, 44);
                    enemyAttackUp = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackRight = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackDown = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackUp.Load(content, "Cockroach/AttackUp", 22, 30, 96, 89);
                    enemyAttackUpRight.Load(content, "Cockroach/AttackUpRight", 22, 30, 96, 89);
                    enemyAttackRight.Load(content, "Cockroach/AttackRight", 22, 30, 96, 89);
                    enemyAttackDownRight.Load(content, "Cockroach/AttackDownRight", 22, 30, 96, 89);
                    enemyAttackDown.Load(content, "Cockroach/AttackDown", 22, 30, 96, 89);
                    enemyAttackDownLeft.Load(content, "Cockroach/AttackDownLeft", 22, 30, 96, 89);
                    enemyAttackUpLeft.Load(content, "Cockroach/AttackUpLeft", 22, 30, 96, 89);
                    origin = new Vector2(41, 40);
                    enemyIdleUp = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleRight = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleDown = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleUp.Load(content, "Cockroach/IdleUp", 8, 10, 82, 80);
                    enemyIdleUpRight.Load(content, "Cockroach/IdleUpRight", 8, 10, 82, 80);
                    enemyIdleRight.Load(content, "Cockroach/IdleRight", 8, 10, 82, 80);
                    enemyIdleDownRight.Load(content, "Cockroach/IdleDownRight", 8, 10, 82, 80);
                    enemyIdleDown.Load(content, "Cockroach/IdleDown", 8, 10, 82, 80);
                    enemyIdleDownLeft.Load(content, "Cockroach/IdleDownLeft", 8, 10, 82, 80);
                    enemyIdleUpLeft.Load(content, "Cockroach/IdleUpLeft", 8, 10, 82, 80);
                    origin = new Vector2(42, 42);
                    enemyDeathUp = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathRight = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathDown = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathUp.Load(content, "Cockroach/DeathUp", 10, 10, 84, 84);
                    enemyDeathUpRight.Load(content, "Cockroach/DeathUpRight", 10, 10, 84, 84);
                    enemyDeathRight.Load(content, "Cockroach/DeathRight", 10, 10, 84, 84);
                    enemyDeathDownRight.Load(content, "Cockroach/DeathDownRight", 10, 10, 84, 84);
                    enemyDeathDown.Load(content, "Cockroach/DeathDown", 10, 10, 84, 84);
                    enemyDeathDownLeft.Load(content, "Cockroach/DeathDownLeft", 10, 10, 84, 84);
                    enemyDeathUpLeft.Load(content, "Cockroach/DeathUpLeft", 10, 10, 84, 84);
                    break;

                case "Spider":
                    // Unlike the cockroach branch, the spider sets one origin here and reuses it
                    // for the run, attack, idle and death sets.
                    origin = new Vector2(44, 44);
                    enemyRunUp = new AnimatedTexture(origin, rotation, scale);
                    enemyRunUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyRunRight = new AnimatedTexture(origin, rotation, scale);
                    enemyRunDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyRunDown = new AnimatedTexture(origin, rotation, scale);
                    enemyRunDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyRunUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyRunUp.Load(content, "Spider/RunUp", 6, 22, 88, 88);
                    enemyRunUpRight.Load(content, "Spider/RunUpRight", 6, 22, 88, 88);
                    enemyRunRight.Load(content, "Spider/RunRight", 6, 22, 88, 88);
                    enemyRunDownRight.Load(content, "Spider/RunDownRight", 10, 22, 88, 88);
                    enemyRunDown.Load(content, "Spider/RunDown", 6, 22, 88, 88);
                    enemyRunDownLeft.Load(content, "Spider/RunDownLeft", 6, 22, 88, 88);
                    enemyRunUpLeft.Load(content, "Spider/RunUpLeft", 6, 22, 88, 88);
                    enemyAttackUp = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackRight = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackDown = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyAttackUp.Load(content, "Spider/AttackUp", 21, 30, 88, 88);
                    enemyAttackUpRight.Load(content, "Spider/AttackUpRight", 21, 30, 88, 88);
                    enemyAttackRight.Load(content, "Spider/AttackRight", 21, 30, 88, 88);
                    enemyAttackDownRight.Load(content, "Spider/AttackDownRight", 21, 30, 88, 88);
                    enemyAttackDown.Load(content, "Spider/AttackDown", 21, 30, 88, 88);
                    enemyAttackDownLeft.Load(content, "Spider/AttackDownLeft", 21, 30, 88, 88);
                    enemyAttackUpLeft.Load(content, "Spider/AttackUpLeft", 21, 30, 88, 88);
                    enemyIdleUp = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleRight = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleDown = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyIdleUp.Load(content, "Spider/IdleUp", 8, 10, 88, 88);
                    enemyIdleUpRight.Load(content, "Spider/IdleUpRight", 8, 10, 88, 88);
                    enemyIdleRight.Load(content, "Spider/IdleRight", 8, 10, 88, 88);
                    enemyIdleDownRight.Load(content, "Spider/IdleDownRight", 8, 10, 88, 88);
                    enemyIdleDown.Load(content, "Spider/IdleDown", 8, 10, 88, 88);
                    enemyIdleDownLeft.Load(content, "Spider/IdleDownLeft", 8, 10, 88, 88);
                    enemyIdleUpLeft.Load(content, "Spider/IdleUpLeft", 8, 10, 88, 88);
                    enemyDeathUp = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathUpRight = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathRight = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathDownRight = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathDown = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathDownLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathUpLeft = new AnimatedTexture(origin, rotation, scale);
                    enemyDeathUp.Load(content, "Spider/DeathUp", 15, 10, 88, 88);
                    enemyDeathUpRight.Load(content, "Spider/DeathUpRight", 15, 10, 88, 88);
                    enemyDeathRight.Load(content, "Spider/DeathRight", 15, 10, 88, 88);
                    enemyDeathDownRight.Load(content, "Spider/DeathDownRight", 15, 10, 88, 88);
                    enemyDeathDown.Load(content, "Spider/DeathDown", 15, 10, 88, 88);
                    enemyDeathDownLeft.Load(content, "Spider/DeathDownLeft", 15, 10, 88, 88);
                    enemyDeathUpLeft.Load(content, "Spider/DeathUpLeft", 15, 10, 88, 88);
                    break;
            }
        }


        #endregion

        #region Methods


        /// <summary>
        /// Per-frame entry point. It updates sound volume, collision shapes and beam hits, then the
        /// death check, then movement and AI while alive, and finally the animation, which also
        /// drives the death sequence.
        /// </summary>
        public void UpdateEnemy(GameTime gameTime)
        {
            // Elapsed seconds feed the AI timers, the animation frames and the death counter.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Player 1 is the baseline target each update; WhoToSeek may replace it with player 2
            // later in this same update.
            enemyToPlayerDist = Vector2.Distance(CaveEnemyPos, Player.PlayerPos);
            playerToChase = Player.PlayerPos;
            // Reset here so a Player2 choice from an earlier frame does not carry over when player
            // 1 is nearer now.
            attackPlayer = AttackPlayer.Player1;

            //Update sounds
            if (!bugMovementSndInstance.IsDisposed)
                AlterBugMovementSound(elapsed);
            // Both instances are disposed once Death begins, so these checks stop volume work on a
            // dead enemy. Volume here follows player 1's distance, because WhoToSeek has not yet
            // run in this update.
            if (!bugWanderSndInstance.IsDisposed)
                AlterBugWanderSound(elapsed);


            //Update enemy collision rectangle
            CaveEnemyCollisionRect = new Rectangle((int)this.CaveEnemyPos.X - 20, (int)this.CaveEnemyPos.Y - 22, enemyRunUp.xfactor / 2, enemyRunUp.yfactor / 2);
            // Sphere at z = 0, so the 3D intersection tests act as circle tests. Its radius is a
            // third of the run-up xfactor, using integer division.
            CaveEnemyCollisionSphere = new BoundingSphere(new Vector3(this.CaveEnemyPos, 0), enemyRunUp.xfactor / 3);
            // A beam scale of 0 skips the test, so RoachLightCollide keeps whatever value it had
            // before.
            if (Player.lightBeamScale != 0f)
            {
                // Touching any one of the four beam spheres counts as a hit.
                if (Player.lightBeamCollisionSphere1.Intersects(CaveEnemyCollisionSphere) ||
                    Player.lightBeamCollisionSphere2.Intersects(CaveEnemyCollisionSphere) ||
                    Player.lightBeamCollisionSphere3.Intersects(CaveEnemyCollisionSphere) ||
                    Player.lightBeamCollisionSphere4.Intersects(CaveEnemyCollisionSphere))
                {
                    RoachLightCollide = true;
                    // Also tells the player that its beam hit a bug; this class sets that flag but
                    // never clears it.
                    Player.LightBeamBugCollide = true;
                }
                else { RoachLightCollide = false; }
            }
            // Player 2's beam is tested only in two-player games.
            if (StaticGameVariables.Is2Player && Player2.lightBeamScale != 0f)
            {
                if (Player2.lightBeamCollisionSphere1.Intersects(CaveEnemyCollisionSphere) ||
                    Player2.lightBeamCollisionSphere2.Intersects(CaveEnemyCollisionSphere) ||
                    Player2.lightBeamCollisionSphere3.Intersects(CaveEnemyCollisionSphere) ||
                    Player2.lightBeamCollisionSphere4.Intersects(CaveEnemyCollisionSphere))
                {
                    RoachLightCollide2 = true;
                    Player2.LightBeamBugCollide = true;
                }
                else { RoachLightCollide2 = false; }
            }


            // At zero or below the enemy enters Death, and nothing in UpdateEnemy sets any other
            // state afterwards; only ResetEndlessEnemy does.
            if (CaveEnemyHealth <= 0)
                enemyAIState = EnemyAIState.Death;


            // A dead enemy stops colliding, thinking and moving, so it stays where it died while
            // the death animation plays.
            if (enemyAIState != EnemyAIState.Death)
            {
                // Terrain push-out uses the rectangle built from the position before this update's
                // move. The AI then moves the enemy, and the map clamp runs last, so it wins over
                // both.
                EnemyTerrainRectangleCollisions();
                EnemyAI(elapsed);
                EnemyMapBoundry();
            }


            // Runs in every state, including Death, where it also drives the gore, sound shutdown
            // and explosion timing.
            UpdateEnemyAnimation(elapsed);
        }


        /// <summary>
        /// Work out which entity this enemy needs to go after.
        /// </summary>
        void WhoToSeek()
        {
            // A value of 0 means no actor has been checked yet. An actor sitting exactly on the
            // enemy also reads as 0, so a later actor in the list can replace it.
            float closestActorDist = 0;
            foreach(Actor actor in actorManager.actorList)
            {
                // Copies the actor's position and subtracts the enemy's position, giving the
                // vector from the enemy to the actor.
                Vector2 toActorVector = new Vector2(actor.actorPos.X, actor.actorPos.Y);
                toActorVector -= CaveEnemyPos;

                // Strict less-than: on equal distances the earlier actor in the list is kept.
                if (closestActorDist == 0 || toActorVector.Length() < closestActorDist)
                {
                    closestActor = actor;
                    closestActorDist = toActorVector.Length();
                }
            }

            // Player 2 replaces player 1 only when strictly closer, so equal distances go to
            // player 1. For example, distances of 300 and 250 choose player 2.
            if(StaticGameVariables.Is2Player)
            {
                enemyToPlayer2Dist = Vector2.Distance(CaveEnemyPos, Player2.PlayerPos);

                if (enemyToPlayer2Dist < enemyToPlayerDist)
                {
                    enemyToPlayerDist = enemyToPlayer2Dist;
                    playerToChase = Player2.PlayerPos;
                    attackPlayer = AttackPlayer.Player2;
                }
            }

            // With actors present, the closest actor and the chosen player compete. The actor wins
            // only when strictly nearer, so a tie sends the enemy after the player.
            if(actorManager.actorList.Count > 0)
            {
                if(closestActor != null)
                {
                    entityPos = closestActor.actorPos;

                    // Example: the player is 200 away and the actor 150 away, so the enemy attacks
                    // the actor. At 200 and 200, it goes for the player.
                    if (enemyToPlayerDist > Vector2.Distance(CaveEnemyPos, entityPos))
                    {
                        attackState = AttackState.AttackActor;
                    }
                    else
                    {
                        attackState = AttackState.AttackPlayer;
                        entityPos = playerToChase;
                    }
                }
            }
            else
            {
                // With no actors, the chosen player is always the target.
                entityPos = playerToChase;
                attackState = AttackState.AttackPlayer;
            }
        }


        /// <summary>
        /// This method updates enemy animation based on the angle at which they face.
        /// </summary>
        /// <param name="elapsed"></param>
        private void UpdateEnemyAnimation(float elapsed)
        {
            // The facing sectors are about 45 degrees wide, centred on 0, ±45, ±90 and ±135. Every
            // comparison is strict, so a boundary value such as exactly 22 or 67 degrees fails all
            // of them and falls into the Left branch, as do angles beyond ±157.
            switch (enemyAIState)
            {
                case EnemyAIState.Wander:

                    // Reset first so that only the Left branch leaves the sprite flipped.
                    flip = SpriteEffects.None;

                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        // Only the animation for the current facing advances; the other directions
                        // keep their frame until they are selected again.
                        enemyRunRight.UpdateFrame(elapsed);
                        animationControl = "Right";

                    }
                    else if (enemyDegrees < -67 && enemyDegrees > -112)
                    {
                        enemyRunDown.UpdateFrame(elapsed);
                        animationControl = "Down";

                    }
                    else if (enemyDegrees > 67 && enemyDegrees < 112)
                    {
                        enemyRunUp.UpdateFrame(elapsed);
                        animationControl = "Up";

                    }
                    else if (enemyDegrees < 67f && enemyDegrees > 22)
                    {
                        // Example: heading 30 degrees lies between 22 and 67, so the up-right run
                        // animation plays.
                        enemyRunUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157f && enemyDegrees > 112)
                    {
                        enemyRunUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22f && enemyDegrees > -67)
                    {
                        enemyRunDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    else if (enemyDegrees < -112 && enemyDegrees > -157)
                    {
                        enemyRunDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    else
                    {
                        // Left has no texture of its own, so the Right animation advances and is
                        // flipped at draw time.
                        enemyRunRight.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;


                // Attack uses the same sectors but advances the attack set. A hit lands on any
                // update where the facing texture's FrameCountDown reads 21.
                case EnemyAIState.Attack:

                    flip = SpriteEffects.None;

                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        enemyAttackRight.UpdateFrame(elapsed);
                        animationControl = "Right";
                        
                        if(enemyAttackRight.FrameCountDown == 21)
                        {
                            // Damage goes to whichever target attackState and attackPlayer point
                            // at, as set by WhoToSeek earlier this update.
                            EntityAttacked();
                        }

                    }
                    else if (enemyDegrees < -67 && enemyDegrees > -112)
                    {
                        enemyAttackDown.UpdateFrame(elapsed);
                        animationControl = "Down";

                        if (enemyAttackDown.FrameCountDown == 21)
                        {
                            EntityAttacked();
                        }
                    }
                    else if (enemyDegrees > 67 && enemyDegrees < 112)
                    {
                        enemyAttackUp.UpdateFrame(elapsed);
                        animationControl = "Up";

                        if (enemyAttackUp.FrameCountDown == 21)
                        {
                            EntityAttacked();
                        }
                    }
                    else if (enemyDegrees < 67f && enemyDegrees > 22)
                    {
                        enemyAttackUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";

                        if (enemyAttackUpRight.FrameCountDown == 21)
                        {
                            EntityAttacked();
                        }
                    }
                    else if (enemyDegrees < 157 && enemyDegrees > 112)
                    {
                        enemyAttackUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";

                        if (enemyAttackUpLeft.FrameCountDown == 21)
                        {
                            EntityAttacked();
                        }
                    }
                    else if (enemyDegrees < -22f && enemyDegrees > -67)
                    {
                        enemyAttackDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";

                        if (enemyAttackDownRight.FrameCountDown == 21)
                        {
                            EntityAttacked();
                        }
                    }
                    else if (enemyDegrees < -112 && enemyDegrees > -157)
                    {
                        enemyAttackDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";

                        if (enemyAttackDownLeft.FrameCountDown == 21)
                        {
                            EntityAttacked();
                        }
                    }
                    else
                    {
                        enemyAttackRight.UpdateFrame(elapsed);
                        animationControl = "Left";

                        if (enemyAttackRight.FrameCountDown == 21)
                        {
                            EntityAttacked();
                        }
                        // Flip is set after the hit check, which does not depend on it.
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;


                // Chase uses the same run textures and sectors as Wander; only the AI decides the
                // heading differently.
                case EnemyAIState.Chase:

                    flip = SpriteEffects.None;

                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        enemyRunRight.UpdateFrame(elapsed);
                        animationControl = "Right";

                    }
                    else if (enemyDegrees < -67 && enemyDegrees > -112)
                    {
                        enemyRunDown.UpdateFrame(elapsed);
                        animationControl = "Down";

                    }
                    else if (enemyDegrees > 67 && enemyDegrees < 112)
                    {
                        enemyRunUp.UpdateFrame(elapsed);
                        animationControl = "Up";

                    }
                    else if (enemyDegrees < 67f && enemyDegrees > 22)
                    {
                        enemyRunUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157f && enemyDegrees > 112)
                    {
                        enemyRunUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22f && enemyDegrees > -67)
                    {
                        enemyRunDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    else if (enemyDegrees < -112 && enemyDegrees > -157)
                    {
                        enemyRunDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    else
                    {
                        enemyRunRight.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }


                    break;


                // Evade also reuses the run set; enemyDegrees comes from the heading that points
                // away from the player.
                case EnemyAIState.Evade:

                    flip = SpriteEffects.None;

                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        enemyRunRight.UpdateFrame(elapsed);
                        animationControl = "Right";

                    }
                    else if (enemyDegrees < -67 && enemyDegrees > -112)
                    {
                        enemyRunDown.UpdateFrame(elapsed);
                        animationControl = "Down";

                    }
                    else if (enemyDegrees > 67 && enemyDegrees < 112)
                    {
                        enemyRunUp.UpdateFrame(elapsed);
                        animationControl = "Up";

                    }
                    else if (enemyDegrees < 67f && enemyDegrees > 22)
                    {
                        enemyRunUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157f && enemyDegrees > 112)
                    {
                        enemyRunUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22f && enemyDegrees > -67)
                    {
                        enemyRunDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    else if (enemyDegrees < -112 && enemyDegrees > -157)
                    {
                        enemyRunDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    else
                    {
                        enemyRunRight.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;


                // Idle only picks a direction key for drawing; no texture advances here.
                case EnemyAIState.Idle:

                    flip = SpriteEffects.None;

                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        animationControl = "Right";
                    }
                    else if (enemyDegrees < -67 && enemyDegrees > -112)
                    {
                        animationControl = "Down";
                    }
                    else if (enemyDegrees > 67 && enemyDegrees < 112)
                    {
                        animationControl = "Up";
                    }
                    else if (enemyDegrees < 67f && enemyDegrees > 22)
                    {
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157f && enemyDegrees > 112)
                    {
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22f && enemyDegrees > -67)
                    {
                        animationControl = "DownRight";
                    }
                    else if (enemyDegrees < -112 && enemyDegrees > -157)
                    {
                        animationControl = "DownLeft";
                    }
                    else 
                    {
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }


                    break;

                // Each update in Death advances the death animation, adds gore, counts time and,
                // at the thresholds below, fades the stain and explodes.
                case EnemyAIState.Death:

                    flip = SpriteEffects.None;

                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        enemyDeathRight.UpdateFrame(elapsed);
                        animationControl = "Right";
                    }
                    else if (enemyDegrees < -67 && enemyDegrees > -112)
                    {
                        enemyDeathDown.UpdateFrame(elapsed);
                        animationControl = "Down";
                    }
                    else if (enemyDegrees > 67 && enemyDegrees < 112)
                    {
                        enemyDeathUp.UpdateFrame(elapsed);
                        animationControl = "Up";
                    }
                    else if (enemyDegrees < 67f && enemyDegrees > 22)
                    {
                        enemyDeathUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157f && enemyDegrees > 112)
                    {
                        enemyDeathUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22f && enemyDegrees > -67)
                    {
                        enemyDeathDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    else if (enemyDegrees < -112 && enemyDegrees > -157)
                    {
                        enemyDeathDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    else
                    {
                        enemyDeathRight.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    // From now on DrawEnemy draws and grows the stain under the bug.
                    enemyGoreStainOn = true;

                    // These splash calls run on every update while dead, not just once.
                    switch(enemyType)
                    {
                        case 
                            "Cockroach":
                            actorManager.UpdateRoachGoreSplash(CaveEnemyPos);
                            break;

                        case
                            "Spider":
                            actorManager.UpdateSpiderGoreSplash(CaveEnemyPos);
                            break;
                    }

                    // With no AI running, this counter is the only clock for the death sequence.
                    deathPauseCounter += elapsed;
                    
                    // Stopped and disposed on the first dead update; the IsDisposed checks skip
                    // this on later updates.
                    if (!bugMovementSndInstance.IsDisposed)
                    {
                        bugMovementSndInstance.Stop();
                        bugMovementSndInstance.Dispose();
                    }

                    if (!bugWanderSndInstance.IsDisposed)
                    {
                        bugWanderSndInstance.Stop();
                        bugWanderSndInstance.Dispose();
                    }

                    // From 1.3 seconds on, alpha drops 0.08 per update, so a stain at alpha 1 is
                    // invisible after 13 updates.
                    if (deathPauseCounter >= 1.3f)
                    {
                        EnemyGoreStainFadeOut();
                    }

                    // From 1.5 seconds on, the explosion sound, explosion effect and removal flag
                    // are triggered. They run again on every later update for as long as the enemy
                    // is still updated.
                    if (deathPauseCounter >= 1.5f)
                    {
                        switch(enemyType)
                        {
                            case "Cockroach":
                                audioManager.PlaySound("BugExplode");
                                audioManager.Volume(1f);
                                actorManager.UpdateRoachExplosion(CaveEnemyPos);
                                RemoveDeadCaveEnemy = true;
                                break;

                            case "Spider":
                                audioManager.PlaySound("BugExplode");
                                audioManager.Volume(1f);
                                actorManager.UpdateSpiderExplosion(CaveEnemyPos);
                                RemoveDeadCaveEnemy = true;
                                break;
                        }
                    }

                    break;
            }
        }


        #endregion


        #region Rendering


        /// <summary>
        /// This is used to draw the Cockroach enemies in the game play screen.
        /// </summary>
        /// <param name="gameTime"></param>
        public void DrawEnemy(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The stain is drawn before the shadow and bug sprite for this enemy.
            if (enemyGoreStainOn)
            {
                switch (enemyType)
                {
                    case "Cockroach":
                        // The stain's origin is its centre, so it rotates and scales about the
                        // death position while its alpha fades.
                        spriteBatch.Draw(roachGoreStain, CaveEnemyPos, null, new Color(1f, 1f, 1f, enemyGoreStainAlpha),
                            enemyGoreStainRotation, new Vector2((roachGoreStain.Width / 2), (roachGoreStain.Height / 2)),
                            enemyGoreStainScale, SpriteEffects.None, 0);
                        break;

                    case "Spider":
                        spriteBatch.Draw(spiderGoreStain, CaveEnemyPos, null, new Color(1f, 1f, 1f, enemyGoreStainAlpha),
                            enemyGoreStainRotation, new Vector2((spiderGoreStain.Width / 2), (spiderGoreStain.Height / 2)),
                            enemyGoreStainScale, SpriteEffects.None, 0);
                        break;
                }

                // Growth happens inside the draw, so it follows the number of draw calls. Example:
                // with a step of 0.01 and a maximum of 1.0, full size takes 100 draws.
                UpdateEnemyGoreStain();
            }

            // The texture is chosen from the state and animationControl left by the latest
            // UpdateEnemyAnimation.
            switch (enemyAIState)
            {
                case EnemyAIState.Wander:

                    switch (animationControl)
                    {
                        case "Right":

                            // The shadow is the same frame tinted black at alpha 80 of 255, drawn
                            // 10 pixels right and 5 up before the full-colour sprite so it sits
                            // underneath.
                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Up":

                            enemyRunUp.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUp.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpRight":

                            enemyRunUpRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUpRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpLeft":

                            enemyRunUpLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUpLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Down":

                            enemyRunDown.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDown.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownRight":

                            enemyRunDownRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDownRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownLeft":

                            enemyRunDownLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDownLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        // Left draws the Right texture; flip, set during update, mirrors it.
                        case "Left":

                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;
                    }
                    break;


                // During Attack the attack set is drawn, and its frames are what trigger
                // EntityAttacked.
                case EnemyAIState.Attack:

                    switch (animationControl)
                    {
                        case "Right":

                            enemyAttackRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Up":

                            enemyAttackUp.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackUp.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpRight":

                            enemyAttackUpRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackUpRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpLeft":

                            enemyAttackUpLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackUpLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Down":

                            enemyAttackDown.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackDown.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownRight":

                            enemyAttackDownRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackDownRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownLeft":

                            enemyAttackDownLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackDownLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Left":

                            enemyAttackRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyAttackRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;
                    }
                    break;


                // Chase and Evade draw exactly like Wander, from the run set.
                case EnemyAIState.Chase:

                    switch (animationControl)
                    {
                        case "Right":

                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Up":

                            enemyRunUp.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUp.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpRight":

                            enemyRunUpRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUpRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpLeft":

                            enemyRunUpLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUpLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Down":

                            enemyRunDown.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDown.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownRight":

                            enemyRunDownRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDownRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownLeft":

                            enemyRunDownLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDownLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Left":

                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;
                    }
                    break;


                case EnemyAIState.Evade:

                    switch (animationControl)
                    {
                        case "Right":

                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Up":

                            enemyRunUp.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUp.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpRight":

                            enemyRunUpRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUpRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpLeft":

                            enemyRunUpLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunUpLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Down":

                            enemyRunDown.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDown.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownRight":

                            enemyRunDownRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDownRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownLeft":

                            enemyRunDownLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunDownLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Left":

                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyRunRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;
                    }
                    break;


                // Idle draws the idle set, whose frames this class never advances.
                case EnemyAIState.Idle:

                    switch (animationControl)
                    {
                        case "Right":

                            enemyIdleRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Up":

                            enemyIdleUp.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleUp.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpRight":

                            enemyIdleUpRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleUpRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpLeft":

                            enemyIdleUpLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleUpLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Down":

                            enemyIdleDown.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleDown.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownRight":

                            enemyIdleDownRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleDownRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownLeft":

                            enemyIdleDownLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleDownLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Left":

                            enemyIdleRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyIdleRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;
                    }
                    break;


                // The death set is drawn until the owner stops drawing the enemy after
                // RemoveDeadCaveEnemy.
                case EnemyAIState.Death:

                    switch (animationControl)
                    {
                        case "Right":

                            enemyDeathRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Up":

                            enemyDeathUp.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathUp.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpRight":

                            enemyDeathUpRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathUpRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "UpLeft":

                            enemyDeathUpLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathUpLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Down":

                            enemyDeathDown.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathDown.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownRight":

                            enemyDeathDownRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathDownRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "DownLeft":

                            enemyDeathDownLeft.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathDownLeft.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;

                        case "Left":

                            enemyDeathRight.DrawFrame(spriteBatch, new Vector2(CaveEnemyPos.X + 10, CaveEnemyPos.Y - 5), new Color(0, 0, 0, 80), 0, scale, flip, 0);
                            enemyDeathRight.DrawFrame(spriteBatch, CaveEnemyPos, Color.White, 0, scale, flip, 0);
                            break;
                    }
                    break;
            }
        }


        #endregion


        #region Movement and Physics


        /// <summary>
        /// This method controls what state the enemy is in.
        /// </summary>
        void EnemyAI(float elapsed)
        {
            //Find what the enemy is chasing
            WhoToSeek();


            // Local copies, so the hysteresis adjustments below never change the stored distances.
            float chaseDistance = enemyChaseDistance;
            float attackDistance = enemyAttackDistance;

            //Just to make current ai state more deliberate
            if (enemyAIState == EnemyAIState.Wander)
            {
                // Example with chase 400, attack 100 and hysteresis 100. A wandering enemy starts
                // chasing only inside 350, and a chaser keeps chasing out to 450. A chaser starts
                // attacking only inside 50, and an attacker keeps attacking out to 150.
                chaseDistance -= enemyHysteresis / 2;    //Reduce distance to keep wandering
            }
            else if(enemyAIState == EnemyAIState.Chase)
            {
                chaseDistance += enemyHysteresis / 2;    //Increase distance to keep chasing
                attackDistance -= enemyHysteresis / 2;    //reduce distance to keep chasing
            }
            else if (enemyAIState == EnemyAIState.Attack)
            {
                attackDistance += enemyHysteresis / 2;    //Increase distance to keep attacking
            }


            // Distance to the target chosen by WhoToSeek, which may be an actor rather than a
            // player.
            float playerDistance = Vector2.Distance(CaveEnemyPos, entityPos);

            // Speed starts at zero each update; only Wander, Chase and Evade set it to the
            // maximum.
            currentEnemySpeed = 0f;

            // If the player is far away
            if (playerDistance > chaseDistance)
            {
                // The enemy wanders until wanderTimer passes wanderRandom, then idles while
                // idleTimer counts. Example: with wanderRandom 4, it wanders for just over 4
                // seconds, then idles for just over 3.
                if (wanderTimer > wanderRandom)
                {
                    enemyAIState = EnemyAIState.Idle;
                    idleTimer += elapsed;
                }
                else
                {
                    wanderTimer += elapsed;
                    enemyAIState = EnemyAIState.Wander;
                    idleTimer = 0f;
                }
                // After 3 idle seconds it wanders again with wanderTimer reset. idleTimer itself
                // clears on the next update, when the wander branch above runs.
                if (idleTimer > 3f)
                {
                    enemyAIState = EnemyAIState.Wander;
                    wanderTimer = 0f;
                }
            }

            else if (playerDistance > attackDistance)
            {
                // A lit enemy between the attack and chase radii runs away. Inside the attack
                // radius it attacks even while lit.
                if (RoachLightCollide || RoachLightCollide2)
                {
                    enemyAIState = EnemyAIState.Evade;
                }
                else
                {
                    enemyAIState = EnemyAIState.Chase;
                }
            }
            else
            {
                enemyAIState = EnemyAIState.Attack;
            }

            switch (enemyAIState)
            {
                case EnemyAIState.Wander:
                    // Wander updates wanderDirection and enemyOrientation through ref.
                    Wander(CaveEnemyPos, ref wanderDirection, ref enemyOrientation, enemyTurnSpeed);
                    currentEnemySpeed = this.maxEnemySpeed;
                    // Each moving state pauses the other loop, so at most one bug loop is audible
                    // per enemy.
                    bugMovementSndInstance.Pause();
                    BugWanderSound();
                    break;

                case EnemyAIState.Attack:
                    // The enemy stands still while attacking and keeps its last orientation, so it
                    // attacks in the direction it last faced.
                    currentEnemySpeed = 0f;
                    bugMovementSndInstance.Pause();
                    bugWanderSndInstance.Pause();
                    break;

                case EnemyAIState.Chase:
                    // Turns toward the target by at most enemyTurnSpeed radians per update.
                    enemyOrientation = TurnToFace(CaveEnemyPos, entityPos, enemyOrientation, enemyTurnSpeed);
                    currentEnemySpeed = this.maxEnemySpeed;
                    BugMovementSound();
                    bugWanderSndInstance.Pause();
                    break;

                case EnemyAIState.Evade:
                    // Mirrors the player's position through the enemy. Example: enemy at (100,
                    // 100), player at (150, 100), so the flee point is (50, 100).
                    Vector2 reverseChasePos = 2 * CaveEnemyPos - playerToChase;
                    // Adds a vertical jitter of -10 to 9, since the upper bound of Next is
                    // excluded, so the flight path wobbles.
                    var evade = new Vector2(reverseChasePos.X, reverseChasePos.Y + Engine.Random.Next(-10, 10));
                    enemyOrientation = TurnToFace(CaveEnemyPos, evade, enemyOrientation, enemyTurnSpeed);
                    currentEnemySpeed = this.maxEnemySpeed;
                    BugMovementSound();
                    bugWanderSndInstance.Pause();
                    break;

                case EnemyAIState.Idle:
                    // Rolled again on every idle update with Next(3, 6), giving 3 to 5, a narrower
                    // range than the 3 to 6 used at construction and reset.
                    wanderRandom = Engine.Random.Next(3, 6);
                    currentEnemySpeed = 0f;
                    bugWanderSndInstance.Pause();
                    bugMovementSndInstance.Pause();
                    break;
            }


            // The heading is a unit vector, so the speed alone sets the distance moved.
            heading = new Vector2((float)Math.Cos(enemyOrientation), (float)Math.Sin(enemyOrientation));

            // Light damage is applied here, so it only happens while the enemy is alive. Example:
            // 400 health under one beam lasts 400 updates.
            if(RoachLightCollide)
            {
                CaveEnemyHealth -= caveEnemyLightDamage;
                actorManager.UpdateLightBlastParticles(CaveEnemyPos);
            }
            if (RoachLightCollide2)
            {
                CaveEnemyHealth -= caveEnemyLightDamage;
                actorManager.UpdateLightBlastParticles(CaveEnemyPos);
            }
            // Moves by speed pixels per update along the heading; Attack and Idle leave the enemy
            // in place.
            CaveEnemyPos += heading * currentEnemySpeed;

            // Y is negated because screen Y grows downward; this makes 90 degrees mean facing up
            // for the sector tests.
            enemyAngle = (float)Math.Atan2(-heading.Y, heading.X);
            enemyDegrees = MathHelper.ToDegrees(enemyAngle);

            //Set enemy animation frame rate
            frameRate = currentEnemySpeed * 20f;
            enemyRunUp.TimePerFrame = 1.0f / frameRate;
            enemyRunUpRight.TimePerFrame = 1.0f / frameRate;
            enemyRunRight.TimePerFrame = 1.0f / frameRate;
            enemyRunDownRight.TimePerFrame = 1.0f / frameRate;
            enemyRunDown.TimePerFrame = 1.0f / frameRate;
            enemyRunDownLeft.TimePerFrame = 1.0f / frameRate;
            enemyRunUpLeft.TimePerFrame = 1.0f / frameRate;
        }


        /// <summary>
        /// This method controls the wander function for the AI.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="wanderDirection"></param>
        /// <param name="orientation"></param>
        /// <param name="turnSpeed"></param>
        void Wander(Vector2 position, ref Vector2 wanderDirection, ref float orientation, float turnSpeed)
        {

            // Each axis gets a random nudge between -0.25 and 0.25, which is added to the
            // direction kept from earlier updates.
            wanderDirection.X += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());
            wanderDirection.Y += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());

            //Have to make sure that we don't try to normalize a zero length vector.
            if (wanderDirection != Vector2.Zero)
            {
                // The direction starts as the zero vector, and normalizing a zero vector would
                // produce NaN components.
                wanderDirection.Normalize();
            }

            // A gentle turn, at 15% of the turn speed, toward the jittered direction.
            orientation = TurnToFace(position, position + wanderDirection, orientation, 0.15f * turnSpeed);

            // Find the distance between this enemy and the focus point
            float distance = Vector2.Distance(wanderFocusPoint, position);
            // The smaller coordinate of the focus point is used as the length that turns distance
            // into intensity. Example: focus (1000, 800) gives 800. An enemy 400 away has
            // intensity 0.5, so the turn limit is 0.075 times turnSpeed; at 1600 away it is 1.2
            // times turnSpeed.
            float minDimension = Math.Min(wanderFocusPoint.Y, wanderFocusPoint.X);
            float intensity = distance / minDimension;
            // The more intense (ie the higher the fraction between 0 and 1) the faster the turning speed.
            float calc = 0.3f * (intensity * intensity) * turnSpeed;
            // This second turn pulls toward the focus point. Far away it outweighs the random
            // jitter, which keeps wandering enemies near their focus point.
            orientation = TurnToFace(position, wanderFocusPoint, orientation, calc);
        }


        /// <summary>
        /// This method tells the enemy which direction to face when chasing the player.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="faceThis"></param>
        /// <param name="currentAngle"></param>
        /// <param name="turnSpeed"></param>
        /// <returns></returns>
        static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            // Consider these two vectors, the current orientation of the agent, in this case I assumed 0, 0 meaning it will be facing to the right.
            // And the direction the enemy should be facing.
            float y = faceThis.X - position.X;
            // The names are crossed: y holds the X difference and x the Y difference. Atan2(x, y)
            // is therefore Atan2(dy, dx), the usual angle in screen coordinates where Y points
            // down.
            float x = faceThis.Y - position.Y;

            //Return the angle of the direction vector minus 0.
            float desiredAngle = (float)Math.Atan2(x, y);
            
            //Subtract currentangle
            float difference = WrapAngle(desiredAngle - currentAngle);

            //Don't turn too fast
            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            // Example: current 3.0, desired -3.0. The raw difference of -6.0 wraps to about 0.283,
            // is clamped to a turn speed of 0.1 and gives 3.1, which is still within range. The
            // enemy turns the short way across ±pi.
            return WrapAngle(currentAngle + difference);
        }


        /// <summary>
        /// This is to make sure the angle is always in the range of -pi to +pi.
        /// </summary>
        /// <param name="radians"></param>
        /// <returns></returns>
        static float WrapAngle(float radians)
        {
            // Adds or subtracts 2π until the angle lies in -π to π; exactly ±π is left as it is.
            // Example: 4.0 becomes about -2.283.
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
        /// This method locks the bugs inside the world boundaries.
        /// </summary>
        public void EnemyMapBoundry()
        {
            //Left Boundry
            if (CaveEnemyPos.X < 0 + 600)
            CaveEnemyPos.X = 0 + 600;

            //Top Boundry
            if (CaveEnemyPos.Y < 0 + 800)
            CaveEnemyPos.Y = 0 + 800;

            //Bottom Boundry
            if (CaveEnemyPos.Y > Terrain.TotalMapHeight - 850 - CaveEnemyCollisionSphere.Radius)
            CaveEnemyPos.Y = Terrain.TotalMapHeight - 850 - CaveEnemyCollisionSphere.Radius;


            //Right Boundry
            if (CaveEnemyPos.X > Terrain.TotalMapWidth - CaveEnemyCollisionSphere.Radius - 850f)
            CaveEnemyPos.X = Terrain.TotalMapWidth - CaveEnemyCollisionSphere.Radius - 850f;
        }


        /// <summary>
        /// This method is for bug collisions with the cave terrain rectangles.
        /// </summary>
        private void EnemyTerrainRectangleCollisions()
        {
            // Every call gets the same rectangle, built before this update's move, while
            // CaveCollisions moves CaveEnemyPos. When the enemy overlaps several rectangles, their
            // push-outs add together.
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect1);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect2);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect21);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect22);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect23);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect24);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect3);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect4);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect5);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect6);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect7);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect8);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect9);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect10);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect11);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect12);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect13);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect14);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect15);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRect16);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB1);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB2);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB3);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB4);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB5);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB6);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB7);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectB8);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC1);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC2);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC3);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC4);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC5);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC6);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC7);
            CaveCollisions(CaveEnemyCollisionRect, Terrain.caveMapCollisionRectC8);
        }


        #endregion

        #region Sounds


        /// <summary>
        /// This method plays the bug movement sound in a repeating loop.
        /// </summary>
        private void BugMovementSound()
        {
            // The first call starts a looping play. Later calls resume after a pause and reapply
            // the distance-based volume each time.
            if (bugMovementSndInstance.State == SoundState.Stopped)
            {
                bugMovementSndInstance.Volume = bugMovementVol;
                bugMovementSndInstance.IsLooped = true;
                bugMovementSndInstance.Play();
            }
            else
            {
                bugMovementSndInstance.Volume = bugMovementVol;
                bugMovementSndInstance.Resume();
            }
        }


        /// <summary>
        /// This method plays the wander bug sound in a repeating loop.
        /// </summary>
        private void BugWanderSound()
        {
            // Same pattern for the wander loop; the volume set here comes from AlterBugWanderSound
            // earlier in the update.
            if (bugWanderSndInstance.State == SoundState.Stopped)
            {
                bugWanderSndInstance.Volume = bugWanderVol;
                bugWanderSndInstance.IsLooped = true;
                bugWanderSndInstance.Play();
            }
            else
            {
                bugWanderSndInstance.Volume = bugWanderVol;
                bugWanderSndInstance.Resume();
            }
        }
        #endregion

        #region Misc


        /// <summary>
        /// This method sets the enemy attack health against the player.
        /// </summary>
        private void EntityAttacked()
        {
            // Only AttackPlayer and AttackActor do damage; None does nothing.
            switch (attackState)
            {
                case AttackState.AttackPlayer:

                    if (attackPlayer == AttackPlayer.Player1)
                    {
                        // Also raises flags in StaticGameVariables that this class never clears.
                        Player.PlayerHealth -= playerHitDamage;
                        StaticGameVariables.PlayerAttacked = true;
                        StaticGameVariables.PlayerAttackedVibratorNestEnemy = true;
                    }
                    else
                    {
                        Player2.PlayerHealth -= playerHitDamage;
                        StaticGameVariables.Player2Attacked = true;
                        StaticGameVariables.Player2AttackedVibratorNestEnemy = true;
                    }

                    break;

                case AttackState.AttackActor:

                    // Guards against attacking an actor when the list is empty or no actor has
                    // ever been chosen.
                    if(actorManager.actorList.Count > 0 && closestActor != null)
                    {
                        closestActor.ActorHealth -= actorHitDamage;
                    }

                    break;
            }
        }


        /// <summary>
        /// This method alters the bug movement volume.
        /// </summary>
        private void AlterBugMovementSound(float elapsed)
        {
            if (!bugMovementFadeOut)
            {
                // Full volume inside 300, then 1 - distance/1000, clamped. Example: 300 gives 0.7,
                // 600 gives 0.4, and 1000 or more gives 0. Volume drops suddenly from 1 to 0.7 at
                // the 300 boundary.
                if (enemyToPlayerDist >= 300)
                {
                    bugMovementVol = 1 - (enemyToPlayerDist / 1000);
                    bugMovementVol = MathHelper.Clamp(bugMovementVol, 0, 1);
                }
                else { bugMovementVol = 1; }

                // At zero volume the loop is paused; the next Chase or Evade update resumes it
                // through BugMovementSound.
                if (bugMovementVol <= 0) { bugMovementSndInstance.Pause(); }
            }
            else
            {
                // While fading, the distance volume is ignored.
                BugMovementFadeOut();
            }
        }


        /// <summary>
        /// This method alters the volume of the bug wander sound.
        /// </summary>
        private void AlterBugWanderSound(float elapsed)
        {
            if (!bugWanderFadeOut)
            {
                // Same distance-to-volume rule as the movement sound, using player 1's distance
                // only.
                if (enemyToPlayerDist >= 300)
                {
                    bugWanderVol = 1 - (enemyToPlayerDist / 1000);
                    bugWanderVol = MathHelper.Clamp(bugWanderVol, 0, 1);
                }
                else { bugWanderVol = 1; }

                if (bugWanderVol <= 0) { bugWanderSndInstance.Pause(); }
            }
            else
            {
                BugWanderFadeOut();
            }
        }


        /// <summary>
        /// This methds makes the bug movement sound effect fade out, it is called if the player is exiting the nest.
        /// </summary>
        private void BugMovementFadeOut()
        {
            // Steps down 0.1 per update, so full volume reaches 0 after 10 updates; the clamp
            // stops it going below 0.
            bugMovementVol -= 0.1f;
            bugMovementVol = MathHelper.Clamp(bugMovementVol, 0, 1);
        }


        /// <summary>
        /// This methds makes the bug wander sound effect fade out, it is called if the player is exiting the nest.
        /// </summary>
        private void BugWanderFadeOut()
        {
            // Same 0.1 step per update for the wander loop.
            bugWanderVol -= 0.1f;
            bugWanderVol = MathHelper.Clamp(bugWanderVol, 0, 1);
        }


        /// <summary>
        /// This method is for bug collisions with the cave terrain rectangles.
        /// </summary>
        void CaveCollisions(Rectangle Rect1, Rectangle Rect2)
        {
            // Rectangle is a struct passed by value, so only CaveEnemyPos moves; the caller's
            // CaveEnemyCollisionRect stays the same for the remaining checks.
            if (Rect1.Intersects(Rect2))
            {
                //calculate the offset value necessary to push the enemy and map rectangle away from each other.
                Vector2 depth = GameplayScreen.CalcualteMinimumTranslationDistance(Rect1, Rect2);

                // The offset from GameplayScreen is added straight to the position; the collision
                // rectangle is rebuilt from it on the next UpdateEnemy.
                CaveEnemyPos += depth;
            }
        }


        /// <summary>
        /// This method make the gore stain scale over time.
        /// </summary>
        void UpdateEnemyGoreStain()
        {
            // Grows by the per-instance step on each draw, capped at the rolled maximum of 0.5 to
            // 1.2.
            enemyGoreStainScale += enemyGoreStainScaleInc;
            enemyGoreStainScale = MathHelper.Clamp(enemyGoreStainScale, 0, maxStainScale);
        }


        /// <summary>
        /// This method fades the bug gore stain out 
        /// </summary>
        void EnemyGoreStainFadeOut()
        {
            // Clamped so alpha stays between 0 and 1 as the fade continues on every dead update.
            enemyGoreStainAlpha -= 0.08f;
            enemyGoreStainAlpha = MathHelper.Clamp(enemyGoreStainAlpha, 0f, 1f);
        }


        /// <summary>
        /// This method reset enemy within endless mode.
        /// </summary>
        public void ResetEndlessEnemy()
        {
            // This reuses the same instance for endless mode. Health is reset to a fixed 400, not
            // to the constructor value. Position is not reset here.
            enemyAIState = EnemyNestEnemy.EnemyAIState.Wander;
            // The attack state goes back to None, so no hit lands until WhoToSeek picks a target
            // again.
            attackState = EnemyNestEnemy.AttackState.None;
            attackPlayer = EnemyNestEnemy.AttackPlayer.Player1;
            // Same 3 to 6 second range as the field initializer.
            wanderRandom = Engine.Random.Next(3, 7);

            idleTimer = 0;
            wanderTimer = 0;
            // Clearing the counter and the removal flag lets the whole death sequence run again
            // for this instance.
            deathPauseCounter = 0f;
            RemoveDeadCaveEnemy = false;
            CaveEnemyHealth = 400f;
            // The stain turns off and returns to alpha 1 and scale 0, but keeps the growth step,
            // tilt and maximum rolled at construction.
            enemyGoreStainOn = false;
            enemyGoreStainAlpha = 1f;
            enemyGoreStainScale = 0f;
            // New instances replace the ones disposed during death; they start Stopped, so the
            // next BugMovementSound or BugWanderSound call starts a fresh loop.
            bugMovementSndInstance = bugMovementSnd.CreateInstance();
            bugWanderSndInstance = bugWanderSnd.CreateInstance();
            bugMovementFadeOut = false;
            bugWanderFadeOut = false;
        }


        #endregion

        #region Enums


        /// <summary>
        /// Tells EntityAttacked whose health to reduce.
        /// </summary>
        public enum AttackPlayer
        {
            Player1,
            Player2
        }

        /// <summary>
        /// Set by WhoToSeek; None means no target has been chosen yet.
        /// </summary>
        public enum AttackState
        {
            AttackPlayer,
            AttackActor,
            None
        }

        /// <summary>
        /// Wander is the first value, so a new enemy, whose state field is never set in the
        /// constructor, starts wandering.
        /// </summary>
        public enum EnemyAIState
        {
            Wander,
            Attack,
            Chase,
            Evade,
            Idle,
            Death
        }


        #endregion
    }
}
