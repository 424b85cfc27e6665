// Stands in for EasyStorage, the save-game library the game used on the Xbox 360:
// what the game's save code (SaveGame) needs from the storage device it was given.

namespace EasyStorage
{
    /// <summary>
    /// A storage device the game saves to and loads from, once one has been chosen.
    /// </summary>
    public interface IAsyncSaveDevice
    {
        /// <summary>
        /// True once a device has been chosen and files can be read and written.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Tells whether a file is in the given container.
        /// </summary>
        bool FileExists(string containerName, string fileName);

        /// <summary>
        /// Opens a file of the given container for reading and hands it to the action.
        /// </summary>
        void Load(string containerName, string fileName, FileAction loadAction);

        /// <summary>
        /// Creates or replaces a file of the given container with what the action writes.
        /// </summary>
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
    }
}
