/*
 * Shows menu cinematics that fade in and out over the menu. The animated mode plays one or two
 * clips near one corner of the title-safe area, and the still-shot mode rotates through still
 * images that grow while fading in and shrink while fading out. PlayCinematic1 and PlayCinematic2
 * supply the clips and PlayStillShots switches to the still path, while Update runs a two-state
 * fade loop through screenState. ScreenUp and ScreenDown move shared alpha values that Draw
 * applies to a black offset shadow and to the image. When an animated run has faded out, the clips
 * are rewound, new positions are picked and menuCinematicDone is set.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
    public class MenuCinematics : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        Rectangle titleSafeArea;
        int numOfCinematics;
        AnimatedTexture cinematic1;
        AnimatedTexture cinematic2;
        /// <summary>
        /// Index into cinePosList, so it must be 0 to 3.
        /// </summary>
        int cinePos;
        public GenericParticleClass cinematicSmoke;
        /// <summary>
        /// Clamped to 0..0.3 before each step, so the shadow stays near 30% opacity at most.
        /// </summary>
        float cineAnimeShadowAlpha;
        List<Texture2D> StillShots = new List<Texture2D>();
        int stillshotindex;
        Texture2D shotToDraw;
        List<Vector2> cinePosList = new List<Vector2>();
        Vector2 stillShotPos;
        Vector2 origin;
        float stillShotScale;
        /// <summary>
        /// Selects Draw's branch; it is Sequence1 until PlayStillShots or CinematicsPlay changes
        /// it.
        /// </summary>
        CineMaticSequence Sequence;
        /// <summary>
        /// Set after the first animated run fades out and not cleared anywhere in this class.
        /// </summary>
        public bool menuCinematicDone; 

        public float cineAnimeAlpha = .01f;
        public CimematicState cineMaticState = CimematicState.PauseStart;
        public ScreenState screenState;

        public MenuCinematics(Game game) : base(game)
        {
            titleSafeArea = game.GraphicsDevice.Viewport.TitleSafeArea;
            // Draws with the SpriteBatch registered as a game service, so it must be registered
            // before this component is constructed.
            spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
        }

        public override void Initialize()
        {
            // Fills cinePosList before the first Update so that CinematicsPlay and Draw can index
            // it.
            MakeCinePosList();
            base.Initialize();
        }

        protected override void LoadContent()
        {
            cinematicSmoke = new GenericParticleClass(Game, 20,
            "Particle Textures/Smoke", 40, 700, 0, 0, .4f, 1, 1, 3, 1, 5, -.3f, .5f,
            SpriteBlendMode.AlphaBlend, false, 1, true, 0, 180, false, 0, 0, 0, 0, false);

            Game.Components.Add(cinematicSmoke);
            // With both flags off the game loop neither updates nor draws the smoke until
            // something sets them, since the field is public.
            cinematicSmoke.Enabled = cinematicSmoke.Visible = false;

            base.LoadContent();
        }

        /// <summary>
        /// Only stores the arguments, and playback starts from Update's ScreenOn path. When
        /// numOfCinematics is 2, cinematic2 follows cinematic1; any other value plays cinematic1
        /// alone.
        /// </summary>
        public void PlayCinematic1(int numOfCinematics, int cinePos, AnimatedTexture cinematic1)
        {
            this.numOfCinematics = numOfCinematics;
            this.cinePos = cinePos;
            this.cinematic1 = cinematic1;
        }

        public void PlayCinematic2(AnimatedTexture cinematic2)
        {
            this.cinematic2 = cinematic2;
        }

        /// <summary>
        /// Appends the four shots, so calling this twice makes an eight-entry rotation. The first
        /// shot is prepared at once.
        /// </summary>
        public void PlayStillShots(Texture2D stillShot1, Texture2D stillShot2, Texture2D stillShot3, Texture2D stillShot4)
        {
            StillShots.Add(stillShot1);
            StillShots.Add(stillShot2);
            StillShots.Add(stillShot3);
            StillShots.Add(stillShot4);
            Sequence = CineMaticSequence.StillShot;
            StillShotReset();
        }

        /// <summary>
        /// The state checks run one after another, so a ScreenOn block that switches to ScreenOff
        /// also gets its ScreenOff block in the same update.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (Sequence != CineMaticSequence.StillShot)
            {
                if (screenState == ScreenState.ScreenOn)
                {
                    ScreenUp();
                    CinematicsPlay(elapsed);
                }

                if (screenState == ScreenState.ScreenOff)
                {
                    ScreenDown();

                    // ScreenDown subtracts after clamping, so alpha ends just below zero (0.003
                    // becomes -0.002), which meets this test.
                    if (cineAnimeAlpha <= 0f)
                    {
                        CinematicsReset();
                        screenState = ScreenState.ScreenOn;
                        menuCinematicDone = true;
                        // The positions are rerolled but cinePos is kept, so the next run appears
                        // near the same corner.
                        MakeCinePosList();
                    }
                }
            }

            if (Sequence == CineMaticSequence.StillShot)
            {
                if (screenState == ScreenState.ScreenOn)
                {
                    ScreenUp();
                    StillShotScaleEffectUp();
                    // ScreenUp clamps before adding, so alpha settles at 1.005 once it arrives. A
                    // fade-in from 0 takes about 200 updates at 0.005 each.
                    if (cineAnimeAlpha >= 1f)
                    {
                        screenState = ScreenState.ScreenOff;
                    }
                }

                if (screenState == ScreenState.ScreenOff)
                {
                    ScreenDown();
                    // The shrink rate is 0.001, so over a 200-update fade-out a shot loses about
                    // 0.2 of scale and is clamped at 0.3.
                    StillShotScaleEffectDown();

                    if (cineAnimeAlpha <= 0f)
                    {
                        StillShotReset();
                        screenState = ScreenState.ScreenOn;
                    }
                }
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Deferred sorting draws in call order, so each shadow drawn first sits beneath its
            // image.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            switch (Sequence)
            {
                case CineMaticSequence.Sequence1:
                    // The shadow is the same frame tinted black and offset 15 px right and 10 px
                    // up.
                    cinematic1.DrawFrame(spriteBatch, new Vector2(cinePosList[cinePos].X + 15, cinePosList[cinePos].Y - 10), new Color(0, 0, 0, cineAnimeShadowAlpha), 0, 1, SpriteEffects.None, 0);
                    cinematic1.DrawFrame(spriteBatch, cinePosList[cinePos], new Color(1f, 1f, 1f, cineAnimeAlpha), 0, 1, SpriteEffects.None, 0);
                    break;
                case CineMaticSequence.Sequence2:
                    cinematic2.DrawFrame(spriteBatch, new Vector2(cinePosList[cinePos].X + 15, cinePosList[cinePos].Y - 10), new Color(0, 0, 0, cineAnimeShadowAlpha), 0, 1, SpriteEffects.None, 0);
                    cinematic2.DrawFrame(spriteBatch, cinePosList[cinePos], new Color(1f, 1f, 1f, cineAnimeAlpha), 0, 1, SpriteEffects.None, 0);
                    break;
                case CineMaticSequence.StillShot:
                    // The origin is the shot's centre, so scaling grows and shrinks it around
                    // stillShotPos.
                    spriteBatch.Draw(shotToDraw, new Vector2(stillShotPos.X + 10, stillShotPos.Y - 5), null, new Color(0, 0, 0, cineAnimeShadowAlpha), 0, origin, stillShotScale, SpriteEffects.None, 0);
                    spriteBatch.Draw(shotToDraw, stillShotPos, null, new Color(1f, 1f, 1f, cineAnimeAlpha), 0, origin, stillShotScale, SpriteEffects.None, 0);
                    break;

            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        void ScreenDown()
        {
            cineAnimeAlpha = MathHelper.Clamp(cineAnimeAlpha, 0f, 1f);
            cineAnimeAlpha -= .005f;

            cineAnimeShadowAlpha = MathHelper.Clamp(cineAnimeShadowAlpha, 0, .3f);
            cineAnimeShadowAlpha -= .001f;
        }

        void ScreenUp()
        {
            cineAnimeAlpha = MathHelper.Clamp(cineAnimeAlpha, 0f, 1f);
            cineAnimeAlpha += .005f;

            cineAnimeShadowAlpha = MathHelper.Clamp(cineAnimeShadowAlpha, 0, .3f);
            cineAnimeShadowAlpha += .0005f;
        }

        /// <summary>
        /// Rewinds the clips and zeroes both alphas. PauseStart makes CinematicsPlay hold
        /// cinematic1 again until the next fade-in completes.
        /// </summary>
        public void CinematicsReset()
        {
            Sequence = CineMaticSequence.Sequence1;
            cineMaticState = CimematicState.PauseStart;
            cinematic1.Reset();
            cinematic1.Play();
            if (numOfCinematics == 2)
            {
                cinematic2.Reset();
                cinematic2.Play();
            }
            cineAnimeAlpha = 0f;
            cineAnimeShadowAlpha = 0f;
        }

        /// <summary>
        /// Starts each shot at a random scale of 0.3 to 0.6, centred horizontally at y 260.
        /// </summary>
        void StillShotReset()
        {
            StillShotGenerator();
            stillShotScale = Engine.RandomBetween(.3f, .6f);
            stillShotPos = new Vector2(titleSafeArea.Center.X, 260);
            cineMaticState = CimematicState.PauseStart;
            cineAnimeAlpha = 0f;
            cineAnimeShadowAlpha = 0f;
        }

        void StillShotScaleEffectUp()
        {
            // A shot starting at 0.45 reaches the 1.0 cap after 110 updates, before its 200-update
            // fade-in ends.
            stillShotScale += .005f;
            stillShotScale = MathHelper.Clamp(stillShotScale, .3f, 1f);
        }

        void StillShotScaleEffectDown()
        {
            stillShotScale -= .001f;
            stillShotScale = MathHelper.Clamp(stillShotScale, .3f, 1f);
        }

        /// <summary>
        /// Sequence is reset to Sequence1 on every call and only moves to Sequence2 once cinematic1
        /// has ended, which tells Draw which clip to show.
        /// </summary>
        void CinematicsPlay(float elapsed)
        {
            cinematic1.UpdateFrame(elapsed);
            Sequence = CineMaticSequence.Sequence1;

            if (cineMaticState == CimematicState.PauseStart)
            {
                // The clip is held paused and smoke is emitted at its spot on every update until
                // the fade-in reaches full alpha.
                cinematic1.Pause();
                UpdateScreenSmoke(cinePosList[cinePos]);

                if (cineAnimeAlpha >= 1f)
                {
                    cinematic1.Play();
                    cineMaticState = CimematicState.Play;
                }
            }

            // Once cinematic1 finishes it stays paused on its last frame. cinematic2 then plays at
            // the same position, and the fade-out starts when that clip finishes too.
            if (cinematic1.FrameCountDown <= 1)
            {
                cinematic1.Pause();

                if (numOfCinematics == 2)
                {
                    Sequence = CineMaticSequence.Sequence2;
                    cinematic2.UpdateFrame(elapsed);

                    if (cinematic2.FrameCountDown <= 1)
                    {
                        cinematic2.Pause();
                        screenState = ScreenState.ScreenOff;
                    }
                }
                else
                {
                    cinematic1.Pause();
                    screenState = ScreenState.ScreenOff;
                }
            }
        }

        /// <summary>
        /// Rebuilds the four positions: 0 top-left, 1 top-right with x fixed 128 px in from the
        /// right edge, 2 bottom-left and 3 bottom-right. The vertical ranges keep 136 px from the
        /// outer edges and from the centre line.
        /// </summary>
        void MakeCinePosList()
        {
            int posx = 0;
            int posy = 0;

            cinePosList.Clear();

            posx = Engine.Random.Next(titleSafeArea.Left + 128, titleSafeArea.Left + 200);
            posy = Engine.Random.Next(titleSafeArea.Top + 136, titleSafeArea.Center.Y - 136);
            cinePosList.Add(new Vector2(posx, posy));

            posx = titleSafeArea.Right - 128;
            posy = Engine.Random.Next(titleSafeArea.Top + 136, titleSafeArea.Center.Y - 136);
            cinePosList.Add(new Vector2(posx, posy));

            posx = Engine.Random.Next(titleSafeArea.Left + 128, titleSafeArea.Left + 200);
            posy = Engine.Random.Next(titleSafeArea.Center.Y + 136, titleSafeArea.Bottom - 136);
            cinePosList.Add(new Vector2(posx, posy));

            posx = Engine.Random.Next(titleSafeArea.Right - 200, titleSafeArea.Right - 128);
            posy = Engine.Random.Next(titleSafeArea.Center.Y + 136, titleSafeArea.Bottom - 136);
            cinePosList.Add(new Vector2(posx, posy));
        }

        void StillShotGenerator()
        {
            // Round robin: with four shots, index 3 shows the fourth shot and then wraps to 0.
            shotToDraw = StillShots.ElementAt(stillshotindex);
            stillshotindex++;

            if (stillshotindex >= StillShots.Count)
            {
                stillshotindex = 0;
            }

            // Integer halves of the texture size give the centre used for scaling.
            origin = new Vector2(shotToDraw.Width / 2, shotToDraw.Height / 2);
        }

        public void UpdateScreenSmoke(Vector2 smokePos)
        {
            Vector2 randomPos = Vector2.Zero;
            randomPos.X = smokePos.X;
            randomPos.Y = smokePos.Y;
            cinematicSmoke.AddParticles(randomPos);
        }

        public enum CimematicState { Play, Stop, PauseStart }
        enum CineMaticSequence { Sequence1, Sequence2, StillShot}
        public enum ScreenState { ScreenOn, ScreenOff}
    }
}
