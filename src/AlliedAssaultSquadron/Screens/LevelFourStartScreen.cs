using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Title card for level four. Constructing it switches the global level state to level four,
    /// and its single entry hands over to gameplay through the loading screen.
    /// </summary>
    class LevelFourStartScreen : MenuScreen
    {
        Texture2D[] allTextures;

        #region Initialization
        /// <summary>
        /// The entry is given empty text, so the title is the only visible text. Selecting the
        /// entry continues to the game.
        /// </summary>
        public LevelFourStartScreen(Texture2D[] textures)
            : base("Level 4: Pride of the Fatherland")
        {
            IsPopup = false;
            GlobalClass.IsMenuOpen = true;

            allTextures = textures;

            // These are set in the constructor, so building the screen is enough to make level
            // four current. This happens before the background that is loaded alongside it is
            // added.
            GlobalClass.IsLevelFourStart = true;
            GlobalClass.IsLevelFour = true;
            GlobalClass.CurrentLevel = Level.levelFour;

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
            // Only the start flag is cleared. IsLevelFour stays set for the gameplay that follows.
            GlobalClass.IsLevelFourStart = false;

            ExitScreen();

            // Create the gameplay screen and add it to the
            // screen manager through the loading screen.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen(allTextures));
        }


        #endregion

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            //We don't want to quit game from this screen as it
            //is hidden to the player and will lead to a program crash
        }
        #region Draw

        /// <summary>
        /// Draws the Level Four Start Screen overlay screen over the top of the game.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            base.Draw(gameTime);

        }


        #endregion
    }
}
