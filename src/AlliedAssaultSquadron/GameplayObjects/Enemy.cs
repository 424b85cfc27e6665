/*
 * Models one enemy aircraft or ground target as a mutable struct. The constructors load its
 * sprites and fill its bullet and bomb pools from a ContentManager. The static Pattern methods
 * reset a whole Enemy array into a formation with randomized flight parameters, and EnemyAI then
 * runs once per update to rank targets, steer, shoot or drop bombs, and set the bank frame through
 * Banking. UpdateBullets and UpdateBomb advance the projectiles, and Draw renders the plane,
 * tinted red while a hit flag is set, with its live projectiles. Because Enemy is a value type,
 * its mutating methods only stick when called on the array element or variable itself; copies
 * still share the bullets, bombs and look arrays by reference.
 */
using System;
using System.Linq;

using Input = Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Nearly every field is public, so game code reads and writes state such as alive, health,
    /// isRed and position directly, and the Pattern methods reconfigure planes in place through
    /// array element access.
    /// </summary>
    struct Enemy
    {
        /// <summary>
        /// Picks the branch EnemyAI takes: Bomber and Supply fly straight and drop bombs on a
        /// two-second clock, while every other value, Chase included, falls into the fighter
        /// steering and shooting branch.
        /// </summary>
        public enum AIState
        {
            Normal,
            Chase,
            Bomber,
            Supply
        };

        /// <summary>
        /// Decides which sprite EnemyAI loads while hasChanged is false: Fighter and AI take
        /// 128-pixel frames from planeTextures[whichPattern], Bomber takes 256-pixel frames from
        /// the same index, Supply always uses entry 16 at 256 pixels, and None loads nothing.
        /// </summary>
        public enum PlaneState
        {
            None,
            Fighter,
            AI,
            Bomber,
            Supply
        };

        public AIState theAIState;
        public PlaneState thePlaneState;
        /// <summary>
        /// Center of the drawn sprite; CollisionBox centers its rectangle here and Fire and Bomb
        /// spawn projectiles from this point.
        /// </summary>
        public Vector2 position;

        public bool alive;
        /// <summary>
        /// The Pattern methods set this from the difficulty and the number of alive players, and
        /// EnemyAI switches the plane into running mode whenever it is below 3.
        /// </summary>
        public double health;

        /// <summary>
        /// Marks a pursuit plane: with it set, EnemyAI locks on to any ranked target at once and
        /// lets a chase last 5.4 seconds; without it, a lock needs a target 150 to 250 away with
        /// los under .1, and chases end after 2.8 seconds.
        /// </summary>
        public bool isChase;
        /// <summary>
        /// Seconds spent actively chasing; it grows only while isChasing and alive are both true,
        /// and only the Pattern methods reset it to 0.
        /// </summary>
        public double chaseTimer;

        public bool wasKilled;

        /// <summary>
        /// Draw scale; the new constructor fixes it at .75, so a 128-pixel frame gives width and
        /// height of 96.
        /// </summary>
        public float scale;

        /// <summary>
        /// Collision size in pixels; the constructors store frameSize times scale, but the
        /// three-argument ChangeAnimation overload overwrites it with the unscaled size it is
        /// given.
        /// </summary>
        public int width;
        public int height;

        public Vector2 center;
        public Vector2 craterCenter;
        public bool isCrater;

        public Vector2 velocity;

        /// <summary>
        /// Fixed pool of MAXBULLET shots that Fire reuses; a slot is free while its alive flag is
        /// false.
        /// </summary>
        public Bullet[] bullets;
        public double fireTime;
        public double rateOfFire;
        public bool canFire;
        /// <summary>
        /// Counts shots toward the next tracer; Fire marks a tracer and resets this once it passes
        /// 5, so every sixth shot is a tracer.
        /// </summary>
        public int tracer;
        /// <summary>
        /// Sizes both the bullet pool and the look array; look uses indexes 0 to 3 for players and
        /// 4 for a bomber or supply plane, so EnemyAI needs this to be at least 5.
        /// </summary>
        public const int MAXBULLET = 5;

        /// <summary>
        /// Seconds since the last bomb drop; only the Bomber and Supply branches of EnemyAI advance
        /// it, and FireBomb clears it once it passes 2.
        /// </summary>
        public double currentTime;
        public bool canBomb;

        /// <summary>
        /// Bomb pool size; when all three are falling, Bomb finds no idle slot and the drop is
        /// skipped.
        /// </summary>
        private const int MAXBOMB = 3;
        public Bomb[] bombs;
        public Texture2D supplyTexture;

        /// <summary>
        /// Animation the driver is playing; the ChangeAnimation overloads replace it, and Banking
        /// picks frames within it.
        /// </summary>
        private Animation currentPlane;
        /// <summary>
        /// Single-frame 49 by 128 animation on supplyTexture; EnemyAI hands it to each bomb while
        /// the plane is in Supply state.
        /// </summary>
        private Animation supplyBomb;
        private AnimationDriver animationDriver;

        /// <summary>
        /// Shared generator with a fixed seed, so spawn X positions and bullet spread follow the
        /// same sequence each run; the Pattern methods draw the flight parameters from their own
        /// unseeded Random.
        /// </summary>
        static public Random rnd = new Random(378654);

        /// <summary>
        /// Accumulated bank in degrees, wrapped to about -180..180; Banking turns it into a frame
        /// index and Bomb uses it for sideways bomb drift.
        /// </summary>
        public float bank;
        /// <summary>
        /// Rotation as of the end of the previous EnemyAI call; Banking converts its difference
        /// from the current rotation into a bank change.
        /// </summary>
        public float prevRotation;

        //Status Variable
        public Color colorNormal;
        /// <summary>
        /// Tint Draw uses whenever isRed or any of the three scatter flags is set.
        /// </summary>
        public Color colorRed;
        public bool isRed;

        /// <summary>
        /// Further hit flags that only Draw reads here; any one of them, like isRed, makes the
        /// plane draw in colorRed.
        /// </summary>
        public bool isScatterRed;
        public bool isScatterTwoRed;
        public bool isScatterThreeRed;

        //Sprite Variables

        public Point frameSize;
        /// <summary>
        /// Frame counts across and down the sheet; the constructors pass the Y count before the X
        /// count to Animation.
        /// </summary>
        public Point sheetSize;
        public Point currentFrame;
        /// <summary>
        /// Heading in radians, with 0 pointing up the screen: EnemyAI sets it to the velocity angle
        /// plus pi/2, so a plane moving straight down has rotation pi.
        /// </summary>
        public float rotation;
        public float vrot; // vertical rotation
        /// <summary>
        /// Pi, the heading of a plane flying straight down the screen; the new constructor and
        /// every Pattern method start planes at it.
        /// </summary>
        public static float defaultRotation = (float)Math.PI;
        private ContentManager content;
        public Texture2D enemyPlane; //The Enemy Plane that is shown
        public Texture2D enemyBuilding; //The texture that is shown if it is not a plane (currently not used).
        /// <summary>
        /// EnemyAI indexes this by whichPattern, so pattern numbers 0 to 11 select entries 0 to 11
        /// and the Supply state uses entry 16; the old constructor leaves every entry null when
        /// isBuilding is true.
        /// </summary>
        public Texture2D[] planeTextures; // alt texture, if you wanted to use it
        public Texture2D enemyPlaneAlt;
        public int pointValue;
        public bool screenLevel;

        /// <summary>
        /// Players whose alive count getDifficulty uses to scale health; the old constructor leaves
        /// this null, which counts as one player.
        /// </summary>
        public NewPlayer[] players;

        public float rotIncLimit;
        /// <summary>
        /// Pattern number set by the Pattern methods; EnemyAI also uses it as the planeTextures
        /// index when it builds the sprite.
        /// </summary>
        public int whichPattern;

        //Pattern Variable

        public Vector2 lineofsight;

        public Vector2 speed;

        public bool hasChanged;
        /// <summary>
        /// Seconds since the formation was set up; once it passes breakPoint, a plane that is not
        /// chasing leaves the formation.
        /// </summary>
        public double timer;
        public bool isChasing;
        public bool isRunning;
        public bool isBreak;
        /// <summary>
        /// Seconds before the plane breaks formation; the Pattern methods draw it between 1.2 and
        /// 4.699.
        /// </summary>
        public double breakPoint;
        /// <summary>
        /// Far-off point that breaking and running planes turn toward; the Pattern methods set Y to
        /// 5000 and X to between -10000 and 9900 in steps of 100.
        /// </summary>
        public Vector2 farDestination;
        public int eqType;
        /// <summary>
        /// Divisor in the squared term of the formation curve; a larger value slows how fast
        /// sideways drift grows with Y, and its sign has no effect because the term is squared.
        /// </summary>
        public double eqBreak;
        public double eqInvert;
        /// <summary>
        /// Lowers the sideways speed limit of the formation curve to 15 minus this value; the
        /// Pattern methods set it to a whole number from 0 to 4.
        /// </summary>
        public float eqClamp;
        /// <summary>
        /// Weights of the squared and linear Y terms of the formation curve; one Pattern call gives
        /// every plane the same pair, so the formation curves together.
        /// </summary>
        public float variant1;
        public float variant2;
        /// <summary>
        /// Strength of the sine and cosine sway added to velocity and bank each update; the Pattern
        /// methods draw it per plane between -1 and 0.99.
        /// </summary>
        public float wobble;
        /// <summary>
        /// Added to the 70 and 190 sway wavelengths, so each plane weaves with its own period.
        /// </summary>
        public int wave1;
        public int wave2;
        /// <summary>
        /// Line-of-sight results that EnemyAI rebuilds each call: indexes 0 to 3 hold players and 4
        /// holds the bomber or supply plane.
        /// </summary>
        lineOfSight[] look;
        /// <summary>
        /// True when any look entry computed in this call has los below .3; EnemyAI fires only
        /// while it is set.
        /// </summary>
        public bool los;
        /// <summary>
        /// Index of the player being chased, or -1 for none; EnemyAI never clears it, and only the
        /// Pattern methods set it back to -1.
        /// </summary>
        public int focus;


        /// <summary>
        /// Builds a width by height rectangle centered on position and rotates it by rotation; e.g.
        /// position (400,300) with a 96 by 96 size gives a rectangle at (352,252). Integer division
        /// rounds odd half-sizes down.
        /// </summary>
        public RotatedRectangle CollisionBox
        {
            get
            {
                Rectangle boundingRect = new Rectangle((int)(position.X - width / 2),
                                                       (int)(position.Y - height / 2),
                                                       width, height);
                return new RotatedRectangle(boundingRect, rotation);
            }
        }

        #region New Constructor
        //New Constructor
        public Enemy(ContentManager theContentManager, string theAssetName, Point theFrameSize, Point theSheetSize,
            string theAltName, NewPlayer[] newPlayers)
        {
            // Loads the main sheet, the alternate texture shown after a kill, the full plane
            // texture set, three bombs and five bullets, then assigns every field, since a struct
            // constructor must assign them all before it returns.
            content = theContentManager;
            prevRotation = 0;
            bank = 0;

            //Load the sprite the enemy actually uses and the animation
            enemyPlane = content.Load<Texture2D>(theAssetName);
            enemyBuilding = null;
            players = newPlayers;



            //load the alt texture
            enemyPlaneAlt = content.Load<Texture2D>(theAltName);

            //load all enemy textures into an array so i can switch between the textures with one variable setting
            planeTextures = new Texture2D[17];
            // Order matters: EnemyAI selects entries by whichPattern, so 0 to 8 serve the
            // formation patterns, 9 and 10 the chase leaders, 11 the bomber, and 16 the supply
            // plane.
            planeTextures[0] = content.Load<Texture2D>("Textures//Enemies//fighter-bf109b");
            planeTextures[1] = content.Load<Texture2D>("Textures//Enemies//fighter-bf109e");
            planeTextures[2] = content.Load<Texture2D>("Textures//Enemies//fighter-fw190ff");
            planeTextures[3] = content.Load<Texture2D>("Textures//Enemies//fighter-me262");
            planeTextures[4] = content.Load<Texture2D>("Textures//Enemies//fighter-stuka");
            planeTextures[5] = content.Load<Texture2D>("Textures//Enemies//fighter-ar196");
            planeTextures[6] = content.Load<Texture2D>("Textures//Enemies//fighter-pfeil335");
            planeTextures[7] = content.Load<Texture2D>("Textures//Enemies//fighter-he162");
            planeTextures[8] = content.Load<Texture2D>("Textures//Enemies//fighter-lpfx");
            planeTextures[9] = content.Load<Texture2D>("Textures//Enemies//ai-me163b");
            planeTextures[10] = content.Load<Texture2D>("Textures//Enemies//ai-natter");
            planeTextures[11] = content.Load<Texture2D>("Textures//Enemies//bomber-ar234");
            planeTextures[12] = content.Load<Texture2D>("Textures//Enemies//bomber-bf110f");
            planeTextures[13] = content.Load<Texture2D>("Textures//Enemies//bomber-dordo17z");
            planeTextures[14] = content.Load<Texture2D>("Textures//Enemies//bomber-he129b");
            planeTextures[15] = content.Load<Texture2D>("Textures//Enemies//bomber-ju52g");
            planeTextures[16] = content.Load<Texture2D>("Textures//Enemies//Supply-fk189");

            frameSize = theFrameSize;
            sheetSize = theSheetSize;
            currentFrame = new Point(0, 0);

            currentTime = 0;
            canBomb = false;
            // Every bomb slot is created up front, so FireBomb and UpdateBomb never see a null
            // entry.
            bombs = new Bomb[MAXBOMB];

            for (int i = 0; i < MAXBOMB; i++)
            {
                //Setting up bombs
                bombs[i] = new Bomb(content, "Textures//Bombs//SS_AN-M64_FT");

            }

            supplyTexture = content.Load<Texture2D>("Textures//Bombs//supplychute");

            scale = .75f;
            position = new Vector2(0, 0);
            // Half the frame size by integer division; a 128 by 128 frame gives (64, 64).
            center = new Vector2(frameSize.X / 2, frameSize.Y / 2);
            craterCenter = new Vector2(64, 64);
            isCrater = false;
            rotation = Enemy.defaultRotation;
            vrot = Enemy.defaultRotation;
            //Setting up the pattern variables
            timer = 0;
            isChasing = false;
            isRunning = false;
            isBreak = false;
            // Starting values only; each Pattern method overwrites all of these pattern fields
            // before the plane flies.
            breakPoint = 1.7;
            farDestination = new Vector2(0, 0);
            eqType = 0;
            eqBreak = 300;
            eqInvert = -1;
            eqClamp = 2.2f;
            variant1 = -.5f;
            variant2 = .5f;
            wobble = 1;
            wave1 = 10;
            wave2 = 10;
            focus = -1;
            los = false;

            // look must be filled before EnemyAI runs, although EnemyAI replaces each entry it
            // reads with a fresh lineOfSight on every call.
            look = new lineOfSight[MAXBULLET];
            for (int i = 0; i < MAXBULLET; i++)
            {
                look[i] = new lineOfSight();
            }

            // With None, EnemyAI loads no sprite until a Pattern method assigns a real plane
            // state.
            thePlaneState = PlaneState.None;

            speed = new Vector2(0, 1);
            fireTime = 0;
            // Milliseconds between shots; EnemyAI accumulates fireTime in milliseconds to compare
            // against it.
            rateOfFire = 600;
            canFire = false;
            tracer = 0;

            lineofsight = Vector2.Zero;
            //for the matrix calculation of the rotation increment limit
            rotIncLimit = .15f;
            velocity = new Vector2(0, 6);
            // Planes start inactive; a Pattern method or BuildingUpdate makes them alive.
            alive = false;
            wasKilled = false;
            theAIState = AIState.Normal;
            isChase = false;
            chaseTimer = 0;


            // e.g. a 128 by 128 frame at scale .75 gives 96 by 96; the cast truncates any
            // fraction.
            width = (int)(frameSize.X * scale);
            height = (int)(frameSize.Y * scale);

            screenLevel = false;
            whichPattern = 0;

            //Last thing creating the bullets
            bullets = new Bullet[MAXBULLET];
            for (int i = 0; i < MAXBULLET; i++)
            {
                // Each bullet gets a normal texture and a tracer texture; Fire picks one through
                // bullet.alt.
                bullets[i] = new Bullet(content, "Textures//Bullets//bullet");
                bullets[i].LoadAlt(content, "Textures//Bullets//bullet-tracer");
            }

            // Placeholder health of 1; the Pattern methods replace it with the difficulty-based
            // value.
            health = 1;
            pointValue = 5;

            hasChanged = false;

            // The fourth argument receives the sheet's Y count and the fifth its X count, the same
            // rows-then-columns order as the 4, 9 calls in EnemyAI; both are cast to byte, so
            // counts above 255 wrap.
            currentPlane = new Animation(enemyPlane, frameSize.X, frameSize.Y,
                (byte)sheetSize.Y, (byte)sheetSize.X);
            // Built whether or not the plane ever enters Supply state, so EnemyAI can hand it to
            // bombs without loading anything.
            supplyBomb = new Animation(supplyTexture, 49, 128, 1, 1);
            animationDriver = new AnimationDriver();
            // The driver starts on the main sheet; Banking and the ChangeAnimation overloads
            // change its frame or animation later.
            animationDriver.SwitchAnimation(currentPlane);

            colorNormal = new Color();
            colorNormal = Color.White;
            colorRed = new Color();
            colorRed = Color.Red;

            isRed = false;
            isScatterRed = false;
            isScatterTwoRed = false;
            isScatterThreeRed = false;
        }

        /// <summary>
        /// Disposes the pooled bullets and bombs and every loaded plane texture, then unloads the
        /// ContentManager. ContentManager.Unload releases every asset that manager has loaded, so
        /// any other object drawing from the same manager loses its assets as well.
        /// </summary>
        public void UnloadContent()
        {
            foreach (Bullet thebullet in bullets)
            {
                if (thebullet != null) thebullet.Dispose();
            }

            foreach (Bomb thebomb in bombs)
            {
                if (thebomb != null) thebomb.Dispose();
            }

            // Entries are null when the old constructor ran with isBuilding set, hence the null
            // check.
            foreach (Texture2D tex in planeTextures)
            {
                if (tex != null) tex.Dispose();
            }

            if (content != null)
            {
                content.Unload();
            }
        }
        #endregion

        #region Old Constructor
        //Old Constructor
        public Enemy(ContentManager theContentManager, string theAssetName, Point theFrameSize, Point theSheetSize,
            Point theCurrentFrame, float theRotation, float theScale, string theAltName, bool isBuilding)
        {
            // Builds an enemy from an explicit rotation, scale and starting frame; with isBuilding
            // true it skips the plane texture set, and players stays null, so getDifficulty counts
            // one player.
            players = null;
            content = theContentManager;
            prevRotation = 0;
            bank = 0;
            enemyBuilding = null;
            enemyPlane = content.Load<Texture2D>(theAssetName);
            enemyPlaneAlt = content.Load<Texture2D>(theAltName);
            //load all enemy textures into an array so i can switch between the textures with one variable setting
            planeTextures = new Texture2D[17];

            // Ground targets skip the plane set and keep their own sprite and enemyPlaneAlt only.
            if (!isBuilding)
            {
                planeTextures[0] = content.Load<Texture2D>("Textures//Enemies//fighter-bf109b");
                planeTextures[1] = content.Load<Texture2D>("Textures//Enemies//fighter-bf109e");
                planeTextures[2] = content.Load<Texture2D>("Textures//Enemies//fighter-fw190ff");
                planeTextures[3] = content.Load<Texture2D>("Textures//Enemies//fighter-me262");
                planeTextures[4] = content.Load<Texture2D>("Textures//Enemies//fighter-stuka");
                planeTextures[5] = content.Load<Texture2D>("Textures//Enemies//fighter-ar196");
                planeTextures[6] = content.Load<Texture2D>("Textures//Enemies//fighter-pfeil335");
                planeTextures[7] = content.Load<Texture2D>("Textures//Enemies//fighter-he162");
                planeTextures[8] = content.Load<Texture2D>("Textures//Enemies//fighter-lpfx");
                planeTextures[9] = content.Load<Texture2D>("Textures//Enemies//ai-me163b");
                planeTextures[10] = content.Load<Texture2D>("Textures//Enemies//ai-natter");
                planeTextures[11] = content.Load<Texture2D>("Textures//Enemies//bomber-ar234");
                planeTextures[12] = content.Load<Texture2D>("Textures//Enemies//bomber-bf110f");
                planeTextures[13] = content.Load<Texture2D>("Textures//Enemies//bomber-dordo17z");
                planeTextures[14] = content.Load<Texture2D>("Textures//Enemies//bomber-he129b");
                planeTextures[15] = content.Load<Texture2D>("Textures//Enemies//bomber-ju52g");
                planeTextures[16] = content.Load<Texture2D>("Textures//Enemies//Supply-fk189");
            }

            frameSize = theFrameSize;
            sheetSize = theSheetSize;
            currentFrame = theCurrentFrame;

            currentTime = 0;
            canBomb = false;
            bombs = new Bomb[MAXBOMB];
            for (int i = 0; i < MAXBOMB; i++)
            {
                //Setting up bombs
                bombs[i] = new Bomb(content, "Textures//Bombs//SS_AN-M64_FT");
            }
            // This constructor builds the supply drop animation on a different texture than the
            // new constructor does.
            supplyTexture = content.Load<Texture2D>("Textures//Test//TurretTestImage");

            scale = theScale;

            position = new Vector2(0, 0);
            center = new Vector2(frameSize.X / 2, frameSize.Y / 2);
            craterCenter = new Vector2(64, 64);
            isCrater = false;
            rotation = theRotation;
            vrot = theRotation;
            //Setting up the pattern variables
            timer = 0;
            isChasing = false;
            isRunning = false;
            isBreak = false;
            breakPoint = 1.7;
            farDestination = new Vector2(0, 0);
            eqType = 0;
            eqBreak = 300;
            // eqInvert, variant1 and wobble start with different signs or sizes than in the new
            // constructor; the Pattern methods overwrite them anyway.
            eqInvert = 1;
            eqClamp = 2.2f;
            variant1 = .5f;
            variant2 = .5f;
            wobble = .5f;
            wave1 = 10;
            wave2 = 10;
            focus = -1;
            los = false;
            look = new lineOfSight[MAXBULLET];
            for (int i = 0; i < MAXBULLET; i++)
            {
                look[i] = new lineOfSight();
            }

            thePlaneState = PlaneState.None;

            speed = new Vector2(0, 1);
            fireTime = 0;
            rateOfFire = 600;
            canFire = false;
            tracer = 0;

            lineofsight = Vector2.Zero;
            //for the matrix calculation of the rotation increment limit
            rotIncLimit = .15f;
            velocity = new Vector2(0, 6);
            alive = false;
            wasKilled = false;
            isChase = false;
            chaseTimer = 0;
            theAIState = AIState.Normal;

            // Here scale comes from the caller, so the collision size follows whatever scale the
            // ground target is drawn at.
            width = (int)(frameSize.X * scale);
            height = (int)(frameSize.Y * scale);

            screenLevel = false;
            whichPattern = 0;

            //Last thing creating the bullets
            bullets = new Bullet[MAXBULLET];
            for (int i = 0; i < MAXBULLET; i++)
            {
                bullets[i] = new Bullet(content, "Textures//Bullets//bullet");
                bullets[i].LoadAlt(content, "Textures//Bullets//bullet-tracer");
            }

            health = 1;
            pointValue = 5;

            hasChanged = false;

            currentPlane = new Animation(enemyPlane, frameSize.X, frameSize.Y,
                (byte)sheetSize.Y, (byte)sheetSize.X);
            supplyBomb = new Animation(supplyTexture, 49, 128, 1, 1);
            animationDriver = new AnimationDriver();
            animationDriver.SwitchAnimation(currentPlane);

            colorNormal = new Color();
            colorNormal = Color.White;
            colorRed = new Color();
            colorRed = Color.Red;

            isRed = false;
            isScatterRed = false;
            isScatterTwoRed = false;
            isScatterThreeRed = false;
        }
        #endregion


        #region ChangeAnimation
        /// <summary>
        /// Switches to a prepared animation and sets the collision size to the given values without
        /// applying scale; EnemyAI calls it with 128 or 256.
        /// </summary>
        public void ChangeAnimation(Animation newAnimation, int newWidth, int newHeight)
        {
            width = newWidth;
            height = newHeight;
            currentPlane = newAnimation;
            animationDriver.SwitchAnimation(currentPlane);
        }

        /// <summary>
        /// Wraps a texture in a 128-pixel animation with sheet counts 1 and 3 and switches to it,
        /// leaving width and height unchanged; BuildingUpdate uses it to show the destroyed
        /// texture.
        /// </summary>
        public void ChangeAnimation(Texture2D newTexture)
        {
            Animation temp = new Animation(newTexture, 128, 128, 1, 3);
            if (currentPlane != temp)
            {
                currentPlane = temp;
                animationDriver.SwitchAnimation(temp);
            }
        }

        /// <summary>
        /// Derives the frame size from a sheet of 4 rows by 9 columns: a 1152 by 512 texture gives
        /// width 128 and height 128, and these also become the collision size.
        /// </summary>
        public void ChangeAnimation(ContentManager theContentManager, string theAssetName)
        {
            height = theContentManager.Load<Texture2D>(theAssetName).Height / 4;
            width = theContentManager.Load<Texture2D>(theAssetName).Width / 9;
            currentPlane = new Animation(theContentManager.Load<Texture2D>(theAssetName), width, height, 4, 9);
            animationDriver.SwitchAnimation(currentPlane);
        }

        /// <summary>
        /// Sets a frame and a rotation directly, bypassing the bank-based frame choice that Banking
        /// makes.
        /// </summary>
        public void ChangeAnimation(int frame, float newRotation)
        {
            animationDriver.SetFrameIndex(frame);
            rotation = newRotation;
        }
        #endregion

        /// <summary>
        /// Turns the change in rotation since the last update into bank: each radian of turn is
        /// worth -180, capped at 7 per call. Bank is then wrapped into -180..180, decays by a
        /// twentieth, and bank divided by 10, rounded, picks the frame. E.g. a turn of .02 rad adds
        /// -3.6; a bank of 25 decays to 23.75 and selects frame 2, and -23.75 selects -2.
        /// </summary>
        public void Banking()
        {
            bank += MathHelper.Clamp((rotation - prevRotation) * -180, -7, 7);
            if (bank > 180)
            {
                bank -= 360;
            }
            else if (bank < -180)
            {
                bank += 360;
            }
            //friction/recovery
            bank += bank / -20;

            // Math.Round with zero digits rounds halves to even, so bank values of exactly 25 and
            // 35 give frames 2 and 4.
            int index = (int)Math.Round(bank / 10f, 0);

            animationDriver.SetFrameIndex(index);

        }

        #region Fire
        /// <summary>
        /// Launches the first idle bullet in the pool and does nothing when all MAXBULLET are in
        /// flight. Changes through the loop variable persist because Bullet is a reference type.
        /// </summary>
        public void Fire()
        {
            //loop to search until one not alive
            foreach (Bullet bullet in bullets)
            {
                if (!bullet.alive)
                {
                    bullet.alive = true;

                    //tracer settings, adjust to increase tracers
                    bullet.alt = false;
                    // Starting from 0, shots one to five raise tracer to 1..5, and the sixth
                    // pushes it to 6, which marks that shot as a tracer and restarts the count.
                    tracer++;
                    if (tracer > 5)
                    {
                        tracer = 0;
                        bullet.alt = true;
                    }

                    //bullet dispersion
                    float radian = (((rnd.Next(100000) - 50000) * .0000007f));
                    // Extra speed of 0 to 3.9 added to both components.
                    float randVelocity = (rnd.Next(40) * .1f);

                    //new velocity angling (plane heading)
                    bullet.velocity = new Vector2((float)Math.Cos(rotation - MathHelper.PiOver2 + radian) * (12 + randVelocity), (float)Math.Sin(rotation - MathHelper.PiOver2 + radian) * (14 + randVelocity));

                    // Starts the bullet one velocity step ahead of the plane's center.
                    bullet.position = position + bullet.velocity * 1;  //forward offset

                    bullet.rotation = rotation;
                    break;

                }
            }
        }
        #endregion

        #region Bombing
        /// <summary>
        /// Drops a bomb once more than two seconds have gathered in currentTime, then restarts the
        /// clock; EnemyAI advances currentTime just before calling this, so bombers drop roughly
        /// every two seconds.
        /// </summary>
        void FireBomb(Background[] backGround)
        {
            if (currentTime > 2) //bomber rate of fire
            {
                canBomb = true;
                currentTime = 0.0;
            }

            if (canBomb)
            {
                // The sound cue is queued only while game sound is on; the drop happens either
                // way.
                if (GlobalClass.IsSoundPlaying)
                {
                    PlayBombSound();
                }
                this.Bomb(backGround);
                canBomb = false;
            }
        }

        private void PlayBombSound()
        {
            // Only adds a new cue to GlobalClass.BombCues; nothing here starts it.
            GlobalClass.BombCues.Add(GlobalClass.SoundBank.GetCue("bombDropB"));
        }

        /// <summary>
        /// Releases the first idle bomb at the plane's position and does nothing if all three are
        /// falling; backGround must have at least one element.
        /// </summary>
        public void Bomb(Background[] backGround)
        {
            //loop to search until one not alive
            foreach (Bomb bomb in bombs)
            {
                if (!bomb.alive)
                {
                    bomb.alive = true;
                    bomb.position = position;
                    // Sideways drift follows the bank, e.g. a bank of 90 gives 0.5 per update.
                    bomb.velocity.X = bank / 180;
                    // The plane's Y speed minus the first background's scroll, times -0.2; e.g.
                    // velocity.Y 3 with a scroll of 1 gives -0.4.
                    bomb.velocity.Y = (velocity.Y - backGround[0].deltaY.Y) * -.2f; //make bost bomb go faster than plane
                    break;
                }
            }
        }
        #endregion

        #region Updating Bomb
        /// <summary>
        /// Moves each live bomb by its velocity and shrinks it by .25 for every full second of
        /// fall, killing it once its scale drops below zero; a bomb starting at scale 1 dies on the
        /// fifth shrink, about five seconds after release.
        /// </summary>
        public void UpdateBomb(Background[] backGround, Rectangle viewportRect, GameTime gameTime)
        {
            int count = 0;
            int sinkCount = 0;

            foreach (Bomb bomb in bombs)
            {
                if (bomb.alive)
                {
                    bomb.position += bomb.velocity;

                    // Elapsed real seconds decide when the bomb shrinks, independent of frame
                    // rate.
                    bomb.fallTime += gameTime.ElapsedGameTime.TotalSeconds;

                    if (bomb.fallTime > 1)
                    {
                        bomb.scale -= .25f; //start to scale down?
                        // Restarting fallTime makes each shrink step wait another full second.
                        bomb.fallTime = 0;
                        sinkCount++;

                        if (bomb.scale < 0)
                        {
                            bomb.die();
                        }
                    }

                    if (sinkCount > 5)// last resort for eliminating eligible bombs
                    {
                        bomb.die();
                        sinkCount = 0;
                    }

                    count++;
                }

                // This check also runs for idle slots, so die() is called on any pooled bomb whose
                // last position lies outside viewportRect.
                if (!viewportRect.Contains(new Point((int)bomb.position.X, (int)bomb.position.Y)))
                {
                    bomb.die();
                }
            }

            if (count == MAXBOMB)
            {
                count = 0;
            }
        }
        #endregion

        #region Update bullets
        /// <summary>
        /// Passes every pooled bullet, live or idle, to its own UpdateBullet with the viewport.
        /// </summary>
        public void UpdateBullets(Rectangle viewportRect)
        {
            foreach (Bullet bullet in bullets)
            {
                bullet.UpdateBullet(viewportRect);
            }
        }
        #endregion

        #region Building/Train updates
        /// <summary>
        /// Scrolls a ground target down by newSpeed.Y and sets alive from its position: with a
        /// 128-pixel frame it becomes alive once Y passes -128 and dies once Y passes 848 (128 +
        /// 720).
        /// </summary>
        public void BuildingUpdate(Vector2 newSpeed, Rectangle viewportRect, bool bossTime)
        {
            position.Y += newSpeed.Y;

            // While wasKilled stays set, the alternate texture is reapplied on every call.
            if (wasKilled)
            {
                this.ChangeAnimation(enemyPlaneAlt);
            }

            if (position.Y > frameSize.Y * -1)
            {
                alive = true;
            }
            if (position.Y > frameSize.Y + 720)
            {
                alive = false;
            }
        }
        #endregion

        //---Pattern code---//

        #region Pattern One
        public static void PatternOne(Enemy[] enemies)
        {
            // Resets the whole array into a three-plane V: slots 0 to 2 come alive and every later
            // slot is marked dead. startX, variant1, variant2, eqBreak and inv are drawn once, so
            // the three planes share a curve, while breakPoint, wobble and the wave values are
            // drawn per plane, so they drift apart.
            Random rnd = new Random();
            // Shared horizontal drift between -1.5 and 1.4.
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            // 300 to 499; each plane then adds its own jitter of -40 to 39.
            float eqBreak = rnd.Next(200) + 300;
            float inv = 1;
            // Next(100) returns 0 to 99, so inv becomes -1 for 51 to 99, 49 draws out of 100.
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 2)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                // Every slot first gets its own X from 200 to 999 from the seeded generator; slots
                // 1 and 2 then replace it relative to slot 0, which the loop has already placed.
                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + -150;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 150;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                // Between 1.2 and 4.699 seconds.
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                // X from -10000 to 9900 in steps of 100, far outside the screen, so breaking
                // planes fly off to one side.
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + (rnd.Next(80) - 40);
                enemies[i].eqInvert = inv;
                // Truncated to a whole number from 0 to 4, so the sideways limit of the curve ends
                // up between 11 and 15.
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 0;

            } // END OF FOR LOOP

        } // END OF FUNCTION
        #endregion

        #region Pattern OneA
        /// <summary>
        /// Same three-plane setup as PatternOne, but the wingmen start 100 pixels behind the leader
        /// and eqBreak is spread wider; afterwards slot 0 becomes a chasing AI plane.
        /// </summary>
        public static void PatternOneA(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            // 240 to 579; the per-plane jitter below is (Next(200) - 100) times 30, from -3000 to
            // 2970, so individual values can land far from this base, even below zero.
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 2)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + -150;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 150;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }

                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 1;
                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
            } // END OF FOR LOOP

            // Set after the loop so they override slot 0's common options: double health, AI
            // sprite state, and texture entry 9.
            enemies[0].isChase = true;
            enemies[0].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[0].getDifficulty(enemies[0].players) * 2;
            enemies[0].thePlaneState = PlaneState.AI;
            enemies[0].whichPattern = 9;

        } // END OF FUNCTION
        #endregion

        #region Pattern Two
        /// <summary>
        /// Five planes: slots 0 to 4 alive, wingmen at ±150 and ±300 across and 100 and 200 pixels
        /// further up the screen, with whichPattern 2 and no chasing planes.
        /// </summary>
        public static void PatternTwo(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 4)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                // Slots 1 to 4 overwrite this X relative to slot 0, so only the leader's random X
                // survives.
                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + -150;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 150;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }
                if (i == 3)
                {
                    enemies[i].position.X = enemies[0].position.X + -300;
                    enemies[i].position.Y = enemies[0].position.Y + -200;
                }
                if (i == 4)
                {
                    enemies[i].position.X = enemies[0].position.X + 300;
                    enemies[i].position.Y = enemies[0].position.Y + -200;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 2;

            } // END OF FOR LOOP

        } // END OF FUNCTION
        #endregion

        #region Pattern TwoA
        /// <summary>
        /// Five planes with the inner wingmen 100 below the leader and the outer ones level with
        /// it; slot 0 then turns into a chasing AI plane.
        /// </summary>
        public static void PatternTwoA(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 4)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + -150;
                    enemies[i].position.Y = enemies[0].position.Y + 100;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 150;
                    enemies[i].position.Y = enemies[0].position.Y + 100;
                }
                if (i == 3)
                {
                    enemies[i].position.X = enemies[0].position.X + -300;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 4)
                {
                    enemies[i].position.X = enemies[0].position.X + 300;
                    enemies[i].position.Y = enemies[0].position.Y;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 3;
            } // END OF FOR LOOP

            // Overrides the leader after the loop: double health, the AI sprite state, and
            // whichPattern 10, which also selects texture entry 10.
            enemies[0].isChase = true;
            enemies[0].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[0].getDifficulty(enemies[0].players) * 2;
            enemies[0].thePlaneState = PlaneState.AI;
            enemies[0].whichPattern = 10;
        } // END OF FUNCTION
        #endregion

        #region Pattern Three
        /// <summary>
        /// Seven planes in two rows to the right of the leader: slots 1 to 3 level with it at +200,
        /// +350 and +500, and slots 4 to 6 100 higher at +125, +275 and +425, so the row can reach
        /// X 1499.
        /// </summary>
        public static void PatternThree(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 6)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + 200;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 350;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 3)
                {
                    enemies[i].position.X = enemies[0].position.X + 500;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 4)
                {
                    enemies[i].position.X = enemies[0].position.X + 125;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }
                if (i == 5)
                {
                    enemies[i].position.X = enemies[0].position.X + 275;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }
                if (i == 6)
                {
                    enemies[i].position.X = enemies[0].position.X + 425;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 4;

            } // END OF FOR LOOP

        } // END OF FUNCTION
        #endregion

        #region Pattern ThreeA
        /// <summary>
        /// Seven planes with the back row 100 below the front row; slots 0 and 2 become chasers, so
        /// the array needs at least three elements.
        /// </summary>
        public static void PatternThreeA(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 6)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + 150;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 300;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 3)
                {
                    enemies[i].position.X = enemies[0].position.X + 450;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 4)
                {
                    enemies[i].position.X = enemies[0].position.X + 75;
                    enemies[i].position.Y = enemies[0].position.Y + 100;
                }
                if (i == 5)
                {
                    enemies[i].position.X = enemies[0].position.X + 225;
                    enemies[i].position.Y = enemies[0].position.Y + 100;
                }
                if (i == 6)
                {
                    enemies[i].position.X = enemies[0].position.X + 375;
                    enemies[i].position.Y = enemies[0].position.Y + 100;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 5;
            } // END OF FOR LOOP
            // Both chasers get double health, the AI sprite state and whichPattern 9.
            enemies[0].isChase = true;
            enemies[0].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[0].getDifficulty(enemies[0].players) * 2;
            enemies[2].isChase = true;
            enemies[2].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[2].getDifficulty(enemies[2].players) * 2;
            enemies[0].thePlaneState = PlaneState.AI;
            enemies[2].thePlaneState = PlaneState.AI;
            enemies[0].whichPattern = 9;
            enemies[2].whichPattern = 9;
        } // END OF FUNCTION
        #endregion

        #region Pattern Four
        /// <summary>
        /// A row of four planes 150 apart; slots 2 and 3, the right-hand pair, become chasers, so
        /// the array needs at least four elements.
        /// </summary>
        public static void PatternFour(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 3)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + 150;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 300;
                    enemies[i].position.Y = enemies[0].position.Y;
                }
                if (i == 3)
                {
                    enemies[i].position.X = enemies[0].position.X + 450;
                    enemies[i].position.Y = enemies[0].position.Y;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 6;
            } // END OF FOR LOOP
            // Chasers get double health and whichPattern 10, which EnemyAI also uses as their
            // texture entry.
            enemies[2].isChase = true;
            enemies[2].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[2].getDifficulty(enemies[2].players) * 2;
            enemies[3].isChase = true;
            enemies[3].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[3].getDifficulty(enemies[3].players) * 2;

            enemies[2].thePlaneState = PlaneState.AI;
            enemies[3].thePlaneState = PlaneState.AI;
            enemies[2].whichPattern = 10;
            enemies[3].whichPattern = 10;
        } // END OF FUNCTION
        #endregion

        #region Pattern Five
        /// <summary>
        /// Five planes: slots 1 and 2 sit at fixed X 350 and 650 on the leader's row and become
        /// chasers; slots 3 and 4 flank the leader 75 to each side and 100 higher.
        /// </summary>
        public static void PatternFive(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 4)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -200;

                //Plane Offsets

                if (i == 1)
                {
                    // A fixed X rather than an offset from slot 0, so this pair holds the same
                    // screen positions whatever X the leader drew.
                    enemies[i].position.X = 350;
                }

                if (i == 2)
                {
                    enemies[i].position.X = 650;
                }

                if (i == 3)
                {
                    enemies[i].position.X = enemies[0].position.X + 75;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }
                if (i == 4)
                {
                    enemies[i].position.X = enemies[0].position.X + -75;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 7;

            } // END OF FOR LOOP
            enemies[1].isChase = true;
            enemies[1].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[1].getDifficulty(enemies[1].players) * 2;
            enemies[2].isChase = true;
            enemies[2].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[2].getDifficulty(enemies[2].players) * 2;

            enemies[1].thePlaneState = PlaneState.AI;
            enemies[2].thePlaneState = PlaneState.AI;
            enemies[1].whichPattern = 10;
            enemies[2].whichPattern = 10;
        } // END OF FUNCTION
        #endregion

        #region Pattern Six
        /// <summary>
        /// Three planes spawning at Y -100; afterwards slot 0 becomes a supply plane on level three
        /// and a bomber elsewhere.
        /// </summary>
        public static void PatternSix(Enemy[] enemies)
        {
            Random rnd = new Random();
            float startX = (rnd.Next(30) - 15) * .1f;
            float variant1 = (rnd.Next(200) - 100) * .01f;
            float variant2 = (rnd.Next(200) - 100) * .01f;
            float eqBreak = rnd.Next(340) + 240;
            float inv = 1;
            if (rnd.Next(100) > 50) inv = -1;

            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].bank = 0;
                if (i > 2)
                {
                    enemies[i].alive = false;
                }
                else
                {
                    enemies[i].alive = true;
                }

                enemies[i].position.X = Enemy.rnd.Next(200, 1000);
                enemies[i].position.Y = -100;

                //Plane Offsets
                if (i == 1)
                {
                    enemies[i].position.X = enemies[0].position.X + -150;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }
                if (i == 2)
                {
                    enemies[i].position.X = enemies[0].position.X + 150;
                    enemies[i].position.Y = enemies[0].position.Y + -100;
                }

                //Common Options
                enemies[i].health = .75 * (GlobalClass.GameDifficultySetting + 1) * enemies[i].getDifficulty(enemies[i].players) * 1;
                enemies[i].isRunning = false;
                enemies[i].isChase = false;
                enemies[i].chaseTimer = 0;
                enemies[i].rotation = Enemy.defaultRotation;
                enemies[i].prevRotation = Enemy.defaultRotation;
                enemies[i].velocity = new Vector2(startX, 3);
                enemies[i].timer = 0;
                enemies[i].isChasing = false;
                enemies[i].isBreak = false;
                enemies[i].breakPoint = 1.2 + (rnd.Next(3500) * .001f);
                enemies[i].farDestination = new Vector2((rnd.Next(200) - 100) * 100, 5000);
                enemies[i].eqType = 0;
                enemies[i].eqBreak = eqBreak + ((rnd.Next(200) - 100) * 30);
                enemies[i].eqInvert = inv;
                enemies[i].eqClamp = (int)(rnd.Next(500) * .01f);
                enemies[i].variant1 = variant1;
                enemies[i].variant2 = variant2;
                enemies[i].wobble = (rnd.Next(200) - 100) * .01f;
                enemies[i].wave1 = rnd.Next(40);
                enemies[i].wave2 = rnd.Next(80);
                enemies[i].focus = -1;
                enemies[i].theAIState = AIState.Normal;
                enemies[i].thePlaneState = PlaneState.Fighter;
                enemies[i].whichPattern = 8;
            } // END OF FOR LOOP

            // The chosen AI state routes slot 0 into the bomb-dropping branch of EnemyAI;
            // whichPattern 16 or 11 selects its texture, and health is tripled.
            if (GlobalClass.CurrentLevel == Level.levelThree)
            {
                enemies[0].theAIState = AIState.Supply;
                enemies[0].thePlaneState = PlaneState.Supply;
                enemies[0].whichPattern = 16;
                enemies[0].health = .75 * (GlobalClass.GameDifficultySetting+1) * enemies[0].getDifficulty(enemies[0].players) * 3;
            }
            else
            {
                enemies[0].theAIState = AIState.Bomber;
                enemies[0].thePlaneState = PlaneState.Bomber;
                enemies[0].whichPattern = 11;
                enemies[0].health = .75 * (GlobalClass.GameDifficultySetting+1) * enemies[0].getDifficulty(enemies[0].players) * 3;
            }

        } // END OF FUNCTION
        #endregion

        #region Enemy AI
        /// <summary>
        /// Runs once per update: rebuilds line of sight to the four players and an escort plane,
        /// ranks the players, updates focus and the chase flags, and loads the state's sprite. It
        /// then either flies straight and drops bombs (Bomber, Supply) or steers as a fighter and
        /// fires, and finally sets the bank frame from the turn. players must hold at least four
        /// entries.
        /// </summary>
        public void EnemyAI(NewPlayer[] players, AIPlane bomber, AIPlane supplyPlane, GameTime gameTime, Background[] backgrounds)
        {
            los = false;
            int target = -1;

            #region Start or break away from players if low health
            // Low health switches the plane to running; nothing in this method sets isRunning back
            // to false.
            if (health < 3)
            {
                isRunning = true;
                isChasing = false;
                isChase = false;
            }
            #endregion

            #region Find which players are in line of sight
            for (int i = 0; i < 4; i++)
            {
                if (players[i].alive)
                {
                    // Dead players get a freshly constructed entry instead of a computed one.
                    look[i] = new lineOfSight();
                    look[i].calc(players[i].position, players[i].velocity, players[i].rotation, position, velocity, rotation);
                    // A los below .3 toward any target allows the plane to fire in this call.
                    if (look[i].los < .3f)
                    {
                        los = true;
                    }

                } // end Player alive
                else
                {
                    look[i] = new lineOfSight();
                }

            }  // end for loop

            // Slot 4 only feeds the los flag; the ranking below looks at players 0 to 3 only.
            if (bomber != null)
            {
                look[4] = new lineOfSight();
                look[4].calc(bomber.position, bomber.velocity, bomber.rotation, position, velocity, rotation);
                if (look[4].los < .3f)
                {
                    los = true;
                }
            }
            else
            {
                look[4] = new lineOfSight();
            }

            if (supplyPlane != null)
            {
                look[4] = new lineOfSight();
                look[4].calc(supplyPlane.position, supplyPlane.velocity, supplyPlane.rotation, position, velocity, rotation);
                if (look[4].los < .3f)
                {
                    los = true;
                }
            }
            else
            {
                look[4] = new lineOfSight();
            }

            #endregion

            #region Ranking which players are in LOS

            //focusing on a potential target
            for (int i = 0; i < 4; i++)
            {
                // The first pass keeps the highest index with a positive score as the starting
                // candidate.
                if (look[i].score > 0)
                {
                    target = i;
                }
            }

            //determine if player is closer
            if (target > -1)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Replaces the candidate only on a strictly higher score, so on a tie the
                    // candidate from the first pass stays.
                    if (look[i].score > look[target].score)
                    {
                        target = i;
                    }
                }
            }

            #endregion

            #region Determine if player is a target
            // Focus transitions, with only the first matching case applied: chasers lock on to any
            // candidate at once; a chaser switches only when the new candidate scores more than 20
            // above the current one; non-chasers lock on only to a candidate 150 to 250 away with
            // los under .1; and a running chase ends in a break when the focused score falls below
            // 75 for non-chasers or 45 for chasers.
            if (focus == -1 && target == -1)
            {

            }
            else if (isChase && focus == -1 && target > -1)
            {
                focus = target;
                isChasing = true;
            }
            else if (isChase && focus > -1 && target > -1 && focus != target)
            {
                if (look[target].score > look[focus].score + 20)//recalcuate
                {
                    focus = target;
                }
            }
            else if (!isChase && focus == -1 && target > -1)
            {
                if (look[target].distance > 150 && look[target].distance < 250 && look[target].los < .1)
                {
                    focus = target;
                    isChasing = true;
                }
            }
            else if (focus == target && isChasing && !isChase)
            {
                if (look[focus].score < 75)
                {
                    isChasing = false;
                    isBreak = true;
                }
            }
            else if (focus == target && isChasing)
            {
                if (look[focus].score < 45)
                {
                    isChasing = false;
                    isBreak = true;
                }

            }

            // Chases also time out, after 5.4 seconds for chasers and 2.8 for others; chaseTimer
            // is reset only by the Pattern methods.
            if (chaseTimer > 5.4 && isChase && isChasing)
            {
                isChasing = false;
                isBreak = true;
            }
            else if (chaseTimer > 2.8 && !isChase && isChasing)
            {
                isChasing = false;
                isBreak = true;
            }
            #endregion

            #region Set plane texture by plane state
            // While hasChanged is false, the sprite is rebuilt from the plane state on each call;
            // whichPattern doubles as the planeTextures index, e.g. the PatternTwoA leader, with
            // whichPattern 10, gets entry 10 at 128 pixels.
            if (!hasChanged)
            {
                switch (thePlaneState)
                {
                    case PlaneState.Fighter:
                        this.ChangeAnimation(new Animation(planeTextures[whichPattern], 128, 128, 4, 9), 128, 128);
                        break;
                    case PlaneState.AI:
                        this.ChangeAnimation(new Animation(planeTextures[whichPattern], 128, 128, 4, 9), 128, 128);
                        break;
                    case PlaneState.Bomber:
                        this.ChangeAnimation(new Animation(planeTextures[whichPattern], 256, 256, 4, 9), 256, 256);
                        break;
                    case PlaneState.Supply:
                        this.ChangeAnimation(new Animation(planeTextures[16], 256, 256, 4, 9), 256, 256);
                        break;
                }
            }
            #endregion

            //timer for break from player
            timer += gameTime.ElapsedGameTime.TotalSeconds;

            // The chase clock only runs while the plane is actually chasing and alive.
            if (isChasing && alive)
            {
                chaseTimer += gameTime.ElapsedGameTime.TotalSeconds;
            }

            #region Determining AI type (bombing or shooting)
            // Bombers ignore steering and fly on their pattern velocity, e.g. (startX, 3),
            // dropping a bomb about every two seconds and leaving play once Y passes 850.
            if (theAIState == AIState.Bomber)
            {
                currentTime += gameTime.ElapsedGameTime.TotalSeconds;
                position += velocity;
                FireBomb(backgrounds);

                if (position.Y > 850)
                {
                    alive = false;
                }

            }
            else if (theAIState == AIState.Supply)
            {
                currentTime += gameTime.ElapsedGameTime.TotalSeconds;
                // Supply planes give each bomb the supplyBomb animation at 30 by 30 unless that
                // bomb reports hasChanged.
                for (int i = 0; i < bombs.Length; i++)
                {
                    if (!bombs[i].hasChanged)
                    {
                        bombs[i].ChangeAnimation(supplyBomb, 30, 30);
                    }
                }
                position += velocity;
                FireBomb(backgrounds);

                if (position.Y > 850)
                {
                    alive = false;
                }
            }
            else
            {
                // Accumulates milliseconds; with rateOfFire 600 the plane becomes ready a little
                // over every 0.6 seconds and stays ready until it has line of sight.
                fireTime += gameTime.ElapsedGameTime.TotalMilliseconds;
                if (fireTime > rateOfFire)
                {
                    canFire = true;
                    fireTime = 0;
                }

                #region Determine plane's operation
                //stay with group
                if (timer > breakPoint && !isChasing && !isBreak)
                {
                    // A plane that is not chasing breaks away once timer passes its breakPoint;
                    // starting a chase clears the break.
                    isBreak = true;
                }
                else if (isChasing)
                {
                    isBreak = false;
                }

                // Scales the sway added below: 1.2 in formation, .5 while chasing or running, and
                // .15 while breaking.
                float outliner = 1;

                if (!isChasing && !isBreak && !isRunning) // Normal operation code
                {
                    //equation
                    velocity.Normalize();
                    // Formation curve: the new X is the normalized X plus 15·variant1·(Y/eqBreak)²
                    // minus .04·variant2·Y, clamped to ±(15 − eqClamp). E.g. at Y 300 with eqBreak
                    // 300, both variants .5 and X 0, it is 0 + 7.5 − 6 = 1.5, well within ±13 for
                    // eqClamp 2.
                    velocity.X = MathHelper.Clamp((velocity.X + (float)(Math.Pow(position.Y / eqBreak, 2) * 15 * variant1) - (position.Y * .04f * variant2)), (15 - eqClamp) * -1, (15) - eqClamp);

                    // Scaling Y by 15 makes the downward direction dominate, so after the later
                    // normalize the (1.5, 15) case heads about (0.1, 0.99), a gentle drift.
                    velocity.Y *= 15;
                    outliner = 1.2f;
                }
                else if (isChasing && focus > -1)
                {
                    // Chase steering: a speed-5 copy of the heading plus a quarter of the lead
                    // vector toward the focused player, so the turn toward the target is gradual.
                    velocity.Normalize();
                    velocity *= 5;
                    velocity += (look[focus].lead * .25f);
                    outliner = .5f;
                }
                else if (isRunning && focus > -1)
                {
                    // Running turns 1.5% of the way toward farDestination and adds 2.5% of the
                    // evade vector away from the focused player.
                    Vector2 destination = farDestination - position;
                    destination.Normalize();

                    velocity.Normalize();
                    velocity += destination * .015f;
                    velocity.Normalize();

                    velocity += look[focus].evade * .025f;
                    outliner = .5f;
                }
                else if (isBreak)
                {
                    // Breaking turns 4% of the way toward farDestination per update.
                    Vector2 destination = farDestination - position;
                    destination.Normalize();

                    velocity.Normalize();
                    velocity += destination * .04f;

                    outliner = .15f;
                }

                //modify x velocity for some reason
                velocity.Normalize();
                // Sway: sine and cosine terms of Y with wavelengths 70 + wave1 and 190 + wave2
                // nudge both velocity and bank, so each plane weaves and its sprite tilts with it.
                velocity.X += (float)Math.Sin((position.Y) * Math.PI / (70 + wave1)) * .01f * wobble * outliner;
                velocity.X += (float)Math.Cos((position.Y) * Math.PI / (190 + wave2)) * .07f * wobble * outliner;

                bank += (float)Math.Sin((position.Y + 15) * Math.PI / (70 + wave1)) * .04f * wobble * outliner;
                bank += (float)Math.Cos((position.Y + 15) * Math.PI / (190 + wave2)) * .15f * wobble * outliner;
                velocity.Normalize();

                // Heading from the velocity angle plus pi/2: moving straight down, (0,1), gives
                // pi; moving right, (1,0), gives pi/2.
                rotation = (float)Math.Atan2(velocity.Y, velocity.X) + MathHelper.PiOver2;

                #endregion

                // Velocity was normalized just above, so every fighter moves exactly 4.1 per
                // update along its heading, plus the 1.5 scroll below; straight down, that is 5.6
                // per update.
                velocity *= 4.1f;

                //adjust velocity calculated
                position += velocity;

                //increase screen scroll
                position.Y += 1.5f;

                // Shoots only when ready and when some target had los under .3 in this call.
                if (canFire && los)
                {
                    Fire();
                    canFire = false;
                }

                // Past Y 850 the plane leaves play; the Pattern methods bring it back.
                if (position.Y > 850)
                {
                    alive = false;
                }
            }
            #endregion

            // Banking must run after rotation is final and before prevRotation is updated, since
            // it works on their difference.
            Banking();
            prevRotation = rotation;
        }
        #endregion

        #region Get difficulty
        /// <summary>
        /// Returns the number of alive players, or 1 for a null array; with every player dead it
        /// returns 0, which makes the Pattern health formula give zero.
        /// </summary>
        public int getDifficulty(NewPlayer[] players)
        {
            if (players == null) return 1;
            else
            {
                int n = 0;
                foreach (NewPlayer play in players)
                {
                    if (play.alive) n++;
                }

                return n;
            }

        }
        #endregion

        #region Draw
        /// <summary>
        /// Draws the plane in red while any of the four hit flags is set and in white otherwise,
        /// then draws each live bullet and bomb.
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch, float layerDepth)
        {
            // Draw the Animation
            if (isRed || isScatterRed || isScatterTwoRed || isScatterThreeRed)
            {
                animationDriver.Draw(theSpriteBatch, position, SpriteEffects.None, rotation, scale, layerDepth, colorRed);
            }
            else
            {
                animationDriver.Draw(theSpriteBatch, position, SpriteEffects.None, rotation, scale, layerDepth, colorNormal);
            }

            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive)
                    bullet.Draw(theSpriteBatch);
            }

            foreach (Bomb bomb in bombs)
            {
                if (bomb.alive)
                {
                    bomb.Draw(theSpriteBatch);
                }
            }
        }
        #endregion
    }
}
