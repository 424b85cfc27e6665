using System;
using Microsoft.Xna.Framework;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Custom event argument which includes the player index.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Assigned only in the constructor and exposed through a getter alone, so every handler of
        /// one raised event reads the same index.
        /// </summary>
        PlayerIndex playerIndex;

        #endregion

        #region Public Method
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets the player index.
        /// </summary>
        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }


        #endregion

    }
}
