// Stands in for the Xbox 360's storage API: the storage device (hard drive or memory unit)
// the player chose. The game only keeps a slot of this type; its saves go through the
// save-game library (EasyStorage) instead.

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// A storage device chosen by the player. None is ever handed out here.
    /// </summary>
    public sealed class StorageDevice
    {
        #region Initialization

        StorageDevice()
        {
        }

        #endregion
    }
}
