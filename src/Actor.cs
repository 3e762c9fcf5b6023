/*
 * Simulates one rescuable person. It loads that person's directional run, idle, wave and death
 * sprite sheets, then each frame picks a behaviour state from distances to the players, enemies
 * and shelter, moves, and draws itself with a shadow and a health bar. UpdateActor runs each frame
 * in a fixed order: collision rectangles, health bar and speed recovery, pick-up zone check,
 * ActorAI, boundary or cave-wall correction, then animation. ActorAI writes actorState,
 * actorOrientation and actorPos, and UpdateActorAnimation turns the resulting heading into the
 * animationControl key that DrawActor switches on. Removal is only signalled, through
 * removeDeadActor and removeRescuedActor.
 */
using System;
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
    /// Per-person state lives in instance fields. Player positions, map size, helicopter state,
    /// terrain rectangles and game-wide counters are read and written through static members of
    /// other classes, so every actor sees and changes the same shared values.
    /// </summary>
    public class Actor
    {
        #region Actor States
        /// <summary>
        /// ActorAI picks one of these states each frame from distances. UpdateActorAnimation and
        /// DrawActor both switch on it to choose which sprite sheet to advance and draw. Death is
        /// kept while ActorHealth stays at or below zero, because UpdateActor re-imposes it every
        /// frame and stops calling ActorAI.
        /// </summary>
        public enum ActorState
        {
            Chasing = 0,
            Evade = 1,
            Idle = 2,
            SeekShelter = 3,
            FoundShelter = 4,
            Rescue = 5,
            Death = 6,
        }
        /// <summary>
        /// Outdoor actors start by looking for shelter, and LoadContent switches cave actors to
        /// Idle. ActorAI reassigns this on every update except while in Rescue away from the
        /// basket, and it is skipped entirely in Death. An outside assignment of any other state
        /// therefore lasts only one frame, while an outside Death sticks.
        /// </summary>
        public ActorState actorState = ActorState.SeekShelter;
        #endregion

        #region Declarations
        Game game;
        SpriteBatch spriteBatch;
        ContentManager content;
        /// <summary>
        /// Taken from game.Services. Its only use here is playing the RescueStart cue when an actor
        /// starts chasing.
        /// </summary>
        AudioManager audioManager;
        /// <summary>
        /// Supplies enemyNestList, each nest with a caveEnemyList, and enemyList. ActorAI scans
        /// both every frame to find the nearest bug and the nearest bear.
        /// </summary>
        ActorManager actorManager;
        SpriteFont font;
        Rectangle titleSafeArea;
        Texture2D testRect;
        /// <summary>
        /// The ShelterRect of the nearest tree, refreshed on every frame that reaches the shelter
        /// search. When it overlaps ActorCollisionRect, SeekShelter turns into FoundShelter.
        /// </summary>
        Rectangle shelterRect;
        /// <summary>
        /// Offset from actorPos to the nearest tree's bottom centre, not an absolute position. Only
        /// its length is used, as the running best distance during the search.
        /// </summary>
        Vector2 closestTree;
        /// <summary>
        /// Index into FrontOfPlayer.Trees, kept between frames. The SeekShelter case of the state
        /// switch reads it to steer, so it must stay valid for that array.
        /// </summary>
        int treeIndex;
        /// <summary>
        /// Position of whichever player is nearer this frame. Chasing steers to it, and Evade
        /// steers to it while evadeTimer is positive.
        /// </summary>
        Vector2 playerToChase;
        /// <summary>
        /// Running sheets for seven headings. Leftward movement reuses actorRight drawn with
        /// SpriteEffects.FlipHorizontally, so there is no left sheet.
        /// </summary>
        AnimatedTexture actorUp, actorUpRight, actorRight, actorDownRight, actorDown, actorDownLeft, actorUpLeft;
        /// <summary>
        /// Standing poses for the same seven headings, plus idleWave, which is the only sheet
        /// FoundShelter draws.
        /// </summary>
        AnimatedTexture idleUp, idleUpRight, idleRight, idleDownRight, idleDown, idleDownLeft, idleUpLeft, idleWave;
        AnimatedTexture actorDeath;
        /// <summary>
        /// Heading key written by UpdateActorAnimation and matched by DrawActor: Right, Up,
        /// UpRight, UpLeft, Down, DownRight, DownLeft or Left. Only InjuredMan sets it at load. A
        /// null or unmatched key makes DrawActor draw no body for that frame, though the health bar
        /// still appears.
        /// </summary>
        public string animationControl;
        /// <summary>
        /// Set to FlipHorizontally only together with the Left key. Directional states reset it to
        /// None first, while FoundShelter and Death leave it unchanged, so a death that follows
        /// leftward movement is drawn mirrored.
        /// </summary>
        SpriteEffects flip;
        /// <summary>
        /// One-shot latch for the RescueStart sound. Chasing plays the sound and clears the latch.
        /// Evade, SeekShelter, or ten seconds of accumulated idling in a cave set it again, so the
        /// sound plays at the start of a chase rather than on every chasing frame.
        /// </summary>
        bool playRescueStart = true;
        /// <summary>
        /// Seconds spent on the paused last death frame. Reaching 1 raises removeDeadActor and the
        /// kill counters.
        /// </summary>
        float deathPauseCounter;
        /// <summary>
        /// Seconds of Idle in a cave. It is only cleared when it reaches 10, so time from separate
        /// idle spells adds up.
        /// </summary>
        float caveIdleTimer;
        /// <summary>
        /// True when any nest currently holds at least one cave enemy. It decides whether
        /// bugToEvade is a real enemy position or Vector2.Zero.
        /// </summary>
        bool bugsHere;
        /// <summary>
        /// Nest and enemy indices of the nearest cave enemy, found by the nested scan in ActorAI
        /// and used straight after it to read that enemy's position.
        /// </summary>
        int caveEnemyIndex;
        int enemyNestIndex;
        Vector2 closestCaveEnemy;
        /// <summary>
        /// Index of the nearest entry in actorManager.enemyList. It is only read when the list is
        /// non-empty.
        /// </summary>
        int bearEnemyIndex;
        Vector2 closestBearEnemy;

        /// <summary>
        /// Whichever of bugToEvade or bearToEvade triggered Evade. The Evade case steers toward the
        /// point mirrored from it through actorPos.
        /// </summary>
        Vector2 entityToEvade;
        Vector2 bugToEvade;
        Vector2 bearToEvade;
        /// <summary>
        /// Set to 1 whenever a boundary clamp moves the actor. While it is positive, Evade steers
        /// toward the nearer player instead of away from the threat. It falls by 0.05 per Evade
        /// update, so the detour lasts about 20 updates, and it does not fall in any other state.
        /// </summary>
        float evadeTimer;
        /// <summary>
        /// Selects cave rules: an Idle start state, bug and bear evasion with no shelter seeking,
        /// cave-wall collisions, and the cave boundary instead of the full-map one.
        /// </summary>
        public bool InCave = false;
        /// <summary>
        /// When false, DrawActor draws nothing, not even the health bar. Updating carries on
        /// regardless.
        /// </summary>
        public bool drawActor = true;
        #endregion

        #region Gameplay Declarations
        /// <summary>
        /// Heading in radians with the Y component negated, so positive angles point up the screen.
        /// It is converted into actorDegrees for sprite selection.
        /// </summary>
        float actorAngle;
        /// <summary>
        /// Heading in degrees from -180 to 180, where 90 means up the screen. UpdateActorAnimation
        /// splits this range into eight sprite directions.
        /// </summary>
        public float actorDegrees;
        /// <summary>
        /// At zero or below, UpdateActor forces Death. Any drop below the last recorded value
        /// shrinks the bar and slows the actor.
        /// </summary>
        public float ActorHealth;
        public bool removeDeadActor;
        public bool removeRescuedActor;
        public bool rescueThisActor;
        /// <summary>
        /// Body rectangle rebuilt from actorPos at the start of every UpdateActor. It is used for
        /// the pick-up zone, shelter and basket tests and for the full-map bounds.
        /// </summary>
        public Rectangle ActorCollisionRect;
        /// <summary>
        /// Narrow rectangle at the actor's feet, tested against cave walls. It is only built for
        /// types other than InjuredChild.
        /// </summary>
        Rectangle actorTerrainCollisionRect;
        float rotation, scale;
        public string actorType;
        public Vector2 actorPos;
        /// <summary>
        /// Run animation rate in frames per second, ten times the current speed.
        /// </summary>
        float frameRate;
        /// <summary>
        /// Pixels moved per update, not per second. ActorAI zeroes it each frame and each state
        /// sets its own value.
        /// </summary>
        float currentActorSpeed;
        /// <summary>
        /// Raised by ChangeHealthBarWidth on damage, and cleared by ActorSpeed once maxActorSpeed
        /// has climbed back to maxActorSpeedReset.
        /// </summary>
        public bool SlowActorSpeed = false;
        /// <summary>
        /// maxActorSpeedReset remembers the constructed top speed. slowedSpeed is one pixel per
        /// update below it, so a top speed of 3 drops to 2 after a hit.
        /// </summary>
        public float maxActorSpeedReset, slowedSpeed;
        /// <summary>
        /// Facing in radians, measured with Math.Atan2 in screen coordinates where Y grows
        /// downward. It is kept within -pi to pi by WrapAngle and changed only through TurnToFace.
        /// </summary>
        float actorOrientation;
        public float maxActorSpeed;
        float actorTurnSpeed;
        /// <summary>
        /// Base radius for reacting to the player. Beyond it the actor evades, shelters or idles;
        /// inside it the actor chases, unless the player is within actorCaughtDistance. ActorAI
        /// widens or narrows this radius by actorHysteresis depending on the current state.
        /// </summary>
        public float actorChaseDistance;
        /// <summary>
        /// Base radius within which a nearby player makes the actor stand Idle instead of chasing.
        /// </summary>
        float actorCaughtDistance;
        /// <summary>
        /// Margin used to bias both radii toward the current state, so an actor sitting near a
        /// threshold does not switch states every frame.
        /// </summary>
        float actorHysteresis;
        /// <summary>
        /// Pixel offset added to both coordinates of the shelter target, so actors given different
        /// values head for different points under the same tree.
        /// </summary>
        int actorShelterRandomSeed;
        public bool actorInDistress = false;
        public float bloodSplotchScale;
        /// <summary>
        /// Latched on the first frame the actor overlaps the inset basket, so the rescue counters
        /// rise only once. It is cleared on any Rescue frame spent away from the basket. While it
        /// is set, a Rescue actor is drawn with standing sprites.
        /// </summary>
        public bool isCollidingBasket = false;
        public float ankhScale = 1.0f;
        /// <summary>
        /// Inset copy of the basket, set by ActorRescue. The actor steers to its centre and is
        /// snapped onto it on contact.
        /// </summary>
        public Rectangle basketRect = new Rectangle(0, 0, 0, 0);
        Vector2 basketPos = new Vector2(0f, 0f);
        /// <summary>
        /// Horizontal offset from the basket's left edge where the actor is placed on contact.
        /// Random.Next excludes its upper bound, so the value lies between 10 and 69.
        /// </summary>
        int randomPosOnBasket;
        #endregion

        #region HealthBar Declarations
        /// <summary>
        /// Health value the bar has finished shrinking to. A lower ActorHealth starts another
        /// shrink.
        /// </summary>
        float oldActorHealth;
        /// <summary>
        /// Width in pixels currently shown, measured from the left of the texture. It falls by one
        /// pixel per update toward newHealthBarWidth.
        /// </summary>
        int oldHealthBarWidth;
        /// <summary>
        /// Target width for the current health: ActorHealth times healthBarIndex.
        /// </summary>
        float newHealthBarWidth;
        /// <summary>
        /// Pixels of bar per point of health, fixed at load from the texture width and the starting
        /// health.
        /// </summary>
        float healthBarIndex;
        Vector2 healthBarPos;
        public Texture2D healthBarTex;
        /// <summary>
        /// Source rectangle whose width is the visible part of the bar.
        /// </summary>
        public Rectangle healthBarSourceRect;
        int healthBarWidthReset;
        /// <summary>
        /// Bar tint. It starts opaque blue, and each pixel of shrink moves 4 from blue to red.
        /// </summary>
        public byte red, blue, green, alpha;
        #endregion

        /// <summary>
        /// Stores the tuning values, derives the speed limits, fetches shared services and loads
        /// textures at once. SpriteBatch, ContentManager and AudioManager must already be
        /// registered in game.Services, and actorType must match a LoadContent case.
        /// </summary>
        public Actor(Game game, ActorManager actorManager, string actorType, Vector2 actorPos, bool InCave, 
                     float ActorHealth, float maxActorSpeed, float actorTurnSpeed, float actorChaseDistance, 
                     float actorCaughtDistance, float actorHysteresis, int actorShelterRandomSeed)
        {
            this.game = game;
            this.actorManager = actorManager;
            this.actorType = actorType;
            this.actorPos = actorPos;
            this.InCave = InCave;
            this.ActorHealth = ActorHealth;
            this.maxActorSpeed = maxActorSpeed;
            this.actorTurnSpeed = actorTurnSpeed;
            this.actorChaseDistance = actorChaseDistance;
            this.actorCaughtDistance = actorCaughtDistance;
            this.actorHysteresis = actorHysteresis;
            this.actorShelterRandomSeed = actorShelterRandomSeed;

            // Captured before any damage, so ActorSpeed has a ceiling to climb back to.
            maxActorSpeedReset = maxActorSpeed;
            slowedSpeed = maxActorSpeed - 1f;

            // Each cast assumes the service was registered under its own type. A missing service
            // gives null here and fails on first use.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

            // Textures are loaded from the constructor, so an Actor can be drawn as soon as it
            // exists.
            LoadContent();
        }
        /// <summary>
        /// Builds the sprite set for actorType and prepares the health bar. Every case creates the
        /// same sixteen AnimatedTexture instances: seven run, seven idle, one wave and one death.
        /// An unmatched type leaves all of them null, and later updates fail on them.
        /// </summary>
        public void LoadContent()
        {
            testRect = content.Load<Texture2D>("Background/Map/WorldRectangle");
            font = content.Load<SpriteFont>("Fonts/DayRoman36");

            titleSafeArea = new Rectangle(game.GraphicsDevice.Viewport.TitleSafeArea.Left,
                                 game.GraphicsDevice.Viewport.TitleSafeArea.Top,
                                 game.GraphicsDevice.Viewport.TitleSafeArea.Width,
                                 game.GraphicsDevice.Viewport.TitleSafeArea.Height);
            // Every sheet shares rotation 0 and scale 1. The same scale is passed to each
            // DrawFrame call in DrawActor.
            rotation = 0;
            scale = 1;
            // (90, 90) is half of the 180 by 180 values that every Load call below uses. This
            // point is handed to each AnimatedTexture constructor.
            Vector2 centreOfImage = new Vector2(90);
            // Used instead of centreOfImage only for the death sheets of RedHead, GroupFather and
            // GroupMother.
            Vector2 centreOfDeathImage = new Vector2(38, 0);
            // Most cases repeat one pattern with a different content folder: run sheets loaded
            // with 30, 30, idle sheets with 1, 1 and the wave with 16, 15. Types differ in the
            // folder, the wave asset name, and the death sheet's arguments and centre point.
            switch (actorType)
            {
                #region RedHead
                // RedHead's death sheet uses the (38, 0) centre with 10, 15.
                case "RedHead":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        // The seven run sheets share identical arguments and differ only in asset
                        // name.
                        actorUp.Load(content, "redhead/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "redhead/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "redhead/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "redhead/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "redhead/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "redhead/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "redhead/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "redhead/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "redhead/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "redhead/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "redhead/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "redhead/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "redhead/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "redhead/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        // RedHead's wave asset is named IdleWave.
                        idleWave.Load(content, "redhead/IdleWave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfDeathImage, rotation, scale);
                        actorDeath.Load(content, "redhead/Death", 10, 15, 180, 180);
                        break;
                    }
                #endregion
                #region BoyScout
                // BoyScout's death sheet uses the normal centre with 20, 20.
                case "BoyScout":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "BoyScout/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "BoyScout/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "BoyScout/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "BoyScout/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "BoyScout/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "BoyScout/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "BoyScout/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "BoyScout/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "BoyScout/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "BoyScout/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "BoyScout/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "BoyScout/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "BoyScout/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "BoyScout/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "BoyScout/IdleWave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "BoyScout/Death", 20, 20, 180, 180);
                        break;
                    }
                #endregion
                #region GirlScout
                // GirlScout is loaded exactly like BoyScout, from its own folder.
                case "GirlScout":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "GirlScout/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "GirlScout/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "GirlScout/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "GirlScout/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "GirlScout/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "GirlScout/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "GirlScout/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "GirlScout/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "GirlScout/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "GirlScout/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "GirlScout/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "GirlScout/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "GirlScout/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "GirlScout/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "GirlScout/IdleWave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "GirlScout/Death", 20, 20, 180, 180);
                        break;
                    }
                #endregion
                #region GroupFather
                // GroupFather's wave asset is named Wave rather than IdleWave, and its death sheet
                // uses the (38, 0) centre with 10, 15.
                case "GroupFather":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "GroupFather/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "GroupFather/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "GroupFather/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "GroupFather/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "GroupFather/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "GroupFather/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "GroupFather/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "GroupFather/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "GroupFather/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "GroupFather/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "GroupFather/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "GroupFather/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "GroupFather/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "GroupFather/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "GroupFather/Wave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfDeathImage, rotation, scale);
                        actorDeath.Load(content, "GroupFather/Death", 10, 15, 180, 180);
                        break;
                    }
                #endregion
                #region GroupMother
                // GroupMother matches GroupFather apart from the folder.
                case "GroupMother":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "GroupMother/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "GroupMother/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "GroupMother/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "GroupMother/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "GroupMother/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "GroupMother/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "GroupMother/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "GroupMother/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "GroupMother/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "GroupMother/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "GroupMother/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "GroupMother/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "GroupMother/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "GroupMother/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "GroupMother/Wave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfDeathImage, rotation, scale);
                        actorDeath.Load(content, "GroupMother/Death", 10, 15, 180, 180);
                        break;
                    }
                #endregion
                #region GroupSon
                // GroupSon uses the Wave asset name like the parents, but takes BoyScout's death
                // arguments and centre.
                case "GroupSon":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "GroupSon/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "GroupSon/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "GroupSon/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "GroupSon/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "GroupSon/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "GroupSon/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "GroupSon/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "GroupSon/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "GroupSon/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "GroupSon/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "GroupSon/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "GroupSon/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "GroupSon/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "GroupSon/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "GroupSon/Wave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "GroupSon/Death", 20, 20, 180, 180);
                        break;
                    }
                #endregion
                #region GroupDaughter
                // GroupDaughter matches GroupSon apart from the folder.
                case "GroupDaughter":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "GroupDaughter/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "GroupDaughter/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "GroupDaughter/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "GroupDaughter/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "GroupDaughter/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "GroupDaughter/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "GroupDaughter/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "GroupDaughter/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "GroupDaughter/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "GroupDaughter/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "GroupDaughter/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "GroupDaughter/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "GroupDaughter/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "GroupDaughter/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "GroupDaughter/Wave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "GroupDaughter/Death", 20, 20, 180, 180);
                        break;
                    }
                #endregion
                #region InjuredChild
                // InjuredChild reuses a set of still direction images in every slot, including
                // run, wave and death, all loaded with 1, 1. ActorAI never updates its
                // actorDegrees, so unless other code sets that field it stays at 0 and the
                // directional states key it as Right.
                case "InjuredChild":
                    {
                        centreOfImage = new Vector2(90);
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "InjuredChild/Up", 1, 1, 180, 180);
                        actorUpRight.Load(content, "InjuredChild/UpRight", 1, 1, 180, 180);
                        actorRight.Load(content, "InjuredChild/Right", 1, 1, 180, 180);
                        actorDownRight.Load(content, "InjuredChild/DownRight", 1, 1, 180, 180);
                        actorDown.Load(content, "InjuredChild/Down", 1, 1, 180, 180);
                        actorDownLeft.Load(content, "InjuredChild/DownLeft", 1, 1, 180, 180);
                        actorUpLeft.Load(content, "InjuredChild/UpLeft", 1, 1, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        // The idle slots load the same assets as the run slots above.
                        idleUp.Load(content, "InjuredChild/Up", 1, 1, 180, 180);
                        idleUpRight.Load(content, "InjuredChild/UpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "InjuredChild/Right", 1, 1, 180, 180);
                        idleDownRight.Load(content, "InjuredChild/DownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "InjuredChild/Down", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "InjuredChild/DownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "InjuredChild/UpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        // The wave and death slots also reuse direction images, so FoundShelter
                        // and Death show a still pose for this type.
                        idleWave.Load(content, "InjuredChild/Up", 1, 1, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "InjuredChild/DownRight", 1, 1, 180, 180);
                        break;
                    }
                #endregion
                #region InjuredMan
                // InjuredMan loads full run and wave sheets, and it is the only type whose
                // animationControl is preset.
                case "InjuredMan":
                    {
                        centreOfImage = new Vector2(90);
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "InjuredMan/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "InjuredMan/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "InjuredMan/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "InjuredMan/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "InjuredMan/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "InjuredMan/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "InjuredMan/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "InjuredMan/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "InjuredMan/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "InjuredMan/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "InjuredMan/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "InjuredMan/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "InjuredMan/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "InjuredMan/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "InjuredMan/Wave", 16, 15, 180, 180);

                        // Gives DrawActor a matching key before UpdateActorAnimation first assigns
                        // one. Every other type starts with null.
                        animationControl = "Down";

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "InjuredMan/Death", 10, 15, 180, 180);
                        break;
                    }
                #endregion
                #region HatMan
                // HatMan loads from the lowercase hatman folder and uses the normal centre for its
                // 10, 15 death sheet.
                case "HatMan":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "hatman/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "hatman/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "hatman/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "hatman/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "hatman/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "hatman/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "hatman/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "hatman/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "hatman/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "hatman/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "hatman/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "hatman/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "hatman/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "hatman/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "hatman/IdleWave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "hatman/Death", 10, 15, 180, 180);
                        break;
                    }
                #endregion
                #region Son
                // Son matches HatMan apart from the folder.
                case "Son":
                    {
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "Son/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "Son/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "Son/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "Son/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "Son/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "Son/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "Son/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "Son/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "Son/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "Son/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "Son/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "Son/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "Son/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "Son/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "Son/IdleWave", 16, 15, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "Son/Death", 10, 15, 180, 180);
                        break;
                    }
                #endregion
                #region GreyHair_Man
                // GreyHairMan differs only in loading its wave with 16, 16 instead of 16, 15.
                case "GreyHairMan":
                    {
                        centreOfImage = new Vector2(90);
                        actorUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        actorUp.Load(content, "GreyHairMan/RunUp", 30, 30, 180, 180);
                        actorUpRight.Load(content, "GreyHairMan/RunUpRight", 30, 30, 180, 180);
                        actorRight.Load(content, "GreyHairMan/RunRight", 30, 30, 180, 180);
                        actorDownRight.Load(content, "GreyHairMan/RunDownRight", 30, 30, 180, 180);
                        actorDown.Load(content, "GreyHairMan/RunDown", 30, 30, 180, 180);
                        actorDownLeft.Load(content, "GreyHairMan/RunDownLeft", 30, 30, 180, 180);
                        actorUpLeft.Load(content, "GreyHairMan/RunUpLeft", 30, 30, 180, 180);

                        idleUp = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownRight = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDown = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleDownLeft = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleUpLeft = new AnimatedTexture(centreOfImage, rotation, scale);

                        idleUp.Load(content, "GreyHairMan/IdleUp", 1, 1, 180, 180);
                        idleUpRight.Load(content, "GreyHairMan/IdleUpRight", 1, 1, 180, 180);
                        idleRight.Load(content, "GreyHairMan/IdleRight", 1, 1, 180, 180);
                        idleDownRight.Load(content, "GreyHairMan/IdleDownRight", 1, 1, 180, 180);
                        idleDown.Load(content, "GreyHairMan/IdleDown", 1, 1, 180, 180);
                        idleDownLeft.Load(content, "GreyHairMan/IdleDownLeft", 1, 1, 180, 180);
                        idleUpLeft.Load(content, "GreyHairMan/IdleUpLeft", 1, 1, 180, 180);

                        idleWave = new AnimatedTexture(centreOfImage, rotation, scale);
                        idleWave.Load(content, "GreyHairMan/IdleWave", 16, 16, 180, 180);

                        actorDeath = new AnimatedTexture(centreOfImage, rotation, scale);
                        actorDeath.Load(content, "GreyHairMan/Death", 10, 15, 180, 180);
                        break;
                    }
                    #endregion
            }
            // Loaded after the switch, so every type shares one bar texture.
            healthBarTex = content.Load<Texture2D>("ActorTextures/PersonHealthBar");
            // The bar starts at the full texture width.
            healthBarSourceRect = new Rectangle(0, 0, healthBarTex.Width, healthBarTex.Height);
            // Example: a 60-pixel texture and 30 health give 2, so losing 5 health targets a
            // 50-pixel bar. Starting health must be positive, because float division by zero gives
            // infinity here.
            healthBarIndex = (float)healthBarTex.Width / ActorHealth;
            // Recording the starting health means no shrink runs until health actually drops.
            oldActorHealth = ActorHealth;
            healthBarWidthReset = healthBarTex.Width;
            oldHealthBarWidth = healthBarTex.Width;
            // Opaque blue. ChangeHealthBarWidth shifts it toward red as the bar shrinks.
            red = 0; blue = 255; green = 0; alpha = 255;

            // Cave actors wait in place until a player or an enemy comes within range.
            if (InCave) { actorState = ActorState.Idle; }

            // Picked once per actor, so the snap position on the basket does not change between
            // frames.
            randomPosOnBasket = Engine.Random.Next(10, 70);
        }
        /// <summary>
        /// Per-frame entry point. Collision rectangles are rebuilt from the previous position
        /// before the health bar is placed and the AI runs. The AI then moves the actor, bounds or
        /// cave walls correct the new position, and animation is chosen last from the final state
        /// and heading. As a result, the rectangles lag the movement by one frame.
        /// </summary>
        public void UpdateActor(GameTime gameTime)
        {
            // Seconds since the last update. It is used only for animation and timers; movement in
            // ActorAI is per update.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // InjuredChild gets a 30 by 65 body starting 15 pixels above actorPos and no feet
            // rectangle. Other types get a 30 by 90 body starting 45 above and a 30 by 20 feet
            // rectangle starting 15 below. For actorPos (100, 200) those are (85, 155, 30, 90) and
            // (85, 215, 30, 20).
            if (actorType == "InjuredChild")
            {
                ActorCollisionRect = new Rectangle((int)actorPos.X - 15, (int)actorPos.Y - 15, 
                                                    30, 65);
            }
            else
            {
                actorTerrainCollisionRect = new Rectangle((int)actorPos.X - 15, (int)actorPos.Y + 15,
                                                            30, 20);
                ActorCollisionRect = new Rectangle((int)actorPos.X - 15, (int)actorPos.Y - 45,
                                                    30, 90);
            }

            // Centres the bar over the body, 20 pixels above its top edge. A 60-pixel texture over
            // a body centred at x 100 puts the bar at x 70.
            healthBarPos = new Vector2(ActorCollisionRect.Center.X - healthBarTex.Width / 2,
                                       ActorCollisionRect.Top - 20);
            // Damage handling runs before speed recovery, so on a hit frame the top speed is reset
            // to slowedSpeed and then immediately raised by 0.01.
            ChangeHealthBarWidth();
            ActorSpeed();

            #region Updates when on MainMap
            // On the main map, outside the final mission, overlapping the pick-up zone sets
            // Helicopter.seekState to SeekHeliPickUpZone, clears its caughtPattern and turns on
            // Terrain.PickUpZoneFlaresOn. This repeats on every frame of overlap, and
            // rescueThisActor is not cleared here.
            if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
            {
                if (ActorCollisionRect.Intersects(Terrain.pickUpZoneCollisionRect))
                    if (StaticGameStates.missionState != StaticGameStates.MissionState.FinalMission)
                    {
                        Helicopter.seekState = Helicopter.SeekState.SeekHeliPickUpZone;
                        Helicopter.caughtPattern = Helicopter.CaughtPattern.None;

                        rescueThisActor = true;
                        Terrain.PickUpZoneFlaresOn = true;
                    }
            }
            #endregion

            #region Updates every frame
            // Checked before the AI, so a fatal hit takes effect in the same frame. With ActorAI
            // skipped in Death the actor no longer moves, and only the death animation and the
            // boundary clamps run.
            if (ActorHealth <= 0) { actorState = ActorState.Death; }

            if (actorState != ActorState.Death) { ActorAI(elapsed); }

            // Cave actors are pushed out of walls first and then clamped to the cave's inner
            // bounds; outdoors only the full-map clamp applies. Either clamp can set evadeTimer.
            if (InCave) { ActorTerrainRectangleCollisions(); ActorCaveMapBoundry(); }
            else { ActorMapBoundry(); }

            // Runs after movement and correction, so the sprite matches this frame's state and
            // heading.
            UpdateActorAnimation(elapsed);
            #endregion
        }
        /// <summary>
        /// Animates the bar toward the current health one pixel per update. Example: a 60-pixel
        /// texture, 30 health, health drops to 25. The target is 50, so over ten updates the width
        /// goes from 60 to 50, blue falls to 215 and red rises to 40, and then oldActorHealth
        /// catches up to 25. This method never widens the bar.
        /// </summary>
        public void ChangeHealthBarWidth()
        {
            if (ActorHealth < oldActorHealth)
            {
                newHealthBarWidth = ActorHealth * healthBarIndex;
                int subFromWidth = 1;
                // Every update of an unfinished shrink pins the top speed to slowedSpeed. The
                // slowdown therefore lasts at least as long as the bar animation, and recovery
                // starts only afterwards.
                SlowActorSpeed = true;
                maxActorSpeed = slowedSpeed;
                // Compares an int width with a float target. For a target of 49.5 the width stops
                // at 49, the first whole value not above it.
                if (oldHealthBarWidth > newHealthBarWidth)
                {
                    oldHealthBarWidth -= subFromWidth;
                    healthBarSourceRect = new Rectangle(0, 0, oldHealthBarWidth, healthBarTex.Height);
                    // Clamping in float before the cast keeps the bytes from wrapping. After 64
                    // steps blue sits at 0 and red at 255.
                    blue = (byte)MathHelper.Clamp((float)blue - 4, 0, 255);
                    red = (byte)MathHelper.Clamp((float)red + 4, 0, 255);
                }
                else
                {
                    // Recorded only once the bar has caught up, so a second hit mid-animation just
                    // moves the target further down.
                    oldActorHealth = ActorHealth;
                }
            }
        }
        /// <summary>
        /// Recovers the top speed by 0.01 per update until it reaches maxActorSpeedReset, then
        /// clears SlowActorSpeed. A one-pixel slowdown takes about 100 updates to wear off, and the
        /// clamp stops the last step from overshooting the original value.
        /// </summary>
        void ActorSpeed()
        {
            if (SlowActorSpeed)
            {
                if (maxActorSpeed < maxActorSpeedReset)
                {
                    maxActorSpeed += 0.01f;
                    maxActorSpeed = MathHelper.Clamp(maxActorSpeed, 0, maxActorSpeedReset);
                }
                else { SlowActorSpeed = false; }
            }
        }
        /// <summary>
        /// Chooses and advances the sheet for the current state. Directional states map
        /// actorDegrees into eight 45-degree sectors centred on 0, ±45, ±90, ±135 and 180. A value
        /// outside every listed open interval, including the span beyond ±157 and the exact
        /// boundary values, reaches the final Left branch. Only the chosen sheet advances, so the
        /// others resume where they stopped.
        /// </summary>
        void UpdateActorAnimation(float elapsed)
        {
            switch (actorState)
            {
                // Example: moving down and to the right gives about -45 degrees, which lies
                // between -67 and -22 and selects DownRight.
                case ActorState.Chasing:
                    {
                        // Reset first, so a flip from an earlier Left frame does not carry into
                        // other directions.
                        flip = SpriteEffects.None;
                        if (actorDegrees > -22 && actorDegrees < 22)
                        {
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (actorDegrees < -67 && actorDegrees > -112)
                        {
                            actorDown.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (actorDegrees > 67 && actorDegrees < 112)
                        {
                            actorUp.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (actorDegrees < 67 && actorDegrees > 22)
                        {
                            actorUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (actorDegrees < 157 && actorDegrees > 112)
                        {
                            actorUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (actorDegrees < -22 && actorDegrees > -67)
                        {
                            actorDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (actorDegrees < -112 && actorDegrees > -157)
                        {
                            actorDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            // Left reuses the right-facing sheet and mirrors it at draw time.
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }
                        break;
                    }
                // Evade, SeekShelter and Rescue repeat the Chasing mapping exactly.
                case ActorState.Evade:
                    {
                        flip = SpriteEffects.None;
                        if (actorDegrees > -22 && actorDegrees < 22)
                        {
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (actorDegrees < -67 && actorDegrees > -112)
                        {
                            actorDown.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (actorDegrees > 67 && actorDegrees < 112)
                        {
                            actorUp.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (actorDegrees < 67 && actorDegrees > 22)
                        {
                            actorUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (actorDegrees < 157 && actorDegrees > 112)
                        {
                            actorUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (actorDegrees < -22 && actorDegrees > -67)
                        {
                            actorDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (actorDegrees < -112 && actorDegrees > -157)
                        {
                            actorDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }
                        break;
                    }
                // Idle only records the key. The standing sheets are drawn by DrawActor but never
                // advanced.
                case ActorState.Idle:
                    {
                        flip = SpriteEffects.None;
                        if (actorDegrees > -22 && actorDegrees < 22)
                        {
                            animationControl = "Right";
                        }
                        else if (actorDegrees < -67 && actorDegrees > -112)
                        {
                            animationControl = "Down";
                        }
                        else if (actorDegrees > 67 && actorDegrees < 112)
                        {
                            animationControl = "Up";
                        }
                        else if (actorDegrees < 67 && actorDegrees > 22)
                        {
                            animationControl = "UpRight";
                        }
                        else if (actorDegrees < 157 && actorDegrees > 112)
                        {
                            animationControl = "UpLeft";
                        }
                        else if (actorDegrees < -22 && actorDegrees > -67)
                        {
                            animationControl = "DownRight";
                        }
                        else if (actorDegrees < -112 && actorDegrees > -157)
                        {
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }
                        break;
                    }
                case ActorState.SeekShelter:
                    {
                        flip = SpriteEffects.None;
                        if (actorDegrees > -22 && actorDegrees < 22)
                        {
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (actorDegrees < -67 && actorDegrees > -112)
                        {
                            actorDown.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (actorDegrees > 67 && actorDegrees < 112)
                        {
                            actorUp.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (actorDegrees < 67 && actorDegrees > 22)
                        {
                            actorUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (actorDegrees < 157 && actorDegrees > 112)
                        {
                            actorUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (actorDegrees < -22 && actorDegrees > -67)
                        {
                            actorDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (actorDegrees < -112 && actorDegrees > -157)
                        {
                            actorDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }
                        break;
                    }
                // Only the wave sheet advances; flip and animationControl keep their last values.
                case ActorState.FoundShelter:
                    {
                        idleWave.UpdateFrame(elapsed);
                        break;
                    }
                // Rescue advances running sheets even while DrawActor shows standing ones for an
                // actor on the basket.
                case ActorState.Rescue:
                    {
                        flip = SpriteEffects.None;
                        if (actorDegrees > -22 && actorDegrees < 22)
                        {
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (actorDegrees < -67 && actorDegrees > -112)
                        {
                            actorDown.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (actorDegrees > 67 && actorDegrees < 112)
                        {
                            actorUp.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (actorDegrees < 67 && actorDegrees > 22)
                        {
                            actorUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (actorDegrees < 157 && actorDegrees > 112)
                        {
                            actorUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (actorDegrees < -22 && actorDegrees > -67)
                        {
                            actorDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (actorDegrees < -112 && actorDegrees > -157)
                        {
                            actorDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            actorRight.UpdateFrame(elapsed);
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }
                        break;
                    }
                // Plays the death sheet once. When FrameCountDown reaches 1 or less, the sheet is
                // paused and a one-second hold begins.
                case ActorState.Death:
                    {
                        actorDeath.UpdateFrame(elapsed);
                        if (actorDeath.FrameCountDown <= 1)
                        {
                            actorDeath.Pause();
                            deathPauseCounter += elapsed;
                            // After the hold, the actor is flagged for removal and counted in both
                            // NumOfActorsKilled and NumOfActorsKilledTotal.
                            if (deathPauseCounter >= 1)
                            {
                                removeDeadActor = true;
                                StaticGameVariables.NumOfActorsKilled++;
                                StaticGameVariables.NumOfActorsKilledTotal++;
                            }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Draws the health bar and then the body for the current state. Every body is drawn twice:
        /// first as a black shadow at alpha 80 of 255, offset 10 right and 5 up, then in white at
        /// actorPos, so the shadow sits behind. As with any SpriteBatch.Draw, the caller must
        /// already have begun the batch.
        /// </summary>
        public void DrawActor(GameTime gameTime)
        {
            if (drawActor)
            {
                #region Draw Health Bar
                // The source rectangle's width is the shrinking bar, so the bar is cut from its
                // right end. The tint comes from the bytes that ChangeHealthBarWidth adjusts.
                spriteBatch.Draw(healthBarTex,
                                 healthBarPos,
                                 healthBarSourceRect,
                                 new Color(red, green, blue, alpha));
                #endregion

                #region Draw the actor when moving
                switch (actorState)
                {
                    // Chasing draws the running sheets keyed by heading.
                    case ActorState.Chasing:
                        {
                            // Keys come from UpdateActorAnimation. A null or unknown key draws no
                            // body.
                            switch (animationControl)
                            {
                                case "Right":
                                    // Shadow pass: offset (10, -5), black at alpha 80.
                                    actorRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    // Body pass at actorPos; white applies no tint.
                                    actorRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Up":
                                    actorUp.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUp.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpRight":
                                    actorUpRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUpRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpLeft":
                                    actorUpLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUpLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Down":
                                    actorDown.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDown.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownRight":
                                    actorDownRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDownRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownLeft":
                                    actorDownLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDownLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                // Left draws actorRight; the mirror comes from flip, which was set
                                // together with the Left key.
                                case "Left":
                                    actorRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                            }
                            break;
                        }
                    // Evade draws exactly like Chasing.
                    case ActorState.Evade:
                        {
                            switch (animationControl)
                            {
                                case "Right":
                                    actorRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Up":
                                    actorUp.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUp.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpRight":
                                    actorUpRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUpRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpLeft":
                                    actorUpLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUpLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Down":
                                    actorDown.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDown.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownRight":
                                    actorDownRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDownRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownLeft":
                                    actorDownLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDownLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Left":
                                    actorRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                            }
                            break;
                        }
                    // Idle swaps in the standing sheets for the same keys.
                    case ActorState.Idle:
                        {
                            // These keys match the ones recorded in UpdateActorAnimation's Idle
                            // case.
                            switch (animationControl)
                            {
                                case "Right":
                                    idleRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Up":
                                    idleUp.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleUp.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpRight":
                                    idleUpRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleUpRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpLeft":
                                    idleUpLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleUpLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Down":
                                    idleDown.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleDown.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownRight":
                                    idleDownRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleDownRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownLeft":
                                    idleDownLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleDownLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Left":
                                    idleRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    idleRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                            }
                            break;
                        }
                    // SeekShelter also draws exactly like Chasing.
                    case ActorState.SeekShelter:
                        {
                            switch (animationControl)
                            {
                                case "Right":
                                    actorRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Up":
                                    actorUp.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUp.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpRight":
                                    actorUpRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUpRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "UpLeft":
                                    actorUpLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorUpLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Down":
                                    actorDown.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDown.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownRight":
                                    actorDownRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDownRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "DownLeft":
                                    actorDownLeft.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorDownLeft.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                                case "Left":
                                    actorRight.DrawFrame(spriteBatch,
                                                    new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                    new Color(Color.Black, 80),
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    actorRight.DrawFrame(spriteBatch,
                                                    actorPos,
                                                    Color.White,
                                                    0f,
                                                    scale,
                                                    flip,
                                                    0f);
                                    break;
                            }
                            break;
                        }
                    // FoundShelter ignores animationControl and always shows the wave sheet.
                    case ActorState.FoundShelter:
                        {
                            // The wave's shadow and body use the same offset and tints as every
                            // other state.
                            idleWave.DrawFrame(spriteBatch,
                                            new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                            new Color(Color.Black, 80),
                                            0f,
                                            scale,
                                            flip,
                                            0f);
                            idleWave.DrawFrame(spriteBatch,
                                            actorPos,
                                            Color.White,
                                            0f,
                                            scale,
                                            flip,
                                            0f);
                            break;
                        }
                    // Standing sprites once the actor has touched the basket, running sprites
                    // while it is still heading there.
                    case ActorState.Rescue:
                        {
                            if (isCollidingBasket)
                            {
                                switch (animationControl)
                                {
                                    case "Right":
                                        idleRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "Up":
                                        idleUp.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleUp.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "UpRight":
                                        idleUpRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleUpRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "UpLeft":
                                        idleUpLeft.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleUpLeft.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "Down":
                                        idleDown.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleDown.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "DownRight":
                                        idleDownRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleDownRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "DownLeft":
                                        idleDownLeft.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleDownLeft.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "Left":
                                        idleRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        idleRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                }
                            }
                            else
                            {
                                // Same running draw as Chasing while the actor is on its way to
                                // the basket.
                                switch (animationControl)
                                {
                                    case "Right":
                                        actorRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "Up":
                                        actorUp.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorUp.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "UpRight":
                                        actorUpRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorUpRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "UpLeft":
                                        actorUpLeft.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorUpLeft.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "Down":
                                        actorDown.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorDown.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "DownRight":
                                        actorDownRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorDownRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "DownLeft":
                                        actorDownLeft.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorDownLeft.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                    case "Left":
                                        actorRight.DrawFrame(spriteBatch,
                                                        new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                                        new Color(Color.Black, 80),
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        actorRight.DrawFrame(spriteBatch,
                                                        actorPos,
                                                        Color.White,
                                                        0f,
                                                        scale,
                                                        flip,
                                                        0f);
                                        break;
                                }
                            }
                            break;
                        }
                    // Death ignores animationControl and draws with whatever flip was last set.
                    case ActorState.Death:
                        {
                            actorDeath.DrawFrame(spriteBatch,
                                            new Vector2(actorPos.X + 10, actorPos.Y - 5),
                                            new Color(Color.Black, 80),
                                            0f,
                                            scale,
                                            flip,
                                            0f);
                            actorDeath.DrawFrame(spriteBatch,
                                            actorPos,
                                            Color.White,
                                            0f,
                                            scale,
                                            flip,
                                            0f);
                            break;
                        }
                }
                #endregion
            }
        }
        /// <summary>
        /// Starts a rescue by storing an inset basket and switching to Rescue; ActorAI then steers
        /// the actor to the basket centre until it touches. The inset trims 20 from the left and
        /// top, 30 from the right and 35 from the bottom, so a (100, 100, 120, 130) basket becomes
        /// (120, 120, 70, 75). If called on an actor with no health left, the next update puts it
        /// back into Death.
        /// </summary>
        public void ActorRescue(Rectangle basketRect)
        {
            this.basketRect = new Rectangle(basketRect.Left + 20, basketRect.Top + 20,
                                            basketRect.Width - 50, basketRect.Height - 55);
            actorState = ActorState.Rescue;
        }

        #region AI Code
        /// <summary>
        /// Decides the state for this frame and moves the actor. Thresholds are biased by
        /// actorHysteresis toward the current state, then the first matching rule wins. Rescue
        /// heads to the basket. A player beyond chaseDistance leaves the actor to evade enemies,
        /// shelter or idle. A player between the two radii is chased, and a closer one makes the
        /// actor stand still. The state switch then sets heading and speed, and the shared tail
        /// moves the actor and retimes the run sheets.
        /// </summary>
        void ActorAI(float elapsed)
        {
            float chaseDistance = actorChaseDistance;
            float caughtDistance = actorCaughtDistance;

            // Example with chase 300, caught 50 and hysteresis 40. SeekShelter uses 280, so a
            // player must come closer to start a chase. Chasing uses 320 and 30. Idle keeps 300
            // but raises caught to 130. Evade uses 420 and -70, so an evading actor never switches
            // straight to Idle. FoundShelter, Rescue and Death use the base values.
            if (actorState == ActorState.SeekShelter)
            { chaseDistance -= actorHysteresis / 2f; }
            else if (actorState == ActorState.Chasing)
            {
                chaseDistance += actorHysteresis / 2f;
                caughtDistance -= actorHysteresis / 2f;
            }
            else if (actorState == ActorState.Idle)
            { caughtDistance += actorHysteresis * 2f; }
            else if (actorState == ActorState.Evade)
            {
                chaseDistance += actorHysteresis * 3f;
                caughtDistance -= actorHysteresis * 3f;
            }

            // Starts with player one. In two-player games the nearer player replaces it, both as
            // the distance and as the target.
            float playerDistance = Vector2.Distance(actorPos, Player.PlayerPos);
            playerToChase = Player.PlayerPos;

            if (StaticGameVariables.Is2Player)
            {
                float player2Distance = Vector2.Distance(actorPos, Player2.PlayerPos);
                if (player2Distance < playerDistance) { playerToChase = Player2.PlayerPos; playerDistance = player2Distance;}
            }

            // Zeroed here, so any path that sets no speed leaves the actor in place.
            currentActorSpeed = 0;

            // Rescue is checked first, so a rescuing actor ignores players and enemies.
            if (actorState == ActorState.Rescue)
            {
                if (ActorCollisionRect.Intersects(basketRect))
                {
                    // On first contact only, the rescue counters, RescueCelebrate and
                    // removeRescuedActor are raised, once per visit to the basket.
                    if (!isCollidingBasket)
                    {
                        isCollidingBasket = true;
                        StaticGameVariables.NumOfRescuesTotal++;
                        StaticGameVariables.NumOfRescuesPerMission++;
                        StaticGameVariables.RescueCelebrate = true;
                        removeRescuedActor = true;
                    }
                    // Snaps the actor onto the basket. x is the left edge plus randomPosOnBasket;
                    // y is the centre minus a sixth of the body height in integer division, which
                    // is 15 for a 90-pixel body and 10 for InjuredChild's 65.
                    actorPos = new Vector2(basketRect.Left + randomPosOnBasket, 
                                           basketRect.Center.Y - ActorCollisionRect.Height / 6);
                    // Leaves Rescue for Idle, with speed still zero.
                    actorState = ActorState.Idle;
                    currentActorSpeed = 0;
                }
                else
                {
                    // Not yet touching: the actor turns toward the basket centre at the normal
                    // turn rate and runs at full speed. The state switch below has no Rescue case,
                    // so these values stand.
                    actorOrientation = TurnToFace(actorPos, new Vector2(basketRect.Center.X,
                                            basketRect.Center.Y), actorOrientation, actorTurnSpeed);
                    currentActorSpeed = maxActorSpeed;
                    isCollidingBasket = false;
                }
            }
            else if (playerDistance > chaseDistance)
            {
                // In a cave the actor never seeks shelter. It evades the nearest bug or bear
                // within chaseDistance, and otherwise idles.
                if (InCave)
                {
                    // Zero doubles as "none found yet", so the first enemy examined is always
                    // taken and later ones only if strictly closer.
                    float bugToEvadeDistance = 0;
                    bugsHere = false;
                    // Scans every enemy in every nest; any nest with enemies also sets bugsHere.
                    for (int i = 0; i < actorManager.enemyNestList.Count; i++)
                    {
                        if (actorManager.enemyNestList[i].caveEnemyList.Count > 0) { bugsHere = true; }

                        for (int j = 0; j < actorManager.enemyNestList[i].caveEnemyList.Count; j++)
                        {
                            Vector2 caveEnemyOffset = new Vector2(actorManager.enemyNestList[i].caveEnemyList[j].CaveEnemyPos.X,
                                                      actorManager.enemyNestList[i].caveEnemyList[j].CaveEnemyPos.Y);
                            caveEnemyOffset -= actorPos;

                            if ((bugToEvadeDistance == 0) || (caveEnemyOffset.Length() < bugToEvadeDistance))
                            {
                                caveEnemyIndex = j;
                                enemyNestIndex = i;
                                closestCaveEnemy = caveEnemyOffset;
                                bugToEvadeDistance = closestCaveEnemy.Length();
                            }
                        }
                    }
                    if (bugsHere)
                    {
                        // Reads the position back through the stored indices, because
                        // closestCaveEnemy holds only the offset.
                        bugToEvade = new Vector2(actorManager.enemyNestList[enemyNestIndex].caveEnemyList[caveEnemyIndex].CaveEnemyPos.X,
                        actorManager.enemyNestList[enemyNestIndex].caveEnemyList[caveEnemyIndex].CaveEnemyPos.Y);
                    }
                    else { bugToEvade = Vector2.Zero; }

                    // Bear
                    float bearToEvadeDistance = 0;
                    // Same nearest-search, over the bears.
                    for (int i = 0; i < actorManager.enemyList.Count; i++)
                    {
                        Vector2 bearOffset = new Vector2(actorManager.enemyList[i].enemyPos.X,
                                                      actorManager.enemyList[i].enemyPos.Y);
                        bearOffset -= actorPos;

                        if ((bearToEvadeDistance == 0) || (bearOffset.Length() < bearToEvadeDistance))
                        {
                            bearEnemyIndex = i;
                            closestBearEnemy = bearOffset;
                            bearToEvadeDistance = closestBearEnemy.Length();
                        }
                    }
                    // A non-empty list always runs the loop and takes index 0 first, so
                    // bearEnemyIndex is valid whenever it is read here.
                    if (actorManager.enemyList.Count > 0) { bearToEvade = actorManager.enemyList[bearEnemyIndex].enemyPos; }
                    else { bearToEvade = Vector2.Zero; }

                    // The bug is tested first, so a bug inside the radius wins over a closer bear.
                    // The radius is the biased chaseDistance.
                    if (Vector2.Distance(actorPos, bugToEvade) < chaseDistance)
                    {
                        actorState = ActorState.Evade;
                        entityToEvade = bugToEvade;
                    }
                    else if (Vector2.Distance(actorPos, bearToEvade) < chaseDistance)
                    {
                        actorState = ActorState.Evade;
                        entityToEvade = bearToEvade;
                    }
                    else { actorState = ActorState.Idle; }
                }
                else
                {
                    // Outdoors only bears are considered, with the same scan as in the cave.
                    float bearToEvadeDistance = 0;
                    for (int i = 0; i < actorManager.enemyList.Count; i++)
                    {
                        Vector2 bearOffset = new Vector2(actorManager.enemyList[i].enemyPos.X,
                                                      actorManager.enemyList[i].enemyPos.Y);
                        bearOffset -= actorPos;

                        if ((bearToEvadeDistance == 0) || (bearOffset.Length() < bearToEvadeDistance))
                        {
                            bearEnemyIndex = i;
                            closestBearEnemy = bearOffset;
                            bearToEvadeDistance = closestBearEnemy.Length();
                        }
                    }
                    if (actorManager.enemyList.Count > 0) { bearToEvade = actorManager.enemyList[bearEnemyIndex].enemyPos; }
                    else { bearToEvade = Vector2.Zero; }

                    // A bear inside the biased radius triggers Evade; otherwise the actor looks
                    // for shelter.
                    if (Vector2.Distance(actorPos, bearToEvade) < chaseDistance)
                    {
                        actorState = ActorState.Evade;
                        entityToEvade = bearToEvade;
                    }
                    else
                    {
                        // Set before the tree search, so the state stays SeekShelter unless the
                        // shelter test below upgrades it.
                        actorState = ActorState.SeekShelter;

                        // Finds the nearest tree by the bottom centre of its TreeRect. The array
                        // needs at least one tree, because treeIndex is then used to index it.
                        float closestTreeDistance = 0;
                        for (int i = 0; i < FrontOfPlayer.Trees.Length; i++)
                        {
                            Vector2 treeOffset = new Vector2(FrontOfPlayer.Trees[i].TreeRect.Center.X,
                                                      FrontOfPlayer.Trees[i].TreeRect.Bottom);
                            treeOffset -= actorPos;

                            if ((closestTreeDistance == 0) || (treeOffset.Length() < closestTreeDistance))
                            {
                                treeIndex = i;
                                closestTree = treeOffset;
                                closestTreeDistance = closestTree.Length();
                            }
                        }

                        // The shelter test uses the tree's ShelterRect, and the steering target
                        // below uses that rectangle's bottom centre.
                        shelterRect = FrontOfPlayer.Trees[treeIndex].ShelterRect;

                        // Overlapping the shelter stops the actor this frame. On later frames the
                        // search repeats and keeps FoundShelter while the overlap lasts.
                        if (ActorCollisionRect.Intersects(shelterRect))
                        {
                            actorState = ActorState.FoundShelter;
                            currentActorSpeed = 0;
                        }
                    }
                }
            }
            else if (playerDistance > caughtDistance)
            {
                // Player between the two radii: chase.
                actorState = ActorState.Chasing;
            }
            else
            {
                // Player within caughtDistance: stand still.
                actorState = ActorState.Idle;
            }

            // Sets heading and speed for the chosen state. Rescue and Death have no case: Rescue
            // keeps the values from its branch above, and Death never reaches this method.
            switch (actorState)
            {
                #region Chase Player
                case ActorState.Chasing:
                    {
                        // Plays the cue once, then waits for another state to re-arm it.
                        if (playRescueStart) 
                        {
                            audioManager.PlaySound("RescueStart");
                            playRescueStart = false;
                        }
                        // Turns at most actorTurnSpeed radians this update toward the nearer
                        // player.
                        actorOrientation = TurnToFace(actorPos, playerToChase, actorOrientation, actorTurnSpeed);
                        currentActorSpeed = maxActorSpeed;
                        break;
                    }
                #endregion
                #region Run from Bear and/or Bug
                case ActorState.Evade:
                    {
                        playRescueStart = true;
                        // The threat's position mirrored through the actor, which lies straight
                        // away from it. An actor at (100, 100) and a bear at (130, 140) give (70,
                        // 60).
                        Vector2 rot180 = 2 * actorPos - entityToEvade;
                        // After a boundary clamp, the actor steers toward the player for a while
                        // instead of back into the edge. evadeTimer falls 0.05 per update, about
                        // 20 updates from 1, and the else branch pins any negative leftover to 0.
                        if (evadeTimer > 0)
                        {
                            evadeTimer -= 0.05f;
                            actorOrientation = TurnToFace(actorPos, playerToChase, actorOrientation, actorTurnSpeed);
                        }
                        else
                        {
                            evadeTimer = 0;
                            actorOrientation = TurnToFace(actorPos, rot180, actorOrientation, actorTurnSpeed);
                        }
                        currentActorSpeed = maxActorSpeed;
                        break;
                    }
                #endregion
                #region Idle
                case ActorState.Idle:
                    {
                        // Only cave idling re-arms the chase sound. The timer keeps counting
                        // across idle spells and resets only on reaching 10 seconds.
                        if (InCave) 
                        {
                            caveIdleTimer += elapsed;
                            if (caveIdleTimer >= 10f)
                            {
                                playRescueStart = true;
                                caveIdleTimer = 0f;
                            }
                        }
                        currentActorSpeed = 0;
                        break;
                    }
                #endregion
                #region Seek Shelter
                case ActorState.SeekShelter:
                    {
                        playRescueStart = true;
                        // The target is the nearest tree's ShelterRect bottom centre, shifted by
                        // actorShelterRandomSeed on both axes. With seed 15, centre x 500 and
                        // bottom 800, the actor heads for (515, 815).
                        actorOrientation = TurnToFace(actorPos, new Vector2(FrontOfPlayer.Trees[treeIndex].ShelterRect.Center.X + actorShelterRandomSeed,
                                                      FrontOfPlayer.Trees[treeIndex].ShelterRect.Bottom + actorShelterRandomSeed),
                                                      actorOrientation, actorTurnSpeed);
                        currentActorSpeed = maxActorSpeed;
                        break;
                    }
                #endregion
                #region Found Shelter
                // Sheltered actors stand still until the player or an enemy comes within range.
                case ActorState.FoundShelter:
                    {
                        currentActorSpeed = 0;
                        break;
                    }
                #endregion
            }

            // Unit vector from the facing. Position advances currentActorSpeed pixels per update,
            // not scaled by elapsed time, so real speed follows the update rate. With zero speed
            // the actor stays put, though its facing may still have turned.
            Vector2 actorVelocity = new Vector2((float)Math.Cos(actorOrientation), (float)Math.Sin(actorOrientation));
            actorPos = actorPos + (actorVelocity) * (currentActorSpeed);
            // Y is negated because screen Y grows downward. A facing of pi/2, moving down the
            // screen, gives atan2(-1, 0) = -pi/2, which is -90 degrees and the Down sheet.
            actorAngle = (float)Math.Atan2(-actorVelocity.Y, actorVelocity.X);
            // InjuredChild keeps its previous actorDegrees, so its sprite direction does not
            // follow movement.
            if (actorType != "InjuredChild") { actorDegrees = MathHelper.ToDegrees(actorAngle); }
            // Run frame timing scales with speed: speed 3 gives 30 frames per second, or 1/30
            // second per frame. At speed 0 the division gives positive infinity in float
            // arithmetic rather than an exception.
            frameRate = (currentActorSpeed * 10);
            // Only the run sheets are retimed; idle, wave and death sheets keep the timing set at
            // load.
            actorUp.TimePerFrame = 1f / frameRate;
            actorUpRight.TimePerFrame = 1f / frameRate;
            actorRight.TimePerFrame = 1f / frameRate;
            actorDownRight.TimePerFrame = 1f / frameRate;
            actorDown.TimePerFrame = 1f / frameRate;
            actorDownLeft.TimePerFrame = 1f / frameRate;
            actorUpLeft.TimePerFrame = 1f / frameRate;
        }

        void SeekShelter(Vector2 position, ref Vector2 searchingDirection, ref float orientation, float turnSpeed)
        {
            searchingDirection.X += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());
            searchingDirection.Y += MathHelper.Lerp(-0.25f, 0.25f, (float)Engine.Random.NextDouble());

            if (searchingDirection != Vector2.Zero) { searchingDirection.Normalize(); }

            orientation = TurnToFace(position, position + searchingDirection, orientation, 0.5f * turnSpeed);

            Vector2 facePlayer = Vector2.Zero;
            facePlayer.X = playerToChase.X; facePlayer.Y = playerToChase.Y;
            float playerDistance = Vector2.Distance(facePlayer, position);
            float temp = Math.Min(facePlayer.Y, facePlayer.X);
            float tempSpeed = playerDistance / temp;
            float distanceFromPlayerSpeed = 0.3f * tempSpeed * tempSpeed * turnSpeed;
            orientation = TurnToFace(position, facePlayer,  orientation, distanceFromPlayerSpeed);
        }
        /// <summary>
        /// Returns currentAngle moved toward the direction from position to faceThis by at most
        /// turnSpeed radians, always the shorter way round. Example: current 3.0 and desired -3.0
        /// give a raw difference of -6.0, which wraps to about 0.28. With turnSpeed 0.1 the result
        /// is 3.1, not a long swing through zero. If both points coincide, Math.Atan2(0, 0) is 0
        /// and the angle turns toward 0.
        /// </summary>
        static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            float desiredAngle = (float)Math.Atan2(y, x);

            // Wrapping before clamping keeps the difference within -pi to pi, which lets the clamp
            // take the short direction.
            float difference = WrapAngle(desiredAngle - currentAngle);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);


            // Wrapped again because adding the step can cross ±pi.
            return WrapAngle(currentAngle + difference);
        }
        /// <summary>
        /// Brings an angle into -pi to pi by whole turns of 2pi, one turn per loop pass. 7 becomes
        /// about 0.717, and -4 becomes about 2.283.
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
        #endregion

        #region Actor Boundries and Collisions
        /// <summary>
        /// Cave bounds: x at least 200 and y at least 800. y is at most TotalMapHeight - 850 minus
        /// the feet rectangle's height, and x at most TotalMapWidth - 850 minus its width, which is
        /// 20 and 30 for types that build it. With a 3000-pixel map height the lowest allowed y is
        /// 2130. Every clamp also sets evadeTimer to 1.
        /// </summary>
        void ActorCaveMapBoundry()
        {
            if (actorPos.X < 200)
            {
                actorPos.X = 200;
                evadeTimer = 1f;
            }
            if (actorPos.Y < 800)
            {
                actorPos.Y = 800;
                evadeTimer = 1f;
            }
            if (actorPos.Y > (Terrain.TotalMapHeight - 850) - actorTerrainCollisionRect.Height)
            {
                actorPos.Y = (Terrain.TotalMapHeight - 850) - actorTerrainCollisionRect.Height;
                evadeTimer = 1f;
            }
            if (actorPos.X > (Terrain.TotalMapWidth - actorTerrainCollisionRect.Width) - 850)
            {
                actorPos.X = (Terrain.TotalMapWidth - actorTerrainCollisionRect.Width) - 850;
                evadeTimer = 1f;
            }
        }
        /// <summary>
        /// Tests the feet rectangle built at the start of UpdateActor against each cave wall in a
        /// fixed order. The rectangle is not rebuilt between tests, so each push is computed from
        /// the same starting overlap and pushes from several walls add up. The cave clamp runs
        /// afterwards.
        /// </summary>
        void ActorTerrainRectangleCollisions()
        {
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect1);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect2);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect21);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect22);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect23);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect24);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect3);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect4);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect5);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect6);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect7);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect8);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect9);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect10);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect11);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect12);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect13);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect14);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect15);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRect16);
            //B Rects
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB1);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB2);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB3);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB4);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB5);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB6);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB7);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectB8);
            //C Rects
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC1);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC2);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC3);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC4);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC5);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC6);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC7);
            CaveCollisions(actorTerrainCollisionRect, Terrain.caveMapCollisionRectC8);
        }
        /// <summary>
        /// Rect1 is a struct copy, so only actorPos changes. It is shifted by the vector that
        /// GameplayScreen.CalcualteMinimumTranslationDistance returns for the overlapping pair;
        /// rectangles that do not overlap leave the actor untouched.
        /// </summary>
        void CaveCollisions(Rectangle Rect1, Rectangle Rect2)
        {
            if (Rect1.Intersects(Rect2))
            {
                Vector2 mtd = GameplayScreen.CalcualteMinimumTranslationDistance(Rect1, Rect2);
                actorPos = actorPos + mtd;
            }
        }
        /// <summary>
        /// Full-map bounds keep actorPos between 0 and the map size minus the body size: 30 by 90
        /// for most types and 30 by 65 for InjuredChild. On a 2000 by 1500 map that allows x up to
        /// 1970 and y up to 1410. Each clamp sets evadeTimer to 1.
        /// </summary>
        void ActorMapBoundry()
        {
            if (actorPos.X < 0)
            {
                actorPos.X = 0;
                evadeTimer = 1f;
            }
            if (actorPos.Y < 0)
            {
                actorPos.Y = 0;
                evadeTimer = 1f;
            }
            if (actorPos.Y > Terrain.TotalMapHeight - ActorCollisionRect.Height)
            {
                actorPos.Y = Terrain.TotalMapHeight - ActorCollisionRect.Height;
                evadeTimer = 1f;
            }
            if (actorPos.X > Terrain.TotalMapWidth - ActorCollisionRect.Width)
            {
                actorPos.X = Terrain.TotalMapWidth - ActorCollisionRect.Width;
                evadeTimer = 1f;
            }
        }
        #endregion
    }
}
