/*
 * Simulates a volcano that keeps throwing six rocks. Each rock launches from the top center of
 * Terrain.VolcanoRect with a random angle and power, then curves down as a small random pull is
 * added each frame. It grows while rising and shrinks while falling, which fakes height. When a
 * rock's scale drops to its minimum, it lands. The landing plays a distance-scaled sound if the
 * blast is on camera, spawns explosion particles, damages and knocks back players, sets trees
 * burning and relaunches the rock. Shared fields such as RockExplosionRect and rockExplosionPos
 * carry each landing's data from Update into the sound and collision helpers, so those helpers
 * must run right after the fields are set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AcidRainHeroes
{
    public class VolcanoRocks : Microsoft.Xna.Framework.DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        ContentManager content;

        Vibrator vibrator;
        Player player;
        Player2 player2;

        /// <summary>
        /// Sets the length of the volcanoRocks array; the same rocks are relaunched over and over
        /// rather than created and destroyed.
        /// </summary>
        private int numOfVolcanoRocks = 6;

        Vector2 rockExplosionPos;
        Rectangle RockExplosionRect;
        SoundEffect rockImpactSound;
        float rockImpactVol;

        Vector2 rockContrailPos;

        public GenericParticleClass rockExplosion;
        public GenericParticleClass explosionSmoke;
        public GenericParticleClass explosionGround;
        public GenericParticleClass explosionGroundRocks;
        public GenericParticleClass rockContrails;

        VolcanoRocksAnime[] volcanoRocks;
        /// <summary>
        /// One threshold shared by all rocks: a rock counts as falling once its Direction.Y exceeds
        /// it. Every relaunch redraws it in the range -7 to 5, and the new value then applies to
        /// every rock.
        /// </summary>
        int rockHitY; 

        int volcanoRockDamage = 10;
        int playerKnockBack = 10;
        float PlayerToRockImpactDist;

        float shadowAlpha;

        public VolcanoRocks(Game game, Vibrator vibrator, Player player, Player2 player2)
            : base(game)
        {
            volcanoRocks = new VolcanoRocksAnime[numOfVolcanoRocks];

            this.vibrator = vibrator;
            this.player = player;
            this.player2 = player2;

            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
        }

        protected override void LoadContent()
        {
            rockImpactSound = content.Load<SoundEffect>("Audio/RockImpactFinal");

            //--------------- Particle Systems ------------//
            rockExplosion = new GenericParticleClass(Game, 3, "Particle Textures/rockExplosion256",
                 40, 150,    //partilce speed range
                 0, 0,       // particle pos offset
                 0.3f, 0.8f, //particle scale start min-max
                 0.4f, 1.0f, // particle scale step min-max
                 10, 15,    //particle life min-max
                 -45.0f * (float)Math.PI / 180.0f, 45.0f * (float)Math.PI / 180.0f, //radian path
               SpriteBlendMode.Additive, true,
               20,
               false, 0, 0,
              false, 0, 0, 0, 0,
              true);
            // Adding each particle system to Game.Components lets XNA update and draw it by
            // itself; this class only feeds it spawn positions.
            Game.Components.Add(rockExplosion);

            explosionSmoke = new GenericParticleClass(Game, 3, "Particle Textures/rockContrail256Smokey",
                 20, 200,    //partilce speed range
                 -10f, -50f,   // particle pos offset
                 0.5f, 1f,   //particle scale start min-max
                 1f, 2f,     // particle scale step min-max
                 5, 10,      //particle life min-max
                 -45.0f * (float)Math.PI / 180.0f, 45.0f * (float)Math.PI / 180.0f, //radian path
                 SpriteBlendMode.AlphaBlend, true,
               10,
               true, 0, 180,
              false, 0, 0, 0, 0,
              true);
            Game.Components.Add(explosionSmoke);

            explosionGround = new GenericParticleClass(Game, 3, "Particle Textures/groundParticle",
                 400, 700,    //partilce speed range
                 0f, 0f,   // particle pos offset
                 0.5f, 1f,   //particle scale start min-max
                 0.1f, 1f,     // particle scale step min-max
                 20, 40,      //particle life min-max
                 0f, 2f, //radian path
                 SpriteBlendMode.AlphaBlend, true,
               10,
               true, 0, 180,
              true, 300, 700, 0, 0,
              true);
            Game.Components.Add(explosionGround);

            explosionGroundRocks = new GenericParticleClass(Game, 3, "Particle Textures/groundRock",
                400, 700,    //partilce speed range
               0f, 0f,   // particle pos offset
                0.5f, 1f,   //particle scale start min-max
                0.1f, 1f,     // particle scale step min-max
                 3, 6,      //particle life min-max
                -4f, 4f, //radian path
                 SpriteBlendMode.AlphaBlend, true,
               10,
               true, 0, 180,
              true, 300, 700, 0, 0,
              true);
            Game.Components.Add(explosionGroundRocks);

            rockContrails = new GenericParticleClass(Game, 20, "Particle Textures/rockContrail256Smokey",
                20, 100,    //partilce speed range
                0f, 0f,   // particle pos offset
                0.5f, 1f,   //particle scale start min-max
                0.5f, 1f,     // particle scale step min-max
                2, 5,      //particle life min-max
                -(float)Math.PI / 8 / 1, (float)Math.PI / 8 / 1, //radian path
                SpriteBlendMode.AlphaBlend, true,
                100,
                true, 80, 100,
                true, 10, 50,0,0,
                true);
            Game.Components.Add(rockContrails);


            //---------Animated Texture Setup--------//
            float rotation = 0.0f;
            float scale = 1.0f;
            Vector2 velocity = new Vector2(32, 32);


            for (int i = 0; i < volcanoRocks.Length; i++)
            {
                volcanoRocks[i] = new VolcanoRocksAnime(velocity, rotation, scale);
                // Next(3) returns 0, 1 or 2, picking one of three rock sheets at random.
                switch (Engine.Random.Next(3))
                {
                    case 0: volcanoRocks[i].Load(content, "Animated Objects/Rock1Sheet64", 30, 40, 64, 64); break;
                    case 1: volcanoRocks[i].Load(content, "Animated Objects/Rock2Sheet64", 30, 40, 64, 64); break;
                    case 2: volcanoRocks[i].Load(content, "Animated Objects/Rock3Sheet64", 30, 40, 64, 64); break;
                }
                volcanoRocks[i].Position = new Vector2(Terrain.VolcanoRect.Center.X, Terrain.VolcanoRect.Top);
                volcanoRocks[i].shadowAlterX = 0f; volcanoRocks[i].shadowAlterY = 0f;
                volcanoRocks[i].minScaleHeight = 0.4f;
                volcanoRocks[i].ShadowScale = 1f;
                volcanoRocks[i].stepScale = 0.025f;
                volcanoRocks[i].shadowStepScale = 0.1f;
                // Each pass of this loop replaces rockHitY, so only the value drawn for the last
                // rock remains.
                rockHitY = Engine.Random.Next(-7, 6);

                // Launch direction is straight up, (0, -1), rotated by Angle to give (sin Angle,
                // -cos Angle), then multiplied by Power 10 to 16. For Angle 0 and Power 12 the
                // rock starts moving at (0, -12) per frame, and Angle near ±1.57 sends it almost
                // sideways.
                volcanoRocks[i].Angle = Engine.RandomBetween(-1.57f, 1.57f);
                volcanoRocks[i].Power = Engine.Random.Next(10, 17);
                Vector2 dirvelocity = new Vector2(0f, -1f);
                Matrix rotationMatrix = Matrix.CreateRotationZ(volcanoRocks[i].Angle);
                volcanoRocks[i].Direction = Vector2.Transform(dirvelocity, rotationMatrix);
                volcanoRocks[i].Direction *= volcanoRocks[i].Power;
            }


            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            for (int i = 0; i < volcanoRocks.Length; i++)
            {
                // The +Y vector pulls the rock down the screen. Dividing by a random 5 to 19 adds
                // about 0.05 to 0.2 to Direction.Y each frame, so motion is per frame and does not
                // scale with elapsed time.
                Vector2 updraft = new Vector2(0f, 1f);
                volcanoRocks[i].Direction += updraft / Engine.Random.Next(5, 20);
                volcanoRocks[i].Position += volcanoRocks[i].Direction;

                // Before Direction.Y passes rockHitY the rock is treated as rising and grows;
                // after that it shrinks. Example: Angle 0, Power 12, rockHitY 0 and an average
                // pull of about 0.1 give roughly 120 rising frames, taking Scale from 1 to about
                // 4. About 144 falling frames then bring it to 0.4.
                if (volcanoRocks[i].Direction.Y > rockHitY)
                {
                    volcanoRocks[i].Scale -= volcanoRocks[i].stepScale;
                    volcanoRocks[i].ShadowScale -= (volcanoRocks[i].shadowStepScale / 1.5f);
                    // Clamping keeps the shadow at least as large as the rock while it falls.
                    volcanoRocks[i].ShadowScale = MathHelper.Clamp(volcanoRocks[i].ShadowScale, volcanoRocks[i].Scale, 10f);
                    volcanoRocks[i].shadowAlterX -= 1.5f; volcanoRocks[i].shadowAlterY -= 3.5f;
                    // Shadow offset moves back toward the rock while it falls but never goes below
                    // zero.
                    volcanoRocks[i].shadowAlterX = MathHelper.Clamp(volcanoRocks[i].shadowAlterX, 0f, 5000f);
                    volcanoRocks[i].shadowAlterY = MathHelper.Clamp(volcanoRocks[i].shadowAlterY, 0f, 5000f);
                }
                else
                {
                    volcanoRocks[i].Scale += volcanoRocks[i].stepScale;
                    volcanoRocks[i].ShadowScale += volcanoRocks[i].shadowStepScale;
                    // While rising, the shadow drifts right and down and grows faster than the
                    // rock, so the rock reads as climbing higher.
                    volcanoRocks[i].shadowAlterX += 2f; volcanoRocks[i].shadowAlterY += 4f;
                }

                rockContrailPos = new Vector2(volcanoRocks[i].Position.X, volcanoRocks[i].Position.Y);
                // Contrail particles are emitted at every rock on every frame, rising or falling.
                UpdateRockContrail(rockContrailPos);

                // Landing happens once per flight: ResetVolcanoRocks below checks the same
                // condition after this block and relaunches the rock, so Scale is back above the
                // minimum next frame.
                if (volcanoRocks[i].Scale <= volcanoRocks[i].minScaleHeight)
                {
                    // A 256 by 256 blast box centered on the rock, used for the camera check,
                    // player hits and tree hits.
                    RockExplosionRect = new Rectangle((int)volcanoRocks[i].Position.X - 128, (int)volcanoRocks[i].Position.Y - 128, 256, 256);
                    rockExplosionPos = new Vector2(volcanoRocks[i].Position.X, volcanoRocks[i].Position.Y);
                    // Sound plays only when the blast box overlaps the first camera's view;
                    // particles, damage and tree fires happen either way.
                    if (RockExplosionRect.Intersects(ScreenManager.Camera.CameraRectArea))
                    {
                        AlterRockImpactSound();
                        rockImpactSound.Play(rockImpactVol, 0, 0);
                    }
                    UpdateRockExplosions(rockExplosionPos);
                    RockandPlayerCollisions(i);
                    RockandTreeCollisions();
                }

                // Spin is a fixed amount per frame.
                volcanoRocks[i].Rotation += -0.03f;
                volcanoRocks[i].UpdateFrame(elapsed);
                ResetVolcanoRocks(i);
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Restores the launch state from LoadContent, plus Scale back to 1, only for a rock that
        /// has reached its minimum scale.
        /// </summary>
        private void ResetVolcanoRocks(int i)
        {
            if (volcanoRocks[i].Scale <= volcanoRocks[i].minScaleHeight)
            {
                volcanoRocks[i].Position = new Vector2(Terrain.VolcanoRect.Center.X, Terrain.VolcanoRect.Top);
                volcanoRocks[i].shadowAlterX = 0f; volcanoRocks[i].shadowAlterY = 0f;
                volcanoRocks[i].Scale = 1f;
                volcanoRocks[i].ShadowScale = 1f;
                volcanoRocks[i].stepScale = 0.025f;
                volcanoRocks[i].shadowStepScale = 0.1f;
                rockHitY = Engine.Random.Next(-7, 6);

                volcanoRocks[i].Angle = Engine.RandomBetween(-1.57f, 1.57f);
                volcanoRocks[i].Power = Engine.Random.Next(10, 17);
                Vector2 dirvelocity = new Vector2(0f, -1f);
                Matrix rotationMatrix = Matrix.CreateRotationZ(volcanoRocks[i].Angle);
                volcanoRocks[i].Direction = Vector2.Transform(dirvelocity, rotationMatrix);
                volcanoRocks[i].Direction *= volcanoRocks[i].Power;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Rocks are drawn once per viewport with that viewport's camera; the second pass
            // happens only in split screen.
            GraphicsDevice.Viewport = Engine.viewPort1;
            DrawVolcanoRocks(gameTime, ScreenManager.Camera.Transform);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawVolcanoRocks(gameTime, ScreenManager.Camera2.Transform);
            }
            base.Draw(gameTime);
        }

        public void DrawVolcanoRocks(GameTime gameTime, Matrix cameraTransform)
        {
            // Immediate sort mode draws in call order, so each rock's shadow lands beneath the
            // rock itself.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.None, cameraTransform);

            for (int i = 0; i < volcanoRocks.Length; i++)
            {
                volcanoRocks[i].ShadowPos.X = volcanoRocks[i].Position.X + volcanoRocks[i].shadowAlterX;
                volcanoRocks[i].ShadowPos.Y = volcanoRocks[i].Position.Y + volcanoRocks[i].shadowAlterY;
                // Shadow fades as it grows: ShadowScale 1 gives alpha about 0.42, and from 4.8
                // upward the value reaches 0.1 or less and is held at 0.1.
                shadowAlpha = 0.5f - (volcanoRocks[i].ShadowScale / 12);
                shadowAlpha = MathHelper.Clamp(shadowAlpha, 0.1f, 1f);

                volcanoRocks[i].DrawFrame(spriteBatch, volcanoRocks[i].ShadowPos, new Color(0f, 0f, 0f, shadowAlpha), 0f, volcanoRocks[i].ShadowScale, SpriteEffects.None, 0f);
                volcanoRocks[i].DrawFrame(spriteBatch, volcanoRocks[i].Position, Color.White, 0f, volcanoRocks[i].Scale, SpriteEffects.None, 0f);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Reads the RockExplosionRect that Update set for landing rock i. A player inside it loses
        /// 10 health, has their pad rumbled and is pushed 10 units away from the rock on each axis.
        /// </summary>
        public void RockandPlayerCollisions(int i)
        {
            if (RockExplosionRect.Intersects(Player.PlayerCollisionRect))
            {
                vibrator.RumblePad(player.playerIndex, 800, 1f, 1f);
                Player.PlayerHealth -= volcanoRockDamage;

                StaticGameVariables.PlayerAttacked = true;
                // On an axis where the rock and player coordinates are equal, no push is applied.
                if (volcanoRocks[i].Position.X > Player.PlayerPos.X) Player.PlayerPos.X -= playerKnockBack;
                if (volcanoRocks[i].Position.X < Player.PlayerPos.X) Player.PlayerPos.X += playerKnockBack;
                if (volcanoRocks[i].Position.Y > Player.PlayerPos.Y) Player.PlayerPos.Y -= playerKnockBack;
                if (volcanoRocks[i].Position.Y < Player.PlayerPos.Y) Player.PlayerPos.Y += playerKnockBack;

            }
            // Player 2 is only checked in two-player games.
            if (StaticGameVariables.Is2Player && RockExplosionRect.Intersects(Player2.PlayerCollisionRect))
            {
                vibrator.RumblePad(player2.playerIndex, 800, 1f, 1f);
                Player2.PlayerHealth -= volcanoRockDamage;

                StaticGameVariables.Player2Attacked = true;
                if (volcanoRocks[i].Position.X > Player2.PlayerPos.X) Player2.PlayerPos.X -= playerKnockBack;
                if (volcanoRocks[i].Position.X < Player2.PlayerPos.X) Player2.PlayerPos.X += playerKnockBack;
                if (volcanoRocks[i].Position.Y > Player2.PlayerPos.Y) Player2.PlayerPos.Y -= playerKnockBack;
                if (volcanoRocks[i].Position.Y < Player2.PlayerPos.Y) Player2.PlayerPos.Y += playerKnockBack;
            }
        }

        /// <summary>
        /// Every tree whose canopy overlaps the blast box starts burning; a tree already burning is
        /// left as it is.
        /// </summary>
        public void RockandTreeCollisions()
        {
            for (int i = 0; i < FrontOfPlayer.Trees.Length; i++)
            {
                if (RockExplosionRect.Intersects(FrontOfPlayer.Trees[i].CanopyCollisionRect) &&
                    !FrontOfPlayer.Trees[i].TreeIsBurning)
                {
                    FrontOfPlayer.Trees[i].TreeIsBurning = true;
                }
            }
        }

        /// <summary>
        /// Volume falls linearly with the distance from the blast to player 1 only: 400 units gives
        /// 0.6, and 1000 or more gives silence.
        /// </summary>
        private void AlterRockImpactSound()
        {
            PlayerToRockImpactDist = Vector2.Distance(rockExplosionPos, Player.PlayerPos);

            rockImpactVol = 1f - (PlayerToRockImpactDist / 1000f);
            rockImpactVol = MathHelper.Clamp(rockImpactVol, 0f, 1f);
        }

        private void UpdateRockContrail(Vector2 ContrailPos)
        {
            Vector2 spawnPos = Vector2.Zero;

            spawnPos.X = ContrailPos.X;
            spawnPos.Y = ContrailPos.Y;
            rockContrails.AddParticles(spawnPos);
        }

        /// <summary>
        /// Spawns all four impact particle systems at the same point; the ground rocks use a
        /// separate call with a factor of 2.
        /// </summary>
        public void UpdateRockExplosions(Vector2 explosionPos)
        {
            Vector2 spawnPos = Vector2.Zero;

            spawnPos.X = explosionPos.X;
            spawnPos.Y = explosionPos.Y;
            rockExplosion.AddParticles(spawnPos);
            explosionSmoke.AddParticles(spawnPos);
            explosionGround.AddParticles(spawnPos);
            explosionGroundRocks.AddFactor3DParticles(spawnPos, 2f);
        }



    }
}
