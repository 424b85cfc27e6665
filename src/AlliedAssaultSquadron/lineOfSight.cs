/*
 * Computes enemy-to-player geometry: the distance, unit vectors toward and away from the player
 * and toward its position 15 velocity steps ahead, and a score where aiming at a nearby player
 * scores highest. Calling calc fills every public field.
 */
using System;
using Microsoft.Xna.Framework;

namespace AlliedAssaultSquadron
{
    class lineOfSight
    {
        public Vector2 direction;
        public Vector2 lead;
        public Vector2 evade;

        public float distance;
        public float los;
        public float parallel;
        public float score;
        public float rotation;

        public lineOfSight()
        {
            direction = new Vector2(0,0);
            rotation = 0;
        }
        public void calc(Vector2 thePlayerPosition, Vector2 thePlayerVelocity, float thePlayerRotation, Vector2 theEnemyPosition, Vector2 theEnemyVelocity, float theEnemyRotation)
        {
            direction = thePlayerPosition - theEnemyPosition;
            evade = theEnemyPosition - thePlayerPosition;
            lead = (thePlayerPosition + thePlayerVelocity*15) - theEnemyPosition;
            distance = (float)Math.Sqrt(Math.Pow(direction.X, 2) + Math.Pow(direction.Y, 2));
            if (direction != Vector2.Zero) direction.Normalize();
            if (evade != Vector2.Zero) evade.Normalize();
            if (lead != Vector2.Zero) lead.Normalize();

            // The velocity parameters are value copies, so normalizing them leaves the caller's
            // vectors unchanged; a zero enemy velocity stays zero, which makes los at least 1
            // below.
            if (theEnemyVelocity != Vector2.Zero) theEnemyVelocity.Normalize();
            if (thePlayerVelocity != Vector2.Zero) thePlayerVelocity.Normalize();

            // Sums the axis gaps between the two unit vectors, so 0 means the enemy is heading
            // straight at the player.
            los = Math.Abs(theEnemyVelocity.X - direction.X) + Math.Abs(theEnemyVelocity.Y - direction.Y);
            parallel = Math.Abs(theEnemyVelocity.X - thePlayerVelocity.X) + Math.Abs(theEnemyVelocity.Y - thePlayerVelocity.Y);

            if (los > 1) los = 1.0f;
            if (parallel > 1) parallel = 1.0f;

            float dis = distance / 10;
            if (dis > 100)
            {
                dis = 100;
            }

            // Example: los 0.2 and distance 300 give dis 30, so score is 80 + 70 = 150; any
            // distance of 1000 or more adds nothing.
            score = (100 - los * 100) + (100 - dis);

            rotation =0;
        }
    }
}
