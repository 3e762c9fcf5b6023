/*
 * Runs the player's per-frame logic and turns gamepad or WASD keyboard input into movement and
 * animation states. Update clears one-shot hit flags, rebuilds the collision rectangles and then
 * takes one of two paths: a cave path (GetCaveInput plus the light beam) or a surface path
 * (GetInput plus the binocular, phone and flare handling). Each input method writes PlayerPos,
 * playerSpeed, frameRate and an animation state. The animation update that Update calls afterwards
 * reads those values. Flare throwing is split across calls: GetInput sets ThrowFlare and adds to
 * flareRunThrowStartTimer, and Update switches flareState to Start once that timer reaches 0.5 s.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AcidRainHeroes
{
    public partial class Player : Microsoft.Xna.Framework.DrawableGameComponent
    {
        public override void Update(GameTime gameTime)
        {
            // Frame time in seconds. It is used only by the animation updates and the flare throw
            // timer; movement below is a fixed amount per frame.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //Player is attacked Timer
            if (playerAttackedTimer > 0.7f)
            {
                StaticGameVariables.PlayerAttacked = false;
                playerAttackedTimer = 0;
            }

            // Each shared vibration flag is cleared right after it rumbles, so one hit gives one
            // rumble. An ordinary enemy hit rumbles for 800 and a nest enemy hit for 300, both at
            // full motor strength.
            if (StaticGameVariables.PlayerAttackedVibratorEnemy)
            {
                vibrator.RumblePad(playerIndex, 800, 1, 1);
                StaticGameVariables.PlayerAttackedVibratorEnemy = false;
            }

            if (StaticGameVariables.PlayerAttackedVibratorNestEnemy)
            {
                vibrator.RumblePad(playerIndex, 300, 1, 1);
                StaticGameVariables.PlayerAttackedVibratorNestEnemy = false;
            }
            // All three rectangles are rebuilt every frame from PlayerPos and the standDown frame
            // factors, using integer division. For example, with xfactor = yfactor = 120 at
            // position (500, 400), PlayerRect is (440, 340, 180, 180). PlayerCollisionRect is
            // (486, 360, 26, 74). PlayerRockCollisionRect is the strip (486, 422, 26, 15), which
            // starts 22 pixels below the position.
            PlayerRect = new Rectangle((int)PlayerPos.X - standDown.xfactor / 2, (int)PlayerPos.Y - standDown.yfactor / 2, 180, 180);
            PlayerCollisionRect = new Rectangle((int)PlayerPos.X - standDown.xfactor / 6 + 6, (int)PlayerPos.Y - standDown.yfactor / 3, standDown.xfactor / 4 - 4, standDown.yfactor / 2 + 14);
            PlayerRockCollisionRect = new Rectangle((int)PlayerPos.X - standDown.xfactor / 6 + 6, (int)PlayerPos.Y + 22, standDown.xfactor / 4 - 4, standDown.yfactor / 8);

            // Any change in health plays the sound, whether it goes up or down, and then records
            // the new value so the sound fires only once per change.
            if (oldPlayerHealth != PlayerHealth)
            {
                audioManager.PlaySound("AttackedSounds");
                oldPlayerHealth = PlayerHealth;

            }
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                // The beam is placed 8 pixels to the left of the flashlight. This happens before
                // GetCaveInput runs, so it uses the flashlight position from before this frame's
                // input.
                lightBeamPos = new Vector2(flashLightPos.X - 8, flashLightPos.Y);
                if (PlayerHealth <= 0)
                {
                    caveAnimationState = CaveAnimationState.Death;
                }
                // Once the player is dead, input, beam collision and camera work stop, but the
                // cave animation is still advanced so the death animation can play.
                if (caveAnimationState != CaveAnimationState.Death)
                {
                    // Order matters here. Input sets this frame's beam orientation and scale
                    // before the beam collision check, and it moves PlayerPos before the camera
                    // attaches to it and before the boundaries are applied.
                    GetCaveInput();
                    LightBeamCaveEnemyCollision();
                    CameraPlayerAttach();
                    CameraCaveScreenBoundry();
                    PlayerCaveScreenBoundry();
                }
                UpdatePlayerCaveAnimation(elapsed);
            }
            else
            {
                if (PlayerHealth <= 0)
                {
                    animationState = AnimationState.Death;
                }
                // flareRunThrowStartTimer only increases in GetInput while a flare throw is under
                // way and the player is moving. Half a second of that moves the flare to its Start
                // state.
                if (flareRunThrowStartTimer >= .5f)
                {
                    flareState = FlareState.Start;
                    flareRunThrowStartTimer = 0;
                }


                // While a reverse binocular or phone animation is playing, this block leaves
                // animationState alone and skips input, so the reverse animation is not replaced.
                if (animationState != AnimationState.BinocularsReverse && animationState != AnimationState.CellPhoneReverse)
                {
                    if (GameplayScreen.BinocularsOn)
                    {
                        animationState = AnimationState.Binoculars;
                    }
                    else if (GameplayScreen.CellPhoneOn)
                    {
                        animationState = AnimationState.CellPhone;
                    }
                    else
                    {
                        // After death or at EndGame the player gets no movement and the camera
                        // does not follow. On the tent map, TentMapStartUp wakes the player.
                        if (animationState != AnimationState.Death && StaticGameStates.missionState != StaticGameStates.MissionState.EndGame)
                        {
                            GetInput(elapsed);
                            CameraPlayerAttach();
                            CameraScreenBoundry();
                            PlayerScreenBoundry();
                        }
                    }
                }

                // Runs on every frame while the tent map is in its StartUp mission state, after
                // any input has been applied.
                if (StaticGameStates.mapState == StaticGameStates.MapState.TentMap && StaticGameStates.missionState == StaticGameStates.MissionState.StartUp)
                {
                    TentMapStartUp();
                }

                UpdatePlayerAnimation(elapsed);

                //Throw Flare
                CheckFlareState();
                // Fire and smoke are updated at FlareFirePos only while the helicopter is being
                // brought to a thrown flare.
                if (StaticGameVariables.BringHeliToThrownFlare)
                {
                    UpdateFlarefire(FlareFirePos);
                    UpdateFlareSmoke(FlareFirePos);
                }
            }
            
            base.Update(gameTime);
        }

        /// <summary>
        /// Moves the player on the surface maps. A connected gamepad takes priority, and the
        /// keyboard is read only when no gamepad is connected on playerIndex. Both paths set
        /// playerSpeed, frameRate and animationState and reset IdleTimer when the player moves.
        /// </summary>
        public void GetInput(float elapsed)
        {
            #region GamePadInput
            GamePadState currentGPState = GamePad.GetState(playerIndex);

            if (currentGPState.IsConnected)
            {
                gamepad = GamePad.GetState(playerIndex);
                leftStick = GamePad.GetState(playerIndex).ThumbSticks.Left;

                // Dead zone: a stick length of 0.2 or less counts as idle. Above 0.9 the player
                // runs at full speed. In between, speed scales with the stick: a length of 0.5
                // with maxPlayerSpeed 4 gives speed 2 and frameRate 20.
                if (leftStick.Length() > 0.2f)
                {
                    
                    if (leftStick.Length() > 0.9f)
                    {

                        playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                        frameRate = playerSpeed.X * runFramerateFactor;
                        if (rescueState == RescueState.CarryChild)
                        {
                            animationState = AnimationState.RescueChildRunning;
                        }
                        else if (rescueState == RescueState.CarryAdult)
                        {
                            // When carrying an adult, the run speed is replaced with the
                            // stick-scaled walk speed and the walking animation, so the player
                            // never runs while carrying an adult. Even at this speed it is still
                            // at least 0.9 of the maximum.
                            playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed, leftStick.Length() * maxPlayerSpeed);
                            frameRate = playerSpeed.X * 7f;
                            animationState = AnimationState.RescueManWalking;
                        }
                        else
                        {
                            animationState = AnimationState.Running;
                        }
                    }
                    else
                    {
                        playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed, leftStick.Length() * maxPlayerSpeed);
                        frameRate = playerSpeed.X * 10f;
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
                    }
                    IdleTimer = 0;
                    // Y is negated because the stick reports up as positive while screen Y
                    // increases downward. Diagonal stick input moves along both axes at once,
                    // scaled by each axis value.
                    PlayerPos += new Vector2(playerSpeed.X * gamepad.ThumbSticks.Left.X, playerSpeed.Y * gamepad.ThumbSticks.Left.Y * -1);


                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    {
                        GamePadButtons GpButton = gamepad.Buttons;
                        // A flare cannot be started while one is flying or while the helicopter is
                        // heading to a thrown flare. If the survival kit is in any of the three
                        // listed states, a message is shown instead of starting a throw.
                        if (GpButton.Y == ButtonState.Pressed && flareState != FlareState.Flying && !StaticGameVariables.BringHeliToThrownFlare)
                        {
                            if (Helicopter.survivalKitState == Helicopter.SurvivalKitState.WaitForCollision || Helicopter.survivalKitState == Helicopter.SurvivalKitState.DeployChute
                                || Helicopter.survivalKitState == Helicopter.SurvivalKitState.Loop)
                            {
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.SurvivalKitAlready, true, 8f);
                            }
                            else
                            {
                                ThrowFlare = true;
                                animationState = AnimationState.RunThrowFlare;
                                TargetDirectionCalc();
                            }
                        }

                        // Time before throw animation is continued
                        if (ThrowFlare)
                        {
                            animationState = AnimationState.RunThrowFlare;
                            flareRunThrowStartTimer += elapsed;
                        }
                    }
                }
                else
                {
                    
                    // When the player stands still, the idle loop is not forced while a throw is
                    // in progress, so the throw animation keeps playing.
                    if (!ThrowFlare)
                    {
                        animationState = AnimationState.IdleLoop;
                    }

                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    {
                        
                        // if touchd, Flare in Hand
                        if (gamepad.Buttons.Y == ButtonState.Pressed && flareState != FlareState.Flying && !StaticGameVariables.BringHeliToThrownFlare)
                        {
                            if (Helicopter.survivalKitState == Helicopter.SurvivalKitState.WaitForCollision || Helicopter.survivalKitState == Helicopter.SurvivalKitState.DeployChute  
                                || Helicopter.survivalKitState == Helicopter.SurvivalKitState.Loop)
                            {
                                gameMessage.GameMessageStart(GameMessage.MessageChoice.SurvivalKitAlready, true, 8f);
                            }
                            else
                            {
                                IdleTimer = 0;
                                ThrowFlare = true;
                                animationState = AnimationState.StandThrowFlare;
                                TargetDirectionCalc();
                            }
                        }
                    }
                }
            #endregion


            }
            else
            {
                #region keyboardinput
                /////////////////WASD with Keyboard//////////////////////
                keyboard = Keyboard.GetState();
                // input collects WASD as a direction with screen axes, where W is -Y. Shift only
                // chooses speed and animation: running at full speed with frameRate ×7, or walking
                // at half speed with ×10. That animation is set even when no direction key is
                // down, and is overridden below.
                Vector2 input = Vector2.Zero;
                //with Shift walking faster
                if (keyboard.IsKeyDown(Keys.LeftShift) || keyboard.IsKeyDown(Keys.RightShift))
                {
                    animationState = AnimationState.Running;
                    playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                    frameRate = playerSpeed.X * 7f;
                }
                else
                {
                    animationState = AnimationState.Walking;
                    playerSpeed = new Vector2(maxPlayerSpeed / 2, maxPlayerSpeed / 2);
                    frameRate = playerSpeed.X * 10f;
                }
                
                //Up
                if (keyboard.IsKeyDown(Keys.W))
                {
                    input.Y -= 1;
                }
                //Down
                if (keyboard.IsKeyDown(Keys.S))
                {
                    input.Y += 1;
                }
                //Left
                if (keyboard.IsKeyDown(Keys.A))
                {
                    input.X -= 1;
                }
                //Right
                if (keyboard.IsKeyDown(Keys.D))
                {
                    input.X += 1;
                }
                // if input is anyway true
                if (input != Vector2.Zero)
                {
                    // Normalizing keeps diagonal speed equal to straight speed: W+D gives (1,-1),
                    // which becomes about (0.707,-0.707). Opposite keys cancel to zero and fall
                    // through to the idle branch.
                    input.Normalize();
                    PlayerPos += input * playerSpeed.X;
                    IdleTimer = 0;

                    //Angle for player rotation
                    float PlayerAngle = (float)Math.Atan2(-input.Y, input.X);
                    playerDegrees = MathHelper.ToDegrees(PlayerAngle);

                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    {
                        //the flare should not move when the heli bring it back to the hand
                        if (flareState != FlareState.Flying)
                        {
                            // On the keyboard, flare throwing is handled by the helper methods
                            // called in each branch rather than by a button check here. They are
                            // skipped while the flare is flying.
                            FlareMoveThrowKeyboardControls();
                        }

                        // Time before throw animation is continued
                        if (ThrowFlare)
                        {
                            animationState = AnimationState.RunThrowFlare;
                            flareRunThrowStartTimer += elapsed;
                        }
                    }
                }
                else
                {
                    // If ThrowFlare is set but the map is not MainMap, the Walking or Running
                    // state chosen above stays in place while the player is standing.
                    if (!ThrowFlare)
                    {
                        animationState = AnimationState.IdleLoop;
                    }

                    if (StaticGameStates.mapState == StaticGameStates.MapState.MainMap)
                    {
                        // The flare should not move when the heli bring it back to the hand
                        if (flareState != FlareState.Flying)
                        {
                            FlareIdleThrowKeyboardControls();
                        }

                        //when Idle, Flare in Hand
                        if (ThrowFlare)
                        {
                            IdleTimer = 0;
                            animationState = AnimationState.StandThrowFlare;
                        }
                    }
                }
            #endregion
            }            
        }

        /// <summary>
        /// The cave version of GetInput. It uses the same movement and dead-zone rules but sets
        /// caveAnimationState, and it also drives the light beam: from the right stick on a
        /// gamepad, or from the arrow keys on a keyboard. caveFlareOn is set only on the gamepad
        /// path, and is true only when moving without carrying anyone.
        /// </summary>
        private void GetCaveInput()
        {
            #region GamePadInput
            GamePadState currentGPState = GamePad.GetState(playerIndex);
            if (currentGPState.IsConnected)
            {
                gamepad = GamePad.GetState(playerIndex);
                leftStick = GamePad.GetState(playerIndex).ThumbSticks.Left;
                rightStick = GamePad.GetState(playerIndex).ThumbSticks.Right;
                // The beam angle comes straight from the right stick and its scale from the stick
                // length, so letting go of the stick shrinks the beam to 0. For example, the stick
                // fully right (1,0) gives Atan2(-1, -0) = -π/2 with scale 1.
                lightBeamOrientation = (float)Math.Atan2(-rightStick.X, -rightStick.Y);
                lightBeamScale = rightStick.Length();

                
                if (leftStick.Length() > 0.2f)
                {
                    if (leftStick.Length() > 0.9f)
                    {
                        playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                        frameRate = playerSpeed.X * runFramerateFactor;
                        if (rescueState == RescueState.CarryChild)
                        {
                            // Carrying a child or an adult turns the cave flare off. Plain walking
                            // or running turns it on.
                            caveFlareOn = false;
                            caveAnimationState = CaveAnimationState.RescueChildRunning;
                        }
                        else if (rescueState == RescueState.CarryAdult)
                        {
                            caveFlareOn = false;
                            playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed, leftStick.Length() * maxPlayerSpeed);
                            frameRate = playerSpeed.X * 7f;
                            caveAnimationState = CaveAnimationState.RescueManWalking;
                        }
                        else
                        {
                            caveFlareOn = true;
                            caveAnimationState = CaveAnimationState.Running;
                        }
                    }
                    else
                    {
                        playerSpeed = new Vector2(leftStick.Length() * maxPlayerSpeed, leftStick.Length() * maxPlayerSpeed);
                        frameRate = playerSpeed.X * 10f;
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
                    }
                    IdleTimer = 0;
                    PlayerPos += new Vector2(playerSpeed.X * gamepad.ThumbSticks.Left.X, playerSpeed.Y * gamepad.ThumbSticks.Left.Y * -1);
                }
                else
                {
                    // Standing still on the gamepad leaves caveFlareOn at whatever value it had
                    // last.
                    caveAnimationState = CaveAnimationState.Stand;
                }
            #endregion
            }
            else
            {
                #region keyboardinput
                /////////////////WASD with Keyboard//////////////////////
                keyboard = Keyboard.GetState();
                // This keyboard path does not check rescueState, so carrying someone still uses
                // the plain Walking and Running cave states.
                Vector2 input = Vector2.Zero;
                //with Shift walking faster
                if (keyboard.IsKeyDown(Keys.LeftShift) || keyboard.IsKeyDown(Keys.RightShift))
                {
                    caveAnimationState = CaveAnimationState.Running;
                    playerSpeed = new Vector2(maxPlayerSpeed, maxPlayerSpeed);
                    frameRate = playerSpeed.X * 7f;
                }
                else
                {
                    caveAnimationState = CaveAnimationState.Walking;
                    playerSpeed = new Vector2(maxPlayerSpeed / 2, maxPlayerSpeed / 2);
                    frameRate = playerSpeed.X * 10f;
                }

                //Up
                if (keyboard.IsKeyDown(Keys.W))
                {
                    input.Y -= 1;
                }
                //Down
                if (keyboard.IsKeyDown(Keys.S))
                {
                    input.Y += 1;
                }
                //Left
                if (keyboard.IsKeyDown(Keys.A))
                {
                    input.X -= 1;
                }
                //Right
                if (keyboard.IsKeyDown(Keys.D))
                {
                    input.X += 1;
                }


                // Arrow keys drive the beam. Up sets the scale to full and Down hides it. Left and
                // Right rotate it by 0.1 radians per frame held and also show it at full scale.
                // Unlike the stick, these values persist between frames.
                if (keyboard.IsKeyDown(Keys.Up))
                {
                    lightBeamScale = 1;
                }
                if (keyboard.IsKeyDown(Keys.Down))
                {
                    lightBeamScale = 0;
                }
                if (keyboard.IsKeyDown(Keys.Left))
                {
                    lightBeamOrientation -= 0.1f;
                    lightBeamScale = 1;
                }
                if (keyboard.IsKeyDown(Keys.Right))
                {
                    lightBeamOrientation += 0.1f;
                    lightBeamScale = 1;
                }
                // if input is anyway true
                if (input != Vector2.Zero)
                {
                    // Normalizing keeps diagonal cave movement at the same speed as straight
                    // movement. The angle below uses the same Y flip as the surface input.
                    input.Normalize();
                    PlayerPos += input * playerSpeed.X;
                    IdleTimer = 0;

                    //Angle for player rotation
                    float PlayerAngle = (float)Math.Atan2(-input.Y, input.X);
                    playerDegrees = MathHelper.ToDegrees(PlayerAngle);
                }
                else
                {
                    // With no direction key held, the player stands, which replaces the Walking or
                    // Running state set by the Shift check.
                    caveAnimationState = CaveAnimationState.Stand;
                }
            #endregion
            }

        }
    }
}
