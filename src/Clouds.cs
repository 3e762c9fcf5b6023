/*
 * Drifts four storm-cloud sprites across the world and makes them flicker during timed bursts of
 * lightning. LoadContent loads a normal and a lightning texture, gives each cloud one quarter of
 * the sheet and a random scale, position and speed. Update runs the lightning timer and, only
 * while the main camera's scale is below 1, moves the clouds right and sends each one back to the
 * left once it leaves the view. Draw calls DrawClouds once per active viewport, and DrawClouds
 * picks a texture and blend mode from the lightning flag that Update sets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace AcidRainHeroes
{
    public class Clouds : DrawableGameComponent
    {
        /// <summary>
        /// State for one cloud; SourceRect selects its quarter of the texture sheet and Scale
        /// enlarges that quarter.
        /// </summary>
        private struct WorldClouds
        {
            public Vector2 Position;
            public Rectangle SourceRect;
            public float Xspeed;
            public SpriteEffects Flip;
            public float Scale;
        }

        private WorldClouds[] worldClouds;

        private SpriteBatch spriteBatch;
        private AudioManager audioManager;
        private ContentManager content;

        private Texture2D stormCloudTex;
        private Texture2D stormCloudStrikeTex;

        private int numOfClouds = 4;

        /// <summary>
        /// Shared by all clouds, so across every recycle the clouds alternate between flipped and
        /// unflipped, whichever cloud is recycled.
        /// </summary>
        private int cloudFlipCount;

        /// <summary>
        /// Seconds of lightningTime that must pass before lightning mode starts.
        /// </summary>
        private float lightningDelay = Engine.RandomBetween(2, 30);

        private Texture2D drawCloudsTex;
        private bool lightningMode;
        /// <summary>
        /// Seconds spent in lightning mode so far; once it reaches 3 the cycle resets.
        /// </summary>
        private float thunderTime;
        private float lightningTime;
        private int lightningCounter;
        private SpriteBlendMode blendMode;


        public Clouds(Game game)
            : base(game)
        {
            worldClouds = new WorldClouds[numOfClouds];

            // These services must already be registered on the game before a Clouds is
            // constructed.
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
            audioManager = (AudioManager)Game.Services.GetService(typeof(AudioManager));
            content = (ContentManager)Game.Services.GetService(typeof(ContentManager));


        }
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            stormCloudTex = content.Load<Texture2D>("Background/Clouds/StormClouds");
            stormCloudStrikeTex = content.Load<Texture2D>("Background/Clouds/StormCloudsStrike");

            drawCloudsTex = stormCloudTex;

            //Top left corner
            worldClouds[0].SourceRect = new Rectangle(0, 0, 512, 522);
            //Top right corner
            worldClouds[1].SourceRect = new Rectangle(512, 0, 512, 512);
            //Bottom left corner
            worldClouds[2].SourceRect = new Rectangle(0, 525, 512, 512);
            //Bottom right corner
            worldClouds[3].SourceRect = new Rectangle(512, 525, 512, 512);

            for (int i = 0; i < numOfClouds; i++)
            {
                worldClouds[i].Scale = Engine.RandomBetween(4, 6);

                worldClouds[i].Position.X = Engine.RandomBetween(ScreenManager.Camera.CameraRectArea.Left, ScreenManager.Camera.CameraRectArea.Width / 2);
                // Keeps the bottom of the scaled 512-pixel quarter above the camera's bottom edge;
                // at scale 5 the top lies no lower than Bottom - 2560.
                worldClouds[i].Position.Y = Engine.RandomBetween(ScreenManager.Camera.CameraRectArea.Top, ScreenManager.Camera.CameraRectArea.Bottom - ((512 * worldClouds[i].Scale)));

                // Pixels added to X on each update, not scaled by elapsed time, so drift speed
                // follows the frame rate.
                worldClouds[i].Xspeed = Engine.Random.Next(1, 5);

                worldClouds[i].Flip = SpriteEffects.None;
            }

            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {
            float elTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            lightningTime += elTime;

            // Example: with a delay of 10, lightning mode holds from 10 to 13 seconds, then the
            // thunder sound plays, both timers reset and a new delay is drawn.
            if (lightningTime >= lightningDelay)
            {
                lightningMode = true;
                thunderTime += elTime;

                if (thunderTime >= 3)
                {
                    lightningDelay = Engine.RandomBetween(1, 30);
                    lightningTime = 0;
                    thunderTime = 0;

                    audioManager.PlaySound("Lightning");
                }

            }


            else
                lightningMode = false;


            // Clouds stop moving unless the camera is zoomed out below a scale of 1.
            if (ScreenManager.Camera.scale < 1)
            {
                for (int i = 0; i < numOfClouds; i++)
                {
                    worldClouds[i].Position.X += worldClouds[i].Xspeed;

                    // The cloud is recycled only after its left edge is past the camera's right
                    // edge by its full scaled width, and it restarts fully off the left edge.
                    if (worldClouds[i].Position.X > ScreenManager.Camera.CameraRectArea.Right + ((512) * worldClouds[i].Scale))
                    {
                        worldClouds[i].Position.X = ScreenManager.Camera.CameraRectArea.Left - ((512) * worldClouds[i].Scale);
                        worldClouds[i].Position.Y = Engine.RandomBetween(ScreenManager.Camera.CameraRectArea.Top, ScreenManager.Camera.CameraRectArea.Bottom - ((512 * worldClouds[i].Scale)));

                        worldClouds[i].Xspeed = Engine.Random.Next(1, 5);
                        // Dividing by the camera scale enlarges clouds further when zoomed out; a
                        // random 4 at camera scale 0.5 becomes 8.
                        worldClouds[i].Scale = Engine.RandomBetween(2, 6) / ScreenManager.Camera.scale;

                        cloudFlipCount++;
                        worldClouds[i].Flip = SpriteEffects.FlipHorizontally;

                        if (cloudFlipCount == 2)
                        {
                            worldClouds[i].Flip = SpriteEffects.None;
                            cloudFlipCount = 0;
                        }
                    }
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // The viewport is set before each pass so every camera draws into its own screen area.
            GraphicsDevice.Viewport = Engine.viewPort1;

            DrawClouds(gameTime, ScreenManager.Camera.Transform);

            if (StaticGameVariables.IsSplitScreenOn == true)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;

                DrawClouds(gameTime, ScreenManager.Camera2.Transform);
            }

            base.Draw(gameTime);
        }

        public void DrawClouds(GameTime gameTime, Matrix cameraTransform)
        {
            if (lightningMode == true)
            {
                // When the counter is zero, the strike texture is drawn additively and the counter
                // is raised. Otherwise, one of three random outcomes is picked on each call.
                if (lightningCounter > 0)
                {
                    switch (Engine.Random.Next(0, 3))
                    {
                        case 0:
                            blendMode = SpriteBlendMode.Additive;
                            drawCloudsTex = stormCloudStrikeTex;
                            break;
                        case 1:
                            // Keeps whichever texture was chosen before, so only the blend mode
                            // changes.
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

            else //Not Lightning Mode
            {
                blendMode = SpriteBlendMode.AlphaBlend;
                drawCloudsTex = stormCloudTex;
            }

            // Begin takes a single blend mode, so all four clouds in this batch share the same
            // look.
            spriteBatch.Begin(blendMode, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);


            // Uses the main camera's scale even on the second viewport pass.
            if (ScreenManager.Camera.scale < 1)
            {
                for (int i = 0; i < numOfClouds; i++)
                {
                    // Alpha is 1 - (scale - 0.25), so the clouds fade as the camera nears scale 1;
                    // at scale 0.75 alpha is 0.5.
                    spriteBatch.Draw(drawCloudsTex, worldClouds[i].Position, worldClouds[i].SourceRect, new Color(1f, 1f, 1f, 1 - (ScreenManager.Camera.scale - .25f)), 0, new Vector2(0, 0), worldClouds[i].Scale, worldClouds[i].Flip, 0);
                }
            }

            spriteBatch.End();
        }
    }
}
