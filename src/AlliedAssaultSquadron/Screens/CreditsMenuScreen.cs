using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The credits menu screen is brought up over the top of the main menu
    /// screen.
    /// </summary>
    class CreditsMenuScreen : MenuScreen
    {
        #region Fields

        MenuEntry creditsMenuEntry;

        #endregion

        #region Initialization


        ///<summary>
        /// Constructor.
        /// </summary>
        public CreditsMenuScreen()
            : base("")
        {
            // Create the credits menu entry.
            creditsMenuEntry = new MenuEntry("");
            // The handler is empty, so selecting the entry currently does nothing and the screen
            // stays open.
            creditsMenuEntry.Selected += CreditsEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(creditsMenuEntry);
        }

        #endregion

        #region Handle Input

        void CreditsEntrySelected(object sender, PlayerIndexEventArgs e)
        {
        }

        #endregion
    }
}
