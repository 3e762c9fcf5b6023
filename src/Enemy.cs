/*
 * Drives one enemy each update: UpdateEnemy nudges speed back up after a hit, lets EnemyAI choose
 * Wander, Idle, Chase or Attack from the distance to a target point and move along a steered
 * heading, then runs the cave or main-map seek method to choose that target (the nearer player or
 * the nearest actor) and pushes the enemy out of collision rectangles and inside map bounds.
 * UpdateEnemyAnimation maps the heading to one of eight direction sectors and deals damage on a
 * set attack frame, and DrawEnemy renders that frame over a dark offset shadow. Because EnemyAI
 * runs before the seek method, each decision uses the previous update's target.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AcidRainHeroes
{
    /// <summary>
    /// Public fields such as EnemyHealth, RemoveDeadEnemy, enemyPos, SlowEnemySpeed and
    /// bearChaseFadeOut are where outside code can read or steer the enemy. DrawEnemy matches on
    /// animationControl, which only UpdateEnemyAnimation sets, so nothing is drawn until
    /// UpdateEnemy has run at least once.
    /// </summary>
    public class Enemy
    {
        Game game;
        /// <summary>
        /// Taken from game.Services in the constructor; every DrawFrame call in DrawEnemy goes
        /// through this one batch.
        /// </summary>
        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;
        ActorManager actorManager;
        SpriteFont font;
        Rectangle titleSafeArea;

        /// <summary>
        /// Death is set by UpdateEnemy when EnemyHealth drops to zero or below; EnemyAI chooses the
        /// other four each update. Once the state is Death, UpdateEnemy stops calling EnemyAI, and
        /// nothing else in this class moves the state out of Death.
        /// </summary>
        public enum EnemyAIState
        {
            Wander,
            Attack,
            Chase,
            Idle,
            Death
        }
        /// <summary>
        /// Chosen by the seek methods and read by EntityAttacked to decide whether a hit lands on a
        /// player or on closestActor. Neither seek method assigns None, so it holds only before the
        /// first seek.
        /// </summary>
        public enum AttackState
        {
            AttackPlayer,
            AttackActor,
            None,
        }
        /// <summary>
        /// Decides which player's health a player-directed hit reduces.
        /// </summary>
        public enum AttackPlayer
        {
            Player1,
            Player2,
        }
        /// <summary>
        /// Starts as Wander, the enum's first value, until EnemyAI or the death check first assigns
        /// it.
        /// </summary>
        public Enemy.EnemyAIState enemyAIState;
        public Enemy.AttackState attackState = AttackState.None;
        /// <summary>
        /// Reset to Player1 at the start of every UpdateEnemy and switched to Player2 by a seek
        /// method only in two-player mode when Player 2 is strictly closer.
        /// </summary>
        public Enemy.AttackPlayer attackPlayer = AttackPlayer.Player1;

        Texture2D testRect;
        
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

        /// <summary>
        /// Direction key written by UpdateEnemyAnimation and matched by DrawEnemy. There is no
        /// left-facing texture set: "Left" reuses the right-facing textures with flip set to
        /// FlipHorizontally.
        /// </summary>
        string animationControl;
        /// <summary>
        /// Reset to None at the start of every animation branch and set to FlipHorizontally only in
        /// the left sector.
        /// </summary>
        SpriteEffects flip;

        /// <summary>
        /// Seconds accumulated while in the Death state; once it reaches 1.0, RemoveDeadEnemy is
        /// raised.
        /// </summary>
        float deathPauseCounter;

        /// <summary>
        /// Seconds of wandering allowed before the enemy idles. The first value comes from
        /// Engine.Random with bounds 5 and 8; after that, every Idle update redraws it with bounds
        /// 5 and randomWanderSeed.
        /// </summary>
        int wanderRandom = Engine.Random.Next(5, 8);

        /// <summary>
        /// Applied to the chase sound only when BearChaseSound starts it from the Stopped state.
        /// </summary>
        float audioPitch;

        /// <summary>
        /// Set to 1 by Collision and reduced by 0.05 on each Chase update, so about 20 Chase
        /// updates pass before it runs out. While it is positive, the enemy steers toward
        /// playerToChase instead of entityPos and the chase sound is not driven.
        /// </summary>
        float evadeTimer;
        /// <summary>
        /// Upper bound for the wanderRandom redraw done in the Idle state.
        /// </summary>
        int randomWanderSeed;

        /// <summary>
        /// Seconds spent idling in the current idle spell; once it passes 2.0, EnemyAI switches
        /// back to Wander.
        /// </summary>
        float idleTimer;
        /// <summary>
        /// Seconds spent wandering since the last idle spell; once it exceeds wanderRandom, the
        /// enemy idles.
        /// </summary>
        float wanderTimer;

        /// <summary>
        /// Raised by EntityAttacked after each hit; while set, EnemySpeed raises maxEnemySpeed by
        /// 0.01 per update until it is back at maxEnemySpeedReset, then clears the flag.
        /// </summary>
        public bool SlowEnemySpeed;
        public float maxEnemySpeedReset; //Stores the initial maxEnemySpeed
        public float slowedSpeed; //Max Enemy Speed when slowed

        Vector2 heading;
        /// <summary>
        /// Distance added to enemyPos on this update. It is a per-update step that is not scaled by
        /// elapsed time, so the movement rate depends on the update rate.
        /// </summary>
        float currentEnemySpeed;
        float enemyAngle;
        /// <summary>
        /// Heading in degrees with screen up counted as positive: 0 is right, 90 is up, -90 is
        /// down, and ±180 is left. UpdateEnemyAnimation picks its direction sector from this value.
        /// </summary>
        float enemyDegrees;
        /// <summary>
        /// Facing in radians in screen coordinates, where Y grows downward, kept in -π..π by
        /// TurnToFace. The Wander and Chase states turn it gradually; Attack and Idle leave it
        /// unchanged.
        /// </summary>
        float enemyOrientation;
        public float EnemyHealth;
        public bool RemoveDeadEnemy;
        public bool CanDamage;
        public bool inCave;

        /// <summary>
        /// Passed to every DrawFrame call; the AnimatedTexture instances themselves are built with
        /// a scale of 1.
        /// </summary>
        float enemyScale;

        /// <summary>
        /// A 90 by 90 box centred on enemyPos. It is built at the start of UpdateEnemy, before this
        /// update's movement, and every collision test in that update uses it.
        /// </summary>
        Rectangle enemyCollisionRect;

        /// <summary>
        /// Shared by all AnimatedTexture constructors in LoadContent, so it must be set before each
        /// group of textures is created.
        /// </summary>
        Vector2 origin;
        float rotation;
        float scale;

        public string enemyType;
        public Vector2 enemyPos;
        /// <summary>
        /// Point the wandering steers back toward. Its smaller coordinate also sets the distance
        /// scale for that pull in Wander.
        /// </summary>
        Vector2 wanderFocusPoint;

        Vector2 wanderDirection;

        /// <summary>
        /// Run-animation speed derived from currentEnemySpeed; EnemyAI turns it into each run
        /// texture's TimePerFrame.
        /// </summary>
        float frameRate;
        public float maxEnemySpeed;
        public float enemyTurnSpeed;
        /// <summary>
        /// Base distance within which the enemy leaves wander or idle to chase; EnemyAI widens or
        /// narrows it by enemyHysteresis depending on the current state.
        /// </summary>
        public float enemyChaseDistance;
        /// <summary>
        /// Base distance within which a chase becomes an attack; it is filled from the
        /// constructor's enemyCaughtDistance argument.
        /// </summary>
        float enemyAttackDistance;
        /// <summary>
        /// Margin that EnemyAI applies around both distances so the state does not flip every
        /// update when the target sits near a threshold.
        /// </summary>
        float enemyHysteresis;
        /// <summary>
        /// Distance to Player 1 at first; a seek method lowers it to Player 2's distance when that
        /// is smaller. The seek methods compare it with the nearest actor's distance.
        /// </summary>
        float enemyToPlayerDist;
        float enemyToPlayer2Dist;
        /// <summary>
        /// Position of the player currently favoured: Player 1 by default, Player 2 after a seek
        /// method finds Player 2 closer.
        /// </summary>
        Vector2 playerToChase;

        /// <summary>
        /// Nearest actor from the latest seek pass. It is only reassigned while actorList has
        /// entries, so it keeps its last value when the list is empty.
        /// </summary>
        Actor closestActor;
        /// <summary>
        /// Point EnemyAI measures its distance to and chases. It is set to Vector2.Zero by a seek
        /// method when the current map state does not match the enemy's map.
        /// </summary>
        Vector2 entityPos = new Vector2(0, 0);

        /// <summary>
        /// Health removed from a player per hit, against 4 for an actor.
        /// </summary>
        float playerHitDamage = 10f;
        float actorHitDamage = 4f;

        SoundEffect bearChaseSnd;
        /// <summary>
        /// Created once in LoadContent and then paused, resumed or restarted, never recreated.
        /// EnemyAI skips the volume update once IsDisposed is true.
        /// </summary>
        public SoundEffectInstance bearChaseSndInstance;
        /// <summary>
        /// When set, each volume update lowers bearChaseVol by 0.1 instead of deriving it from
        /// distance.
        /// </summary>
        public bool bearChaseFadeOut;
        /// <summary>
        /// Seconds of chase during which the sound keeps playing; after 3 seconds it pauses until
        /// bearChaseTimerReset passes a random limit.
        /// </summary>
        float bearChaseSndTimer;
        /// <summary>
        /// Seconds the sound has been paused in the current chase cycle; passing the limit resets
        /// both timers, so the sound plays for another 3 seconds.
        /// </summary>
        float bearChaseTimerReset;

        /// <summary>
        /// Copies every tuning value, then loads content right away. SpriteBatch and AudioManager
        /// must already be registered in game.Services, since they are fetched here and used later
        /// for drawing and attack sounds.
        /// </summary>
        public Enemy(Game game, ContentManager content, ActorManager actorManager, string enemyType, Vector2 enemyPos, bool InCave, float audioPitch, float enemyScale, Vector2 wanderFocusPoint, float EnemyHealth, bool CanDamage, float maxEnemySpeed, float enemyTurnSpeed, float enemyChaseDistance, float enemyCaughtDistance, float enemyHysteresis, int randomWanderSeed)
        {
            this.game = game;
            this.content = content;
            this.actorManager = actorManager;
            this.enemyType = enemyType;
            this.enemyPos = enemyPos;
            this.inCave = InCave;
            this.audioPitch = audioPitch;
            this.enemyScale = enemyScale;
            this.wanderFocusPoint = wanderFocusPoint;
            this.EnemyHealth = EnemyHealth;
            this.CanDamage = CanDamage;
            this.maxEnemySpeed = maxEnemySpeed;
            this.enemyTurnSpeed = enemyTurnSpeed;
            this.enemyChaseDistance = enemyChaseDistance;
            this.enemyAttackDistance = enemyCaughtDistance;
            this.enemyHysteresis = enemyHysteresis;
            this.randomWanderSeed = randomWanderSeed;

            // Remembers the full speed so EnemySpeed knows where recovery stops. slowedSpeed is 2
            // lower: with a maxEnemySpeed of 3, a hit drops it to 1 and recovery takes 200 updates
            // at 0.01 each.
            maxEnemySpeedReset = maxEnemySpeed;
            slowedSpeed = maxEnemySpeed - 2f;

            // The casts yield null when the service is not registered, which only shows up later
            // when the field is used.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

            LoadContent();
        }

        /// <summary>
        /// Loads the shared font and rectangle texture, then the four sets of seven directional
        /// textures for the enemy type. Only the "RoamingBear" case fills the AnimatedTexture
        /// fields, so any other enemyType leaves them all null. The chase sound is loaded for every
        /// type.
        /// </summary>
        public void LoadContent()
        {
            testRect = content.Load<Texture2D>("Background/Map/WorldRectangle");
            font = content.Load<SpriteFont>("Fonts/DayRoman36");

            // The viewport's title-safe area is copied once at load, so later viewport changes are
            // not reflected in this rectangle.
            titleSafeArea = new Rectangle
            (game.GraphicsDevice.Viewport.TitleSafeArea.Left,
             game.GraphicsDevice.Viewport.TitleSafeArea.Top,
             game.GraphicsDevice.Viewport.TitleSafeArea.Width,
             game.GraphicsDevice.Viewport.TitleSafeArea.Height);

            rotation = 0.0f;
            scale = 1.0f;

            switch (enemyType)
            {
                case "RoamingBear":
                    // (90, 90) is half of the 180 passed as the last two Load arguments for the
                    // run, attack and idle sets.
                    origin = new Vector2(90, 90);
                    enemyRunUp = new AnimatedTexture(origin, rotation, scale);	                                                             
                    enemyRunUpRight = new AnimatedTexture(origin, rotation, scale);                                                            
                    enemyRunRight = new AnimatedTexture(origin, rotation, scale);		                                                        
                    enemyRunDownRight = new AnimatedTexture(origin, rotation, scale);	                                                        
                    enemyRunDown = new AnimatedTexture(origin, rotation, scale);                                                               
                    enemyRunDownLeft = new AnimatedTexture(origin, rotation, scale);                                                           
                    enemyRunUpLeft = new AnimatedTexture(origin, rotation, scale);

                    enemyRunUp.Load(content, "Bear/WalkUp", 30, 40, 180, 180);
                    enemyRunUpRight.Load(content, "Bear/WalkUpRight", 30, 40, 180, 180);
                    enemyRunRight.Load(content, "Bear/WalkRight", 30, 40, 180, 180);
                    enemyRunDownRight.Load(content, "Bear/WalkDownRight", 30, 40, 180, 180);
                    enemyRunDown.Load(content, "Bear/WalkDown", 30, 40, 180, 180);
                    enemyRunDownLeft.Load(content, "Bear/WalkDownLeft", 30, 40, 180, 180);
                    enemyRunUpLeft.Load(content, "Bear/WalkUpLeft", 30, 40, 180, 180);

                    enemyAttackUp = new AnimatedTexture(origin, rotation, scale);	                                                         
                    enemyAttackUpRight = new AnimatedTexture(origin, rotation, scale);                                                        
                    enemyAttackRight = new AnimatedTexture(origin, rotation, scale);		                                                    
                    enemyAttackDownRight = new AnimatedTexture(origin, rotation, scale);	                                                    
                    enemyAttackDown = new AnimatedTexture(origin, rotation, scale);                                                           
                    enemyAttackDownLeft = new AnimatedTexture(origin, rotation, scale);                                                       
                    enemyAttackUpLeft = new AnimatedTexture(origin, rotation, scale);

                    enemyAttackUp.Load(content, "Bear/AttackUp", 45, 45, 180, 180);
                    enemyAttackUpRight.Load(content, "Bear/AttackUpRight", 45, 45, 180, 180);
                    enemyAttackRight.Load(content, "Bear/AttackRight", 45, 45, 180, 180);
                    enemyAttackDownRight.Load(content, "Bear/AttackDownRight", 45, 45, 180, 180);
                    enemyAttackDown.Load(content, "Bear/AttackDown", 45, 45, 180, 180);
                    enemyAttackDownLeft.Load(content, "Bear/AttackDownLeft", 45, 45, 180, 180);
                    enemyAttackUpLeft.Load(content, "Bear/AttackUpLeft", 45, 45, 180, 180);

                    enemyIdleUp = new AnimatedTexture(origin, rotation, scale);	                                                            
                    enemyIdleUpRight = new AnimatedTexture(origin, rotation, scale);                                                           
                    enemyIdleRight = new AnimatedTexture(origin, rotation, scale);		                                                       
                    enemyIdleDownRight = new AnimatedTexture(origin, rotation, scale);	                                                       
                    enemyIdleDown = new AnimatedTexture(origin, rotation, scale);                                                              
                    enemyIdleDownLeft = new AnimatedTexture(origin, rotation, scale);	                                                       
                    enemyIdleUpLeft = new AnimatedTexture(origin, rotation, scale);

                    enemyIdleUp.Load(content, "Bear/IdleUp", 30, 30, 180, 180);
                    enemyIdleUpRight.Load(content, "Bear/IdleUpRight", 30, 30, 180, 180);
                    enemyIdleRight.Load(content, "Bear/IdleRight", 30, 30, 180, 180);
                    enemyIdleDownRight.Load(content, "Bear/IdleDownRight", 30, 30, 180, 180);
                    enemyIdleDown.Load(content, "Bear/IdleDown", 30, 30, 180, 180);
                    enemyIdleDownLeft.Load(content, "Bear/IdleDownLeft", 30, 30, 180, 180);
                    enemyIdleUpLeft.Load(content, "Bear/IdleUpLeft", 30, 30, 180, 180);

                    // The death set uses separate assets with 84 as the last two Load arguments,
                    // so the origin is switched to half of that before those textures are
                    // constructed.
                    origin = new Vector2(42, 42);

                    enemyDeathUp = new AnimatedTexture(origin, rotation, scale);	                                                    
                    enemyDeathUpRight = new AnimatedTexture(origin, rotation, scale);                                                   
                    enemyDeathRight = new AnimatedTexture(origin, rotation, scale);		                                                
                    enemyDeathDownRight = new AnimatedTexture(origin, rotation, scale);	                                                
                    enemyDeathDown = new AnimatedTexture(origin, rotation, scale);                                                      
                    enemyDeathDownLeft = new AnimatedTexture(origin, rotation, scale);                                                  
                    enemyDeathUpLeft = new AnimatedTexture(origin, rotation, scale);

                    enemyDeathUp.Load(content, "Cockroach/IdleUp", 10, 10, 84, 84);
                    enemyDeathUpRight.Load(content, "Cockroach/IdleUpRight", 10, 10, 84, 84);
                    enemyDeathRight.Load(content, "Cockroach/IdleRight", 10, 10, 84, 84);
                    enemyDeathDownRight.Load(content, "Cockroach/IdleDownRight", 10, 10, 84, 84);
                    enemyDeathDown.Load(content, "Cockroach/IdleDown", 10, 10, 84, 84);
                    enemyDeathDownLeft.Load(content, "Cockroach/IdleDownLeft", 10, 10, 84, 84);
                    enemyDeathUpLeft.Load(content, "Cockroach/IdleUpLeft", 10, 10, 84, 84);
                    break;
            }

            bearChaseSnd = content.Load <SoundEffect> ("Audio/BearChase");
            // A single instance is kept so that later updates can pause and resume the same
            // looping playback.
            bearChaseSndInstance = bearChaseSnd.CreateInstance();

        }

        /// <summary>
        /// Call once per frame, before DrawEnemy. The order matters: EnemyAI moves the enemy using
        /// the previous target, then the seek method picks a new target, collisions and bounds
        /// correct the position, and the animation step fires any attack hit using this update's
        /// attackState and attackPlayer.
        /// </summary>
        public void UpdateEnemy(GameTime gameTime)
        {
            // Elapsed seconds drive only the timers and animation frames; movement steps are per
            // update.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // These reset to Player 1 before EnemyAI runs, so throughout EnemyAI playerToChase is
            // Player 1's position; a seek method can switch to Player 2 only afterward.
            enemyToPlayerDist = Vector2.Distance(enemyPos, Player.PlayerPos);
            playerToChase= Player.PlayerPos; //Default Player1
            attackPlayer = AttackPlayer.Player1; //Default Player1

            // Built from the position as it was before this update's movement.
            enemyCollisionRect = new Rectangle((int)enemyPos.X - 45, (int)enemyPos.Y - 45, 90, 90);

            EnemySpeed();

            // Latches the Death state: EnemyAI is not called while in Death, so nothing here
            // changes the state back.
            if (EnemyHealth <= 0)
            {
                enemyAIState = EnemyAIState.Death;
            }

            if (enemyAIState != EnemyAIState.Death)
            {
                EnemyAI(elapsed);
            }
            // Cave enemies are also tested against the cave's terrain rectangles; main-map enemies
            // are only pushed out of the pick-up zone and clamped to the map.
            if (inCave)
            {
                WhoToSeekInCave();
                EnemyTerrainRectangleCollisions();
                EnemyCaveMapBoundry();
            }
            else
            {
                WhoToSeekMainMap();
                EnemyMapBoundry();
            }

            // Runs last so that an attack hit uses the target just chosen by the seek method.
            UpdateEnemyAnimation(elapsed);
        }
        
        /// <summary>
        /// Each call raises the slowed speed by 0.01 and clamps it to 0..maxEnemySpeedReset. The
        /// clamp also lifts a negative slowedSpeed (a base speed under 2) back to 0 on the first
        /// recovery step. The flag clears on the call after full speed is reached.
        /// </summary>
        void EnemySpeed()
        {
            if (SlowEnemySpeed)
            {
                if (maxEnemySpeed < maxEnemySpeedReset)
                {
                    maxEnemySpeed += 0.01f;
                    maxEnemySpeed = MathHelper.Clamp(maxEnemySpeed, 0f, maxEnemySpeedReset);
                    
                }
                else
                {
                    SlowEnemySpeed = false;
                }
            }
        }

        /// <summary>
        /// Chooses the target for a main-map enemy. The nearest actor is found regardless of its
        /// InCave flag, and that flag is only checked afterward; if the nearest actor is in the
        /// cave, the player is targeted even when another actor is outside.
        /// </summary>
        void WhoToSeekMainMap()
        {
            Vector2 distVec;
            float distanceToActor = 0;

            // distanceToActor starts at 0 and serves as "nothing found yet", so the first actor is
            // always taken and later ones replace it only when strictly closer.
            foreach (Actor actor in actorManager.actorList)
            {
                Vector2 actorVector = new Vector2(actor.actorPos.X, actor.actorPos.Y);

                distVec = actorVector;
                distVec -= enemyPos;
                if (distanceToActor == 0 || distVec.Length() < distanceToActor)
                {
                    closestActor = actor;
                    distanceToActor = distVec.Length();
                }
            }

            // Player 2 wins only when strictly closer; on a tie Player 1 stays the target.
            if (StaticGameVariables.Is2Player)
            {
                enemyToPlayer2Dist = Vector2.Distance(enemyPos, Player2.PlayerPos);

                if (enemyToPlayer2Dist < enemyToPlayerDist)
                {
                    enemyToPlayerDist = enemyToPlayer2Dist;
                    playerToChase = Player2.PlayerPos;
                    attackPlayer = AttackPlayer.Player2;
                }
            }

            // With an empty list the player is the target, and closestActor keeps whatever it held
            // before.
            if (actorManager.actorList.Count > 0)
            {
                if (closestActor != null)
                {
                    if (closestActor.InCave == false)
                    {
                        entityPos = closestActor.actorPos;

                        // An actor is attacked only when strictly closer than the chosen player.
                        // For example, with the player 200 away and the actor 150 away,
                        // attackState becomes AttackActor and entityPos stays on the actor; with
                        // both at 150, the player is chosen.
                        if (enemyToPlayerDist > Vector2.Distance(enemyPos, entityPos))
                        {
                            attackState = AttackState.AttackActor;
                        }
                        else
                        {
                            attackState = AttackState.AttackPlayer;
                            entityPos = playerToChase;
                        }
                    }
                    else
                    {
                        entityPos = playerToChase;
                        attackState = AttackState.AttackPlayer;
                    }
                }
            }
            else
            {
                entityPos = playerToChase;
                attackState = AttackState.AttackPlayer;
            }
            // Outside the main map state the target collapses to the world origin, so EnemyAI then
            // measures its distance to (0, 0).
            if(StaticGameStates.mapState != StaticGameStates.MapState.MainMap)
            {
                entityPos = Vector2.Zero;
            }
        }
        /// <summary>
        /// Mirrors WhoToSeekMainMap for cave enemies: the nearest actor is chosen regardless of
        /// InCave, it becomes the target only when it is in the cave and strictly closer than the
        /// chosen player, and the target is zeroed unless the map state is CaveMap.
        /// </summary>
        void WhoToSeekInCave()
        {
            Vector2 distVec;
            float distanceToActor = 0;

            foreach (Actor actor in actorManager.actorList)
            {
                Vector2 actorVector = new Vector2(actor.actorPos.X, actor.actorPos.Y);

                distVec = actorVector;
                distVec -= enemyPos;
                if (distanceToActor == 0 || distVec.Length() < distanceToActor)
                {
                    closestActor = actor;
                    distanceToActor = distVec.Length();
                }
            }

            if (StaticGameVariables.Is2Player)
            {
                enemyToPlayer2Dist = Vector2.Distance(enemyPos, Player2.PlayerPos);

                if (enemyToPlayer2Dist < enemyToPlayerDist)
                {
                    enemyToPlayerDist = enemyToPlayer2Dist;
                    playerToChase = Player2.PlayerPos;
                    attackPlayer = AttackPlayer.Player2;
                }
            }

            if (actorManager.actorList.Count > 0)
            {
                if (closestActor != null)
                {
                    // Here the actor must be inside the cave to be attacked; an actor outside
                    // makes the player the target.
                    if (closestActor.InCave == true)
                    {
                        entityPos = closestActor.actorPos;

                        if (enemyToPlayerDist > Vector2.Distance(enemyPos, entityPos))
                        {
                            attackState = AttackState.AttackActor;
                        }
                        else
                        {
                            attackState = AttackState.AttackPlayer;
                            entityPos = playerToChase;
                        }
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
                entityPos = playerToChase;
                attackState = AttackState.AttackPlayer;
            }
            // Outside the cave map state entityPos becomes Vector2.Zero, and EnemyAI measures its
            // distance to that on the next update.
            if (StaticGameStates.mapState != StaticGameStates.MapState.CaveMap)
            {
                entityPos = Vector2.Zero;
            }
        }

        /// <summary>
        /// Advances the texture for the current state and direction, and records the direction in
        /// animationControl for DrawEnemy. The sectors by enemyDegrees are: right (-22, 22),
        /// up-right (22, 67), up (67, 112), up-left (112, 157), down-right (-67, -22), down (-112,
        /// -67), down-left (-157, -112). Every other value, including the exact boundary numbers,
        /// falls through to the flipped "Left" branch.
        /// </summary>
        void UpdateEnemyAnimation(float elapsed)
        {
            switch (enemyAIState)
            {
                case EnemyAIState.Wander:
                    flip = SpriteEffects.None;
                    // For example, a heading of 45° falls in the 22..67 test and plays the
                    // up-right run texture; 170° matches no test and plays the right texture
                    // mirrored.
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
                    else if (enemyDegrees < 67 && enemyDegrees > 22)
                    {
                        enemyRunUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157 && enemyDegrees > 112)
                    {
                        enemyRunUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22 && enemyDegrees > -67)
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
                case EnemyAIState.Attack:
                    flip = SpriteEffects.None;

                    // Attack uses the same sector tests as Wander, with the attack textures.
                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        enemyAttackRight.UpdateFrame(elapsed);
                        animationControl = "Right";

                        // The hit is tied to the moment the active attack texture's FrameCountDown
                        // reads 21, so damage is applied from the animation step and not from
                        // EnemyAI.
                        if (enemyAttackRight.FrameCountDown == 21)
                        {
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
                    else if (enemyDegrees < 67 && enemyDegrees > 22)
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
                    else if (enemyDegrees < -22 && enemyDegrees > -67)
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

                        flip = SpriteEffects.FlipHorizontally;
                    }
                    break;
                // Chase shares the run textures with Wander. EnemyAI sets their frame timing from
                // currentEnemySpeed, which is three times higher here, so the same frames play
                // faster.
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
                    else if (enemyDegrees < 67 && enemyDegrees > 22)
                    {
                        enemyRunUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157 && enemyDegrees > 112)
                    {
                        enemyRunUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22 && enemyDegrees > -67)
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
                case EnemyAIState.Idle:
                    flip = SpriteEffects.None;
                    if (enemyDegrees > -22 && enemyDegrees < 22)
                    {
                        enemyIdleRight.UpdateFrame(elapsed);
                        animationControl = "Right";
                    }
                    else if (enemyDegrees < -67 && enemyDegrees > -112)
                    {
                        enemyIdleDown.UpdateFrame(elapsed);
                        animationControl = "Down";
                    }
                    else if (enemyDegrees > 67 && enemyDegrees < 112)
                    {
                        enemyIdleUp.UpdateFrame(elapsed);
                        animationControl = "Up";
                    }
                    else if (enemyDegrees < 67 && enemyDegrees > 22)
                    {
                        enemyIdleUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157 && enemyDegrees > 112)
                    {
                        enemyIdleUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22 && enemyDegrees > -67)
                    {
                        enemyIdleDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    else if (enemyDegrees < -112 && enemyDegrees > -157)
                    {
                        enemyIdleDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    else
                    {
                        enemyIdleRight.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;
                // The death textures keep playing for one second of accumulated elapsed time
                // before removal is flagged; acting on RemoveDeadEnemy is left to the caller.
                case EnemyAIState.Death:
                    flip= SpriteEffects.None;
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
                    else if (enemyDegrees < 67 && enemyDegrees > 22)
                    {
                        enemyDeathUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    else if (enemyDegrees < 157 && enemyDegrees > 112)
                    {
                        enemyDeathUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    else if (enemyDegrees < -22 && enemyDegrees > -67)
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

                    deathPauseCounter += elapsed;
                    if (deathPauseCounter >= 1.0f)
                    {
                        RemoveDeadEnemy = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Draws the frame chosen by the last UpdateEnemyAnimation, picked by state and
        /// animationControl. Each case draws twice: a shadow copy shifted 10 right and 5 up, tinted
        /// black with alpha 80 of 255, then the sprite in white at enemyPos. Both calls use layer
        /// depth 0 and the shared flip and scale.
        /// </summary>
        public void DrawEnemy(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            switch (enemyAIState)
            {
                case EnemyAIState.Wander:
                    // If animationControl matches no case, which is the situation before the first
                    // update while it is still null, nothing is drawn.
                    switch (animationControl)
                    {
                        case "Right":
                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Up":
                            enemyRunUp.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunUp.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpRight":
                            enemyRunUpRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunUpRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpLeft":
                            enemyRunUpLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunUpLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Down":
                            enemyRunDown.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunDown.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownRight":
                            enemyRunDownRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunDownRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownLeft":
                            enemyRunDownLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunDownLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Left":
                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                    }
                    break;
                case EnemyAIState.Attack:
                    switch (animationControl)
                    {
                        case "Right":
                            enemyAttackRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Up":
                            enemyAttackUp.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackUp.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpRight":
                            enemyAttackUpRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackUpRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpLeft":
                            enemyAttackUpLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackUpLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Down":
                            enemyAttackDown.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackDown.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownRight":
                            enemyAttackDownRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackDownRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownLeft":
                            enemyAttackDownLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackDownLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Left":
                            enemyAttackRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyAttackRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                    }
                    break;
                case EnemyAIState.Chase:
                    switch (animationControl)
                    {
                        case "Right":
                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Up":
                            enemyRunUp.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunUp.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpRight":
                            enemyRunUpRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunUpRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpLeft":
                            enemyRunUpLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunUpLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Down":
                            enemyRunDown.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunDown.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownRight":
                            enemyRunDownRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunDownRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownLeft":
                            enemyRunDownLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunDownLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Left":
                            enemyRunRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyRunRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                    }
                    break;
                case EnemyAIState.Idle:
                    switch (animationControl)
                    {
                        case "Right":
                            enemyIdleRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Up":
                            enemyIdleUp.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleUp.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpRight":
                            enemyIdleUpRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleUpRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpLeft":
                            enemyIdleUpLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleUpLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Down":
                            enemyIdleDown.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleDown.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownRight":
                            enemyIdleDownRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleDownRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownLeft":
                            enemyIdleDownLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleDownLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Left":
                            enemyIdleRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyIdleRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                    }
                    break;
                case EnemyAIState.Death:
                    switch (animationControl)
                    {
                        case "Right":
                            enemyDeathRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Up":
                            enemyDeathUp.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathUp.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpRight":
                            enemyDeathUpRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathUpRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "UpLeft":
                            enemyDeathUpLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathUpLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Down":
                            enemyDeathDown.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathDown.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownRight":
                            enemyDeathDownRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathDownRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "DownLeft":
                            enemyDeathDownLeft.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathDownLeft.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                        case "Left":
                            enemyDeathRight.DrawFrame(spriteBatch, new Vector2(enemyPos.X + 10, enemyPos.Y - 5), new Color(0, 0, 0, 80), 0f, enemyScale, flip, 0f);
                            enemyDeathRight.DrawFrame(spriteBatch, enemyPos, Color.White, 0f, enemyScale, flip, 0f);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Chooses the behaviour state from the distance to entityPos using state-dependent
        /// thresholds, then turns and moves the enemy and sets the run animation speed. It runs
        /// before the seek method in UpdateEnemy, so entityPos is the target from the previous
        /// update; on the first update it is (0, 0).
        /// </summary>
        void EnemyAI(float elapsed)
        {
            float localEnemyChaseDistance = enemyChaseDistance;        
            float localEnemyAttackDistance = enemyAttackDistance;

            // Hysteresis widens the threshold of the current state so the state holds. For
            // example, with a chase distance of 500, an attack distance of 100 and a hysteresis of
            // 40: a wandering enemy starts chasing inside 480; a chasing one keeps chasing out to
            // 520 and attacks only inside 80; an attacking one keeps attacking out to 180. Idle
            // gets no adjustment.
            switch (enemyAIState)
            {
                case EnemyAIState.Wander:
                    localEnemyChaseDistance -= enemyHysteresis / 2; break;
                case EnemyAIState.Chase:
                    localEnemyChaseDistance += enemyHysteresis / 2;
                    localEnemyAttackDistance -= enemyHysteresis / 2;
                    break;
                case EnemyAIState.Attack:
                    // The attack band grows by twice the hysteresis, not half, so an attack
                    // persists further out than it began.
                    localEnemyAttackDistance += enemyHysteresis * 2;
                    break;
            }

            float distanceFromEntity = Vector2.Distance(enemyPos, entityPos);

            // Reset so that any state the switch below does not handle leaves the enemy standing
            // still.
            currentEnemySpeed = 0.0f;

            // The volume is derived from the distance to entityPos on every update, whatever the
            // state; the Chase branch may override it from the distance to playerToChase.
            if (!bearChaseSndInstance.IsDisposed)
            {
                AlterBearChaseSound(distanceFromEntity);
            }

            // In two-player mode the enemy only gives up and wanders when both players are at zero
            // health; in single-player mode Player 1's health alone decides. While giving up,
            // wanderTimer does not advance.
            if (StaticGameVariables.Is2Player)
            {
                if (Player.PlayerHealth <= 0 && Player2.PlayerHealth <= 0)
                {
                    enemyAIState = EnemyAIState.Wander;
                }
                else if (distanceFromEntity > localEnemyChaseDistance)
                {
                    // Out of range, the enemy alternates between wander and idle spells. With a
                    // wanderRandom of 6 at 60 updates per second, it wanders until wanderTimer
                    // passes 6 (about 361 updates), then idles until idleTimer passes 2. It then
                    // returns to Wander with wanderTimer at 0, and idleTimer is zeroed on the next
                    // out-of-range update.
                    if(wanderTimer > wanderRandom)
                    {
                        enemyAIState = EnemyAIState.Idle;
                        idleTimer += elapsed;
                    }
                    else
                    {
                        wanderTimer += elapsed;
                        enemyAIState = EnemyAIState.Wander;
                        idleTimer = 0;
                    }
                    // In the update where idling ends, the state is already Wander, so the switch
                    // below moves the enemy in that same update.
                    if(idleTimer > 2.0f)
                    {
                        enemyAIState = EnemyAIState.Wander;
                        wanderTimer = 0.0f;
                    }
                   
                }

                else if (distanceFromEntity > localEnemyAttackDistance)
                {
                    enemyAIState = EnemyAIState.Chase;
                }
                else
                {
                    enemyAIState = EnemyAIState.Attack;
                }
            }
            else
            {
                if (Player.PlayerHealth <= 0)
                {
                    enemyAIState = EnemyAIState.Wander;
                }
                else if (distanceFromEntity > localEnemyChaseDistance)
                {
                    // Same wander and idle cycle as the two-player branch.
                    if (wanderTimer > wanderRandom )
                    {
                        enemyAIState = EnemyAIState.Idle;
                        idleTimer += elapsed;
                    }
                    else
                    {
                        
                        wanderTimer += elapsed;                        
                        enemyAIState = EnemyAIState.Wander;
                        idleTimer = 0;
                    }
                    if (idleTimer > 2.0f)
                    {
                        enemyAIState = EnemyAIState.Wander;
                        wanderTimer = 0.0f;
                    }                
                }                
                else if (distanceFromEntity > localEnemyAttackDistance)
                {
                    enemyAIState = EnemyAIState.Chase;
                }
                else
                {
                    enemyAIState = EnemyAIState.Attack;
                }
            }

            switch (enemyAIState)
            {
                case EnemyAIState.Wander:
                    // The wanderDirection and enemyOrientation fields are passed by ref, so the
                    // random walk carries over between updates.
                    Wander(enemyPos, ref wanderDirection, ref enemyOrientation, enemyTurnSpeed);
                    currentEnemySpeed = maxEnemySpeed;
                    // Wander is the only state that pauses the chase sound outright; Attack and
                    // Idle leave it as it was.
                    bearChaseSndInstance.Pause();
                    break;
                case EnemyAIState.Attack:
                    // Speed is zero, and the facing stays as it was on the last Chase update, so
                    // the heading, and with it the attack sector, is frozen during the attack.
                    currentEnemySpeed = 0.0f;
                    break;
                case EnemyAIState.Chase:
                    // After a collision push, the enemy steers toward playerToChase (Player 1's
                    // position at this point) until evadeTimer runs out, and the sound logic is
                    // skipped.
                    if (evadeTimer > 0.0f)
                    {
                        evadeTimer -= 0.05f;

                        enemyOrientation = TurnToFace(enemyPos, playerToChase, enemyOrientation, enemyTurnSpeed);
                    }
                    else
                    {
                        // The sound plays for up to 3 seconds of chase time, then pauses until
                        // bearChaseTimerReset passes a limit between 2 and 5. The limit is drawn
                        // anew on every update, not once per pause.
                        if (bearChaseSndTimer < 3.0f)
                        {
                            BearChaseSound();
                            bearChaseSndTimer += elapsed;
                        }
                        else
                        {
                            bearChaseSndInstance.Pause();
                            bearChaseTimerReset += elapsed;
                            if (bearChaseTimerReset >= Engine.RandomBetween(2.0f, 5.0f))
                            {
                                bearChaseSndTimer = 0.0f;
                                bearChaseTimerReset = 0.0f;
                            }
                        }
                        // Runs after AlterBearChaseSound, so in this branch the volume follows the
                        // distance to playerToChase.
                        AlterPlayerToBearChaseSound();

                        // The 0.05 steps can leave evadeTimer slightly below zero; this clears
                        // that remainder.
                        evadeTimer = 0.0f;

                        enemyOrientation = TurnToFace(enemyPos, entityPos, enemyOrientation, enemyTurnSpeed);
                    }

                    // Chasing moves at three times maxEnemySpeed, so a hit that lowers
                    // maxEnemySpeed also slows the chase.
                    currentEnemySpeed = maxEnemySpeed *3;
                    break;
                case EnemyAIState.Idle:
                    // Redrawn on every Idle update, so the value in effect when wandering resumes
                    // is the one drawn on the last idle update.
                    wanderRandom = Engine.Random.Next(5, randomWanderSeed);

                    currentEnemySpeed = 0.0f;
                    break;
                         
            }

            // A unit vector from the orientation; the position then advances by it times the
            // chosen per-update speed.
            heading = new Vector2((float)Math.Cos(enemyOrientation), (float)Math.Sin(enemyOrientation));

            enemyPos += heading * currentEnemySpeed;

            // Y is negated because screen Y grows downward. For example, an orientation of -π/2
            // gives a heading of (0, -1), moving up the screen; atan2(1, 0) is 90°, which selects
            // the "Up" sector.
            enemyAngle = (float)Math.Atan2(-heading.Y, heading.X);
            enemyDegrees = MathHelper.ToDegrees(enemyAngle);

            // For example, a chase speed of 6 gives 120 frames per second, a TimePerFrame of about
            // 0.0083. At speed 0, the float division yields positive infinity instead of throwing.
            // Only the run textures are retimed; the attack, idle and death textures keep their
            // load-time timing.
            frameRate = currentEnemySpeed * 20;

            enemyRunUp.TimePerFrame = 1f / (frameRate);
            enemyRunUpRight.TimePerFrame = 1f / (frameRate);
            enemyRunRight.TimePerFrame = 1f / (frameRate);
            enemyRunDownRight.TimePerFrame = 1f / (frameRate);
            enemyRunDown.TimePerFrame = 1f /( frameRate);
            enemyRunDownLeft.TimePerFrame = 1f /( frameRate);
            enemyRunUpLeft.TimePerFrame = 1f /( frameRate);
        }

        /// <summary>
        /// Volume computed by the Alter methods and the fade-out. It reaches the sound instance
        /// only when BearChaseSound runs.
        /// </summary>
        float bearChaseVol;

        /// <summary>
        /// Starts the looping sound from Stopped with the current volume and the pitch, or, in any
        /// other state, pushes the current volume and resumes it.
        /// </summary>
        void BearChaseSound()
        {
            if (bearChaseSndInstance.State == SoundState.Stopped)
            {
                bearChaseSndInstance.Volume = bearChaseVol;
                bearChaseSndInstance.IsLooped = true;
                bearChaseSndInstance.Play();
                bearChaseSndInstance.Pitch = audioPitch;
            }
            else
            {
                bearChaseSndInstance.Volume = bearChaseVol;
                bearChaseSndInstance.Resume();
            }
        }

        /// <summary>
        /// Sets bearChaseVol from the distance to the target unless a fade-out is under way. From
        /// 300 outward the volume is 1 minus the distance over 1000, clamped to 0..0.7; closer than
        /// 300 it is a flat 0.7. For example, 500 gives 0.5, 300 gives 0.7, and 1000 or more gives
        /// 0, which pauses the sound.
        /// </summary>
        void AlterBearChaseSound(float distanceFromEntity)
        {
            if (bearChaseFadeOut == false)
            {
                if (distanceFromEntity >= 300)
                {
                    bearChaseVol = 1 - distanceFromEntity / 1000;
                    bearChaseVol = MathHelper.Clamp(bearChaseVol, 0, 0.7f);
                }
                else
                {
                    bearChaseVol = 0.7f;
                }
                if (bearChaseVol <= 0)
                {
                    bearChaseSndInstance.Pause();
                }
            }
            else
            {
                // During a fade-out, this runs on every update and again in
                // AlterPlayerToBearChaseSound during a chase, so the volume can drop by 0.2 per
                // update.
                BearChaseFadeOut();
            }
        }

        /// <summary>
        /// Same volume curve as AlterBearChaseSound, measured to playerToChase instead of the
        /// current target point.
        /// </summary>
        void AlterPlayerToBearChaseSound()
        {
            float distanceFromPlayerToChase = Vector2.Distance(enemyPos, playerToChase);
            if (bearChaseFadeOut == false)
            {
                if (distanceFromPlayerToChase >= 300)
                {
                    bearChaseVol = 1 - distanceFromPlayerToChase / 1000;
                    bearChaseVol = MathHelper.Clamp(bearChaseVol, 0, 0.7f);
                }
                else
                {
                    bearChaseVol = 0.7f;
                }
                if (bearChaseVol <= 0)
                {
                    bearChaseSndInstance.Pause();
                }
            }
            else
            {
                BearChaseFadeOut();
            }
        }

        /// <summary>
        /// From 0.7, a fade-out reaches 0 after seven steps; the clamp keeps the volume from going
        /// negative.
        /// </summary>
        void BearChaseFadeOut()
        {
            bearChaseVol -= 0.1f;
            bearChaseVol = MathHelper.Clamp(bearChaseVol, 0, 1);
        }

        /// <summary>
        /// Random-walk steering: it jitters the wander direction, turns part of the way toward it,
        /// then pulls the facing back toward wanderFocusPoint with a force that grows with the
        /// square of the distance from that point. It changes only the orientation and direction;
        /// EnemyAI applies the speed.
        /// </summary>
        void Wander(Vector2 position, ref Vector2 wanderDirection, ref float orientation, float turnSpeed)
        {
            // Each component gets a uniform random nudge between -0.25 and 0.25 before
            // normalising, so the direction drifts instead of jumping.
            wanderDirection.X += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());
            wanderDirection.Y += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());

            // Normalize would divide by zero on a zero vector, so that case is left as it is.
            if (wanderDirection != Vector2.Zero)
            {
                wanderDirection.Normalize();
            }

            // Turns toward the jittered direction at 15% of the normal turn speed, so wandering
            // curves gently.
            orientation = TurnToFace(position, position + wanderDirection, orientation, 0.15f * turnSpeed);

            float distanceFromPoint = Vector2.Distance(wanderFocusPoint, position);

            // The smaller coordinate of the focus point sets the scale. For example, with a focus
            // of (1000, 800) the scale is 800: at 400 away the ratio is 0.5 and the pull is 0.075
            // × turnSpeed; at 800 away it is 0.3 × turnSpeed. A zero coordinate makes the ratio
            // infinite, and the enemy then turns straight at the point.
            float maxDistFromCenter = Math.Min(wanderFocusPoint.Y, wanderFocusPoint.X);
            float distanceFromCenterAmount = distanceFromPoint / maxDistFromCenter;

            float turnForceTowardsCenter = 0.3f * distanceFromCenterAmount * distanceFromCenterAmount * turnSpeed;

            orientation = TurnToFace(position, wanderFocusPoint, orientation, turnForceTowardsCenter);
        }

        /// <summary>
        /// Returns currentAngle moved toward the direction from position to faceThis by at most
        /// turnSpeed radians, taking the shorter way round. For example, from 170° toward -170° the
        /// raw difference of -340° wraps to +20°, so the turn crosses 180° instead of sweeping
        /// back.
        /// </summary>
        static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            float desiredAngle = (float)Math.Atan2(y, x);
            // Wrapping before the clamp makes the clamp limit the shortest turn, not the raw
            // subtraction.
            float difference = WrapAngle(desiredAngle - currentAngle);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return WrapAngle(currentAngle + difference);
        }

        /// <summary>
        /// Brings any angle into -π..π by adding or subtracting whole turns; the loops handle
        /// angles that are several turns out.
        /// </summary>
        static float WrapAngle(float radians)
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

        /// <summary>
        /// Called from the attack animation on the hit frame. It plays the attack sound, then drops
        /// maxEnemySpeed to slowedSpeed and starts recovery; each hit restarts recovery from the
        /// slowed value. Damage then goes to the player chosen by attackPlayer, or to closestActor.
        /// </summary>
        void EntityAttacked()
        {
            audioManager.PlaySound("BearAttack");
            SlowEnemySpeed = true;
            maxEnemySpeed = slowedSpeed;

            switch (attackState)
            {
                case AttackState.AttackPlayer:
                    if (attackPlayer == AttackPlayer.Player1)
                    {
                        // Player health is reduced without a lower bound here; the attacked flags
                        // set alongside it are not cleared anywhere in this class.
                        Player.PlayerHealth = Player.PlayerHealth - playerHitDamage;
                        StaticGameVariables.PlayerAttacked = true;
                        StaticGameVariables.PlayerAttackedVibratorEnemy = true;
                    }
                    else
                    {
                        Player2.PlayerHealth = Player2.PlayerHealth - playerHitDamage;
                        StaticGameVariables.Player2Attacked = true;
                        StaticGameVariables.Player2AttackedVibratorEnemy = true;
                    }
                    break;
                case AttackState.AttackActor:
                    // The actor is only damaged while actorList has entries and closestActor is
                    // set.
                    if (actorManager.actorList.Count > 0)
                    {
                        if (closestActor != null)
                        {
                            closestActor.ActorHealth = closestActor.ActorHealth - actorHitDamage;
                        }                        
                    }
                    break;
            }
        }

        /// <summary>
        /// Pushes the enemy out of each cave terrain rectangle in turn. Every test uses the
        /// rectangle built at the start of the update, so pushes from several overlaps add up
        /// instead of being rechecked against the moved position.
        /// </summary>
        void EnemyTerrainRectangleCollisions()
        {
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect1);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect2);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect21);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect22);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect23);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect24);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect3);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect4);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect5);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect6);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect7);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect8);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect9);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect10);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect11);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect12);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect13);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect14);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect15);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRect16);

            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB1);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB2);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB3);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB4);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB5);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB6);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB7);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectB8);
           
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC1);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC2);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC3);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC4);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC5);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC6);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC7);
            Collision(enemyCollisionRect, Terrain.caveMapCollisionRectC8);

         
        }

        /// <summary>
        /// When the two rectangles overlap, the enemy is shifted by the vector from
        /// GameplayScreen.CalcualteMinimumTranslationDistance, and evadeTimer is set to 1.
        /// </summary>
        void Collision(Rectangle Rect1, Rectangle Rect2)
        {
            if (Rect1.Intersects(Rect2))
            {
                // Setting the timer to 1 makes the next Chase updates steer toward playerToChase
                // instead of the target for about 20 Chase updates; an overlap on every update
                // keeps resetting it.
                evadeTimer = 1;
                Vector2 translation = GameplayScreen.CalcualteMinimumTranslationDistance(Rect1, Rect2);
                enemyPos += translation;
            }
        }

        /// <summary>
        /// Clamps the cave enemy's position to a fixed margin: X from 200 up to TotalMapWidth minus
        /// 940, Y from 800 up to TotalMapHeight minus 940, where 90 is the collision box size. For
        /// example, with a TotalMapHeight of 3000, Y is held at or below 2060. It runs after the
        /// terrain pushes, so the bounds take precedence.
        /// </summary>
        void EnemyCaveMapBoundry()
        {
            if (enemyPos.X < 200)
            {
                enemyPos.X = 200;
            }
            if (enemyPos.Y < 800)
            {
                enemyPos.Y = 800;
            }

            if (enemyPos.Y > Terrain.TotalMapHeight - 850- enemyCollisionRect.Height)
            {
                enemyPos.Y = Terrain.TotalMapHeight - 850-enemyCollisionRect.Height;

            }
            if (enemyPos.X > Terrain.TotalMapWidth - enemyCollisionRect.Width-850)
            {
                enemyPos.X = Terrain.TotalMapWidth - enemyCollisionRect.Width-850;
            }
        }

        /// <summary>
        /// For a main-map enemy, pushes it out of the pick-up zone first, then clamps the position
        /// to 0 through the map size minus the 90-pixel box. For example, with a TotalMapWidth of
        /// 3000, X stays at or below 2910.
        /// </summary>
        void EnemyMapBoundry()
        {

            // The pick-up zone push also sets evadeTimer, like the cave terrain collisions.
            Collision(enemyCollisionRect, Terrain.pickUpZoneCollisionRect);

            if (enemyPos.X < 0)
            {
                enemyPos.X = 0;
            }
            if (enemyPos.Y < 0)
            {
                enemyPos.Y = 0;
            }

            if (enemyPos.Y > Terrain.TotalMapHeight - enemyCollisionRect.Height)
            {
                enemyPos.Y = Terrain.TotalMapHeight - enemyCollisionRect.Height;

            }
            if(enemyPos.X > Terrain.TotalMapWidth - enemyCollisionRect.Width)
            {
                enemyPos.X = Terrain.TotalMapWidth - enemyCollisionRect.Width;
            }
        }
    }
}
