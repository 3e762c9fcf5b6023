/*
 * Chooses and advances the player's sprite animation on each update from animationState, a facing
 * angle and the shared attack flag. A single method switches on animationState. Most branches sort
 * an angle in degrees into one of eight facings, advance the matching directional animation,
 * record the facing in animationControl and set flip, so that the Right sheet drawn mirrored
 * stands in for Left. One-shot clips (attack reactions, flare throws, lowering binoculars or
 * phone) end when their FrameCountDown reaches 1 and then call a matching reset method, while hold
 * clips pause on their last frame. The Death branch also performs the respawn and raises
 * StaticGameVariables flags.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AcidRainHeroes
{    public partial class Player : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Update Section

        /// <summary>
        /// Takes the time elapsed since the last update. Only the walking, running and carrying
        /// cases recompute playerDegrees from the stick. The idle, flare-run, binocular and phone
        /// cases reuse whatever playerDegrees last held, so the player keeps the facing of the last
        /// moving state. StandThrowFlare reads targetDirectionDegrees instead.
        /// </summary>
        public void UpdatePlayerAnimation(float elapsed)
        {
            // Exactly one case runs per call. An animationState value with no case here leaves
            // every field untouched for this call.
            switch (animationState)
            {
                // Walking reads the stick angle first. It then either plays the hit-while-walking
                // reaction and leaves the method, or restores speed and plays the normal walk
                // cycle for the facing band.
                case AnimationState.Walking:
                    {
                        // Math.Atan2 takes Y first and returns radians from -pi to pi. Straight
                        // right (1,0) gives 0, straight up (0,1) gives pi/2, and a centred stick
                        // (0,0) also gives 0, which lands in the Right band.
                        leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                        // Converted to degrees in the range -180 to 180, which every band test
                        // below uses. Example: stick (0.7, 0.7) gives 45 degrees, inside the
                        // UpRight band of 22 to 67.
                        playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                        // While the shared attacked flag is up, the hit reaction replaces the walk
                        // cycle. The check comes after the angle update, so the reaction still
                        // turns with the stick.
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            // Accumulates time spent under attack. In this method the timer is
                            // only ever added to and never cleared.
                            playerAttackedTimer += elapsed;
                            // Called on every frame of the reaction with the walk-specific slowed
                            // speed; the Running case passes playerSlowedRunSpeed instead.
                            PlayerSlowDown(playerSlowedwWalkSpeed);

                            // flip is cleared before the band tests, so only the Left fallback
                            // ends up mirrored. Without this, a previous Left frame would leave
                            // the sprite flipped for every other facing.
                            flip = SpriteEffects.None;

                            // All band tests are strict, so an angle exactly on a boundary such as
                            // 22, 67, 112, 157 or their negatives matches no band and falls to the
                            // final else, which draws Left. Example: exactly 22 picks Left, while
                            // 22.1 picks UpRight.
                            if (playerDegrees > -22 && playerDegrees < 22)
                            {
                                attackedWalkRight.UpdateFrame(elapsed);
                                animationControl = "Right";
                                // A FrameCountDown of 1 or less marks the last frame of this
                                // one-shot reaction. Every direction in this block ends the same
                                // way: stop the clip, then call AttackedWalkReset.
                                if (attackedWalkRight.FrameCountDown <= 1)
                                {
                                    // Stop is used here because the reaction is finished; the hold
                                    // animations further down call Pause instead.
                                    attackedWalkRight.Stop();
                                    AttackedWalkReset();
                                }
                            }
                            else if (playerDegrees < -67 && playerDegrees > -112)
                            {
                                // Down band runs from -112 to -67, both exclusive; a stick held
                                // straight down, (0,-1), gives -90 and lands here.
                                attackedWalkDown.UpdateFrame(elapsed);
                                animationControl = "Down";
                                if (attackedWalkDown.FrameCountDown <= 1)
                                {
                                    attackedWalkDown.Stop();
                                    AttackedWalkReset();
                                }
                            }
                            else if (playerDegrees > 67 && playerDegrees < 112)
                            {
                                // Up band runs from 67 to 112, both exclusive; a stick held
                                // straight up gives 90.
                                attackedWalkUp.UpdateFrame(elapsed);
                                animationControl = "Up";
                                if (attackedWalkUp.FrameCountDown <= 1)
                                {
                                    attackedWalkUp.Stop();
                                    AttackedWalkReset();
                                }
                            }
                            else if (playerDegrees < 67 && playerDegrees > 22)
                            {
                                // UpRight covers 22 to 67, both exclusive; a stick at (0.7, 0.7)
                                // gives 45.
                                attackedWalkUpRight.UpdateFrame(elapsed);
                                animationControl = "UpRight";
                                if (attackedWalkUpRight.FrameCountDown <= 1)
                                {
                                    attackedWalkUpRight.Stop();
                                    AttackedWalkReset();
                                }
                            }
                            else if (playerDegrees < 157 && playerDegrees > 112)
                            {
                                // UpLeft covers 112 to 157, both exclusive; a stick at (-0.7, 0.7)
                                // gives 135.
                                attackedWalkUpLeft.UpdateFrame(elapsed);
                                animationControl = "UpLeft";
                                if (attackedWalkUpLeft.FrameCountDown <= 1)
                                {
                                    attackedWalkUpLeft.Stop();
                                    AttackedWalkReset();
                                }
                            }
                            else if (playerDegrees < -22 && playerDegrees > -67)
                            {
                                // DownRight covers -67 to -22, both exclusive; a stick at (0.7,
                                // -0.7) gives -45.
                                attackedWalkDownRight.UpdateFrame(elapsed);
                                animationControl = "DownRight";
                                if (attackedWalkDownRight.FrameCountDown <= 1)
                                {
                                    attackedWalkDownRight.Stop();
                                    AttackedWalkReset();
                                }
                            }
                            else if (playerDegrees < -112 && playerDegrees > -157)
                            {
                                // DownLeft covers -157 to -112, both exclusive; a stick at (-0.7,
                                // -0.7) gives -135.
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
                                // Left has no sheet of its own. The right-facing reaction is
                                // advanced and drawn mirrored, while animationControl still
                                // records Left so this facing stays distinct from Right.
                                attackedWalkRight.UpdateFrame(elapsed);
                                animationControl = "Left";
                                if (attackedWalkRight.FrameCountDown <= 1)
                                {
                                    attackedWalkRight.Stop();
                                    AttackedWalkReset();
                                }

                                // The mirror is set after the end check, so it still applies on
                                // the frame the reaction finishes.
                                flip = SpriteEffects.FlipHorizontally;
                            }
                            // Returning here skips the speed restore and the normal walk cycle
                            // below, so the walk animation does not advance while the reaction
                            // plays.
                            return;
                        }
                        else
                        {
                            // Speed is restored only when not attacked. PlayerSpeedUp is called
                            // every frame until maxPlayerSpeed is no longer below
                            // maxPlayerSpeedReset.
                            if (maxPlayerSpeed < maxPlayerSpeedReset)
                            {
                                PlayerSpeedUp();
                            }
                        }

                        // Normal walk cycle. flip is cleared again because a Left choice on the
                        // previous frame would otherwise carry over to this one.
                        flip = SpriteEffects.None;

                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            // TimePerFrame is recomputed from frameRate on every frame before
                            // advancing, so a change to frameRate shows on the next update.
                            // Example: frameRate 12 gives about 0.083 per frame, and frameRate 0
                            // gives float infinity rather than an exception.
                            playerRightWalk.TimePerFrame = 1f / frameRate;
                            playerRightWalk.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            playerDownWalk.TimePerFrame = 1f / frameRate;
                            playerDownWalk.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            playerUpWalk.TimePerFrame = 1f / frameRate;
                            playerUpWalk.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            playerUpRightWalk.TimePerFrame = 1f / frameRate;
                            playerUpRightWalk.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            playerUpLeftWalk.TimePerFrame = 1f / frameRate;
                            playerUpLeftWalk.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            playerDownRightWalk.TimePerFrame = 1f / frameRate;
                            playerDownRightWalk.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            playerDownLeftWalk.TimePerFrame = 1f / frameRate;
                            playerDownLeftWalk.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            // The Left fallback takes angles above 157 or below -157, plus every
                            // exact boundary value, and reuses the right-facing walk sheet
                            // mirrored.
                            playerRightWalk.TimePerFrame = 1f / frameRate;
                            playerRightWalk.UpdateFrame(elapsed);
                            animationControl = "Left";

                            flip = SpriteEffects.FlipHorizontally;
                        }

                        break;
                    }
                // Running follows Walking step for step: angle read, attacked reaction with early
                // return, speed restore, then the run cycle. It differs in its run sheets, in the
                // run slowdown speed, and in the DownLeft bound of the normal cycle.
                case AnimationState.Running:
                    {
                        leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                        playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            playerAttackedTimer += elapsed;
                            // Uses the run-specific slowed speed; otherwise the same slowdown call
                            // as the walking reaction.
                            PlayerSlowDown(playerSlowedRunSpeed);

                            flip = SpriteEffects.None;

                            // The attacked-run bands use the same eight ranges as walking,
                            // including -112 as the DownLeft bound.
                            if (playerDegrees > -22 && playerDegrees < 22)
                            {
                                attackedRunRight.UpdateFrame(elapsed);
                                animationControl = "Right";
                                // As with walking, the reaction ends on its last frame, but here
                                // it calls AttackedRunReset.
                                if (attackedRunRight.FrameCountDown <= 1)
                                {
                                    attackedRunRight.Stop();
                                    AttackedRunReset();
                                }
                            }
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
                            else
                            {
                                // Left reuses the right-facing run reaction, mirrored below after
                                // the end check.
                                attackedRunRight.UpdateFrame(elapsed);
                                animationControl = "Left";
                                if (attackedRunRight.FrameCountDown <= 1)
                                {
                                    attackedRunRight.Stop();
                                    AttackedRunReset();
                                }

                                flip = SpriteEffects.FlipHorizontally;
                            }
                            // The early exit keeps the normal run cycle from advancing during the
                            // reaction.
                            return;
                        }
                        else
                        {
                            if (maxPlayerSpeed < maxPlayerSpeedReset)
                            {
                                PlayerSpeedUp();
                            }
                        }

                        flip = SpriteEffects.None;

                        // Normal run cycle. Each branch sets TimePerFrame from frameRate before
                        // UpdateFrame, as in walking.
                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            playerRightRun.TimePerFrame = 1f / frameRate;
                            playerRightRun.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            playerDownRun.TimePerFrame = 1f / frameRate;
                            playerDownRun.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            playerUpRun.TimePerFrame = 1f / frameRate;
                            playerUpRun.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            playerUpRightRun.TimePerFrame = 1f / frameRate;
                            playerUpRightRun.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            playerUpLeftRun.TimePerFrame = 1f / frameRate;
                            playerUpLeftRun.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            playerDownRightRun.TimePerFrame = 1f / frameRate;
                            playerDownRightRun.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (playerDegrees < -100 && playerDegrees > -157)
                        {
                            // This band is tested as below -100 and above -157. The Down test
                            // before it already claims everything strictly between -112 and -67,
                            // so angles from -112 to -100 still pick Down. The only outcome that
                            // differs from walking is exactly -112, which picks DownLeft here
                            // instead of falling through to Left.
                            playerDownLeftRun.TimePerFrame = 1f / frameRate;
                            playerDownLeftRun.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            // Mirrored fallback, the same shape as the walking Left branch.
                            playerRightRun.TimePerFrame = 1f / frameRate;
                            playerRightRun.UpdateFrame(elapsed);
                            animationControl = "Left";

                            flip = SpriteEffects.FlipHorizontally;
                        }

                        break;
                    }
                // Carrying a child at a run. An attack does not interrupt the animation here: it
                // only advances the attacked timer and marks the child as dropped, and the
                // carry-run cycle still plays this frame.
                case AnimationState.RescueChildRunning:
                    {
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            playerAttackedTimer += elapsed;
                            // Only rescueState changes. animationState stays RescueChildRunning
                            // within this call, so any switch to another animation happens outside
                            // this method.
                            rescueState = RescueState.DroppedChild;
                        }

                        // Unlike Walking and Running, the speed restore is not inside an else, so
                        // it also runs on frames where the attack flag is set.
                        if (maxPlayerSpeed < maxPlayerSpeedReset)
                        {
                            PlayerSpeedUp();
                        }

                        // Here the angle is read after the attack check, the reverse of the
                        // Walking and Running order. Nothing before it in this case uses
                        // playerDegrees, so the order does not change the result.
                        leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                        playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                        flip = SpriteEffects.None;

                        // Same eight bands as running, including the DownLeft test against -100.
                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            rescueChildRightRun.TimePerFrame = 1f / frameRate;
                            rescueChildRightRun.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            rescueChildDownRun.TimePerFrame = 1f / frameRate;
                            rescueChildDownRun.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            rescueChildUpRun.TimePerFrame = 1f / frameRate;
                            rescueChildUpRun.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            rescueChildUpRightRun.TimePerFrame = 1f / frameRate;
                            rescueChildUpRightRun.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            rescueChildUpLeftRun.TimePerFrame = 1f / frameRate;
                            rescueChildUpLeftRun.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            rescueChildDownRightRun.TimePerFrame = 1f / frameRate;
                            rescueChildDownRightRun.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (playerDegrees < -100 && playerDegrees > -157)
                        {
                            rescueChildDownLeftRun.TimePerFrame = 1f / frameRate;
                            rescueChildDownLeftRun.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            rescueChildRightRun.TimePerFrame = 1f / frameRate;
                            rescueChildRightRun.UpdateFrame(elapsed);
                            animationControl = "Left";

                            // Left again reuses the right-facing carry sheet, mirrored.
                            flip = SpriteEffects.FlipHorizontally;
                        }

                        break;
                    }
                // Carrying a child at a walk. It has the same structure as RescueChildRunning but
                // uses the walk sheets.
                case AnimationState.RescueChildWalking:
                    {
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            playerAttackedTimer += elapsed;
                            // Same drop-on-attack rule as the carry-run case: rescueState changes
                            // and the animation carries on.
                            rescueState = RescueState.DroppedChild;
                        }

                        if (maxPlayerSpeed < maxPlayerSpeedReset)
                        {
                            PlayerSpeedUp();
                        }

                        leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                        playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                        flip = SpriteEffects.None;

                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            rescueChildRightWalk.TimePerFrame = 1f / frameRate;
                            rescueChildRightWalk.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            rescueChildDownWalk.TimePerFrame = 1f / frameRate;
                            rescueChildDownWalk.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            rescueChildUpWalk.TimePerFrame = 1f / frameRate;
                            rescueChildUpWalk.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            rescueChildUpRightWalk.TimePerFrame = 1f / frameRate;
                            rescueChildUpRightWalk.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            rescueChildUpLeftWalk.TimePerFrame = 1f / frameRate;
                            rescueChildUpLeftWalk.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            rescueChildDownRightWalk.TimePerFrame = 1f / frameRate;
                            rescueChildDownRightWalk.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (playerDegrees < -100 && playerDegrees > -157)
                        {
                            rescueChildDownLeftWalk.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            rescueChildRightWalk.TimePerFrame = 1f / frameRate;
                            rescueChildRightWalk.UpdateFrame(elapsed);
                            animationControl = "Left";

                            flip = SpriteEffects.FlipHorizontally;
                        }

                        break;
                    }
                // Carrying an adult at a walk. No adult-carry running case appears in this switch,
                // so adult carrying is only animated with these walk sheets.
                case AnimationState.RescueManWalking:
                    {
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            playerAttackedTimer += elapsed;
                            // An attack while carrying an adult records DroppedAdult rather than
                            // DroppedChild; the carry-walk cycle still plays this frame.
                            rescueState = RescueState.DroppedAdult;
                        }

                        if (maxPlayerSpeed < maxPlayerSpeedReset)
                        {
                            PlayerSpeedUp();
                        }

                        leftStickAngle = (float)Math.Atan2(leftStick.Y, leftStick.X);
                        playerDegrees = MathHelper.ToDegrees(leftStickAngle);

                        flip = SpriteEffects.None;

                        // The bands match the child-carry cases, with the DownLeft test also
                        // against -100.
                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            rescueManRightWalk.TimePerFrame = 1f / frameRate;
                            rescueManRightWalk.UpdateFrame(elapsed);
                            animationControl = "Right";
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            rescueManDownWalk.TimePerFrame = 1f / frameRate;
                            rescueManDownWalk.UpdateFrame(elapsed);
                            animationControl = "Down";
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            rescueManUpWalk.TimePerFrame = 1f / frameRate;
                            rescueManUpWalk.UpdateFrame(elapsed);
                            animationControl = "Up";
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            rescueManUpRightWalk.TimePerFrame = 1f / frameRate;
                            rescueManUpRightWalk.UpdateFrame(elapsed);
                            animationControl = "UpRight";
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            rescueManUpLeftWalk.TimePerFrame = 1f / frameRate;
                            rescueManUpLeftWalk.UpdateFrame(elapsed);
                            animationControl = "UpLeft";
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            rescueManDownRightWalk.TimePerFrame = 1f / frameRate;
                            rescueManDownRightWalk.UpdateFrame(elapsed);
                            animationControl = "DownRight";
                        }
                        else if (playerDegrees < -100 && playerDegrees > -157)
                        {
                            rescueManDownLeftWalk.TimePerFrame = 1f / frameRate;
                            rescueManDownLeftWalk.UpdateFrame(elapsed);
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            rescueManRightWalk.TimePerFrame = 1f / frameRate;
                            rescueManRightWalk.UpdateFrame(elapsed);
                            animationControl = "Left";

                            flip = SpriteEffects.FlipHorizontally;
                        }

                        break;
                    }
                // Standing still. If attacked, any carried person is first marked dropped; an
                // attack then plays the standing hit reaction and returns. Otherwise IdleTimer
                // drives a staged idle sequence. playerDegrees is not recomputed, so the facing
                // comes from the last moving state.
                case AnimationState.IdleLoop:
                    {
                        // The carry checks come before the general attack block, which returns
                        // early, so the drop is recorded whenever an attack lands while standing.
                        if (rescueState == RescueState.CarryChild)
                        {
                            if (StaticGameVariables.PlayerAttacked)
                            {
                                playerAttackedTimer += elapsed;

                                rescueState = RescueState.DroppedChild;
                            }
                        }
                        else if (rescueState == RescueState.CarryAdult)
                        {
                            if (StaticGameVariables.PlayerAttacked)
                            {
                                playerAttackedTimer += elapsed;

                                rescueState = RescueState.DroppedAdult;
                            }
                        }

                        // General hit reaction for a standing player, whether carrying or not.
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            playerAttackedTimer += elapsed;

                            // Clearing IdleTimer makes the idle sequence start again from the
                            // plain stand once the attack is over.
                            IdleTimer = 0;

                            flip = SpriteEffects.None;

                            // Same eight bands as walking, driving the attacked-stand sheets. Each
                            // one ends on its last frame with Stop and AttackedStandReset.
                            if (playerDegrees > -22 && playerDegrees < 22)
                            {
                                attackedRight.UpdateFrame(elapsed);
                                animationControl = "Right";
                                if (attackedRight.FrameCountDown <= 1)
                                {
                                    attackedRight.Stop();
                                    AttackedStandReset();
                                }
                            }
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
                            else
                            {
                                attackedRight.UpdateFrame(elapsed);
                                animationControl = "Left";
                                if (attackedRight.FrameCountDown <= 1)
                                {
                                    attackedRight.Stop();
                                    AttackedStandReset();
                                }
                                // The mirror is set after the end check, as in the walk reaction,
                                // so Left still shows on the final frame.
                                flip = SpriteEffects.FlipHorizontally;
                            }
                            // Leaves before IdleTimer is advanced, so time spent in the reaction
                            // does not count toward the idle stages.
                            return;
                        }

                        // IdleTimer grows only on idle frames without an attack, and its value
                        // picks the idle stage below.
                        IdleTimer += elapsed;

                        // Stage one, below 20: the plain stand. No animation is advanced; only
                        // facing and flip are set from the stored angle, so the pose stays still
                        // for the last direction.
                        if (IdleTimer < 20)
                        {
                            flip = SpriteEffects.None;

                            if (playerDegrees > -22 && playerDegrees < 22)
                            {
                                animationControl = "Right";
                            }
                            else if (playerDegrees < -67 && playerDegrees > -112)
                            {
                                animationControl = "Down";
                            }
                            else if (playerDegrees > 67 && playerDegrees < 112)
                            {
                                animationControl = "Up";
                            }
                            else if (playerDegrees < 67 && playerDegrees > 22)
                            {
                                animationControl = "UpRight";
                            }
                            else if (playerDegrees < 157 && playerDegrees > 112)
                            {
                                animationControl = "UpLeft";
                            }
                            else if (playerDegrees < -22 && playerDegrees > -67)
                            {
                                animationControl = "DownRight";
                            }
                            else if (playerDegrees < -112 && playerDegrees > -157)
                            {
                                animationControl = "DownLeft";
                            }
                            else
                            {
                                animationControl = "Left";

                                flip = SpriteEffects.FlipHorizontally;
                            }

                            // idleLoopState records the current idle stage; this stage sets Stand.
                            idleLoopState = IdleLoopState.Stand;
                        }
                        else if (IdleTimer >= 20 && IdleTimer < 21)
                        {
                            // Stage two, from 20 up to 21: arms cross. Facing and flip are not
                            // touched in this or any later stage, so they keep the values set
                            // during the stand stage.
                            playerIdleArmsCross.UpdateFrame(elapsed);
                            idleLoopState = IdleLoopState.ArmsCross;
                        }
                        else if (IdleTimer >= 21 && IdleTimer < 30)
                        {
                            // Stage three, from 21 up to 30: foot tapping. Example: IdleTimer at
                            // 25 lands here.
                            playerIdleTapFoot.UpdateFrame(elapsed);
                            idleLoopState = IdleLoopState.TapFoot;
                        }
                        else if (IdleTimer >= 30 && IdleTimer < 40)
                        {
                            // Stage four, from 30 up to 40: beckon. Arms-cross is reset on each of
                            // these frames, so it starts fresh the next time stage two is reached.
                            playerIdleArmsCross.Reset();

                            playerIdleBeckon.UpdateFrame(elapsed);
                            idleLoopState = IdleLoopState.Beckon;

                            // Once the beckon has completed one play, NumberOfAnimes reads 1. The
                            // counter is then cleared and IdleTimer is set to 22, inside the
                            // foot-tap stage. The loop therefore cycles between foot tap and
                            // beckon, without going back to the stand or arms-cross stages, until
                            // IdleTimer drops below 20 again, as the attack branch makes it do.
                            if (playerIdleBeckon.NumberOfAnimes == 1)
                            {
                                playerIdleBeckon.NumberOfAnimes = 0;
                                IdleTimer = 22;
                                break;
                            }
                        }

                        // At 40 or more no stage matches, so no idle clip is advanced and
                        // idleLoopState keeps its previous value.
                        break;
                    }
                // Throwing a flare while running. This case uses the stored playerDegrees without
                // reading the stick, sets TimePerFrame from frameRate like the run cycle, and has
                // no attack check. On each sheet's last frame it stops the clip and calls
                // RunThrowFlareReset.
                case AnimationState.RunThrowFlare:
                    {
                        flip = SpriteEffects.None;

                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            runFlareRight.TimePerFrame = 1f / frameRate;
                            runFlareRight.UpdateFrame(elapsed);
                            animationControl = "Right";
                            // The one-shot throw ends once FrameCountDown drops to 1 or less.
                            if (runFlareRight.FrameCountDown <= 1)
                            {
                                runFlareRight.Stop();
                                RunThrowFlareReset();
                            }
                        }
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
                        else
                        {
                            runFlareRight.TimePerFrame = 1f / frameRate;
                            runFlareRight.UpdateFrame(elapsed);
                            animationControl = "Left";

                            // Left reuses runFlareRight mirrored. Here flip is set before the end
                            // check; both steps happen in the same frame, so the result is the
                            // same either way.
                            flip = SpriteEffects.FlipHorizontally;

                            if (runFlareRight.FrameCountDown <= 1)
                            {
                                runFlareRight.Stop();
                                RunThrowFlareReset();
                            }
                        }

                        break;
                    }

                // Throwing a flare while standing. The facing comes from targetDirectionDegrees
                // rather than playerDegrees, and no TimePerFrame is assigned, so these sheets keep
                // whatever timing they already have.
                case AnimationState.StandThrowFlare:
                    {
                        flip = SpriteEffects.None;

                        // The same band limits are applied to targetDirectionDegrees, and exact
                        // boundary values again fall to Left. Example: -45 selects DownRight.
                        if (targetDirectionDegrees > -22 && targetDirectionDegrees < 22)
                        {
                            standFlareRight.UpdateFrame(elapsed);
                            animationControl = "Right";
                            if (standFlareRight.FrameCountDown <= 1)
                            {
                                standFlareRight.Stop();
                                StandThrowFlareReset();
                            }
                        }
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
                        else
                        {
                            // Mirrored Left fallback using the right-facing standing throw.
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
                    }
                // Death runs on every frame while dead. It pins health at 0 and shows the death
                // cinematic and smoke, and when the cinematic reports Stop it performs the whole
                // respawn at once. It then advances the death clip and, while FrameCountDown is at
                // least 90, marks any carried person as dropped.
                case AnimationState.Death:
                    {
                        // Health reads 0 on every pass through this case until the respawn block
                        // below sets it to PlayerMaxHealth.
                        PlayerHealth = 0;

                        // Chained assignment: Visible is set to true and Enabled takes the same
                        // value. Both are repeated on every frame while dead.
                        DeathCinematic.Enabled = DeathCinematic.Visible = true;
                        DeathCinematic.gameScreenSmoke.Enabled = DeathCinematic.gameScreenSmoke.Visible = true;

                        // Stop is the cue to respawn. Everything in this block happens within a
                        // single update: state back to IdleLoop, camera scale restored, health
                        // refilled, death clip rewound and played, cinematic returned to Play and
                        // hidden, flags raised, player repositioned.
                        if (DeathCinematic.cineMaticState == Cinematics.CimematicState.Stop)
                        {
                            // The new animationState takes effect from the next call; the rest of
                            // this case still runs on this frame.
                            animationState = AnimationState.IdleLoop;

                            // Sets the camera scale to 1, the same value the Binoculars attack
                            // path uses.
                            ScreenManager.Camera.scale = 1f;

                            PlayerHealth = PlayerMaxHealth;
                            // Shared flag for code outside this method; it is set here and not
                            // cleared in this file.
                            StaticGameVariables.PlayerHealthReset = true;

                            // The death clip is reset and played here, then advanced once more at
                            // the end of this case in the same update.
                            playerDeath.Reset();
                            playerDeath.Play();
                            // If cineMaticState were left at Stop, the test above would pass on
                            // the very first frame of the next death and respawn at once. Setting
                            // it back to Play avoids that.
                            DeathCinematic.cineMaticState = Cinematics.CimematicState.Play;

                            // Hides the cinematic and its smoke again; on the next death the top
                            // of this case turns them back on.
                            DeathCinematic.Visible = DeathCinematic.Enabled = false;
                            DeathCinematic.gameScreenSmoke.Enabled = DeathCinematic.gameScreenSmoke.Visible = false;

                            // Another shared flag raised on respawn and not cleared in this file.
                            StaticGameVariables.TreesReset = true;

                            // In a two-player game the respawn point is the other player's current
                            // position; otherwise it is GameplayScreen.PlayerStartPos.
                            if (StaticGameVariables.Is2Player == true)
                            {
                                PlayerPos = Player2.PlayerPos;
                            }
                            else
                            {
                                PlayerPos = GameplayScreen.PlayerStartPos;
                            }
                        }

                        // Advanced on every frame, including the respawn frame. When
                        // FrameCountDown reaches 1 or less the clip is paused so it holds its last
                        // frame instead of stopping.
                        playerDeath.UpdateFrame(elapsed);
                        if (playerDeath.FrameCountDown <= 1)
                        {
                            playerDeath.Pause();
                        }

                        // While FrameCountDown is 90 or more, the actor list is scanned. A carried
                        // child or adult is marked dropped if any actor of the matching type
                        // exists. The change depends only on the type string and the current
                        // rescueState, not on which actor matched, so several matching actors give
                        // the same result.
                        if (playerDeath.FrameCountDown >= 90)
                        {
                            foreach (Actor actor in actorManager.actorList)
                            {
                                if (actor.actorType == "InjuredChild" && rescueState == RescueState.CarryChild)
                                {
                                    rescueState = RescueState.DroppedChild;
                                }

                                if (actor.actorType == "InjuredMan" && rescueState == RescueState.CarryAdult)
                                {
                                    rescueState = RescueState.DroppedAdult;
                                }
                            }
                        }

                        break;
                    }
                // Sleep only advances the sleep clip. Facing, flip and attacks are not handled
                // here, so they keep their last values.
                case AnimationState.Sleep:
                    {
                        playerSleep.UpdateFrame(elapsed);

                        break;
                    }
                // Binoculars. On attack, the view is dropped at once and one frame of the standing
                // hit reaction is advanced. Otherwise the raise clip plays for the stored facing
                // and holds on its last frame.
                case AnimationState.Binoculars:
                    {
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            // These side effects run only on the attacked frame. animationState
                            // switches to IdleLoop right away, so later attacked frames go through
                            // the IdleLoop reaction instead.
                            GameplayScreen.BinocularsOn = false;
                            ScreenManager.Camera.scale = 1;

                            // Clearing IdleTimer matches the IdleLoop attack path, so idling
                            // resumes from the plain stand.
                            IdleTimer = 0;
                            animationState = AnimationState.IdleLoop;

                            flip = SpriteEffects.None;

                            // Same bands and end handling as the IdleLoop hit reaction, giving one
                            // frame of it here before the state change takes over.
                            if (playerDegrees > -22 && playerDegrees < 22)
                            {
                                attackedRight.UpdateFrame(elapsed);
                                animationControl = "Right";
                                if (attackedRight.FrameCountDown <= 1)
                                {
                                    attackedRight.Stop();
                                    AttackedStandReset();
                                }
                            }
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
                            // Normal binocular use, facing taken from the stored playerDegrees.
                            flip = SpriteEffects.None;

                            if (playerDegrees > -22 && playerDegrees < 22)
                            {
                                binocLookRight.UpdateFrame(elapsed);
                                // Pausing on the last frame keeps the binoculars raised. This case
                                // only changes animationState in the attack path.
                                if (binocLookRight.FrameCountDown <= 1)
                                {
                                    binocLookRight.Pause();
                                }
                                // animationControl is set after the frame update here, unlike the
                                // walk branches; both happen in the same call, so the order has no
                                // visible effect.
                                animationControl = "Right";
                            }
                            else if (playerDegrees < -67 && playerDegrees > -112)
                            {
                                binocLookDown.UpdateFrame(elapsed);
                                if (binocLookDown.FrameCountDown <= 1)
                                {
                                    binocLookDown.Pause();
                                }
                                animationControl = "Down";
                            }
                            else if (playerDegrees > 67 && playerDegrees < 112)
                            {
                                binocLookUp.UpdateFrame(elapsed);
                                if (binocLookUp.FrameCountDown <= 1)
                                {
                                    binocLookUp.Pause();
                                }
                                animationControl = "Up";
                            }
                            else if (playerDegrees < 67 && playerDegrees > 22)
                            {
                                binocLookUpRight.UpdateFrame(elapsed);
                                if (binocLookUpRight.FrameCountDown <= 1)
                                {
                                    binocLookUpRight.Pause();
                                }
                                animationControl = "UpRight";
                            }
                            else if (playerDegrees < 157 && playerDegrees > 112)
                            {
                                binocLookUpLeft.UpdateFrame(elapsed);
                                if (binocLookUpLeft.FrameCountDown <= 1)
                                {
                                    binocLookUpLeft.Pause();
                                }
                                animationControl = "UpLeft";
                            }
                            else if (playerDegrees < -22 && playerDegrees > -67)
                            {
                                binocLookDownRight.UpdateFrame(elapsed);
                                if (binocLookDownRight.FrameCountDown <= 1)
                                {
                                    binocLookDownRight.Pause();
                                }
                                animationControl = "DownRight";
                            }
                            else if (playerDegrees < -112 && playerDegrees > -157)
                            {
                                binocLookDownLeft.UpdateFrame(elapsed);
                                if (binocLookDownLeft.FrameCountDown <= 1)
                                {
                                    binocLookDownLeft.Pause();
                                }
                                animationControl = "DownLeft";
                            }
                            else
                            {
                                // Mirrored Left fallback using the right-facing raise clip.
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
                    }
                // Lowering the binoculars. The reverse clip for the facing band plays, and on its
                // last frame it is paused and BinocularsReset is called. After the band choice,
                // CameraPlayerAttach and PlayerScreenBoundry run on every frame of this state.
                case AnimationState.BinocularsReverse:
                    {
                        flip = SpriteEffects.None;

                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            binocLookReverseRight.UpdateFrame(elapsed);
                            if (binocLookReverseRight.FrameCountDown <= 1)
                            {
                                binocLookReverseRight.Pause();
                                // Each of the eight paths ends this way, so the reset is called
                                // whatever the facing.
                                BinocularsReset();
                            }
                            animationControl = "Right";
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            binocLookReverseDown.UpdateFrame(elapsed);
                            if (binocLookReverseDown.FrameCountDown <= 1)
                            {
                                binocLookReverseDown.Pause();
                                BinocularsReset();
                            }
                            animationControl = "Down";
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            binocLookReverseUp.UpdateFrame(elapsed);
                            if (binocLookReverseUp.FrameCountDown <= 1)
                            {
                                binocLookReverseUp.Pause();
                                BinocularsReset();
                            }
                            animationControl = "Up";
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            binocLookReverseUpRight.UpdateFrame(elapsed);
                            if (binocLookReverseUpRight.FrameCountDown <= 1)
                            {
                                binocLookReverseUpRight.Pause();
                                BinocularsReset();
                            }
                            animationControl = "UpRight";
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            binocLookReverseUpLeft.UpdateFrame(elapsed);
                            if (binocLookReverseUpLeft.FrameCountDown <= 1)
                            {
                                binocLookReverseUpLeft.Pause();
                                BinocularsReset();
                            }
                            animationControl = "UpLeft";
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            binocLookReverseDownRight.UpdateFrame(elapsed);
                            if (binocLookReverseDownRight.FrameCountDown <= 1)
                            {
                                binocLookReverseDownRight.Pause();
                                BinocularsReset();
                            }
                            animationControl = "DownRight";
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            binocLookReverseDownLeft.UpdateFrame(elapsed);
                            if (binocLookReverseDownLeft.FrameCountDown <= 1)
                            {
                                binocLookReverseDownLeft.Pause();
                                BinocularsReset();
                            }
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            binocLookReverseRight.UpdateFrame(elapsed);
                            if (binocLookReverseRight.FrameCountDown <= 1)
                            {
                                binocLookReverseRight.Pause();
                                BinocularsReset();
                            }
                            animationControl = "Left";
                            // The mirror comes after the end check, so Left still applies on the
                            // frame BinocularsReset runs.
                            flip = SpriteEffects.FlipHorizontally;
                        }

                        // Runs after the animation step on every frame of this case, including the
                        // frame on which BinocularsReset was called.
                        CameraPlayerAttach();
                        PlayerScreenBoundry();

                        break;
                    }
                // Raising the phone. Same shape as normal binocular use, but there is no attack
                // handling and nothing in this case changes animationState. Each clip pauses on
                // its last frame.
                case AnimationState.CellPhone:
                    {
                        flip = SpriteEffects.None;

                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            cellPhoneRight.UpdateFrame(elapsed);
                            // Pausing holds the phone pose; FrameCountDown of 1 or less marks the
                            // last frame.
                            if (cellPhoneRight.FrameCountDown <= 1)
                            {
                                cellPhoneRight.Pause();
                            }
                            animationControl = "Right";
                        }
                        else if (playerDegrees < -67 && playerDegrees > -112)
                        {
                            cellPhoneDown.UpdateFrame(elapsed);
                            if (cellPhoneDown.FrameCountDown <= 1)
                            {
                                cellPhoneDown.Pause();
                            }
                            animationControl = "Down";
                        }
                        else if (playerDegrees > 67 && playerDegrees < 112)
                        {
                            cellPhoneUp.UpdateFrame(elapsed);
                            if (cellPhoneUp.FrameCountDown <= 1)
                            {
                                cellPhoneUp.Pause();
                            }
                            animationControl = "Up";
                        }
                        else if (playerDegrees < 67 && playerDegrees > 22)
                        {
                            cellPhoneUpRight.UpdateFrame(elapsed);
                            if (cellPhoneUpRight.FrameCountDown <= 1)
                            {
                                cellPhoneUpRight.Pause();
                            }
                            animationControl = "UpRight";
                        }
                        else if (playerDegrees < 157 && playerDegrees > 112)
                        {
                            cellPhoneUpLeft.UpdateFrame(elapsed);
                            if (cellPhoneUpLeft.FrameCountDown <= 1)
                            {
                                cellPhoneUpLeft.Pause();
                            }
                            animationControl = "UpLeft";
                        }
                        else if (playerDegrees < -22 && playerDegrees > -67)
                        {
                            cellPhoneDownRight.UpdateFrame(elapsed);
                            if (cellPhoneDownRight.FrameCountDown <= 1)
                            {
                                cellPhoneDownRight.Pause();
                            }
                            animationControl = "DownRight";
                        }
                        else if (playerDegrees < -112 && playerDegrees > -157)
                        {
                            cellPhoneDownLeft.UpdateFrame(elapsed);
                            if (cellPhoneDownLeft.FrameCountDown <= 1)
                            {
                                cellPhoneDownLeft.Pause();
                            }
                            animationControl = "DownLeft";
                        }
                        else
                        {
                            // Mirrored Left fallback on the right-facing phone clip.
                            cellPhoneRight.UpdateFrame(elapsed);
                            if (cellPhoneRight.FrameCountDown <= 1)
                            {
                                cellPhoneRight.Pause();
                            }
                            animationControl = "Left";

                            flip = SpriteEffects.FlipHorizontally;
                        }

                        break;
                    }
                // Lowering the phone. The reverse clip plays for the facing band and, on its last
                // frame, is paused before CellPhoneReset is called. Unlike BinocularsReverse, no
                // camera or boundary call follows.
                case AnimationState.CellPhoneReverse:
                    {
                        flip = SpriteEffects.None;

                        if (playerDegrees > -22 && playerDegrees < 22)
                        {
                            cellPhoneReverseRight.UpdateFrame(elapsed);
                            if (cellPhoneReverseRight.FrameCountDown <= 1)
                            {
                                cellPhoneReverseRight.Pause();
                                // Called from whichever band the facing falls in; all eight paths
                                // end the same way.
                                CellPhoneReset();
                            }
                            animationControl = "Right";
                        }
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
                        else
                        {
                            cellPhoneReverseRight.UpdateFrame(elapsed);
                            if (cellPhoneReverseRight.FrameCountDown <= 1)
                            {
                                cellPhoneReverseRight.Pause();
                                CellPhoneReset();
                            }
                            // animationControl and flip are both set after the end check, so the
                            // Left choice still applies on the frame CellPhoneReset is called.
                            animationControl = "Left";
                            flip = SpriteEffects.FlipHorizontally;
                        }

                        break;
                    }
            }
        }
        #endregion
    }
}
