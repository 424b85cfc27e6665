// Stands in for the Xbox 360's gamer services (Xbox LIVE profiles): the players signed in
// on the machine and their gamertags. There is no sign-in service here, so nobody is ever
// signed in and the game names its players "Player 1" to "Player 4" itself.
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A player signed in to a profile on this machine.
    /// </summary>
    public class SignedInGamer
    {
        #region Fields

        static readonly ReadOnlyCollection<SignedInGamer> signedInGamers =
            new ReadOnlyCollection<SignedInGamer>(new SignedInGamer[0]);

        #endregion

        #region Properties

        /// <summary>
        /// The players signed in now: none, as there is no sign-in service.
        /// </summary>
        public static ReadOnlyCollection<SignedInGamer> SignedInGamers
        {
            get { return signedInGamers; }
        }

        /// <summary>
        /// The controller the player signed in with.
        /// </summary>
        public PlayerIndex PlayerIndex { get; }

        /// <summary>
        /// The name of the player's profile.
        /// </summary>
        public string Gamertag { get; }

        #endregion

        #region Initialization

        /// <summary>
        /// Only the sign-in service makes gamers, and there is none.
        /// </summary>
        SignedInGamer()
        {
        }

        #endregion
    }
}
