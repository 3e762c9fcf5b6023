/*
 * Advances the player's sprite animation on each cave frame. The sheet it picks depends on
 * caveAnimationState, on whether the player was just hit, and on which of eight directions the
 * left stick points. Each direction branch also writes animationControl, the flip mode and two
 * points offset from PlayerPos, FlareFirePos and flashLightPos. A hit adds to playerAttackedTimer,
 * slows the player in the walk and run states, drops a carried child or adult, and hands over to a
 * reset method once a one-shot hit sheet reaches its end. The Death state waits for a cinematic to
 * stop, then either returns the player to the cave beside the second player or leaves the cave for
 * the main map, restoring health and restarting the death sheet.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using AcidRainHeroes;

namespace AcidRainHeroes
{
    public partial class Player : DrawableGameComponent
    {
        #region Player Cave Animations
        /// <summary>
        /// Takes the frame's elapsed time, in the same unit the sheets' TimePerFrame uses, and
        /// returns nothing; its results are the shared fields it writes. Only the Death case
        /// changes caveAnimationState itself, so another caller has to move the player between the
        /// other states.
        /// </summary>
        private void UpdatePlayerCaveAnimation(float elapsed) {

            // Default flare point for this frame. Branches that don't set FlareFirePos leave it at
            // the player's own position rather than at last frame's offset. These are every
            // hit-sheet branch, the Death case and the RescueIdle case.
            FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y);
            
            // Each case ends in break, so exactly one state's logic runs per call.
            switch (caveAnimationState)
            {
                // In Walking, the hit flag decides between the one-shot hit walk sheets and the
                // looping flare walk sheets.
                case CaveAnimationState.Walking:

                    //player 8 directional walking
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    // Atan2 gives radians in -π..π, and after conversion the branches treat 0 as
                    // right, 90 as up, -90 as down and ±180 as left. Example: a stick at (0.7,
                    // 0.7) gives 45 degrees, which falls in the UpRight band. A centred stick (0,
                    // 0) gives Atan2 = 0, so an idle stick reads as Right.
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                    // While the hit flag is on, the flare walk sheet is not advanced and no
                    // direction-specific flare or light offsets are computed.
                    if (StaticGameVariables.PlayerAttacked == true)
                    {
                        // Accumulated on every frame of a hit. Nothing in this method resets it,
                        // so the value keeps growing across frames until other code clears it.
                        playerAttackedTimer += elapsed;

                        // Called on every frame of the hit with the walk-specific slowed speed;
                        // the Running case passes playerSlowedRunSpeed instead.
                        PlayerSlowDown(playerSlowedwWalkSpeed);
                        // During a hit, the light is centred on the player instead of being offset
                        // by facing.
                        flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
                    
                        // Cleared before the direction test so that only the final Left branch
                        // ends up mirrored; without this line, a flip from an earlier Left frame
                        // would stick to the other directions.
                        flip = SpriteEffects.None;
                        // The bands are open intervals, checked in this order: Right (-22,22),
                        // Down (-112,-67), Up (67,112), UpRight (22,67), UpLeft (112,157),
                        // DownRight (-67,-22), DownLeft (-157,-112). Anything else falls to the
                        // last branch and is shown as Left. That includes angles beyond ±157 and
                        // exact edges such as 22 or -67.
                        if (playerDegrees > -22 && playerDegrees < 22)//Right
                        {
                            // The hit sheets advance at whatever TimePerFrame they already hold;
                            // this method only rewrites TimePerFrame on the looping sheets.
                            attackedWalkRight.UpdateFrame(elapsed);
                            // The other branches write the exact strings Down, Up, UpRight,
                            // UpLeft, DownRight, DownLeft and Left, so code reading this field
                            // must match that spelling.
                            animationControl = "Right";

                            // A FrameCountDown of 1 or below counts as the end of the one-shot
                            // hit: the sheet is stopped and AttackedWalkReset takes over. If the
                            // stick turns mid-hit, another direction's sheet starts advancing, and
                            // this one is left partway through its countdown.
                            if(attackedWalkRight.FrameCountDown <= 1)
                            {
                                attackedWalkRight.Stop();
                                AttackedWalkReset();
                            }
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)//Down
                        {
                            
                            attackedWalkDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            // Same end test as the Right branch. Each direction keeps its own
                            // sheet and its own countdown, so only the sheet being advanced can
                            // trigger the reset.
                            if (attackedWalkDown.FrameCountDown <= 1)
                            {
                                attackedWalkDown.Stop();
                                AttackedWalkReset();
                            }
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)//Up
                        {
                            attackedWalkUp.UpdateFrame(elapsed);
                            animationControl = "Up";
                            
                            if (attackedWalkUp.FrameCountDown <= 1)
                            {
                                attackedWalkUp.Stop();
                                AttackedWalkReset();
                            }
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                        {
                            attackedWalkUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            if (attackedWalkUpRight.FrameCountDown <= 1)
                            {
                                attackedWalkUpRight.Stop();
                                AttackedWalkReset();
                            }
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                        {
                            // UpLeft covers (112,157); angles from 157 up to 180 fall through to
                            // the Left branch.
                            attackedWalkUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            if (attackedWalkUpLeft.FrameCountDown <= 1)
                            {
                                attackedWalkUpLeft.Stop();
                                AttackedWalkReset();
                            }
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                        {
                            attackedWalkDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            if (attackedWalkDownRight.FrameCountDown <= 1)
                            {
                                attackedWalkDownRight.Stop();
                                AttackedWalkReset();
                            }
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)//DownLeft
                        {
                            attackedWalkDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            if (attackedWalkDownLeft.FrameCountDown <= 1)
                            {
                                attackedWalkDownLeft.Stop();
                                AttackedWalkReset();
                            }
                        }
                        else
                        {
                            // There is no separate left-facing hit sheet. Left advances the
                            // right-facing sheet and mirrors it at the end of this branch, so
                            // Right and Left share one countdown, and turning between them mid-hit
                            // does not restart the animation.
                            attackedWalkRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            if (attackedWalkRight.FrameCountDown <= 1)
                            {
                                attackedWalkRight.Stop();
                                AttackedWalkReset();
                            }

                            // Set after the shared sheet has updated. SpriteEffects only changes
                            // how the frame is drawn, so the countdown is unaffected.
                            flip = SpriteEffects.FlipHorizontally;
                        }
                    }
                    else
                    {
                        // Speed is restored only while maxPlayerSpeed is below
                        // maxPlayerSpeedReset; once it reaches that value, this call is skipped.
                        if (maxPlayerSpeed < maxPlayerSpeedReset)
                        {
                            PlayerSpeedUp();
                        }
                    
                        flip = SpriteEffects.None;

                        if (playerDegrees > -22 && playerDegrees < 22)//Right
                        {
                            // TimePerFrame is rewritten from frameRate on every frame, so a change
                            // to frameRate takes effect at the next update. Example: a frameRate
                            // of 12 gives 1/12 ≈ 0.083 per frame.
                            caveWalkFlareRight.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            // The offsets are in PlayerPos units and are set per direction and per
                            // sheet, with separate points for the flare and the light. Example: a
                            // player at (100, 200) facing right puts the flare at (128, 184) and
                            // the light at (150, 178).
                            FlareFirePos = new Vector2(PlayerPos.X + 28, PlayerPos.Y - 16);
                            flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)//Down
                        {
                            caveWalkFlareDown.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            // Facing down puts the flare to the left of and above the origin,
                            // while the light goes below it (+30 in Y).
                            FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 30);
                            flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)//Up
                        {
                            caveWalkFlareUp.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
                            flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y-42);
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                        {
                            caveWalkFlareUpRight.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            FlareFirePos = new Vector2(PlayerPos.X + 54, PlayerPos.Y - 46);
                            flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                        {
                            caveWalkFlareUpLeft.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
                            flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                        {
                            caveWalkFlareDownRight.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            FlareFirePos = new Vector2(PlayerPos.X - 24, PlayerPos.Y - 15);
                            flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)//DownLeft
                        {
                            caveWalkFlareDownLeft.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            FlareFirePos = new Vector2(PlayerPos.X - 54, PlayerPos.Y - 48);
                            flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
                        }
                        else
                        {
                            // Left reuses the right-facing flare walk sheet, mirrored by the flip
                            // below. Mirroring the sprite does not move FlareFirePos or
                            // flashLightPos, so this branch gives both its own left-side offsets
                            // (flare X -26, light X -34).
                            caveWalkFlareRight.TimePerFrame = 1.0f / frameRate;
                            caveWalkFlareRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            FlareFirePos = new Vector2(PlayerPos.X - 26, PlayerPos.Y - 16);
                            flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
                            flip = SpriteEffects.FlipHorizontally;
                        }

                            


                    }     

                    break;

                // Same structure as Walking, but with run sheets, the run-specific slowed speed,
                // AttackedRunReset and different flare offsets in several directions. The light
                // offsets match Walking in every direction.
                case CaveAnimationState.Running:

                    // Recomputed here because this case may be the first to run after another
                    // state left playerDegrees from an earlier frame.
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                    if (StaticGameVariables.PlayerAttacked == true)
                    {
                        playerAttackedTimer += elapsed;
                         
                        flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
                        // Applied on every frame of the hit; the run speed passed here is separate
                        // from the walk speed used in the Walking case.
                        PlayerSlowDown(playerSlowedRunSpeed);
                    
                        flip = SpriteEffects.None;
                        if (playerDegrees > -22 && playerDegrees < 22)//Right
                        {
                            attackedRunRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            
                            // At the end of a running hit, AttackedRunReset is called rather than
                            // the walk or stand reset.
                            if (attackedRunRight.FrameCountDown <= 1)
                            {
                                attackedRunRight.Stop();
                                AttackedRunReset();
                            }
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)//Down
                        {
                            attackedRunDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            if (attackedRunDown.FrameCountDown <= 1)
                            {
                                attackedRunDown.Stop();
                                AttackedRunReset();
                            }
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)//Up
                        {
                            
                            attackedRunUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            if (attackedRunUp.FrameCountDown <= 1)
                            {
                                attackedRunUp.Stop();
                                AttackedRunReset();
                            }
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                        {
                            
                            attackedRunUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            if (attackedRunUpRight.FrameCountDown <= 1)
                            {
                                attackedRunUpRight.Stop();
                                AttackedRunReset();
                            }
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                        {
                            
                            attackedRunUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            if (attackedRunUpLeft.FrameCountDown <= 1)
                            {
                                attackedRunUpLeft.Stop();
                                AttackedRunReset();
                            }
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                        {
                            attackedRunDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            if (attackedRunDownRight.FrameCountDown <= 1)
                            {
                                attackedRunDownRight.Stop();
                                AttackedRunReset();
                            }
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)//DownLeft
                        {
                            attackedRunDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            if (attackedRunDownLeft.FrameCountDown <= 1)
                            {
                                attackedRunDownLeft.Stop();
                                AttackedRunReset();
                            }
                        }
                        else
                        {
                            // Left shares the right-facing run hit sheet and its countdown,
                            // mirrored at the end of this branch.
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
                    else
                    {
                        // Same recovery rule as Walking: it applies only when the player is not in
                        // a hit.
                        if (maxPlayerSpeed < maxPlayerSpeedReset)
                        {
                            PlayerSpeedUp();
                        }
                    
                        flip = SpriteEffects.None;
                        
                        if (playerDegrees > -22 && playerDegrees < 22)//Right
                        {
                            // Run sheets get the same per-frame TimePerFrame rewrite from
                            // frameRate as the walk sheets, so walking and running play at the
                            // same frame rate; any speed difference comes from the sheets
                            // themselves.
                            caveRunFlareRight.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            // The flare sits 14 further right than when walking (+42 versus +28),
                            // and the light offset is unchanged from Walking.
                            FlareFirePos = new Vector2(PlayerPos.X + 42, PlayerPos.Y - 14);
                            flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)//Down
                        {
                            caveRunFlareDown.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareDown.UpdateFrame(elapsed);
                            animationControl = "Down";
                            
                            // Running down puts the flare at (-63,-14), against (-55,-30) when
                            // walking; the light offset is unchanged.
                            FlareFirePos = new Vector2(PlayerPos.X - 63, PlayerPos.Y - 14);
                                flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)//Up
                        {
                            caveRunFlareUp.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
                            flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y-42);
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                        {
                            caveRunFlareUpRight.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                            
                            // UpRight run flare is 10 further right than the walk flare (+64
                            // versus +54), at the same height.
                            FlareFirePos = new Vector2(PlayerPos.X + 64, PlayerPos.Y - 46);
                            flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                        {
                            caveRunFlareUpLeft.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
                            flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                        {
                            caveRunFlareDownRight.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                            
                            // DownRight running puts the flare below the origin (+8 in Y), unlike
                            // the walking offset of -15.
                            FlareFirePos = new Vector2(PlayerPos.X - 18, PlayerPos.Y + 8);
                            flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)//DownLeft
                        {
                            caveRunFlareDownLeft.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            FlareFirePos = new Vector2(PlayerPos.X - 64, PlayerPos.Y - 48);
                            flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
                        }
                        else
                        {
                            caveRunFlareRight.TimePerFrame = 1.0f / frameRate;
                            caveRunFlareRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            // Left run flare offset is -42, the negative of the Right run offset
                            // in X; the light again uses its fixed left-side point.
                            FlareFirePos = new Vector2(PlayerPos.X - 42, PlayerPos.Y - 16);
                            flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
                            flip = SpriteEffects.FlipHorizontally;
                        }              
                    }

                    break;

                // Running while carrying a child. A hit here does not switch to a hit sheet or
                // call PlayerSlowDown; it only marks the child as dropped, and the
                // running-with-child sheet still advances this frame.
                case CaveAnimationState.RescueChildRunning:

                    if (StaticGameVariables.PlayerAttacked == true)
                    {
                        playerAttackedTimer += elapsed;

                        flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
                        // Written on every frame the hit flag stays on; repeated writes store the
                        // same value.
                        rescueState = RescueState.DroppedChild;
                    }

                    // Runs whether or not a hit happened this frame, so speed recovery continues
                    // even while a hit is being handled in the rescue states.
                    if (maxPlayerSpeed < maxPlayerSpeedReset)
                    {
                        PlayerSpeedUp();
                    }

                    //player 8 directional walking
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    // Computed after the hit block here, unlike Walking and Running. The hit block
                    // does not read the angle, so the order makes no difference.
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                    flip = SpriteEffects.None;
                    // facing right spritesheet
                    if (playerDegrees > -22 && playerDegrees < 22)//Right
                    {

                        // Every direction in this case uses the same flare and light offsets as
                        // the plain Running case, so carrying a child while running does not move
                        // either point.
                        rescueChildRightRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildRightRun.UpdateFrame(elapsed);
                        animationControl = "Right";

                        FlareFirePos = new Vector2(PlayerPos.X + 42, PlayerPos.Y - 14);
                        flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
                    }
                    else if (playerDegrees < -67 && playerDegrees > -112)//Down
                    {

                        rescueChildDownRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildDownRun.UpdateFrame(elapsed);
                        animationControl = "Down";

                        FlareFirePos = new Vector2(PlayerPos.X - 63, PlayerPos.Y - 14);
                        flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
                    }
                    else if (playerDegrees > 67 && playerDegrees < 112)//Up
                    {

                        rescueChildUpRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildUpRun.UpdateFrame(elapsed);
                        animationControl = "Up";

                        FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
                        flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
                    }
                    else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                    {

                        rescueChildUpRightRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildUpRightRun.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                        
                        FlareFirePos = new Vector2(PlayerPos.X + 64, PlayerPos.Y - 46);
                        flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
                    }
                    else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                    {

                        rescueChildUpLeftRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildUpLeftRun.UpdateFrame(elapsed);
                        animationControl = "UpLeft";

                        FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
                        flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
                    }
                    else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                    {

                        rescueChildDownRightRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildDownRightRun.UpdateFrame(elapsed);
                        animationControl = "DownRight";

                        FlareFirePos = new Vector2(PlayerPos.X - 18, PlayerPos.Y + 8);
                        flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
                    }
                    else if (playerDegrees < -100 && playerDegrees > -157)//DownLeft
                    {

                        // In the rescue states the DownLeft test uses -100 instead of -112. Down
                        // is tested first and claims (-112,-67), so in practice this branch
                        // receives (-157,-112], and an angle of exactly -112 shows DownLeft here,
                        // whereas the Walking case sends it to Left.
                        rescueChildDownLeftRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildDownLeftRun.UpdateFrame(elapsed);
                        animationControl = "DownLeft";

                        FlareFirePos = new Vector2(PlayerPos.X - 64, PlayerPos.Y - 48);
                        flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
                    }
                    else
                    {

                        // Left again reuses the right-facing sheet, with the run-style left
                        // offsets and the flip set below.
                        rescueChildRightRun.TimePerFrame = 1.0f / frameRate;
                        rescueChildRightRun.UpdateFrame(elapsed);
                        animationControl = "Left";

                        FlareFirePos = new Vector2(PlayerPos.X - 42, PlayerPos.Y - 16);
                        flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
                        flip = SpriteEffects.FlipHorizontally;
                    }


                    break;

                // Walking while carrying a child. It is the same as RescueChildRunning, but with
                // walk sheets and the plain Walking flare offsets in every direction.
                case CaveAnimationState.RescueChildWalking:

                    if (StaticGameVariables.PlayerAttacked == true)
                    {
                        playerAttackedTimer += elapsed;
                         
                        // Marks the child dropped before re-centring the light, the reverse of the
                        // RescueChildRunning order; neither line depends on the other.
                        rescueState = RescueState.DroppedChild;
                        flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
                    }


                    if (maxPlayerSpeed < maxPlayerSpeedReset)
                    {
                        // Like the other rescue states, recovery is not gated on the hit flag.
                        PlayerSpeedUp();
                    }

                    //player 8 directional walking
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                    flip = SpriteEffects.None;
                    // facing right spritesheet
                    if (playerDegrees > -22 && playerDegrees < 22)//Right
                    {

                        // The walk-with-child sheet timing comes from the same frameRate as every
                        // other looping sheet.
                        rescueChildRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueChildRightWalk.UpdateFrame(elapsed);
                        animationControl = "Right";

                        FlareFirePos = new Vector2(PlayerPos.X + 28, PlayerPos.Y - 16);
                        flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
                    }
                    else if (playerDegrees < -67 && playerDegrees > -112)//Down
                    {

                        rescueChildDownWalk.TimePerFrame = 1.0f / frameRate;
                        rescueChildDownWalk.UpdateFrame(elapsed);
                        animationControl = "Down";

                        FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 30);
                        flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
                    }
                    else if (playerDegrees > 67 && playerDegrees < 112)//Up
                    {

                        rescueChildUpWalk.TimePerFrame = 1.0f / frameRate;
                        rescueChildUpWalk.UpdateFrame(elapsed);
                        animationControl = "Up";

                        FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
                        flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
                    }
                    else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                    {

                        rescueChildUpRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueChildUpRightWalk.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                        
                        FlareFirePos = new Vector2(PlayerPos.X + 54, PlayerPos.Y - 46);
                        flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
                    }
                    else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                    {

                        rescueChildUpLeftWalk.TimePerFrame = 1.0f / frameRate;
                        rescueChildUpLeftWalk.UpdateFrame(elapsed);
                        animationControl = "UpLeft";

                        FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
                        flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
                    }
                    else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                    {

                        rescueChildDownRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueChildDownRightWalk.UpdateFrame(elapsed);
                        animationControl = "DownRight";

                        FlareFirePos = new Vector2(PlayerPos.X - 24, PlayerPos.Y - 15);
                        flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
                    }
                    else if (playerDegrees < -100 && playerDegrees > -157)//DownLeft
                    {

                        rescueChildDownLeftWalk.UpdateFrame(elapsed);
                        animationControl = "DownLeft";

                        // Flare and light offsets match the plain Walking DownLeft branch.
                        FlareFirePos = new Vector2(PlayerPos.X - 54, PlayerPos.Y - 48);
                        flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
                    }
                    else
                    {

                        rescueChildRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueChildRightWalk.UpdateFrame(elapsed);
                        animationControl = "Left";

                        FlareFirePos = new Vector2(PlayerPos.X - 26, PlayerPos.Y - 16);
                        flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
                        flip = SpriteEffects.FlipHorizontally;
                    }


                    break;

                // Walking while carrying an adult. A hit marks the adult as dropped (DroppedAdult)
                // rather than the child; this switch has no running-with-adult case.
                case CaveAnimationState.RescueManWalking:

                    if (StaticGameVariables.PlayerAttacked == true)
                    {

                        playerAttackedTimer += elapsed;
                         
                        // Set before the light is re-centred; same effect as in the child case.
                        rescueState = RescueState.DroppedAdult;
                        flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
                    }

                    if (maxPlayerSpeed < maxPlayerSpeedReset)
                    {
                        PlayerSpeedUp();
                    }

                    //player 8 directional walking
                    leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                    playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                    flip = SpriteEffects.None;
                    // facing right spritesheet
                    if (playerDegrees > -22 && playerDegrees < 22)//Right
                    {

                        // The adult sheets use the same walk flare and light offsets as the other
                        // walking states, so only the sheet differs.
                        rescueManRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManRightWalk.UpdateFrame(elapsed);
                        animationControl = "Right";

                        FlareFirePos = new Vector2(PlayerPos.X + 28, PlayerPos.Y - 16);
                        flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
                    }
                    else if (playerDegrees < -67 && playerDegrees > -112)//Down
                    {

                        rescueManDownWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManDownWalk.UpdateFrame(elapsed);
                        animationControl = "Down";

                        FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 30);
                        flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
                    }
                    else if (playerDegrees > 67 && playerDegrees < 112)//Up
                    {

                        rescueManUpWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManUpWalk.UpdateFrame(elapsed);
                        animationControl = "Up";

                        FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
                        flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
                    }
                    else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                    {

                        rescueManUpRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManUpRightWalk.UpdateFrame(elapsed);
                        animationControl = "UpRight";
                        
                        FlareFirePos = new Vector2(PlayerPos.X + 54, PlayerPos.Y - 46);
                        flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
                    }
                    else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                    {

                        rescueManUpLeftWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManUpLeftWalk.UpdateFrame(elapsed);
                        animationControl = "UpLeft";

                        FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
                        flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
                    }
                    else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                    {

                        rescueManDownRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManDownRightWalk.UpdateFrame(elapsed);
                        animationControl = "DownRight";

                        FlareFirePos = new Vector2(PlayerPos.X - 24, PlayerPos.Y - 15);
                        flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
                    }
                    else if (playerDegrees < -100 && playerDegrees > -157)//DownLeft
                    {

                        rescueManDownLeftWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManDownLeftWalk.UpdateFrame(elapsed);
                        animationControl = "DownLeft";

                        FlareFirePos = new Vector2(PlayerPos.X - 54, PlayerPos.Y - 48);
                        flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
                    }
                    else
                    {

                        rescueManRightWalk.TimePerFrame = 1.0f / frameRate;
                        rescueManRightWalk.UpdateFrame(elapsed);
                        animationControl = "Left";

                        FlareFirePos = new Vector2(PlayerPos.X - 26, PlayerPos.Y - 16);
                        flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
                        flip = SpriteEffects.FlipHorizontally;
                    }

                    break;

                // Standing still. This case does not recompute leftStickAngle or playerDegrees, so
                // the facing is whatever angle the last state that computed it left behind.
                // Example: after walking at 45 degrees, the player stands facing UpRight.
                case CaveAnimationState.Stand:
                    
                    // A hit drops whoever is carried: a child becomes DroppedChild and an adult
                    // DroppedAdult. The death handling below uses the same rule.
                    if (rescueState == RescueState.CarryChild)
                    {
                        // Only the two carry states are checked. In DroppedChild, DroppedAdult or
                        // any other rescue state, a hit leaves rescueState unchanged.
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            playerAttackedTimer += elapsed;

                            rescueState = RescueState.DroppedChild;
                        }
                    }
                    else if(rescueState == RescueState.CarryAdult)
                    {
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            playerAttackedTimer += elapsed;

                            rescueState = RescueState.DroppedAdult;
                        }
                    }


                    // This check repeats the hit test for the animation. In the CarryChild and
                    // CarryAdult cases, the timer also advanced in the blocks above.
                    if (StaticGameVariables.PlayerAttacked == true)
                    {
                        // Example: while carrying a child with an elapsed time of 0.016, the timer
                        // grows by 0.032 this frame; with nothing carried, it grows by 0.016.
                        playerAttackedTimer += elapsed;

                        // Centred light during a standing hit, matching the walk and run hit
                        // handling.
                        flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);

                        flip = SpriteEffects.None;
                        if (playerDegrees > -22 && playerDegrees < 22)//Right
                        {

                            // Standing hits use their own attacked sheets, distinct from the walk
                            // and run hit sheets. No slowdown call is made in this state.
                            attackedRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            // Same end-of-hit rule as elsewhere: a countdown of 1 or less stops
                            // this sheet and calls AttackedStandReset.
                            if (attackedRight.FrameCountDown <= 1)
                            {
                                attackedRight.Stop();
                                AttackedStandReset();
                            }
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)//Down
                        {

                            attackedDown.UpdateFrame(elapsed);
                            animationControl = "Down";

                            if (attackedDown.FrameCountDown <= 1)
                            {
                                attackedDown.Stop();
                                AttackedStandReset();
                            }
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)//Up
                        {

                            attackedUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            if (attackedUp.FrameCountDown <= 1)
                            {
                                attackedUp.Stop();
                                AttackedStandReset();
                            }
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                        {

                            attackedUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";

                            if (attackedUpRight.FrameCountDown <= 1)
                            {
                                attackedUpRight.Stop();
                                AttackedStandReset();
                            }
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                        {

                            attackedUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            if (attackedUpLeft.FrameCountDown <= 1)
                            {
                                attackedUpLeft.Stop();
                                AttackedStandReset();
                            }
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                        {
                            attackedDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            if (attackedDownRight.FrameCountDown <= 1)
                            {
                                attackedDownRight.Stop();
                                AttackedStandReset();
                            }
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)//DownLeft
                        {
                            attackedDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            if (attackedDownLeft.FrameCountDown <= 1)
                            {
                                attackedDownLeft.Stop();
                                AttackedStandReset();
                            }
                        }
                        else
                        {
                            // Left shares attackedRight and its countdown, mirrored below, as in
                            // the other hit blocks.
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
                        //player 8 directional walking
                        flip = SpriteEffects.None;
                        // Standing flare offsets differ from the walking ones (Right is +16,-24
                        // against +28,-16). The light offsets are the same as in every other state
                        // for each direction.
                        if (playerDegrees > -22 && playerDegrees < 22)//Right
                        {
                            // The standing sheets are advanced without rewriting TimePerFrame, so
                            // they keep whatever rate they were given elsewhere.
                            caveStandRight.UpdateFrame(elapsed);
                            animationControl = "Right";

                            FlareFirePos = new Vector2(PlayerPos.X + 16, PlayerPos.Y - 24);
                            flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)//Down
                        {
                            caveStandDown.UpdateFrame(elapsed);
                            animationControl = "Down";
                            
                            // Standing facing down puts the flare 15 higher than when walking down
                            // (-45 versus -30).
                            FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 45);
                            flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)//Up
                        {
                            caveStandUp.UpdateFrame(elapsed);
                            animationControl = "Up";

                            FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 64);
                            flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)//UpRight
                        {
                            caveStandUpRight.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                           
                            FlareFirePos = new Vector2(PlayerPos.X + 42, PlayerPos.Y - 42);
                            flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)//UpLeft
                        {
                            caveStandUpLeft.UpdateFrame(elapsed);
                            animationControl = "UpLeft";

                            FlareFirePos = new Vector2(PlayerPos.X + 12, PlayerPos.Y - 76);
                            flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)//DownRight
                        {
                            caveStandDownRight.UpdateFrame(elapsed);
                            animationControl = "DownRight";

                            FlareFirePos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 25);
                            flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)//DownLeft
                        {
                            caveStandDownLeft.UpdateFrame(elapsed);
                            animationControl = "DownLeft";

                            // Standing DownLeft flare is at (-46,-64), unlike the walking
                            // (-54,-48).
                            FlareFirePos = new Vector2(PlayerPos.X - 46, PlayerPos.Y - 64);
                            flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
                        }
                        else
                        {
                            caveStandRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            FlareFirePos = new Vector2(PlayerPos.X - 14, PlayerPos.Y - 24);
                            flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
                            flip = SpriteEffects.FlipHorizontally;
                        }
                    }             

                    break;

                // Dying. Health is forced to 0 on every frame of this state, and the exit work
                // waits for the death cinematic to report Stop.
                case CaveAnimationState.Death:
                    // player dead

                    PlayerHealth = 0;
                    // Shown and enabled on every frame of this state, including frames after the
                    // exit block below hides it, as long as this case keeps running.
                    DeathCinematic.Enabled = DeathCinematic.Visible = true;

                    // All the exit work happens on a frame when the cinematic reports Stop. The
                    // block ends by setting the cinematic back to Play, so it does not repeat
                    // until the cinematic reaches Stop again.
                    if (DeathCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                    {
                        // In two-player mode, the outcome depends on whether the other player
                        // survived.
                        if (StaticGameVariables.Is2Player)
                        {
                            // If the other player still has health, this player stays in the cave
                            // and comes back in the Stand state; otherwise the game leaves the
                            // cave for the main map.
                            if(Player2.PlayerHealth > 0)
                            {
                                StaticGameStates.mapState = StaticGameStates.MapState.CaveMap;
                                // Only this path changes caveAnimationState. The other exits set
                                // animationState, the main-map state, and leave caveAnimationState
                                // at Death.
                                caveAnimationState = CaveAnimationState.Stand;
                            }
                            else
                            {
                                StaticGameStates.mapState = StaticGameStates.MapState.MainMap;
                                animationState = AnimationState.IdleLoop;

                                // reset 
                                ScreenManager.Camera.scale = 1;
                                // The camera scale is reset to 1 before the transition. After it,
                                // the main-map components are switched on and the cave-only ones
                                // off, in that order.
                                gamePlayScreen.CaveAudioOffAndMapTransitionEffect();

                                gamePlayScreen.ComponentsCaveVSMainMap(true);
                                gamePlayScreen.ComponentsSpecificToCave(false);

                                // Forces a garbage collection straight after the cave components
                                // are switched off.
                                GC.Collect();
                            }

                            // In both two-player outcomes, the respawn point is the other player's
                            // current position.
                            PlayerPos = Player2.PlayerPos;
                        }
                        else
                        {
                            // reset 
                            StaticGameStates.mapState = StaticGameStates.MapState.MainMap;
                            animationState = AnimationState.IdleLoop;

                            // In single player, the respawn point is the fixed start position from
                            // GameplayScreen.
                            PlayerPos = GameplayScreen.PlayerStartPos;
                            ScreenManager.Camera.scale = 1;
                            gamePlayScreen.CaveAudioOffAndMapTransitionEffect();

                            gamePlayScreen.ComponentsCaveVSMainMap(true);
                            gamePlayScreen.ComponentsSpecificToCave(false);

                            GC.Collect();
                        }


                        // player and objects reset
                        PlayerHealth = PlayerMaxHealth;
                        // Health goes back to full, and PlayerHealthReset and TreesReset are
                        // raised for other code. This method never clears either flag.
                        StaticGameVariables.PlayerHealthReset = true;

                        // The death sheet is rewound and started again so the next death plays
                        // from its first frame. The UpdateFrame call below still advances it once
                        // on this same frame.
                        playerDeath.Reset();
                        playerDeath.Play();

                        // Setting Play and hiding and disabling the cinematic together leaves it
                        // ready for the next death.
                        DeathCinematic.cineMaticState = Cinematics.CimematicState.Play;
                        DeathCinematic.Visible = DeathCinematic.Enabled = false;
                        StaticGameVariables.TreesReset = true;                        
                    }

                    // Runs on every Death frame, both before the cinematic stops and on the frame
                    // that handles its exit.
                    playerDeath.UpdateFrame(elapsed);

                    // Paused once the countdown reaches 1 or less, so the sheet does not advance
                    // past that point.
                    if (playerDeath.FrameCountDown <= 1)
                    {
                        playerDeath.Pause();
                    }
                        

                    // so that it works with actormanager functions
                    if (playerDeath.FrameCountDown >= 90)
                    {
                        // The drop check runs only while FrameCountDown is 90 or more. The loop
                        // visits every actor, but the outcome depends only on whether an actor of
                        // the matching type exists. After the first match, rescueState is no
                        // longer a carry state, so later matches change nothing. The type strings
                        // must match exactly.
                        foreach (Actor actor in actorManager.actorList)
                        {
                            // A carried child is dropped, the same rule the Stand state uses.
                            if (actor.actorType == "InjuredChild" && rescueState == RescueState.CarryChild)
                            {
                                rescueState = RescueState.DroppedChild;
                            }

                            // Adult counterpart, keyed on actors whose actorType is InjuredMan.
                            if (actor.actorType == "InjuredMan" && rescueState == RescueState.CarryAdult)
                            {
                                rescueState = RescueState.DroppedAdult;
                            }
                        }
                    }



                    break;

                // RescueIdle does nothing here: no sheet advances, FlareFirePos keeps the player
                // position set at the top, and flashLightPos keeps its previous value.
                case CaveAnimationState.RescueIdle:

                    break;

            }
        }
        #endregion
    }
}
