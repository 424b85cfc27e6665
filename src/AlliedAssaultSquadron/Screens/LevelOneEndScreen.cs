using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The end screen of every level, shown over the background screen's
    /// mission end art. It leads on to the next level's start screen, and
    /// after the last level back to the main menu.
    /// </summary>
    class LevelOneEndScreen : MenuScreen
    {
        Texture2D[] allTextures;

        #region Initialization
        /// <summary>
        /// The title is fixed at construction. It reads "Victory!" only if level six is already
        /// current when the screen is built.
        /// </summary>
        public LevelOneEndScreen(Texture2D[] textures)
            : base(GlobalClass.CurrentLevel == Level.levelSix ? "Victory!" : "Mission Complete")
        {
            IsPopup = false;
            GlobalClass.IsMenuOpen = true;

            allTextures = textures;

            // Create our menu entry
            MenuEntry ContinueMenuEntry = new MenuEntry("");

            // Hook up menu event handlers.
            ContinueMenuEntry.Selected += ContinueToNextLevel;

            // Add entry to the menu.
            MenuEntries.Add(ContinueMenuEntry);
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the continue entry is selected.
        /// </summary>
        void ContinueToNextLevel(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.IsMenuOpen = false;
            GlobalClass.IsLevelEnd = false;

            // The next level's start screen sets the current level, so it is
            // made before the background that loads that level's art.
            GameScreen nextScreen;

            // CurrentLevel still holds the level just finished here, because only the next start
            // screen changes it. Level six, or any value not listed, falls to the default case and
            // ends the run.
            switch (GlobalClass.CurrentLevel)
            {
                case Level.levelOne:
                    nextScreen = new LevelTwoStartScreen(allTextures);
                    break;
                case Level.levelTwo:
                    nextScreen = new LevelThreeStartScreen(allTextures);
                    break;
                case Level.levelThree:
                    nextScreen = new LevelFourStartScreen(allTextures);
                    break;
                case Level.levelFour:
                    nextScreen = new LevelFiveStartScreen(allTextures);
                    break;
                case Level.levelFive:
                    nextScreen = new LevelSixStartScreen(allTextures);
                    break;
                default:
                    // The war is won: this run is over.
                    GlobalClass.IsGameStarted = false;
                    GlobalClass.Player0_WasAlive = false;
                    GlobalClass.Player1_WasAlive = false;
                    GlobalClass.Player2_WasAlive = false;
                    GlobalClass.Player3_WasAlive = false;
                    GlobalClass.POneScore = 0;
                    GlobalClass.PTwoScore = 0;
                    GlobalClass.PThreeScore = 0;
                    GlobalClass.PFourScore = 0;
                    GlobalClass.AdjPScore = false;

                    nextScreen = new MainMenuScreen(allTextures);
                    break;
            }

            // Not slow, so no loading message is drawn. The background is listed first so that it
            // is added beneath the next screen.
            LoadingScreen.Load(ScreenManager, false, e.PlayerIndex, new BackgroundScreen(), nextScreen);
        }

        /// <summary>
        /// Cancelling does nothing on the level end screen.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }

        #endregion
    }
}
