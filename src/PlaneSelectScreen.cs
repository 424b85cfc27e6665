#region File Description
//-----------------------------------------------------------------------------
// PlaneSelectScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Menu of six plane entries. Choosing an entry stores that plane number for the player who
    /// chose it. If no game has started it then moves on to level one; otherwise it raises the
    /// GlobalClass exit flag and leaves.
    /// </summary>
    class PlaneSelectScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// The shared texture array: index 0 is passed to every entry, 6 to 12 supply the plane
        /// images, and the array is handed on to the level one start screen.
        /// </summary>
        Texture2D[] allTextures;
        /// <summary>
        /// Vector2.Zero, used for every entry.
        /// </summary>
        Vector2 position;

        #endregion

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public PlaneSelectScreen(Texture2D[] textures)
            : base("")
        {
            // Not a popup, unlike the game-over screen.
            IsPopup = false;
            GlobalClass.IsMenuOpen = true;
            allTextures = textures;
            position = new Vector2(0, 0);

            // Create our menu entries.
            MenuEntry planeZeroEntry = new MenuEntry(allTextures[0], allTextures[6], position);
            // Plane n uses texture 6 + n, so entry position, texture index and plane number stay
            // in step: entry 3 shows texture 9 and stores plane 3.
            MenuEntry planeOneEntry = new MenuEntry(allTextures[0], allTextures[7], position);
            MenuEntry planeTwoEntry = new MenuEntry(allTextures[0], allTextures[8], position);
            MenuEntry planeThreeEntry = new MenuEntry(allTextures[0], allTextures[9], position);
            MenuEntry planeFourEntry = new MenuEntry(allTextures[0], allTextures[10], position);
            MenuEntry planeFiveEntry = new MenuEntry(allTextures[0], allTextures[11], position);
            // Data may be null, and in that case the locked texture 11 stays for the last entry.
            if (GlobalClass.Data != null)
            {
                if (GlobalClass.Data.PlaneUnlocked)
                {
                    // Swapped in before the Selected handlers are attached, so the replacement
                    // entry is the one that receives PlaneFiveSelected.
                    planeFiveEntry = new MenuEntry(allTextures[0], allTextures[12], position);
                }
            }

            // Hook up menu event handlers.
            planeZeroEntry.Selected += PlaneZeroSelected;
            planeOneEntry.Selected += PlaneOneSelected;
            planeTwoEntry.Selected += PlaneTwoSelected;
            planeThreeEntry.Selected += PlaneThreeSelected;
            planeFourEntry.Selected += PlaneFourSelected;
            // The last entry is hooked whether locked or not; PlaneFiveSelected repeats the unlock
            // check itself.
            planeFiveEntry.Selected += PlaneFiveSelected;


            // Add entries to the menu.
            MenuEntries.Add(planeZeroEntry);
            MenuEntries.Add(planeOneEntry);
            MenuEntries.Add(planeTwoEntry);
            MenuEntries.Add(planeThreeEntry);
            MenuEntries.Add(planeFourEntry);
            // Adding order fixes menu order, so the entry index matches the plane number stored by
            // its handler.
            MenuEntries.Add(planeFiveEntry);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when Plane Zero is selected.
        /// </summary>
        void PlaneZeroSelected(object sender, PlayerIndexEventArgs e)
        {
            // Each player index writes its own plane field; for example, player Two choosing this
            // entry sets PTwoPlaneNumber to 0, and the other players' choices are left alone.
            if (e.PlayerIndex == PlayerIndex.One)
            {
                GlobalClass.POnePlaneNumber = 0;
            }
            else if (e.PlayerIndex == PlayerIndex.Two)
            {
                GlobalClass.PTwoPlaneNumber = 0;
            }
            else if (e.PlayerIndex == PlayerIndex.Three)
            {
                GlobalClass.PThreePlaneNumber = 0;
            }
            else if (e.PlayerIndex == PlayerIndex.Four)
            {
                GlobalClass.PFourPlaneNumber = 0;
            }
            GlobalClass.IsMenuOpen = false;
            // Before a game starts, choosing a plane leads on to level one. During a game it only
            // raises ShouldExit and closes this screen, so nothing new is pushed.
            if (!GlobalClass.IsGameStarted)
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.CurrentLevel = Level.levelOne;
                ExitScreen();
                // The start screen is added with this screen's ControllingPlayer, not with the
                // index of the player who made the selection.
                ScreenManager.AddScreen(new LevelOneStartScreen(allTextures), ControllingPlayer);
            }
            else
            {
                GlobalClass.IsPlaneSelect = false;
                // ShouldExit is only set here; this screen never reads it.
                GlobalClass.ShouldExit = true;
                ExitScreen();
            }
        }

        /// <summary>
        /// Event handler for when Plane One is selected.
        /// </summary>
        void PlaneOneSelected(object sender, PlayerIndexEventArgs e)
        {
            // Same mapping as plane zero, storing 1 in the selecting player's field.
            if (e.PlayerIndex == PlayerIndex.One)
            {
                GlobalClass.POnePlaneNumber = 1;
            }
            else if (e.PlayerIndex == PlayerIndex.Two)
            {
                GlobalClass.PTwoPlaneNumber = 1;
            }
            else if (e.PlayerIndex == PlayerIndex.Three)
            {
                GlobalClass.PThreePlaneNumber = 1;
            }
            else if (e.PlayerIndex == PlayerIndex.Four)
            {
                GlobalClass.PFourPlaneNumber = 1;
            }
            GlobalClass.IsMenuOpen = false;
            // The new-game and mid-game branches are the same as in PlaneZeroSelected.
            if (!GlobalClass.IsGameStarted)
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.CurrentLevel = Level.levelOne;
                ExitScreen();
                ScreenManager.AddScreen(new LevelOneStartScreen(allTextures), ControllingPlayer);
            }
            else
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.ShouldExit = true;
                ExitScreen();
            }
        }

        /// <summary>
        /// Event handler for when Plane Two is selected.
        /// </summary>
        void PlaneTwoSelected(object sender, PlayerIndexEventArgs e)
        {
            // Stores 2 for whichever of the four players made the choice.
            if (e.PlayerIndex == PlayerIndex.One)
            {
                GlobalClass.POnePlaneNumber = 2;
            }
            else if (e.PlayerIndex == PlayerIndex.Two)
            {
                GlobalClass.PTwoPlaneNumber = 2;
            }
            else if (e.PlayerIndex == PlayerIndex.Three)
            {
                GlobalClass.PThreePlaneNumber = 2;
            }
            else if (e.PlayerIndex == PlayerIndex.Four)
            {
                GlobalClass.PFourPlaneNumber = 2;
            }
            GlobalClass.IsMenuOpen = false;
            // A new game also sets CurrentLevel to levelOne before its start screen is pushed.
            if (!GlobalClass.IsGameStarted)
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.CurrentLevel = Level.levelOne;
                ExitScreen();
                ScreenManager.AddScreen(new LevelOneStartScreen(allTextures), ControllingPlayer);
            }
            else
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.ShouldExit = true;
                ExitScreen();
            }
        }

        /// <summary>
        /// Event handler for when Plane Three is selected.
        /// </summary>
        void PlaneThreeSelected(object sender, PlayerIndexEventArgs e)
        {
            // Stores 3 for the selecting player.
            if (e.PlayerIndex == PlayerIndex.One)
            {
                GlobalClass.POnePlaneNumber = 3;
            }
            else if (e.PlayerIndex == PlayerIndex.Two)
            {
                GlobalClass.PTwoPlaneNumber = 3;
            }
            else if (e.PlayerIndex == PlayerIndex.Three)
            {
                GlobalClass.PThreePlaneNumber = 3;
            }
            else if (e.PlayerIndex == PlayerIndex.Four)
            {
                GlobalClass.PFourPlaneNumber = 3;
            }
            GlobalClass.IsMenuOpen = false;
            // In both branches plane selection is cleared before the screen exits.
            if (!GlobalClass.IsGameStarted)
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.CurrentLevel = Level.levelOne;
                ExitScreen();
                ScreenManager.AddScreen(new LevelOneStartScreen(allTextures), ControllingPlayer);
            }
            else
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.ShouldExit = true;
                ExitScreen();
            }
        }

        /// <summary>
        /// Event handler for when Plane Four is selected.
        /// </summary>
        void PlaneFourSelected(object sender, PlayerIndexEventArgs e)
        {
            // Stores 4 for the selecting player.
            if (e.PlayerIndex == PlayerIndex.One)
            {
                GlobalClass.POnePlaneNumber = 4;
            }
            else if (e.PlayerIndex == PlayerIndex.Two)
            {
                GlobalClass.PTwoPlaneNumber = 4;
            }
            else if (e.PlayerIndex == PlayerIndex.Three)
            {
                GlobalClass.PThreePlaneNumber = 4;
            }
            else if (e.PlayerIndex == PlayerIndex.Four)
            {
                GlobalClass.PFourPlaneNumber = 4;
            }
            GlobalClass.IsMenuOpen = false;
            // Same branching as the other handlers: level one start screen, or ShouldExit during a
            // game.
            if (!GlobalClass.IsGameStarted)
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.CurrentLevel = Level.levelOne;
                ExitScreen();
                ScreenManager.AddScreen(new LevelOneStartScreen(allTextures), ControllingPlayer);
            }
            else
            {
                GlobalClass.IsPlaneSelect = false;
                GlobalClass.ShouldExit = true;
                ExitScreen();
            }
        }

        /// <summary>
        /// Event handler for when Plane Five is selected.
        /// </summary>
        void PlaneFiveSelected(object sender, PlayerIndexEventArgs e)
        {
            // Same unlock test as the constructor, so the entry's picture and its behaviour agree.
            // While locked, choosing it does nothing: no plane is stored, every flag keeps its
            // value, and the screen stays open.
            if (GlobalClass.Data != null && GlobalClass.Data.PlaneUnlocked)
            {
                if (e.PlayerIndex == PlayerIndex.One)
                {
                    GlobalClass.POnePlaneNumber = 5;
                }
                else if (e.PlayerIndex == PlayerIndex.Two)
                {
                    GlobalClass.PTwoPlaneNumber = 5;
                }
                else if (e.PlayerIndex == PlayerIndex.Three)
                {
                    GlobalClass.PThreePlaneNumber = 5;
                }
                else if (e.PlayerIndex == PlayerIndex.Four)
                {
                    GlobalClass.PFourPlaneNumber = 5;
                }
                // Cleared only inside the unlocked branch, so the menu flag stays set after a
                // locked selection.
                GlobalClass.IsMenuOpen = false;
                if (!GlobalClass.IsGameStarted)
                {
                    GlobalClass.IsPlaneSelect = false;
                    GlobalClass.CurrentLevel = Level.levelOne;
                    ExitScreen();
                    ScreenManager.AddScreen(new LevelOneStartScreen(allTextures), ControllingPlayer);
                }
                else
                {
                    GlobalClass.IsPlaneSelect = false;
                    // During a game an unlocked plane five leaves the same way as the other
                    // planes.
                    GlobalClass.ShouldExit = true;
                    ExitScreen();
                }
            }
        }

        /// <summary>
        /// When the user cancels, leave plane selection and remove this screen.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Cancelling clears both flags but neither sets ShouldExit nor pushes level one, so
            // the player returns to whatever screen lies beneath.
            GlobalClass.IsMenuOpen = false;
            GlobalClass.IsPlaneSelect = false;
            // RemoveScreen drops the screen at once, skipping the transition-off that ExitScreen
            // would run when TransitionOffTime is not zero.
            ScreenManager.RemoveScreen(this);
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the plane menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The entries are drawn only by the base menu; this screen draws nothing of its own.
            base.Draw(gameTime);
        }

        #endregion
    }
}
