/*
 * Builds and draws the in-game heads-up display: player health vases filled with milk, a flare
 * counter, a rescue counter, one ankh and health bar per actor, and full-screen fade overlays for
 * map and cave transitions. LoadContent loads the textures, creates five particle systems and
 * works out screen positions from the viewport's title-safe area. Update then repositions the
 * right-hand panel for the split-screen mode, animates the milk level, colour and pulsing from
 * player health, and emits particles. Draw renders the left panel in the first viewport and, in
 * vertical split screen, renders the right panel in the second viewport. Player, Player2,
 * StaticGameVariables and StaticGameStates are shared static state that this class both reads and
 * writes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
    /// <summary>
    /// Game component that owns all HUD layout and animation state. LoadContent must run before
    /// Update or Draw, because every position is derived from titleSafeArea and every texture, the
    /// font and the particle systems are created there.
    /// </summary>
    public class HUD : DrawableGameComponent
    {
        /// <summary>
        /// Sprite batch, audio manager and content manager are fetched from the game's service
        /// container in the constructor. The actor manager is passed in and supplies the list of
        /// actors drawn on the right panel.
        /// </summary>
        SpriteBatch spriteBatch;
        AudioManager audioManager;
        ContentManager content;
        ActorManager actorManager;
        Texture2D mapObjectsSheet;

        //Map2CaveTransition(Fade)
        public bool MapToCaveTransitionOn = false;
        /// <summary>
        /// Outside code sets these two flags to start a fade. DrawHud clears each flag itself once
        /// its alpha reaches zero, so each flag is true only for the length of one fade.
        /// </summary>
        public bool CaveToMapTransitionOn = false;

        SpriteFont font;
        /// <summary>
        /// Captured once in LoadContent from the viewport that is current at that moment. Update
        /// lays out the split-screen panels against this same rectangle and never reads it again.
        /// </summary>
        Rectangle titleSafeArea;

        Texture2D blankTexture;

        /// <summary>
        /// Static, so it is shared by every HUD instance. It is reassigned whenever any instance
        /// loads its content.
        /// </summary>
        public static Texture2D HUDSheet;
        /// <summary>
        /// Alpha of the black cave fade (caveAlpha) and of the white map fade (mapAlpha). Each
        /// starts at 255, drops by 3 per drawn frame and is restored to 255 when its fade finishes.
        /// </summary>
        byte caveAlpha = 255;
        byte mapAlpha = 255;

        /// <summary>
        /// Draw scale for player one's vase and milk. Update sets it to a value that pulses between
        /// 1.0 and 1.1 only while health is below 20. Otherwise it keeps its last value until a
        /// health reset puts it back to 1.
        /// </summary>
        float vaseScale = 1.0f;

        Vector2 hudRightPos;
        Vector2 hudLeftPos;
        Vector2 rescuesTextPos;

        float HUDPosAdjust;

        /// <summary>
        /// Each counter has a cached string that the property setters rebuild only when the count
        /// changes. The string stays null until the count first moves away from its default of 0.
        /// </summary>
        int rescues;
        string rescueString;
        int flares;
        string flareString;

        /// <summary>
        /// Health value the milk animation is still catching up to, and the starting health that a
        /// reset restores. The fields ending in 2 serve player two.
        /// </summary>
        float oldPlayerHealth;
        float playerHealthReset;
        float oldPlayerHealth2;
        float playerHealthReset2;

        Vector2 flarePos;
        Vector2 flareRescueBallPos;
        Vector2 flareStringOrigin;

        /// <summary>
        /// Player one's vase layout. healthMilkSourceRect is a strip of HUDSheet whose height
        /// shrinks from 108 pixels as health falls, and this is what makes the drawn milk level
        /// drop.
        /// </summary>
        Rectangle healthVaseRect;
        Rectangle healthMilkSourceRect;
        Vector2 healthMilkPos;
        Vector2 healthMilkOrigin;
        Vector2 healthVasePos;
        /// <summary>
        /// Pixels of milk per point of health, set to 108 divided by the player's health at load
        /// time. If health started at 100, for example, this would be 1.08.
        /// </summary>
        float milkIndex;
        float newMilkHeight;
        /// <summary>
        /// Current milk height in pixels, moved one pixel per Update toward the target.
        /// oldMilkHeightReset holds the full height of 108 that a reset restores.
        /// </summary>
        int oldMilkHeight;
        int oldMilkHeightReset;
        /// <summary>
        /// Tint of player one's milk. It starts white, moves toward red as health falls past 50,
        /// 40, 30 and 20, and goes back to white only on a health reset.
        /// </summary>
        byte milkColorR = 255;
        byte milkColorG = 255;
        byte milkColorB = 255;

        /// <summary>
        /// True only in vertical split screen. In that mode the right panel is drawn by
        /// DrawHudRight in the second viewport rather than inside DrawHud.
        /// </summary>
        bool drawRightHudInViewPort2 = false;
        /// <summary>
        /// Player two's copies of the vase, milk and tint fields. They are only set up and updated
        /// when StaticGameVariables.Is2Player is true.
        /// </summary>
        float vaseScale2 = 1.0f;
        Rectangle healthVaseRect2;
        Rectangle healthMilkSourceRect2;
        Vector2 healthMilkPos2;
        Vector2 healthMilkOrigin2;
        Vector2 healthVasePos2;
        float milkIndex2;
        float newMilkHeight2;
        int oldMilkHeight2;
        int oldMilkHeightReset2;
        byte milkColorR2 = 255;
        byte milkColorG2 = 255;
        byte milkColorB2 = 255;

        /// <summary>
        /// Large ankh on the right panel. ankhScale pulses between 1.0 and 1.1 while a rescue
        /// celebration is on and is 1 otherwise.
        /// </summary>
        Vector2 ankhPos;
        float ankhScale = 1.0f;
        Vector2 ankhOrigin;

        /// <summary>
        /// actorAnkhPosStart is the top slot of the per-actor column of ankhs. actorAnkPosFinal
        /// holds the slot most recently computed in the draw loop, and death particles read it.
        /// </summary>
        Vector2 actorAnkhPosStart;
        Vector2 actorAnkPosFinal;

        Vector2 rescueStringOrigin;
        /// <summary>
        /// Scale of the rescue ball. It stays 0, so the ball is invisible, until rescues exist or a
        /// celebration grows it toward 1.
        /// </summary>
        float rescueBallScale;
        Vector2 rescueBallPos;
        Vector2 rescueBallOrigin;

        /// <summary>
        /// Particle systems that are registered as separate game components in LoadContent. The HUD
        /// only feeds them spawn positions.
        /// </summary>
        public GenericParticleClass flareFire;
        public GenericParticleClass milkSmoke;
        public GenericParticleClass milkSmoke2;
        public GenericParticleClass actorAnkhDeath;
        public GenericParticleClass actorDeath;
        /// <summary>
        /// Seconds left to keep emitting actor-death particles. It is set to 1 when the draw loop
        /// sees an actor flagged for removal and counts down in Update.
        /// </summary>
        float actorDeathParticleTimer = 0f;
        Vector2 actorDeathAnkhPos;
        Vector2 actorDeathPos;

        /// <summary>
        /// Seconds since the "Help" sound last played. Update adds to it and the actor loop resets
        /// it.
        /// </summary>
        float helpSoundTimer = 0f;

        /// <summary>
        /// Setting the same value again is ignored, so the string is not rebuilt every frame even
        /// though Update assigns the property often.
        /// </summary>
        public int Rescues
        {
            get { return rescues; }
            set
            {
                if (value != rescues)
                {
                    rescues = value;
                    rescueString = rescues.ToString();
                }
            }
        }

        /// <summary>
        /// Same caching as Rescues. Because flares starts at 0, assigning 0 leaves flareString
        /// null, and the draw code then substitutes an empty string.
        /// </summary>
        public int Flares
        {
            get { return flares; }
            set
            {
                if (value != flares)
                {
                    flares = value;
                    flareString = flares.ToString();
                }
            }

        }

        /// <summary>
        /// Only stores references. No graphics resource is touched here, because the graphics
        /// device is used only from LoadContent onward.
        /// </summary>
        public HUD(Game game, ActorManager actorManager)
            : base(game)
        {
            this.actorManager = actorManager;
            spriteBatch = (SpriteBatch)game.Services.
                GetService(typeof(SpriteBatch));

            content = (ContentManager)game.Services.
                GetService(typeof(ContentManager));

            audioManager = (AudioManager)game.Services.
                GetService(typeof(AudioManager));

        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Loads the font and textures, creates and registers the particle systems, and computes
        /// the one-player layout. If Is2Player is set it then overwrites part of that layout with
        /// two-player positions. The right-panel positions set here are replaced on every Update.
        /// </summary>
        protected override void LoadContent()
        {
            font = content.Load<SpriteFont>("Fonts/DayRoman36");
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
            blankTexture = content.Load<Texture2D>("MenuGraphics/blank");

            //flareSheet.rescueBall&Vase = HUDSheet
            mapObjectsSheet = content.Load<Texture2D>("Background/Map/MapObjectsSheet");

            // Fire emitter for the flare icon. Its colour-range and end-x settings differ from the
            // milk smoke emitters; the meaning of each argument is given by the inline comments.
            flareFire = new GenericParticleClass(
                Game, 5, "Particle Textures/Fire",
                100,                                     //min x movement
                200,                                     //max x movement
                0,                                      //min y movement
                0,                                      //max y movement
                0.1f,                                   //min height
                0.2f,                                   //max height
                0.05f,                                  //min size
                0.3f,                                   //max size
                2,                                      //min amount of pixels per frame
                5,                                      //max amout of pixels per frame
                0,                                      //min rotation
                2,                                      //max rotation
                SpriteBlendMode.Additive,
                false,                                  //nonParallax
                200,                                    //transparency
                true,                                   //positiive height
                0,                                      //color min
                180,                                    //color max
                true,                                   //use color min and color max
                300,                                    //min end x
                700,                                    //max end x
                0,                                      //min end y
                0,                                      //max end y
                false                                   //use Z_Index
                );

            // Adding the emitter to Game.Components lets the game update and draw it on its own.
            // The HUD only calls AddParticles on it.
            Game.Components.Add(flareFire);
           // Smoke rising above player one's vase. Its settings match milkSmoke2 exactly, and it
           // is a separate instance so each vase emits independently.
           milkSmoke = new GenericParticleClass(
                                          Game, 5, "Particle Textures/MilkSmoke",
                                            0,                                     //min x movement
                                            80,                                     //max x movement
                                            0,                                      //min y movement
                                            0,                                      //max y movement
                                            0.1f,                                   //min height
                                            1f,                                   //max height
                                            0.1f,                                  //min size
                                            1f,                                   //max size
                                            2,                                      //min amount of pixels per frame
                                            5,                                      //max amout of pixels per frame
                                            0,                                      //min rotation
                                            2,                                      //max rotation
                                            SpriteBlendMode.Additive,
                                            false,                                  //nonParallax
                                            200,                                    //transparency
                                            true,                                   //positiive height
                                            67,                                     //color min
                                            157,                                    //color max
                                            true,                                   //use color min and color max
                                            0,                                      //min end x
                                            100,                                    //max end x
                                            0,                                      //min end y
                                            0,                                      //max end y
                                            false                                   //use Z_Index
                                            );

            Game.Components.Add(milkSmoke);

           // Player two's smoke. It is created and registered even in single-player games but is
           // only fed particles when Is2Player is true.
           milkSmoke2 = new GenericParticleClass(
                                          Game, 5, "Particle Textures/MilkSmoke",
                                            0,                                     //min x movement
                                            80,                                     //max x movement
                                            0,                                      //min y movement
                                            0,                                      //max y movement
                                            0.1f,                                   //min height
                                            1f,                                   //max height
                                            0.1f,                                  //min size
                                            1f,                                   //max size
                                            2,                                      //min amount of pixels per frame
                                            5,                                      //max amout of pixels per frame
                                            0,                                      //min rotation
                                            2,                                      //max rotation
                                            SpriteBlendMode.Additive,
                                            false,                                  //nonParallax
                                            200,                                    //transparency
                                            true,                                   //positiive height
                                            67,                                     //color min
                                            157,                                    //color max
                                            true,                                   //use color min and color max
                                            0,                                      //min end x
                                            100,                                    //max end x
                                            0,                                      //min end y
                                            0,                                      //max end y
                                            false                                   //use Z_Index
                                            );

            Game.Components.Add(milkSmoke2);

            // Burst at an actor's ankh slot on the HUD when that actor is removed. It uses 10 as
            // the second argument, where the other emitters use 5, and a much higher
            // pixels-per-frame range than the milk smoke.
            actorAnkhDeath = new GenericParticleClass(
                                          Game, 10, "Particle Textures/MilkSmoke",
                                            100,                                     //min x movement
                                            300,                                     //max x movement
                                            0,                                      //min y movement
                                            0,                                      //max y movement
                                            0.3f,                                   //min height
                                            2f,                                   //max height
                                            0.05f,                                  //min size
                                            0.2f,                                   //max size
                                            50,                                      //min amount of pixels per frame
                                            100,                                      //max amout of pixels per frame
                                            -2,                                      //min rotation
                                            2,                                      //max rotation
                                            SpriteBlendMode.Additive,
                                            false,                                  //nonParallax
                                            200,                                    //transparency
                                            true,                                   //positiive height
                                            0,                                      //color min
                                            180,                                    //color max
                                            true,                                   //use color min and color max
                                            -10,                                      //min end x
                                            100,                                    //max end x
                                            -10,                                      //min end y
                                            300,                                      //max end y
                                            false                                   //use Z_Index
                                            );

            Game.Components.Add(actorAnkhDeath);

            // Same values as actorAnkhDeath except that the nonParallax and use-Z_Index flags are
            // true. It is fed the actor's own position rather than a HUD slot.
            actorDeath = new GenericParticleClass(
                                          Game, 10, "Particle Textures/MilkSmoke",
                                            100,                                     //min x movement
                                            300,                                     //max x movement
                                            0,                                      //min y movement
                                            0,                                      //max y movement
                                            0.3f,                                   //min height
                                            2f,                                   //max height
                                            0.05f,                                  //min size
                                            0.2f,                                   //max size
                                            50,                                      //min amount of pixels per frame
                                            100,                                      //max amout of pixels per frame
                                            -2,                                      //min rotation
                                            2,                                      //max rotation
                                            SpriteBlendMode.Additive,
                                            true,                                  //nonParallax
                                            200,                                    //transparency
                                            true,                                   //positiive height
                                            0,                                      //color min
                                            180,                                    //color max
                                            true,                                   //use color min and color max
                                            -10,                                      //min end x
                                            100,                                    //max end x
                                            -10,                                      //min end y
                                            300,                                      //max end y
                                            true                                   //use Z_Index
                                            );

            Game.Components.Add(actorDeath);

            // Loaded after the emitters and before the layout, which reads no texture sizes, so
            // this order does not affect the positions below.
            HUDSheet = content.Load<Texture2D>("HUD/HUDSheet");

            // Right panel is 256 pixels wide and pinned to the top-right of the safe area. The
            // left panel is pinned to the top-left.
            hudRightPos = new Vector2(titleSafeArea.Right - 256, titleSafeArea.Top);
            hudLeftPos = new Vector2(titleSafeArea.Left, titleSafeArea.Top);
            rescuesTextPos = new Vector2(titleSafeArea.Right - 204, titleSafeArea.Top - 4);

            // The vase is drawn with origin (40, 70), the centre of its 80x140 sprite, so this
            // point is the vase's centre and not its corner.
            healthVasePos = new Vector2(titleSafeArea.Left + 85, titleSafeArea.Top + 120);
            healthVaseRect = new Rectangle((int)healthVasePos.X, (int)healthVasePos.Y, 80, 140);
            healthMilkPos = new Vector2(healthVasePos.X, healthVasePos.Y + 10);
            // Centre of the full 80x108 milk strip. The milk is rotated about this point, which
            // keeps the bottom of the milk fixed when the strip gets shorter.
            healthMilkOrigin = new Vector2(40, 54);
            // Starts at the full 108 pixels. ChangeMilkLevel replaces this rectangle with shorter
            // heights and restores it on reset.
            healthMilkSourceRect = new Rectangle(835, 0, 80, 108);
            // Divides by the player's health at load time. Zero health at this point would make
            // the index infinite.
            milkIndex = 108f / Player.PlayerHealth;
            // Starts full. The reset copies are taken now so that a later health reset returns
            // exactly to these values.
            oldMilkHeight = 108;
            oldMilkHeightReset = oldMilkHeight;
            oldPlayerHealth = Player.PlayerHealth;
            playerHealthReset = Player.PlayerHealth;

            milkColorR = 255;
            milkColorG = 255;
            milkColorB = 255;

            // Flare icon sits 180 pixels in from the left edge of the safe area. The counter ball
            // sits 90 pixels below it and 5 pixels to the left.
            flarePos = new Vector2(titleSafeArea.Left + 180, titleSafeArea.Top + 65);
            flareRescueBallPos = new Vector2(flarePos.X - 5, flarePos.Y + 90);
            // Goes through the property so that flareString is built when the count is non-zero.
            Flares = StaticGameVariables.NumOfFlares;

            // Centre of the 256x116 ankh sprite. Both the ankh position and the first actor slot
            // are offset by this origin so that the sprite lands inside the panel.
            ankhOrigin = new Vector2(128, 58);
            ankhPos = new Vector2(titleSafeArea.Right - ankhOrigin.X, titleSafeArea.Top + ankhOrigin.Y + 45);
            actorAnkhPosStart = new Vector2(titleSafeArea.Right - ankhOrigin.X, titleSafeArea.Top + ankhOrigin.Y + 200);

            // The ball is centred 76 pixels below the ankh (116 - 40) and has a 60x60 sprite with
            // centre (30, 30).
            rescueBallPos = new Vector2(ankhPos.X, ankhPos.Y + 116 - 40);
            rescueBallOrigin = new Vector2(30, 30);

            // Two-player layout. The first group of assignments is overwritten by the second
            // group, which moves the left panel and both vases and the flare 80 pixels left and 40
            // pixels up. Only the values from the later group reach the screen.
            if (StaticGameVariables.Is2Player)
            {
                healthVasePos = new Vector2(titleSafeArea.Left + 55, titleSafeArea.Top + 120);
                healthVaseRect = new Rectangle((int)healthVasePos.X, (int)healthVasePos.Y, 80, 140);
                healthMilkPos = new Vector2(healthVasePos.X, healthVasePos.Y + 10);

                flarePos = new Vector2(titleSafeArea.Left + 205, titleSafeArea.Top + 65);
                flareRescueBallPos = new Vector2(flarePos.X - 5, flarePos.Y + 90);

                //rightHud - start
                healthVasePos2 = new Vector2(titleSafeArea.Left + 135, titleSafeArea.Top + 120);
                healthVaseRect2 = new Rectangle((int)healthVasePos.X, (int)healthVasePos.Y, 80, 140);
                healthMilkPos2 = new Vector2(healthVasePos2.X, healthVasePos2.Y + 10);
                healthMilkOrigin2 = new Vector2(40, 54);
                healthMilkSourceRect2 = new Rectangle(835, 0, 80, 108);
                milkIndex2 = 108f / Player2.PlayerHealth;
                oldMilkHeight2 = 108;
                oldMilkHeightReset2 = oldMilkHeight2;
                oldPlayerHealth2 = Player2.PlayerHealth;
                playerHealthReset2 = Player2.PlayerHealth;

                milkColorR2 = 255;
                milkColorG2 = 255;
                milkColorB2 = 255;

                //rightHud - end
                hudLeftPos = new Vector2(titleSafeArea.Left - 80, titleSafeArea.Top - 40);

                // Final player-one positions for two-player mode. Player two's vase sits 80 pixels
                // to the right of it, at +135 against +55.
                healthVasePos = new Vector2(titleSafeArea.Left + 55 - 80, titleSafeArea.Top + 120 - 40);
                healthVaseRect = new Rectangle((int)healthVasePos.X, (int)healthVasePos.Y, 80, 140);
                healthMilkPos = new Vector2(healthVasePos.X, healthVasePos.Y + 10);

                flarePos = new Vector2(titleSafeArea.Left + 205 - 80, titleSafeArea.Top + 65 - 40);
                flareRescueBallPos = new Vector2(flarePos.X - 5, flarePos.Y + 90);

                //rightHud - start
                healthVasePos2 = new Vector2(titleSafeArea.Left + 135 - 80, titleSafeArea.Top + 120 - 40);
                healthVaseRect2 = new Rectangle((int)healthVasePos.X, (int)healthVasePos.Y, 80, 140);
                healthMilkPos2 = new Vector2(healthVasePos2.X, healthVasePos2.Y + 10);
                //rightHud - end
            }

            // With no rescues yet, the ball scale stays 0 and rescueString stays null, so neither
            // the ball nor its number is visible until a celebration grows the ball.
            if (StaticGameVariables.NumOfRescuesTotal > 0)
            {
                rescueBallScale = 1f;
                Rescues = StaticGameVariables.NumOfRescuesTotal;
            }

            base.LoadContent();
        }

        /// <summary>
        /// Runs the per-frame HUD logic in this order: layout for the split mode, flare and smoke
        /// emission, milk level and colour for each player, rescue celebration, then the
        /// death-particle countdown. The milk level changes by at most one pixel per call, so its
        /// speed depends on the update rate.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            helpSoundTimer += elapsedTime;


            // Vertical split moves the right panel next to the centre line, 316 pixels left of
            // centre, and hands it to the second viewport. Every other case pins it to the right
            // edge of the safe area.
            if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
            {
                hudRightPos = new Vector2(titleSafeArea.Center.X - 316, titleSafeArea.Top - 40);
                rescuesTextPos = new Vector2(titleSafeArea.Center.X - 264, titleSafeArea.Top - 4 - 40);

                ankhPos = new Vector2(titleSafeArea.Center.X - ankhOrigin.X - 60, titleSafeArea.Top + ankhOrigin.Y + 45 - 40);
                actorAnkhPosStart = new Vector2(titleSafeArea.Center.X - ankhOrigin.X - 60, titleSafeArea.Top + ankhOrigin.Y + 200 - 40);

                rescueBallPos = new Vector2(ankhPos.X, ankhPos.Y + 116 - 40);
                rescueBallOrigin = new Vector2(30, 30);

                drawRightHudInViewPort2 = true;
            }
            else
            {
                hudRightPos = new Vector2(titleSafeArea.Right - 256, titleSafeArea.Top);
                rescuesTextPos = new Vector2(titleSafeArea.Right - 204, titleSafeArea.Top - 4);

                ankhPos = new Vector2(titleSafeArea.Right - ankhOrigin.X, titleSafeArea.Top + ankhOrigin.Y + 45);
                actorAnkhPosStart = new Vector2(titleSafeArea.Right - ankhOrigin.X, titleSafeArea.Top + ankhOrigin.Y + 200);

                rescueBallPos = new Vector2(ankhPos.X, ankhPos.Y + 116 - 40);
                rescueBallOrigin = new Vector2(30, 30);
                drawRightHudInViewPort2 = false;
            }

            // Applied after the split-screen choice, so a two-player full-screen game always ends
            // up with this tighter right panel in the first viewport. In this case the
            // vertical-split placement is discarded.
            if (StaticGameVariables.Is2Player && StaticGameStates.splitScreenMode == StaticGameStates.SplitScreenMode.Full)
            {
                hudRightPos = new Vector2(titleSafeArea.Right - 190, titleSafeArea.Top - 40);
                rescuesTextPos = new Vector2(titleSafeArea.Right - 138, titleSafeArea.Top - 44);

                ankhPos = new Vector2(titleSafeArea.Right - ankhOrigin.X + 66, titleSafeArea.Top + ankhOrigin.Y + 45 - 40);
                actorAnkhPosStart = new Vector2(titleSafeArea.Right - ankhOrigin.X + 66, titleSafeArea.Top + ankhOrigin.Y + 200 - 40);

                rescueBallPos = new Vector2(ankhPos.X, ankhPos.Y + 116 - 40);
                rescueBallOrigin = new Vector2(30, 30);

                drawRightHudInViewPort2 = false;
            }

            // Picks up flares gained or used elsewhere. The setter only rebuilds the text when the
            // count actually changed.
            Flares = StaticGameVariables.NumOfFlares;
            UpdateFlarefire(new Vector2(flarePos.X - 5, flarePos.Y));
            UpdateMilkSmoke(new Vector2(healthVasePos.X, healthVasePos.Y - 70));
            // Moves the milk height one step toward the current health before the colour bands are
            // chosen.
            ChangeMilkLevel();

            // Bands are checked from lowest to highest, so only the first band that matches
            // applies. At 50 or more nothing is assigned, and the tint from the last band that
            // matched stays until a health reset. Below 20 the vase also pulses.
            if (Player.PlayerHealth < 20f)
            {
                milkColorR = 140;
                milkColorG = 0;
                milkColorB = 0;

                vaseScale = 1;
                double seconds = gameTime.TotalGameTime.TotalSeconds;
                // Sin(t*6)+1 runs from 0 to 2, so the scale goes from 1.0 to 1.1 and back about
                // once every 1.05 seconds (2π/6).
                float percent = (float)Math.Sin(seconds * 6) + 1;

                vaseScale += (percent * 0.05f);
            }
            else if (Player.PlayerHealth < 30f)
            {
                milkColorR = 175;
                milkColorG = 45;
                milkColorB = 45;
            }
            else if (Player.PlayerHealth < 40f)
            {
                milkColorR = 210;
                milkColorG = 105;
                milkColorB = 105;
            }
            else if (Player.PlayerHealth < 50f)
            {
                milkColorR = 237;
                milkColorG = 175;
                milkColorB = 175;
            }
            // Player two gets the same smoke, milk-level, colour-band and pulse logic, fed from
            // Player2 and the fields ending in 2.
            if (StaticGameVariables.Is2Player)
            {
                UpdateMilkSmoke2(new Vector2(healthVasePos2.X, healthVasePos2.Y - 70));
                ChangeMilkLevel2();

                if (Player2.PlayerHealth < 20f)
                {
                    milkColorR2 = 140;
                    milkColorG2 = 0;
                    milkColorB2 = 0;

                    vaseScale2 = 1;
                    double seconds = gameTime.TotalGameTime.TotalSeconds;
                    float percent = (float)Math.Sin(seconds * 6) + 1;

                    vaseScale2 += (percent * 0.05f);
                }
                else if (Player2.PlayerHealth < 30f)
                {
                    milkColorR2 = 175;
                    milkColorG2 = 45;
                    milkColorB2 = 45;
                }
                else if (Player2.PlayerHealth < 40f)
                {
                    milkColorR2 = 210;
                    milkColorG2 = 105;
                    milkColorB2 = 105;
                }
                else if (Player2.PlayerHealth < 50f)
                {
                    milkColorR2 = 237;
                    milkColorG2 = 175;
                    milkColorB2 = 175;
                }
            }

            // While the celebration flag is on, the ball grows by 0.01 per Update, taking 100
            // updates to go from 0 to 1. The ankh pulses, and the rescue count is read back from
            // the shared total.
            if (StaticGameVariables.RescueCelebrate)
            {
                RescueBallUp();
                ankhScale = 1;
                double seconds = gameTime.TotalGameTime.TotalSeconds;
                float percent = (float)Math.Sin(seconds * 6) + 1;

                ankhScale += (percent * 0.05f);

                Rescues = StaticGameVariables.NumOfRescuesTotal;
            }
            else
            {
                ankhScale = 1;
            }

            // Once the draw loop sets the timer to 1, particles are emitted every Update for about
            // one second. The positions used were captured by the draw loop when the actor was
            // flagged.
            if(actorDeathParticleTimer >= 0)
            {
                actorDeathParticleTimer -= elapsedTime;
                UpdateActorAnkhDeath(actorDeathAnkhPos);
                UpdateActorDeath(actorDeathPos);
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Always draws into viewport one first. When the right panel belongs to viewport two, the
        /// viewport is switched and DrawHudRight runs. The second viewport is still current when
        /// this method returns.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Engine.viewPort1 is assigned on every draw, so the HUD does not depend on whichever
            // viewport earlier drawing left current.
            GraphicsDevice.Viewport = Engine.viewPort1;

            DrawHud(gameTime);

            if (drawRightHudInViewPort2)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawHudRight(gameTime);
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the left panel, player vases, flare counter and, unless it belongs to viewport
        /// two, the right panel with one ankh row per actor. It finishes with any fade overlays. It
        /// also writes actor animation state and starts death particles, so actor scales and
        /// distress flags change only when this method or DrawHudRight runs.
        /// </summary>
        public void DrawHud(GameTime gameTime)
        {
            //HUD DRAW
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            //background left
            spriteBatch.Draw(HUDSheet, hudLeftPos, new Rectangle(0, 0, 256, 220), new Color(1f, 1f, 1f, 0.7f), 0, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
            // Header graphic placed 62 pixels in from the panel's left edge and 4 pixels above its
            // top.
            spriteBatch.Draw(HUDSheet, new Vector2(hudLeftPos.X + 62, hudLeftPos.Y - 4),
                             new Rectangle(0, 227, 150, 67), new Color(1f, 1f, 1f, 1f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
            //vase and milk
            spriteBatch.Draw(HUDSheet, new Vector2(healthVasePos.X + 10, healthVasePos.Y + 10), new Rectangle(756, 0, 80, 140), new Color(0f, 0f, 0f, 0.4f), 0, new Vector2(40, 70), vaseScale, SpriteEffects.None, 0);
            // A rotation of -3.14 radians turns the strip about half a turn around (40, 54).
            // Source row 0 lands at the bottom, so when the source height shrinks the milk's top
            // edge lowers while its base stays in place. It is drawn after the shadow and before
            // the vase, so the vase sprite sits over the milk.
            spriteBatch.Draw(HUDSheet, healthMilkPos, healthMilkSourceRect, new Color(milkColorR, milkColorG, milkColorB, (byte)255), -3.14f, healthMilkOrigin, vaseScale, SpriteEffects.None, 0);
            // Vase drawn last so that it covers the milk. It uses the same scale as the milk so
            // both pulse together.
            spriteBatch.Draw(HUDSheet, healthVasePos, new Rectangle(756, 0, 80, 140), Color.White, 0, new Vector2(40, 70), vaseScale, SpriteEffects.None, 0);
            // Player two's shadow, milk and vase, in the same layering order as player one's.
            if (StaticGameVariables.Is2Player)
            {

                spriteBatch.Draw(HUDSheet, new Vector2(healthVasePos2.X + 10, healthVasePos2.Y + 10), new Rectangle(756, 0, 80, 140), new Color(0f, 0f, 0f, 0.4f), 0, new Vector2(40, 70), vaseScale2, SpriteEffects.None, 0);
                spriteBatch.Draw(HUDSheet, healthMilkPos2, healthMilkSourceRect2, new Color(milkColorR2, milkColorG2, milkColorB2, (byte)255), -3.14f, healthMilkOrigin2, vaseScale2, SpriteEffects.None, 0);
                spriteBatch.Draw(HUDSheet, healthVasePos2, new Rectangle(756, 0, 80, 140), Color.White, 0, new Vector2(40, 70), vaseScale2, SpriteEffects.None, 0);
            }
            //flare stack and ball
            spriteBatch.Draw(mapObjectsSheet, new Vector2(flarePos.X + 10, flarePos.Y + 10), new Rectangle(1644, 939, 64, 12), new Color(0f, 0f, 0f, 0.4f), 1.55f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
            // Flare stick from the map-objects sheet, rotated 1.55 radians (about 89 degrees) so
            // the horizontal 64x12 sprite stands upright. It has a shadow offset by (10, 10) like
            // the other icons.
            spriteBatch.Draw(mapObjectsSheet, flarePos, new Rectangle(1644, 939, 64, 12), new Color(255, 255, 255, 255), 1.55f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
            // The ball behind the flare count uses rescueBallOrigin for its centre, but it is
            // always drawn at scale 1, unlike the rescue ball.
            spriteBatch.Draw(HUDSheet, new Vector2(flareRescueBallPos.X + 10, flareRescueBallPos.Y + 10), new Rectangle(914, 0, 60, 60), new Color(0f, 0f, 0f, 0.4f), 0, rescueBallOrigin, 1f, SpriteEffects.None, 0);
            spriteBatch.Draw(HUDSheet, flareRescueBallPos, new Rectangle(914, 0, 60, 60), new Color(255, 255, 255, 255), 0, rescueBallOrigin, 1f, SpriteEffects.None, 0);
            // Half the measured text size is used as the origin, which centres the number on the
            // ball whatever its number of digits. A null string is measured and drawn as empty.
            flareStringOrigin = font.MeasureString(flareString ?? "") / 2;
            spriteBatch.DrawString(font, flareString ?? "", new Vector2(flareRescueBallPos.X, flareRescueBallPos.Y - 5), Color.Black, 0, flareStringOrigin, .7f, SpriteEffects.None, 0);

            // In every mode except vertical split, the right panel shares the first viewport with
            // the left panel.
            if (!drawRightHudInViewPort2)
            {
                spriteBatch.Draw(HUDSheet, hudRightPos, new Rectangle(257, 0, 256, 220), new Color(1f, 1f, 1f, 0.7f), 0, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(HUDSheet, rescuesTextPos, new Rectangle(155, 227, 160, 67), new Color(1f, 1f, 1f, 1f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                spriteBatch.Draw(HUDSheet, new Vector2(ankhPos.X + 10, ankhPos.Y + 10), new Rectangle(1024, 0, 256, 116), new Color(0f, 0f, 0f, 0.4f), 0, ankhOrigin, ankhScale + .1f, SpriteEffects.None, 0);
                spriteBatch.Draw(HUDSheet, ankhPos, new Rectangle(1024, 0, 256, 116), Color.White, 0, ankhOrigin, ankhScale, SpriteEffects.None, 0);
                // Row index of the actor. Each actor's ankh is placed 70 pixels below the one
                // before it, starting at actorAnkhPosStart.
                int i = 0;
                foreach (Actor actor in actorManager.actorList)
                {
                    // Actors below 7 health get a pulsing ankh. Above that, actor.ankhScale is not
                    // assigned here.
                    if (actor.ActorHealth < 7f)
                    {
                        actor.ankhScale = 1;
                        double seconds = gameTime.TotalGameTime.TotalSeconds;
                        float percent = (float)Math.Sin(seconds * 6) + 1;

                        actor.ankhScale += (percent * 0.05f);
                    }

                    // Starts a one-second death burst. The ankh position captured is
                    // actorAnkPosFinal as it stands before this actor's slot is computed on the
                    // next line, and the second burst uses the actor's own position.
                    if (actor.removeDeadActor)
                    {
                        actorDeathParticleTimer = 1.0f;
                        actorDeathAnkhPos = actorAnkPosFinal;
                        actorDeathPos = actor.actorPos;
                    }

                    // Slot for this actor. For example, the third actor (i = 2) sits 140 pixels
                    // below actorAnkhPosStart.
                    actorAnkPosFinal = new Vector2(actorAnkhPosStart.X, actorAnkhPosStart.Y + i * 70);

                    // An evading actor is marked in distress and shows a pulsing blood splotch.
                    // After evasion ends, the splotch shrinks away before the distress flag
                    // clears.
                    if (actor.actorState == Actor.ActorState.Evade)
                    {
                        // The elapsed time is compared with a fresh Engine.RandomBetween(6f, 12f)
                        // value on every check, so the threshold itself changes from frame to
                        // frame. It is shared by all actors, so one call plays per threshold
                        // crossing rather than one per actor.
                        if (helpSoundTimer >= Engine.RandomBetween(6f, 12f))
                        {
                            audioManager.PlaySound("Help");
                            helpSoundTimer = 0;
                        }

                        // Pulses between 0.5 and 0.7, because Sin+1 runs from 0 to 2 and is scaled
                        // by 0.1.
                        actor.bloodSplotchScale = .5f;
                        double seconds = gameTime.TotalGameTime.TotalSeconds;
                        float percent = (float)Math.Sin(seconds * 6) + 1;
                        actor.bloodSplotchScale += (percent * 0.1f);
                        actor.actorInDistress = true;
                        if (actor.bloodSplotchScale < .5f)
                        {
                            actor.bloodSplotchScale += .005f;
                            actor.bloodSplotchScale = MathHelper.Clamp(actor.bloodSplotchScale, 0, .5f);
                        }
                    }
                    else
                    {
                        // Once evasion ends, the first step clamps a scale as high as 0.7 down to
                        // 0.5, and each later draw takes off 0.005. That gives roughly 100 more
                        // draws before the scale reaches 0 and the distress flag clears.
                        if (actor.bloodSplotchScale > 0)
                        {
                            actor.bloodSplotchScale -= .005f;
                            actor.bloodSplotchScale = MathHelper.Clamp(actor.bloodSplotchScale, 0, .5f);
                        }

                        if (actor.bloodSplotchScale <= 0)
                        {
                            actor.actorInDistress = false;
                        }
                    }

                    // The splotch is drawn before the actor's ankh so that it shows behind it. It
                    // is offset 15 pixels to the right and shares the ankh's origin.
                    if (actor.actorInDistress)
                    {
                        spriteBatch.Draw(HUDSheet, new Vector2(actorAnkPosFinal.X + 15, actorAnkPosFinal.Y), new Rectangle(534, 0, 208, 145), Color.White, 0, ankhOrigin, actor.bloodSplotchScale, SpriteEffects.None, 0);
                    }
                    // Actor ankhs are drawn half a unit smaller than actor.ankhScale, so a scale
                    // of 1 gives a half-size ankh.
                    spriteBatch.Draw(HUDSheet, new Vector2(actorAnkPosFinal.X + 10, actorAnkPosFinal.Y + 10), new Rectangle(1024, 0, 256, 116), new Color(0f, 0f, 0f, 0.4f), 0, ankhOrigin, actor.ankhScale + .1f - .5f, SpriteEffects.None, 0);
                    spriteBatch.Draw(HUDSheet, actorAnkPosFinal, new Rectangle(1024, 0, 256, 116), Color.White, 0, ankhOrigin, actor.ankhScale - .5f, SpriteEffects.None, 0);


                    // Health bar centred horizontally under the slot, half an ankh origin height
                    // (29 pixels) below the slot's centre line. The actor supplies its texture,
                    // source rectangle and colour.
                    spriteBatch.Draw(actor.healthBarTex,
                                 new Vector2(actorAnkhPosStart.X - (actor.healthBarTex.Width / 2), actorAnkhPosStart.Y + i * 70 + ankhOrigin.Y / 2),
                                 actor.healthBarSourceRect,
                                 new Color(actor.red, actor.green, actor.blue, actor.alpha));
                    ++i;
                }

                // The shadow is 0.1 larger than the ball. At scale 0 the ball is invisible but the
                // shadow is still drawn at 0.1.
                spriteBatch.Draw(HUDSheet, new Vector2(rescueBallPos.X + 10, rescueBallPos.Y + 10), new Rectangle(914, 0, 60, 60), new Color(0f, 0f, 0f, 0.4f), 0, rescueBallOrigin, rescueBallScale + 0.1f, SpriteEffects.None, 0);
                spriteBatch.Draw(HUDSheet, rescueBallPos, new Rectangle(914, 0, 60, 60), Color.White, 0, rescueBallOrigin, rescueBallScale, SpriteEffects.None, 0);
                // Text scale is the ball scale minus 0.3, so at full size (1) the number is drawn
                // at 0.7, like the flare count.
                rescueStringOrigin = font.MeasureString(rescueString ?? "") / 2;
                spriteBatch.DrawString(font, rescueString ?? "", new Vector2(rescueBallPos.X, rescueBallPos.Y - 5), Color.Black, 0, rescueStringOrigin, rescueBallScale - .3f, SpriteEffects.None, 0);
            }

            // Fade in transitions
            if (MapToCaveTransitionOn)
            {
                // The black overlay is added to the same alpha-blended batch, after all HUD
                // sprites, so it covers them. It fills the viewport that is current when DrawHud
                // runs.
                spriteBatch.Draw(blankTexture, new Rectangle(0, 0,
                    GraphicsDevice.Viewport.Width,
                    GraphicsDevice.Viewport.Height), new Color(0, 0, 0, (int)caveAlpha));
                // The alpha step happens after the overlay is queued, so each frame shows the
                // value from before that frame's step. From 255, it takes 85 steps to reach 0, and
                // one more call clears the flag.
                MapToCaveTransition();
            }



            // Closes the alpha-blend batch before the white fade, which needs a separate batch
            // with a different blend mode.
            spriteBatch.End();

            // Fade out transition
            if (CaveToMapTransitionOn)
            {
                // Additive white drawn over the finished frame, with mapAlpha falling from 255,
                // fades a brightened screen back to normal.
                spriteBatch.Begin(SpriteBlendMode.Additive);
                spriteBatch.Draw(blankTexture, new Rectangle(0, 0,
                    GraphicsDevice.Viewport.Width,
                    GraphicsDevice.Viewport.Height), new Color(255, 255, 255, (int)mapAlpha));
                spriteBatch.End();
                CaveToMapTransition();
            }
        }

        /// <summary>
        /// Right panel for the second viewport in vertical split. It repeats the right-panel part
        /// of DrawHud, including writing actor state and starting death particles, and adds no
        /// background fade.
        /// </summary>
        public void DrawHudRight(GameTime gameTime)
        {
            //HUD DRAW
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            //background right
            spriteBatch.Draw(HUDSheet, hudRightPos, new Rectangle(257, 0, 256, 220), new Color(1f, 1f, 1f, 0.7f), 0, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
            spriteBatch.Draw(HUDSheet, rescuesTextPos, new Rectangle(155, 227, 160, 67), new Color(1f, 1f, 1f, 1f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(HUDSheet, new Vector2(ankhPos.X + 10, ankhPos.Y + 10), new Rectangle(1024, 0, 256, 116), new Color(0f, 0f, 0f, 0.4f), 0, ankhOrigin, ankhScale + .1f, SpriteEffects.None, 0);
            spriteBatch.Draw(HUDSheet, ankhPos, new Rectangle(1024, 0, 256, 116), Color.White, 0, ankhOrigin, ankhScale, SpriteEffects.None, 0);
            int i = 0;
            // Same per-actor logic as in DrawHud. Only one of the two loops runs per frame,
            // because the choice depends on drawRightHudInViewPort2.
            foreach (Actor actor in actorManager.actorList)
            {
                if (actor.ActorHealth < 7f)
                {
                    actor.ankhScale = 1;
                    double seconds = gameTime.TotalGameTime.TotalSeconds;
                    float percent = (float)Math.Sin(seconds * 6) + 1;

                    actor.ankhScale += (percent * 0.05f);
                }

                if (actor.removeDeadActor)
                {
                    actorDeathParticleTimer = 1.0f;
                    actorDeathAnkhPos = actorAnkPosFinal;
                    actorDeathPos = actor.actorPos;
                }

                actorAnkPosFinal = new Vector2(actorAnkhPosStart.X, actorAnkhPosStart.Y + i * 70);

                if (actor.actorState == Actor.ActorState.Evade)
                {
                    if (helpSoundTimer >= Engine.RandomBetween(6f, 12f))
                    {
                        audioManager.PlaySound("Help");
                        helpSoundTimer = 0;
                    }

                    actor.bloodSplotchScale = .5f;
                    double seconds = gameTime.TotalGameTime.TotalSeconds;
                    float percent = (float)Math.Sin(seconds * 6) + 1;
                    actor.bloodSplotchScale += (percent * 0.1f);
                    actor.actorInDistress = true;
                    if (actor.bloodSplotchScale < .5f)
                    {
                        actor.bloodSplotchScale += .005f;
                        actor.bloodSplotchScale = MathHelper.Clamp(actor.bloodSplotchScale, 0, .5f);
                    }
                }
                else
                {
                    if (actor.bloodSplotchScale > 0)
                    {
                        actor.bloodSplotchScale -= .005f;
                        actor.bloodSplotchScale = MathHelper.Clamp(actor.bloodSplotchScale, 0, .5f);
                    }

                    if (actor.bloodSplotchScale <= 0)
                    {
                        actor.actorInDistress = false;
                    }
                }

                if (actor.actorInDistress)
                {
                    spriteBatch.Draw(HUDSheet, new Vector2(actorAnkPosFinal.X + 15, actorAnkPosFinal.Y), new Rectangle(534, 0, 208, 145), Color.White, 0, ankhOrigin, actor.bloodSplotchScale, SpriteEffects.None, 0);
                }
                spriteBatch.Draw(HUDSheet, new Vector2(actorAnkPosFinal.X + 10, actorAnkPosFinal.Y + 10), new Rectangle(1024, 0, 256, 116), new Color(0f, 0f, 0f, 0.4f), 0, ankhOrigin, actor.ankhScale + .1f - .5f, SpriteEffects.None, 0);
                spriteBatch.Draw(HUDSheet, actorAnkPosFinal, new Rectangle(1024, 0, 256, 116), Color.White, 0, ankhOrigin, actor.ankhScale - .5f, SpriteEffects.None, 0);


                spriteBatch.Draw(actor.healthBarTex,
                             new Vector2(actorAnkhPosStart.X - (actor.healthBarTex.Width / 2), actorAnkhPosStart.Y + i * 70 + ankhOrigin.Y / 2),
                             actor.healthBarSourceRect,
                             new Color(actor.red, actor.green, actor.blue, actor.alpha));
                ++i;
            }

            // Same rescue ball and counter as in DrawHud. The scale is 0 until a celebration or a
            // rescue total sets it.
            spriteBatch.Draw(HUDSheet, new Vector2(rescueBallPos.X + 10, rescueBallPos.Y + 10), new Rectangle(914, 0, 60, 60), new Color(0f, 0f, 0f, 0.4f), 0, rescueBallOrigin, rescueBallScale + 0.1f, SpriteEffects.None, 0);
            spriteBatch.Draw(HUDSheet, rescueBallPos, new Rectangle(914, 0, 60, 60), Color.White, 0, rescueBallOrigin, rescueBallScale, SpriteEffects.None, 0);
            rescueStringOrigin = font.MeasureString(rescueString ?? "") / 2;
            spriteBatch.DrawString(font, rescueString ?? "", new Vector2(rescueBallPos.X, rescueBallPos.Y - 5), Color.Black, 0, rescueStringOrigin, rescueBallScale - .3f, SpriteEffects.None, 0);

            spriteBatch.End();
        }

        /// <summary>
        /// Each call adds 0.01, and the result is clamped to the range 0 to 1, so repeated calls
        /// stop at full size.
        /// </summary>
        private void RescueBallUp()
        {
            rescueBallScale += .01f;
            rescueBallScale = MathHelper.Clamp(rescueBallScale, 0, 1);
        }

        /// <summary>
        /// Lowers player one's milk by one pixel per call toward the current health, then applies a
        /// pending health reset. The reset check comes after the lowering step, so a reset in the
        /// same frame wins.
        /// </summary>
        private void ChangeMilkLevel()
        {

            // Only a drop in health moves the milk. A rise in health without a reset leaves the
            // level unchanged.
            if (Player.PlayerHealth < oldPlayerHealth)
            {
                newMilkHeight = Player.PlayerHealth * milkIndex;
                int milkTickCount = 1;

                // Example with milkIndex 1.08: health falling to 50 gives a target of 54. The
                // height goes from 108 to 54 over 54 calls, and the next call records 50 as the
                // settled health.
                if (oldMilkHeight > newMilkHeight)
                {
                    oldMilkHeight -= milkTickCount;
                    healthMilkSourceRect = new Rectangle(835, 0, 80, oldMilkHeight);
                }
                else
                {
                    // Marks the target as reached, so later calls skip the animation until health
                    // drops again.
                    oldPlayerHealth = Player.PlayerHealth;
                }
            }
            // Consumes the one-shot reset flag: the milk goes back to full, the tint to white and
            // the scale to 1. The flag is then cleared so the reset happens only once.
            if (StaticGameVariables.PlayerHealthReset)
            {
                healthMilkPos = new Vector2(healthVasePos.X, healthVasePos.Y + 10);
                healthMilkSourceRect = new Rectangle(835, 0, 80, 108);
                oldPlayerHealth = playerHealthReset;
                oldMilkHeight = oldMilkHeightReset;

                StaticGameVariables.PlayerHealthReset = false;

                milkColorR = 255;
                milkColorG = 255;
                milkColorB = 255;
                vaseScale = 1;
            }
        }
        /// <summary>
        /// Player two's copy of ChangeMilkLevel, driven by Player2.PlayerHealth and
        /// StaticGameVariables.Player2HealthReset.
        /// </summary>
        private void ChangeMilkLevel2()
        {

            if (Player2.PlayerHealth < oldPlayerHealth2)
            {
                newMilkHeight2 = Player2.PlayerHealth * milkIndex2;
                int milkTickCount = 1;

                if (oldMilkHeight2 > newMilkHeight2)
                {
                    oldMilkHeight2 -= milkTickCount;
                    healthMilkSourceRect2 = new Rectangle(835, 0, 80, oldMilkHeight2);
                }
                else
                {
                    oldPlayerHealth2 = Player2.PlayerHealth;
                }
            }
            // Clears Player2HealthReset after restoring the values, so a single request resets
            // only once.
            if (StaticGameVariables.Player2HealthReset)
            {
                healthMilkPos2 = new Vector2(healthVasePos2.X, healthVasePos2.Y + 10);
                healthMilkSourceRect2 = new Rectangle(835, 0, 80, 108);
                oldPlayerHealth2 = playerHealthReset2;
                oldMilkHeight2 = oldMilkHeightReset2;

                StaticGameVariables.Player2HealthReset = false;

                milkColorR2 = 255;
                milkColorG2 = 255;
                milkColorB2 = 255;
                vaseScale2 = 1;
            }
        }

        /// <summary>
        /// Steps the black fade. Since 255 is divisible by 3, the byte reaches exactly 0 and never
        /// wraps, and the clamp leaves it unchanged.
        /// </summary>
        private void MapToCaveTransition()
        {
            if (caveAlpha != 0)
            {
                caveAlpha -= 3;
                caveAlpha = (byte)MathHelper.Clamp(caveAlpha, 0, 255);
            }
            else
            {
                // Ending the fade also restores full alpha, so the next transition starts fully
                // opaque without further setup.
                MapToCaveTransitionOn = false;
                caveAlpha = 255;
            }
        }

        /// <summary>
        /// Same stepping for the white map fade: 85 steps to zero, then one call to end and rearm
        /// it.
        /// </summary>
        private void CaveToMapTransition()
        {
            if (mapAlpha != 0)
            {
                mapAlpha -= 3;
                mapAlpha = (byte)MathHelper.Clamp(mapAlpha, 0, 255);
            }
            else
            {
                CaveToMapTransitionOn = false;
                mapAlpha = 255;
            }
        }

        /// <summary>
        /// Spawns one batch of flare-fire particles per Update at the given point, just left of the
        /// flare icon.
        /// </summary>
        private void UpdateFlarefire(Vector2 flareFirePos)
        {
            Vector2 particlePosition = Vector2.Zero;
            particlePosition.X = flareFirePos.X;
            particlePosition.Y = flareFirePos.Y;

            flareFire.AddParticles(particlePosition);
        }

        /// <summary>
        /// Called every Update with a point 70 pixels above the centre of player one's vase.
        /// </summary>
        private void UpdateMilkSmoke(Vector2 milkSmokePos)
        {
            Vector2 particlePosition = Vector2.Zero;
            particlePosition.X = milkSmokePos.X;
            particlePosition.Y = milkSmokePos.Y;

            milkSmoke.AddParticles(particlePosition);
        }

        /// <summary>
        /// Player two's smoke, called only in two-player games.
        /// </summary>
        private void UpdateMilkSmoke2(Vector2 milkSmokePos2)
        {
            Vector2 particlePosition = Vector2.Zero;
            particlePosition.X = milkSmokePos2.X;
            particlePosition.Y = milkSmokePos2.Y;

            milkSmoke2.AddParticles(particlePosition);
        }

        /// <summary>
        /// Called every Update for about one second after an actor is flagged for removal. It
        /// spawns particles at the captured HUD slot.
        /// </summary>
        private void UpdateActorAnkhDeath(Vector2 actorAnkhPos)
        {
            Vector2 particlePosition = Vector2.Zero;
            particlePosition.X = actorAnkhPos.X;
            particlePosition.Y = actorAnkhPos.Y;

            // Unlike the HUD emitters, this uses AddFactor3DParticles, passing 3 as its second
            // argument.
            actorAnkhDeath.AddFactor3DParticles(particlePosition, 3);
        }
        /// <summary>
        /// Same burst as UpdateActorDeath's sibling, but at the actor's own captured position,
        /// through the emitter that has nonParallax and Z_Index enabled.
        /// </summary>
        private void UpdateActorDeath(Vector2 actorDeathPos)
        {
            Vector2 particlePosition = Vector2.Zero;
            particlePosition.X = actorDeathPos.X;
            particlePosition.Y = actorDeathPos.Y;

            actorDeath.AddFactor3DParticles(particlePosition, 3);
        }
    }
}
