/*
 * Frame-rate counter that sets the game's vertical sync, fixed-timestep mode and target frame time
 * when built, then counts Draw calls to compute frames per second about once per second. The
 * one-argument constructor turns vsync and fixed timestep off.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
    public sealed class FPS : DrawableGameComponent
    {
        private float fps;
        private float updateInterval = 1.0f;
        private float timeSinceLastUpdate = 0.0f;
        private float framecount = 0;

        public FPS(Game game) : this(game, false, false, game.TargetElapsedTime) { }

        public FPS(Game game, bool synchWithVerticalRetrace, bool isFixedTimeStep, TimeSpan targetElapsedTime)
            : base(game)
        {
            // I know this is ugly, but I didn't want to have my own GraphicsDeviceManager
            GraphicsDeviceManager graphics = (GraphicsDeviceManager)Game.Services.GetService(typeof(IGraphicsDeviceManager));
            graphics.SynchronizeWithVerticalRetrace = synchWithVerticalRetrace;
            Game.IsFixedTimeStep = isFixedTimeStep;
            Game.TargetElapsedTime = targetElapsedTime;
        }

        public override sealed void Initialize()
        {
            base.Initialize();
        }

        public override sealed void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override sealed void Draw(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            framecount++;
            timeSinceLastUpdate += elapsed;

            // Example: 61 draws over 1.01 seconds give about 60.4; the extra 0.01 second carries
            // into the next interval while the frame count restarts at 0.
            if (timeSinceLastUpdate > updateInterval)
            {
                fps = framecount / timeSinceLastUpdate;
                framecount = 0;
                timeSinceLastUpdate -= updateInterval;
            }

            base.Draw(gameTime);
        }
    }
}
