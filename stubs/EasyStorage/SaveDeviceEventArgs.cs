// Stands in for EasyStorage, the save-game library the game used on the Xbox 360:
// what a handler answers when the choice of a storage device fails or the device goes away.
using System;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    /// <summary>
    /// What the save device does after a failed choice or a lost device.
    /// </summary>
    public enum SaveDeviceEventResponse
    {
        /// <summary>Leave the game without a device.</summary>
        Nothing,

        /// <summary>Ask the player whether to choose a device again.</summary>
        Prompt,

        /// <summary>Make the player choose a device again.</summary>
        Force
    }

    /// <summary>
    /// Carries the handler's answer to a failed choice or a lost device.
    /// </summary>
    public class SaveDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// What the save device should do next.
        /// </summary>
        public SaveDeviceEventResponse Response { get; set; }

        /// <summary>
        /// The player who is asked to choose a device again.
        /// </summary>
        public PlayerIndex PlayerToPrompt { get; set; }
    }
}
