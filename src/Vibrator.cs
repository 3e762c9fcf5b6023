#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// Rumbles a player's pad for a while: RumblePad starts the motors and Update stops them once
    /// the time asked for has passed. With no pad connected the rumble does nothing.
    /// </summary>
    public class Vibrator : GameComponent
    {
        #region Fields

        PlayerIndex playerIndex;

        /// <summary>
        /// Milliseconds of rumble left; zero when the pad is still.
        /// </summary>
        float timeLeft;

        #endregion

        #region Initialization

        public Vibrator(Game game)
            : base(game)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts the pad's motors at the given speeds (0 to 1) for the given milliseconds.
        /// </summary>
        public void RumblePad(PlayerIndex playerIndex, int milliseconds, float leftMotor, float rightMotor)
        {
            this.playerIndex = playerIndex;
            timeLeft = milliseconds;
            GamePad.SetVibration(playerIndex, leftMotor, rightMotor);
        }

        #endregion

        #region Update

        /// <summary>
        /// Counts down the rumble and stops the motors when its time is up.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (timeLeft > 0)
            {
                timeLeft -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                if (timeLeft <= 0)
                {
                    timeLeft = 0;
                    GamePad.SetVibration(playerIndex, 0, 0);
                }
            }

            base.Update(gameTime);
        }

        #endregion
    }
}
