using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
    class ControlScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        AudioManager audioManager;
        SpriteFont font;

        Texture2D controlScreen;

        Vector2 controlScreenOrigin;
        String ButtonString;         

        bool IsButtonAPressed = false;

        SpriteBatch spriteBatch;
        Vector2 textOrigin;
        Vector2 textPosition;
        Color color = Color.Red;

        Rectangle titleSafeArea;

        #endregion

        #region Events

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        #endregion
        
        #region Initialization
        /// <summary>
        /// Constructor 
        /// </summary>
        public ControlScreen()
        {
            this.TransitionOnTime = TimeSpan.FromSeconds(1);
            this.TransitionOffTime = TimeSpan.FromSeconds(.5);
        }

        /// <summary>
        /// Load graphics content for the menu.
        /// </summary>
        public override void LoadContent()
        {
            // The content manager is created only once, so reloading this screen reuses it instead
            // of making a second one.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
                //this is the place where the content manager for the menu is
                //given the proper content directory.
            }

            // The safe area is read when content loads, so the picture is placed for the viewport
            // size at that moment.
            titleSafeArea = ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea;

            audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));



            font = this.ScreenManager.MenuFont;
               
            controlScreen = content.Load<Texture2D>("MenuGraphics/ControlScreen");
     
            // The origin is the texture centre, so drawing at the safe-area centre centres the
            // picture; integer division drops half a pixel on odd sizes.
            controlScreenOrigin = new Vector2(controlScreen.Width / 2, controlScreen.Height / 2);
  
            ButtonString = "Continue";

            spriteBatch = this.ScreenManager.SpriteBatch;

            // Calculate the positions of the text.
            textOrigin = font.MeasureString(ButtonString) / 2;
            // The text is centred on the title-safe area horizontally and sits near its bottom,
            // raised by a quarter of the text height plus 4 pixels; a 40-pixel-tall string is
            // lifted 14 pixels above the bottom edge.
            textPosition = new Vector2(ScreenManager.titleSafeArea.Center.X, ScreenManager.titleSafeArea.Bottom - (textOrigin.Y / 2) - 4);

            // makes the text bright red!
            color = Color.Red;

            // Disable all the cinematics while in the control screen...
            ScreenManager.deathMenuCinematic.Enabled = ScreenManager.deathMenuCinematic.Visible = false;
            // All eight cinematics are switched off here, but only five are switched back on when
            // the screen closes; handShake, injuredMan and caveRun stay disabled and hidden
            // afterwards.
            ScreenManager.trackingMenuCinematic.Enabled = ScreenManager.trackingMenuCinematic.Visible = false;
            ScreenManager.kissMenuCinematic.Enabled = ScreenManager.kissMenuCinematic.Visible = false;
            ScreenManager.handShakeMenuCinematic.Enabled = ScreenManager.handShakeMenuCinematic.Visible = false;
            ScreenManager.injuredManCinematic.Enabled = ScreenManager.injuredManCinematic.Visible = false;
            ScreenManager.throughDarknessCinematic.Enabled = ScreenManager.throughDarknessCinematic.Visible = false;
            ScreenManager.caveRunCinematic.Enabled = ScreenManager.caveRunCinematic.Visible = false;
            ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = false;
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Unloading releases the control picture loaded through this screen's own content
            // manager.
            content.Unload();
        }
        #endregion



        #region Handle Input
        /// <summary>
        /// Input handler for A button since the menu will serve as
        /// a control screen before the game loads.
        /// </summary>
        public override void HandleInput(InputState input)
        {
           
            // We pass in our ControllingPlayer, which may either be null (to
            // accept input from any player) or a specific index. If we pass a null
            // controlling player, the InputState helper returns to us which player
            // actually provided the input. We pass that through to our Accepted
            // event, so it can tell which player triggered it.
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Listeners are told before the sound plays and the screen exits, so a handler can
                // still see this screen as active and know which player pressed.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                IsButtonAPressed = true;
                audioManager.PlaySound("SelectA");

               //Enable the menu cinematics again after the control screen is exited.
                ScreenManager.deathMenuCinematic.Enabled = ScreenManager.deathMenuCinematic.Visible = true;
                // Enabled and Visible are restored together so each cinematic both updates and
                // draws again once this screen is gone.
                ScreenManager.trackingMenuCinematic.Enabled = ScreenManager.trackingMenuCinematic.Visible = true;
                ScreenManager.kissMenuCinematic.Enabled = ScreenManager.kissMenuCinematic.Visible = true;
                ScreenManager.throughDarknessCinematic.Enabled = ScreenManager.throughDarknessCinematic.Visible = true;
                ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = true;

                // ExitScreen runs last, after the cinematics are restored, so they are back in
                // place while this screen transitions off over half a second.
                ExitScreen();

            }
            
            
        }
        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                               bool coveredByOtherScreen)
        {

            // Passing false for coveredByOtherScreen keeps this screen transitioning as if
            // uncovered, so it never fades out just because another screen sits above it.
            base.Update(gameTime, otherScreenHasFocus, false);
         
        }


        public override void Draw(GameTime gameTime)
        {
           //this is the color of the button title (in this case Continue)
           
           color = new Color(color.R, color.G, color.B, TransitionAlpha);

           // Every colour below carries TransitionAlpha, so the picture, text and button fade in
           // over one second and out over half a second together.
           spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);


           //draw the control screen texture in 
           spriteBatch.Draw(controlScreen, new Vector2(titleSafeArea.Center.X, titleSafeArea.Center.Y), null, new Color(255, 255, 255, TransitionAlpha), 0, controlScreenOrigin, 1, SpriteEffects.None, 0);
           //draw the Continue Button In           
           spriteBatch.DrawString(font, ButtonString, textPosition, new Color(0, 0, 0, TransitionAlpha), 0, textOrigin, 1, SpriteEffects.None, 0);

           // This flag is only ever set in the input handler and never cleared, so once pressed
           // the sunken button is drawn for the rest of the exit transition.
           if (IsButtonAPressed)
           {
               //Draw the button graphic in with a graphic that has a slightly sunken look._
               spriteBatch.Draw(ScreenManager.ButtonAPressed, new Vector2(textPosition.X - (120 + 10), textPosition.Y - (0 + 2)), null, new Color(255, 255, 255, TransitionAlpha), 0, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1, SpriteEffects.None, 0);
           }
           else
           {
               //Draw the button graphic in.
               spriteBatch.Draw(ScreenManager.ButtonA, new Vector2(textPosition.X - (120 + 10), textPosition.Y - (0 + 2)), null, new Color(255, 255, 255, TransitionAlpha), 0, new Vector2(ScreenManager.ButtonA.Width / 2, ScreenManager.ButtonA.Height / 2), 1, SpriteEffects.None, 0);

           }
           
           spriteBatch.End();
          
           
         
        }
 
    }
 
 #endregion

 
}
