#region File Description
//-----------------------------------------------------------------------------
// OptionsMenuScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The options screen is brought up over the top of the main menu
    /// screen, and turns the sound on and off. The background screen
    /// shows which it is, and stops or restarts the music.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptionsMenuScreen(Texture2D[] textures)
            : base("")
        {
            // Create our menu entry.
            MenuEntry soundMenuEntry = new MenuEntry(textures[0], textures[13], Vector2.Zero);

            // Hook up menu event handlers.
            soundMenuEntry.Selected += SoundEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(soundMenuEntry);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Sound menu entry is selected.
        /// </summary>
        void SoundEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.IsSoundPlaying = !GlobalClass.IsSoundPlaying;
        }

        #endregion
    }
}
