/*
 * Owns the game's rescue actors, enemies and cave enemy nests, and updates and draws each one only
 * when the current map matches where it lives: the cave or the surface. The constructor builds
 * nine particle systems, registers them with the game and hides them. The public helper methods at
 * the end feed those systems particles at given positions. Each frame Update plays the pick-up
 * sounds once, updates enemies and nest enemies and removes the dead ones, and fades the chase
 * theme up or down from the surface actors' states. Draw renders everything once per active
 * viewport, each pass in its own sprite batch. The Make methods fill the lists, and
 * RemoveAllCaveEnemiesNestsAndSounds clears out the cave content.
 */
namespace AcidRainHeroes
{
    using System.Collections.Generic;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    using Math = System.Math;

    /// <summary>
    /// Runs as a drawable component, so the game calls its Update and Draw every frame. Each actor,
    /// enemy and nest is given a reference to this manager when the Make methods build it.
    /// </summary>
    public class ActorManager : DrawableGameComponent
    {
        /// <summary>
        /// The constructor looks up these three services once from game.Services. The batch, the
        /// content loader and the audio manager are then shared by every draw, load and sound call
        /// in this class.
        /// </summary>
        private SpriteBatch spriteBatch;
        private AudioManager audioManager;
        private ContentManager content;

        /// <summary>
        /// Rescue actors are updated and drawn in the order they were added. Nothing in this class
        /// ever removes an entry.
        /// </summary>
        public List<Actor> actorList = new List<Actor>();
        /// <summary>
        /// Entries are removed during Update once their RemoveDeadEnemy flag is set, so setting
        /// that flag is the way to take an enemy out.
        /// </summary>
        public List<Enemy> enemyList = new List<Enemy>();
        /// <summary>
        /// Nests are only updated and drawn while the cave map is active.
        /// RemoveAllCaveEnemiesNestsAndSounds empties this list.
        /// </summary>
        public List<EnemyNest> enemyNestList = new List<EnemyNest>();

        private SpriteFont font;
        private Rectangle titleSafeArea;

        /// <summary>
        /// Stays null until a surface actor is chasing or idle. A cue that has stopped is disposed
        /// and set back to null, so the next qualifying frame fetches and plays a fresh cue.
        /// </summary>
        public Cue chasingPlayerCue;

        /// <summary>
        /// Volume sent to audioManager.ChasingPlayerVol. FadeIn and FadeOut change it by 0.01 per
        /// call and clamp it to 0..1. It starts at the float default of 0, so 100 FadeIn calls are
        /// needed to reach full volume.
        /// </summary>
        private float chasingPlayerVolAdjust;
        /// <summary>
        /// Chooses the direction for ChasingPlayerVolAdjust. False means fade in and true means
        /// fade out. Update sets it for each surface actor just before the adjustment.
        /// </summary>
        private bool chasingPlayerThemeFadeOut;
        /// <summary>
        /// When true, the actor states are ignored and each surface actor only lowers the volume.
        /// Nothing in this class sets it.
        /// </summary>
        public bool FadeOutChasingPlayerTheme;
        
        // Cave Level "Climb To The Surface" Mission objects
        private Texture2D caveObjectsSheet;
        /// <summary>
        /// Source rectangles inside caveObjectsSheet, filled in LoadContent. DrawActors uses them
        /// for the two rock piles at the cave entrance.
        /// </summary>
        private Rectangle rockPile2Rect;
        private Rectangle rockPile1Rect;

        // boolean to play pick-up notification
        public bool playRescuePickUp = true;

        // Particles
        public GenericParticleClass lightBlast;
        public GenericParticleClass roachExplode;
        public GenericParticleClass roachGoreSpray;
        public GenericParticleClass spiderExplode;
        public GenericParticleClass spiderGoreSpray;
        public GenericParticleClass roachNestRocks;
        public GenericParticleClass roachNestGround;
        public GenericParticleClass spiderNestEggPart;
        public GenericParticleClass spiderNestEggSpray;

        /// <summary>
        /// Fetches the shared services and then builds every particle system. Each one follows the
        /// same three steps: construct, add to game.Components, then disable and hide. The services
        /// must already be registered, because a missing one casts to null and only fails later
        /// when it is used.
        /// </summary>
        public ActorManager(Game game)
            : base(game)
        {
            // The explicit casts turn a missing service into null rather than an exception here,
            // so the failure shows up on first use.
            this.spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            this.content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            this.audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

            // Particle Effect Setup
            this.lightBlast = new GenericParticleClass(
                game,
                40,
                "Particle Textures/RoachLightBlast",
                100,
                700,
                0,
                0,
                0.1f,
                0.8f,
                0.1f,
                1.0f,
                2,
                5,
                0,
                0,
                SpriteBlendMode.Additive,
                true,
                200,
                true,
                0,
                180,
                true,
                100,
                400,
                0,
                0,
                true);

            // Adding the system to Components makes the game itself drive its Update and Draw.
            // This manager only adds particles to it.
            game.Components.Add(this.lightBlast);

            // The chained assignment sets both Enabled and Visible to false, so the system neither
            // updates nor draws until something else turns it back on.
            this.lightBlast.Enabled = this.lightBlast.Visible = false;

            // Takes the same arguments as spiderExplode except for the texture. The gore sprays,
            // the nest rocks and egg parts, and the nest ground and egg sprays also pair up this
            // way. Tuning one of a pair without the other makes roaches and spiders look
            // different.
            this.roachExplode = new GenericParticleClass(
                game,
                10,
                "Particle Textures/RoachParticle",
                400,
                700,
                0,
                0,
                0.2f,
                1.0f,
                0.1f,
                2.0f,
                5,
                10,
                0,
                0,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                0,
                180,
                true,
                300,
                700,
                0,
                0,
                true);

            game.Components.Add(this.roachExplode);

            this.roachExplode.Enabled = this.roachExplode.Visible = false;

            // Differs from roachExplode in several of its numeric arguments, including a 45 to 135
            // pair where the explosion uses 0 to 180.
            this.roachGoreSpray = new GenericParticleClass(
                game,
                5,
                "Particle Textures/RoachGoreSpray",
                400,
                700,
                0,
                0,
                0.2f,
                1.0f,
                0.05f,
                0.8f,
                2,
                3,
                -6,
                6,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                45,
                135,
                true,
                300,
                800,
                0,
                0,
                true);

            game.Components.Add(this.roachGoreSpray);

            this.roachGoreSpray.Enabled = this.roachGoreSpray.Visible = false;

            this.spiderExplode = new GenericParticleClass(
                game,
                10,
                "Particle Textures/SpiderParticle",
                400,
                700,
                0,
                0,
                0.2f,
                1.0f,
                0.1f,
                2.0f,
                5,
                10,
                0,
                0,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                0,
                180,
                true,
                300,
                700,
                0,
                0,
                true);

            game.Components.Add(this.spiderExplode);

            this.spiderExplode.Enabled = this.spiderExplode.Visible = false;

            this.spiderGoreSpray = new GenericParticleClass(
                game,
                5,
                "Particle Textures/SpiderGoreSpray",
                400,
                700,
                0,
                0,
                0.2f,
                1.0f,
                0.05f,
                0.8f,
                2,
                3,
                -6,
                6,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                45,
                135,
                true,
                300,
                800,
                0,
                0,
                true);
            
            game.Components.Add(this.spiderGoreSpray);

            this.spiderGoreSpray.Enabled = this.spiderGoreSpray.Visible = false;           

            // UpdateRoachNestExplosion feeds this system through AddFactor3DParticles rather than
            // AddParticles.
            this.roachNestRocks = new GenericParticleClass(
                game,
                2,
                "Particle Textures/RoachNestRock",
                400,
                700,
                0,
                0,
                0.5f,
                2.0f,
                0.1f,
                1.0f,
                3,
                6,
                -6,
                6,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                0,
                180,
                true,
                300,
                700,
                0,
                0,
                true);

            game.Components.Add(this.roachNestRocks);

            this.roachNestRocks.Enabled = this.roachNestRocks.Visible = false;

            // UpdateRoachNestExplosion fills this system together with roachNestRocks at the same
            // position, so a single nest explosion produces both effects.
            this.roachNestGround = new GenericParticleClass(
                game,
                2,
                "Particle Textures/groundParticle",
                400,
                700,
                0,
                0,
                0.5f,
                1.0f,
                0.2f,
                1.0f,
                40,
                80,
                0,
                2,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                0,
                180,
                true,
                300,
                700,
                0,
                0,
                true);

            game.Components.Add(this.roachNestGround);

            this.roachNestGround.Enabled = this.roachNestGround.Visible = false;

            this.spiderNestEggPart = new GenericParticleClass(
                game,
                2,
                "Particle Textures/spiderNestEggPart",
                400,
                700,
                0,
                0,
                0.5f,
                2.0f,
                0.1f,
                1.0f,
                3,
                6,
                -6,
                6,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                0,
                180,
                true,
                300,
                700,
                0,
                0,
                true);

            game.Components.Add(this.spiderNestEggPart);

            this.spiderNestEggPart.Enabled = this.spiderNestEggPart.Visible = false;

            this.spiderNestEggSpray = new GenericParticleClass(
                game,
                2,
                "Particle Textures/spiderNestEggSpray",
                400,
                700,
                0,
                0,
                0.5f,
                1.0f,
                0.2f,
                1.0f,
                40,
                80,
                0,
                2,
                SpriteBlendMode.AlphaBlend,
                true,
                200,
                true,
                0,
                180,
                true,
                300,
                700,
                0,
                0,
                true);

            game.Components.Add(this.spiderNestEggSpray);

            this.spiderNestEggSpray.Enabled = this.spiderNestEggSpray.Visible = false;
        }

        /// <summary>
        /// In DrawableGameComponent, base.Initialize is what triggers LoadContent, so this call
        /// must stay.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Runs after the graphics device exists, which the viewport read below needs.
        /// </summary>
        protected override void LoadContent()
        {
            this.titleSafeArea = this.Game.GraphicsDevice.Viewport.TitleSafeArea;

            this.font = this.content.Load<SpriteFont>("Fonts/DayRoman36");

            // Environment Textures
            this.caveObjectsSheet = this.content.Load<Texture2D>("Background/Cave/CaveObjectsSheet");

            // Pixel regions of caveObjectsSheet, given as x, y, width and height. For example,
            // rockPile2Rect covers 399 by 264 pixels starting at (625, 760).
            this.rockPile2Rect = new Rectangle(625, 760, 399, 264);
            this.rockPile1Rect = new Rectangle(0, 517, 455, 275);
            
            base.LoadContent();
        }

        /// <summary>
        /// The order each frame is: the pick-up sound latch, then surface and cave enemies, then
        /// cave nests and their enemies, then actors and the chase music. Enemies are removed in
        /// the same pass that updates them.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // if pickup zone
            if (Terrain.PickUpZoneFlaresOn)
            {
                // Plays two sounds on the first frame the flares are on and then clears the latch,
                // so they don't repeat on every frame the flares stay lit.
                if (this.playRescuePickUp)
                {
                    this.audioManager.PlaySound("FlareLight");
                    this.audioManager.PlaySound("RescuePickUp");
                    this.playRescuePickUp = false;
                }
            }
            else
            {
                this.playRescuePickUp = true;
            }

            // Loops by index rather than foreach because the body may remove items. Removing
            // inside a foreach would throw.
            for (int index = 0; index < this.enemyList.Count; index++)
            {
                if (this.enemyList[index].inCave)
                {
                    // Cave enemies only update while the cave map is active, but they are still
                    // checked for removal below on any map.
                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                    {
                        this.enemyList[index].UpdateEnemy(gameTime);
                    }
                }
                else
                {
                    // Surface enemies update on every map, including the cave map. Only the draw
                    // step filters them to the main or tent map.
                    this.enemyList[index].UpdateEnemy(gameTime);

                    // While the pick-up flares are lit, any bear chase sound that is playing is
                    // paused. Nothing in this loop resumes it.
                    if (Terrain.PickUpZoneFlaresOn && this.enemyList[index].bearChaseSndInstance.State == SoundState.Playing)
                    {
                        this.enemyList[index].bearChaseSndInstance.Pause();
                    }
                }

                // RemoveAt shifts the later items down by one. The post-decrement then cancels the
                // loop's increment, so the item that moved into this slot is not skipped. For
                // example, with 3 enemies and index 1 removed, the next pass checks index 1 again.
                if (this.enemyList[index].RemoveDeadEnemy)
                {
                    this.enemyList.RemoveAt(index--);
                }
            }

            // Nests and their spawned enemies only advance on the cave map. A nest updates first,
            // then each of its enemies.
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                // Update Enemy Nests in the Cave
                foreach (EnemyNest enemyNest in this.enemyNestList)
                {
                    enemyNest.UpdateEnemyNest(gameTime);

                    // Uses an index loop for the same reason as the enemy loop above: a finite
                    // nest may remove items while it is iterating.
                    for (int subIndex = 0; subIndex < enemyNest.caveEnemyList.Count; subIndex++)
                    {
                        enemyNest.caveEnemyList[subIndex].UpdateEnemy(gameTime);
                        
                        if (enemyNest.caveEnemyList[subIndex].RemoveDeadCaveEnemy)
                        {
                            // An endless nest recycles the dead enemy object. It moves the enemy
                            // back to the nest's position and resets it, so the list length never
                            // shrinks.
                            if (enemyNest.EndLessNest)
                            {
                                enemyNest.caveEnemyList[subIndex].CaveEnemyPos = enemyNest.enemyNestPos;
                                enemyNest.caveEnemyList[subIndex].ResetEndlessEnemy();
                            }
                            else
                            {
                                // A finite nest drops the dead enemy. The decrement keeps the next
                                // enemy from being skipped, as in the enemy loop above.
                                enemyNest.caveEnemyList.RemoveAt(subIndex--);
                            }
                        }
                    }
                }
            }

            // cycle through list
            foreach (Actor actor in this.actorList)
            {
                // Cave actors update only on the cave map. Surface actors update, and drive the
                // chase music, only on the main or tent map.
                if (actor.InCave)
                {
                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                    {
                        // update actor
                        actor.UpdateActor(gameTime);
                    }
                }
                else if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap || StaticGameStates.mapState == StaticGameStates.MapState.TentMap)
                {
                    actor.UpdateActor(gameTime);

                    // Every surface actor adjusts the volume once per frame, so the net change is
                    // the sum over all actors. With 3 actors where 2 are chasing and 1 wanders,
                    // the volume gets two +0.01 steps and one -0.01 step in list order, roughly
                    // +0.01 per frame.
                    if (!this.FadeOutChasingPlayerTheme)
                    {
                        // Both the Chasing and Idle states count toward fading the theme in. Any
                        // other state pushes it down.
                        if (actor.actorState == Actor.ActorState.Chasing || actor.actorState == Actor.ActorState.Idle)
                        {
                            this.chasingPlayerThemeFadeOut = false;
                        
                            this.ChasingPlayerVolAdjust();

                            // The first time an actor qualifies, the cue is fetched and played.
                            // The volume is not applied until a later frame that takes the resume
                            // branch.
                            if (this.chasingPlayerCue == null)
                            {
                                this.chasingPlayerCue = this.audioManager.GetCue("ChasingPlayerTheme");
                                this.chasingPlayerCue.Play();
                            }
                            else if (this.chasingPlayerCue.IsStopped)
                            {
                                // A cue that has finished is stopped, disposed and cleared. The
                                // theme then restarts on a later frame through the null branch
                                // above, so it loops with a gap of one qualifying frame.
                                this.chasingPlayerCue.Stop(AudioStopOptions.Immediate);
                                this.chasingPlayerCue.Dispose();

                                this.chasingPlayerCue = null;
                            }
                            else
                            {
                                // Resume is called on every qualifying frame, and the latest faded
                                // volume is pushed with it.
                                this.chasingPlayerCue.Resume();
                                this.audioManager.ChasingPlayerVol(this.chasingPlayerVolAdjust);
                            }
                        }
                        else
                        {
                            // The volume is pushed before this actor's fade-out step, so the step
                            // taken here only reaches the audio on the next push.
                            if (this.chasingPlayerCue != null)
                            {
                                this.audioManager.ChasingPlayerVol(this.chasingPlayerVolAdjust);
                            }

                            // Switches the shared direction flag to fade out. The next actor in
                            // the list can switch it back within the same frame.
                            this.chasingPlayerThemeFadeOut = true;
                            this.ChasingPlayerVolAdjust();
                        }
                    }
                    else
                    {
                        // With no cue there is nothing to fade, and the volume value is left as it
                        // is.
                        if (this.chasingPlayerCue != null)
                        {
                            // Each frame lowers the volume by one 0.01 step per surface actor on
                            // the main or tent map. With 5 actors, going from 1.0 to 0 takes about
                            // 20 frames.
                            this.FadeOut();
                            this.audioManager.ChasingPlayerVol(this.chasingPlayerVolAdjust);
                        }
                    }
                }
            }

            // Runs after the manager's own work, so the base component update comes last in the
            // frame.
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the whole scene once into the first player's viewport with its camera. If split
        /// screen is on, it draws again into the second viewport with the second camera. The
        /// viewport is left set to the last one drawn.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // draw for player screen 1
            this.GraphicsDevice.Viewport = Engine.viewPort1;
            // Each call to DrawActors opens and closes its own batch, so the two passes never
            // share a Begin/End pair.
            this.DrawActors(gameTime, ScreenManager.Camera.Transform);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                // draw for player screen 2
                this.GraphicsDevice.Viewport = Engine.viewPort2;
                this.DrawActors(gameTime, ScreenManager.Camera2.Transform);
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws with the given camera matrix, filtering every group by the current map the same
        /// way Update does. With Deferred sorting, sprites are drawn in call order: actors first,
        /// then surface and cave enemies, then nests and their enemies, then the entrance rocks.
        /// Later groups appear on top.
        /// </summary>
        public void DrawActors(GameTime gameTime, Matrix cameraTransform)
        {
            // Passing the camera transform to Begin puts every draw in this batch in world
            // coordinates, so the same calls work for both viewports.
            this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);

            // Actor
            foreach (Actor actor in this.actorList)
            {
                // Unlike Update, actors are only drawn on the map they belong to. A surface actor
                // is hidden on any map other than main or tent.
                if (actor.InCave)
                {
                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                    {
                        // Draw the actor
                        actor.DrawActor(gameTime);
                    }
                }
                else if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap || StaticGameStates.mapState == StaticGameStates.MapState.TentMap)
                {
                    // Draw the actor
                    actor.DrawActor(gameTime);
                }
            }

            // A surface enemy is still updated on the cave map but is not drawn there.
            foreach (Enemy enemy in this.enemyList)
            {
                if (enemy.inCave)
                {
                    if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                    {
                        enemy.DrawEnemy(gameTime);
                    }
                }
                else if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap || StaticGameStates.mapState == StaticGameStates.MapState.TentMap)
                {
                    enemy.DrawEnemy(gameTime);
                }
            }

            // Everything cave-specific, including the nests, their enemies and the mission rocks,
            // is drawn only on the cave map. The two rock piles appear only while missionState is
            // CaveEntrance. Each is rotated by 1.57 radians, close to a quarter turn, around its
            // top-left corner at scale 1.
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                // Draw Enemy Nests in the Cave
                foreach (EnemyNest enemyNest in this.enemyNestList)
                {
                    // Each nest is drawn before its own enemies, so the enemies appear over their
                    // nest.
                    enemyNest.DrawEnemyNest(gameTime);
                    
                    foreach (EnemyNestEnemy enemy in enemyNest.caveEnemyList)
                    {
                        enemy.DrawEnemy(gameTime);
                    }
                }

                // Cave Mission 
                if (StaticGameStates.missionState == StaticGameStates.MissionState.CaveEntrance)
                {
                    // Draw the right side rock corner
                    this.spriteBatch.Draw(
                            this.caveObjectsSheet,
                            new Vector2(3800, 1780),
                            this.rockPile2Rect,
                            Color.White,
                            1.57f,
                            new Vector2(0, 0),
                            1,
                            SpriteEffects.FlipVertically,
                            0);

                    // Draw the left side rock corner
                    this.spriteBatch.Draw(
                            this.caveObjectsSheet,
                            new Vector2(3800, 2000),
                            this.rockPile1Rect,
                            Color.White,
                            1.57f,
                            new Vector2(0, 0),
                            1,
                            SpriteEffects.None,
                            0);
                }
            }

            // End flushes every deferred draw in this pass to the current viewport. Begin and End
            // must stay paired within this method.
            this.spriteBatch.End();
        }


        /// <summary>
        /// Moves the shared volume one 0.01 step in the direction that chasingPlayerThemeFadeOut
        /// selects. The callers set that flag just before calling.
        /// </summary>
        private void ChasingPlayerVolAdjust()
        {
            if (!this.chasingPlayerThemeFadeOut)
            {
                this.FadeIn();
            }
            else
            {
                this.FadeOut();
            }
        }

        /// <summary>
        /// Lowers the volume by 0.01 and clamps it. For example, a value of 0.005 becomes -0.005,
        /// which the clamp raises to 0.
        /// </summary>
        private void FadeOut()
        {
            if (this.chasingPlayerVolAdjust >= 0)
            {
                this.chasingPlayerVolAdjust -= 0.01f;
                this.chasingPlayerVolAdjust = MathHelper.Clamp(this.chasingPlayerVolAdjust, 0, 1);
            }
        }

        /// <summary>
        /// Raises the volume by 0.01 and clamps it. For example, a value of 0.995 becomes 1.005,
        /// which the clamp lowers to 1.
        /// </summary>
        private void FadeIn()
        {
            if (this.chasingPlayerVolAdjust <= 1)
            {
                this.chasingPlayerVolAdjust += 0.01f;
                this.chasingPlayerVolAdjust = MathHelper.Clamp(this.chasingPlayerVolAdjust, 0, 1);
            }
        }

        // Function that places an Actor
        public void MakeHatMan(Vector2 startPos, bool InCave)
        {
            // Each Make method for a rescue actor adds one Actor with fixed tuning. They share
            // chasingPlayerDist 350, wanderingPlayerDist 60 and wanderStrength 15, and differ only
            // in speed, turnSpeed, tumbleSpeed, randomWanderSeed and the name.
            float speed = 20.0f;
            float turnSpeed = 6.5f;
            float tumbleSpeed = 0.3f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 20;
            string actorName = "HatMan";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeSon(Vector2 startPos, bool InCave)
        {
            // One of the slower settings, 15 where others use 20.
            float speed = 15.0f;
            float turnSpeed = 5.8f;
            float tumbleSpeed = 0.5f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f; 
            float wanderStrength = 15f;

            int randomWanderSeed = 15;
            string actorName = "Son";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeRedHead(Vector2 startPos, bool InCave)
        {
            float speed = 20.0f;          
            float turnSpeed = 6.0f;
            float tumbleSpeed = 0.5f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            // The only negative randomWanderSeed among the actor factories.
            int randomWanderSeed = -20;
            string actorName = "RedHead";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeBoyScout(Vector2 startPos, bool InCave)
        {
            float speed = 15.0f;
            float turnSpeed = 5.5f;
            float tumbleSpeed = 0.3f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            // randomWanderSeed is 0 here, where the other actor factories use a nonzero value.
            int randomWanderSeed = 0;
            string actorName = "BoyScout";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeGirlScout(Vector2 startPos, bool InCave)
        {
            float speed = 15.0f;
            float turnSpeed = 5.0f;
            float tumbleSpeed = 0.4f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f; 
            float wanderStrength = 15f;

            int randomWanderSeed = 20;
            string actorName = "GirlScout";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeGroupFather(Vector2 startPos, bool InCave)
        {
            float speed = 20.0f;
            float turnSpeed = 6.5f;
            float tumbleSpeed = 0.5f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 40;
            string actorName = "GroupFather";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeGroupMother(Vector2 startPos, bool InCave)
        {
            float speed = 20.0f;
            float turnSpeed = 6.2f;
            float tumbleSpeed = 0.4f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 40;
            string actorName = "GroupMother";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeGroupSon(Vector2 startPos, bool InCave)
        {
            float speed = 15.0f;
            float turnSpeed = 5.2f;
            float tumbleSpeed = 0.3f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 30;
            string actorName = "GroupSon";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeGroupDaughter(Vector2 startPos, bool InCave)
        {
            float speed = 15.0f;
            float turnSpeed = 5.7f;
            float tumbleSpeed = 0.5f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 30;
            string actorName = "GroupDaughter";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeGreyHairMan(Vector2 startPos, bool InCave)
        {
            float speed = 20.0f;
            float turnSpeed = 6.2f;
            float tumbleSpeed = 0.5f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 40;
            string actorName = "GreyHairMan";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeInjuredMan(Vector2 startPos, bool InCave)
        {
            float speed = 20.0f;
            // turnSpeed is 2.0 here, well below the 5.0 to 6.5 the other actor factories use.
            float turnSpeed = 2.0f;
            float tumbleSpeed = 0.5f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 10;
            string actorName = "InjuredMan";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        public void MakeInjuredChild(Vector2 startPos, bool InCave)
        {
            float speed = 15.0f;
            float turnSpeed = 5.0f;
            float tumbleSpeed = 0.5f;
            float chasingPlayerDist = 350f;
            float wanderingPlayerDist = 60f;
            float wanderStrength = 15f;

            int randomWanderSeed = 10;
            string actorName = "InjuredChild";

            this.actorList.Add(new Actor(
                this.Game,
                this,
                actorName,
                startPos,
                InCave,
                speed,
                turnSpeed,
                tumbleSpeed,
                chasingPlayerDist,
                wanderingPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        /// <summary>
        /// Unlike the actor factories, the caller supplies most of the tuning, including speed,
        /// turning, audio pitch, chase distance, scale and seed. The result goes into enemyList, so
        /// Update's enemy loop drives and removes it.
        /// </summary>
        public void MakeRoamingBear(Vector2 startPos, float speed, float turnSpeed, Vector2 wanderFocusPoint, bool InCave, float audioPitch, float chaseDistance, float enemyScale, int randomWanderSeed)
        {
            // Fixed for every roaming bear: attackDistance is 1000, onlyOHCE is false, the wander
            // distance is 60 and the wander strength is 15.
            float attackDistance = 1000.0f;
            bool onlyOHCE = false;
            float wanderringPlayerDist = 60f;
            float wanderStrength = 15;
            string enemyName = "RoamingBear";

            this.enemyList.Add(new Enemy(
                this.Game,
                this.content,
                this,
                enemyName,
                startPos,
                InCave,
                audioPitch,
                enemyScale,
                wanderFocusPoint,
                attackDistance,
                onlyOHCE,
                speed,
                turnSpeed,
                chaseDistance,
                wanderringPlayerDist,
                wanderStrength,
                randomWanderSeed));
        }

        // Function that makes roach nests for the cave map and assigns the number of roaches that come out of it
        public void MakeEnemyRoachNest(Vector2 nestPos, int numOfRoaches, bool endLessNest)
        {
            // The "RoachNest" type string is passed to EnemyNest. Update then reads endLessNest to
            // decide whether dead roaches are recycled or removed.
            this.enemyNestList.Add(new EnemyNest(this.Game, "RoachNest", nestPos, numOfRoaches, this, endLessNest));
        }

        // Function that makes spider nests for the cave map and assigns the number of spiders that come out of it
        public void MakeEnemySpiderNest(Vector2 nestPos, int numOfSpiders, bool endLessNest)
        {
            // Same as the roach nest but with the "SpiderNest" type string, so the same
            // endless-or-finite rule applies.
            this.enemyNestList.Add(new EnemyNest(this.Game, "SpiderNest", nestPos, numOfSpiders, this, endLessNest));
        }

        // Function that clears enemies from the cave map
        public void RemoveAllCaveEnemiesNestsAndSounds()
        {
            // Clear all enemies
            foreach (Enemy enemy in this.enemyList)
            {
                // Only cave enemies are affected, and surface enemies keep running. Cave enemies
                // are flagged rather than removed, because changing enemyList inside this foreach
                // would throw. The next Update removes the flagged entries.
                if (enemy.inCave)
                {
                    enemy.RemoveDeadEnemy = true;

                    // The IsDisposed check means each sound instance is stopped and disposed at
                    // most once, even if this method runs more than once.
                    if (!enemy.bearChaseSndInstance.IsDisposed)
                    {
                        enemy.bearChaseSndInstance.Stop();
                        enemy.bearChaseSndInstance.Dispose();
                    }
                }
            }

            // Clear Enemy nests and the enemies inside
            foreach (EnemyNest enemyNest in this.enemyNestList)
            {
                // Clear enemy sounds
                foreach (EnemyNestEnemy enemy in enemyNest.caveEnemyList)
                {
                    // Both sound instances of every nest enemy get the same stop-and-dispose guard
                    // before the list is cleared.
                    if (!enemy.bugMovementSndInstance.IsDisposed)
                    {
                        enemy.bugMovementSndInstance.Stop();
                        enemy.bugMovementSndInstance.Dispose();
                    }

                    if (!enemy.bugWanderSndInstance.IsDisposed)
                    {
                        enemy.bugWanderSndInstance.Stop();
                        enemy.bugWanderSndInstance.Dispose();
                    }
                }

                // Clearing the list is safe here because this loop iterates over enemyNestList,
                // not over caveEnemyList.
                enemyNest.caveEnemyList.Clear();
            }

            // Cleared after the loop finishes, because clearing the list being iterated would
            // throw.
            this.enemyNestList.Clear();
        }
    
        public void UpdateLightBlastParticles(Vector2 lightBlastPos)
        {
            // Picks a random angle within a quarter pi either side of the player's light beam
            // orientation, making a 90 degree cone.
            float tempRandomAngle = Engine.RandomBetween(Player.lightBeamOrientation - MathHelper.PiOver4, Player.lightBeamOrientation + MathHelper.PiOver4);

            Vector2 directionVector = Vector2.Zero;

            // Converts the angle to the unit vector (-sin a, cos a). An angle of 0 gives (0, 1),
            // which points down the screen's y axis, and an angle of pi/2 gives (-1, 0).
            directionVector = new Vector2(-(float)Math.Sin(tempRandomAngle), (float)Math.Cos(tempRandomAngle));

            //add particles
            Vector2 pos = Vector2.Zero;
            pos.X = lightBlastPos.X;
            pos.Y = lightBlastPos.Y;

            // Emits the light blast burst at the given position, aimed along the chosen direction.
            this.lightBlast.AddParticlesDirection(pos, directionVector);
        }

        public void UpdateRoachExplosion(Vector2 explosionPos)
        {
            //add particles
            Vector2 pos = Vector2.Zero;
            pos.X = explosionPos.X;
            pos.Y = explosionPos.Y;

            // Emits a roach burst at the given world position. Whether the particles show depends
            // on the system's own Enabled and Visible state.
            roachExplode.AddParticles(pos);                     
        }

        public void UpdateRoachGoreSplash(Vector2 explosionPos)
        {
            //add particles
            Vector2 pos = Vector2.Zero;
            pos.X = explosionPos.X;
            pos.Y = explosionPos.Y;

            // Feeds the roach gore system at the same kind of position that UpdateRoachExplosion
            // uses.
            roachGoreSpray.AddParticles(pos);
        }

        public void UpdateSpiderExplosion(Vector2 explosionPos)
        {
            //add particles
            Vector2 pos = Vector2.Zero;
            pos.X = explosionPos.X;
            pos.Y = explosionPos.Y;

            // The spider counterpart of UpdateRoachExplosion, using a system with identical
            // settings apart from its texture.
            this.spiderExplode.AddParticles(pos);
        }

        public void UpdateSpiderGoreSplash(Vector2 explosionPos)
        {
            //add particles
            Vector2 pos = Vector2.Zero;
            pos.X = explosionPos.X;
            pos.Y = explosionPos.Y;

            // The spider counterpart of UpdateRoachGoreSplash.
            this.spiderGoreSpray.AddParticles(pos);
        }

        public void UpdateRoachNestExplosion(Vector2 enemyNestPos)
        {
            //add particles
            Vector2 pos = Vector2.Zero;
            // Both nest effects below start from this same point, so the rocks and the ground
            // burst line up.
            pos.X = enemyNestPos.X;
            pos.Y = enemyNestPos.Y;

            // Update Roach nest rocks
            this.roachNestRocks.AddFactor3DParticles(pos, 2.0f);

            //add ground particles
            this.roachNestGround.AddParticles(pos);
        }

        public void UpdateSpiderNestExplosion(Vector2 enemyNestPos)
        {
            // Add particles
            Vector2 pos = Vector2.Zero;
            // The eggs and the egg spray are emitted from one shared point, as in
            // UpdateRoachNestExplosion.
            pos.X = enemyNestPos.X;
            pos.Y = enemyNestPos.Y;

            // Update spider nest eggs
            this.spiderNestEggPart.AddFactor3DParticles(pos, 2.0f);

            // add egg spray particles
            this.spiderNestEggSpray.AddParticles(pos);
        }
    }
}
