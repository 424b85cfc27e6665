#region File Description
//-----------------------------------------------------------------------------
// Background.cs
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
    /// One tile of a scrolling layer: the ground (q0..q9), the far clouds or the close clouds.
    /// The tile only holds its state and draws itself; GameplayScreen moves it (MoveBacks),
    /// recycles it above the others when it has left the bottom of the screen (UpdateBG,
    /// UpdateBGclouds) and slows the ground down when the boss arrives.
    /// </summary>
    internal class Background
    {
        #region Constants

        /// <summary>
        /// Pixels per second the ground scrolls down the screen. At this speed level one's
        /// ground comes to rest on its last tile (q9) as the zeppelin arrives (boss at 103 s),
        /// with the last buildings (up to y = -6395) on screen under it; the other levels'
        /// buildings (up to y = -7050) have all passed by the time their boss comes.
        /// The clouds move at 3 and 9 times this speed.
        /// </summary>
        private const float GroundSpeed = 56f;

        #endregion

        #region Fields

        private Texture2D backgroundTexture;

        // top-left corner of the tile on the screen
        public Vector2 Position;
        // pixels per second, in each axis (the boss slows speed.Y down to 0)
        public Vector2 speed;
        // the way the tile moves: straight down the screen
        public Vector2 direction;
        // how far the tile moved in the last frame (direction * speed * seconds);
        // backgrounds[0].deltaY is the world's scroll that buildings, power-ups, the boss and bombs follow
        public Vector2 deltaY;
        // the ground's scroll speed, the base the clouds' speeds are multiplied from
        public float groundSpeed;
        // the size of the tile (Size.Height stacks the tiles)
        public Rectangle Size;

        #endregion

        #region Initialization

        /// <summary>
        /// Loads the tile's texture and gives it the ground's downward scroll.
        /// </summary>
        /// <param name="theContentManager">The content manager that loads the tile.</param>
        /// <param name="theAssetName">The tile's texture.</param>
        public Background(ContentManager theContentManager, string theAssetName)
        {
            backgroundTexture = theContentManager.Load<Texture2D>(theAssetName);
            Size = new Rectangle(0, 0, backgroundTexture.Width, backgroundTexture.Height);

            Position = Vector2.Zero;
            groundSpeed = GroundSpeed;
            direction = new Vector2(0, 1);
            speed = new Vector2(0, groundSpeed);
            deltaY = Vector2.Zero;
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the tile at its position.
        /// </summary>
        /// <param name="theSpriteBatch">A sprite batch that has begun.</param>
        /// <param name="layerDepth">The layer the tile is drawn on.</param>
        /// <param name="tint">The colour (and transparency) of the tile; null draws it as it is.</param>
        public void Draw(SpriteBatch theSpriteBatch, float layerDepth, Color? tint)
        {
            theSpriteBatch.Draw(backgroundTexture, Position, null, tint ?? Color.White,
                                0f, Vector2.Zero, 1f, SpriteEffects.None, layerDepth);
        }

        #endregion
    }
}
