/*
 * Prepares everything the Player component needs before it can draw. It loads a font and map
 * textures through the content manager, keeps reset copies of the starting scale and top speed,
 * creates two flare particle emitters and registers them with the game, and sets starting
 * positions and flare values. Most of the work builds direction sets of AnimatedTexture objects:
 * each is constructed with an origin, a speed and the player scale, then given its sprite sheet
 * through Load. The fields content, audioManager, screenManager, playerIndex, PlayerPos,
 * playerScale and maxPlayerSpeed are all read here, so each must hold a usable value before this
 * method runs. It ends by handing the screen manager's two death cinematics to DeathCinematic,
 * playing them, and calling the base implementation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
    public partial class Player : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// XNA calls this override when the component's graphics content is to be loaded, ahead of
        /// drawing, so every field assigned here is ready for the component's Update and Draw. The
        /// steps run top to bottom with no branching. If any asset load throws, the exception
        /// leaves the method and every field after that point stays unassigned.
        /// </summary>
        protected override void LoadContent()
        {

            //audio
            lightBeamBurnCue = audioManager.GetCue("LightBeamBurnLoop");
            lightBeamBurnCue = null;

            FlareBurnCue = audioManager.GetCue("FlareBurn");
            FlareBurnCue = null;

            //textures and things
            testRect = content.Load<Texture2D>("Background/Map/WorldRectangle");

            // The font goes through the same content manager as the textures, so it shares their
            // lifetime: unloading that manager releases it along with every texture loaded here.
            font = content.Load<SpriteFont>("Fonts/DayRoman36");

            // The bounds are read once, when loading runs. For example, a 1280 by 720 viewport
            // gives Rectangle(0, 0, 1280, 720). This line does not pick up a later change in
            // viewport size.
            screenBounds = new Rectangle(0, 0, Game.GraphicsDevice.Viewport.Width, Game.GraphicsDevice.Viewport.Height);
            mapObjectsSheet = content.Load<Texture2D>("Background/Map/MapObjectsSheet");

            // These two fields record playerScale and maxPlayerSpeed as they stand when loading
            // runs, giving later code values to return to. Whatever sets those two fields must
            // therefore run before this point.
            playerScaleReset = playerScale;
            maxPlayerSpeedReset = maxPlayerSpeed;

            // The fire emitter uses the Fire particle texture with additive blending, which adds
            // each particle's color onto what is already drawn, so overlapping particles brighten.
            // The long positional argument list goes straight to the GenericParticleClass
            // constructor, and each number means what that constructor makes of it. Check the
            // constructor before changing any value.
            FlareFire = new GenericParticleClass(Game, 5, "Particle Textures/Fire",
              100, 200, 0f, 0f, .1f, .2f, .05f, .3f, 2, 5, 0f, 2f, SpriteBlendMode.Additive, true, 9, true, 0, 180, true, 300f, 700f, 0, 0, true);
            // Adding the emitter to Game.Components lets the game loop call it as a component of
            // its own. Without this call the game would never drive it.
            Game.Components.Add(FlareFire);

            // The smoke emitter uses the smoke texture with alpha blending, so particles are
            // layered by their transparency instead of adding light. Like the fire emitter, its
            // numbers are positional constructor arguments, so their order matters.
            FlareSmoke = new GenericParticleClass(Game, 5, "Particle Textures/smoke",
                90, 200, 0f, 0f, .5f, 2f, 0.1f, .5f, 2, 6, -.78f, .78f, SpriteBlendMode.AlphaBlend, true, 100, true, 80, 100, true, 0f, 0f, 10f, 50, true);
            // Both emitters are kept in fields after being added, so the player code can reach the
            // same objects that the game loop runs.
            Game.Components.Add(FlareSmoke);

            // The flashlight position is a new Vector2 built from the player's current X and Y.
            // Vector2 is a struct, so this field holds its own value, and later changes to
            // PlayerPos do not move it.
            flashLightPos = new Vector2(PlayerPos.X, PlayerPos.Y);

            // The beam texture comes from the cave background folder and is paired with the origin
            // set next.
            lightBeam = content.Load<Texture2D>("Background/Cave/CaveLightBeam");

            // In SpriteBatch.Draw, the origin is the point in the texture, measured from its
            // top-left corner, that lands on the draw position and that rotation turns around.
            // (156, 0) puts that pivot on the texture's top edge, 156 pixels in from the left, so
            // a rotated beam swings around that point.
            lightBeamOrigin = new Vector2(156, 0);

            // The flare also starts at the player's current spot, as a separate vector value from
            // flashLightPos.
            flarePos = new Vector2(PlayerPos.X, PlayerPos.Y);


            // The flare values are set here rather than where they are declared, so every run of
            // this method returns them to these numbers: rotation 0, scale 0.5, a step of 0.015, a
            // minimum height scale of 0.4 and flareHitY of 1.
            flareRotation = 0f;
            flareMinScaleHeight = 0.4f;
            flareStepScale = 0.015f;
            flareScale = 0.5f;
            flareHitY = 1;
            // One speed value of 0 goes to every AnimatedTexture constructor call below. Changing
            // it here changes all of them at once; different speeds for different sets would need
            // separate values.
            float speed = 0;
            // (90, 90) is the centre of a 180 by 180 area, which matches the last two arguments of
            // every Load call made on objects built with this origin, except the sleep sheet.
            // Sprites built with it therefore sit centred on their draw position.
            PlayerOrigin = new Vector2(90, 90);
            // The death origin keeps the horizontal 70 and sets Y to 72 + 45 = 117. The death
            // sheet is loaded with 140 and 234 as its last two arguments, and (70, 117) is exactly
            // half of each, the centre of that taller area.
            Vector2 caveDeathOrigin = new Vector2(70, 72 + 45);
            // (70, 72) is half of the 140 by 144 given as the last two arguments to every cave
            // Load call below. Cave sprites are therefore centred the same way that the 180 by 180
            // sets are centred with (90, 90).
            Vector2 caveAttackOrigin = new Vector2(70, 72);

            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            playerUpRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerUpRightRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerRightRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerDownRightRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerDownRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerDownLeftRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerUpLeftRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            playerUpRun.Load(content, "Player Textures/Run/PlayerUpRun", 30, 30, 180, 180);
            playerUpRightRun.Load(content, "Player Textures/Run/PlayerUpRightRun", 30, 30, 180, 180);
            playerRightRun.Load(content, "Player Textures/Run/PlayerRightRun", 30, 30, 180, 180);
            playerDownRightRun.Load(content, "Player Textures/Run/PlayerDownRightRun", 30, 30, 180, 180);
            playerDownRun.Load(content, "Player Textures/Run/PlayerDownRun", 30, 30, 180, 180);
            playerDownLeftRun.Load(content, "Player Textures/Run/PlayerDownLeftRun", 30, 30, 180, 180);
            playerUpLeftRun.Load(content, "Player Textures/Run/PlayerUpLeftRun", 30, 30, 180, 180);

            //Rescue child movement textures
            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            rescueChildUpRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildUpRightRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildRightRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildDownRightRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildDownRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildDownLeftRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildUpLeftRun = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            rescueChildUpRun.Load(content, "Player Textures/RescueRun/Up", 30, 30, 180, 180);
            rescueChildUpRightRun.Load(content, "Player Textures/RescueRun/UpRight", 30, 30, 180, 180);
            rescueChildRightRun.Load(content, "Player Textures/RescueRun/Right", 30, 30, 180, 180);
            rescueChildDownRightRun.Load(content, "Player Textures/RescueRun/DownRight", 30, 30, 180, 180);
            rescueChildDownRun.Load(content, "Player Textures/RescueRun/Down", 30, 30, 180, 180);
            rescueChildDownLeftRun.Load(content, "Player Textures/RescueRun/DownLeft", 30, 30, 180, 180);
            rescueChildUpLeftRun.Load(content, "Player Textures/RescueRun/UpLeft", 30, 30, 180, 180);

            //Rescue child walk texture
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            rescueChildUpWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildUpRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildDownRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildDownWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildDownLeftWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildUpLeftWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            rescueChildUpWalk.Load(content, "Player Textures/RescueWalk/Up", 30, 30, 180, 180);
            rescueChildUpRightWalk.Load(content, "Player Textures/RescueWalk/UpRight", 30, 30, 180, 180);
            rescueChildRightWalk.Load(content, "Player Textures/RescueWalk/Right", 30, 30, 180, 180);
            rescueChildDownRightWalk.Load(content, "Player Textures/RescueWalk/DownRight", 30, 30, 180, 180);
            rescueChildDownWalk.Load(content, "Player Textures/RescueWalk/Down", 30, 30, 180, 180);
            rescueChildDownLeftWalk.Load(content, "Player Textures/RescueWalk/DownLeft", 30, 30, 180, 180);
            rescueChildUpLeftWalk.Load(content, "Player Textures/RescueWalk/UpLeft", 30, 30, 180, 180);

            //Rescue Child Idle Textures
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            rescueChildStandDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildStandUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildStandUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildStandDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildStandDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildStandUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueChildStandRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);


            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            rescueChildStandUp.Load(content, "Player Textures/RescueIdle/Up", 1, 1, 180, 180);
            rescueChildStandUpRight.Load(content, "Player Textures/RescueIdle/UpRight", 1, 1, 180, 180);
            rescueChildStandRight.Load(content, "Player Textures/RescueIdle/Right", 1, 1, 180, 180);
            rescueChildStandDownRight.Load(content, "Player Textures/RescueIdle/DownRight", 1, 1, 180, 180);
            rescueChildStandDown.Load(content, "Player Textures/RescueIdle/Down", 1, 1, 180, 180);
            rescueChildStandDownLeft.Load(content, "Player Textures/RescueIdle/DownLeft", 1, 1, 180, 180);
            rescueChildStandUpLeft.Load(content, "Player Textures/RescueIdle/UpLeft", 1, 1, 180, 180);

            //RescueMan (Willard) Walk textures
            rescueManUpWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManUpRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManDownRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManDownWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManDownLeftWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManUpLeftWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            rescueManUpWalk.Load(content, "Player Textures/RescueManWalk/Up", 30, 30, 180, 180);
            rescueManUpRightWalk.Load(content, "Player Textures/RescueManWalk/UpRight", 30, 30, 180, 180);
            rescueManRightWalk.Load(content, "Player Textures/RescueManWalk/Right", 30, 30, 180, 180);
            rescueManDownRightWalk.Load(content, "Player Textures/RescueManWalk/DownRight", 30, 30, 180, 180);
            rescueManDownWalk.Load(content, "Player Textures/RescueManWalk/Down", 30, 30, 180, 180);
            rescueManDownLeftWalk.Load(content, "Player Textures/RescueManWalk/DownLeft", 30, 30, 180, 180);
            rescueManUpLeftWalk.Load(content, "Player Textures/RescueManWalk/UpLeft", 30, 30, 180, 180);



            //RescueMan idle textures
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            rescueManStandDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManStandUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManStandUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManStandDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManStandDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManStandUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            rescueManStandRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            rescueManStandUp.Load(content, "Player Textures/RescueManIdle/Up", 1, 1, 180, 180);
            rescueManStandUpRight.Load(content, "Player Textures/RescueManIdle/UpRight", 1, 1, 180, 180);
            rescueManStandRight.Load(content, "Player Textures/RescueManIdle/Right", 1, 1, 180, 180);
            rescueManStandDownRight.Load(content, "Player Textures/RescueManIdle/DownRight", 1, 1, 180, 180);
            rescueManStandDown.Load(content, "Player Textures/RescueManIdle/Down", 1, 1, 180, 180);
            rescueManStandDownLeft.Load(content, "Player Textures/RescueManIdle/DownLeft", 1, 1, 180, 180);
            rescueManStandUpLeft.Load(content, "Player Textures/RescueManIdle/UpLeft", 1, 1, 180, 180);

            //Walk animated textures.
            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            playerUpWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerUpRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerDownRightWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerDownWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerDownLeftWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerUpLeftWalk = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, updRight, right, downRight, down, downLeft, upLeft
            playerUpWalk.Load(content, "Player Textures/Walk/PlayerUpWalk", 30, 30, 180, 180);
            playerUpRightWalk.Load(content, "Player Textures/Walk/PlayerUpRightWalk", 30, 30, 180, 180);
            playerRightWalk.Load(content, "Player Textures/Walk/PlayerRightWalk", 30, 30, 180, 180);
            playerDownRightWalk.Load(content, "Player Textures/Walk/PlayerDownRightWalk", 30, 30, 180, 180);
            playerDownWalk.Load(content, "Player Textures/Walk/PlayerDownWalk", 30, 30, 180, 180);
            playerDownLeftWalk.Load(content, "Player Textures/Walk/PlayerDownLeftWalk", 30, 30, 180, 180);
            playerUpLeftWalk.Load(content, "Player Textures/Walk/PlayerUpLeftWalk", 30, 30, 180, 180);

            //Idle player textures
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            standDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            standUp.Load(content, "Player Textures/Idle/Up", 1, 1, 180, 180);
            standUpRight.Load(content, "Player Textures/Idle/UpRight", 1, 1, 180, 180);
            standRight.Load(content, "Player Textures/Idle/Right", 1, 1, 180, 180);
            standDownRight.Load(content, "Player Textures/Idle/DownRight", 1, 1, 180, 180);
            standDown.Load(content, "Player Textures/Idle/Down", 1, 1, 180, 180);
            standDownLeft.Load(content, "Player Textures/Idle/DownLeft", 1, 1, 180, 180);
            standUpLeft.Load(content, "Player Textures/Idle/UpLeft", 1, 1, 180, 180);

            //idle animated player textures
            playerIdleArmsCross = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerIdleTapFoot = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerIdleBeckon = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            // note. animated textures are not the best practice when applying transparency
            playerIdleArmsCross.Load(content, "Player Textures/Idle/ArmsCross", 15, 14, 180, 180);
            playerIdleTapFoot.Load(content, "Player Textures/Idle/TapFoot", 10, 20, 180, 180);
            playerIdleBeckon.Load(content, "Player Textures/Idle/PlayerIdleBeckon", 64, 30, 180, 180);

            //Attacks above land textures
            //Movement Textures up, updForeright, right, downForright, down, downLeft, upLeft
            attackedUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            //Movement Textures up, updRight, right, downRight, down, downLeft, upLeft
            attackedUp.Load(content, "Player Textures/Attacked/StandUp", 11, 15, 180, 180);
            attackedUpRight.Load(content, "Player Textures/Attacked/StandUpRight", 11, 15, 180, 180);
            attackedRight.Load(content, "Player Textures/Attacked/StandRight", 11, 15, 180, 180);
            attackedDownRight.Load(content, "Player Textures/Attacked/StandDownRight", 11, 15, 180, 180);
            attackedDown.Load(content, "Player Textures/Attacked/StandDown", 11, 15, 180, 180);
            attackedDownLeft.Load(content, "Player Textures/Attacked/StandDownLeft", 11, 15, 180, 180);
            attackedUpLeft.Load(content, "Player Textures/Attacked/StandUpLeft", 11, 15, 180, 180);


            //Attacks while running textures
            //Movement Textures up, updFore right, right, downFore right, down, downLeft, upLeft
            attackedRunUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedRunUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedRunRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedRunDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedRunDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedRunDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedRunUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            //Movement Textures up, updRight, right, downRight, down, downLeft, upLeft
            attackedRunUp.Load(content, "Player Textures/Attacked/RunUp", 30, 30, 180, 180);
            attackedRunUpRight.Load(content, "Player Textures/Attacked/RunUpRight", 30, 30, 180, 180);
            attackedRunRight.Load(content, "Player Textures/Attacked/RunRight", 30, 30, 180, 180);
            attackedRunDownRight.Load(content, "Player Textures/Attacked/RunDownRight", 30, 30, 180, 180);
            attackedRunDown.Load(content, "Player Textures/Attacked/RunDown", 30, 30, 180, 180);
            attackedRunDownLeft.Load(content, "Player Textures/Attacked/RunDownLeft", 30, 30, 180, 180);
            attackedRunUpLeft.Load(content, "Player Textures/Attacked/RunUpLeft", 30, 30, 180, 180);


            //Attacked walk texture
            //Movement Textures up, updFore right, right, downFore right, down, downLeft, upLeft
            attackedWalkUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedWalkUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedWalkRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedWalkDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedWalkDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedWalkDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            attackedWalkUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //movement Textures up, up right, right, down right, down, downLeft, upLeft
            //movement Textures up, updRight, right, downRight, down, downLeft, upLeft
            attackedWalkUp.Load(content, "Player Textures/Attacked/WalkUp", 30, 30, 180, 180);
            attackedWalkUpRight.Load(content, "Player Textures/Attacked/WalkUpRight", 30, 30, 180, 180);
            attackedWalkRight.Load(content, "Player Textures/Attacked/WalkRight", 30, 30, 180, 180);
            attackedWalkDownRight.Load(content, "Player Textures/Attacked/WalkDownRight", 30, 30, 180, 180);
            attackedWalkDown.Load(content, "Player Textures/Attacked/WalkDown", 30, 30, 180, 180);
            attackedWalkDownLeft.Load(content, "Player Textures/Attacked/WalkDownLeft", 30, 30, 180, 180);
            attackedWalkUpLeft.Load(content, "Player Textures/Attacked/WalkUpLeft", 30, 30, 180, 180);

            //Animated textures for throwing flare.

            //Run Throw flare textures
            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            runFlareDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            runFlareUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            runFlareUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            runFlareDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            runFlareDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            runFlareUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            runFlareRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);



            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            //Movement Textures up, updFore, right, downRight, down, downLeft, upLeft
            runFlareUp.Load(content, "Player Textures/RunThrowFlare/FlareUp", 30, 50, 180, 180);
            runFlareUpRight.Load(content, "Player Textures/RunThrowFlare/FlareUpRight", 30, 50, 180, 180);
            runFlareRight.Load(content, "Player Textures/RunThrowFlare/FlareRight", 30, 50, 180, 180);
            runFlareDownRight.Load(content, "Player Textures/RunThrowFlare/FlareDownRight", 30, 50, 180, 180);
            runFlareDown.Load(content, "Player Textures/RunThrowFlare/FlareDown", 30, 50, 180, 180);
            runFlareDownLeft.Load(content, "Player Textures/RunThrowFlare/FlareDownLeft", 30, 50, 180, 180);
            runFlareUpLeft.Load(content, "Player Textures/RunThrowFlare/FlareUpLeft", 30, 50, 180, 180);
            //Stand throw flare textures
            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            standFlareDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standFlareUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standFlareUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standFlareDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standFlareDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standFlareUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            standFlareRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);



            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            standFlareUp.Load(content, "Player Textures/StandThrowFlare/FlareUp", 16, 30, 180, 180);
            standFlareUpRight.Load(content, "Player Textures/StandThrowFlare/FlareUpRight", 16, 30, 180, 180);
            standFlareRight.Load(content, "Player Textures/StandThrowFlare/FlareRight", 16, 30, 180, 180);
            standFlareDownRight.Load(content, "Player Textures/StandThrowFlare/FlareDownRight", 16, 30, 180, 180);
            standFlareDown.Load(content, "Player Textures/StandThrowFlare/FlareDown", 16, 30, 180, 180);
            standFlareDownLeft.Load(content, "Player Textures/StandThrowFlare/FlareDownLeft", 16, 30, 180, 180);
            standFlareUpLeft.Load(content, "Player Textures/StandThrowFlare/FlareUpLeft", 16, 30, 180, 180);



            //Increased level scale

            //Run Throw flare textures
            caveRunFlareUp = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveRunFlareUpRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveRunFlareRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveRunFlareDownRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveRunFlareDown = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveRunFlareDownLeft = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveRunFlareUpLeft = new AnimatedTexture(caveAttackOrigin, speed, playerScale);

            //Movement Textures up, updFore right, right, downFore right, down, downLeft, upLeft
            caveRunFlareUp.Load(content, "Player Textures/CaveRun/Up", 30, 30, 140, 144);
            caveRunFlareUpRight.Load(content, "Player Textures/CaveRun/UpRight", 30, 30, 140, 144);
            caveRunFlareRight.Load(content, "Player Textures/CaveRun/Right", 30, 30, 140, 144);
            caveRunFlareDownRight.Load(content, "Player Textures/CaveRun/DownRight", 30, 30, 140, 144);
            caveRunFlareDown.Load(content, "Player Textures/CaveRun/Down", 30, 30, 140, 144);
            caveRunFlareDownLeft.Load(content, "Player Textures/CaveRun/DownLeft", 30, 30, 140, 144);
            caveRunFlareUpLeft.Load(content, "Player Textures/CaveRun/UpLeft", 30, 30, 140, 144);

            //Walk throw flare textures
            caveWalkFlareUp = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveWalkFlareUpRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveWalkFlareRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveWalkFlareDownRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveWalkFlareDown = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveWalkFlareDownLeft = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveWalkFlareUpLeft = new AnimatedTexture(caveAttackOrigin, speed, playerScale);


            // Cave walk sheets take the same four numbers as the cave run sheets; only the folder
            // differs.
            caveWalkFlareUp.Load(content, "Player Textures/CaveWalk/Up", 30, 30, 140, 144);
            caveWalkFlareUpRight.Load(content, "Player Textures/CaveWalk/UpRight", 30, 30, 140, 144);
            caveWalkFlareRight.Load(content, "Player Textures/CaveWalk/Right", 30, 30, 140, 144);
            caveWalkFlareDownRight.Load(content, "Player Textures/CaveWalk/DownRight", 30, 30, 140, 144);
            caveWalkFlareDown.Load(content, "Player Textures/CaveWalk/Down", 30, 30, 140, 144);
            caveWalkFlareDownLeft.Load(content, "Player Textures/CaveWalk/DownLeft", 30, 30, 140, 144);
            caveWalkFlareUpLeft.Load(content, "Player Textures/CaveWalk/UpLeft", 30, 30, 140, 144);


            //Stand throw flare textures
            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            caveStandDownLeft = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveStandUpLeft = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveStandUp = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveStandRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveStandDown = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveStandUpRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);
            caveStandDownRight = new AnimatedTexture(caveAttackOrigin, speed, playerScale);



            //Movement Textures up, up right, right, down right, down, downLeft, upLeft
            caveStandUp.Load(content, "Player Textures/CaveStand/Up", 1, 1, 140, 144);
            caveStandUpRight.Load(content, "Player Textures/CaveStand/UpRight", 1, 1, 140, 144);
            caveStandRight.Load(content, "Player Textures/CaveStand/Right", 1, 1, 140, 144);
            caveStandDownRight.Load(content, "Player Textures/CaveStand/DownRight", 1, 1, 140, 144);
            caveStandDown.Load(content, "Player Textures/CaveStand/Down", 1, 1, 140, 144);
            caveStandDownLeft.Load(content, "Player Textures/CaveStand/DownLeft", 1, 1, 140, 144);
            caveStandUpLeft.Load(content, "Player Textures/CaveStand/UpLeft", 1, 1, 140, 144);



            //level animation textures
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            binocLookDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);


            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            binocLookUp.Load(content, "Player Textures/BinocLook/Up", 9, 20, 180, 180);
            binocLookUpRight.Load(content, "Player Textures/BinocLook/UpRight", 9, 20, 180, 180);
            binocLookRight.Load(content, "Player Textures/BinocLook/Right", 9, 20, 180, 180);
            binocLookDownRight.Load(content, "Player Textures/BinocLook/DownRight", 9, 20, 180, 180);
            binocLookDown.Load(content, "Player Textures/BinocLook/Down", 9, 20, 180, 180);
            binocLookDownLeft.Load(content, "Player Textures/BinocLook/DownLeft", 9, 20, 180, 180);
            binocLookUpLeft.Load(content, "Player Textures/BinocLook/UpLeft", 9, 20, 180, 180);



            //Binoc Look Reverse
            binocLookReverseDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookReverseUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookReverseUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookReverseDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookReverseDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookReverseUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            binocLookReverseRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);


            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            binocLookReverseUp.Load(content, "Player Textures/BinocLook/UpReverse", 9, 20, 180, 180);
            binocLookReverseUpRight.Load(content, "Player Textures/BinocLook/UpRightReverse", 9, 20, 180, 180);
            binocLookReverseRight.Load(content, "Player Textures/BinocLook/RightReverse", 9, 20, 180, 180);
            binocLookReverseDownRight.Load(content, "Player Textures/BinocLook/DownRightReverse", 9, 20, 180, 180);
            binocLookReverseDown.Load(content, "Player Textures/BinocLook/DownReverse", 9, 20, 180, 180);
            binocLookReverseDownLeft.Load(content, "Player Textures/BinocLook/DownLeftReverse", 9, 20, 180, 180);
            binocLookReverseUpLeft.Load(content, "Player Textures/BinocLook/UpLeftReverse", 9, 20, 180, 180);


            //cell phone check texutres
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            cellPhoneDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            cellPhoneUp.Load(content, "Player Textures/CellPhone/Up", 9, 20, 180, 180);
            cellPhoneUpRight.Load(content, "Player Textures/CellPhone/UpRight", 9, 20, 180, 180);
            cellPhoneRight.Load(content, "Player Textures/CellPhone/Right", 9, 20, 180, 180);
            cellPhoneDownRight.Load(content, "Player Textures/CellPhone/DownRight", 9, 20, 180, 180);
            cellPhoneDown.Load(content, "Player Textures/CellPhone/Down", 9, 20, 180, 180);
            cellPhoneDownLeft.Load(content, "Player Textures/CellPhone/DownLeft", 9, 20, 180, 180);
            cellPhoneUpLeft.Load(content, "Player Textures/CellPhone/UpLeft", 9, 20, 180, 180);


            //cell phone check reverse
            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            cellPhoneReverseDownLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneReverseUpLeft = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneReverseUp = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneReverseDownRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneReverseDown = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneReverseUpRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            cellPhoneReverseRight = new AnimatedTexture(PlayerOrigin, speed, playerScale);

            //Movement Textures up, updForeright, right, downForeright, down, downLeft, upLeft
            cellPhoneReverseUp.Load(content, "Player Textures/CellPhone/UpReverse", 9, 20, 180, 180);
            cellPhoneReverseUpRight.Load(content, "Player Textures/CellPhone/UpRightReverse", 9, 20, 180, 180);
            cellPhoneReverseRight.Load(content, "Player Textures/CellPhone/RightReverse", 9, 20, 180, 180);
            cellPhoneReverseDownRight.Load(content, "Player Textures/CellPhone/DownRightReverse", 9, 20, 180, 180);
            cellPhoneReverseDown.Load(content, "Player Textures/CellPhone/DownReverse", 9, 20, 180, 180);
            cellPhoneReverseDownLeft.Load(content, "Player Textures/CellPhone/DownLeftReverse", 9, 20, 180, 180);
            cellPhoneReverseUpLeft.Load(content, "Player Textures/CellPhone/UpLeftReverse", 9, 20, 180, 180);

            // new textures
            playerDeath = new AnimatedTexture(caveDeathOrigin, speed, playerScale);
            playerDeath.Load(content, "Player Textures/Death/PlayerNewDeath", 90, 24, 140, 234);
            // The sleep object is built with PlayerOrigin and loaded with 1, 1 and 88, 140 as its
            // arguments.
            playerSleep = new AnimatedTexture(PlayerOrigin, speed, playerScale);
            playerSleep.Load(content, "Player Textures/Sleeping/PlayerSleep", 1, 1, 88, 140);

            //DEATH CINEMATIC

            DeathCinematic.PlayCinematic1(2, false, false, false, screenManager.playerDeathCine1, playerIndex, true);
            DeathCinematic.PlayCinematic2(screenManager.playerDeathCine2);

            // Play the cinematic
           
            screenManager.playerDeathCine1.Play();
            screenManager.playerDeathCine2.Play();

            // The base call comes last, after every field above has been set.
            base.LoadContent();
        }
    }
}
