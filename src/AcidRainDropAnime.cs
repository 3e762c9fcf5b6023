/*
 * Plays a one-row strip animation for a falling acid drop. Load reads the texture and timing,
 * UpdateFrame advances the column from elapsed time, and DrawFrame cuts that column out of the
 * sheet and draws it centred on the point passed in. The position, speed, scale, splash and shadow
 * fields are kept for callers, and the methods here do not read them.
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
    public class AcidRainDropAnime
    {
        public int Framecount;
        public Texture2D myTexture;
        public float TimePerFrame;
        private float TotalElapsed;
        public int NumberOfAnimes;
        private int frameX;
        private int frameY;
        public int xfactor;
        public int yfactor;
        public float Yspeed;
        public int FrameCountDown;
        public Rectangle acidRainCollisionRect;
        public Boolean MakeSplash;
        public Boolean IsHittingGround;
        public Vector2 Position;
        public float scale;
        public float shadowScale;
        public bool DrawShadow; 

        public AcidRainDropAnime()
        {
            Position = Vector2.Zero;
            NumberOfAnimes = 0;
        }

        public void Load(ContentManager content, string asset, int frameCount, int framesPerSec, int xfactor, int yfactor)
        {
            Framecount = frameCount;
            FrameCountDown = frameCount;
            myTexture = content.Load<Texture2D>(asset);
            // This is float division, so 10 frames per second gives 0.1 seconds per frame, and 0
            // gives infinity, after which the frame never advances.
            TimePerFrame = (float)1 / framesPerSec;
            frameX = 0;
            TotalElapsed = 0;
            this.xfactor = xfactor;
            this.yfactor = yfactor;
        }

        public void UpdateFrame(float elapsed)
        {

            TotalElapsed += elapsed;
            // Each call steps at most one frame and keeps the leftover time: at 0.1 s per frame,
            // 0.12 s accumulated shows the next frame and leaves 0.02 s.
            if (TotalElapsed > TimePerFrame)
            {
                frameX++;
                // Wraps back to the first column, so with Framecount 4, column 3 steps to 4 % 4 =
                // 0; Framecount must be non-zero or the modulo throws.
                frameX = frameX % (Framecount);
                TotalElapsed -= TimePerFrame;
            }
        }

        public void DrawFrame(SpriteBatch batch, Vector2 screenPos, Color color, float scale)
        {
            DrawFrame(batch, frameX, screenPos, color, scale);
        }
        /// <summary>
        /// Draws the current frame of the spritesheet.
        /// </summary>
        public void DrawFrame(SpriteBatch batch, int frame, Vector2 screenPos, Color color, float scale)
        {
            Rectangle sourcerect = new Rectangle(xfactor * frameX, yfactor * frameY, xfactor, yfactor);

            // The origin is half the cell size, so the frame is centred on screenPos and scales
            // about its middle.
            batch.Draw(myTexture, screenPos, sourcerect, color, 0.0f, new Vector2(xfactor / 2, yfactor / 2), scale, SpriteEffects.None, 0.0f);

        }
    }
}
