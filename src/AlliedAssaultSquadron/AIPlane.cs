/*
 * Simulates one enemy plane whose caller drives it once per frame through UpdateAIPlane and then
 * Draw. UpdateAIPlane adds exhaust smoke and wing trails, then either sways the plane side to side
 * or, in boss mode, climbs it up the screen and drops bombs from the bomb pool. When health
 * reaches zero it hands off to KillAIPlane, which shrinks the sprite, adds one explosion and sets
 * wasKilled. Bombs and smoke particles live in fixed arrays created once in the constructor and
 * are reused by flipping their alive flags, so nothing is allocated per frame. Timers are kept in
 * milliseconds for smoke and death and in seconds for boss and bomb timing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AlliedAssaultSquadron
{
    class AIPlane
    {
        //NEW
        private const int MAXBOMB = 3;
        /// <summary>
        /// Created with the default seed per plane, so planes built within the same clock tick may
        /// share a random sequence.
        /// </summary>
        public Random rnd;
        private ContentManager content;

        //NEW


        //PLANE/MAIN DRAW VARIABLES
        public Vector2 position;
        public Vector2 defaultPosition;
        public bool alive;
        public float health;
        /// <summary>
        /// Static, so every plane shares it; it is both the starting health and the divisor that
        /// turns health into the 0..1 value used to shade smoke.
        /// </summary>
        public static float armor = 100f;
        public bool movingRight;
        public bool wasKilled;
        public bool bossTime;
        public bool isBomber;
        public float scale;
        public Rectangle size;
        public int width, height;
        public Vector2 center;
        /// <summary>
        /// Collision box built from size and then moved each update with fixed pixel offsets from
        /// position, not from scale or rotation.
        /// </summary>
        public RotatedRectangle AIRec; //collision
        public Vector2 velocity;
        public Point frameSize;
        public Point sheetSize;
        public Point currentFrame;
        public float rotation;
        public Texture2D AIPlaneTexture;
        public Texture2D bomberTexture;
        public Color colorNormal, colorRed;
        public bool isRed;
        public bool isScatterRed, isScatterTwoRed, isScatterThreeRed;
        public bool screenLevel;
        /// <summary>
        /// Seconds since the last bomb; it only advances in boss mode and FireBomb resets it when a
        /// bomb is allowed.
        /// </summary>
        public double currentTime;
        /// <summary>
        /// Seconds spent in boss mode; on level four the climb waits until it reaches 35.
        /// </summary>
        public double bismarckTime;

        //BOMB VARIABLES
        public bool canBomb;
        /// <summary>
        /// Pool of MAXBOMB bombs; Bomb reuses the first one that is not alive.
        /// </summary>
        public Bomb[] bombs;

        //SMOKE VARIABLES
        public const int MAXSMOKE = 100;
        /// <summary>
        /// Pool of MAXSMOKE particles shared by exhaust smoke and trails; when every slot is alive
        /// AddSmoke adds nothing.
        /// </summary>
        public Smoke[] smoke;
        /// <summary>
        /// Milliseconds since the last exhaust puff, compared against rateOfSmoke.
        /// </summary>
        public double canSmokeTime;
        public bool canSmoke;
        /// <summary>
        /// Minimum gap in milliseconds between exhaust puffs.
        /// </summary>
        public double rateOfSmoke;

        //TRAILS
        public int tmpsmokeInc;
        public Vector2 gunPosition;
        /// <summary>
        /// Plane-local offset that AddSmoke rotates by rotation to place each trail particle; it is
        /// the only one of these offsets AddSmoke reads.
        /// </summary>
        public Vector2 tipPosition;
        public Vector2 prevLeftTrail;
        public Vector2 prevRightTrail;
        public bool trailToggle;
        public double canTrailTime;
        public bool canTrail;
        public double rateOfTrail;
        /// <summary>
        /// Larger absolute bank makes trails fade more slowly in AddSmoke.
        /// </summary>
        public float bank;
        public float rotIncLimit;
        public bool lastSpawned;
        public Vector2 lineofsight;
        public float speed;
        /// <summary>
        /// Milliseconds accumulated while dying; it grows every KillAIPlane call and drives an
        /// accelerating shrink.
        /// </summary>
        private double fallTime;
        /// <summary>
        /// Keeps KillAIPlane from adding more than one explosion.
        /// </summary>
        private bool explosion;

        public AIPlane(ContentManager theContentManager, string theAssetName)
        {
            this.content = theContentManager;
            this.AIPlaneTexture = theContentManager.Load<Texture2D>(theAssetName);
            // Loads the same asset as the main texture; Draw uses it as a blue-tinted overlay when
            // isBomber is set.
            this.bomberTexture = theContentManager.Load<Texture2D>(theAssetName);
            this.isBomber = false;
            //Test initialization
            frameSize = new Point(256, 256);
            sheetSize = new Point(9, 4);
            currentFrame = new Point(0, 0);
            scale = 1.25f;
            // Centre of the side-to-side sway, which stays within 50 pixels either side of this
            // point.
            defaultPosition = new Vector2(640, 550); //DEFAULTPOS
            position = defaultPosition;
            // Draw origin at the middle of a 256 by 256 frame, so position is the sprite centre
            // and rotation and scale pivot there.
            center = new Vector2(frameSize.X / 2, frameSize.Y / 2);
            // A 320 by 320 box (256 times 1.25) placed far off screen until UpdateAIPlane moves
            // AIRec onto the plane.
            size = new Rectangle(1800, 1800, (int)(frameSize.X * scale), (int)(frameSize.Y * scale));
            rotation = 0f;
            speed = 1f;
            fallTime = 0;
            lineofsight = Vector2.Zero;
            screenLevel = false;

            rotIncLimit = 0.15f;
            // Not used to move the plane; it seeds bomb fall speed in Bomb and the speed of type 2
            // smoke.
            velocity = new Vector2(0, 3);
            health = armor;
            // Starts dead, so UpdateAIPlane and the plane sprite in Draw do nothing until the
            // caller sets alive.
            alive = false;
            wasKilled = false;
            movingRight = true;

            width = (int)(frameSize.X * scale);
            height = (int)(frameSize.Y * scale);
            AIRec = new RotatedRectangle(size, 0);

            rnd = new Random();
            //NEW
            lastSpawned = false;

            bossTime = false;
            currentTime = 0;
            bismarckTime = 0;

            //BOMB VARIABLES
            canBomb = false;
            // All bombs are loaded up front and only toggled alive later.
            bombs = new Bomb[MAXBOMB];
            for (int b = 0; b < MAXBOMB; b++)
            {
                bombs[b] = new Bomb(theContentManager, @"Textures//Bombs//SS_AN-M64_FT");
            }

            //TRAILS
            canTrailTime = 0;
            canTrail = false;
            rateOfTrail = 15;
            trailToggle = false;
            prevLeftTrail = new Vector2(50, -10);
            prevRightTrail = new Vector2(50, -10);
            gunPosition = new Vector2(20, -10);
            tipPosition = new Vector2(40, -20);
            bank = 0;

            //SMOKE VARIABLES
            canSmokeTime = 0;
            canSmoke = false;
            rateOfSmoke = 7;
            tmpsmokeInc = 0;
            smoke = new Smoke[MAXSMOKE];

            // Each particle gets four sheets; UpdateSmoke reads s.part by smokeType to know when a
            // particle's animation has run out.
            for (int i = 0; i < MAXSMOKE; i++)
            {
                smoke[i] = new Smoke(theContentManager,
                @"Textures//Smoke//sheet-smoke",
                @"Textures//Smoke//sheet-fire",
                @"Textures//Smoke//sheet-gunflash",
                @"Textures//Smoke//sheet-trails");
            }

            //Color
            colorNormal = Color.White;
            colorRed = new Color(255, 0, 0, 250);
            isRed = false;
            isScatterRed = false;
            isScatterTwoRed = false;
            isScatterThreeRed = false;
            explosion = false;
        }

        public bool UpdateAIPlane(GameTime gameTime, Background[] backgrounds, Rectangle viewportRect, List<Explosion> explosions)
        {
            if (alive)
            {
                //For Smoke
                canSmokeTime += gameTime.ElapsedGameTime.TotalMilliseconds;
                // Both timers count real milliseconds, so the spawn rate does not depend on how
                // often Update runs.
                canTrailTime += gameTime.ElapsedGameTime.TotalMilliseconds;
                // With a 16.67 ms frame, both the 15 ms trail gate and the 7 ms smoke gate pass
                // every frame, so two of the 100 particle slots are taken per frame.
                if (canTrailTime > rateOfTrail)
                {
                    canTrail = true;
                }
                else
                {
                    canTrail = false;
                }
                if (canTrail)
                {
                    AddSmoke(3);
                    canTrailTime = 0;
                    canTrail = false;
                }
                if (canSmokeTime > rateOfSmoke)
                {
                    canSmoke = true;
                }
                else
                {
                    canSmoke = false;
                }
                if (canSmoke)
                {
                    AddSmoke(0);
                    canSmokeTime = 0;
                    canSmoke = false;
                }

                // Smoke is advanced only while the plane is alive.
                UpdateSmoke(viewportRect, gameTime);

                if (!bossTime)
                {
                    // At 0.35 pixels per update, crossing the 100 pixel sway band takes about 286
                    // updates.
                    if (movingRight)
                    {
                        position.X += 0.35f;
                        // The collision offsets differ by direction, so AIRec shifts when the
                        // plane turns around.
                        AIRec.X = (int)position.X - 128; //COLLISION
                        AIRec.Y = (int)position.Y - 128; //COLLISION
                    }
                    else if (!movingRight)
                    {
                        position.X -= 0.35f;
                        AIRec.X = (int)position.X - 64; //COLLISION
                        AIRec.Y = (int)position.Y - 80; //COLLISION
                    }
                    if (position.X >= defaultPosition.X + 50) //DEFAULTPOS
                    {
                        movingRight = false;
                    }
                    if (position.X <= defaultPosition.X - 50) //DEFAULTPOS
                    {
                        movingRight = true;
                    }
                }
                else
                {
                    // Both boss timers advance only in this branch, so bombing and the level four
                    // delay start when bossTime is set.
                    currentTime += gameTime.ElapsedGameTime.TotalSeconds;
                    bismarckTime += gameTime.ElapsedGameTime.TotalSeconds;
                    // On level four the plane holds its height until bismarckTime reaches 35
                    // seconds; on other levels it climbs by speed every update.
                    if (GlobalClass.CurrentLevel == Level.levelFour)
                    {
                        if (bismarckTime >= 35)
                        {
                            position.Y -= speed;
                        }
                    }
                    else position.Y -= speed;
                    AIRec.X = (int)position.X - 64; //COLLISION
                    AIRec.Y = (int)position.Y - 80; //COLLISION
                    // Bombs are released only once the plane has climbed above y = 350, and
                    // FireBomb still limits them by time.
                    if (position.Y < 350)
                    {
                        FireBomb(backgrounds);
                    }
                    // Once fully off the top the plane is retired and boss mode ends, so the next
                    // update is a no-op.
                    if (position.Y < -200)
                    {
                        alive = false;
                        bossTime = false;
                    }

                }
                // Checked after movement, so a plane hit to zero still moves this frame before its
                // death sequence runs.
                if (health <= 0)
                {
                    // KillAIPlane always returns false, so a false result from this method means
                    // the plane is dying; true covers living, sway and inactive planes alike.
                    return KillAIPlane(gameTime, explosions);
                }

                return true;
            }

            return true;
        }

        public bool KillAIPlane(GameTime gameTime, List<Explosion> explosions)
        {
            // fallTime keeps growing, so each call removes more scale than the last; at a fixed
            // 16.67 ms step from scale 1.25, it falls below 0.5 after about 190 calls and below
            // 0.2 after about 224.
            fallTime += gameTime.ElapsedGameTime.TotalMilliseconds;
            scale -= (float)fallTime / 400000;
            // The explosion is added once, when the shrinking sprite drops under half size.
            if (scale < .5f)
            {
                if (!explosion)
                {
                    CreateExplosion(position, 1, gameTime, explosions, content);
                    explosion = true;
                }
            }
            // wasKilled lets the caller see that the death sequence has finished.
            if (scale < 0.2f)
            {
                wasKilled = true;
                alive = true;
                return false;
            }

            return false;
        }

        public void DecreaseHealth()
        {
            // With armor at 100, health reaches zero or below on the 134th hit (133 hits leave
            // 0.25).
            health -= .75f;
        }

        ///BOMB and SMOKE WORK. To use, just setup one switch statement in main, 
        ///and go from there: look at comments for details.
        /// <summary>
        /// Looks at AIPlane and sees if a bomb is currently being used, and if not, it calls 'Bomb()' to instantiate
        /// and then 'UpdateBomb()' to move.
        /// </summary>
        /// <param name="backGround">viewport values for vertical spawning position of bomb. to spawn at top.</param>
        private void FireBomb(Background[] backGround)
        {
            Vector2 velocity = new Vector2(0, 0);
            // Limits bombs to at most one per 1.75 seconds of boss time, because currentTime only
            // grows in boss mode.
            if (currentTime > 1.75)
            {
                canBomb = true;
                currentTime = 0;
            }
            if (canBomb)
            {
                // If all MAXBOMB bombs are still alive, Bomb adds nothing and this chance to drop
                // is lost.
                Bomb(backGround);
                canBomb = false;
            }
        }

        /// <summary>
        /// This actually instantiates the bomb. It looks to be sure the previous bomb from the AIPlane has left the screen (test).
        /// If not, it does not launch another bomb. 
        /// </summary>
        /// <param name="backGround">Background class, just bringing the vertical stuff over.</param>
        public void Bomb(Background[] backGround)
        {
            // Takes the first bomb that is not alive and returns at once, so each call releases at
            // most one bomb.
            foreach (Bomb b in bombs)
            {
                if (!b.alive)
                {
                    b.alive = true;
                    b.position = position;
                    // Uses the plane's velocity field, not FireBomb's local, minus the first
                    // background's vertical scroll; for example, if deltaY.Y were 1 the bomb would
                    // move 2 pixels per update.
                    b.velocity.Y = velocity.Y - backGround[0].deltaY.Y;
                    return;
                }
            }
        }

        /// <summary>
        /// Moves bomb position relative to the velocity present in the Bomb instance class,
        /// while checking if the bomb has exited the screen. Also, while there's a local copy of the variable, it also
        /// send the bomb on its way
        /// </summary>
        /// <param name="backGround">Viewport vertical needed to move the closer and further bomb relative to backgrounds.</param>
        /// <param name="viewportRect">Viewport rectangle, helping to find when the bomb is no longer on screen.</param>
        public void UpdateBomb(Background[] backGround, Rectangle viewportRect, GameTime gameTime)
        {
            int count = 0;
            int sinkCount = 0;
            foreach (Bomb b in bombs)
            {
                // Bombs move at a constant per-update velocity and shrink by 0.15 scale for each
                // full second of flight, dying once scale goes below zero.
                if (b.alive)
                {
                    b.position += b.velocity;
                    b.fallTime += gameTime.ElapsedGameTime.TotalSeconds;
                    if (b.fallTime > 1)
                    {
                        b.scale -= .15f;
                        b.fallTime = 0;
                        sinkCount++;
                        if (b.scale < 0)
                        {
                            b.die();
                        }
                    }
                    if (sinkCount > 5)
                    {
                        b.die();
                        sinkCount = 0;
                    }
                    count++;
                }
                // The on-screen test runs for every bomb, alive or not, and kills any whose
                // position is outside viewportRect.
                if (!viewportRect.Contains(new Point((int)b.position.X, (int)b.position.Y)))
                {
                    b.die();
                }
            }
            if (count == MAXBOMB)
            {
                count = 0;
            }
        }
        //This function, the AddSmoke, hinges on the variables revealed in SmokeParticle.cs
        //It looks for a dead (alive = false) smoke particle, then initialized it based on
        //its smokeType. A rather large amount of variables are to be included, but you only 
        //need to switch between the smokeType's in the AddSmoke(x) function. (just put in
        //AIPlane.AddSmoke(1) etc. for example. The int 'acc', as written here, is an arbitrary
        //multiplier that was added to make the smoke more super-like.
        public void AddSmoke(int type)
        {
            // Uses the first dead slot and returns after setting it up, so each call adds at most
            // one particle.
            foreach (Smoke s in smoke)
            {
                if (!s.alive)
                {
                    s.alive = true;
                    s.smokeType = type;
                    s.col = Color.White;
                    //NEW            
                    if (s.smokeType == 3)
                    {
                        float acc = 1;
                        Vector2 tipBasePosition = new Vector2();
                        //ADDTRAIL
                        float x = (tipPosition.X * acc);
                        float y = tipPosition.Y;
                        s.position.X = position.X + (x * (float)Math.Cos(rotation) - y * (float)Math.Sin(rotation));
                        s.position.Y = position.Y + (x * (float)Math.Sin(rotation) + y * (float)Math.Cos(rotation));
                        s.velocity = new Vector2(0f, 5f);
                        // tipBasePosition is the zero vector, so the angle comes from the
                        // particle's screen position relative to (0, 5), turned a quarter circle.
                        s.rotation = (float)Math.Atan2(s.position.Y - (tipBasePosition.Y + 5),
                                                     s.position.X - (tipBasePosition.X)) +
                                                     (float)Math.PI / 2;
                        s.currentFrame.Y = rnd.Next(9);
                        s.scale = 1.8f;

                        s.col.A = (byte)120;
                        // Sets how much alpha survives each update: with bank 0 it is 1 - 0.14 =
                        // 0.86, with bank 1 it is 1 - 0.06 = 0.94.
                        s.smokeFade = 1 - MathHelper.Clamp((.14f - .08f * Math.Abs(bank)), .01f, .14f);
                        s.smokeCellInc = 1;
                        s.position += s.velocity;
                        // Records the newest trail point in one of two slots depending on
                        // trailToggle.
                        if (trailToggle)
                        {
                            prevRightTrail = s.position;
                        }
                        else
                        {
                            prevLeftTrail = s.position;
                        }
                    }
                    else if (s.smokeType == 2)
                    {
                        // Copies the plane's velocity and rotation and starts exactly at the
                        // plane's position, at full alpha.
                        s.velocity = velocity;
                        s.rotation = rotation;
                        s.currentFrame.Y = rnd.Next(5);
                        s.position.X = position.X;
                        s.position.Y = position.Y;
                        s.scale = .7f;
                        s.col.A = (byte)255;
                        s.smokeCellMulti = .925f;
                        s.smokeFade = .97f;
                        s.smokeCellInc = 1;
                    }
                    else
                    {
                        // health01 is 1 at full health and 0 when health is gone; it shapes both
                        // the chance of medium smoke and the colour of small smoke.
                        float health01 = health / armor;
                        if (s.smokeType == 0 && health01 < 0.5f)
                        {
                            // The puff becomes medium when rnd.Next(100) * health01 is under 10;
                            // at health01 0.4 that is values 0..24, a 25% chance, at 0.2 it is
                            // 50%, and at 0 every puff is medium.
                            float t = 100 - rnd.Next(MAXSMOKE) * health01;//health decreases chance of small smoke and increases chance of medium smoke
                            if (t > 90)
                                s.smokeType = 1;
                        }
                        //SMOKE
                        float direction = ((float)rnd.Next(10000) - 5000) * .00007f;
                        float accel = rnd.Next(90) * .01f;
                        // Speed is 2.5 plus 0 to 0.89, so each puff drifts downward at 2.5 to 3.39
                        // pixels per update, fanned by direction.
                        s.velocity = new Vector2((float)Math.Cos(MathHelper.PiOver2 + direction) * (2.5f + accel), (float)Math.Sin(MathHelper.PiOver2 + direction) * (2.5f + accel));
                        if (s.smokeType == 1) //medium
                        {
                            s.smokeCellInc = 1.8f;
                            s.smokeCellMulti = .925f;
                            s.smokeFade = .98f;
                            s.currentFrame.Y = rnd.Next(3);
                            s.col.A = (byte)220;
                            s.scale = .8f;
                        }
                        else //small
                        {
                            s.smokeCellInc = .5f;
                            s.smokeCellMulti = .99f;
                            s.smokeFade = .99f;
                            s.currentFrame.Y = rnd.Next(2);
                            // Grey level: full health gives 215 to 254 and zero health gives 80 to
                            // 119, so damaged planes leave darker smoke.
                            s.col.R = (byte)MathHelper.Clamp(135 * health01 + 80 + rnd.Next(40), 80, 255);
                            s.col.G = s.col.R;
                            s.col.B = s.col.R;
                            // Alpha is 0 at full health and 180 at zero health, so small puffs
                            // fade in as damage builds.
                            s.col.A = (byte)(180 - 180 * health01);
                            s.scale = 1f;
                        }
                        // randomX spans -5..5 and randomY spans -35..-21; rotated with the plane,
                        // this places the puff just behind the sprite centre.
                        int randomX = rnd.Next(11) - 5;
                        int randomY = rnd.Next(15) - 35;
                        s.position.X = position.X + (randomX * (float)Math.Cos(rotation) - randomY * (float)Math.Sin(rotation));
                        s.position.Y = position.Y + (randomX * (float)Math.Sin(rotation) + randomY * (float)Math.Cos(rotation));
                    }
                    // deathTime is 800 to 1299 ms, and all types restart their animation here.
                    s.deathTime = rnd.Next(500) + 800;
                    s.smokeTimer = 0;
                    s.currentFrame.X = 0;
                    s.smokeCell = 0;
                    return;
                }
            }
        }
        //This UpdateSmoke works off of the variables assigned in SmokeParticle.cs
        //Here they are used to create immediate changes in velocity along the cycle
        //of smoke's life.
        public void UpdateSmoke(Rectangle viewportRect, GameTime gameTime)
        {
            foreach (Smoke s in smoke)
            {
                if (s.alive)
                {
                    //NEW
                    s.smokeTimer += gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (s.smokeType == 3)
                    {
                        s.currentFrame.X++;
                        //ADDTRAIL
                        s.velocity.X = 0f;
                        s.velocity.Y = 5f;
                        s.scale = 1f;
                        // Multiplying alpha by smokeFade and truncating to a byte fades the trail
                        // geometrically; at 0.86, alpha 120 becomes 103, then 88.
                        s.col.A = (byte)(s.col.A * s.smokeFade);
                    }
                    else if (s.smokeType == 2)
                    {
                        s.currentFrame.X++;
                        // Adds the total elapsed time divided by 1500 each update, so gun flash
                        // particles fall faster and faster.
                        s.velocity.Y += (float)(s.smokeTimer / 1500);
                        s.scale = .7f;
                        s.col.A = (byte)255;
                    }
                    else
                    {
                        s.velocity.Y += (float)((s.smokeTimer) / 8000);
                        s.scale += .11f;
                        // smokeCellInc shrinks by smokeCellMulti each update, so frames advance
                        // more slowly as a puff ages.
                        s.smokeCellInc = s.smokeCellInc * s.smokeCellMulti;
                        s.col.A = (byte)(s.col.A * s.smokeFade);
                    }
                    // The animation ends when the rounded-down frame passes the part's sheet
                    // width; small puffs start at 0.5 and decay by 0.99, so their frame can never
                    // pass 50, and medium ones start at 1.8 and decay by 0.925, so theirs stays
                    // below 24.
                    s.smokeCell += s.smokeCellInc;
                    s.currentFrame.X = (int)(s.smokeCell);
                    if (s.currentFrame.X > s.part[s.smokeType].sheetSize.X)
                    {
                        s.smokeTimer = 0;
                        s.alive = false;
                        s.currentFrame.X = 1;
                        s.smokeCell = 0;
                    }
                    // The position step still runs on the update that marks the particle dead.
                    s.position += s.velocity;
                    s.UpdateSmoke(viewportRect);
                }
            }
        }

        public static void CreateExplosion(Vector2 Position, float scale, GameTime gameTime, List<Explosion> Explosions, ContentManager content)
        {
            // The new explosion goes into the caller's list; this method keeps no reference to it.
            Explosions.Add(new Explosion(content, @"Textures//Smoke//explosion04", Position, scale, gameTime));
            // The sound cue is only fetched and added to the shared cue list when sound is
            // enabled.
            if (GlobalClass.IsSoundPlaying)
                GlobalClass.ExplosionCues.Add(GlobalClass.SoundBank.GetCue("Explosion_04"));
        }

        public void Draw(SpriteBatch theSpriteBatch, float layerDepth)
        {
            Color colorBlue;
            colorBlue = new Color();
            colorBlue = Color.Blue;
            // Alpha 70 makes the bomber overlay a faint blue wash over the plane.
            colorBlue.A = 70;
            if (alive)
            {
                // Any of the four red flags tints the whole sprite red; otherwise it draws in
                // white, that is untinted.
                if (isRed || isScatterRed || isScatterTwoRed || isScatterThreeRed)
                {
                    // The source rectangle picks cell currentFrame from the sprite sheet, each
                    // cell being frameSize pixels.
                    theSpriteBatch.Draw(AIPlaneTexture,
                                    position,
                                    new Rectangle(currentFrame.X * frameSize.X,
                                                  currentFrame.Y * frameSize.Y,
                                                  frameSize.X,
                                                  frameSize.Y),
                                                  colorRed,
                                                  rotation,
                                                  center,
                                                  scale,
                                                  SpriteEffects.None,
                                                  layerDepth);
                }
                else theSpriteBatch.Draw(AIPlaneTexture,
                                    position,
                                    new Rectangle(currentFrame.X * frameSize.X,
                                                  currentFrame.Y * frameSize.Y,
                                                  frameSize.X,
                                                  frameSize.Y),
                                                  colorNormal,
                                                  rotation,
                                                  center,
                                                  scale,
                                                  SpriteEffects.None,
                                                  layerDepth);
                // Bombers get a second copy drawn slightly deeper with the blue tint.
                if (isBomber)
                {
                    theSpriteBatch.Draw(bomberTexture,
                                   position,
                                   new Rectangle(currentFrame.X * frameSize.X,
                                                 currentFrame.Y * frameSize.Y,
                                                 frameSize.X,
                                                 frameSize.Y),
                                                 colorBlue,
                                                 rotation,
                                                 center,
                                                 scale,
                                                 SpriteEffects.None,
                                                 layerDepth + .01f);
                }
            }
            // Smoke is drawn even when the plane is not alive, so particles already in the air
            // stay on screen.
            foreach (Smoke s in smoke)
            {
                if (s.alive)
                {
                    s.Draw(theSpriteBatch);
                }
            }
        }

    }
}
