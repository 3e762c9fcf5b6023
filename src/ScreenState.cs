using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AcidRainHeroes
{
    /// <summary>
    /// Screen State is a matter of building perspective since a
    /// screen can internally be two states while appearing a single
    /// way externally - for example, in the middle of a transition.
    /// This type allows you to get simple queries about the screen
    /// without finding out what form it actually has internally.
    /// </summary>
    public enum ScreenState
    {
        /// <summary>
        /// Screen is appearing during a transition.
        /// </summary>
        TransitionOn,
        Active,
        /// <summary>
        /// Screen is leaving during a transition.
        /// </summary>
        TransitionOff,
        Hidden,

    }

}
