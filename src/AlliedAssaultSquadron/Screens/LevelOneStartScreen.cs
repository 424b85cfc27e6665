using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Title screen shown before level one. Its single entry starts or resumes play. Cancel only
    /// closes it while no game has started.
    /// </summary>
    class LevelOneStartScreen : MenuScreen
    {
        Texture2D[] allTextures;

        #region Initialization
        public LevelOneStartScreen(Texture2D[] textures)
            : base("Level 1: The Mighty Zeppelin")
        {
            IsPopup = false;
            // These global flags are raised as soon as the screen is built. Each exit path below
            // clears the ones it owns.
            GlobalClass.IsMenuOpen = true;

            allTextures = textures;

            GlobalClass.IsLevelOneStart = true;
            GlobalClass.IsLevelOne = true;
            GlobalClass.CurrentLevel = Level.levelOne;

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
            // This is the player starting a brand new game.
            if (!GlobalClass.IsGameStarted)
            {
                // Marking the game as started means a later visit takes the else branch and cancel
                // is ignored.
                GlobalClass.IsGameStarted = true;
                GlobalClass.IsMenuOpen = false;
                GlobalClass.IsLevelOneStart = false;
                


                ExitScreen();
                // Create the gameplay screen and add it to the
                // screen manager through the loading screen.
                LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                                   new GameplayScreen(allTextures));
            }
            else
            {

                GlobalClass.IsMenuOpen = false;
                GlobalClass.IsLevelOneStart = false;


                LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                                   new GameplayScreen(allTextures));
                ExitScreen();

            }
        }


        #endregion

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Once a game has started, cancel does nothing, so the screen can only be left through
            // its entry.
            if (!GlobalClass.IsGameStarted)
            {

                GlobalClass.IsLevelOneStart = false;
                GlobalClass.IsMenuOpen = false;
                GlobalClass.IsPlaneSelect = false;

                
                ExitScreen();
            }
        }
        #region Draw

        /// <summary>
        /// Draws the LevelOneStartScreen overlay screen over the top of the game.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            base.Draw(gameTime);

        }


        #endregion
    }
}
