/*
 * Draws the player into the first viewport with the first camera's transform and, when split
 * screen is on, draws it again into the second viewport with the second camera's transform.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AcidRainHeroes
{
    public partial class Player : DrawableGameComponent
    {
        public override void Draw(GameTime gameTime)
        {
            // Each viewport is set before its DrawPlayer call so that pass renders into it; with
            // split screen on, the second viewport stays active after Draw returns.
            this.GraphicsDevice.Viewport = Engine.viewPort1;
            DrawPlayer(gameTime, ScreenManager.Camera.Transform);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                this.GraphicsDevice.Viewport = Engine.viewPort2;
                DrawPlayer(gameTime, ScreenManager.Camera2.Transform);
            }

            base.Draw(gameTime);
        }
    }
}
