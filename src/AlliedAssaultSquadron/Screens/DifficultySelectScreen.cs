using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The difficulty select menu, which leads on to the plane select menu.
    /// </summary>
    class DifficultySelectScreen : MenuScreen
    {
        /// <summary>
        /// The same array is handed on to the plane select screen, so it must stay intact.
        /// </summary>
        Texture2D[] allTextures;

        Vector2 position;

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public DifficultySelectScreen(Texture2D[] textures) : base(" ")
        {
            // Not a popup, so screens beneath are treated as covered while this menu is shown.
            IsPopup = false;

            GlobalClass.IsMenuOpen = true;

            // Store the textures for use as BG for other Menus
            allTextures = textures;

            // Every entry shares one position; placement comes from the entry textures themselves.
            position = new Vector2(0, 0);

            // Create out menu entries
            MenuEntry easyMenuEntry = new MenuEntry(allTextures[0], allTextures[32], position);
            // Indices 32 to 34 hold the three difficulty labels, so the array needs at least 35
            // entries.
            MenuEntry mediumMenuEntry = new MenuEntry(allTextures[0], allTextures[33], position);
            MenuEntry hardMenuEntry = new MenuEntry(allTextures[0], allTextures[34], position);

            //==============================================================================
            //           TIE EACH MENU ENTRY TO A HANDLER
            //==============================================================================

            easyMenuEntry.Selected += EasySelected;
            mediumMenuEntry.Selected += NormalSelected;
            hardMenuEntry.Selected += HardSelected;

            //==============================================================================
            //           ADD ENTRIES TO THE MENU    
            //==============================================================================
            MenuEntries.Add(easyMenuEntry);
            MenuEntries.Add(mediumMenuEntry);
            MenuEntries.Add(hardMenuEntry);
        }


        //==============================================================================
        //           MENU SELECTED
        //==============================================================================
        // Handler for when the Easy menu option is selected
        void EasySelected(object sender, PlayerIndexEventArgs e)
        {
            // Difficulty is stored as 0, 1 or 2 for easy, normal and hard.
            GlobalClass.GameDifficultySetting = 0;
            GlobalClass.IsMenuOpen = false;
            // Clearing the flag stops BackgroundScreen drawing the difficulty image; setting
            // IsPlaneSelect makes it switch to the plane select image instead.
            GlobalClass.IsDifficultySelect = false;

            GlobalClass.IsPlaneSelect = true;
            // The next screen is added before this one exits, so the stack is never left without a
            // menu.
            ScreenManager.AddScreen(new PlaneSelectScreen(allTextures), e.PlayerIndex);
            ExitScreen();

        }

        // Handler for when the Normal menu option is selected
        void NormalSelected(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.GameDifficultySetting = 1;
            GlobalClass.IsMenuOpen = false;
            GlobalClass.IsDifficultySelect = false;

            GlobalClass.IsPlaneSelect = true;
            ScreenManager.AddScreen(new PlaneSelectScreen(allTextures), e.PlayerIndex);
            ExitScreen();

        }

        // Handler for when the Hard menu option is selected
        void HardSelected(object sender, PlayerIndexEventArgs e)
        {
            GlobalClass.GameDifficultySetting = 2;
            GlobalClass.IsMenuOpen = false;
            GlobalClass.IsDifficultySelect = false;

            GlobalClass.IsPlaneSelect = true;
            ScreenManager.AddScreen(new PlaneSelectScreen(allTextures), e.PlayerIndex);
            ExitScreen();

        }

        //==============================================================================
        //           POPUPS
        //==============================================================================

        /// <summary>
        /// Respond to Back Button being pressed.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Clearing both flags returns BackgroundScreen to the main menu image and leaderboard.
            GlobalClass.IsMenuOpen = false;
            GlobalClass.IsDifficultySelect = false;
            ScreenManager.RemoveScreen(this);

        }

        #region Draw

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
        #endregion

    }
}
