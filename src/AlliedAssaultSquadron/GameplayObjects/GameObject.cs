using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AlliedAssaultSquadron
{
    class GameObject
    {

        #region Fields

        public Texture2D texture;
        public int width; //these two where needed to work with the rotated rectangle class
        public int height;

        public Rectangle size;
        // used to make the sprite bigger or smaller
        public float scale;
        // rotates the sprite 
        public float rotation;
        //used to map the position of the sprite for rotation
        //center of the sprite in game world
        public Vector2 center;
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
        /// <summary>
        /// Box is centred on position and scaled, e.g. a 64x32 texture at scale 2 at (100,100)
        /// gives a rectangle at (36,68) sized 128x64.
        /// </summary>
        public RotatedRectangle CollisionBox
        {
            get
            {
                Rectangle rect = new Rectangle((int)(position.X - width * scale / 2), (int)(position.Y - height * scale / 2),
                    (int)(width * scale), (int)(height * scale));

                return new RotatedRectangle(rect, rotation);
            }

        }
        #endregion

        #region Initialization

        /// <summary>
        /// Must run before CollisionBox or Dispose are used, since texture and sizes are unset
        /// until here.
        /// </summary>
        public void InitializeGameVariables(ContentManager theContentManager, string theAssetName)
        {
            texture = theContentManager.Load<Texture2D>(theAssetName);
            scale = 1f;
            speed = 1.0f;
            // Built while scale is still 1, so it equals the texture size and does not follow
            // later scale changes.
            size = new Rectangle(0, 0, (int)(texture.Width * scale), (int)(texture.Height * scale));
            rotation = 0;
            position = Vector2.Zero;
            // Integer division rounds down, so a 33 pixel wide texture gives a centre X of 16.
            center = new Vector2(texture.Width / 2, texture.Height / 2);
            velocity = Vector2.Zero;
            // Objects start inactive until something sets alive.
            alive = false;
            width = texture.Width;
            height = texture.Height;
        }
        #endregion


        #region Disposing
        public virtual void Dispose()
        {
            texture.Dispose();
        }
        #endregion
    }
}
