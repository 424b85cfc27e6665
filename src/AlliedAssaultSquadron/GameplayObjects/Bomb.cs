#region File Description
//-----------------------------------------------------------------------------
// Bomb.cs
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
    /// A bomb (or, on level three, a supply chute) dropped by a player, an enemy bomber or
    /// the AI planes. Its owner moves it, and shrinks its scale each second of the fall to
    /// show it dropping away towards the ground; position, velocity, width, height, rotation,
    /// scale, the texture and CollisionBox come from GameObject.
    /// </summary>
    internal class Bomb : GameObject
    {
        #region Constants

        // the scale a bomb leaves the plane at
        private const float StartScale = 1f;
        // how many times wider and taller than the bomb a cluster bomb's hit area is
        private const int ClusterSpread = 3;

        #endregion

        #region Fields

        // seconds fallen since the owner last shrank the bomb
        public double fallTime;
        // true once the bomb has been turned into a supply chute
        public bool hasChanged;

        // the supply chute's picture, drawn instead of the texture once the bomb has changed
        private Animation changedAnimation;

        #endregion

        #region Properties

        /// <summary>
        /// Whether the bomb is falling. The owners drop a bomb by setting this true and
        /// giving it a position and velocity, and a hit stops it by setting this false
        /// without calling die(): so dropping it again also gives it back its full size
        /// and a fresh fall.
        /// </summary>
        public new bool alive
        {
            get
            {
                return base.alive;
            }
            set
            {
                if (value && !base.alive)
                {
                    scale = StartScale;
                    fallTime = 0;
                }

                base.alive = value;
            }
        }

        /// <summary>
        /// The area a cluster bomb destroys: the bomb's own collision box made
        /// ClusterSpread times wider and taller, about the same centre.
        /// </summary>
        public RotatedRectangle ClusterCollisionBox
        {
            get
            {
                int clusterWidth = (int)(width * scale * ClusterSpread);
                int clusterHeight = (int)(height * scale * ClusterSpread);

                Rectangle rect = new Rectangle((int)(position.X - clusterWidth / 2), (int)(position.Y - clusterHeight / 2),
                    clusterWidth, clusterHeight);

                return new RotatedRectangle(rect, rotation);
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Loads the bomb's texture. The bomb starts dead, at full size.
        /// </summary>
        /// <param name="theContentManager">The content manager that loads the texture.</param>
        /// <param name="theAssetName">The bomb's texture.</param>
        public Bomb(ContentManager theContentManager, string theAssetName)
        {
            this.InitializeGameVariables(theContentManager, theAssetName);

            scale = StartScale;
            fallTime = 0;
            hasChanged = false;
        }

        #endregion

        #region Update

        /// <summary>
        /// Turns the bomb into something else dropped from the plane (the supply chutes of
        /// level three): it is drawn with the given animation and collides as a
        /// width x height box.
        /// </summary>
        /// <param name="newAnimation">The picture to draw (its first frame).</param>
        /// <param name="newWidth">Width of the collision box at full size.</param>
        /// <param name="newHeight">Height of the collision box at full size.</param>
        public void ChangeAnimation(Animation newAnimation, int newWidth, int newHeight)
        {
            changedAnimation = newAnimation;
            width = newWidth;
            height = newHeight;
            hasChanged = true;
        }

        /// <summary>
        /// Ends the bomb's fall and makes it ready to be dropped again, at full size.
        /// </summary>
        public void die()
        {
            alive = false;
            scale = StartScale;
            fallTime = 0;
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the bomb (or the supply chute) centred on its position, at its scale.
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch)
        {
            if (hasChanged && changedAnimation != null)
            {
                changedAnimation.DrawFrame(theSpriteBatch, 0, position, SpriteEffects.None, rotation, scale);
            }
            else
            {
                theSpriteBatch.Draw(texture, position, null, Color.White, rotation, center, scale, SpriteEffects.None, 0);
            }
        }

        #endregion
    }
}
