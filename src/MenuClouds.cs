/*
 * Draws a drifting storm-cloud backdrop for the menu with periodic lightning. Four clouds, each a
 * region of one sprite sheet, move right by a fixed step per update and wrap back to the left with
 * a fresh random height, speed and scale. Update keeps lightningMode on for three seconds, plays
 * the "Lightning" sound at the end and waits a random 1 to 15 seconds before the next strike. Draw
 * reads that flag to pick between the normal and lit texture and blend mode, flickering at random
 * while it is set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
    public class MenuClouds : DrawableGameComponent
    {
        private SpriteBatch spriteBatch;
        private AudioManager audioManager;
        /// <summary>
        /// This sizes the array and loops, but only four SourceRects are assigned.
        /// </summary>
        private int numOfClouds = 4;
        private WorldClouds[] worldClouds;
        Texture2D stormCloudTex;
        Texture2D stormCloudStrikeTex;
        Texture2D drawCloudsTex;
        ContentManager content;
        Rectangle titleArea;
        /// <summary>
        /// Shared by all clouds and counts wraps, so flipping alternates across the whole group.
        /// </summary>
        int cloudFlipCount;
        bool lightningMode;
        /// <summary>
        /// The first lightning starts after one second.
        /// </summary>
        float lightningDelay = 1f;
        float thunderTime;
        float lightningTime;
        int lightningCounter;
        SpriteBlendMode blendMode;

        /// <summary>
        /// The code changes elements through the array index; a copy held in a local struct would
        /// not keep the changes.
        /// </summary>
        private struct WorldClouds
        {
            public Vector2 Position;
            public Rectangle SourceRect;
            public float Xspeed;
            public SpriteEffects Flip;
            public float Scale;
        }

        public MenuClouds(Game game) : base(game)
        {
            worldClouds = new WorldClouds[numOfClouds];
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
            audioManager = (AudioManager)Game.Services.GetService(typeof(AudioManager));
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Created once and reused if content is loaded again.
            if (content == null)
            {
                content = new ContentManager(Game.Services, "Content");
            }

            // The full viewport rather than the title-safe area.
            titleArea = new Rectangle(0, 0,
                     Game.GraphicsDevice.Viewport.Width,
                     Game.GraphicsDevice.Viewport.Height);

            stormCloudTex = content.Load<Texture2D>("Background/Clouds/StormClouds");
            stormCloudStrikeTex = content.Load<Texture2D>("Background/Clouds/StormCloudsStrike");
            drawCloudsTex = stormCloudTex;
            // Four quadrants of a 2x2 sheet; the first region is 522 px tall.
            worldClouds[0].SourceRect = new Rectangle(0, 0, 512, 522);
            worldClouds[1].SourceRect = new Rectangle(512, 0, 512, 512);
            worldClouds[2].SourceRect = new Rectangle(0, 525, 512, 512);
            worldClouds[3].SourceRect = new Rectangle(512, 525, 512, 512);

            for (var i = 0; i < numOfClouds; i++)
            {
                worldClouds[i].Scale = Engine.RandomBetween(1f, 2f);
                // X starts between -200 and a third of the screen width, so the clouds begin
                // spread over the left side.
                worldClouds[i].Position.X = Engine.RandomBetween(-200, titleArea.Width / 3);
                worldClouds[i].Position.Y = Engine.RandomBetween(0, titleArea.Bottom - (512 * worldClouds[i].Scale));
                worldClouds[i].Xspeed = Engine.RandomBetween(.1f, .5f);
                worldClouds[i].Flip = SpriteEffects.None;
            }

            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            lightningTime += elapsed;
            
            // With a delay of 1, lightning runs from t=1 to about t=4, then the sound plays and
            // the timers reset. lightningTime is back below the new delay, so the next update
            // turns lightningMode off.
            if (lightningTime >= lightningDelay)
            {
                lightningMode = true;
                thunderTime += elapsed;
                
                if (thunderTime >= 3f)
                {
                    lightningDelay = Engine.RandomBetween(1, 15);
                    lightningTime = 0f;
                    thunderTime = 0f;
                    audioManager.PlaySound("Lightning");
                }
            }
            else
            {
                lightningMode = false;
            }

            for (var i = 0; i < numOfClouds; i++)
            {
                // The step is per update and not scaled by elapsed time: at 60 updates per second,
                // a speed of 0.5 is 30 px/s.
                worldClouds[i].Position.X += worldClouds[i].Xspeed;

                // A cloud at scale 1.5 is 768 px wide, so it wraps past Right + 768 and restarts
                // at Left - 768, fully off-screen.
                if (worldClouds[i].Position.X > titleArea.Right + (512 * worldClouds[i].Scale))
                {
                    worldClouds[i].Position.X = titleArea.Left - (512 * worldClouds[i].Scale);
                    worldClouds[i].Position.Y = Engine.RandomBetween(titleArea.Top - 200, titleArea.Bottom - (512 * worldClouds[i].Scale));
                    worldClouds[i].Xspeed = Engine.RandomBetween(.1f, .5f);
                    worldClouds[i].Scale = Engine.RandomBetween(1f, 2f);
                    cloudFlipCount++;
                    worldClouds[i].Flip = SpriteEffects.FlipHorizontally;
                    
                    // The first wrap flips the cloud and the second restores None and clears the
                    // count.
                    if (cloudFlipCount == 2)
                    {
                        worldClouds[i].Flip = SpriteEffects.None;
                        cloudFlipCount = 0;
                    }
                }
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            if (lightningMode)
            {
                // lightningCounter is only incremented below, so only the first lightning frame
                // ever takes that branch and every later one flickers at random.
                if (lightningCounter > 0)
                {
                    switch (Engine.Random.Next(3))
                    {
                        case 0:
                            blendMode = SpriteBlendMode.Additive;
                            drawCloudsTex = stormCloudStrikeTex;
                            break;
                        // Keeps whichever texture the previous frame used.
                        case 1:
                            blendMode = SpriteBlendMode.AlphaBlend;
                            break;
                        case 2:
                            blendMode = SpriteBlendMode.AlphaBlend;
                            drawCloudsTex = stormCloudTex;
                            break;
                    }
                }
                else
                {
                    blendMode = SpriteBlendMode.Additive;
                    drawCloudsTex = stormCloudStrikeTex;
                    lightningCounter++;
                }
            }
            else
            {
                blendMode = SpriteBlendMode.AlphaBlend;
                drawCloudsTex = stormCloudTex;
            }

            // One blend mode and one texture apply to all clouds in this frame.
            spriteBatch.Begin(blendMode, SpriteSortMode.Deferred, SaveStateMode.None);

            for (var i = 0; i < numOfClouds; i++)
            {
                spriteBatch.Draw(
                    drawCloudsTex,
                    worldClouds[i].Position,
                    worldClouds[i].SourceRect,
                    new Color(1f, 1f, 1f, 1f),
                    0,
                    Vector2.Zero,
                    worldClouds[i].Scale,
                    worldClouds[i].Flip,
                    0f);
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
