/*
 * Runs a spritesheet animation that may span several rows and can be paused, counted and
 * restarted. Load sets the texture, the cell size and the frame rate. Each UpdateFrame call,
 * unless the animation is paused, steps at most one frame, moves to the next row when the column
 * passes the sheet width, and calls Reset after Framecount steps to return to the first cell.
 * DrawFrame cuts out the current cell, using xfactor and yfactor as its width and height. LoopNum
 * rises once per cycle until LoopReset clears it, and Pause, Stop and Play control playback.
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
    public class AnimatedTexture
    {
        public Texture2D myTexture { get; set; }
        public float TimePerFrame { get; set; }
        public int Framecount;
        public int LoopNum;
        private float TotalElapsed;
        public Vector2 Origin;
        public float Rotation { get; set; }
        public float Scale { get; set; }
        public int NumberOfAnimes { get; set; }
        private Boolean Paused;
        public int FrameCountDown { get; set; }
        private int sheetFrameCount;
        private int frameX;
        private int frameY;
        public int xfactor;
        public int yfactor;
        public float Yspeed;
        public Vector2 Position;
        public Vector2 Direction;
        public float stepScale;
        public int topOfCurve;
        public int simpleGravity;
        public float Angle;
        public float Power;
        public float minScaleHeight;

        public AnimatedTexture(Vector2 origin, float rotation, float scale)
        {
            Origin = origin;
            Rotation = rotation;
            Scale = scale;
            Position = Vector2.Zero;
            NumberOfAnimes = 0;
        }

        public void Load(ContentManager content, string asset, int frameCount, int framesPerSec, int xfactor, int yfactor)
        {
            Framecount = frameCount;
            FrameCountDown = frameCount;
            myTexture = content.Load<Texture2D>(asset);
            TimePerFrame = (float)1 / framesPerSec;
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
            if (TotalElapsed > TimePerFrame)
            {
                frameX++;
                frameX = frameX % (Framecount);
                TotalElapsed -= TimePerFrame;

                // Texture size divided by cell size gives the number of columns and rows, so a
                // 512-wide sheet of 128-wide cells has 4 columns.
                int FrameWidth = myTexture.Width / xfactor;
                int FrameHeight = myTexture.Height / yfactor;

                FrameCountDown -= 1;

                sheetFrameCount++;
                // Reset zeroes NumberOfAnimes first, so right after each full cycle of Framecount
                // steps NumberOfAnimes reads 1.
                if (sheetFrameCount == Framecount)
                {
                    Reset();
                    sheetFrameCount = 0;
                    NumberOfAnimes += 1;
                }

                
                // On a sheet with 4 columns and Framecount 8, column 3 steps to 4, which becomes
                // column 0 of the next row; stepping past the last row returns to row 0.
                if (frameX >= FrameWidth) 
                {
                    frameX = 0;
                    frameY++;
                    if (frameY >= FrameHeight) 
                    {
                        frameY = 0;
                    }
                }

                // With Framecount 4 the countdown goes 3, 2, 1 over the first three steps, so
                // LoopNum rises when the last frame of the cycle appears; the fourth step reaches
                // 0, and Reset then restores it to 4.
                if (FrameCountDown == 1)
                {
                    LoopNum += 1;
                }
            }
        }

        public void DrawFrame(SpriteBatch batch, Vector2 screenPos, Color color, float rotation, float scale, SpriteEffects spriteEffects, float depth)
        {
            DrawFrame(batch, frameX, screenPos, color, rotation, scale, spriteEffects, depth);
        }

        // this is where the new source rectangle is created
        public void DrawFrame(SpriteBatch batch, int frame, Vector2 screenPos, Color color, float Rotation, float scale, SpriteEffects spriteEffects, float depth)
        {
            Rectangle sourcerect = new Rectangle(xfactor * frameX, yfactor * frameY, xfactor, yfactor);

            // Uses the Origin field set in the constructor, while the rotation comes from the
            // argument.
            batch.Draw(myTexture, screenPos, sourcerect, color, Rotation, Origin, scale, spriteEffects, depth);
        }

        public Boolean IsPaused
        {
            get { return Paused; }
        }

        /// <summary>
        /// Leaves Paused and LoopNum untouched, so a playing animation keeps playing from the first
        /// cell and the loop count keeps growing.
        /// </summary>
        public void Reset()
        {
            frameX = 0;
            frameY = 0;
            TotalElapsed = 0;
            FrameCountDown = Framecount;
            NumberOfAnimes = 0;
            sheetFrameCount = 0;
        }

        public void LoopReset()
        {
            LoopNum = 0;
        }

        /// <summary>
        /// Pause alone freezes on the current cell; Stop also rewinds, so a later Play starts from
        /// the first cell.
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
    }
}
