using System;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace AcidRainHeroes
{
	/// <summary>
    /// A SaveDevice that prompts a specific player to select
    /// the storage device.
    /// </summary>
	public sealed class PlayerSaveDevice : SaveDevice
	{
		public 	PlayerSaveDevice(string storageContainerName, PlayerIndex player) : base(storageContainerName)
		{
			this.Player = player;
		}
		
		protected override void GetStorageDevice(AsyncCallback callback)
		{
			// The selector is shown to this player only. Its result reaches the base class through
			// the callback, and no state object is passed.
			Guide.BeginShowStorageDeviceSelector(Player, callback, null);
		}
		
		protected override void PrepareEventArgs(SaveDeviceEventArgs args)
		{
			base.PrepareEventArgs(args);
			// The event arguments name the same player that the selector prompts.
			args.PlayerToPrompt = this.Player;
		}
		
		/// <summary>
		/// The player who is prompted for the storage device.
		/// </summary>
		public 	PlayerIndex Player { get; private set; }
	}
}
