/*
 * Models a level boss as a mutable struct. The constructor loads its sprite sheets, ten bullets
 * and a level-specific set of BossTurret objects, and it picks the counts, textures and starting
 * velocity from GlobalClass.CurrentLevel. On each update the caller runs BossAI, which first runs
 * turret AI and works out whether every turret is dead, then hands off to a per-level routine that
 * moves the hull, steps animation frames and carries the turrets along. Shots go through Fire,
 * which reuses dead bullets; UpdateBullets and Draw then advance and render the boss, its bullets
 * and its turrets. Because Boss is a value type, these methods change only the instance they are
 * called on, so callers must call them on the stored variable, not on a copy.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    // Struct for bosses

    struct Boss
    {
   
        /// <summary>
        /// Shared generator for turret start delays and start angles and for the spread and speed
        /// of each shot.
        /// </summary>
        public Random random;

        /// <summary>
        /// Angle used by every hull draw call and by the collision box; the constructor sets it to
        /// Pi, a half turn.
        /// </summary>
        public float rotation;
        // Stuff for Animation

        public Animation bossAnimation;
        /// <summary>
        /// Plays bossAnimation; the per-level routines step its frame index and Draw renders the
        /// hull through it.
        /// </summary>
        public AnimationDriver animationDriver;
        /// <summary>
        /// Horizontal sides. Facing records travel direction in levels four and six, and the
        /// direction of the frame sweep in level one.
        /// </summary>
        enum Facing
        {
            Left,
            Right
        }

        Facing facing;
        /// <summary>
        /// Direction of the frame sweep in levels four and six, kept apart from travel direction;
        /// it starts equal to facing.
        /// </summary>
        Facing animationDirection;

        //level four extra animation
        public Animation levelFourExtraAnimation;
        /// <summary>
        /// Drawn over the hull only in level four. Whenever the boss turns, its index shifts by
        /// seven so it stays in the half of the sheet that matches the new side.
        /// </summary>
        public AnimationDriver levelFourDriver;
        /// <summary>
        /// Loaded from a fixed asset path whatever the level, and disposed in UnloadContent.
        /// </summary>
        public Texture2D Damage4Texture;

        public Color colorNormal;
        public Color colorRed;

        /// <summary>
        /// Draw tints the hull with colorRed while this flag or any of the three scatter flags
        /// below is true.
        /// </summary>
        public bool isRed;

        public bool isScatterRed;
        public bool isScatterTwoRed;
        public bool isScatterThreeRed;
        

        // Graphics related variables

        public Texture2D bossTexture;

        /// <summary>
        /// Half the scaled frame size, computed once in the constructor while scale is 1.
        /// </summary>
        public Vector2 center;

        public Point frameSize;    // Dimensions of each image for bossAnimation
        public Point sheetSize;    // How many rows and collumns of images there are
        /// <summary>
        /// Written only by LevelOneAI, from the first turret's rotation.
        /// </summary>
        public Point currentFrame; // current frame of the bossAnimation

        /// <summary>
        /// Holds (Turrets[0].rotation + 1.6) * 2 in level one before it is truncated into
        /// currentFrame.X.
        /// </summary>
        public float bTemp;        // temp values of current frame to set up current frame
        public float scale;

        /// <summary>
        /// Scaled frame size, fixed at construction; levels four and six use width to shift
        /// position when the boss turns.
        /// </summary>
        public int width;
        public int height;

        /// <summary>
        /// Milliseconds gathered toward the next frame step; the threshold is 600 in levels one and
        /// six and 200 in level four.
        /// </summary>
        public double frameTime;   // Time since last frame

        // Turret variables

        public BossTurret[] Turrets;
        /// <summary>
        /// Cached result of IsNoTurrets, refreshed at the start of each BossAI call.
        /// </summary>
        bool isNoTurrets;
        /// <summary>
        /// The constructor's turret offsets, kept so level six can place its turrets again when the
        /// boss turns.
        /// </summary>
        Vector2 [] turretPositions;

        // Shooting

        public const int MAXBULLET = 10;    // total bullets
        /// <summary>
        /// Milliseconds since level one last allowed a shot, reset when a shot is allowed.
        /// </summary>
        public double fireTime;             // time since last shot
        /// <summary>
        /// Ten times the first turret's rate, compared in milliseconds against fireTime.
        /// </summary>
        public double rateOfFire;
        public bool canFire;                // if the boss can shoot
        /// <summary>
        /// Counts shots since the last tracer; see Fire.
        /// </summary>
        public int tracer;                  // Tracers have a different texutre
        public Bullet[] bullets;

        /// <summary>
        /// Set true by BossAI once no turret is alive, and on every level-five call; only the
        /// constructor sets it false.
        /// </summary>
        public bool turretsDestroyed;

        //Movement

        public int health;

        /// <summary>
        /// Step per update: (0.5, 0) in levels four and six, (0, 0.5) elsewhere. Levels four and
        /// six read only X.
        /// </summary>
        public Vector2 velocity;   // Speed and direction of movement
        public float speed;
        public Vector2 position;   // Current position

        enum Direction
        {
            Up,
            Down
        }
        /// <summary>
        /// Bob direction for level five only; it starts as Down.
        /// </summary>
        Direction direction;

        // Misc.

        public bool alive;
        public bool isDefeated;

        /// <summary>
        /// Builds the hit box from the scaled frame, first shrunk by 100 pixels on each axis and
        /// centred on position, then adjusted per level; the result is wrapped together with the
        /// current rotation.
        /// </summary>
        public RotatedRectangle CollisionBox
        {
            get
            {
                // Example: frameSize 300x200, scale 1 and position (500,100) give width 200,
                // height 100, X 400 and Y 50.
                Rectangle rect = new Rectangle((int)position.X -
                                        (int)((frameSize.X - 100) * scale) / 2,
                                        (int)position.Y -
                                        (int)((frameSize.Y - 100) * scale) / 2,
                                        (int)((frameSize.X - 100) * scale),
                                        (int)((frameSize.Y - 100) * scale));

                switch (GlobalClass.CurrentLevel)
                {
                    case Level.levelOne:

                        // Level one narrows the box; the example above becomes X 420, width 160,
                        // height 60, so the right edge stays put and the bottom loses 40.
                        rect.X = rect.X + 20;
                        rect.Height = rect.Height - 40;
                        rect.Width = rect.Width - 40;
                        break;
                    case Level.levelTwo:
                        break;
                    case Level.levelThree:
                        break;
                    case Level.levelFour:
                        // Level four puts the left edge half the full scaled width left of centre,
                        // keeps the shrunk box's Y and uses a fixed 857 by 240 size. Facing right
                        // moves the left edge to position.X, so the box lies to the right of
                        // centre.
                        rect.X = (int)position.X - (int)(frameSize.X * scale / 2);
                        rect.Height = 240;
                        rect.Width = 857;

                        if (facing == Facing.Right)
                        {
                            rect.X = (int)position.X;
                        }

                        break;
                    case Level.levelFive:

                        // Level five drops the shrunk box: it uses the full scaled frame, makes it
                        // 50 pixels shorter and moves the left edge right by MAXBULLET, which is
                        // 10.
                        rect = new Rectangle((int)position.X - (int)(frameSize.X * scale) / 2 + MAXBULLET,
                                        (int)position.Y - (int)(frameSize.Y * scale) / 2,
                                        (int)(frameSize.X * scale),
                                        (int)(frameSize.Y * scale) - 50);

                        break;
                    case Level.levelSix:

                        // Level six shifts the shrunk box right by 25 and down by 100, cuts 130
                        // from its width and takes its height from the frame height minus 300,
                        // scaled; facing right adds another 70 to X.
                        rect.X = rect.X + 25;
                        rect.Y = rect.Y + 100;
                        rect.Width = rect.Width - 130;
                        rect.Height = (int)((frameSize.Y - 300) * scale);

                        if (facing == Facing.Right)
                        {
                            rect.X = rect.X + 70;
                        }
                        break;
                }       
                
                return new RotatedRectangle(rect, rotation);
            }
        }
        /// <summary>
        /// A point a quarter of the frame width ahead of centre on the facing side. It uses integer
        /// division, so frameSize.X 1000 gives an offset of 250 to the left or right.
        /// </summary>
        public Vector2 Level4Pos
        {
            get
            {
                if (facing == Facing.Left)
                {
                    return position + new Vector2(-1*frameSize.X / 4, 0);
                }
                else
                {
                    return position + new Vector2(frameSize.X / 4, 0);
                }

            }
        }

        // Initializes variables/objects
        //
        // theAssetName   - asset to load for the boss
        // theFrameSize   - dimensions of each frame in bossAnimation
        // theSheetSize   - total number of frames in bossAnimation - X : first dimension - collumns, Y : second dimension - rows
        // turretPosition - centers of turrets relative to the boss - has to match up with the order of the boss's asset

        public Boss(ContentManager theContentManager, string theAssetName, Point theFrameSize,
                    Point theSheetSize, Vector2[] turretPositions)
        {
            // GlobalClass.CurrentLevel must already be set, since it picks velocity, turret count
            // and textures below. On levels one, two, three, five and six, turretPositions needs
            // at least as many entries as there are turrets; level four ignores it.
            bossTexture = theContentManager.Load<Texture2D>(theAssetName);
            Damage4Texture = theContentManager.Load<Texture2D>("Textures//Bosses//bismarckboom");
            frameSize    = theFrameSize;
            sheetSize    = theSheetSize;
            frameTime = 0;
           currentFrame = new Point(0, 0);
       
            // Create the Animation and the AnimationDriver for the boss
            bossAnimation = new Animation(bossTexture, frameSize.X, frameSize.Y, (byte)sheetSize.Y, (byte)sheetSize.X);
            animationDriver = new AnimationDriver();
            // The sheet bound here was built with rows (sheetSize.Y) passed before columns, and
            // both were narrowed to byte, so counts above 255 would wrap.
            animationDriver.SwitchAnimation(bossAnimation);


            
            colorNormal = new Color();
            colorNormal = Color.White;

            colorRed = new Color();
            colorRed = Color.Red;

            isRed = false;

            isScatterRed = false;
            isScatterTwoRed = false;
            isScatterThreeRed = false;

            //initiliaze level four extra animation
            levelFourExtraAnimation = new Animation(Damage4Texture, frameSize.X, frameSize.Y, (byte)sheetSize.Y, (byte)sheetSize.X);
            // The level-four overlay reuses the hull's frame and sheet dimensions, so the damage
            // texture must have the same layout.
            levelFourDriver = new AnimationDriver();
            levelFourDriver.SwitchAnimation(levelFourExtraAnimation);
       

            bTemp = 0;
            scale = 1f;

            position = new Vector2(0, 0);
            // Half turn; Draw combines it with FlipVertically.
            rotation = MathHelper.Pi;

            // Computed while scale is still 1, so it equals half of frameSize.
            center = new Vector2((frameSize.X * scale)/ 2, (frameSize.Y * scale) / 2);

            speed = 1;
            
            // Tells how often the boss can shoot
            fireTime = 0;
            tracer = 0;

            // Created before the turret switch because the turrets of levels three, four and six
            // draw their delays from it.
            random = new Random();

            // Levels four and six travel sideways and the others vertically, at 0.5 pixels per
            // update either way.
            if (GlobalClass.CurrentLevel == Level.levelFour || GlobalClass.CurrentLevel == Level.levelSix)
            {
                velocity = new Vector2(.5f,0);
            }
            else
            {
                velocity = new Vector2(0f, .5f);
            }

            alive = false;
            isDefeated = false;

            width = (int)(frameSize.X * scale);
            height = (int)(frameSize.Y * scale);

            // Initialize bullets
            bullets = new Bullet[MAXBULLET];

            // Each bullet loads a normal texture and a tracer texture; Fire chooses between them
            // through alt.
            for (int i = 0; i < MAXBULLET; i++)
            {
                bullets[i] = new Bullet(theContentManager, @"Textures//Bullets//bullet");
                bullets[i].LoadAlt(theContentManager, @"Textures//Bullets//bullet-tracer");
            }

            // Initialize boss

            health = 50;

            this.turretPositions = turretPositions;

            // Initialize the turrets
            if (GlobalClass.CurrentLevel == Level.levelThree)
                Turrets = new BossTurret[8];
            else if (GlobalClass.CurrentLevel == Level.levelFour)
                Turrets = new BossTurret[6];
            else if (GlobalClass.CurrentLevel == Level.levelSix)
                Turrets = new BossTurret[8];
            else
                Turrets = new BossTurret[4];

            // CurrentLevel must be one of these six levels. Each case fills every slot of its
            // array, and later loops call into each turret without null checks; any other level
            // would leave four null slots, and reading Turrets[0].rateOfFire below would then
            // throw.
            switch (GlobalClass.CurrentLevel)
            {
                case Level.levelOne:

                    Turrets[0] = new BossTurret(theContentManager, turretPositions[0], null,
                                                "Textures//Bosses//blownleft02", 0, 0);

                    Turrets[1] = new BossTurret(theContentManager, turretPositions[1], null,
                                                 "Textures//Bosses//blownright02", 0, 0);


                    Turrets[2] = new BossTurret(theContentManager, turretPositions[2], null,
                                                 "Textures//Bosses//blownleft01", 0, 0);

                    Turrets[3] = new BossTurret(theContentManager, turretPositions[3], null,
                                                 "Textures//Bosses//blownright01", 0, 0);
                    break;

                case Level.levelTwo:
                    Turrets[0] = new BossTurret(theContentManager, turretPositions[0], "Textures//Bosses//gunturret", "Textures//Bosses//gunturretbroke", 0, 0);

                    Turrets[1] = new BossTurret(theContentManager, turretPositions[1], "Textures//Bosses//gunturret", "Textures//Bosses//gunturretbroke", 0, 0);

                    Turrets[2] = new BossTurret(theContentManager, turretPositions[2], "Textures//Bosses//gunturret", "Textures//Bosses//gunturretbroke", 0, 0);

                    Turrets[3] = new BossTurret(theContentManager, turretPositions[3], "Textures//Bosses//gunturret", "Textures//Bosses//gunturretbroke", 0, 0);
                    break;
                case Level.levelThree:

                    // Each of the eight level-three gun turrets gets a random delay below 3000 and
                    // a start angle from -1.57 to 1.56 radians, because Next(-157,157) is divided
                    // by 100.
                    for (int i = 0; i <= 7; i++)
                    {
                        Turrets[i] = new BossTurret(theContentManager,
                                                turretPositions[i],
                                                "Textures//Bosses//gunturret",
                                                "Textures//Bosses//gunturretbroke",
                                                random.Next(3000),
                                                random.Next(-157, 157) / 100.0f);                       
                    }
                    break;
                case Level.levelFour:

                    // Level four ignores turretPositions. Position is still zero here, so the six
                    // turrets sit 125 pixels apart at X 100, 225 and on up to 725, all at Y 300.
                    for (int i = 0; i <= 5; i++)
                    {
                        Turrets[i] = new BossTurret(theContentManager,
                                                new Vector2(position.X + (125 * i + 100), 300),
                                                null,
                                                "Textures//Bosses//bisturretboom",
                                                random.Next(3000),
                                                0);
                    }
                    break;
                case Level.levelFive:
                    Turrets[0] = new BossTurret(theContentManager, turretPositions[0], null,
                                                                  "Textures//Bosses//blownleft01", 0, 0);
                    Turrets[1] = new BossTurret(theContentManager, turretPositions[1], null,
                                               "Textures//Bosses//blownleft01", 0, 0);
                    Turrets[2] = new BossTurret(theContentManager, turretPositions[2], null,
                                                "Textures//Bosses//blownleft01", 0, 0);
                    Turrets[3] = new BossTurret(theContentManager, turretPositions[3], null,
                                           "Textures//Bosses//blownleft01", 0, 0);
                    break;

                case Level.levelSix:
                    for (int i = 0; i <= 7; i++)
                    {
                        // Position is still zero here, so the turrets start exactly at the given
                        // offsets.
                        Turrets[i] = new BossTurret(theContentManager,
                                                position + turretPositions[i],
                                                null,
                                                "Textures//Bosses//turretboom",
                                                random.Next(3000),
                                                0);
                    }

                    // Only the first four of the eight level-six turrets are marked big.
                    Turrets[0].bigTurret = true;
                    Turrets[1].bigTurret = true;
                    Turrets[2].bigTurret = true;
                    Turrets[3].bigTurret = true;

                    break;
            }

            isNoTurrets = false;

            turretsDestroyed = false;

            // Reads Turrets[0], which every handled level has assigned by this point.
            rateOfFire = 10*Turrets[0].rateOfFire;
            canFire = false;
            // Starts facing right and moving down, with the frame sweep matching facing.
            facing = Facing.Right;
            direction = Direction.Down;
            animationDirection = facing;

        }

        // Unloads all the repeating graphics elements used for the boss
        public void UnloadContent()
        {
            // The null checks let cleanup run even if some slots were never filled.
            foreach (Bullet bullet in bullets)
            {
                if (bullet != null) bullet.Dispose();
            }

            foreach (BossTurret turret in Turrets)
            {
                if (turret != null) turret.UnloadContent();
            }

            bossTexture.Dispose();
            Damage4Texture.Dispose();
        }

        // Fires a shot using the first bullet that is not alive
        public void Fire()
        {
            // Takes the first dead bullet; if all ten are alive, the call fires nothing.
            foreach(Bullet bullet in bullets)
            {
                if (!bullet.alive)
                {
                    bullet.alive = true;
                    bullet.alt = false;

                    // Tracer reaches 6 on every sixth shot, which resets it and makes that bullet
                    // use the alternate texture.
                    tracer++;
                    if (tracer > 5)
                    {
                        tracer = 0;
                        bullet.alt = true;
                    }

                    // Next(100000) minus 50000 ranges from -50000 to 49999; multiplied by 7e-7
                    // this gives about ±0.035 radians around straight down.
                    float spread = (random.Next(100000) - 50000) * 0.0000007f;

                    // bSpd ranges from 0.0 to 3.9. X uses 12 + bSpd and Y uses 14 + bSpd, so a
                    // shot with zero spread and bSpd 0 moves about (0, 14) per update.
                    float bSpd = random.Next(40) * 0.1f;
                    bullet.velocity = new Vector2((float)Math.Cos((double)MathHelper.PiOver2 + spread) * (12+bSpd),
                                        (float)Math.Sin((double)MathHelper.PiOver2 + spread) * (14+bSpd));

                    // The bullet starts one velocity step ahead of the boss centre.
                    bullet.position = position + bullet.velocity;
                    bullet.rotation = rotation;
                    break;
                }
            }
        }

        // Handles bullet's updates - movement, rotation, alive status
        public void UpdateBullets(Rectangle viewportRect)
        {

            // All ten bullets are updated, alive or not.
            foreach (Bullet bullet in bullets)
            {
                bullet.UpdateBullet(viewportRect);
            }
        }

        // Handles boss AI
        // Includes: handling turrets, shooting, animation, movement
        public void BossAI(GameTime gameTime, NewPlayer[] players)
        {
            // Accumulates on every call on every level, but only LevelOneAI reads and resets it.
            fireTime += gameTime.ElapsedGameTime.TotalMilliseconds;

            // Refreshed before the turret loop and the level routine, both of which depend on it.
            isNoTurrets = IsNoTurrets();

            // Do turret AI if they're alive
            if (!isNoTurrets && GlobalClass.CurrentLevel != Level.levelFive)
            {
                // Turret AI runs while any turret lives, except on level five; the flag passed is
                // true only for levels three, four and six.
                foreach (BossTurret turret in Turrets)
                {
                    turret.TurretAI(gameTime, GlobalClass.CurrentLevel == Level.levelThree||
                                             GlobalClass.CurrentLevel == Level.levelFour ||
                                             GlobalClass.CurrentLevel == Level.levelSix);
                }
                
            }
            else
            {
                // Reached once every turret is dead, or on each level-five call.
                turretsDestroyed = true;
            }

            
            // Do boss AI
            switch (GlobalClass.CurrentLevel)
            {
                // The movement and animation routine is picked by the current level; levels two,
                // three and five ignore gameTime.
                case Level.levelOne:
                    LevelOneAI(gameTime);                    
                    break;
                case Level.levelTwo:
                    LevelTwoAI();                    
                    break;
                case Level.levelThree:
                    LevelThreeAI();                 
                    break;
                case Level.levelFour:
                    LevelFourAI(gameTime);                    
                    break;
                case Level.levelFive:
                    LevelFiveAI();
                    break;
                case Level.levelSix:

                    LevelSixAI(gameTime);
                    break;
            }

            // Runs after movement, so turrets aim from their updated positions. Dead turrets have
            // their rotation reset to 0.
            foreach (BossTurret turret in Turrets)
            {
                if (turret.alive)
                {
                    turret.RotationShooting();
                }
                else
                {
                    turret.rotation = 0;
                }

            }

        }

        /// <summary>
        /// Sweeps hull frames between 0 and 6 every 600 ms, fires only after every turret is
        /// destroyed, sets currentFrame.X from turret 0's angle, and descends with its four turrets
        /// until Y reaches 175.
        /// </summary>
        public void LevelOneAI(GameTime gameTime)
        {
            frameTime += gameTime.ElapsedGameTime.TotalMilliseconds;

            if (frameTime >= 600) //.6+ sec
            {
                frameTime = 0;

                // Facing Left sweeps the index up; reaching 6 switches to Right, which sweeps down
                // to 0.
                if (facing == Facing.Left)
                {
                    animationDriver.IncreaseFrameIndex();

                    if (animationDriver.GetFrameIndex() >= 6)
                    {
                        facing = Facing.Right;
                    }
                }
                else
                {
                    animationDriver.DecreaseFrameIndex();

                    if (animationDriver.GetFrameIndex() <= 0)
                    {
                        facing = Facing.Left;
                    }
                }
            }

            // The gate opens only once no turrets remain, and canFire is used up in the same call,
            // so there is at most one shot per rateOfFire.
            if (fireTime >= rateOfFire && isNoTurrets)
            {
                canFire = true;
                fireTime = 0;
            }

            if (canFire)
            {
                Fire();
                canFire = false;
            }

            if (!isNoTurrets)
            {
                // Example: rotation 0 gives 3.2 and frame 3; -1.57 gives 0.06 and frame 0; 1.57
                // gives 6.34 and frame 6.
                bTemp = ((Turrets[0].rotation + 1.6f) * 2);
                currentFrame.X = (int)bTemp;
            }

            // At 0.5 per update from Y 0, it takes 350 updates to reach 175. The turrets take the
            // same step so their offsets from the hull stay the same.
            if (position.Y < 175)
            {
                position += velocity;

                for (int i = 0; i < 4; i++)
                {
                    Turrets[i].position += velocity;
                }
            }
        }

        /// <summary>
        /// Moves the hull and its four turrets by velocity on every call, with no stopping point.
        /// </summary>
        public void LevelTwoAI()
        {
            position += velocity;

            for (int i = 0; i < 4; i++)
            {
                Turrets[i].position += velocity;
            }
        }

        /// <summary>
        /// Same as level two, but with eight turrets.
        /// </summary>
        public void LevelThreeAI()
        {
            position += velocity;

            for (int i = 0; i < 8; i++)
            {
                Turrets[i].position += velocity;
            }
        }

        /// <summary>
        /// Patrols between X -50 and 1400. Hull frames 0 to 6 are used facing right and 7 to 13
        /// facing left, and the overlay driver is kept in the matching half of its sheet.
        /// </summary>
        public void LevelFourAI(GameTime gameTime)
        {
            frameTime += gameTime.ElapsedGameTime.TotalMilliseconds;


            // Turning right sets hull frame 0 and shifts the overlay down by 7, wrapping back if
            // it goes negative; for example 10 becomes 3, while 2 gives -5 and returns to 2.
            if (position.X <= -50 && facing == Facing.Left)
            {
                animationDriver.SetFrameIndex(0);
                levelFourDriver.SetFrameIndex(levelFourDriver.GetFrameIndex() - 7);
                if (levelFourDriver.GetFrameIndex() < 0)
                {
                    levelFourDriver.SetFrameIndex(levelFourDriver.GetFrameIndex() + 7);
                }
                facing = Facing.Right;
                // Shifts by width * scale / 2, so width 900 at scale 1 moves the hull 450 pixels
                // left. The turrets are then laid out again at their fixed offsets.
                position.X -= width * scale / 2;
                for (int i = 0; i <= 5; i++)
                {
                    Turrets[i].position = new Vector2(position.X + (125 * i + 100), 300);
                }
            }
            // Turning left sets hull frame 7 and shifts the overlay up by 7 unless that passes 13;
            // for example 3 becomes 10, while 12 gives 19 and returns to 12. The turrets are laid
            // out again extending to the left.
            if (position.X >= 1400 && facing == Facing.Right)
            {
                animationDriver.SetFrameIndex(7);
                levelFourDriver.SetFrameIndex(levelFourDriver.GetFrameIndex() + 7);
                if (levelFourDriver.GetFrameIndex() > 13)
                {
                    levelFourDriver.SetFrameIndex(levelFourDriver.GetFrameIndex() - 7);
                }
                facing = Facing.Left;
                position.X += width * scale / 2;
                for (int i = 0; i <= 5; i++)
                {
                    Turrets[i].position = new Vector2(position.X - (125 * i + 100), 300);
                }
            }

            // Facing right, the frame steps every 200 ms between 0 and 6, and the turret X values
            // are recomputed from position so they track the hull exactly.
            if (facing == Facing.Right)
            {
                if (frameTime >= 200)
                {
                    frameTime = 0;

                    if (animationDirection == Facing.Left)
                    {
                        animationDriver.DecreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() <= 0)
                            animationDirection = Facing.Right;
                    }
                    else
                    {
                        animationDriver.IncreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() >= 6)
                            animationDirection = Facing.Left;
                    }
                }


                position.X += velocity.X;

                for (int i = 0; i < 6; i++)
                {
                    Turrets[i].position.X = position.X + (125 * i + 100);
                }
            }

            // Facing left mirrors the right-facing case, using frames 7 to 13, moving left, with
            // turret offsets subtracted.
            if (facing == Facing.Left)
            {
                if (frameTime >= 200)
                {
                    frameTime = 0;

                    if (animationDirection == Facing.Left)
                    {
                        animationDriver.DecreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() <= 7)
                            animationDirection = Facing.Right;
                    }
                    else
                    {
                        animationDriver.IncreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() >= 13)
                            animationDirection = Facing.Left;
                    }
                }

                position.X -= velocity.X;

                for (int i = 0; i < 6; i++)
                {
                    Turrets[i].position.X = position.X - (125 * i + 100);
                }
            }
        }

        /// <summary>
        /// Bobs between Y 200 and 300, moving up at a quarter of the down speed: with velocity (0,
        /// 0.5), that is 0.125 up or 0.5 down per call. Turrets are not moved.
        /// </summary>
        public void LevelFiveAI()
        {
            if (direction == Direction.Up)
            {
                position -= velocity / 4;
            }
            if (direction == Direction.Down)
            {
                position += velocity;
            }
            // The bounds are checked after moving, so the boss can pass 200 or 300 by one step
            // before it reverses.
            if (position.Y <= 200)
            {
                direction = Direction.Down;  
            }
            if (position.Y >= 300)
            {
                direction = Direction.Up;
            }
        }

        /// <summary>
        /// Patrols like level four, but frames step every 600 ms, using 0 to 6 facing right and 8
        /// to 13 facing left. There is no overlay, and the turrets move by velocity instead of
        /// being laid out again each update.
        /// </summary>
        public void LevelSixAI(GameTime gameTime)
        {
            frameTime += gameTime.ElapsedGameTime.TotalMilliseconds;


            if (position.X <= -50 && facing == Facing.Left)
            {
                animationDriver.SetFrameIndex(0);
   
                facing = Facing.Right;
                position.X -= width * scale / 2;
                for (int i = 0; i <= 7; i++)
                {
                    // Turning right places each turret at position.X minus its stored offset's X,
                    // and position.Y plus its Y.
                    Turrets[i].position = new Vector2(position.X - turretPositions[i].X, position.Y + turretPositions[i].Y);
                }
            }
            if (position.X >= 1400 && facing == Facing.Right)
            {
                animationDriver.SetFrameIndex(8);
        
                facing = Facing.Left;
                position.X += width * scale / 2;
                for (int i = 0; i <= 7; i++)
                {
                    // Turning left places each turret at position plus its stored offset.
                    Turrets[i].position = new Vector2(position.X + turretPositions[i].X, position.Y + turretPositions[i].Y);
                }
            }

            if (facing == Facing.Right)
            {
                if (frameTime >= 600) //.6+ sec
                {
                    frameTime = 0;

                    if (animationDirection == Facing.Left)
                    {
                        animationDriver.DecreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() <= 0)
                            animationDirection = Facing.Right;
                    }
                    else
                    {
                        animationDriver.IncreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() >= 6)
                            animationDirection = Facing.Left;
                    }
                }


                position.X += velocity.X;

                for (int i = 0; i < 8; i++)
                {
                    Turrets[i].position.X += velocity.X;
                }
            }

            if (facing == Facing.Left)
            {
                if (frameTime >= 600) //.6+ sec
                {
                    frameTime = 0;

                    if (animationDirection == Facing.Left)
                    {
                        animationDriver.DecreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() <= 8)
                            animationDirection = Facing.Right;
                    }
                    else
                    {
                        animationDriver.IncreaseFrameIndex();

                        if (animationDriver.GetFrameIndex() >= 13)
                            animationDirection = Facing.Left;
                    }
                }

                position.X -= velocity.X;

                for (int i = 0; i < 8; i++)
                {
                    Turrets[i].position.X -= velocity.X;
                }
            }
        }

        // Checks if all of the boss's turrets are destroyed (alive == false)
        bool IsNoTurrets()
        {
            // Counts living turrets and returns true only when the count is zero.
            int totalAlive = 0;

            for (int i = 0; i < Turrets.Length; i++)
            {
                if (Turrets[i].alive == true)
                {
                    totalAlive++;
                }
            }

            if (totalAlive > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        // Handles all of the drawing of bullets, the boss, and the boss's turrets
        public void Draw(SpriteBatch theSpriteBatch, float layerDepth)
        {
            // Draw the boss

            if (isRed == true || isScatterRed == true || isScatterTwoRed == true || isScatterThreeRed == true)
            {
                 // Both branches flip vertically and use the same rotation; only the tint differs.
                 animationDriver.Draw(theSpriteBatch, position,SpriteEffects.FlipVertically,
                         rotation, scale, layerDepth, colorRed);
            }
            else
            {
                animationDriver.Draw(theSpriteBatch, position,SpriteEffects.FlipVertically,
                         rotation, scale, layerDepth, colorNormal);
            }
           

            if (GlobalClass.CurrentLevel == Level.levelFour)
            {
                // The level-four overlay is drawn unflipped, turned an extra half turn, with no
                // tint argument.
                levelFourDriver.Draw(theSpriteBatch, position, SpriteEffects.None, rotation + MathHelper.Pi, scale, layerDepth);
            }
            // Draw bullets
            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive) bullet.Draw(theSpriteBatch);
            }

            // Draw turrets
            foreach (BossTurret turret in Turrets)
            {
                // Every turret is drawn, alive or dead.
                turret.Draw(theSpriteBatch);
            }
        }
    }
}
