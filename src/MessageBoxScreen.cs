#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// A popup message box that asks the player to confirm or cancel. Select raises Accepted and
    /// closes the box; cancel closes it. ScreenManager.RemoveScreen knows this screen by its type
    /// name, so the name must stay MessageBoxScreen.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        #region Fields

        string message;
        const string acceptText = "OK";
        const string cancelText = "Cancel";

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Accepted;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageBoxScreen(string message)
        {
            this.message = message;

            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Select accepts the message and cancel closes it. Both close the box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // ControllingPlayer may be null (any player answers) or one player; the player who
            // answered is handed on to the Accepted handler.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                ExitScreen();
            }
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the message, centred over the dimmed screens below it, and the buttons that
        /// answer it.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.MenuFont;

            // Darken the screens beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;

            Vector2 acceptSize = font.MeasureString(acceptText);
            Vector2 buttonsPosition = new Vector2(viewportSize.X / 2 - acceptSize.X - 120, textPosition.Y + textSize.Y + 20);
            Vector2 cancelPosition = new Vector2(viewportSize.X / 2 + 60, buttonsPosition.Y);

            Color color = new Color(255, 255, 255, TransitionAlpha);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.DrawString(font, message, textPosition, color);

            spriteBatch.Draw(ScreenManager.ButtonA, new Vector2(buttonsPosition.X - 50, buttonsPosition.Y), color);
            spriteBatch.DrawString(font, acceptText, buttonsPosition, color);
            spriteBatch.Draw(ScreenManager.ButtonB, new Vector2(cancelPosition.X - 50, cancelPosition.Y), color);
            spriteBatch.DrawString(font, cancelText, cancelPosition, color);

            spriteBatch.End();
        }

        #endregion
    }
}
