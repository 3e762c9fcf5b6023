/*
 * Shows a full-screen quotation page before the main menu. LoadContent fixes the text lines,
 * measures them and caches the layout; Draw renders them every frame with a drop shadow and a
 * Continue prompt; HandleInput waits for a menu-select press. On that press it raises Accepted,
 * plays a sound, adds a BackgroundScreen and a MainMenuScreen, switches the prompt icon to its
 * pressed image and exits. All text and the icon use TransitionAlpha as their alpha, so the page
 * fades in and out over the one-second transitions. LoadContent must run before Draw, which
 * depends on the font, positions and origins it caches.
 */
#region Using Statements

using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace AcidRainHeroes
{
	class HeroDefinedScreen : GameScreen
	{
		/// <summary>
		/// Raised with the index of the player who pressed select, before the next screens are
		/// added.
		/// </summary>
		public event EventHandler<PlayerIndexEventArgs> Accepted;

		#region Fields

		ContentManager content;

		AudioManager audioManager;

		string ButtonString;

		/// <summary>
		/// Chooses the button image in Draw; it becomes true on the select press and is never
		/// reset, so the pressed image shows while the screen fades out.
		/// </summary>
		bool IsButtonAPressed = false;

		SpriteBatch spriteBatch;
		SpriteFont font;
		/// <summary>
		/// Half the measured size of the prompt text, used as its draw origin so the text is
		/// centred on textPosition.
		/// </summary>
		Vector2 textOrigin;
		Vector2 textPosition;
		/// <summary>
		/// Draw uses only its X, the horizontal centre of the title-safe area, and gives each line
		/// its own Y.
		/// </summary>
		Vector2 titlePosition;

		/// <summary>
		/// Half of each line's measured size, used as its draw origin so every line is centred
		/// horizontally on titlePosition.X.
		/// </summary>
		Vector2 titleOrigin1;
		Vector2 titleOrigin2;
		Vector2 titleOrigin3;
		Vector2 titleOrigin4;
		Vector2 titleOrigin5;
		Vector2 titleOrigin6;
		Vector2 titleOrigin7;
		Vector2 titleOrigin8;
		Color color;
		/// <summary>
		/// Taken from the viewport and used for the vertical placement of the quote lines, while
		/// textPosition and titlePosition come from ScreenManager.titleSafeArea.
		/// </summary>
		Rectangle titleSafeArea;
		string heroDefined1, heroDefined2, heroDefined3, heroDefined4, heroDefined5, heroDefined6, heroDefined7, heroDefined8;
		#endregion

		#region Initialization


		/// <summary>
		/// Constructor.
		/// </summary>
		public HeroDefinedScreen()
		{
			TransitionOnTime = TimeSpan.FromSeconds(1.0);
			TransitionOffTime = TimeSpan.FromSeconds(1.0);
		}


		/// <summary>
		/// Loads graphics content for this screen.
		/// </summary>
		public override void LoadContent()
		{
			if (content == null)
			{
				content = new ContentManager(ScreenManager.Game.Services, "Content");
			}
			titleSafeArea = ScreenManager.Game.GraphicsDevice.Viewport.TitleSafeArea;
			// Fetched from the game services; HandleInput calls it without a null check.
			audioManager = (AudioManager)ScreenManager.Game.Services.GetService(typeof(AudioManager));

			ButtonString = "Continue";

			heroDefined1 = "I do not believe in fate or predestination.";
			heroDefined2 = "The Hero creates his own path.";
			heroDefined3 = "He is an ordinary man";
			heroDefined4 = "set upon by extraordinary circumstances.";
			heroDefined5 = "The path he chooses is often";
			heroDefined6 = "the most difficult and the most dangerous.";
			heroDefined7 = " Yusuke YoshiMoto, Essay (1823)";
			heroDefined8 = "A Hero's strength is often forged in friendship.";
			spriteBatch = ScreenManager.SpriteBatch;
			font = ScreenManager.MenuFont;
			// Example: if the label measures 120 by 40, textOrigin is (60, 20) and the prompt
			// centre sits 14 pixels above the bottom of the safe area (20 / 2 + 4).
			textOrigin = font.MeasureString(ButtonString) / 2;
			textPosition = new Vector2(ScreenManager.titleSafeArea.Center.X, ScreenManager.titleSafeArea.Bottom - textOrigin.Y / 2 - 4);
			titlePosition = new Vector2(ScreenManager.titleSafeArea.Center.X, 0);
			titleOrigin1 = font.MeasureString(heroDefined1)/2;
			titleOrigin2 = font.MeasureString(heroDefined2)/2;
			titleOrigin3 = font.MeasureString(heroDefined3)/2;
			titleOrigin4 = font.MeasureString(heroDefined4)/2;
			titleOrigin5 = font.MeasureString(heroDefined5)/2;
			titleOrigin6 = font.MeasureString(heroDefined6)/2;
			titleOrigin7 = font.MeasureString(heroDefined7)/2;
			titleOrigin8 = font.MeasureString(heroDefined8)/2;
			color = ScreenManager.Color;
			// This screen leaves the smoke on; BackgroundScreen, added on select, also enables it
			// and turns it off in its UnloadContent.
			ScreenManager.fullScreenSmoke.Enabled = ScreenManager.fullScreenSmoke.Visible = true;
		}


		/// <summary>
		/// Responds to user input, continuing to the main menu.
		/// </summary>
		public override void HandleInput(InputState input)
		{
			PlayerIndex playerIndex;

			// We pass in our ControllingPlayer, which may either be null (to
			// accept input from any player) or a specific index. If we pass a null
			// controlling player, the InputState helper returns to us which player
			// actually provided the input. We pass that through to our Accepted
			// event, so it can tell which player triggered it.
			if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
			{
				// Raise the accepted event, then exit the screen.
				if (Accepted != null)
					Accepted(this, new PlayerIndexEventArgs(playerIndex));
				audioManager.PlaySound("SelectA");
				// Both screens are added before ExitScreen, so they already exist while this page
				// is still transitioning off.
				ScreenManager.AddScreen(new BackgroundScreen(), null);
				ScreenManager.AddScreen(new MainMenuScreen(), null);
				IsButtonAPressed = true;
				ExitScreen();
			
			}
		}

		public override void UnloadContent()
		{
		}
		/// <summary>
		/// Updates the screen.
		/// </summary>
		public override void Update(GameTime gameTime, bool otherScreenHasFocus,
													   bool coveredByOtherScreen)
		{
			// Passing false for coveredByOtherScreen keeps the base logic from treating this page
			// as covered by the screens added on select.
			base.Update(gameTime, otherScreenHasFocus, false);
		}


		/// <summary>
		/// Draws the screen.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			// Only the alpha is replaced; RGB comes from ScreenManager.Color, read once in
			// LoadContent.
			color = new Color(color.R, color.G, color.B, TransitionAlpha);

			spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

			// Every line is drawn twice, a black copy one pixel right and down and then the
			// coloured text, so the black copy shows as a shadow beneath it.
			spriteBatch.DrawString(font, heroDefined1, new Vector2(titlePosition.X + 1, titleSafeArea.Top + 31),
					new Color((byte)0, (byte)0, (byte)0,
					TransitionAlpha), 0, titleOrigin1, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined1, new Vector2(titlePosition.X, titleSafeArea.Top + 30),
					color, 0, titleOrigin1, 1, SpriteEffects.None, 0);

			spriteBatch.DrawString(font, heroDefined2, new Vector2(titlePosition.X + 1, titleSafeArea.Top + 81),
				new Color((byte)0, (byte)0, (byte)0,
				TransitionAlpha), 0, titleOrigin2, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined2, new Vector2(titlePosition.X, titleSafeArea.Top + 80),
				color, 0, titleOrigin2, 1, SpriteEffects.None, 0);

			// Lines sit in pairs 50 pixels apart, with gaps of 70 to 75 pixels between pairs (30,
			// 80, 155, 205, 275, 325, 395 below the safe-area top).
			spriteBatch.DrawString(font, heroDefined3, new Vector2(titlePosition.X + 1, titleSafeArea.Top + 156),
				new Color((byte)0, (byte)0, (byte)0,
				TransitionAlpha), 0, titleOrigin3, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined3, new Vector2(titlePosition.X, titleSafeArea.Top + 155),
				color, 0, titleOrigin3, 1, SpriteEffects.None, 0);

			spriteBatch.DrawString(font, heroDefined4, new Vector2(titlePosition.X + 1, titleSafeArea.Top + 206),
				new Color((byte)0, (byte)0, (byte)0,
				TransitionAlpha), 0, titleOrigin4, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined4, new Vector2(titlePosition.X, titleSafeArea.Top + 205),
				color, 0, titleOrigin4, 1, SpriteEffects.None, 0);

			spriteBatch.DrawString(font, heroDefined5, new Vector2(titlePosition.X + 1, titleSafeArea.Top + 276),
				new Color((byte)0, (byte)0, (byte)0,
				TransitionAlpha), 0, titleOrigin5, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined5, new Vector2(titlePosition.X, titleSafeArea.Top + 275),
				color, 0, titleOrigin5, 1, SpriteEffects.None, 0);

			spriteBatch.DrawString(font, heroDefined6, new Vector2(titlePosition.X + 1, titleSafeArea.Top + 326),
				new Color((byte)0, (byte)0, (byte)0,
				TransitionAlpha), 0, titleOrigin6, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined6, new Vector2(titlePosition.X, titleSafeArea.Top + 325),
				color, 0, titleOrigin6, 1, SpriteEffects.None, 0);

			spriteBatch.DrawString(font, heroDefined8, new Vector2(titlePosition.X + 1, titleSafeArea.Top + 396),
				new Color((byte)0, (byte)0, (byte)0,
				TransitionAlpha), 0, titleOrigin8, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined8, new Vector2(titlePosition.X, titleSafeArea.Top + 395),
				color, 0, titleOrigin8, 1, SpriteEffects.None, 0);

			// Unlike the lines above, heroDefined7 is anchored to the bottom of the safe area, 80
			// pixels up.
			spriteBatch.DrawString(font, heroDefined7, new Vector2(titlePosition.X + 1, titleSafeArea.Bottom - 81),
		new Color((byte)0, (byte)0, (byte)0,
		TransitionAlpha), 0, titleOrigin7, 1, SpriteEffects.None, 0);
			spriteBatch.DrawString(font, heroDefined7, new Vector2(titlePosition.X, titleSafeArea.Bottom - 80),
				color, 0, titleOrigin7, 1, SpriteEffects.None, 0);

			// The prompt label is drawn only in black, with no coloured copy on top.
			spriteBatch.DrawString(font, ButtonString, textPosition,
				new Color((byte)0, (byte)0, (byte)0,
				TransitionAlpha), 0, textOrigin, 1, SpriteEffects.None, 0);
			// The two checks are exclusive, so exactly one button image is drawn each frame.
			if (IsButtonAPressed)
			{
				// The image sits 130 pixels left of and 2 pixels above the prompt centre; both
				// images use ButtonA's size for their origin.
				spriteBatch.Draw(ScreenManager.ButtonAPressed, new Vector2(textPosition.X - 130, textPosition.Y - 2), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0, new Vector2((float)(ScreenManager.ButtonA.Width / 2), (float)(ScreenManager.ButtonA.Height / 2)), 1, SpriteEffects.None, 0);
			}
			if(!IsButtonAPressed)
			{
				spriteBatch.Draw(ScreenManager.ButtonA, new Vector2(textPosition.X - 130, textPosition.Y - 2), null, new Color((byte)255, (byte)255, (byte)255, TransitionAlpha), 0, new Vector2((float)(ScreenManager.ButtonA.Width / 2), (float)(ScreenManager.ButtonA.Height / 2)), 1, SpriteEffects.None, 0);
			}

			spriteBatch.End();
		}

		#endregion
	}
}
