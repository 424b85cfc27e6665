// Stands in for EasyStorage, the save-game library the game used on the Xbox 360:
// the base of its storage devices. On the console the player picked a hard drive or a memory
// unit; here the only storage is the disk, so choosing a device always succeeds, on the
// component's next update, and each container is a folder and each save file a file in it.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    /// <summary>
    /// A game component that chooses a storage device when asked and then reads and
    /// writes the game's save files on it.
    /// </summary>
    public abstract class SaveDevice : IGameComponent, IUpdateable, IAsyncSaveDevice
    {
        #region Fields

        bool enabled = true;
        int updateOrder;
        bool deviceRequested;
        string storageFolder;

        #endregion

        #region Events

        /// <summary>Raised by the update that follows PromptForDevice, with the device as sender.</summary>
        public event EventHandler<EventArgs> DeviceSelected;

#pragma warning disable 0067 // there is only the disk: the choice is never cancelled, the disk never removed
        /// <summary>Raised when the player backs out of choosing a device.</summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;

        /// <summary>Raised when the chosen device is removed.</summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
#pragma warning restore 0067

        public event EventHandler<EventArgs> EnabledChanged;
        public event EventHandler<EventArgs> UpdateOrderChanged;

        #endregion

        #region Properties

        /// <summary>
        /// True once a device has been chosen.
        /// </summary>
        public bool IsReady
        {
            get { return storageFolder != null; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    EnabledChanged?.Invoke(this, EventArgs.Empty);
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
                    UpdateOrderChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Device Choice

        /// <summary>
        /// The folder this kind of device keeps its containers in.
        /// </summary>
        protected abstract string GetStorageFolder();

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Asks for a device; it is chosen on the next update, which raises DeviceSelected.
        /// </summary>
        public void PromptForDevice()
        {
            deviceRequested = true;
        }

        public virtual void Update(GameTime gameTime)
        {
            if (!deviceRequested)
            {
                return;
            }

            deviceRequested = false;
            storageFolder = GetStorageFolder();
            DeviceSelected?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Files

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(GetFilePath(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (FileStream stream = new FileStream(GetFilePath(containerName, fileName), FileMode.Open, FileAccess.Read))
            {
                loadAction(stream);
            }
        }

        /// <summary>
        /// Writes the file, at once.
        /// </summary>
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            string path = GetFilePath(containerName, fileName);

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                saveAction(stream);
            }
        }

        /// <summary>
        /// The path of a file in a container of the chosen device.
        /// </summary>
        string GetFilePath(string containerName, string fileName)
        {
            return Path.Combine(storageFolder, containerName, fileName);
        }

        #endregion
    }
}
