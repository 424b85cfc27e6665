/*
 * Models one boss turret that fires from a pool of four reusable bullets, turns to aim, takes
 * damage and draws itself alive or wrecked. The caller drives it each frame: it calls TurretAI to
 * advance the fire timers and fire, and RotationShooting or Aim to set rotation. It then calls
 * UpdateBullets and Draw. Fire reads rotation to angle each shot, and MatchRotation reads it to
 * pick an animation frame. Damage clears alive, which switches Draw to the wreck sprite and stops
 * bullets from being drawn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AlliedAssaultSquadron
{
    class BossTurret
    {
        /// <summary>
        /// Fire only reuses bullets that are not alive, so at most this many shots from one turret
        /// are in flight at once.
        /// </summary>
        private const int MAXBULLET = 4;
        /// <summary>
        /// True while rotation is decreasing during the RotationShooting sweep, false while it is
        /// increasing.
        /// </summary>
        private bool TurningDirection;

        public bool alive;
        public bool wasKilled;
        public bool bigTurret;
        public int health;
        public Texture2D altTexture;
        public Texture2D altAltTexture;
        public Texture2D altAltAltTexture;
        public Texture2D texture;
        public Vector2 position;
        public Vector2 velocity;
        public float rotation;
        public double rateOfFire;
        public double totalFireTime;
        public System.Random random = new Random();
        public double fireTime;
        public bool canFire;
        public Rectangle TurretRec;
        public Vector2 origin;
        public float scale;
        public int height;
        public int width;
        public int tracer;
        public Bullet[] bullets;
        public Animation animation;
        public AnimationDriver animationDriver;
        public Color colorNormal;
        public Color colorRed;
        public bool isRed;
        public bool isScatterRed;
        public bool isScatterTwoRed;
        public bool isScatterThreeRed;

        /// <summary>
        /// The box is centred on position and uses the explosion texture's size doubled by scale,
        /// so width and height stay zero when no explosion asset was given.
        /// </summary>
        public RotatedRectangle CollisionBox
        {
            get
            {
                Rectangle r1;
                r1 = new Rectangle((int)(position.X - width / 2),
                (int)(position.Y - height / 2),
                width, height);
                return new RotatedRectangle(r1, rotation);
            }
        }

        /// <summary>
        /// InitializeVariables sets rotation and totalFireTime to zero, so the optional values must
        /// be assigned after it; a nonzero randomStartTime shifts where this turret starts in
        /// TurretAI's pause-and-burst cycle.
        /// </summary>
        public BossTurret(ContentManager theContentManager, Vector2 startingPos, string normalAssetName, string explodeAssetName,
            double randomStartTime = 0, float randomRotation = 0)
        {
            InitializeVariables(theContentManager, startingPos, normalAssetName, explodeAssetName);
            rotation = randomRotation;
            totalFireTime = randomStartTime;
        }

        private void InitializeVariables(ContentManager theContentManager, Vector2 startingPos, string normalAssetName,
        string explodeAssetName)
        {
            TurningDirection = true;            
            health = 15;
            scale = 2;
            alive = true;
            canFire = false;
            bigTurret = false;
            fireTime = 0;
            totalFireTime = 0;
            rateOfFire = 10; //How fast they shoot, higher number is slow, lower number is fast.

            // The explosion texture supplies origin, TurretRec and collision size, which Draw also
            // uses for the dead sprites and for the red test image.
            if(explodeAssetName != null)
            {
                altTexture = theContentManager.Load<Texture2D>(explodeAssetName);
                origin = new Vector2(altTexture.Width / 2, altTexture.Height / 2);
                TurretRec = new Rectangle(0, 0, altTexture.Width, altTexture.Height);
                width = (int)(altTexture.Width * scale);
                height = (int)(altTexture.Height * scale);
            }

            if (normalAssetName != null)
            {
                texture = theContentManager.Load<Texture2D>(normalAssetName);
                animation = new Animation(texture, 128, 128, 1, 5);
                animationDriver = new AnimationDriver();
                // Frames of this animation are picked later by MatchRotation from the current
                // rotation.
                animationDriver.SwitchAnimation(animation);
                animationDriver.AutoSwitchSetup(0, 4, 600, true, false);
            }

            altAltTexture = theContentManager.Load<Texture2D>("Textures//Bosses//gunboom");
            altAltAltTexture = theContentManager.Load<Texture2D>("Textures//Test//TurretTestImage");
            
            colorNormal = Color.White;
            colorRed = new Color(255, 0, 0, 250);
            isRed = false;
            isScatterRed = false;
            isScatterTwoRed = false;
            isScatterThreeRed = false;

            rotation = 0;
            position = startingPos;
            velocity = new Vector2(0f, .5f);
            // Starting at 5 makes the first Fire push tracer to 6, so the first bullet is a tracer
            // and so is every sixth one after it.
            tracer = 5;

            bullets = new Bullet[MAXBULLET];
            for (int i = 0; i < MAXBULLET; i++)
            {
                bullets[i] = new Bullet(theContentManager, @"Textures//Bullets//bullet");
                bullets[i].LoadAlt(theContentManager, @"Textures//Bullets//bullet-tracer");
            }
        }

        /// <summary>
        /// Disposes the bullets and loaded textures; Draw uses them afterwards only at its own
        /// risk, so call this once the turret is finished.
        /// </summary>
        public void UnloadContent()
        {
            foreach(Bullet bullet in bullets)
            {
                if (bullet != null)
                    bullet.Dispose();

                if (texture != null)
                    texture.Dispose();

                if (altAltTexture != null)
                    altAltTexture.Dispose();

                if (altTexture != null)
                    altTexture.Dispose();
            }
        }

        /// <summary>
        /// Launches at most one bullet per call, the first one that is not alive; if all four are
        /// alive, nothing is fired.
        /// </summary>
        public void Fire()
        {
            foreach (Bullet bullet in bullets)
            {
                if (!bullet.alive)
                {
                    bullet.alive = true;
                    bullet.alt = false;

                    tracer++;
                    if (tracer > 5)
                    {
                        tracer = 0;
                        bullet.alt = true;
                    }

                    // random.Next(100000) gives 0 to 99999, so spread runs from -50000 to 49999
                    // times 7e-7, about ±0.035 rad; speedModifier runs from 0 to 3.9.
                    float spread = (random.Next(100000) - 50000f) * 0.0000007F;
                    float speedModifier = random.Next(40) * 0.1F;
                    // The base shot points at PI/2, which is downward on screen, with Y scaled a
                    // little more than X.
                    bullet.velocity = new Vector2((float)Math.Cos((Math.PI / 2) + spread) * (12 + speedModifier), (float)Math.Sin((Math.PI / 2) + spread) * (14 + speedModifier));

                    // The velocity is split into length and angle and turned by rotation. For a
                    // base of (0, 14): getAngle gives -PI, adding 0 - PI/2 gives -3PI/2, so the
                    // result is (0, 14), straight down. With rotation PI/2 the angle is -PI, so
                    // the result is (-14, 0).
                    float distance = DistanceBetweenVectors(Vector2.Zero, bullet.velocity);
                    float angle = getAngle(Vector2.Zero, bullet.velocity);
                    angle += (rotation - (float)Math.PI / 2);
                    bullet.velocity.X = (float)(Math.Cos(angle) * distance);
                    bullet.velocity.Y = (float)(Math.Sin(angle) * distance);
                    // The bullet starts one velocity step ahead of the turret centre rather than
                    // on it.
                    bullet.position = position + bullet.velocity;
                    bullet.rotation = rotation;
                    break;
                }
            }
        }

        /// <summary>
        /// Both timers add elapsed milliseconds. With rateOfFire 10 a shot is allowed every 200 ms,
        /// at most once per call, and any time over the limit is dropped because fireTime resets to
        /// zero. With stopShot the turret fires only while totalFireTime is between 2000 and 3000
        /// and then wraps to zero. That gives a 2 s pause and a 1 s burst of about five shots, and
        /// the first shot of each burst is ready at once because fireTime keeps growing during the
        /// pause.
        /// </summary>
        public void TurretAI(GameTime gameTime, bool stopShot)
        {
            fireTime += gameTime.ElapsedGameTime.TotalMilliseconds;
            totalFireTime += gameTime.ElapsedGameTime.TotalMilliseconds;
            if (stopShot)
            {
                if(totalFireTime >= 2000)
                {
                    if (fireTime >= rateOfFire * 20)
                    {
                        canFire = true;
                        fireTime = 0;
                    }

                    if (canFire)
                    {
                        Fire();
                        canFire = false;
                    }
                    
                    if(totalFireTime >= 3000)
                    {
                        totalFireTime = 0;
                    }
                }
            }
            else
            {
                if (fireTime >= rateOfFire * 20)
                {
                    canFire = true;
                    fireTime = 0;
                }

                if (canFire)
                {
                    Fire();
                    canFire = false;
                }
            }

            // The animation driver exists only when a normal texture was loaded, so frames are
            // matched only in that case.
            if (texture != null)
            {
                MatchRotation();
            }                
        }

        public void MatchRotation()
        {
            // Frame = round(|rotation - PI/2| / PI * 4). A rotation of PI/2 gives frame 0, 0 gives
            // frame 2 and -PI/2 gives frame 4, so the sweep range maps onto frames 0 to 4.
            animationDriver.SetFrameIndex((int)Math.Round(Math.Abs((rotation - (Math.PI / 2)) / Math.PI * 4)));
        }

        /// <summary>
        /// Moves 0.015 rad per call between -PI/2 and PI/2. Direction flips only after the limit is
        /// crossed, so rotation can overshoot by one step, and a full side-to-side pass takes about
        /// 210 calls.
        /// </summary>
        public void RotationShooting()
        {
            if (TurningDirection)
            {
                rotation -= .015f;
                if (rotation < -Math.PI / 2)
                {
                    TurningDirection = !TurningDirection;
                }
            }
            else
            {
                rotation += .015f;
                if (rotation > Math.PI / 2)
                {
                    TurningDirection = !TurningDirection;
                }
            }
        }

        /// <summary>
        /// A target straight below the turret gives atan2(positive, 0) - PI/2 = 0, which is the
        /// rotation at which Fire shoots straight down.
        /// </summary>
        public void Aim(Vector2 target)
        {
            rotation = getAngle(target, position);
        }

        public float getAngle(Vector2 pointOne, Vector2 pointTwo)
        {
            float dx = pointOne.X - pointTwo.X;
            float dy = pointOne.Y - pointTwo.Y;

            // Subtracting PI/2 makes an angle of zero point along positive Y, downward, to match
            // the sprite and the Fire math.
            return (float)(Math.Atan2(dy, dx) - (Math.PI / 2));
        }

        public float DistanceBetweenVectors(Vector2 vec1, Vector2 vec2)
        {
            return (float)(Math.Sqrt(Math.Pow(vec1.X - vec2.X, 2) + Math.Pow(vec1.Y - vec2.Y, 2)));
        }

        /// <summary>
        /// Every pooled bullet is passed to Bullet.UpdateBullet, including ones that are not alive.
        /// </summary>
        public void UpdateBullets(Rectangle viewportRect)
        {
            foreach (Bullet bullet in bullets)
            {
                bullet.UpdateBullet(viewportRect);
            }
        }

        /// <summary>
        /// Health starts at 15 and is not clamped; once it reaches zero or below, the turret is
        /// marked dead and killed, and later hits keep lowering it.
        /// </summary>
        public void Damage(int amount)
        {
            health -= amount;

            if (health <= 0)
            {
                alive = false;
                wasKilled = true;
            }
        }

        /// <summary>
        /// A dead turret draws only its wreck. A live one draws its animation, tinted red if any
        /// red flag is set; without an animation it draws the test image, and only while tinted
        /// red. Bullets are drawn only while the turret is alive.
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch)
        {
            if (!alive)
            {
                //large version
                if (bigTurret)
                {
                    // The large wreck uses the gunboom texture with the explosion texture's source
                    // rectangle and origin, drawn at scale 2 and shifted 10 pixels up and left.
                    theSpriteBatch.Draw(altAltTexture, new Vector2(position.X - 10, position.Y - 10),
                        TurretRec, Color.White, rotation, origin, scale, SpriteEffects.None, 0f);
                }
                else
                {
                    //if is turret on level 6
                    if (GlobalClass.CurrentLevel == Level.levelSix)
                    {
                        theSpriteBatch.Draw(altTexture, new Vector2(position.X, position.Y - 10),
                        TurretRec, Color.White, rotation, origin, 1, SpriteEffects.None, 0f);
                    }
                    //Basic gun turret dead
                    else
                    {
                        theSpriteBatch.Draw(altTexture, position,
                        TurretRec, Color.White, rotation, origin, 1, SpriteEffects.None, 0f);
                    }
                }
            }
            else
            {
                //Basic gun turret alive
                if (texture != null)
                {
                    if (isRed || isScatterRed || isScatterTwoRed || isScatterThreeRed)
                    {
                        animationDriver.Draw(theSpriteBatch, position, SpriteEffects.None, 0f, 1.0f, 0, colorRed);
                    }
                    else
                    {
                        animationDriver.Draw(theSpriteBatch, position, SpriteEffects.None, 0f, 1.0f, 0, colorNormal);
                    }
                }
                else
                {
                    if(isRed || isScatterRed || isScatterTwoRed || isScatterThreeRed)
                    {
                        theSpriteBatch.Draw(altAltAltTexture, position,
                        TurretRec, colorRed, rotation, origin, 1, SpriteEffects.None, 0f);
                    }
                }

                foreach (Bullet bullet in bullets)
                {
                    if (bullet.alive)
                        bullet.Draw(theSpriteBatch);
                }
            }
        }
    }
}
