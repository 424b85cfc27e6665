using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using EasyStorage;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Popup shown after start is pressed. Accepting and cancelling both lead to the storage device
    /// prompt.
    /// </summary>
    class SaveWarningScreen : GameScreen
    {

        #region Fields

        ContentManager content;

        IAsyncSaveDevice saveDevice;

        string message;

        SpriteFont font;

        Texture2D gradientTexture;

        Vector2 origin;

        Logo logo;

        GameTime gameTime;

        #endregion

        #region Events


        /// <summary>
        /// Event raised when the user accepts the message dialog.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;


        /// <summary>
        /// Event raised because the user cancelled the message dialog.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Cancelled;


        #endregion


        #region Initialization

        /// <summary>
        /// Constructor automatically includes the autosave warning text.
        /// </summary>
        public SaveWarningScreen(string message)
            : this(message, true)
        { }


        /// <summary>
        /// Constructor optionally includes the autosave warning text.
        /// </summary>
        public SaveWarningScreen(string message, bool includeUsageText)
        {

            if (includeUsageText)
            {
                // Four lines of autosave warning go under the given message.
                this.message = message + "\n" +
                                        "This Game Uses An Autosave Feature.\n" +
                                        "Do Not Turn Off The Console Or Remove\n" +
                                        "Any Storage Devices When This Symbol\n" +
                                        "Appears!";
                
            }
            else
            {
                this.message = message;
            }

            // As a popup, the screens beneath it keep drawing and are darkened in Draw.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        /// <summary>
        /// Loads graphics content for this screen into its own ContentManager.
        /// </summary>
        public override void LoadContent()
        {
            content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The logo is given a GameTime made here, not the frame's own.
            gameTime = new GameTime();

            // The logo sits 140 pixels left of centre and 100 below centre.
            Vector2 position = new Vector2((ScreenManager.GraphicsDevice.Viewport.Width / 2) - 140, ScreenManager.GraphicsDevice.Viewport.Height / 2 + 100);

            logo = new Logo(content, position, gameTime);

            gradientTexture = content.Load<Texture2D>(@"Textures//SaveWarningScreen");
            font = content.Load<SpriteFont>(@"Fonts//leaderBoardFont2");
            // The centre-of-texture origin lets Draw place the box by its centre.
            origin = new Vector2(gradientTexture.Width / 2, gradientTexture.Height / 2);
        }


        /// <summary>
        /// Unloads graphics content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Textures and logo are disposed before the content manager unloads.
            if (gradientTexture != null)
                gradientTexture.Dispose();
            if (logo != null)
                logo.Dispose();
            if (content != null)
                content.Unload();
            base.UnloadContent();
        }


        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            PlayerIndex playerIndex;


            // We pass in our ControllingPlayer, which may either be null (to
            // accept input from any player) or a specific index. If we pass a null
            // controlling player, the InputState helper returns to us which player
            // actually provided the input. We pass that through to our Accepted and
            // Cancelled events, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then prompt for a storage device.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                // Every call creates a new SharedSaveDevice and adds it to Game.Components.
                PromptMe(playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then prompt for a storage device.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                PromptMe(playerIndex);
            }
            else
            {
                // The logo only advances on frames with no select or cancel.
                logo.Update();
            }
        }


        #endregion

        #region Draw
        
        #region Storage Device Stuff

        /// <summary>
        /// Prompts the user to pick a StorageDevice if they havent
        ///  already and loads the saved game
        ///  when the user selects a device
        /// </summary>
        void PromptMe(PlayerIndex playerIndex)
        {

            // Languages are set before the device is created.
            EasyStorageSettings.SetSupportedLanguages(Language.English, Language.French, Language.German);
            SharedSaveDevice device = new SharedSaveDevice();

            // Add the device to the game's Components so it receives automatic updates.
            ScreenManager.Game.Components.Add(device);

            // Store it in the saveDevice field.
            saveDevice = device;

            // Attach event handlers to the SaveDevice's events.
            // This allows us to respond when the SaveDevice events is raised.
            device.DeviceSelectorCanceled += (sender, e) =>
            {
                // Cancelling the selector clears the saved device. Force prompts the same player
                // again, so play cannot continue without a device.
                GlobalSave.SaveDevice = null;
                e.Response = SaveDeviceEventResponse.Force;
                e.PlayerToPrompt = playerIndex;
            };
            device.DeviceDisconnected += (sender, e) =>
            {
                // A disconnected device is handled like a cancel: cleared and re-prompted.
                GlobalSave.SaveDevice = null;
                e.Response = SaveDeviceEventResponse.Force;
                e.PlayerToPrompt = playerIndex;
            };

            // Call PromptForDevice to initiate loading a device.
            device.PromptForDevice();

            // The popup exits only after a device is chosen and the save has loaded.
            device.DeviceSelected += (s, e) =>
            {

                // Store the loaded device away so we can access it
                //  later.
                GlobalSave.SaveDevice = (SaveDevice)s;

                // Load the saved game.
                GameStateManagement.SaveGame.Load();

                ExitScreen();
 
            };

        }

        #endregion
        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            // Half the leftover space on each side centres the message.
            Vector2 textPosition = (viewportSize - textSize) / 2;
            Vector2 boxPosition = viewportSize / 2;
            // The rectangle's corner is the viewport centre. With origin at the texture centre,
            // the box ends up centred, for example at (640, 360) on a 1280 by 720 viewport.
            Rectangle l = new Rectangle((int)boxPosition.X, (int)boxPosition.Y, gradientTexture.Width, gradientTexture.Height);

            Color color = new Color(255, 255, 255, (int)TransitionAlpha);

            //Now draw the popup to the screen 
            spriteBatch.Begin();

            spriteBatch.Draw(gradientTexture, l, null, color, 0.0f, origin, SpriteEffects.None, 0.0f);
            logo.Draw(spriteBatch);
            spriteBatch.DrawString(font, message, textPosition, color);

            //End the spritebatch 
            spriteBatch.End();
        }


        #endregion
    }
}
