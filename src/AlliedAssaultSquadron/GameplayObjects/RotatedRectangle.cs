#region File Description
//-----------------------------------------------------------------------------
// RotatedRectangle.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// A rectangle turned about its centre: the collision box of every object in the game.
    /// The callers build it around the object's position (top-left = position - size / 2)
    /// and pass the object's rotation, so the box turns about the object's centre as its
    /// sprite does.
    /// </summary>
    internal class RotatedRectangle
    {
        #region Constants

        // gap (pixels) two boxes must leave to count as apart: boxes that only touch
        // collide, whatever rounding the rotation brings
        private const float Tolerance = 0.001f;

        #endregion

        #region Fields

        // the box before it is turned
        private Rectangle collisionRectangle;
        // the directions (unit vectors) of the box's top edge and left edge once it is turned
        // clockwise on the screen about its centre
        private readonly Vector2 axisX, axisY;

        #endregion

        #region Properties

        /// <summary>
        /// The left of the box before it is turned.
        /// </summary>
        public int X
        {
            get { return collisionRectangle.X; }
            set { collisionRectangle.X = value; }
        }

        /// <summary>
        /// The top of the box before it is turned.
        /// </summary>
        public int Y
        {
            get { return collisionRectangle.Y; }
            set { collisionRectangle.Y = value; }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Makes the box.
        /// </summary>
        /// <param name="theRectangle">The box before it is turned.</param>
        /// <param name="theInitialRotation">How far it is turned about its centre, in radians.</param>
        public RotatedRectangle(Rectangle theRectangle, float theInitialRotation)
        {
            collisionRectangle = theRectangle;

            float cos = (float)Math.Cos(theInitialRotation);
            float sin = (float)Math.Sin(theInitialRotation);
            axisX = new Vector2(cos, sin);
            axisY = new Vector2(-sin, cos);
        }

        #endregion

        #region Collision

        /// <summary>
        /// Whether this box and the other overlap (touching counts), by the separating-axis
        /// test: two rectangles are apart exactly when, along one of their four edge
        /// directions, the projections of their corners do not overlap.
        /// </summary>
        /// <param name="theRectangle">The other box.</param>
        public bool Intersects(RotatedRectangle theRectangle)
        {
            Vector2 offset = theRectangle.Center() - Center();

            return !IsSeparatingAxis(axisX, offset, theRectangle)
                && !IsSeparatingAxis(axisY, offset, theRectangle)
                && !IsSeparatingAxis(theRectangle.axisX, offset, theRectangle)
                && !IsSeparatingAxis(theRectangle.axisY, offset, theRectangle);
        }

        /// <summary>
        /// Whether the two boxes' corners, projected on the axis, fall in ranges that do not meet.
        /// </summary>
        /// <param name="axis">A unit vector.</param>
        /// <param name="offset">From this box's centre to the other's.</param>
        /// <param name="theRectangle">The other box.</param>
        private bool IsSeparatingAxis(Vector2 axis, Vector2 offset, RotatedRectangle theRectangle)
        {
            float distance = Math.Abs(Vector2.Dot(offset, axis));

            return distance > ProjectedHalfLength(axis) + theRectangle.ProjectedHalfLength(axis) + Tolerance;
        }

        /// <summary>
        /// Half the length of the box's shadow on an axis: its four corners, centre
        /// +/- halfWidth * axisX +/- halfHeight * axisY, project to the centre's
        /// projection plus or minus this.
        /// </summary>
        /// <param name="axis">A unit vector.</param>
        private float ProjectedHalfLength(Vector2 axis)
        {
            return collisionRectangle.Width / 2f * Math.Abs(Vector2.Dot(axisX, axis))
                 + collisionRectangle.Height / 2f * Math.Abs(Vector2.Dot(axisY, axis));
        }

        /// <summary>
        /// The box's centre, about which it is turned.
        /// </summary>
        private Vector2 Center()
        {
            return new Vector2(collisionRectangle.X + collisionRectangle.Width / 2f,
                               collisionRectangle.Y + collisionRectangle.Height / 2f);
        }

        #endregion
    }
}
