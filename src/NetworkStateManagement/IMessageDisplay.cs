using System;
using Microsoft.Xna.Framework;

namespace NetworkStateManagement
{
    /// <summary>
    /// Interface for objects that display messages, in the form of formattable
    /// strings like String.Format. Classes implementing this can be passed
    /// to networking classes like NetworkSession, which uses it to let
    /// them report status messages without a dependency directly on any
    /// particular display method.
    /// </summary>
    interface IMessageDisplay : IDrawable, IUpdateable
    {
        /// <summary>
        /// Displays the given message.
        /// </summary>
        void ShowMessage(string message, params object[] parameters);
    }
}

namespace AcidRainHeroes
{
    /// <summary>
    /// Interface for objects that display messages, in the form of formattable
    /// strings like String.Format.
    /// </summary>
    interface IMessageDisplay : IDrawable, IUpdateable
    {
        /// <summary>
        /// Displays the given message.
        /// </summary>
        void ShowMessage(string message, params object[] parameters);
    }
}
