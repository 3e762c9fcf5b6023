#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// One particle effect (smoke, fire, rain bursts, dust, gore, sparkles) as its own drawable
    /// component. Its owner adds it to Game.Components, switches it with Enabled/Visible and feeds
    /// it positions with AddParticles, AddFactor3DParticles or AddParticlesDirection; each call
    /// gives birth to a small group of particles at that position, which then move, rotate, grow
    /// and fade on their own until their life is over.
    ///
    /// The particles live in a fixed pool of howManyEffects times the most particles one call can
    /// give (maxParticlesPerFrame), with a queue of the free ones, so nothing is allocated once
    /// the component is built. A call that finds too few free particles gives as many as there
    /// are.
    ///
    /// How the arguments are read (the names are those written beside the calls in HUD.cs):
    /// - min/max x movement: the speed a particle is born with, in pixels per second.
    /// - min/max y movement: an acceleration along the particle's own direction, in pixels per
    ///   second squared; the negative values the burst smoke passes slow it down.
    /// - min/max height: how long a particle lives, in seconds (the callers pass 0.1 to 7).
    /// - min/max size: the scale the texture is drawn at; a particle grows to a third more than
    ///   that over its life.
    /// - min/max particles per frame: how many particles one Add call gives (both ends included);
    ///   the callers add every update while an effect runs.
    /// - min/max rotation: the rotation speed, in radians per second (the start angle is random).
    /// - blend mode: XNA 3.1's SpriteBlendMode, turned into MonoGame's BlendState by
    ///   SpriteBatchCompat, so AlphaBlend blends straight alpha and Additive adds the light.
    /// - nonParallax: true for an effect that lives in the world. It moves 1:1 with the world, so
    ///   it is drawn through ScreenManager.Camera in Engine.viewPort1 and, when
    ///   Engine.DrawSplitScreenParticles is on, a second time through ScreenManager.Camera2 in
    ///   Engine.viewPort2 (acid rain bursts, flares, fire and smoke, enemy and nest explosions,
    ///   volcano rocks, water splashes, the actor's death). False for an effect fixed to the
    ///   screen, drawn without a camera in Engine.viewPort1 (menu smoke, the menu and in-game
    ///   cinematics' smoke, the HUD's flare fire, milk smoke and ankh, the icon smoke, the rescue
    ///   ankh's and the treasure chest's sparkles).
    /// - transparency: the most opacity a particle reaches, 0 to 255 (the alpha of its colour).
    ///   A particle fades in from clear and back out to clear over its life, at its most opaque
    ///   halfway through.
    /// - color min / color max: the range, in degrees, of the directions particles are thrown in;
    ///   0 is to the right and 90 straight up (the callers pass 80 to 100 for a rising plume,
    ///   45 to 135 for a splash, 0 to 180 for a burst out of the ground, 0 to 360 for all round).
    /// - use color: whether that range is used; without it a particle goes in any direction.
    /// - positive height: which way "up" is for this effect: true, the top of the screen (the
    ///   direction range opens upward and the lift below rises); false turns both the other way.
    /// - min/max end x: a pull toward the ground (gravity), in pixels per second squared, that
    ///   bends a particle's path down by the end of its life; the negative values the smoke of
    ///   some systems passes make it rise.
    /// - min/max end y: a lift (a smoke's rise), in pixels per second squared, working against
    ///   that pull.
    /// - use Z index: the particles get a layer depth (the sprite batch's Z) from their age, so the
    ///   youngest draws on top of the older ones; without it they draw in pool order.
    /// - AddFactor3DParticles's factor: the particles rise toward the viewer and fall back, seen
    ///   as a growth up to factor times their size halfway through their life and back again
    ///   (nest rocks, egg parts, ground rocks, death smoke); a factor of 1 is a plain AddParticles.
    ///
    /// Unless the owner sets its own DrawOrder, a world effect draws just above the world layers
    /// (after the acid rain, under the clouds and the HUD) and a screen effect above the HUD and
    /// the cinematics.
    /// </summary>
    public class GenericParticleClass : DrawableGameComponent
    {
        #region Particle

        /// <summary>
        /// One particle of the pool.
        /// </summary>
        private struct Particle
        {
            public Vector2 Position;
            public Vector2 Velocity;
            public Vector2 Acceleration;
            public float Lifetime;
            public float TimeSinceStart;
            public float Scale;
            public float Rotation;
            public float RotationSpeed;

            /// <summary>
            /// The size a particle reaches halfway through its life, as a multiple of its own
            /// size; 1 for a flat particle.
            /// </summary>
            public float Factor3D;

            public bool Active;
        }

        #endregion

        #region Fields

        /// <summary>
        /// The DrawOrder a world effect starts with: after the world layers (terrain 5, actors 7,
        /// players 8, front objects 10, volcano rocks 12, acid rain 14), before the clouds (16)
        /// and the HUD (19).
        /// </summary>
        const int WorldDrawOrder = 15;

        /// <summary>
        /// The DrawOrder a screen effect starts with: after the HUD (19) and the cinematics
        /// (25 and 30), before the binoculars and the messages.
        /// </summary>
        const int ScreenDrawOrder = 31;

        SpriteBatch spriteBatch;
        Texture2D texture;
        Vector2 origin;
        string textureFilename;

        Particle[] particles;
        Queue<int> freeParticles;
        int activeParticles;

        float minInitialSpeed;
        float maxInitialSpeed;
        float minAcceleration;
        float maxAcceleration;
        float minLifetime;
        float maxLifetime;
        float minScale;
        float maxScale;
        int minNumParticles;
        int maxNumParticles;
        float minRotationSpeed;
        float maxRotationSpeed;
        SpriteBlendMode blendMode;
        bool nonParallax;
        float transparency;
        bool positiveHeight;
        float minAngle;
        float maxAngle;
        bool useAngle;
        float minGravity;
        float maxGravity;
        float minLift;
        float maxLift;
        bool useZIndex;

        #endregion

        #region Initialization

        /// <summary>
        /// Builds the effect and its pool of particles. The texture is loaded in LoadContent.
        /// </summary>
        /// <param name="game">The game the component belongs to.</param>
        /// <param name="howManyEffects">How many groups of particles can be alive at once.</param>
        /// <param name="textureFilename">The texture's asset name, under the content root.</param>
        /// <param name="minXMovement">Slowest speed at birth, pixels per second.</param>
        /// <param name="maxXMovement">Fastest speed at birth, pixels per second.</param>
        /// <param name="minYMovement">Least acceleration along the particle's direction.</param>
        /// <param name="maxYMovement">Most acceleration along the particle's direction.</param>
        /// <param name="minHeight">Shortest life, in seconds.</param>
        /// <param name="maxHeight">Longest life, in seconds.</param>
        /// <param name="minSize">Smallest scale at birth.</param>
        /// <param name="maxSize">Largest scale at birth.</param>
        /// <param name="minParticlesPerFrame">Fewest particles one Add call gives.</param>
        /// <param name="maxParticlesPerFrame">Most particles one Add call gives.</param>
        /// <param name="minRotation">Slowest rotation speed, radians per second.</param>
        /// <param name="maxRotation">Fastest rotation speed, radians per second.</param>
        /// <param name="blendMode">XNA 3.1's blend mode the particles are drawn with.</param>
        /// <param name="nonParallax">True when the effect lives in the world and is drawn through the camera.</param>
        /// <param name="transparency">The most opacity a particle reaches, 0 to 255.</param>
        /// <param name="positiveHeight">True when up is the top of the screen.</param>
        /// <param name="colorMin">First direction particles are thrown in, degrees.</param>
        /// <param name="colorMax">Last direction particles are thrown in, degrees.</param>
        /// <param name="useColor">Whether the direction range is used; otherwise any direction.</param>
        /// <param name="minEndX">Least pull toward the ground, pixels per second squared.</param>
        /// <param name="maxEndX">Most pull toward the ground, pixels per second squared.</param>
        /// <param name="minEndY">Least lift, pixels per second squared.</param>
        /// <param name="maxEndY">Most lift, pixels per second squared.</param>
        /// <param name="useZIndex">Whether the youngest particles draw on top of the older ones.</param>
        public GenericParticleClass(Game game, int howManyEffects, string textureFilename,
            float minXMovement, float maxXMovement, float minYMovement, float maxYMovement,
            float minHeight, float maxHeight, float minSize, float maxSize,
            int minParticlesPerFrame, int maxParticlesPerFrame, float minRotation, float maxRotation,
            SpriteBlendMode blendMode, bool nonParallax, float transparency, bool positiveHeight,
            float colorMin, float colorMax, bool useColor,
            float minEndX, float maxEndX, float minEndY, float maxEndY, bool useZIndex)
            : base(game)
        {
            this.textureFilename = textureFilename;

            this.minInitialSpeed = minXMovement;
            this.maxInitialSpeed = maxXMovement;
            this.minAcceleration = minYMovement;
            this.maxAcceleration = maxYMovement;
            this.minLifetime = minHeight;
            this.maxLifetime = maxHeight;
            this.minScale = minSize;
            this.maxScale = maxSize;
            this.minNumParticles = Math.Max(0, minParticlesPerFrame);
            this.maxNumParticles = Math.Max(this.minNumParticles, maxParticlesPerFrame);
            this.minRotationSpeed = minRotation;
            this.maxRotationSpeed = maxRotation;
            this.blendMode = blendMode;
            this.nonParallax = nonParallax;
            this.transparency = MathHelper.Clamp(transparency, 0, 255);
            this.positiveHeight = positiveHeight;
            this.minAngle = MathHelper.ToRadians(colorMin);
            this.maxAngle = MathHelper.ToRadians(colorMax);
            this.useAngle = useColor;
            this.minGravity = minEndX;
            this.maxGravity = maxEndX;
            this.minLift = minEndY;
            this.maxLift = maxEndY;
            this.useZIndex = useZIndex;

            // The whole pool is made here: every effect can hold the most particles one call gives.
            int poolSize = Math.Max(1, howManyEffects) * Math.Max(1, this.maxNumParticles);
            particles = new Particle[poolSize];
            freeParticles = new Queue<int>(poolSize);
            for (int i = 0; i < poolSize; i++)
            {
                freeParticles.Enqueue(i);
            }

            DrawOrder = nonParallax ? WorldDrawOrder : ScreenDrawOrder;
        }

        /// <summary>
        /// Loads the texture and takes the game's shared sprite batch.
        /// </summary>
        protected override void LoadContent()
        {
            texture = Game.Content.Load<Texture2D>(textureFilename);
            origin = new Vector2(texture.Width / 2f, texture.Height / 2f);

            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
            if (spriteBatch == null)
            {
                spriteBatch = new SpriteBatch(GraphicsDevice);
            }

            base.LoadContent();
        }

        #endregion

        #region Adding Particles

        /// <summary>
        /// Gives birth to a group of particles at the position, each thrown in a direction taken
        /// from the effect's direction range (or any direction).
        /// </summary>
        public void AddParticles(Vector2 where)
        {
            AddParticleGroup(where, Vector2.Zero, false, 1f);
        }

        /// <summary>
        /// Gives birth to a group of particles at the position that rise toward the viewer and fall
        /// back: each grows to factor times its size halfway through its life and shrinks back.
        /// </summary>
        public void AddFactor3DParticles(Vector2 where, float factor)
        {
            AddParticleGroup(where, Vector2.Zero, false, factor);
        }

        /// <summary>
        /// Gives birth to a group of particles at the position, all thrown along the direction
        /// given instead of the effect's own range.
        /// </summary>
        public void AddParticlesDirection(Vector2 where, Vector2 direction)
        {
            AddParticleGroup(where, direction, true, 1f);
        }

        /// <summary>
        /// Takes particles from the free queue, as many as the effect gives per call or as many as
        /// are free, and starts them at the position.
        /// </summary>
        private void AddParticleGroup(Vector2 where, Vector2 direction, bool useDirection, float factor3D)
        {
            if (useDirection && direction.LengthSquared() > 0)
            {
                direction.Normalize();
            }
            else
            {
                useDirection = false;
            }

            int numParticles = Engine.Random.Next(minNumParticles, maxNumParticles + 1);

            for (int i = 0; i < numParticles && freeParticles.Count > 0; i++)
            {
                int index = freeParticles.Dequeue();
                InitializeParticle(ref particles[index], where, useDirection ? direction : PickDirection(), factor3D);
                activeParticles++;
            }
        }

        /// <summary>
        /// A unit vector in the effect's direction range, or in any direction when the range is
        /// not used.
        /// </summary>
        private Vector2 PickDirection()
        {
            if (useAngle)
            {
                float angle = Engine.RandomBetween(minAngle, maxAngle);
                return new Vector2((float)Math.Cos(angle), UpSign() * (float)Math.Sin(angle));
            }

            float anyAngle = Engine.RandomBetween(0, MathHelper.TwoPi);
            return new Vector2((float)Math.Cos(anyAngle), (float)Math.Sin(anyAngle));
        }

        /// <summary>
        /// The sign of Y that points up for this effect: -1 (the top of the screen) when the
        /// height is positive.
        /// </summary>
        private float UpSign()
        {
            return positiveHeight ? -1f : 1f;
        }

        /// <summary>
        /// Sets a particle off: its speed and acceleration along the direction, the pull down and
        /// the lift, its life, size, start angle and rotation speed.
        /// </summary>
        private void InitializeParticle(ref Particle particle, Vector2 where, Vector2 direction, float factor3D)
        {
            float speed = Engine.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Engine.RandomBetween(minAcceleration, maxAcceleration);
            float rise = Engine.RandomBetween(minLift, maxLift) - Engine.RandomBetween(minGravity, maxGravity);

            particle.Position = where;
            particle.Velocity = direction * speed;
            particle.Acceleration = direction * acceleration + new Vector2(0, UpSign() * rise);
            particle.Lifetime = Math.Max(Engine.RandomBetween(minLifetime, maxLifetime), 0.001f);
            particle.TimeSinceStart = 0;
            particle.Scale = Engine.RandomBetween(minScale, maxScale);
            particle.Rotation = Engine.RandomBetween(0, MathHelper.TwoPi);
            particle.RotationSpeed = Engine.RandomBetween(minRotationSpeed, maxRotationSpeed);
            particle.Factor3D = factor3D;
            particle.Active = true;
        }

        #endregion

        #region Update

        /// <summary>
        /// Moves and turns every living particle and gives back to the free queue those whose life
        /// is over.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (activeParticles > 0)
            {
                for (int i = 0; i < particles.Length; i++)
                {
                    if (!particles[i].Active)
                    {
                        continue;
                    }

                    particles[i].Velocity += particles[i].Acceleration * dt;
                    particles[i].Position += particles[i].Velocity * dt;
                    particles[i].Rotation += particles[i].RotationSpeed * dt;
                    particles[i].TimeSinceStart += dt;

                    if (particles[i].TimeSinceStart >= particles[i].Lifetime)
                    {
                        particles[i].Active = false;
                        freeParticles.Enqueue(i);
                        activeParticles--;
                    }
                }
            }

            base.Update(gameTime);
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws a world effect through the first camera in the first viewport and, in split
        /// screen, through the second camera in the second; a screen effect is drawn once in the
        /// first viewport without a camera. The viewport is put back afterwards.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (activeParticles > 0)
            {
                Viewport previousViewport = GraphicsDevice.Viewport;

                GraphicsDevice.Viewport = Engine.viewPort1;
                if (nonParallax)
                {
                    DrawParticles(ScreenManager.Camera.Transform);

                    if (Engine.DrawSplitScreenParticles)
                    {
                        GraphicsDevice.Viewport = Engine.viewPort2;
                        DrawParticles(ScreenManager.Camera2.Transform);
                    }
                }
                else
                {
                    DrawParticles(Matrix.Identity);
                }

                GraphicsDevice.Viewport = previousViewport;
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the living particles in one sprite batch, with the effect's blend mode.
        /// </summary>
        private void DrawParticles(Matrix cameraTransform)
        {
            SpriteSortMode sortMode = useZIndex ? SpriteSortMode.BackToFront : SpriteSortMode.Deferred;

            spriteBatch.Begin(blendMode, sortMode, SaveStateMode.None, cameraTransform);

            for (int i = 0; i < particles.Length; i++)
            {
                if (!particles[i].Active)
                {
                    continue;
                }

                // 0 at birth, 1 at the end of life.
                float normalizedLifetime = particles[i].TimeSinceStart / particles[i].Lifetime;

                // Fades in and back out, at its most opaque halfway: 4t(1-t) is 0, 1, 0.
                float halfway = 4 * normalizedLifetime * (1 - normalizedLifetime);
                Color color = new Color(255, 255, 255, (int)(transparency * halfway));

                // Grows by a third over its life; a 3D particle also rises toward the viewer and
                // falls back.
                float scale = particles[i].Scale * (1 + normalizedLifetime / 3f) *
                    (1 + (particles[i].Factor3D - 1) * halfway);

                float layerDepth = useZIndex ? normalizedLifetime : 0;

                spriteBatch.Draw(texture, particles[i].Position, null, color,
                    particles[i].Rotation, origin, scale, SpriteEffects.None, layerDepth);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
