/*
 * Draws player two once per call. It picks a single sprite animation from the map type, the
 * current animation state, the shared attacked flag, the rescue state and the facing string, then
 * queues it twice: a faint black copy nudged right and up as a shadow, then the body tinted by
 * playerAlpha. In caves, one camera-transformed alpha batch holds the body, the gamer tag and the
 * flare fire calls, and a second additive batch lays a light beam on top. On other maps, the join
 * prompt and the thrown flare are queued before the body, so the body covers them. Each branch
 * ends every batch it begins.
 */
#region Using Statements
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// This is the second player class that derives from DrawableGameComponent.
    /// </summary>
    public partial class Player2 : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Draw

        /// <summary>
        /// This is called when the component should draw itself.
        /// </summary>
        /// <param name="gameTime">Time passed since the last call to Draw.</param>
        public void DrawPlayer(GameTime gameTime, Matrix cameraTransform)
        {
            // The map type chooses between two separate drawing paths. The cave path reads
            // caveAnimationState and uses two batches. The other path reads animationState and
            // uses one. A value held in one enum has no effect while the other map type is active,
            // so a new state has to be added to the switch that matches the map where it should
            // appear.
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                // With deferred sorting, sprites are drawn in the order they are queued once End
                // is called. That order keeps each shadow beneath its body and the gamer tag above
                // both. SaveStateMode.None leaves the device state as the batch set it.
                // cameraTransform is applied to every position queued here, so PlayerPos and the
                // pixel offsets below are given before the camera moves them onto the screen.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
                              SaveStateMode.None, cameraTransform);

                #region Cave Player State Drawing
                // Only one case runs per frame. A caveAnimationState value with no case here
                // leaves the body undrawn for that frame, while the gamer tag, the flare fire
                // calls and the light beam further down still run.
                switch (caveAnimationState)
                {
                    // Cave walking first splits on the attacked flag. Its non-attacked art is the
                    // caveWalkFlare family, while the Walking case on other maps draws the
                    // playerRightWalk family instead.
                    case CaveAnimationState.Walking:
                        // Player2Attacked is static state shared across the game, read fresh on
                        // each draw. Whatever sets or clears it elsewhere changes this player's
                        // art on the very next frame. While it is true, it replaces the flare walk
                        // set for every facing.
                        if (StaticGameVariables.Player2Attacked) // Player is attacked, draw the attacked animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // Each facing case queues two draws of one animation object. The
                                // first is at (PlayerPos.X + 10, PlayerPos.Y - 5) in black at
                                // alpha 80 of 255, about 31 percent, so a player at (300, 200)
                                // gets a dark copy at (310, 195). The second is at PlayerPos
                                // itself, with a white tint and alpha playerAlpha.
                                case "Right":
                                    // The black tint multiplies every texel to black and scales
                                    // its alpha by 80/255, so the shadow takes the current frame's
                                    // outline. A fully opaque texel becomes black at alpha 80, and
                                    // a transparent texel stays invisible. It is queued first
                                    // because swapping the two calls would put the dark copy over
                                    // the body.
                                    attackedWalkRight.DrawFrame(spriteBatch,
                                        new Vector2(PlayerPos.X + 10, PlayerPos.Y -
                                            5), new Color(0, 0, 0, 80), 0f, playerScale, flip,
                                            0f);
                                    // A white tint leaves the texture's colours unchanged, so
                                    // playerAlpha controls only transparency. The shadow's alpha
                                    // is the fixed 80, so with playerAlpha at 0.5 the body is half
                                    // see-through while the shadow keeps its usual strength.
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    // Each break ends only the inner facing switch. Control then
                                    // reaches the break of the state case and leaves the state
                                    // switch, so a single animation is drawn per frame.
                                    break;
                                // Up has its own attacked walk animation. Among the eight facing
                                // strings, only Left borrows another direction's art.
                                case "Up":
                                    attackedWalkUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    // The body call passes the same playerScale and flip as the
                                    // shadow call just before it, so the dark copy matches the
                                    // visible frame in size and mirroring. A change to one call
                                    // must be copied to the other.
                                    attackedWalkUp.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                // Facing strings are compared exactly, case included. A facing
                                // stored as 'upright' or 'Up Right' matches no case in this
                                // switch, and the player body is simply not drawn for that frame.
                                case "UpRight":
                                    attackedWalkUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkUpRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // UpLeft gets its own attacked walk animation rather than
                                // borrowing UpRight. flip is still passed, so whatever mirroring
                                // that member holds is applied to this art as well.
                                case "UpLeft":
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // Down uses attackedWalkDown with the usual pair. The shadow still
                                // falls 10 to the right and 5 up: the offset is fixed and does not
                                // turn with the facing.
                                case "Down":
                                    attackedWalkDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkDown.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // DownRight and DownLeft each have a dedicated attacked walk
                                // object. Both are the same fields that the non-cave Walking case
                                // draws when attacked, so art changes made to them show on both
                                // map types.
                                case "DownRight":
                                    attackedWalkDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkDownRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // The DownLeft pair works like the others. Only the animation
                                // object changes between these eight cases, while the positions,
                                // the tints and the scale argument stay the same.
                                case "DownLeft":
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // Left draws attackedWalkRight, the same object as the Right case.
                                // Any horizontal mirroring has to come from the flip member, which
                                // this method passes through unchanged in facing-based cases and
                                // sets itself only in the full-body cases such as Death.
                                case "Left":
                                    attackedWalkRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    // For Left, the body is queued at PlayerPos exactly as for
                                    // Right. Left and Right therefore produce identical calls, and
                                    // only the flip value can make them look different.
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else // No attacks, draw normal walking animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // The non-attacked cave walk uses the caveWalkFlare set. Offsets,
                                // tints and call order are the same as in the attacked branch
                                // above, so only the object that supplies the frames differs.
                                case "Right":
                                    caveWalkFlareRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0,
                                        0, 80), 0f, playerScale, flip, 0f);
                                    // The body is drawn with tint (1, 1, 1, playerAlpha). Writing
                                    // 1f or 1.0f gives the same colour, so the mixed spellings
                                    // across this method change nothing.
                                    caveWalkFlareRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // Up in the flare walk set draws caveWalkFlareUp. Like every
                                // facing here, it is drawn at PlayerPos with no per-direction
                                // adjustment, so any offset between sprites has to be built into
                                // the art or into the animation object.
                                case "Up":
                                    caveWalkFlareUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveWalkFlareUp.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // UpRight draws caveWalkFlareUpRight. The shadow offset is in
                                // world pixels before the camera transform, so if cameraTransform
                                // scales the view, the visible gap between shadow and body scales
                                // with it.
                                case "UpRight":
                                    caveWalkFlareUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveWalkFlareUpRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // UpLeft draws caveWalkFlareUpLeft, a separate animation from
                                // UpRight, so the left diagonals need their own art assets.
                                case "UpLeft":
                                    caveWalkFlareUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveWalkFlareUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // Down draws caveWalkFlareDown with the standard shadow-then-body
                                // pair.
                                case "Down":
                                    caveWalkFlareDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveWalkFlareDown.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // The DownRight and DownLeft flare walks are separate objects.
                                // Adding an eighth distinct object for Left would only mean
                                // changing the Left case below.
                                case "DownRight":
                                    caveWalkFlareDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveWalkFlareDownRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // DownLeft draws caveWalkFlareDownLeft. If playerAlpha reaches 0,
                                // the body disappears but this case still queues the 80-alpha
                                // shadow.
                                case "DownLeft":
                                    caveWalkFlareDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveWalkFlareDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // Left falls back to caveWalkFlareRight. Every animation family in
                                // this method follows this pattern.
                                case "Left":
                                    caveWalkFlareRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0,
                                        0, 80), 0f, playerScale, flip, 0f);
                                    caveWalkFlareRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                            }
                        }
                        break;
                    // Cave running follows the same pattern as cave walking. It shows the attacked
                    // run animations while the shared flag is set and the caveRunFlare family
                    // otherwise. The attackedRun fields are the same ones the non-cave Running
                    // case draws.
                    case CaveAnimationState.Running:
                        // The flag is read every frame rather than latched. Clearing it switches
                        // straight back to the run-with-flare art in the middle of whatever frame
                        // sequence was showing.
                        if (StaticGameVariables.Player2Attacked) // Player is attacked, draw the attacked animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // Right draws attackedRunRight: first the black copy 10 right and
                                // 5 up at alpha 80, then the body at PlayerPos with playerAlpha.
                                case "Right":
                                    attackedRunRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0,
                                        0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                // Up has a dedicated attacked run object, attackedRunUp. It is
                                // also drawn by the non-cave Running case.
                                case "Up":
                                    attackedRunUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunUp.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                // UpRight draws attackedRunUpRight with the same argument list as
                                // the straight facings, so diagonals need no special handling in
                                // the draw code.
                                case "UpRight":
                                    attackedRunUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunUpRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // UpLeft draws attackedRunUpLeft. All seven attacked run objects
                                // reached from this switch must be loaded before the first cave
                                // draw, or the DrawFrame call on a missing one would fail.
                                case "UpLeft":
                                    attackedRunUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // Down draws attackedRunDown. A player at (0, 0) gets its shadow
                                // at (10, -5).
                                case "Down":
                                    attackedRunDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunDown.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // DownRight draws attackedRunDownRight, using the standard pair.
                                case "DownRight":
                                    attackedRunDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunDownRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // DownLeft draws attackedRunDownLeft, using the standard pair.
                                case "DownLeft":
                                    attackedRunDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // Left reuses attackedRunRight, so a 'Left' facing and a 'Right'
                                // facing queue identical draws apart from whatever flip holds.
                                case "Left":
                                    attackedRunRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else // No attacks, draw normal run animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // The caveRunFlare animations appear only on this cave path. The
                                // non-cave Running case uses playerRightRun and its siblings, so
                                // art changes meant for cave running belong here.
                                case "Right":
                                    caveRunFlareRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // Up draws caveRunFlareUp. Its body tint uses playerAlpha, so
                                // fades applied through that member also affect cave running.
                                case "Up":
                                    caveRunFlareUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareUp.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // UpRight draws caveRunFlareUpRight. The call order is shadow
                                // first, then body, as in every case.
                                case "UpRight":
                                    caveRunFlareUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareUpRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // UpLeft draws caveRunFlareUpLeft, a separate object from the
                                // right diagonal.
                                case "UpLeft":
                                    caveRunFlareUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // Down draws caveRunFlareDown with the fixed shadow offset of +10,
                                // -5.
                                case "Down":
                                    caveRunFlareDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareDown.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // DownRight draws caveRunFlareDownRight with the standard pair.
                                case "DownRight":
                                    caveRunFlareDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareDownRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // DownLeft draws caveRunFlareDownLeft with the standard pair.
                                case "DownLeft":
                                    caveRunFlareDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // Left reuses caveRunFlareRight. 'Left' and 'Right' queue the same
                                // draws and can differ only through flip.
                                case "Left":
                                    caveRunFlareRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveRunFlareRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                            }
                        }
                        break;
                    // Running while carrying a child has no attacked branch. The rescue art is
                    // drawn even while Player2Attacked is true, unlike the Walking, Running and
                    // Stand cases, where the attacked art takes priority.
                    case CaveAnimationState.RescueChildRunning:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            // Right draws rescueChildRightRun. The same object is drawn by the
                            // non-cave RescueChildRunning case, so both map types show the same
                            // art for this state.
                            case "Right":
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // Up draws rescueChildUpRun. As an example, a player at (-20, 0) gets
                            // its shadow at (-10, -5).
                            case "Up":
                                rescueChildUpRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                rescueChildUpRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpRight draws rescueChildUpRightRun. Each of the seven non-Left
                            // facings in this state has its own object.
                            case "UpRight":
                                rescueChildUpRightRun.DrawFrame(spriteBatch, new Vector2
                                    (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildUpRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpLeft draws rescueChildUpLeftRun with the usual pair.
                            case "UpLeft":
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // Down draws rescueChildDownRun with the usual pair.
                            case "Down":
                                rescueChildDownRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildDownRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // DownRight draws rescueChildDownRightRun. Its body tint is written as
                            // 1.0f, the same value as the 1f used elsewhere.
                            case "DownRight":
                                rescueChildDownRightRun.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildDownRightRun.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            // DownLeft draws rescueChildDownLeftRun with the usual pair.
                            case "DownLeft":
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // Left shares rescueChildRightRun with Right. Mirroring depends on
                            // flip.
                            case "Left":
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // Walking while carrying a child also skips the attacked check. The facing
                    // switch picks one of seven distinct rescueChild walk objects, and Left shares
                    // Right's.
                    case CaveAnimationState.RescueChildWalking:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            // Right draws rescueChildRightWalk. The shadow at alpha 80 out of 255
                            // keeps the same strength while carrying as when walking freely.
                            case "Right":
                                rescueChildRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueChildUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                rescueChildUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpRight draws rescueChildUpRightWalk with the standard pair.
                            case "UpRight":
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            case "UpLeft":
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // Down draws rescueChildDownWalk with the standard pair.
                            case "Down":
                                rescueChildDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            // DownLeft draws rescueChildDownLeftWalk with the standard pair.
                            case "DownLeft":
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, new Vector2
                                    (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            // Left reuses rescueChildRightWalk. The shadow position is written
                            // without a space before 10 but gives the same +10 offset as every
                            // other case.
                            case "Left":
                                rescueChildRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X +10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // Walking while carrying an adult draws the rescueMan walk family for every
                    // facing. Like the other carry states, it ignores the attacked flag.
                    case CaveAnimationState.RescueManWalking:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            // Right draws rescueManRightWalk. The non-cave RescueManWalking case
                            // draws the same object.
                            case "Right":
                                rescueManRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueManUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                rescueManUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpRight draws rescueManUpRightWalk with the standard pair.
                            case "UpRight":
                                rescueManUpRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // Down draws rescueManDownWalk with the standard pair.
                            case "Down":
                                rescueManDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueManDownRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            // DownLeft draws rescueManDownLeftWalk with the standard pair.
                            case "DownLeft":
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, new Vector2
                                    (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            // Left reuses rescueManRightWalk.
                            case "Left":
                                rescueManRightWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // A standing cave player goes through a priority chain. The attacked flag wins
                    // first, then carrying a child, then carrying an adult, and only if none apply
                    // is the plain caveStand art drawn. A player hit while carrying someone
                    // therefore shows the attacked pose, not the carry pose.
                    case CaveAnimationState.Stand:
                        // These attacked stand objects, attackedRight, attackedUp and the rest,
                        // are the same fields the non-cave IdleLoop case draws when the flag is
                        // set.
                        if (StaticGameVariables.Player2Attacked) // Player is attacked, draw the attacked animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // Right draws attackedRight, with the shadow queued first.
                                case "Right":
                                    attackedRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                // UpRight draws attackedUpRight with the standard pair.
                                case "UpRight":
                                    attackedUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedUpLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                // Down draws attackedDown with the standard pair.
                                case "Down":
                                    attackedDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedDown.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // DownLeft draws attackedDownLeft with the standard pair.
                                case "DownLeft":
                                    attackedDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Left reuses attackedRight, so the attacked stand has seven
                                // distinct objects in use.
                                case "Left":
                                    attackedRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else if (rescueState == RescueState.CarryChild) // Draw the child rescue animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // This branch runs only when the flag is false and rescueState is
                                // CarryChild. Each facing draws the matching rescueChildStand
                                // object.
                                case "Right":
                                    rescueChildStandRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Up draws rescueChildStandUp with the standard pair.
                                case "Up":
                                    rescueChildStandUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueChildStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                // UpRight draws rescueChildStandUpRight with the standard pair.
                                case "UpRight":
                                    rescueChildStandUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueChildStandUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "UpLeft":
                                    rescueChildStandUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueChildStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Down draws rescueChildStandDown with the standard pair.
                                case "Down":
                                    rescueChildStandDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    rescueChildStandDown.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    rescueChildStandDownRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // DownLeft draws rescueChildStandDownLeft with the standard pair.
                                case "DownLeft":
                                    rescueChildStandDownLeft.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Left reuses rescueChildStandRight.
                                case "Left":
                                    rescueChildStandRight.DrawFrame(spriteBatch, new Vector2(
                                        PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                            }
                        }
                        else if (rescueState == RescueState.CarryAdult) // Draw the adult rescue animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // This branch runs only when the flag is false and rescueState is
                                // CarryAdult. CarryChild is tested first, so a single rescueState
                                // value selects at most one carry branch.
                                case "Right":
                                    rescueManStandRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Up":
                                    rescueManStandUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueManStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                // UpRight draws rescueManStandUpRight with the standard pair.
                                case "UpRight":
                                    rescueManStandUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueManStandUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "UpLeft":
                                    rescueManStandUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueManStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Down draws rescueManStandDown with the standard pair.
                                case "Down":
                                    rescueManStandDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    rescueManStandDown.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    rescueManStandDownRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "DownLeft":
                                    rescueManStandDownLeft.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Left reuses rescueManStandRight.
                                case "Left":
                                    rescueManStandRight.DrawFrame(spriteBatch, new Vector2(
                                        PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                            }
                        }
                        else // No attacks, draw normal stand animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // This is the fallback for a standing cave player who is neither
                                // attacked nor carrying. Any rescueState other than CarryChild or
                                // CarryAdult ends up here and draws the caveStand family.
                                case "Right":
                                    caveStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                        10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                        1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    caveStandUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    caveStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                        1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                // UpRight draws caveStandUpRight with the standard pair.
                                case "UpRight":
                                    caveStandUpRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    caveStandUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "UpLeft":
                                    caveStandUpLeft.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    caveStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Down draws caveStandDown. This is probably the most common
                                // branch at rest, and it follows the same shadow-then-body order
                                // as the others.
                                case "Down":
                                    caveStandDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                        10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveStandDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                        1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    caveStandDownRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    caveStandDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "DownLeft":
                                    caveStandDownLeft.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    caveStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                // Left reuses caveStandRight.
                                case "Left":
                                    caveStandRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                        10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    caveStandRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                        1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        break;
                    // Death ignores animationControl and draws playerDeath for every facing. flip
                    // is a member rather than a local, so setting it to None here also leaves it
                    // None for later draws until other code sets it again.
                    case CaveAnimationState.Death:
                        flip = SpriteEffects.None;

                        // The death shadow uses the same black at alpha 80 and the same +10, -5
                        // offset as the living states.
                        playerDeath.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                            + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                            playerScale, flip, 0f);
                        // The body is drawn with Color.White, fully opaque, so playerAlpha has no
                        // effect on the death animation.
                        playerDeath.DrawFrame(spriteBatch, PlayerPos, Color.White, 0f,
                            playerScale, flip, 0f);
                        break;
                }
                #endregion

                #region Gamer Tag
                // Is2Player is global, so the tag appears above this player only in two-player
                // mode. In single-player mode the profile lookup below is skipped entirely.
                if (StaticGameVariables.Is2Player)  // Only draw 2 player stuff in the appropriate gamemode
                {
                    // SignedInGamers is indexed by playerIndex. The next line treats a null result
                    // as no profile signed in for that index.
                    SignedInGamer player = Gamer.SignedInGamers[playerIndex];
                    // Falls back to the literal 'Guest', so the label always has text to measure
                    // and draw.
                    string Name = player != null ? player.Gamertag : "Guest";

                    // This first string is the drop shadow: half-transparent black, one pixel
                    // right and one down from the label. It is queued first so that it lies
                    // underneath. The origin is half the measured size, so the text is centred on
                    // the point. For a name measuring 200 by 30, the origin is (100, 15), and at
                    // scale 0.6 the text spans 120 by 18, centred 90 units above PlayerPos.
                    spriteBatch.DrawString(font, Name,
                        new Vector2(PlayerPos.X + 1, PlayerPos.Y -
                            90 + 1), new Color(0, 0, 0, 0.5f), 0, font.MeasureString(Name) / 2,
                            0.6f, SpriteEffects.None, 0);
                    // The visible label is drawn in byte colour (0, 89, 253, 255), an opaque blue,
                    // with the same origin and scale as its shadow, so the only difference between
                    // the two is the one-pixel offset.
                    spriteBatch.DrawString(font, Name,
                        new Vector2(PlayerPos.X, PlayerPos.Y - 90),
                        new Color(0, 89, 253, 255), 0, font.MeasureString(Name) / 2,
                            0.6f, SpriteEffects.None, 0);
                }
                #endregion

                #region Flare Fire
                // caveFlareOn controls both flare effects. They are called between Begin and End,
                // so anything they queue on spriteBatch is drawn in this alpha-blended pass, after
                // the player and the tag already queued.
                if (caveFlareOn)
                {
                    // Fire is called before smoke, and both receive FlareFirePos. Anything each
                    // one queues here is drawn in that order.
                    UpdateFlarefire(FlareFirePos);
                    UpdateFlareSmoke(FlareFirePos);
                }
                #endregion

                // Ends the alpha pass before the beam, because the blend mode is fixed for each
                // Begin and the beam needs additive blending.
                spriteBatch.End();

                #region 3D Light Beam
                // Additive blending adds the beam's colour to what is already on screen,
                // brightening it instead of covering it. The tint alpha of 0.3 scales that
                // contribution, so a fully white beam texel adds 0.3 to each channel beneath it.
                // This batch starts only after the player batch has ended, so the beam lies over
                // the player, shadow, tag and flare effects.
                spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred,
                                  SaveStateMode.None, cameraTransform);

                // Light Beam
                spriteBatch.Draw(lightBeam, lightBeamPos, null, new Color(1f, 1f, 1f, 0.3f), lightBeamOrientation,
                                lightBeamOrigin, lightBeamScale, SpriteEffects.None, 0);

                // End sprite batch
                spriteBatch.End();
                #endregion
            }
            else
            {
                // Non-cave maps use one alpha-blended, deferred, camera-transformed batch.
                // Everything below is layered by queue order: join prompt, flare, shadow and body,
                // then gamer tag.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
                                  SaveStateMode.None, cameraTransform);

                #region Player 2 Connect
                // PrintPlayer2Connect is a static flag on GameplayScreen. While it is set, a
                // prompt is drawn centred 150 units above this player's position, so the prompt
                // moves with the player and with the camera transform.
                if (GameplayScreen.PrintPlayer2Connect)
                {
                    // The newline splits the prompt into two lines. MeasureString returns the
                    // widest line and the total height, and the leading spaces count toward that
                    // width, pushing the first line's visible words to the right inside the
                    // centred block.
                    string p2Message = "               Wake up Player 2!\nConnect a Second Controller and Press Start";

                    // The box is sized from these two numbers. With PlayerPos at (1000, 500), the
                    // main box's top-left corner is (1000 - 400, 350 - 60) = (600, 290) and it
                    // spans 800 by 120, so its centre is (1000, 350), the same point the text is
                    // centred on. The (int) casts truncate, so an X of 1000.7 places the edges as
                    // if it were 1000.
                    int messageWidth = 800;
                    // Half of this height is subtracted from PlayerPos.Y - 150, so the box is
                    // centred vertically on the same line as the text.
                    int messageHeight = 120;

                    // Draw message box
                    spriteBatch.Draw(messageBoxTexture,
                        new Rectangle((int)PlayerPos.X - messageWidth / 2,
                            (int)(PlayerPos.Y - 150) - messageHeight / 2,
                            messageWidth + 35, messageHeight + 80),
                            new Color(0, 0, 0, 0.5f));
                    // The main box is drawn over a half-black box queued just before it with the
                    // same top-left corner. That box is 35 units wider and 80 units taller, 835 by
                    // 200, so in the example it reaches (1435, 490) and shows only to the right of
                    // and below the white box, as a dark border.
                    spriteBatch.Draw(messageBoxTexture, new Rectangle((int)PlayerPos.X -
                        messageWidth / 2, (int)(PlayerPos.Y - 150) - messageHeight / 2,
                        messageWidth, messageHeight), Color.White);
                    // Draw message
                    spriteBatch.DrawString(font, p2Message,
                        new Vector2(PlayerPos.X + 1, PlayerPos.Y -
                            150 + 1), new Color(0, 0, 0, 0.5f), 0, font.MeasureString(p2Message) / 2,
                            0.7f, SpriteEffects.None, 0);
                    // The visible prompt is opaque red at scale 0.7. A half-black copy of the
                    // text, queued just before it one pixel right and one down, serves as its
                    // shadow. Both are queued before the flare and the body, so the player can
                    // cover the prompt where they overlap.
                    spriteBatch.DrawString(font, p2Message,
                        new Vector2(PlayerPos.X, PlayerPos.Y - 150),
                        new Color(0.92f, 0f, 0f, 1f), 0, font.MeasureString(p2Message) / 2,
                            0.7f, SpriteEffects.None, 0);
                }
                #endregion

                #region Flare
                // Any flareState other than Stop draws the thrown flare. It is queued before the
                // body, so the player covers it where the two overlap.
                if (flareState != FlareState.Stop)
                {
                    // Draws the 64 by 12 region of mapObjectsSheet whose top-left corner is at
                    // (1644, 939), tinted by flareAlpha. The origin is that region's top-left
                    // corner, so flarePos marks the corner and flareRotation turns the flare about
                    // it rather than about its centre.
                    spriteBatch.Draw(mapObjectsSheet, flarePos,
                        new Rectangle(1644, 939, 64, 12),
                        new Color(1f, 1f, 1f, flareAlpha),
                        flareRotation, new Vector2(0f, 0f),
                        flareScale, SpriteEffects.None, 0);
                }
                #endregion

                #region Player State Drawing
                // As with the cave switch, an animationState value with no case draws no body for
                // the frame, though the gamer tag below is still drawn.
                switch (animationState)
                {
                    // Same attacked-or-normal split as cave walking, but the normal art here is
                    // the playerRightWalk family rather than caveWalkFlare.
                    case AnimationState.Walking:
                        // The shared static is read directly on every draw, with no local copy, so
                        // setting the flag takes effect on the very next frame.
                        if (StaticGameVariables.Player2Attacked) // Player is attacked, draw the attacked animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // Right draws attackedWalkRight, the same object the cave Walking
                                // case uses, with the standard pair.
                                case "Right":
                                    attackedWalkRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                case "Up":
                                    attackedWalkUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkUp.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                // UpRight draws attackedWalkUpRight with the standard pair.
                                case "UpRight":
                                    attackedWalkUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkUpRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // Down draws attackedWalkDown with the standard pair.
                                case "Down":
                                    attackedWalkDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkDown.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedWalkDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkDownRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // Left reuses attackedWalkRight.
                                case "Left":
                                    attackedWalkRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedWalkRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else // No attacks, draw normal walking animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // The normal walk uses playerRightWalk and its siblings. These
                                // objects are drawn only on non-cave maps.
                                case "Right":
                                    playerRightWalk.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0,
                                        0, 80), 0f, playerScale, flip, 0f);
                                    playerRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // Up draws playerUpWalk. A player at (512, 384) gets its shadow at
                                // (522, 379).
                                case "Up":
                                    playerUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    playerUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                        1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;

                                // UpRight draws playerUpRightWalk with the standard pair.
                                case "UpRight":
                                    playerUpRightWalk.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    playerUpRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;

                                case "UpLeft":
                                    playerUpLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                        + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerUpLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;

                                // Down draws playerDownWalk with the standard pair.
                                case "Down":
                                    playerDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                        10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                        1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;

                                case "DownRight":
                                    playerDownRightWalk.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    playerDownRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;

                                // DownLeft draws playerDownLeftWalk with the standard pair.
                                case "DownLeft":
                                    playerDownLeftWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                        .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerDownLeftWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;

                                // Left reuses playerRightWalk, and mirroring depends on flip.
                                case "Left":
                                    playerRightWalk.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                            }
                        }
                        break;
                    // When attacked, Running draws the same attackedRun objects as the cave path,
                    // and otherwise playerRightRun and its siblings.
                    case AnimationState.Running:
                        // While this flag is true, all eight facings show attacked art, and the
                        // run-specific normal art is skipped.
                        if (StaticGameVariables.Player2Attacked) // Player is attacked, draw the attacked animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                case "Right":
                                    attackedRunRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0,
                                        0, 80), 0f, playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                case "Up":
                                    attackedRunUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunUp.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                // UpRight draws attackedRunUpRight with the standard pair.
                                case "UpRight":
                                    attackedRunUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunUpRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedRunUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "Down":
                                    attackedRunDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunDown.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedRunDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunDownRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownLeft":
                                    attackedRunDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                // Left reuses attackedRunRight.
                                case "Left":
                                    attackedRunRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    attackedRunRight.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else // No attacks, draw normal run animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // The normal run draws the playerRightRun family, with the shadow
                                // queued first.
                                case "Right":
                                    playerRightRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerRightRun.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                case "Up":
                                    playerUpRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerUpRun.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                // UpRight draws playerUpRightRun with the standard pair.
                                case "UpRight":
                                    playerUpRightRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerUpRightRun.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                case "UpLeft":
                                    playerUpLeftRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerUpLeftRun.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // Down draws playerDownRun with the standard pair.
                                case "Down":
                                    playerDownRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerDownRun.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;

                                case "DownRight":
                                    playerDownRightRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerDownRightRun.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                case "DownLeft":
                                    playerDownLeftRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerDownLeftRun.DrawFrame(spriteBatch, PlayerPos,
                                        new Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;

                                // Left reuses playerRightRun.
                                case "Left":
                                    playerRightRun.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerRightRun.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1f, 1f, 1f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                            }
                        }
                        break;
                    // The carry states draw the same rescueChild and rescueMan objects as the cave
                    // path, so carrying looks identical on both map types. Here too, the attacked
                    // flag is not checked.
                    case AnimationState.RescueChildRunning:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2
                                    (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                rescueChildUpRun.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildUpRun.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpRight draws rescueChildUpRightRun with the standard pair.
                            case "UpRight":
                                rescueChildUpRightRun.DrawFrame(spriteBatch, new Vector2
                                    (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildUpRightRun.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildUpLeftRun.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueChildDownRun.DrawFrame(spriteBatch, new Vector2(PlayerPos
                                    .X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueChildDownRun.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueChildDownRightRun.DrawFrame(spriteBatch, new Vector2
                                    (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildDownRightRun.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildDownLeftRun.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            // Left reuses rescueChildRightRun.
                            case "Left":
                                rescueChildRightRun.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildRightRun.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // Walking while carrying a child draws the rescueChild walk family. Left
                    // shares Right's object.
                    case AnimationState.RescueChildWalking:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                rescueChildRightWalk.DrawFrame(spriteBatch, new
                                    Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0,
                                    80), 0f, playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            case "Up":
                                rescueChildUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                rescueChildUpWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpRight draws rescueChildUpRightWalk with the standard pair.
                            case "UpRight":
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildUpRightWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildUpLeftWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueChildDownWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildDownRightWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildDownLeftWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            // Left reuses rescueChildRightWalk.
                            case "Left":
                                rescueChildRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueChildRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // Walking while carrying an adult draws the rescueMan walk family, with no
                    // attacked override.
                    case AnimationState.RescueManWalking:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                rescueManRightWalk.DrawFrame(spriteBatch, new
                                    Vector2(PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0,
                                    80), 0f, playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                    0f);
                                break;
                            case "Up":
                                rescueManUpWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                rescueManUpWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpRight draws rescueManUpRightWalk with the standard pair.
                            case "UpRight":
                                rescueManUpRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueManUpRightWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueManUpLeftWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Down":
                                rescueManDownWalk.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                rescueManDownWalk.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                rescueManDownRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueManDownRightWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueManDownLeftWalk.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            // Left reuses rescueManRightWalk.
                            case "Left":
                                rescueManRightWalk.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                rescueManRightWalk.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // Standing still here is an idle loop. It follows the same priority chain as
                    // the cave Stand case (attacked, then CarryChild, then CarryAdult), but the
                    // final fallback splits again on idleLoopState.
                    case AnimationState.IdleLoop:
                        // The attacked check comes first, so a player hit during an idle animation
                        // shows attackedRight and its siblings instead.
                        if (StaticGameVariables.Player2Attacked) // Player is attacked, draw the attacked animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // Right draws attackedRight, the same object as in the cave Stand
                                // case.
                                case "Right":
                                    attackedRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "Up":
                                    attackedUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    attackedUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                case "UpLeft":
                                    attackedUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedUpLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale,
                                        flip, 0f);
                                    break;
                                case "Down":
                                    attackedDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedDown.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    attackedDownRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "DownLeft":
                                    attackedDownLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Left":
                                    attackedRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    attackedRight.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        else if (rescueState == RescueState.CarryChild) // Draw the child rescue animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // Reached when the flag is false and rescueState is CarryChild.
                                // This branch draws the rescueChildStand family.
                                case "Right":
                                    rescueChildStandRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Up":
                                    rescueChildStandUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueChildStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    rescueChildStandUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueChildStandUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "UpLeft":
                                    rescueChildStandUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueChildStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Down":
                                    rescueChildStandDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    rescueChildStandDown.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    rescueChildStandDownRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "DownLeft":
                                    rescueChildStandDownLeft.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Left":
                                    rescueChildStandRight.DrawFrame(spriteBatch, new Vector2(
                                        PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueChildStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                            }
                        }
                        else if (rescueState == RescueState.CarryAdult) // Draw the adult rescue animation
                        {
                            // Logic for controlling the direction of the player
                            switch (animationControl)
                            {
                                // Reached when the flag is false and rescueState is CarryAdult.
                                // This branch draws the rescueManStand family.
                                case "Right":
                                    rescueManStandRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Up":
                                    rescueManStandUp.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueManStandUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                        1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                    break;
                                case "UpRight":
                                    rescueManStandUpRight.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueManStandUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "UpLeft":
                                    rescueManStandUpLeft.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                        flip, 0f);
                                    rescueManStandUpLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Down":
                                    rescueManStandDown.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    rescueManStandDown.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                        playerScale, flip, 0f);
                                    break;
                                case "DownRight":
                                    rescueManStandDownRight.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "DownLeft":
                                    rescueManStandDownLeft.DrawFrame(spriteBatch, new Vector2
                                        (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                                case "Left":
                                    rescueManStandRight.DrawFrame(spriteBatch, new Vector2(
                                        PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                        0f, playerScale, flip, 0f);
                                    rescueManStandRight.DrawFrame(spriteBatch, PlayerPos, new
                                        Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip,
                                        0f);
                                    break;
                            }
                        }
                        else // No attacks, draw normal idle animation
                        {
                            // This is reached only when the player is neither attacked nor
                            // carrying. idleLoopState chooses between a stand that follows the
                            // facing and three idle animations that ignore it. A sub-state value
                            // with no case draws no body.
                            switch (idleLoopState)
                            {
                                // Stand is the only idle sub-state that reads animationControl. It
                                // uses the standRight family, and Left shares Right's object.
                                case IdleLoopState.Stand:
                                    // Logic for controlling the direction of the player
                                    switch (animationControl)
                                    {
                                        case "Right":
                                            standRight.DrawFrame(spriteBatch, new
                                                Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                                playerScale, flip, 0f);
                                            standRight.DrawFrame(spriteBatch, PlayerPos,
                                                new Color(1f, 1f, 1f, playerAlpha), 0f,
                                                playerScale, flip, 0f);
                                            break;
                                        case "Up":
                                            standUp.DrawFrame(spriteBatch, new
                                                Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                                playerScale, flip, 0f);
                                            standUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                                1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                                flip, 0f);
                                            break;
                                        // UpRight draws standUpRight with the standard pair.
                                        case "UpRight":
                                            standUpRight.DrawFrame(spriteBatch,
                                                new Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                                0f, playerScale, flip, 0f);
                                            standUpRight.DrawFrame(spriteBatch, PlayerPos,
                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                playerScale, flip, 0f);
                                            break;
                                        case "UpLeft":
                                            standUpLeft.DrawFrame(spriteBatch, new
                                                Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                                playerScale, flip, 0f);
                                            standUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                playerScale, flip, 0f);
                                            break;
                                        case "Down":
                                            standDown.DrawFrame(spriteBatch, new
                                                Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                                playerScale, flip, 0f);
                                            standDown.DrawFrame(spriteBatch, PlayerPos, new
                                                Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                playerScale, flip, 0f);
                                            break;
                                        case "DownRight":
                                            standDownRight.DrawFrame(spriteBatch, new
                                                Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                                playerScale, flip, 0f);
                                            standDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                                Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                playerScale, flip, 0f);
                                            break;
                                        case "DownLeft":
                                            standDownLeft.DrawFrame(spriteBatch, new
                                                Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                                playerScale, flip, 0f);
                                            standDownLeft.DrawFrame(spriteBatch, PlayerPos, new
                                                Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                playerScale, flip, 0f);
                                            break;
                                        // Left reuses standRight.
                                        case "Left":
                                            standRight.DrawFrame(spriteBatch, new
                                                Vector2(PlayerPos.X + 10,
                                                PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                                0f, playerScale, flip, 0f);
                                            standRight.DrawFrame(spriteBatch, PlayerPos, new
                                                Color(1f, 1f, 1f, playerAlpha), 0f,
                                                playerScale, flip, 0f);
                                            break;
                                    }
                                    break;
                                // ArmsCross, TapFoot and Beckon set flip to None, so these idle
                                // animations are never mirrored and ignore animationControl. The
                                // assignment writes the flip member, so the value stays None until
                                // other code sets it again.
                                case IdleLoopState.ArmsCross:
                                    flip = SpriteEffects.None;

                                    playerIdleArmsCross.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    // Drawn with Color.White, so the idle animations stay fully
                                    // opaque whatever playerAlpha holds.
                                    playerIdleArmsCross.DrawFrame(spriteBatch, PlayerPos,
                                        Color.White, 0f, playerScale, flip, 0f);
                                    break;
                                // TapFoot works like ArmsCross: flip is set to None, the shadow
                                // uses the standard offset, and the body is opaque white.
                                case IdleLoopState.TapFoot:
                                    flip = SpriteEffects.None;

                                    playerIdleTapFoot.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerIdleTapFoot.DrawFrame(spriteBatch, PlayerPos,
                                        Color.White, 0f, playerScale, flip, 0f);
                                    break;
                                // Beckon works like the other two idle extras. A stray
                                // idleLoopState value reaches none of these cases and leaves the
                                // body undrawn.
                                case IdleLoopState.Beckon:
                                    flip = SpriteEffects.None;

                                    playerIdleBeckon.DrawFrame(spriteBatch, new
                                        Vector2(PlayerPos.X + 10,
                                        PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                        playerScale, flip, 0f);
                                    playerIdleBeckon.DrawFrame(spriteBatch, PlayerPos,
                                        Color.White, 0f, playerScale, flip, 0f);
                                    break;
                            }
                        }
                        break;
                    // Throwing a flare while running uses one runFlare animation per facing, with
                    // Left sharing runFlareRight. The flare sprite itself is drawn earlier from
                    // flareState and flarePos, not from this state.
                    case AnimationState.RunThrowFlare:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                runFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                runFlareRight.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                    flip, 0f);
                                break;
                            case "Up":
                                runFlareUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10,
                                    PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                runFlareUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                    1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                runFlareUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                runFlareUpRight.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                runFlareUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                runFlareUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Down":
                                runFlareDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                runFlareDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                    1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                runFlareDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                runFlareDownRight.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                runFlareDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                runFlareDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Left":
                                runFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                runFlareRight.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1f, 1f, 1f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // Throwing a flare while standing uses the standFlare family. Neither throw
                    // state checks the attacked flag.
                    case AnimationState.StandThrowFlare:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                standFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                standFlareRight.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1f, 1f, 1f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Up":
                                standFlareUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10,
                                    PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                standFlareUp.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                standFlareUpRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                standFlareUpRight.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                standFlareUpLeft.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                standFlareUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Down":
                                standFlareDown.DrawFrame(spriteBatch,
                                    new Vector2(PlayerPos.X + 10, PlayerPos.Y - 5),
                                    new Color(0, 0, 0, 80), 0f, playerScale, flip, 0f);
                                standFlareDown.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1f, 1f, 1f, playerAlpha), 0f, playerScale,
                                    flip, 0f);
                                break;
                            case "DownRight":
                                standFlareDownRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                standFlareDownRight.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                standFlareDownLeft.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                standFlareDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                    new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                            case "Left":
                                standFlareRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                // The Left body position is a new vector built from PlayerPos.X
                                // and PlayerPos.Y, which is the same point as PlayerPos, so Left
                                // and Right still line up.
                                standFlareRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X,
                                    PlayerPos.Y), new Color(1f, 1f, 1f, playerAlpha), 0f,
                                    playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // Death on open maps matches the cave Death case: facing is ignored, flip is
                    // set to None, and the body is opaque.
                    case AnimationState.Death:
                        flip = SpriteEffects.None;

                        playerDeath.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                            + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                            playerScale, flip, 0f);
                        playerDeath.DrawFrame(spriteBatch, PlayerPos, Color.White, 0f,
                            playerScale, flip, 0f);
                        break;
                    // Sleep also sets flip to None and ignores facing. Unlike Death and the idle
                    // extras, its body uses playerAlpha, so it can be faded.
                    case AnimationState.Sleep:
                        flip = SpriteEffects.None;

                        playerSleep.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                            + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                            playerScale, flip, 0f);
                        playerSleep.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                            1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                        break;
                    // Binoculars draws the binocLook family for every facing, with Left sharing
                    // binocLookRight.
                    case AnimationState.Binoculars:
                        switch (animationControl)
                        {
                            case "Right":
                                binocLookRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                    1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                binocLookUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                binocLookUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                    1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // UpRight draws binocLookUpRight with the standard pair.
                            case "UpRight":
                                binocLookUpRight.DrawFrame(spriteBatch, new Vector2
                                    (PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookUpRight.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                binocLookUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                binocLookUpLeft.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                binocLookDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10,
                                    PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                binocLookDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                    1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                binocLookDownRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookDownRight.DrawFrame(spriteBatch, PlayerPos, new
                                    Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                binocLookDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                binocLookDownLeft.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Left":
                                binocLookRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                binocLookRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                    1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // BinocularsReverse is its own state with the binocLookReverse family. This
                    // method draws whichever of the two states animationState currently holds.
                    case AnimationState.BinocularsReverse:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                binocLookReverseRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookReverseRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                binocLookReverseUp.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 
                                    0f, playerScale, flip, 0f);
                                binocLookReverseUp.DrawFrame(spriteBatch, PlayerPos, 
                                                                new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                binocLookReverseUpRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookReverseUpRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                binocLookReverseUpLeft.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookReverseUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Down":
                                binocLookReverseDown.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookReverseDown.DrawFrame(spriteBatch, PlayerPos, 
                                                                new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                binocLookReverseDownRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookReverseDownRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                binocLookReverseDownLeft.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookReverseDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            // Left reuses binocLookReverseRight.
                            case "Left":
                                binocLookReverseRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                binocLookReverseRight.DrawFrame(spriteBatch, PlayerPos, 
                                                                new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // CellPhone draws the cellPhone family with the standard shadow-then-body
                    // pair.
                    case AnimationState.CellPhone:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                cellPhoneRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                cellPhoneRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                cellPhoneUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X + 10,
                                    PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f, playerScale,
                                    flip, 0f);
                                cellPhoneUp.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f,
                                    1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                cellPhoneUpRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                cellPhoneUpRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                cellPhoneUpLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                cellPhoneUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "Down":
                                cellPhoneDown.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneDown.DrawFrame(spriteBatch, PlayerPos, new Color(1f, 1f, 
                                    1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                cellPhoneDownRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneDownRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                cellPhoneDownLeft.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "Left":
                                cellPhoneRight.DrawFrame(spriteBatch, new Vector2(PlayerPos.X +
                                    10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneRight.DrawFrame(spriteBatch, PlayerPos, new Color(1f,
                                                                1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                    // CellPhoneReverse draws the cellPhoneReverse family, a separate set of
                    // animation objects from the CellPhone state.
                    case AnimationState.CellPhoneReverse:
                        // Logic for controlling the direction of the player
                        switch (animationControl)
                        {
                            case "Right":
                                cellPhoneReverseRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneReverseRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "Up":
                                cellPhoneReverseUp.DrawFrame(spriteBatch, new Vector2(PlayerPos.X
                                    + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80), 0f,
                                    playerScale, flip, 0f);
                                cellPhoneReverseUp.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "UpRight":
                                cellPhoneReverseUpRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneReverseUpRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "UpLeft":
                                cellPhoneReverseUpLeft.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneReverseUpLeft.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "Down":
                                cellPhoneReverseDown.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneReverseDown.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                            case "DownRight":
                                cellPhoneReverseDownRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneReverseDownRight.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            case "DownLeft":
                                cellPhoneReverseDownLeft.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneReverseDownLeft.DrawFrame(spriteBatch, PlayerPos,
                                                                new Color(1.0f, 1.0f, 1.0f, playerAlpha), 0f,
                                                                playerScale, flip, 0f);
                                break;
                            // Left reuses cellPhoneReverseRight.
                            case "Left":
                                cellPhoneReverseRight.DrawFrame(spriteBatch, new Vector2(
                                    PlayerPos.X + 10, PlayerPos.Y - 5), new Color(0, 0, 0, 80),
                                    0f, playerScale, flip, 0f);
                                cellPhoneReverseRight.DrawFrame(spriteBatch, PlayerPos, new Color(
                                    1f, 1f, 1f, playerAlpha), 0f, playerScale, flip, 0f);
                                break;
                        }
                        break;
                }
                #endregion

                #region Gamer Tag
                // Same gamer tag block as on the cave path. It is queued last, so it sits above
                // the body, the flare and the join prompt.
                if (StaticGameVariables.Is2Player)  // Only draw 2 player stuff in the appropriate gamemode
                {
                    // On this path the profile lookup runs on every frame while Is2Player is set,
                    // whatever the animation state.
                    SignedInGamer player = Gamer.SignedInGamers[playerIndex];
                    string Name = player != null ? player.Gamertag : "Guest";

                    spriteBatch.DrawString(font, Name,
                        new Vector2(PlayerPos.X + 1, PlayerPos.Y -
                            90 + 1), new Color(0, 0, 0, 0.5f), 0, font.MeasureString(Name) / 2,
                            0.6f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, Name,
                        new Vector2(PlayerPos.X, PlayerPos.Y - 90),
                        new Color(0, 89, 253, 255), 0, font.MeasureString(Name) / 2,
                            0.6f, SpriteEffects.None, 0);
                }
                #endregion

                // Ends the only batch on this path. Outside caves, no additive light beam is
                // drawn.
                spriteBatch.End();
            }
        }
        #endregion
    }
}
