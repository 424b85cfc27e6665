#region File Description
//-----------------------------------------------------------------------------
// GameOverScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using System.IO;
using Microsoft.Xna.Framework.Content;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Game-over popup menu with two entries, restart and quit, each of which opens a confirmation
    /// message box; the real work happens only in the Accepted handlers. It loads its own textures
    /// through a private content manager and starts the game-over music cue as soon as it is
    /// constructed.
    /// </summary>
    class GameOverScreen : MenuScreen
    {
        #region Fields
        /// <summary>
        /// A content manager of its own, so UnloadContent can release the game-over textures
        /// without touching content loaded elsewhere.
        /// </summary>
        ContentManager gameOverContent;
        SpriteBatch spriteBatch;

        NewPlayer[] players;
        Texture2D[] allTextures;
        /// <summary>
        /// Index 0 is the background drawn in Draw; indices 2 and 3 become the restart and quit
        /// entries.
        /// </summary>
        Texture2D[] gameOverTextures;

        /// <summary>
        /// Vector2.Zero, shared by the background draw and both menu entries.
        /// </summary>
        Vector2 position;

        Logo logo;

        #endregion

        #region Initialization

        public GameOverScreen(IServiceProvider services, Texture2D[] textures, NewPlayer[] thePlayers, SpriteBatch theSpriteBatch,
            Rectangle viewportRect, GameTime gameTime)
            : base("")
        {
            if (gameOverContent == null)
                gameOverContent = new ContentManager(services, "Content");

            // Places the logo 275 pixels right of and 225 below the viewport centre using integer
            // division, so a 1280x720 viewport gives (915, 585).
            Vector2 logoPosition = new Vector2(viewportRect.Width / 2 + 275, viewportRect.Height / 2 + 225);
            gameOverTextures = new Texture2D[4];
            gameOverTextures[0] = gameOverContent.Load<Texture2D>("Textures//MissionScreens//gameOverScreen");
            gameOverTextures[1] = gameOverContent.Load<Texture2D>("Textures//MissionScreens//continueMenuEntry");
            gameOverTextures[2] = gameOverContent.Load<Texture2D>("Textures//MissionScreens//restartMenuEntry");
            gameOverTextures[3] = gameOverContent.Load<Texture2D>("Textures//MissionScreens//quitMenuEntry");

            logo = new Logo(gameOverContent, logoPosition, gameTime);
            spriteBatch = theSpriteBatch;

            players = thePlayers;

            // As a popup this screen leaves the screens beneath it drawing, so the game-over image
            // appears over them.
            IsPopup = true;
            GlobalClass.IsMenuOpen = true;
            // The cue is kept in GlobalClass so that both accept handlers can stop it later.
            GlobalClass.GameOverMusicCue = GlobalClass.SoundBank.GetCue("AASGameOverMusic");
            GlobalClass.GameOverMusicCue.Play();

            allTextures = textures;
            position = Vector2.Zero;
            MenuEntry restartMenuEntry = new MenuEntry(allTextures[0], gameOverTextures[2], position);
            MenuEntry quitGameMenuEntry = new MenuEntry(allTextures[0], gameOverTextures[3], position);

            restartMenuEntry.Selected += RestartLevelSelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            // Entries appear in the order they are added: restart first, quit second.
            MenuEntries.Add(restartMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }
        #endregion

        #region Handle Input
        public override void UnloadContent()
        {
            if (gameOverContent != null)
            {
                gameOverContent.Unload();
            }
        }
        /// <summary>
        /// Event handler for when the Retry menu entry is selected.
        /// </summary>
        void RestartLevelSelected(object sender, PlayerIndexEventArgs e)
        {
            MessageBoxScreen confirmRestartMessageBox = new MessageBoxScreen("Are you sure you want to restart the level?", true);

            confirmRestartMessageBox.Accepted += RestartMessageBoxAccepted;

            ScreenManager.AddScreen(confirmRestartMessageBox, ControllingPlayer);
            // The menu flag is cleared as soon as the confirmation box appears, before the player
            // has accepted.
            GlobalClass.IsMenuOpen = false;
        }

        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Plane selection is switched off before the quit confirmation is shown, whether or
            // not the player goes on to accept it.
            GlobalClass.IsPlaneSelect = false;
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Are you sure you want to quit this game?\nYou will lose all your progress.", false);

            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }

        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Resets the started flag and the alive flags for all four players, so the main menu
            // starts the next game from scratch.
            GlobalClass.IsGameStarted = false;
            GlobalClass.Player0_WasAlive = false;
            GlobalClass.Player1_WasAlive = false;
            GlobalClass.Player2_WasAlive = false;
            GlobalClass.Player3_WasAlive = false;
            // Stops the music only if it is still playing; AsAuthored lets the cue finish the way
            // it was authored rather than cutting it off.
            if (GlobalClass.GameOverMusicCue.IsPlaying)
            {
                GlobalClass.GameOverMusicCue.Stop(AudioStopOptions.AsAuthored);
            }
            ExitScreen();
            // The loading screen replaces everything with a fresh background and main menu,
            // passing the shared texture array on.
            LoadingScreen.Load(ScreenManager, false, GlobalClass.ControllingPlayer, new BackgroundScreen(), new MainMenuScreen(allTextures));
        }

        void RestartMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            if (GlobalClass.GameOverMusicCue.IsPlaying)
            {
                GlobalClass.GameOverMusicCue.Stop(AudioStopOptions.AsAuthored);
            }
            ExitScreen();
            // Each case pushes a background and then that level's start screen, so the start
            // screen ends up on top; a CurrentLevel value with no case adds nothing after this
            // screen exits.
            switch (GlobalClass.CurrentLevel)
            {
                case Level.levelOne:
                    ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);
                    ScreenManager.AddScreen(new LevelOneStartScreen(allTextures), e.PlayerIndex);
                    break;
                case Level.levelTwo:
                    ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);
                    ScreenManager.AddScreen(new LevelTwoStartScreen(allTextures), e.PlayerIndex);
                    break;
                case Level.levelThree:
                    ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);
                    ScreenManager.AddScreen(new LevelThreeStartScreen(allTextures), e.PlayerIndex);
                    break;
                case Level.levelFour:
                    ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);
                    ScreenManager.AddScreen(new LevelFourStartScreen(allTextures), e.PlayerIndex);
                    break;
                case Level.levelFive:
                    ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);
                    ScreenManager.AddScreen(new LevelFiveStartScreen(allTextures), e.PlayerIndex);
                    break;
                case Level.levelSix:
                    ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);
                    ScreenManager.AddScreen(new LevelSixStartScreen(allTextures), e.PlayerIndex);
                    break;

            }
        }

        /// <summary>
        /// Empty so that cancel cannot dismiss the game-over screen; the player has to choose one
        /// of the entries.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }
        #endregion

        public override void Draw(GameTime gameTime)
        {
            // The logo is advanced here in Draw, once per drawn frame, rather than in Update.
            if (logo != null) logo.Update();

            spriteBatch.Begin();
            spriteBatch.Draw(gameOverTextures[0], position, null, Color.White);
            // Once the logo's timer reaches 1000 it is disposed on every frame instead of being
            // drawn.
            if (logo.logoTimer >= 1000)
            {
                logo.Dispose();
            }
            else
            {
                logo.Draw(spriteBatch);
            }
            spriteBatch.End();
            // Called after End, so the menu entries are drawn outside this sprite batch and on top
            // of the background.
            base.Draw(gameTime);
        }
    }
}
