using System;
using Microsoft.Xna.Framework.GamerServices;

namespace AcidRainHeroes
{
    /// <summary>
    /// A SaveDevice that lets any player select the storage device.
    /// </summary>
    public sealed class SharedSaveDevice : SaveDevice
    {
        public SharedSaveDevice(string storageContainerName)
            : base(storageContainerName)
        {
        }

        protected override void GetStorageDevice(AsyncCallback callback)
        {
            // No player is named, so the selector is shown to whoever is playing.
            Guide.BeginShowStorageDeviceSelector(callback, null);
        }
    }
}
