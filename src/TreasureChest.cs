/*
 * Runs the treasure chest reward sequence drawn over the game: a chest fades in and opens, pixie
 * dust bursts from it, and one earned treasure coin spins in place, flips through the air and
 * lands in a grid of coins earned earlier. Update picks the opening or closing path from
 * ScreenManager.TreasureChestFadeOut and steps whichever coin treasureAnimState names. Draw
 * renders the whole scene once per viewport, and twice when split screen is on. Each nested
 * treasureCoin owns its own spin, flip and landing state, while the chest owns the looping spin
 * sound and the still images. TreasureChestReset puts the chest, every coin and the sound back to
 * their starting state once a close finishes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace AcidRainHeroes
{
    /// <summary>
    /// Game component that draws the chest and coins. Its SpriteBatch and AudioManager come from
    /// Game.Services, so both must be registered before it is constructed.
    /// </summary>
    public class TreasureChest : DrawableGameComponent
    {
        /// <summary>
        /// Created on the first LoadContent and used again in TreasureChestReset to reload the coin
        /// spin sound after it has been disposed.
        /// </summary>
        ContentManager content;
        /// <summary>
        /// One shared batch. Every treasureCoin gets the same instance and draws inside the
        /// Begin/End pair opened by DrawTreasureChest.
        /// </summary>
        SpriteBatch spriteBatch;

        AudioManager audioManager;

        /// <summary>
        /// Anchor for the spinning-coin spots and the still-coin grid. It is captured once in
        /// LoadContent, so a later viewport change does not move them.
        /// </summary>
        Rectangle titleSafeArea;
        /// <summary>
        /// Full-viewport rectangle. Update rebuilds boxPos from its centre every frame.
        /// </summary>
        public Rectangle screenBounds;

        //animation
        AnimatedTexture boxOpen1;
        /// <summary>
        /// The open animation plays boxOpen1 and then boxOpen2. boxClose plays only while the chest
        /// fades out.
        /// </summary>
        public AnimatedTexture boxOpen2, boxClose;
        Vector2 boxPos;
        /// <summary>
        /// Opacity of the chest. It rises each open frame through ScreenUp and falls through
        /// ScreenDown. While closing it also sets the general sound volume, and the close finishes
        /// when it reaches zero.
        /// </summary>
        public float alphaAnime;
        /// <summary>
        /// boxScale only affects the close animation. alphaShadow is the opacity of the black drop
        /// shadow and is held to at most 0.3 by the clamps in ScreenUp and ScreenDown.
        /// </summary>
        float boxScale = 1.0f, alphaShadow;

        /// <summary>
        /// Selects which chest animation DrawTreasureChest renders. OpenBox and CloseBox write it
        /// each frame.
        /// </summary>
        private enum AnimeSequence
        {
            BoxOpen1,
            BoxOpen2,
            BoxClose
        }
        /// <summary>
        /// Starts at BoxOpen1, the enum default.
        /// </summary>
        private AnimeSequence animeSequence;

        /// <summary>
        /// PauseStart keeps boxOpen1 held until the fade-in reaches full opacity. OpenBox then
        /// switches the state to Play.
        /// </summary>
        public enum AnimeState
        {
            Play,
            PauseStart
        }
        /// <summary>
        /// This class only ever sets it to Play; it never returns it to PauseStart.
        /// </summary>
        public AnimeState animeState = AnimeState.PauseStart;

        //pixie dust
        public GenericParticleClass PixieDust;
        /// <summary>
        /// Seconds since the last reset. Particles start only after 1.8 s so the chest has faded in
        /// and begun opening first.
        /// </summary>
        float pixieDustTimer = 0.0f;

        //treasure animations
        AnimatedTexture handShakeSpin, heartSpin, medicalSpin, injuredChildSpin, throughDarknessSpin, groupCoinSpin;
        /// <summary>
        /// Three spin spots below the chest: left, centre and right of the title-safe area. Each
        /// spot is shared by two coins, and only one coin animates at a time.
        /// </summary>
        Vector2 handShakeSpinPos, heartSpinPos, medicalSpinPos, injuredChildSpinPos, throughDarknessSpinPos, groupCoinSpinPos;
        /// <summary>
        /// Final textures are the upright coin faces used for the grid. Side textures are the
        /// edge-on images drawn while a coin is flying.
        /// </summary>
        Texture2D handShakeFinal, handShakeSide, heartFinal, heartSide, medicalFinal, medicalSide;
        Texture2D injuredChildFinal, injuredChildSide, throughDarknessFinal, throughDarknessSide, groupCoinFinal, groupCoinSide;
        /// <summary>
        /// Landing spots for each coin. They form the grid that earned coins are later drawn into
        /// as stills.
        /// </summary>
        Vector2 handShakeFinalPos, heartFinalPos, medicalFinalPos, injuredChildFinalPos, throughDarknessFinalPos, groupCoinFinalPos;

        /// <summary>
        /// Set by TreasureStillCheck once the chest is fully open and cleared by CloseCoins when it
        /// closes. They decide which earned coins appear in the grid.
        /// </summary>
        bool handShakeStillDraw, heartStillDraw, medicalStillDraw, injuredChildStillDraw, throughDarknessStillDraw, groupCoinStillDraw;

        //treasure coins
        //hand shake, heal, medical, injured child, through darkness, and group save
        //names for sound files and their reference in content pipeline matches the treasure coin names.
        treasureCoin handShake, heart, medical, injuredChild, throughDarkness, groupCoin;

        //spinning treasure coin sound
        SoundEffect coinSpinSnd;
        /// <summary>
        /// Looping instance shared by all coins. Update may dispose it mid-animation, so every use
        /// checks IsDisposed, and TreasureChestReset recreates it.
        /// </summary>
        public SoundEffectInstance coinSpinSndInstance;
        /// <summary>
        /// Grid coins are drawn at half size, the same as each coin's default coinFinalScale, so a
        /// landed coin matches the stills.
        /// </summary>
        float stillScale = 0.5f;

        /// <summary>
        /// One-shot latch so the opening sound plays once per open. TreasureChestReset sets it
        /// again.
        /// </summary>
        bool playOpenTreasureSnd = true;
        /// <summary>
        /// Starts above the 1.0 ceiling, so the first MenuMusicFadeOut step gives 5.9, clamped to
        /// 1.0. The music therefore starts dropping from full volume one frame later, reaching 0
        /// after about eleven more frames.
        /// </summary>
        float menuMusicVolume = 6.0f;

        //draw treasure coin
        public enum TreasureAnimState
        {
            handShakeCoin,
            heartCoin,
            medicalCoin,
            injuredChildCoin,
            throughDarknessCoin,
            groupCoin,
            none,
        }
        /// <summary>
        /// Nothing in this class changes it from none, so which coin animates is decided by whoever
        /// sets this public field. With none, no coin updates or draws and no spin sound plays.
        /// </summary>
        public TreasureAnimState treasureAnimState = TreasureAnimState.none;

        /// <summary>
        /// GetService returns null for an unregistered service, so a missing SpriteBatch or
        /// AudioManager shows up only on first use.
        /// </summary>
        public TreasureChest(Game game) : base(game)
        {
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));
        }


        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Loads every asset and builds the coin objects. The coins take the spin animations,
        /// textures and positions computed above them, so those must be ready before the
        /// treasureCoin constructors run.
        /// </summary>
        protected override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(Game.Services, "Content");
            }

            // Read from the current viewport at load time. Under split screen the positions are
            // shifted later, per frame, rather than reloaded.
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;

            screenBounds = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);

            //treasure coin sound
            coinSpinSnd = content.Load<SoundEffect>("Audio/CoinSpin");
            // A separate instance, so its pitch can be lowered and it can be stopped without
            // touching other playbacks of the same effect.
            coinSpinSndInstance = coinSpinSnd.CreateInstance();
            // Looped so the spin sound lasts however long a coin takes to slow down. It ends only
            // through Stop or Dispose.
            coinSpinSndInstance.IsLooped = true;

            //pixie dust initialize
            PixieDust = new GenericParticleClass(Game, 40, "Particle Textures/PixieDust",
                50, 200, 0, 0, 2.0f, 7.0f, 0.1f, 0.3f, 10, 20,
                -1.0f, 1.0f, SpriteBlendMode.Additive, false, 4, true, 0, 360, true, 10.0f, 30.0f,
                0.0f, 0.0f, true);

            // Gives the particle component a fixed place in the draw order relative to the other
            // components.
            PixieDust.DrawOrder = 31;
            // The particle system is its own component and updates and draws itself. This class
            // only feeds it spawn points through PixieDustParticles.
            Game.Components.Add(PixieDust);

            /******************************************
             * Treasure Chest Animation Instantiation *
             ******************************************/
            Vector2 boxAnimeOrigin = new Vector2(144, 137);
            // Overwritten by Update every frame. For example, a 1280x720 viewport gives (690,
            // 260).
            boxPos = new Vector2((int)screenBounds.Center.X + 50, (int)screenBounds.Center.Y - 100);
            float rota = 0.0f;
            float treasureBoxScale = 1.0f;
            Vector2 boxOpenImageSize = new Vector2(256.0f, 182.0f);
            Vector2 boxCloseImageSize = new Vector2(256.0f, 123.0f); //50 pixles off the open & close anime, to draw them in the same spot.

            //instantiate
            boxOpen1 = new AnimatedTexture(boxAnimeOrigin, rota, treasureBoxScale);
            // These two get the image-size vectors in the same constructor slot where boxOpen1
            // gets boxAnimeOrigin.
            boxOpen2 = new AnimatedTexture(boxOpenImageSize, rota, treasureBoxScale);
            boxClose = new AnimatedTexture(boxCloseImageSize, rota, treasureBoxScale);

            //load
            boxOpen1.Load(content, "Treasures/HeroGiftBoxOpen1", 45, 30, 288, 275);
            boxOpen2.Load(content, "Treasures/HeroGiftBoxOpen2", 5, 20, 516, 368);
            boxClose.Load(content, "Treasures/HeroGiftBoxClose", 7, 10, 516, 424);


            //treasure animation initiate and find their spots.
            Vector2 coinSpinAnimOrigin = new Vector2(50, 50);
            //hand shake
            handShakeSpin = new AnimatedTexture(coinSpinAnimOrigin, rota, treasureBoxScale);
            handShakeSpin.Load(content, "Treasures/HandShakeSpin", 8, 60, 100, 100);
            // For example, a title-safe area from x 64 to 1216 with centre y 360 puts the three
            // spin spots at x 264, 640 and 1016, all at y 560.
            handShakeSpinPos.X = titleSafeArea.Left + 200;
            handShakeSpinPos.Y = titleSafeArea.Center.Y + 200;
            //heart
            heartSpin = new AnimatedTexture(coinSpinAnimOrigin, rota, treasureBoxScale);
            heartSpin.Load(content, "Treasures/heartSpin", 8, 60, 100, 100);
            heartSpinPos.X = titleSafeArea.Center.X;
            heartSpinPos.Y = titleSafeArea.Center.Y + 200;
            //medical
            medicalSpin = new AnimatedTexture(coinSpinAnimOrigin, rota, treasureBoxScale);
            medicalSpin.Load(content, "Treasures/medicalSpin", 8, 60, 100, 100);
            medicalSpinPos.X = titleSafeArea.Right - 200;
            medicalSpinPos.Y = titleSafeArea.Center.Y + 200;
            //injured child
            injuredChildSpin = new AnimatedTexture(coinSpinAnimOrigin, rota, treasureBoxScale);
            injuredChildSpin.Load(content, "Treasures/injuredChildSpin", 8, 60, 100, 100);
            injuredChildSpinPos.X = titleSafeArea.Left + 200;
            injuredChildSpinPos.Y = titleSafeArea.Center.Y + 200;
            //through darkness
            throughDarknessSpin = new AnimatedTexture(coinSpinAnimOrigin, rota, treasureBoxScale);
            throughDarknessSpin.Load(content, "Treasures/ThroughDarknessSpin", 8, 60, 100, 100);
            throughDarknessSpinPos.X = titleSafeArea.Center.X;
            throughDarknessSpinPos.Y = titleSafeArea.Center.Y + 200;
            //group coin
            groupCoinSpin = new AnimatedTexture(coinSpinAnimOrigin, rota, treasureBoxScale);
            groupCoinSpin.Load(content, "Treasures/GroupCoinSpin", 8, 60, 100, 100);
            groupCoinSpinPos.X = titleSafeArea.Right - 200;
            groupCoinSpinPos.Y = titleSafeArea.Center.Y + 200;

            //treasure still draw loads
            handShakeFinal = content.Load<Texture2D>("Treasures/HandShakeFinal");
            handShakeSide = content.Load<Texture2D>("Treasures/HandShakeSide");
            heartFinal = content.Load<Texture2D>("Treasures/HeartFinal");
            heartSide = content.Load<Texture2D>("Treasures/HeartSide");
            medicalFinal = content.Load<Texture2D>("Treasures/MedicalFinal");
            medicalSide = content.Load<Texture2D>("Treasures/medicalSide");
            injuredChildFinal = content.Load<Texture2D>("Treasures/InjuredChildFinal");
            injuredChildSide = content.Load<Texture2D>("Treasures/injuredChildSide");
            throughDarknessFinal = content.Load<Texture2D>("Treasures/ThroughDarknessFinal");
            throughDarknessSide = content.Load<Texture2D>("Treasures/ThroughDarknessSide");
            groupCoinFinal = content.Load<Texture2D>("Treasures/GroupFinal");
            groupCoinSide = content.Load<Texture2D>("Treasures/GroupCoinSide");

            //treasure draw position
            handShakeFinalPos.X = titleSafeArea.Center.X - 110;
            // The grid steps 100 px across (centre x -110, -10, +90) and 100 px down (centre y
            // -78, +22), giving three columns and two rows.
            handShakeFinalPos.Y = titleSafeArea.Center.Y - 78;

            heartFinalPos.X = titleSafeArea.Center.X - 10;
            heartFinalPos.Y = titleSafeArea.Center.Y - 78;

            medicalFinalPos.X = titleSafeArea.Center.X + 90;
            medicalFinalPos.Y = titleSafeArea.Center.Y - 78;

            injuredChildFinalPos.X = titleSafeArea.Center.X - 110;
            injuredChildFinalPos.Y = titleSafeArea.Center.Y + 22;

            throughDarknessFinalPos.X = titleSafeArea.Center.X - 10;
            throughDarknessFinalPos.Y = titleSafeArea.Center.Y + 22;

            groupCoinFinalPos.X = titleSafeArea.Center.X + 90;
            groupCoinFinalPos.Y = titleSafeArea.Center.Y + 22;

            //treasure coins
            handShake = new treasureCoin(Game, spriteBatch, "HandShake", handShakeSpin, handShakeSpinPos,
                handShakeFinal, handShakeSide, handShakeFinalPos);
            // Each name string must match a case in the treasureCoin constructor and in
            // SetTreasureStatics. An unmatched name gets no launch physics and never records its
            // treasure flag.
            heart = new treasureCoin(Game, spriteBatch, "Heart", heartSpin, heartSpinPos,
                heartFinal, heartSide, heartFinalPos);
            medical = new treasureCoin(Game, spriteBatch, "Medical", medicalSpin, medicalSpinPos,
                medicalFinal, medicalSide, medicalFinalPos);
            injuredChild = new treasureCoin(Game, spriteBatch, "InjuredChild", injuredChildSpin, injuredChildSpinPos,
                injuredChildFinal, injuredChildSide, injuredChildFinalPos);
            throughDarkness = new treasureCoin(Game, spriteBatch, "ThroughDarkness", throughDarknessSpin, throughDarknessSpinPos,
                throughDarknessFinal, throughDarknessSide, throughDarknessFinalPos);
            groupCoin = new treasureCoin(Game, spriteBatch, "GroupCoin", groupCoinSpin, groupCoinSpinPos,
                groupCoinFinal, groupCoinSide, groupCoinFinalPos);

            // Called after the coins exist, so base content loading cannot run ahead of them.
            base.LoadContent();
        }


        /// <summary>
        /// Runs the open or close path, then advances the one coin named by treasureAnimState and
        /// steers the spin sound's pitch. Coin logic runs here once per frame even though Draw may
        /// render twice.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Frame time in seconds. It drives the chest animations and the pixie dust timer,
            // while coin fades and movement step per frame instead.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            pixieDustTimer += elapsed;

            // Vertical split screen halves the width, so the chest moves left by a quarter of the
            // full width to sit in the middle of the left half. At 1280 wide, x goes from 690 to
            // 370.
            if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
            {
                boxPos = new Vector2((int)screenBounds.Center.X + 50 - screenBounds.Width / 4, (int)screenBounds.Center.Y - 100);
            }
            else
            {
                boxPos = new Vector2((int)screenBounds.Center.X + 50, (int)screenBounds.Center.Y - 100);
            }

            // A ScreenManager flag chooses the path. The chest keeps opening until it is raised,
            // and while it is raised each frame closes instead.
            if (ScreenManager.TreasureChestFadeOut)
            {
                CloseBox(elapsed);
                MenuMusicFadeIn();
            }
            else
            {
                // The latch is set again only by TreasureChestReset, so the sound plays once per
                // open even though this branch runs every frame.
                if (playOpenTreasureSnd)
                {
                    audioManager.PlaySound("OpenTreasureSound");
                    // Restores full general volume, which CloseBox lowers during the previous
                    // close.
                    audioManager.Volume(1.0f);
                    playOpenTreasureSnd = false;
                }

                // Must run before OpenBox, which reads alphaAnime to decide when boxOpen1 may
                // start playing.
                ScreenUp();

                OpenBox(elapsed);
                // Called every open frame and stops adjusting once the stored volume hits 0.
                MenuMusicFadeOut();
                
                //pixie dust
                if (pixieDustTimer > 1.8f)
                {
                    // Once past 1.8 s, new particles are added every frame, 50 px left of and 50
                    // px below the chest position, until the chest starts closing.
                    PixieDustParticles(new Vector2(boxPos.X - 50, boxPos.Y + 50));
                }
            }

            // Only the coin named by treasureAnimState is advanced. Its spin sound restarts or
            // resumes each frame, and once the coin is fully visible the pitch slides down until
            // the sound is disposed.
            switch (treasureAnimState)
            {
                //draw treasure coin as image turning in place then transition to flip-flop and move toward final draw location.
                case TreasureAnimState.handShakeCoin:
                    // Moves the coin through spin, flip and landing, and records its treasure flag
                    // in StaticGameVariables.
                    handShake.UpdateTreasureCoin(gameTime);
                    // Called every frame. It starts or resumes the loop until the instance is
                    // disposed below, after which it does nothing until TreasureChestReset.
                    PlayCoinSpinSnd();

                    //coin spin sound
                    if(handShake.coinSpinAlpha >= 1.0f)
                    { 
                        // The pitch drops 0.004 per frame after the coin reaches full alpha. From
                        // 0.0 it needs about 226 frames to pass -0.9, at which point the sound is
                        // stopped and disposed.
                        if (coinSpinSndInstance.Pitch >= -0.9f)
                            coinSpinSndInstance.Pitch -= 0.004f;
                        else
                            if (!coinSpinSndInstance.IsDisposed)
                            {
                                coinSpinSndInstance.Stop();
                                // Disposed rather than only stopped, so PlayCoinSpinSnd cannot
                                // start it again for the rest of this coin's animation.
                                coinSpinSndInstance.Dispose();
                            }
                    }
                    break;
                // Same pattern as the hand shake case, applied to the heart coin.
                case TreasureAnimState.heartCoin:
                    heart.UpdateTreasureCoin(gameTime);
                    PlayCoinSpinSnd();

                    //coin spin sound
                    if (heart.coinSpinAlpha >= 1.0f)
                    {
                        if (coinSpinSndInstance.Pitch >= -0.9f)
                            coinSpinSndInstance.Pitch -= 0.004f;
                        else
                            if (!coinSpinSndInstance.IsDisposed)
                            {
                                coinSpinSndInstance.Stop();
                                coinSpinSndInstance.Dispose();
                            }
                    }
                    break;
                // Same pattern for the medical coin.
                case TreasureAnimState.medicalCoin:
                    medical.UpdateTreasureCoin(gameTime);
                    PlayCoinSpinSnd();

                    //coin spin sound
                    if (medical.coinSpinAlpha >= 1.0f)
                    {
                        if (coinSpinSndInstance.Pitch >= -0.9f)
                            coinSpinSndInstance.Pitch -= 0.004f;
                        else
                            if (!coinSpinSndInstance.IsDisposed)
                            {
                                coinSpinSndInstance.Stop();
                                coinSpinSndInstance.Dispose();
                            }
                    }
                    break;
                // Same pattern for the injured child coin.
                case TreasureAnimState.injuredChildCoin:
                    injuredChild.UpdateTreasureCoin(gameTime);
                    PlayCoinSpinSnd();

                    //coin spin sound
                    if (injuredChild.coinSpinAlpha >= 1.0f)
                    {
                        if (coinSpinSndInstance.Pitch >= -0.9f)
                            coinSpinSndInstance.Pitch -= 0.004f;
                        else
                            if (!coinSpinSndInstance.IsDisposed)
                            {
                                coinSpinSndInstance.Stop();
                                coinSpinSndInstance.Dispose();
                            }
                    }
                    break;
                // Same pattern for the through darkness coin.
                case TreasureAnimState.throughDarknessCoin:
                    throughDarkness.UpdateTreasureCoin(gameTime);
                    PlayCoinSpinSnd();

                    //coin spin sound
                    if (throughDarkness.coinSpinAlpha >= 1.0f)
                    {
                        if (coinSpinSndInstance.Pitch >= -0.9f)
                            coinSpinSndInstance.Pitch -= 0.004f;
                        else
                            if (!coinSpinSndInstance.IsDisposed)
                            {
                                coinSpinSndInstance.Stop();
                                coinSpinSndInstance.Dispose();
                            }
                    }
                    break;
                // Same pattern for the group coin.
                case TreasureAnimState.groupCoin:
                    groupCoin.UpdateTreasureCoin(gameTime);
                    PlayCoinSpinSnd();

                    //coin spin sound
                    if (groupCoin.coinSpinAlpha >= 1.0f)
                    {
                        if (coinSpinSndInstance.Pitch >= -0.9f)
                            coinSpinSndInstance.Pitch -= 0.004f;
                        else
                            if (!coinSpinSndInstance.IsDisposed)
                            {
                                coinSpinSndInstance.Stop();
                                coinSpinSndInstance.Dispose();
                            }
                    }
                    break;
            }

            base.Update(gameTime);
        }

        #region Draw
        /// <summary>
        /// Draws the full scene into the first viewport, then again into the second when split
        /// screen is on. Both players see the same chest and coin state, because Update ran only
        /// once for this frame.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            //set the viewport and draw.
            GraphicsDevice.Viewport = Engine.viewPort1;

            // Engine.viewPort1 is assigned first, so the first pass always lands in that viewport
            // whether or not split screen is on.
            DrawTreasureChest(gameTime);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                // The viewport is switched before the second pass so the same sprite coordinates
                // land in the other player's area.
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawTreasureChest(gameTime);
            }

            base.Draw(gameTime);
        }


        /// <summary>
        /// Draws, in order, the chest with its shadow, the still grid coins, then the animating
        /// coin, all in one deferred AlphaBlend batch. Later draws appear on top of earlier ones.
        /// </summary>
        public void DrawTreasureChest(GameTime gameTime)
        {
            // Deferred sorting keeps submission order, which is what layers the shadow under the
            // chest and the moving coin over the grid.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            // Only one chest animation is drawn per pass; animeSequence was chosen by OpenBox or
            // CloseBox during Update.
            switch (animeSequence)
            {
                case AnimeSequence.BoxOpen1:
                    // Shadow pass: the same frame in black, offset 25 px right and 5 px up, with
                    // alphaShadow opacity, drawn before the chest so it sits underneath.
                    boxOpen1.DrawFrame(spriteBatch, new Vector2(boxPos.X + 25, boxPos.Y - 5), new Color(0, 0, 0, alphaShadow), 0.0f, 1.0f, SpriteEffects.None, 0.0f);
                    boxOpen1.DrawFrame(spriteBatch, boxPos, new Color(1, 1, 1, alphaAnime), 0.0f, 1.0f, SpriteEffects.None, 0.0f);
                    break;
                case AnimeSequence.BoxOpen2:
                    boxOpen2.DrawFrame(spriteBatch, new Vector2(boxPos.X + 25, boxPos.Y - 5), new Color(0, 0, 0, alphaShadow), 0.0f, 1.0f, SpriteEffects.None, 0.0f);
                    boxOpen2.DrawFrame(spriteBatch, boxPos, new Color(1, 1, 1, alphaAnime), 0.0f, 1.0f, SpriteEffects.None, 0.0f);
                    break;
                case AnimeSequence.BoxClose:
                    // Only the closing animation uses boxScale, so the chest shrinks while it
                    // fades.
                    boxClose.DrawFrame(spriteBatch, new Vector2(boxPos.X + 25, boxPos.Y - 5), new Color(0, 0, 0, alphaShadow), 0.0f, boxScale, SpriteEffects.None, 0.0f);
                    boxClose.DrawFrame(spriteBatch, boxPos, new Color(1, 1, 1, alphaAnime), 0.0f, boxScale, SpriteEffects.None, 0.0f);
                    break;
            }

            //draw still treasure coins
            if(handShakeStillDraw && treasureAnimState != TreasureAnimState.handShakeCoin)
            {
                // A grid coin is skipped while that same coin is animating, so its own draw is not
                // doubled by a still copy at the same spot.
                spriteBatch.Draw(handShakeFinal, handShakeFinalPos, null, Color.White, 0.0f,
                        new Vector2(handShakeFinal.Width / 2, handShakeFinal.Height / 2), stillScale, SpriteEffects.None, 0.0f);
            }
            if(heartStillDraw && treasureAnimState != TreasureAnimState.heartCoin)
            {
                spriteBatch.Draw(heartFinal, heartFinalPos, null, Color.White, 0.0f,
                        new Vector2(heartFinal.Width / 2, heartFinal.Height / 2), stillScale, SpriteEffects.None, 0.0f);
            }
            if(medicalStillDraw && treasureAnimState != TreasureAnimState.medicalCoin)
            {
                spriteBatch.Draw(medicalFinal, medicalFinalPos, null, Color.White, 0.0f,
                        new Vector2(medicalFinal.Width / 2, medicalFinal.Height / 2), stillScale, SpriteEffects.None, 0.0f);
            }
            if (injuredChildStillDraw && treasureAnimState != TreasureAnimState.injuredChildCoin)
            {
                spriteBatch.Draw(injuredChildFinal, injuredChildFinalPos, null, Color.White, 0.0f,
                        new Vector2(injuredChildFinal.Width / 2, injuredChildFinal.Height / 2), stillScale, SpriteEffects.None, 0.0f);
            }
            if (throughDarknessStillDraw && treasureAnimState != TreasureAnimState.throughDarknessCoin)
            {
                spriteBatch.Draw(throughDarknessFinal, throughDarknessFinalPos, null, Color.White, 0.0f,
                        new Vector2(throughDarknessFinal.Width / 2, throughDarknessFinal.Height / 2), stillScale, SpriteEffects.None, 0.0f);
            }
            if (groupCoinStillDraw && treasureAnimState != TreasureAnimState.groupCoin)
            {
                spriteBatch.Draw(groupCoinFinal, groupCoinFinalPos, null, Color.White, 0.0f,
                        new Vector2(groupCoinFinal.Width / 2, groupCoinFinal.Height / 2), stillScale, SpriteEffects.None, 0.0f);
            }

            //draw the animation
            switch (treasureAnimState)
            {
                // they start as turning coin animation
                //then transition into the flip-flop coin animation.
                case TreasureAnimState.handShakeCoin:
                    // The coin draws into this batch, so it needs the Begin above and the End
                    // below.
                    handShake.DrawTreasureCoin(gameTime);
                    break;
                case TreasureAnimState.heartCoin:
                    heart.DrawTreasureCoin(gameTime);
                    break;
                case TreasureAnimState.medicalCoin:
                    medical.DrawTreasureCoin(gameTime);
                    break;
                case TreasureAnimState.injuredChildCoin:
                    injuredChild.DrawTreasureCoin(gameTime);
                    break;
                case TreasureAnimState.throughDarknessCoin:
                    throughDarkness.DrawTreasureCoin(gameTime);
                    break;
                case TreasureAnimState.groupCoin:
                    groupCoin.DrawTreasureCoin(gameTime);
                    break;
            }

            // Flushes everything queued since Begin. Without it the Deferred batch would draw
            // nothing for this pass.
            spriteBatch.End();
        }
        #endregion
        /*******************
         * FADE AND SCREEN *
         ******************/
        private void ScreenDown()
        {
            // ScreenDown clamps first and then subtracts, so each value can end slightly below its
            // floor. From 1.03, alphaAnime clamps to 1.0 and reaches -0.04 after 25 calls, which
            // is what makes CloseBox's alphaAnime <= 0 test pass.
            alphaAnime = MathHelper.Clamp(alphaAnime, 0.0f, 1.0f);
            alphaAnime -= 0.04f;

            alphaShadow = MathHelper.Clamp(alphaShadow, 0.0f, 0.3f);
            // The shadow drops 0.1 per call, so it is gone within three or four frames, well
            // before the chest finishes fading.
            alphaShadow -= 0.1f;

            boxScale = MathHelper.Clamp(boxScale, 0.0f, 1.0f);
            // The close animation shrinks 0.05 per call, so it reaches zero after about 20 calls,
            // a little before alphaAnime does.
            boxScale -= 0.05f;
        }
        /// <summary>
        /// Fades the chest in at 0.03 per frame, reaching 1.0 or more after about 34 frames.
        /// Because the clamp comes before the add, alphaAnime then settles at 1.03 rather than 1.0.
        /// </summary>
        private void ScreenUp()
        {
            alphaAnime = MathHelper.Clamp(alphaAnime, 0.0f, 1.0f);
            alphaAnime += 0.03f;

            alphaShadow = MathHelper.Clamp(alphaShadow, 0.0f, 0.3f);
            // The shadow rises very slowly, taking about 300 frames to reach its 0.3 ceiling.
            alphaShadow += 0.001f;
        }

        /// <summary>
        /// Lowers the music by 0.1 each frame until the stored volume is 0, then stops calling
        /// audioManager.
        /// </summary>
        private void MenuMusicFadeOut()
        {
            //turn menu music volume down
            if (menuMusicVolume > 0.0f)
            {
                menuMusicVolume -= 0.1f;
                // The clamp after the subtraction keeps the value at 0 or above and pulls the
                // initial 6.0 down to 1.0 on the first call.
                menuMusicVolume = MathHelper.Clamp(menuMusicVolume, 0.0f, 1.0f);
                audioManager.musicVolume(menuMusicVolume);
            }
        }
        /// <summary>
        /// Mirror of MenuMusicFadeOut used while closing. It raises the music 0.1 per frame until
        /// 1.0, about ten frames from silence.
        /// </summary>
        private void MenuMusicFadeIn()
        {
            //turn menu music volume up
            if (menuMusicVolume < 1.0f)
            {
                menuMusicVolume += 0.1f;
                menuMusicVolume = MathHelper.Clamp(menuMusicVolume, 0.0f, 1.0f);
                audioManager.musicVolume(menuMusicVolume);
            }
        }

        /**************
         * TREASURE CHEST ANIMATIONS *
         *************/
        private void CloseBox(float elapsed)
        {
            // Runs every frame while the fade-out flag is set. It plays the closing animation,
            // hides the grid coins at once, and after the last frame fades and shrinks the chest
            // until alphaAnime reaches zero, which triggers a full reset.
            animeSequence = AnimeSequence.BoxClose;
            boxClose.UpdateFrame(elapsed);

            //close treasure coins
            CloseCoins();

            // FrameCountDown <= 1 is the end test used for every chest animation here. Until it
            // passes, the chest stays fully visible while the close frames play.
            if (boxClose.FrameCountDown <= 1)
            {
                boxClose.Pause();

                ScreenDown();
                // The general sound volume follows the chest's opacity downward, so effects fade
                // out together with the chest.
                if (alphaAnime > 0.0f)
                {
                    //turn screen volume down
                    audioManager.Volume(alphaAnime);
                }
                if (alphaAnime <= 0.0f)
                {
                    // Music is set straight to full here, regardless of how far MenuMusicFadeIn
                    // got, before everything is reset for the next open.
                    audioManager.musicVolume(1.0f);
                    TreasureChestReset();
                }
            }
        }

        /// <summary>
        /// Steps boxOpen1 until its last frame, then holds it and steps boxOpen2. Once boxOpen2
        /// also ends, it shows the grid coins for every treasure already flagged.
        /// </summary>
        private void OpenBox(float elapsed)
        {
            boxOpen1.UpdateFrame(elapsed);
            animeSequence = AnimeSequence.BoxOpen1;
            // While PauseStart, the first animation is paused right after its update every frame,
            // so it holds until the fade-in completes. The update call above runs first, so a
            // frame may still advance if that animation was playing.
            if (animeState == AnimeState.PauseStart)
            {
                boxOpen1.Pause();

                // alphaAnime reaches 1.0 about 34 frames after an open begins (see ScreenUp), and
                // only then does the chest start to open.
                if (alphaAnime >= 1.0f)
                {
                    boxOpen1.Play();
                    animeState = AnimeState.Play;
                }
            }
            // boxOpen1 must finish before boxOpen2 is touched, which makes the two animations play
            // back to back.
            if (boxOpen1.FrameCountDown <= 1)
            {
                boxOpen1.Pause();

                animeSequence = AnimeSequence.BoxOpen2;
                boxOpen2.UpdateFrame(elapsed);
                if (boxOpen2.FrameCountDown <= 1)
                {
                    // Both chest animations are now held on their last frames, so this branch runs
                    // every later frame and keeps re-checking the static treasure flags.
                    boxOpen2.Pause();

                    //treasure still draw check
                    TreasureStillCheck();
                }
            }
        }

        //resets animation for when we go to a new screen and when we gather another treasure.
        public void TreasureChestReset()
        {
            // Rewinds all three chest animations, the fade values, the open-sound latch, the
            // particle timer, the spin sound and all six coins to their starting state. CloseBox
            // calls it when the fade-out completes, and being public it can also be called from
            // outside.
            boxOpen1.Reset();
            boxOpen1.Play();

            boxOpen2.Reset();
            boxOpen2.Play();

            boxClose.Reset();
            boxClose.Play();
            
            //reset Box Alpha
            alphaAnime = 0.0f;
            // With alphaAnime back at 0, the next open starts with the chest invisible and fades
            // it in through ScreenUp.
            alphaShadow = 0.0f;
            boxScale = 1.0f;

            //reset other bools or floats
            playOpenTreasureSnd = true;
            // Restarts the 1.8 s delay before pixie dust appears on the next open.
            pixieDustTimer = 0.0f;

            //reset coin spin sound
            if (!coinSpinSndInstance.IsDisposed)
            {
                // Resets the pitch that Update lowered, so the next coin's spin sound starts at
                // normal pitch.
                coinSpinSndInstance.Pitch = 0.0f;
                
                if(coinSpinSndInstance.State == SoundState.Playing)
                    coinSpinSndInstance.Stop();
            }

            //reset treasure animations
            handShakeSpin.Reset();
            // These are the same AnimatedTexture objects the coins hold as coinSpin, so the coin
            // blocks below reset them a second time.
            heartSpin.Reset();
            medicalSpin.Reset();
            injuredChildSpin.Reset();
            throughDarknessSpin.Reset();
            groupCoinSpin.Reset();

            handShakeSpin.Play();
            heartSpin.Play();
            medicalSpin.Play();
            injuredChildSpin.Play();
            throughDarknessSpin.Play();
            groupCoinSpin.Play();

            // The physics methods read coinSpinPos for their start position; each coin gets its
            // position set back below, after these calls.
            handShake.HandShakeCoinPhysics();
            // Each physics call restores that coin's launch vector, scale and step sizes, so the
            // next flip follows the same arc as the first.
            heart.HeartCoinPhysics();
            medical.MedicalCoinPhysics();
            injuredChild.InjuredChildCoinPhysics();
            throughDarkness.ThroughDarknessCoinPhysics();
            groupCoin.GroupCoinPhysics();

            //reset for treasure coin
            //hand shake
            handShake.coinSpinPos = handShakeSpinPos;
            // Only the hand shake coin gets coinFinalPos written back. No code here moves
            // coinFinalPos, so every coin still holds its landing spot from construction.
            handShake.coinFinalPos = handShakeFinalPos;
            handShake.coinFlipSndOn = true;
            handShake.coinSpinAlpha = 0.0f;
            handShake.drawSpinAnim = true;
            handShake.drawCoinFlip = false;
            handShake.drawCoinFinal = false;
            handShake.coinFinalScale = 0.5f;
            // Sets the frame time back to 1/60 s. CoinAnimation flips the coin once this value
            // reaches 0.083, so without this reset a coin would skip straight to its flight on the
            // next open.
            handShake.coinSpin.TimePerFrame = 0.0166666675f;
            // Reset and Play restart the spin animation that CoinAnimation paused when the coin
            // began to flip.
            handShake.coinSpin.Reset();
            handShake.coinSpin.Play();

            //heart
            heart.coinSpinPos = heartSpinPos;
            heart.coinFlipSndOn = true;
            heart.coinSpinAlpha = 0.0f;
            heart.drawSpinAnim = true;
            heart.drawCoinFlip = false;
            heart.drawCoinFinal = false;
            heart.coinFinalScale = 0.5f;
            heart.coinSpin.TimePerFrame = 0.0166666675f;
            heart.coinSpin.Reset();
            heart.coinSpin.Play();

            //medical
            medical.coinSpinPos = medicalSpinPos;
            medical.coinFlipSndOn = true;
            medical.coinSpinAlpha = 0.0f;
            medical.drawSpinAnim = true;
            medical.drawCoinFlip = false;
            medical.drawCoinFinal = false;
            medical.coinFinalScale = 0.5f;
            medical.coinSpin.TimePerFrame = 0.0166666675f;
            medical.coinSpin.Reset();
            medical.coinSpin.Play();

            //injured child
            injuredChild.coinSpinPos = injuredChildSpinPos;
            injuredChild.coinFlipSndOn = true;
            injuredChild.coinSpinAlpha = 0.0f;
            injuredChild.drawSpinAnim = true;
            injuredChild.drawCoinFlip = false;
            injuredChild.drawCoinFinal = false;
            injuredChild.coinFinalScale = 0.5f;
            injuredChild.coinSpin.TimePerFrame = 0.0166666675f;
            injuredChild.coinSpin.Reset();
            injuredChild.coinSpin.Play();

            //through darkness
            throughDarkness.coinSpinPos = throughDarknessSpinPos;
            throughDarkness.coinFlipSndOn = true;
            throughDarkness.coinSpinAlpha = 0.0f;
            throughDarkness.drawSpinAnim = true;
            throughDarkness.drawCoinFlip = false;
            throughDarkness.drawCoinFinal = false;
            throughDarkness.coinFinalScale = 0.5f;
            throughDarkness.coinSpin.TimePerFrame = 0.0166666675f;
            throughDarkness.coinSpin.Reset();
            throughDarkness.coinSpin.Play();

            //group coin
            groupCoin.coinSpinPos = groupCoinSpinPos;
            groupCoin.coinFlipSndOn = true;
            groupCoin.coinSpinAlpha = 0.0f;
            groupCoin.drawSpinAnim = true;
            groupCoin.drawCoinFlip = false;
            groupCoin.drawCoinFinal = false;
            groupCoin.coinFinalScale = 0.5f;
            groupCoin.coinSpin.TimePerFrame = 0.0166666675f;
            groupCoin.coinSpin.Reset();
            groupCoin.coinSpin.Play();

            // A disposed instance cannot play again, so a new one is made. ContentManager.Load
            // returns the effect it already cached under this name instead of reading it again.
            if (coinSpinSndInstance.IsDisposed)
            {
                coinSpinSnd = content.Load<SoundEffect>("Audio/CoinSpin");
                coinSpinSndInstance = coinSpinSnd.CreateInstance();
                coinSpinSndInstance.IsLooped = true;
                coinSpinSndInstance.Pitch = 0.0f;
            }
        }

        //play treasure coin spin sound
        private void PlayCoinSpinSnd()
        {
            // A disposed instance is left alone, so the coin stays silent once its pitch slide has
            // ended.
            if (!coinSpinSndInstance.IsDisposed)
            {
                // A stopped instance is started fresh; otherwise Resume is called, which continues
                // a paused instance.
                if (coinSpinSndInstance.State == SoundState.Stopped)
                    coinSpinSndInstance.Play();
                else
                    coinSpinSndInstance.Resume();
            }
        }

        //check for still draws
        private void TreasureStillCheck()
        {
            // Each flag is only ever set to true here; CloseCoins is what clears them. A coin
            // earned during this open is already flagged, because UpdateTreasureCoin records its
            // flag every frame.
            if (StaticGameVariables.TreasureHandShake)
                handShakeStillDraw = true;
            if (StaticGameVariables.TreasureHeart)
                heartStillDraw = true;
            if (StaticGameVariables.TreasureMedical)
                medicalStillDraw = true;
            if (StaticGameVariables.TreasureInjuredChild)
                injuredChildStillDraw = true;
            if (StaticGameVariables.TreasureThroughDarkness)
                throughDarknessStillDraw = true;
            if (StaticGameVariables.TreasureGroupSave)
                groupCoinStillDraw = true;
        }

        //close treasure coins
        private void CloseCoins()
        {
            // Clears every grid flag at the start of a close. TreasureStillCheck sets them again
            // on the next fully opened chest.
            handShakeStillDraw = false;
            heartStillDraw = false;
            medicalStillDraw = false;
            injuredChildStillDraw = false;
            throughDarknessStillDraw = false;
            groupCoinStillDraw = false;
        }

        /************
         * PIXIE DUST *
         ************/
        public void PixieDustParticles(Vector2 pixieDustPos)
        {
            // Copies the spawn point into a local vector before passing it on to the particle
            // system.
            Vector2 PixDustPos = Vector2.Zero;

            PixDustPos.X = pixieDustPos.X;
            PixDustPos.Y = pixieDustPos.Y;

            // The particle component receives only a position; its count, speed and lifetime rules
            // were fixed when it was constructed in LoadContent.
            PixieDust.AddParticles(PixDustPos);
        }

        /*******************
         * treasure coin class *
         *****************/
        public class treasureCoin
        {
            /// <summary>
            /// One earned coin. It fades in while spinning in place, slows its spin until frames
            /// last 0.083 s, then is thrown upward as an edge-on image under simple gravity. Once
            /// it shrinks below 0.99 scale it flies straight toward its landing spot and switches
            /// to the face image on overlap.
            /// </summary>
            SpriteBatch spriteBatch;
            AudioManager audioManager;
            Rectangle screenBounds;
            /// <summary>
            /// Draw-only copies of the spin and landing positions, shifted left a quarter of the
            /// screen width under vertical split screen. Movement and overlap tests use the
            /// unshifted originals.
            /// </summary>
            Vector2 coinSpinPosIfSplitScreen;
            Vector2 coinFinalPosIfSplitScreen;
            /// <summary>
            /// Rises 0.005 per frame to 1.0. It sets the coin's opacity, and the chest reads it to
            /// know when to start lowering the sound pitch.
            /// </summary>
            public float coinSpinAlpha;

            /// <summary>
            /// The same AnimatedTexture instance the chest holds for this coin, so resets done
            /// through either reference affect both.
            /// </summary>
            public AnimatedTexture coinSpin;
            string coinType; //names for sound files and treasure statics match the treasure coin names.

            //flip coin logic
            public Vector2 coinSpinPos;
            /// <summary>
            /// Phase flags: drawSpinAnim during the spin, drawCoinFlip during flight, drawCoinFinal
            /// after the coin reaches its landing spot. coinFlipSndOn makes the flip sound play
            /// once.
            /// </summary>
            public bool coinFlipSndOn = true, drawSpinAnim = true, drawCoinFlip;
            /// <summary>
            /// Velocity in pixels per frame. The physics setup seeds it and CoinMove adds gravity
            /// to it each frame.
            /// </summary>
            Vector2 coinDirection;
            float coinAngle;
            float coinPower;
            Vector2 Up;
            Matrix rotMatrix;
            /// <summary>
            /// coinScale starts at 1.0, grows by coinScaleStepUp while the coin rises and shrinks
            /// by coinScaleStepDown while it falls. Once it drops to 0.99 or below, CoinMove
            /// switches from the throw to homing.
            /// </summary>
            float coinRotation, coinScale, coinScaleStepUp, coinScaleStepDown;
            float coinRotationRate;
            /// <summary>
            /// Divides the per-frame pull of 1 px, so a factor of 6 adds 1/6 px per frame to the
            /// downward speed.
            /// </summary>
            float coinGravityFactor;
            Vector2 coinStartPos;

            public float coinFinalScale = 0.5f;
            /// <summary>
            /// Rebuilt every UpdateTreasureCoin from the unshifted positions. CoinMove uses them to
            /// decide the coin has landed.
            /// </summary>
            Rectangle coinFlipRect, coinFinalRect;
            public Vector2 coinFinalPos;
            public bool drawCoinFinal;
            Texture2D coinFinal, coinSide;

            /// <summary>
            /// Keeps references to the shared batch and textures, records the viewport size for the
            /// split-screen shift, and picks launch physics by name. A name with no matching case
            /// leaves coinScale at 0, so such a coin would skip the throw and go straight to
            /// homing.
            /// </summary>
            public treasureCoin(Game game, SpriteBatch spriteBatch, string coinType, AnimatedTexture coinSpin, Vector2 coinSpinPos,
                Texture2D coinFinal, Texture2D coinSide, Vector2 coinFinalPos)
            {
                this.spriteBatch = spriteBatch;
                this.coinType = coinType;
                this.coinSpin = coinSpin;
                this.coinSpinPos = coinSpinPos;
                this.coinFinal = coinFinal;
                this.coinSide = coinSide;
                this.coinFinalPos = coinFinalPos;

                // Measured from the viewport current at construction. The split-screen shift is a
                // quarter of this width.
                screenBounds = new Rectangle(0, 0, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height);

                audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

                // Landing box centred on coinFinalPos with the full texture size, not the
                // half-size it is drawn at. UpdateTreasureCoin rebuilds it each frame.
                coinFinalRect = new Rectangle((int)coinFinalPos.X - coinFinal.Width / 2, (int)coinFinalPos.Y - coinFinal.Height / 2, coinFinal.Width, coinFinal.Height);

                //Instantiate physics based on name
                switch(coinType)
                {
                    // The names must match exactly. SetTreasureStatics switches on the same
                    // strings.
                    case "HandShake":
                        HandShakeCoinPhysics();
                        break;
                    case "Heart":
                        HeartCoinPhysics();
                        break;
                    case "Medical":
                        MedicalCoinPhysics();
                        break;
                    case "InjuredChild":
                        InjuredChildCoinPhysics();
                        break;
                    case "ThroughDarkness":
                        ThroughDarknessCoinPhysics();
                        break;
                    case "GroupCoin":
                        GroupCoinPhysics();
                        break;
                }
            }

            /// <summary>
            /// Refreshes the draw positions and overlap boxes, then advances the coin one step and
            /// records its treasure flag. The boxes are built from the position before this frame's
            /// move, so the landing test sees the previous frame's position.
            /// </summary>
            public void UpdateTreasureCoin(GameTime gameTime)
            {
                float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Vertical split only. Any other split layout, or no split, draws at the original
                // positions.
                if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                {
                    coinSpinPosIfSplitScreen = new Vector2(coinSpinPos.X - screenBounds.Width/4, coinSpinPos.Y);
                    coinFinalPosIfSplitScreen = new Vector2(coinFinalPos.X - screenBounds.Width / 4, coinFinalPos.Y);
                }
                else
                {
                    coinSpinPosIfSplitScreen = coinSpinPos;
                    coinFinalPosIfSplitScreen = coinFinalPos;
                }

                coinFinalRect = new Rectangle((int)coinFinalPos.X - coinFinal.Width / 2, (int)coinFinalPos.Y - coinFinal.Height / 2, coinFinal.Width, coinFinal.Height);
                // The flight box uses the side texture's size around the current position. Landing
                // counts as soon as it touches the landing box.
                coinFlipRect = new Rectangle((int)coinSpinPos.X - coinSide.Width / 2, (int)coinSpinPos.Y - coinSide.Height / 2, coinSide.Width, coinSide.Height);

                CoinAnimation(coinSpin, elapsed);
                // Called every frame from the first spin frame onward, so the treasure counts as
                // earned as soon as the coin starts animating.
                SetTreasureStatics();
            }

            /// <summary>
            /// Draws whichever phases are flagged. It must be called between the caller's Begin and
            /// End on the shared batch.
            /// </summary>
            public void DrawTreasureCoin(GameTime gameTime)
            {
                if (drawSpinAnim)
                {
                    // Shadow copy: black, 15 px right and 5 px up. Its alpha runs 0.6 below the
                    // coin's, so it appears only late in the fade and peaks at 0.4.
                    coinSpin.DrawFrame(spriteBatch, new Vector2(coinSpinPosIfSplitScreen.X + 15, coinSpinPosIfSplitScreen.Y - 5), new Color(0f, 0f, 0f, coinSpinAlpha - 0.6f), 0.0f, coinScale, SpriteEffects.None, 0.0f);
                    coinSpin.DrawFrame(spriteBatch, coinSpinPosIfSplitScreen, new Color(1f, 1f, 1f, coinSpinAlpha), 0.0f, coinScale, SpriteEffects.None, 0.0f);
                }
                if (drawCoinFlip)
                {
                    // The flight image rotates about its centre by coinRotation and scales with
                    // coinScale, with the same kind of trailing shadow.
                    spriteBatch.Draw(coinSide, coinSpinPosIfSplitScreen, null, new Color(0f, 0f, 0f, coinSpinAlpha - 0.6f), coinRotation, new Vector2(coinSide.Width / 2, coinSide.Height / 2), coinScale, SpriteEffects.None, 0.0f);
                    spriteBatch.Draw(coinSide, coinSpinPosIfSplitScreen, null, new Color(1f, 1f, 1f, coinSpinAlpha), coinRotation, new Vector2(coinSide.Width / 2, coinSide.Height / 2), coinScale, SpriteEffects.None, 0.0f);
                }

                if (drawCoinFinal)
                {
                    // The final image, like the spin and flip draws, uses the split-screen
                    // shifted position.
                    spriteBatch.Draw(coinFinal, coinFinalPosIfSplitScreen, null, Color.White, 0.0f,
                        new Vector2(coinFinal.Width / 2, coinFinal.Height / 2), coinFinalScale, SpriteEffects.None, 0.0f);
                }
            }

            /// <summary>
            /// Sets the StaticGameVariables flag that matches coinType. The chest's
            /// TreasureStillCheck reads these flags to fill the grid. The group coin's name maps to
            /// TreasureGroupSave.
            /// </summary>
            private void SetTreasureStatics()
            {
                switch (coinType)
                {
                    case "HandShake":
                        StaticGameVariables.TreasureHandShake = true;
                        break;
                    case "Heart":
                        StaticGameVariables.TreasureHeart = true;
                        break;
                    case "Medical":
                        StaticGameVariables.TreasureMedical = true;
                        break;
                    case "InjuredChild":
                        StaticGameVariables.TreasureInjuredChild = true;
                        break;
                    case "ThroughDarkness":
                        StaticGameVariables.TreasureThroughDarkness = true;
                        break;
                    case "GroupCoin":
                        StaticGameVariables.TreasureGroupSave = true;
                        break;
                }
            }

            //animation handler and coin flip animation.
            private void CoinAnimation(AnimatedTexture genericAnimation, float elapsed)
            {
                // Phase switch. The spin frame time starts at 1/60 s (about 0.0167) and, once
                // alpha is full, grows 0.0003 per frame, so the flip starts about 221 frames after
                // full fade-in, roughly 420 frames after the coin appears.
                if (genericAnimation.TimePerFrame >= 0.083)
                {
                    if (coinFlipSndOn)
                    {
                        // Played once, on the first flight frame. TreasureChestReset turns the
                        // latch back on.
                        audioManager.PlaySound("Coinflip");
                        coinFlipSndOn = false;
                    }

                    // The spin animation is held and hidden from here on, while CoinMove runs
                    // every frame.
                    genericAnimation.Pause();
                    drawSpinAnim = false;
                    drawCoinFlip = true;
                    CoinMove();
                }
                else
                {
                    // Alpha rises 0.005 per frame, so full opacity takes 200 frames, and only then
                    // does the spin start slowing.
                    genericAnimation.UpdateFrame(elapsed);
                    coinAnimeFadeIn();

                    if (coinSpinAlpha >= 1.0f)
                    {
                        genericAnimation.TimePerFrame += 0.0003f;
                    }
                }
            }
            /// <summary>
            /// Two modes chosen by coinScale. Above 0.99 it runs the thrown arc: gravity, spin and
            /// a scale change that grows the coin as it rises and shrinks it as it falls. At 0.99
            /// or below it moves 10 px per frame straight at the landing spot, and the face image
            /// is shown once the boxes overlap.
            /// </summary>
            private void CoinMove()
            {
                if (coinScale <= 0.99f)
                {
                    // Heading is recomputed each frame from the current position, so the coin
                    // keeps steering toward its target.
                    float angle = GoHere(coinSpinPos, coinFinalPos);
                    Vector2 vectorDirection = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
                    coinSpinPos += (vectorDirection * 10);

                    // Only drawing changes on overlap. coinSpinPos keeps stepping toward the
                    // target on later frames, and since the coin is now hidden, this does not
                    // show.
                    if (coinFlipRect.Intersects(coinFinalRect))
                    {
                        drawCoinFlip = false;
                        drawCoinFinal = true;
                    }
                }
                else
                {
                    Vector2 gravity = new Vector2(0, 1);
                    // Hand shake example: starting Y speed -13.79 plus 1/6 per frame turns
                    // positive after about 83 frames. The scale grows to about 4.3 over that time,
                    // then takes about 56 falling frames at 0.06 to get back under 0.99.
                    coinDirection += gravity / coinGravityFactor;
                    coinSpinPos += coinDirection;

                    // The coin turns 0.2 rad per frame anticlockwise during flight.
                    coinRotation -= coinRotationRate;

                    // A positive Y speed means the coin is moving down the screen, so it shrinks
                    // while falling and grows while rising.
                    if (coinDirection.Y > 0)
                    {
                        coinScale -= coinScaleStepDown;
                    }
                    else
                    {
                        coinScale += coinScaleStepUp;
                    }
                }
            }
            /// <summary>
            /// Clamped so the alpha holds at 1.0, which the 0.083 slowdown and the chest's pitch
            /// slide both test for.
            /// </summary>
            private void coinAnimeFadeIn()
            {
                coinSpinAlpha += 0.005f;
                coinSpinAlpha = MathHelper.Clamp(coinSpinAlpha, 0.0f, 1.0f);
            }

            /**********************
             * TREASURE COIN PHYSICS *
             **********************/
            public void HandShakeCoinPhysics()
            {
                // The physics methods differ only in angle, power, gravity and shrink step. Each
                // rotates straight up (0, -1) by the angle and scales it by the power. Here 10
                // degrees gives about (0.17, -0.98) × 14 = (2.4, -13.8), a throw up and slightly
                // right.
                coinStartPos = coinSpinPos;
                coinScale = 1.0f;
                coinScaleStepUp = 0.04f;
                coinScaleStepDown = 0.06f;
                coinRotationRate = 0.2f;
                coinGravityFactor = 6.0f;

                coinAngle = MathHelper.ToRadians(10.0f);
                coinPower = 14.0f;
                Up = new Vector2(0, -1);
                rotMatrix = Matrix.CreateRotationZ(coinAngle);
                coinDirection = Vector2.Transform(Up, rotMatrix);
                coinDirection *= coinPower;
            }
            /// <summary>
            /// 360 degrees leaves the vector pointing straight up, so the heart coin rises
            /// vertically at 15 px per frame. Gravity 5 adds 0.2 per frame, so it turns downward
            /// after about 75 frames.
            /// </summary>
            public void HeartCoinPhysics()
            {
                coinStartPos = coinSpinPos;
                coinScale = 1.0f;
                coinScaleStepUp = 0.04f;
                coinScaleStepDown = 0.06f;
                coinRotationRate = 0.2f;
                coinGravityFactor = 5.0f;

                coinAngle = MathHelper.ToRadians(360.0f);
                coinPower = 15.0f;
                Up = new Vector2(0, -1);
                rotMatrix = Matrix.CreateRotationZ(coinAngle);
                coinDirection = Vector2.Transform(Up, rotMatrix);
                coinDirection *= coinPower;
            }
            /// <summary>
            /// 350 degrees tips the throw about 10 degrees left, giving roughly (-2.4, -13.8).
            /// </summary>
            public void MedicalCoinPhysics()
            {
                coinStartPos = coinSpinPos;
                coinScale = 1.0f;
                coinScaleStepUp = 0.04f;
                coinScaleStepDown = 0.06f;
                coinRotationRate = 0.2f;
                coinGravityFactor = 6.0f;

                coinAngle = MathHelper.ToRadians(350.0f);
                coinPower = 14.0f;
                Up = new Vector2(0, -1);
                rotMatrix = Matrix.CreateRotationZ(coinAngle);
                coinDirection = Vector2.Transform(Up, rotMatrix);
                coinDirection *= coinPower;
            }
            /// <summary>
            /// 9 degrees throws slightly right. The smaller shrink step of 0.05 makes the fall last
            /// longer before homing starts.
            /// </summary>
            public void InjuredChildCoinPhysics()
            {
                coinStartPos = coinSpinPos;
                coinScale = 1.0f;
                coinScaleStepUp = 0.04f;
                coinScaleStepDown = 0.05f;
                coinRotationRate = 0.2f;
                coinGravityFactor = 6.0f;

                coinAngle = MathHelper.ToRadians(9.0f);
                coinPower = 14.0f;
                Up = new Vector2(0, -1);
                rotMatrix = Matrix.CreateRotationZ(coinAngle);
                coinDirection = Vector2.Transform(Up, rotMatrix);
                coinDirection *= coinPower;
            }
            /// <summary>
            /// Straight up like the heart coin, but gravity 4 adds 0.25 per frame, so the rise from
            /// 14 px per frame ends after about 56 frames.
            /// </summary>
            public void ThroughDarknessCoinPhysics()
            {
                coinStartPos = coinSpinPos;
                coinScale = 1.0f;
                coinScaleStepUp = 0.04f;
                coinScaleStepDown = 0.06f;
                coinRotationRate = 0.2f;
                coinGravityFactor = 4.0f;

                coinAngle = MathHelper.ToRadians(360.0f);
                coinPower = 14.0f;
                Up = new Vector2(0, -1);
                rotMatrix = Matrix.CreateRotationZ(coinAngle);
                coinDirection = Vector2.Transform(Up, rotMatrix);
                coinDirection *= coinPower;
            }
            /// <summary>
            /// 351 degrees tips the throw about 9 degrees left, with the same slower 0.05 shrink as
            /// the injured child coin.
            /// </summary>
            public void GroupCoinPhysics()
            {
                coinStartPos = coinSpinPos;
                coinScale = 1.0f;
                coinScaleStepUp = 0.04f;
                coinScaleStepDown = 0.05f;
                coinRotationRate = 0.2f;
                coinGravityFactor = 6.0f;

                coinAngle = MathHelper.ToRadians(351.0f);
                coinPower = 14.0f;
                Up = new Vector2(0, -1);
                rotMatrix = Matrix.CreateRotationZ(coinAngle);
                coinDirection = Vector2.Transform(Up, rotMatrix);
                coinDirection *= coinPower;
            }


            /********
             * Move *
             ********/
            float GoHere(Vector2 startPos, Vector2 endPos)
            {
                // Returns the heading from start to end in radians, measured with screen Y
                // pointing down. For example, (100, 100) to (100, 0) gives Atan2(-100, 0) = -π/2,
                // which CoinMove turns into a step of 10 px straight up.
                float x_dif = endPos.X - startPos.X;
                float y_dif = endPos.Y - startPos.Y;
                // Atan2 handles every quadrant and a zero X difference. If the two points are
                // equal it returns 0, which would move the coin to the right.
                float angle = (float)Math.Atan2(y_dif, x_dif);

                return angle;
            }
        }
    }
}
