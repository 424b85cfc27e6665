/*
 * Shows a full-screen splash image for about two seconds, then replaces itself with the title
 * screen. The image fades in and out with the screen's transitions, which last half a second each.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using GameStateManagement;

namespace AlliedAssaultSquadron
{
    internal class SplashScreen : GameScreen
    {
        ContentManager content;

        Texture2D backgroundTexture;

        double splashTimer = 0;

        public SplashScreen()
        {
            this.TransitionOnTime = TimeSpan.FromSeconds(0.5);
            this.TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // Creates the content manager only on the first load, so later loads reuse it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("Textures//Background//splashScreen");
        }

        // Unloads the content.
        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Once more than 2.0 seconds of elapsed game time have built up, the timer is reset,
            // the screen removes itself and a new TitleScreen is added.
            splashTimer += gameTime.ElapsedGameTime.TotalSeconds;

            if (splashTimer > 2.0)
            {
                splashTimer = 0.0;
                ScreenManager.RemoveScreen(this);
                ScreenManager.AddScreen(new TitleScreen(), null);
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha is used for all three colour channels, so the image fades to and
            // from black rather than becoming transparent.
            byte fade = TransitionAlpha;

            spriteBatch.Begin();

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            spriteBatch.End();
        }
    }
}
