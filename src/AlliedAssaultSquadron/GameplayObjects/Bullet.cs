/*
 * Moves a bullet by its velocity on each update and marks it dead when it stops or leaves the
 * viewport. It draws with either its main texture or an alternate one, chosen by alt.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace AlliedAssaultSquadron
{
    internal class Bullet : GameObject
    {
        public Texture2D textureAlt;
        public bool alt;

        public Bullet(ContentManager theContentManager, string theAssetName)
        {
            this.InitializeGameVariables(theContentManager, theAssetName);

            alt = false;
        }

        public void LoadAlt(ContentManager theContentManager, string theAssetName)
        {
            this.textureAlt = theContentManager.Load<Texture2D>(theAssetName);
        }

        /// <summary>
        /// Disposes textureAlt unconditionally, so LoadAlt must have been called before Dispose.
        /// </summary>
        public override void Dispose()
        {
            this.textureAlt.Dispose();
            base.Dispose();
        }

        public void UpdateBullet(Rectangle viewportRect)
        {
            position = position + velocity;

            // A bullet whose absolute velocity components sum to less than 0.01 is treated as
            // stopped.
            if ((Math.Abs(velocity.X) + Math.Abs(velocity.Y)) < 0.01f)
            {
                alive = false;
            }

            // Position is truncated to whole pixels before the containment test.
            if (viewportRect.Contains(new Point((int)position.X, (int)position.Y)) == false)
            {
                alive = false;
            }
        }

        public void Draw(SpriteBatch theSpriteBatch)
        {
            if (alt)
            {
                // The source rectangle is the main texture's size times scale, rounded to nearest.
                // An 8-pixel side at scale 1.5 gives (int)12.5 = 12.
                theSpriteBatch.Draw(textureAlt, position, new Rectangle(0, 0, (int)(texture.Width * scale + 0.5f),
                                                                                (int)(texture.Height * scale + 0.5f)),
                                                                                Color.White, rotation, center, scale + 0.5f, SpriteEffects.None, 0);
            }
            else
            {
                // Draws the whole main texture at a fixed scale of 2 and ignores the scale field.
                theSpriteBatch.Draw(texture, position, new Rectangle(0, 0, texture.Width,
                                                                            texture.Height),
                                                                            Color.White, rotation, center, 2, SpriteEffects.None, 0);
            }
            
        }
    }
}
