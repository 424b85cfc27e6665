#region File Description
//-----------------------------------------------------------------------------
// Planes.cs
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
    /// The make of a player's plane: its sprite sheet and its numbers. NewPlayer copies
    /// them when it is created and when the player changes plane.
    /// </summary>
    internal class Planes
    {
        #region Fields

        // the plane's sprite sheet (128x128 frames, 4 rows of 9)
        public Texture2D playerPlane;
        // toughness: the player's armor is 10 times this
        public int health;
        // how fast the plane moves sideways and up and down
        public float speed;
        // time between shots, in tenths of a second (NewPlayer waits 100 * rateOfFire ms)
        public float rateOfFire;
        // where the guns sit, from the centre of the plane
        public Vector2 gunPosition;
        // where the wing-tip trails start, from the centre of the plane
        public Vector2 tipPosition;
        // opacity (0-255) of the player-colour overlay drawn over the plane
        public byte alpha;

        #endregion

        #region Initialization

        /// <summary>
        /// Loads the plane's sprite sheet and keeps its numbers.
        /// </summary>
        /// <param name="theContentManager">The content manager that loads the sheet.</param>
        /// <param name="theAssetName">The plane's sprite sheet.</param>
        /// <param name="theHealth">Toughness (armor is 10 times this).</param>
        /// <param name="theSpeed">Movement speed.</param>
        /// <param name="theRateOfFire">Tenths of a second between shots.</param>
        /// <param name="theUnused">Every plane passes 0.0f here and nothing reads it, so it is not kept.</param>
        /// <param name="theGunPosition">Where the guns sit.</param>
        /// <param name="theTipPosition">Where the wing-tip trails start.</param>
        /// <param name="theAlpha">Opacity of the player-colour overlay (0-255).</param>
        public Planes(ContentManager theContentManager, string theAssetName, int theHealth, double theSpeed,
            int theRateOfFire, float theUnused, Vector2 theGunPosition, Vector2 theTipPosition, int theAlpha)
        {
            playerPlane = theContentManager.Load<Texture2D>(theAssetName);
            health = theHealth;
            speed = (float)theSpeed;
            rateOfFire = theRateOfFire;
            gunPosition = theGunPosition;
            tipPosition = theTipPosition;
            alpha = (byte)MathHelper.Clamp(theAlpha, 0, 255);
        }

        #endregion
    }
}
