/*
 * Advances Player2's cave animation by one update step, choosing a clip from caveAnimationState
 * and from the left-stick direction split into eight angle bands. The walking, running, carrying
 * and standing cases each pick a clip, set the SpriteEffects flip, write the direction name to
 * animationControl, and place FlareFirePos and flashLightPos at fixed offsets from PlayerPos for
 * that direction. When StaticGameVariables.Player2Attacked is set, the walk, run and stand cases
 * play hit clips instead; these stop and call a reset helper on their last frame. The carrying
 * cases instead change rescueState to a dropped value. The Death case drives DeathCinematic and
 * playerDeath. Once the cinematic reports Stop, it respawns this player at Player.PlayerPos and
 * either stays in the cave or returns to the main map, depending on Player.PlayerHealth.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Linq;

namespace AcidRainHeroes
{
    public partial class Player2 : DrawableGameComponent
    {
		#region Caving

		/// <summary>
		/// The frame's elapsed time goes unchanged to every UpdateFrame call and to
		/// playerAttackedTimer, so clip timing and the hit timer use one unit. leftStick, PlayerPos
		/// and frameRate are read as they stand at the call, so they need this frame's values
		/// first. The method returns nothing and works only through shared fields.
		/// </summary>
		void UpdatePlayerCaveAnimation(float elapsed)
		{
			// This sets the default flare position for the frame. Branches that never set
			// FlareFirePos, such as every hit branch and the Death case, leave the flare exactly
			// on PlayerPos rather than at last frame's offset.
			FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y);
						// Each case handles one CaveAnimationState. A value with no case here only
						// gets the FlareFirePos reset above.
						switch (caveAnimationState)
						{
							// STANDING, RUNNING & WALKING
							case CaveAnimationState.Walking:
								#region Walking
						// Math.Atan2(y, x) gives the stick angle in radians from -π to π, measured
						// from +X. A centred stick (0, 0) yields 0, which lands in the Right band,
						// so a released stick shows the right-facing clip.
						leftStickAngle = (float)Math.Atan2((double)leftStick.Y, (double)leftStick.X);
								// The direction bands are: Right -22..22, UpRight 22..67, Up
								// 67..112, UpLeft 112..157, DownRight -67..-22, Down -112..-67 and
								// DownLeft -157..-112. Any other angle, including ±157..180 and an
								// angle exactly on a band edge such as 67, drops to the final Left
								// branch. For example, stick (0.7, 0.7) gives 45°, which is
								// UpRight.
								playerDegrees = MathHelper.ToDegrees(leftStickAngle);
								// While Player2Attacked is set, the walk case plays hit clips and
								// slows the player instead of playing the flare walk.
								if (StaticGameVariables.Player2Attacked)
								{
									// The hit timer grows by elapsed on every frame spent in this
									// branch and is not cleared here.
									playerAttackedTimer += elapsed;
									// This is called on every attacked frame with the
									// walk-specific slowed speed; the run case passes
									// playerSlowedRunSpeed instead.
									PlayerSlowDown(playerSlowedwWalkSpeed);
									// While the player is hit, the flashlight is pinned to the
									// player's own position with no per-direction offset.
									flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
									// flip is cleared before the direction tests so that only the
									// Left branch mirrors the sprite.
									flip = SpriteEffects.None;
									if ((playerDegrees > -22 && playerDegrees < 22))
									{
										// Hit clips advance without a TimePerFrame assignment, so
										// they keep whatever frame time they already have, unlike
										// the flare clips below.
										attackedWalkRight.UpdateFrame(elapsed);
										animationControl = "Right";
										// goes back to idle animation
										if (attackedWalkRight.FrameCountDown <= 1)
										{
											// A FrameCountDown of 1 or less marks the last frame.
											// The clip is stopped before AttackedWalkReset runs,
											// and every direction below repeats the same pair.
											attackedWalkRight.Stop();
											AttackedWalkReset();
										}
									}
									else if (playerDegrees < -67 && playerDegrees > -112)
									{
										attackedWalkDown.UpdateFrame(elapsed);
										animationControl = "Down";
										// goes back to idle animation
										if (attackedWalkDown.FrameCountDown <= 1)
										{
											attackedWalkDown.Stop();
											AttackedWalkReset();
										}
									}
									else if (playerDegrees > 67 && playerDegrees < 112)
									{
										attackedWalkUp.UpdateFrame(elapsed);
										animationControl = "Up";
										// goes back to idle animation
										if (attackedWalkUp.FrameCountDown <= 1)
										{
											attackedWalkUp.Stop();
											AttackedWalkReset();
										}
									}
									else if (playerDegrees < 67 && playerDegrees > 22)
									{
										attackedWalkUpRight.UpdateFrame(elapsed);
										animationControl = "UpRight";
										// goes back to idle animation
										if (attackedWalkUpRight.FrameCountDown <= 1)
										{
											attackedWalkUpRight.Stop();
											AttackedWalkReset();
										}
									}
									else if (playerDegrees < 157 && playerDegrees > 112)
									{
										attackedWalkUpLeft.UpdateFrame(elapsed);
										animationControl = "UpLeft";
										// goes back to idle animation
										if (attackedWalkUpLeft.FrameCountDown <= 1)
										{
											attackedWalkUpLeft.Stop();
											AttackedWalkReset();
										}
									}
									else if (playerDegrees < -22 && playerDegrees > -67)
									{
										attackedWalkDownRight.UpdateFrame(elapsed);
										animationControl = "DownRight";
										// goes back to idle animation
										if (attackedWalkDownRight.FrameCountDown <= 1)
										{
											attackedWalkDownRight.Stop();
											AttackedWalkReset();
										}
									}
									else if (playerDegrees < -112 && playerDegrees > -157)
									{
										attackedWalkDownLeft.UpdateFrame(elapsed);
										animationControl = "DownLeft";
										// goes back to idle animation
										if (attackedWalkDownLeft.FrameCountDown <= 1)
										{
											attackedWalkDownLeft.Stop();
											AttackedWalkReset();
										}
									}
									else
									{
										// The Left fallback reuses the right-facing hit clip and
										// mirrors it with FlipHorizontally, so there is no
										// separate left clip.
										attackedWalkRight.UpdateFrame(elapsed);
										animationControl = "Left";
										if (attackedWalkRight.FrameCountDown <= 1)
										{
											attackedWalkRight.Stop();
											AttackedWalkReset();
										}
										// This overrides the None assigned before the tests, so
										// only this branch draws mirrored this frame.
										flip = SpriteEffects.FlipHorizontally;
									}
								}
								else
								{
									// When the player is not attacked, PlayerSpeedUp is called
									// once per frame for as long as maxPlayerSpeed stays below
									// maxPlayerSpeedReset.
									if (maxPlayerSpeed < maxPlayerSpeedReset)
									{
										PlayerSpeedUp();
									}
									flip = SpriteEffects.None;
									// These are the same band tests as the hit branch, now
									// choosing flare walk clips and placing both light positions.
									if ((playerDegrees > -22 && playerDegrees < 22))
									{
										// TimePerFrame is reassigned from frameRate on every
										// update before UpdateFrame, so a change to frameRate
										// shows on the next frame. The float cast makes the
										// division floating-point: frameRate 12 gives about 0.083
										// per frame. If frameRate is an integer, 1 / frameRate
										// without the cast would be 0 for any value above 1.
										caveWalkFlareRight.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareRight.UpdateFrame(elapsed);
										animationControl = "Right";
										// The offsets are relative to PlayerPos. For example, with
										// PlayerPos (100, 200) facing right, FlareFirePos is (128,
										// 184) and flashLightPos is (150, 178).
										FlareFirePos = new Vector2(PlayerPos.X + 28, PlayerPos.Y - 16);
										flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
									}
									else if (playerDegrees < -67 && playerDegrees > -112)
									{
										caveWalkFlareDown.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareDown.UpdateFrame(elapsed);
										animationControl = "Down";
										// Facing down, the flare sits left of and above the player
										// (X-55, Y-30) while the flashlight points below (X+20,
										// Y+30).
										FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 30);
										flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
									}
									else if (playerDegrees > 67 && playerDegrees < 112)
									{
										caveWalkFlareUp.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareUp.UpdateFrame(elapsed);
										animationControl = "Up";
										FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
										flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
									}
									else if (playerDegrees < 67 && playerDegrees > 22)
									{
										caveWalkFlareUpRight.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareUpRight.UpdateFrame(elapsed);
										animationControl = "UpRight";
										FlareFirePos = new Vector2(PlayerPos.X + 54, PlayerPos.Y - 46);
										flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
									}
									else if (playerDegrees < 157 && playerDegrees > 112)
									{
										caveWalkFlareUpLeft.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareUpLeft.UpdateFrame(elapsed);
										animationControl = "UpLeft";
										// Facing up-left, the flare sits 76 straight above
										// PlayerPos and the flashlight 34 to the left.
										FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
										flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
									}
									else if (playerDegrees < -22 && playerDegrees > -67)
									{
										caveWalkFlareDownRight.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareDownRight.UpdateFrame(elapsed);
										animationControl = "DownRight";
										FlareFirePos = new Vector2(PlayerPos.X - 24, PlayerPos.Y - 15);
										flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
									}
									else if (playerDegrees < -112 && playerDegrees > -157)
									{
										caveWalkFlareDownLeft.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareDownLeft.UpdateFrame(elapsed);
										animationControl = "DownLeft";
										FlareFirePos = new Vector2(PlayerPos.X - 54, PlayerPos.Y - 48);
										flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
									}
									else
									{
										// The Left walk plays caveWalkFlareRight mirrored. Its
										// offsets are set on their own (flare X-26, flashlight
										// X-34) rather than being negations of the right-facing
										// X+28 and X+50, so each direction needs its own tuning.
										caveWalkFlareRight.TimePerFrame = 1 / (float)frameRate;
										caveWalkFlareRight.UpdateFrame(elapsed);
										animationControl = "Left";
										FlareFirePos = new Vector2(PlayerPos.X - 26, PlayerPos.Y - 16);
										flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
										flip = SpriteEffects.FlipHorizontally;
									}
								}
								break;
							#endregion
							// Running follows the walking case with run clips, run hit clips,
							// playerSlowedRunSpeed and AttackedRunReset. Some flare offsets
							// differ.
							case CaveAnimationState.Running:
								#region Running
						leftStickAngle = (float)Math.Atan2((double)leftStick.Y, (double)leftStick.X);
								playerDegrees = MathHelper.ToDegrees(leftStickAngle);
						if (StaticGameVariables.Player2Attacked)
								{
									playerAttackedTimer += elapsed;
									flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
									// The run hit branch slows the player to playerSlowedRunSpeed
									// on every attacked frame.
									PlayerSlowDown(playerSlowedRunSpeed);
									flip = SpriteEffects.None;
									if ((playerDegrees > -22 && playerDegrees < 22))
									{
										attackedRunRight.UpdateFrame(elapsed);
										animationControl = "Right";
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
										if (attackedRunDownLeft.FrameCountDown <= 1)
										{
											attackedRunDownLeft.Stop();
											AttackedRunReset();
										}
									}
									else
									{
										// The Left run hit reuses attackedRunRight mirrored and
										// ends through AttackedRunReset like the other run hit
										// branches.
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
									if (maxPlayerSpeed < maxPlayerSpeedReset)
									{
										PlayerSpeedUp();
									}
									flip = SpriteEffects.None;
									if ((playerDegrees > -22 && playerDegrees < 22))
									{
										caveRunFlareRight.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareRight.UpdateFrame(elapsed);
										animationControl = "Right";
										// Running puts the flare further ahead than walking (X+42,
										// Y-14 against the walk's X+28, Y-16). The flashlight
										// offsets match the walk values for every direction.
										FlareFirePos = new Vector2(PlayerPos.X + 42, PlayerPos.Y - 14);
										flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
									}
									else if (playerDegrees < -67 && playerDegrees > -112)
									{
										caveRunFlareDown.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareDown.UpdateFrame(elapsed);
										animationControl = "Down";
										FlareFirePos = new Vector2(PlayerPos.X - 63, PlayerPos.Y - 14);
										flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
									}
									else if (playerDegrees > 67 && playerDegrees < 112)
									{
										caveRunFlareUp.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareUp.UpdateFrame(elapsed);
										animationControl = "Up";
										FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
										flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
									}
									else if (playerDegrees < 67 && playerDegrees > 22)
									{
										caveRunFlareUpRight.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareUpRight.UpdateFrame(elapsed);
										animationControl = "UpRight";
										FlareFirePos = new Vector2(PlayerPos.X + 64, PlayerPos.Y - 46);
										flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
									}
									else if (playerDegrees < 157 && playerDegrees > 112)
									{
										caveRunFlareUpLeft.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareUpLeft.UpdateFrame(elapsed);
										animationControl = "UpLeft";
										FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
										flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
									}
									else if (playerDegrees < -22 && playerDegrees > -67)
									{
										caveRunFlareDownRight.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareDownRight.UpdateFrame(elapsed);
										animationControl = "DownRight";
										FlareFirePos = new Vector2(PlayerPos.X - 18, PlayerPos.Y + 8);
										flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
									}
									else if (playerDegrees < -112 && playerDegrees > -157)
									{
										caveRunFlareDownLeft.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareDownLeft.UpdateFrame(elapsed);
										animationControl = "DownLeft";
										FlareFirePos = new Vector2(PlayerPos.X - 64, PlayerPos.Y - 48);
										flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
									}
									else
									{
										caveRunFlareRight.TimePerFrame = 1 / (float)frameRate;
										caveRunFlareRight.UpdateFrame(elapsed);
										animationControl = "Left";
										// The X offset of the Left run flare is the negation of
										// the right-facing run's X+42.
										FlareFirePos = new Vector2(PlayerPos.X - 42, PlayerPos.Y - 16);
										flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
										flip = SpriteEffects.FlipHorizontally;
									}
								}
								break;
							#endregion
							// RESCUE MAN/TWEEN & CHILD
							#region Rescue
							case CaveAnimationState.RescueChildRunning:
								#region RescueChildRunning

								// Carrying a child while running has no hit clip. An attack
								// advances the timer, pins the flashlight and marks the child
								// dropped, yet the carry clip below still plays this frame and the
								// speed-up check still runs.
								if (StaticGameVariables.Player2Attacked)
								{
									playerAttackedTimer += elapsed;
									flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
									// DroppedChild is assigned on every attacked frame; repeated
									// assignments leave the same value.
									rescueState = RescueState.DroppedChild;
								}
								if (maxPlayerSpeed < maxPlayerSpeedReset)
								{
									PlayerSpeedUp();
								}
								// Here the angle is computed after the hit check, the reverse of
								// the walk and run cases. The hit check does not read
								// playerDegrees, so the order does not change the result.
								leftStickAngle = (float)Math.Atan2((double)leftStick.Y, (double)leftStick.X);
								playerDegrees = MathHelper.ToDegrees(leftStickAngle);

								flip = SpriteEffects.None;
								if ((playerDegrees > -22 && playerDegrees < 22))
								{
									// The rescue child run clips use the same flare and flashlight
									// offsets as the plain run case; only the clips differ.
									rescueChildRightRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildRightRun.UpdateFrame(elapsed);
									animationControl = "Right";
									FlareFirePos = new Vector2(PlayerPos.X + 42, PlayerPos.Y - 14);
									flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
								}
								else if (playerDegrees < -67 && playerDegrees > -112)
								{
									rescueChildDownRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildDownRun.UpdateFrame(elapsed);
									animationControl = "Down";
									FlareFirePos = new Vector2(PlayerPos.X - 63, PlayerPos.Y - 14);
									flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
								}
								else if (playerDegrees > 67 && playerDegrees < 112)
								{
									rescueChildUpRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildUpRun.UpdateFrame(elapsed);
									animationControl = "Up";
									FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
									flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
								}
								else if (playerDegrees < 67 && playerDegrees > 22)
								{
									rescueChildUpRightRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildUpRightRun.UpdateFrame(elapsed);
									animationControl = "UpRight";
									FlareFirePos = new Vector2(PlayerPos.X + 64, PlayerPos.Y - 46);
									flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
								}
								else if (playerDegrees < 157 && playerDegrees > 112)
								{
									rescueChildUpLeftRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildUpLeftRun.UpdateFrame(elapsed);
									animationControl = "UpLeft";
									FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
									flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
								}
								else if (playerDegrees < -22 && playerDegrees > -67)
								{
									rescueChildDownRightRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildDownRightRun.UpdateFrame(elapsed);
									animationControl = "DownRight";
									FlareFirePos = new Vector2(PlayerPos.X - 18, PlayerPos.Y + 8);
									flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
								}
								else if (playerDegrees < -100 && playerDegrees > -157)
								{ 
									rescueChildDownLeftRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildDownLeftRun.UpdateFrame(elapsed);
									animationControl = "DownLeft";
									FlareFirePos = new Vector2(PlayerPos.X - 64, PlayerPos.Y - 48);
									flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
								}
								else
								{
									// Left reuses rescueChildRightRun mirrored, with the same
									// offsets as the plain Left run.
									rescueChildRightRun.TimePerFrame = 1 / (float)frameRate;
									rescueChildRightRun.UpdateFrame(elapsed);
									animationControl = "Left";
									FlareFirePos = new Vector2(PlayerPos.X - 42, PlayerPos.Y - 16);
									flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
									flip = SpriteEffects.FlipHorizontally;
								}

								break;
							#endregion
							// Carrying a child at walking pace uses the walk offsets (right flare
							// X+28, Y-16) with the rescue child walk clips.
							case CaveAnimationState.RescueChildWalking:
								#region RescueChildWalking
								if (StaticGameVariables.Player2Attacked)
								{
									playerAttackedTimer += elapsed;
									// Unlike the running case, rescueState is set here before the
									// flashlight. Both are plain assignments, so the outcome is
									// the same.
									rescueState = RescueState.DroppedChild;
									flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
								}
								if (maxPlayerSpeed < maxPlayerSpeedReset)
								{
									PlayerSpeedUp();
								}
								leftStickAngle = (float)Math.Atan2((double)leftStick.Y, (double)leftStick.X);
								playerDegrees = MathHelper.ToDegrees(leftStickAngle);
								flip = SpriteEffects.None;
								if ((playerDegrees > -22 && playerDegrees < 22))
								{
									rescueChildRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueChildRightWalk.UpdateFrame(elapsed);
									animationControl = "Right";
									FlareFirePos = new Vector2(PlayerPos.X + 28, PlayerPos.Y - 16);
									flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
								}
								else if (playerDegrees < -67 && playerDegrees > -112)
								{
									rescueChildDownWalk.TimePerFrame = 1 / (float)frameRate;
									rescueChildDownWalk.UpdateFrame(elapsed);
									animationControl = "Down";
									FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 30);
									flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
								}
								else if (playerDegrees > 67 && playerDegrees < 112)
								{
									rescueChildUpWalk.TimePerFrame = 1 / (float)frameRate;
									rescueChildUpWalk.UpdateFrame(elapsed);
									animationControl = "Up";
									FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
									flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
								}
								else if (playerDegrees < 67 && playerDegrees > 22)
								{
									rescueChildUpRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueChildUpRightWalk.UpdateFrame(elapsed);
									animationControl = "UpRight";
									FlareFirePos = new Vector2(PlayerPos.X + 54, PlayerPos.Y - 46);
									flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
								}
								else if (playerDegrees < 157 && playerDegrees > 112)
								{
									rescueChildUpLeftWalk.TimePerFrame = 1 / (float)frameRate;
									rescueChildUpLeftWalk.UpdateFrame(elapsed);
									animationControl = "UpLeft";
									FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
									flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
								}
								else if (playerDegrees < -22 && playerDegrees > -67)
								{
									rescueChildDownRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueChildDownRightWalk.UpdateFrame(elapsed);
									animationControl = "DownRight";
									FlareFirePos = new Vector2(PlayerPos.X - 24, PlayerPos.Y - 15);
									flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
								}
								else if (playerDegrees < -100 && playerDegrees > -157)
								{
									rescueChildDownLeftWalk .UpdateFrame(elapsed);
									animationControl = "DownLeft";
									FlareFirePos = new Vector2(PlayerPos.X - 54, PlayerPos.Y - 48);
									flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
								}
								else
								{
									rescueChildRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueChildRightWalk.UpdateFrame(elapsed);
									animationControl = "Left";
									FlareFirePos = new Vector2(PlayerPos.X - 26, PlayerPos.Y - 16);
									flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
									flip = SpriteEffects.FlipHorizontally;
								}
								break;
							#endregion
							// Carrying an adult at walking pace follows the child walk case, but
							// an attack marks DroppedAdult instead of DroppedChild.
							case CaveAnimationState.RescueManWalking:
								#region RescueManWalking
								if (StaticGameVariables.Player2Attacked)
								{
									playerAttackedTimer += elapsed;
									rescueState = RescueState.DroppedAdult;
									flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
								}
								if (maxPlayerSpeed < maxPlayerSpeedReset)
								{
									PlayerSpeedUp();
								}
								leftStickAngle = (float)Math.Atan2((double)leftStick.Y, (double)leftStick.X);
								playerDegrees = MathHelper.ToDegrees(leftStickAngle);
								flip = SpriteEffects.None;
								// The man walk uses the same offsets as the plain walk, including
								// the X+28, Y-16 flare when facing right.
								if ((playerDegrees > -22 && playerDegrees < 22))
								{
									rescueManRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManRightWalk.UpdateFrame(elapsed);
									animationControl = "Right";
									FlareFirePos = new Vector2(PlayerPos.X + 28, PlayerPos.Y - 16);
									flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
								}
								else if (playerDegrees < -67 && playerDegrees > -112)
								{
									rescueManDownWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManDownWalk.UpdateFrame(elapsed);
									animationControl = "Down";
									FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 30);
									flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
								}
								else if (playerDegrees > 67 && playerDegrees < 112)
								{
									rescueManUpWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManUpWalk.UpdateFrame(elapsed);
									animationControl = "Up";
									FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 66);
									flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
								}
								else if (playerDegrees < 67 && playerDegrees > 22)
								{
									rescueManUpRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManUpRightWalk.UpdateFrame(elapsed);
									animationControl = "UpRight";
									FlareFirePos = new Vector2(PlayerPos.X + 54, PlayerPos.Y - 46);
									flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
								}
								else if (playerDegrees < 157 && playerDegrees > 112)
								{
									rescueManUpLeftWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManUpLeftWalk.UpdateFrame(elapsed);
									animationControl = "UpLeft";
									FlareFirePos = new Vector2(PlayerPos.X, PlayerPos.Y - 76);
									flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
								}
								else if (playerDegrees < -22 && playerDegrees > -67)
								{
									rescueManDownRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManDownRightWalk.UpdateFrame(elapsed);
									animationControl = "DownRight";
									FlareFirePos = new Vector2(PlayerPos.X - 24, PlayerPos.Y - 15);
									flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
								}
								else if (playerDegrees < -100 && playerDegrees > -157)
								{
									rescueManDownLeftWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManDownLeftWalk.UpdateFrame(elapsed);
									animationControl = "DownLeft";
									FlareFirePos = new Vector2(PlayerPos.X - 54, PlayerPos.Y - 48);
									flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
								}
								else
								{
									rescueManRightWalk.TimePerFrame = 1 / (float)frameRate;
									rescueManRightWalk.UpdateFrame(elapsed);
									animationControl = "Left";
									FlareFirePos = new Vector2(PlayerPos.X - 26, PlayerPos.Y - 16);
									flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
									flip = SpriteEffects.FlipHorizontally;
								}
								break;
							#endregion
							#endregion
							case CaveAnimationState.Stand:
								#region Player Standing, Injured on Ground
								// The drop state set on a standing hit depends on what is carried:
								// CarryChild becomes DroppedChild and CarryAdult becomes
								// DroppedAdult. Other rescue states are left unchanged.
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
								// This hit branch runs whatever the rescue state is. It plays the
								// stand hit clips and ends through AttackedStandReset on their
								// last frame.
								if (StaticGameVariables.Player2Attacked)
								{
									playerAttackedTimer += elapsed;
									flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);
									flip = SpriteEffects.None;
									// Stand never recomputes playerDegrees from the stick, so both
									// the hit clip and the standing clip face the last angle
									// stored by another case.
									if ((playerDegrees > -22 && playerDegrees < 22))
									{
										attackedRight.UpdateFrame(elapsed);
										animationControl = "Right";
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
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
										// goes back to idle animation
										if (attackedDownLeft.FrameCountDown <= 1)
										{
											attackedDownLeft.Stop();
											AttackedStandReset();
										}
									}
									else
									{
										// The Left standing hit mirrors attackedRight, as the walk
										// and run hit fallbacks do.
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
									// When the player is not hit while standing, the idle clips
									// are played and no speed-up check runs.
									flip = SpriteEffects.None;
									if ((playerDegrees > -22 && playerDegrees < 22))
									{
										// Standing clips get no TimePerFrame assignment here, so
										// their frame time is whatever they already hold.
										caveStandRight.UpdateFrame(elapsed);
										animationControl = "Right";
										// Facing right, the standing flare sits closer in (X+16,
										// Y-24) than when walking (X+28) or running (X+42).
										FlareFirePos = new Vector2(PlayerPos.X + 16, PlayerPos.Y - 24);
										flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y - 22);
									}
									else if (playerDegrees < -67 && playerDegrees > -112)
									{
										caveStandDown.UpdateFrame(elapsed);
										animationControl = "Down";
										FlareFirePos = new Vector2(PlayerPos.X - 55, PlayerPos.Y - 45);
										flashLightPos = new Vector2(PlayerPos.X + 20, PlayerPos.Y + 30);
									}
									else if (playerDegrees > 67 && playerDegrees < 112)
									{
										caveStandUp.UpdateFrame(elapsed);
										animationControl = "Up";
										FlareFirePos = new Vector2(PlayerPos.X + 40, PlayerPos.Y - 64);
										flashLightPos = new Vector2(PlayerPos.X - 6, PlayerPos.Y - 42);
									}
									else if (playerDegrees < 67 && playerDegrees > 22)
									{
										caveStandUpRight.UpdateFrame(elapsed);
										animationControl = "UpRight";
										FlareFirePos = new Vector2(PlayerPos.X + 42, PlayerPos.Y - 42);
										flashLightPos = new Vector2(PlayerPos.X + 23, PlayerPos.Y - 38);
									}
									else if (playerDegrees < 157 && playerDegrees > 112)
									{
										caveStandUpLeft.UpdateFrame(elapsed);
										animationControl = "UpLeft";
										FlareFirePos = new Vector2(PlayerPos.X + 12, PlayerPos.Y - 76);
										flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 26);
									}
									else if (playerDegrees < -22 && playerDegrees > -67)
									{
										caveStandDownRight.UpdateFrame(elapsed);
										animationControl = "DownRight";
										FlareFirePos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 25);
										flashLightPos = new Vector2(PlayerPos.X + 50, PlayerPos.Y + 5);
									}
									else if (playerDegrees < -112 && playerDegrees > -157)
									{
										caveStandDownLeft.UpdateFrame(elapsed);
										animationControl = "DownLeft";
										FlareFirePos = new Vector2(PlayerPos.X - 46, PlayerPos.Y - 64);
										flashLightPos = new Vector2(PlayerPos.X - 23, PlayerPos.Y + 23);
									}
									else
									{
										// The Left stand mirrors caveStandRight, with the flare at
										// X-14 against X+16 on the right.
										caveStandRight.UpdateFrame(elapsed);
										animationControl = "Left";
										FlareFirePos = new Vector2(PlayerPos.X - 14, PlayerPos.Y - 24);
										flashLightPos = new Vector2(PlayerPos.X - 34, PlayerPos.Y - 24);
										flip = SpriteEffects.FlipHorizontally;
									}
								}
								break;
							#endregion
							// The Death case runs every frame until the death cinematic reports
							// Stop, then respawns this player.
							case CaveAnimationState.Death:
						// Health is forced to 0 on every Death frame until the respawn block below
						// restores it.
						PlayerHealth = 0;
								// The cinematic is switched on every Death frame and switched off
								// again in the respawn block.
								DeathCinematic.Enabled = DeathCinematic.Visible = true;
								// Stop is the cinematic's finished signal. The respawn block runs
								// once per death because it sets the state back to Play before the
								// next frame.
								if (DeathCinematic.cineMaticState == Cinematics.CimematicState.Stop)
								{
									// When Player.PlayerHealth is above 0, the map stays CaveMap
									// and this case returns to Stand. At 0 or below, the game
									// switches to MainMap.
									if (Player.PlayerHealth > 0)
									{
										StaticGameStates.mapState = StaticGameStates.MapState.CaveMap;
										caveAnimationState = CaveAnimationState.Stand;
									}
									else
									{
										// On the way out of the cave, mapState, animationState and
										// camera scale are reset, and gamePlayScreen switches
										// audio and toggles the cave and main-map components.
										// caveAnimationState is not changed on this path.
										StaticGameStates.mapState = StaticGameStates.MapState.MainMap;
										animationState = AnimationState.IdleLoop;
										ScreenManager.Camera.scale = 1f;
										gamePlayScreen.CaveAudioOffAndMapTransitionEffect();
										gamePlayScreen.ComponentsCaveVSMainMap(true);
										gamePlayScreen.ComponentsSpecificToCave(false);
									// GC.Collect forces a full garbage collection right after the
									// cave components are switched off, blocking this thread until
									// it completes.
									GC.Collect();
									}
									// This respawn runs on both paths: the player is placed on
									// Player.PlayerPos, health returns to PlayerMaxHealth, and
									// Player2HealthReset is raised for code that reads it.
									PlayerPos = Player.PlayerPos;
                                    PlayerHealth = PlayerMaxHealth;
                                    StaticGameVariables.Player2HealthReset = true;
									// playerDeath is rewound and restarted so that the next death
									// begins at its first frame. This also undoes the last-frame
									// Pause below.
									playerDeath.Reset();
									playerDeath.Play();
									// Setting Play re-arms the Stop check above, and the cinematic
									// stays hidden and disabled until the next Death frame turns
									// it back on.
									DeathCinematic.cineMaticState = Cinematics.CimematicState.Play;
									DeathCinematic.Visible = DeathCinematic.Enabled = false;
									// If player was walking and it tweens, treeVarReset method is used to stabilize falling tween direction
									StaticGameVariables.TreesReset = true;
								}
								// The death clip advances on every Death frame, after any respawn
								// handling above.
								playerDeath.UpdateFrame(elapsed);
								// pauses animation at last frame until background fades back in
								if (playerDeath.FrameCountDown <= 1)
								{
									// Pause rather than Stop keeps the clip on its last frame
									// until the Reset at respawn.
									playerDeath.Pause();
								}
								// frees carried injured actors early in the death animation
								if (playerDeath.FrameCountDown >= 90)
								{
									// The loop only checks which actor types are present. Each
									// InjuredChild or InjuredMan moves the matching carry state to
									// dropped, and any later match assigns the same value, so the
									// number of actors has no effect. This runs on every frame
									// while FrameCountDown is 90 or more.
									foreach (Actor actor in actorManager.actorList)
									{
										if (actor.actorType == "InjuredChild")
										{
											// An injured child is dropped only while it is being
											// carried. An adult is dropped only from the
											// CarryAdult state, so an earlier drop is never
											// overwritten.
											if(rescueState == RescueState.CarryChild){ rescueState = RescueState.DroppedChild; }
										}
										else if (actor.actorType == "InjuredMan")
										{
											if(rescueState == RescueState.CarryAdult) { rescueState = RescueState.DroppedAdult; }
										}
									}
								}
					// This ends the Death case; no further work follows the switch.
					break;
				}
			
			
		}
		#endregion
	}
}
