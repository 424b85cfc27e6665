// Stands in for EasyStorage, the save-game library the game used on the Xbox 360:
// the storage device shared by every player of the machine (the console's shared storage).
// Here it is a folder for the game in the user's local application data, which on Linux is
// $XDG_DATA_HOME, or ~/.local/share when that variable is not set.
using System;
using System.IO;

namespace EasyStorage
{
    /// <summary>
    /// A save device whose files every player shares.
    /// </summary>
    public class SharedSaveDevice : SaveDevice
    {
        #region Fields

        /// <summary>
        /// The game's folder in the user's local application data.
        /// </summary>
        const string GameFolderName = "AlliedAssaultSquadron";

        #endregion

        #region Device Choice

        protected override string GetStorageFolder()
        {
            string localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                                                         Environment.SpecialFolderOption.Create);
            return Path.Combine(localData, GameFolderName);
        }

        #endregion
    }
}
