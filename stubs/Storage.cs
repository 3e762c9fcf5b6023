// Replacement for Microsoft.Xna.Framework.Storage, which MonoGame does not have: one storage
// device, always there when its folder on this machine can be made, whose containers are real
// folders of files.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The one storage device: a folder on this machine.
    /// </summary>
    public sealed class StorageDevice
    {
        /// <summary>
        /// The folder the device keeps its containers in.
        /// </summary>
        internal static string RootPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "SavedGames");

        /// <summary>
        /// True while the device's folder exists or can be made.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    Directory.CreateDirectory(RootPath);
                    return true;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Opens the container of that name, making its folder when it is new.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            string path = Path.Combine(RootPath, titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(path);
        }
    }

    /// <summary>
    /// A container: the folder of one title's files.
    /// </summary>
    public sealed class StorageContainer : IDisposable
    {
        internal StorageContainer(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The folder that holds the container's files.
        /// </summary>
        public string Path { get; private set; }

        public void Dispose()
        {
        }
    }
}
