using System;

namespace AcidRainHeroes
{
    /// <summary>
    /// Event arguments for the HandleDevicePromptEvent
    /// </summary>
    public sealed class SaveDevicePromptEventArgs : EventArgs
    {
        /// <summary>
        /// Lets whoever raises the prompt event decide whether the device selector is shown, while
        /// only code in this assembly can set it.
        /// </summary>
        public bool ShowDeviceSelector
        {
            get;
            internal set;
        }
    }
}
