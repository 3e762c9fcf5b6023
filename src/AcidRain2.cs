/*
 * Simulates acid rain over the second camera's view with a fixed pool of drops, in one of two
 * modes chosen by Engine.OldAcidRain. In the old mode, drops fall downward. Any drop that meets a
 * tree canopy, the tent, the cabin, a player or an actor spawns a burst, may deal damage and is
 * respawned at once. In the new mode, each drop drifts down only 2 units per update while its
 * scale shrinks. It counts as landing only when the scale is nearly zero; then shelters cancel its
 * splash, while unsheltered drops damage players and actors. LoadContent must run before Update or
 * Draw because it builds the pool and both particle systems. Update picks how many drops are
 * active from Camera2's zoom, and Draw renders those same drops and, in the new mode, emits the
 * splash particles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AcidRainHeroes
{
    public class AcidRain2 : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        ContentManager content;
        Vibrator vibrator;
        Vibrator vibrator2;
        ActorManager actorManager;
        AudioManager audioManager;
        Player player;
        Player2 player2;
        private float acidSplashVol;
        /// <summary>
        /// Health removed per hit. In the new mode a landed drop hits on every update of its
        /// landing phase, so one drop can take this about three times from the same target.
        /// </summary>
        private float acidRainDamage = 1f;
        /// <summary>
        /// Scale lost per update, not per second, so a drop's life depends on the frame rate. A
        /// drop reset to scale 1 reaches the landing threshold of 0.03 after 65 updates (1 - 65 ×
        /// 0.015 = 0.025).
        /// </summary>
        private float scaleFactor = 0.015f;
        private int startNumDrops = 8;
        Texture2D testRect;
        private int splitScreenDropAdjust = 50;
        /// <summary>
        /// X coordinate that respawned drops are kept to the right of while Player2 stands left of
        /// it; see ResetAcidRain.
        /// </summary>
        private int NoRainPosition = 800;
        
        
        /// <summary>
        /// Pool of drops created once in LoadContent and reused; drops are never removed, only
        /// repositioned by ResetAcidRain.
        /// </summary>
        public AcidRainDropAnime[] acidRain;
        int numofRainDrops;
        int MaxRainDrops;
        /// <summary>
        /// Old-mode hit box of the drop being processed. It is rebuilt for each drop in Update and
        /// read by every collision method, so those methods only make sense when called from that
        /// loop.
        /// </summary>
        public Rectangle animatedAcidRainRect;
        
        public GenericParticleClass acidRainBurst;
        public GenericParticleClass acidRainBurstSmoke;
        /// <summary>
        /// Scratch position for the latest burst; each old-mode collision overwrites it before
        /// passing it to UpdateAcidBurstParticles.
        /// </summary>
        public Vector2 rainBurstPos;
      
        /// <summary>
        /// SpriteBatch, ContentManager and AudioManager come from the game's service container, so
        /// they must be registered before this component is created, or these fields hold null.
        /// </summary>
        public AcidRain2(Game game, Vibrator vibrator, Vibrator vibrator2, 
            ActorManager actorManager, Player player, Player2 player2) : base(game)
        {
            this.actorManager = actorManager;
            this.vibrator = vibrator;
            this.vibrator2 = vibrator2;
            this.player = player;
            this.player2 = player2;
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));  
        }
        
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            testRect = Game.Content.Load<Texture2D>("Background/Map/WorldRectangle");

            if (Engine.OldAcidRain)
            {

                // The old mode builds a burst emitter and a smoke emitter, each added to
                // Game.Components so the game runs them alongside this component.
                acidRainBurst = new GenericParticleClass(Game, 6, "Particle Textures/AcidRainBurst", 100, 700, 0, 0, 0.5f, 1.0f, 0.1f, 1.0f, 10, 20, 0, 2f, SpriteBlendMode.Additive, true, 20, true, 0, 180,
                true, 300, 700, 0, 0, true);
                Game.Components.Add(acidRainBurst);
                acidRainBurstSmoke = new GenericParticleClass(Game, 4, "Particle Textures/acidBurstGreenSmoke128", 20, 200, -10, -50, 0.5f, 1.0f, 0.5f, 2.0f, 10, 20, (float)-MathHelper.PiOver4, (float)MathHelper.PiOver4, SpriteBlendMode.AlphaBlend, true, 20, true, 0, 180,
                false, 0, 0, 0, 0, true);
                Game.Components.Add(acidRainBurstSmoke);
            }
            else
            {
                acidRainBurst = new GenericParticleClass(Game, 26, "Particle Textures/AcidRainBurst", 200, 250, 0, 0, 0.2f, 0.5f, 0.2f, 0.5f, 20, 40, 0, 2f, SpriteBlendMode.Additive, true, 20, true, 0, 360,
                 true, 300, 700, 0, 0, true);
                Game.Components.Add(acidRainBurst);
                acidRainBurstSmoke = new GenericParticleClass(Game, 15, "Particle Textures/acidBurstGreenSmoke128", 50, 100, 0, 0, 0.2f, 1.5f, 0.4f, 0.8f, 3, 6, (float)-MathHelper.PiOver4, (float)MathHelper.PiOver4, SpriteBlendMode.AlphaBlend, true, 20, true, 0, 360,
                 true, 0, -100, 0, 0, true);
                Game.Components.Add(acidRainBurstSmoke);
            }

            // Both emitters start disabled and hidden; after this, the class only calls
            // AddParticles on them.
            this.acidRainBurst.Enabled = this.acidRainBurst.Visible = false;
            this.acidRainBurstSmoke.Enabled = this.acidRainBurstSmoke.Visible = false;
            
            // The pool holds 165 drops. The count chosen in Update peaks at 100 when Camera2.scale
            // is 0, so the upper slots go unused at non-negative scales.
            MaxRainDrops = 165;
            acidRain = new AcidRainDropAnime[MaxRainDrops];
            //create a number of drops
            for (int i = 0; i < MaxRainDrops; i++)
            {
                acidRain[i] = new AcidRainDropAnime();
                if (Engine.OldAcidRain)
                {
                    acidRain[i].Load(content, "Animated Objects/RainDrop4", 4, 10, 20, 40);
                }
                else
                {
                    acidRain[i].Load(content, "Animated Objects/Drop1", 1, 1, 50, 96);
                }
                
                // Initial X spans 0 to 639 when splitScreenUserChoice is 0 and 0 to 1279
                // otherwise, since Random.Next excludes its upper bound.
                if ((int)StaticGameStates.splitScreenUserChoice == 0)
                {
                    acidRain[i].Position.X = (Engine.Random.Next(0, 640));
                }
                else
                {
                    acidRain[i].Position.X = (Engine.Random.Next(0, 1280));
                }

                if (Engine.OldAcidRain)
                {
                    // Old drops start above the visible area, by up to 199 pixels plus the texture
                    // height, so they fall into view instead of appearing inside it. Their speed
                    // is 5 to 9 per update.
                    acidRain[i].Position.Y = ScreenManager.Camera2.CameraRectArea.Top - (Engine.Random.Next(200) + acidRain[i].myTexture.Height);
                    acidRain[i].Yspeed = 5 + (Engine.Random.Next(5));
                }
                else
                {
                    // New drops are placed anywhere inside Camera2's area, because landing is
                    // decided by scale rather than by reaching a ground line.
                    acidRain[i].Position.Y = Engine.Random.Next(ScreenManager.Camera2.CameraRectArea.Top, ScreenManager.Camera2.CameraRectArea.Bottom);
                    acidRain[i].Yspeed = 2;
                    // A random starting scale of 0.3 to 1 staggers landings: a drop starting at
                    // 0.3 lands after about 18 updates instead of 65.
                    acidRain[i].scale = Engine.RandomBetween(.3f, 1);
                    acidRain[i].shadowScale = 1f;
                    acidRain[i].DrawShadow = false;
                    acidRain[i].MakeSplash = true;
                    acidRain[i].IsHittingGround = false;
                }

            }

            base.LoadContent();
        }
        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Zooming Camera2 out adds drops. Below scale 1 the count is twice the truncated value
            // of 50 - 50 × scale, so scale 0.5 gives 25 × 2 = 50 drops. If that difference is not
            // above 8, as at scale 0.9 where it is 5, the count keeps its previous value. At scale
            // 1 or more the count is 8.
            if (ScreenManager.Camera2.scale < 1)
            {
                if (splitScreenDropAdjust - (ScreenManager.Camera2.scale * splitScreenDropAdjust) > startNumDrops)
                {
                    numofRainDrops = ((int)(splitScreenDropAdjust - (ScreenManager.Camera2.scale * splitScreenDropAdjust)))* 2;
                }
            }
            else
            {
                numofRainDrops = startNumDrops;
            }

            // Only the first numofRainDrops slots are animated and drawn; the rest keep their
            // state until the count grows again.
            for (int i = 0; i < numofRainDrops; i++)
            {
                acidRain[i].UpdateFrame(elapsed);

                if (Engine.OldAcidRain)
                {
                    //Set the animated rain position
                    animatedAcidRainRect = new Rectangle(
                    (int)acidRain[i].Position.X,
                    (int)acidRain[i].Position.Y,
                    acidRain[i].xfactor,
                    acidRain[i].yfactor);

                    //rain is vulnerable to interaction with trees
                    RainAndTreeCollisions(i);
                    //rain is vulnerable to interaction with this player
                    RainAndPlayerCollisions(i);

                    //rain is vulnerable to interaction with other actors
                    RainAndActorsCollisions(i);

                    //rain is vulnerable to interaction with the cabin
                    RainAndCabinCollisions(i);

                    // In the old mode the tent is tested only when mapState is 0.
                    if ((int)StaticGameStates.mapState == 0)
                    {
                        RainAndTentCollision(i);
                    }


                    // The drop moves only after the checks, so collisions use its position from
                    // the start of the update. A drop already reset by a collision moves from its
                    // new spawn point.
                    acidRain[i].Position.Y = acidRain[i].Position.Y + acidRain[i].Yspeed;
                    animatedAcidRainRect.X = (int)acidRain[i].Position.X;
                    animatedAcidRainRect.Y = (int)acidRain[i].Position.Y;

                    //if the rain hits bottom of the rect edge then reset it + the shadow
                    if (acidRain[i].Position.Y >= ScreenManager.Camera2.CameraRectArea.Bottom)
                    {
                        //rain has fallen past rect edge
                        ResetAcidRain(i);
                    }
                }
                else
                {
                    //new rain 
                    acidRain[i].scale -= scaleFactor;

                    // Landing phase: once scale is at most 0.03, the drop is tested on every
                    // update until scale reaches 0 or below. From scale 1 these are updates 65
                    // (0.025), 66 (0.010) and 67 (-0.005); the last is tested before the reset
                    // below.
                    if (acidRain[i].scale <= .03)
                    {
                        // A 60 by 60 box centred on the drop's position is the landing area for
                        // every check that follows.
                        acidRain[i].acidRainCollisionRect = new Rectangle((int)acidRain[i].Position.X - 30,
                            (int)acidRain[i].Position.Y - 30, 60, 60);

                        // Marks the drop as landed so Draw emits splash particles for it while
                        // MakeSplash stays true.
                        acidRain[i].IsHittingGround = true;

                        // Shelters are tested first. The tent, cabin and tree checks only clear
                        // MakeSplash, which then blocks the damage checks below and the splash in
                        // Draw. Unlike the old mode, the tent is tested on every map.
                        RainAndTentCollision(i);

                        RainAndCabinCollisions(i);

                        RainAndTreeCollisions(i);
                        
                        // Only ResetAcidRain sets MakeSplash back to true, so a drop sheltered on
                        // one landing update stays harmless for the rest of its landing phase.
                        if (acidRain[i].MakeSplash)
                        {
                            RainAndPlayerCollisions(i);

                            RainAndActorsCollisions(i);
                        }
                        
                    }
                    
                    // New-mode drops keep drifting down 2 units per update, including during the
                    // landing phase.
                    acidRain[i].Position.Y = acidRain[i].Position.Y + acidRain[i].Yspeed;

                    // The reset comes after the checks, so the update that takes scale to 0 or
                    // below still counts as a landing update.
                    if (acidRain[i].scale <= 0)
                    {
                        ResetAcidRain(i);
                    }


                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Respawns drop i. It picks a new X from the split-screen mode and Player2's position,
        /// then sets a new Y and speed for the active rain mode. It is called when a drop ends its
        /// fall and from old-mode collisions.
        /// </summary>
        public void ResetAcidRain(int i)
        {

            // Split-screen modes other than Vertical and Horizontal leave X unchanged.
            switch (StaticGameStates.splitScreenMode)
            {
                case StaticGameStates.SplitScreenMode.Vertical:
                    // While Player2 is left of NoRainPosition, drops respawn from X 800
                    // rightwards. Random.Next needs the upper bound 1280 / Camera.scale to be at
                    // least 800, which holds while Camera.scale is at most 1.6; at scale 1 the
                    // range is 800 to 1279.
                    if (Player2.PlayerPos.X < NoRainPosition)
                    {
                        acidRain[i].Position.X = Engine.Random.Next(NoRainPosition, (int)(1280 / ScreenManager.Camera.scale));
                    }
                    else
                    {
                        
                        acidRain[i].Position.X = Engine.Random.Next(ScreenManager.Camera2.CameraRectArea.Left,
                                                ScreenManager.Camera2.CameraRectArea.Right);
                    }
                    break;
                case StaticGameStates.SplitScreenMode.Horizontal:
                    if (Player2.PlayerPos.X < NoRainPosition)
                    {
                        // Horizontal mode reaches 200 past Camera2's right edge, and that bound
                        // must not fall below 800.
                        acidRain[i].Position.X = Engine.Random.Next(NoRainPosition, ScreenManager.Camera2.CameraRectArea.Right + 200);
                    }
                    else
                    {
                        acidRain[i].Position.X = Engine.Random.Next(ScreenManager.Camera2.CameraRectArea.Left,
                                                ScreenManager.Camera2.CameraRectArea.Right);
                    }
                    break;
            }

            if (Engine.OldAcidRain)
            {
                // Unlike LoadContent, no texture height is added, so old drops respawn at most 199
                // above the top.
                acidRain[i].Position.Y = ScreenManager.Camera2.CameraRectArea.Top - (Engine.Random.Next(200));
                acidRain[i].Yspeed = 5 + (Engine.Random.Next(5));
            }
            else
            {
                acidRain[i].Position.Y = Engine.Random.Next(ScreenManager.Camera2.CameraRectArea.Top, ScreenManager.Camera2.CameraRectArea.Bottom);
                acidRain[i].Yspeed = 2;
                // Restoring scale 1 and MakeSplash readies the drop for a full 65-update shrink
                // and an armed landing.
                acidRain[i].scale = 1;
                acidRain[i].MakeSplash = true;
                acidRain[i].IsHittingGround = false;
            }

        }

        /// <summary>
        /// Draws only into Engine.viewPort2 with Camera2's transform, matching the area Update uses
        /// for spawning and resetting drops.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Viewport = Engine.viewPort2;
            DrawAcidRain(gameTime, ScreenManager.Camera2.Transform);

            base.Draw(gameTime);
        }

        public void DrawAcidRain(GameTime gameTime, Matrix cameraTransform)
        {

            // Deferred sorting draws sprites in call order, so each shadow ends up beneath its own
            // drop.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);


            if (Engine.OldAcidRain)
            {
                for (int i = 0; i < numofRainDrops; i++)
                {
                    acidRain[i].DrawFrame(spriteBatch, acidRain[i].Position, Color.White, 1.0f);
                }
            }
            else
            {

                for (int i = 0; i < numofRainDrops; i++)
                {
                    // DrawShadow is set false in LoadContent and this class never sets it true.
                    // When on, the shadow is drawn black at alpha 200, shifted 7 right and 15 up.
                    if (acidRain[i].DrawShadow)
                    {
                        acidRain[i].DrawFrame(spriteBatch, new Vector2(acidRain[i].Position.X + 7, acidRain[i].Position.Y - 15), new Color((byte)0, (byte)0, (byte)0, (byte)200), acidRain[i].shadowScale);
                    }

                    acidRain[i].DrawFrame(spriteBatch, acidRain[i].Position, Color.White, acidRain[i].scale);
                    // New-mode splashes are emitted here, once per draw call for each landed,
                    // unsheltered drop, so their amount follows the draw rate rather than Update.
                    if (acidRain[i].IsHittingGround && acidRain[i].MakeSplash)
                    {
                        UpdateAcidBurstParticles(acidRain[i].Position);
                    }

                }
            }
                spriteBatch.End();
        }

        //Rain can interact with plants if it falls in its canopy
        //using its default collision rect
        public void RainAndTreeCollisions(int i)
        {
            if (Engine.OldAcidRain)
            {
                for (int t = 0; t < FrontOfPlayer.Trees.Length; t++)
                {
               
                    if (FrontOfPlayer.Trees[t].TreeCollision)
                    {
                        if (animatedAcidRainRect.Intersects(FrontOfPlayer.Trees[t].CanopyCollisionRect))
                        {

                            rainBurstPos = new Vector2(acidRain[i].Position.X, acidRain[i].Position.Y);

                            UpdateAcidBurstParticles(rainBurstPos);
                            
                            ResetAcidRain(i);

                        }
                    }
                }
            }
            else
            {
                for (int t = 0; t < FrontOfPlayer.Trees.Length; t++)
                {

                    if (FrontOfPlayer.Trees[t].TreeCollision)
                    {
                        if (acidRain[i].acidRainCollisionRect.Intersects(FrontOfPlayer.Trees[t].CanopyCollisionRect))
                        {
                            acidRain[i].MakeSplash = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Damages player one and, in two-player games, player two. The static Player and Player2
        /// members supply the collision rectangles and health, while the instance fields player and
        /// player2 supply the controller index for rumble.
        /// </summary>
        public void RainAndPlayerCollisions(int i)
        {

            if (Engine.OldAcidRain)
            {
                //rain can damage this player
                if (animatedAcidRainRect.Intersects(Player.PlayerCollisionRect))
                {
                    Player.PlayerHealth -= acidRainDamage;
                    // The old-mode burst appears at the top centre of the player's rectangle
                    // rather than at the drop.
                    rainBurstPos = new Vector2(Player.PlayerCollisionRect.Center.X, Player.PlayerCollisionRect.Top);
                    UpdateAcidBurstParticles(rainBurstPos);
                    vibrator.RumblePad(player.playerIndex, 300, 1.0f, 1.0f);
                    StaticGameVariables.PlayerAttacked = true;
                    PlayAcidRainSplashSound();
                    ResetAcidRain(i);
                }
                //rain can damage player2
                if (StaticGameVariables.Is2Player)
                {
                    if (animatedAcidRainRect.Intersects(Player2.PlayerCollisionRect))
                    {
                        Player2.PlayerHealth -= acidRainDamage;
                        rainBurstPos = new Vector2(Player2.PlayerCollisionRect.Center.X, Player2.PlayerCollisionRect.Top);
                        UpdateAcidBurstParticles(rainBurstPos);
                        vibrator2.RumblePad(player2.playerIndex, 300, 1.0f, 1.0f);
                        StaticGameVariables.Player2Attacked = true;
                        PlayAcidRainSplashSound();
                        ResetAcidRain(i);
                    }
                }
            }
            else
            {
                //the rain mods and direction can result in the white dot dissapearing behind a sprite
                //So to be safe we use an Actor size hitbox
                if (acidRain[i].acidRainCollisionRect.Intersects(Player.PlayerCollisionRect))
                {
                    // The new mode has no burst or reset here: the splash comes from Draw, and the
                    // drop stays landed, so this runs on each landing update, about three times
                    // per drop.
                    Player.PlayerHealth -= acidRainDamage;
                    vibrator.RumblePad(player.playerIndex, 300, 1.0f, 1.0f);
                    StaticGameVariables.PlayerAttacked = true;
                    PlayAcidRainSplashSound();
                }
                //rain can damage player2
                if (StaticGameVariables.Is2Player)
                {
                    if (acidRain[i].acidRainCollisionRect.Intersects(Player2.PlayerCollisionRect))
                    {
                        Player2.PlayerHealth -= acidRainDamage;
                        vibrator2.RumblePad(player2.playerIndex, 300, 1.0f, 1.0f);
                        StaticGameVariables.Player2Attacked = true;
                        PlayAcidRainSplashSound();
                    }
                }
            }

        }

        /// <summary>
        /// Every actor overlapping the drop loses health. The splash sound plays only when that
        /// actor also overlaps Camera's area, not Camera2's.
        /// </summary>
        public void RainAndActorsCollisions(int i)
        {
            if (Engine.OldAcidRain)
            {
                //Wild actors are damaged by the rain drops
                for (int a = 0; a < actorManager.actorList.Count; a++)
                {
                    if (actorManager.actorList[a].ActorCollisionRect.Intersects(animatedAcidRainRect))
                    {
                        actorManager.actorList[a].ActorHealth -= acidRainDamage;
                        rainBurstPos = new Vector2(acidRain[i].Position.X, acidRain[i].Position.Y);
                        UpdateAcidBurstParticles(rainBurstPos);

                        if (actorManager.actorList[a].ActorCollisionRect.Intersects(ScreenManager.Camera.CameraRectArea))
                        {
                            PlayAcidRainSplashSound();
                        }
                        ResetAcidRain(i);
                    }
                }
            }
            else
            {
                //Wild actors are damaged by the rain drops
                for (int a = 0; a < actorManager.actorList.Count; a++)
                {
                    if (actorManager.actorList[a].ActorCollisionRect.Intersects(acidRain[i].acidRainCollisionRect))
                    {
                        actorManager.actorList[a].ActorHealth -= acidRainDamage;
                        if (actorManager.actorList[a].ActorCollisionRect.Intersects(ScreenManager.Camera.CameraRectArea))
                        {
                            PlayAcidRainSplashSound();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// In the old mode, the tent's inside rectangle consumes the drop with a burst and a sound;
        /// in the new mode, it only blocks the splash and the damage.
        /// </summary>
        public void RainAndTentCollision(int i)
        {
            
            if (Engine.OldAcidRain)
            {
                //Tent is vulnerable to the rain
                if (animatedAcidRainRect.Intersects(Terrain.tentInsideRect))
                {
                    rainBurstPos = new Vector2(acidRain[i].Position.X, acidRain[i].Position.Y);

                    UpdateAcidBurstParticles(rainBurstPos);

                    PlayAcidRainSplashSound();

                    ResetAcidRain(i);
                }
            }
            else
            {
                if (acidRain[i].acidRainCollisionRect.Intersects(Terrain.tentInsideRect))
                {
                    acidRain[i].MakeSplash = false;
                }
            }

        }

        /// <summary>
        /// Follows the same rule as the tent, using the cabin's collision rectangle.
        /// </summary>
        public void RainAndCabinCollisions(int i)
        {
            if (Engine.OldAcidRain)
            {
                //The cabin is vulnerable to the rain
                if (animatedAcidRainRect.Intersects(FrontOfPlayer.cabinCollisionRect))
                {
                    rainBurstPos = new Vector2(acidRain[i].Position.X, acidRain[i].Position.Y);

                    UpdateAcidBurstParticles(rainBurstPos);
                    
                    PlayAcidRainSplashSound();

                    ResetAcidRain(i);
                }
            }
            else
            {
                if (acidRain[i].acidRainCollisionRect.Intersects(FrontOfPlayer.cabinCollisionRect))
                {
                    acidRain[i].MakeSplash = false;
                }
            }
        }
        /// <summary>
        /// Volume follows Camera's zoom clamped to 0 to 1, so at scale 0.4 the splash plays at 0.4,
        /// and any zoom above 1 gives full volume. The volume is set right after PlaySound is
        /// called.
        /// </summary>
        private void PlayAcidRainSplashSound()
        {
            acidSplashVol = MathHelper.Clamp(ScreenManager.Camera.scale, 0, 1);
            audioManager.PlaySound("AcidRainSplash");
            audioManager.AcidRainVolume(acidSplashVol);
        }
       

        /// <summary>
        /// Every burst feeds both the burst and the smoke emitter at the same position.
        /// </summary>
        public void UpdateAcidBurstParticles(Vector2 acidBurstPos)
        {
            Vector2 pos = Vector2.Zero;
            pos.X = acidBurstPos.X;
            pos.Y = acidBurstPos.Y;

            acidRainBurst.AddParticles(pos);
            acidRainBurstSmoke.AddParticles(pos);
        }

    }
}
