/*
 * Draws a pointing-hand sprite above the second player that turns toward the helicopter, an actor
 * or the pick-up zone, and fades in and out. Other code sets the public handState and HandIsOn.
 * Each Update turns theHandOrientation a bounded step toward the chosen target through TurnToFace
 * and WrapAngle, moves the alpha values, picks a vertical flip and advances the animation. Draw
 * then picks the viewport and camera by split-screen state, and DrawHand renders a shadow copy and
 * the hand from those values. LoadContent must run before Update or Draw, because theHand is
 * created there.
 */
#region Using Statements

using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// A DrawableGameComponent to manager the move-to-hover sprite
    /// </summary>
    public class TheHand2 : DrawableGameComponent
    {
        private SpriteBatch spriteBatch;
        private ContentManager content;

        #region Global Varibles
        Helicopter helicopter;
        ActorManager actorManager;

        public enum HandState { Off, PointToChopper, PointToActor, PointToPickUpZone };
        /// <summary>
        /// Chooses the target in Update; the Off state also starts the fade-out that finally
        /// disables this component.
        /// </summary>
        public HandState handState = HandState.Off;

        //the hand sprite
        AnimatedTexture theHand;
        Vector2 actorPos = Vector2.Zero;
        /// <summary>
        /// Largest turn in radians per Update call; it does not scale with elapsed time.
        /// </summary>
        float theHandTurnSpeed = 0.3f;
        float theHandOrientation;
        public float handScale = 1.0f;
        SpriteEffects flip;
        public float handTrans;
        float handShadowTrans;
        /// <summary>
        /// While true, every Update raises the alpha; the Off state clears it.
        /// </summary>
        public bool HandIsOn = false;

        #endregion

        public TheHand2(Game game, Helicopter helicopter, ActorManager actorManager)
            : base(game)
        {
            this.helicopter = helicopter;
            this.actorManager = actorManager;
            // Both services must already be registered with the game, or these fields end up null.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            Vector2 handOrigin = new Vector2(64, 29.5f);
            theHand = new AnimatedTexture(handOrigin, theHandOrientation, 1.0f);
            theHand.Load(content, "HUD/TheHand", 30, 30, 170, 88);
            

            // Both alphas start at zero, so the hand stays invisible until FadeIn has run for some
            // frames.
            handTrans = 0.0f;
            handShadowTrans = 0.0f;
            base.LoadContent();
        }

        public void PlayHandAnimation()
        {
            theHand.Play();
        }

        public void PauseHandAnimation()
        {
            theHand.Pause();
        }


        public override void Update(GameTime gameTime)
        {
            float timer = (float)gameTime.ElapsedGameTime.TotalSeconds;

            switch (handState)
            {
                #region case - Point To Chopper
                case HandState.PointToChopper:

                    theHandOrientation = TurnToFace(Player2.PlayerPos, helicopter.heliPos,
                   theHandOrientation, theHandTurnSpeed);
                    break;
                #endregion

                #region case - Point To Actor
                case HandState.PointToActor:

                    // Each pass overwrites actorPos, so the hand points at the last actor in the
                    // list; with an empty list it keeps the previous target.
                    for (int i = 0; i < actorManager.actorList.Count; i++)
                    {
                        actorPos = actorManager.actorList[i].actorPos;
                    }

                    theHandOrientation = TurnToFace(Player2.PlayerPos,actorPos,
                   theHandOrientation, theHandTurnSpeed);
                    break;
                #endregion

                #region case - Point To PickUp Zone
                case HandState.PointToPickUpZone:

                    theHandOrientation = TurnToFace(Player2.PlayerPos, 
                        new Vector2(Terrain.pickUpZoneCollisionRect.Center.X, Terrain.pickUpZoneCollisionRect.Center.Y),
                   theHandOrientation, theHandTurnSpeed);
                    break;
                #endregion

                #region case - Off
                case HandState.Off:
                    HandIsOn = false;
                    FadeOut();
                    break;
                #endregion
            }

            if (HandIsOn)
            {
                FadeIn();
            }

            // Beyond about ±π/2 the hand points leftward, so it is flipped vertically to stay
            // upright; for example 2.0 rad flips, 1.0 does not.
            if (theHandOrientation > 1.57 || theHandOrientation < -1.57)
            {
                flip = SpriteEffects.FlipVertically;
            }

            else
            {
                flip = SpriteEffects.None;
            }

            // Animate the hand
            theHand.UpdateFrame(timer);

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // The viewport has to be set before drawing so the camera matrix maps into the
            // matching half or full screen.
            if (StaticGameVariables.IsSplitScreenOn)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawHand(gameTime, ScreenManager.Camera2.Transform);
            }
            else
            {
                GraphicsDevice.Viewport = Engine.viewPort1;
                DrawHand(gameTime, ScreenManager.Camera.Transform);
            }
             
            base.Draw(gameTime);
        }

        public void DrawHand(GameTime gameTime, Matrix camera)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, camera);

            // The shadow is drawn first, in black at double scale, offset right and higher, so
            // that in Deferred mode the hand drawn next lies on top of it.
            theHand.DrawFrame(spriteBatch, new Vector2((float)Player2.PlayerPos.X + 90, (float)Player2.PlayerPos.Y -220), new Color(0.0f, 0.0f, 0.0f, handShadowTrans), theHandOrientation,
            handScale+handScale, flip, 0f);


            theHand.DrawFrame(spriteBatch, new Vector2((float)Player2.PlayerPos.X, (float)Player2.PlayerPos.Y - 200), new Color(1f, 1f, 1f, handTrans), theHandOrientation,
               handScale, flip, 0f);

            spriteBatch.End();
        }

        static float TurnToFace(Vector2 position, Vector2 faceThis,
                        float currentAngle, float turnSpeed)
        {   
            //Get the X and Y positions
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            // Assumes the texture is facing to the right.
            float desiredAngle = (float)Math.Atan2(
                y,
                x);

            // Wrapping makes the hand turn the short way round. Example: current 3.0, desired -3.0
            // gives -6.0, wrapped to about 0.28; that is within 0.3, and 3.28 wraps back to -3.0.
            float difference = WrapAngle(desiredAngle - currentAngle);

            // Limits each call to at most turnSpeed radians either way, so the hand swings
            // gradually instead of snapping.
            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return WrapAngle(currentAngle + difference);

        }

        private static float WrapAngle(float radians)
        {
            // Adds or removes whole turns until the angle lies in [-π, π].
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }

        private void FadeIn()
        {
            if (handTrans<1.0f)
            {
                // At 0.02 per call, a full fade from 0 to 1 takes 50 Update calls.
                handTrans += 0.02f;
               handShadowTrans += 0.02f;
               handTrans = MathHelper.Clamp(handTrans, 0.0f, 1.0f);
               // The shadow value is recomputed from handTrans, so it follows the hand alpha but
               // stops at 0.3; a hand alpha of 0.5 gives a shadow of 0.3.
               handShadowTrans = MathHelper.Clamp(handTrans, 0.0f, 0.3f);
            }
        }
        private void FadeOut()
        {
            if (handTrans > 0.0f)
            {
                this.handTrans -= 0.02f;
                this.handShadowTrans -= 0.02f;
                // Clamping to exactly zero lets the next call reach the else branch despite float
                // rounding of the 0.02 steps.
                this.handTrans = MathHelper.Clamp(handTrans, 0.0f, 1.0f);
                this.handShadowTrans = MathHelper.Clamp(handTrans, 0.0f, 0.3f);

            }
            else
            {
                // Once disabled, the game no longer calls Update or Draw, so other code must
                // re-enable the component to show the hand again.
                Enabled = Visible = false;

            }
        } 
    }
}
