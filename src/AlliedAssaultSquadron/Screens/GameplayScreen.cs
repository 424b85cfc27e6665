/*
 * Runs one level of a top-down scrolling shooter for up to four local players. LoadContent creates
 * a ContentManager for the current GlobalClass.CurrentLevel and builds the ground and cloud
 * layers, ground targets, boss, four enemy waves, planes, players and powerups from it. Each frame
 * Update advances timers, players, escort planes, collisions, scrolling, enemies, explosions and
 * queued sound cues, then LevelProgression spawns waves or starts the boss phase. HandleInput
 * walks the four input managers to join players, drive controls, open pause, and trigger game over
 * or level end, and Draw layers everything. Scores, joined flags and cue lists pass between
 * screens through static GlobalClass fields.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using GameStateManagement;
#endregion

namespace AlliedAssaultSquadron
{
  /// <summary>
  /// Gameplay screen for a single level. Almost every load and update method branches on
  /// GlobalClass.CurrentLevel, and the level's position in the Level order selects the content
  /// slot: levelOne uses content[0] and levelSix uses content[5].
  /// </summary>
  internal class GameplayScreen : GameScreen
  {
    #region Fields

    #region Ints
    /// <summary>
    /// Local player slots. This sizes players, inputManagers, invulTimer and the gamertag array,
    /// and bounds every per-player loop.
    /// </summary>
    public const int MAXPLAYERS = 4;
    /// <summary>
    /// Number of plane definitions built in LoadPlanes. The GlobalClass plane numbers index into
    /// planes, so they must stay below this value.
    /// </summary>
    public const int MAXPLANES = 6;
    public const int MAXRETICULES = 4;
    public const int MAXPATTERNS = 9;
    /// <summary>
    /// Tiles per scrolling layer (ground, clouds, close clouds). It is also used as the exclusive
    /// upper bound when levels five and six draw a random pattern number.
    /// </summary>
    public const int MAXBACK = 10;
    /// <summary>
    /// Powerup slots. A powerup's array index is also the power id passed to setPlayerPower and the
    /// suffix of its texture path.
    /// </summary>
    public const int MAXPOWER = 8;
    /// <summary>
    /// Size of each of the four enemy wave arrays.
    /// </summary>
    public const int MAXENEMY = 7;
    public const int MAXBOSS = 6;
    /// <summary>
    /// Slot count for ground targets. Each per-level loader creates and positions some or all of
    /// these slots.
    /// </summary>
    public const int MAXBUILD = 24;
    #endregion

    #region Content Managers
      /// <summary>
      /// One ContentManager per level, indexed in Level order. LoadContent creates only the current
      /// level's slot, so UnloadContent null-checks each entry.
      /// </summary>
      ContentManager[] content;
      /// <summary>
      /// Game service provider, kept so GameOver can hand it to GameOverScreen.
      /// </summary>
      IServiceProvider services;
    #endregion

    #region Input Stuff
      /// <summary>
      /// One input manager per player slot, bound in the constructor to the PlayerIndex values
      /// stored in GlobalClass.
      /// </summary>
      InputManager[] inputManagers;
      /// <summary>
      /// Looping engine cue. It is fetched and played only when GlobalClass.IsSoundPlaying is true,
      /// so every later use sits behind the same check.
      /// </summary>
      Cue propCue;//Prop cue
      /// <summary>
      /// Pad state of the input manager currently being processed in HandleInput. After the loop it
      /// holds the last manager's state.
      /// </summary>
      GamePadState gamePadState;
      /// <summary>
      /// Receives the final gamePadState at the end of HandleInput.
      /// </summary>
      GamePadState previousPadState;
      /// <summary>
      /// Set on each pass of the HandleInput loop. Update and CleanUpSound read it outside that
      /// loop, where it still holds the index of the last manager processed.
      /// </summary>
      PlayerIndex playerMainIndex;
    #endregion

    #region Textures and Assets
      /// <summary>
      /// Texture set received from the creating screen and passed on to the plane select, pause,
      /// game over and level end screens.
      /// </summary>
      Texture2D[] allTextures;
    #endregion

    #region Player And Planes
      NewPlayer[] players;
      Planes[] planes;
      Vector2 scoreDrawPoint = new Vector2(.1f, .1f);
    #endregion

    #region Backgrounds
      /// <summary>
      /// Random source for powerup drop rolls and enemy pattern choice.
      /// </summary>
      public Random rnd;

      /// <summary>
      /// Ground tiles. They are stacked upward at load and recycled upward by UpdateBG. Tile 0's
      /// deltaY is the reference scroll step for buildings and powerups.
      /// </summary>
      Background[] backgrounds;
      /// <summary>
      /// Near cloud layer. MoveBacks scrolls it at nine times the ground speed, and it is drawn
      /// above gameplay with partial alpha.
      /// </summary>
      Background[] close;
      /// <summary>
      /// Far cloud layer, scrolled at three times the ground speed and drawn between the ground
      /// targets and the boss.
      /// </summary>
      Background[] clouds;

      /// <summary>
      /// HUD overlays for the four players. UpdatePlayers copies score, lives, rank and bombs into
      /// them every frame.
      /// </summary>
      UIOverlay p1Overlay;
      UIOverlay p2Overlay;
      UIOverlay p3Overlay;
      UIOverlay p4Overlay;

      /// <summary>
      /// Active explosion effects. CreateExplosion appends to it, and UpdateExplosions advances
      /// each entry and removes any that are no longer alive.
      /// </summary>
      List<Explosion> Explosions;
      /// <summary>
      /// Stage of the boss death sequence. Each stage fires once and then advances, and None marks
      /// the sequence as finished.
      /// </summary>
      public Explode explode;
      /// <summary>
      /// Second, independent death sequence stage. Only BossExplosionAlt uses it, on level four,
      /// where it runs alongside the main sequence.
      /// </summary>
      public Explode altExplode;

      /// <summary>
      /// Set when the boss sequence completes. HandleInput then stops normal player controls and
      /// runs each player's end-level update instead.
      /// </summary>
      bool isLevelEnd;

      SpriteFont font;
      SpriteBatch spriteBatch;

      Powerups[] powerup;
      /// <summary>
      /// Index of the powerup most recently dropped by WhichPowerup.
      /// </summary>
      public int thisPowerup;

      /// <summary>
      /// First of four enemy waves. LevelProgression hands the waves to PickThePattern in rotation,
      /// one per spawn stage.
      /// </summary>
      public Enemy[] enemies;
      public Enemy[] enemiesTwo;
      public Enemy[] enemiesThree;
      public Enemy[] enemiesFour;

      public Boss theBoss;

      /// <summary>
      /// Ground targets built as Enemy objects. Player bombs destroy them through
      /// BuildingCollision.
      /// </summary>
      public Enemy[] buildings;

      /// <summary>
      /// Filled by LoadTurrets. The boss's own Turrets collection is the one used in collision and
      /// update code.
      /// </summary>
      public BossTurret[] turrets;

      /// <summary>
      /// Which of the four waves spawns next. The LevelProgression methods step it One, Two, Three,
      /// Four and back to One.
      /// </summary>
      public Spawn spawn;

      /// <summary>
      /// Exists only on levels two and four, and supplyPlane only on level five. On other levels
      /// they stay null, so code that touches them checks the level or tests for null.
      /// </summary>
      public AIPlane bomber;
      public AIPlane supplyPlane;

      /// <summary>
      /// Full viewport in pixels, passed to bullet, bomb and building updates as the screen bounds.
      /// </summary>
      public Rectangle viewportRect;

      /// <summary>
      /// Seconds since the last full spawn cycle. It is reset to zero when the fourth wave spawns.
      /// </summary>
      public double spawnTimer;
      /// <summary>
      /// Per-player seconds spent invulnerable after being hit. UpdatePlayers clears wasKilled when
      /// this passes the limit.
      /// </summary>
      public double[] invulTimer;
      /// <summary>
      /// Seconds of the post-boss victory animation. HandleInput calls LevelEnd once it exceeds 15.
      /// </summary>
      public double endLevelPlayerAnimationTimer;
      /// <summary>
      /// Seconds of active play in this level. It is compared against each level's boss start time.
      /// </summary>
      public double levelTimer;
      /// <summary>
      /// Starts counting once boss health reaches zero. It drives the staged explosion sequences of
      /// levels one, four, five and six.
      /// </summary>
      public double bossDeathTimer;
      /// <summary>
      /// Counts from the start of the boss phase. It drives the timed frame changes on levels two
      /// and four.
      /// </summary>
      public double bossAnimationTimer;

      /// <summary>
      /// True during the boss phase. It switches the music, stops normal spawning on some levels,
      /// and enables boss collisions.
      /// </summary>
      public bool bossTime;
      /// <summary>
      /// Last pattern number chosen by PickThePattern. It is kept when the level matches no case.
      /// </summary>
      public int whichPattern;

      /// <summary>
      /// Pending plane swap requested by HandleInput when a player joins. UpdatePlayersPlane
      /// consumes it on the next Update and resets both fields.
      /// </summary>
      private bool changePlane;
      /// <summary>
      /// Slot of the joining player, or null when no swap is pending.
      /// </summary>
      private int? changedPlayer;
    #endregion

      #endregion

    #region Basic Methods

    /// <summary>
    /// Only sets transition timing, input managers and textures. Everything that needs
    /// ScreenManager or graphics happens in LoadContent.
    /// </summary>
    public GameplayScreen(Texture2D[] textures)
      {
          changePlane = false;

          // The screen fades in over 1.5 seconds and out over 0.5. Draw fades the back buffer
          // toward white while TransitionPosition is above zero.
          TransitionOnTime = TimeSpan.FromSeconds(1.5);
          TransitionOffTime = TimeSpan.FromSeconds(0.5);

          //Initialize Input Managers
          inputManagers = new InputManager[MAXPLAYERS];

          // Slot order here must match player order: inputManagers[i] drives players[i] only
          // because GlobalClass holds matching indices.
          inputManagers[0] = new InputManager(GlobalClass.PlayerOneIndex);
          inputManagers[1] = new InputManager(GlobalClass.PlayerTwoIndex);
          inputManagers[2] = new InputManager(GlobalClass.PlayerThreeIndex);
          inputManagers[3] = new InputManager(GlobalClass.PlayerFourIndex);

          allTextures = textures;
      }

    public override void LoadContent()
    {

        // LoadContent resets all per-level state, so re-entering the screen starts the level from
        // zero.
        changedPlayer = null;
        isLevelEnd = false;

        // The rectangle is taken from the live viewport size, not a fixed resolution.
        viewportRect = new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height);
        spriteBatch = ScreenManager.SpriteBatch;

        bossTime = false;
        spawnTimer = 0;
        endLevelPlayerAnimationTimer = 0;
        // Fresh zeroed timers, so no player starts the level mid-invulnerability.
        invulTimer = new double[MAXPLAYERS];
        levelTimer = 0;
        bossDeathTimer = 0;
        bossAnimationTimer = 0;
        rnd = new Random();
        whichPattern = 0;
        spawn = Spawn.One;
        // Both death sequences start at stage One. They advance only once the timers cross their
        // thresholds.
        explode = Explode.One;
        altExplode = Explode.One;
        Explosions = new List<Explosion>();

        // The array is recreated on every load, so the null checks in the switch below always find
        // an empty slot.
        content = new ContentManager[6];

        services = ScreenManager.Game.Services;

        // Creates only the current level's ContentManager. It also builds one Explosion from it
        // with the two-argument constructor, so the explosion texture is loaded before play
        // starts.
        switch(GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                if (content[0] == null)
                {
                    content[0] = new ContentManager(ScreenManager.Game.Services, "Content");
                    Explosions.Add(new Explosion(content[0], "Textures//Smoke//explosion04"));
                }
                break;
            case Level.levelTwo:
                if (content[1] == null)
                {
                    content[1] = new ContentManager(ScreenManager.Game.Services, "Content");
                    Explosions.Add(new Explosion(content[1], "Textures//Smoke//explosion04"));
                }
                break;
            case Level.levelThree:
                if (content[2] == null)
                {
                    content[2] = new ContentManager(ScreenManager.Game.Services, "Content");
                    Explosions.Add(new Explosion(content[2], "Textures//Smoke//explosion04"));
                }
                break;
            case Level.levelFour:
                if (content[3] == null)
                {
                    content[3] = new ContentManager(ScreenManager.Game.Services, "Content");
                    Explosions.Add(new Explosion(content[3], "Textures//Smoke//explosion04"));
                }
                break;
            case Level.levelFive:
                if (content[4] == null)
                {
                    content[4] = new ContentManager(ScreenManager.Game.Services, "Content");
                    Explosions.Add(new Explosion(content[4], "Textures//Smoke//explosion04"));
                }
                break;
            case Level.levelSix:
                if (content[5] == null)
                {
                    content[5] = new ContentManager(ScreenManager.Game.Services, "Content");
                    Explosions.Add(new Explosion(content[5], "Textures//Smoke//explosion04"));
                }
                break;

        }

        // Walks backward so RemoveAt does not shift entries that are yet to be checked. It drops
        // the preloaded explosion if it was created not alive.
        if (Explosions.Count > 0)
        {
            for (int a = Explosions.Count - 1; a >= 0; a--)
            {
                if (Explosions[a].alive == false)
                    Explosions.RemoveAt(a);
            }
        }

          // Load order matters. LoadBackGroundAndSetting must run before buildings and players use
          // the background tiles, and LoadPlanes must run before LoadPlayer because each player is
          // built from planes[planeNumber].
          LoadClouds();
          LoadBackGroundAndSetting();
          LoadBuildings();
          LoadBossAndEnemyTextures();
          LoadPlanes();
          LoadPlayer();
          LoadAIPlanes();
          LoadPowerups();

          // The HUD font comes from the current level's content manager, like every other asset
          // here.
          switch (GlobalClass.CurrentLevel)
          {
              case Level.levelOne:
                  font = content[0].Load<SpriteFont>("Fonts//GameFont");
                  break;
              case Level.levelTwo:
                  font = content[1].Load<SpriteFont>("Fonts//GameFont");
                  break;
              case Level.levelThree:
                  font = content[2].Load<SpriteFont>("Fonts//GameFont");
                  break;
              case Level.levelFour:
                  font = content[3].Load<SpriteFont>("Fonts//GameFont");
                  break;
              case Level.levelFive:
                  font = content[4].Load<SpriteFont>("Fonts//GameFont");
                  break;
              case Level.levelSix:
                  font = content[5].Load<SpriteFont>("Fonts//GameFont");
                  break;
          }

          // once the load has finished, we use ResetElapsedTime to tell the game's
          // timing mechanism that we have just finished a very long frame, and that
          // it should not try to catch up.
          ScreenManager.Game.ResetElapsedTime();

          #region AAS
          // If the menu intro music is still running it is cut immediately, then a new gameplay
          // music cue is fetched and started.
          if (GlobalClass.IsSoundPlaying) 
          {
              if (GlobalClass.IntroMusicCue.IsPlaying) 
              {
                  GlobalClass.IntroMusicCue.Stop(AudioStopOptions.Immediate);
              }

              GlobalClass.GameMusicCue = GlobalClass.SoundBank.GetCue("AASGameplayMusic");
              GlobalClass.GameMusicCue.Play();
          }

          // propCue is only assigned when sound is on, so the later Play and every other use are
          // guarded by the same flag.
          if (GlobalClass.IsSoundPlaying)
          {
              propCue = GlobalClass.SoundBank.GetCue("Prop Engine_02");
          }

          if (GlobalClass.IsSoundPlaying)
          {
              propCue.Play();
          }
          #endregion
      }

    /// <summary>
    /// Builds ten ground tiles for the level from a per-level folder, with the tile index appended
    /// to the path. Tile 0 sits at the origin and each later tile is placed directly above the
    /// previous one: Y = previous Y - previous height. With 720-pixel tiles the Y values would be
    /// 0, -720, -1440 and so on, up to -6480 for tile 9.
    /// </summary>
    private void LoadBackGroundAndSetting()
    {
        backgrounds = new Background[MAXBACK];

        for (int i = 0; i < MAXBACK; i++)
        {
            // Each case loads from its own level's content slot, matching the slot created in
            // LoadContent.
            switch(GlobalClass.CurrentLevel)
            {
                case Level.levelOne:
                    backgrounds[i] = new Background(content[0], "Textures//Background//ZepLevel//q" + i);
                    break;
                case Level.levelTwo:
                    backgrounds[i] = new Background(content[1], "Textures//Background//FarmLevel//q" + i);
                    break;
                case Level.levelThree:
                    backgrounds[i] = new Background(content[2], "Textures//Background//RuralLevel//q" + i);
                    break;
                case Level.levelFour:
                    backgrounds[i] = new Background(content[3], "Textures//Background//WaterLevel//q" + i);
                    break;
                case Level.levelFive:
                    backgrounds[i] = new Background(content[4], "Textures//Background//IndustrialLevel//q" + i);
                    break;
                case Level.levelSix:
                    backgrounds[i] = new Background(content[5], "Textures//Background//MilitaryLevel//q" + i);
                    break;
            }

            if (i == 0)
            {
                backgrounds[i].Position = new Vector2(0, 0);
            }
            else
            {
                int old = i - 1;
                // Stacking depends on the previous tile already being loaded, which the ascending
                // loop guarantees.
                backgrounds[i].Position = new Vector2(0, backgrounds[old].Position.Y - backgrounds[old].Size.Height);
            }
        }

    }

    /// <summary>
    /// Recreates the 24 target slots, then dispatches to the per-level loader that fills and places
    /// them.
    /// </summary>
    private void LoadBuildings()
    {
        buildings = new Enemy[MAXBUILD];

        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                LoadBuildingsLevelOne();
                break;
            case Level.levelTwo:
                LoadBuildingsLevelTwo();
                break;
            case Level.levelThree:
                LoadBuildingsLevelThree();
                break;
            case Level.levelFour:
                LoadBuildingsLevelFour();
                break;
            case Level.levelFive:
                LoadBuildingsLevelFive();
                break;
            case Level.levelSix:
                LoadBuildingsLevelSix();
                break;
        }
    }

    /// <summary>
    /// Level one ground targets. Positions use negative Y to place targets above the starting
    /// screen. Each frame Update calls BuildingUpdate with the ground layer's deltaY, which brings
    /// them into view as the level scrolls. Every entry uses the crater texture as its second
    /// texture.
    /// </summary>
    private void LoadBuildingsLevelOne()
    {
        #region Buildings Textures
            // Scale varies per target; the vehicle sprites here use 0.35 and most buildings 0.75
            // or 1. Rotation values are given in radians through MathHelper.
            buildings[0] = new Enemy(content[0], "Textures//Buildings//SS_Tractor", new Point(190, 230), new Point(3, 3), new Point(2, 0), 0, 0.35f, "Textures//Craters//c2-128", true );
            buildings[1] = new Enemy(content[0], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[2] = new Enemy(content[0], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[3] = new Enemy(content[0], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[4] = new Enemy(content[0], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(2, 1), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[5] = new Enemy(content[0], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[6] = new Enemy(content[0], "Textures//Buildings//SS_Factory", new Point(177, 196), new Point(3, 3), new Point(0, 2), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[7] = new Enemy(content[0], "Textures//Buildings//SS_City_Building2", new Point(235, 193), new Point(3, 3), new Point(0, 2), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[8] = new Enemy(content[0], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[9] = new Enemy(content[0], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(2, 1), MathHelper.Pi, 0.75f, "Textures//Craters//c2-128", true );
            buildings[10] = new Enemy(content[0], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), -MathHelper.PiOver2, 0.75f, "Textures//Craters//c2-128", true );
            buildings[11] = new Enemy(content[0], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true );
            buildings[12] = new Enemy(content[0], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(2, 0), MathHelper.PiOver2, 0.75f, "Textures//Craters//c2-128", true );
            buildings[13] = new Enemy(content[0], "Textures//Buildings//SS_Factory", new Point(177, 196), new Point(3, 3), new Point(0, 0), 00, 1f, "Textures//Craters//c2-128", true );
            buildings[14] = new Enemy(content[0], "Textures//Buildings//SS_Tractor", new Point(190, 230), new Point(3, 3), new Point(1, 2), -MathHelper.PiOver2, 0.35f, "Textures//Craters//c2-128", true );

            // The two slot-0 and slot-1 targets share Y -2160, so they appear on the same row.
            buildings[0].position = new Vector2(600, -2160);
            buildings[1].position = new Vector2(300, -2160);
            buildings[2].position = new Vector2(840, -4800);
            buildings[3].position = new Vector2(435, -4885);
            buildings[4].position = new Vector2(760, -4600);
            buildings[5].position = new Vector2(130, -5200);
            buildings[6].position = new Vector2(530, -5295);
            buildings[7].position = new Vector2(820, -5640);
            buildings[8].position = new Vector2(400, -5640);
            buildings[9].position = new Vector2(250, -6175);
            buildings[10].position = new Vector2(225, -6170);
            buildings[11].position = new Vector2(375, -5770);
            buildings[12].position = new Vector2(585, -6225);
            buildings[13].position = new Vector2(850, -6050);
            buildings[14].position = new Vector2(1165, -6395);


            buildings[15].position = new Vector2(1800, 1800);
            buildings[16].position = new Vector2(1800, 1800);
            buildings[17].position = new Vector2(1800, 1800);
            buildings[18].position = new Vector2(1800, 1800);
            buildings[19].position = new Vector2(1800, 1800);
            buildings[20].position = new Vector2(1800, 1800);
            buildings[21].position = new Vector2(1800, 1800);
            buildings[22].position = new Vector2(1800, 1800);
            buildings[23].position = new Vector2(1800, 1800);

        #endregion
    }
    /// <summary>
    /// Level two ground targets, mixing buildings with vehicles. Slots 0 to 18 are constructed.
    /// </summary>
    private void LoadBuildingsLevelTwo()
    {
        #region Buildings Texture
        buildings[0] = new Enemy(content[1], "Textures//Buildings//SS_Tractor", new Point(190, 230), new Point(3, 3), new Point(2, 0), MathHelper.PiOver2, 0.35f, "Textures//Craters//c2-128", true);
        buildings[1] = new Enemy(content[1], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[2] = new Enemy(content[1], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[3] = new Enemy(content[1], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[4] = new Enemy(content[1], "Textures//Buildings//SS_City_Building2", new Point(235, 193), new Point(3, 3), new Point(0, 0), 00, 1f, "Textures//Craters//c2-128", true);
        buildings[5] = new Enemy(content[1], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[6] = new Enemy(content[1], "Textures//Buildings//SS_Tractor", new Point(190, 230), new Point(3, 3), new Point(1, 2), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[7] = new Enemy(content[1], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[8] = new Enemy(content[1], "Textures//Buildings//SS_Kubelwagen", new Point(183, 247), new Point(3, 3), new Point(0, 1), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[9] = new Enemy(content[1], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[10] = new Enemy(content[1], "Textures//Buildings//oiltank", new Point(128, 128), new Point(6, 1), new Point(3, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[11] = new Enemy(content[1], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[12] = new Enemy(content[1], "Textures//Buildings//SS_Half_Track", new Point(180, 244), new Point(3, 3), new Point(0, 1), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[13] = new Enemy(content[1], "Textures//Buildings//SS_Wirbelwind", new Point(208, 243), new Point(3, 3), new Point(2, 1), -MathHelper.PiOver2, 0.35f, "Textures//Craters//c2-128", true);
        buildings[14] = new Enemy(content[1], "Textures//Buildings//SS_City_Building2", new Point(235, 193), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[15] = new Enemy(content[1], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[16] = new Enemy(content[1], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[17] = new Enemy(content[1], "Textures//Buildings//SS_Panzer", new Point(161, 245), new Point(3, 3), new Point(0, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[18] = new Enemy(content[1], "Textures//Buildings//SS_Wirbelwind", new Point(208, 243), new Point(3, 3), new Point(0, 1), 00, 0.35f, "Textures//Craters//c2-128", true);

        buildings[1].position = new Vector2(65, -1365);
        buildings[2].position = new Vector2(1040, -1690);
        buildings[3].position = new Vector2(790, -2255);
        buildings[4].position = new Vector2(660, -3140);
        buildings[5].position = new Vector2(1035, -3915);
        buildings[6].position = new Vector2(640, -4060);
        buildings[7].position = new Vector2(625, -4430);
        buildings[8].position = new Vector2(925, -5725);
        buildings[9].position = new Vector2(55, -5935);
        buildings[10].position = new Vector2(55, -6125);
        buildings[11].position = new Vector2(540, -660);
        buildings[12].position = new Vector2(600, -1085);
        buildings[13].position = new Vector2(995, -2345);
        buildings[14].position = new Vector2(515, -5335);
        buildings[15].position = new Vector2(700, -5285);
        buildings[16].position = new Vector2(515, -5185);
        buildings[17].position = new Vector2(785, -6040);
        buildings[18].position = new Vector2(430, -6040);

        // Slot 0 is constructed but placed at (1800, 1800), far below and to the right of the
        // starting view.
        buildings[0].position = new Vector2(1800, 1800);
        buildings[19].position = new Vector2(1800, 1800);
        buildings[20].position = new Vector2(1800, 1800);
        buildings[21].position = new Vector2(1800, 1800);
        buildings[22].position = new Vector2(1800, 1800);
        buildings[23].position = new Vector2(1800, 1800);
        #endregion
    }
    /// <summary>
    /// Level three ground targets: sixteen buildings in slots 0 to 15. They come in two clusters,
    /// one near the start between Y -465 and -2205, and one between -4855 and -5130.
    /// </summary>
    private void LoadBuildingsLevelThree()
    {
        #region Buildings Texture
        buildings[0] = new Enemy(content[2], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[1] = new Enemy(content[2], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[2] = new Enemy(content[2], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[3] = new Enemy(content[2], "Textures//Buildings//SS_City_Building2", new Point(235, 193), new Point(3, 3), new Point(0, 0), 00, 1f, "Textures//Craters//c2-128", true);
        buildings[4] = new Enemy(content[2], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[5] = new Enemy(content[2], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[6] = new Enemy(content[2], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[7] = new Enemy(content[2], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[8] = new Enemy(content[2], "Textures//Buildings//SS_Factory", new Point(177, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[9] = new Enemy(content[2], "Textures//Buildings//SS_City_Building2", new Point(235, 193), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[10] = new Enemy(content[2], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[11] = new Enemy(content[2], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[12] = new Enemy(content[2], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[13] = new Enemy(content[2], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[14] = new Enemy(content[2], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[15] = new Enemy(content[2], "Textures//Buildings//SS_Factory", new Point(177, 196), new Point(3, 3), new Point(0, 0), 00, 1f, "Textures//Craters//c2-128", true);

        buildings[0].position = new Vector2(215, -465);
        buildings[1].position = new Vector2(445, -995);
        buildings[2].position = new Vector2(1190, -885);
        buildings[3].position = new Vector2(810, -1235);
        buildings[4].position = new Vector2(1125, -1185);
        buildings[5].position = new Vector2(1125, -1285);
        buildings[6].position = new Vector2(765, -1475);
        buildings[7].position = new Vector2(1105, -1620);
        buildings[8].position = new Vector2(460, -1890);
        buildings[9].position = new Vector2(355, -2035);
        buildings[10].position = new Vector2(75, -2095);
        buildings[11].position = new Vector2(75, -2205);
        buildings[12].position = new Vector2(490, -4925);
        buildings[13].position = new Vector2(685, -4855);
        buildings[14].position = new Vector2(685, -4995);
        buildings[15].position = new Vector2(490, -5130);

        buildings[20].position = new Vector2(1800, 1800);
        buildings[21].position = new Vector2(1800, 1800);
        buildings[22].position = new Vector2(1800, 1800);
        buildings[23].position = new Vector2(1800, 1800);
        buildings[16].position = new Vector2(1800, 1800);
        buildings[17].position = new Vector2(1800, 1800);
        buildings[18].position = new Vector2(1800, 1800);
        buildings[19].position = new Vector2(1800, 1800);
        #endregion
    }
    /// <summary>
    /// Level four targets are ships. They use single-frame sheets (frame grid 1 by 1) and a
    /// transparent pixel as the second texture in place of the crater used on land levels.
    /// </summary>
    private void LoadBuildingsLevelFour()
    {
        #region Buildings Texture
        // Small boats use 128-pixel frames, cruisers and destroyers 256, and carriers 512.
        buildings[0] = new Enemy(content[3], "Textures//Boat//pt01", new Point(128, 128), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[1] = new Enemy(content[3], "Textures//Boat//pt01", new Point(128, 128), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[2] = new Enemy(content[3], "Textures//Boat//pt01", new Point(128, 128), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[3] = new Enemy(content[3], "Textures//Boat//cruiser01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[4] = new Enemy(content[3], "Textures//Boat//cruiser01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[5] = new Enemy(content[3], "Textures//Boat//cruiser01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[6] = new Enemy(content[3], "Textures//Boat//cruiser01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[7] = new Enemy(content[3], "Textures//Boat//destroyer01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[8] = new Enemy(content[3], "Textures//Boat//cruiser01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[9] = new Enemy(content[3], "Textures//Boat//destroyer01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[10] = new Enemy(content[3], "Textures//Boat//carrier01", new Point(512, 512), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[11] = new Enemy(content[3], "Textures//Boat//destroyer01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[12] = new Enemy(content[3], "Textures//Boat//cruiser01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[13] = new Enemy(content[3], "Textures//Boat//destroyer01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[14] = new Enemy(content[3], "Textures//Boat//destroyer01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[15] = new Enemy(content[3], "Textures//Boat//carrier01", new Point(512, 512), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[16] = new Enemy(content[3], "Textures//Boat//carrier01", new Point(512, 512), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[17] = new Enemy(content[3], "Textures//Boat//pt01", new Point(128, 128), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[18] = new Enemy(content[3], "Textures//Boat//cruiser01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[19] = new Enemy(content[3], "Textures//Boat//destroyer01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        buildings[20] = new Enemy(content[3], "Textures//Boat//carrier01", new Point(512, 512), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[21] = new Enemy(content[3], "Textures//Boat//destroyer01", new Point(256, 256), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);
        buildings[22] = new Enemy(content[3], "Textures//Boat//carrier01", new Point(512, 512), new Point(1, 1), new Point(0, 0), 00, 0.75f, "Textures//MainMenu//transparentPixel", true);

        // Ship positions stretch from Y -900 to -5330, and several share a row, such as slots 2, 3
        // and 4 at Y -1600.
        buildings[0].position = new Vector2(630, -900);
        buildings[1].position = new Vector2(610, -1280);
        buildings[2].position = new Vector2(780, -1600);

        buildings[3].position = new Vector2(900, -1600);

        buildings[4].position = new Vector2(550, -1600);

        buildings[5].position = new Vector2(715, -2800);

        buildings[6].position = new Vector2(675, -2500);

        buildings[7].position = new Vector2(570, -2250);
        buildings[8].position = new Vector2(160, -3925);
        buildings[9].position = new Vector2(470, -3595);
        buildings[10].position = new Vector2(640, -3350);
        buildings[11].position = new Vector2(810, -3595);
        buildings[12].position = new Vector2(1000, -3925);
        buildings[13].position = new Vector2(870, -4500);
        buildings[14].position = new Vector2(250, -4260);
        buildings[15].position = new Vector2(870, -4000);
        buildings[16].position = new Vector2(450, -4000);
        buildings[17].position = new Vector2(100, -4660);
        buildings[18].position = new Vector2(660, -4420);
        buildings[19].position = new Vector2(1150, -4660);
        buildings[20].position = new Vector2(225, -5330);
        buildings[21].position = new Vector2(1025, -5330);
        buildings[22].position = new Vector2(695, -4895);
        #endregion
    }
    /// <summary>
    /// Level five targets are vehicles and guns, in slots 0 to 19. Several use a 5 by 2 frame sheet
    /// instead of the 3 by 3 used by the other building art.
    /// </summary>
    private void LoadBuildingsLevelFive()
    {
        #region Buildings Texture
        buildings[0] = new Enemy(content[4], "Textures//Buildings//SS_Panzer", new Point(161, 245), new Point(3, 3), new Point(1, 2), -MathHelper.PiOver2, 0.35f, "Textures//Craters//c2-128", true);
        buildings[1] = new Enemy(content[4], "Textures//Buildings//SS_N-41", new Point(188, 213), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[2] = new Enemy(content[4], "Textures//Buildings//SS_AA_Gun", new Point(156, 188), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[3] = new Enemy(content[4], "Textures//Buildings//tiger", new Point(128, 128), new Point(5, 2), new Point(4, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[4] = new Enemy(content[4], "Textures//Buildings//SS_Kubelwagen", new Point(183, 247), new Point(3, 3), new Point(0, 0), 00, 0.45f, "Textures//Craters//c2-128", true);
        buildings[5] = new Enemy(content[4], "Textures//Buildings//SS_Half_Track", new Point(180, 244), new Point(3, 3), new Point(0, 1), 00, 0.45f, "Textures//Craters//c2-128", true);
        buildings[6] = new Enemy(content[4], "Textures//Buildings//tiger", new Point(128, 128), new Point(5, 2), new Point(4, 0), 00, 0.65f, "Textures//Craters//c2-128", true);
        buildings[7] = new Enemy(content[4], "Textures//Buildings//f88", new Point(64, 64), new Point(5, 2), new Point(0, 0), 00, 1f, "Textures//Craters//c2-128", true);
        buildings[8] = new Enemy(content[4], "Textures//Buildings//SS_Kubelwagen", new Point(183, 247), new Point(3, 3), new Point(0, 0), 00, 0.45f, "Textures//Craters//c2-128", true);
        buildings[9] = new Enemy(content[4], "Textures//Buildings//SS_Wirbelwind", new Point(208, 243), new Point(3, 3), new Point(0, 0), 00, 0.6f, "Textures//Craters//c2-128", true);
        buildings[10] = new Enemy(content[4], "Textures//Buildings//aagun", new Point(128, 128), new Point(5, 2), new Point(4, 0), 00, 1f, "Textures//Craters//c2-128", true);
        buildings[11] = new Enemy(content[4], "Textures//Buildings//SS_Half_Track", new Point(180, 244), new Point(3, 3), new Point(0, 0), 00, 0.45f, "Textures//Craters//c2-128", true);
        buildings[12] = new Enemy(content[4], "Textures//Buildings//SS_N-41", new Point(188, 213), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[13] = new Enemy(content[4], "Textures//Buildings//SS_Panzer", new Point(161, 245), new Point(3, 3), new Point(0, 0), 00, 0.6f, "Textures//Craters//c2-128", true);
        buildings[14] = new Enemy(content[4], "Textures//Buildings//f88", new Point(64, 64), new Point(5, 2), new Point(0, 0), 00, 1f, "Textures//Craters//c2-128", true);
        buildings[15] = new Enemy(content[4], "Textures//Buildings//SS_Kubelwagen", new Point(183, 247), new Point(3, 3), new Point(0, 0), 00, 0.45f, "Textures//Craters//c2-128", true);
        buildings[16] = new Enemy(content[4], "Textures//Buildings//tiger", new Point(128, 128), new Point(5, 2), new Point(4, 1), 00, 0.65f, "Textures//Craters//c2-128", true);
        buildings[17] = new Enemy(content[4], "Textures//Buildings//SS_AA_Gun", new Point(156, 188), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[18] = new Enemy(content[4], "Textures//Buildings//SS_AA_Gun", new Point(156, 188), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[19] = new Enemy(content[4], "Textures//Buildings//SS_AA_Gun", new Point(156, 188), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);

        // The deepest level five targets sit near Y -7050, further up than on any other level.
        buildings[0].position = new Vector2(310, -440);
        buildings[1].position = new Vector2(890, -695);
        buildings[2].position = new Vector2(155, -1005);
        buildings[3].position = new Vector2(1010, -1335);
        buildings[4].position = new Vector2(130, -1900);
        buildings[5].position = new Vector2(275, -1975);
        buildings[6].position = new Vector2(930, -2195);
        buildings[7].position = new Vector2(195, -2445);
        buildings[8].position = new Vector2(825, -2445);
        buildings[9].position = new Vector2(135, -2895);
        buildings[10].position = new Vector2(1030, -3680);
        buildings[11].position = new Vector2(1015, -4365);
        buildings[12].position = new Vector2(175, -4660);
        buildings[13].position = new Vector2(925, -4930);
        buildings[14].position = new Vector2(995, -5785);
        buildings[15].position = new Vector2(305, -6195);
        buildings[16].position = new Vector2(175, -6692);
        buildings[17].position = new Vector2(1005, -6420);
        buildings[18].position = new Vector2(200, -7050);
        buildings[19].position = new Vector2(905, -6965);


        buildings[20].position = new Vector2(1800, 1800);
        buildings[21].position = new Vector2(1800, 1800);
        buildings[22].position = new Vector2(1800, 1800);
        buildings[23].position = new Vector2(1800, 1800);



        #endregion
    }
    /// <summary>
    /// Level six fills all 24 target slots, so no slot needs to be parked off screen.
    /// </summary>
    private void LoadBuildingsLevelSix()
    {
        #region Buildings Texture
        buildings[0] = new Enemy(content[5], "Textures//Buildings//SS_Radar_Large", new Point(351, 309), new Point(3, 3), new Point(0, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[1] = new Enemy(content[5], "Textures//Buildings//SS_Panzer", new Point(161, 245), new Point(3, 3), new Point(0, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[2] = new Enemy(content[5], "Textures//Buildings//SS_Wirbelwind", new Point(208, 243), new Point(3, 3), new Point(0, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[3] = new Enemy(content[5], "Textures//Buildings//SS_Radar_Large", new Point(351, 309), new Point(3, 3), new Point(2, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[4] = new Enemy(content[5], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[5] = new Enemy(content[5], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[6] = new Enemy(content[5], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[7] = new Enemy(content[5], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[8] = new Enemy(content[5], "Textures//Buildings//SS_Factory", new Point(177, 196), new Point(3, 3), new Point(0, 0), 00, 1f, "Textures//Craters//c2-128", true);
        buildings[9] = new Enemy(content[5], "Textures//Buildings//SS_City_Building", new Point(224, 139), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[10] = new Enemy(content[5], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[11] = new Enemy(content[5], "Textures//Buildings//SS_City_Building2", new Point(235, 193), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[12] = new Enemy(content[5], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[13] = new Enemy(content[5], "Textures//Buildings//SS_Factory", new Point(177, 196), new Point(3, 3), new Point(1, 2), MathHelper.PiOver2, 1f, "Textures//Craters//c2-128", true);
        buildings[14] = new Enemy(content[5], "Textures//Buildings//SS_Building3", new Point(284, 160), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[15] = new Enemy(content[5], "Textures//Buildings//SS_City_Building2", new Point(235, 193), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[16] = new Enemy(content[5], "Textures//Buildings//SS_City_Building1", new Point(251, 196), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[17] = new Enemy(content[5], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[18] = new Enemy(content[5], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[19] = new Enemy(content[5], "Textures//Buildings//SS_House", new Point(214, 211), new Point(3, 3), new Point(0, 0), 00, 0.75f, "Textures//Craters//c2-128", true);
        buildings[20] = new Enemy(content[5], "Textures//Buildings//SS_Radar_Large", new Point(351, 309), new Point(3, 3), new Point(0, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[21] = new Enemy(content[5], "Textures//Buildings//tiger", new Point(128, 128), new Point(5, 2), new Point(0, 0), 00, 0.55f, "Textures//Craters//c2-128", true);
        buildings[22] = new Enemy(content[5], "Textures//Buildings//SS_Wirbelwind", new Point(208, 243), new Point(3, 3), new Point(0, 0), 00, 0.35f, "Textures//Craters//c2-128", true);
        buildings[23] = new Enemy(content[5], "Textures//Buildings//SS_AA_Gun", new Point(156, 188), new Point(3, 3), new Point(0, 0), 00, 0.65f, "Textures//Craters//c2-128", true);




        // Slots 5, 6 and 7 share X 175 and are spaced roughly 100 to 135 pixels apart vertically,
        // forming a column.
        buildings[0].position = new Vector2(310, -55);
        buildings[1].position = new Vector2(1010, -300);
        buildings[2].position = new Vector2(430, -1080);
        buildings[3].position = new Vector2(930, -1010);
        buildings[4].position = new Vector2(390, -1620);
        buildings[5].position = new Vector2(175, -1640);
        buildings[6].position = new Vector2(175, -1775);
        buildings[7].position = new Vector2(175, -1860);
        buildings[8].position = new Vector2(520, -1775);
        buildings[9].position = new Vector2(505, -2695);
        buildings[10].position = new Vector2(545, -3025);
        buildings[11].position = new Vector2(745, -3025);
        buildings[12].position = new Vector2(875, -3025);
        buildings[13].position = new Vector2(670, -2595);
        buildings[14].position = new Vector2(545, -3745);
        buildings[15].position = new Vector2(745, -3745);
        buildings[16].position = new Vector2(875, -3745);
        buildings[17].position = new Vector2(305, -4670);
        buildings[18].position = new Vector2(305, -4560);
        buildings[19].position = new Vector2(305, -4395);
        buildings[20].position = new Vector2(415, -4945);
        buildings[21].position = new Vector2(420, -5075);
        buildings[22].position = new Vector2(420, -5330);
        buildings[23].position = new Vector2(90, -5465);

        #endregion
    }

    /// <summary>
    /// Builds both cloud layers from the same folder with different file prefixes. Unlike the
    /// ground, the clouds start at Y -6480 and stack downward: Y = previous Y + previous height.
    /// With 720-pixel tiles, tile 0 would sit at -6480 and tile 9 at 0.
    /// </summary>
    private void LoadClouds()
    {
        clouds = new Background[MAXBACK];

        for (int i = 0; i < MAXBACK; i++)
        {
            switch (GlobalClass.CurrentLevel)
            {
                case Level.levelOne:
                    clouds[i] = new Background(content[0], "Textures//Background//Clouds//cloud" + i);
                    break;
                case Level.levelTwo:
                    clouds[i] = new Background(content[1], "Textures//Background//Clouds//cloud" + i);
                    break;
                case Level.levelThree:
                    clouds[i] = new Background(content[2], "Textures//Background//Clouds//cloud" + i);
                    break;
                case Level.levelFour:
                    clouds[i] = new Background(content[3], "Textures//Background//Clouds//cloud" + i);
                    break;
                case Level.levelFive:
                    clouds[i] = new Background(content[4], "Textures//Background//Clouds//cloud" + i);
                    break;
                case Level.levelSix:
                    clouds[i] = new Background(content[5], "Textures//Background//Clouds//cloud" + i);
                    break;
            }

            if (i == 0)
            {
                // Starting the first tile far above the screen means the clouds drift in from the
                // top, since MoveBacks moves them faster than the ground.
                clouds[i].Position = new Vector2(0, -6480);
            }
            else
            {
                int old = i - 1;
                clouds[i].Position = new Vector2(0, clouds[old].Position.Y + clouds[old].Size.Height);
            }
        }

        // Near clouds use the same start and downward stacking as the far layer, but load the
        // "close" textures.
        close = new Background[MAXBACK];

        for (int i = 0; i < MAXBACK; i++)
        {
            switch (GlobalClass.CurrentLevel)
            {
                case Level.levelOne:
                    close[i] = new Background(content[0], "Textures//Background//Clouds//close" + i);
                    break;
                case Level.levelTwo:
                    close[i] = new Background(content[1], "Textures//Background//Clouds//close" + i);
                    break;
                case Level.levelThree:
                    close[i] = new Background(content[2], "Textures//Background//Clouds//close" + i);
                    break;
                case Level.levelFour:
                    close[i] = new Background(content[3], "Textures//Background//Clouds//close" + i);
                    break;
                case Level.levelFive:
                    close[i] = new Background(content[4], "Textures//Background//Clouds//close" + i);
                    break;
                case Level.levelSix:
                    close[i] = new Background(content[5], "Textures//Background//Clouds//close" + i);
                    break;
            }

            if (i == 0)
            {
                close[i].Position = new Vector2(0, -6480);
            }
            else
            {
                int old = i - 1;
                close[i].Position = new Vector2(0, close[old].Position.Y + close[old].Size.Height);
            }
        }
    }

    /// <summary>
    /// Builds the boss, four enemy waves and the boss start position for the current level. Each
    /// pointsX array is passed to that level's Boss constructor. Levels one, two, four and five
    /// give it four points, and levels three and six give it eight. Level five's points are all
    /// zero.
    /// </summary>
    private void LoadBossAndEnemyTextures()
    {
        
        Vector2[] pointsOne = new Vector2[4];
        pointsOne[0] =  new Vector2(444, -370);
        pointsOne[1] =  new Vector2(830, -370);
        pointsOne[2] =  new Vector2(464, -290);
        pointsOne[3] = new Vector2(820, -290);
         

        Vector2[] pointsTwo = new Vector2[4];
        pointsTwo[0] = new Vector2(300, -110);
        pointsTwo[1] = new Vector2(900, -110);
        pointsTwo[2] = new Vector2(300, 20);
        pointsTwo[3] = new Vector2(900, 20);

        Vector2[] pointsThree = new Vector2[8];
        pointsThree[0] = new Vector2(340, -157);
        pointsThree[1] = new Vector2(930, -157);
        pointsThree[2] = new Vector2(200, -157);
        pointsThree[3] = new Vector2(1100, -157);
        pointsThree[4] = new Vector2(990, -277);
        pointsThree[5] = new Vector2(300, -277);
        pointsThree[6] = new Vector2(540, -17);
        pointsThree[7] = new Vector2(730, -17);

        Vector2[] pointsFour = new Vector2[4];
        pointsFour[0] = new Vector2(800, 300);
        pointsFour[1] = new Vector2(1000, 300);
        pointsFour[2] = new Vector2(1200, 300);
        pointsFour[3] = new Vector2(1400, 300);

        Vector2[] pointsFive = new Vector2[4];
        
        // Fills all four level five points with Vector2.Zero.
        for (int i = 0; i < pointsFive.Length; i++)
        {
            pointsFive[i] = Vector2.Zero;
        }

        Vector2[] pointsSix = new Vector2[8];
        pointsSix[0] = new Vector2(-160, 40);
        pointsSix[1] = new Vector2(-115, 40);
        pointsSix[2] = new Vector2(40, 40);
        pointsSix[3] = new Vector2(80, 40);
        pointsSix[4] = new Vector2(-160, 160);
        pointsSix[5] = new Vector2(-85, 160);
        pointsSix[6] = new Vector2(15, 160);
        pointsSix[7] = new Vector2(90, 160);


        // On every level, waves one and three use the 128-pixel fighter sheet and waves two and
        // four use the 256-pixel bomber sheet. Every wave uses the same 9 by 4 frame grid and
        // holds MAXENEMY enemies.
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:

                // The boss frame size and grid differ per level. Level one uses 512-pixel frames
                // in a 7 by 1 strip.
                theBoss = new Boss(content[0], "Textures//Bosses//zeppelin", new Point(512, 512), new Point(7, 1), pointsOne);


                enemies = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemies[i] = new Enemy(content[0], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                enemiesTwo = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesTwo[i] = new Enemy(content[0], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesThree = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesThree[i] = new Enemy(content[0], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesFour = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesFour[i] = new Enemy(content[0], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                
                break;
            case Level.levelTwo:

                theBoss = new Boss(content[1], "Textures//Bosses//bossfactory", new Point(252, 407), new Point(3, 3), pointsTwo);


                enemies = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemies[i] = new Enemy(content[1], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                enemiesTwo = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesTwo[i] = new Enemy(content[1], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesThree = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesThree[i] = new Enemy(content[1], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesFour = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesFour[i] = new Enemy(content[1], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }
                

                break;
            case Level.levelThree:

                theBoss = new Boss(content[2], "Textures//Bosses//SS_Monte_Cassino", new Point(440, 414), new Point(3, 3), pointsThree);


                enemies = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemies[i] = new Enemy(content[2], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                enemiesTwo = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesTwo[i] = new Enemy(content[2], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesThree = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesThree[i] = new Enemy(content[2], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesFour = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesFour[i] = new Enemy(content[2], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                break;
            case Level.levelFour:

                // The level four boss uses a 1920 by 512 frame in a 2 by 7 grid. BossExplosionFour
                // later steps through this grid with levelFourDriver.
                theBoss = new Boss(content[3], "Textures//Bosses//bismarck", new Point(1920, 512), new Point(2, 7), pointsFour);


                enemies = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemies[i] = new Enemy(content[3], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                enemiesTwo = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesTwo[i] = new Enemy(content[3], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesThree = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesThree[i] = new Enemy(content[3], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesFour = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesFour[i] = new Enemy(content[3], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }
                
                break;
            case Level.levelFive:

                theBoss = new Boss(content[4], "Textures//Bosses//railgunboss", new Point(128, 800), new Point(1, 1), pointsFive);


                enemies = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemies[i] = new Enemy(content[4], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                enemiesTwo = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesTwo[i] = new Enemy(content[4], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesThree = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesThree[i] = new Enemy(content[4], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesFour = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesFour[i] = new Enemy(content[4], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                break;
            case Level.levelSix:

                theBoss = new Boss(content[5], "Textures//Bosses//zepbombboss", new Point(512, 400), new Point(8, 2), pointsSix);


                enemies = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemies[i] = new Enemy(content[5], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }


                enemiesTwo = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesTwo[i] = new Enemy(content[5], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesThree = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesThree[i] = new Enemy(content[5], "Textures//Enemies//fighter-bf109b", new Point(128, 128), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }

                enemiesFour = new Enemy[MAXENEMY];
                for (int i = 0; i < MAXENEMY; i++)
                {
                    enemiesFour[i] = new Enemy(content[5], "Textures//Enemies//bomber-he129b", new Point(256, 256), new Point(9, 4), "Textures//Test//TurretTestImage", players);
                }
                break;
        }

        // Start positions are set after construction. Levels one to three and five place the boss
        // just above the top edge, near X 640. Levels four and six start it at X 1500.
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                theBoss.position.X = 640;
                theBoss.position.Y = -260;
                break;
            case Level.levelTwo:
                theBoss.position.X = 640;
                theBoss.position.Y = -205;
                break;
            case Level.levelThree:
                theBoss.position.X = 640;
                theBoss.position.Y = -257;
                break;
            case Level.levelFour:
                // Level four also shrinks the boss to 90 percent scale before positioning it.
                theBoss.scale = .9f;
                theBoss.position.X = 1500;
                theBoss.position.Y = 300;
                break;
            case Level.levelFive:
                theBoss.position.X = 632;
                theBoss.position.Y = -150;
                break;
            case Level.levelSix:
                theBoss.position.X = 1500;
                theBoss.position.Y = 150;
                break;
        }
    }

    /// <summary>
    /// Fills the four-slot turrets field with BossTurret objects. Every case reads from content[0].
    /// Levels one, four, five and six pass null for the first texture path, while levels two and
    /// three pass a test image.
    /// </summary>
    private void LoadTurrets()
    {
        turrets = new BossTurret[4];

        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                
                turrets[0] = new BossTurret(content[0], new Vector2(0,0), null, "Textures//Bosses//blownleft02", 0, 0);
                turrets[1] = new BossTurret(content[0], new Vector2(0,0), null, "Textures//Bosses//blownright02", 0, 0);
                turrets[2] = new BossTurret(content[0], new Vector2(0,0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[3] = new BossTurret(content[0], new Vector2(0,0), null, "Textures//Bosses//blownright01", 0, 0);
                
                break;
            case Level.levelTwo:

                turrets[0] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);
                turrets[1] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);
                turrets[2] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);
                turrets[3] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);
                break;
            case Level.levelThree:

                turrets[0] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);
                turrets[1] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);
                turrets[2] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);
                turrets[3] = new BossTurret(content[0], new Vector2(0, 0), "Textures//Test//TurretTestImage", "Textures//Bosses//blownleft01", 0, 0);

                break;
            case Level.levelFour:

                turrets[0] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[1] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[2] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[3] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                break;
            case Level.levelFive:

                turrets[0] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[1] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[2] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[3] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                break;
            case Level.levelSix:

                turrets[0] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[1] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[2] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                turrets[3] = new BossTurret(content[0], new Vector2(0, 0), null, "Textures//Bosses//blownleft01", 0, 0);
                break;

            
        }
    }

    /// <summary>
    /// Builds the six selectable plane definitions from the current level's content. The default
    /// case falls back to content[0] if the level matches no case. Player plane numbers from
    /// GlobalClass index into this array, both at load and in UpdatePlayersPlane.
    /// </summary>
    private void LoadPlanes()
    {


        planes = new Planes[MAXPLANES];

        ContentManager theContent;
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                theContent = content[0];
                break;
            case Level.levelTwo:
                theContent = content[1];
                break;
            case Level.levelThree:
                theContent = content[2];
                break;
            case Level.levelFour:
                theContent = content[3];
                break;
            case Level.levelFive:
                theContent = content[4];
                break;
            case Level.levelSix:
                theContent = content[5];
                break;
            default:
                theContent = content[0];
                break;
        }

        // The plane sprite differs per entry. The final numbers are per-plane stats passed to the
        // Planes constructor, with the same two vector offsets used by every plane except the
        // first.
        planes[0] = new Planes(theContent, "Textures//PlayerPlanes//p40", 4, 4, 2, 0.0f, new Vector2(20, -10), new Vector2(40, -5), 35);
        planes[1] = new Planes(theContent, "Textures//PlayerPlanes//p47", 1, 1, 4, 0.0f, new Vector2(20, -10), new Vector2(20, -10), 70);
        planes[2] = new Planes(theContent, "Textures//PlayerPlanes//p51", 2, 3, 5, 0.0f, new Vector2(20, -10), new Vector2(20, -10), 73);
        planes[3] = new Planes(theContent, "Textures//PlayerPlanes//hawktyph", 3, 3, 3, 0.0f, new Vector2(20, -10), new Vector2(20, -10), 75);
        planes[4] = new Planes(theContent, "Textures//PlayerPlanes//f4u1", 5, 2, 1, 0.0f, new Vector2(20, -10), new Vector2(20, -10), 100);
        planes[5] = new Planes(theContent, "Textures//PlayerPlanes//p80", 5, 1.5, 5, 0.0f, new Vector2(20, -10), new Vector2(20, -10), 35);
    }

    /// <summary>
    /// Creates all four player slots, whether or not they have joined, so later loops can index
    /// players[0..3] safely. It then builds the HUD overlays and restores high-score data. Each
    /// player starts from the plane number GlobalClass stores for that slot.
    /// </summary>
    private void LoadPlayer()
    {
        
        ContentManager theContent;
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                theContent = content[0];
                break;
            case Level.levelTwo:
                theContent = content[1];
                break;
            case Level.levelThree:
                theContent = content[2];
                break;
            case Level.levelFour:
                theContent = content[3];
                break;
            case Level.levelFive:
                theContent = content[4];
                break;
            case Level.levelSix:
                theContent = content[5];
                break;
            default:
                theContent = content[0];
                break;
        }
        players = new NewPlayer[MAXPLAYERS];
        for (int i = 0; i < MAXPLAYERS; i++)
        {
            int planeNumber = 0;
            switch (i)
            {
                case 0: planeNumber = GlobalClass.POnePlaneNumber; break;
                case 1: planeNumber = GlobalClass.PTwoPlaneNumber; break;
                case 2: planeNumber = GlobalClass.PThreePlaneNumber; break;
                case 3: planeNumber = GlobalClass.PFourPlaneNumber; break;
            }

            players[i] = new NewPlayer(theContent, ScreenManager, planes[planeNumber], i);
            // The reticle offset places it 200 pixels above the plane (negative Y is up), and its
            // starting position is computed from that offset immediately.
            players[i].theReticle.retAdj.X = 0;
            players[i].theReticle.retAdj.Y = -200;
            players[i].theReticle.retPos = players[i].position + players[i].theReticle.retAdj;
            // Tints the reticle with the color assigned to player slot i.
            players[i].theReticle.ChangeColorToPlayerColor(i);

            // The GlobalClass WasAlive flags carry each slot's joined state from the previous
            // level, so players who joined earlier start this level alive.
            if (GlobalClass.Player0_WasAlive) players[0].alive = true;
            if (GlobalClass.Player1_WasAlive) players[1].alive = true;
            if (GlobalClass.Player2_WasAlive) players[2].alive = true;
            if (GlobalClass.Player3_WasAlive) players[3].alive = true;
        }

        // Gamertags are looked up by PlayerIndex 0 to 3. GetGamertag returns null for an index
        // with no signed-in gamer, and the checks below replace that with a generic label.
        string[] gamerTags = new string[MAXPLAYERS];

        for (int i = 0; i < gamerTags.Length; i++)
        {
            gamerTags[i] = GetGamertag((PlayerIndex)i);
        }

        if (gamerTags[0] == null)
        {
            gamerTags[0] = "Player 1";
        }
        if (gamerTags[1] == null)
        {
            gamerTags[1] = "Player 2";
        }
        if (gamerTags[2] == null)
        {
            gamerTags[2] = "Player 3";
        }
        if (gamerTags[3] == null)
        {
            gamerTags[3] = "Player 4";
        }

        // Each overlay gets its own HUD textures, its display name, a slot color (blue, red,
        // yellow, green) and its slot number.
        p1Overlay = new UIOverlay(theContent, "Textures//UI//p1_UIOverlayAdj", "Textures//UI//p1_UILives", gamerTags[0], Color.Blue, 0);
        p2Overlay = new UIOverlay(theContent, "Textures//UI//p2_UIOverlayAdj", "Textures//UI//p2_UILives", gamerTags[1], Color.Red, 1);
        p3Overlay = new UIOverlay(theContent, "Textures//UI//p3_UIOverlayAdj", "Textures//UI//p3_UILives", gamerTags[2], Color.Yellow, 2);
        p4Overlay = new UIOverlay(theContent, "Textures//UI//p4_UIOverlayAdj", "Textures//UI//p4_UILives", gamerTags[3], Color.Green, 3);

        // The player who started the game is always alive and marked as having joined, regardless
        // of the carried flags.
        players[GlobalClass.WhichPlayerIndex].alive = true;
        players[GlobalClass.WhichPlayerIndex].wasAlive = true;

        // When no save data is loaded, the high-score fields keep whatever NewPlayer initialized
        // them to. Only player one keeps kills and longest streak.
        if (GlobalClass.Data != null)
        {
            players[0].highscore = GlobalClass.Data.HighScore;
            players[0].kills = GlobalClass.Data.TotalEnemiesKilled;
            players[0].longestKillStreak = GlobalClass.Data.LargestKillStreak;
            players[1].highscore = GlobalClass.Data.P2HighScore;
            players[2].highscore = GlobalClass.Data.P3HighScore;
            players[3].highscore = GlobalClass.Data.P4HighScore;
        }

        
        // Overlays mirror player values at load. Later, UpdateOverlay and UpdateUI keep the high
        // scores in step.
        p1Overlay.highscore = players[0].highscore;
        p1Overlay.largestKillStreak = players[0].longestKillStreak;
        p1Overlay.totalEnemiesKilled = players[0].kills;
        p2Overlay.highscore = players[1].highscore;
        p3Overlay.highscore = players[2].highscore;
        p4Overlay.highscore = players[3].highscore;
    }

    /// <summary>
    /// Linear search over the signed-in gamers. It returns the first gamertag whose PlayerIndex
    /// matches, or null when no gamer is signed in at that index.
    /// </summary>
    private string GetGamertag(PlayerIndex player)
    {
        foreach (SignedInGamer signedInGamer in SignedInGamer.SignedInGamers)
        {
            if (signedInGamer.PlayerIndex == player)
                return signedInGamer.Gamertag;
        }
        return null;
    }

    /// <summary>
    /// Unloads only the content managers that were created, then lets each player, enemy wave and
    /// the boss release their own resources before the base screen unloads.
    /// </summary>
    public override void UnloadContent()
    {
        for(int i = 0; i < content.Length; i ++)
        {
            if (content[i] != null)
                content[i].Unload();
        }

        for (int i = 0; i < MAXPLAYERS; i++)
        {
            players[i].UnloadContent();
        }
        for (int i = 0; i < MAXENEMY; i++)
        {
            enemiesTwo[i].UnloadContent();
        }
        for (int i = 0; i < MAXENEMY; i++)
        {
            enemies[i].UnloadContent();
        }
        for (int i = 0; i < MAXENEMY; i++)
        {
            enemiesThree[i].UnloadContent();
        }
        for (int i = 0; i < MAXENEMY; i++)
        {
            enemiesFour[i].UnloadContent();
        }

        theBoss.UnloadContent();

        base.UnloadContent();


    }

    /// <summary>
    /// Only escort levels create an AI plane. Levels two and four get a bomber marked isBomber, and
    /// level five gets a supply plane from the same texture. Update ends the game if the one on the
    /// current level is killed.
    /// </summary>
    private void LoadAIPlanes()
    {
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                break;
            case Level.levelTwo:
                bomber = new AIPlane(content[1], "Textures//AIPlanes//b17");
                bomber.isBomber = true;
                bomber.alive = true;
                break;
            case Level.levelThree:
                break;
            case Level.levelFour:
                bomber = new AIPlane(content[3], "Textures//AIPlanes//b17");
                bomber.isBomber = true;
                bomber.alive = true;
                break;
            case Level.levelFive:
                supplyPlane = new AIPlane(content[4], "Textures//AIPlanes//b17");
                supplyPlane.alive = true;
                break;
            case Level.levelSix:
                break;
        }
    }

    /// <summary>
    /// Creates MAXPOWER powerups whose texture names end in their index. They all start out of play
    /// until WhichPowerup sets one alive. The default branch uses content[0].
    /// </summary>
    private void LoadPowerups()
    {

        powerup = new Powerups[MAXPOWER];

        for (int i = 0; i < powerup.Length; i++)
        {
            switch (GlobalClass.CurrentLevel)
            {
                case Level.levelOne:
                    powerup[i] = new Powerups(content[0], "Textures//Powerups//PowerUp" + i);
                    break;
                case Level.levelTwo:
                    powerup[i] = new Powerups(content[1], "Textures//Powerups//PowerUp" + i);
                    break;
                case Level.levelThree:
                    powerup[i] = new Powerups(content[2], "Textures//Powerups//PowerUp" + i);
                    break;
                case Level.levelFour:
                    powerup[i] = new Powerups(content[3], "Textures//Powerups//PowerUp" + i);
                    break;
                case Level.levelFive:
                    powerup[i] = new Powerups(content[4], "Textures//Powerups//PowerUp" + i);
                    break;
                case Level.levelSix:
                    powerup[i] = new Powerups(content[5], "Textures//Powerups//PowerUp" + i);
                    break;
                default:
                    powerup[i] = new Powerups(content[0], "Textures//Powerups//PowerUp" + i);
                    break;
            }
        }

        thisPowerup = 0;

    }

    public static void GetLayerDepth()
    {
    }

    public static void GetSpeed()
    {
    }

    /// <summary>
    /// Sums livesLeft over joined players only, so slots that never joined do not keep the game
    /// going. Example: player one alive with 0 lives and player two not joined with 3 lives gives
    /// 0, which returns true. The check uses &lt;= 0, so any non-positive total ends the game.
    /// </summary>
    public bool OutOfLives()
    {
        int livesLeft = 0;

        for (int i = 0; i < MAXPLAYERS; i++)
        {
            if (players[i].alive)
                livesLeft += players[i].livesLeft;
        }

        return livesLeft <= 0;
    }

    /// <summary>
    /// Turns at most turnSpeed radians per call toward the target point. Example: from (0,0) facing
    /// angle 0 toward (0,10), the desired angle is pi/2, and with turnSpeed 0.1 the result is 0.1.
    /// Wrapping picks the short way round: from 3.0 toward -3.0 the raw difference is -6.0, which
    /// wraps to about 0.283, so the turn goes +0.1 to 3.1 rather than swinging back through zero.
    /// </summary>
    public static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
    {
        // consider vector Vector2(1, 0) to be "facing right"

        // get the direction to face
        float x = faceThis.X - position.X;
        // Atan2 takes y first. With screen coordinates, positive y points down, so positive angles
        // turn clockwise on screen.
        float y = faceThis.Y - position.Y;

        // calculate absolute angle of "faceThis" (angle between direction and unit vector)
        float desiredAngle = (float)Math.Atan2(y, x);

        // find out the angle we need to turn through in order to face 'faceThis'
        float differenceInAngle = WrapAngle(desiredAngle - currentAngle);

        // clamp that between -turnSpeed and turnSpeed.
        differenceInAngle = MathHelper.Clamp(
          differenceInAngle,
          -turnSpeed,
          turnSpeed
        );

        // so, the closest we can get to our target is currentAngle + differenceInAngle.
        return WrapAngle(currentAngle + differenceInAngle);
    }

    /// <summary>
    /// Adds or subtracts 2 pi until the angle lies between -pi and pi. Any finite input lands in
    /// that range. Example: 4.0 becomes about -2.283.
    /// </summary>
    private static float WrapAngle(float radians)
    {
        while (radians < -MathHelper.Pi)
        {
            radians += MathHelper.TwoPi;
        }
        while (radians > MathHelper.Pi)
        {
            radians -= MathHelper.TwoPi;
        }
        return radians;
    }

    #endregion

    #region Update and Draw

    /// <summary>
    /// Sound state is checked every frame, even while another screen has focus, so cues can pause
    /// and resume. Gameplay itself only advances when this screen is neither covered nor unfocused
    /// and no menu is open.
    /// </summary>
    public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                   bool coveredByOtherScreen)
    {
        //Sounds
        if (!players[GlobalClass.WhichPlayerIndex].isGameOver)
        {
            // CheckPlayerSounds receives true while this screen has focus, and pauses each
            // player's cue when it does not.
            CheckPlayerSounds(!otherScreenHasFocus);
            CheckSounds(otherScreenHasFocus, coveredByOtherScreen);
        }
          

        if (!otherScreenHasFocus && !coveredByOtherScreen)
        {
            if (!GlobalClass.IsMenuOpen)
            {
                // Only sets the flag on the starting player's slot. HandleInput sees isGameOver
                // there and performs the actual transition through GameOver.
                if (OutOfLives())
                {
                    players[GlobalClass.WhichPlayerIndex].isGameOver = true;
                }

                // Both timers advance only during active play, so pausing freezes the spawn cycle
                // and the boss start countdown.
                spawnTimer += gameTime.ElapsedGameTime.TotalSeconds;
                levelTimer += gameTime.ElapsedGameTime.TotalSeconds;

                // Input managers update before players, so player logic this frame sees the newest
                // pad state.
                for (int i = 0; i < inputManagers.Length; i++)
                {
                    inputManagers[i].Update(gameTime);
                }

                UpdatePlayers(gameTime);

                // On escort levels, losing the escorted plane ends the game. The flag goes on the
                // slot last held by playerMainIndex from the previous HandleInput pass.
                if (GlobalClass.CurrentLevel == Level.levelTwo || GlobalClass.CurrentLevel == Level.levelFour)
                {
                    bomber.UpdateAIPlane(gameTime, backgrounds, viewportRect, Explosions);
                    if (bomber.wasKilled)
                    {
                        players[(int)playerMainIndex].isGameOver = true;
                    }
                }
                if (GlobalClass.CurrentLevel == Level.levelFive)
                {
                    supplyPlane.UpdateAIPlane(gameTime, backgrounds, viewportRect, Explosions);
                    if (supplyPlane.wasKilled)
                    {
                        players[(int)playerMainIndex].isGameOver = true;
                    }
                }


                // Restores scores carried over from the previous level once. The boss sequences
                // store scores in GlobalClass and set AdjPScore. A stored score of zero and
                // players who have not joined are skipped, and the flag is cleared so this runs
                // only on the first frame.
                if (GlobalClass.AdjPScore)
                {
                    if (GlobalClass.POneScore != 0 && players[0].alive) 
                    {
                        players[0].score = GlobalClass.POneScore;
                    }
                    if (GlobalClass.PTwoScore != 0 && players[1].alive)
                    {
                        players[1].score = GlobalClass.PTwoScore;
                    }
                    if (GlobalClass.PThreeScore != 0 && players[2].alive)
                    {
                        players[2].score = GlobalClass.PThreeScore;
                    }
                    if (GlobalClass.PFourScore != 0 && players[3].alive)
                    {
                        players[3].score = GlobalClass.PFourScore;
                    }

                    GlobalClass.AdjPScore = false;
                }

                // Hit flags are cleared before CollisionDetection sets them again, so an enemy
                // shows its hit tint only on frames where it was struck.
                ClearTheColors();
                CollisionDetection(gameTime);
                // Tiles that passed the bottom edge are recycled before MoveBacks computes this
                // frame's movement, so deltaY is fresh for the building, powerup and boss updates
                // that follow.
                UpdateBG(backgrounds);
                UpdateBGclouds(clouds);
                UpdateBGclouds(close);
                MoveBacks(gameTime, backgrounds);

                // Targets whose enemyPlane is null are skipped. The rest move by the ground tile's
                // deltaY so they stay fixed to the scrolling ground.
                for (int i = 0; i < buildings.Length; i++)
                {
                    if (buildings[i].enemyPlane != null)
                        buildings[i].BuildingUpdate(backgrounds[0].deltaY, viewportRect, bossTime);
                }

                // The powerup, ricochet and bomb sound queues are serviced every frame. Cues
                // fetched during collisions start here and are disposed once stopped.
                UpdatePowerup();
                UpdateRicochet();
                UpdateBombSound();

                // Enemies and explosions update after collisions, so a kill registered this frame
                // is reflected before drawing.
                UpdateEnemies(gameTime);
                UpdateExplosions(gameTime);
                

                if(!otherScreenHasFocus)
                {
                    // Applies a plane change requested by a player who joined during HandleInput.
                    UpdatePlayersPlane();
                }

                // LevelProgression runs last, so waves spawned this frame start moving on the next
                // one.
                LevelProgression();
            }
        }

        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
    }

    /// <summary>
    /// Resets the hit and scatter-hit tint flags on the escort planes (when present), the boss, its
    /// turrets and every enemy in the four waves. bomber and supplyPlane are null-checked because
    /// only some levels create them.
    /// </summary>
    private void ClearTheColors()
    {
        if (bomber != null)
        {
            bomber.isRed = false;
            bomber.isScatterRed = false;
            bomber.isScatterTwoRed = false;
            bomber.isScatterThreeRed = false;
        }
        if (supplyPlane != null)
        {
            supplyPlane.isRed = false;
            supplyPlane.isScatterRed = false;
            supplyPlane.isScatterTwoRed = false;
            supplyPlane.isScatterThreeRed = false;
        }

        theBoss.isRed = false;
        theBoss.isScatterRed = false;
        theBoss.isScatterTwoRed = false;
        theBoss.isScatterThreeRed = false;

        for (int i = 0; i < theBoss.Turrets.Length; i++)
        {
            theBoss.Turrets[i].isRed = false;
            theBoss.Turrets[i].isScatterRed = false;
            theBoss.Turrets[i].isScatterTwoRed = false;
            theBoss.Turrets[i].isScatterThreeRed = false;
        }

        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].isRed = false;
            enemies[i].isScatterRed = false;
            enemies[i].isScatterTwoRed = false;
            enemies[i].isScatterThreeRed = false;
        }
        for (int i = 0; i < enemiesTwo.Length; i++)
        {
            enemiesTwo[i].isRed = false;
            enemiesTwo[i].isScatterRed = false;
            enemiesTwo[i].isScatterTwoRed = false;
            enemiesTwo[i].isScatterThreeRed = false;
        }

        for (int i = 0; i < enemiesThree.Length; i++)
        {
            enemiesThree[i].isRed = false;
            enemiesThree[i].isScatterRed = false;
            enemiesThree[i].isScatterTwoRed = false;
            enemiesThree[i].isScatterThreeRed = false;
        }
        for (int i = 0; i < enemiesFour.Length; i++)
        {
            enemiesFour[i].isRed = false;
            enemiesFour[i].isScatterRed = false;
            enemiesFour[i].isScatterTwoRed = false;
            enemiesFour[i].isScatterThreeRed = false;
        }
    }

    /// <summary>
    /// For joined players it advances bullets, bombs and the powered attack, and counts down
    /// invulnerability after a hit. It then copies player state into the four HUD overlays at fixed
    /// screen positions.
    /// </summary>
    private void UpdatePlayers(GameTime gameTime)
    {
        for (int i = 0; i < MAXPLAYERS; i++)
        {
            if (players[i].alive)
            {
                players[i].UpdateBullets(viewportRect);
                players[i].UpdateBomb(backgrounds, viewportRect, gameTime);

                // PlayerPower receives the content array, every enemy group, the buildings and the
                // powerups, so an active power can act on all of them.
                players[i].PlayerPower(content, enemies,enemiesTwo,enemiesThree, enemiesFour, buildings, Explosions, gameTime, powerup);
            }

            // Invulnerability lasts 5 seconds normally, or 10 seconds with the force power, which
            // is then removed. Example: a player with force is hit. At 5 seconds the first branch
            // fails because the power is force, and at 10 seconds the second branch clears both
            // the flag and the power. The timer keeps counting even for players who have not
            // joined.
            if (players[i].wasKilled)
            {
                invulTimer[i] += gameTime.ElapsedGameTime.TotalSeconds;

                if (invulTimer[i] >= 5 && players[i].playerPower != (int)Powerup.force)
                {
                    players[i].wasKilled = false;
                    invulTimer[i] = 0;
                }
                else if (invulTimer[i] >= 10 && players[i].playerPower == (int)Powerup.force)
                {
                    players[i].wasKilled = false;
                    invulTimer[i] = 0;
                    players[i].playerPower = (int)Powerup.none;
                }
            }
        }

        p1Overlay.score = players[0].score;
        p1Overlay.livesLeft = players[0].livesLeft;
        p1Overlay.rank = players[0].rank;
        p1Overlay.rankTexture = players[0].rankTexture;
        // Only player one's overlay receives planeUnlock, matching the single PlaneUnlocked field
        // saved in GameOver.
        p1Overlay.planeUnlock = players[0].planeUnlock;
        #region P1 Position
        // Overlay positions are reassigned every frame. Each HUD slot sits at fixed coordinates
        // along the bottom of the screen, roughly 260 pixels apart.
        p1Overlay.tagPosition = new Vector2(266, 603);
        p1Overlay.UILivesPosition = new Vector2(50, 50);
        p1Overlay.livesPosition = new Vector2(245, 145);
        p1Overlay.bombsPosition = new Vector2(163, 624);
        p1Overlay.scorePosition = new Vector2(284, 624);
        p1Overlay.multiplierPosition = new Vector2(229, 594);
        #endregion

        // The multiplier text appears only above 1. For example, a multiplier of 3 shows "x3", and
        // 1 shows nothing.
        if (players[0].scoreMultiplier > 1)
        {
            p1Overlay.scoreMultiplier = "x" + players[0].scoreMultiplier;
        }
        else
        {
            p1Overlay.scoreMultiplier = "";
        }
        // Each player's bomb count is fixed at 3 per life here. Example: 1 bomb dropped shows 2
        // left.
        p1Overlay.bombsLeft = 3 - players[0].bombsDropped;

        p2Overlay.score = players[1].score;
        p2Overlay.livesLeft = players[1].livesLeft;
        p2Overlay.rank = players[1].rank;
        p2Overlay.rankTexture = players[1].rankTexture;

        #region P2 Position
        p2Overlay.tagPosition = new Vector2(526, 603);
        p2Overlay.UILivesPosition = new Vector2(50, 50);
        p2Overlay.livesPosition = new Vector2(521, 145);
        p2Overlay.bombsPosition = new Vector2(417, 624);
        p2Overlay.scorePosition = new Vector2(541, 624);
        p2Overlay.multiplierPosition = new Vector2(489, 594);
        #endregion

        if (players[1].scoreMultiplier > 1)
        {
            p2Overlay.scoreMultiplier = "x" + players[1].scoreMultiplier;
        }
        else
        {
            p2Overlay.scoreMultiplier = "";
        }
        p2Overlay.bombsLeft = 3 - players[1].bombsDropped;

        p3Overlay.score = players[2].score;
        p3Overlay.livesLeft = players[2].livesLeft;
        p3Overlay.rank = players[2].rank;
        p3Overlay.rankTexture = players[2].rankTexture;

        #region P3 Position
        p3Overlay.tagPosition = new Vector2(778, 603);
        p3Overlay.UILivesPosition = new Vector2(50, 50);
        p3Overlay.livesPosition = new Vector2(783, 145);
        p3Overlay.bombsPosition = new Vector2(673, 624);
        p3Overlay.scorePosition = new Vector2(804, 624);
        p3Overlay.multiplierPosition = new Vector2(739, 594);
        #endregion

        if (players[2].scoreMultiplier > 1)
        {
            p3Overlay.scoreMultiplier = "x" + players[2].scoreMultiplier;
        }
        else
        {
            p3Overlay.scoreMultiplier = "";
        }
        p3Overlay.bombsLeft = 3 - players[2].bombsDropped;

        p4Overlay.score = players[3].score;
        p4Overlay.livesLeft = players[3].livesLeft;
        p4Overlay.rank = players[3].rank;
        p4Overlay.rankTexture = players[3].rankTexture;

        #region P4 Position
        p4Overlay.tagPosition = new Vector2(1031, 603);
        p4Overlay.UILivesPosition = new Vector2(50, 50);
        p4Overlay.livesPosition = new Vector2(1051, 145);
        p4Overlay.bombsPosition = new Vector2(935, 624);
        p4Overlay.scorePosition = new Vector2(1048, 624);
        p4Overlay.multiplierPosition = new Vector2(991, 594);
        #endregion

        if (players[3].scoreMultiplier > 1)
        {
            p4Overlay.scoreMultiplier = "x" + players[3].scoreMultiplier;
        }
        else
        {
            p4Overlay.scoreMultiplier = "";
        }
        p4Overlay.bombsLeft = 3 - players[3].bombsDropped;
    }

    /// <summary>
    /// When HandleInput has flagged a join, it gives that player the plane number GlobalClass now
    /// holds for the slot, then clears the request. This runs after PlaneSelectScreen has been
    /// pushed, so the stored number is read after selection has had a chance to change it.
    /// </summary>
    private void UpdatePlayersPlane()
    {
        if (changePlane)
        {
            switch (changedPlayer)
            {
                case 0:
                    players[0].ChangePlane(planes[GlobalClass.POnePlaneNumber]);
                    break;
                case 1:
                    players[1].ChangePlane(planes[GlobalClass.PTwoPlaneNumber]);
                    break;
                case 2:
                    players[2].ChangePlane(planes[GlobalClass.PThreePlaneNumber]);
                    break;
                case 3:
                    players[3].ChangePlane(planes[GlobalClass.PFourPlaneNumber]);
                    break;
                default:
                    break;
            }

            changePlane = false;
            changedPlayer = null;
        }
    }
    /// <summary>
    /// Drives the boss, its death timers and per-level explosion sequences, then every enemy wave.
    /// The boss is revived when the boss phase starts and stays dead once its sequence stage
    /// reaches None.
    /// </summary>
    private void UpdateEnemies(GameTime gameTime)
    {
        // Once bossTime is set and the sequence has not finished, the boss is brought to life
        // here. Because of the explode check it is never revived after its final explosion.
        if (bossTime && !theBoss.alive)
        {
            if (explode != Explode.None)
            {
                theBoss.alive = true;
            }
        }

        if (theBoss.alive)
        {
            theBoss.BossAI(gameTime,players);

            theBoss.UpdateBullets(viewportRect);

            for (int i = 0; i < theBoss.Turrets.Length; i++)
            {
                if (theBoss.Turrets[i].alive)
                {
                    theBoss.Turrets[i].UpdateBullets(viewportRect);
                }
            }
        }

        // The death timer starts once health reaches zero and keeps running. The staged sequences
        // compare it against their thresholds.
        if (theBoss.health <= 0)
        {
            bossDeathTimer += gameTime.ElapsedGameTime.TotalSeconds;
        }

        // Counts from the boss phase start rather than from death. Levels two and four schedule
        // frame changes and explosions on it.
        if (bossTime)
        {
            bossAnimationTimer += gameTime.ElapsedGameTime.TotalSeconds;
        }

        // Level four runs two sequences at once. BossExplosionFour plays the timed damage frames,
        // and BossExplosionAlt plays the death explosions and ends the level.
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                BossExplosion(gameTime);
                break;
            case Level.levelTwo:
                BossExplosionTwo(gameTime);
                break;
            case Level.levelThree:
                BossExplosionThree(gameTime);
                break;
            case Level.levelFour:
                BossExplosionFour(gameTime);
                BossExplosionAlt(gameTime);
                break;
            case Level.levelFive:
                BossExplosionFive(gameTime);
                break;
            case Level.levelSix:
                BossExplosionSix(gameTime);
                break;
        }

        // Bullets and bombs update even when the enemy that fired them is dead, so shots in flight
        // keep moving and expire normally.
        for (int i = 0; i < MAXENEMY; i++)
        {
            if(enemies[i].alive)
            {
                enemies[i].EnemyAI(players, bomber, supplyPlane, gameTime, backgrounds);
            }
            enemies[i].UpdateBullets(viewportRect);
            enemies[i].UpdateBomb(backgrounds, viewportRect, gameTime);
            // Each enemy receives the current players array every frame.
            enemies[i].players = players;
        }
        for (int i = 0; i < MAXENEMY; i++)
        {
            if(enemiesTwo[i].alive)
            {
                enemiesTwo[i].EnemyAI(players, bomber, supplyPlane, gameTime, backgrounds);
            }
            enemiesTwo[i].UpdateBullets(viewportRect);
            enemiesTwo[i].UpdateBomb(backgrounds, viewportRect, gameTime);
            enemiesTwo[i].players = players;
        }
        for (int i = 0; i < MAXENEMY; i++)
        {
            if (enemiesThree[i].alive)
            {
                enemiesThree[i].EnemyAI(players, bomber, supplyPlane, gameTime, backgrounds);
            }
            enemiesThree[i].UpdateBullets(viewportRect);
            enemiesThree[i].UpdateBomb(backgrounds, viewportRect, gameTime);
            enemiesThree[i].players = players;
        }
        for (int i = 0; i < MAXENEMY; i++)
        {
            if (enemiesFour[i].alive)
            {
                enemiesFour[i].EnemyAI(players, bomber, supplyPlane, gameTime, backgrounds);
            }
            enemiesFour[i].UpdateBullets(viewportRect);
            enemiesFour[i].UpdateBomb(backgrounds, viewportRect, gameTime);
            enemiesFour[i].players = players;
        }
            
    }

    /// <summary>
    /// Plays the boss death for levels one and five-style sequences. Each stage checks both its
    /// time and the current stage, so it fires once and hands off to the next. The ifs are
    /// sequential, so one long frame can fire several stages. Timeline: explosions at 0.5, 1, 1.5
    /// and 2 seconds, offset 100 or 150 pixels from the boss; at 2.5 seconds the boss dies with a
    /// scale-5 blast; after 3 seconds the level ends.
    /// </summary>
    private void BossExplosion(GameTime gameTime)
    {
        if (bossDeathTimer > .5f && explode == Explode.One)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 100, theBoss.position.Y + 100), 1f, gameTime, Explosions, content);
            explode = Explode.Two;
        }
        if (bossDeathTimer > 1 && explode == Explode.Two)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 100, theBoss.position.Y - 100), 1.5f, gameTime, Explosions, content);
            explode = Explode.Three;
        }
        if (bossDeathTimer > 1.5f && explode == Explode.Three)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 150, theBoss.position.Y + 150), 2f, gameTime, Explosions, content);
            explode = Explode.Four;
        }
        if (bossDeathTimer > 2 && explode == Explode.Four)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 150, theBoss.position.Y - 150), 2f, gameTime, Explosions, content);
            explode = Explode.Five;
        }
        if (bossDeathTimer > 2.5f && explode == Explode.Five)
        {
            explode = Explode.None;
            theBoss.alive = false;
            CreateExplosion(new Vector2(theBoss.position.X, theBoss.position.Y), 5f, gameTime, Explosions, content);
        }

        if (bossDeathTimer > 3 && explode == Explode.None)
        {
            isLevelEnd = true;
            bossTime = false;
            // On level one, a score already stored in GlobalClass is left untouched, and only zero
            // entries are filled from joined players.
            if (GlobalClass.POneScore == 0 && (players[0].alive || players[0].wasAlive))
            {
                GlobalClass.POneScore = players[0].score;
            }
            if (GlobalClass.PTwoScore == 0 && (players[1].alive || players[1].wasAlive))
            {
                GlobalClass.PTwoScore = players[1].score;
            }
            if (GlobalClass.PThreeScore == 0 && (players[2].alive || players[2].wasAlive))
            {
                GlobalClass.PThreeScore = players[2].score;
            }
            if (GlobalClass.PFourScore == 0 && (players[3].alive || players[3].wasAlive))
            {
                GlobalClass.PFourScore = players[3].score;
            }
            // AdjPScore makes the next level's first Update restore these scores. isDefeated
            // starts the victory animation in HandleInput, which later calls LevelEnd.
            GlobalClass.AdjPScore = true;
            theBoss.isDefeated = true;
        }
    }
    /// <summary>
    /// Level four's death sequence, centered on Level4Pos instead of position and using altExplode
    /// as its own stage. This lets it run alongside BossExplosionFour without the two sharing
    /// progress. The level ends 5 seconds after death, and unlike level one it overwrites every
    /// joined player's stored score.
    /// </summary>
    private void BossExplosionAlt(GameTime gameTime)
    {
        if (bossDeathTimer > .5f && altExplode == Explode.One)
        {
            CreateExplosion(new Vector2(theBoss.Level4Pos.X + 100, theBoss.Level4Pos.Y + 100), 1f, gameTime, Explosions, content);
            altExplode = Explode.Two;
        }
        if (bossDeathTimer > 1 && altExplode == Explode.Two)
        {
            CreateExplosion(new Vector2(theBoss.Level4Pos.X - 100, theBoss.Level4Pos.Y - 100), 1.5f, gameTime, Explosions, content);
            altExplode = Explode.Three;
        }
        if (bossDeathTimer > 1.5f && altExplode == Explode.Three)
        {
            CreateExplosion(new Vector2(theBoss.Level4Pos.X + 150, theBoss.Level4Pos.Y + 150), 2f, gameTime, Explosions, content);
            altExplode = Explode.Four;
        }
        if (bossDeathTimer > 2 && altExplode == Explode.Four)
        {
            CreateExplosion(new Vector2(theBoss.Level4Pos.X - 150, theBoss.Level4Pos.Y - 150), 2f, gameTime, Explosions, content);
            altExplode = Explode.Five;
        }
        if (bossDeathTimer > 2.5f && altExplode == Explode.Five)
        {
            altExplode = Explode.None;
            theBoss.alive = false;
            CreateExplosion(new Vector2(theBoss.Level4Pos.X, theBoss.Level4Pos.Y), 5f, gameTime, Explosions, content);
        }

        if (bossDeathTimer > 5 && altExplode == Explode.None)
        {
            isLevelEnd = true;
            bossTime = false;
            if (players[0].alive || players[0].wasAlive)
            {
                GlobalClass.POneScore = players[0].score;
            }
            if (players[1].alive || players[1].wasAlive)
            {
                GlobalClass.PTwoScore = players[1].score;
            }
            if (players[2].alive || players[2].wasAlive)
            {
                GlobalClass.PThreeScore = players[2].score;
            }
            if (players[3].alive || players[3].wasAlive)
            {
                GlobalClass.PFourScore = players[3].score;
            }
            GlobalClass.AdjPScore = true;
            theBoss.isDefeated = true;
        }
    }

    /// <summary>
    /// Level two's sequence is driven by time since the boss phase began. At 5 seconds it jumps the
    /// boss to frame 4, then advances one frame with an explosion every half second until 7
    /// seconds. The level ends when the boss reports all turrets destroyed, not on a timer.
    /// </summary>
    private void BossExplosionTwo(GameTime gameTime)
    {
        if (bossAnimationTimer > 5 && explode == Explode.One)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 100, theBoss.position.Y + 100), 1f, gameTime, Explosions, content);
            theBoss.animationDriver.SetFrameIndex(4);
            explode = Explode.Two;
        }
        if (bossAnimationTimer > 5.5f && explode == Explode.Two)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 100, theBoss.position.Y - 100), 1.5f, gameTime, Explosions, content);
            theBoss.animationDriver.IncreaseFrameIndex();
            explode = Explode.Three;
        }
        if (bossAnimationTimer > 6 && explode == Explode.Three)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 150, theBoss.position.Y + 150), 2f, gameTime, Explosions, content);
            theBoss.animationDriver.IncreaseFrameIndex();
            explode = Explode.Four;
        }
        if (bossAnimationTimer > 6.5f && explode == Explode.Four)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 150, theBoss.position.Y - 150), 2f, gameTime, Explosions, content);
            theBoss.animationDriver.IncreaseFrameIndex();
            explode = Explode.Five;
        }
        if (bossAnimationTimer > 7f && explode == Explode.Five)
        {
            explode = Explode.None;
            CreateExplosion(new Vector2(theBoss.position.X, theBoss.position.Y), 5f, gameTime, Explosions, content);
            theBoss.animationDriver.IncreaseFrameIndex();
        }

        // This block runs on every frame where turretsDestroyed is true, storing joined players'
        // scores each time.
        if (theBoss.turretsDestroyed)
        {
            isLevelEnd = true;
            bossTime = false;
            if (players[0].alive || players[0].wasAlive)
            {
                GlobalClass.POneScore = players[0].score;
            }
            if (players[1].alive || players[1].wasAlive)
            {
                GlobalClass.PTwoScore = players[1].score;
            }
            if (players[2].alive || players[2].wasAlive)
            {
                GlobalClass.PThreeScore = players[2].score;
            }
            if (players[3].alive || players[3].wasAlive)
            {
                GlobalClass.PFourScore = players[3].score;
            }
            GlobalClass.AdjPScore = true;
            theBoss.isDefeated = true;
        }
    }

    /// <summary>
    /// Level three has no timed explosions. The level ends as soon as the boss reports its turrets
    /// destroyed, and the scores of joined players are stored.
    /// </summary>
    private void BossExplosionThree(GameTime gameTime)
    {
        if (theBoss.turretsDestroyed)
        {
            isLevelEnd = true;
            bossTime = false;
            if (players[0].alive || players[0].wasAlive)
            {
                GlobalClass.POneScore = players[0].score;
            }
            if (players[1].alive || players[1].wasAlive)
            {
                GlobalClass.PTwoScore = players[1].score;
            }
            if (players[2].alive || players[2].wasAlive)
            {
                GlobalClass.PThreeScore = players[2].score;
            }
            if (players[3].alive || players[3].wasAlive)
            {
                GlobalClass.PFourScore = players[3].score;
            }
            GlobalClass.AdjPScore = true;
            theBoss.isDefeated = true;
        }
    }

    /// <summary>
    /// Level four's timed damage frames start 35 seconds after the level one-style offsets, so they
    /// fall between 40 and 42 seconds into the boss phase. Each stage sets an absolute frame (1, 2,
    /// 4, 5, 6) and places an explosion around Level4Pos. The last stage halves boss health, for
    /// example 100 to 50. This method never ends the level itself.
    /// </summary>
    private void BossExplosionFour(GameTime gameTime)
    {
        float adjTime = 35f;

        if (bossAnimationTimer > 5 + adjTime && explode == Explode.One)
        {
            theBoss.levelFourDriver.SetFrameIndex(1);

            CreateExplosion(new Vector2(theBoss.Level4Pos.X + 100, theBoss.Level4Pos.Y + 100), 1f, gameTime, Explosions, content);
            
            explode = Explode.Two;
        }
        if (bossAnimationTimer > 5.5f + adjTime && explode == Explode.Two)
        {
            theBoss.levelFourDriver.SetFrameIndex(2);

            CreateExplosion(new Vector2(theBoss.Level4Pos.X - 100, theBoss.Level4Pos.Y - 100), 1.5f, gameTime, Explosions, content);
            
            explode = Explode.Three;
        }
        if (bossAnimationTimer > 6 + adjTime && explode == Explode.Three)
        {
            theBoss.levelFourDriver.SetFrameIndex(4);

            CreateExplosion(new Vector2(theBoss.Level4Pos.X + 150, theBoss.Level4Pos.Y + 150), 2f, gameTime, Explosions, content);
            
            explode = Explode.Four;
        }
        if (bossAnimationTimer > 6.5f + adjTime && explode == Explode.Four)
        {
            theBoss.levelFourDriver.SetFrameIndex(5);

            CreateExplosion(new Vector2(theBoss.Level4Pos.X - 150, theBoss.Level4Pos.Y - 150), 2f, gameTime, Explosions, content);
            explode = Explode.Five;
        }
        if (bossAnimationTimer > 7 + adjTime && explode == Explode.Five)
        {
            theBoss.levelFourDriver.SetFrameIndex(6);

            explode = Explode.None;
            CreateExplosion(new Vector2(theBoss.Level4Pos.X, theBoss.Level4Pos.Y), 5f, gameTime, Explosions, content);
            // Integer or float division depends on the type of health. Either way, the value is
            // cut to half once, because the stage then becomes None.
            theBoss.health = theBoss.health / 2;
        }
            
    }

    /// <summary>
    /// Same staged timeline as level one. The level ends after 5 seconds, and every joined player's
    /// score is stored unconditionally.
    /// </summary>
    private void BossExplosionFive(GameTime gameTime)
    {
        if (bossDeathTimer > .5f && explode == Explode.One)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 100, theBoss.position.Y + 100), 1f, gameTime, Explosions, content);
            explode = Explode.Two;
        }
        if (bossDeathTimer > 1 && explode == Explode.Two)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 100, theBoss.position.Y - 100), 1.5f, gameTime, Explosions, content);
            explode = Explode.Three;
        }
        if (bossDeathTimer > 1.5f && explode == Explode.Three)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 150, theBoss.position.Y + 150), 2f, gameTime, Explosions, content);
            explode = Explode.Four;
        }
        if (bossDeathTimer > 2 && explode == Explode.Four)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 150, theBoss.position.Y - 150), 2f, gameTime, Explosions, content);
            explode = Explode.Five;
        }
        if (bossDeathTimer > 2.5f && explode == Explode.Five)
        {
            explode = Explode.None;
            theBoss.alive = false;
            CreateExplosion(new Vector2(theBoss.position.X, theBoss.position.Y), 5f, gameTime, Explosions, content);
        }

        if (bossDeathTimer > 5 && explode == Explode.None)
        {
            isLevelEnd = true;
            bossTime = false;
            if (players[0].alive || players[0].wasAlive)
            {
                GlobalClass.POneScore = players[0].score;
            }
            if (players[1].alive || players[1].wasAlive)
            {
                GlobalClass.PTwoScore = players[1].score;
            }
            if (players[2].alive || players[2].wasAlive)
            {
                GlobalClass.PThreeScore = players[2].score;
            }
            if (players[3].alive || players[3].wasAlive)
            {
                GlobalClass.PFourScore = players[3].score;
            }
            GlobalClass.AdjPScore = true;
            theBoss.isDefeated = true;
        }
    }

    /// <summary>
    /// Same staged timeline as level five. In addition, it unlocks the extra plane for player one
    /// when the level ends, and GameOver saves that flag.
    /// </summary>
    private void BossExplosionSix(GameTime gameTime)
    {
        if (bossDeathTimer > .5f && explode == Explode.One)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 100, theBoss.position.Y + 100), 1f, gameTime, Explosions, content);
            explode = Explode.Two;
        }
        if (bossDeathTimer > 1 && explode == Explode.Two)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 100, theBoss.position.Y - 100), 1.5f, gameTime, Explosions, content);
            explode = Explode.Three;
        }
        if (bossDeathTimer > 1.5f && explode == Explode.Three)
        {
            CreateExplosion(new Vector2(theBoss.position.X + 150, theBoss.position.Y + 150), 2f, gameTime, Explosions, content);
            explode = Explode.Four;
        }
        if (bossDeathTimer > 2 && explode == Explode.Four)
        {
            CreateExplosion(new Vector2(theBoss.position.X - 150, theBoss.position.Y - 150), 2f, gameTime, Explosions, content);
            explode = Explode.Five;
        }
        if (bossDeathTimer > 2.5f && explode == Explode.Five)
        {
            explode = Explode.None;
            theBoss.alive = false;
            CreateExplosion(new Vector2(theBoss.position.X, theBoss.position.Y), 5f, gameTime, Explosions, content);
        }

        if (bossDeathTimer > 5 && explode == Explode.None)
        {
            isLevelEnd = true;
            bossTime = false;
            players[0].planeUnlock = true;
            if (players[0].alive || players[0].wasAlive)
            {
                GlobalClass.POneScore = players[0].score;
            }
            if (players[1].alive || players[1].wasAlive)
            {
                GlobalClass.PTwoScore = players[1].score;
            }
            if (players[2].alive || players[2].wasAlive)
            {
                GlobalClass.PThreeScore = players[2].score;
            }
            if (players[3].alive || players[3].wasAlive)
            {
                GlobalClass.PFourScore = players[3].score;
            }
            GlobalClass.AdjPScore = true;
            theBoss.isDefeated = true;
        }
    }

    /// <summary>
    /// Only queues a new cue. UpdatePowerup plays it on the next pass and disposes it once stopped.
    /// Static, so it can be called without a screen instance.
    /// </summary>
    public static void PlayPowerupSound()
    {
        GlobalClass.PowerupCues.Add(GlobalClass.SoundBank.GetCue("powerupA"));
    }

    /// <summary>
    /// Queues a ricochet cue for UpdateRicochet to start and later dispose.
    /// </summary>
    public static void PlayRicochetSound()
    {
        GlobalClass.RicochetCues.Add(GlobalClass.SoundBank.GetCue("ricochetB"));
    }

    /// <summary>
    /// Walks the queue backward so RemoveAt does not skip entries. A cue that is neither playing
    /// nor stopped has not started yet, so it is played. A stopped cue is disposed and removed.
    /// Example: with three queued cues where index 2 has stopped, it is removed and indices 0 and 1
    /// are unaffected.
    /// </summary>
    private void UpdateRicochet()
    {
        if (GlobalClass.RicochetCues.Count > 0)
        {
            for (int i = GlobalClass.RicochetCues.Count - 1; i >= 0; i--)
            {
                if (!GlobalClass.RicochetCues[i].IsPlaying && !GlobalClass.RicochetCues[i].IsStopped)
                {
                    GlobalClass.RicochetCues[i].Play();
                }

                if (GlobalClass.RicochetCues[i].IsStopped)
                {
                    GlobalClass.RicochetCues[i].Dispose();
                    GlobalClass.RicochetCues.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Receives true while this screen has focus. When focus is lost, each player's playing cue is
    /// paused. Resuming is left to other code.
    /// </summary>
    private void CheckPlayerSounds(bool on)
    {
        for (int i = 0; i < MAXPLAYERS; i++)
        {
            if (GlobalClass.IsSoundPlaying)
            {
                if (!on && players[i].myCue.IsPlaying)
                {
                    players[i].myCue.Pause();
                }
            }
        }
    }

    /// <summary>
    /// With focus, it resumes paused cues and keeps the right music for the phase. On the first
    /// boss frame with no boss cue, it stops gameplay music and starts the boss track. Without
    /// focus, or when covered, it pauses the engine cue and both music cues. Every branch is
    /// skipped while sound is off, which is also when propCue is never created.
    /// </summary>
    private void CheckSounds(bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        if (!otherScreenHasFocus)
        {
            if (GlobalClass.IsSoundPlaying)
            {
                if (propCue.IsPaused)
                {
                    propCue.Resume();
                }
                // The null check makes the boss track start only once. Later frames fall through
                // to the next block, which keeps gameplay music stopped and resumes the boss cue
                // if it was paused.
                if (bossTime && GlobalClass.BossMusicCue == null)
                {
                    GlobalClass.GameMusicCue.Stop(AudioStopOptions.Immediate);

                    GlobalClass.BossMusicCue = GlobalClass.SoundBank.GetCue("AASBossMusic");
                    GlobalClass.BossMusicCue.Play();
                }
                if (bossTime && GlobalClass.BossMusicCue != null)
                {
                    if (GlobalClass.GameMusicCue != null)
                    {
                        GlobalClass.GameMusicCue.Stop(AudioStopOptions.Immediate);
                    }
                    if (GlobalClass.BossMusicCue.IsPaused)
                    {
                        GlobalClass.BossMusicCue.Resume();
                    }
                }
                // Outside the boss phase, gameplay music is recreated if no cue exists and resumed
                // if paused.
                if (!bossTime && GlobalClass.GameMusicCue == null)
                {
                    GlobalClass.GameMusicCue = GlobalClass.SoundBank.GetCue("AASGameplayMusic");
                    GlobalClass.GameMusicCue.Play();
                }
                if (!bossTime && GlobalClass.GameMusicCue != null)
                {
                    if (GlobalClass.GameMusicCue.IsPaused)
                        GlobalClass.GameMusicCue.Resume();
                }
            }
        }
        else
        {
            if (GlobalClass.IsSoundPlaying)
            {
                if (propCue.IsPlaying)
                    propCue.Pause();

                if (GlobalClass.BossMusicCue != null)
                {
                    if (GlobalClass.BossMusicCue.IsPlaying)
                        GlobalClass.BossMusicCue.Pause();
                }

                if (GlobalClass.GameMusicCue != null)
                {
                    if (GlobalClass.GameMusicCue.IsPlaying)
                        GlobalClass.GameMusicCue.Pause();
                }
            }
        }

        // Being covered pauses the same cues as losing focus. Both conditions can apply in one
        // frame, which is harmless because pausing checks IsPlaying first.
        if (coveredByOtherScreen)
        {
            if (GlobalClass.IsSoundPlaying)
            {
                if (propCue.IsPlaying)
                    propCue.Pause();

                if (GlobalClass.BossMusicCue != null)
                {
                    if (GlobalClass.BossMusicCue.IsPlaying)
                        GlobalClass.BossMusicCue.Pause();
                }

                if (GlobalClass.GameMusicCue != null)
                {
                    if (GlobalClass.GameMusicCue.IsPlaying)
                        GlobalClass.GameMusicCue.Pause();
                }
            }
        }
    }

    /// <summary>
    /// Stops and disposes only cues that are currently playing. BossMusicCue is also set to null,
    /// so the next level's CheckSounds creates a fresh boss track. The player cue handled is the
    /// one at playerMainIndex.
    /// </summary>
    private void CleanUpSound()
    {
        if (GlobalClass.IsSoundPlaying)
        {
            if (propCue.IsPlaying)
            {
                propCue.Stop(AudioStopOptions.Immediate);
                propCue.Dispose();
            }

            if (players[(int)playerMainIndex].myCue.IsPlaying)
            {
                players[(int)playerMainIndex].myCue.Stop(AudioStopOptions.Immediate);
                players[(int)playerMainIndex].myCue.Dispose();
            }

            if (GlobalClass.GameMusicCue.IsPlaying)
            {
                GlobalClass.GameMusicCue.Stop(AudioStopOptions.Immediate);
                GlobalClass.GameMusicCue.Dispose();
            }

            if (GlobalClass.BossMusicCue != null)
            {
                if (GlobalClass.BossMusicCue.IsPlaying)
                {
                    GlobalClass.BossMusicCue.Stop(AudioStopOptions.Immediate);
                    GlobalClass.BossMusicCue.Dispose();
                    GlobalClass.BossMusicCue = null;
                }
            }
        }
    }

    /// <summary>
    /// Stops sounds, saves high scores, streaks, rank and plane unlock taken from the overlays
    /// (player one's stats plus the other three high scores), then replaces this screen with
    /// GameOverScreen. The game over screen is added for player one's index.
    /// </summary>
    private void GameOver(ContentManager theContentManager, GameTime gameTime)
    {
        CleanUpSound();

        SaveGameData data = new SaveGameData
        {
            Gamertag = p1Overlay.gamertag,
            HighScore = p1Overlay.highscore,
            P2HighScore = p2Overlay.highscore,
            P3HighScore = p3Overlay.highscore,
            P4HighScore = p4Overlay.highscore,
            LargestKillStreak = p1Overlay.largestKillStreak,
            TotalEnemiesKilled = p1Overlay.totalEnemiesKilled,
            Rank = p1Overlay.rank,
            PlaneUnlocked = p1Overlay.planeUnlock
        };

        SaveGame.Save(data);

        ExitScreen();
        ScreenManager.AddScreen(new GameOverScreen(services,  allTextures, players, spriteBatch, viewportRect, gameTime), GlobalClass.PlayerOneIndex);
    }

    /// <summary>
    /// Clears isDefeated first, so HandleInput cannot run the victory path again while the screen
    /// exits. It then sets the global level-end flag and loads the level end screen over a
    /// background through LoadingScreen.
    /// </summary>
    private void LevelEnd()
    {
        CleanUpSound();
        theBoss.isDefeated = false;
        GlobalClass.IsLevelEnd = true;
        ExitScreen();
        LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new LevelOneEndScreen(allTextures));
    }

    /// <summary>
    /// Advances every explosion, then removes dead ones in a separate backward pass. Updating and
    /// removing in the same foreach would modify the list during enumeration. Explosion sound cues
    /// use the same play-then-dispose queue pattern as ricochets.
    /// </summary>
    private void UpdateExplosions(GameTime gameTime)
    {
        if (Explosions.Count > 0)
        {
            foreach (Explosion explosion in Explosions)
            {
                explosion.UpdateExplosion(gameTime);
            }

            for (int i = Explosions.Count - 1; i >= 0; i--)
            {
                if (!Explosions[i].alive)
                {
                    Explosions.RemoveAt(i);
                }
            }
        }

        if (GlobalClass.ExplosionCues.Count > 0)
        {
            for (int i = GlobalClass.ExplosionCues.Count - 1; i >= 0; i--)
            {
                if (!GlobalClass.ExplosionCues[i].IsPlaying && !GlobalClass.ExplosionCues[i].IsStopped)
                {
                    GlobalClass.ExplosionCues[i].Play();
                }

                if (GlobalClass.ExplosionCues[i].IsStopped)
                {
                    GlobalClass.ExplosionCues[i].Dispose();
                    GlobalClass.ExplosionCues.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Recycles ground tiles as a ring. When a tile passes the bottom of the viewport, it is moved
    /// directly above the tile before it, and tile 0 moves above tile 9. Example: with 720-pixel
    /// tiles, if tile 3 passes the bottom while tile 2 is at Y -100, tile 3 moves to -820. The
    /// checks run in index order, so a tile moved here can serve as the reference for the next
    /// check.
    /// </summary>
    private void UpdateBG(Background[] bg)
    {
        if (bg[0].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[0].Position.Y = bg[9].Position.Y - bg[9].Size.Height;
        }

        if (bg[1].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[1].Position.Y = bg[0].Position.Y - bg[0].Size.Height;
        }

        if (bg[2].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[2].Position.Y = bg[1].Position.Y - bg[1].Size.Height;
        }

        if (bg[3].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[3].Position.Y = bg[2].Position.Y - bg[2].Size.Height;
        }

        if (bg[4].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[4].Position.Y = bg[3].Position.Y - bg[3].Size.Height;
        }

        if (bg[5].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[5].Position.Y = bg[4].Position.Y - bg[4].Size.Height;
        }

        if (bg[6].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[6].Position.Y = bg[5].Position.Y - bg[5].Size.Height;
        }

        if (bg[7].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[7].Position.Y = bg[6].Position.Y - bg[6].Size.Height;
        }

        if (bg[8].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[8].Position.Y = bg[7].Position.Y - bg[7].Size.Height;
        }

        if (bg[9].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
        {
            bg[9].Position.Y = bg[8].Position.Y - bg[8].Size.Height;
        }
    }

    /// <summary>
    /// Clouds are not chained. Any tile that passes the bottom edge jumps straight back to Y -6480,
    /// the same height where the layers start in LoadClouds.
    /// </summary>
    private void UpdateBGclouds(Background[] bg)
    {
        for (int i = 0; i < MAXBACK; i++)
        {
            if (bg[i].Position.Y > ScreenManager.GraphicsDevice.Viewport.Height)
            {
                bg[i].Position.Y = -6480;
            }
        }
    }

    /// <summary>
    /// Computes each tile's per-frame step as direction times speed times elapsed seconds, stores
    /// it in deltaY for other code to reuse, and applies it. The ground loop uses the background
    /// parameter, while both cloud loops use the fields directly. Example: with groundSpeed 50,
    /// direction (0,1) and a 1/60 second frame, far clouds move 2.5 pixels and near clouds 7.5.
    /// </summary>
    public void MoveBacks(GameTime gameTime, Background[] background)
    {
        foreach (Background b in background)
        {
            b.deltaY = b.direction * b.speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            b.Position += b.deltaY;
        }

        foreach (Background back in clouds)
        {
            // Cloud speed is rederived from groundSpeed every frame, so changes to groundSpeed
            // carry over at once.
            back.speed.Y = back.groundSpeed * 3;
            back.deltaY = back.direction * back.speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            back.Position += back.deltaY;
        }

        foreach (Background b in close)
        {
            b.speed.Y = b.groundSpeed * 9;
            b.deltaY = b.direction * b.speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            b.Position += b.deltaY;
        }
    }

    /// <summary>
    /// Records a kill for player p. It updates the kill total on p's overlay, grows the multiplier
    /// on every third consecutive kill up to the player's maximum, adds points, and tracks high
    /// scores. Here longestKillStreak stores the highest multiplier reached, not the raw streak
    /// count.
    /// </summary>
    private void UpdateOverlay(int p, int pointValue)
    {
        if (p == (int)PlayerIndex.One && players[p].kills > p1Overlay.totalEnemiesKilled)
        {
            p1Overlay.totalEnemiesKilled = players[p].kills;
        }
        if (p == (int)PlayerIndex.Two && players[p].kills > p2Overlay.totalEnemiesKilled)
        {
            p2Overlay.totalEnemiesKilled = players[p].kills;
        }
        if (p == (int)PlayerIndex.Three && players[p].kills > p3Overlay.totalEnemiesKilled)
        {
            p3Overlay.totalEnemiesKilled = players[p].kills;
        }
        if (p == (int)PlayerIndex.Four && players[p].kills > p4Overlay.totalEnemiesKilled)
        {
            p4Overlay.totalEnemiesKilled = players[p].kills;
        }

        players[p].killStreak++;
        // Example: a streak of 3, 6 or 9 each raises the multiplier by one, until it reaches
        // MAXMULTIPLIER.
        if (players[p].killStreak % 3 == 0 && players[p].scoreMultiplier < players[p].MAXMULTIPLIER)
        {
            players[p].scoreMultiplier++;
            if (players[p].scoreMultiplier > players[p].longestKillStreak)
            {
                players[p].longestKillStreak = players[p].scoreMultiplier;
                if (p == (int)PlayerIndex.One) p1Overlay.largestKillStreak = players[p].longestKillStreak;
                if (p == (int)PlayerIndex.Two) p2Overlay.largestKillStreak = players[p].longestKillStreak;
                if (p == (int)PlayerIndex.Three) p3Overlay.largestKillStreak = players[p].longestKillStreak;
                if (p == (int)PlayerIndex.Four) p4Overlay.largestKillStreak = players[p].longestKillStreak;
            }
        }

        // Points = difficulty times value, plus (value + difficulty setting times value) times the
        // multiplier. Example: getDifficulty 2, pointValue 10, setting 1 and multiplier 3 give 20
        // + (10 + 10) times 3 = 80. Difficulty is read from the first enemy in the first wave.
        players[p].score += enemies[0].getDifficulty(players) *  pointValue + (pointValue+GlobalClass.GameDifficultySetting*pointValue) * players[p].scoreMultiplier;

        // On a new high score, all four overlays and the save data are refreshed together.
        // GlobalClass.Data is dereferenced here, so it must be set whenever a player beats their
        // high score.
        if (players[p].score > players[p].highscore)
        {
            players[p].highscore = players[p].score;
            p1Overlay.highscore = players[0].highscore;
            p2Overlay.highscore = players[1].highscore;
            p3Overlay.highscore = players[2].highscore;
            p4Overlay.highscore = players[3].highscore;

            GlobalClass.Data.HighScore = p1Overlay.highscore;
            GlobalClass.Data.P2HighScore = p2Overlay.highscore;
            GlobalClass.Data.P3HighScore = p3Overlay.highscore;
            GlobalClass.Data.P4HighScore = p4Overlay.highscore;
        }

    }

    /// <summary>
    /// Runs all hit tests for joined players only. Each player is checked against the four waves,
    /// then boss and turret fire during the boss phase, then powerup pickups, then each live bomb
    /// against ground targets.
    /// </summary>
    private void CollisionDetection(GameTime gameTime)
    {
        for(int p = 0; p < players.Length; p++)
        {
            if (players[p].alive)
            {
                CollisionEnemyHelper(enemies, gameTime, p);
                CollisionEnemyHelper(enemiesTwo, gameTime, p);
                CollisionEnemyHelper(enemiesThree, gameTime, p);
                CollisionEnemyHelper(enemiesFour, gameTime, p);

                if (bossTime && theBoss.alive)
                {
                    BossAttackingPlayerCollision(gameTime, p);
                    PlayerAttackingBossCollision(gameTime, players[p].bullets, p);
                }

                PowerupCollision(p);

                foreach (Bomb bomb in players[p].bombs)
                {
                    if (bomb.alive)
                    {
                        BuildingCollision(buildings, bomb, p, gameTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tests player p's bullets against one wave, then that wave's bullets against player p.
    /// </summary>
    public void CollisionEnemyHelper(Enemy[] enemy, GameTime gameTime, int p)
    {
        PlayerBulletCollision(gameTime, enemy, players[p].bullets, p);
        EnemyBulletAndPlayerCollision(enemy, p, gameTime);
    }

    /// <summary>
    /// Static so other classes can trigger explosions with this screen's list and content. It adds
    /// an explosion from the current level's content slot and queues an explosion cue, which
    /// UpdateExplosions later plays and disposes. If the level matches no case, nothing is added.
    /// </summary>
    public static void CreateExplosion(Vector2 Position, float scale, GameTime gameTime, List<Explosion> Explosions, ContentManager[] content)
    {
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                Explosions.Add(new Explosion(content[0], "Textures//Smoke//explosion04", Position, scale, gameTime));
                GlobalClass.ExplosionCues.Add(GlobalClass.SoundBank.GetCue("Explosion_04"));
                break;
            case Level.levelTwo:
                Explosions.Add(new Explosion(content[1], "Textures//Smoke//explosion04", Position, scale, gameTime));
                GlobalClass.ExplosionCues.Add(GlobalClass.SoundBank.GetCue("Explosion_04"));
                break;
            case Level.levelThree:
                Explosions.Add(new Explosion(content[2], "Textures//Smoke//explosion04", Position, scale, gameTime));
                GlobalClass.ExplosionCues.Add(GlobalClass.SoundBank.GetCue("Explosion_04"));
                break;
            case Level.levelFour:
                Explosions.Add(new Explosion(content[3], "Textures//Smoke//explosion04", Position, scale, gameTime));
                GlobalClass.ExplosionCues.Add(GlobalClass.SoundBank.GetCue("Explosion_04"));
                break;
            case Level.levelFive:
                Explosions.Add(new Explosion(content[4], "Textures//Smoke//explosion04", Position, scale, gameTime));
                GlobalClass.ExplosionCues.Add(GlobalClass.SoundBank.GetCue("Explosion_04"));
                break;
            case Level.levelSix:
                Explosions.Add(new Explosion(content[5], "Textures//Smoke//explosion04", Position, scale, gameTime));
                GlobalClass.ExplosionCues.Add(GlobalClass.SoundBank.GetCue("Explosion_04"));
                break;
        }
    }

    /// <summary>
    /// A player is hit only when not already in the post-hit invulnerable state. On escort levels,
    /// outside the boss phase, enemy bullets also damage the bomber, except when the firing enemy
    /// itself overlaps the bomber.
    /// </summary>
    private void EnemyBulletAndPlayerCollision(Enemy[] enemy,int p, GameTime gameTime)
    {
        foreach (Enemy theEnemy in enemy)
        {
            if (theEnemy.alive)
            {
                foreach (Bullet enemyBullet in theEnemy.bullets)
                {
                    if (enemyBullet.alive)
                    {
                        if (players[p].CollisionBox.Intersects(enemyBullet.CollisionBox) && !players[p].wasKilled)
                        {
                            enemyBullet.alive = false;
                            players[p].DecreaseHealth();
                        }

                        if (GlobalClass.CurrentLevel == Level.levelTwo || GlobalClass.CurrentLevel == Level.levelFour)
                        {
                            if (bomber.AIRec.Intersects(enemyBullet.CollisionBox) && !bossTime)
                            {
                                if (!bomber.AIRec.Intersects(theEnemy.CollisionBox))
                                {
                                    enemyBullet.alive = false;
                                    bomber.DecreaseHealth();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Touching a live powerup consumes it and resets damage and all scatter and cluster flags
    /// before applying the new power, so powers never stack. The slot index is passed as the power
    /// id.
    /// </summary>
    private void PowerupCollision(int p)
    {
        for (int power = 0; power < powerup.Length; power++)
        {
            if (powerup[power].alive)
            {
                if (players[p].CollisionBox.Intersects(powerup[power].CollisionBox))
                {
                    powerup[power].alive = false;

                    if (GlobalClass.IsSoundPlaying)
                    {
                        PlayPowerupSound();
                    }

                    players[p].damage = 1;
                    players[p].scatterShot = false;
                    players[p].scatterShotTwo = false;
                    players[p].scatterShotThree = false;
                    players[p].isCluster = false;
                    players[p].setPlayerPower(power);
                }
            }
        }
    }

    /// <summary>
    /// Bomb p is tested against every live target not yet destroyed. Clustered bombs test
    /// ClusterCollisionBox instead of CollisionBox. The loop continues after a hit, so one bomb can
    /// destroy several overlapping targets in the same call. Each hit gives 1 point plus the scored
    /// points from UpdateOverlay.
    /// </summary>
    private void BuildingCollision(Enemy[] buildings, Bomb bomb, int p, GameTime gameTime)
    {
        for (int b = 0; b < buildings.Length; b++)
        {
            if (buildings[b].alive && !buildings[b].wasKilled)
            {
                if (players[p].isCluster)
                {
                    if (bomb.ClusterCollisionBox.Intersects(buildings[b].CollisionBox))
                    {
                        bomb.alive = false;
                        players[p].score += 1;
                        buildings[b].wasKilled = true;
                        CreateExplosion(buildings[b].position, 1, gameTime, Explosions, content);
                        players[p].kills++;
                        UpdateOverlay(p, buildings[b].pointValue);
                    }
                }
                else
                {
                    if (bomb.CollisionBox.Intersects(buildings[b].CollisionBox))
                    {
                        bomb.alive = false;
                        players[p].score += 1;
                        buildings[b].wasKilled = true;
                        CreateExplosion(buildings[b].position, 1, gameTime, Explosions, content);
                        players[p].kills++;
                        UpdateOverlay(p, buildings[b].pointValue);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A cheap circle test comes first, with radius height times scale, and the exact box test runs
    /// only when it passes. Example: an enemy 128 pixels tall at scale 1 gives a 128-pixel radius,
    /// so a bullet 200 pixels away is skipped. Each hit gives 1 point, tints the enemy and queues a
    /// ricochet sound.
    /// </summary>
    private void PlayerBulletCollision(GameTime gameTime, Enemy[] enemy, Bullet[] bullets,int p)
    {
        foreach (Bullet bullet in bullets)
        {
            if (bullet.alive)
            {
                for (int i = 0; i < enemy.Length; i++)
                {
                    if (enemy[i].alive)
                    {
                        if (CircleColision(bullet.position, enemy[i].position, enemy[i].height*enemy[i].scale))
                        {
                            if (enemy[i].CollisionBox.Intersects(bullet.CollisionBox))
                            {
                                bullet.alive = false;
                                enemy[i].isRed = true;
                                enemy[i].health -= players[p].damage;
                                players[p].score++;

                                if (GlobalClass.IsSoundPlaying)
                                {
                                    PlayRicochetSound();
                                }

                                // On a kill: explosion at the enemy, enemy marked dead, kill and
                                // points recorded, health set back to 1, and a chance to drop a
                                // powerup at the enemy's position.
                                if (enemy[i].health <= 0)
                                {
                                    //Enemy Explodes
                                    CreateExplosion(enemy[i].position, 1, gameTime, Explosions, content);
                                    enemy[i].alive = false;
                                    enemy[i].hasChanged = false;
                                    players[p].kills++;
                                    UpdateOverlay(p, enemy[i].pointValue);
                                    enemy[i].health = 1;

                                    WhichPowerup(enemy[i]);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Compares squared distances to avoid a square root. The test is inclusive. Example: points
    /// (0,0) and (3,4) with distance 5 give 25 &gt;= 25, which is a hit.
    /// </summary>
    private bool CircleColision(Vector2 pos1, Vector2 pos2, float distance)
    {


        float radii = distance * distance;

        //Calcuate radii squared first, then see if circle collided
        float da_distance = (pos1.X - pos2.X) * (pos1.X - pos2.X) + (pos1.Y - pos2.Y) * (pos1.Y - pos2.Y);

        return radii >= da_distance;
    }

    /// <summary>
    /// Checks attacks from the boss side. On level five, player bombs are also tested against the
    /// boss, at six times the player's damage. Turret bullets are prefiltered by a circle of the
    /// player's height times scale. Boss bullets use the box test only. Hits are ignored while the
    /// player is invulnerable.
    /// </summary>
    private void BossAttackingPlayerCollision(GameTime gameTime, int p)
    {
        if (GlobalClass.CurrentLevel == Level.levelFive)
        {
            foreach (Bomb bomb in players[p].bombs)
            {
                if (bomb.alive)
                {
                    if (bomb.CollisionBox.Intersects(theBoss.CollisionBox))
                    {
                        bomb.alive = false;
                        theBoss.health -= players[p].damage * 6;
                        CreateExplosion(bomb.position, 1, gameTime, Explosions, content);
                    }
                }
            }
        }

        foreach (BossTurret turret in theBoss.Turrets)
        {
            if (turret.alive)
            {
                foreach (Bullet bullet in turret.bullets)
                {
                    if (bullet.alive)
                    {
                        if (CircleColision(bullet.position, players[p].position, players[p].height * players[p].scale))
                        {
                            if (players[p].CollisionBox.Intersects(bullet.CollisionBox) && !players[p].wasKilled)
                            {
                                bullet.alive = false;
                                players[p].DecreaseHealth();
                            }
                        }
                    }
                }
            }
        }

        foreach (Bullet bullet in theBoss.bullets)
        {
            if (bullet.alive)
            {
                if (players[p].CollisionBox.Intersects(bullet.CollisionBox) && !players[p].wasKilled)
                {
                    bullet.alive = false;
                    players[p].DecreaseHealth();
                }
            }
        }


    }

    /// <summary>
    /// Outside level five, bullets first hit the turrets, prefiltered with a fixed 50-pixel circle.
    /// Once the boss reports turretsDestroyed, they hit the boss body instead. On level five,
    /// bullets do not damage the boss, which only bombs can harm in BossAttackingPlayerCollision.
    /// </summary>
    private void PlayerAttackingBossCollision(GameTime gameTime, Bullet[] bullets,int p)
    {
        if (GlobalClass.CurrentLevel != Level.levelFive)
        {
            foreach (Bullet bullet in bullets)
            {
                if (bullet.alive)
                {
                    if (theBoss.turretsDestroyed)
                    {
                        if (bullet.CollisionBox.Intersects(theBoss.CollisionBox))
                        {
                            bullet.alive = false;
                            theBoss.isRed = true;
                            theBoss.health -= players[p].damage;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < theBoss.Turrets.Length; i++)
                        {
                            if (theBoss.Turrets[i].alive)
                            {
                                if (!theBoss.turretsDestroyed)
                                {
                                    if (CircleColision(bullet.position, theBoss.Turrets[i].position, 50))
                                    {
                                        if (bullet.CollisionBox.Intersects(theBoss.Turrets[i].CollisionBox))
                                        {
                                            bullet.alive = false;
                                            theBoss.Turrets[i].isRed = true;
                                            theBoss.Turrets[i].health -= players[p].damage;
                                            // A turret at zero health is marked dead and killed
                                            // and gets an explosion. This method does not set
                                            // turretsDestroyed itself.
                                            if (theBoss.Turrets[i].health <= 0)
                                            {
                                                theBoss.Turrets[i].alive = false;
                                                theBoss.Turrets[i].wasKilled = true;
                                                //Turret Explodes
                                                CreateExplosion(theBoss.Turrets[i].position, 1, gameTime, Explosions, content);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies each player's high score into the overlays and the save data. Like UpdateOverlay, it
    /// requires GlobalClass.Data to be set.
    /// </summary>
    public void UpdateUI()
    {
        p1Overlay.highscore = players[0].highscore;
        p2Overlay.highscore = players[1].highscore;
        p3Overlay.highscore = players[2].highscore;
        p4Overlay.highscore = players[3].highscore;

        GlobalClass.Data.HighScore = p1Overlay.highscore;
        GlobalClass.Data.P2HighScore = p2Overlay.highscore;
        GlobalClass.Data.P3HighScore = p3Overlay.highscore;
        GlobalClass.Data.P4HighScore = p4Overlay.highscore;
    }

    /// <summary>
    /// Drop roll: rnd.Next(1, 50) returns 1 to 49, so 15 of 49 values (about 31 percent) drop a
    /// powerup. During level five's boss phase the drop is always a bomb refill. Otherwise any of
    /// the MAXPOWER slots is chosen. A slot already in play is simply moved to the new enemy's
    /// position.
    /// </summary>
    public void WhichPowerup(Enemy enemy)
    {
        if (rnd.Next(1, 50) >= 35)
        {
            if (GlobalClass.CurrentLevel == Level.levelFive && bossTime)
            {
                thisPowerup = (int)Powerup.bombRefill;
            }
            else
            {
                thisPowerup = rnd.Next(0, MAXPOWER);
            }
            powerup[thisPowerup].alive = true;
            powerup[thisPowerup].position.X = enemy.position.X;
            powerup[thisPowerup].position.Y = enemy.position.Y;
        }

    }

    /// <summary>
    /// Live powerups fall at twice the ground's per-frame step, so they drift down faster than the
    /// ground under them. The powerup sound queue is serviced here as well.
    /// </summary>
    public void UpdatePowerup()
    {
        for (int power = 0; power < powerup.Length; power++)
        {
            if (powerup[power].alive)
            {
                powerup[power].position += backgrounds[0].deltaY * 2;
            }
        }

        if (GlobalClass.PowerupCues.Count > 0)
        {
            for (int i = GlobalClass.PowerupCues.Count - 1; i >= 0; i--)
            {
                if (!GlobalClass.PowerupCues[i].IsPlaying && !GlobalClass.PowerupCues[i].IsStopped)
                {
                    GlobalClass.PowerupCues[i].Play();
                }

                if (GlobalClass.PowerupCues[i].IsStopped)
                {
                    GlobalClass.PowerupCues[i].Dispose();
                    GlobalClass.PowerupCues.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Same play-then-dispose cycle as the other cue queues, for bomb sounds.
    /// </summary>
    public void UpdateBombSound()
    {
        if (GlobalClass.BombCues.Count > 0)
        {
            for (int i = GlobalClass.BombCues.Count - 1; i >= 0; i--)
            {
                if (!GlobalClass.BombCues[i].IsPlaying && !GlobalClass.BombCues[i].IsStopped)
                {
                    GlobalClass.BombCues[i].Play();
                }

                if (GlobalClass.BombCues[i].IsStopped)
                {
                    GlobalClass.BombCues[i].Dispose();
                    GlobalClass.BombCues.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Chooses a pattern per level and applies it to the given wave (upper bounds of Next are
    /// exclusive). Level one: 1 to 3. Level two: 3 to 6. Level three: 1, 2 or 9, with 3 remapped.
    /// Level four: 5 to 8. Level five: 4 to 9, with 5 remapped to 4, so 4 has a 2-in-6 chance.
    /// Level six: 1 to 9. Any other number hits the empty default case.
    /// </summary>
    public void PickThePattern(Enemy[] enemyPattern)
    {
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                whichPattern = rnd.Next(1, 4);
                break;
            case Level.levelTwo:
                whichPattern = rnd.Next(3, 7);
                break;
            case Level.levelThree:
                whichPattern = rnd.Next(1, 4);
                if (whichPattern == 3)
                    whichPattern = 9;
                break;
            case Level.levelFour:
                whichPattern = rnd.Next(5, 9);
                break;
            case Level.levelFive:
                whichPattern = rnd.Next(4, MAXBACK);
                if (whichPattern == 5)
                    whichPattern = 4;
                break;
            case Level.levelSix:
                whichPattern = rnd.Next(1, MAXBACK);
                break;
        }

        switch (whichPattern)
        {
            default:
                break;
            case 1:

                Enemy.PatternOne(enemyPattern);

                break;
            case 2:

                Enemy.PatternOneA(enemyPattern);

                break;
            case 3:

                Enemy.PatternTwo(enemyPattern);

                break;

            case 4:

                Enemy.PatternTwoA(enemyPattern);

                break;

            case 5:

                Enemy.PatternThree(enemyPattern);

                break;

            case 6:

                Enemy.PatternThreeA(enemyPattern);

                break;

            case 7:

                Enemy.PatternFour(enemyPattern);

                break;

            case 8:

                Enemy.PatternFive(enemyPattern);

                break;

            case 9:

                Enemy.PatternSix(enemyPattern);

                break;
        }

    }

    /// <summary>
    /// Dispatches to the current level's progression. Each one starts the boss phase at a fixed
    /// levelTimer value and steps the four-wave spawn cycle.
    /// </summary>
    public void LevelProgression()
    {
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                LevelProgression_LevelOne();
                break;
            case Level.levelTwo:
                LevelProgression_LevelTwo();
                break;
            case Level.levelThree:
                LevelProgression_LevelThree();
                break;
            case Level.levelFour:
                LevelProgression_LevelFour();
                break;
            case Level.levelFive:
                LevelProgression_LevelFive();
                break;
            case Level.levelSix:
                LevelProgression_LevelSix();
                break;
        }
    }

    /// <summary>
    /// Applies a pattern to the first wave when first is true, otherwise to the second wave.
    /// </summary>
    private void SpawnEnemies(bool first)
    {
        if (first)
        {
            PickThePattern(enemies);
        }
        else
        {
            PickThePattern(enemiesTwo);
        }
    }

    /// <summary>
    /// The boss phase starts at 103 seconds. Once the boss has reached Y 0 or below on screen, each
    /// ground tile's speed drops by 0.1 per frame while positive, and the boss's downward velocity
    /// drops by 0.0007 per frame. A last step can take a speed slightly below zero. No waves spawn
    /// during the boss phase.
    /// </summary>
    private void LevelProgression_LevelOne()
    {
        if (levelTimer >= 103 && !bossTime)
        {
            bossTime = true;
        }

        if (bossTime)
        {
            foreach (Background b in backgrounds)
            {
                if (b.speed.Y > 0)
                {
                    if (theBoss.position.Y >= 0)
                    {
                        b.speed.Y -= .1f;
                    }
                }
            }

            if (theBoss.velocity.Y > 0)
            {
                if (theBoss.position.Y >= 0)
                {
                    theBoss.velocity.Y -= 0.0007f;
                }
            }
        }
        if (!bossTime)
        {
            // Spawn cycle: wave one at 3 seconds, two at 4.5, three at 6.5, and four at 9.5, when
            // the timer resets. Each step requires the previous stage, so waves always come in
            // order.
            if (spawnTimer > 3 && spawn == Spawn.One)
            {
                PickThePattern(enemies);
                spawn = Spawn.Two;
            }

            if (spawnTimer > 4.5 && spawn == Spawn.Two)
            {
                PickThePattern(enemiesTwo);
                spawn = Spawn.Three;
            }

            if (spawnTimer > 6.5 && spawn == Spawn.Three)
            {
                PickThePattern(enemiesThree);
                spawn = Spawn.Four;
            }

            if (spawnTimer > 9.5f && spawn == Spawn.Four)
            {
                spawnTimer = 0;
                PickThePattern(enemiesFour);
                spawn = Spawn.One;
            }
        }

    }

    /// <summary>
    /// The boss phase starts at 120 seconds and also tells the bomber. The boss's vertical velocity
    /// is set to the ground's current step, so the boss scrolls in with the ground. Negative ground
    /// speeds are clamped to 0, so the ground stops rather than reversing.
    /// </summary>
    private void LevelProgression_LevelTwo()
    {
        if (levelTimer >= 120 && !bossTime)
        {
            bossTime = true;
            bomber.bossTime = true;
            theBoss.velocity.Y = backgrounds[0].deltaY.Y;
        }

        if (bossTime)
        {
            foreach (Background b in backgrounds)
            {
                if (b.speed.Y > 0)
                {
                    if (theBoss.position.Y >= 0)
                    {
                        b.speed.Y -= .12f;
                    }
                }
                else if(b.speed.Y < 0)
                {
                    b.speed.Y = 0;
                }

                // While the boss is moving, its velocity keeps tracking the ground's deltaY once
                // it is on screen, so it slows down together with the ground.
                if (theBoss.velocity.Y != 0)
                {
                    if (theBoss.position.Y >= 0)
                    {
                        theBoss.velocity.Y = backgrounds[0].deltaY.Y;
                    }
                }
            }
        }


        if (!bossTime)
        {
            if (spawnTimer > 3 && spawn == Spawn.One)
            {
                PickThePattern(enemies);
                spawn = Spawn.Two;
            }

            if (spawnTimer > 4.5 && spawn == Spawn.Two)
            {
                PickThePattern(enemiesTwo);
                spawn = Spawn.Three;
            }

            if (spawnTimer > 6.5 && spawn == Spawn.Three)
            {
                PickThePattern(enemiesThree);
                spawn = Spawn.Four;
            }

            if (spawnTimer > 9.5f && spawn == Spawn.Four)
            {
                spawnTimer = 0;
                PickThePattern(enemiesFour);
                spawn = Spawn.One;
            }
        }

    }

    /// <summary>
    /// Like level two, but the boss is considered in place from Y -20. The ground speed is not
    /// clamped at zero here.
    /// </summary>
    private void LevelProgression_LevelThree()
    {
        if (levelTimer >= 120 && !bossTime)
        {
            bossTime = true;
            theBoss.velocity.Y = backgrounds[0].deltaY.Y;
        }

        if (bossTime)
        {
            foreach (Background b in backgrounds)
            {
                if (b.speed.Y > 0)
                {
                    if (theBoss.position.Y >= -20)
                    {
                        b.speed.Y -= .12f;
                    }
                }
            }

            if (theBoss.velocity.Y > 0)
            {
                if (theBoss.position.Y >= -20)
                {
                    theBoss.velocity.Y = backgrounds[0].deltaY.Y;
                }
            }
        }

        if (!bossTime)
        {
            if (spawnTimer > 3 && spawn == Spawn.One)
            {
                PickThePattern(enemies);
                spawn = Spawn.Two;
            }

            if (spawnTimer > 4.5 && spawn == Spawn.Two)
            {
                PickThePattern(enemiesTwo);
                spawn = Spawn.Three;
            }

            if (spawnTimer > 6.5 && spawn == Spawn.Three)
            {
                PickThePattern(enemiesThree);
                spawn = Spawn.Four;
            }

            if (spawnTimer > 9.5f && spawn == Spawn.Four)
            {
                spawnTimer = 0;
                PickThePattern(enemiesFour);
                spawn = Spawn.One;
            }
        }

        
    }

    /// <summary>
    /// Level four keeps spawning waves during the boss phase. Its cycle is 3, 5.5, 8.5 and 12
    /// seconds. Ground tiles slow by 0.1 per frame from the boss start regardless of boss position.
    /// The boss's velocity grows by 0.07 per frame for as long as it is non-negative.
    /// </summary>
    private void LevelProgression_LevelFour()
    {
        if (levelTimer >= 120 && !bossTime)
        {
            bossTime = true;
            bomber.bossTime = true;
        }

        if (bossTime)
        {
            foreach (Background b in backgrounds)
            {
                if (b.speed.Y > 0)
                {
                    b.speed.Y -= .1f;
                }
            }

            if (theBoss.velocity.Y >= 0)
            {
                theBoss.velocity.Y += .07f;
            }
        }
        if (spawnTimer > 3 && spawn == Spawn.One)
        {
            PickThePattern(enemies);
            spawn = Spawn.Two;
        }

        if (spawnTimer > 5.5f && spawn == Spawn.Two)
        {
            PickThePattern(enemiesTwo);
            spawn = Spawn.Three;
        }

        if (spawnTimer > 8.5f && spawn == Spawn.Three)
        {
            PickThePattern(enemiesThree);
            spawn = Spawn.Four;
        }

        if (spawnTimer > 12 && spawn == Spawn.Four)
        {
            spawnTimer = 0;
            PickThePattern(enemiesFour);
            spawn = Spawn.One;
        }
    }

    /// <summary>
    /// The boss phase starts at 60 seconds and informs the supply plane. The boss's velocity rises
    /// by 0.007 per frame only while it is zero or negative, so it stops accelerating after one
    /// step into positive values. Waves keep spawning on the 3 to 12 second cycle.
    /// </summary>
    private void LevelProgression_LevelFive()
    {
        if (levelTimer >= 60 && !bossTime)
        {
            bossTime = true;
            supplyPlane.bossTime = true;
        }

        if (bossTime)
        {
            if (theBoss.velocity.Y <= 0)
            {
                theBoss.velocity.Y += .007f;
            }
        }

        if (spawnTimer > 3 && spawn == Spawn.One)
        {
            PickThePattern(enemies);
            spawn = Spawn.Two;
        }

        if (spawnTimer > 5.5f && spawn == Spawn.Two)
        {
            PickThePattern(enemiesTwo);
            spawn = Spawn.Three;
        }

        if (spawnTimer > 8.5f && spawn == Spawn.Three)
        {
            PickThePattern(enemiesThree);
            spawn = Spawn.Four;
        }

        if (spawnTimer > 12 && spawn == Spawn.Four)
        {
            spawnTimer = 0;
            PickThePattern(enemiesFour);
            spawn = Spawn.One;
        }
    }

    /// <summary>
    /// The boss phase starts at 120 seconds. The ground slows by 0.1 per frame and the boss's
    /// velocity decays by 0.0007 per frame while positive. Waves keep spawning on the 3 to 12
    /// second cycle.
    /// </summary>
    private void LevelProgression_LevelSix()
    {
        if (levelTimer >= 120 && !bossTime)
        {
            bossTime = true;
        }

        if (bossTime)
        {
            foreach (Background b in backgrounds)
            {
                if (b.speed.Y > 0)
                {
                    b.speed.Y -= .1f;
                }
            }

            if (theBoss.velocity.Y > 0)
            {
                theBoss.velocity.Y -= .0007f;
            }
        }
        if (spawnTimer > 3 && spawn == Spawn.One)
        {
            PickThePattern(enemies);
            spawn = Spawn.Two;
        }

        if (spawnTimer > 5.5f && spawn == Spawn.Two)
        {
            PickThePattern(enemiesTwo);
            spawn = Spawn.Three;
        }

        if (spawnTimer > 8.5f && spawn == Spawn.Three)
        {
            PickThePattern(enemiesThree);
            spawn = Spawn.Four;
        }

        if (spawnTimer > 12 && spawn == Spawn.Four)
        {
            spawnTimer = 0;
            PickThePattern(enemiesFour);
            spawn = Spawn.One;
        }
    }

    /// <summary>
    /// Processes each input manager in turn. It handles joining, player controls or death
    /// animation, the death explosion, game over, pause, and the victory animation, for the player
    /// at that manager's index. Shared fields gamePadState and playerMainIndex are overwritten on
    /// each pass.
    /// </summary>
    public override void HandleInput(InputState input, GameTime gameTime)
    {
        if (input == null)
            throw new ArgumentNullException("input");

        // The current level's content manager is passed to GameOver and PauseMenuScreen. The
        // default case falls back to content[0].
        ContentManager theContentManager = null;
        switch (GlobalClass.CurrentLevel)
        {
            case Level.levelOne:
                theContentManager = content[0];
                break;
            case Level.levelTwo:
                theContentManager = content[1];
                break;
            case Level.levelThree:
                theContentManager = content[2];
                break;
            case Level.levelFour:
                theContentManager = content[3];
                break;
            case Level.levelFive:
                theContentManager = content[4];
                break;
            case Level.levelSix:
                theContentManager = content[5];
                break;
            default:
                theContentManager = content[0];
                break;

        }

        for (int i = 0; i < inputManagers.Length; i++)
        {
            // Look up inputs for the active player profile.
            playerMainIndex = inputManagers[i].PlayerIndex;
            gamePadState = inputManagers[i].GamePadState;



            //Add New Players 
            if (gamePadState.Buttons.A == ButtonState.Pressed)
            {
                // Pressing A on a slot that has never joined pushes a background and the plane
                // select screen for that pad, marks the slot alive in the player and in
                // GlobalClass, and requests a plane swap for the next Update. Checking wasAlive
                // keeps a player who joined and then lost their slot from rejoining this way.
                if (!players[(int)playerMainIndex].wasAlive && !players[(int)playerMainIndex].alive)
                {

                    GlobalClass.IsPlaneSelect = true;
                    ScreenManager.AddScreen(new BackgroundScreen(), playerMainIndex);

                    ScreenManager.AddScreen(new PlaneSelectScreen(allTextures), playerMainIndex);
                    players[(int)playerMainIndex].alive = true;
                    switch (playerMainIndex)
                    {
                        case PlayerIndex.One:
                            GlobalClass.Player0_WasAlive = true;
                            break;
                        case PlayerIndex.Two:
                            GlobalClass.Player1_WasAlive = true;
                            break;
                        case PlayerIndex.Three:
                            GlobalClass.Player2_WasAlive = true;
                            break;
                        case PlayerIndex.Four:
                            GlobalClass.Player3_WasAlive = true;
                            break;
                    }
                    players[(int)playerMainIndex].wasAlive = true;

                    changedPlayer = (int)playerMainIndex;
                    changePlane = true;
                   
                }
            }


            // Live players either fly normally or, after level end, run the end-level update. That
            // loop updates every player and runs once for each live player's pass, so it can run
            // several times per frame.
            if (players[(int)playerMainIndex].alive && !players[(int)playerMainIndex].killed)
            {
                if (!isLevelEnd)
                {
                    players[(int)playerMainIndex].PlayerControls(gamePadState, backgrounds, gameTime, viewportRect);

                }
                else
                {
                    for (int f = 0; f < players.Length; f++)
                    {
                        players[f].UpdatePlayerLevelEnd();
                    }
                }

                players[(int)playerMainIndex].smokeControls(gamePadState, gameTime, viewportRect);

                // Marks the player as active, so the death explosion below fires only once per
                // death.
                if (!players[(int)playerMainIndex].on)
                    players[(int)playerMainIndex].on = true;

            }
            else if (players[(int)playerMainIndex].alive && players[(int)playerMainIndex].killed)
            {
                // The death animation runs only while the boss death timer has not started, which
                // freezes it during the boss death sequence.
                if (bossDeathTimer == 0)
                {
                    players[(int)playerMainIndex].KillPlayer(gamePadState, gameTime, viewportRect);
                    players[(int)playerMainIndex].smokeControls(gamePadState, gameTime, viewportRect);
                }
            }

            // After a death the explosion is created once, and on is cleared until the player is
            // flying again.
            if (players[(int)playerMainIndex].alive &&
                players[(int)playerMainIndex].killed &&
                players[(int)playerMainIndex].on)
            {
                CreateExplosion(players[(int)playerMainIndex].position, 1f, gameTime, Explosions, content);
                players[(int)playerMainIndex].on = false;
            }

            if (players[(int)playerMainIndex].isGameOver)
            {
                GameOver(theContentManager, gameTime);
            }

            UIOverlay tempOverlay;

            // Pausing is allowed only for joined players. Their engine and plane cues are paused,
            // and the overlay matching the pausing pad is passed by reference along with all four
            // overlays. The final else only runs for an index outside One to Four.
            if (input.IsPauseGame(playerMainIndex) && players[(int)playerMainIndex].alive)
            {
                if (GlobalClass.IsSoundPlaying) 
                {
                  if (propCue.IsPlaying)
                  {   
                  propCue.Pause();
                  }

                  if (players[(int)playerMainIndex].myCue.IsPlaying)
                  {
                  players[(int)playerMainIndex].myCue.Pause();
                  }
                }
                if (inputManagers[i].PlayerIndex == PlayerIndex.One) tempOverlay = p1Overlay;
                else if (inputManagers[i].PlayerIndex == PlayerIndex.Two) tempOverlay = p2Overlay;
                else if (inputManagers[i].PlayerIndex == PlayerIndex.Three) tempOverlay = p3Overlay;
                else if (inputManagers[i].PlayerIndex == PlayerIndex.Four) tempOverlay = p4Overlay;
                else tempOverlay = p1Overlay;
                ScreenManager.AddScreen(new PauseMenuScreen(allTextures, playerMainIndex,
                    ref tempOverlay, p1Overlay, p2Overlay, p3Overlay, p4Overlay, spriteBatch, theContentManager, viewportRect, gameTime), playerMainIndex);
            }

            // After the boss is defeated, the timer advances only on the first pass (i == 0), so
            // it counts once per frame rather than once per pad. For 15 seconds players are kept
            // invulnerable and play the end animation. After that, joined players' fallTime is
            // reset and LevelEnd replaces the screen.
            if (theBoss.isDefeated)
            {
                if (i == 0) endLevelPlayerAnimationTimer += gameTime.ElapsedGameTime.TotalSeconds;
                if (endLevelPlayerAnimationTimer <= 15)
                {
                    players[(int)playerMainIndex].wasKilled = true;

                    players[(int)playerMainIndex].EndLevelPlayerAnimation(gamePadState, gameTime, viewportRect);
                }
                else
                {
                    for (int x = 0; x < players.Length; x++)
                    {
                        if (players[x].alive)
                            players[x].fallTime = 0;
                    }

                    endLevelPlayerAnimationTimer = 0;
                    LevelEnd();
                }
            }
        }//Input Manager


        previousPadState = gamePadState;

    }

    /// <summary>
    /// Draws in call order. With SpriteSortMode.Deferred, SpriteBatch ignores the layer depth
    /// values passed below, so this sequence is the real layering: ground, targets, far clouds,
    /// boss, players, escort plane, waves, powerups, explosions, near clouds, then the join prompts
    /// and HUD.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        // Clears to a dark green before drawing, which shows through wherever the ground tiles
        // leave gaps.
        ScreenManager.GraphicsDevice.Clear(
            ClearOptions.Target, new Color(40, 50, 30),
           0, 0);

        // NonPremultiplied blending treats the alpha in colors such as (255, 255, 255, 140) as
        // straight transparency, which the cloud and join-prompt tints rely on.
        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

        foreach (Background b in backgrounds)
        {
            b.Draw(spriteBatch, 0f, null);
        }

        foreach (Enemy enemy in buildings)
        {
            if (enemy.alive)
                enemy.Draw(spriteBatch, .1f);
        }

        foreach (Background c in clouds)
        {
            c.Draw(spriteBatch, .2f, new Color(255, 255, 255, 140));
        }

        if (theBoss.alive)
        {
            theBoss.Draw(spriteBatch, .4f);
        }

        foreach (NewPlayer player in players)
        {
            if(player.alive)
                player.Draw(spriteBatch, .3f);
        }

        // The bomber is drawn on escort levels without a null check, while the supply plane is
        // drawn only when it exists.
        if (GlobalClass.CurrentLevel == Level.levelTwo || GlobalClass.CurrentLevel == Level.levelFour)
        {
            bomber.Draw(spriteBatch, .45f);
        }
        if (GlobalClass.CurrentLevel == Level.levelFive)
        {
            if (supplyPlane != null)
                supplyPlane.Draw(spriteBatch, .46f);
        }


        foreach (Enemy enemy in enemies)
        {
            if (enemy.alive)
                enemy.Draw(spriteBatch, .5f);
        }
        foreach (Enemy enemy in enemiesTwo)
        {
            if (enemy.alive)
                enemy.Draw(spriteBatch, .6f);
        }
        foreach (Enemy enemy in enemiesThree)
        {
            if (enemy.alive)
                enemy.Draw(spriteBatch, .6f);
        }
        foreach (Enemy enemy in enemiesFour)
        {
            if (enemy.alive)
                enemy.Draw(spriteBatch, .6f);
        }

        foreach (Powerups power in powerup)
        {
            if (power.alive)
                power.Draw(spriteBatch, .7f);
        }

        foreach (Explosion explosion in Explosions)
        {
            explosion.Draw(spriteBatch);
        }

        foreach (Background back in close)
        {
            back.Draw(spriteBatch, .8f, new Color(255, 255, 255, 120));
        }

        //Draw for players that have not joined
        Color tempColor = new Color(255, 255, 255, 110);
        // Slots that have not joined show a translucent join prompt, with slots 1 to 3 moved to X
        // 500, 700 and 900 and slot 0 kept at its own position. Joined slots draw their HUD
        // overlay instead.
        for (int i = 0; i < MAXPLAYERS; i++)
        {
            if (!players[i].alive)
            {
                if (i > 0)
                {
                    if (i == 1)
                        players[i].newPlayPosition.X = 500;
                    if (i == 2)
                        players[i].newPlayPosition.X = 700;
                    if (i == 3)
                        players[i].newPlayPosition.X = 900;
                }
                spriteBatch.Draw(players[i].newPlayerUI, players[i].newPlayPosition, null, tempColor);


            }
            if (players[i].alive)
            {
                if (i == 0)
                    p1Overlay.Draw(spriteBatch);
                if (i == 1)
                    p2Overlay.Draw(spriteBatch);
                if (i == 2)
                    p3Overlay.Draw(spriteBatch);
                if (i == 3)
                    p4Overlay.Draw(spriteBatch);
            }
        }
        spriteBatch.End();

        // If the game is transitioning on or off, fade it out to white.
        if (TransitionPosition > 0)
             ScreenManager.FadeBackBufferToWhite(255 - TransitionAlpha);
     }
    #endregion
  }
}
