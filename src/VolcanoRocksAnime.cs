/*
 * Steps through a sprite sheet of equal-sized cells and draws the current cell, while also
 * carrying public motion and shadow fields for a rock. Load must run first to set the texture,
 * frame count, frame rate and cell size. UpdateFrame then advances at most one cell per call from
 * accumulated time, moving along a row and wrapping to the next, and DrawFrame cuts out the
 * current cell. Pause, Play, Stop and Reset control playback.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AcidRainHeroes
{
    public class VolcanoRocksAnime
    {

        #region Fields
        public int Framecount;
        public float TimePerFrame { get; set; }
        private float TotalElapsed;
        public Texture2D myTexture { get; set; }
        public float Rotation { get; set; }
        public float Scale { get; set; }
        public float ShadowScale;
        public Vector2 Origin;
        #endregion

        #region Methods
        private bool Paused; //stops the animation
        private int sheetFrameCount; //cycle through the spritesheet pic
        private int frameX; //tile the X axis
        private int frameY; //tile the Y axis
        /// <summary>
        /// After each full cycle, Reset sets this to 0 and UpdateFrame then adds 1, so it reads 1
        /// after any completed cycle instead of counting cycles.
        /// </summary>
        public int NumberOfAnimes { get; set; }
        /// <summary>
        /// xfactor and yfactor are a cell's width and height in pixels. Both must be nonzero,
        /// because UpdateFrame divides the texture size by them.
        /// </summary>
        public int xfactor;
        public int yfactor;
        public float Yspeed;
        public Vector2 Position; //The animated rock position
        public Vector2 ShadowPos; //The animated rock shadow position
        public float shadowAlterX; // shift the shadow due to the sun angle
        public float shadowAlterY; // shift the shadow down the rock
        public Vector2 Direction;
        public float stepScale;
        public float shadowStepScale;
        public int FrameCountDown { get; set; }
        public int topOfCurve;
        public int simpleGravity;
        public float Angle;
        public float Power;
        public float minScaleHeight;

        public VolcanoRocksAnime(Vector2 origin, float rotation, float scale)
        {
            this.Origin = origin;
            this.Rotation = rotation;
            this.Scale = scale;
            Position = Vector2.Zero;
            NumberOfAnimes = 0;
        }

        public void Load(ContentManager content, string asset, int frameCount,
                         int framesPerSec,  int xfactor, int yfactor)
        {
            Framecount = frameCount;
            FrameCountDown = frameCount;
            myTexture = content.Load<Texture2D>(asset);
            // A framesPerSec of 0 gives an infinite time per frame, so the animation never
            // advances. Load leaves frameY and sheetFrameCount as they were.
            TimePerFrame = 1f / framesPerSec;
            frameX = 0;
            TotalElapsed = 0;
            Paused = false;
            this.xfactor = xfactor;
            this.yfactor = yfactor;
        }

        public void UpdateFrame(float elapsed)
        {
            if (Paused)
                return;

            TotalElapsed += elapsed;
            // Only one cell advances per call and the leftover time carries over, so a long frame
            // delays later steps rather than skipping cells.
            if (TotalElapsed > TimePerFrame)
            {
                frameX++;
                frameX = frameX % Framecount;
                TotalElapsed -= TimePerFrame;
                // These are the sheet's column and row counts. For example, a sheet 256 wide with
                // xfactor 64 has 4 columns; with Framecount 8, the cells run (0,0) to (3,0), then
                // (0,1) to (3,1), and the eighth step resets to (0,0).
                int frameSetWidth = myTexture.Width / this.xfactor;
                int frameSetHeight = myTexture.Height / this.yfactor;
                FrameCountDown -= 1;
                sheetFrameCount++;
                if (sheetFrameCount == Framecount)
                {
                    Reset();
                    sheetFrameCount = 0;
                    NumberOfAnimes += 1;
                }
                if (frameX >= frameSetWidth)
                {
                    frameX = 0;
                    frameY++;
                    if (frameY >= frameSetHeight)
                    {
                        frameY = 0;
                    }
                }
            }
        }

        public void DrawFrame(SpriteBatch batch, Vector2 screenPos,
            Color color, float rotation, float scale, SpriteEffects spriteEffects, float depth)
        {
            DrawFrame(batch, frameX, screenPos, color, rotation, scale, spriteEffects, depth);
        }

        // Draws a specific frame
        public void DrawFrame(SpriteBatch batch, int frame, Vector2 screenPos,
             Color color, float Rotation, float scale, SpriteEffects spriteEffects, float depth)
        {
            // The cell sits at pixel offset xfactor × frameX, yfactor × frameY; Origin is the
            // pivot for rotation and scaling.
            Rectangle sourceRect = new Rectangle(xfactor * frameX, yfactor * frameY, xfactor, yfactor);
            batch.Draw(myTexture, screenPos, sourceRect, color, Rotation, Origin, scale, spriteEffects, depth);
        }


        public bool IsPaused
        {
            get { return Paused; }
        }

        public void Reset()
        {
            frameX = 0;
            frameY = 0;
            TotalElapsed = 0;
            FrameCountDown = Framecount;
            NumberOfAnimes = 0;
            sheetFrameCount = 0;
        }

        /// <summary>
        /// Stop pauses and rewinds to the first cell; Play resumes from the current cell without
        /// rewinding.
        /// </summary>
        public void Stop()
        {
            Pause();
            Reset();
        }

        public void Play()
        {
            Paused = false;
        }

        public void Pause()
        {
            Paused = true;
        }
        #endregion
    }
}
