/*
 * Runs the closing credits screen: a countdown given to the constructor holds everything back,
 * then each update scrolls thirteen text lines up one pixel, fades any line whose Y is 220 or
 * less, and wraps the list back to the bottom once the last line passes the top. Alongside, a
 * timer-driven chain of dance animations plays against the credits theme cue, and both restart
 * every 46 seconds. Three title drip overlays grow and fade through small state machines. Update
 * owns all motion and state; Draw only reads it and, until the countdown ends, only darkens the
 * back buffer. HandleInput ends the screen on a menu select by swapping the credits cue for the
 * menu theme and loading the main menu.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// The end credits screen. After a delay the credit messages scroll up the
    /// screen and fade out near the top, while the character dances to the
    /// looping credits theme and the title text drips.
    /// </summary>
    internal class EndCreditsScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Per-message opacity, kept as a byte so Draw can pass it straight into a Color. FadeOut
        /// lowers each by 10 per update once its line is high enough, and RestartScroll sets them
        /// all back to 255.
        /// </summary>
        byte messageAlpha1 = 255,
            messageAlpha2 = 255,
            messageAlpha3 = 255,
            messageAlpha4 = 255,
            messageAlpha5 = 255,
            messageAlpha6 = 255,
            messageAlpha7 = 255,
            messageAlpha8 = 255,
            messageAlpha9 = 255,
            messageAlpha10 = 255,
            messageAlpha11 = 255,
            messageAlpha12 = 255,
            messageAlpha13 = 255;

        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;
        Texture2D testRect;

        /// <summary>
        /// Seconds left before the credits start. The constructor stores it and Update subtracts
        /// elapsed time each frame until it reaches zero or below.
        /// </summary>
        float endGameCreditsDelay;
        /// <summary>
        /// The only value tested in this class is "Sad", which makes LoadContent play the "Boo"
        /// sound.
        /// </summary>
        string endGameType;

        /// <summary>
        /// Set once the countdown ends and not cleared anywhere in this class. It gates the credit
        /// work in Update and all drawing in Draw except the back-buffer fade.
        /// </summary>
        bool startEndCredits = false;

        /// <summary>
        /// The viewport's real title-safe rectangle, offset included. It centers and starts the
        /// scrolling messages, whereas titleArea keeps only its size.
        /// </summary>
        Rectangle titleSafeArea;

        string endMessage1,
            endMessage2,
            endMessage3,
            endMessage4,
            endMessage5,
            endMessage6,
            endMessage7,
            endMessage8,
            endMessage9,
            endMessage10,
            endMessage11,
            endMessage12,
            endMessage13;

        /// <summary>
        /// Rebuilt from scroll on every credit update, so a value assigned elsewhere lasts only
        /// until the next update.
        /// </summary>
        Vector2 endMessagePos1,
            endMessagePos2,
            endMessagePos3,
            endMessagePos4,
            endMessagePos5,
            endMessagePos6,
            endMessagePos7,
            endMessagePos8,
            endMessagePos9,
            endMessagePos10,
            endMessagePos11,
            endMessagePos12,
            endMessagePos13;

        /// <summary>
        /// Half the measured size of each message, passed as the DrawString origin so each line is
        /// centered on its position, shadow included.
        /// </summary>
        Vector2 endMessageOrigin1,
            endMessageOrigin2,
            endMessageOrigin3,
            endMessageOrigin4,
            endMessageOrigin5,
            endMessageOrigin6,
            endMessageOrigin7,
            endMessageOrigin8,
            endMessageOrigin9,
            endMessageOrigin10,
            endMessageOrigin11,
            endMessageOrigin12,
            endMessageOrigin13;

        /// <summary>
        /// Pixels scrolled so far. It grows by one per update, not per second, so the scroll speed
        /// follows the update rate. RestartScroll puts it back to 1.
        /// </summary>
        float scroll = 1;

        Color color;
        #endregion

        #region Animation Variables
        // declarations
        private AnimatedTexture TapFoot;
         private AnimatedTexture Yes;
        private AnimatedTexture Dance1;
        private AnimatedTexture Dance2;
        private AnimatedTexture Dance3;
        private AnimatedTexture Dance4;
        private AnimatedTexture Dance5;
        private AnimatedTexture Dance6;
        private AnimatedTexture Dance7;
        private AnimatedTexture Dance8;

        /// <summary>
        /// How long animeTimer1 must run before the dance chain begins: 12.8 seconds on the first
        /// pass, then 11.5 after each 46-second restart.
        /// </summary>
        private float startLoopsTimer = 12.8f;
        /// <summary>
        /// Seconds since the credits started, or since the last 46-second restart of song and
        /// dances.
        /// </summary>
        private float animeTimer1;

        private float idleTimer;
        /// <summary>
        /// Seconds Dance2 has been held paused after its first loop; at 1 the chain moves on to
        /// Dance3. It is cleared on restart and when Dance8 finishes.
        /// </summary>
        private float dance2Timer;
        /// <summary>
        /// Same hold timer as dance2Timer, but for Dance4 after its third loop, leading to Dance5.
        /// </summary>
        private float dance4Timer;
        /// <summary>
        /// Makes sure the first Play of the credits theme happens only once per screen instance.
        /// </summary>
        private bool firstSound;

        private Vector2 animationPos;

        enum Animation
        {
            Idle,
            TapFoot,
            Yes,
            Dance1,
            Dance2,
            Dance3,
            Dance4,
            Dance5,
            Dance6,
            Dance7,
            Dance8,
        }
        /// <summary>
        /// Which animation Update advances and Draw paints. It starts at Idle, the enum's default,
        /// and Draw shows Idle as TapFoot without advancing it.
        /// </summary>
        private Animation animation;
        #endregion

        #region Screen Variables
        string ButtonString;
        /// <summary>
        /// Set on selection so Draw shows the pressed button image while the screen transitions
        /// off.
        /// </summary>
        bool IsButtonAPressed = false;

        /// <summary>
        /// Raised from HandleInput before the screen starts leaving, carrying the player who made
        /// the selection.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        #endregion

        #region Rain Background Variables
        // Speed of the layers
        float back1Speed                                = 7.0f;
        /// <summary>
        /// Layer speeds are in pixels per second, because Update multiplies them by elapsed
        /// seconds. back1Speed above follows the same rule.
        /// </summary>
        float back2Speed                                = 5.0f;
        float back3Speed                                = 9.0f;
        float back4Speed                                = 3.0f;

        Texture2D back1, back2, back3, back4;
        Vector2 origin;
        /// <summary>
        /// Horizontal offsets of the four rain layers. Update keeps each one inside [0, its texture
        /// width).
        /// </summary>
        Vector2 screenPos1, screenPos2, screenPos3, screenPos4; // Position of the layers on the screen
        Vector2 textureSize;
        /// <summary>
        /// Same width and height as the title-safe area but anchored at (0,0). It is used only for
        /// layout in LoadContent.
        /// </summary>
        Rectangle titleArea;
        #endregion

        #region Title Screen Variables

        Rectangle titleScreenSourceRect;
        Texture2D titleText;
        Vector2 titleTextPos;
        Texture2D titleTextDrip1;
        Texture2D titleTextDrip2;
        Texture2D titleTextDrip3;
        Vector2 titleTextDripPos;
        Texture2D subTitleText;
        Vector2 subTitleTextPos;
        Rectangle subTitleRect;
        /// <summary>
        /// Base vertical scale of every drip overlay. Draw adds each drip's growing index to it, so
        /// a drip whose index is 2 is drawn at 2.2 times height.
        /// </summary>
        float titleDripYStart           = 0.2f;
        /// <summary>
        /// Extra vertical growth per drip. The DripFalling methods raise it and the TitleDripReset
        /// methods clear it.
        /// </summary>
        float titleDripIndexY1          = 0;
        float titleDripIndexY2          = 0;
        float titleDripIndexY3          = 0;
        float titleDripScaleY1          = 0;
        float titleDripScaleY2          = 0;
        float titleDripScaleY3          = 0;
        /// <summary>
        /// Drip opacities as 0–1 floats, for the float Color constructor used in Draw.
        /// </summary>
        float titleDripAlpha1           = 0;
        float titleDripAlpha2           = 0;
        float titleDripAlpha3           = 0;
        /// <summary>
        /// Seconds since each drip last reset. Update compares them with the delays to decide when
        /// a drip starts falling again.
        /// </summary>
        float Drip1Timer                = 0;
        float Drip2Timer                = 0;
        float Drip3Timer                = 0;
        /// <summary>
        /// Has no initializer, so drip 1 starts with a zero delay until TitleDripReset1 draws a
        /// random one.
        /// </summary>
        float Drip1Delay;
        float Drip2Delay                = Engine.Random.Next(1, 3);
        float Drip3Delay                = Engine.Random.Next(2, 5);

        /// <summary>
        /// In Update, DripFadeIn1 acts as the waiting state that turns into DripFalling1 once the
        /// timer passes the delay. DripFadeOut1 instead makes Update fade all three drips each
        /// frame.
        /// </summary>
        enum DripState1
        {
            DripFadeIn1,
            DripFadeOut1,
            DripFalling1,
            DripReset1,
        }
        /// <summary>
        /// Drip 1 starts in DripFadeOut1, so from the first credit update AllDripsDown runs and
        /// DripFalling1 is not called until the state changes.
        /// </summary>
        DripState1 dripState1           = DripState1.DripFadeOut1;
        enum DripState2
        {
            DripFadeIn2,
            DripFalling2,
            DripReset2,
        }
        /// <summary>
        /// Drips 2 and 3 start waiting. With their random initial delays, they begin falling after
        /// one to a few seconds of credits.
        /// </summary>
        DripState2 dripState2           = DripState2.DripFadeIn2;
        enum DripState3
        {
            DripFadeIn3,
            DripFalling3,
            DripReset3,
        }
        DripState3 dripState3           = DripState3.DripFadeIn3;
        #endregion

        #region Fonts
        // Title font and variables
        SpriteFont font;
        Vector2 textOrigin;
        Vector2 textPosition;
        #endregion

        #region Audio
        /// <summary>
        /// Replaced with a fresh cue on each 46-second restart, and stopped, disposed and nulled
        /// when the player leaves.
        /// </summary>
        public Cue EndCreditsThemeCue;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public EndCreditsScreen(float endGameCreditsDelay, string endGameType)
        {
            this.endGameCreditsDelay = endGameCreditsDelay;
            this.endGameType = endGameType;

            // The fade-in lasts one second longer than the delay, so a 3-second delay gives a
            // 4-second transition. The credits wait on the delay, while the song also waits for
            // TransitionAlpha to reach 255.
            TransitionOnTime = TimeSpan.FromSeconds((double)(endGameCreditsDelay + 1));
            TransitionOffTime = TimeSpan.FromSeconds(1.5);
        }

        /// <summary>
        /// Load graphics content for the screen.
        /// Loads the credits theme, the credit messages, the background and
        /// title textures and the dance animations.
        /// </summary>
        public override void LoadContent()
        {
            // The content manager is created only on the first load, so a repeated LoadContent
            // reuses it; UnloadContent unloads everything loaded through it.
            if (content == null)
                content = new ContentManager(this.ScreenManager.Game.Services, "Content");

            spriteBatch = ScreenManager.SpriteBatch;

            // Only the size of the title-safe area is copied. Positions built from titleArea are
            // therefore relative to the screen corner, not to the safe area's offset.
            titleArea = new Rectangle(0, 0, ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea.Width, 
                ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea.Height);
            #region Services, Textures and Saving
            // Taken from the game's service container; every sound and cue on this screen goes
            // through this instance.
            audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));
            testRect = content.Load<Texture2D>(@"Background/Map/WorldRectangle");
            #endregion

            #region Gamestate Def
            titleSafeArea = ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea;
            color = ScreenManager.Color;
            // Fetched here but not played. Update plays it once the credits have started and
            // TransitionAlpha reaches 255.
            EndCreditsThemeCue = audioManager.GetCue("CreditsThemeFinal");
            if(endGameType == "Sad")
                audioManager.PlaySound("Boo");

            endMessage1 = "Thank you for playing Acid Rain Heroes.";
            endMessage2 = "Acid Rain Heroes is the sequel to Acid Rain, from Northwind Studios.";
            endMessage3 = "";
            endMessage4 = "Developed by Sam Rivers";
            endMessage5 = "A special thanks to the following playtesters:";
            endMessage6 = "Dana Rivers";
            endMessage7 = "Morgan Rivers";
            endMessage8 = "Taylor Brooks";
            endMessage9 = "Other credits extend to the following content provider websites:";
            endMessage10 = "www.soundsnap.com, www.poserworld.com, www.renderosity.com, ";
            endMessage11 = "www.runtimedna.com,  www.sharecg.com, www.daz3d.com";
            endMessage12 = "A special thanks to Microsoft for the following educational";
            endMessage13 = "samples: ChaseAndEvade, ParticleSample, GameStateManagement.";
            #endregion

            #region Background content
            // Must be set before the font section below, which measures it to center the button
            // text.
            ButtonString = "Quit Credits";

            back1 = content.Load<Texture2D>(@"MenuGraphics/Back1");
            back2 = content.Load<Texture2D>(@"MenuGraphics/Back2");
            back3 = content.Load<Texture2D>(@"MenuGraphics/Back3");
            back4 = content.Load<Texture2D>(@"MenuGraphics/Back4");
            #endregion

            #region Rain Mainlayers

            // Set origin
            origin = new Vector2(0, 0);

            // Set up rain screen positions
            screenPos1 = new Vector2(titleArea.Width, 0);
            // The layers start at different fractions of the width so they are out of step from
            // the first frame.
            screenPos2 = new Vector2(titleArea.Width / 3, 0);
            screenPos3 = new Vector2(titleArea.Width / 2, 0);
            screenPos4 = new Vector2(titleArea.Width, 0);

            // Set up Rain texture size
            textureSize = new Vector2(back1.Width,
                0);
            #endregion

            #region Title Screen code

            // Loads the texture for the title screen
             titleText = content.Load<Texture2D>(@"MenuGraphics/AcidRainTitleText");
            // Title, drip and subtitle sit at fixed X values and at offsets from the top of
            // titleArea, all drawn at 0.8 scale in Draw.
            titleTextPos = new Vector2(300, titleArea.Top + 30);

            titleTextDrip1 = content.Load<Texture2D>(@"MenuGraphics/TitleTextDrips1");
            titleTextDrip2 = content.Load<Texture2D>(@"MenuGraphics/TitleTextDrips2");
            titleTextDrip3 = content.Load<Texture2D>(@"MenuGraphics/TitleTextDrips3");
            titleScreenSourceRect = new Rectangle(0, 0, titleText.Width, titleText.Height);
            titleTextDripPos = new Vector2(300, titleArea.Top + 105);

            subTitleText = content.Load<Texture2D>(@"MenuGraphics/AcidRainHeroesSubTitle");
            subTitleTextPos = new Vector2(350, titleArea.Top + 135);
            subTitleRect = new Rectangle((int)subTitleTextPos.X, (int)subTitleTextPos.Y,
                subTitleText.Width, subTitleText.Height);
            #endregion

            #region Fonts

            font = ScreenManager.MenuFont;

            // The text is centered on textPosition. Its Y sits a quarter of the text height plus
            // 15 pixels above the safe-area bottom; for text 40 pixels tall that is 10 + 15 = 25
            // pixels up.
            textOrigin = font.MeasureString(ButtonString) / 2;
            textPosition = new Vector2(ScreenManager.titleSafeArea.Center.X,
                ScreenManager.titleSafeArea.Bottom - textOrigin.Y/2 - 15);
            #endregion

            #region TapFoot (Idle) Animation
            // All ten animations are built with the same three constructor values and differ only
            // in what their Load calls pass.
            Vector2 framesize = new Vector2(156, 228);
            float picnum = 1.0f;
            float a = 1.0f;

            TapFoot = new AnimatedTexture(framesize, picnum, a);

            Yes = new AnimatedTexture(framesize, picnum, a);
            Dance1 = new AnimatedTexture(framesize, picnum, a);
            Dance2 = new AnimatedTexture(framesize, picnum, a);
            Dance3 = new AnimatedTexture(framesize, picnum, a);
            Dance4 = new AnimatedTexture(framesize, picnum, a);
            Dance5 = new AnimatedTexture(framesize, picnum, a);
            Dance6 = new AnimatedTexture(framesize, picnum, a);
            Dance7 = new AnimatedTexture(framesize, picnum, a);
            Dance8 = new AnimatedTexture(framesize, picnum, a);

            // Each Load passes the content manager and asset path plus four numbers. Only the
            // first number varies between animations (Dance1 also changes the second), and the
            // last two are shared by all ten.
            TapFoot.Load(content, "MenuGraphics/EndCredits/TapFoot", 10, 20, 312, 456);
            Yes.Load(content, "MenuGraphics/EndCredits/Yes", 10, 20, 312, 456);
            Dance1.Load(content, "MenuGraphics/EndCredits/Dance1", 10, 22, 312, 456);
            Dance2.Load(content, "MenuGraphics/EndCredits/Dance2", 19, 20, 312, 456);
            Dance3.Load(content, "MenuGraphics/EndCredits/Dance3", 13, 20, 312, 456);
            Dance4.Load(content, "MenuGraphics/EndCredits/Dance4", 13, 20, 312, 456);
            Dance5.Load(content, "MenuGraphics/EndCredits/Dance5", 10, 20, 312, 456);
            Dance6.Load(content, "MenuGraphics/EndCredits/Dance6", 13, 20, 312, 456);
            Dance7.Load(content, "MenuGraphics/EndCredits/Dance7", 10, 20, 312, 456);
            Dance8.Load(content, "MenuGraphics/EndCredits/Dance8", 4, 20, 312, 456);

            // The character is drawn 156 pixels right of and 80 pixels below the center of the
            // title-safe size.
            animationPos = new Vector2(titleArea.Center.X + 156,
                titleArea.Center.Y + 80);
            #endregion
        }

        #region HandleInput
        /// <summary>
        /// Handles user input. Selecting leaves the credits, stops the credits
        /// theme and returns to the main menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex player;
            
                // Only a menu select from the controlling player does anything; every other input
                // is ignored by this screen.
                if (input.IsMenuSelect(ControllingPlayer, out player))
                {
                        // Subscribers are notified first, before the screen changes music or
                        // begins exiting.
                        if (Accepted != null)
                        {
                            Accepted(this, new PlayerIndexEventArgs(player));
                        }

                        IsButtonAPressed = true;
                        audioManager.PlaySound("SelectA");
                        // Hands off to the loading screen with a new background screen and main
                        // menu screen, then keeps running the rest of this handler.
                        LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new MainMenuScreen());

                        // Tells the screen manager to fade the title theme in and draw in its menu
                        // order once the credits are gone.
                        ScreenManager.DrawOrder = 4;
                        ScreenManager.TitleThemeFadeIn = true;
                    // The credits cue is stopped immediately, disposed and nulled so the screen no
                    // longer holds it. The null check allows for a cue that has already been
                    // cleared.
                    if (EndCreditsThemeCue != null)
                    {
                        EndCreditsThemeCue.Stop(AudioStopOptions.Immediate);
                        EndCreditsThemeCue.Dispose();
                        EndCreditsThemeCue = null;
                    }
                    // A fresh menu theme cue is created and started right away; it replaces
                    // whatever title cue the screen manager held.
                    ScreenManager.TitleThemeCue = audioManager.GetCue("MenuThemeDouble");
                        ScreenManager.TitleThemeCue.Play();
                    // Putting drip 1 back in DripFadeOut1 makes any further update fade all three
                    // drips out while the screen leaves.
                    dripState1 = DripState1.DripFadeOut1;
                        ExitScreen();
                }
        }
        #endregion

        #region UnloadContent
        /// <summary>
        /// Unloads graphics content for the screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every asset this screen's own content manager loaded. Shared items taken
            // from ScreenManager, such as the font and button textures, are not loaded through it.
            content.Unload();
        }
        #endregion

        #region Update
        /// <summary>
        /// Updates the animation.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen whatever the caller says, so the base class is
            // never told this screen is covered.
            base.Update(gameTime, otherScreenHasFocus, false);

            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The countdown keeps running below zero, but only its crossing of zero matters, since
            // startEndCredits stays true afterwards.
            endGameCreditsDelay -= elapsed;
            if (endGameCreditsDelay <= 0)
                startEndCredits = true;

            #region Credit last update changes
            if (startEndCredits)
            {
                #region Animation Code

                // idleTimer accumulates beside animeTimer1; only animeTimer1 drives the dance
                // chain.
                animeTimer1 += elapsed;
                idleTimer += elapsed;
                // The first Play waits for a full transition alpha. animeTimer1 started counting
                // with the credits, not with the song.
                if (!firstSound && TransitionAlpha >= 255)
                {
                    EndCreditsThemeCue.Play();
                    animation = Animation.TapFoot;
                    firstSound = true;
                }
                // Every 46 seconds of credits, the timers, loop counts and animation chain restart
                // together with a new copy of the theme, so dance and music begin again in step.
                if (animeTimer1 >= 46f)
                {
                    animeTimer1 = 0;
                    dance2Timer = 0;
                    dance4Timer = 0;
                    AnimationReset();
                    if (EndCreditsThemeCue != null)
                    {
                        EndCreditsThemeCue.Stop(AudioStopOptions.AsAuthored);
                        EndCreditsThemeCue.Dispose();
                        EndCreditsThemeCue = null;
                    }
                    // The old cue was disposed above, so a new one is fetched from the audio
                    // manager and started.
                    if (EndCreditsThemeCue == null)
                    {
                        EndCreditsThemeCue = audioManager.GetCue("CreditsThemeFinal");
                        EndCreditsThemeCue.Play();
                    }
                    animation = Animation.TapFoot;
                    // From the second pass on, the chain starts 11.5 seconds into the song instead
                    // of 12.8.
                    startLoopsTimer = 11.5f;
                }
                // The stage checks below are not else-chained. When more than one stage's loop
                // count has reached its threshold in one update, the check lowest in this list
                // sets the animation, so they must stay in dance order.
                if (animeTimer1 > startLoopsTimer)
                {
                    // tap feet
                    if (animation == Animation.TapFoot)
                    {
                        // TapFoot runs until startLoopsTimer is reached, then hands over to Yes.
                        animation = Animation.Yes;
                    }
                    // Yes plays once, Dance1 six times, Dance3, Dance5, Dance7 and Dance8 once,
                    // and Dance6 four times before each moves on.
                    if (Yes.LoopNum >= 1)
                    {
                        Yes.Stop();
                        animation = Animation.Dance1;
                    }
                    // The music timing is too fast, so this will fix it.
                    if (Dance1.LoopNum >= 6)
                    {
                        Dance1.Stop();
                        animation = Animation.Dance2;
                    }
                    // After Dance2's first loop it is paused each update until dance2Timer reaches
                    // 1 second, holding the pose for about a second before Dance3 takes over.
                    if (Dance2.LoopNum >= 1)
                    {
                        dance2Timer += elapsed;
                        if (dance2Timer >= 1f)
                        {
                            animation = Animation.Dance3;
                        }
                        else { Dance2.Pause(); }
                    }
                    if (Dance3.LoopNum >= 1)
                    {
                        Dance3.Stop();
                        animation = Animation.Dance4;
                    }
                    // The music timing is too fast, so this will fix it.
                    if (Dance4.LoopNum >= 3)
                    {
                        dance4Timer += elapsed;
                        if (dance4Timer >= 1f)
                        {
                            animation = Animation.Dance5;
                        }
                        else { Dance4.Pause(); }
                    }
                    if (Dance5.LoopNum >= 1)
                    {
                        Dance5.Stop();
                        animation = Animation.Dance6;
                    }
                    // The music timing is too fast, so this will fix it.
                    if (Dance6.LoopNum >= 4)
                    {
                        Dance6.Stop();
                        animation = Animation.Dance7;
                    }
                    if (Dance7.LoopNum >= 1)
                    {
                        Dance7.Stop();
                        animation = Animation.Dance8;
                    }
                    // When Dance8 finishes, the chain goes back to TapFoot with fresh loop counts
                    // and cleared hold timers. startLoopsTimer is already passed, so Yes follows
                    // on the next update.
                    if (Dance8.LoopNum >= 1)
                    {
                        Dance8.Stop();
                        animation = Animation.TapFoot;
                        AnimationReset();

                        dance2Timer = 0;
                        dance4Timer = 0;
                    }
                }

                // Only the current animation advances its frames; the others keep their frame
                // until they are selected again or reset.
                switch (animation)
                {
                    case Animation.TapFoot:
                        TapFoot.UpdateFrame(elapsed);
                        break;
                    case Animation.Yes:
                        Yes.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance1:
                        Dance1.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance2:
                        Dance2.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance3:
                        Dance3.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance4:
                        Dance4.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance5:
                        Dance5.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance6:
                        Dance6.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance7:
                        Dance7.UpdateFrame(elapsed);
                        break;
                    case Animation.Dance8:
                        Dance8.UpdateFrame(elapsed);
                        break;
                    case Animation.Idle:
                        break;
                }
                #endregion

                #region Background code

                // Adds speed times elapsed, then wraps by the texture width. With width 1280, X at
                // 1279.99 plus 7 × 0.0167 gives 1280.11, which wraps to 0.11.
                screenPos1.X = (screenPos1.X += elapsed * back1Speed) % back1.Width;
                screenPos2.X = (screenPos2.X += elapsed * back2Speed) % back2.Width;
                screenPos3.X = (screenPos3.X += elapsed * back3Speed) % back3.Width;
                screenPos4.X = (screenPos4.X += elapsed * back4Speed) % back4.Width;

                #endregion

                #region Title Screen code
                // All three drip timers run every update, whatever state their drip is in. Only
                // the waiting check reads them.
                Drip1Timer += elapsed;
                Drip2Timer += elapsed;
                Drip3Timer += elapsed;

                if (dripState1 == DripState1.DripFadeOut1)
                    AllDripsDown();

                // A waiting drip starts falling once its timer reaches its delay.
                if (dripState1 == DripState1.DripFadeIn1 && Drip1Timer >= Drip1Delay)
                    dripState1 = DripState1.DripFalling1;
                if (dripState2 == DripState2.DripFadeIn2 && Drip2Timer >= Drip2Delay)
                    dripState2 = DripState2.DripFalling2;
                if (dripState3 == DripState3.DripFadeIn3 && Drip3Timer >= Drip3Delay)
                    dripState3 = DripState3.DripFalling3;

                if (dripState1 == DripState1.DripFalling1)
                    DripFalling1();
                if (dripState2 == DripState2.DripFalling2)
                    DripFalling2();
                if (dripState3 == DripState3.DripFalling3)
                    DripFalling3();

                // The whole list moves up one pixel per update.
                scroll++;

                // Message n starts at Bottom + 50 + 80(n − 1) − scroll. With Bottom 648, message 1
                // starts at 697 and passes Y 220 after scroll reaches 477.
                endMessagePos1 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 - scroll);
                endMessagePos2 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 80 - scroll);
                endMessagePos3 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 160 - scroll);
                endMessagePos4 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 240 - scroll);
                endMessagePos5 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 320 - scroll);
                endMessagePos6 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 400 - scroll);
                endMessagePos7 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 480 - scroll);
                endMessagePos8 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 560 - scroll);
                endMessagePos9 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 640 - scroll);
                endMessagePos10 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 720 - scroll);
                endMessagePos11 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 800 - scroll);
                endMessagePos12 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 880 - scroll);
                endMessagePos13 = new Vector2(titleSafeArea.Center.X, titleSafeArea.Bottom + 50 + 960 - scroll);

                // Origins are recomputed every update from the fixed strings. Their values only
                // change if the strings or the font do.
                endMessageOrigin1 = font.MeasureString(endMessage1) / 2;
                endMessageOrigin2 = font.MeasureString(endMessage2) / 2;
                endMessageOrigin3 = font.MeasureString(endMessage3) / 2;
                endMessageOrigin4 = font.MeasureString(endMessage4) / 2;
                endMessageOrigin5 = font.MeasureString(endMessage5) / 2;
                endMessageOrigin6 = font.MeasureString(endMessage6) / 2;
                endMessageOrigin7 = font.MeasureString(endMessage7) / 2;
                endMessageOrigin8 = font.MeasureString(endMessage8) / 2;
                endMessageOrigin9 = font.MeasureString(endMessage9) / 2;
                endMessageOrigin10 = font.MeasureString(endMessage10) / 2;
                endMessageOrigin11 = font.MeasureString(endMessage11) / 2;
                endMessageOrigin12 = font.MeasureString(endMessage12) / 2;
                endMessageOrigin13 = font.MeasureString(endMessage13) / 2;

                // FadeOut runs before RestartScroll, so on the wrapping update it works on the
                // last positions before they are zeroed.
                FadeOut();
                RestartScroll();
            }
                
            #endregion
            #endregion
        }
        #endregion

        #region Animation Reset
        /// <summary>
        /// Resets the variables that control the animation.
        /// </summary>
        private void AnimationReset()
        {
            // Rewinds all ten animations, then plays them all so none stays paused or stopped from
            // the previous pass, then clears loop counts. TapFoot's loop count is not cleared, and
            // no check in Update reads it.
            TapFoot.Reset();
            Yes.Reset();
            Dance1.Reset();
            Dance2.Reset();
            Dance3.Reset();
            Dance4.Reset();
            Dance5.Reset();
            Dance6.Reset();
            Dance7.Reset();
            Dance8.Reset();

            TapFoot.Play();
            Yes.Play();
            Dance1.Play();
            Dance2.Play();
            Dance3.Play();
            Dance4.Play();
            Dance5.Play();
            Dance6.Play();
            Dance7.Play();
            Dance8.Play();

            Yes.LoopReset();
            Dance1.LoopReset();
            Dance2.LoopReset();
            Dance3.LoopReset();
            Dance4.LoopReset();
            Dance5.LoopReset();
            Dance6.LoopReset();
            Dance7.LoopReset();
            Dance8.LoopReset();
        }
        #endregion
        #region Messages Controls

        /// <summary>
        /// Fades each message by 10 per update once its Y is 220 or less, and stops at 0 instead of
        /// letting the byte wrap. 255 goes to 245, 235 and so on down to 5 over 25 updates, then to
        /// 0 on the 26th, about 26 pixels above the line.
        /// </summary>
        private void FadeOut()
        {
             if(endMessagePos1.Y <= 220)
            {
                if (messageAlpha1 >= 10)
                    messageAlpha1 -= 10;
                else
                    messageAlpha1 = 0;
            }
            if (endMessagePos2.Y <= 220)
            {
                if (messageAlpha2 >= 10)
                    messageAlpha2 -= 10;
                else
                    messageAlpha2 = 0;
            }
             if(endMessagePos3.Y <= 220)
            {
                if(messageAlpha3 >= 10)
                    messageAlpha3 -= 10;
                else
                    messageAlpha3 = 0;
            }
             if(endMessagePos4.Y <= 220)
            {
                if(messageAlpha4 >= 10)
                    messageAlpha4 -= 10;
                else
                    messageAlpha4 = 0;
            }
             if(endMessagePos5.Y <= 220)
            {
                if(messageAlpha5 >= 10)
                    messageAlpha5 -= 10;
                else
                    messageAlpha5 = 0;
            }
            if (endMessagePos6.Y <= 220)
            {
                if (messageAlpha6 >= 10)
                    messageAlpha6 -= 10;
                else
                    messageAlpha6 = 0;
            }
            if (endMessagePos7.Y <= 220)
            {
                if (messageAlpha7 >= 10)
                    messageAlpha7 -= 10;
                else
                    messageAlpha7 = 0;
            }
            if (endMessagePos8.Y <= 220)
            {
                if (messageAlpha8 >= 10)
                    messageAlpha8 -= 10;
                else
                    messageAlpha8 = 0;
            }
            if (endMessagePos9.Y <= 220)
            {
                if (messageAlpha9 >= 10)
                    messageAlpha9 -= 10;
                else
                    messageAlpha9 = 0;
            }
            if (endMessagePos10.Y <= 220)
            {
                if (messageAlpha10 >= 10)
                    messageAlpha10 -= 10;
                else
                    messageAlpha10 = 0;
            }
            if (endMessagePos11.Y <= 220)
            {
                if (messageAlpha11 >= 10)
                    messageAlpha11 -= 10;
                else
                    messageAlpha11 = 0;
            }
            if (endMessagePos12.Y <= 220)
            {
                if (messageAlpha12 >= 10)
                    messageAlpha12 -= 10;
                else
                    messageAlpha12 = 0;
            }
            if (endMessagePos13.Y <= 220)
            {
                if (messageAlpha13 >= 10)
                    messageAlpha13 -= 10;
                else
                    messageAlpha13 = 0;
            }
        }

        /// <summary>
        /// The list wraps only after the last message's Y is 0 or less. With Bottom 648 that
        /// message starts at 1658, so one pass takes about 1658 updates.
        /// </summary>
        private void RestartScroll()
        {
            if (endMessagePos13.Y <= 0)
            {
                // The zeroed positions last only until the next update, which rebuilds them from
                // the reset scroll.
                endMessagePos1 = Vector2.Zero;
                endMessagePos2 = Vector2.Zero;
                endMessagePos3 = Vector2.Zero;
                endMessagePos4 = Vector2.Zero;
                endMessagePos5 = Vector2.Zero;
                endMessagePos6 = Vector2.Zero;
                endMessagePos7 = Vector2.Zero;
                endMessagePos8 = Vector2.Zero;
                endMessagePos9 = Vector2.Zero;
                endMessagePos10 = Vector2.Zero;
                endMessagePos11 = Vector2.Zero;
                endMessagePos12 = Vector2.Zero;
                endMessagePos13 = Vector2.Zero;
                // Every line becomes fully opaque again for the next pass up the screen.
                messageAlpha1 = 255;
                messageAlpha2 = 255;
                messageAlpha3 = 255;
                messageAlpha4 = 255;
                messageAlpha5 = 255;
                messageAlpha6 = 255;
                messageAlpha7 = 255;
                messageAlpha8 = 255;
                messageAlpha9 = 255;
                messageAlpha10 = 255;
                messageAlpha11 = 255;
                messageAlpha12 = 255;
                messageAlpha13 = 255;
                scroll = 1.0f;
            }
        }
        #endregion
        #region Draw

        /// <summary>
        /// Draws the screen onto the graphics device.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The back buffer is darkened to two thirds of the transition alpha before the credits
            // are drawn, and this also happens during the delay.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            #region TEST ENVIRONMENT INFO

            // Nothing else is drawn until the countdown has ended.
            if (startEndCredits)
            {
                spriteBatch.Begin();
                #region Messages (in Test Environment)

                // Each message is drawn twice: first in black, one pixel right and down, as a
                // shadow, then at its real position in the screen manager's color. Both share the
                // message's alpha.
                spriteBatch.DrawString(font, endMessage1, new Vector2(endMessagePos1.X + 1, 
                    endMessagePos1.Y + 1), new Color(0, 0, 0, (int)messageAlpha1), 0, endMessageOrigin1, 
                    .8f, SpriteEffects.None, 0);
                // Uses the RGB of ScreenManager.Color with this message's own alpha, so fading a
                // message affects only its alpha.
                spriteBatch.DrawString(font, endMessage1, endMessagePos1, 
                    new Color(color.R, color.G, color.B, messageAlpha1), 0, endMessageOrigin1, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage2, new Vector2(endMessagePos2.X + 1,
                    endMessagePos2.Y + 1), new Color(0, 0, 0, (int)messageAlpha2), 0, endMessageOrigin2, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage2, endMessagePos2, 
                    new Color(color.R, color.G, color.B, messageAlpha2), 0, endMessageOrigin2, 
                    .8f, SpriteEffects.None, 0);

                // The third message is empty, so these calls draw nothing visible and only keep
                // its slot in the layout.
                spriteBatch.DrawString(font, endMessage3, new Vector2(endMessagePos3.X + 1,
                    endMessagePos3.Y + 1), new Color(0, 0, 0, (int)messageAlpha3), 0, endMessageOrigin3, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage3, endMessagePos3, 
                    new Color(color.R, color.G, color.B, messageAlpha3), 0, endMessageOrigin3, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage4, new Vector2(endMessagePos4.X + 1,
                    endMessagePos4.Y + 1), new Color(0, 0, 0, (int)messageAlpha4), 0, endMessageOrigin4, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage4, endMessagePos4, 
                    new Color(color.R, color.G, color.B, messageAlpha4), 0, endMessageOrigin4, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage5, new Vector2(endMessagePos5.X + 1,
                    endMessagePos5.Y + 1), new Color(0, 0, 0, (int)messageAlpha5), 0, endMessageOrigin5, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage5, endMessagePos5, 
                    new Color(color.R, color.G, color.B, messageAlpha5), 0, endMessageOrigin5, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage6, new Vector2(endMessagePos6.X + 1,
                    endMessagePos6.Y + 1), new Color(0, 0, 0, (int)messageAlpha6), 0, endMessageOrigin6, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage6, endMessagePos6, 
                    new Color(color.R, color.G, color.B, messageAlpha6), 0, endMessageOrigin6, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage7, new Vector2(endMessagePos7.X + 1,
                    endMessagePos7.Y + 1), new Color(0, 0, 0, (int)messageAlpha7), 0, endMessageOrigin7, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage7, endMessagePos7, 
                    new Color(color.R, color.G, color.B, messageAlpha7), 0, endMessageOrigin7, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage8, new Vector2(endMessagePos8.X + 1,
                    endMessagePos8.Y + 1), new Color(0, 0, 0, (int)messageAlpha8), 0, endMessageOrigin8, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage8, endMessagePos8, 
                    new Color(color.R, color.G, color.B, messageAlpha8), 0, endMessageOrigin8, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage9, new Vector2(endMessagePos9.X + 1,
                    endMessagePos9.Y + 1), new Color(0, 0, 0, (int)messageAlpha9), 0, endMessageOrigin9, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage9, endMessagePos9, 
                    new Color(color.R, color.G, color.B, messageAlpha9), 0, endMessageOrigin9, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage10, new Vector2(endMessagePos10.X + 1,
                    endMessagePos10.Y + 1), new Color(0, 0, 0, (int)messageAlpha10), 0, endMessageOrigin10, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage10, endMessagePos10, 
                    new Color(color.R, color.G, color.B, messageAlpha10), 0, endMessageOrigin10, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage11, new Vector2(endMessagePos11.X + 1,
                    endMessagePos11.Y + 1), new Color(0, 0, 0, (int)messageAlpha11), 0, endMessageOrigin11, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage11, endMessagePos11, 
                    new Color(color.R, color.G, color.B, messageAlpha11), 0, endMessageOrigin11, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage12, new Vector2(endMessagePos12.X + 1,
                    endMessagePos12.Y + 1), new Color(0, 0, 0, (int)messageAlpha12), 0, endMessageOrigin12, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage12, endMessagePos12, 
                    new Color(color.R, color.G, color.B, messageAlpha12), 0, endMessageOrigin12, 
                    .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(font, endMessage13, new Vector2(endMessagePos13.X + 1,
                    endMessagePos13.Y + 1), new Color(0, 0, 0, (int)messageAlpha13), 0, endMessageOrigin13, 
                    .8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, endMessage13, endMessagePos13, 
                    new Color(color.R, color.G, color.B, messageAlpha13), 0, endMessageOrigin13, 
                    .8f, SpriteEffects.None, 0);

                #endregion

                #region Drawing the Title Screen
                
                // Title and subtitle follow the screen transition alpha, while the drips use their
                // own alphas.
                spriteBatch.Draw(titleText, titleTextPos, null, new Color(255, 255, 255, TransitionAlpha),
                    0f, new Vector2(0,0), 0.8f, SpriteEffects.None, 0.0f);
                // Each drip scale is rebuilt here from the base and index, so Draw is the only
                // place it is set.
                titleDripScaleY1 = titleDripYStart + titleDripIndexY1;
                spriteBatch.Draw(titleTextDrip1, titleTextDripPos, null, new Color(1f, 1f, 1f, titleDripAlpha1),
                    0f, new Vector2(0,0), new Vector2(.8f, titleDripScaleY1), SpriteEffects.None, 0.0f);
                titleDripScaleY2 = titleDripYStart + titleDripIndexY2;
                // Drips 2 and 3 are drawn 5 pixels higher than drip 1.
                spriteBatch.Draw(titleTextDrip2, new Vector2(titleTextDripPos.X, titleTextDripPos.Y - 5), 
                    null, new Color(1f, 1f, 1f, titleDripAlpha2),
                    0f, new Vector2(0,0), new Vector2(.8f, titleDripScaleY2), SpriteEffects.None, 0.0f);
                // The subtitle is drawn after drips 1 and 2 and before drip 3, so drip 3 can
                // overlap it.
                spriteBatch.Draw(subTitleText, subTitleTextPos, null, new Color(255, 255, 255, TransitionAlpha),
                    0f, new Vector2(0,0), .8f, SpriteEffects.None, 0.0f);
                titleDripScaleY3 = titleDripYStart + titleDripIndexY3;
                spriteBatch.Draw(titleTextDrip3, new Vector2(titleTextDripPos.X, titleTextDripPos.Y - 5), 
                    null, new Color(1f, 1f, 1f, titleDripAlpha3),
                    0f, new Vector2(0,0), new Vector2(.8f, titleDripScaleY3), SpriteEffects.None, 0.0f);
                #endregion

                #region TapFoot (Idle) Draw Code

                // Exactly one animation frame is drawn, chosen by the animation value set in
                // Update.
                switch (animation)
                {
                    // Idle draws TapFoot's current frame, because Update does not advance any
                    // animation in Idle.
                    case Animation.Idle:
                        TapFoot.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.TapFoot:
                        TapFoot.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Yes:
                        Yes.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance1:
                        Dance1.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance2:
                        Dance2.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance3:
                        Dance3.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance4:
                        Dance4.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance5:
                        Dance5.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance6:
                        Dance6.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance7:
                        Dance7.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                    case Animation.Dance8:
                        Dance8.DrawFrame(spriteBatch, animationPos, new Color(255, 255, 255, TransitionAlpha),
                            0f, 1f, SpriteEffects.None, 0f);
                        break;
                }
                #endregion

                #region Button Draw Code

                
                // Define string to write on current screen (bottom)

                spriteBatch.DrawString(font, ButtonString, textPosition, new Color(0, 0, 0,
                    TransitionAlpha), 0, textOrigin, 1, SpriteEffects.None, 0);
                // The icon sits 160 pixels left of the button text center and 2 pixels higher,
                // with the pressed image chosen once a selection has been made.
                if (IsButtonAPressed)
                {
                    // The origin is taken from ButtonA's size for both images, so the pressed
                    // image is centered as if it had ButtonA's dimensions.
                    spriteBatch.Draw(ScreenManager.ButtonAPressed, new Vector2(textPosition.X - 160, textPosition.Y - 2),
                        null, new Color(255, 255, 255, TransitionAlpha),
                        0f, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(ScreenManager.ButtonA, new Vector2(textPosition.X - 160, textPosition.Y - 2),
                        null, new Color(255, 255, 255, TransitionAlpha),
                        0f, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1, SpriteEffects.None, 0f);
                }
                #endregion
                // One Begin and End pair covers every sprite and string drawn by this screen.
                spriteBatch.End();
            }
            #endregion
        }
        #endregion

        #region Title Screen Method
        /// <summary>
        /// Grows drip 1 by a random step between 0.01 and 0.02 per update. The length it must reach
        /// is drawn anew on every call, so the point where fading starts varies from frame to
        /// frame.
        /// </summary>
        private void DripFalling1()
        {
            titleDripIndexY1 += Engine.RandomBetween(0.01f, 0.02f);
            if(titleDripIndexY1 >= Engine.Random.Next(2, 5))
            {
                // Clamping happens before the step, so the stored alpha can sit just outside 0–1
                // between calls. Fading out at 0.01 per update takes about 100 updates from full.
                titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0f, 1f);
                titleDripAlpha1 -= .01f;
                // Once fully faded, the drip resets and returns to waiting with a new random
                // delay.
                if (titleDripAlpha1 <= 0f)
                {
                    TitleDripReset1();
                    dripState1 = DripState1.DripFadeIn1;
                }
            }
            else
            {
                // While still growing, the drip fades in by 0.04 per update, so it reaches full
                // opacity in about 25 updates.
                titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0f, 1f);
                titleDripAlpha1 += .04f;
            }
        }
        /// <summary>
        /// Same cycle as DripFalling1, but compared against a smaller random length range, so drip
        /// 2 usually starts fading sooner.
        /// </summary>
        private void DripFalling2()
        {
            titleDripIndexY2 += Engine.RandomBetween(0.01f, 0.02f);
            if (titleDripIndexY2 >= Engine.Random.Next(1, 3))
            {
                titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0f, 1f);
                titleDripAlpha2 -= .01f;
                if (titleDripAlpha2 <= 0f)
                {
                    TitleDripReset2();
                    dripState2 = DripState2.DripFadeIn2;
                }
            }
            else
            {
                titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0f, 1f);
                titleDripAlpha2 += .04f;
            }
        }
        /// <summary>
        /// Same cycle as DripFalling1, using the same length range.
        /// </summary>
        private void DripFalling3()
        {
            titleDripIndexY3 += Engine.RandomBetween(0.01f, 0.02f);
            if (titleDripIndexY3 >= Engine.Random.Next(2, 5))
            {
                titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0f, 1f);
                titleDripAlpha3 -= .01f;
                if (titleDripAlpha3 <= 0f)
                {
                    TitleDripReset3();
                    dripState3 = DripState3.DripFadeIn3;
                }
            }
            else
            {
                titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0f, 1f);
                titleDripAlpha3 += .04f;
            }
        }
        /// <summary>
        /// Clears drip 1's opacity, growth and timer, and draws a new delay before it falls again.
        /// </summary>
        private void TitleDripReset1()
        {
            titleDripAlpha1 = 0;
            titleDripIndexY1 = 0;
            Drip1Timer = 0;
            Drip1Delay = Engine.Random.Next(1, 3);
        }
        private void TitleDripReset2()
        {
            titleDripAlpha2 = 0;
            titleDripIndexY2 = 0;
            Drip2Timer = 0;
            // Drip 2's next delay comes from a narrower range than its first delay at
            // construction.
            Drip2Delay = Engine.Random.Next(1, 2);
        }
        private void TitleDripReset3()
        {
            titleDripAlpha3 = 0;
            titleDripIndexY3 = 0;
            Drip3Timer = 0;
            Drip3Delay = Engine.Random.Next(2, 4);
        }
        /// <summary>
        /// Lowers all three drip opacities by 0.1 per update and clamps them to 0–1, so a fully
        /// visible drip disappears in 10 updates. Scale and timers are left unchanged.
        /// </summary>
        private void AllDripsDown()
        {
            titleDripAlpha1 -= .1f;
            titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0f, 1f);
            titleDripAlpha2 -= .1f;
            titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0f, 1f);
            titleDripAlpha3 -= .1f;
            titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0f, 1f);
        }

        #endregion
    }
}
