/*
 * Loads the textures, font and sounds this player component uses, builds its animation sets and
 * two particle systems, and sets starting flare and light-beam values. The content manager, audio
 * manager, screen manager and playerScale it reads are fields declared elsewhere in the partial
 * class, and the graphics device must be ready before this runs. Each animation set is seven
 * AnimatedTexture objects, one per facing. All seven are built first with a shared origin,
 * rotation and the current playerScale, and then each is loaded from its own asset path. The two
 * particle systems go into Game.Components, so the game holds them as components alongside this
 * player. The method ends by setting up and starting the two death cinematics held by
 * screenManager, then calls the base implementation.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace AcidRainHeroes
{
    public partial class Player2 : Microsoft.Xna.Framework.DrawableGameComponent
    {
          /// <summary>
          /// The framework calls this when the component's content is loaded. Every field it
          /// touches is assigned again on each call, so a reload puts flare values, origins and
          /// animations back to the numbers below. If an asset path does not exist, content.Load
          /// throws a ContentLoadException, and loading stops at that call.
          /// </summary>
          protected override void LoadContent()
        {
            lightBeamBurnCue = audioManager.GetCue("LightBeamBurnLoop"); //FROM CUR WAVE BANK ON CAMP
            lightBeamBurnCue = null;
            FlareBurnCue = audioManager.GetCue("FlareBurn"); //FROM GENERIC WAVE BANK (AlwaysLoad = True)
            FlareBurnCue = null;

            //DIRECT IMPORTING:
            testRect = content.Load<Texture2D>("Background/Map/WorldRectangle");
            // The SpriteFont is built from its font description at content build time. Text drawn
            // with it can use only the characters that description includes.
            font = content.Load<SpriteFont>("Fonts/DayRoman36");
            // This is read from the viewport once, at load time. If the back buffer size changes
            // later, this value keeps the old area until LoadContent runs again.
            titleSafeArea = Game.GraphicsDevice.Viewport.TitleSafeArea;
            // The rectangle covers the whole viewport from the top-left corner. For a 1280 by 720
            // viewport it is X 0, Y 0, Width 1280, Height 720, while titleSafeArea above is the
            // inset part of that same area.
            screenBounds = new Rectangle(0, 0, Game.GraphicsDevice.Viewport.Width, Game.GraphicsDevice.Viewport.Height);
            // Content.Load caches by asset name, so loading the same name again elsewhere returns
            // the instance already held by this content manager.
            mapObjectsSheet = content.Load<Texture2D>("Background/Map/MapObjectsSheet");
            messageBoxTexture = content.Load<Texture2D>("Fonts/MessageCloud");
            
            // These copies are taken before any AnimatedTexture below reads playerScale. So the
            // stored reset scale equals the scale every animation set in this method is built
            // with.
            playerScaleReset = playerScale;
            maxPlayerSpeedReset = maxPlayerSpeed;

           
            // The arguments follow the groupings in the trailing comments (position and velocity,
            // scale, direction and life), then the blend mode and further settings passed straight
            // through. Additive blending makes overlapping fire particles add their colour, so
            // dense areas brighten instead of covering one another.
            FlareFire = new GenericParticleClass(Game, 5, "Particle Textures/Fire",
                100, 200, 0, 0,         //Pos / Vel
                0.1f, 0.2f, 0.05f, 0.3f, //Scale
                2, 5, 0, 2,            //Direction / Life
                SpriteBlendMode.Additive, true, 9, true, 0, 180, true, 300, 700, 0, 0, true);
            // Registering with Game.Components makes the fire system one of the game's own
            // components, rather than an object this player drives directly.
            Game.Components.Add(FlareFire);

            // Smoke uses alpha blending, so each particle covers what lies behind it in proportion
            // to its alpha instead of adding light as the fire does.
            FlareSmoke = new GenericParticleClass(Game, 5, "Particle Textures/smoke",
              90, 200, 0, 0,         //Pos / Vel
              0.50f, 2f, 0.1f, 0.5f, //Scale
              2, 6, -0.78f, 0.78f, //Direction / Life
              SpriteBlendMode.AlphaBlend, true, 100, true, 80, 100, true, 0, 0, 10, 50, true);
            // The smoke system is registered the same way as FlareFire, right after it.
            Game.Components.Add(FlareSmoke);
            
            // Vector2 is a value type, so this takes the player's position as it is at load time.
            // The flashlight point does not track PlayerPos on its own.
            flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);

            lightBeam = content.Load<Texture2D>("Background/Cave/CaveLightBeam");
            lightBeamOrigin = new Vector2(156, 0);
            // Like flashLightPos, the flare starts at the player's current position, and its
            // rotation starts at zero.
            flarePos = new Vector2(PlayerPos.X, PlayerPos.Y);
            flareRotation = 0.0f;
            // These three flare values are plain starting numbers. Because they are set on every
            // load, they replace whatever the flare state held before.
            flareMinScaleHeight = 0.4f;
            flareStepScale = 0.015f;
            flareScale = 0.5f;
            
            flareHitY = 1;

            // One zero rotation is passed to every AnimatedTexture constructor below, so changing
            // it changes the rotation argument of all sets at once.
            float rot = 0;
            
            // This constant is the fourth Load argument for every looping run and walk set:
            // player, rescue, rescue man, attacked and cave. The flare-throw, idle, binocular,
            // phone and death sets pass their own literal numbers, so editing loopSpeed changes
            // only the sets that name it.
            const int loopSpeed = 30;
            // PlayerOrigin is set before any AnimatedTexture reads it. It is the origin for every
            // set except the death animation and the three cave sets, which use the locals below.
            // Its 90 by 90 is exactly half of the 180 by 180 those sets pass as their last two
            // Load arguments.
            PlayerOrigin = new Vector2(90, 90);
            // These values are half of the death set's last two Load arguments: 140 / 2 = 70 and
            // 234 / 2 = 117. That is the same halving PlayerOrigin has against 180 by 180.
            Vector2 deathOrigin = new Vector2(70, 117);
            // This origin is half of the cave sets' 140 by 144 Load size: 140 / 2 = 70 and 144 / 2
            // = 72.
            Vector2 caveOrigin = new Vector2(70, 72);

            #region"RUN TEXTURES-GenericPlayer"

            // Each object receives PlayerOrigin, rot and playerScale as they stand at this point.
            // All seven facings are constructed before any of them is loaded.
            playerUpRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerUpRightRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerRightRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerDownRightRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerDownRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerDownLeftRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerUpLeftRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // Each Load call passes the shared content manager, an asset path, and two numbers
            // that vary by kind of animation. Looping runs use 30 and loopSpeed, and single-pose
            // idles use 1 and 1. The last two numbers are twice the set's origin, 180 by 180 here.
            playerUpRun.Load(content, "Player Textures/Run/PlayerUpRun", 30, loopSpeed, 180, 180);
            playerUpRightRun.Load(content, "Player Textures/Run/PlayerUpRightRun", 30, loopSpeed, 180, 180);
            playerRightRun.Load(content, "Player Textures/Run/PlayerRightRun", 30, loopSpeed, 180, 180);
            playerDownRightRun.Load(content, "Player Textures/Run/PlayerDownRightRun", 30, loopSpeed, 180, 180);
            playerDownRun.Load(content, "Player Textures/Run/PlayerDownRun", 30, loopSpeed, 180, 180);
            playerDownLeftRun.Load(content, "Player Textures/Run/PlayerDownLeftRun", 30, loopSpeed, 180, 180);
            playerUpLeftRun.Load(content, "Player Textures/Run/PlayerUpLeftRun", 30, loopSpeed, 180, 180);


            // These take the same seven facings and Load numbers as the player run set. They read
            // from the RescueRun folder, where the asset names are the bare direction names.
            rescueChildUpRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildUpRightRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildRightRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildDownRightRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildDownRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildDownLeftRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildUpLeftRun = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildUpRun.Load(content, "Player Textures/RescueRun/Up", 30, loopSpeed, 180, 180);
            rescueChildUpRightRun.Load(content, "Player Textures/RescueRun/UpRight", 30, loopSpeed, 180, 180);
            rescueChildRightRun.Load(content, "Player Textures/RescueRun/Right", 30, loopSpeed, 180, 180);
            rescueChildDownRightRun.Load(content, "Player Textures/RescueRun/DownRight", 30, loopSpeed, 180, 180);
            rescueChildDownRun.Load(content, "Player Textures/RescueRun/Down", 30, loopSpeed, 180, 180);
            rescueChildDownLeftRun.Load(content, "Player Textures/RescueRun/DownLeft", 30, loopSpeed, 180, 180);
            rescueChildUpLeftRun.Load(content, "Player Textures/RescueRun/UpLeft", 30, loopSpeed, 180, 180);

            #endregion
            //WALK TEXTURES

            #region"WALK TEXTURES"

            rescueChildUpWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildUpRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildDownRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildDownWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildDownLeftWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildUpLeftWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // Walk sets pass the same 30 and loopSpeed as the run sets. As far as these calls go,
            // run and walk differ only in which asset folder they load.
            rescueChildUpWalk.Load(content, "Player Textures/RescueWalk/Up", 30, loopSpeed, 180, 180);
            rescueChildUpRightWalk.Load(content, "Player Textures/RescueWalk/UpRight", 30, loopSpeed, 180, 180);
            rescueChildRightWalk.Load(content, "Player Textures/RescueWalk/Right", 30, loopSpeed, 180, 180);
            rescueChildDownRightWalk.Load(content, "Player Textures/RescueWalk/DownRight", 30, loopSpeed, 180, 180);
            rescueChildDownWalk.Load(content, "Player Textures/RescueWalk/Down", 30, loopSpeed, 180, 180);
            rescueChildDownLeftWalk.Load(content, "Player Textures/RescueWalk/DownLeft", 30, loopSpeed, 180, 180);
            rescueChildUpLeftWalk.Load(content, "Player Textures/RescueWalk/UpLeft", 30, loopSpeed, 180, 180);

            #endregion

            #region"CAVE RESCUE - SWITCH"

            // The fields are constructed in a different order from the Load calls below. Since all
            // seven are built before any is loaded, and each is loaded independently, that order
            // has no effect.
            rescueChildStandDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildStandUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildStandUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildStandDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildStandDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildStandUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueChildStandRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // Idle poses pass 1 and 1, the pair used by every single-pose stand set in this
            // method.
            rescueChildStandUp.Load(content, "Player Textures/RescueIdle/Up", 1, 1, 180, 180);
            rescueChildStandUpRight.Load(content, "Player Textures/RescueIdle/UpRight", 1, 1, 180, 180);
            rescueChildStandRight.Load(content, "Player Textures/RescueIdle/Right", 1, 1, 180, 180);
            rescueChildStandDownRight.Load(content, "Player Textures/RescueIdle/DownRight", 1, 1, 180, 180);
            rescueChildStandDown.Load(content, "Player Textures/RescueIdle/Down", 1, 1, 180, 180);
            rescueChildStandDownLeft.Load(content, "Player Textures/RescueIdle/DownLeft", 1, 1, 180, 180);
            rescueChildStandUpLeft.Load(content, "Player Textures/RescueIdle/UpLeft", 1, 1, 180, 180);

            #endregion
            #region"CAVE RESCUE MAN - SWITCH"

            // This set follows the rescue child walk layout exactly, with assets under
            // RescueManWalk and the same 30, loopSpeed and 180 by 180.
            rescueManUpWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManUpRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManDownRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManDownWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManDownLeftWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManUpLeftWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManUpWalk.Load(content, "Player Textures/RescueManWalk/Up", 30, loopSpeed, 180, 180);
            rescueManUpRightWalk.Load(content, "Player Textures/RescueManWalk/UpRight", 30, loopSpeed, 180, 180);
            rescueManRightWalk.Load(content, "Player Textures/RescueManWalk/Right", 30, loopSpeed, 180, 180);
            rescueManDownRightWalk.Load(content, "Player Textures/RescueManWalk/DownRight", 30, loopSpeed, 180, 180);
            rescueManDownWalk.Load(content, "Player Textures/RescueManWalk/Down", 30, loopSpeed, 180, 180);
            rescueManDownLeftWalk.Load(content, "Player Textures/RescueManWalk/DownLeft", 30, loopSpeed, 180, 180);
            rescueManUpLeftWalk.Load(content, "Player Textures/RescueManWalk/UpLeft", 30, loopSpeed, 180, 180);

            #endregion
            #region"CAVE RESCUE MAN - SWITCH"

            // This is the idle counterpart of the rescue man walk set above: 1 and 1 at 180 by
            // 180.
            rescueManStandDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManStandUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManStandUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManStandDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManStandDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManStandUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManStandRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            rescueManStandUp.Load(content, "Player Textures/RescueManIdle/Up", 1, 1, 180, 180);
            rescueManStandUpRight.Load(content, "Player Textures/RescueManIdle/UpRight", 1, 1, 180, 180);
            rescueManStandRight.Load(content, "Player Textures/RescueManIdle/Right", 1, 1, 180, 180);
            rescueManStandDownRight.Load(content, "Player Textures/RescueManIdle/DownRight", 1, 1, 180, 180);
            rescueManStandDown.Load(content, "Player Textures/RescueManIdle/Down", 1, 1, 180, 180);
            rescueManStandDownLeft.Load(content, "Player Textures/RescueManIdle/DownLeft", 1, 1, 180, 180);
            rescueManStandUpLeft.Load(content, "Player Textures/RescueManIdle/UpLeft", 1, 1, 180, 180);

            #endregion

            // No block in this method reads another block's fields, so the order in which these
            // sets are created does not matter.
            playerUpWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerUpRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerDownRightWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerDownWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerDownLeftWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerUpLeftWalk = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerUpWalk.Load(content, "Player Textures/Walk/PlayerUpWalk", 30, loopSpeed, 180, 180);
            playerUpRightWalk.Load(content, "Player Textures/Walk/PlayerUpRightWalk", 30, loopSpeed, 180, 180);
            playerRightWalk.Load(content, "Player Textures/Walk/PlayerRightWalk", 30, loopSpeed, 180, 180);
            playerDownRightWalk.Load(content, "Player Textures/Walk/PlayerDownRightWalk", 30, loopSpeed, 180, 180);
            playerDownWalk.Load(content, "Player Textures/Walk/PlayerDownWalk", 30, loopSpeed, 180, 180);
            playerDownLeftWalk.Load(content, "Player Textures/Walk/PlayerDownLeftWalk", 30, loopSpeed, 180, 180);
            playerUpLeftWalk.Load(content, "Player Textures/Walk/PlayerUpLeftWalk", 30, loopSpeed, 180, 180);

            //IDLE TEXTURES
            standDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // These are the plain standing poses for the seven facings, each loaded as a single
            // pose with 1 and 1.
            standUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standUp.Load(content, "Player Textures/Idle/Up", 1, 1, 180, 180);
            standUpRight.Load(content, "Player Textures/Idle/UpRight", 1, 1, 180, 180);
            standRight.Load(content, "Player Textures/Idle/Right", 1, 1, 180, 180);
            standDownRight.Load(content, "Player Textures/Idle/DownRight", 1, 1, 180, 180);
            standDown.Load(content, "Player Textures/Idle/Down", 1, 1, 180, 180);
            standDownLeft.Load(content, "Player Textures/Idle/DownLeft", 1, 1, 180, 180);
            standUpLeft.Load(content, "Player Textures/Idle/UpLeft", 1, 1, 180, 180);

            //MULTIPLE IDLE ANIMATIONS
            playerIdleArmsCross = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // These three extra idle animations have no per-facing variants. Each passes its own
            // pair of numbers instead of loopSpeed: 15 and 14, 10 and 20, and 64 and 30.
            playerIdleTapFoot = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerIdleBeckon = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            playerIdleArmsCross.Load(content, "Player Textures/Idle/ArmsCross", 15, 14, 180, 180);
            playerIdleTapFoot.Load(content, "Player Textures/Idle/TapFoot", 10, 20, 180, 180);
            playerIdleBeckon.Load(content, "Player Textures/Idle/PlayerIdleBeckon", 64, 30, 180, 180);


            //BEING ATTACKED TEXTURES
            attackedUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // The attacked stand set uses 11 and 15 for all seven facings, a pair no other set in
            // this method uses.
            attackedUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // Fields and assets are paired by direction: each attacked field loads the Stand asset
            // of the same facing from the Attacked folder.
            attackedUp.Load(content, "Player Textures/Attacked/StandUp", 11, 15, 180, 180);
            attackedUpRight.Load(content, "Player Textures/Attacked/StandUpRight", 11, 15, 180, 180);
            attackedRight.Load(content, "Player Textures/Attacked/StandRight", 11, 15, 180, 180);
            attackedDownRight.Load(content, "Player Textures/Attacked/StandDownRight", 11, 15, 180, 180);
            attackedDown.Load(content, "Player Textures/Attacked/StandDown", 11, 15, 180, 180);
            attackedDownLeft.Load(content, "Player Textures/Attacked/StandDownLeft", 11, 15, 180, 180);
            attackedUpLeft.Load(content, "Player Textures/Attacked/StandUpLeft", 11, 15, 180, 180);

            //RUN AFTER BEING ATTACKED TEXTURES
            attackedRunUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // The attacked run and walk sets use 30 and loopSpeed, so they follow the same setting
            // as the ordinary run and walk sets.
            attackedRunUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedRunRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedRunDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedRunDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedRunDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedRunUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedRunUp.Load(content, "Player Textures/Attacked/RunUp", 30, loopSpeed, 180, 180);
            attackedRunUpRight.Load(content, "Player Textures/Attacked/RunUpRight", 30, loopSpeed, 180, 180);
            attackedRunRight.Load(content, "Player Textures/Attacked/RunRight", 30, loopSpeed, 180, 180);
            attackedRunDownRight.Load(content, "Player Textures/Attacked/RunDownRight", 30, loopSpeed, 180, 180);
            attackedRunDown.Load(content, "Player Textures/Attacked/RunDown", 30, loopSpeed, 180, 180);
            attackedRunDownLeft.Load(content, "Player Textures/Attacked/RunDownLeft", 30, loopSpeed, 180, 180);
            attackedRunUpLeft.Load(content, "Player Textures/Attacked/RunUpLeft", 30, loopSpeed, 180, 180);

            //WALK AFTER BEING ATTACKED TEXTURES
            attackedWalkUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedWalkUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedWalkRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedWalkDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedWalkDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedWalkDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedWalkUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            attackedWalkUp.Load(content, "Player Textures/Attacked/WalkUp", 30, loopSpeed, 180, 180);
            attackedWalkUpRight.Load(content, "Player Textures/Attacked/WalkUpRight", 30, loopSpeed, 180, 180);
            attackedWalkRight.Load(content, "Player Textures/Attacked/WalkRight", 30, loopSpeed, 180, 180);
            attackedWalkDownRight.Load(content, "Player Textures/Attacked/WalkDownRight", 30, loopSpeed, 180, 180);
            attackedWalkDown.Load(content, "Player Textures/Attacked/WalkDown", 30, loopSpeed, 180, 180);
            attackedWalkDownLeft.Load(content, "Player Textures/Attacked/WalkDownLeft", 30, loopSpeed, 180, 180);
            attackedWalkUpLeft.Load(content, "Player Textures/Attacked/WalkUpLeft", 30, loopSpeed, 180, 180);

            #region"RUN FLARE TEXTURES"

            // The running flare throw passes 50 as its fourth argument, not loopSpeed, so changing
            // loopSpeed leaves this set as it is.
            runFlareDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            runFlareUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            runFlareUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            runFlareDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            runFlareDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            runFlareUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            runFlareRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            runFlareUp.Load(content, "Player Textures/RunThrowFlare/FlareUp", 30, 50, 180, 180);
            runFlareUpRight.Load(content, "Player Textures/RunThrowFlare/FlareUpRight", 30, 50, 180, 180);
            runFlareRight.Load(content, "Player Textures/RunThrowFlare/FlareRight", 30, 50, 180, 180);
            runFlareDownRight.Load(content, "Player Textures/RunThrowFlare/FlareDownRight", 30, 50, 180, 180);
            runFlareDown.Load(content, "Player Textures/RunThrowFlare/FlareDown", 30, 50, 180, 180);
            runFlareDownLeft.Load(content, "Player Textures/RunThrowFlare/FlareDownLeft", 30, 50, 180, 180);
            runFlareUpLeft.Load(content, "Player Textures/RunThrowFlare/FlareUpLeft", 30, 50, 180, 180);

            // The standing flare throw uses 16 and 30 for every facing, also independent of
            // loopSpeed.
            standFlareDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standFlareUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standFlareUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standFlareDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standFlareDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standFlareUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standFlareRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            standFlareUp.Load(content, "Player Textures/StandThrowFlare/FlareUp", 16, 30, 180, 180);
            standFlareUpRight.Load(content, "Player Textures/StandThrowFlare/FlareUpRight", 16, 30, 180, 180);
            standFlareRight.Load(content, "Player Textures/StandThrowFlare/FlareRight", 16, 30, 180, 180);
            standFlareDownRight.Load(content, "Player Textures/StandThrowFlare/FlareDownRight", 16, 30, 180, 180);
            standFlareDown.Load(content, "Player Textures/StandThrowFlare/FlareDown", 16, 30, 180, 180);
            standFlareDownLeft.Load(content, "Player Textures/StandThrowFlare/FlareDownLeft", 16, 30, 180, 180);
            standFlareUpLeft.Load(content, "Player Textures/StandThrowFlare/FlareUpLeft", 16, 30, 180, 180);

            #endregion

            //CAVE TEXTURES - NEW GENERICS
            #region"CAVE TEXTURES - NEW GENERICS"
            caveRunFlareUp = new AnimatedTexture(caveOrigin, rot, playerScale);
            // Cave sets are built with caveOrigin instead of PlayerOrigin, because their Load size
            // is 140 by 144 rather than 180 by 180.
            caveRunFlareUpRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveRunFlareRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveRunFlareDownRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveRunFlareDown = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveRunFlareDownLeft = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveRunFlareUpLeft = new AnimatedTexture(caveOrigin, rot, playerScale);
            // The looping cave run uses 30 and loopSpeed like the other run sets; only its size
            // and origin differ.
            caveRunFlareUp.Load(content, "Player Textures/CaveRun/Up", 30, loopSpeed, 140, 144);
            caveRunFlareUpRight.Load(content, "Player Textures/CaveRun/UpRight", 30, loopSpeed, 140, 144);
            caveRunFlareRight.Load(content, "Player Textures/CaveRun/Right", 30, loopSpeed, 140, 144);
            caveRunFlareDownRight.Load(content, "Player Textures/CaveRun/DownRight", 30, loopSpeed, 140, 144);
            caveRunFlareDown.Load(content, "Player Textures/CaveRun/Down", 30, loopSpeed, 140, 144);
            caveRunFlareDownLeft.Load(content, "Player Textures/CaveRun/DownLeft", 30, loopSpeed, 140, 144);
            caveRunFlareUpLeft.Load(content, "Player Textures/CaveRun/UpLeft", 30, loopSpeed, 140, 144);

            caveWalkFlareUp = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveWalkFlareUpRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveWalkFlareRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveWalkFlareDownRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveWalkFlareDown = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveWalkFlareDownLeft = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveWalkFlareUpLeft = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveWalkFlareUp.Load(content, "Player Textures/CaveWalk/Up", 30, loopSpeed, 140, 144);
            caveWalkFlareUpRight.Load(content, "Player Textures/CaveWalk/UpRight", 30, loopSpeed, 140, 144);
            caveWalkFlareRight.Load(content, "Player Textures/CaveWalk/Right", 30, loopSpeed, 140, 144);
            caveWalkFlareDownRight.Load(content, "Player Textures/CaveWalk/DownRight", 30, loopSpeed, 140, 144);
            caveWalkFlareDown.Load(content, "Player Textures/CaveWalk/Down", 30, loopSpeed, 140, 144);
            caveWalkFlareDownLeft.Load(content, "Player Textures/CaveWalk/DownLeft", 30, loopSpeed, 140, 144);
            caveWalkFlareUpLeft.Load(content, "Player Textures/CaveWalk/UpLeft", 30, loopSpeed, 140, 144);
            
            // Cave idle poses are single poses, 1 and 1, at the cave size of 140 by 144.
            caveStandDownLeft = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveStandUpLeft = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveStandUp = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveStandRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveStandDown = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveStandUpRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveStandDownRight = new AnimatedTexture(caveOrigin, rot, playerScale);
            caveStandUp.Load(content, "Player Textures/CaveStand/Up", 1, 1, 140, 144);
            caveStandUpRight.Load(content, "Player Textures/CaveStand/UpRight", 1, 1, 140, 144);
            caveStandRight.Load(content, "Player Textures/CaveStand/Right", 1, 1, 140, 144);
            caveStandDownRight.Load(content, "Player Textures/CaveStand/DownRight", 1, 1, 140, 144);
            caveStandDown.Load(content, "Player Textures/CaveStand/Down", 1, 1, 140, 144);
            caveStandDownLeft.Load(content, "Player Textures/CaveStand/DownLeft", 1, 1, 140, 144);
            caveStandUpLeft.Load(content, "Player Textures/CaveStand/UpLeft", 1, 1, 140, 144);
            #endregion

            // Binocular sets use 9 and 20 at 180 by 180 for every facing.
            binocLookDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookUp.Load(content, "Player Textures/BinocLook/Up", 9, 20, 180, 180);
            binocLookUpRight.Load(content, "Player Textures/BinocLook/UpRight", 9, 20, 180, 180);
            binocLookRight.Load(content, "Player Textures/BinocLook/Right", 9, 20, 180, 180);
            binocLookDownRight.Load(content, "Player Textures/BinocLook/DownRight", 9, 20, 180, 180);
            binocLookDown.Load(content, "Player Textures/BinocLook/Down", 9, 20, 180, 180);
            binocLookDownLeft.Load(content, "Player Textures/BinocLook/DownLeft", 9, 20, 180, 180);
            binocLookUpLeft.Load(content, "Player Textures/BinocLook/UpLeft", 9, 20, 180, 180);
            
            // The reverse sets are separate objects with their own Reverse assets but the same 9
            // and 20. So each facing has a forward and a reverse object loaded side by side.
            binocLookReverseDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookReverseUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookReverseUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookReverseDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookReverseDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookReverseUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookReverseRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            binocLookReverseUp.Load(content, "Player Textures/BinocLook/UpReverse", 9, 20, 180, 180);
            binocLookReverseUpRight.Load(content, "Player Textures/BinocLook/UpRightReverse", 9, 20, 180, 180);
            binocLookReverseRight.Load(content, "Player Textures/BinocLook/RightReverse", 9, 20, 180, 180);
            binocLookReverseDownRight.Load(content, "Player Textures/BinocLook/DownRightReverse", 9, 20, 180, 180);
            binocLookReverseDown.Load(content, "Player Textures/BinocLook/DownReverse", 9, 20, 180, 180);
            binocLookReverseDownLeft.Load(content, "Player Textures/BinocLook/DownLeftReverse", 9, 20, 180, 180);
            binocLookReverseUpLeft.Load(content, "Player Textures/BinocLook/UpLeftReverse", 9, 20, 180, 180);

            // Phone sets follow the binocular layout: seven forward and seven reverse objects, all
            // at 9 and 20 and 180 by 180.
            cellPhoneDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneUp.Load(content, "Player Textures/CellPhone/Up", 9, 20, 180, 180);
            cellPhoneUpRight.Load(content, "Player Textures/CellPhone/UpRight", 9, 20, 180, 180);
            cellPhoneRight.Load(content, "Player Textures/CellPhone/Right", 9, 20, 180, 180);
            cellPhoneDownRight.Load(content, "Player Textures/CellPhone/DownRight", 9, 20, 180, 180);
            cellPhoneDown.Load(content, "Player Textures/CellPhone/Down", 9, 20, 180, 180);
            cellPhoneDownLeft.Load(content, "Player Textures/CellPhone/DownLeft", 9, 20, 180, 180);
            cellPhoneUpLeft.Load(content, "Player Textures/CellPhone/UpLeft", 9, 20, 180, 180);
            
            cellPhoneReverseDownLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneReverseUpLeft = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneReverseUp = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneReverseDownRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneReverseDown = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneReverseUpRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneReverseRight = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            cellPhoneReverseUp.Load(content, "Player Textures/CellPhone/UpReverse", 9, 20, 180, 180);
            cellPhoneReverseUpRight.Load(content, "Player Textures/CellPhone/UpRightReverse", 9, 20, 180, 180);
            cellPhoneReverseRight.Load(content, "Player Textures/CellPhone/RightReverse", 9, 20, 180, 180);
            cellPhoneReverseDownRight.Load(content, "Player Textures/CellPhone/DownRightReverse", 9, 20, 180, 180);
            cellPhoneReverseDown.Load(content, "Player Textures/CellPhone/DownReverse", 9, 20, 180, 180);
            cellPhoneReverseDownLeft.Load(content, "Player Textures/CellPhone/DownLeftReverse", 9, 20, 180, 180);
            cellPhoneReverseUpLeft.Load(content, "Player Textures/CellPhone/UpLeftReverse", 9, 20, 180, 180);
            //PLAYER DEATH

            playerDeath = new AnimatedTexture(deathOrigin, rot, playerScale);
            // Death is built with deathOrigin, and sleep is built with PlayerOrigin.
            playerSleep = new AnimatedTexture(PlayerOrigin, rot, playerScale);
            // The death set's 90 and 24 are its own numbers and do not depend on loopSpeed.
            playerDeath.Load(content, "Player Textures/Death/PlayerNewDeath", 90, 24, 140, 234);
            playerSleep.Load(content, "Player Textures/Sleeping/PlayerSleep", 1, 1, 88, 140);

            // The two cinematics owned by screenManager, plus this player's playerIndex, are
            // passed to DeathCinematic. Both are configured before either Play call below.
            DeathCinematic.PlayCinematic1(2, false, false, false, screenManager.playerDeathCine1, this.playerIndex, true);
            DeathCinematic.PlayCinematic2(screenManager.playerDeathCine2);
            // These calls run during content loading, so both cinematics are started as soon as
            // this component loads rather than at a later point in play.
            screenManager.playerDeathCine1.Play();
            screenManager.playerDeathCine2.Play();

            
            // The base call comes last, after every field here and both particle components have
            // been set up.
            base.LoadContent();
        }
    }
}
