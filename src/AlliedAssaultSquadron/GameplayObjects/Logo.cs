#region File Description
//-----------------------------------------------------------------------------
// Logo.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The autosave symbol. The screens that save set logoTimer to 0 when they save and
    /// stop drawing the symbol once logoTimer reaches 1000 (one second); the save warning
    /// screen shows it to say what it looks like.
    /// </summary>
    internal class Logo
    {
        #region Fields

        // milliseconds since the symbol was last (re)started
        public double logoTimer;

        private Texture2D logoTexture;
        private Vector2 position;
        private Vector2 center;
        private float rotation;
        // the game's clock: the game updates this same instance every frame
        private GameTime gameTime;

        #endregion

        #region Initialization

        /// <summary>
        /// Loads the symbol and starts its timer.
        /// </summary>
        /// <param name="theContentManager">The content manager that loads (and unloads) the symbol.</param>
        /// <param name="thePosition">Where the symbol's centre is drawn.</param>
        /// <param name="theGameTime">The game's clock, read by Update.</param>
        public Logo(ContentManager theContentManager, Vector2 thePosition, GameTime theGameTime)
        {
            logoTexture = theContentManager.Load<Texture2D>("Textures//UI//saveLogo");
            center = new Vector2(logoTexture.Width / 2, logoTexture.Height / 2);
            position = thePosition;
            gameTime = theGameTime;
            rotation = 0;
            logoTimer = 0;
        }

        #endregion

        #region Update

        /// <summary>
        /// Advances the timer by the time the last frame took and turns the symbol
        /// (one full turn a second).
        /// </summary>
        public void Update()
        {
            logoTimer += gameTime.ElapsedGameTime.TotalMilliseconds;
            rotation = (float)(logoTimer / 1000 * MathHelper.TwoPi) % MathHelper.TwoPi;
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the symbol centred on its position (nothing once it has been disposed).
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch)
        {
            if (logoTexture == null)
                return;

            theSpriteBatch.Draw(logoTexture, position, null, Color.White, rotation, center, 1f, SpriteEffects.None, 0);
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Lets go of the symbol; safe to call again and again. The texture belongs to the
        /// content manager that loaded it (which hands the same texture to the next Logo it
        /// makes, and frees it when the screen unloads), so it is not disposed here.
        /// </summary>
        public void Dispose()
        {
            logoTexture = null;
        }

        #endregion
    }
}
