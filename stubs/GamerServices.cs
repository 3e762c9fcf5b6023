// Stand-in for Microsoft.Xna.Framework.GamerServices, the Xbox LIVE services (sign-in, the guide,
// the marketplace) that MonoGame does not have and that are not rebuilt here. Nobody is ever
// signed in, the game is an unpaid trial (only a test's own call may switch that), the
// marketplace buys nothing, and the storage-device selector hands out the one device of the
// Storage replacement (stubs/Storage.cs).
using System;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The component that ran the LIVE services each frame. There is nothing here to run.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    /// <summary>
    /// The guide: trial state, marketplace, the storage-device selector and message boxes.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// True: the game is an unpaid trial. Nothing in the game can buy it; only a test sets it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// The guide never covers the game, so it is never visible.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Opens no marketplace and buys nothing: the game stays a trial.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return BeginShowStorageDeviceSelector(callback, state);
        }

        /// <summary>
        /// Chooses the one storage device at once, or none when it cannot be used, and calls back.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            StorageDevice device = new StorageDevice();
            return Complete(new GuideResult(state, device.IsConnected ? device : null), callback);
        }

        /// <summary>
        /// The device chosen, or null when none was.
        /// </summary>
        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return (StorageDevice)((GuideResult)result).Value;
        }

        /// <summary>
        /// There is no player to read the box, so it is closed at once on its focused button.
        /// </summary>
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, string[] buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            return Complete(new GuideResult(state, (int?)focusButton), callback);
        }

        /// <summary>
        /// The index of the button the box was closed on.
        /// </summary>
        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return (int?)((GuideResult)result).Value;
        }

        static IAsyncResult Complete(GuideResult result, AsyncCallback callback)
        {
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }

        /// <summary>
        /// A guide call that has already finished, holding its answer.
        /// </summary>
        sealed class GuideResult : IAsyncResult
        {
            public GuideResult(object state, object value)
            {
                AsyncState = state;
                Value = value;
            }

            public object Value { get; private set; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public enum MessageBoxIcon
    {
        None,
        Error,
        Warning,
        Alert
    }

    /// <summary>
    /// A LIVE profile.
    /// </summary>
    public abstract class Gamer
    {
        /// <summary>
        /// The profiles signed in on each controller: nobody, here.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; protected set; }
    }

    /// <summary>
    /// A profile signed in on a controller. None is ever made, since nobody signs in.
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        SignedInGamer()
        {
        }

        public GamerPrivileges Privileges { get; private set; }
    }

    public sealed class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; internal set; }
    }

    public sealed class SignedInGamerCollection
    {
        /// <summary>
        /// The gamer signed in on a controller: always null, nobody is signed in.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }
}
