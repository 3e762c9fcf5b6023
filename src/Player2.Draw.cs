/*
 * Draws the second player once for each view that shows it: in split screen into both viewports
 * with each view's camera transform, otherwise into the first viewport only when two players are
 * active.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace AcidRainHeroes
{
    using Keys = Microsoft.Xna.Framework.Input.Keys;

    public partial class Player2 : DrawableGameComponent
    {
		/// <summary>Called every time the screen needs to be re-drawn
		/// <param name="gameTime">GameTime object</param>
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			if (StaticGameVariables.IsSplitScreenOn)
			{
				GraphicsDevice.Viewport = Engine.viewPort2;
                DrawPlayer(gameTime, ScreenManager.Camera2.Transform);

				// Drawing into viewPort1 last leaves that viewport set on the device when Draw
				// returns.
				GraphicsDevice.Viewport = Engine.viewPort1;
                DrawPlayer(gameTime, ScreenManager.Camera.Transform);              
			}
			else if (StaticGameVariables.Is2Player)
			{
				// With neither flag set, the player is not drawn at all.
				GraphicsDevice.Viewport = Engine.viewPort1;
                DrawPlayer(gameTime, ScreenManager.Camera.Transform);
			}

			// This must come after all other drawing
			base.Draw(gameTime);
		}
    }
}
