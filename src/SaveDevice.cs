using System.IO;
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


}
