/*
 * Advances Player2's sprite animation by one update step: a switch on animationState picks which
 * set of clips to tick with the elapsed seconds. The moving states turn the left stick into an
 * angle in degrees and split the circle into eight sectors. Each Left branch that plays a clip
 * reuses the Right clip with a horizontal flip. The other states reuse whatever playerDegrees or
 * targetDirectionDegrees already holds, so the player keeps facing the last direction. Clips that
 * play once are watched until FrameCountDown drops to 1 or below, then stopped or paused, and
 * several then call a matching reset method.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AcidRainHeroes
{
    public partial class Player2 : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Player Animations

        /*All Animation methods for the Player are located below. Character is broken into 8 
         *Directions which are Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight
         *Each have a stand, walk, and run if there are other animations for them they will be 
         *specified
         */
        public void UpdatePlayerAnimation(float elapsed)
        {
            #region Walking

           

            // Each call handles exactly one state. Any AnimationState without a case here, and
            // RescueIdle, leaves every field and clip untouched. Degrees come from Math.Atan2 and
            // so lie between -180 and 180. Every sector test uses strict comparisons, and angles
            // beyond 157 or below -157 reach the final else as Left. The method writes
            // animationControl, flip, idleLoopState, rescueState, IdleTimer and
            // playerAttackedTimer, and in some cases animationState itself, so a change made here
            // is seen by the next update.
            switch (animationState)
            {


                #region Walk Animations
                // Walking recomputes the stick angle every frame, so turning the stick mid-walk
                // switches to another clip on the next update. An attack takes priority over the
                // normal walk clips: it plays a hit-while-walking clip and calls PlayerSlowDown
                // until the hit clip ends.
                case AnimationState.Walking:
                    // Atan2 takes Y first and X second. A stick value of (0, 1) returns pi/2,
                    // which becomes 90 degrees below and falls in the Up sector. A centred stick
                    // (0, 0) returns 0 and so counts as Right.
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);
                    #region Attacked
                    // Player2Attacked is a global flag that is only read here. Each attacked frame
                    // adds elapsed to playerAttackedTimer, so the timer grows by the seconds spent
                    // in this branch. The branch is left when a hit clip ends and
                    // AttackedWalkReset is called.
                    if (StaticGameVariables.Player2Attacked)
                    {
                        playerAttackedTimer += elapsed;
                        // PlayerSlowDown runs on every attacked frame with the slowed walk value;
                        // the Running case passes playerSlowedRunSpeed instead. The Not Attacked
                        // branch below undoes the slowdown through PlayerSpeedUp once
                        // maxPlayerSpeed is found below maxPlayerSpeedReset.
                        PlayerSlowDown(playerSlowedwWalkSpeed);
                        // flip is cleared before a sector is chosen, so a Left frame from earlier
                        // does not leave the sprite mirrored when the stick now points another
                        // way. Only the Left branch sets it back to FlipHorizontally.
                        flip = SpriteEffects.None;

                        //Right 22 to -22
                        if (playerDegrees > -22f && playerDegrees < 22f)
                        {

                            // Attacked clips run at whatever TimePerFrame they already have.
                            // Unlike the normal walk clips below, nothing here rewrites it from
                            // frameRate.
                            attackedWalkRight.UpdateFrame(elapsed);
                            // The facing is recorded as a plain string, so any comparison against
                            // animationControl has to use these exact spellings: Right, Left, Up,
                            // Down, UpRight, UpLeft, DownRight, DownLeft.
                            animationControl = "Right";

                            // A FrameCountDown of 1 or below is treated as the last frame of the
                            // hit clip. The clip is stopped and AttackedWalkReset is called in the
                            // same frame. Every direction below repeats this test-stop-reset
                            // sequence with its own clip.
                            if (attackedWalkRight.FrameCountDown <= 1)
                            {
                                attackedWalkRight.Stop();
                                AttackedWalkReset();
                            }
                        }
                        //Down -67 to -112
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {

                            // Angles are negative when the stick's Y is negative. For example, a
                            // stick at (0.2, -0.9) gives Atan2 of about -77.5 degrees, which lies
                            // between -112 and -67 and selects Down.
                            attackedWalkDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            if (attackedWalkDown.FrameCountDown <= 1)
                            {
                                attackedWalkDown.Stop();
                                AttackedWalkReset();
                            }

                        }
                        //Up 67 to  112
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {

                            // The Up, Down and four diagonal sectors are each 45 degrees wide,
                            // Right spans 44 (from -22 to 22), and Left takes the 46 degrees left
                            // over around 180. Together that makes 44 + 6 × 45 + 46 = 360.
                            attackedWalkUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            if (attackedWalkUp.FrameCountDown <= 1)
                            {
                                attackedWalkUp.Stop();
                                AttackedWalkReset();
                            }

                        }
                        //UpRight
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {

                            // A stick at (0.7, 0.7) gives 45 degrees, between 22 and 67, and
                            // selects UpRight.
                            attackedWalkUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            if (attackedWalkUpRight.FrameCountDown <= 1)
                            {
                                attackedWalkUpRight.Stop();
                                AttackedWalkReset();
                            }

                        }
                        //UpLeft
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {

                            // A stick at (-0.7, 0.7) gives 135 degrees, between 112 and 157, and
                            // selects UpLeft.
                            attackedWalkUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            if (attackedWalkUpLeft.FrameCountDown <= 1)
                            {
                                attackedWalkUpLeft.Stop();
                                AttackedWalkReset();
                            }

                        }
                        //DownRight
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {

                            // A stick at (0.7, -0.7) gives -45 degrees and selects DownRight.
                            attackedWalkDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            if (attackedWalkDownRight.FrameCountDown <= 1)
                            {
                                attackedWalkDownRight.Stop();
                                AttackedWalkReset();
                            }

                        }
                        //DownLeft
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            // A stick at (-0.7, -0.7) gives -135 degrees and selects DownLeft.
                            attackedWalkDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            if (attackedWalkDownLeft.FrameCountDown <= 1)
                            {
                                attackedWalkDownLeft.Stop();
                                AttackedWalkReset();
                            }

                        }
                        //Left
                        else
                        {

                            // A stick at (-1, 0) gives 180 degrees, which passes every test above
                            // and ends here. No separate left clip exists: the right-facing hit
                            // clip plays and flip mirrors it. Right and Left share the same clip
                            // object, so switching between them continues that clip rather than
                            // restarting it.
                            attackedWalkRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            if (attackedWalkRight.FrameCountDown <= 1)
                            {
                                attackedWalkRight.Stop();
                                AttackedWalkReset();
                            }

                            flip = SpriteEffects.FlipHorizontally;
                        }

                    }
                    #endregion
                    #region Not Attacked
                    else//When Attacked is false method contains Directions below
                    {
                        if (maxPlayerSpeed < maxPlayerSpeedReset)//increases players walk speed back to normal if they were slowed down
                        {
                            // PlayerSpeedUp is called once on every unhurt walking frame while the
                            // cap stays below maxPlayerSpeedReset. How fast the cap climbs back is
                            // decided inside that method.
                            PlayerSpeedUp();
                        }
                        flip = SpriteEffects.None;//Sprite Effects keep sprite facing right
                        //Right 22 to -22
                        if (playerDegrees > -22f && playerDegrees < 22f)
                        {
                            // TimePerFrame is rewritten from frameRate before every update, so a
                            // change to frameRate takes effect on the next frame. With frameRate
                            // 12, each frame lasts 1/12, about 0.083 seconds. Because this is
                            // float division, a frameRate of 0 gives positive infinity rather than
                            // throwing.
                            playerRightWalk.TimePerFrame = 1f / frameRate;
                            playerRightWalk.UpdateFrame(elapsed);
                            // Only the sector's own clip is advanced. Clips for the other
                            // directions keep their current frame until their sector is chosen
                            // again.
                            animationControl = "Right";

                        }
                        //Down -67 to -112
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            playerDownWalk.TimePerFrame = 1f / frameRate;
                            playerDownWalk.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        //Up 67 to  112
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            playerUpWalk.TimePerFrame = 1f / frameRate;
                            playerUpWalk.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        //UpRight
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            playerUpRightWalk.TimePerFrame = 1f / frameRate;
                            playerUpRightWalk.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        //UpLeft
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            playerUpLeftWalk.TimePerFrame = 1f / frameRate;
                            playerUpLeftWalk.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        //DownRight
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            playerDownRightWalk.TimePerFrame = 1f / frameRate;
                            playerDownRightWalk.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        //DownLeft
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            playerDownLeftWalk.TimePerFrame = 1f / frameRate;
                            playerDownLeftWalk.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        //Left
                        else
                        {
                            // Unhurt walking to the left plays playerRightWalk and mirrors it, the
                            // same as the attacked Left branch.
                            playerRightWalk.TimePerFrame = 1f / frameRate;
                            playerRightWalk.UpdateFrame(elapsed);
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }
                    }
                    #endregion
                    break;
                #endregion
                #region Run Animations
                // Running has the same structure as Walking, with three differences: the run
                // clips, PlayerSlowDown given playerSlowedRunSpeed, and AttackedRunReset at the
                // end of a hit clip.
                case AnimationState.Running:
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);
                    #region Attacked
                    if (StaticGameVariables.Player2Attacked) 
                    {
                        playerAttackedTimer += elapsed;
                        // Calling PlayerSlowDown with the run value on every attacked frame means
                        // that switching between walking and running while hurt changes the value
                        // that is passed in.
                        PlayerSlowDown(playerSlowedRunSpeed);
                        flip = SpriteEffects.None;

                        //Right 22 to -22
                        if (playerDegrees > -22f && playerDegrees < 22f)
                        {

                            // Like the walking hit clips, the running hit clips keep their
                            // existing TimePerFrame.
                            attackedRunRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            // When the running hit clip reaches its last frame, it is stopped and
                            // AttackedRunReset is called.
                            if (attackedRunRight.FrameCountDown <= 1)
                            {
                                attackedRunRight.Stop();
                                AttackedRunReset();
                            }
                        }
                        //Down -67 to -112
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {

                            attackedRunDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            if (attackedRunDown.FrameCountDown <= 1)
                            {
                                attackedRunDown.Stop();
                                AttackedRunReset();
                            }

                        }
                        //Up 67 to  112
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {

                            attackedRunUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            if (attackedRunUp.FrameCountDown <= 1)
                            {
                                attackedRunUp.Stop();
                                AttackedRunReset();
                            }

                        }
                        //UpRight
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {

                            attackedRunUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            if (attackedRunUpRight.FrameCountDown <= 1)
                            {
                                attackedRunUpRight.Stop();
                                AttackedRunReset();
                            }

                        }
                        //UpLeft
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {

                            attackedRunUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            if (attackedRunUpLeft.FrameCountDown <= 1)
                            {
                                attackedRunUpLeft.Stop();
                                AttackedRunReset();
                            }

                        }
                        //DownRight
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {

                            attackedRunDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            if (attackedRunDownRight.FrameCountDown <= 1)
                            {
                                attackedRunDownRight.Stop();
                                AttackedRunReset();
                            }

                        }
                        //DownLeft
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            attackedRunDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            if (attackedRunDownLeft.FrameCountDown <= 1)
                            {
                                attackedRunDownLeft.Stop();
                                AttackedRunReset();
                            }

                        }
                        //Left
                        else
                        {

                            // Left reuses attackedRunRight, so a hit taken while turning between
                            // Right and Left keeps playing one continuous clip.
                            attackedRunRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            if (attackedRunRight.FrameCountDown <= 1)
                            {
                                attackedRunRight.Stop();
                                AttackedRunReset();
                            }

                            flip = SpriteEffects.FlipHorizontally;
                        }

                    }
                    #endregion
                    #region Not Attacked
                    else//When Attacked is false method contains Directions below
                    {
                        if (maxPlayerSpeed < maxPlayerSpeedReset)//increases players walk speed back to normal if they were slowed down
                        {
                            PlayerSpeedUp();
                        }
                        flip = SpriteEffects.None;
                        //Right 22 to -22
                        if (playerDegrees > -22f && playerDegrees < 22f)
                        {

                            // Normal run clips get their TimePerFrame from frameRate every frame,
                            // exactly as the walk clips do.
                            playerRightRun.TimePerFrame = 1f / frameRate;
                            playerRightRun.UpdateFrame(elapsed);
                            animationControl = "Right";



                        }
                        //Down -67 to -112
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            playerDownRun.TimePerFrame = 1f / frameRate;
                            playerDownRun.UpdateFrame(elapsed);
                            animationControl = "Down";

                        }
                        //Up 67 to  112
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            playerUpRun.TimePerFrame = 1f / frameRate;
                            playerUpRun.UpdateFrame(elapsed);
                            animationControl = "Up";

                        }
                        //UpRight
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            playerUpRightRun.TimePerFrame = 1f / frameRate;
                            playerUpRightRun.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                        }
                        //UpLeft
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {

                            playerUpLeftRun.TimePerFrame = 1f / frameRate;
                            playerUpLeftRun.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                        }
                        //DownRight
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {

                            playerDownRightRun.TimePerFrame = 1f / frameRate;
                            playerDownRightRun.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        //DownLeft
                        else if (playerDegrees < -100 && playerDegrees > -157)
                        {
                            // This DownLeft test uses -100 rather than -112. Down is tested first
                            // and already claims everything between -112 and -67, so the only
                            // angle that behaves differently is exactly -112: here it selects
                            // DownLeft instead of falling through to Left.
                            playerDownLeftRun.TimePerFrame = 1f / frameRate;
                            playerDownLeftRun.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                        }
                        //Left
                        else
                        {
                            // Left while running mirrors playerRightRun. Here flip is set before
                            // animationControl, but neither assignment depends on the other.
                            playerRightRun.TimePerFrame = 1f / frameRate;
                            playerRightRun.UpdateFrame(elapsed);
                            flip = SpriteEffects.FlipHorizontally;
                            animationControl = "Left";
                        }
                    }
                    #endregion
                    break;
                #endregion
                #region Rescue Child Run
                // While carrying a child, an attack does not interrupt the run. It only adds to
                // playerAttackedTimer and sets rescueState to DroppedChild, and the carrying clip
                // still plays for this frame. PlayerSlowDown is never called in this case.
                case AnimationState.RescueChildRunning:

                    if (StaticGameVariables.Player2Attacked)
                    {
                        playerAttackedTimer += elapsed;
                        // Once rescueState is DroppedChild, later frames no longer see CarryChild.
                        // Any code that turns the state back into carrying lies outside this
                        // method.
                        rescueState = RescueState.DroppedChild;
                    }
                    // The speed check sits outside the attack test, so the speed cap is restored
                    // even on a frame when the player is attacked.
                    if (maxPlayerSpeed < maxPlayerSpeedReset)//increases players walk speed back to normal if they were slowed down
                    {
                        PlayerSpeedUp();
                    }
                    // The angle is computed after the attack handling because that handling does
                    // not read it. Both must still come before the sector tests that use
                    // playerDegrees.
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);
                    flip = SpriteEffects.None;//Sprite Effects keep sprite facing right
                    //Right 22 to -22
                    if (playerDegrees > -22f && playerDegrees < 22f)
                    {
                        // Rescue clips refresh TimePerFrame from frameRate, so carrying animations
                        // follow the same frame rate as the plain run.
                        rescueChildRightRun.TimePerFrame = 1f / frameRate;
                        rescueChildRightRun.UpdateFrame(elapsed);
                        animationControl = "Right";

                    }
                    //Down -67 to -112
                    else if (playerDegrees < -67 && playerDegrees > -112)
                    {
                        rescueChildDownRun.TimePerFrame = 1f / frameRate;
                        rescueChildDownRun.UpdateFrame(elapsed);
                        animationControl = "Down";
                    }
                    //Up 67 to  112
                    else if (playerDegrees > 67 && playerDegrees < 112)
                    {
                        rescueChildUpRun.TimePerFrame = 1f / frameRate;
                        rescueChildUpRun.UpdateFrame(elapsed);
                        animationControl = "Up";
                    }
                    //UpRight
                    else if (playerDegrees < 67 && playerDegrees > 22)
                    {
                        rescueChildUpRightRun.TimePerFrame = 1f / frameRate;
                        rescueChildUpRightRun.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    //UpLeft
                    else if (playerDegrees < 157 && playerDegrees > 112)
                    {
                        rescueChildUpLeftRun.TimePerFrame = 1f / frameRate;
                        rescueChildUpLeftRun.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    //DownRight
                    else if (playerDegrees < -22 && playerDegrees > -67)
                    {
                        rescueChildDownRightRun.TimePerFrame = 1f / frameRate;
                        rescueChildDownRightRun.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    //DownLeft
                    else if (playerDegrees < -100 && playerDegrees > -157)
                    {
                        rescueChildDownLeftRun.TimePerFrame = 1f / frameRate;
                        rescueChildDownLeftRun.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    //Left
                    else
                    {
                        rescueChildRightRun.TimePerFrame = 1f / frameRate;
                        rescueChildRightRun.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;
                #endregion
                #region Rescute Child Walk
                // Walking with a child mirrors the running case: an attack drops the child, speed
                // is restored unconditionally, and the stick angle selects one of the rescueChild
                // walk clips.
                case AnimationState.RescueChildWalking:

                    if (StaticGameVariables.Player2Attacked)
                    {
                        playerAttackedTimer += elapsed;
                        // Dropping happens on the first attacked frame. Later attacked frames set
                        // the same DroppedChild value again and add more time to
                        // playerAttackedTimer.
                        rescueState = RescueState.DroppedChild;
                    }
                    if (maxPlayerSpeed < maxPlayerSpeedReset)//increases players walk speed back to normal if they were slowed down
                    {
                        PlayerSpeedUp();
                    }
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);
                    flip = SpriteEffects.None;
                    //Right 22 to -22
                    if (playerDegrees > -22f && playerDegrees < 22f)
                    {
                        rescueChildRightWalk.TimePerFrame = 1f / frameRate;
                        rescueChildRightWalk.UpdateFrame(elapsed);
                        animationControl = "Right";

                    }
                    //Down -67 to -112
                    else if (playerDegrees < -67 && playerDegrees > -112)
                    {
                        rescueChildDownWalk.TimePerFrame = 1f / frameRate;
                        rescueChildDownWalk.UpdateFrame(elapsed);
                        animationControl = "Down";
                    }
                    //Up 67 to  112
                    else if (playerDegrees > 67 && playerDegrees < 112)
                    {
                        rescueChildUpWalk.TimePerFrame = 1f / frameRate;
                        rescueChildUpWalk.UpdateFrame(elapsed);
                        animationControl = "Up";
                    }
                    //UpRight
                    else if (playerDegrees < 67 && playerDegrees > 22)
                    {
                        rescueChildUpRightWalk.TimePerFrame = 1f / frameRate;
                        rescueChildUpRightWalk.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    //UpLeft
                    else if (playerDegrees < 157 && playerDegrees > 112)
                    {
                        rescueChildUpLeftWalk.TimePerFrame = 1f / frameRate;
                        rescueChildUpLeftWalk.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    //DownRight
                    else if (playerDegrees < -22 && playerDegrees > -67)
                    {
                        rescueChildDownRightWalk.TimePerFrame = 1f / frameRate;
                        rescueChildDownRightWalk.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    //DownLeft
                    else if (playerDegrees < -100 && playerDegrees > -157)
                    {


                        rescueChildDownLeftWalk.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    //Left
                    else
                    {
                        rescueChildRightWalk.TimePerFrame = 1f / frameRate;
                        rescueChildRightWalk.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;
                #endregion
                #region Rescue Man Walk
                // Carrying an adult has only this walking case in the switch. It matches the child
                // walk except that an attack sets DroppedAdult and the rescueMan clips are played.
                case AnimationState.RescueManWalking:

                    if (StaticGameVariables.Player2Attacked)
                    {
                        playerAttackedTimer += elapsed;
                        // DroppedAdult is the adult counterpart of DroppedChild. The death case
                        // below uses the same pair of states.
                        rescueState = RescueState.DroppedAdult;
                    }
                    if (maxPlayerSpeed < maxPlayerSpeedReset)//increases players walk speed back to normal if they were slowed down
                    {
                        PlayerSpeedUp();
                    }
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);
                    flip = SpriteEffects.None;
                    //Right 22 to -22
                    if (playerDegrees > -22f && playerDegrees < 22f)
                    {
                        rescueManRightWalk.TimePerFrame = 1f / frameRate;
                        rescueManRightWalk.UpdateFrame(elapsed);
                        animationControl = "Right";

                    }
                    //Down -67 to -112
                    else if (playerDegrees < -67 && playerDegrees > -112)
                    {
                        rescueManDownWalk.TimePerFrame = 1f / frameRate;
                        rescueManDownWalk.UpdateFrame(elapsed);
                        animationControl = "Down";
                    }
                    //Up 67 to  112
                    else if (playerDegrees > 67 && playerDegrees < 112)
                    {
                        rescueManUpWalk.TimePerFrame = 1f / frameRate;
                        rescueManUpWalk.UpdateFrame(elapsed);
                        animationControl = "Up";
                    }
                    //UpRight
                    else if (playerDegrees < 67 && playerDegrees > 22)
                    {
                        rescueManUpRightWalk.TimePerFrame = 1f / frameRate;
                        rescueManUpRightWalk.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                    }
                    //UpLeft
                    else if (playerDegrees < 157 && playerDegrees > 112)
                    {
                        rescueManUpLeftWalk.TimePerFrame = 1f / frameRate;
                        rescueManUpLeftWalk.UpdateFrame(elapsed);
                        animationControl = "UpLeft";
                    }
                    //DownRight
                    else if (playerDegrees < -22 && playerDegrees > -67)
                    {
                        rescueManDownRightWalk.TimePerFrame = 1f / frameRate;
                        rescueManDownRightWalk.UpdateFrame(elapsed);
                        animationControl = "DownRight";
                    }
                    //DownLeft
                    else if (playerDegrees < -100 && playerDegrees > -157)
                    {
                        rescueManDownLeftWalk.TimePerFrame = 1f / frameRate;
                        rescueManDownLeftWalk.UpdateFrame(elapsed);
                        animationControl = "DownLeft";
                    }
                    //Left
                    else
                    {
                        rescueManRightWalk.TimePerFrame = 1f / frameRate;
                        rescueManRightWalk.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;
                #endregion
                #region Stand Animations
                // Standing still does not recompute playerDegrees, so the angle from the last
                // moving frame decides which way the idle or hit pose faces. The first block turns
                // an attack into a dropped rescue, depending on what is carried. The second block
                // either plays the hit clip or runs the idle timeline.
                case AnimationState.IdleLoop:

                    // Only the two carry states are examined. For any other rescueState this block
                    // does nothing, and the attack is handled only by the block below.
                    if (rescueState == RescueState.CarryChild)
                    {
                        if (StaticGameVariables.Player2Attacked)
                        {
                            playerAttackedTimer += elapsed;
                            rescueState = RescueState.DroppedChild;
                        }
                    }
                    else if (rescueState == RescueState.CarryAdult)
                    {
                        if (StaticGameVariables.Player2Attacked)
                        {
                            playerAttackedTimer += elapsed;
                            rescueState = RescueState.DroppedAdult;
                        }
                    }

                    if (StaticGameVariables.Player2Attacked)
                    {
                        playerAttackedTimer += elapsed;
                        // IdleTimer is zeroed on every attacked frame, so after a hit the idle
                        // timeline starts again from plain standing and needs a full 20 seconds to
                        // reach the first idle clip.
                        IdleTimer = 0f;
                        flip = SpriteEffects.None;
                        //Right 22 to -22
                        if (playerDegrees > -22f && playerDegrees < 22f)
                        {

                            // Standing hit clips use their own attacked set, separate from the
                            // walk and run sets, and end through AttackedStandReset.
                            attackedRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            // The hit clip that is stopped here is the one for the current facing.
                            // Because playerDegrees does not change while standing, the same clip
                            // is checked on every frame until it ends.
                            if (attackedRight.FrameCountDown <= 1)
                            {
                                attackedRight.Stop();
                                AttackedStandReset();
                            }
                        }
                        //Down -67 to -112
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {

                            attackedDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            if (attackedDown.FrameCountDown <= 1)
                            {
                                attackedDown.Stop();
                                AttackedStandReset();
                            }

                        }
                        //Up 67 to  112
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {

                            attackedUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            if (attackedUp.FrameCountDown <= 1)
                            {
                                attackedUp.Stop();
                                AttackedStandReset();
                            }

                        }
                        //UpRight
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {

                            attackedUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            if (attackedUpRight.FrameCountDown <= 1)
                            {
                                attackedUpRight.Stop();
                                AttackedStandReset();
                            }

                        }
                        //UpLeft
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {

                            attackedUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            if (attackedUpLeft.FrameCountDown <= 1)
                            {
                                attackedUpLeft.Stop();
                                AttackedStandReset();
                            }

                        }
                        //DownRight
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {

                            attackedDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            if (attackedDownRight.FrameCountDown <= 1)
                            {
                                attackedDownRight.Stop();
                                AttackedStandReset();
                            }

                        }
                        //DownLeft
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            attackedDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            if (attackedDownLeft.FrameCountDown <= 1)
                            {
                                attackedDownLeft.Stop();
                                AttackedStandReset();
                            }

                        }
                        //Left
                        else
                        {

                            // The Left hit reaction mirrors attackedRight, as in the moving
                            // states.
                            attackedRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            if (attackedRight.FrameCountDown <= 1)
                            {
                                attackedRight.Stop();
                                AttackedStandReset();
                            }

                            flip = SpriteEffects.FlipHorizontally;
                        }
                    }
                    else {

                        // IdleTimer counts the seconds spent standing unhurt and drives a fixed
                        // timeline. At 60 updates per second, elapsed is about 0.0167, so reaching
                        // 20 takes about 1200 updates.
                        IdleTimer += elapsed;

                        // Below 20 seconds the player just stands. No clip advances; only the
                        // facing string and flip are set.
                        if (IdleTimer < 20f)
                        {
                            flip = SpriteEffects.None;
                            if (playerDegrees > -22f && playerDegrees < 22f)
                            {
                                animationControl = "Right";
                            }
                            //Down -67 to -112
                            else if (playerDegrees < -67f && playerDegrees > -112f)
                            {
                                animationControl = "Down";
                            }
                            //Up 67 to  112
                            else if (playerDegrees > 67f && playerDegrees < 112f)
                            {
                                animationControl = "Up";
                            }
                            //UpRight
                            else if (playerDegrees < 67f && playerDegrees > 22f)
                            {
                                animationControl = "UpRight";
                            }
                            //UpLeft
                            else if (playerDegrees < 157f && playerDegrees > 112f)
                            {
                                animationControl = "UpLeft";
                            }
                            //DownRight
                            else if (playerDegrees < -22f && playerDegrees > -67f)
                            {
                                animationControl = "DownRight";
                            }
                            //DownLeft
                            else if (playerDegrees < -112f && playerDegrees > -157f)
                            {
                                animationControl = "DownLeft";
                            }
                            //Left
                            else
                            {
                                animationControl = "Left";
                                flip = SpriteEffects.FlipHorizontally;
                            }
                            // idleLoopState records which idle pose is current: Stand here, then
                            // ArmsCross, TapFoot and Beckon in the later windows.
                            idleLoopState = IdleLoopState.Stand;
                        }

                        #region Standing

                        else if (IdleTimer < 21f)
                        {

                            // From 20 to 21 seconds the arms-cross clip advances for about one
                            // second. flip is not cleared in this window or the later ones, so the
                            // mirroring chosen while standing carries over.
                            playerIdleArmsCross.UpdateFrame(elapsed);
                            idleLoopState = IdleLoopState.ArmsCross;

                        }
                        #endregion
                        #region Tap Foot
                        else if (IdleTimer < 30f)
                        {

                            // From 21 to 30 seconds the foot-tap clip advances. Its window is also
                            // where IdleTimer lands after each beckon.
                            playerIdleTapFoot.UpdateFrame(elapsed);
                            idleLoopState = IdleLoopState.TapFoot;
                        }
                        #endregion
                        #region BringIt
                        else if (IdleTimer < 40f)//10 seconds
                        {
                            // The arms-cross clip is reset on every beckon frame so that it starts
                            // from its first frame the next time the timeline passes 20 seconds.
                            // That only happens after IdleTimer has gone back to 0, for example
                            // after an attack.
                            playerIdleArmsCross.Reset();

                            playerIdleBeckon.UpdateFrame(elapsed);
                            idleLoopState = IdleLoopState.Beckon;
                            // A NumberOfAnimes of 1 is read as one finished beckon. The counter is
                            // zeroed so the next beckon can be counted again, and IdleTimer jumps
                            // to 22, inside the foot-tap window. The idle loop is then: tap foot
                            // from 22 to 30 seconds (8 seconds), beckon once, then back to tap
                            // foot. Standing and arms cross are not revisited.
                            if (playerIdleBeckon.NumberOfAnimes == 1)
                            {
                                playerIdleBeckon.NumberOfAnimes = 0;
                                IdleTimer = 22;
                            }
                        }
                        #endregion
                    }

                    break;
                #endregion
                #region Throw Flare Animations
                // The running flare throw uses the stored playerDegrees without reading the stick,
                // so the throw faces the direction held when the state began. Unlike the standing
                // throw, its TimePerFrame is refreshed from frameRate.
                case AnimationState.RunThrowFlare:
                    flip = SpriteEffects.None;

                    if (playerDegrees > -22f && playerDegrees < 22f)
                    {
                        runFlareRight.TimePerFrame = 1f / frameRate;
                        runFlareRight.UpdateFrame(elapsed);
                        animationControl = "Right";

                        // When the throw clip reaches its last frame, it is stopped and
                        // RunThrowFlareReset is called. The same happens for each direction below.
                        if (runFlareRight.FrameCountDown <= 1)
                        {
                            runFlareRight.Stop();
                            RunThrowFlareReset();
                        }

                    }
                    //Down -67 to -112
                    else if (playerDegrees < -67 && playerDegrees > -112)
                    {
                        runFlareDown.TimePerFrame = 1f / frameRate;
                        runFlareDown.UpdateFrame(elapsed);
                        animationControl = "Down";

                        if (runFlareDown.FrameCountDown <= 1)
                        {
                            runFlareDown.Stop();
                            RunThrowFlareReset();
                        }

                    }
                    //Up 67 to  112
                    else if (playerDegrees > 67 && playerDegrees < 112)
                    {
                        runFlareUp.TimePerFrame = 1f / frameRate;
                        runFlareUp.UpdateFrame(elapsed);
                        animationControl = "Up";


                        if (runFlareUp.FrameCountDown <= 1)
                        {
                            runFlareUp.Stop();
                            RunThrowFlareReset();
                        }

                    }
                    //UpRight
                    else if (playerDegrees < 67 && playerDegrees > 22)
                    {
                        runFlareUpRight.TimePerFrame = 1f / frameRate;
                        runFlareUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";

                        if (runFlareUpRight.FrameCountDown <= 1)
                        {
                            runFlareUpRight.Stop();
                            RunThrowFlareReset();
                        }

                    }
                    //UpLeft
                    else if (playerDegrees < 157 && playerDegrees > 112)
                    {
                        runFlareUpLeft.TimePerFrame = 1f / frameRate;
                        runFlareUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";

                        if (runFlareUpLeft.FrameCountDown <= 1)
                        {
                            runFlareUpLeft.Stop();
                            RunThrowFlareReset();
                        }

                    }
                    //DownRight
                    else if (playerDegrees < -22 && playerDegrees > -67)
                    {
                        runFlareDownRight.TimePerFrame = 1f / frameRate;
                        runFlareDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";

                        if (runFlareDownRight.FrameCountDown <= 1)
                        {
                            runFlareDownRight.Stop();
                            RunThrowFlareReset();
                        }

                    }
                    //DownLeft
                    else if (playerDegrees < -112 && playerDegrees > -157)
                    {
                        runFlareDownLeft.TimePerFrame = 1f / frameRate;
                        runFlareDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";

                        if (runFlareDownLeft.FrameCountDown <= 1)
                        {
                            runFlareDownLeft.Stop();
                            RunThrowFlareReset();
                        }

                    }
                    //Left
                    else
                    {

                        // The left-facing throw reuses runFlareRight with a flip, so its end is
                        // also detected on runFlareRight.
                        runFlareRight.TimePerFrame = 1f / frameRate;
                        runFlareRight.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;

                        if (runFlareRight.FrameCountDown <= 1)
                        {
                            runFlareRight.Stop();
                            RunThrowFlareReset();
                        }

                    }

                    break;
                #endregion
                #region Stand Throw Animations
                // Standing throws aim by targetDirectionDegrees instead of playerDegrees, so the
                // pose follows the throw target even if the player last moved another way. The
                // same sector boundaries apply to this value.
                case AnimationState.StandThrowFlare:
                    flip = SpriteEffects.None;

                    if (targetDirectionDegrees > -22f && targetDirectionDegrees < 22f)
                    {

                        // The standing throw clips keep their existing TimePerFrame and are not
                        // tied to frameRate.
                        standFlareRight.UpdateFrame(elapsed);
                        animationControl = "Right";

                        if (standFlareRight.FrameCountDown <= 1)
                        {
                            standFlareRight.Stop();
                            StandThrowFlareReset();
                        }

                    }
                    //Down -67 to -112
                    else if (targetDirectionDegrees < -67 && targetDirectionDegrees > -112)
                    {

                        standFlareDown.UpdateFrame(elapsed);
                        animationControl = "Down";

                        if (standFlareDown.FrameCountDown <= 1)
                        {
                            standFlareDown.Stop();
                            StandThrowFlareReset();
                        }

                    }
                    //Up 67 to  112
                    else if (targetDirectionDegrees > 67 && targetDirectionDegrees < 112)
                    {

                        standFlareUp.UpdateFrame(elapsed);
                        animationControl = "Up";

                        if (standFlareUp.FrameCountDown <= 1)
                        {
                            standFlareUp.Stop();
                            StandThrowFlareReset();
                        }

                    }
                    //UpRight
                    else if (targetDirectionDegrees < 67 && targetDirectionDegrees > 22)
                    {

                        standFlareUpRight.UpdateFrame(elapsed);
                        animationControl = "UpRight";

                        if (standFlareUpRight.FrameCountDown <= 1)
                        {
                            standFlareUpRight.Stop();
                            StandThrowFlareReset();
                        }

                    }
                    //UpLeft
                    else if (targetDirectionDegrees < 157 && targetDirectionDegrees > 112)
                    {

                        standFlareUpLeft.UpdateFrame(elapsed);
                        animationControl = "UpLeft";

                        if (standFlareUpLeft.FrameCountDown <= 1)
                        {
                            standFlareUpLeft.Stop();
                            StandThrowFlareReset();
                        }

                    }
                    //DownRight
                    else if (targetDirectionDegrees < -22 && targetDirectionDegrees > -67)
                    {

                        standFlareDownRight.UpdateFrame(elapsed);
                        animationControl = "DownRight";

                        if (standFlareDownRight.FrameCountDown <= 1)
                        {
                            standFlareDownRight.Stop();
                            StandThrowFlareReset();
                        }

                    }
                    //DownLeft
                    else if (targetDirectionDegrees < -112 && targetDirectionDegrees > -157)
                    {
                        standFlareDownLeft.UpdateFrame(elapsed);
                        animationControl = "DownLeft";

                        if (standFlareDownLeft.FrameCountDown <= 1)
                        {
                            standFlareDownLeft.Stop();
                            StandThrowFlareReset();
                        }

                    }
                    //Left
                    else
                    {

                        // Left mirrors standFlareRight, and the clip's end is checked on that same
                        // object.
                        standFlareRight.UpdateFrame(elapsed);
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;

                        if (standFlareRight.FrameCountDown <= 1)
                        {
                            standFlareRight.Stop();
                            StandThrowFlareReset();
                        }
                    }

                    break;

                #endregion
                #region Death Animations
                // Death runs a cinematic alongside the death clip. The player is revived only once
                // the cinematic reports that it has stopped.
                case AnimationState.Death:

                    // Health is forced to 0 on every frame of this state, so any raise made
                    // elsewhere during the cinematic is overwritten until the revival block below
                    // runs.
                    PlayerHealth = 0;

                    // The cinematic and its smoke layer are switched on every frame. The end of
                    // the cinematic is detected only by reading cineMaticState as Stop.
                    DeathCinematic.Enabled = DeathCinematic.Visible = true;
                    DeathCinematic.gameScreenSmoke.Enabled = DeathCinematic.gameScreenSmoke.Visible = true;
                    // Revival happens in one step: state back to IdleLoop, camera scale 1, health
                    // to PlayerMaxHealth, global reset flags raised, the death clip rewound, the
                    // cinematic set back to Play and hidden, and the position copied. Setting
                    // cineMaticState back to Play matters, because leaving it at Stop would make
                    // this block fire on the first frame of the next death.
                    if (DeathCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                    {
                        animationState = AnimationState.IdleLoop;
                        ScreenManager.Camera.scale = 1f;
                        PlayerHealth = PlayerMaxHealth;
                        StaticGameVariables.Player2HealthReset = true;
                        playerDeath.Reset();
                        // Calling Reset and then Play leaves the death clip at its start and
                        // running, ready for the next death.
                        playerDeath.Play();
                        DeathCinematic.cineMaticState = Cinematics.CimematicState.Play;
                        DeathCinematic.Visible = DeathCinematic.Enabled = false;
                        DeathCinematic.gameScreenSmoke.Enabled = DeathCinematic.gameScreenSmoke.Visible = false;
                        StaticGameVariables.TreesReset = true;
                        // Player.PlayerPos is read through the type name, so it is a static member
                        // of Player. On revival, Player2 is placed at that position.
                        PlayerPos = Player.PlayerPos;

                        
                    }

                    // The death clip still advances once on the revival frame, even though
                    // animationState is already IdleLoop. This happens because the update follows
                    // the revival block within the same case.
                    playerDeath.UpdateFrame(elapsed);

                    // Pausing at FrameCountDown 1 or below holds the final death frame on screen
                    // until the cinematic ends.
                    if (playerDeath.FrameCountDown <= 1)
                    {
                        playerDeath.Pause();
                    }
                    // While FrameCountDown is still 90 or more, any carried rescue is dropped.
                    // This is the same counter that the code treats as finished at 1. The loop
                    // only checks whether an actor of the matching type exists: with an
                    // InjuredChild in actorList and rescueState CarryChild, the state becomes
                    // DroppedChild; with no InjuredChild listed, the state is left as it is.
                    if (playerDeath.FrameCountDown >= 90)
                    {
                        foreach (Actor counterActor in actorManager.actorList)
                        {
                            if (counterActor.actorType == "InjuredChild")
                            {
                                if (rescueState == RescueState.CarryChild)
                                {
                                    rescueState = RescueState.DroppedChild;
                                }
                            }
                            if (counterActor.actorType == "InjuredMan")
                            {
                                if (rescueState == RescueState.CarryAdult)
                                {
                                    rescueState = RescueState.DroppedAdult;
                                }
                            }

                        }
                    }

                    break;
                #endregion
                #region Sleep Animations

                // Sleep only advances its clip. There is no facing, no flip change and no attack
                // check, so a hit has no effect through this method while sleeping.
                case AnimationState.Sleep:
                    playerSleep.UpdateFrame(elapsed);

                    break;
                #endregion
                #region Binoculars Animations

                // The binocular state either holds a raised-binoculars pose for the current facing
                // or, when attacked, leaves the state at once.
                case AnimationState.Binoculars:
                    if (StaticGameVariables.Player2Attacked)// resets binocular timer and exits player from binocular state if players is attacked
                    {
                        // The global BinocularsOn2 flag is cleared and the zoom is returned to
                        // scale 1. Because animationState becomes IdleLoop, the IdleLoop case
                        // handles the attack from the next update onward. The lowering clip in
                        // BinocularsReverse is skipped on this path.
                        GameplayScreen.BinocularsOn2 = false;

                        ScreenManager.Camera.scale = 1f;
                        IdleTimer = 0f;
                        animationState = AnimationState.IdleLoop;
                        flip = SpriteEffects.None;
                        //Right 22 to -22
                        if (playerDegrees > -22f && playerDegrees < 22f)
                        {

                            // For the one frame of the attack the standing hit clip still advances
                            // here, with the same AttackedStandReset ending as in IdleLoop.
                            attackedRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            if (attackedRight.FrameCountDown <= 1)
                            {
                                attackedRight.Stop();
                                AttackedStandReset();
                            }
                        }
                        //Down -67 to -112
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {

                            attackedDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            if (attackedDown.FrameCountDown <= 1)
                            {
                                attackedDown.Stop();
                                AttackedStandReset();
                            }

                        }
                        //Up 67 to  112
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {

                            attackedUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            if (attackedUp.FrameCountDown <= 1)
                            {
                                attackedUp.Stop();
                                AttackedStandReset();
                            }

                        }
                        //UpRight
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {

                            attackedUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            if (attackedUpRight.FrameCountDown <= 1)
                            {
                                attackedUpRight.Stop();
                                AttackedStandReset();
                            }

                        }
                        //UpLeft
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {

                            attackedUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            if (attackedUpLeft.FrameCountDown <= 1)
                            {
                                attackedUpLeft.Stop();
                                AttackedStandReset();
                            }

                        }
                        //DownRight
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {

                            attackedDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            if (attackedDownRight.FrameCountDown <= 1)
                            {
                                attackedDownRight.Stop();
                                AttackedStandReset();
                            }

                        }
                        //DownLeft
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            attackedDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            if (attackedDownLeft.FrameCountDown <= 1)
                            {
                                attackedDownLeft.Stop();
                                AttackedStandReset();
                            }

                        }
                        //Left
                        else
                        {

                            attackedRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            if (attackedRight.FrameCountDown <= 1)
                            {
                                attackedRight.Stop();
                                AttackedStandReset();
                            }

                            flip = SpriteEffects.FlipHorizontally;
                        }
                    }
                    else
                    {
                        // Unhurt, the look clip for the facing plays once and is paused on its
                        // final frame. Pause rather than Stop is used for these held poses, so the
                        // raised-binoculars frame stays on screen for as long as this state lasts.
                        flip = SpriteEffects.None;
                        if (playerDegrees > -22f && playerDegrees < 22f)
                        {
                            // binocLookRight serves both Right and Left. The Left branch mirrors
                            // it with flip.
                            binocLookRight.UpdateFrame(elapsed);
                            if (binocLookRight.FrameCountDown <= 1)
                            {
                                binocLookRight.Pause();
                            }
                            animationControl = "Right";

                        }
                        //Down -67 to -112
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            binocLookDown.UpdateFrame(elapsed);
                            if (binocLookDown.FrameCountDown <= 1)
                            {
                                binocLookDown.Pause();
                            }
                            animationControl = "Down";

                        }
                        //Up 67 to  112
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            binocLookUp.UpdateFrame(elapsed);
                            if (binocLookUp.FrameCountDown <= 1)
                            {
                                binocLookUp.Pause();
                            }
                            animationControl = "Up";

                        }
                        //UpRight
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            binocLookUpRight.UpdateFrame(elapsed);
                            if (binocLookUpRight.FrameCountDown <= 1)
                            {
                                binocLookUpRight.Pause();
                            }
                            animationControl = "UpRight";

                        }
                        //UpLeft
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {

                            binocLookUpLeft.UpdateFrame(elapsed);
                            if (binocLookUpLeft.FrameCountDown <= 1)
                            {
                                binocLookUpLeft.Pause();
                            }
                            animationControl = "UpLeft";

                        }
                        //DownRight
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            binocLookDownRight.UpdateFrame(elapsed);
                            if (binocLookDownRight.FrameCountDown <= 1)
                            {
                                binocLookDownRight.Pause();
                            }
                            animationControl = "DownRight";
                        }
                        //DownLeft
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            binocLookDownLeft.UpdateFrame(elapsed);
                            if (binocLookDownLeft.FrameCountDown <= 1)
                            {
                                binocLookDownLeft.Pause();
                            }
                            animationControl = "DownLeft";
                        }
                        //Left
                        else
                        {
                            binocLookRight.UpdateFrame(elapsed);
                            if (binocLookRight.FrameCountDown <= 1)
                            {
                                binocLookRight.Pause();
                            }
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }
                    }

                    break;
                #endregion
                #region Binoculars Reverse Animations
                // The reverse state plays the lowering clip for the current facing. When that clip
                // ends, BinocularsReset is called; that call is the only way out of this state in
                // this method.
                case AnimationState.BinocularsReverse:
                    flip = SpriteEffects.None;
                    if (playerDegrees > -22f && playerDegrees < 22f)
                    {
                        binocLookReverseRight.UpdateFrame(elapsed);
                        if (binocLookReverseRight.FrameCountDown <= 1)
                        {
                            // The finished clip is paused on its last frame before BinocularsReset
                            // runs. Any rewind of the clip before the next use has to happen
                            // outside this case.
                            binocLookReverseRight.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "Right";

                    }
                    //Down -67 to -112
                    else if (playerDegrees < -67 && playerDegrees > -112)
                    {
                        binocLookReverseDown.UpdateFrame(elapsed);
                        if (binocLookReverseDown.FrameCountDown <= 1)
                        {
                            binocLookReverseDown.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "Down";

                    }
                    //Up 67 to  112
                    else if (playerDegrees > 67 && playerDegrees < 112)
                    {
                        binocLookReverseUp.UpdateFrame(elapsed);
                        if (binocLookReverseUp.FrameCountDown <= 1)
                        {
                            binocLookReverseUp.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "Up";

                    }
                    //UpRight
                    else if (playerDegrees < 67 && playerDegrees > 22)
                    {
                        binocLookReverseUpRight.UpdateFrame(elapsed);
                        if (binocLookReverseUpRight.FrameCountDown <= 1)
                        {
                            binocLookReverseUpRight.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "UpRight";

                    }
                    //UpLeft
                    else if (playerDegrees < 157 && playerDegrees > 112)
                    {

                        binocLookReverseUpLeft.UpdateFrame(elapsed);
                        if (binocLookReverseUpLeft.FrameCountDown <= 1)
                        {
                            binocLookReverseUpLeft.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "UpLeft";

                    }
                    //DownRight
                    else if (playerDegrees < -22 && playerDegrees > -67)
                    {
                        binocLookReverseDownRight.UpdateFrame(elapsed);
                        if (binocLookReverseDownRight.FrameCountDown <= 1)
                        {
                            binocLookReverseDownRight.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "DownRight";
                    }
                    //DownLeft
                    else if (playerDegrees < -112 && playerDegrees > -157)
                    {
                        binocLookReverseDownLeft.UpdateFrame(elapsed);
                        if (binocLookReverseDownLeft.FrameCountDown <= 1)
                        {
                            binocLookReverseDownLeft.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "DownLeft";
                    }
                    //Left
                    else
                    {
                        binocLookReverseRight.UpdateFrame(elapsed);
                        if (binocLookReverseRight.FrameCountDown <= 1)
                        {
                            binocLookReverseRight.Pause();
                            BinocularsReset();//function sets binocular variables to false
                        }
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    // Only this case calls CameraPlayerAttach and PlayerScreenBoundry. They run
                    // after the clip update on every frame of the lowering clip, whatever the
                    // facing.
                    CameraPlayerAttach();
                    PlayerScreenBoundry();
                    break;
                #endregion
                #region Cell Phone Animations
                // The phone pose works like the binocular look: the clip for the facing plays once
                // and is paused on its last frame. This case has no attack check, so a hit does
                // not interrupt it here.
                case AnimationState.CellPhone:
                    flip = SpriteEffects.None;
                    if (playerDegrees > -22f && playerDegrees < 22f)
                    {
                        cellPhoneRight.UpdateFrame(elapsed);

                        // Once paused, the clip keeps being passed to UpdateFrame on each frame
                        // while this state and facing last.
                        if (cellPhoneRight.FrameCountDown <= 1)
                        {
                            cellPhoneRight.Pause();
                        }
                        animationControl = "Right";

                    }
                    //Down -67 to -112
                    else if (playerDegrees < -67 && playerDegrees > -112)
                    {

                        cellPhoneDown.UpdateFrame(elapsed);

                        if (cellPhoneDown.FrameCountDown <= 1)
                        {
                            cellPhoneDown.Pause();
                        }
                        animationControl = "Down";

                    }
                    //Up 67 to  112
                    else if (playerDegrees > 67 && playerDegrees < 112)
                    {

                        cellPhoneUp.UpdateFrame(elapsed);

                        if (cellPhoneUp.FrameCountDown <= 1)
                        {
                            cellPhoneUp.Pause();

                        }
                        animationControl = "Up";

                    }
                    //UpRight
                    else if (playerDegrees < 67 && playerDegrees > 22)
                    {

                        cellPhoneUpRight.UpdateFrame(elapsed);

                        if (cellPhoneUpRight.FrameCountDown <= 1)
                        {
                            cellPhoneUpRight.Pause();
                        }
                        animationControl = "UpRight";

                    }
                    //UpLeft
                    else if (playerDegrees < 157 && playerDegrees > 112)
                    {

                        cellPhoneUpLeft.UpdateFrame(elapsed);

                        if (cellPhoneUpLeft.FrameCountDown <= 1)
                        {
                            cellPhoneUpLeft.Pause();
                        }
                        animationControl = "UpLeft";

                    }
                    //DownRight
                    else if (playerDegrees < -22 && playerDegrees > -67)
                    {
                        cellPhoneDownRight.UpdateFrame(elapsed);

                        if (cellPhoneDownRight.FrameCountDown <= 1)
                        {
                            cellPhoneDownRight.Pause();
                        }
                        animationControl = "DownRight";
                    }
                    //DownLeft
                    else if (playerDegrees < -112 && playerDegrees > -157)
                    {
                        cellPhoneDownLeft.UpdateFrame(elapsed);

                        if (cellPhoneDownLeft.FrameCountDown <= 1)
                        {
                            cellPhoneDownLeft.Pause();
                        }
                        animationControl = "DownLeft";

                    }
                    //Left
                    else
                    {
                        // Left mirrors cellPhoneRight, so Right and Left share the raise progress
                        // of one clip.
                        cellPhoneRight.UpdateFrame(elapsed);

                        if (cellPhoneRight.FrameCountDown <= 1)
                        {
                            cellPhoneRight.Pause();
                        }
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;

                #endregion
                #region Cell Phone Reverse Animations
                // Putting the phone away plays the reverse clip once, pauses it at the end and
                // calls CellPhoneReset, the only exit from this state in this method.
                case AnimationState.CellPhoneReverse:
                    flip = SpriteEffects.None;
                    if (playerDegrees > -22f && playerDegrees < 22f)
                    {
                        cellPhoneReverseRight.UpdateFrame(elapsed);

                        if (cellPhoneReverseRight.FrameCountDown <= 1)
                        {
                            // The pause is applied before CellPhoneReset, matching the order used
                            // in the binoculars reverse case.
                            cellPhoneReverseRight.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "Right";
                    }
                    //Down -67 to -112
                    else if (playerDegrees < -67 && playerDegrees > -112)
                    {
                        cellPhoneReverseDown.UpdateFrame(elapsed);

                        if (cellPhoneReverseDown.FrameCountDown <= 1)
                        {
                            cellPhoneReverseDown.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "Down";
                    }
                    //Up 67 to  112
                    else if (playerDegrees > 67 && playerDegrees < 112)
                    {
                        cellPhoneReverseUp.UpdateFrame(elapsed);

                        if (cellPhoneReverseUp.FrameCountDown <= 1)
                        {
                            cellPhoneReverseUp.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "Up";
                    }
                    //UpRight
                    else if (playerDegrees < 67 && playerDegrees > 22)
                    {
                        cellPhoneReverseUpRight.UpdateFrame(elapsed);

                        if (cellPhoneReverseUpRight.FrameCountDown <= 1)
                        {
                            cellPhoneReverseUpRight.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "UpRight";
                    }
                    //UpLeft
                    else if (playerDegrees < 157 && playerDegrees > 112)
                    {

                        cellPhoneReverseUpLeft.UpdateFrame(elapsed);

                        if (cellPhoneReverseUpLeft.FrameCountDown <= 1)
                        {
                            cellPhoneReverseUpLeft.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "UpLeft";

                    }
                    //DownRight
                    else if (playerDegrees < -22 && playerDegrees > -67)
                    {
                        cellPhoneReverseDownRight.UpdateFrame(elapsed);

                        if (cellPhoneReverseDownRight.FrameCountDown <= 1)
                        {
                            cellPhoneReverseDownRight.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "DownRight";
                    }
                    //DownLeft
                    else if (playerDegrees < -112 && playerDegrees > -157)
                    {
                        cellPhoneReverseDownLeft.UpdateFrame(elapsed);

                        if (cellPhoneReverseDownLeft.FrameCountDown <= 1)
                        {
                            cellPhoneReverseDownLeft.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "DownLeft";
                    }
                    //Left
                    else
                    {
                        cellPhoneReverseRight.UpdateFrame(elapsed);

                        if (cellPhoneReverseRight.FrameCountDown <= 1)
                        {
                            cellPhoneReverseRight.Pause();
                            CellPhoneReset();
                        }
                        animationControl = "Left";
                        flip = SpriteEffects.FlipHorizontally;
                    }
                    break;
                #endregion
                #region RescueIdle
                // RescueIdle has no body: no clip advances, flip and animationControl keep their
                // last values, and Player2Attacked is not checked, so an attack has no effect
                // through this method in this state.
                case AnimationState.RescueIdle:
                    break;
                #endregion


            }
            #endregion
        }

        #endregion
    }
}
