#region File Description
//-----------------------------------------------------------------------------
// MainMenuScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The main menu is the first thing displayed after the title, over the
    /// background screen and its leaderboard.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Fields

        Texture2D[] allTextures;

        Vector2 position;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen(Texture2D[] textures)
            : base("")
        {
            IsPopup = false;

            // Store the textures for use as BG for other Menus
            allTextures = textures;

            position = new Vector2(0, 0);

            // Create our menu entries.
            MenuEntry playMenuEntry = new MenuEntry(allTextures[0], allTextures[1], position);
            MenuEntry optionsMenuEntry = new MenuEntry(allTextures[0], allTextures[2], position);
            MenuEntry creditsMenuEntry = new MenuEntry(allTextures[0], allTextures[3], position);
            MenuEntry exitMenuEntry = new MenuEntry(allTextures[0], allTextures[4], position);

            // Hook up menu event handlers.
            playMenuEntry.Selected += PlaySelected;
            optionsMenuEntry.Selected += OptionsSelected;
            creditsMenuEntry.Selected += CreditsSelected;
            exitMenuEntry.Selected += ExitSelected;

            // Add entries to the menu.
            MenuEntries.Add(playMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(exitMenuEntry);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Play menu entry is selected.
        /// </summary>
        void PlaySelected(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.IsDifficultySelect = true;
            ScreenManager.AddScreen(new DifficultySelectScreen(allTextures), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsSelected(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.IsOptionsSelect = true;
            GlobalClass.IsBGSwap = true;
            ScreenManager.AddScreen(new OptionsMenuScreen(allTextures), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Credits menu entry is selected.
        /// </summary>
        void CreditsSelected(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.IsCreditsSelect = true;
            GlobalClass.IsBGSwap = true;
            ScreenManager.AddScreen(new CreditsMenuScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Exit menu entry is selected.
        /// </summary>
        void ExitSelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// The main menu stays: there is nothing beneath it to go back to.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }

        #endregion

        #region Update

        /// <summary>
        /// Once the options or credits screen has gone and the main menu is on
        /// top again, their backgrounds go too.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            if (!otherScreenHasFocus)
            {
                GlobalClass.IsOptionsSelect = false;
                GlobalClass.IsCreditsSelect = false;
                GlobalClass.IsBGSwap = false;
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        #endregion
    }
}
