using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// A pickup sprite drawn around its center. It starts not alive at the origin, so whatever
    /// spawns it has to set position and alive.
    /// </summary>
    class Powerups
    {
        #region Fields

        public Texture2D texture;
        public int width; //these two where needed to work with the rotated rectangle class
        public int height;

        public Vector2 center;
        public Rectangle size;
        // used to make the sprite bigger or smaller
        public float scale;
        // rotates the sprite 
        public float rotation;
        // speed at which the sprite will be moving
        public float speed;
        // position of the sprite used for adding and location in the world
        public Vector2 position;
        // velocity of the player - used for collidng with sprites
        public Vector2 velocity;

        // used to check if soemthing has been hit or not
        public bool alive;
        #endregion

        #region Properties

        public RotatedRectangle CollisionBox
        {
            get
            {
                // The box is centered on position to match Draw, which uses the texture center as
                // origin. A 400x200 texture at scale 0.1 gives a 40x20 box starting at position
                // minus (20, 10).
                Rectangle rect = new Rectangle((int)position.X - width / 2, (int)position.Y - height / 2,
                    width, height);

                return new RotatedRectangle(rect, rotation);
            }

        }
        #endregion

        #region Initialization

        public Powerups(ContentManager theContentManager, string theAssetName)
        {
            texture = theContentManager.Load<Texture2D>(theAssetName);
            
            speed = 1.0f;
            scale = 0.1f;
            
            // The int cast truncates the scaled size, so a 405 pixel wide texture at 0.1 becomes
            // 40, not 40.5.
            size = new Rectangle(0, 0, (int)(texture.Width * scale), (int)(texture.Height * scale));
            
            rotation = 0;
            position = Vector2.Zero;
            
            // Given in unscaled texture pixels, because SpriteBatch applies the origin to the
            // source rectangle before scaling.
            center = new Vector2(texture.Width / 2, texture.Height / 2);
            velocity = Vector2.Zero;
            alive = false;
            
            width = (int)(texture.Width * scale);
            height = (int)(texture.Height * scale);
        }
        #endregion

        public void CaliberUpgrade(NewPlayer player)
        {
            // Sets a fixed value instead of adding to it, so picking up several leaves damage at
            // 3.
            player.damage = 3;
        }

        /// <summary>
        /// Draws the powerup on the screen
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch, float layerDepth)
        {
            theSpriteBatch.Draw(texture, position,
            new Rectangle
            (0, 0, texture.Width, texture.Height),
            Color.White, rotation, center, scale, SpriteEffects.None,
            layerDepth);
        }

    }
}
