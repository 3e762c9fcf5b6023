#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion

namespace AcidRainHeroes {
    /// <summary>
    /// Custom EventArgs which includes the PlayerIndex for the player
    /// requesting a ModelMenuEntry be shown.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs {
        /// <summary>
        /// Stores which player raised the event so handlers can respond to that controller.
        /// </summary>
        public PlayerIndexEventArgs(PlayerIndex playerIndex) {
            this.playerIndex = playerIndex;
        }   
        
        /// <summary>
        /// Gets the playerindex associated with this event.
        /// </summary>
        public PlayerIndex PlayerIndex {
            get { return playerIndex; }
        }

        PlayerIndex playerIndex;
    }
}
