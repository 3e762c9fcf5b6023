using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace AcidRainHeroes
{
    /// <summary>
    /// Tells the save device how to react to an event such as the storage device being cancelled or
    /// disconnected.
    /// </summary>
    public enum SaveDeviceEventResponse
    {
        Nothing,
        Prompt,
        Force
    }

    /// <summary>
    /// Tracks which prompt or reselection step the save device is in after a cancel or a
    /// disconnect.
    /// </summary>
    internal enum SaveDevicePromptState
    {
        None,
        ShowSelector,
        PromptForCanceled,
        ForceCanceledReselection,
        PromptForDisconnected,
        ForceDisconnectedReselection
    }

    public delegate void SaveAction(System.IO.StreamWriter writer);
    public delegate void LoadAction(System.IO.StreamReader reader);

    /// <summary>
    /// File operations on the save device; each one returns a bool to report success.
    /// </summary>
    public interface ISaveDevice
    {
        bool Save(string fileName, SaveAction saveAction);
        bool Load(string fileName, LoadAction loadAction);
        bool Delete(string fileName);
        bool FileExists(string fileName);
    }

    /// <summary>
    /// The game component that saves and loads files in a storage container. PromptForDevice shows
    /// the storage-device selector; a device chosen raises DeviceSelected. A cancelled selector
    /// or a lost device raises DeviceSelectorCanceled or DeviceDisconnected, and the handler's
    /// Response decides the next step: nothing, asking the player whether to choose again
    /// (DeviceReselectPromptClosed reports the answer), or making the player choose again.
    /// </summary>
    public abstract class SaveDevice : IGameComponent, IUpdateable, ISaveDevice
    {
        #region Fields

        private readonly string storageContainerName;
        private StorageDevice storageDevice;
        private SaveDevicePromptState state = SaveDevicePromptState.None;
        private PlayerIndex? playerToPrompt;
        private bool enabled = true;
        private int updateOrder;

        private const string reselectTitle = "No Storage Device";
        private const string canceledText = "No storage device was selected. Saving is off until one is.\nWould you like to select a storage device?";
        private const string disconnectedText = "The storage device was disconnected.\nWould you like to select another storage device?";
        private const string forceCanceledText = "No storage device was selected. You must select a storage device.";
        private const string forceDisconnectedText = "The storage device was disconnected. You must select another storage device.";
        private static readonly string[] promptButtons = { "Yes. Select a device.", "No. Continue without saving." };
        private static readonly string[] forceButtons = { "OK" };

        #endregion

        #region Events

        public event EventHandler DeviceSelected;
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
        public event EventHandler<SaveDevicePromptEventArgs> DeviceReselectPromptClosed;
        public event EventHandler<EventArgs> EnabledChanged;
        public event EventHandler<EventArgs> UpdateOrderChanged;

        #endregion

        #region Initialization

        protected SaveDevice(string storageContainerName)
        {
            this.storageContainerName = storageContainerName;
        }

        public virtual void Initialize()
        {
        }

        #endregion

        #region Properties

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    if (EnabledChanged != null)
                        EnabledChanged(this, EventArgs.Empty);
                }
            }
        }

        public int UpdateOrder
        {
            get { return updateOrder; }
            set
            {
                if (updateOrder != value)
                {
                    updateOrder = value;
                    if (UpdateOrderChanged != null)
                        UpdateOrderChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Device Selection

        /// <summary>
        /// Shows the selector through which the storage device is chosen.
        /// </summary>
        protected abstract void GetStorageDevice(AsyncCallback callback);

        /// <summary>
        /// Fills in the defaults of the arguments of a cancel or disconnect event: ask any player.
        /// </summary>
        protected virtual void PrepareEventArgs(SaveDeviceEventArgs args)
        {
            args.Response = SaveDeviceEventResponse.Prompt;
            args.PlayerToPrompt = null;
        }

        /// <summary>
        /// Asks for the storage device to be chosen on the next update.
        /// </summary>
        public void PromptForDevice()
        {
            if (state == SaveDevicePromptState.None)
                state = SaveDevicePromptState.ShowSelector;
        }

        /// <summary>
        /// Runs the selection steps while the guide is closed, and notices a lost device.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (storageDevice != null && !storageDevice.IsConnected)
            {
                storageDevice = null;
                HandleEvent(DeviceDisconnected, SaveDevicePromptState.PromptForDisconnected, SaveDevicePromptState.ForceDisconnectedReselection);
            }

            if (Guide.IsVisible)
                return;

            switch (state)
            {
                case SaveDevicePromptState.ShowSelector:
                    state = SaveDevicePromptState.None;
                    GetStorageDevice(StorageDeviceSelectorCallback);
                    break;

                case SaveDevicePromptState.PromptForCanceled:
                    ShowMessageBox(canceledText, promptButtons, ReselectPromptCallback);
                    break;

                case SaveDevicePromptState.PromptForDisconnected:
                    ShowMessageBox(disconnectedText, promptButtons, ReselectPromptCallback);
                    break;

                case SaveDevicePromptState.ForceCanceledReselection:
                    ShowMessageBox(forceCanceledText, forceButtons, ForcePromptCallback);
                    break;

                case SaveDevicePromptState.ForceDisconnectedReselection:
                    ShowMessageBox(forceDisconnectedText, forceButtons, ForcePromptCallback);
                    break;
            }
        }

        private void ShowMessageBox(string text, string[] buttons, AsyncCallback callback)
        {
            state = SaveDevicePromptState.None;
            Guide.BeginShowMessageBox(playerToPrompt ?? PlayerIndex.One, reselectTitle, text, buttons, 0, MessageBoxIcon.None, callback, null);
        }

        private void StorageDeviceSelectorCallback(IAsyncResult result)
        {
            storageDevice = Guide.EndShowStorageDeviceSelector(result);

            if (storageDevice != null && storageDevice.IsConnected)
            {
                if (DeviceSelected != null)
                    DeviceSelected(this, EventArgs.Empty);
            }
            else
            {
                storageDevice = null;
                HandleEvent(DeviceSelectorCanceled, SaveDevicePromptState.PromptForCanceled, SaveDevicePromptState.ForceCanceledReselection);
            }
        }

        /// <summary>
        /// Raises a cancel or disconnect event and moves to the step its Response asks for.
        /// </summary>
        private void HandleEvent(EventHandler<SaveDeviceEventArgs> handler, SaveDevicePromptState promptState, SaveDevicePromptState forceState)
        {
            SaveDeviceEventArgs args = new SaveDeviceEventArgs();
            PrepareEventArgs(args);

            if (handler != null)
                handler(this, args);

            playerToPrompt = args.PlayerToPrompt;

            switch (args.Response)
            {
                case SaveDeviceEventResponse.Prompt:
                    state = promptState;
                    break;
                case SaveDeviceEventResponse.Force:
                    state = forceState;
                    break;
                default:
                    state = SaveDevicePromptState.None;
                    break;
            }
        }

        private void ReselectPromptCallback(IAsyncResult result)
        {
            int? choice = Guide.EndShowMessageBox(result);

            SaveDevicePromptEventArgs args = new SaveDevicePromptEventArgs();
            args.ShowDeviceSelector = choice.HasValue && choice.Value == 0;

            if (DeviceReselectPromptClosed != null)
                DeviceReselectPromptClosed(this, args);

            if (args.ShowDeviceSelector)
                state = SaveDevicePromptState.ShowSelector;
        }

        private void ForcePromptCallback(IAsyncResult result)
        {
            Guide.EndShowMessageBox(result);
            state = SaveDevicePromptState.ShowSelector;
        }

        #endregion

        #region File Operations

        /// <summary>
        /// Writes a file through the save action; false when there is no device or the write
        /// failed.
        /// </summary>
        public bool Save(string fileName, SaveAction saveAction)
        {
            return WithFile(fileName, path =>
            {
                using (StreamWriter writer = new StreamWriter(File.Create(path)))
                {
                    saveAction(writer);
                }
            });
        }

        /// <summary>
        /// Reads a file through the load action; false when there is no device or file, or the
        /// read failed.
        /// </summary>
        public bool Load(string fileName, LoadAction loadAction)
        {
            return WithFile(fileName, path =>
            {
                using (StreamReader reader = new StreamReader(File.OpenRead(path)))
                {
                    loadAction(reader);
                }
            });
        }

        /// <summary>
        /// Deletes a file; false when there is no device or file, or it could not be deleted.
        /// </summary>
        public bool Delete(string fileName)
        {
            return WithFile(fileName, path =>
            {
                if (!File.Exists(path))
                    throw new FileNotFoundException(null, path);
                File.Delete(path);
            });
        }

        /// <summary>
        /// Whether the file is in the container.
        /// </summary>
        public bool FileExists(string fileName)
        {
            bool exists = false;
            WithFile(fileName, path => exists = File.Exists(path));
            return exists;
        }

        /// <summary>
        /// Runs an action on the path of a file in the container; false when there is no device
        /// or the action failed.
        /// </summary>
        private bool WithFile(string fileName, Action<string> action)
        {
            if (storageDevice == null || !storageDevice.IsConnected)
                return false;

            try
            {
                using (StorageContainer container = storageDevice.OpenContainer(storageContainerName))
                {
                    action(Path.Combine(container.Path, fileName));
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException || e is XmlException)
            {
                return false;
            }
        }

        #endregion
    }


}
