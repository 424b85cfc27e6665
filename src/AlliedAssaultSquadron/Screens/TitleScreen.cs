#region File Description
//-----------------------------------------------------------------------------
// TitleScreen.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The title screen waits for a player to press start. That player takes
    /// control of the menus, the save warning asks for the storage device,
    /// and once the save is loaded the main menu opens.
    /// </summary>
    class TitleScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// The textures every menu after the title shares.
        /// </summary>
        Texture2D[] allTextures;

        Texture2D backgroundTexture;

        bool isStartPressed;
        bool isMainMenuShown;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public TitleScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Loads the shared menu textures through the game's own content manager,
        /// which outlives every screen (the gameplay screens unload their own).
        /// </summary>
        public override void LoadContent()
        {
            // Game.Content is used so these textures stay loaded after the title screen unloads.
            ContentManager content = ScreenManager.Game.Content;

            backgroundTexture = content.Load<Texture2D>("Textures//MainMenu//Menu_Main");

            // Thirty-five slots. Slots 5 and 14 reuse the transparent pixel, and 15 is the pause
            // overlay.
            allTextures = new Texture2D[35];

            // Unselected entry, and the main menu's entries
            allTextures[0] = content.Load<Texture2D>("Textures//MainMenu//transparentPixel");
            allTextures[1] = content.Load<Texture2D>("Textures//MainMenu//Menu_Play");
            allTextures[2] = content.Load<Texture2D>("Textures//MainMenu//Menu_Options");
            allTextures[3] = content.Load<Texture2D>("Textures//MainMenu//Menu_Credits");
            allTextures[4] = content.Load<Texture2D>("Textures//MainMenu//Menu_Exit");
            allTextures[5] = allTextures[0];

            // Plane selection highlights
            for (int i = 0; i < 6; i++)
            {
                // Plane0 to Plane5 fill slots 6 to 11.
                allTextures[6 + i] = content.Load<Texture2D>("Textures//PlaneSelectionScreen//Plane" + i);
            }
            allTextures[12] = content.Load<Texture2D>("Textures//PlaneSelectionScreen//Plane5Unlocked");

            // Options
            allTextures[13] = content.Load<Texture2D>("Textures//OptionsMenu//Options_Sound");
            allTextures[14] = allTextures[0];

            // Pause menu: the overlay, then background, Quit, Resume and Records for each player
            allTextures[15] = content.Load<Texture2D>("Textures//PauseMenu//pauseOverlay");
            // Player p uses slots 16 + 4p to 19 + 4p. For example, player 3 (p = 2) takes 24 to
            // 27, and the last player ends at 31.
            for (int p = 0; p < 4; p++)
            {
                string player = "Textures//PauseMenu//p" + (p + 1);

                allTextures[16 + p * 4] = content.Load<Texture2D>(player + "_Pause");
                allTextures[17 + p * 4] = content.Load<Texture2D>(player + "_Quit");
                allTextures[18 + p * 4] = content.Load<Texture2D>(player + "_Resume");
                allTextures[19 + p * 4] = content.Load<Texture2D>(player + "_Records");
            }

            // Difficulty selection
            allTextures[32] = content.Load<Texture2D>("Textures//DifficultySelectionScreen//Easy");
            allTextures[33] = content.Load<Texture2D>("Textures//DifficultySelectionScreen//Normal");
            allTextures[34] = content.Load<Texture2D>("Textures//DifficultySelectionScreen//Hard");
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// The first player to press start controls the menus and starts the game.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            PlayerIndex playerIndex;

            // Any player may press start. The flag stops a second save warning from being added.
            if (!isStartPressed && input.IsMenuSelect(null, out playerIndex))
            {
                isStartPressed = true;

                GlobalClass.ControllingPlayer = playerIndex;
                // The same player is also stored as a plain int.
                GlobalClass.WhichPlayerIndex = (int)playerIndex;

                // Player slots are fixed to pads One to Four regardless of who pressed start.
                GlobalClass.PlayerOneIndex = PlayerIndex.One;
                GlobalClass.PlayerTwoIndex = PlayerIndex.Two;
                GlobalClass.PlayerThreeIndex = PlayerIndex.Three;
                GlobalClass.PlayerFourIndex = PlayerIndex.Four;

                ScreenManager.AddScreen(new SaveWarningScreen("WARNING"), playerIndex);
            }
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Opens the main menu once the save game has been loaded.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Waits until GlobalClass.Returned is true. isMainMenuShown keeps the load from
            // running more than once.
            if (isStartPressed && !isMainMenuShown && GlobalClass.Returned)
            {
                isMainMenuShown = true;

                LoadingScreen.Load(ScreenManager, false, GlobalClass.ControllingPlayer,
                                   new BackgroundScreen(), new MainMenuScreen(allTextures));
            }
        }

        /// <summary>
        /// Draws the title and its "press start" prompt.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // Alpha 0 to 255 scaled to a 0 to 1 multiplier fades the background, title and prompt
            // together.
            Color fade = Color.White * (TransitionAlpha / 255f);

            const string title = "Allied Assault Squadron";
            const string prompt = "Press Start";

            spriteBatch.Begin();

            spriteBatch.Draw(backgroundTexture, fullscreen, fade);
            spriteBatch.DrawString(font, title, new Vector2(viewport.Width / 2, 200), fade, 0,
                                   font.MeasureString(title) / 2, 2f, SpriteEffects.None, 0);

            // The prompt disappears once start has been pressed.
            if (!isStartPressed)
            {
                spriteBatch.DrawString(font, prompt, new Vector2(viewport.Width / 2, 520), fade, 0,
                                       font.MeasureString(prompt) / 2, 1f, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
