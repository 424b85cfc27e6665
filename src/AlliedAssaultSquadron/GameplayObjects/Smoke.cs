/*
 * Holds animated effect sprites. Particle bundles one sprite sheet with its frame size and centre,
 * and Smoke draws one frame from whichever Particle smokeType selects. The constructor loads four
 * sheets into part and starts the effect dead at the origin. UpdateSmoke only marks it dead when
 * it leaves the viewport. The frame, timer, fade and motion fields are public, and these methods
 * never advance them.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace AlliedAssaultSquadron
{
    class Particle
    {
        public Texture2D texture;
        public Point frameSize;
        public Point sheetSize;

        public Vector2 center;

        public Particle(Point f, Point s)
        {
            this.frameSize = f;
            this.sheetSize = s;
            // Integer halves of the frame size, used as the draw pivot so frames rotate and scale
            // about their centre.
            center = new Vector2((frameSize.X / 2), (frameSize.Y / 2));
        }

        public void loadTexture(ContentManager theContentManager, string theAssetName)
        {
            texture = theContentManager.Load<Texture2D>(theAssetName);
        }

        /// <summary>
        /// Releases the sheet, so loadTexture or a direct texture assignment must come first.
        /// </summary>
        public void Dispose()
        {
            texture.Dispose();
        }
    }

    class Smoke
    {
        public Vector2 position;

        public Particle[] part;

        public Color col;
        public Point currentFrame;

        public double smokeTimer;
        public double deathTime;

        public int smokeType;

        public float smokeCell;
        public float smokeCellInc;
        public float smokeCellMulti;
        public float smokeFade;

        public Vector2 velocity;

        public float speed = 1;
        public float scale = 1;
        public float rotation = 0;

        public bool alive;

        public Smoke(ContentManager theContentManager, string theAssetName, string fireAssetName, string flashAssetName, string trailsAssetName)
        {
            // smokeType indexes this array when drawing.
            part = new Particle[5];

            // Background Smoke
            part[0] = new Particle(new Point(40, 40), new Point(32, 2));
            part[0].texture = theContentManager.Load<Texture2D>(theAssetName);

            // Fire Background Smoke
            part[1] = new Particle(new Point(40, 40), new Point(32, 3));
            part[1].texture = theContentManager.Load<Texture2D>(fireAssetName);

            // Flash
            part[2] = new Particle(new Point(32, 32), new Point(28, 5));
            part[2].texture = theContentManager.Load<Texture2D>(flashAssetName);

            // Trails
            part[3] = new Particle(new Point(16, 40), new Point(80, 9));
            part[3].texture = theContentManager.Load<Texture2D>(trailsAssetName);

            currentFrame = new Point(0, 0);
            smokeTimer = 0;

            rotation = 0;

            position = Vector2.Zero;

            velocity = Vector2.Zero;

            alive = false;

            deathTime = 1000;
            smokeCellMulti = 1;
            smokeFade = 1;

            col = Color.White;
        }

        public void UpdateSmoke(Rectangle viewportRect)
        {
            // Position is truncated to whole pixels. Here only leaving the viewport ends the
            // effect; deathTime is not checked.
            if (viewportRect.Contains(new Point((int)position.X, (int)position.Y)) == false)
            {
                alive = false;
            }
        }

        public void Draw(SpriteBatch theSpriteBatch)
        {
            // The source rectangle is currentFrame times the frame size. For the 16x40 trails
            // sheet with currentFrame (3, 2), it is Rectangle(48, 80, 16, 40), drawn about centre
            // (8, 20) with col as the tint.
            theSpriteBatch.Draw(part[smokeType].texture, position, new Rectangle(currentFrame.X * part[smokeType].frameSize.X,
                                                                                 currentFrame.Y * part[smokeType].frameSize.Y,
                                                                                 part[smokeType].frameSize.X, part[smokeType].frameSize.Y),
                                                                                 col, rotation, part[smokeType].center, scale, SpriteEffects.None, 0);
        }
    }
}
