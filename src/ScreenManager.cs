/*
 * Runs the game's menu and screen stack as an XNA drawable component: it keeps an ordered list of
 * GameScreen objects, updates them from the top down so only the first active one receives input,
 * and draws them from the bottom up. LoadContent creates the sprite batch and audio manager and
 * registers both as services. It also loads shared controller-button textures, fonts and a logo,
 * and adds particle, cloud, treasure-chest and cinematic components to the game with updating and
 * drawing switched off. Screens are pushed with AddScreen and taken out with RemoveScreen, which
 * load or unload their content once the manager is initialized. Each update also steps two effects
 * driven by flags and counters: a title-music volume fade and a short burst of icon smoke started
 * by RunIconParticles.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace AcidRainHeroes
{
    /// <summary>
    /// The screen manager is a component which manages one or more GameScreen
    /// instances. It maintains a stack of screens, calls their Update and Draw
    /// methods at the appropriate times, and automatically routes input to the
    /// topmost active screen.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        /// <summary>
        /// Created in LoadContent and shared through the SpriteBatch property and the game's
        /// service container, so it is null until LoadContent has run.
        /// </summary>
        SpriteBatch spriteBatch;
        public GraphicsDeviceManager graphics;
        AudioManager audioManager;
        /// <summary>
        /// Static, so every ScreenManager constructor replaces both cameras for all code that reads
        /// them through the class.
        /// </summary>
        public static Camera Camera;    //the real camera
        public static Camera Camera2;   //the stunted camera
        ContentManager content;
        public Rectangle screenBounds;
        public Rectangle titleSafeArea;
        /// <summary>
        /// Scratch copy of the stack for one Update pass. It is kept as a field so RemoveScreen can
        /// also take a screen out of it while the pass is running, and so the list is reused rather
        /// than reallocated each frame.
        /// </summary>
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        /// <summary>
        /// Polled once at the start of each Update, then passed to at most one screen's
        /// HandleInput.
        /// </summary>
        InputState input = new InputState();

        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        SpriteFont menuFont;
        SpriteFont titleFont;
        SpriteFont logoFont;

        Color color = new Color(235, 01, 01);
        public Color Color { get { return color; } }

        /// <summary>
        /// Set only after base.Initialize has returned. DrawableGameComponent.Initialize calls
        /// LoadContent, so this is still false while LoadContent loads the screens added earlier.
        /// Those screens are therefore loaded by LoadContent rather than by AddScreen.
        /// </summary>
        bool isInitialized;

        bool traceEnabled;

        public ScreenManager(Game game, GraphicsDeviceManager graphics) : base(game)
        {
            this.graphics = graphics;
            Camera = new Camera(Game);
            Camera2 = new Camera(Game);
            // Components with a lower DrawOrder draw first. The full-screen smoke (1) and the
            // clouds and cinematics (2) created in LoadContent therefore draw beneath the screens,
            // while the treasure chest (30) draws above them.
            DrawOrder = 4;
        }

        public override void Initialize()
        {
            base.Initialize();
            
            isInitialized = true;
        }


        protected override void LoadContent()
        {
            // Load content belonging to the screen manager.
            content = Game.Content;
            // Registering the batch and the audio manager as services lets other components fetch
            // them from Game.Services by type; the container holds one provider per type.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            screenBounds = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
            Game.Services.AddService(typeof(SpriteBatch), spriteBatch);

            // The audio manager must exist before the title theme cue is requested from it further
            // down.
            audioManager = new AudioManager(Game, content);
            Game.Components.Add(audioManager);
            Game.Services.AddService(typeof(AudioManager), audioManager);


            ButtonA = content.Load<Texture2D>("ControlImages/ButtonA");
            ButtonAPressed = content.Load<Texture2D>("ControlImages/ButtonAPressed");
            ButtonB = content.Load<Texture2D>("ControlImages/ButtonB");
            ButtonBPressed = content.Load<Texture2D>("ControlImages/ButtonBPressed");
            LeftTrigger = content.Load<Texture2D>("ControlImages/LeftTrigger");
            RightTrigger = content.Load<Texture2D>("ControlImages/RightTrigger");
            LeftTriggerPressed = content.Load<Texture2D>("ControlImages/LeftTriggerPressed");
            RightTriggerPressed = content.Load<Texture2D>("ControlImages/RightTriggerPressed");
            LeftThumbStick = content.Load<Texture2D>("ControlImages/LeftThumbStick");

            // The component is added to the game but switched off at once; Update turns it on only
            // while a RunIconParticles burst is counting down.
            iconRemoveParticles = new GenericParticleClass(Game, 10, "Particle Textures/MilkSmoke", 100f, 300, 0, 0, 0.3f, 2f, 0.05f, 0.2f, 50, 100, -2.0f, 2.0f, SpriteBlendMode.Additive, false, 200, true, 0, 360, true, -10, 100, -10, 300, true);
            Game.Components.Add(iconRemoveParticles);
            
            
            iconRemoveParticles.Enabled = iconRemoveParticles.Visible = false;


            TitleThemeCue = audioManager.GetCue("MenuThemeDouble");

            // Added disabled like the other menu effects. The public field lets other code switch
            // it on, while Draw keeps feeding it particles either way.
            fullScreenSmoke = new GenericParticleClass(Game, 20, "Particle Textures/MenuSmoke",40, 50, 0, 0, 1f, 3f, 3f, 7f, 1, 1, -0.3f, 0.3f, SpriteBlendMode.AlphaBlend, false, 1, true, 0, 180, false, 0, 0, 0, 0, false);
            Game.Components.Add(fullScreenSmoke);
            fullScreenSmoke.DrawOrder = 1;
            fullScreenSmoke.Enabled = fullScreenSmoke.Visible = false;

            // Each menu effect below follows the same pattern: construct it, set DrawOrder, add it
            // to Game.Components, then clear Enabled and Visible so it neither updates nor draws
            // until something turns it on.
            menuClouds = new MenuClouds(Game);
            menuClouds.DrawOrder = 2;
            Game.Components.Add(menuClouds);
            menuClouds.Enabled = menuClouds.Visible = false;

            //Treasure chest for the menu
            treasureChest = new TreasureChest(Game);
            treasureChest.DrawOrder = 30;
            Game.Components.Add(treasureChest);
            treasureChest.Enabled = treasureChest.Visible = false;

            deathMenuCinematic = new MenuCinematics(Game);
            deathMenuCinematic.DrawOrder = 2;
            Game.Components.Add(deathMenuCinematic);
            deathMenuCinematic.Enabled = deathMenuCinematic.Visible = false;

            // These three locals are reassigned before each group of textures. A value that is not
            // reassigned carries over to later groups, as ChildReturnTexture reuses the hand-shake
            // rotation and size with only a new origin.
            Vector2 cineOrigin = new Vector2(128, 128);
            float cineRot = 0.0f;
            float cineSize = 1;

            playerDeathCine1 = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            playerDeathCine2 = new AnimatedTexture(cineOrigin, cineRot, cineSize);

            playerDeathCine1.Load(content, "Cinematics/PlayerNewDeathCine1", 64, 24, 256, 256);
            playerDeathCine2.Load(content, "Cinematics/PlayerNewDeathCine2", 26, 24, 256, 256);

            //the KISS!
            kissMenuCinematic = new MenuCinematics(Game);
            kissMenuCinematic.DrawOrder = 2;
            Game.Components.Add(kissMenuCinematic);
            kissMenuCinematic.Enabled = kissMenuCinematic.Visible = false;

             cineOrigin = new Vector2(128, 136);
             cineRot = 0.0f;
             cineSize = 1;

            kissAnimatedTexture1 = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            kissAnimatedTexture1.Load(content, "Cinematics/TheKiss", 56, 20, 256, 272);
            kissAnimatedTexture2 = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            kissAnimatedTexture2.Load(content, "Cinematics/TheKissLoop", 21, 15, 256, 272);

            

            //The Injured Man Cinematic
            injuredManCinematic = new MenuCinematics(Game);
            injuredManCinematic.DrawOrder = 2;
            Game.Components.Add(injuredManCinematic);
            injuredManCinematic.Enabled = injuredManCinematic.Visible = false;

            cineOrigin = new Vector2(128, 128);
            cineRot = 0.0f;
            cineSize = 1;

            injuredManTexture = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            injuredManTexture.Load(content, "Cinematics/InjuredManCinematics", 64, 24, 256, 256);

            //Through Darkness
            throughDarknessCinematic = new MenuCinematics(Game);
            throughDarknessCinematic.DrawOrder = 2;
            Game.Components.Add(throughDarknessCinematic);
            throughDarknessCinematic.Enabled = throughDarknessCinematic.Visible = false;

            cineOrigin = new Vector2(146, 104);
            cineRot = 0.0f;
            cineSize = 1;

            throughDarknessTexture = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            throughDarknessTexture.Load(content, "Cinematics/ThroughDarkness", 45, 15, 146 * 2, 104 * 2);


            //Cave Run
            caveRunCinematic = new MenuCinematics(Game);
            caveRunCinematic.DrawOrder = 2;
            Game.Components.Add(caveRunCinematic);
            caveRunCinematic.Enabled = caveRunCinematic.Visible = false;

            cineOrigin = new Vector2((float)126, 122);
            cineRot = 0.0f;
            cineSize = 1;

            caveRunTexture = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            // The size arguments are computed and truncated to int: 126 * 2.321428571 truncates to
            // 292, and 122 * 2 gives 244.
            caveRunTexture.Load(content, "Cinematics/CaveRunAnime", 49, 20, (int)(126 * 2.321428571f), (int)(122 * 2f));


            //HandShake
            handShakeMenuCinematic = new MenuCinematics(Game);
            handShakeMenuCinematic.DrawOrder = 2;
            Game.Components.Add(handShakeMenuCinematic);
            handShakeMenuCinematic.Enabled = handShakeMenuCinematic.Visible = false;

            cineOrigin = new Vector2(128, 96);
            cineRot = 0.0f;
            cineSize = 1;

            handShakeAnimatedTexture1 = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            handShakeAnimatedTexture1.Load(content, "Cinematics/HandShake", 64, 20, 256, 192);
            handShakeAnimatedTexture2 = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            handShakeAnimatedTexture2.Load(content, "Cinematics/HandShakeZoom", 30, 26, 256, 192);

            // Only the origin changes here; rotation and size keep the values set for the
            // hand-shake group.
            cineOrigin = new Vector2(128, 186);
            ChildReturnTexture = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            ChildReturnTexture.Load(content, "Cinematics/ChildHandOff", 40, 24, 256, 372);


            //Cave Tracking
            trackingMenuCinematic = new MenuCinematics(Game);
            trackingMenuCinematic.DrawOrder = 2;
            Game.Components.Add(trackingMenuCinematic);
            trackingMenuCinematic.Enabled = trackingMenuCinematic.Visible = false;


            cineOrigin = new Vector2(51.5f, 135);
            cineRot = 0.0f;
            cineSize = 1;

            trackingCine = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            trackingCine.Load(content, "Cinematics/PlayerTrackingCine", 80, 14, 103, 269);

            //player Climb start
            cineRot = 0.0f;
            // Both climb textures below are built with this same origin.
            cineOrigin = new Vector2(75, 90);
            cineSize = 1;

            playerClimbStart = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            playerClimbStart.Load(content, "MenuGraphics/PlayerClimbStart", 56, 20, 150, 180);

            playerClimbLoop = new AnimatedTexture(cineOrigin, cineRot, cineSize);
            playerClimbLoop.Load(content, "MenuGraphics/PlayerClimbLoop", 16, 20, 150, 180);


            rescueStillShots = new MenuCinematics(Game);
            rescueStillShots.DrawOrder = 2;
            Game.Components.Add(rescueStillShots);
            rescueStillShots.Enabled = rescueStillShots.Visible = false;

            rescueShot2 = content.Load<Texture2D>("Cinematics/RescueScene2");
            rescueChildShot2 = content.Load<Texture2D>("Cinematics/rescueChildShot2");
            rescueChildCarryShot2 = content.Load<Texture2D>("Cinematics/rescueChildCarryShot2");
            caveShot1 = content.Load<Texture2D>("Cinematics/CaveShot2");
            // The still-shot component receives its four textures at load time, even though it
            // stays disabled until switched on.
            rescueStillShots.PlayStillShots(rescueShot2, rescueChildShot2, rescueChildCarryShot2, caveShot1);


            PermaFrostLogo = content.Load<Texture2D>("MenuGraphics/PermaFrostLogo3D");

            menuFont = content.Load<SpriteFont>("Fonts/DayRoman36");
            titleFont = content.Load<SpriteFont>("Fonts/Quasart26");
            logoFont = content.Load<SpriteFont>("Fonts/Parma28");
            blankTexture = content.Load<Texture2D>("MenuGraphics/blank");

            // Screens added before the manager was initialized skipped LoadContent in AddScreen
            // and load here instead.
            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }


        protected override void UnloadContent()
        {
            // Unloads the screens still on the stack; screens removed earlier were already
            // unloaded by RemoveScreen.
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
            }
        }

        public static bool TreasureChestFadeOut = false;

        float TitleThemeVol = 1.0f;
        List<GameScreen> screens = new List<GameScreen>();

        public override void Update(GameTime gameTime)
        {
            // RunIconParticles sets this counter to 1 and it drops 0.05 per update, so smoke is
            // emitted at the stored position for roughly 20 updates.
            if (iconParticlesCounter > 0)
            {
                iconRemoveParticles.Enabled = iconRemoveParticles.Visible = true;
                iconParticlesCounter -= 0.05f;
                UpdateIconRemove(iconParticlesPos);
                iconParticlesEnabledCounter -= 0.01f;
            }
            // Both counters start at zero, so until RunIconParticles is first called this branch
            // keeps the emitter switched off on every update.
            if (iconParticlesEnabledCounter <= 0)
            {
                iconRemoveParticles.Enabled = iconRemoveParticles.Visible = false;
            }

            // Read the keyboard and gamepad.
            input.Update();

            // Each fade moves the music volume by 0.01 per update, so a full fade between 1 and 0
            // takes about 100 updates. The flags are public, and the fade methods clear them when
            // they finish.
            if (TitleThemeFadeOut)
                FadeOutTitleTheme();
            if (TitleThemeFadeIn)
                FadeInTitleTheme();


            // Make a copy of the master screen list, to avoid confusion if
            // the process of updating one screen adds or removes others.
            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
                screensToUpdate.Add(screen);

            // If the game window is inactive, focus starts out as taken, so no screen handles
            // input this frame but every screen still updates.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // Loop as long as there are screens waiting to be updated.
            while (screensToUpdate.Count > 0)
            {
                // Pop the topmost screen off the waiting list.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];

                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                // Update the screen.
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                // Example: with the stack [gameplay, pause popup], the popup is popped first, is
                // active, receives input and takes focus. Because it is a popup,
                // coveredByOtherScreen stays false, so the gameplay screen below updates uncovered
                // but without focus.
                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // If this is the first active screen we came across,
                    // give it a chance to handle input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);

                        otherScreenHasFocus = true;
                    }

                    // If this is an active non-popup, inform any subsequent
                    // screens that they are covered by it.
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }
        public void FadeOutTitleTheme()
        {
            // Each call lowers the volume by 0.01, clamped to 0..1. Once it reaches 0, the next
            // call clears the flag and stops and disposes the cue, so that cue object cannot be
            // played again.
            if (TitleThemeVol > 0.0f)
            {
                TitleThemeVol = TitleThemeVol - 0.01f;
                TitleThemeVol = MathHelper.Clamp(TitleThemeVol, 0f, 1f);
                audioManager.musicVolume(TitleThemeVol);
            }
            else
            {
                TitleThemeFadeOut = false;
                TitleThemeCue.Stop(AudioStopOptions.Immediate);
                TitleThemeCue.Dispose();
            }

        }
        /// <summary>
        /// Raises the volume by 0.01 per call until it reaches 1, then clears the flag. It only
        /// changes music volume and does not start a cue. TitleThemeVol starts at 1, so this does
        /// nothing until a fade-out has lowered it.
        /// </summary>
        private void FadeInTitleTheme()
        {
            if (TitleThemeVol < 1.0f)
            {
                TitleThemeVol = TitleThemeVol + 0.01f;
                TitleThemeVol = MathHelper.Clamp(TitleThemeVol, 0f, 1f);
                audioManager.musicVolume(TitleThemeVol);
            }
            else
            {
                TitleThemeFadeIn = false;
            }

        }


        /// <summary>
        /// Tells each screen to draw itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Screens are drawn from the bottom of the stack to the top, so later-added screens
            // paint over earlier ones; hidden screens are skipped entirely.
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
            // Adds smoke at a random viewport point on every Draw, after the screens, whether or
            // not the smoke component is currently enabled.
            RunSmokeEffect();
        }



        #region code for running smoke spew behind the tasters
        /// <summary>
        /// Starts a smoke burst at the given position, which Update reads on the following frames.
        /// Calling it again during a burst restarts both counters and moves the burst.
        /// </summary>
        public void RunIconParticles(Vector2 iconParticlesPos)
        {
            this.iconParticlesPos = iconParticlesPos;
            iconParticlesCounter = 1;
            iconParticlesEnabledCounter = 1;
        }
        #endregion


        #region functions for the fullScreen Smoke Menu
        public void RunSmokeEffect()
        {
            smokePos = new Vector2(Engine.Random.Next(GraphicsDevice.Viewport.Width), Engine.Random.Next(GraphicsDevice.Viewport.Height));
            UpdateScreenSmoke(smokePos);
        }
        /// <summary>
        /// Copies the coordinates into a new vector and hands them to the emitter as they are, with
        /// no camera transform applied.
        /// </summary>
        public void UpdateScreenSmoke(Vector2 smokePos)
        {
            Vector2 smokeWorldPos = Vector2.Zero;
            smokeWorldPos.X = smokePos.X;
            smokeWorldPos.Y = smokePos.Y;

            fullScreenSmoke.AddParticles(smokeWorldPos);
        }
        /// <summary>
        /// Called once per update while the burst counter is above zero, always at the position
        /// stored by RunIconParticles.
        /// </summary>
        private void UpdateIconRemove(Vector2 iconRemovePos)
        {

            Vector2 iconSmokeWorldPos = Vector2.Zero;
            iconSmokeWorldPos.X = iconRemovePos.X;
            iconSmokeWorldPos.Y = iconRemovePos.Y; 
            iconRemoveParticles.AddFactor3DParticles(iconSmokeWorldPos, 3);
        }
        #endregion


        /// <summary>
        /// Adds a new screen to the screen manager.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            // Because IsExiting is reset here, a screen object can be re-added after exiting. New
            // screens go to the end of the list, which is the top of the stack: they are updated
            // first and drawn last.
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (isInitialized)
            {
                screen.LoadContent();
            }

            screens.Add(screen);
        }


        /// <summary>
        /// Removes a screen from the screen manager. You should normally
        /// use GameScreen.ExitScreen instead of calling this directly, so
        /// the screen can gradually transition off rather than just being
        /// instantly removed.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            // If we have a graphics device, tell the screen to unload content.
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            // Matching is by exact runtime type name, so a renamed class or a subclass of either
            // screen will not set the resume flags.
            string screenClassName = screen.GetType().Name;

            if (screenClassName == "PauseMenuScreen" || screenClassName == "MessageBoxScreen")
            {
                // MainMap and TentMap share the main-map resume flag. CaveMap uses its own flag.
                if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap || StaticGameStates.mapState == StaticGameStates.MapState.TentMap)
                {
                    GameplayScreen.ComponentsMainMapPauseResume = true;
                }
                if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
                {
                    GameplayScreen.ComponentsCaveMapPauseResume = true;
                }
            }
            // Removing the screen from screensToUpdate as well means a screen removed during
            // Update's loop is not updated later in that same pass.
            screens.Remove(screen);
            screensToUpdate.Remove(screen);

        }


        /// <summary>
        /// Expose an array holding all the screens. We return a copy rather
        /// than the real master list, because screens should only ever be added
        /// or removed using the AddScreen and RemoveScreen methods.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            // Index 0 is the bottom of the stack and the last element is the top.
            return screens.ToArray();
        }


        /// <summary>
        /// Helper draws a translucent black fullscreen sprite, used for fading
        /// screens in and out, and for darkening the background behind popups.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            // Uses its own Begin/End pair, so it must not be called while this sprite batch is
            // already between Begin and End.
            spriteBatch.Begin();

            // The alpha argument sets the overlay's opacity; the colour channels are fixed.
            spriteBatch.Draw(blankTexture,
                             new Rectangle(0, 0, viewport.Width, viewport.Height),
                             new Color(48, 62, 82, alpha));

            spriteBatch.End();
        }

        /// <summary>
        /// These static textures are assigned in LoadContent and stay null until it has run.
        /// </summary>
        public static Texture2D ButtonAPressed;
        public static Texture2D ButtonA;
        public static Texture2D ButtonBPressed;
        public static Texture2D ButtonB;
        public static Texture2D LeftTrigger;
        public static Texture2D LeftTriggerPressed;
        public static Texture2D LeftThumbStick;
        public static Texture2D RightTrigger;
        public static Texture2D RightTriggerPressed;


        //AcidRain TitleTheme
        public Cue TitleThemeCue;
        public bool TitleThemeFadeOut;
        public bool TitleThemeFadeIn;

        //The TreasureChest
        public static TreasureChest treasureChest;

        #region The Cinemtics
        /// <summary>
        /// All are created disabled in LoadContent. Apart from the still shots, LoadContent does
        /// not hand the animated textures below to these components.
        /// </summary>
        public MenuCinematics deathMenuCinematic;
        public MenuCinematics trackingMenuCinematic;
        public MenuCinematics kissMenuCinematic;
        public MenuCinematics handShakeMenuCinematic;
        public MenuCinematics injuredManCinematic;
        public MenuCinematics throughDarknessCinematic;
        public MenuCinematics caveRunCinematic;
        public MenuCinematics rescueStillShots;

        public MenuClouds menuClouds;

        //The Cinematics
        public AnimatedTexture playerDeathCine1;
        public AnimatedTexture playerDeathCine2;
        public AnimatedTexture kissAnimatedTexture1;
        public AnimatedTexture kissAnimatedTexture2;
        public AnimatedTexture ChildReturnTexture;
        public AnimatedTexture handShakeAnimatedTexture1;
        public AnimatedTexture handShakeAnimatedTexture2;
        public AnimatedTexture injuredManTexture;
        public AnimatedTexture throughDarknessTexture;
        public AnimatedTexture caveRunTexture;
        public AnimatedTexture trackingCine;
        public AnimatedTexture playerClimbStart;
        public AnimatedTexture playerClimbLoop;

        Texture2D rescueShot2;
        Texture2D rescueChildShot2;
        Texture2D rescueChildCarryShot2;
        Texture2D caveShot1;
        
        #endregion


        /// <summary>
        /// fullScreenSmoke is fed by Draw every frame; iconRemoveParticles is driven by the two
        /// counters and the position set in RunIconParticles.
        /// </summary>
        public GenericParticleClass fullScreenSmoke;
        private Vector2 smokePos;
        public GenericParticleClass iconRemoveParticles;
        float iconParticlesCounter;
        float iconParticlesEnabledCounter;
        Vector2 iconParticlesPos;
        /// <summary>
        /// Loaded in LoadContent; FadeBackBufferToBlack stretches it over the whole viewport.
        /// </summary>
        Texture2D blankTexture;

        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }
        /// <summary>
        /// Gets the font that should be used when drawing text.
        /// </summary>
        public SpriteFont MenuFont
        {
            get { return menuFont; }
        }
        /// <summary>
        /// The three fonts are loaded in LoadContent and are null before it runs.
        /// </summary>
        public SpriteFont TitleFont
        {
            get { return titleFont; }
        }
        public SpriteFont LogoFont
        {
            get { return logoFont; }
        }


        /// <summary>
        /// Loaded in LoadContent; the field is public and writable, so other code can replace it.
        /// </summary>
        public Texture2D PermaFrostLogo;

    }
}
