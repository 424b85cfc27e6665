/*
 * Shows a popup pause menu over gameplay, laid out for whichever player paused. The constructor
 * calls UpdateOverlay to pick that player's textures and HUD positions, then builds the records,
 * resume and quit entries from them. Records and confirmed quit both build a SaveGameData from the
 * four player overlays and save it; quit also clears global game flags and loads the main menu.
 * Draw advances the logo, draws the overlay, pause image, HUD and logo in one sprite batch, then
 * lets the base class draw the entries on top.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameStateManagement;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The pause menu comes up over the top of the game,
    /// giving the player options to view records, resume or quit.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        /// <summary>
        /// Supplied by the caller rather than created here, so this screen draws with the gameplay
        /// screen's batch.
        /// </summary>
        SpriteBatch spriteBatch;

        Texture2D[] allTextures;

        /// <summary>
        /// Origin for the overlay, pause texture and every menu entry; the constructor sets it to
        /// Vector2.Zero and nothing changes it.
        /// </summary>
        Vector2 position;
        Vector2 recordsPosition;
        Vector2 rankPosition;

        /// <summary>
        /// The UI Overlay Object to transfer data over
        /// </summary>
        UIOverlay overlayObject;
        /// <summary>
        /// The four per-player overlays are read only when building save data; p1OverlayObject also
        /// supplies the gamertag, streak, kills, rank and plane unlock.
        /// </summary>
        UIOverlay p1OverlayObject;
        UIOverlay p2OverlayObject;
        UIOverlay p3OverlayObject;
        UIOverlay p4OverlayObject;

        /// <summary>
        /// pauseTexture is the same for every player; the other four are chosen per player by
        /// UpdateOverlay.
        /// </summary>
        Texture2D pauseTexture;
        Texture2D overlayTexture;
        Texture2D overlayRecordsTexture;
        Texture2D overlayResumeTexture;
        Texture2D overlayQuitTexture;

        Logo logo;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PauseMenuScreen(Texture2D[] textures, PlayerIndex playerIndex,ref UIOverlay theOverlayObject,UIOverlay p1Overlay, UIOverlay p2Overlay, UIOverlay p3Overlay, UIOverlay p4Overlay, SpriteBatch theSpriteBatch, 
            ContentManager content, Rectangle viewportRect, GameTime gameTime)
            : base("")
        {
            IsPopup = true;
            GlobalClass.IsMenuOpen = true;

            // Integer halves of the viewport plus a fixed offset; for a 1280x720 viewport this
            // gives (915, 585).
            Vector2 logoPos = new Vector2(viewportRect.Width / 2 + 275, viewportRect.Height / 2 + 225);

            logo = new Logo(content, logoPos, gameTime);

            allTextures = textures;
            pauseTexture = allTextures[15];
            spriteBatch = theSpriteBatch;
            overlayObject = theOverlayObject;
            p1OverlayObject = p1Overlay;
            p2OverlayObject = p2Overlay;
            p3OverlayObject = p3Overlay;
            p4OverlayObject = p4Overlay;

            position = Vector2.Zero;

            // Must run before the entries are built, because it assigns the overlay textures,
            // recordsPosition and rankPosition that the MenuEntry constructors receive; until then
            // they are null or zero.
            UpdateOverlay(playerIndex);

            // Create our menu entries.
            MenuEntry recordsMenuEntry = new MenuEntry(allTextures[0],overlayRecordsTexture, position, recordsPosition,overlayObject.uIFont,overlayObject.highscore,overlayObject.totalEnemiesKilled,
                overlayObject.largestKillStreak,overlayObject.rank,overlayObject.rankTexture,rankPosition);
            // Every entry shares allTextures[0] and the same origin; only the overlay texture
            // passed in tells them apart.
            MenuEntry resumeGameMenuEntry = new MenuEntry(allTextures[0],overlayResumeTexture, position);
            MenuEntry quitGameMenuEntry = new MenuEntry(allTextures[0],overlayQuitTexture, position);

            // Hook up menu event handlers.
            recordsMenuEntry.Selected += RecordsMenuEntrySelected;
            // Resume reuses the screen's cancel handling, so choosing it behaves like pressing
            // cancel.
            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(recordsMenuEntry);
            // Add order sets the menu order: records first, then resume, then quit.
            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

        /// <summary>
        /// Each case moves the shared overlayObject's HUD elements into that player's column and
        /// takes a block of four textures in the order overlay, quit, resume, records. For example,
        /// PlayerIndex.Two uses 20 for the overlay, 21 for quit, 22 for resume and 23 for records,
        /// and puts its tag at x 526. UILivesPosition is identical in all four cases.
        /// </summary>
        void UpdateOverlay(PlayerIndex playerIndex)
        {
            switch (playerIndex)
            {
                case PlayerIndex.One:
                    {
                        overlayObject.tagPosition = new Vector2(266.0f, 481.0f);
                        overlayObject.UILivesPosition = new Vector2(50.0f, 50.0f);
                        overlayObject.livesPosition = new Vector2(245.0f, 145f);
                        overlayObject.bombsPosition = new Vector2(163.0f, 502.0f);
                        overlayObject.scorePosition = new Vector2(285.0f, 502.0f);
                        overlayObject.multiplierPosition = new Vector2(229.0f, 474.0f);

                        overlayTexture = allTextures[16];
                        overlayRecordsTexture = allTextures[19];
                        overlayResumeTexture = allTextures[18];
                        overlayQuitTexture = allTextures[17];

                        recordsPosition = new Vector2(215f, 554);
                        rankPosition = new Vector2(275f, 563f);
                        break;
                    }
                case PlayerIndex.Two:
                    {
                        overlayObject.tagPosition = new Vector2(526.0f, 481.0f);
                        overlayObject.UILivesPosition = new Vector2(50.0f, 50.0f);
                        overlayObject.livesPosition = new Vector2(521.0f, 145f);
                        overlayObject.bombsPosition = new Vector2(417.0f, 502.0f);
                        overlayObject.scorePosition = new Vector2(541.0f, 502.0f);
                        overlayObject.multiplierPosition = new Vector2(489.0f, 474.0f);

                        overlayTexture = allTextures[20];
                        overlayRecordsTexture = allTextures[23];
                        overlayResumeTexture = allTextures[22];
                        overlayQuitTexture = allTextures[21];

                        recordsPosition = new Vector2(476f, 554);
                        rankPosition = new Vector2(533f, 563f);
                        break;
                    }
                case PlayerIndex.Three:
                    {
                        overlayObject.tagPosition = new Vector2(778.0f, 481.0f);
                        overlayObject.UILivesPosition = new Vector2(50.0f, 50.0f);
                        overlayObject.livesPosition = new Vector2(783.0f, 145f);
                        overlayObject.bombsPosition = new Vector2(673.0f, 502.0f);
                        overlayObject.scorePosition = new Vector2(804.0f, 502.0f);
                        overlayObject.multiplierPosition = new Vector2(739.0f, 474.0f);

                        overlayTexture = allTextures[24];
                        overlayRecordsTexture = allTextures[27];
                        overlayResumeTexture = allTextures[26];
                        overlayQuitTexture = allTextures[25];

                        recordsPosition = new Vector2(728f, 554);
                        rankPosition = new Vector2(790f, 563f);
                        break;
                    }
                case PlayerIndex.Four:
                    {
                        overlayObject.tagPosition = new Vector2(1031.0f, 481.0f);
                        overlayObject.UILivesPosition = new Vector2(50.0f, 50.0f);
                        overlayObject.livesPosition = new Vector2(1051.0f, 145f);
                        overlayObject.bombsPosition = new Vector2(935.0f, 502.0f);
                        overlayObject.scorePosition = new Vector2(1048.0f, 502.0f);
                        overlayObject.multiplierPosition = new Vector2(991.0f, 474.0f);

                        overlayTexture = allTextures[28];
                        overlayRecordsTexture = allTextures[31];
                        overlayResumeTexture = allTextures[30];
                        overlayQuitTexture = allTextures[29];

                        recordsPosition = new Vector2(986f, 554);
                        rankPosition = new Vector2(1047f, 563f);
                        break;
                    }
            }
                
        }
        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The newline splits the prompt across two lines in the message box.
            const string message = "Are you sure you want to quit this game?\nYou will lose all your progress.";

            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(message,false);

            // Only acceptance is handled; declining just closes the box and leaves the pause menu
            // open.
            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            // Passing ControllingPlayer ties the confirmation box to the same player as this
            // screen.
            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }

        /// <summary>
        /// Saves the current records without leaving the screen, and resets the logo timer so the
        /// logo is drawn again.
        /// </summary>
        void RecordsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            logo.logoTimer = 0;

            // Each player's high score goes into its own field, but every other stat comes from
            // player one's overlay only.
            SaveGameData data = new SaveGameData { Gamertag = p1OverlayObject.gamertag, HighScore = p1OverlayObject.highscore, P2HighScore = p2OverlayObject.highscore, P3HighScore = p3OverlayObject.highscore,
                P4HighScore = p4OverlayObject.highscore, LargestKillStreak = p1OverlayObject.largestKillStreak, TotalEnemiesKilled = p1OverlayObject.totalEnemiesKilled, Rank = p1OverlayObject.rank,
                PlaneUnlocked = p1OverlayObject.planeUnlock };

            SaveGame.Save(data);

        }

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to quit" message box. This uses the loading screen to
        /// transition from the game back to the main menu screen.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            //Set all relevant variables back to false
            GlobalClass.IsGameStarted = false;
            // These flags are cleared so a later new game starts from plane select with no
            // level-end state carried over.
            GlobalClass.IsPlaneSelect = false;
            GlobalClass.IsLevelEnd = false;

            // Clearing every WasAlive flag keeps no player marked alive into the next game.
            GlobalClass.Player0_WasAlive = false;
            GlobalClass.Player1_WasAlive = false;
            GlobalClass.Player2_WasAlive = false;
            GlobalClass.Player3_WasAlive = false;

            // Resetting the timer lets the logo show again while the quit transition runs.
            logo.logoTimer = 0;

            SaveGameData data = new SaveGameData {Gamertag = p1OverlayObject.gamertag, HighScore = p1OverlayObject.highscore, P2HighScore = p2OverlayObject.highscore, P3HighScore = p3OverlayObject.highscore,
                P4HighScore = p4OverlayObject.highscore, LargestKillStreak = p1OverlayObject.largestKillStreak, TotalEnemiesKilled = p1OverlayObject.totalEnemiesKilled, Rank = p1OverlayObject.rank,
                PlaneUnlocked = p1OverlayObject.planeUnlock };

            // Saved before the loading screen replaces gameplay, so the session's stats are
            // written even though the game is abandoned.
            SaveGame.Save(data);

            // Loads a BackgroundScreen with MainMenuScreen over it, passing allTextures on so the
            // menu can build later screens from the same array.
            LoadingScreen.Load(ScreenManager, false, GlobalClass.ControllingPlayer,
                               new BackgroundScreen(), new MainMenuScreen(allTextures));
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The logo is updated from Draw, so its timer advances once per drawn frame rather
            // than in an update pass.
            if (logo != null)
            {
                logo.Update();
                
            }

            // Fade out any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToWhite(TransitionAlpha);

            // Draw the menu structures

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);        //Have to specify non pre multiply in order for the menu to be able to write instructions
                                                                                            // otherwise it will show as pre multiplied.

            spriteBatch.Draw(overlayTexture, position, null, Color.White);

            // Drawn after the player overlay, so the pause image sits above it.
            spriteBatch.Draw(pauseTexture, position, null, Color.White);

            // Draws the HUD at the player-specific positions that UpdateOverlay set.
            overlayObject.Draw(spriteBatch);

            // The logo is drawn only while its timer is below 1000; the records and quit handlers
            // reset it to 0, which shows it again.
            if (logo.logoTimer >= 1000)
            {
                
            }
            else
            {
                logo.Draw(spriteBatch);
            }
            
            // The batch is ended here, so the entries that base.Draw renders come after everything
            // above.
            spriteBatch.End();
            

            // Draw the menu base on top of that.
            base.Draw(gameTime);
        }
    }
}
