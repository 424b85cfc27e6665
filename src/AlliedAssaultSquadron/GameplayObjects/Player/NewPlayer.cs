/*
 * Holds one player's airplane state for a gamepad-driven XNA shooter. The constructor copies stats
 * from a Planes entry, loads textures, and fills fixed pools of 28 bullets, 3 bombs and 100 smoke
 * sprites. Firing, bombing and smoke reuse the first pool entry whose alive flag is false.
 * PlayerControls and smokeControls each add the frame's elapsed milliseconds to their own timers,
 * which gate fire, bomb, trail and smoke rates. While killed is set, KillPlayer animates the fall
 * and handles lives and respawn; Draw renders whatever is alive. Because NewPlayer is a struct, a
 * copy shares the pooled arrays but keeps its own counters, flags and position.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace AlliedAssaultSquadron
{
    internal struct NewPlayer
    {
        /// <summary>
        /// Short alias, used only for the downward smoke angles in AddSmoke.
        /// </summary>
        private const float pi = MathHelper.Pi;
        /// <summary>
        /// Pool size shared by the main gun and every scatter barrel. Each shot can claim up to
        /// four bullets, so a full pool simply stops new bullets until some die.
        /// </summary>
        public const int MAXBULLET = 28;
        /// <summary>
        /// The counter is incremented before the comparison, so with 4 the fifth, tenth, fifteenth
        /// bullet and so on is a tracer.
        /// </summary>
        public const int tracerCount = 4; // Determines how many machine gun bullets will be fired before one is fired as a tracer
        /// <summary>
        /// Smoke pool size; AddSmoke also uses it as the bound of the random roll that turns damage
        /// smoke into fire.
        /// </summary>
        public const int MAXSMOKE = 100;
        public const float G = 9.8f;
        /// <summary>
        /// Bombs per load. It sizes both the bomb pool and bombDestRect and caps bombsDropped.
        /// </summary>
        private const int MAXBOMB = 3;
        private ContentManager content;
        private Random rnd;
        /// <summary>
        /// Machine gun sound cue. FireBullet replaces it with a fresh cue once it is stopped,
        /// resumes it when paused and pauses it when the trigger is released.
        /// </summary>
        public Cue myCue;
        public Vector2 position;
        public Vector2 newPlayPosition;
        public float rotation;
        public Vector2 center;
        public Vector2 velocity;
        /// <summary>
        /// Roll value clamped into -180..180 in Banking and KillPlayer; divided by 10 and rounded,
        /// it picks the plane's animation frame.
        /// </summary>
        public float bank;
        public float prevBank;
        public float prevRotation;
        public float speed;
        /// <summary>
        /// Offsets read from the selected plane; tipPosition places the wing-tip trails in
        /// AddSmoke.
        /// </summary>
        public Vector2 gunPosition, tipPosition;
        /// <summary>
        /// Last trail puff on each wing, so the next puff on the same wing can be rotated to point
        /// back at it.
        /// </summary>
        public Vector2 prevLeftTrail;
        public Vector2 prevRightTrail;
        /// <summary>
        /// Alternates trail puffs between the two wings on each type-3 AddSmoke call.
        /// </summary>
        public bool trailToggle;
        /// <summary>
        /// Milliseconds since the last trail puff, compared against rateOfTrail.
        /// </summary>
        public double canTrailTime;
        public bool canTrail;
        public double rateOfTrail;
        public int tracer; // Counter of the number of bullets fired from the machine gun, used in conjunction with tracerCount to determine when to fire a tracer bullet
        public Bullet[] bullets;
        /// <summary>
        /// Minimum milliseconds between shots, 100 times the plane's rateOfFire value; a value of 2
        /// gives 200 ms.
        /// </summary>
        public double rateOfFire;
        public double fireTime;
        public bool canFire;
        /// <summary>
        /// Starts at 1 and becomes 3 after the caliber powerup.
        /// </summary>
        public int damage;
        public Smoke[] smoke;
        public double canSmokeTime;
        public bool canSmoke;
        public double rateOfSmoke;
        public int tmpsmokeInc;
        public Bomb[] bombs;
        /// <summary>
        /// Target rectangle for each dropped bomb, indexed by bombsDropped at the moment of the
        /// drop.
        /// </summary>
        public Rectangle[] bombDestRect;
        /// <summary>
        /// Count of bombs used from the current load. It is reset by UpdateBomb when a refill is
        /// pending, on respawn and in ChangePlane.
        /// </summary>
        public int bombsDropped;
        /// <summary>
        /// Pending refill flag; UpdateBomb consumes it on its next call.
        /// </summary>
        public bool bombRefill;
        public bool canBomb;
        private Animation thePlane;
        private AnimationDriver thePlaneDriver;
        public Texture2D playerPlane;
        public Texture2D invulBubble;
        public float scale;
        public Rectangle size;
        public int width, height;
        /// <summary>
        /// killed starts the falling animation in KillPlayer. wasKilled is set on respawn and by
        /// the shield powerup, and while killed is false it makes Draw show the bubble.
        /// </summary>
        public bool alive, wasAlive;
        public bool killed, wasKilled;
        /// <summary>
        /// armor holds the full-health value that health is reset to; DecreaseHealth removes one
        /// point per call.
        /// </summary>
        public int health, armor;
        public int livesLeft;
        public bool on;
        public int score;
        public int scoreMultiplier;
        public int MAXMULTIPLIER;
        public int highscore;
        public int kills;
        public int killStreak;
        public int longestKillStreak;
        public int rank;
        public Texture2D rankTexture;
        public Reticle theReticle;
        public float t;
        public float altitude;
        /// <summary>
        /// Milliseconds into the death fall or level-exit flight; it drives spin, speed and shrink
        /// rates.
        /// </summary>
        public double fallTime;
        public bool scatterShot, scatterShotTwo, scatterShotThree, isCluster;
        public bool planeUnlock;
        public string tempChar;
        public GamePadState prevGamePadState;
        /// <summary>
        /// Milliseconds since the bomb gate last opened; FireBomb reopens it after 500.
        /// </summary>
        public double currentTime;
        public bool isGameOver;
        public Texture2D newPlayerUI;
        /// <summary>
        /// Powerup enum value stored as an int and applied by PlayerPower.
        /// </summary>
        public int playerPower;
        /// <summary>
        /// Per-player tint drawn over the plane; its alpha comes from the plane definition.
        /// </summary>
        private Color PlayerAlphaColor;

        /// <summary>
        /// Square of width by height centered on position and rotated by rotation. With width 96
        /// and position (640, 360) the rectangle is (592, 312, 96, 96). Width and height are set
        /// once in the constructor, so the box keeps its size while KillPlayer shrinks scale.
        /// </summary>
        public RotatedRectangle CollisionBox
        {
            get
            {
                Rectangle rect = new Rectangle((int)(position.X - width / 2),
                    (int)(position.Y - height / 2),
                    width,
                    height);

                return new RotatedRectangle(rect, rotation);
            }
        }

        /// <summary>
        /// Builds a player from a plane definition and a player index. It loads reticle, bubble,
        /// rank and join-prompt textures, centers the plane in the viewport and allocates every
        /// pool up front, so gameplay never allocates bullets, bombs or smoke.
        /// </summary>
        public NewPlayer(ContentManager theContentManager, ScreenManager ScreenManager, Planes plane, int PlayerNumber)
        {
            content = theContentManager;
            rnd = new Random();
            theReticle = new Reticle(content.Load<Texture2D>("Textures//Reticle//reticle"), 0.125f);
            invulBubble = content.Load<Texture2D>("Textures//UI//invulBubble");
            playerPlane = plane.playerPlane;
            // Ten hit points per unit of plane health; a plane with health 3 survives 30
            // DecreaseHealth calls.
            armor = 10 * plane.health;
            speed = plane.speed;
            rateOfFire = 100 * plane.rateOfFire;
            thePlane = new Animation(playerPlane, 128, 128, 4, 9);
            thePlaneDriver = new AnimationDriver(thePlane);
            // The cue is fetched and stopped at once, so the first trigger pull in FireBullet sees
            // IsStopped and plays a fresh cue.
            myCue = GlobalClass.SoundBank.GetCue("30cal");
            myCue.Stop(AudioStopOptions.AsAuthored);
            scale = 0.75f;
            // 128-pixel frames at scale 0.75 give a 96 by 96 size; width and height below use the
            // same value.
            size = new Rectangle(0, 0, (int)(128 * scale), (int)(128 * scale));
            rotation = 0;
            prevRotation = 0;
            bank = 0;
            prevBank = 0;
            position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                (ScreenManager.GraphicsDevice.Viewport.Height / 2));
            health = armor;
            livesLeft = 3;
            on = true;
            currentTime = 0;
            fireTime = 0;
            canBomb = false;
            bombRefill = false;
            canFire = false;
            t = 0;
            altitude = 100;
            fallTime = 0;
            killed = false;
            wasKilled = false;
            isGameOver = false;
            tracer = 0;
            center = new Vector2(64, 64);
            velocity = Vector2.Zero;
            alive = false;
            score = 0;
            scoreMultiplier = 1;
            MAXMULTIPLIER = 5;
            highscore = 0;
            kills = 0;
            killStreak = 0;
            longestKillStreak = 0;
            // Rank carries over from saved data when any is loaded, otherwise it starts at zero.
            if (GlobalClass.Data != null) { rank = GlobalClass.Data.Rank; } else { rank = 0; }
            rankTexture = content.Load<Texture2D>("Textures//Ranks//USAFPatches");
            width = (int)(128 * scale);
            height = (int)(128 * scale);
            wasAlive = false;
            tempChar = "";
            prevGamePadState = new GamePadState();
            canTrailTime = 0;
            canTrail = false;
            rateOfTrail = 15;
            trailToggle = false;
            // Both wing trails start from the same seed point until the first puffs overwrite
            // them.
            prevLeftTrail = new Vector2(50, -10);
            prevRightTrail = new Vector2(50, -10);
            gunPosition = plane.gunPosition;
            tipPosition = plane.tipPosition;
            canSmokeTime = 0;
            canSmoke = false;
            rateOfSmoke = 7;
            tmpsmokeInc = 0;
            smoke = new Smoke[MAXSMOKE];
            for (int count = 0; count < MAXSMOKE; ++count)
            {
                // Each smoke entry gets all four sprite sheets; AddSmoke and UpdateSmoke pick one
                // by smokeType.
                smoke[count] = new Smoke(content,
                    "Textures//Smoke//sheet-smoke",
                    "Textures//Smoke//sheet-fire",
                    "Textures//Smoke//sheet-gunflash",
                    "Textures//Smoke//sheet-trails");
            }
            bullets = new Bullet[MAXBULLET];
            for (int count = 0; count < MAXBULLET; ++count)
            {
                bullets[count] = new Bullet(content, "Textures//Bullets//bullet");
                // Loads the tracer texture as each bullet's alternate look, selected when
                // bullet.alt is true.
                bullets[count].LoadAlt(content, "Textures//Bullets//bullet-tracer");
            }
            bombDestRect = new Rectangle[MAXBOMB];
            for (int count = 0; count < MAXBOMB; ++count)
            {
                // Destination rectangles start at the origin with the reticle's size; Bomb
                // replaces one per drop.
                bombDestRect[count] = new Rectangle(0, 0, theReticle.reticle.Width, theReticle.reticle.Height);
            }
            bombsDropped = 0;
            bombs = new Bomb[MAXBOMB];
            for (int count = 0; count < MAXBOMB; ++count)
            {
                bombs[count] = new Bomb(content, "Textures//Bombs//SS_AN-M64_FT");
            }
            newPlayerUI = content.Load<Texture2D>("Textures//UI//PressAtoJoin");
            newPlayPosition = new Vector2(200, 588);
            playerPower = (int)Powerup.none;
            scatterShot = false;
            scatterShotTwo = false;
            scatterShotThree = false;
            isCluster = false;
            if(GlobalClass.Data != null)
            {
                planeUnlock = GlobalClass.Data.PlaneUnlocked;
            }
            else
            {
                planeUnlock = false;
            }
            damage = 1;
            // Player index picks the tint color; any index outside 0-3 gets White.
            switch (PlayerNumber)
            {
                case 0: PlayerAlphaColor = Color.Blue; break;
                case 1: PlayerAlphaColor = Color.Red; break;
                case 2: PlayerAlphaColor = Color.Gold; break;
                case 3: PlayerAlphaColor = Color.DarkGreen; break;
                default: PlayerAlphaColor = Color.White; break;
            }

            // Alpha is set after the color choice so every player's tint uses the plane's own
            // transparency.
            PlayerAlphaColor.A = plane.alpha;

        }

        /// <summary>
        /// Maps a player index to a fixed color, with White for any other index. This mapping is
        /// separate from the one that sets PlayerAlphaColor in the constructor.
        /// </summary>
        public Color getPlayerColor(int playerNumber)
        {
            switch (playerNumber)
            {
                case 0: return Color.Blue;
                case 1: return Color.Green;
                case 2: return Color.LightYellow;
                case 3: return Color.Red;
                default: return Color.White;
            }
        }

        /// <summary>
        /// Disposes pooled bullet and bomb textures, every particle sheet held by each smoke entry,
        /// and the player's own textures, then unloads its content manager. Bullets and bombs are
        /// null-checked; smoke entries are not.
        /// </summary>
        public void UnloadContent()
        {
            foreach (Bullet bullet in this.bullets)
                if (bullet != null) bullet.Dispose();
            foreach (Bomb bomb in this.bombs)
                if (bomb != null) bomb.Dispose();
            foreach (Smoke smoke in this.smoke)
                foreach (Particle part in smoke.part)
                    if (part != null) part.Dispose();

            if (this.playerPlane != null) this.playerPlane.Dispose();
            if (this.invulBubble != null) this.invulBubble.Dispose();
            if (this.rankTexture != null) this.rankTexture.Dispose();
            if (this.newPlayerUI != null) this.newPlayerUI.Dispose();
            if (this.content != null)
            {
                content.Unload();
            }
        }

        /// <summary>
        /// Swaps in another plane's sprite and stats and resets lives, bomb count, health, bank and
        /// rotation. Score, kills, rank and position are kept.
        /// </summary>
        public void ChangePlane(Planes plane)
        {
            livesLeft = 3;
            bombsDropped = 0;
            playerPlane = plane.playerPlane;
            armor = 10 * plane.health;
            health = armor;
            speed = plane.speed;
            rateOfFire = 100 * plane.rateOfFire;
            thePlane = new Animation(playerPlane, 128, 128, 4, 9);
            thePlaneDriver = new AnimationDriver(thePlane);
            gunPosition = plane.gunPosition;
            tipPosition = plane.tipPosition;
            bank = 0;
            rotation = 0;
        }

        /// <summary>
        /// Runs one frame of flight input, and the order matters. Steering runs first so the
        /// reticle, bullets and bombs use the new position and rotation. Banking runs before
        /// prevRotation is overwritten, because it needs last frame's rotation to measure the turn
        /// rate. prevGamePadState is stored last so the next frame's edge checks compare against
        /// this one.
        /// </summary>
        public void PlayerControls(GamePadState gamePadState, Background[] backGround, GameTime gameTime, Rectangle viewportRect)
        {
            currentTime += gameTime.ElapsedGameTime.TotalMilliseconds;
            fireTime += gameTime.ElapsedGameTime.TotalMilliseconds;
            UpdateRotationAndPosition(new Vector2(gamePadState.ThumbSticks.Left.X, gamePadState.ThumbSticks.Left.Y));
            theReticle.RetPos(gamePadState.ThumbSticks.Right.X, rotation, position);
            // The A button counts as a fully pulled right trigger; either input can fire.
            FireBullet(Math.Max(gamePadState.Triggers.Right, ((gamePadState.IsButtonDown(Buttons.A)) ? 1 : 0)));
            FireBomb(gamePadState.Triggers.Left, backGround);
            // The X button fires a bomb only on the frame it goes down. FireBomb still requires
            // the left trigger to have been below 0.2 last frame. Both FireBomb calls share one
            // bomb gate, so at most one bomb drops per frame.
            FireBomb(((gamePadState.IsButtonDown(Buttons.X) && prevGamePadState.IsButtonUp(Buttons.X)) ? 1 : 0), backGround);
            UpdateRank();
            Banking(gamePadState.ThumbSticks.Right.X);
            prevRotation = rotation;
            prevGamePadState = gamePadState;
        }

        /// <summary>
        /// Emits at most one wing-trail puff and one damage-smoke puff per call, then advances
        /// every live smoke entry. At about 16.7 ms per frame both the 15 ms and the 7 ms
        /// thresholds are passed on every call.
        /// </summary>
        public void smokeControls(GamePadState gamePadState, GameTime gameTime, Rectangle viewportRect)
        {
            canTrailTime += gameTime.ElapsedGameTime.TotalMilliseconds;
            canSmokeTime += gameTime.ElapsedGameTime.TotalMilliseconds;

            if (canTrailTime > rateOfTrail)
            {
                canTrail = true;
            }
            else
            {
                canTrail = false;
            }

            // canTrail is set and cleared within this call, so it never carries a value into the
            // next frame.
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
                // Type 0 is the health-dependent smoke; below half health AddSmoke may turn it
                // into type 1.
                AddSmoke(0);
                canSmokeTime = 0;
                canSmoke = false;
            }

            UpdateSmoke(viewportRect, gameTime);
        }

        /// <summary>
        /// Integrates steering. Rotation is both the turn amount and the sideways speed. Each call
        /// it decays toward zero by 1% times (stick Y + 3): 3% with the stick centered, 4% with it
        /// fully up, 2% fully down. Stick X adds up to 0.02. Soft screen edges then shrink or
        /// reverse the allowed rotation, and vertical motion is damped and pushed back near the top
        /// and bottom.
        /// </summary>
        private void UpdateRotationAndPosition(Vector2 LeftStickPosition)
        {
            float bankingConst = 0.7f;
            float maxBankLeft = bankingConst * (-1f);
            float maxBankRight = bankingConst;
            rotation += rotation * (-0.01f) * (LeftStickPosition.Y + 3);
            rotation += LeftStickPosition.X * 0.02f;
            // Sideways motion scales with rotation and plane speed; rotation 0.5 at speed 1 moves
            // 4 pixels. Any rotation also drifts the plane down by 1.4 times its magnitude.
            position.X += 8.0f * rotation * speed;
            position.Y += 1.4f * Math.Abs(rotation);
            velocity.X = 8.0f * rotation * speed;
            velocity.Y = 1.4f * Math.Abs(rotation);
            // Edges are fixed for a 1280-pixel-wide screen. The horizontal limits leave 380 pixels
            // at each side; the vertical values set where the top and bottom push-back zones
            // start.
            int xScreenBoundMax = 1280 - 380;
            int xScreenBoundMin = 380;
            int yScreenBoundMax = 500;
            int yScreenBoundMin = 90;
            int zScreenBoundMax = 300;
            int zScreenBoundMin = 180;
            if (position.X < xScreenBoundMin)
            {
                // Left of x=380 the bank limit falls linearly and reaches zero at x=160. At x=270
                // it is (270-160)/220*0.7 = 0.35 in magnitude. Left of 160 the limit turns
                // positive, which forces rotation rightward and steers the plane back.
                maxBankLeft = ((position.X - (xScreenBoundMin - 220)) / 220) * bankingConst * (-1);
            }
            if (position.X > xScreenBoundMax)
            {
                // Mirror of the left edge: right of x=900 the limit shrinks to zero at x=1120 and
                // reverses beyond it.
                maxBankRight = ((220 - (position.X - xScreenBoundMax)) / 220) * bankingConst;
            }
            // Pushing the stick up (positive Y) gives negative screen-Y motion, scaled by plane
            // speed.
            float tmpRotYSpeed = LeftStickPosition.Y * speed * (-3.4f);
            if (position.Y < zScreenBoundMax)
            {
                // Above y=300 stick motion is scaled by (y-120)/180 and a downward push of
                // (300-y)/180 is added. At y=210 the stick works at half strength with a 0.5-pixel
                // push; at y=120 only the full 1-pixel push remains.
                tmpRotYSpeed *= ((position.Y - (zScreenBoundMax - zScreenBoundMin)) / zScreenBoundMin) * 1f;
                tmpRotYSpeed += ((zScreenBoundMax - position.Y) / zScreenBoundMin) * 1f;
            }
            if (position.Y > yScreenBoundMax)
            {
                // Below y=500 the scale is (90-(y-500))/90 and the push is upward by (y-500)/90.
                // At y=545 both are 0.5.
                tmpRotYSpeed *= (yScreenBoundMin - (position.Y - yScreenBoundMax)) / yScreenBoundMin * 1f;
                tmpRotYSpeed += ((position.Y - yScreenBoundMax) / yScreenBoundMin) * (-1f);
            }
            position.Y += tmpRotYSpeed;
            // Clamping happens after this frame's movement, so the limit shapes the next frame's
            // motion.
            if (rotation < maxBankLeft)
            {
                rotation = maxBankLeft;
            }
            if (rotation > maxBankRight)
            {
                rotation = maxBankRight;
            }
        }

        public void UpdatePlayerLevelEnd()
        {
        }

        /// <summary>
        /// Accumulates roll from three sources: the change in rotation since last frame times -180,
        /// the current rotation times -1.4, and the right stick times 1.2. For example, a rotation
        /// rise of 0.02 to 0.3 with the stick centered adds -3.6 and -0.42. After wrapping into
        /// -180..180, bank relaxes by 1/80 of itself each call.
        /// </summary>
        private void Banking(float RightThumbstickX)
        {
            prevBank = bank;
            bank += (rotation - prevRotation) * (-180f);
            bank += rotation * (-1.4f);
            bank += RightThumbstickX * (1.2f);
            if (bank > 180)
            {
                bank -= 360;
            }
            else if (bank < -180)
            {
                bank += 360;
            }
            bank += (bank / (-80));
            // Rounds roll to tens to choose the frame: bank 34 gives frame 3 and -180 gives -18.
            int frame = (int)Math.Round(bank / 10, 0);
            thePlaneDriver.SetFrameIndex(frame);
        }

        /// <summary>
        /// fireTime opens the gun once it exceeds rateOfFire and is reset right away. The open
        /// state stays latched until a shot, so the first pull after a pause fires immediately. A
        /// pull of 0.2 or more fires the main bullet plus one bullet per active scatter level.
        /// </summary>
        private void FireBullet(float FiringMechanism)
        {
            if(fireTime > rateOfFire)
            {
                canFire = true;
                fireTime = 0;
            }
            if(FiringMechanism >= 0.2f && canFire)
            {
                if(GlobalClass.IsSoundPlaying)
                {
                    if(myCue.IsStopped)
                    {
                        this.myCue = GlobalClass.SoundBank.GetCue("30cal");
                        this.myCue.Play();
                    }
                    else if(myCue.IsPaused)
                    {
                        myCue.Resume();
                    }
                }

                Fire();

                ScatterShotActivate();
                ScatterShotTwoActivate();
                ScatterShotThreeActivate();

                // Closing the gate here means a held trigger fires again only after fireTime
                // passes rateOfFire once more.
                canFire = false;
            }
            else if(FiringMechanism <= 0.2f)
            {
                if(GlobalClass.IsSoundPlaying)
                {
                    if(myCue.IsPlaying)
                    {
                        myCue.Pause();
                    }
                }
            }
        }

        private void FireBomb(float firingMechanism, Background[] backGround)
        {
            
            
            // The bomb gate opens every 500 ms and stays open until a drop closes it.
            if(currentTime > 500)
            {
                this.canBomb = true;
                this.currentTime = 0;
            }

            // A drop needs a press of at least 0.2, a left trigger below 0.2 on the previous
            // frame, bombs left in the load and an open gate.
            if ((firingMechanism >= 0.2f && (prevGamePadState.Triggers.Left < 0.2f && this.bombsDropped < MAXBOMB)) && this.canBomb == true)
            {
                // The reticle and plane positions are captured before Bomb runs, because Bomb
                // builds the target rectangle from the stored reticle position.
                theReticle.storedRetPos.X = theReticle.retPos.X;
                theReticle.storedRetPos.Y = theReticle.retPos.Y;
                theReticle.storedPlayerPos.X = position.X;
                theReticle.storedPlayerPos.Y = position.Y;

                if (GlobalClass.IsSoundPlaying)
                {
                    PlayBombSound();
                }
                this.Bomb(backGround);
                // The gate closes even when Bomb found no free bomb.
                this.canBomb = false;

            }
        }

        /// <summary>
        /// Raises rank by kill count and never lowers it, since each step also requires the current
        /// rank to be below its target. At 30 kills the rank becomes 1; at 450 kills it becomes 4,
        /// which also sets planeUnlock.
        /// </summary>
        private void UpdateRank()
        {
            if (kills > 20 && kills < 50 && rank < 1)
            {
                rank = 1;
            }
            if (kills > 50 && kills < 200 && rank < 2)
            {
                rank = 2;
            }
            if (kills > 200 && kills < 400 && rank < 3)
            {
                rank = 3;
            }
            if (kills > 400 && kills < 600 && rank < 4)
            {
                rank = 4;
                planeUnlock = true;
            }
            if (kills > 600 && kills < 800 && rank < 5)
            {
                rank = 5;
            }
            if (kills > 800 && kills < 1000 && rank < 6)
            {
                rank = 6;
            }
            if (kills > 1000 && kills < 1200 && rank < 7)
            {
                rank = 7;
            }
            if (kills > 1200 && kills < 1400 && rank < 8)
            {
                rank = 8;
            }
            if (kills > 1400 && kills < 1600 && rank < 9)
            {
                rank = 9;
            }
            if (kills > 1600 && kills < 1800 && rank < 10)
            {
                rank = 10;
            }
            if (kills > 1800 && kills < 2000 && rank < 11)
            {
                rank = 11;
            }
            if (kills > 2000 && kills < 2400 && rank < 12)
            {
                rank = 12;
            }
            if (kills > 2400 && rank < 13)
            {
                rank = 13;
            }
        }

        private void Suicide(bool buttonPressed)
        {
            if (buttonPressed && this.prevGamePadState.Buttons.Y == ButtonState.Released)
            {
                killed = true;
            }
        }

        /// <summary>
        /// Advances only live bullets; dead entries wait in the pool for Fire or a scatter method.
        /// </summary>
        public void UpdateBullets(Rectangle viewportRect)
        {
            foreach (Bullet bullet in this.bullets)
            {
                if (bullet.alive == true)
                {
                    bullet.UpdateBullet(viewportRect);
                }
            }
        }

        /// <summary>
        /// Applies a pending refill first, which also clears the active power. Then each live bomb
        /// moves by its velocity and, for every full second of fall, loses 0.15 of scale; it dies
        /// once scale drops below zero. Any bomb whose position lies outside the viewport is
        /// killed, alive or not.
        /// </summary>
        public void UpdateBomb(Background[] backGround, Rectangle viewportRect, GameTime gameTime)
        {
            int count = 0;
            int dropStop = 0;

            if (this.bombRefill)
            {
                this.bombsDropped = 0;
                this.bombRefill = false;
                playerPower = (int)Powerup.none;
            }

            foreach (Bomb bomb in bombs)
            {
                if (bomb.alive)
                {
                    bomb.position += bomb.velocity;
                    bomb.fallTime += gameTime.ElapsedGameTime.TotalSeconds;
                    if (bomb.fallTime > 1)
                    {
                        bomb.scale -= 0.15f;
                        bomb.fallTime = 0;
                        dropStop++;

                        if (bomb.scale < 0) { bomb.die(); }
                    }
                    if (dropStop > 5)
                    {
                        bomb.die();
                        dropStop = 0;
                    }

                    count++;
                }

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

        /// <summary>
        /// Removes one hit point. At zero or below it sets killed and resets the kill streak and
        /// the score multiplier to 1.
        /// </summary>
        public void DecreaseHealth()
        {
            health--;
            if(health <= 0)
            {
                killed = true;
                killStreak = 0;
                scoreMultiplier = 1;
            }
        }

        /// <summary>
        /// Starts one smoke puff in the first free pool entry and does nothing when none is free.
        /// Type 3 is a wing trail, type 2 copies the plane's own motion, and other types are health
        /// smoke. While killed, trail requests become type 0 smoke.
        /// </summary>
        public void AddSmoke(int type)
        {
            if (type == 3 && killed)
            {
                type = 0;
            }

            foreach (Smoke smoke in this.smoke)
            {
                if (smoke.alive == false)
                {
                    smoke.alive = true;
                    smoke.smokeType = type;
                    smoke.col = Color.White;

                    if (smoke.smokeType == 3)
                    {
                        // Trail puffs alternate wings. The left wing mirrors tipPosition.X and is
                        // compared against prevLeftTrail.
                        float flip = 1f;
                        Vector2 lastPosition = new Vector2();
                        if (trailToggle == true)
                        {
                            flip = -1f;
                            trailToggle = false;
                            lastPosition = prevLeftTrail;
                        }
                        else
                        {
                            flip = 1f;
                            trailToggle = true;
                            lastPosition = prevRightTrail;
                        }
                        float tX = this.tipPosition.X * flip;
                        float tY = this.tipPosition.Y;
                        // Roll becomes a wing-tip swing angle. The factor grows with roll, so bank
                        // 90 gives 90*0.75 = 67.5 degrees, converted to radians by pi/180. The
                        // fixed -10 acts as a depth offset that shifts the tip sideways as the
                        // plane rolls.
                        float bankAngle = this.bank * (0.5f + Math.Abs(this.bank / 360)) * 0.017453292f;
                        tX = (float)(tX * Math.Cos(bankAngle) - (-10f) * Math.Sin(bankAngle));
                        smoke.position.X = position.X + (float)(tX * Math.Cos(rotation) - tY * Math.Sin(rotation));
                        smoke.position.Y = position.Y + (float)(tX * Math.Sin(rotation) + tY * Math.Cos(rotation));
                        smoke.velocity = new Vector2(0f, 5f);
                        // The puff is turned to point from the previous puff on the same wing,
                        // whose position is shifted 5 pixels for its own drift, plus 90 degrees.
                        smoke.rotation = (float)Math.Atan2(smoke.position.Y - (lastPosition.Y + 5), smoke.position.X - lastPosition.X) + MathHelper.PiOver2;
                        smoke.currentFrame.Y = rnd.Next(9);
                        smoke.scale = 1.8f;
                        smoke.col.A = 150;
                        // Faster rolling gives slower fading. A bank change of 0 gives 0.86 per
                        // update, a change of 1 gives 0.94, and changes of about 1.6 or more clamp
                        // to 0.99.
                        smoke.smokeFade = 1f - MathHelper.Clamp(0.14f - 0.08f * Math.Abs(bank - prevBank), 0.01f, 0.14f);
                        smoke.smokeCellInc = 1f;
                        smoke.position += smoke.velocity;

                        // trailToggle has already flipped, so this stores the puff under the same
                        // wing it was compared against.
                        if (trailToggle == true)
                        {
                            prevRightTrail = smoke.position;
                        }
                        else
                        {
                            prevLeftTrail = smoke.position;
                        }
                    }
                    else if (smoke.smokeType == 2)
                    {
                        smoke.velocity = velocity;
                        smoke.rotation = rotation;
                        smoke.currentFrame.Y = rnd.Next(5);
                        smoke.position.X = position.X;
                        smoke.position.Y = position.Y;
                        smoke.scale = 0.7f;
                        smoke.col.A = 255;
                        smoke.smokeCellMulti = 0.925f;
                        smoke.smokeFade = 0.97f;
                        smoke.smokeCellInc = 1f;
                    }
                    else
                    {
                        // Health fraction: 1 at full health, 0.5 at half.
                        float hPercent = (float)(health) / (float)(armor);
                        if (smoke.smokeType == 0 && hPercent < 0.5f)
                        {
                            // Below half health a type-0 puff becomes fire (type 1) when
                            // random(0..99) times hPercent is under 10. At 0.4 that is a 25%
                            // chance; at 0.1 or below it always happens.
                            float chance = 100 - rnd.Next(MAXSMOKE) * hPercent;
                            if (chance > 90) smoke.smokeType = 1;
                        }
                        // Direction is straight down plus up to about 0.35 radians either way, at
                        // a speed between 2.5 and about 3.39.
                        float movementAngle = ((rnd.Next(10000) - 5000) * 0.00007f);
                        float movementSize = (rnd.Next(90) * 0.01f);
                        smoke.velocity = new Vector2((float)Math.Cos(pi / 2 + movementAngle) * (2.5f + movementSize), (float)Math.Sin(pi / 2 + movementAngle) * (2.5f + movementSize));
                        if (smoke.smokeType == 1)
                        {
                            smoke.smokeCellInc = 1.8f;
                            smoke.smokeCellMulti = 0.925f;
                            smoke.smokeFade = 0.98f;
                            smoke.currentFrame.Y = rnd.Next(3);
                            smoke.col.R = 255;
                            smoke.col.G = 255;
                            smoke.col.B = 255;
                            // Fire alpha stays between 180 and 220. During the death fall it
                            // becomes 255 times the shrinking scale, capped at 180, so the flames
                            // fade as the plane shrinks.
                            smoke.col.A = (byte)MathHelper.Clamp((20f * hPercent) + 180f + rnd.Next(20), 180f, 220f);
                            smoke.scale = 0.8f * scale;
                            if (killed == true)
                            {
                                smoke.col.A = (byte)MathHelper.Clamp(255f * scale, 10f, 180f);
                            }
                        }
                        else
                        {
                            smoke.smokeCellInc = 0.5f;
                            smoke.smokeCellMulti = 0.99f;
                            smoke.smokeFade = 0.99f;
                            smoke.currentFrame.Y = rnd.Next(2);
                            smoke.col.R = (byte)MathHelper.Clamp((10f * hPercent) + 220f + rnd.Next(70), 220f, 255f);
                            smoke.col.G = smoke.col.R;
                            smoke.col.B = smoke.col.R;
                            // Gray smoke grows more opaque as health drops: transparent at full
                            // health, alpha 60 at half.
                            smoke.col.A = (byte)(120f - (120f * hPercent));
                            smoke.scale = 1f * scale;
                        }
                        // Spawns 5 pixels to either side and 21 to 35 pixels behind the plane's
                        // center, rotated with the plane.
                        float variationX = (rnd.Next(11) - 5);
                        float variationY = (rnd.Next(15) - 35);
                        smoke.position.X = position.X + (float)(variationX * Math.Cos(rotation) - variationY * Math.Sin(rotation));
                        smoke.position.Y = position.Y + (float)(variationX * Math.Sin(rotation) + variationY * Math.Cos(rotation));
                    }
                    // Shared reset for every type: lifetime of 800 to 1299 ms, timer and animation
                    // position back to the start, then stop after this one entry.
                    smoke.deathTime = rnd.Next(500) + 800f;
                    smoke.smokeTimer = 0;
                    smoke.currentFrame.X = 0;
                    smoke.smokeCell = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Advances each live puff by its type. An entry dies and returns to the pool once its
        /// animation cell passes the width of its sprite sheet. smokeType indexes smoke.part
        /// directly, so it must stay within that array.
        /// </summary>
        public void UpdateSmoke(Rectangle viewportRect, GameTime gameTime)
        {
            foreach (Smoke smoke in this.smoke)
            {
                if (smoke.alive)
                {
                    smoke.smokeTimer += gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (smoke.smokeType == 3)
                    {
                        smoke.currentFrame.X++;
                        smoke.velocity.X = 0f;
                        smoke.velocity.Y = 5f;
                        smoke.scale = 1f;
                        // Alpha is truncated to a byte each update; a trail starting at 150 with
                        // fade 0.94 drops to 141, then 132.
                        smoke.col.A = (byte)(smoke.col.A * smoke.smokeFade);
                    }
                    else if (smoke.smokeType == 2)
                    {
                        smoke.currentFrame.X++;
                        // Motion puffs accelerate downward faster the longer they live: by 1 pixel
                        // per frame after 1.5 seconds.
                        smoke.velocity.Y += (float)(smoke.smokeTimer / 1500);
                        smoke.scale = 0.7f;
                        smoke.col.A = 255;
                    }
                    else
                    {
                        smoke.velocity.Y += (float)(smoke.smokeTimer / 8000);
                        smoke.scale += 0.11f;
                        // Animation speed decays geometrically; gray smoke steps 0.5 cells, then
                        // 0.495, and so on.
                        smoke.smokeCellInc = smoke.smokeCellInc * smoke.smokeCellMulti;
                        smoke.col.A = (byte)(smoke.col.A * smoke.smokeFade);
                    }
                    smoke.smokeCell += smoke.smokeCellInc;
                    smoke.currentFrame.X = (int)smoke.smokeCell;
                    if (smoke.currentFrame.X > smoke.part[smoke.smokeType].sheetSize.X)
                    {
                        smoke.smokeTimer = 0;
                        smoke.alive = false;
                        smoke.currentFrame.X = 1;
                        smoke.smokeCell = 0;
                    }
                    smoke.position += smoke.velocity;
                    smoke.UpdateSmoke(viewportRect);
                }
            }
        }

        /// <summary>
        /// Only queues the cue in the shared list; playing it is left to whoever reads that list.
        /// </summary>
        private void PlayBombSound()
        {
            GlobalClass.BombCues.Add(GlobalClass.SoundBank.GetCue("bombDropB"));
        }

        /* Level End Player Animations */

        public void EndLevelPlayerAnimation(GamePadState gamePadState, GameTime gameTime, Rectangle viewportRect)
        {
            // Flies the plane out at the end of a level. After 100 ms it keeps rolling by at least
            // 0.3 per call, scaled by 1 + fallTime/30 and capped at 5. It moves along its nose
            // direction at 3.1 + fallTime/220 pixels, so 4.1 pixels at 220 ms. fallTime is never
            // reset here.
            if(GlobalClass.IsSoundPlaying)
            {
                if(myCue.IsPlaying)
                {
                    myCue.Pause();
                }
            }
            fallTime += gameTime.ElapsedGameTime.TotalMilliseconds;

            if(fallTime > 100)
            {
                float deltaBank = bank - prevBank;

                if(Math.Abs(deltaBank) < 0.3f)
                {
                    if(deltaBank < 0)
                    {
                        deltaBank = -0.3f;
                    }
                    else
                    {
                        deltaBank = 0.3f;
                    }
                }

                bank += MathHelper.Clamp(deltaBank * (1 + (float)fallTime / 30), -5, 5);

                // Rotation minus 90 degrees points straight up when rotation is 0.
                velocity = new Vector2((float)Math.Cos(rotation - MathHelper.PiOver2),
                    (float)Math.Sin(rotation - MathHelper.PiOver2));
                velocity.Normalize();
                velocity *= ( 3.1f + (float)fallTime / 220);

                position += velocity;

                int frame = (int)Math.Round(bank / 10, 0);
                thePlaneDriver.SetFrameIndex(frame);

                prevBank = bank;
            }
        }

        /// <summary>
        /// Plays the death fall while killed is set. After 100 ms the roll spins up as in the
        /// level-end flight, rotation grows 2.4% per call into a spiral, either stick nudges it,
        /// and the plane shrinks and sinks. When scale drops below 0.05 a life is spent: with lives
        /// remaining the plane respawns centered with full health; otherwise it stays dead.
        /// </summary>
        public void KillPlayer(GamePadState gamePadState, GameTime gameTime, Rectangle viewportRect)
        {
            if (GlobalClass.IsSoundPlaying)
            {
                if (myCue.IsPlaying)
                {
                    myCue.Pause();
                }
            }
            fallTime += gameTime.ElapsedGameTime.TotalMilliseconds;

            if (fallTime > 100)
            {
                float deltaBank = bank - prevBank;

                if (Math.Abs(deltaBank) < 0.3f)
                {
                    if (deltaBank < 0)
                    {
                        deltaBank = -0.3f;
                    }
                    else
                    {
                        deltaBank = 0.3f;
                    }
                }

                bank += MathHelper.Clamp(deltaBank * (1 + (float)fallTime / 30), -5, 5);
                // Spin plane while falling
                rotation += rotation * 0.024f;
                rotation += gamePadState.ThumbSticks.Left.X * (-0.0024f);
                rotation += gamePadState.ThumbSticks.Left.Y * 0.0024f;
                rotation += gamePadState.ThumbSticks.Right.X * (-0.0024f);
                rotation += gamePadState.ThumbSticks.Right.Y * 0.0024f;
                // Shrink speed grows with time. At about 16.7 ms per call, going from 0.75 to 0.05
                // takes roughly 260 calls, a little over four seconds.
                scale -= (float)fallTime / 800000f;

                velocity = new Vector2((float)Math.Cos(rotation - MathHelper.PiOver2),
        (float)Math.Sin(rotation - MathHelper.PiOver2));
                velocity.Normalize();
                velocity *= (0.1f + (float)fallTime / 220);

                position += velocity;
                // An extra sink that grows as the plane shrinks: 0.875 pixels per call at scale
                // 0.75, nearly 3.5 near the end.
                position.Y += (3.5f - 3.5f * scale);

                if (bank > 180)
                {
                    bank -= 360;
                }
                else if (bank < -180)
                {
                    bank += 360;
                }
                int frame = (int)Math.Round(bank / 10, 0);
                thePlaneDriver.SetFrameIndex(frame);
                // The fall ends here. Scale, attitude, scatter levels and the active power are
                // reset for every outcome before a life is removed.
                if (scale < 0.05)
                {
                    fallTime = 0;
                    alive = false;
                    scale = 0.75f;
                    rotation = 0;
                    bank = 0;
                    scatterShot = false;
                    scatterShotTwo = false;
                    scatterShotThree = false;
                    isCluster = false;
                    playerPower = (int)Powerup.none;
                    livesLeft--;
                    if (livesLeft == 0)
                    {
                        wasAlive = false;
                        killed = false;
                        // Out of lives: alive stays false and wasAlive is cleared, and the plane
                        // is recentered.
                        position = new Vector2(viewportRect.Width / 2,
                            viewportRect.Height / 2);
                    }
                    else
                    {
                        killed = false;                        
                        position = new Vector2(viewportRect.Width / 2,
                            viewportRect.Height / 2);
                        alive = true;
                        // Respawning sets wasKilled, which makes Draw show the bubble around the
                        // new plane.
                        wasKilled = true;
                        health = armor;
                        rotation = 0;
                        bank = 0;
                        bombsDropped = 0;
                    }
                }
                prevBank = bank;
            }
        }

        /// <summary>
        /// Launches the main-gun bullet from the first free pool entry. The angle is rotation minus
        /// an offset: 90 degrees flies straight up, 100 leans left. Paired with the scatter methods
        /// this gives two streams at 80 and 100 degrees for level one; 60, 90 and 120 for level
        /// two; and 60, 80, 100 and 120 for level three.
        /// </summary>
        public void Fire()
        {
            float bulletSpread, shipDirection;

            foreach (Bullet bullet in bullets)
            {
                if (!bullet.alive)
                {
                    bullet.alive = true;
                    bullet.alt = false;
                    tracer++;
                    if (tracer > tracerCount)
                    {
                        tracer = 0;
                        bullet.alt = true;
                    }

                    if(scatterShot && !scatterShotTwo)
                    {
                        shipDirection = 100 * (float)Math.PI / 180;
                    }
                    else if (scatterShotThree)
                    {
                        shipDirection = 100 * (float)Math.PI / 180;
                    }
                    else
                    {
                        shipDirection = (float)Math.PI / 2;
                    }
                   

                    // Random spread of up to 0.035 radians either way. X speed is 12 to 15.9 and Y
                    // speed 14 to 17.9, so shots lean slightly toward vertical.
                    bulletSpread = ((rnd.Next(100000) - 50000) * 0.0000007f);
                    float speedModifier = rnd.Next(40) * 0.1f;
                    bullet.velocity = new Vector2(
                        (float)Math.Cos(rotation - shipDirection + bulletSpread) * (12f + speedModifier),
                        (float)Math.Sin(rotation - shipDirection + bulletSpread) * (14f + speedModifier));


                    // Spawns the bullet one velocity step ahead of the plane's center.
                    bullet.position = this.position + bullet.velocity * 1.0f;

                    break;
                }
            }
        }

        /// <summary>
        /// Activates the first free bomb at the plane's position. Sideways speed comes from roll,
        /// so bank 90 gives 0.5 pixels per frame. Vertical speed is the plane's vertical speed
        /// minus the first background layer's scroll, which requires backGround to hold at least
        /// one entry. bombsDropped is used as an index before its increment, and FireBomb only
        /// calls this while it is below MAXBOMB.
        /// </summary>
        public void Bomb(Background[] backGround)
        {
            foreach (Bomb bomb in bombs)
            {
                if (bomb.alive == false)
                {
                    bomb.alive = true;
                    bomb.position = this.position;
                    /* Determin velocity of current bomb based upon direction of bank, direction of background, and velocity of player's airplane*/
                    bomb.velocity.X = this.bank / 180.0f;
                    bomb.velocity.Y = this.velocity.Y - backGround[0].deltaY.Y;
                    bombDestRect[this.bombsDropped] = new Rectangle((int)theReticle.storedRetPos.X, (int)theReticle.storedRetPos.Y, theReticle.reticle.Width, theReticle.reticle.Height);
                    bombsDropped++;
                    
                    break;
                }
            }
        }

        /// <summary>
        /// Applies the stored power. Cluster, refill and shield run once and clear playerPower; air
        /// strike clears it at its own end. Caliber and scatter powers stay stored, so each call
        /// sets the same flags again.
        /// </summary>
        public void PlayerPower(ContentManager[] theContentManagers, Enemy[] enemies, Enemy[] enemiesTwo, Enemy[] enemiesThree, Enemy[] enemiesFour, Enemy[] buildings,
            List<Explosion> explosion, GameTime gameTime, Powerups[] powerups)
        {
            switch (playerPower)
            {
                case (int)Powerup.caliber:
                    CaliberUpgrade(); break;
                case (int)Powerup.cluster:
                    ClusterBombs();
                    playerPower = (int)Powerup.none;
                    break;
                case (int)Powerup.bombRefill:
                    BombRefill();
                    playerPower = (int)Powerup.none;
                    break;
                case (int)Powerup.scatterShotTwo:
                    ScatterShotTwo(); break;
                case (int)Powerup.scatterShotThree:
                    ScatterShotThree(); break;
                case (int)Powerup.scatterShot:
                    ScatterShot(); break;
                case (int)Powerup.force:
                    SpecialDefenseShield();
                    playerPower = (int)Powerup.none;
                    break;
                case (int)Powerup.airStrike:
                    SpecialPilotAirCallIn(theContentManagers, enemies, enemiesTwo, enemiesThree, enemiesFour, explosion, gameTime, powerups); break;
            }
        }

        public void CaliberUpgrade()
        {
            this.damage = 3;
        }

        /// <summary>
        /// With bombs left in the load it marks cluster mode; with the load used up it requests a
        /// refill instead.
        /// </summary>
        public void ClusterBombs()
        {
            if (bombsDropped < MAXBOMB)
            {
                isCluster = true;
            }
            else
            {
                BombRefill();
            }
        }
        
        /// <summary>
        /// Only sets the request; UpdateBomb performs the reset on its next call.
        /// </summary>
        public void BombRefill()
        {
            this.bombRefill = true;
        }

        public void ScatterShot()
        {
            this.scatterShot = true;
        }

        /// <summary>
        /// Each scatter level also sets every lower level, so the firing methods can test a single
        /// flag per barrel.
        /// </summary>
        public void ScatterShotTwo()
        {
            this.scatterShot = true;
            this.scatterShotTwo = true;
        }

        public void ScatterShotThree()
        {
            this.scatterShot = true;
            this.scatterShotTwo = true;
            this.scatterShotThree = true;
        }

        /// <summary>
        /// Sets wasKilled, the same flag a respawn sets, which Draw turns into the bubble.
        /// </summary>
        public void SpecialDefenseShield()
        {
            
            wasKilled = true;
                        

        }

        /// <summary>
        /// Destroys every live enemy in the four arrays whose Y is zero or below the top edge. Each
        /// one adds a kill, its point value times the multiplier, and an explosion. rnd.Next(1, 50)
        /// returns 1 to 49, and only 35 to 49 drop a powerup, about 31% of kills. The dropped
        /// powerup is a random slot from the shared array, moved to the enemy.
        /// </summary>
        public void SpecialPilotAirCallIn(ContentManager[] theContentManagers, Enemy[] enemies, Enemy[] enemiesTwo, Enemy[] enemiesThree, Enemy[] enemiesFour, List<Explosion> explosions, GameTime gameTime, Powerups[] powerups)
        {
            int thisPowerup;

            for (int count = 0; count < enemies.Length; ++count)
            {
                if (enemies[count].alive && enemies[count].position.Y >= 0)
                {
                    enemies[count].alive = false;
                    enemies[count].hasChanged = false;
                    kills++;
                    score += enemies[count].pointValue * scoreMultiplier;
                    GameplayScreen.CreateExplosion(enemies[count].position, enemies[count].scale,
                        gameTime, explosions, theContentManagers);
                    // Powerup
                    if (!(rnd.Next(1, 50) < 35))
                    {
                        thisPowerup = rnd.Next(0, GameplayScreen.MAXPOWER);
                        powerups[thisPowerup].alive = true;
                        powerups[thisPowerup].position.X = enemies[count].position.X;
                        powerups[thisPowerup].position.Y = enemies[count].position.Y;
                    }
                    // The first array's health is reset from difficulty: with setting 1 it becomes
                    // 1.5 times the enemy's getDifficulty value. The other three arrays reset to
                    // 1.
                    enemies[count].health = (0.75) * (GlobalClass.GameDifficultySetting + 1) * enemies[count].getDifficulty(enemies[count].players) * 1.0;
                }
            }

            for (int count = 0; count < enemiesTwo.Length; ++count)
            {
                if (enemiesTwo[count].alive && enemiesTwo[count].position.Y >= 0)
                {
                    enemiesTwo[count].alive = false;
                    enemiesTwo[count].hasChanged = false;
                    kills++;
                    score += enemiesTwo[count].pointValue * scoreMultiplier;
                    GameplayScreen.CreateExplosion(enemiesTwo[count].position, enemiesTwo[count].scale,
                    gameTime, explosions, theContentManagers);
                    // Powerup
                    if (!(rnd.Next(1, 50) < 35))
                    {
                        thisPowerup = rnd.Next(0, GameplayScreen.MAXPOWER);
                        powerups[thisPowerup].alive = true;
                        powerups[thisPowerup].position.X = enemiesTwo[count].position.X;
                        powerups[thisPowerup].position.Y = enemiesTwo[count].position.Y;
                    }
                    enemiesTwo[count].health = 1;
                }
            }

            for (int count = 0; count < enemiesThree.Length; ++count)
            {
                if (enemiesThree[count].alive && enemiesThree[count].position.Y >= 0)
                {
                    enemiesThree[count].alive = false;
                    enemiesThree[count].hasChanged = false;
                    kills++;
                    score += enemiesThree[count].pointValue * scoreMultiplier;
                    GameplayScreen.CreateExplosion(enemiesThree[count].position, enemiesThree[count].scale,
                    gameTime, explosions, theContentManagers);
                    // Powerup
                    if (!(rnd.Next(1, 50) < 35))
                    {
                        thisPowerup = rnd.Next(0, GameplayScreen.MAXPOWER);
                        powerups[thisPowerup].alive = true;
                        powerups[thisPowerup].position.X = enemiesThree[count].position.X;
                        powerups[thisPowerup].position.Y = enemiesThree[count].position.Y;
                    }
                    enemiesThree[count].health = 1;
                }
            }

            for (int count = 0; count < enemiesFour.Length; ++count)
            {
                if (enemiesFour[count].alive && enemiesFour[count].position.Y >= 0)
                {
                    enemiesFour[count].alive = false;
                    enemiesFour[count].hasChanged = false;
                    kills++;
                    score += enemiesFour[count].pointValue * scoreMultiplier;
                    GameplayScreen.CreateExplosion(enemiesFour[count].position, enemiesFour[count].scale,
                    gameTime, explosions, theContentManagers);
                    // Powerup
                    if (!(rnd.Next(1, 50) < 35))
                    {
                        thisPowerup = rnd.Next(0, GameplayScreen.MAXPOWER);
                        powerups[thisPowerup].alive = true;
                        powerups[thisPowerup].position.X = enemiesFour[count].position.X;
                        powerups[thisPowerup].position.Y = enemiesFour[count].position.Y;
                    }
                    enemiesFour[count].health = 1;
                }
            }
            playerPower = (int)Powerup.none;
        }

        public void ScatterShotActivate()
        {
            if (scatterShot)
            {
                float bulletSpread, shipDirection;

                foreach(Bullet bullet in bullets)
                {
                    if(!bullet.alive)
                    {
                        bullet.alive = true;
                        bullet.alt = false;
                        tracer++;
                        if(tracer > tracerCount)
                        {
                            tracer = 0;
                            bullet.alt = true;
                        }

                        bulletSpread = ((rnd.Next(100000) - 50000) * 0.0000007f);
                        float speedModifier = rnd.Next(40) * 0.1f;

                        if(scatterShot && !scatterShotTwo)
                        {
                            shipDirection = 80 * (float)Math.PI / 180;
                        }
                        else if(scatterShotThree)
                        {
                            shipDirection = 80 * (float)Math.PI / 180;
                        }
                        else
                        {
                            shipDirection = 60 * (float)Math.PI / 180;
                        }
                        bullet.velocity = new Vector2(
                            (float)Math.Cos(rotation - shipDirection + bulletSpread) * (12f + speedModifier),
                            (float)Math.Sin(rotation - shipDirection + bulletSpread) * (14f + speedModifier));

                        bullet.position.X += 20.0f;
                        bullet.position = this.position + bullet.velocity * 1.0f;
                                               

                        break;
                    }
                }
            }
        }

        public void ScatterShotTwoActivate()
        {
            if (scatterShotTwo)
            {
                float bulletSpread, shipDirection;

                foreach (Bullet bullet in bullets)
                {
                    if (!bullet.alive)
                    {
                        bullet.alive = true;
                        bullet.alt = false;
                        tracer++;
                        if (tracer > tracerCount)
                        {
                            tracer = 0;
                            bullet.alt = true;
                        }

                        bulletSpread = ((rnd.Next(100000) - 50000) * 0.0000007f);
                        float speedModifier = rnd.Next(40) * 0.1f;

                        shipDirection = 120 * (float)Math.PI / 180;

                        bullet.velocity = new Vector2(
                            (float)Math.Cos(rotation - shipDirection + bulletSpread) * (12f + speedModifier),
                            (float)Math.Sin(rotation - shipDirection + bulletSpread) * (14f + speedModifier));

                        bullet.position.X += 20.0f;
                        bullet.position = this.position + bullet.velocity * 1.0f;


                        break;
                    }
                }
            }
        }

        public void ScatterShotThreeActivate()
        {
            if (scatterShotThree)
            {
                float bulletSpread, shipDirection;

                foreach (Bullet bullet in bullets)
                {
                    if (!bullet.alive)
                    {
                        bullet.alive = true;
                        bullet.alt = false;
                        tracer++;
                        if (tracer > tracerCount)
                        {
                            tracer = 0;
                            bullet.alt = true;
                        }

                        bulletSpread = ((rnd.Next(100000) - 50000) * 0.0000007f);
                        float speedModifier = rnd.Next(40) * 0.1f;

                        shipDirection = 60 * (float)Math.PI / 180;

                        bullet.velocity = new Vector2(
                            (float)Math.Cos(rotation - shipDirection + bulletSpread) * (12f + speedModifier),
                            (float)Math.Sin(rotation - shipDirection + bulletSpread) * (14f + speedModifier));

                        bullet.position.X += 20.0f;
                        bullet.position = this.position + bullet.velocity * 1.0f;


                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores a power to be applied on the next PlayerPower call.
        /// </summary>
        public void setPlayerPower(int i)
        {
            this.playerPower = i;
        }

		/// <summary>
		/// Replaces the plane animation and switches the driver only when the given animation
		/// differs from the current one.
		/// </summary>
		public void ChangeAnimation(Animation newAnimation)
		{
			if (this.thePlane != newAnimation)
			{
				this.thePlane = newAnimation;
				this.thePlaneDriver.SwitchAnimation(newAnimation);
			}
		}

		/// <summary>
		/// Wraps a texture in the same 128-pixel frame layout the constructor uses, then switches
		/// to it.
		/// </summary>
		public void ChangeAnimation(Texture2D newTexture)
		{
			Animation newAnimation = new Animation(newTexture, 128, 128, 4, 9);
			if (this.thePlane != newAnimation)
			{
				this.thePlane = newAnimation;
				this.thePlaneDriver.SwitchAnimation(newAnimation);
			}
		}

        /// <summary>
        /// The plane is drawn plainly, then again with the player's semi-transparent tint on top.
        /// Smoke, the reticle, live bullets and live bombs follow. The bubble's top-left corner
        /// sits 64 pixels up and left of the plane's position.
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch, float layerDepth)
        {
            thePlaneDriver.Draw(theSpriteBatch, position, SpriteEffects.None, rotation, scale, layerDepth);
            thePlaneDriver.Draw(theSpriteBatch, position, SpriteEffects.None, rotation, scale, layerDepth, PlayerAlphaColor);
            foreach (Smoke smoke in this.smoke)
                if (smoke.alive) smoke.Draw(theSpriteBatch);

            theReticle.Draw(theSpriteBatch);
            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive)
                {
                    bullet.Draw(theSpriteBatch);
                }
            }
            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive)
                {
                    bullet.Draw(theSpriteBatch);
                }
            }
            foreach (Bomb bomb in bombs)
            {
                if(bomb.alive)
                {
                    bomb.Draw(theSpriteBatch);
                }
            }
            if (wasKilled && !killed)
            {
                Vector2 tmpPos = position;
                tmpPos.X -= 64;
                tmpPos.Y -= 64;
                
                theSpriteBatch.Draw(invulBubble, tmpPos, Color.White);
            }
        }
    }
}
