/*
 * Base for menu screens: subclasses add entries to MenuEntries, and this class moves the
 * selection, forwards a choice to the chosen entry and draws the list under an animated title.
 * HandleInput plays sounds through the AudioManager service fetched in LoadContent, so LoadContent
 * must run before input is handled. Update refreshes each entry's fade and drives three
 * independent title drips, each of which waits for a random delay, grows while fading in, fades
 * out, then resets. Draw slides the list and title with the screen transition, hides some entries
 * by drawing them at scale 0, and layers the drips around the title and subtitle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace AcidRainHeroes
{
    abstract class MenuScreen : GameScreen
    {
        ContentManager content;
        AudioManager audioManager;

        enum DripState1
        {
            DripFadeIn1,
            DripFadeOut1,
            DripFalling1,
            DripReset1,

           

        }

        enum DripState2
        {
            DripFadeIn2,
            DripFalling2,
            DripReset2,
        }

        enum DripState3
        {
            DripFadeIn3,
            DripFalling3,
            DripReset3,

        }

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry;
        string menuTitle;
        string menuSubTitle;

        //GUI Stuff
        SpriteBatch spriteBatch;
        SpriteFont menuFont;
        SpriteFont titleFont;
        Viewport viewport;
        Vector2 viewportSize;
        Vector2 position;
        float transitionOffset;
        Color color;
        float menuEntriesScale;
        double time;
        float pulsate;
        Vector2 origin;
        Vector2 size;

        //Title GUI stuff
        Vector2 titlePosition;
        Rectangle titleArea;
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
        /// Base vertical scale for each drip; Draw adds the growth index, so an index of 0.5 draws
        /// a drip stretched to 0.7.
        /// </summary>
        float titleDripYStart = 0.2f;
        float titleDripIndexY1;
        float titleDripIndexY2;
        float titleDripIndexY3;
        float titleDripScaleY1;
        float titleDripScaleY2;
        float titleDripScaleY3;

        float titleDripAlpha1;
        float titleDripAlpha2;
        float titleDripAlpha3;

        /// <summary>
        /// Every Update adds the frame time to each timer whatever its state, and a reset zeroes
        /// the timer, so each delay counts from the moment its drip finished.
        /// </summary>
        float Drip1Timer;
        float Drip2Timer;
        float Drip3Timer;

        float Drip1Delay;
        /// <summary>
        /// The first delays for drips 2 and 3 are drawn once when the screen is built; later delays
        /// come from the reset methods, which use their own ranges.
        /// </summary>
        float Drip2Delay = Engine.Random.Next(1, 3);
        float Drip3Delay = Engine.Random.Next(2, 5);


        /// <summary>
        /// These have no initialiser, so each starts at its first member, the waiting state.
        /// </summary>
        DripState1 dripState1 ; 
        DripState2 dripState2 ;
        DripState3 dripState3 ;

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        public MenuScreen(string menuTitle, string menuSubTitle)
        {
            this.menuTitle = menuTitle;
            this.menuSubTitle = menuSubTitle;

            // One second each way for the transition that Draw uses to slide the menu and the
            // title.
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(1.0); 
        }

        public override void LoadContent()
        {
            // Created only once and then kept, so loading content again reuses the same manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Casts the registered AudioManager service, which HandleInput uses for its sounds.
            audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));

            titleArea = new Rectangle(0, 0, ScreenManager.Game.GraphicsDevice.Viewport.Width, ScreenManager.Game.GraphicsDevice.Viewport.Height);

            spriteBatch = ScreenManager.SpriteBatch;
            menuFont = ScreenManager.MenuFont;
            titleFont = ScreenManager.TitleFont;
            viewport = ScreenManager.GraphicsDevice.Viewport;
            viewportSize = new Vector2(viewport.Width, viewport.Height);

            titleText = content.Load<Texture2D>("MenuGraphics/AcidRainTitleText");
            titleTextPos = new Vector2(200, titleArea.Center.Y - 100);
            titleTextDrip1 = content.Load<Texture2D>("MenuGraphics/TitleTextDrips1");
            titleTextDrip2 = content.Load<Texture2D>("MenuGraphics/TitleTextDrips2");
            titleTextDrip3 = content.Load<Texture2D>("MenuGraphics/TitleTextDrips3");

            titleScreenSourceRect = new Rectangle(0, 0, titleText.Width, titleText.Height);

            titleTextDripPos = new Vector2(200, titleArea.Center.Y - 10);

            subTitleText = content.Load<Texture2D>("MenuGraphics/AcidRainHeroesSubTitle");
            subTitleTextPos = new Vector2(260, titleArea.Center.Y + 60);
            subTitleRect = new Rectangle((int)subTitleTextPos.X, (int)subTitleTextPos.Y, subTitleText.Width, subTitleText.Height); 

            base.LoadContent(); 
        }

        public override void HandleInput(InputState input)
        {
            // Move to the previous menu entry?
            if (input.IsMenuUp(ControllingPlayer))
            {
               
                selectedEntry--;
                // The selection wraps: with 3 entries, moving up from entry 0 selects entry 2, and
                // moving down from entry 2 selects entry 0.
                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
                audioManager.PlaySound("MenuScroll"); 
               
            }

            // Move to the next menu entry?
            if (input.IsMenuDown(ControllingPlayer))
            {

                selectedEntry++;
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
                audioManager.PlaySound("MenuScroll"); 
               
            }

            PlayerIndex playerIndex;

            
            // Accept or cancel the menu? We pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry and OnCancel, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                audioManager.PlaySound("SelectA");
                // Choosing an entry puts drip 1 into DripFadeOut1, which makes Update call
                // AllDripsDown every frame; nothing in this class moves drip 1 out of that state,
                // so it stops cycling.
                dripState1 = DripState1.DripFadeOut1;

                OnSelectEntry(selectedEntry, playerIndex);

            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
               
                OnCancel(playerIndex);
            }
        }


        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // Forwards the choice to the entry at selectedEntry, which raises its own Selected
            // event for whatever handlers the subclass attached.
            menuEntries[selectedEntry].OnSelectEntry(playerIndex);
        }


        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            // By default cancelling just closes the screen; subclasses may override this.
            ExitScreen();
        }


        /// <summary>
        /// Has the EventHandler shape, so a menu entry's Selected event can be wired straight to
        /// cancelling.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            float delta = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; ++i)
            {
                // Outside trial mode the unlock entry is removed, and i-- keeps the loop on the
                // entry that slid into its slot.
                if (!Guide.IsTrialMode && menuEntries[i].Text == "Unlock Game 80 pts")
                {
                    menuEntries.RemoveAt(i--);
                    continue;

                }



                // An entry counts as selected for its fade only while the screen is active and
                // only at selectedEntry.
                bool isSelected = IsActive && (i == selectedEntry);
                menuEntries[i].Update(this, isSelected, gameTime);
            }

            Drip1Timer += delta;
            Drip2Timer += delta;
            Drip3Timer += delta;

            // This check runs before the per-drip steps, so drips 2 and 3 still take their own
            // falling step in the same Update while all three alphas are being pulled down.
            if (dripState1 == DripState1.DripFadeOut1)
            {
                AllDripsDown(); 
            }

            // A waiting drip starts falling once its timer reaches its delay; Drip1Delay starts at
            // 0, so drip 1 falls on the first Update.
            if (dripState1 == DripState1.DripFadeIn1 && Drip1Timer >= Drip1Delay)
            {
                dripState1 = DripState1.DripFalling1;
               
            }

            if (dripState2 == DripState2.DripFadeIn2 && Drip2Timer >= Drip2Delay)
            {
                dripState2 = DripState2.DripFalling2;
            }

            if (dripState3 == DripState3.DripFadeIn3 && Drip3Timer >= Drip3Delay)
            {
                dripState3 = DripState3.DripFalling3;
            }
            
            if (dripState1 == DripState1.DripFalling1)
            {
                DripFalling1();

            }
            if (dripState2 == DripState2.DripFalling2)
            {
                DripFalling2();

            }
            if (dripState3 == DripState3.DripFalling3)
            {
                DripFalling3();

            }




        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            position = new Vector2(viewport.X / 2, viewportSize.Y * .55f);
            // Squaring the transition position eases the slide: at 0.5 the offset is 0.25, which
            // pushes the list 64 pixels down while transitioning on and 128 while transitioning
            // off.
            transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                position.Y += transitionOffset * 256;
            else
                position.Y += transitionOffset * 512;

            // Draw each menu entry in turn.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            for (int i = 0; i < menuEntries.Count; ++i)
            {
                
               
                color = ScreenManager.Color;
                // Colour and scale are reset for each entry, so the selected entry's orange and
                // pulse don't carry over to the next one.
                menuEntriesScale = .8f;

                if (IsActive && (i == selectedEntry))
                {
                    // Pulsate the size of the selected menu entry.
                    
                    time = gameTime.TotalGameTime.TotalSeconds; 

                    pulsate = (float)Math.Sin(time * 6) + 1; 

                    color = Color.Orange;
                  
                    // pulsate spans 0 to 2, so the selected entry's scale swings between 0.8 and
                    // 0.9.
                    menuEntriesScale += pulsate * 0.05f; 


                }

                // Modify the alpha to fade text out during transitions.
                color = new Color(color.R, color.G, color.B, TransitionAlpha);


                //Setup origin to that of font height / 2 


                origin = new Vector2(0, menuFont.LineSpacing / 2);

                size = menuFont.MeasureString(menuEntries[i].Text);

                // Centres the scaled text: on a 1280-wide screen, a 200-pixel string at scale 0.8
                // starts at 640 - 80 = 560.
                position.X = (viewportSize.X / 2f) - ((size.X / 2f) * menuEntriesScale); 

                if (Guide.IsTrialMode)
                {
                    if (menuEntries[i].Text == "Credits")
                    {
                        // In trial mode Credits is drawn at scale 0, and the entries after it move
                        // up by half the line spacing plus 15 pixels.
                        menuEntriesScale = 0f;  
                        position.Y -= (origin.Y + 15); 
                    }
                }
                // draw text, centered on the middle of each line.

                if (menuEntries[i].Text == "Load Game")
                {
                  
                    // Load Game is shown only when a save device exists, autosave is on and the
                    // save file is present; otherwise it is drawn at scale 0 but still takes up
                    // its line.
                    if (Engine.SaveDevice != null && StaticGameVariables.IsAutoSave == true)
                    {

                        if (!Engine.SaveDevice.FileExists(Engine.FileName))
                        {
                            menuEntriesScale = 0f; 
                        }
                    }
                    else
                    {
                        menuEntriesScale = 0f; 
                    }
                }

                // A grey copy one pixel right and down acts as a drop shadow, and both copies sit
                // 20 pixels above the line position.
                spriteBatch.DrawString(menuFont, menuEntries[i].Text, new Vector2(position.X + 1, position.Y + 1 - 20), new Color(99, 99, 99, TransitionAlpha), 0, origin, menuEntriesScale, SpriteEffects.None, 0);
                spriteBatch.DrawString(menuFont, menuEntries[i].Text, new Vector2(position.X, position.Y - 20), color, 0, origin, menuEntriesScale, SpriteEffects.None, 0);
               
                
                // Entries are spaced 10 pixels closer together than the font's line spacing.
                position.Y += menuFont.LineSpacing - 10;
                

            }
            //draw title

            titlePosition = new Vector2(viewportSize.X / 2f, viewportSize.Y * .11f);

            // Raises the title as the transition advances: on a 720-pixel-high screen the title
            // sits at 79.2, and at a TransitionPosition of 0.5 it rises by a quarter to 59.4.
            titlePosition.Y -= (float)Math.Pow(TransitionPosition, 2) * titlePosition.Y;

            
           spriteBatch.Draw(titleText, titlePosition, null, new Color(255, 255, 255, TransitionAlpha), 0f, new Vector2(titleText.Width / 2, titleText.Height / 2), .6f, SpriteEffects.None, 0);
           
            titleDripScaleY1 = titleDripYStart + titleDripIndexY1;
            // Drips hang from their top-left corner, 260 pixels left of the title centre and 20
            // pixels below it, so only their length grows; their alpha comes from the drip cycle,
            // not from TransitionAlpha.
            spriteBatch.Draw(titleTextDrip1, new Vector2(titlePosition.X - 260, titlePosition.Y + 20), null, new Color(1f, 1f, 1f, titleDripAlpha1), 0f, new Vector2(0, 0), new Vector2(.6f, titleDripScaleY1), SpriteEffects.None, 0);

            titleDripScaleY2 = titleDripYStart + titleDripIndexY2;
            spriteBatch.Draw(titleTextDrip2, new Vector2(titlePosition.X - 260, titlePosition.Y + 20), null, new Color(1f, 1f, 1f, titleDripAlpha2), 0f, new Vector2(0, 0), new Vector2(.6f, titleDripScaleY2), SpriteEffects.None, 0);

            // Drawn between drips 2 and 3; with Deferred sorting, later draws cover earlier ones,
            // so drip 3 lies over the subtitle and drips 1 and 2 lie under it.
            spriteBatch.Draw(subTitleText, new Vector2(titlePosition.X, titlePosition.Y + 60), null, new Color(255, 255, 255, TransitionAlpha), 0f, new Vector2(subTitleText.Width / 2, subTitleText.Height / 2), .6f, SpriteEffects.None, 0);

            titleDripScaleY3 = titleDripYStart + titleDripIndexY3;
            spriteBatch.Draw(titleTextDrip3, new Vector2(titlePosition.X - 260, titlePosition.Y + 20), null, new Color(1f, 1f, 1f, titleDripAlpha3), 0f, new Vector2(0, 0), new Vector2(.6f, titleDripScaleY3), SpriteEffects.None, 0);




            spriteBatch.End();
        }
       
        /// <summary>
        /// One update of falling drip 1: it lengthens by a random step, fades in by 0.04 per update
        /// until its length reaches the Engine.Random.Next(1, 2) threshold, then fades out by 0.01
        /// per update, which takes about 100 updates from full, and once it is transparent it
        /// resets and goes back to waiting.
        /// </summary>
        void DripFalling1()
        {
            titleDripIndexY1 += Engine.RandomBetween(.005f, .01f);
            if (titleDripIndexY1 >= Engine.Random.Next(1, 2))
            {
                // The alpha is clamped before each step, so the stored value can sit slightly
                // below 0 for one update; the <= 0 check catches that.
                titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0, 1); 
                titleDripAlpha1 -= .01f;
                if (titleDripAlpha1 <= 0)
                {
                    TitleDripReset1();
                    dripState1 = DripState1.DripFadeIn1;
                  
                }
            }
            else
            {
                titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0, 1);
                titleDripAlpha1 += .04f;
            }



        }

        /// <summary>
        /// Runs the same cycle as DripFalling1 for the second drip, using its own reset and state.
        /// </summary>
        void DripFalling2()
        {
            titleDripIndexY2 += Engine.RandomBetween(.005f, .01f);
            if (titleDripIndexY2 >= Engine.Random.Next(1, 2))
            {
                titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0, 1);
                titleDripAlpha2 -= .01f;
                if (titleDripAlpha2 <= 0)
                {
                    TitleDripReset2();
                    dripState2 = DripState2.DripFadeIn2;
                }
            }
            else
            {
                titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0, 1);
                titleDripAlpha2 += .04f;
            }



        }

        /// <summary>
        /// Runs the same cycle as DripFalling1 for the third drip, using its own reset and state.
        /// </summary>
        void DripFalling3()
        {
            titleDripIndexY3 += Engine.RandomBetween(.005f, .01f);
            if (titleDripIndexY3 >= Engine.Random.Next(1, 2))
            {
                titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0, 1);
                titleDripAlpha3 -= .01f;
                if (titleDripAlpha3 <= 0)
                {
                    TitleDripReset3();
                    dripState3 = DripState3.DripFadeIn3;
                }
            }
            else
            {
                titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0, 1);
                titleDripAlpha3 += .04f;
            }



        }

        void TitleDripReset1()
        {
            titleDripAlpha1 = 0;
            titleDripIndexY1 = 0;
            Drip1Timer = 0;
            // Drip 1's next wait comes from Engine.Random.Next(1, 3), counted in seconds because
            // the timer adds seconds.
            Drip1Delay = Engine.Random.Next(1,3);  
        }

        void TitleDripReset2()
        {
            titleDripAlpha2 = 0;
            titleDripIndexY2 = 0;
            Drip2Timer = 0;
            // Drip 2 draws its next wait from Engine.Random.Next(1, 2), a different range from its
            // first delay.
            Drip2Delay = Engine.Random.Next(1, 2);
        }

        void TitleDripReset3()
        {
            titleDripAlpha3 = 0;
            titleDripIndexY3 = 0;
            Drip3Timer = 0;
            // Drip 3 draws its next wait from Engine.Random.Next(2, 4), a different range from its
            // first delay.
            Drip3Delay = Engine.Random.Next(2, 4);
        }

        void AllDripsDown()
        {
            // Each alpha drops by 0.1 and is clamped to 0 to 1, so a fully visible drip fades out
            // in ten updates unless its own falling step adds alpha back.
            titleDripAlpha1 -= .1f;
            titleDripAlpha1 = MathHelper.Clamp(titleDripAlpha1, 0, 1);

            titleDripAlpha2 -= .1f;
            titleDripAlpha2 = MathHelper.Clamp(titleDripAlpha2, 0, 1);

            titleDripAlpha3 -= .1f;
            titleDripAlpha3 = MathHelper.Clamp(titleDripAlpha3, 0, 1);

            
        }
    }
}
