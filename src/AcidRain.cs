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
    /// Drives a fixed pool of acid rain drops in one of two styles picked by Engine.OldAcidRain:
    /// old drops fall off the bottom of the camera area, new drops shrink in place and splash when
    /// their scale runs out.
    /// </summary>
    public class AcidRain : DrawableGameComponent
    {


        SpriteBatch spriteBatch;
        ContentManager content;
        Vibrator vibrator, vibrator2;
        ActorManager actorManager;
        AudioManager audioManager;
        Player player;
        Player2 player2;
        float acidSplashVol;
        /// <summary>
        /// Damage taken from every hit, by a player or an actor; a drop in the new style takes it
        /// on each update while its scale stays at or below .03.
        /// </summary>
        private Texture2D testRect; float acidRainDamage = 1f;
        
        public AcidRainDropAnime[] acidRain;
        /// <summary>
        /// numofRainDrops is the part of the pool that is updated and drawn each frame; it must
        /// never go above MaxRainDrops or the loops index past the array.
        /// </summary>
        int numofRainDrops, MaxRainDrops;
        /// <summary>
        /// Scale lost per update by a new style drop; a drop reset to 1.0 lasts about 1.0 / .015 =
        /// 67 updates before it resets.
        /// </summary>
        float scaleFactor = .015f;
        int startNumDrops = 10;
        /// <summary>
        /// Drop counts for a zoomed out camera are worked out from this value and startNumDrops in
        /// Update.
        /// </summary>
        int splitScreenDropAdjust = 100;
        public Rectangle animatedAcidRainRect;
        public GenericParticleClass acidRainBurst;
        public GenericParticleClass acidRainBurstSmoke;
        public Vector2 rainBurstPos;
        /// <summary>
        /// World X below which a player makes new drops spawn only to the right of this line.
        /// </summary>
        int NoRainPosition = 800;
        /// <summary>
        /// Both vibrators and player objects have to be given; the collision code calls them
        /// without null checks.
        /// </summary>
        public AcidRain(Game game, Vibrator vibrator, Vibrator vibrator2, ActorManager actorManager, Player player, Player2 player2)
            : base(game)
        {

            this.actorManager = actorManager;
            this.vibrator = vibrator;
            this.vibrator2 = vibrator2;
            this.player = player;
            this.player2 = player2;

                //Load the spritebatch
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
                //Load content manager from game services
            content = (ContentManager)Game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)Game.Services.GetService(typeof(AudioManager));
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {


            // Loaded here but not drawn by the code shown.
            testRect = Game.Content.Load<Texture2D>("Background/Map/WorldRectangle");
            // The burst emitters are added to Game.Components, so they update and draw by
            // themselves; this class only feeds them positions.
            if (Engine.OldAcidRain == true)
            {
                acidRainBurst = new GenericParticleClass(Game, 6, "Particle Textures/AcidRainBurst", 100, 700, 0, 0, .5f, 1f, .1f, 1, 10, 20, 0, 2, SpriteBlendMode.Additive, true, 20, true, 0, 180, true, 300, 700, 0, 0, false);
                this.Game.Components.Add(acidRainBurst);
                acidRainBurstSmoke = new GenericParticleClass(Game, 4, "Particle Textures/acidBurstGreenSmoke128", 20, 200, -10, -50, .5f, 1f, .5f, 2, 10, 20, -MathHelper.PiOver4, MathHelper.PiOver4, SpriteBlendMode.AlphaBlend, true, 20, true, 0, 180, false, 0, 0, 0, 0, false);
                this.Game.Components.Add(acidRainBurstSmoke);
            }
            else
            {
                acidRainBurst = new GenericParticleClass(Game, 26, "Particle Textures/AcidRainBurst", 200, 250, 0, 0, .2f, .5f, .2f, .5f, 20, 40, 0, 2, SpriteBlendMode.Additive, true, 20, true, 0, 360, true, 300, 700, 0, 0, false);
                this.Game.Components.Add(acidRainBurst);
                acidRainBurstSmoke = new GenericParticleClass(Game, 15, "Particle Textures/acidBurstGreenSmoke128", 50, 100, 0, 0, .2f, 1.5f, .4f, .8f, 3, 6, -MathHelper.PiOver4, MathHelper.PiOver4, SpriteBlendMode.AlphaBlend, true, 20, true, 0, 360, true, 0, -100, 0, 0, false);
                this.Game.Components.Add(acidRainBurstSmoke);
            

            }
                //Maximum amount of rain drops
            MaxRainDrops = 165;
            // The pool is built once at full size, so a change of zoom in Update only alters how
            // many entries are used, never the allocation.
            acidRain = new AcidRainDropAnime[MaxRainDrops];
                //Calls out each drop
            for (int i = 0; i < MaxRainDrops; i++)
            {
                    //calls out each acidRainDrop
                acidRain[i] = new AcidRainDropAnime();

                    //loads their size and its animation
                if (Engine.OldAcidRain == true)
                {
                    acidRain[i].Load(content, "Animated Objects/RainDrop4", 4, 10, 20, 40);
                }
                else
                {
                    acidRain[i].Load(content, "Animated Objects/Drop1", 1, 1, 50, 96);
                }

                // Reads the static mode flags once at load; Update works them out again every
                // frame.
                if (StaticGameVariables.Is2Player == true)
                {
                    //Changes the amount of rain drops appearing on screen based stock game modes
                    if (StaticGameVariables.IsSplitScreenOn == true)
                    {
                        startNumDrops = 8;
                        splitScreenDropAdjust = 50;
                    }
                    //Starts rain drops for 2 player
                    if (Player.PlayerPos.X < NoRainPosition || Player2.PlayerPos.X < NoRainPosition)
                    {
                        // Random.Next takes an exclusive upper bound and throws if it is below the
                        // lower bound, so 1280 / scale must stay above NoRainPosition; at scale
                        // 1.0 the range is 800 to 1279, and above a scale of 1.6 it would throw.
                        acidRain[i].Position.X = Engine.Random.Next(NoRainPosition, (int)(1280 / ScreenManager.Camera.scale));
                    }
                    else
                    {
                        // Only half the screen width is used here, to suit two players.
                        acidRain[i].Position.X = Engine.Random.Next(0, (int)(640 / ScreenManager.Camera.scale));
                    }
                }
                else
                {
                    //Starts rain drops for single player
                    //Determines where the rain starts depending of player's position (tranistions)
                    if (Player.PlayerPos.X < NoRainPosition)
                    {
                        acidRain[i].Position.X = Engine.Random.Next(NoRainPosition, (int)(1280 / ScreenManager.Camera.scale));
                    }
                    else
                    {
                        acidRain[i].Position.X = Engine.Random.Next(0, (int)(1280 / ScreenManager.Camera.scale));
                    }
                }

                if (Engine.OldAcidRain == true)
                {
                    //Determines where the rain starts off on the Y axis
                    acidRain[i].Position.Y = ScreenManager.Camera.CameraRectArea.Top - Engine.Random.Next(200) - 40;
                    //Modifies it's speed
                    acidRain[i].Yspeed = 5 + Engine.Random.Next(5);
                }
                else
                {
                    //Determines where the rain starts off on the Y axis
                    acidRain[i].Position.Y = Engine.Random.Next(ScreenManager.Camera.CameraRectArea.Top, ScreenManager.Camera.CameraRectArea.Bottom);
                    acidRain[i].Yspeed = 2;
                    // New drops begin at random sizes so they do not all splash in the same frame;
                    // after a reset they always restart at 1.0.
                    acidRain[i].scale = Engine.RandomBetween(0.3f, 1.0f);
                    acidRain[i].shadowScale = 1.0f;
                    acidRain[i].DrawShadow = false;
                    acidRain[i].MakeSplash = true;
                    acidRain[i].IsHittingGround = false;
                }
            }
            

            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {
            float deltatime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            // Set back to the single screen values every frame so that a change of split-screen
            // mode takes effect at once.
            startNumDrops = 10;
            splitScreenDropAdjust = 100;
            if (StaticGameVariables.IsSplitScreenOn == true)
            {
                startNumDrops = 8;
                splitScreenDropAdjust = 50;
            }
            //Determines the number of raindrops appearing on the screen depending on the camera, player, and stock game
            if (ScreenManager.Camera.scale < 1.0f)
            {
                // A zoomed out view needs more drops: at scale 0.5 with adjust 100 this gives (100
                // - 50) * 2 = 100 drops. If the result is not above startNumDrops the last count
                // is kept, which is startNumDrops when the scale moved down from 1.0 or more. The
                // largest count, about adjust * 2 = 200, is over MaxRainDrops (165), so a scale
                // below about 0.18 would overrun the pool.
                if (splitScreenDropAdjust - (ScreenManager.Camera.scale * splitScreenDropAdjust) > startNumDrops)
                {
                    //Shrink the rain without camera growth
                    numofRainDrops = (int)(splitScreenDropAdjust - (ScreenManager.Camera.scale * splitScreenDropAdjust)) * 2;
                }
            }
            if (ScreenManager.Camera.scale >= 1.0f)
            {
                //Left constant if no zoom
                numofRainDrops = startNumDrops;
            }
            int i;

            for (i = 0; i < numofRainDrops; i++)
            {
                //Updates the frame of the animation
                acidRain[i].UpdateFrame(deltatime);
                

                if (Engine.OldAcidRain == true)
                {
                    // The rectangle is shared by every drop and rebuilt for each one before any
                    // collision check reads it.
                    animatedAcidRainRect = new Rectangle((int)acidRain[i].Position.X, (int)acidRain[i].Position.Y, acidRain[i].xfactor, acidRain[i].yfactor);
                    //Updates the tree collision rectangle to the animated acid rain rectangle
                    RainAndTreeCollisions(i);
                    //Updates the player health from rain contact(s)
                    RainAndPlayerCollisions(i);
                    //Updates the actor health from rain contact(s)
                    RainAndActorsCollisions(i);
                    //Updates the cabin collison rectangle to the animated rain rectangle
                    RainAndCabinCollisions(i);

                    //Makes sure these are not displayed in boss
                    if ((int)StaticGameStates.mapState == (int)StaticGameStates.MapState.TentMap)
                    {
                        //Updates the tent collision rectangle to the animated acid rain rectangle
                        RainAndTentCollision(i);

                    }
                    //Updates animated rain drop spped to fall vertigally on screen with speed, non-acid rain drops do not have this effect
                    acidRain[i].Position.Y += acidRain[i].Yspeed;
                    //Tracks the raw animated acid rain drops
                    animatedAcidRainRect.X = (int)acidRain[i].Position.X;
                    animatedAcidRainRect.Y = (int)acidRain[i].Position.Y;

                    //Resets the animated rain drops once they hit bottom of the screen or beyond it 
                    if (acidRain[i].Position.Y >= ScreenManager.Camera.CameraRectArea.Bottom)
                    {
                        //Sets the rain drop to start position
                        ResetAcidRain(i);

                    }
                }
                else//(new rain)
                {
                    // New drops fade by shrinking: the scale falls a fixed step per update
                    // whatever the frame time.
                    acidRain[i].scale -= scaleFactor;
                    //rect
                    if (acidRain[i].scale <= .03f)
                    {
                        // A 60 by 60 box centred on the drop becomes the splash area once the drop
                        // is nearly gone.
                        acidRain[i].acidRainCollisionRect = new Rectangle((int)acidRain[i].Position.X - 30, (int)acidRain[i].Position.Y - 30, 60, 60);
                        acidRain[i].IsHittingGround = true;
                        //Updates the tent collision rectangle to the animated acid rain rectangle
                        RainAndTentCollision(i);
                        //Updates the cabin collison rectangle to the animated rain rectangle
                        RainAndCabinCollisions(i);
                        //Updates the tree collision rectangle to the animated acid rain rectangle
                        RainAndTreeCollisions(i);
                        
                        // A shelter check above may have set MakeSplash false, which spares
                        // players and actors; so the shelter checks must run before this test.
                        if (acidRain[i].MakeSplash == true)
                        {
                            //Updates the player health from rain contact(s)
                            RainAndPlayerCollisions(i);

                            //Updates the actor health from rain contact(s)
                            RainAndActorsCollisions(i);
                        }
                    }
                    //end rect
                    acidRain[i].Position.Y += acidRain[i].Yspeed;
                    if (acidRain[i].scale <= 0)
                    {
                        // Resets only once the scale reaches zero, so a drop has a few updates of
                        // hits before it goes back.
                        ResetAcidRain(i);
                    }
                }
            }

            base.Update(gameTime);
        }
        //Resets the animated rain drops once they hit bottom of the screen or beyond it 
        public void ResetAcidRain(int i)
        {
            // Both branches test only Player 1's position; Player 2 has no say in where a drop
            // restarts.
            if (StaticGameVariables.Is2Player == true)
            {
                //Determines where the rain starts depending on player's position
                if (Player.PlayerPos.X < NoRainPosition)
                {
                    acidRain[i].Position.X = Engine.Random.Next(NoRainPosition, (int)(1280 / ScreenManager.Camera.scale));
                }
                else
                {
                    //starts randomly anywhere on screen
                    acidRain[i].Position.X = Engine.Random.Next(ScreenManager.Camera.CameraRectArea.Left, ScreenManager.Camera.CameraRectArea.Right);
                }
            }
            else
            {

                //Determines where the rain starts depending on player's position
                if (Player.PlayerPos.X < NoRainPosition)
                {
                    acidRain[i].Position.X = Engine.Random.Next(NoRainPosition, (int)(1280 / ScreenManager.Camera.scale));
                }
                else
                {
                    //starts randomly anywhere on screen
                    acidRain[i].Position.X = Engine.Random.Next(ScreenManager.Camera.CameraRectArea.Left, ScreenManager.Camera.CameraRectArea.Right);
                }
            }

            if (Engine.OldAcidRain == true)
            {
                //Sets the rain drop to start position
                acidRain[i].Position.Y = ScreenManager.Camera.CameraRectArea.Top - Engine.Random.Next(200) - 40;
                //Returns a new speed
                acidRain[i].Yspeed = 5 + Engine.Random.Next(5);
            }
            else
            {
                // Unlike LoadContent, this reset does not clear DrawShadow or shadowScale.
                acidRain[i].Position.Y = Engine.Random.Next(ScreenManager.Camera.CameraRectArea.Top, ScreenManager.Camera.CameraRectArea.Bottom);
                acidRain[i].Yspeed = 2;
                acidRain[i].scale = 1.0f;
                acidRain[i].MakeSplash = true;
                acidRain[i].IsHittingGround = false;
            }
        }
        public override void Draw(GameTime gameTime)
        {

           
            GraphicsDevice.Viewport = Engine.viewPort1;
            // Drawn with the camera transform, so drop positions are in world space.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, ScreenManager.Camera.Transform);
            
            if (Engine.OldAcidRain == true)
            {
                //Draws each rain drops 
                for (int i = 0; i < numofRainDrops; i++)
                {
                    acidRain[i].DrawFrame(spriteBatch, acidRain[i].Position, Color.White, 1.0f);

                }
            }
            else
            {
                for (int i = 0; i < numofRainDrops; i++)
                {
                    //Draws the shadow
                    if (acidRain[i].DrawShadow == true)
                    {
                        // The shadow is shifted 7 right and 15 up and drawn semi-transparent
                        // black.
                        acidRain[i].DrawFrame(spriteBatch, new Vector2(acidRain[i].Position.X + 7f, acidRain[i].Position.Y - 15), new Color(0, 0, 0, 200), acidRain[i].shadowScale);
                    }

                    //Draws the acid a acidRaindrops
                    acidRain[i].DrawFrame(spriteBatch, acidRain[i].Position, Color.White, acidRain[i].scale);
                    if (acidRain[i].IsHittingGround)
                    {
                        if (acidRain[i].MakeSplash == true)
                        {
                            // Particles are added while drawing, so a splashing drop sends out new
                            // bursts each frame it stays in the hit range.
                            UpdateAcidBurstParticles(acidRain[i].Position);
                        }
                        
                    }
                }
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
        //Collision checks..........................................................................
        public void RainAndTreeCollisions(int i)
        {
            // In the old style a hit canopy stops the drop at once; in the new style it only
            // cancels the splash.
            if(Engine.OldAcidRain == true){
            //Updates the tree collision rectangles with the raindrops
            for (int j = 0; j < FrontOfPlayer.Trees.Length; j++)
            {
                if (FrontOfPlayer.Trees[j].TreeCollision && animatedAcidRainRect.Intersects(FrontOfPlayer.Trees[j].CanopyCollisionRect))
                {
                    rainBurstPos = new Vector2(acidRain[i].Position.X, acidRain[i].Position.Y);
                    UpdateAcidBurstParticles(rainBurstPos);
                    ResetAcidRain(i);
                }
            }
            }
            else
            {
                for (int j = 0; j < FrontOfPlayer.Trees.Length; j++)
                {
                    if (FrontOfPlayer.Trees[j].TreeCollision && acidRain[i].acidRainCollisionRect.Intersects(FrontOfPlayer.Trees[j].CanopyCollisionRect))
                    {
                        acidRain[i].MakeSplash = false;
                    }
                }
            }
        }
        /// <summary>
        /// In the new style nothing is reset here, so a player inside the splash box loses health
        /// on every update until the drop's scale reaches zero.
        /// </summary>
        public void RainAndPlayerCollisions(int i)
        {
            if (Engine.OldAcidRain == true)
            {
                //Updates the player health from raindrop contact(s)
                if (animatedAcidRainRect.Intersects(Player.PlayerCollisionRect))
                {
                    Player.PlayerHealth -= acidRainDamage;
                    rainBurstPos = new Vector2(Player.PlayerCollisionRect.Center.X, Player.PlayerCollisionRect.Top);
                    UpdateAcidBurstParticles(rainBurstPos);
                    //Gives player rumble
                    vibrator.RumblePad(player.playerIndex, 300, 1.0f, 1.0f);
                    //Changes player attacked for rumble
                    StaticGameVariables.PlayerAttacked = true;
                    //Alerts our Sound Manager to play is AcidRainSplash sound
                    PlayAcidRainSplashSound();
                    //Rain goes back to starting position
                    ResetAcidRain(i);
                }
                //Updates the player2 health from raindrop contact(s) for 2 player
                if (StaticGameVariables.Is2Player == true)
                {
                    // The drop may already have been reset by a Player 1 hit just above, but the
                    // shared rectangle still holds its old place, so both players can be hit by
                    // one drop.
                    if (animatedAcidRainRect.Intersects(Player2.PlayerCollisionRect))
                    {
                        Player2.PlayerHealth -= acidRainDamage;
                        rainBurstPos = new Vector2(Player2.PlayerCollisionRect.Center.X, Player2.PlayerCollisionRect.Top);
                        UpdateAcidBurstParticles(rainBurstPos);
                        //Gives player rumble
                        vibrator2.RumblePad(player2.playerIndex, 300, 1.0f, 1.0f);

                        StaticGameVariables.Player2Attacked = true;
                        PlayAcidRainSplashSound();
                        ResetAcidRain(i);

                    }
                }
            }
            else//(new rain)
            {

                if (acidRain[i].acidRainCollisionRect.Intersects(Player.PlayerCollisionRect))
                {
                    
                    Player.PlayerHealth -= acidRainDamage;
                    vibrator.RumblePad(player.playerIndex, 300, 1.0f, 1.0f);
                    StaticGameVariables.PlayerAttacked = true;
                    PlayAcidRainSplashSound();
                }
                if (StaticGameVariables.Is2Player == true)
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
        public void RainAndActorsCollisions(int i)
        {
            if (Engine.OldAcidRain == true)
            {
                //Updates the actor health from raindrop contact(s)
                for (int j = 0; j < actorManager.actorList.Count; j++)
                {
                    if (actorManager.actorList[j].ActorCollisionRect.Intersects(animatedAcidRainRect))
                    {
                        actorManager.actorList[j].ActorHealth -= acidRainDamage;
                        rainBurstPos = new Vector2(acidRain[i].Position.X, acidRain[i].Position.Y);
                        UpdateAcidBurstParticles(rainBurstPos);


                        //for any actor that is on screen playing that sound
                        if (actorManager.actorList[j].ActorCollisionRect.Intersects(ScreenManager.Camera.CameraRectArea))
                        {
                            PlayAcidRainSplashSound();
                        }
                        // Reset inside the loop, so later actors are tested against the old
                        // rectangle while the drop already sits at its new spawn point.
                        ResetAcidRain(i);
                    }

                }
            }
            else
            {
                for (int j = 0; j < actorManager.actorList.Count; j++)
                {
                    if (actorManager.actorList[j].ActorCollisionRect.Intersects(acidRain[i].acidRainCollisionRect))
                    {
                        actorManager.actorList[j].ActorHealth -= acidRainDamage;

                        //for any actor that is on screen playing that sound
                        if (actorManager.actorList[j].ActorCollisionRect.Intersects(ScreenManager.Camera.CameraRectArea))
                        {
                            PlayAcidRainSplashSound();
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Only the old style checks the tent, from the tent map; new drops check it on every map.
        /// </summary>
        public void RainAndTentCollision(int i)
        {
            if (Engine.OldAcidRain == true)
            {
                //Updates the tent collision rectangles with the raindrops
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
        public void RainAndCabinCollisions(int i)
        {
            if (Engine.OldAcidRain == true)
            {
                //Updates the cabin collison rectangles with the raindrops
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

        void PlayAcidRainSplashSound()
        {
            
            // The volume follows zoom: a zoomed out camera (scale 0.5) plays splashes at half
            // volume, and scales of 1.0 or more play at full volume.
            acidSplashVol = MathHelper.Clamp(ScreenManager.Camera.scale, 0.0f, 1.0f);
            // The volume is set after PlaySound is called.
            audioManager.PlaySound("AcidRainSplash");
            audioManager.AcidRainVolume(acidSplashVol);
        }
        public void UpdateAcidBurstParticles(Vector2 acidBurstPos)
        {
            Vector2 particleBurstPosition = Vector2.Zero;
            particleBurstPosition.X = acidBurstPos.X;
            particleBurstPosition.Y = acidBurstPos.Y;
            
            acidRainBurst.AddParticles(particleBurstPosition);
            acidRainBurstSmoke.AddParticles(particleBurstPosition);

        }
       
    }
}
