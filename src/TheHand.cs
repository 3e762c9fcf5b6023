using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace AcidRainHeroes
{
    public class TheHand : DrawableGameComponent
    {
        //***********************************************************************************
        #region VARIABLES

        SpriteBatch spriteBatch;                                    // The sprite batch, draws 2D sprites
        ContentManager content;                                     // The content manager, loads and manages assets
        Helicopter helicopter;                                      // The helicopter
        ActorManager actorManager;                                  // The actor manager
        

        public HandState handState;                                  // The state the hand is in (off, pointing to chopper, actor or pick up zone)
        AnimatedTexture theHand;                                     // The animated texture of the hand
        
        float theHandOrientation;                                   // The orientation of the hand
        float theHandTurnSpeed = 0.3f;                              // Speed the hand can turn
        SpriteEffects flip;                                         // Direction to flip the sprite

        public float handTrans = 0.0f;                              // Opacity for the hand
        float handShadowTrans = 0.0f;                               // Opacity for the hand shadow
        public float handScale = 1.0f;                              // Scale of the hand

        Vector2 actorPos = Vector2.Zero;                            // Vector2 of the actors position

        public enum HandState                                       // The states the hand can be in
        {
            Off,
            PointToChopper,
            PointToActor,
            PointToPickUpZone, 
        }

        

        public bool HandIsOn;

        #endregion
        //***********************************************************************************

        public TheHand(Game game, Helicopter helicopter, ActorManager actorManager) : base(game)
        {
            this.helicopter = helicopter;                           // Store the helicopter

            this.actorManager = actorManager;                       // Store the actor manager


            spriteBatch = (SpriteBatch)(game.Services.GetService(typeof(SpriteBatch))); // Gets the sprite batch
            content = (ContentManager)(Game.Services.GetService(typeof(ContentManager))); // Gets the content manager
        }

        public override void Initialize()
        {
            base.Initialize();                                      // use default initialisation
        }

        protected override void LoadContent()
        {
            // Initialize this.theHand and set the origin of the hand animation
            Vector2 theHandOrgin = new Vector2(64, 29.5f);
            // theHandOrientation is still 0 here, so the texture starts with no rotation. Later
            // rotation is passed to each DrawFrame call.
            theHand = new AnimatedTexture(theHandOrgin, theHandOrientation, 1);
            theHand.Load(content, "HUD/TheHand", 30, 30, 170, 88); // Load the hand animation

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
            float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds; // Keeps track of elapsed time


            // Each case only steers the hand; the fade is decided after the switch by HandIsOn,
            // which only the Off case changes here.
            switch (handState)
            {
                // Change the state depending on the enum var
                case HandState.PointToChopper:
                    // Turn the hand to pont towards the chopper
                    theHandOrientation = TurnToFace(Player.PlayerPos, helicopter.heliPos, theHandOrientation, theHandTurnSpeed);
                    break;
                    
                case HandState.PointToActor:

                    // The loop keeps only the last actor's position, so the hand points at the
                    // final entry in actorList. With an empty list, actorPos keeps the value from
                    // the last frame (zero at start).
                    for (int i = 0; i < actorManager.actorList.Count; i++)
                    {
                        actorPos = actorManager.actorList[i].actorPos;  // Set the position to the actors position
                        
                    }

                    // Turn the hand to face the actor's position
                    theHandOrientation = TurnToFace(Player.PlayerPos, actorPos, theHandOrientation, theHandTurnSpeed);
                    break;

                case HandState.PointToPickUpZone:

                   

                    // Rectangle.Center is integer, so the target is the zone centre rounded to
                    // whole pixels.
                    Vector2 PickUpPos = new Vector2(Terrain.pickUpZoneCollisionRect.Center.X, Terrain.pickUpZoneCollisionRect.Center.Y);
                        
                    // Turn the hand to face the pick up zone
                    theHandOrientation = TurnToFace(Player.PlayerPos, PickUpPos, theHandOrientation, theHandTurnSpeed);
                    break;

                case HandState.Off:
                    // Off clears HandIsOn every frame, so the fade-in below cannot run at the same
                    // time as FadeOut.
                    HandIsOn = false;
                    // Fade out and disable/set invisible the hand
                    FadeOut();

                    break;
            }

            // If the hand is on then fade it in
            if (HandIsOn)
            {
                FadeIn();
            }


            // Flip the hand animation texture

            // If the hand rotation is greater than 90 degrees or less than -90 degrees then flip the texture else dont
            if ((theHandOrientation > 1.57 ||
                 theHandOrientation < -1.57))
            {
                // 1.57 is roughly Pi/2. Past it the hand points left, and a vertical flip keeps
                // the sprite upright instead of upside down.
                flip = SpriteEffects.FlipVertically;                     // Flip the sprite
            }
            else
            {
                flip = SpriteEffects.None;                               // Dont flip
            }

            // Use this function to update the sprites across frames
            theHand.UpdateFrame(deltaTime);


            base.Update(gameTime);                                  // execute base calls
        }

        public override void Draw(GameTime gameTime)
        {
            // Set the viewports
            GraphicsDevice.Viewport = Engine.viewPort1;
            DrawHand(gameTime, ScreenManager.Camera.Transform);

           // Check if we should split screen
            if (StaticGameVariables.IsSplitScreenOn == true)
            {
                // The second view redraws the same hand with the second camera's transform, so the
                // hand appears in both split-screen halves.
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawHand(gameTime, ScreenManager.Camera2.Transform);
            }


            base.Draw(gameTime);                                    // execute base calls
        }


        // Our function that draws the hand
        public void DrawHand(GameTime gameTime, Matrix camera)
        {
            // Draw the shadow of the texture across to give depth
            
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.None, camera); // Begin spriteBatch

            // Draw the shadow of the hand (offset from the hand at double scale)
            theHand.DrawFrame(this.spriteBatch, new Vector2(Player.PlayerPos.X + 90, Player.PlayerPos.Y - 220),
                new Color(0, 0, 0, handShadowTrans), theHandOrientation, this.handScale + this.handScale, flip, 0);

            // Draw the hand
            theHand.DrawFrame(this.spriteBatch, new Vector2(Player.PlayerPos.X, Player.PlayerPos.Y - 200),
                new Color(1, 1, 1, handTrans), theHandOrientation, this.handScale, flip, 0); // Insert the drawn parameters from above


                // Begin and End are paired inside each DrawHand call because each viewport needs
                // its own camera matrix.
                spriteBatch.End(); 
        }


        // First parameter is gentley faced, faceThis is what we want face, currentAngle is its current angle and turnSpeed is how fast the turn speed should be
        private static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            // Calculate the difference of the position - the face vect
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            // Calculate the angle of where it wants to face
            float desiredAngle = (float)Math.Atan2(y, x);

            // Wrap the angle to range -pi to pi
            float difference = WrapAngle(desiredAngle - currentAngle);

            // Clamp it so it wont turn faster than our turn speed
            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            // return the current angle + our change value (should be less than what we originally  inputted for turn speed)
            return WrapAngle(currentAngle + difference);
        }

        // Wraps the given angle in radians to the range -Pi to Pi
        private static float WrapAngle(float radians)
        {
            // Here with while our given radians is less than -Pi then add Pi * 2 until bigger
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            // Enter the rest of the values i.e. -Pi -> Pi
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }

        private void FadeIn()
        {
            // Increase the opacity
            if (handTrans < 1.0)
            {
                // At 0.02 per update the fade from 0 to 1 takes 50 updates, e.g. about 0.83
                // seconds at 60 updates per second. The step is per frame, not scaled by
                // deltaTime.
                handTrans += 0.02f;
                handShadowTrans += 0.02f;

                // Clamp the opacity
                handTrans = MathHelper.Clamp(handTrans, 0, 1);
                // The shadow follows the hand's opacity but is capped at 0.3, e.g. a hand at 0.5
                // gives a shadow of 0.3. Adding to handShadowTrans above has no lasting effect.
                handShadowTrans = MathHelper.Clamp(handTrans, 0.0f, 0.3f);
            }
        }

        // Simple fader
        private void FadeOut()
        {
            // Decrement the opacity
            if(handTrans > 0.0f)
            {
                handTrans -= 0.02f;
                handShadowTrans -= 0.02f;

                // Clamp the fade
                handTrans = MathHelper.Clamp(handTrans, 0, 1);
                // The shadow is recomputed from the hand's opacity, so both reach zero together.
                handShadowTrans = MathHelper.Clamp(handTrans, 0.0f, 0.3f);
            }
            else
            {
                // Disabling stops Update as well as Draw, so nothing here will switch the hand
                // back on. Outside code has to set Enabled and Visible again before a new
                // handState has any effect.
                this.Enabled = this.Visible = false; // Set it to invisible
                return;
            }
        }
    }
}
