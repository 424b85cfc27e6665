using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Title card for level three. Constructing it makes level three current. Its only entry starts
    /// gameplay.
    /// </summary>
    class LevelThreeStartScreen : MenuScreen
    {
        Texture2D[] allTextures;

        #region Initialization
        public LevelThreeStartScreen(Texture2D[] textures)
            : base("Level 3: Monte Cassino")
        {
            IsPopup = false;
            GlobalClass.IsMenuOpen = true;

            allTextures = textures;

            GlobalClass.IsLevelThreeStart = true;
            GlobalClass.IsLevelThree = true;
            // Set in the constructor, so the level switches as soon as the end screen builds this
            // screen.
            GlobalClass.CurrentLevel = Level.levelThree;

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
            // Only the start flag is cleared. IsLevelThree stays set during gameplay.
            GlobalClass.IsLevelThreeStart = false;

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
