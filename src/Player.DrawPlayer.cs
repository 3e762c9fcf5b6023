/*
 * Draws the player for one frame along one of two render paths, chosen by
 * StaticGameStates.mapState: the cave map, or every other map state. Each path first picks an
 * animation set from a state enum: caveAnimationState in the cave and animationState elsewhere. It
 * then narrows the choice by the shared attacked flag and by rescueState or idleLoopState, and
 * finally by the direction string animationControl. The chosen animation is drawn twice, a black
 * offset shadow first and the tinted frame on top. Both paths add a gamertag label in two-player
 * games; the cave path also runs the flare fire and smoke updates and finishes with a separate
 * additive batch for the light beam, while the other path draws the thrown flare trail beneath the
 * player. Each path opens and closes its own SpriteBatch batches, so the batch has to be closed
 * when the method is entered.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace AcidRainHeroes
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    public partial class Player : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Every SpriteBatch.Begin below receives cameraTransform. PlayerPos, the flare trail, the
        /// name label and the light beam are therefore all world coordinates that the camera matrix
        /// moves onto the screen. Apart from whatever UpdateFlarefire and UpdateFlareSmoke do, the
        /// only member this method assigns is flip, and only in the Death, Sleep and three idle
        /// branches. The method begins and ends each batch itself, and XNA's SpriteBatch refuses a
        /// Begin while a batch is already open, so callers must not have spriteBatch open when they
        /// call it.
        /// </summary>
        public void DrawPlayer(GameTime gameTime, Matrix cameraTransform)
        {
            // Exactly one branch runs per call. The cave branch switches on caveAnimationState and
            // the other branch on animationState. Code that changes the player's pose must set the
            // enum that matches the current map state; setting the other enum has no visible
            // effect until the map state changes.
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {                
                // AlphaBlend with Deferred sorting draws sprites in call order. Within each case
                // below, the shadow drawn first therefore sits under the frame drawn second, and
                // the layer depth 0f passed everywhere plays no part in ordering.
                // SaveStateMode.None means the device state changed by SpriteBatch is not restored
                // at End.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);

                // Seven cave states are handled here. Any other caveAnimationState value leaves
                // the switch without drawing a player sprite. The name label, the flare updates
                // and the light beam below still run, so an unhandled state shows as an invisible
                // player with the beam still visible.
                switch (caveAnimationState)
                {
                    // Walking has two sets: the attacked walk poses while
                    // StaticGameVariables.PlayerAttacked is true, otherwise the caveWalkFlare
                    // poses. PlayerAttacked is read through the type name, so it is one static
                    // value shared by every Player instance. In a two-player game both players
                    // switch to attacked poses together.
                    case CaveAnimationState.Walking:            //Walking Animation
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            // The eight direction strings are matched exactly and
                            // case-sensitively. A value such as "right", an empty string or null
                            // matches no case, and with no default branch nothing is drawn for the
                            // player in that frame.
                            switch (animationControl)
                            {
                                case "Right":
                                    // Shadow pass: the same frame is drawn at PlayerPos moved 10
                                    // to the right and 5 up, in black with alpha 80 on the 0 to
                                    // 255 byte scale. With PlayerPos at (200, 300) the shadow
                                    // lands at (210, 295). It uses the same scale and flip as the
                                    // main draw, so its outline matches the sprite.
                                    attackedWalkRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    // Main pass at PlayerPos itself. The white tint leaves the
                                    // texture colours unchanged, and playerAlpha sets the opacity.
                                    // The shadow above keeps its fixed alpha of 80 whatever
                                    // playerAlpha is, so lowering playerAlpha fades the sprite but
                                    // not its shadow.
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedWalkUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    attackedWalkUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    attackedWalkDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedWalkDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left has no animation of its own and reuses
                                    // attackedWalkRight. Any mirroring must come from the current
                                    // value of flip, which this case does not set, so it is
                                    // whatever the member already holds.
                                    attackedWalkRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;                                
                            }
                        }
                        else
                        {
                            // Not attacked: the caveWalkFlare set is drawn. Walking never checks
                            // rescueState, so a carried person only appears while moving if
                            // caveAnimationState is one of the Rescue states instead of Walking.
                            switch (animationControl)
                            {
                                case "Right":
                                    // Same shadow-then-frame pattern as the attacked poses; only
                                    // the animation object differs. Changing the shadow offset or
                                    // colour therefore means editing every paired call in both map
                                    // branches, because each pair repeats the literal (10, -5) and
                                    // black-80 values.
                                    caveWalkFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);                                    
                                    break;
                                case "Up":
                                    caveWalkFlareUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    caveWalkFlareUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    caveWalkFlareUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    caveWalkFlareDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    caveWalkFlareDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    caveWalkFlareDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left again borrows the Right set, here caveWalkFlareRight,
                                    // and relies on flip for facing.
                                    caveWalkFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;                                
                            }
                        }                        
                        break;

                    // Running follows Walking's pattern: attacked run poses while the shared
                    // attacked flag is set, the caveRunFlare set otherwise. The two states differ
                    // only in which animation objects they draw.
                    case CaveAnimationState.Running:            //Running Animation
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            // The four diagonals, UpRight, UpLeft, DownRight and DownLeft, each
                            // have their own animation. Pure Left is the one direction served by a
                            // Right animation.
                            switch (animationControl)
                            {
                                case "Right":
                                    // The (10, -5) shift is added to the position here and does
                                    // not grow with playerScale. At a playerScale of 2 the sprite
                                    // doubles in size while the shadow stays shifted by 10 and 5
                                    // world units.
                                    attackedRunRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedRunUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    attackedRunUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedRunUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    attackedRunDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedRunDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedRunDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left reuses attackedRunRight, so a left-facing attacked run
                                    // differs from a right-facing one only through flip.
                                    attackedRunRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;                                
                            }
                        }
                        else
                        {
                            // Not attacked: caveRunFlare poses. Going from Walking to Running
                            // swaps to a separate set of animation objects rather than changing
                            // the speed of the walk set.
                            switch (animationControl)
                            {
                                case "Right":
                                    caveRunFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);                                    
                                    break;
                                case "Up":
                                    caveRunFlareUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    caveRunFlareUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    caveRunFlareUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    caveRunFlareDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    caveRunFlareDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    caveRunFlareDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left falls back to caveRunFlareRight in the same way as the
                                    // other direction switches.
                                    caveRunFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    caveRunFlareRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;                                
                            }
                        }                        
                        break;

                    // Carrying a child while running. This case has no attacked check, so the
                    // carry poses show even while PlayerAttacked is true. Walking, Running and
                    // Stand behave differently because they test the attacked flag first.
                    case CaveAnimationState.RescueChildRunning: //Rescue Child Running Animation
                        // Same eight-way mapping as above; Left draws rescueChildRightRun.
                        switch(animationControl)
                        {
                            case "Right":
                                // With PlayerPos at (64, 128) this shadow is drawn at (74, 123)
                                // and the carry frame at (64, 128), the same offset every state in
                                // this method uses.
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueChildUpRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                rescueChildUpRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueChildDownRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueChildDownRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;                            
                        }
                        break;

                    // Carrying a child while walking. The run and walk carry sets are separate
                    // objects, chosen only by caveAnimationState; rescueState is not consulted in
                    // this case.
                    case CaveAnimationState.RescueChildWalking: //Rescue Child Walking Animation
                        switch (animationControl)
                        {
                            case "Right":
                                // The shadow and frame calls match the running carry case argument
                                // for argument, apart from the animation object.
                                rescueChildRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueChildUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueChildDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                rescueChildRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;                            
                        }
                        break;

                    // Carrying an adult while walking, drawn with the rescueMan walk poses and the
                    // usual shadow offset. Like the child carry, this case does not check the
                    // attacked flag.
                    case CaveAnimationState.RescueManWalking: //Rescue man Walking Animation
                        switch (animationControl)
                        {
                            case "Right":
                                // rescueManRightWalk serves both Right and, further down, Left.
                                rescueManRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueManUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                rescueManUpRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueManDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueManDownRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                rescueManRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;                            
                        }
                        break;
                           
                    // Standing picks its pose in priority order: attacked poses first, then the
                    // carried-child stand, then the carried-adult stand, and finally the plain
                    // cave stand. Being attacked while carrying a child gives the attacked pose,
                    // because the rescueState test sits inside the not-attacked branch.
                    case CaveAnimationState.Stand:              //Standing
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            // These attacked standing animations are the same objects the overland
                            // IdleLoop case draws, so both map branches share them.
                            switch (animationControl)
                            {
                                case "Right":
                                    // Shadow at (PlayerPos.X + 10, PlayerPos.Y - 5); from (0, 0)
                                    // that is (10, -5), slightly above the origin in screen terms
                                    // because Y grows downward.
                                    attackedRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    attackedUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    attackedDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left reuses attackedRight, the standing counterpart of the
                                    // walk and run fallbacks above.
                                    attackedRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;                                
                            }
                        }
                        else
                        {
                            // rescueState picks the carried standing pose. Any rescueState other
                            // than CarryChild or CarryAdult falls through to the plain stand.
                            if (rescueState == RescueState.CarryChild)
                            {
                                // CarryChild: rescueChildStand poses. The overland IdleLoop case
                                // uses the same objects when a child is carried.
                                switch (animationControl)
                                {
                                    case "Right":
                                        // The carry stand uses playerAlpha on the main frame like
                                        // the moving carry poses, so a fade applies uniformly
                                        // while carrying.
                                        rescueChildStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Up":
                                        rescueChildStandUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpRight":
                                        rescueChildStandUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpLeft":
                                        rescueChildStandUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Down":
                                        rescueChildStandDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownRight":
                                        rescueChildStandDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownLeft":
                                        rescueChildStandDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Left":
                                        // Left reuses rescueChildStandRight.
                                        rescueChildStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;                                
                                }
                            }
                            else if (rescueState == RescueState.CarryAdult)
                            {
                                // CarryAdult: rescueManStand poses, again shared with the overland
                                // idle branch.
                                switch (animationControl)
                                {
                                    case "Right":
                                        // Same shadow and tint arguments as every other
                                        // directional draw; only the animation object changes.
                                        rescueManStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Up":
                                        rescueManStandUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpRight":
                                        rescueManStandUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpLeft":
                                        rescueManStandUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Down":
                                        rescueManStandDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownRight":
                                        rescueManStandDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownLeft":
                                        rescueManStandDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Left":
                                        // Left reuses rescueManStandRight.
                                        rescueManStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;                                
                                }
                            } 
                            else
                            {
                                // The plain cave stand uses the caveStand animations. These are
                                // separate from the standRight family drawn overland, and the cave
                                // branch has no idle-loop variations.
                                switch (animationControl)
                                {
                                    case "Right":
                                        // A cave player standing at (400, 250) gets its shadow at
                                        // (410, 245).
                                        caveStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Up":
                                        caveStandUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpRight":
                                        caveStandUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpLeft":
                                        caveStandUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Down":
                                        caveStandDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownRight":
                                        caveStandDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownLeft":
                                        caveStandDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Left":
                                        // Left reuses caveStandRight.
                                        caveStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        caveStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;                                    
                                }
                            }
                        }                        
                        break;

                    // Death ignores direction entirely. One playerDeath animation is drawn
                    // whatever animationControl holds, and the attacked flag is not checked.
                    case CaveAnimationState.Death:              //dying animation
                        // This writes the flip member, not a local, so the unmirrored setting
                        // stays after this call until something else assigns flip.
                        flip = SpriteEffects.None;
                        playerDeath.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                        // The main frame uses Color.White instead of playerAlpha, so the dying
                        // sprite is fully opaque even when playerAlpha has been lowered.
                        playerDeath.DrawFrame(spriteBatch, PlayerPos, Color.White, 0f, playerScale, flip, 0f);
                        break;                        
                }

                // Two-player label. It is drawn after the player sprite in the same deferred
                // batch, so it sits on top of the sprite and its shadow.
                if(StaticGameVariables.Is2Player)
                {
                    // Indexing SignedInGamers by playerIndex gives the profile signed in on that
                    // controller, or null when none is; the next line handles the null.
                    SignedInGamer player = Gamer.SignedInGamers[playerIndex]; // This is player's Xbox Live Gamer           
                    // With no one signed in on that controller the label reads Guest; otherwise it
                    // shows the gamertag.
                    string playerName = player != null ? player.Gamertag : "Guest";
                    // Text shadow, one unit right and one down from the label, black at 0.5 alpha,
                    // drawn first so the red text covers it. The origin is half the measured
                    // string, which centres the text on the point. A name measuring 120 by 40 gets
                    // origin (60, 20) and, at scale 0.6, covers 72 by 24 centred 89 units above
                    // PlayerPos.
                    spriteBatch.DrawString(font, playerName, new Vector2(PlayerPos.X + 1f, PlayerPos.Y - 90f + 1f), new Color(0, 0, 0, 0.5f), 0f, font.MeasureString(playerName) / 2, 0.6f, SpriteEffects.None, 0f);
                    // The red label at full opacity, same size and origin, exactly 90 units above
                    // PlayerPos. Moving it means changing this line and the shadow line together,
                    // keeping their (1, 1) separation.
                    spriteBatch.DrawString(font, playerName, new Vector2(PlayerPos.X, PlayerPos.Y - 90f), new Color(0.92f, 0f, 0f, 1f), 0f, font.MeasureString(playerName) / 2, 0.6f, SpriteEffects.None, 0f);
                }

                // The flare fire and smoke updates run only while caveFlareOn is true. They run
                // before End, while the alpha-blended batch is still open, so anything they draw
                // through spriteBatch joins this batch after the player and the label.
                if (caveFlareOn == true)
                {
                    // Fire is updated before smoke, and both receive the same FlareFirePos.
                    UpdateFlarefire(FlareFirePos);
                    UpdateFlareSmoke(FlareFirePos);
                }                                
                
                // The alpha-blended batch has to end before the additive one can begin, since each
                // Begin/End pair uses a single blend mode.
                spriteBatch.End();
                // Second batch with Additive blending and the same camera matrix, so the beam
                // lines up with the world drawn before it. Additive blending adds the beam's
                // colour to what is already on screen, brightening it rather than covering it.
                spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                // The light beam is drawn in every cave frame, whatever the animation state, with
                // a white tint at 0.3 alpha that reduces how much light is added. The null source
                // rectangle selects the whole lightBeam texture. lightBeamOrigin is the pivot for
                // both lightBeamOrientation and lightBeamScale, so the beam turns and stretches
                // about that texture point.
                spriteBatch.Draw(lightBeam, lightBeamPos, null, new Color(1f, 1f, 1f, 0.3f), lightBeamOrientation, lightBeamOrigin, lightBeamScale, SpriteEffects.None, 0);                
                // Closing this batch leaves spriteBatch closed again, as the method requires on
                // entry.
                spriteBatch.End();
            }
            else
            {
                // Every map state other than CaveMap shares this single alpha-blended batch; this
                // branch has no additive pass and no light beam.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);

                //--Flare Trail Draw--//
                if (flareState != FlareState.Stop)
                {
                    // The flare trail is drawn before the player so the player covers it, whenever
                    // flareState is anything but Stop. It uses a 64 by 12 region of
                    // mapObjectsSheet at (1644, 939), tinted white at flareAlpha. Origin (0, 0)
                    // makes flareRotation swing the strip about its top-left corner, and a uniform
                    // flareScale of 2 would draw it 128 by 24.
                    spriteBatch.Draw(mapObjectsSheet, flarePos, new Rectangle(1644, 939, 64, 12), new Color(1f, 1f, 1f, flareAlpha), flareRotation, new Vector2(0, 0), flareScale, SpriteEffects.None, 0f);
                }

                // This switch handles fourteen states against the cave's seven: it adds idle
                // loops, flare throws, sleep, binoculars and the phone. As in the cave, an
                // unhandled value draws no player sprite, but the label still appears.
                switch (animationState)
                {
                    // Walking uses the attacked walk poses under the shared attacked flag,
                    // otherwise the playerWalk set. The attacked objects are the ones the cave
                    // Walking case draws.
                    case AnimationState.Walking:            //Walking Animation
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            // Direction names here must stay in step with whatever sets
                            // animationControl. A new direction string needs a case in this switch
                            // and in every other direction switch of both branches.
                            switch (animationControl)
                            {
                                case "Right":
                                    // With PlayerPos at (-20, 5) the shadow is at (-10, 0); the
                                    // offset works the same way for negative world coordinates.
                                    attackedWalkRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedWalkUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    attackedWalkUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    attackedWalkDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedWalkDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left reuses attackedWalkRight, just as in the cave branch.
                                    attackedWalkRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else
                        {
                            // Not attacked: the normal playerWalk poses, the overland counterpart
                            // of the cave's caveWalkFlare set.
                            switch (animationControl)
                            {
                                case "Right":
                                    // Right-facing walk: shadow first, then the frame at
                                    // playerAlpha.
                                    playerRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    playerUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    playerUpRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    playerUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    playerDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    playerDownRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    playerDownLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left reuses playerRightWalk and depends on flip for facing.
                                    playerRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        break;

                    // Running mirrors Walking, choosing between the attackedRun and playerRun sets
                    // by the shared attacked flag.
                    case AnimationState.Running:            //Running Animation
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            switch (animationControl)
                            {
                                case "Right":
                                    // The attackedRun objects are shared with the cave Running
                                    // case, so both branches draw the same animations for an
                                    // attacked run.
                                    attackedRunRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedRunUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    attackedRunUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedRunUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    attackedRunDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedRunDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedRunDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left reuses attackedRunRight.
                                    attackedRunRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else
                        {
                            // Not attacked: playerRun poses, the overland counterpart of
                            // caveRunFlare.
                            switch (animationControl)
                            {
                                case "Right":
                                    // A running player at (1000, 720) casts the shadow at (1010,
                                    // 715).
                                    playerRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    playerUpRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerUpRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    playerUpRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerUpRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    playerUpLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerUpLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    playerDownRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerDownRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    playerDownRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerDownRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    playerDownLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerDownLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left reuses playerRightRun.
                                    playerRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    playerRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        break;

                    // Carrying a child while running draws the same rescueChild run objects as the
                    // cave branch, again without an attacked check.
                    case AnimationState.RescueChildRunning: //RESCUE CHILD Running Animation
                        switch (animationControl)
                        {
                            case "Right":
                                // Right and Left both come from rescueChildRightRun.
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueChildUpRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                rescueChildUpRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueChildDownRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueChildDownRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;

                    // Carrying a child while walking uses the shared rescueChild walk objects,
                    // chosen only by animationState.
                    case AnimationState.RescueChildWalking: //RESCUE CHILD Walking Animation
                        switch (animationControl)
                        {
                            case "Right":
                                // Same shadow and tint as the cave version of this state.
                                rescueChildRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueChildUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueChildDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                rescueChildRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;

                    // Carrying an adult while walking uses the same rescueMan walk objects as the
                    // cave branch.
                    case AnimationState.RescueManWalking: //RESCUE MAN Walking Animation
                        switch (animationControl)
                        {
                            case "Right":
                                // rescueManRightWalk also serves the Left case below.
                                rescueManRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueManUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                rescueManUpRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueManDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueManDownRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                rescueManRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;

                    // IdleLoop is the overland counterpart of the cave Stand case and follows the
                    // same priority: attacked first, then carrying a child, then carrying an
                    // adult, then the idle loop itself.
                    case AnimationState.IdleLoop:               //Idle Loop
                        if (StaticGameVariables.PlayerAttacked == true)
                        {
                            // Attacked idle uses the attackedRight family shared with the cave
                            // Stand case.
                            switch (animationControl)
                            {
                                case "Right":
                                    // Shadow and frame arguments match the cave attacked stand
                                    // call for call.
                                    attackedRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    attackedUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    attackedDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Left":
                                    // Left reuses attackedRight.
                                    attackedRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else
                        {
                            // Any rescueState other than CarryChild or CarryAdult falls through
                            // to the idle loop below.
                            if (rescueState == RescueState.CarryChild)
                            {
                                // Carrying a child while idle keeps the rescueChildStand poses, so
                                // the idle-loop animations below never play while a child is
                                // carried.
                                switch (animationControl)
                                {
                                    case "Right":
                                        // Identical to the cave CarryChild stand draw.
                                        rescueChildStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Up":
                                        rescueChildStandUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpRight":
                                        rescueChildStandUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpLeft":
                                        rescueChildStandUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Down":
                                        rescueChildStandDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownRight":
                                        rescueChildStandDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownLeft":
                                        rescueChildStandDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Left":
                                        rescueChildStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                }
                            }
                            else if (rescueState == RescueState.CarryAdult)
                            {
                                // Carrying an adult while idle keeps the rescueManStand poses; the
                                // idle variations below are skipped.
                                switch (animationControl)
                                {
                                    case "Right":
                                        // Identical to the cave CarryAdult stand draw.
                                        rescueManStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Up":
                                        rescueManStandUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpRight":
                                        rescueManStandUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "UpLeft":
                                        rescueManStandUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Down":
                                        rescueManStandDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownRight":
                                        rescueManStandDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "DownLeft":
                                        rescueManStandDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                    case "Left":
                                        rescueManStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                        break;
                                }
                            }
                            else
                            {
                                // Only when nothing is carried does idleLoopState choose among the
                                // plain stand and three idle animations. Any other idleLoopState
                                // value draws nothing.
                                switch (idleLoopState)
                                {
                                    // Stand keeps the eight-way mapping, with Left reusing
                                    // standRight.
                                    case IdleLoopState.Stand:
                                        switch (animationControl)
                                        {
                                            case "Right":
                                                // The overland stand uses the standRight family,
                                                // separate from the cave's caveStand objects.
                                                standRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                            case "Up":
                                                standUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                            case "UpRight":
                                                standUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                            case "UpLeft":
                                                standUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                            case "Down":
                                                standDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                            case "DownRight":
                                                standDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                            case "DownLeft":
                                                standDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                            case "Left":
                                                standRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                                standRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                                break;
                                        }
                                        break;

                                    // ArmsCross forces flip to None and ignores direction, so this
                                    // idle always faces the same way, and the setting stays in the
                                    // member after this frame. The main frame is tinted plain
                                    // white, so playerAlpha has no effect while this idle plays.
                                    case IdleLoopState.ArmsCross:
                                        flip = SpriteEffects.None;
                                        playerIdleArmsCross.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        // Color.White here instead of playerAlpha keeps the idle
                                        // frame fully opaque.
                                        playerIdleArmsCross.DrawFrame(spriteBatch, PlayerPos, Color.White, 0f, playerScale, flip, 0f);
                                        break;

                                    // TapFoot follows the same rule as ArmsCross: flip forced to
                                    // None, direction ignored, and a plain white main frame.
                                    case IdleLoopState.TapFoot:
                                        flip = SpriteEffects.None;
                                        playerIdleTapFoot.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        playerIdleTapFoot.DrawFrame(spriteBatch, PlayerPos, Color.White, 0f, playerScale, flip, 0f);
                                        break;

                                    // Beckon also forces flip to None and draws its main frame in
                                    // plain white, ignoring playerAlpha.
                                    case IdleLoopState.Beckon: //Beckon Animation    
                                        flip = SpriteEffects.None;
                                        playerIdleBeckon.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                        playerIdleBeckon.DrawFrame(spriteBatch, PlayerPos, Color.White, 0f, playerScale, flip, 0f);
                                        break;
                                }
                            }
                        }
                        break;

                    // Running while throwing a flare uses the runFlare poses. Like the carry
                    // cases, it does not test the attacked flag, so the throw shows even while
                    // attacked.
                    case AnimationState.RunThrowFlare:      //Running and Throwing Flare Animation
                        switch (animationControl)
                        {
                            case "Right":
                                // The flare trail drawn before this switch sits beneath this
                                // throwing pose in the same batch.
                                runFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                runFlareUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                runFlareUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                runFlareUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                runFlareDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                runFlareDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                runFlareDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                // Left reuses runFlareRight.
                                runFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                runFlareRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;

                    // Standing while throwing a flare uses the standFlare poses, also without an
                    // attacked check.
                    case AnimationState.StandThrowFlare: //Standing and Throwing Flare Animation
                        switch (animationControl)
                        {
                            case "Right":
                                // With PlayerPos at (300, 100) this shadow is at (310, 95).
                                standFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                standFlareUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                standFlareUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                standFlareUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                standFlareDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                standFlareDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                standFlareDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                standFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                // The Left main draw builds a new Vector2 from PlayerPos's own X
                                // and Y, which is the same point the other main draws pass
                                // directly.
                                standFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X, PlayerPos.Y), new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;

                    // Overland death uses the same playerDeath object and the same forced flip as
                    // the cave Death case.
                    case AnimationState.Death:              //dying animation
                        flip = SpriteEffects.None;
                        playerDeath.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                        // Fully opaque white, ignoring playerAlpha, as in the cave branch.
                        playerDeath.DrawFrame(spriteBatch, PlayerPos, Color.White, 0f, playerScale, flip, 0f);
                        break;

                    // Sleep ignores direction and forces flip to None like Death, but keeps
                    // playerAlpha on the main frame, so a sleeping player can still be faded.
                    case AnimationState.Sleep:              //sleep animation
                        flip = SpriteEffects.None;
                        playerSleep.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                        // The integer 1s become floats because playerAlpha is a float, so this is
                        // the same white tint the directional cases build with 1f.
                        playerSleep.DrawFrame(spriteBatch, PlayerPos, new Color(1, 1, 1, playerAlpha), 0f, playerScale, flip, 0f);
                        break;

                    // Binoculars and BinocularsReverse are separate states, each with its own
                    // eight-way set; which one plays depends on animationState, which is not set
                    // in this method.
                    case AnimationState.Binoculars:         //Binoculars animation
                        switch(animationControl)
                        {
                            case "Right":
                                // Right-facing binocular look, Left below reusing it.
                                binocLookRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                binocLookUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                binocLookUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                binocLookUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                binocLookDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                binocLookDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                binocLookDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                binocLookRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }                        
                        break;

                    // The reverse binocular set is chosen only through its own state, never by
                    // flipping the forward set.
                    case AnimationState.BinocularsReverse:  //Binoculars reverse animation
                        switch(animationControl)
                        {
                            case "Right":
                                // Same shadow and tint arguments as the forward binocular draw.
                                binocLookReverseRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                binocLookReverseUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                binocLookReverseUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                binocLookReverseUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                binocLookReverseDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                binocLookReverseDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                binocLookReverseDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                binocLookReverseRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                binocLookReverseRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;

                    // Cell phone use has its own eight-way set, with Left reusing cellPhoneRight.
                    case AnimationState.CellPhone:          //Talking on Cell phone animation
                        switch(animationControl)
                        {
                            case "Right":
                                // A player at (50, 50) shows the phone frame there and the shadow
                                // at (60, 45).
                                cellPhoneRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                cellPhoneUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                cellPhoneUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                cellPhoneUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                cellPhoneDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                cellPhoneDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                cellPhoneDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                cellPhoneRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;

                    // The phone end animation is a separate set, selected by its own
                    // animationState value.
                    case AnimationState.CellPhoneReverse:   //Talking on Cell phone end animation
                        switch (animationControl)
                        {
                            case "Right":
                                // Left further down reuses cellPhoneReverseRight, like every other
                                // direction switch.
                                cellPhoneReverseRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                cellPhoneReverseUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                cellPhoneReverseUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseUpRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                cellPhoneReverseUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                cellPhoneReverseDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                cellPhoneReverseDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseDownRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                cellPhoneReverseDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                cellPhoneReverseRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                cellPhoneReverseRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;                            
                        }
                        break;
                }

                // Same label code as the cave branch, so name placement, colours and the Guest
                // fallback match on every map. A change to one copy needs the same change in the
                // other.
                if(StaticGameVariables.Is2Player)
                {
                    // Returns null when no profile is signed in on playerIndex, which the next
                    // line handles.
                    SignedInGamer player = Gamer.SignedInGamers[playerIndex]; // This is player's Xbox Live Gamer           
                    string playerName = player != null ? player.Gamertag : "Guest";
                    // Shadow text one unit right and down from the label at half-opacity black,
                    // drawn first so the label covers it.
                    spriteBatch.DrawString(font, playerName, new Vector2(PlayerPos.X + 1f, PlayerPos.Y - 90f + 1f), new Color(0, 0, 0, 0.5f), 0f, font.MeasureString(playerName) / 2, 0.6f, SpriteEffects.None, 0f);
                    // The label is centred on PlayerPos.X and sits 90 units above PlayerPos.Y,
                    // after the player sprite so it is never hidden by it.
                    spriteBatch.DrawString(font, playerName, new Vector2(PlayerPos.X, PlayerPos.Y - 90f), new Color(0.92f, 0f, 0f, 1f), 0f, font.MeasureString(playerName) / 2, 0.6f, SpriteEffects.None, 0f);
                }

                // Ends the only batch of this branch, leaving spriteBatch closed as it was on
                // entry.
                spriteBatch.End();
            }
        }
    }
}
