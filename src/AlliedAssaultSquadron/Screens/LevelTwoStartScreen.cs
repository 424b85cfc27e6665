using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Title card for level two. Constructing it makes level two current. Its only entry starts
    /// gameplay.
    /// </summary>
    class LevelTwoStartScreen : MenuScreen
    {
        Texture2D[] allTextures;

        #region Initialization
        public LevelTwoStartScreen(Texture2D[] textures)
            : base("Level 2: The War Factory")
        {
            IsPopup = false;
            GlobalClass.IsMenuOpen = true;

            allTextures = textures;

            GlobalClass.IsLevelTwoStart = true;
            GlobalClass.IsLevelTwo = true;
            // Set in the constructor, so the level switches as soon as the end screen builds this
            // screen.
            GlobalClass.CurrentLevel = Level.levelTwo;

            // Create our menu entry
            MenuEntry ContinueToGameMenuEntry = new MenuEntry("");

            // Hook up menu event handlers.
            ContinueToGameMenuEntry.Selected += ContinueToGame;

            // Add entry to the menu.
            MenuEntries.Add(ContinueToGameMenuEntry);
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when a menu entry is selected.
        /// </summary>
        void ContinueToGame(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.IsMenuOpen = false;
            // Only the start flag is cleared. IsLevelTwo stays set during gameplay.
            GlobalClass.IsLevelTwoStart = false;

            ExitScreen();

            // Create the gameplay screen and add it to the
            // screen manager through the loading screen.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen(allTextures));
        }

        /// <summary>
        /// Cancelling does nothing on the level start screen.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }

        #endregion
    }
}
