using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    class Explosion
    {
        public Vector2 position;
        // to check if they are alive
        public bool alive;
        public double currentTime;// keeps track of the the time
        public double deathTime;// the time it takes for the explosion to go
        public double startTime;// the time the explosion started from when it hit

        private Animation explotionAnimation;

        private AnimationDriver animationDriver;

        public float scale;
        public float rotation;

        /// <summary>
        /// Creates an explosion animation at the given position.
        /// </summary>
        /// <param name="theContentManager"></param>
        /// <param name="ExplosionSheetName"></param>
        /// <param name="newPosition"></param>
        /// <param name="scale"></param>
        /// <param name="gameTime"></param>
        public Explosion(ContentManager theContentManager, string ExplosionSheetName, Vector2 newPosition, float scale, GameTime gameTime)
        {
            alive = true;

            Texture2D sheet = theContentManager.Load<Texture2D>(ExplosionSheetName);

            // Each frame is a fifth of the sheet width and a quarter of its height, so the sheet
            // holds 20 frames, matching the 20 used in UpdateExplosion.
            explotionAnimation = new Animation(sheet, sheet.Width / 5, sheet.Height / 4, 4, 5);

            animationDriver = new AnimationDriver();
            animationDriver.SwitchAnimation(explotionAnimation);

            this.scale = scale;
            this.rotation = 0;
            this.position = newPosition;
            currentTime = 0; // used with for animation play through
            // Stored so the frame can be worked out from elapsed time rather than from a
            // per-update count.
            startTime = gameTime.TotalGameTime.TotalMilliseconds;
            deathTime = 1000; // choosen amount of time for the explosion to stay, change this number
        }

        public Explosion(ContentManager theContentManager, string ExplosionSheetName)
        {
            // Load the textures for the animation.
            Texture2D sheet = theContentManager.Load<Texture2D>(ExplosionSheetName);
        }

        //This function isn't in other parent classes
        public void reset(Vector2 newPosition, GameTime gameTime)
        {
            // Restarting the clock here makes the elapsed time in UpdateExplosion count from the
            // new hit, not the old one.
            startTime = gameTime.TotalGameTime.TotalMilliseconds;
            position = newPosition;
            animationDriver.SetFrameIndex(0);
            alive = true;
            currentTime = 0; // important
        }


        public void UpdateExplosion(GameTime gameTime)
        {
            // updates if the missile has hit
            if (alive == true)
            {
                // Elapsed milliseconds since the explosion started or was last reset.
                currentTime = gameTime.TotalGameTime.TotalMilliseconds - startTime;

                // Checked before the new frame is set, so frame 19 gets drawn for at least one
                // update before the explosion dies.
                if(animationDriver.GetFrameIndex() >= 19)
                {
                    alive = false;
                }

                // Frame follows the share of deathTime that has passed, e.g. 500 of 1000 ms gives
                // frame 10.
                animationDriver.SetFrameIndex((int)(((currentTime / deathTime) * 20)));
            }
        }

        public void Draw(SpriteBatch theSpriteBatch)
        {

            if (alive == true)
                animationDriver.Draw(theSpriteBatch, position, SpriteEffects.None, rotation, scale);

        }
    }
}
