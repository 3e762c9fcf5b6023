/*
 * Shows a cutscene overlay at one spot on the screen: one or two animated actors with a drop
 * shadow, a translucent dialog cloud reading "Continue" with an A-button icon, and menu smoke
 * emitted at the same point. A caller supplies the actors through PlayCinematic1, plus
 * PlayCinematic2 when two are used. Each Update then runs a fade state machine. ScreenOn grows
 * alpha and scale until opaque, ScreenRun holds, and ScreenOff shrinks them, after which
 * CinematicsReset rearms everything and cineMaticState becomes Stop. The move to ScreenOff comes
 * from an A press, the Space key, a four-second timer when timerOff is set, or the end of a
 * treasure chest fade driven through ScreenManager.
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
    public class Cinematics : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Drawing and loading services are fetched from Game.Services in the constructor rather
        /// than created here.
        /// </summary>
        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;

        /// <summary>
        /// Gamepad polled for the continue button; only PlayCinematic1 sets it, so before that call
        /// it holds the enum default, PlayerIndex.One.
        /// </summary>
        PlayerIndex playerIndex;

        Rectangle screenBounds;
        /// <summary>
        /// Both rectangles are filled in LoadContent from the viewport, and titleSafeArea anchors
        /// every on-screen position.
        /// </summary>
        Rectangle titleSafeArea;

        SpriteFont labelFont;
        Texture2D dialogBoxTexture;

        string ButtonAString;
        /// <summary>
        /// Callers read this to learn that the cutscene was dismissed, and Draw uses it to choose
        /// the A-button icon; only CinematicsReset clears it.
        /// </summary>
        public bool IsButtonAPressed = false;

        /// <summary>
        /// Gamepad state from the previous Update, so a held A counts as a press only on its first
        /// frame.
        /// </summary>
        GamePadState prevState;

        /// <summary>
        /// Seconds since the last CinematicsReset; it keeps counting in every state but only
        /// matters when timerOff is true.
        /// </summary>
        float timer = 0f;
 
        bool timerOff;

        /// <summary>
        /// The Game.Components list, not this class, drives this emitter's update and draw; it is
        /// added disabled and hidden, yet Update feeds it particles every frame.
        /// </summary>
        public GenericParticleClass gameScreenSmoke;

        /// <summary>
        /// When this equals 2, cinematic2 follows cinematic1; any other value uses cinematic1 alone
        /// and never touches cinematic2.
        /// </summary>
        int numOfCinematics;
        AnimatedTexture cinematic1;
        AnimatedTexture cinematic2;
        /// <summary>
        /// chestOn stays true while the treasure chest shows; an A press clears it to start the
        /// chest fade, and Update sets it back once that fade ends.
        /// </summary>
        public bool chestOn = true;
        public bool playChestAnime = false;
        /// <summary>
        /// For each actor, these flags choose whether it restarts (Play) or holds (Pause) once its
        /// frame countdown runs out.
        /// </summary>
        bool loopAnime1;
        bool loopAnime2;
        string treasureCoinType;

        /// <summary>
        /// Top-left anchor for the actors; the cloud, label and button icon sit at fixed offsets
        /// from it.
        /// </summary>
        Vector2 cineScreenPosition;

        /// <summary>
        /// Alpha and scale move together by 0.1 per Update, so a full fade in or out takes about
        /// ten updates.
        /// </summary>
        float cineActorScale;
        float cineActorAlpha;

        /// <summary>
        /// Play is the zero value, so a new instance starts in Play; within this class, only the
        /// end of a fade-out assigns Stop.
        /// </summary>
        public enum CimematicState
        {
            Play,
            Stop
        }
        public CimematicState cineMaticState;

        /// <summary>
        /// Selects which actor Draw shows; CinematicsPlay recomputes it on every Update.
        /// </summary>
        enum CineMaticSequence
        {
            Sequence1,
            Sequence2
        }
        CineMaticSequence Sequence;

        /// <summary>
        /// ScreenOn fades in, ScreenRun holds and ScreenOff fades out; ScreenOn is the zero value,
        /// so a fresh instance fades in on its first Update.
        /// </summary>
        public enum ScreenState
        {
            ScreenOn,
            ScreenOff,
            ScreenRun
        }
        public ScreenState screenState;

        public Cinematics(Game game) : base(game)
        {
            // The casts expect each service to be registered under its own type before this
            // component is built; a missing one only shows up on first use.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            screenBounds = new Rectangle(0, 0, Game.GraphicsDevice.Viewport.Width, Game.GraphicsDevice.Viewport.Height);

            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;

            labelFont = content.Load<SpriteFont>("Fonts/DayRoman36");
            ButtonAString = "Continue";

            dialogBoxTexture = content.Load<Texture2D>("Fonts/DialogCloud");

            // Initial anchor sits 128 left of the safe area's right edge and 240 below its top, so
            // a safe area with Right 1000 and Top 50 gives (872, 290); Update recomputes it every
            // frame.
            cineScreenPosition = new Vector2(titleSafeArea.Right - 128, titleSafeArea.Top + 240);

            gameScreenSmoke = new GenericParticleClass(Game, 20, "Particle Textures/MenuSmoke", 000.0f, 0.0f, 0.0f, 0.0f, 0.5f, 3.0f, 0.5f, 2.5f, 2, 5, -(float)Math.PI / 4.0f, (float)Math.PI / 4.0f, SpriteBlendMode.AlphaBlend, false, 24, true, 0, 180, false, 0.0f, 0.0f, 0.0f, 0.0f, true);
            // Registering with Game.Components makes the game update and draw the smoke, so it is
            // switched off until something enables it.
            Game.Components.Add(gameScreenSmoke);
            gameScreenSmoke.Enabled = gameScreenSmoke.Visible = false;
      
            base.LoadContent();
        }

        /// <summary>
        /// Stores the settings for the next showing without restarting the actors or resetting the
        /// fade, which CinematicsReset does after each fade-out. Update and Draw both use
        /// cinematic1, so this must be called before the component first runs.
        /// </summary>
        public void PlayCinematic1(int numOfCinematics, bool playChestAnime, bool loopAnime1, bool loopAnime2,
            AnimatedTexture cinematic1, PlayerIndex playerIndex, bool timerOff)
        {
            this.numOfCinematics = numOfCinematics;
            this.playChestAnime = playChestAnime;
            this.loopAnime1 = loopAnime1;
            this.loopAnime2 = loopAnime2;
            this.cinematic1 = cinematic1;
            this.playerIndex = playerIndex;
            this.timerOff = timerOff;
        }
        /// <summary>
        /// Needed only when numOfCinematics is 2; otherwise Update and Draw never read cinematic2.
        /// </summary>
        public void PlayCinematic2(AnimatedTexture cinematic2)
        {
            this.cinematic2 = cinematic2;
        }
        public void TreasureCoinType(string TreasureCoinType)
        {
            this.treasureCoinType = TreasureCoinType;
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            //splitscreen 
            if ((StaticGameVariables.IsSplitScreenOn) && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
            {
                // Under vertical split the panel is placed 128 left of the safe area's centre
                // instead of its right edge; the vertical offset is unchanged.
                cineScreenPosition = new Vector2(titleSafeArea.Center.X - 128, titleSafeArea.Top + 240);
            }
            else
            {
                cineScreenPosition = new Vector2(titleSafeArea.Right - 128, titleSafeArea.Top + 240);
            }


            // Fades in by one 0.1 step per Update; ScreenUp clamps before adding, so alpha can
            // reach the 1 this check needs.
            if (screenState == ScreenState.ScreenOn)
            {
                ScreenUp();
                if (cineActorAlpha >= 1)
                {
                    screenState = ScreenState.ScreenRun;
                }
            }

            // While chestOn is set, the chest in ScreenManager is enabled every frame. After an A
            // press the chest fades, and once its alphaAnime reaches 0 this panel starts fading
            // out, the chest is shut off and its flags are rearmed for the next use.
            if (playChestAnime)
            {
                if (chestOn)
                {
                    ScreenManager.treasureChest.Enabled = ScreenManager.treasureChest.Visible = true;
                }
                else
                {
                    ScreenManager.TreasureChestFadeOut = true;
                    if (ScreenManager.treasureChest.alphaAnime <= 0)
                    {
                        screenState = ScreenState.ScreenOff;
                        playChestAnime = false;
                        chestOn = true;
                        ScreenManager.treasureChest.Enabled = ScreenManager.treasureChest.Visible = false;
                        ScreenManager.TreasureChestFadeOut = false;
                    }
                }
            }

            // The actors and the smoke advance in every state, including during both fades.
            CinematicsPlay(elapsed);
            UpdateScreenSmoke(cineScreenPosition);

            // Fades out, and at alpha 0 or below rearms via CinematicsReset, which restores
            // ScreenOn and alpha 0, then reports Stop; the next Update starts a new fade-in unless
            // the component is disabled.
            if (screenState == ScreenState.ScreenOff)
            {
                ScreenDown();

                if (cineActorAlpha <= 0)
                {
                    CinematicsReset();
                    cineMaticState = CimematicState.Stop;
                }
            }

            // With timerOff set, four seconds after the last reset the panel acts as if A were
            // pressed, whether or not a chest is showing.
            timer += elapsed;
            if (timerOff == true)
            {
                if (timer >= 4.0f)
                {
                    IsButtonAPressed = true;
                    screenState = ScreenState.ScreenOff;
                }
            }

            #region InputMethods

            // Because && binds tighter than ||, this fires on a fresh A press or whenever Space is
            // down; the A edge test depends on prevState being saved at the end of this method.
            GamePadState currentState = GamePad.GetState(playerIndex);

            if (currentState.Buttons.A == ButtonState.Pressed &&
                    prevState.Buttons.A == ButtonState.Released ||
                Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                audioManager.PlaySound("SelectA");
                // With a chest showing, the press only starts the chest fade and clears its
                // animation state, and the panel closes later when that fade completes; otherwise
                // it closes now.
                if (playChestAnime == true)
                {
                    chestOn = false;
                    ScreenManager.treasureChest.treasureAnimState = TreasureChest.TreasureAnimState.none;
                }
                else
                {
                    IsButtonAPressed = true;
                    screenState = ScreenState.ScreenOff;
                }
            }

            // Runs on every Update after the input check, so the next frame compares against this
            // one.
            prevState = currentState;
            #endregion
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Under vertical split the panel draws into viewPort2, otherwise into viewPort1; the
            // viewport is left set after this method returns.
            if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
            {
                base.GraphicsDevice.Viewport = Engine.viewPort2;
                DrawCinematics(gameTime);
            }
            else
            {
                base.GraphicsDevice.Viewport = Engine.viewPort1;
                DrawCinematics(gameTime);
            }

            base.Draw(gameTime);
        }

        public void DrawCinematics(GameTime gameTime)
        {
            // A single Begin/End pair wraps all panel draws; later draws cover earlier ones, so
            // shadows go before actors and the cloud before its text and icon.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // Each actor is drawn twice: a faint black copy (byte alpha 30) shifted 15 right and
            // 20 up as a shadow, then the actor in white at cineActorAlpha. Both use
            // cineActorScale, so the shadow grows and shrinks with the fade.
            switch (Sequence)
            {
                case CineMaticSequence.Sequence1:

                    cinematic1.DrawFrame(spriteBatch,
                        new Vector2(cineScreenPosition.X + 15, cineScreenPosition.Y - 20),
                        new Color(0, 0, 0, 30), 0f, cineActorScale, SpriteEffects.None, 0f);

                    cinematic1.DrawFrame(spriteBatch,
                        cineScreenPosition, new Color(1f, 1f, 1f, cineActorAlpha),
                        0f, cineActorScale, SpriteEffects.None, 0f);
                    break;

                case CineMaticSequence.Sequence2:

                    cinematic2.DrawFrame(spriteBatch,
                        new Vector2(cineScreenPosition.X + 15, cineScreenPosition.Y - 20),
                        new Color(0, 0, 0, 30), 0f, cineActorScale, SpriteEffects.None,
                        0f);

                    cinematic2.DrawFrame(spriteBatch,
                    cineScreenPosition, new Color(1f, 1f, 1f, cineActorAlpha),
                    0f, cineActorScale, SpriteEffects.None, 0f);
                    break;
            }

            // The dialog cloud is 145 by 45 pixels, placed 55 left of and 175 below the anchor at
            // alpha 150 of 255; the label and icon drawn next at half scale sit inside it.
            spriteBatch.Draw(dialogBoxTexture,
                new Rectangle(
                    (int)cineScreenPosition.X - 55,
                    (int)cineScreenPosition.Y + 175,
                    145, 45),
                new Color(255, 255, 255, 150));


            spriteBatch.DrawString(labelFont, ButtonAString,
                new Vector2(cineScreenPosition.X - 20f, cineScreenPosition.Y + 180),
                Color.Black, 0f, new Vector2(0, 0),
                0.5f, SpriteEffects.None, 0);

            // The pressed icon appears once IsButtonAPressed is set and stays through the fade-out
            // until CinematicsReset clears it.
            if (IsButtonAPressed)
            {
                spriteBatch.Draw(ScreenManager.ButtonAPressed,
                    new Vector2(cineScreenPosition.X - 50f, cineScreenPosition.Y + 180),
                    null,
                    Color.White, 0f, new Vector2(0, 0),
                    0.5f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(ScreenManager.ButtonA,
                    new Vector2(cineScreenPosition.X - 50f, cineScreenPosition.Y + 180),
                    null,
                    Color.White, 0f, new Vector2(0, 0),
                    0.5f, SpriteEffects.None, 

                    0f);
            }

            spriteBatch.End();
        }
        /// <summary>
        /// Clamping happens before the step, so values can end one step outside 0..1 (down to -0.1
        /// here, up to 1.1 in ScreenUp). The &lt;= 0 and &gt;= 1 checks in Update still trigger,
        /// and the next call pulls the values back into range first.
        /// </summary>
        private void ScreenDown()
        {
            cineActorAlpha = MathHelper.Clamp(cineActorAlpha, 0, 1);
            cineActorAlpha -= 0.1f;
            cineActorScale = MathHelper.Clamp(cineActorScale, 0, 1);
            cineActorScale -= 0.1f;
        }
        private void ScreenUp()
        {
            cineActorAlpha = MathHelper.Clamp(cineActorAlpha, 0, 1);
            cineActorAlpha += 0.1f;
            cineActorScale = MathHelper.Clamp(cineActorScale, 0, 1);
            cineActorScale += 0.1f;
        }
        /// <summary>
        /// Rearms for the next showing: ScreenOn, first actor, unpressed icon, actors restarted,
        /// and fade values and timer zeroed. cinematic2 is only touched in two-actor runs, so
        /// otherwise it may stay null.
        /// </summary>
        private void CinematicsReset()
        {
            screenState = ScreenState.ScreenOn;

            Sequence = CineMaticSequence.Sequence1;
            IsButtonAPressed = false;

            cinematic1.Reset();
            cinematic1.Play();
            if (numOfCinematics == 2)
            {
                cinematic2.Reset();
                cinematic2.Play();
            }

            cineActorAlpha = 0;
            cineActorScale = 0f;
            timer = 0f;
        }

        /// <summary>
        /// Sequence resets to Sequence1 each call and moves to Sequence2 only while cinematic1
        /// reports a countdown of 1 or less with two actors set. cinematic2 advances only in that
        /// case, so it stays at its start while cinematic1 plays.
        /// </summary>
        private void CinematicsPlay(float elapsed)
        {
            cinematic1.UpdateFrame(elapsed);

            Sequence = CineMaticSequence.Sequence1;
            if (cinematic1.FrameCountDown <= 1)
            {
                if (loopAnime1)
                {
                    cinematic1.Play();
                }
                else
                {
                    cinematic1.Pause();
                }

                if (numOfCinematics == 2)
                {
                    Sequence = CineMaticSequence.Sequence2;
                    cinematic2.UpdateFrame(elapsed);
                    if (cinematic2.FrameCountDown <= 1)
                    {
                        if (loopAnime2)
                        {
                            cinematic2.Play();
                        }
                        else
                        {
                            cinematic2.Pause();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Emits at the given point on each call; with one call per Update, the emission rate
        /// follows the frame rate.
        /// </summary>
        public void UpdateScreenSmoke(Vector2 smokePos)
        {
            Vector2 screenSmokeSource = Vector2.Zero;

            screenSmokeSource.X = smokePos.X;
            screenSmokeSource.Y = smokePos.Y;
            gameScreenSmoke.AddParticles(screenSmokeSource);
        }
    }
}
