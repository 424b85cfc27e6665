#region File Description
//-----------------------------------------------------------------------------
// Reticle.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// A player's aiming reticle: a mark kept ahead of the plane, in the player's colour.
    /// When the player drops a bomb, NewPlayer stores where the reticle and the plane were.
    /// </summary>
    internal class Reticle
    {
        #region Constants

        // how far (radians) the right stick, pushed all the way, turns the aim
        // beyond the plane's own rotation
        private const float StickTurn = 0.35f;

        #endregion

        #region Fields

        public Texture2D reticle;
        // where the reticle is drawn (its centre)
        public Vector2 retPos;
        // the aim point relative to the plane when it flies straight up the screen
        public Vector2 retAdj;
        // where the reticle and the plane were when the last bomb was dropped
        public Vector2 storedRetPos;
        public Vector2 storedPlayerPos;

        private float scale;
        private float rotation;
        private Vector2 center;
        private Color color;

        #endregion

        #region Initialization

        /// <summary>
        /// Makes a white reticle 200 pixels ahead of a plane at the origin.
        /// </summary>
        /// <param name="theReticle">The reticle's texture.</param>
        /// <param name="theScale">The scale it is drawn at.</param>
        public Reticle(Texture2D theReticle, float theScale)
        {
            reticle = theReticle;
            scale = theScale;
            rotation = 0;
            center = new Vector2(reticle.Width / 2, reticle.Height / 2);
            color = Color.White;

            retAdj = new Vector2(0, -200);
            retPos = retAdj;
            storedRetPos = Vector2.Zero;
            storedPlayerPos = Vector2.Zero;
        }

        #endregion

        #region Update

        /// <summary>
        /// Keeps the aim point retAdj ahead of the plane: turned by the plane's rotation
        /// (the way its guns fire) and a little further by the right stick.
        /// </summary>
        /// <param name="rightStickX">The right thumbstick's X (-1..1).</param>
        /// <param name="planeRotation">The plane's rotation in radians.</param>
        /// <param name="playerPosition">The plane's centre.</param>
        public void RetPos(float rightStickX, float planeRotation, Vector2 playerPosition)
        {
            rotation = planeRotation + rightStickX * StickTurn;
            retPos = playerPosition + Vector2.Transform(retAdj, Matrix.CreateRotationZ(rotation));
        }

        /// <summary>
        /// Colours the reticle like the player's overlay on the screen.
        /// </summary>
        /// <param name="player">The player's number, 0 to 3.</param>
        public void ChangeColorToPlayerColor(int player)
        {
            switch (player)
            {
                case 0: color = Color.Blue; break;
                case 1: color = Color.Red; break;
                case 2: color = Color.Yellow; break;
                case 3: color = Color.Green; break;
                default: color = Color.White; break;
            }
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the reticle centred on retPos.
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch)
        {
            theSpriteBatch.Draw(reticle, retPos, null, color, rotation, center, scale, SpriteEffects.None, 0);
        }

        #endregion
    }
}
