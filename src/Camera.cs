/*
 * Builds the 2D view matrix for world drawing from Position, rotation, Origin and scale, after
 * first letting keyboard and gamepad input change scale. Each TransformMatrix call recomputes
 * CameraRectArea, the world area the view covers, then applies zoom input only when no dialog is
 * open and the mission state is not its zero value, and finally stores and returns the matrix. One
 * overload pair serves a single player; the other also reads a second gamepad. The zoom methods
 * also tell the Binoculars object whether the zoom inputs are held.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// Builds the view transform used to draw the world, with zoom driven by player input.
    /// </summary>
    public class Camera
    {
        /// <summary>
        /// World point that lines up with the view origin; it is subtracted first in the transform.
        /// </summary>
        public Vector2 Position = new Vector2(0, 0);
        public Matrix Transform = Matrix.Identity;
   
        private Game game;
  
        Rectangle screenBounds;
        public Rectangle CameraRectArea;

        public Viewport viewPort
        {
            get;
            set;
        }

        public float scale
        {
            get;
            set;
        }
        public float rotation
        {
            get;
            set;
        }
        public Vector2 Origin
        {
            get;
            set;

        }
        public float MaxWorldScale
        {
            get;
            set;
        }
        public float MinWorldScale
        {
            get;
            set;
        }

        public Camera(Game game)
        {
            this.game = game;
            // MaxWorldScale is the lower bound and MinWorldScale the upper bound on scale, so
            // zooming in stops near 1.5 and zooming out near 0.5.
            this.MaxWorldScale = 0.5f;
            this.MinWorldScale = 1.5f;
            this.scale = 1.0f;
            screenBounds = new Rectangle(0, 0, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height);
            Origin = Vector2.Zero;
        }
        //Prepare Sprite Batch to draw with the view transform applied.
        // Breakdown of Transform:
        //
        // 1) Position copy is used
        // 2) Translated to Adjust for origin of transform representing top left of viewport vs. focal point of center of a screen.
        public Matrix TransformMatrix(GameTime gameTime, KeyboardState keyboardState,GamePadState gamePadState, Binoculars binoculars)
        {

            // Covered width and height are the viewport size divided by scale, e.g. a 1280 px
            // viewport at scale 0.5 spans 2560 world units; this overload reads Engine.viewPort1,
            // the other the graphics device viewport.
            CameraRectArea = new Rectangle((int)this.Position.X, (int)this.Position.Y, (int)(Engine.viewPort1.Width / scale), (int)(Engine.viewPort1.Height / scale));

            // Zoom input is ignored while a dialog is shown or the mission state is zero, which
            // leaves scale unchanged.
            if (GameplayScreen.DialogOn == false && (int)StaticGameStates.missionState != 0)
            {
                SetWorldScale(keyboardState, gamePadState, binoculars);
            }
           

            // Applied left to right: a world point p becomes ((p - Position) rotated, plus Origin)
            // times scale; the zero Z scale flattens any depth.
            Transform = Matrix.CreateTranslation(new Vector3(-this.Position, 0.0f)) * Matrix.CreateRotationZ(this.rotation) * Matrix.CreateTranslation(this.Origin.X, this.Origin.Y, 0) * Matrix.CreateScale(new Vector3(this.scale, this.scale, 0));
            
            return Transform;
        }
        public Matrix TransformMatrix(GameTime gameTime, KeyboardState keyboardState, GamePadState gamePadState, KeyboardState keyboardState2, GamePadState gamePadState2, Binoculars binoculars)
        {

            CameraRectArea = new Rectangle((int)this.Position.X, (int)this.Position.Y, (int)(game.GraphicsDevice.Viewport.Width / scale), (int)(game.GraphicsDevice.Viewport.Height / scale));

            if (GameplayScreen.DialogOn == false && (int)StaticGameStates.missionState != 0)
            {
                SetWorldScale(keyboardState, gamePadState, keyboardState2, gamePadState2, binoculars);
            }


            Transform = Matrix.CreateTranslation(new Vector3(-this.Position, 0.0f)) * Matrix.CreateRotationZ(this.rotation) * Matrix.CreateTranslation(this.Origin.X, this.Origin.Y, 0) * Matrix.CreateScale(new Vector3(this.scale, this.scale, 0));

            return Transform;
        }
        /// <summary>
        /// Zoom scaling should be tied to inputs on input system.
        /// </summary>
        public void SetWorldScale(KeyboardState keyboardState, GamePadState gamePadState, Binoculars binoculars)
        {
            // C, or a right trigger at 0.2 or more, zooms in by 0.01 per call, not per second,
            // until scale reaches MinWorldScale; e.g. from 1.0 it takes about 50 frames to reach
            // 1.5.
            if (!keyboardState.IsKeyDown(Keys.C) && !(gamePadState.Triggers.Right >= 0.2f))
            {
                binoculars.IsRightTriggerPressed = false;
            }
            else
            {
                binoculars.IsRightTriggerPressed = true;
                if (scale < MinWorldScale)
                {
                    scale += 0.01f;
                }
            }
            if (keyboardState.IsKeyDown(Keys.Z) || gamePadState.Triggers.Left >= 0.2f)
            {
                binoculars.IsLeftTriggerPressed = true;
                if (scale > MaxWorldScale)
                {
                    scale -= 0.01f;
                }
            }
            else
            {
                binoculars.IsLeftTriggerPressed = false;
            }
               
            // The reset to 1.0 is checked last, so X or the A button wins over any zoom applied in
            // the same call.
            if (keyboardState.IsKeyDown(Keys.X) || gamePadState.Buttons.A == ButtonState.Pressed)
            {
                scale = 1.0f;
            }
        }
        /// <summary>
        /// Works like the one-player version, except that the triggers or A button on either
        /// gamepad count.
        /// </summary>
        public void SetWorldScale(KeyboardState keyboardState, GamePadState gamePadState, KeyboardState keyboardState2, GamePadState gamePadState2, Binoculars binoculars)
        {
            if (!keyboardState.IsKeyDown(Keys.C) && !(gamePadState.Triggers.Right >= 0.2f) && !(gamePadState2.Triggers.Right >= 0.2f))
            {
                binoculars.IsRightTriggerPressed = false;
            }
            else
            {
                binoculars.IsRightTriggerPressed = true;
                if (scale < MinWorldScale)
                {
                    scale += 0.01f;
                }
            }
            if (!keyboardState.IsKeyDown(Keys.Z) && !(gamePadState.Triggers.Left >= 0.2f) && !(gamePadState2.Triggers.Left >= 0.2f))
            {
                binoculars.IsLeftTriggerPressed = false;
            }
            else
            {
                binoculars.IsLeftTriggerPressed = true;
                if (scale > MaxWorldScale)
                {
                    scale -= 0.01f;
                }
            }

            if (keyboardState.IsKeyDown(Keys.X) || gamePadState.Buttons.A == ButtonState.Pressed || gamePadState2.Buttons.A == ButtonState.Pressed)
            {
                scale = 1.0f;
            }
        }
    }
}
