/*
 * Player2's per-frame helpers: they position and clamp the second camera, keep the player inside
 * the map or shared view, and manage the cave light beam's collision spheres and burn sound. They
 * also fade players in on the tent map, restart directional animation sets after attacks,
 * binoculars, phone or flare throws, and change movement speed. Flare throws run through a small
 * state machine. A keyboard or facing-based method sets angle, landing threshold and starting
 * scale, and builds a launch velocity. CheckFlareState then spends a flare and moves it to Flying.
 * ThrowFlareUpdate applies gravity each call until the shrinking scale moves the state to
 * GroundBurn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace AcidRainHeroes
{
  public partial class Player2 : DrawableGameComponent
  {
    /// <summary>
    /// Public statics, so one value is shared by every Player2 instance and any class can read or
    /// change it, rather than each component keeping its own.
    /// </summary>
    public static float PlayerHealth = 100f;
    public static float PlayerMaxHealth = 100f;
    /// <summary>
    /// A value of exactly 0 means the beam is off; LightBeamCaveEnemyCollision only builds spheres
    /// and plays the start sound when this is non-zero, and the beam's reach is lightBeam.Width
    /// times this value.
    /// </summary>
    public static float lightBeamScale = 0.0f;
    public static float lightBeamOrientation = 0.0f;
    public static bool caveFlareOn = true;
    /// <summary>
    /// Drives the looping burn sound: while true a cue is created and kept playing, and when false
    /// it is stopped and released.
    /// </summary>
    public static bool LightBeamBugCollide = false;

    /// <summary>
    /// Top-side animation modes; the two Reverse states are entered through BinocReverseStateSet
    /// and CellPhoneReverseStateSet, and the throw states are set by the flare keyboard methods.
    /// </summary>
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

    /// <summary>
    /// Cave counterpart of AnimationState with a smaller set; the attacked resets set both enums
    /// together so whichever map is active sees a matching mode.
    /// </summary>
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

    private enum IdleLoopState
    {
      Stand,
      ArmsCross,
      TapFoot,
      Beckon
    }

    /// <summary>
    /// Flare life cycle as used here: Start is turned into Flying or Stop by CheckFlareState, and
    /// ThrowFlareUpdate moves Flying to GroundBurn once the flare has shrunk enough.
    /// </summary>
    private enum FlareState
    {
      Start,
      Flying,
      GroundBurn,
      Extinguish,
      Stop
    }

    public enum RescueState
    {
      CarryChild,
      DroppedChild,
      CarryAdult,
      DroppedAdult,
      Rescue
    }

    #region camera screen boundry
    /// <summary>
    /// Centres Camera2 on the player, but only in split-screen; its viewport is half the screen
    /// width (vertical split) or half the height (horizontal split), so the offset is a quarter of
    /// the full dimension on the halved axis.
    /// </summary>
    private void CameraPlayerAttach()
    {
      if (StaticGameVariables.IsSplitScreenOn)
      {
        switch (StaticGameStates.splitScreenMode)
        {
          case StaticGameStates.SplitScreenMode.Vertical:
            // For example, with a width of 1280 and scale 1, X becomes PlayerPos.X minus 320, the
            // centre of a 640-wide half viewport; a larger scale shrinks the offset because the
            // view covers fewer world units.
            ScreenManager.Camera2.Position.X = PlayerPos.X - screenBounds.Width / 2 / 2 / ScreenManager.Camera2.scale;
            ScreenManager.Camera2.Position.Y = PlayerPos.Y - screenBounds.Height / 2 / ScreenManager.Camera2.scale;
            break;
          case StaticGameStates.SplitScreenMode.Horizontal:
            ScreenManager.Camera2.Position.X = PlayerPos.X - screenBounds.Width / 2 / ScreenManager.Camera2.scale;
            ScreenManager.Camera2.Position.Y = (PlayerPos.Y - screenBounds.Height / 2 / 2 / ScreenManager.Camera2.scale);
            break;
        }
      }
    }

    /// <summary>
    /// Clamps the camera so its view never leaves the map: the top-left is held at the screen
    /// bounds and the far edges at map size minus the visible extent, with the visible extent
    /// halved on the split axis.
    /// </summary>
    private void CameraScreenBoundry()
    {
      if (StaticGameVariables.IsSplitScreenOn)
      {
        switch (StaticGameStates.splitScreenMode)
        {
          case StaticGameStates.SplitScreenMode.Vertical:
            if (ScreenManager.Camera2.Position.X < screenBounds.Left / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.X = screenBounds.Left / ScreenManager.Camera2.scale;
            }
            if (ScreenManager.Camera2.Position.Y < screenBounds.Top / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.Y = screenBounds.Top / ScreenManager.Camera2.scale;
            }
            // For example, with map width 4000, screen width 1280 and scale 1 in vertical split, X
            // is capped at 4000 minus 640, which is 3360.
            if (ScreenManager.Camera2.Position.X > (Terrain.TotalMapWidth - screenBounds.Width / 2 / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.X = (Terrain.TotalMapWidth - screenBounds.Width / 2 / ScreenManager.Camera2.scale);
            }
            if (ScreenManager.Camera2.Position.Y > (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.Y = (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera2.scale);
            }
            break;
          case StaticGameStates.SplitScreenMode.Horizontal:
            if (ScreenManager.Camera2.Position.X < screenBounds.Left / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.X = screenBounds.Left / ScreenManager.Camera2.scale;
            }
            if (ScreenManager.Camera2.Position.Y < screenBounds.Top / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.Y = screenBounds.Top / ScreenManager.Camera2.scale;
            }
            if (ScreenManager.Camera2.Position.X > (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.X = (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera2.scale);
            }
            if (ScreenManager.Camera2.Position.Y > (Terrain.TotalMapHeight - screenBounds.Height / 2 / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.Y = (Terrain.TotalMapHeight - screenBounds.Height / 2 / ScreenManager.Camera2.scale);
            }
            break;
        }
      }
      else
      {
        // Single-screen mode clamps the shared Camera rather than Camera2, on all four edges.
        if (ScreenManager.Camera.Position.X < screenBounds.Left / ScreenManager.Camera.scale)
        {
          ScreenManager.Camera.Position.X = screenBounds.Left / ScreenManager.Camera.scale;
        }

        if (ScreenManager.Camera.Position.Y < screenBounds.Top / ScreenManager.Camera.scale)
        {
          ScreenManager.Camera.Position.Y = screenBounds.Top / ScreenManager.Camera.scale;
        }

        if (ScreenManager.Camera.Position.X > (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale))
        {
          ScreenManager.Camera.Position.X = (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera.scale);
        }

        if (ScreenManager.Camera.Position.Y > (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale))
        {
          ScreenManager.Camera.Position.Y = (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera.scale);
        }
      }
    }

    /// <summary>
    /// Same clamping as CameraScreenBoundry for split-screen, but the non-split branch here clamps
    /// Camera2 against the full screen size.
    /// </summary>
    private void CameraCaveScreenBoundry()
    {
      if (StaticGameVariables.IsSplitScreenOn)
      {
        switch (StaticGameStates.splitScreenMode)
        {
          case StaticGameStates.SplitScreenMode.Vertical:
            if (ScreenManager.Camera2.Position.X < screenBounds.Left / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.X = screenBounds.Left / ScreenManager.Camera2.scale;
            }
            if (ScreenManager.Camera2.Position.Y < screenBounds.Top / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.Y = screenBounds.Top / ScreenManager.Camera2.scale;
            }
            if (ScreenManager.Camera2.Position.X > (Terrain.TotalMapWidth - screenBounds.Width / 2 / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.X = (Terrain.TotalMapWidth - screenBounds.Width / 2 / ScreenManager.Camera2.scale);
            }
            if (ScreenManager.Camera2.Position.Y > (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.Y = (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera2.scale);
            }
            break;
          case StaticGameStates.SplitScreenMode.Horizontal:
            if (ScreenManager.Camera2.Position.X < screenBounds.Left / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.X = screenBounds.Left / ScreenManager.Camera2.scale;
            }
            if (ScreenManager.Camera2.Position.Y < screenBounds.Top / ScreenManager.Camera2.scale)
            {
              ScreenManager.Camera2.Position.Y = screenBounds.Top / ScreenManager.Camera2.scale;
            }
            if (ScreenManager.Camera2.Position.X > (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.X = (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera2.scale);
            }
            if (ScreenManager.Camera2.Position.Y > (Terrain.TotalMapHeight - screenBounds.Height / 2 / ScreenManager.Camera2.scale))
            {
              ScreenManager.Camera2.Position.Y = (Terrain.TotalMapHeight - screenBounds.Height / 2 / ScreenManager.Camera2.scale);
            }
            break;
        }
      }else
      {
        if (ScreenManager.Camera2.Position.X < screenBounds.Left / ScreenManager.Camera2.scale)
        {
          ScreenManager.Camera2.Position.X = screenBounds.Left / ScreenManager.Camera2.scale;
        }

        if (ScreenManager.Camera2.Position.Y < screenBounds.Top / ScreenManager.Camera2.scale)
        {
          ScreenManager.Camera2.Position.Y = screenBounds.Top / ScreenManager.Camera2.scale;
        }

        if (ScreenManager.Camera2.Position.X > (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera2.scale))
        {
          ScreenManager.Camera2.Position.X = (Terrain.TotalMapWidth - screenBounds.Width / ScreenManager.Camera2.scale);
        }

        if (ScreenManager.Camera2.Position.Y > (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera2.scale))
        {
          ScreenManager.Camera2.Position.Y = (Terrain.TotalMapHeight - screenBounds.Height / ScreenManager.Camera2.scale);
        }
      }
    }
    #endregion

    #region player screen boundry
    /// <summary>
    /// Keeps the player's sprite inside limits using margins from standUp: a sixth of xfactor on
    /// each side, a sixth of yfactor above and a quarter below, so the feet and head stay visible.
    /// </summary>
    private void PlayerScreenBoundry()
    {
      // In shared-screen two-player play without auto switch, both players share Camera, so
      // Player2 is first held inside that camera's rectangle; the map clamp below still runs
      // afterwards in every mode.
      if (StaticGameVariables.Is2Player && !StaticGameVariables.IsAutoSwitchOn && !StaticGameVariables.IsSplitScreenOn)
      {
        if (PlayerPos.X - (standUp.xfactor / 6) < ScreenManager.Camera.CameraRectArea.Left)
        {
          PlayerPos.X = ScreenManager.Camera.CameraRectArea.Left + (standUp.xfactor / 6);
        }
        if (PlayerPos.Y - (standUp.yfactor / 6) < ScreenManager.Camera.CameraRectArea.Top)
        {
          PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Top + (standUp.yfactor / 6);
        }
        if (PlayerPos.Y + (standUp.yfactor / 4) > ScreenManager.Camera.CameraRectArea.Bottom)
        {
          PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Bottom - (standUp.yfactor / 4);
        }
        if (PlayerPos.X + (standUp.xfactor / 6) > ScreenManager.Camera.CameraRectArea.Right)
        {
          PlayerPos.X = ScreenManager.Camera.CameraRectArea.Right - (standUp.xfactor / 6);
        }
      }

      // The map clamp runs last, so if the camera rectangle extends past the map, the map edge
      // wins.
      if (PlayerPos.X - (standUp.xfactor / 6) < screenBounds.Left)
      {
        PlayerPos.X = screenBounds.Left + (standUp.xfactor / 6);
      }
      if (PlayerPos.Y - (standUp.yfactor / 6) < screenBounds.Top)
      {
        PlayerPos.Y = screenBounds.Top + (standUp.yfactor / 6);
      }
      if (PlayerPos.Y + (standUp.yfactor / 4) > Terrain.TotalMapHeight)
      {
        PlayerPos.Y = Terrain.TotalMapHeight - (standUp.yfactor / 4);
      }
      if (PlayerPos.X + (standUp.xfactor / 6) > Terrain.TotalMapWidth)
      {
        PlayerPos.X = Terrain.TotalMapWidth - (standUp.xfactor / 6);
      }
    }

    /// <summary>
    /// Cave variant of PlayerScreenBoundry; the camera-rectangle clamp is identical, but the map
    /// clamp is pulled in by fixed amounts on the top, bottom and right edges.
    /// </summary>
    private void PlayerCaveScreenBoundry()
    {
      if (StaticGameVariables.Is2Player && !StaticGameVariables.IsAutoSwitchOn && !StaticGameVariables.IsSplitScreenOn)
      {
        if (PlayerPos.X - (standUp.xfactor / 6) < ScreenManager.Camera.CameraRectArea.Left)
        {
          PlayerPos.X = ScreenManager.Camera.CameraRectArea.Left + (standUp.xfactor / 6);
        }
        if (PlayerPos.Y - (standUp.yfactor / 6) < ScreenManager.Camera.CameraRectArea.Top)
        {
          PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Top + (standUp.yfactor / 6);
        }
        if (PlayerPos.Y + (standUp.yfactor / 4) > ScreenManager.Camera.CameraRectArea.Bottom)
        {
          PlayerPos.Y = ScreenManager.Camera.CameraRectArea.Bottom - (standUp.yfactor / 4);
        }
        if (PlayerPos.X + (standUp.xfactor / 6) > ScreenManager.Camera.CameraRectArea.Right)
        {
          PlayerPos.X = ScreenManager.Camera.CameraRectArea.Right - (standUp.xfactor / 6);
        }
      }

      if (PlayerPos.X - (standUp.xfactor / 6) < screenBounds.Left)
      {
        PlayerPos.X = screenBounds.Left + (standUp.xfactor / 6);
      }

      // The player is pushed 800 units below the top of the bounds, and 850 above the bottom and
      // left of the right edge, on top of the standUp margins.
      if (PlayerPos.Y - (standUp.yfactor / 6) < screenBounds.Top + 800)
      {
        PlayerPos.Y = screenBounds.Top + (standUp.yfactor / 6) + 800;
      }


      if (PlayerPos.Y + (standUp.yfactor / 4) > Terrain.TotalMapHeight - 850)
      {
        PlayerPos.Y = Terrain.TotalMapHeight - (standUp.yfactor / 4) - 850;
      }

      if (PlayerPos.X + (standUp.xfactor / 6) > Terrain.TotalMapWidth - 850)
      {
        PlayerPos.X = Terrain.TotalMapWidth - (standUp.xfactor / 6) - 850;
      }
    }
    #endregion

    #region light beam cave enemy collision

    /// <summary>
    /// Keeps the burn loop in step with LightBeamBugCollide. While the beam is on, it also rebuilds
    /// four collision spheres along the beam each call. It then checks them against every cave
    /// enemy in every nest.
    /// </summary>
    private void LightBeamCaveEnemyCollision()
    {
      // A null cue means no burn loop is playing, so the check prevents a second cue from stacking
      // on the first.
      if (LightBeamBugCollide == true)
      {
        if (lightBeamBurnCue == null)
        {
          lightBeamBurnCue = audioManager.GetCue("LightBeamBurnLoop");
          lightBeamBurnCue.Play();
        }
      }
      else 
      {
        // The cue is stopped immediately, disposed and set to null, so the next true flag creates
        // a fresh one.
        if (lightBeamBurnCue != null)
        {
          lightBeamBurnCue.Stop(AudioStopOptions.Immediate);
          lightBeamBurnCue.Dispose();
          lightBeamBurnCue = null;
        }
      }
      #region light beam cave enemy collision

      // lightBeamStartSnd makes the start sound play once per activation; it is cleared in the
      // else branch when the scale returns to 0.
      if (lightBeamScale != 0.0f)
      {
      if (lightBeamStartSnd == false)
      {
      audioManager.PlaySound("LightBeamStart");
      lightBeamStartSnd = true;
      }
      // Each sphere centre lies along the direction (sin(-orientation), cos(-orientation)) from
      // lightBeamPos, so at orientation 0 they line up along +Y.
      float lBeamScale = lightBeam.Width * lightBeamScale;
      Vector2 lBPos = new Vector2(
      (float)(lightBeamPos.X + (lBeamScale + 60.0f) * Math.Sin(-lightBeamOrientation)),
      (float)(lightBeamPos.Y + (lBeamScale + 60.0f) * Math.Cos(-lightBeamOrientation)));

      Vector2 lBPos2 = new Vector2(
      (float)(lightBeamPos.X + (lBeamScale - 80.0f) * Math.Sin(-lightBeamOrientation)),
      (float)(lightBeamPos.Y + (lBeamScale - 80.0f) * Math.Cos(-lightBeamOrientation)));

      Vector2 lBPos3 = new Vector2(
      (float)(lightBeamPos.X + 120f * Math.Sin(-lightBeamOrientation)),
      (float)(lightBeamPos.Y + 120f * Math.Cos(-lightBeamOrientation)));

      Vector2 lBPos4 = new Vector2(
      (float)(lightBeamPos.X + 50f * Math.Sin(-lightBeamOrientation)),
      (float)(lightBeamPos.Y + 50f * Math.Cos(-lightBeamOrientation)));

      // Worked example: if lBeamScale is 100, the spheres are at 160, 20, 120 and 50 units out,
      // with radii 25, about 14.3, about 11.1 and about 8.3. The tip sphere is largest, and the
      // two near spheres stay at fixed distances whatever the reach.
      lightBeamCollisionSphere1 = new BoundingSphere(new Vector3(lBPos, 0), lBeamScale / 4);

      lightBeamCollisionSphere2 = new BoundingSphere(new Vector3(lBPos2, 0), lBeamScale / 7);

      lightBeamCollisionSphere3 = new BoundingSphere(new Vector3(lBPos3, 0), lBeamScale / 9);

      lightBeamCollisionSphere4 = new BoundingSphere(new Vector3(lBPos4, 0), lBeamScale / 12);


      // Every enemy in each nest's caveEnemyList is tested against all four spheres; this loop can
      // only clear LightBeamBugCollide and never sets it to true.
      foreach (EnemyNest NList in actorManager.enemyNestList)
      {
      for (int i = 0; i < NList.caveEnemyList.Count; i++)
      {
      EnemyNestEnemy CEnemyList = NList.caveEnemyList[i];
      if (!lightBeamCollisionSphere1.Intersects(CEnemyList.CaveEnemyCollisionSphere ) ||
      !lightBeamCollisionSphere2.Intersects(CEnemyList.CaveEnemyCollisionSphere ) ||
      !lightBeamCollisionSphere3.Intersects(CEnemyList.CaveEnemyCollisionSphere )||
      !lightBeamCollisionSphere4.Intersects(CEnemyList.CaveEnemyCollisionSphere ))
      {
      LightBeamBugCollide = false;
      }
      }
      }
      }
      else
      {
        // With the beam off, the start sound is re-armed and the collide flag cleared, so the burn
        // loop stops on the next call.
        lightBeamStartSnd = false;
        LightBeamBugCollide = false;
      }
    }

    #endregion
    #endregion

    #region tent map players start-up
    /// <summary>
    /// On the tent map the player sleeps while still exactly at the start position. Once moved,
    /// both Player2 and Player gain 0.2 alpha per call, and the title theme fade-out flag is
    /// raised.
    /// </summary>
    private void TentMapStartUp()
    {
      if (PlayerPos == startPlayerPos)
      {
        animationState = AnimationState.Sleep;
      }
      else
      {
        if (playerAlpha != 1f)
        {
          playerAlpha = MathHelper.Clamp(playerAlpha, 0, 1);
          playerAlpha += 0.2f;
          TitleThemeFadeOutStartUp = true;

          Player.playerAlpha = MathHelper.Clamp(Player.playerAlpha, 0, 1);
          Player.playerAlpha += 0.2f;
        }
      }
    }
    #endregion start-up

    #region attacked boss reset
    /// <summary>
    /// Returns from an attacked pose to standing in both the top-side and cave enums and calls Play
    /// on each of the seven directional attacked animations.
    /// </summary>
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

    /// <summary>
    /// Same as AttackedStandReset but lands in the running states and restarts the running attacked
    /// animations.
    /// </summary>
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

    /// <summary>
    /// Same pattern for walking: both enums go to Walking and the seven walking attacked animations
    /// are played.
    /// </summary>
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
    #endregion

    #region binocular overlay
    /// <summary>
    /// Ends the binocular overlay by going back to IdleLoop. Every forward and reverse binocular
    /// animation is Reset before Play, unlike the attacked resets, which only call Play.
    /// </summary>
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

    /// <summary>
    /// Public so code outside this class can switch to the reversed binocular animation.
    /// </summary>
    public void BinocReverseStateSet()
    {
      animationState = AnimationState.BinocularsReverse;
    }
    #endregion

    #region cell phone overlay
    /// <summary>
    /// Mirrors BinocularsReset for the cell phone overlay: IdleLoop, then Reset and Play on every
    /// forward and reverse phone animation.
    /// </summary>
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
    #endregion

    #region flare throw attacked rest
    /// <summary>
    /// Puts flareState back to Start as well as clearing ThrowFlare, so the next standing throw
    /// goes through CheckFlareState's start branch again.
    /// </summary>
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

    /// <summary>
    /// Leaves flareState alone and instead zeroes flareRunThrowStartTimer before replaying the
    /// run-throw animations.
    /// </summary>
    private void RunThrowFlareReset()
    {
      animationState = AnimationState.IdleLoop;
      ThrowFlare = false;
      flareRunThrowStartTimer = 0f;
      runFlareUp.Play();
      runFlareUpRight.Play();
      runFlareRight.Play();
      runFlareDownRight.Play();
      runFlareDown.Play();
      runFlareDownLeft.Play();
      runFlareUpLeft.Play();
    }
    #endregion

    #region player speed up/slow-down
    /// <summary>
    /// Lowers the speed cap by 1 per call, but never below slowedSpeed or above
    /// maxPlayerSpeedReset. For example, with a reset of 8 and slowedSpeed 4, it goes 8, 7, 6, 5,
    /// then holds at 4. A cap already under slowedSpeed is raised to it.
    /// </summary>
    private void PlayerSlowDown(float slowedSpeed)
    {
      maxPlayerSpeed -= 1f;
      maxPlayerSpeed = MathHelper.Clamp(maxPlayerSpeed, slowedSpeed, maxPlayerSpeedReset);
    }

    /// <summary>
    /// Recovers 0.4 per call up to maxPlayerSpeedReset; from 4 back to 8 takes ten calls.
    /// </summary>
    private void PlayerSpeedUp()
    {
      maxPlayerSpeed += 0.4f;
      maxPlayerSpeed = MathHelper.Clamp(maxPlayerSpeed, 0, maxPlayerSpeedReset);
    }
    #endregion

    #region flare throw controls
    /// <summary>
    /// Arrow keys choose a running throw. The keys are checked in the order up, down, left, right,
    /// so when several are held the last matching one sets angle, hit threshold and scale.
    /// </summary>
    private void FlareMoveThrowKeyboardControls()
    {
      if (keyboard.IsKeyDown(Keys.Up))
      {   
          ThrowFlare = true;
          animationState = AnimationState.RunThrowFlare;
          flareAngle = MathHelper.ToRadians(0);
          flareHitY = -3;
          flareScale = 0.5f;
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
          flareScale = 0.5f;
      }
      if (keyboard.IsKeyDown(Keys.Right))
      {
          ThrowFlare = true;
          animationState = AnimationState.RunThrowFlare;
          flareAngle = MathHelper.ToRadians(45);
          flareHitY = 1;
          flareScale = 0.5f;
      }
          // The launch velocity is always rebuilt, even with no arrow held, using whatever
          // flareAngle already holds. Rotating (0, -1) by the angle gives (sin, -cos), times 6. So
          // the 0 degree throw from Up is (0, -6), the 45 degree throw from Right is about (4.24,
          // -4.24), and the 315 degree throw from Left is about (-4.24, -4.24).
          flarePower = 6f;
          Vector2 flareInitialV = new Vector2(0f, -1f);
          Matrix rotMatrix = Matrix.CreateRotationZ(flareAngle);
          flareDirection = Vector2.Transform(flareInitialV, rotMatrix);
          flareDirection *= flarePower;
    }

    /// <summary>
    /// Standing version of the keyboard throw: it also turns the player through
    /// targetDirectionDegrees (90 up, -90 down, 180 left, 0 right) and uses StandThrowFlare.
    /// </summary>
    private void FlareIdleThrowKeyboardControls()
    {
        if (keyboard.IsKeyDown(Keys.Up))
      {
          targetDirectionDegrees = 90f;
          ThrowFlare = true;
          animationState = AnimationState.StandThrowFlare;
          flareAngle = MathHelper.ToRadians(0);
          flareHitY = -3;
          flareScale = 0.5f;
      }
      if (keyboard.IsKeyDown(Keys.Down))
      {
          targetDirectionDegrees = -90f;
          ThrowFlare = true;
          animationState = AnimationState.StandThrowFlare;
          flareAngle = MathHelper.ToRadians(180);
          flareHitY = 6;
          flareScale = 1.0f;
      }
      if (keyboard.IsKeyDown(Keys.Left))
      {
          targetDirectionDegrees = 180f;
          ThrowFlare = true;
          animationState = AnimationState.StandThrowFlare;
          flareAngle = MathHelper.ToRadians(315);
          flareHitY = 1;
          flareScale = 0.5f;
      }
      if (keyboard.IsKeyDown(Keys.Right))
      {
          targetDirectionDegrees = 0f;
          ThrowFlare = true;
          animationState = AnimationState.StandThrowFlare;
          flareAngle = MathHelper.ToRadians(45);
          flareHitY = 1;
          flareScale = 0.5f;
      }
          flarePower = 6f;
          Vector2 flareInitialV = new Vector2(0f, -1f);
          Matrix rotMatrix = Matrix.CreateRotationZ(flareAngle);
          flareDirection = Vector2.Transform(flareInitialV, rotMatrix);
          flareDirection *= flarePower;
    }
    

    /// <summary>
    /// Both checks run in the same call, so a flare that just left Start also takes its first
    /// Flying step immediately.
    /// </summary>
    private void CheckFlareState()
    {
      if (flareState == FlareState.Start)
      {
        // A throw spends one flare from the shared count and launches from the player's current
        // position at full alpha. With none left, it plays the empty sound, shows the
        // no-more-flares message for 2 seconds and moves to Stop.
        if (StaticGameVariables.NumOfFlares > 0)
        {
          audioManager.PlaySound("ThrowFlare");
          audioManager.PlaySound("FlareThrow");
          StaticGameVariables.NumOfFlares -= 1;
          flarePos = new Vector2(PlayerPos.X, PlayerPos.Y);
          flareState = FlareState.Flying;
          flareAlpha = 1.0f;
        }
        else
        {
          audioManager.PlaySound("ThrowFlareOut");
          flareState = FlareState.Stop;
          gameMessage.GameMessageStart(GameMessage.MessageChoice.NoMoreFlares, true, 2f);
        }
      }

      // BringHeliToThrownFlare is set again on every Flying step, not only at launch.
      if (flareState == FlareState.Flying)
      {
        ThrowFlareUpdate();
        StaticGameVariables.BringHeliToThrownFlare = true;
      }
    }

        /// <summary>
        /// Advances a flying flare one step: gravity adds 0.1 to the Y velocity per call, and the
        /// sprite angle is taken from the velocity so it points along its path.
        /// </summary>
        private void ThrowFlareUpdate()
    {
      Vector2 gravity = new Vector2(0, 1f);
      flareDirection += gravity / 10f;
      flarePos += flareDirection;
      flareAngle = (float)Math.Atan2(flareDirection.X, -flareDirection.Y);

      // The scale grows while the Y velocity is at or below flareHitY and shrinks after it passes.
      // For the Right throw, Y starts near -4.24 and passes 1 after about 53 calls. For the Up
      // throw, -6 passes -3 after 30 calls.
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
      // Landing is judged by scale, not position: once the scale falls to flareMinScaleHeight the
      // flare switches to GroundBurn.
      if (flareScale <= flareMinScaleHeight)
      {
        flareState = FlareState.GroundBurn;
      }
    }

    /// <summary>
    /// Picks throw settings from the player's facing so a throw needs no arrow key: around 0
    /// degrees gives the 45 degree arc, around 90 the upward one and around -90 the downward one.
    /// Any other value, including 180, gives the 315 degree arc.
    /// </summary>
    private void TargetDirectionCalc()
    {
      targetDirectionDegrees = playerDegrees;

      if (playerDegrees > -45 && playerDegrees < 45)
      {
        flareAngle = MathHelper.ToRadians(45);
        flareHitY = 1;
        flareScale = 0.5f;
      }
      else if (playerDegrees > 45 && playerDegrees < 135)
      {
        flareAngle = MathHelper.ToRadians(0);
        flareHitY = -3;
        flareScale = 0.5f;
      }
      else if (playerDegrees > -135 && playerDegrees < -45)
      {
        flareAngle = MathHelper.ToRadians(180);
        flareHitY = 6;
        flareScale = 1.0f;
      }
      else
      {
        flareAngle = MathHelper.ToRadians(315);
        flareHitY = 1;
        flareScale = 0.5f;
      }
      flarePower = 6f;
      Vector2 flareInitialV = new Vector2(0f, -1f);
      Matrix rotMatrix = Matrix.CreateRotationZ(flareAngle);
      flareDirection = Vector2.Transform(flareInitialV, rotMatrix);
      flareDirection *= flarePower;
    }

    /// <summary>
    /// Fades the flare by 0.01 per call, clamped to 0 to 1, so a full-alpha flare needs 100 calls
    /// to vanish.
    /// </summary>
    private void FlareFadeOut()
    {
      flareAlpha -= 0.01f;
      flareAlpha = MathHelper.Clamp(flareAlpha, 0, 1f);
    }
    #endregion

    #region update fire/smoke particle having flare
    /// <summary>
    /// Emits flare fire particles at the given point; UpdateFlareSmoke below does the same for the
    /// smoke system.
    /// </summary>
    private void UpdateFlarefire(Vector2 throwFlareFirePos)
    {
      Vector2 position = Vector2.Zero;
      position.X = throwFlareFirePos.X;
      position.Y = throwFlareFirePos.Y;
      FlareFire.AddParticles(position);
    }

    private void UpdateFlareSmoke(Vector2 throwFlareFirePos)
    {
      Vector2 position = Vector2.Zero;
      position.X = throwFlareFirePos.X;
      position.Y = throwFlareFirePos.Y;
      FlareSmoke.AddParticles(position);
    }
    #endregion
  }
}
