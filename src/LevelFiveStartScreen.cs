#region File Description
//-----------------------------------------------------------------------------
// LevelFiveStartScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using System.IO;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Start screen for level five with a single entry that loads gameplay; cancel is ignored.
    /// </summary>
    class LevelFiveStartScreen : MenuScreen
    {
        #region Fields

        Texture2D[] allTextures;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public LevelFiveStartScreen(Texture2D[] textures) : base("Level 5: Endgame")
        {
            IsPopup = false;
            GlobalClass.IsMenuOpen = true;
            allTextures = textures;
            // GameOverScreen's restart switches on CurrentLevel, so setting levelFive here is what
            // brings a restart back to this screen.
            GlobalClass.IsLevelFiveStart = true;
            GlobalClass.IsLevelFive = true;
            GlobalClass.CurrentLevel = Level.levelFive;

            // Create our menu entries.
            MenuEntry continueGameMenuEntry = new MenuEntry("");


            // Hook up menu event handlers.
            continueGameMenuEntry.Selected += ContinueToGame;


            // Add entries to the menu.
            MenuEntries.Add(continueGameMenuEntry);
        }

        #region Handle Input
        
        /// <summary>
        /// Event handler for when the continue menu entry is selected.
        /// </summary>
        void ContinueToGame(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.IsMenuOpen = false;
            // IsLevelFiveStart is cleared, but IsLevelFive stays set for the gameplay that
            // follows.
            GlobalClass.IsLevelFiveStart = false;
            ExitScreen();
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen(allTextures));

        }

        /// <summary>
        /// Cancelling does nothing on the level start screen.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
         }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the level start menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

        }

        #endregion
    }
}
