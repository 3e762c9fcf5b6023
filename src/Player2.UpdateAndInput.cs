using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace AcidRainHeroes
{
    public partial class Player2 : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Update
        /// <summary>
        /// Allows the game component to update itself.
        /// </summary>
        /// <param name="gameTime">Time elapsed since the last call to Update.</param>
        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            #region temp timer
            // The timer is reset together with the flag, so the attacked state clears 0.7 seconds
            // after the timer starts counting.
            if (playerAttackedTimer > 0.7f)
            {
                StaticGameVariables.Player2Attacked = false;
                playerAttackedTimer = 0.0f;
            }

            if (StaticGameVariables.Player2AttackedVibratorEnemy)
            {
                // Each flag is cleared right after one RumblePad call, so one attack gives one
                // rumble and not a rumble every frame. An enemy hit rumbles for 800 and a nest
                // enemy hit for 300.
                vibrator2.RumblePad(playerIndex, 800, 1.0f, 1.0f);  //vibrate 
                StaticGameVariables.Player2AttackedVibratorEnemy = false;  //ok we vibrated now shut this down so it doesn't keep vibrating
            }

            if (StaticGameVariables.Player2AttackedVibratorNestEnemy)
            {
                vibrator2.RumblePad(playerIndex, 300, 1.0f, 1.0f);  //vibrate 
                StaticGameVariables.Player2AttackedVibratorNestEnemy = false;  //ok we vibrated now shut this down so it doesn't keep vibrating
            }
            #endregion
            #region adjusting the player box for rock collisions
            // The box is always 180 by 180, and only its top-left corner follows the standDown
            // frame size.
            PlayerRect = new Rectangle(
                (int)PlayerPos.X - standDown.xfactor / 2,
                (int)PlayerPos.Y - standDown.yfactor / 2,
                180,
                180);
            // These offsets come from the standDown frame size, so a new standDown sprite size
            // also moves the collision boxes.
            PlayerCollisionRect = new Rectangle(
            (int)PlayerPos.X - standDown.xfactor / 6 + 6, //make the player collision rect slightly narrower than the image
                (int)PlayerPos.Y - standDown.yfactor / 3,  //shift the collision rect down so that it matches the image
                standDown.xfactor / 4 - 4,
                standDown.yfactor / 2 + 14);

            // Only the feet strip is tested against rocks, so the upper body can overlap a rock
            // without being stopped.
            PlayerRockCollisionRect = new Rectangle(
                (int)PlayerPos.X - standDown.xfactor / 6 + 6,
                (int)PlayerPos.Y + 22,
                standDown.xfactor / 4 - 4,
                standDown.yfactor / 8);  //small collision rect at the player's feet for the rocks
            #endregion
            #region play sound when we get attacked
            // Any change in health, up or down, plays the hurt sound once. Storing the new value
            // stops it from playing again on later frames.
            if (oldPlayerHealth != PlayerHealth)
            {
                audioManager.PlaySound("AttackedSounds");
                oldPlayerHealth = PlayerHealth;
            }
            #endregion
            #region Cave Player Updates

            // Cave and main map updates exclude each other. Every map state other than CaveMap
            // runs the main map branch.
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                // The beam is set from the flashlight position of the previous frame, since input
                // for this frame has not been read yet.
                lightBeamPos = new Vector2(
                                flashLightPos.X - 8.0f,
                                flashLightPos.Y);
                // Death is set before the input check below, so input is already skipped on the
                // frame health reaches zero. The death animation still updates afterwards.
                if (PlayerHealth <= 0.0f)
                {
                    caveAnimationState = CaveAnimationState.Death;
                }

                if (caveAnimationState != CaveAnimationState.Death)
                {
                    GetCaveInput();
                    // This runs every frame the player is alive, because the light beam timer is
                    // updated inside it.
                    LightBeamCaveEnemyCollision(); //we need to call light beam timer to update, hence it is in the update method
                    // The player has to move first, then the camera follows, then the camera is
                    // clamped. Changing this order lets the camera show space outside the screen
                    // for a frame.
                    CameraPlayerAttach(); //move the camera when it hits the players rect
                    CameraCaveScreenBoundry(); //the camera shouldn't go outside the cave screen, lock the camera to the screen
                    PlayerCaveScreenBoundry();  //don't let the player out on the sides of the screen
                }

                UpdatePlayerCaveAnimation(elapsed);
            }

            #endregion
            #region Main Player Updates
            else
            {
                if (PlayerHealth <= 0.0f)
                {
                    animationState = AnimationState.Death;
                }

                // The timer only grows while the keyboard player is moving during a throw. It is
                // checked before input, so the flare starts one frame after the timer passes 0.5
                // seconds.
                if (flareRunThrowStartTimer >= 0.5f) //once the running throw has gone on long enough, start the flare
                {
                    flareState = FlareState.Start;
                    flareRunThrowStartTimer = 0.0f;
                }


                // During the reverse animations the state is left alone, so the closing animation
                // can finish before input changes it.
                if (animationState != AnimationState.BinocularsReverse && animationState != AnimationState.CellPhoneReverse) //don't take input while the binoculars or cell phone are closing
                {
                    if (GameplayScreen.BinocularsOn2 == true)
                    {
                        animationState = AnimationState.Binoculars;
                    }
                    else if (GameplayScreen.CellPhoneOn == true)
                    {
                        animationState = AnimationState.CellPhone;
                    }
                    else //overall state is main map and we aren't tapping binos or cell phone, this tells us what main map mode we are in
                    {

                        // After death or at EndGame the player gets no movement and the camera
                        // does not follow. The animation and flare updates below still run.
                        if (animationState != AnimationState.Death && StaticGameStates.missionState != StaticGameStates.MissionState.EndGame)
                        {
                            GetInput(elapsed);

                            CameraPlayerAttach(); //move the camera when it hits the players rect
                            CameraScreenBoundry(); //the camera shouldn't go outside the screen, lock the camera to the screen
                            PlayerScreenBoundry();  //don't let the player out on the sides of the screen
                        }
                    }
                }

                if (StaticGameStates.mapState == StaticGameStates.MapState.TentMap &&
                    StaticGameStates.missionState == StaticGameStates.MissionState.StartUp)
                {
                    // This runs after input, so startup logic can override what input set this
                    // frame.
                    TentMapStartUp();
                }

                UpdatePlayerAnimation(elapsed);
                CheckFlareState(); //we need to call flare state to update, hence it is in the update method

                // Flare fire and smoke are drawn at FlareFirePos only after the helicopter has
                // been called to a thrown flare.
                if (StaticGameVariables.BringHeliToThrownFlare == true)
                {

                    UpdateFlarefire(FlareFirePos);

                    UpdateFlareSmoke(FlareFirePos);

                }
            }
            #endregion
            base.Update(gameTime);

        }
        #endregion

        #region Input methods
        #region Main Map player input
        /// <summary>
        /// This is the mechanics controlling the player movement on the main map. To move the player use the left thumbstick or the WASD keys to correspond with North East South West movement
        /// </summary>
        public void GetInput(float elapsed)
        {
            GamePadState state = GamePad.GetState(playerIndex);
            // A connected gamepad always wins. The keyboard is only read when the pad is
            // unplugged.
            if (state.IsConnected) //first we check for a gamepad
            {
                #region GAMEPAD - MAIN MAP
                gamepad = GamePad.GetState(playerIndex);  // Store the gamepad state
                leftStick = GamePad.GetState(playerIndex).ThumbSticks.Left; //the left thumbstick determines speed (0.0f speed is static)
                // Inside the 0.2 dead zone the player does not move. Between 0.2 and 0.9 speed
                // scales with how far the stick is pushed. Above 0.9 the player runs at full
                // speed.
                if (leftStick.Length() > 0.2f) //only move the player if the left stick is more than 0.2f off center
                {
                    if (leftStick.Length() > 0.9f) //if the stick is basically all the way out, then stick sensitivity control for the gamepad is cool (which is what leftstick length does)
                    {
                        playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                        frameRate = playerSpeed.X * runFramerateFactor;
                        { //this if statement is for child rescue animations, otherwise, p2 is on the screen running around, and all this does is attach the child animation with the run speed
                            if (rescueState == RescueState.CarryChild)
                            {
                                animationState = AnimationState.RescueChildRunning;
                            }
                            else if (rescueState == RescueState.CarryAdult)
                            {
                                // Carrying an adult cancels the full speed run. Speed stays
                                // proportional to the stick even when it is pushed all the way.
                                // For example, with maxPlayerSpeed 4 and stick length 0.95, speed
                                // is 3.8 and frameRate is 26.6.
                                playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed, leftStick.Length() * maxPlayerSpeed);
                                frameRate = playerSpeed.X * 7.0f;
                                animationState = AnimationState.RescueManWalking;
                            }
                            else
                            {
                                animationState = AnimationState.Running;
                            }
                        } //end child rescue animation attachment
                    } //end exra sensitivity for the player movement otherwise do this
                    else
                    {
                        // For example, with maxPlayerSpeed 4 and stick length 0.5, speed is 2 and
                        // frameRate is 20. The walk animation slows down along with the movement.
                        playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed,
                            leftStick.Length() * maxPlayerSpeed);  //if the stick is out 0.2f to 0.9f the stick sensitivity on speed is turned on
                        frameRate = playerSpeed.X * 10.0f;
                        if (rescueState == RescueState.CarryChild)
                        {
                            animationState = AnimationState.RescueChildWalking;
                        }
                        else if (rescueState == RescueState.CarryAdult)
                        {
                            animationState = AnimationState.RescueManWalking;
                        }
                        else
                        {
                            animationState = AnimationState.Walking;
                        }

                    } //end of walking speed
                    IdleTimer = 0.0f;
                    // Stick Y points up and screen Y points down, so Y is negated. Speed has
                    // already been scaled by stick length and is multiplied by the stick
                    // components again, so half tilt moves at about a quarter of full speed.
                    PlayerPos += new Vector2(playerSpeed.X * gamepad.ThumbSticks.Left.X, playerSpeed.Y * gamepad.ThumbSticks.Left.Y * -1.0f);
                } //end of if statement when the stick is more than 0.2f off center. Below is what happens when the stick isn't moved off center all the way (or at all)
                else
                {
                    // On the gamepad path nothing here sets ThrowFlare. The check only keeps a
                    // throw animation that is already running.
                    if (ThrowFlare == false) //we don't attach the standing animation to the flare throw, that animationstate has its own 
                    {
                        animationState = AnimationState.IdleLoop;
                    }
                }
                #endregion
            }
            #region KEYBOARD - MAIN MAP
            else
            {
                #region WASD
                keyboard = Keyboard.GetState();  // Store the keyboard state
                Vector2 direction = Vector2.Zero;  //set the direction the character is pointing in

                // Holding Shift always runs and ignores rescueState, so the keyboard has no carry
                // animations.
                if (keyboard.IsKeyDown(Keys.LeftShift) || keyboard.IsKeyDown(Keys.RightShift))  //this is the controls for running
                {
                    animationState = AnimationState.Running;
                    playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                    frameRate = playerSpeed.X * 7.0f;
                }
                else
                {
                    // The animation is set even when no key is pressed. The idle or throw state
                    // below overwrites it in that case.
                    animationState = AnimationState.Walking;
                    playerSpeed = new Vector2(maxPlayerSpeed / 2.0f, maxPlayerSpeed / 2.0f);  //this is why the keyboard movements are slower than the gamepad movements
                    frameRate = playerSpeed.X * 10.0f;
                }
                if (keyboard.IsKeyDown(Keys.W))
                {
                    direction.Y -= 1;
                }
                if (keyboard.IsKeyDown(Keys.S))
                {
                    direction.Y += 1;
                }
                if (keyboard.IsKeyDown(Keys.A))
                {
                    direction.X -= 1;
                }
                if (keyboard.IsKeyDown(Keys.D))
                {
                    direction.X += 1;
                }
                if (direction != Vector2.Zero)
                {
                    // Normalizing makes diagonals as fast as straight moves. Pressing D and S
                    // gives (1,1), which becomes (0.707, 0.707) and not a length of 1.41. Opposite
                    // keys cancel out to zero and count as standing still.
                    direction.Normalize(); //normalize all of the vertices so that we have 45 degree angles that are equal lengths (diagonal lines are treated equal to sides of the player)
                    PlayerPos += direction * playerSpeed.X; //add the normalized pointed vertices lengths to the players position so that we may physically move
                    IdleTimer = 0.0f;
                    // Y is negated because screen Y grows downward. Holding W gives direction
                    // (0,-1), which is 90 degrees. Holding D gives 0 degrees.
                    float direction1 = (float)System.Math.Atan2(-direction.Y, direction.X);  //the angle the player is facing
                    playerDegrees = MathHelper.ToDegrees(direction1);
                    #region keyboard flare throwing code
                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    {
                        if (flareState != FlareState.Flying) //we don't want you to be able to spam flares otherwise you can't turn on the chopper
                        {
                            FlareMoveThrowKeyboardControls();
                        }
                        if (ThrowFlare == true)
                        {
                            animationState = AnimationState.RunThrowFlare;
                            // The time adds up across frames while the player moves and throws.
                            // Update starts the flare once it reaches 0.5 seconds.
                            flareRunThrowStartTimer += elapsed;
                        }
                    }
                    #endregion
                } //end alphabetical keyboard throw flare during movement
                else
                {
                    if (ThrowFlare == false) //keep the throw animation while the flare is being thrown
                    {
                        animationState = AnimationState.IdleLoop;
                    }
                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    {
                        #region flare throwing stuff kb
                        if (flareState != FlareState.Flying) //we don't want you to keep throwing flares while one is flying
                        {
                            FlareIdleThrowKeyboardControls();
                        }

                        if (ThrowFlare == true)
                        {
                            // A standing throw resets IdleTimer, so the idle timer does not count
                            // during the throw.
                            IdleTimer = 0.0f;
                            animationState = AnimationState.StandThrowFlare;
                        }
                        #endregion
                    }
                }
                #endregion WASD
            } //end of overall if/else statement
              #endregion KEYBOARD END
        }//end of get input
        #endregion
        #region Cave player Input
        /// <summary>
        /// This is the mechanics controlling the player movement in the cave. To move the player use the left thumbstick or the WASD keys; the right thumbstick or the arrow keys aim the light beam
        /// </summary>
        private void GetCaveInput()
        {
            GamePadState state = GamePad.GetState(playerIndex);
            if (state.IsConnected)
            {
                #region Gamepad CAVE
                gamepad = GamePad.GetState(playerIndex);  // Store the gamepad state
                leftStick = GamePad.GetState(playerIndex).ThumbSticks.Left;
                rightStick = GamePad.GetState(playerIndex).ThumbSticks.Right;
                // With the right stick released, both components are 0 and the scale is 0, so the
                // beam disappears instead of keeping its last direction.
                lightBeamOrientation = (float)System.Math.Atan2(-rightStick.X, -rightStick.Y);
                lightBeamScale = rightStick.Length();
                if (leftStick.Length() > 0.2f) //only move the player if the left stick is more than 0.2f off center
                {
                    if (leftStick.Length() > 0.9f) //if the stick is basically all the way out, then stick sensitivity control for the gamepad is cool (which is what leftstick length does)
                    {
                        playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                        frameRate = playerSpeed.X * runFramerateFactor;

                        if (rescueState == RescueState.CarryChild)
                        {
                            // The cave flare is on only when the player moves without carrying
                            // anyone. It keeps its last value while standing.
                            caveFlareOn = false;
                            caveAnimationState = CaveAnimationState.RescueChildRunning;
                        }
                        else if (rescueState == RescueState.CarryAdult)
                        {
                            caveFlareOn = false;
                            playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed, leftStick.Length() * maxPlayerSpeed);
                            frameRate = playerSpeed.X * 7.0f;
                            caveAnimationState = CaveAnimationState.RescueManWalking;
                        }
                        else
                        {
                            caveFlareOn = true;
                            caveAnimationState = CaveAnimationState.Running;
                        }
                    } //end when left thumstick is all the way out)
                    else
                    {
                        playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed,
                            leftStick.Length() * maxPlayerSpeed);  //if the stick is out 0.2f to 0.9f the stick sensitivity on speed is turned on
                        frameRate = playerSpeed.X * 10.0f;
                        if (rescueState == RescueState.CarryChild)
                        {
                            caveFlareOn = false;
                            caveAnimationState = CaveAnimationState.RescueChildWalking;
                        }
                        else if (rescueState == RescueState.CarryAdult)
                        {
                            caveFlareOn = false;
                            caveAnimationState = CaveAnimationState.RescueManWalking;
                        }
                        else
                        {
                            caveFlareOn = true;
                            caveAnimationState = CaveAnimationState.Walking;
                        }

                    } //end of walking speed
                    IdleTimer = 0.0f;
                    PlayerPos += new Vector2(playerSpeed.X * gamepad.ThumbSticks.Left.X, playerSpeed.Y * gamepad.ThumbSticks.Left.Y * -1.0f);
                }
                else
                {
                    // Unlike the main map, standing here does not check for a flare throw. The
                    // cave has no throw animation.
                    caveAnimationState = CaveAnimationState.Stand;
                }
                #endregion
            }
            else //this is the CAVE KEYBOARD input
            {
                #region WASD input cave
                keyboard = Keyboard.GetState();  // Store the keyboard state
                Vector2 direction = Vector2.Zero;  //set the direction the character is pointing in

                if (keyboard.IsKeyDown(Keys.LeftShift) || keyboard.IsKeyDown(Keys.RightShift))  //this is the controls for running
                {
                    caveAnimationState = CaveAnimationState.Running;
                    playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                    frameRate = playerSpeed.X * 7.0f;
                }
                else
                {
                    caveAnimationState = CaveAnimationState.Walking;
                    playerSpeed = new Vector2(maxPlayerSpeed / 2.0f, maxPlayerSpeed / 2.0f);  //this is why the keyboard movements are slower than the gamepad movements
                    frameRate = playerSpeed.X * 10.0f;
                }
                if (keyboard.IsKeyDown(Keys.W))
                {
                    direction.Y -= 1;
                }
                if (keyboard.IsKeyDown(Keys.S))
                {
                    direction.Y += 1;
                }
                if (keyboard.IsKeyDown(Keys.A))
                {
                    direction.X -= 1;
                }
                if (keyboard.IsKeyDown(Keys.D))
                {
                    direction.X += 1;
                }
                #region light beam controls keyboard
                // Left and Right are checked after Up and Down and set the scale to 1. Holding
                // Down with Left or Right still shows the beam.
                if (keyboard.IsKeyDown(Keys.Up))
                {
                    lightBeamScale = 1.0f;
                }
                if (keyboard.IsKeyDown(Keys.Down))
                {
                    lightBeamScale = 0.0f;
                }
                if (keyboard.IsKeyDown(Keys.Left))
                {
                    // The angle changes by 0.1 radian every frame with no limit. Its speed depends
                    // on frame rate and not on elapsed time.
                    lightBeamOrientation -= 0.1f;
                    lightBeamScale = 1.0f;
                }
                if (keyboard.IsKeyDown(Keys.Right))
                {
                    lightBeamOrientation += 0.1f;
                    lightBeamScale = 1.0f;
                }
                #endregion
                if (direction != Vector2.Zero)
                {
                    direction.Normalize(); //normalize all of the vertices so that we have 45 degree angles that are equal lengths (diagonal lines are treated equal to sides of the player)
                    // Movement uses playerSpeed.X for both axes. The speed stays the same in every
                    // direction because the direction has length 1.
                    PlayerPos += direction * playerSpeed.X; //add the normalized pointed vertices lengths to the players position so that we may physically move
                    IdleTimer = 0.0f;
                    float direction1 = (float)System.Math.Atan2(-direction.Y, direction.X);  //the angle the player is facing
                    playerDegrees = MathHelper.ToDegrees(direction1);

                }
                else
                {
                    caveAnimationState = CaveAnimationState.Stand;
                }
                #endregion
            }
        }//end player input cave
        #endregion
        #endregion

    } //end Player class
}//end namespace
