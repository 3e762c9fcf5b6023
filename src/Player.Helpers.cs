#if WINDOWS
using Microsoft.Xna.Framework;
#endif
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
    /// This is a game component that implements IUpdateable.
    /// </summary>
  
    public partial class Player : Microsoft.Xna.Framework.DrawableGameComponent
    {
        public static float PlayerHealth = 100.0f;
        public static float PlayerMaxHealth = 100.0f;

        public static float lightBeamScale = 0.0f;
        public static float lightBeamOrientation = 0.0f;
        public static bool caveFlareOn = true;

        public static bool LightBeamBugCollide = false;


        private void CameraPlayerAttach()
        {
            if (StaticGameVariables.IsSplitScreenOn)
            {
                switch (StaticGameStates.splitScreenMode)
                {
                    case StaticGameStates.SplitScreenMode.Vertical:
                        ScreenManager.Camera.Position.X = PlayerPos.X - ((screenBounds.Width / 2) / 2) / ScreenManager.Camera.scale;
                        ScreenManager.Camera.Position.Y = PlayerPos.Y - (screenBounds.Height / 2) / ScreenManager.Camera.scale;
                        break;

                    case StaticGameStates.SplitScreenMode.Horizontal:
                        ScreenManager.Camera.Position.X = PlayerPos.X - (screenBounds.Width / 2) / ScreenManager.Camera.scale;
                        ScreenManager.Camera.Position.Y = PlayerPos.Y - ((screenBounds.Height / 2) / 2) / ScreenManager.Camera.scale;
                        break;

                }
            }
            else
            {
                if (StaticGameVariables.Is2Player)
                {
                    ScreenManager.Camera.Position.X = MathHelper.Lerp(PlayerPos.X, Player2.PlayerPos.X, 0.5f) - ((screenBounds.Width) / 2) / ScreenManager.Camera.scale;
                    ScreenManager.Camera.Position.Y = MathHelper.Lerp(PlayerPos.Y, Player2.PlayerPos.Y, 0.5f) - ((screenBounds.Height) / 2) / ScreenManager.Camera.scale;
                }
                else
                {
                    ScreenManager.Camera.Position.X = PlayerPos.X - (screenBounds.Width / 2) / ScreenManager.Camera.scale;
                    ScreenManager.Camera.Position.Y = PlayerPos.Y - (screenBounds.Height / 2) / ScreenManager.Camera.scale;
                }
            }

        }

        private void CameraScreenBoundry()
        {
        
            if (StaticGameVariables.IsSplitScreenOn)
            {
                switch (StaticGameStates.splitScreenMode)
                {
                    case StaticGameStates.SplitScreenMode.Vertical:
                        if (ScreenManager.Camera.Position.X < screenBounds.Left / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = screenBounds.Left / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y < screenBounds.Top / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = screenBounds.Top / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - (screenBounds.Width / 2) / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - (screenBounds.Width / 2) / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y > Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale;
                        break;


                    case StaticGameStates.SplitScreenMode.Horizontal:
                        if (ScreenManager.Camera.Position.X < screenBounds.Left / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = screenBounds.Left / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y < screenBounds.Top / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = screenBounds.Top / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y > Terrain.TotalMapHeight - (screenBounds.Height / 2) / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - (screenBounds.Height / 2) / ScreenManager.Camera.scale;
                        break;
                }
            }
            else
            {
                if (ScreenManager.Camera.Position.X < screenBounds.Left / ScreenManager.Camera.scale)
                    ScreenManager.Camera.Position.X = screenBounds.Left / ScreenManager.Camera.scale;
                if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale)
                    ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale;
                if (ScreenManager.Camera.Position.Y > Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale)
                    ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale;
            }

        }
       
        private void CameraCaveScreenBoundry()
        {
            if (StaticGameVariables.IsSplitScreenOn)
            {
                switch (StaticGameStates.splitScreenMode)
                {
                    case StaticGameStates.SplitScreenMode.Vertical:
                        if (ScreenManager.Camera.Position.X < screenBounds.Left / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = screenBounds.Left / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y < screenBounds.Top / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = screenBounds.Top / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - (screenBounds.Width / 2) / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - (screenBounds.Width / 2) / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y > Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale;
                        break;


                    case StaticGameStates.SplitScreenMode.Horizontal:
                        if (ScreenManager.Camera.Position.X < screenBounds.Left / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = screenBounds.Left / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y < screenBounds.Top / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = screenBounds.Top / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale;
                        if (ScreenManager.Camera.Position.Y > Terrain.TotalMapHeight - (screenBounds.Height / 2) / ScreenManager.Camera.scale)
                            ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - (screenBounds.Height / 2) / ScreenManager.Camera.scale;
                        break;
                }
            }
            else
            {
                if (ScreenManager.Camera.Position.X < screenBounds.Left / ScreenManager.Camera.scale)
                    ScreenManager.Camera.Position.X = screenBounds.Left / ScreenManager.Camera.scale;
                if (ScreenManager.Camera.Position.Y < screenBounds.Top / ScreenManager.Camera.scale)
                    ScreenManager.Camera.Position.Y = screenBounds.Top / ScreenManager.Camera.scale;
                if (ScreenManager.Camera.Position.X > Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale)
                    ScreenManager.Camera.Position.X = Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale;
                if (ScreenManager.Camera.Position.Y > Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale)
                    ScreenManager.Camera.Position.Y = Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale;
            }
        }

        private void PlayerScreenBoundry()
        {
            if (StaticGameVariables.Is2Player && !StaticGameVariables.IsAutoSwitchOn && !StaticGameVariables.IsSplitScreenOn)
            {
                if (PlayerPos.X - standUp.xfactor / 6 < ScreenManager.Camera.CameraRectArea.Left)
                    PlayerPos.X = ScreenManager.Camera.CameraRectArea.Left + standUp.xfactor / 6;
                if (PlayerPos.Y - standUp.yfactor / 6 < ScreenManager.Camera.CameraRectArea.Top)
                    PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Top + standUp.yfactor / 6;
                if (PlayerPos.Y + standUp.yfactor / 4 > ScreenManager.Camera.CameraRectArea.Bottom)
                    PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Bottom - standUp.yfactor / 4;
                  if (PlayerPos.X + standUp.xfactor / 6 > ScreenManager.Camera.CameraRectArea.Right)
                    PlayerPos.X = ScreenManager.Camera.CameraRectArea.Right - standUp.xfactor / 6;
            	
            }
            if (PlayerPos.X - standUp.xfactor / 6 < screenBounds.Left)
                PlayerPos.X = screenBounds.Left + standUp.xfactor / 6;
            if (PlayerPos.Y - standUp.yfactor / 6 < screenBounds.Top)
                PlayerPos.Y = screenBounds.Top + standUp.yfactor / 6;
            if (PlayerPos.Y + standUp.yfactor / 4 > Terrain.TotalMapHeight)
                PlayerPos.Y = Terrain.TotalMapHeight - standUp.yfactor / 4;
            if (PlayerPos.X + standUp.xfactor / 6 > Terrain.TotalMapWidth)
                PlayerPos.X = Terrain.TotalMapWidth - standUp.xfactor / 6;
        }

        private void PlayerCaveScreenBoundry()
        {
            if (StaticGameVariables.Is2Player && !StaticGameVariables.IsAutoSwitchOn && !StaticGameVariables.IsSplitScreenOn)
            {
                if (PlayerPos.X - standUp.xfactor / 6 < ScreenManager.Camera.CameraRectArea.Left)
                    PlayerPos.X = ScreenManager.Camera.CameraRectArea.Left + standUp.xfactor / 6;
                if (PlayerPos.Y - standUp.yfactor / 6 < ScreenManager.Camera.CameraRectArea.Top)
                    PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Top + standUp.yfactor / 6;
                if (PlayerPos.Y + standUp.yfactor / 4 > ScreenManager.Camera.CameraRectArea.Bottom)
                    PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Bottom - standUp.yfactor / 4;
                if (PlayerPos.X + standUp.xfactor / 6 > ScreenManager.Camera.CameraRectArea.Right)
                    PlayerPos.X = ScreenManager.Camera.CameraRectArea.Right - standUp.xfactor / 6;

            }
            if (PlayerPos.X - standUp.xfactor / 6 < screenBounds.Left)
                PlayerPos.X = screenBounds.Left + standUp.xfactor / 6;
            if (PlayerPos.Y - standUp.yfactor / 6 < screenBounds.Top + 800)
                PlayerPos.Y = screenBounds.Top + standUp.yfactor / 6 + 800;
            if (PlayerPos.Y + standUp.yfactor / 4 > Terrain.TotalMapHeight - 850)
                PlayerPos.Y = Terrain.TotalMapHeight - standUp.yfactor / 4 - 850;
            if (PlayerPos.X + standUp.xfactor / 6 > Terrain.TotalMapWidth - 850)
                PlayerPos.X = Terrain.TotalMapWidth - standUp.xfactor / 6 - 850;
        }

        private void LightBeamCaveEnemyCollision()
        {
            if (LightBeamBugCollide)
            {
                if (lightBeamBurnCue == null)
                {
                    lightBeamBurnCue = audioManager.GetCue("LightBeamBurnLoop");
                    lightBeamBurnCue.Play();
                }
            }
            else
            {
                if (lightBeamBurnCue != null)
                {
                    lightBeamBurnCue.Stop(AudioStopOptions.Immediate);
                    lightBeamBurnCue.Dispose();
                    lightBeamBurnCue = null;
                }
            }

            if (lightBeamScale != 0.0f)
            {
                if (!lightBeamStartSnd)
                {
                    audioManager.PlaySound("LightBeamStart");
                    lightBeamStartSnd = true;
                }
                float lightBeamWidth = lightBeam.Width * lightBeamScale;

                Vector2 pos1 = new Vector2(lightBeamPos.X + (lightBeamWidth + 60) * (float)Math.Sin(-lightBeamOrientation), lightBeamPos.Y + (lightBeamWidth + 60) * (float)Math.Cos(-lightBeamOrientation));
                Vector2 pos2 = new Vector2(lightBeamPos.X + (lightBeamWidth - 80) * (float)Math.Sin(-lightBeamOrientation), lightBeamPos.Y + (lightBeamWidth - 80) * (float)Math.Cos(-lightBeamOrientation));
                Vector2 pos3 = new Vector2(lightBeamPos.X + (120) * (float)Math.Sin(-lightBeamOrientation), lightBeamPos.Y + (120) * (float)Math.Cos(-lightBeamOrientation));
                Vector2 pos4 = new Vector2(lightBeamPos.X + (50) * (float)Math.Sin(-lightBeamOrientation), lightBeamPos.Y + (50) * (float)Math.Cos(-lightBeamOrientation));

                lightBeamCollisionSphere1 = new BoundingSphere(new Vector3(pos1, 0), lightBeamWidth / 4.0f);
                lightBeamCollisionSphere2 = new BoundingSphere(new Vector3(pos2, 0), lightBeamWidth / 7.0f);
                lightBeamCollisionSphere3 = new BoundingSphere(new Vector3(pos3, 0), lightBeamWidth / 9.0f);
                lightBeamCollisionSphere4 = new BoundingSphere(new Vector3(pos4, 0), lightBeamWidth / 12.0f);

                foreach (EnemyNest iEnemyNest in actorManager.enemyNestList)
                {
                    for (int iCaveEnemy = 0; iCaveEnemy < iEnemyNest.caveEnemyList.Count; iCaveEnemy++)
                    {
                        EnemyNestEnemy iCaveEnemies = iEnemyNest.caveEnemyList[iCaveEnemy];
                        if (!lightBeamCollisionSphere1.Intersects(iCaveEnemies.CaveEnemyCollisionSphere) || !lightBeamCollisionSphere2.Intersects(iCaveEnemies.CaveEnemyCollisionSphere) || !lightBeamCollisionSphere3.Intersects(iCaveEnemies.CaveEnemyCollisionSphere) || !lightBeamCollisionSphere4.Intersects(iCaveEnemies.CaveEnemyCollisionSphere))
                        {
                            LightBeamBugCollide = false;
                        }
                    }
                }
            }
            else
            {
                lightBeamStartSnd = false;
                LightBeamBugCollide = false;
            }
        }
        
        
        private void TentMapStartUp()
        {

            if (PlayerPos == startPlayerPos)
            {
                animationState = AnimationState.Sleep;

                return;
            }
            else
            {
                if (playerAlpha != 1.0f)
                {
                    playerAlpha = MathHelper.Clamp(playerAlpha, 0.0f, 1.0f);
                    playerAlpha += 0.2f;
                    TitleThemeFadeOutStartUp = true;
                    Player2.playerAlpha = MathHelper.Clamp(Player2.playerAlpha, 0.0f, 1.0f);
                    Player2.playerAlpha += 0.2f;
                }
            }
        }



        private void AttackedStandReset()
        {
            animationState = AnimationState.IdleLoop;
            caveAnimationState = CaveAnimationState.Stand;

            attackedUp.Play();
            attackedUpRight.Play();
            attackedRight.Play();
            attackedDownRight.Play();
            attackedDown.Play();
            attackedDownLeft.Play();
            attackedUpLeft.Play();


        }

        private void AttackedRunReset()
        {
            animationState = AnimationState.Running;
            caveAnimationState = CaveAnimationState.Running;

            attackedRunUp.Play();
            attackedRunUpRight.Play();
            attackedRunRight.Play();
            attackedRunDownRight.Play();
            attackedRunDown.Play();
            attackedRunDownLeft.Play();
            attackedRunUpLeft.Play();


        }

        private void AttackedWalkReset()
        {
            animationState = AnimationState.Walking;
            caveAnimationState = CaveAnimationState.Walking;

            attackedWalkUp.Play();
            attackedWalkUpRight.Play();
            attackedWalkRight.Play();
            attackedWalkDownRight.Play();
            attackedWalkDown.Play();
            attackedWalkDownLeft.Play();
            attackedWalkUpLeft.Play();

         }

        private void BinocularsReset()
        {
            animationState = AnimationState.IdleLoop;

            binocLookUp.Reset();
            binocLookUp.Play();
            binocLookUpRight.Reset();
            binocLookUpRight.Play();
            binocLookRight.Reset();
            binocLookRight.Play();
            binocLookDownRight.Reset();
            binocLookDownRight.Play();
            binocLookDown.Reset();
            binocLookDown.Play();
            binocLookDownLeft.Reset();
            binocLookDownLeft.Play();
            binocLookUpLeft.Reset();
            binocLookUpLeft.Play();
            binocLookReverseUp.Reset();
            binocLookReverseUp.Play();
            binocLookReverseUpRight.Reset();
            binocLookReverseUpRight.Play();
            binocLookReverseRight.Reset();
            binocLookReverseRight.Play();
            binocLookReverseDownRight.Reset();
            binocLookReverseDownRight.Play();
            binocLookReverseDown.Reset();
            binocLookReverseDown.Play();
            binocLookReverseDownLeft.Reset();
            binocLookReverseDownLeft.Play();
            binocLookReverseUpLeft.Reset();
            binocLookReverseUpLeft.Play();



        }

        public void BinocReverseStateSet()
        {
            animationState = AnimationState.BinocularsReverse;
        }

        private void CellPhoneReset()
        {
            animationState = AnimationState.IdleLoop;

            cellPhoneUp.Reset();
            cellPhoneUp.Play();
            cellPhoneUpRight.Reset();
            cellPhoneUpRight.Play();
            cellPhoneRight.Reset();
            cellPhoneRight.Play();
            cellPhoneDownRight.Reset();
            cellPhoneDownRight.Play();
            cellPhoneDown.Reset();
            cellPhoneDown.Play();
            cellPhoneDownLeft.Reset();
            cellPhoneDownLeft.Play();
            cellPhoneUpLeft.Reset();
            cellPhoneUpLeft.Play();
            cellPhoneReverseUp.Reset();
            cellPhoneReverseUp.Play();
            cellPhoneReverseUpRight.Reset();
            cellPhoneReverseUpRight.Play();
            cellPhoneReverseRight.Reset();
            cellPhoneReverseRight.Play();
            cellPhoneReverseDownRight.Reset();
            cellPhoneReverseDownRight.Play();
            cellPhoneReverseDown.Reset();
            cellPhoneReverseDown.Play();
            cellPhoneReverseDownLeft.Reset();
            cellPhoneReverseDownLeft.Play();
            cellPhoneReverseUpLeft.Reset();
            cellPhoneReverseUpLeft.Play();



        }

        public void CellPhoneReverseStateSet()
        {
            animationState = AnimationState.CellPhoneReverse;
        }

        private void StandThrowFlareReset()
        {
            animationState = AnimationState.IdleLoop;
            ThrowFlare = false;

            flareState = FlareState.Start;

            standFlareUp.Play();
            standFlareUpRight.Play();
            standFlareRight.Play();
            standFlareDownRight.Play();
            standFlareDown.Play();
            standFlareDownLeft.Play();
            standFlareUpLeft.Play();
        }

        private void RunThrowFlareReset()
        {
            animationState = AnimationState.IdleLoop;
            ThrowFlare = false;
            flareRunThrowStartTimer = 0;

            runFlareUp.Play();
            runFlareUpRight.Play();
            runFlareRight.Play();
            runFlareDownRight.Play();
            runFlareDown.Play();
            runFlareDownLeft.Play();
            runFlareUpLeft.Play();
        }

        private void PlayerSlowDown(float slowedSpeed)
        {
            maxPlayerSpeed--;
            maxPlayerSpeed = MathHelper.Clamp(maxPlayerSpeed, slowedSpeed, maxPlayerSpeedReset);
        }

        private void PlayerSpeedUp()
        {
            maxPlayerSpeed += .40f;
            maxPlayerSpeed = MathHelper.Clamp(maxPlayerSpeed, 0, maxPlayerSpeedReset);
        }

        private void FlareMoveThrowKeyboardControls()
        {
            if (keyboard.IsKeyDown(Keys.Up))
            {
                ThrowFlare = true;
                animationState = AnimationState.RunThrowFlare;
                flareAngle = MathHelper.ToRadians(0);
                flareHitY = -3;
                flareScale = .5f;
            }

            if (keyboard.IsKeyDown(Keys.Down))
            {
                ThrowFlare = true;
                animationState = AnimationState.RunThrowFlare;
                flareAngle = MathHelper.ToRadians(180);
                flareHitY = 6;
                flareScale = 1.0f;
            }

            if (keyboard.IsKeyDown(Keys.Left))
            {
                ThrowFlare = true;
                animationState = AnimationState.RunThrowFlare;
                flareAngle = MathHelper.ToRadians(315);
                flareHitY = 1;
                flareScale = .5f;
            }

            if (keyboard.IsKeyDown(Keys.Right))
            {
                ThrowFlare = true;
                animationState = AnimationState.RunThrowFlare;
                flareAngle = MathHelper.ToRadians(45);
                flareHitY = 1;
                flareScale = .5f;
            }
            flarePower = 6;
            Vector2 vel = new Vector2(0f, -1f);
            Matrix rotMat = Matrix.CreateRotationZ(flareAngle);
            flareDirection = Vector2.Transform(vel, rotMat);
            flareDirection *= flarePower;
        }

        private void FlareIdleThrowKeyboardControls()
        {
            if (keyboard.IsKeyDown(Keys.Up))
            {
                targetDirectionDegrees = 90;
                ThrowFlare = true;
                animationState = AnimationState.StandThrowFlare;
                flareAngle = MathHelper.ToRadians(0);
                flareHitY = -3;
                flareScale = .5f;
            }

            if (keyboard.IsKeyDown(Keys.Down))
            {
                targetDirectionDegrees = -90;
                ThrowFlare = true;
                animationState = AnimationState.StandThrowFlare;
                flareAngle = MathHelper.ToRadians(180);
                flareHitY = 6;
                flareScale = 1.0f;
            }

            if (keyboard.IsKeyDown(Keys.Left))
            {
                targetDirectionDegrees = 180;
                ThrowFlare = true;
                animationState = AnimationState.StandThrowFlare;
                flareAngle = MathHelper.ToRadians(315);
                flareHitY = 1;
                flareScale = .5f;
            }

            if (keyboard.IsKeyDown(Keys.Right))
            {
                targetDirectionDegrees = 0;
                ThrowFlare = true;
                animationState = AnimationState.StandThrowFlare;
                flareAngle = MathHelper.ToRadians(45);
                flareHitY = 1;
                flareScale = .5f;
            }
            flarePower = 6;
            Vector2 vel = new Vector2(0f, -1f);
            Matrix rotMat = Matrix.CreateRotationZ(flareAngle);
            flareDirection = Vector2.Transform(vel, rotMat);
            flareDirection *= flarePower;
        }

        private void CheckFlareState()
        {
            //throws flare
            if (flareState == FlareState.Start)
            {
                if (StaticGameVariables.NumOfFlares > 0)
                {
                    audioManager.PlaySound("ThrowFlare");
                    audioManager.PlaySound("FlareThrow");
                    StaticGameVariables.NumOfFlares--;
                    flarePos = new Vector2(PlayerPos.X, PlayerPos.Y);
                    flareState = FlareState.Flying;
                    flareAlpha = 1.0f;
                }
                else
                {
                    audioManager.PlaySound("ThrowFlareOut");
                    flareState = FlareState.Stop;
                    gameMessage.GameMessageStart(GameMessage.MessageChoice.NoMoreFlares, true, 2.0f);
                }
            }


            if (flareState == FlareState.Flying)
            {
                ThrowFlareUpdate();
                StaticGameVariables.BringHeliToThrownFlare = true;
            }
        }

        private void ThrowFlareUpdate()
        {
            Vector2 gravity = new Vector2(0, 1.0f);
            flareDirection += gravity / 10.0f;
            flarePos += flareDirection;

            flareAngle = (float)Math.Atan2(flareDirection.X, -flareDirection.Y);
            

            if (flareDirection.Y > flareHitY)
            {
                flareScale -= flareStepScale;
            }
            else
            {
                flareScale += flareStepScale;
            }

            flareRotation += 0.06f;
            FlareFirePos = new Vector2(flarePos.X, flarePos.Y);


            if (flareScale <= flareMinScaleHeight)
            {
                flareState = FlareState.GroundBurn;
            }
        }

        private void TargetDirectionCalc()
        {
                targetDirectionDegrees = playerDegrees;

                if (playerDegrees > -45 && playerDegrees < 45)
                {
                    flareAngle = MathHelper.ToRadians(45);
                    flareHitY = 1;
                    flareScale = .5f;
                }
                else
                    if (playerDegrees > 45 && playerDegrees < 135)
                    {
                        flareAngle = MathHelper.ToRadians(0);
                        flareHitY = -3;
                        flareScale = .5f;
                    }
                    else
                        if (playerDegrees > -135 && playerDegrees < -45)
                        {
                            flareAngle = MathHelper.ToRadians(180);
                            flareHitY = 6;
                            flareScale = 1.0f;
                        }
                        else
                        {
                            flareAngle = MathHelper.ToRadians(315);
                            flareHitY = 1;
                            flareScale = .5f;
                        }
                flarePower = 6;
                Vector2 vel = new Vector2(0f, -1f);
                Matrix rotMat = Matrix.CreateRotationZ(flareAngle);
                flareDirection = Vector2.Transform(vel, rotMat);
                flareDirection *= flarePower;

                

        }

        private void FlareFadeOut()
        {
            flareAlpha -= 0.01f;

            flareAlpha = MathHelper.Clamp(flareAlpha, 0.0f, 1.0f);
        }

        private void UpdateFlarefire(Vector2 throwFlareFirePos)
        {
            // Figure out where in the world the fire should go
            Vector2 theWorld = Vector2.Zero;
            theWorld.X = throwFlareFirePos.X;
            theWorld.Y = throwFlareFirePos.Y;

            FlareFire.AddParticles(theWorld);
        }

        private void UpdateFlareSmoke(Vector2 throwFlareFirePos)
        {
            // Figure out where in the world the smoke should go
            Vector2 theWorld = Vector2.Zero;
            theWorld.X = throwFlareFirePos.X;
            theWorld.Y = throwFlareFirePos.Y;

            FlareSmoke.AddParticles(theWorld);
        }

        public enum AnimationState
        {
            Walking,
            Running,
            RescueChildRunning,
            RescueChildWalking,
            RescueManWalking,
            RescueIdle,
            IdleLoop,
            Death,
            Sleep,
            Binoculars,
            BinocularsReverse,
            CellPhone,
            CellPhoneReverse,
            RunThrowFlare,
            StandThrowFlare
        }

        public enum CaveAnimationState
        {
            Walking,
            Running,
            RescueChildRunning,
            RescueChildWalking,
            RescueManWalking,
            RescueIdle,
            Stand,
            Death

        }

        private enum FlareState
        {
            Start,
            Flying,
            GroundBurn,
            Extinguish,
            Stop
        }

        private enum IdleLoopState
        {
            Stand,
            ArmsCross,
            TapFoot,
            Beckon
            
        }
        public enum RescueState
        {
            CarryChild,
            DroppedChild,
            CarryAdult,
            DroppedAdult,
            Rescue,
        }


    }
}
