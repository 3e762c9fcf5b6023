using System;
using Microsoft.Xna.Framework;

namespace AcidRainHeroes
{
    /// <summary>
    /// Event arguments for a cancelled storage-device selector or a disconnected device. The
    /// handlers set Response to tell the save device what to do next, and PlayerToPrompt to say
    /// who is asked.
    /// </summary>
    public class SaveDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// What the save device does after the event: nothing, ask the player whether to choose a
        /// device again, or make the player choose one.
        /// </summary>
        public SaveDeviceEventResponse Response { get; set; }

        /// <summary>
        /// The player who is asked, or null for any player.
        /// </summary>
        public PlayerIndex? PlayerToPrompt { get; set; }
    }
}
