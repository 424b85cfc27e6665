using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AlliedAssaultSquadron.Tests
{
    /// <summary>
    /// Gameplay on a running level one. A harness Frame is one turn of the game's loop, which
    /// may hold several fixed-step updates when the headless drawing is slow; the tests set
    /// state up so that what they check happens in the first update and stays so.
    /// </summary>
    [Collection("Game")]
    public class GameplayTests
    {
        /// <summary>
        /// Through the save warning (which chooses the save device and loads the records, as
        /// every game does) and level one's start screen into a running level.
        /// </summary>
        static GameplayScreen StartLevelOne(GameHarness game)
        {
            MenuFlowTests.OpenMainMenu(game);

            // Show removes every screen first, so the main menu opened above is gone. Only what
            // opening it did (save device, records) remains.
            game.Show(null, new BackgroundScreen(), new LevelOneStartScreen(game.BlankTextures()));
            game.RunUntilTop<LevelOneStartScreen>();
            game.Press(Keys.Enter);

            // Up to 600 frames for the loading screen to bring the level on.
            return game.RunUntilTop<GameplayScreen>(600);
        }

        /// <summary>
        /// The GameplayScreen fields the game keeps private (players, ground tiles, power-ups).
        /// </summary>
        static T Private<T>(GameplayScreen gameplay, string name)
        {
            // Found by name; if the field is renamed, GetField returns null and this throws.
            return (T)typeof(GameplayScreen).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gameplay);
        }

        /// <summary>
        /// Puts player one's first bullet where it reaches the first enemy, which one hit kills,
        /// in the frame's first update.
        /// </summary>
        static Bullet AimBulletAtEnemy(GameplayScreen gameplay)
        {
            // Enemies are structs: work on the game's own, in its array.
            ref Enemy enemy = ref gameplay.enemies[0];
            enemy.alive = true;
            enemy.health = 1;
            enemy.position = new Vector2(400, 150);

            Bullet bullet = Private<NewPlayer[]>(gameplay, "players")[0].bullets[0];
            bullet.alive = true;
            bullet.velocity = new Vector2(0, -12);
            // Starts one velocity step short of the enemy, at (400, 162), so one update moves it
            // onto (400, 150).
            bullet.position = enemy.position - bullet.velocity;
            return bullet;
        }

        static bool Hit(Rectangle a, float turnA, Rectangle b, float turnB)
        {
            bool hit = new RotatedRectangle(a, turnA).Intersects(new RotatedRectangle(b, turnB));

            // Intersects must give the same answer whichever box it is called on, so each pair is
            // tested both ways.
            Assert.Equal(hit, new RotatedRectangle(b, turnB).Intersects(new RotatedRectangle(a, turnA)));
            return hit;
        }

        [Fact]
        public void BoxesThatOverlapOrTouchIntersectAndBoxesApartDoNot()
        {
            Rectangle box = new Rectangle(0, 0, 10, 10);
            const float quarter = MathHelper.PiOver4;

            // Upright: overlapping, edge to edge, one pixel apart.
            Assert.True(Hit(box, 0, new Rectangle(5, 5, 10, 10), 0));
            // Box spans x 0..10 and this one starts at 10: boxes that only touch count as hitting.
            Assert.True(Hit(box, 0, new Rectangle(10, 0, 10, 10), 0));
            Assert.False(Hit(box, 0, new Rectangle(11, 0, 10, 10), 0));

            // Corner to corner: the upright boxes overlap by a pixel; turned 45° about their
            // centres they are two diamonds with a gap of 2.7 between their facing edges.
            Rectangle diagonal = new Rectangle(9, 9, 10, 10);
            Assert.True(Hit(box, 0, diagonal, 0));
            // The centres (5,5) and (14,14) are 12.7 apart along the diagonal. Each diamond
            // reaches 5 toward the other, which leaves a gap of 2.7.
            Assert.False(Hit(box, quarter, diagonal, quarter));

            // A long bar misses the box above it; turned upright about its centre it hits it.
            // Turned 45° (clockwise on the screen, y down) it runs down to the right through
            // the box at (70, 70); turned the other way it misses that box.
            Rectangle bar = new Rectangle(0, 45, 100, 10), above = new Rectangle(45, 0, 10, 10);
            // The bar spans y 45..55 and the box y 0..10, a gap of 35.
            Assert.False(Hit(bar, 0, above, 0));
            // Turned upright about its centre (50,50), the bar spans x 45..55 and y 0..100, which
            // covers the box.
            Assert.True(Hit(bar, MathHelper.PiOver2, above, 0));
            Assert.True(Hit(bar, quarter, new Rectangle(65, 65, 10, 10), 0));
            // Turned the other way, its axis passes 28 from (70,70), more than its half-width of 5
            // plus the box's half-diagonal of 7.1.
            Assert.False(Hit(bar, -quarter, new Rectangle(65, 65, 10, 10), 0));
        }

        [Fact]
        public void GroundTilesThatLeaveTheBottomGoBackAboveTheTopmostTile()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                Background[] ground = Private<Background[]>(gameplay, "backgrounds");
                int screenHeight = gameplay.viewportRect.Height;

                // Twice round: each tile in turn reaches the bottom of the screen (all tiles
                // moved together, as MoveBacks moves them), and the game's scroll carries it past.
                for (int turn = 0; turn < 2 * GameplayScreen.MAXBACK; turn++)
                {
                    // turn % MAXBACK takes the tiles in index order, the order they reach the
                    // bottom while each tile i+1 sits above tile i.
                    int bottom = turn % GameplayScreen.MAXBACK;
                    // Puts this tile's Y at the screen height. Every tile moves by the same
                    // amount, so their spacing is kept.
                    float shift = screenHeight - ground[bottom].Position.Y;
                    foreach (Background tile in ground)
                        tile.Position.Y += shift;

                    // Up to 10 frames for the scroll to carry the tile past the bottom and wrap
                    // it. The loop stops as soon as its Y goes negative.
                    for (int frame = 0; frame < 10 && ground[bottom].Position.Y >= 0; frame++)
                        game.Frame();

                    // Each tile sits right on top of the one before it, the wrapped one on top of all.
                    Assert.True(ground[bottom].Position.Y < 0, "tile q" + bottom + " never wrapped round");
                    for (int i = 0; i < GameplayScreen.MAXBACK; i++)
                    {
                        // The wrapped tile is now above all the others, so the tile after it is
                        // the lowest and not above it; that pair is skipped.
                        if (i == bottom)
                            continue;

                        Background next = ground[(i + 1) % GameplayScreen.MAXBACK];
                        // Each tile must sit exactly one tile height above the one before it,
                        // within 0.05.
                        Assert.Equal(ground[i].Position.Y - ground[i].Size.Height, next.Position.Y, 0.05);
                    }
                }
            }
        }

        [Fact]
        public void BulletThatHitsAnEnemyKillsItAndRaisesScoreAndMultiplier()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                ref NewPlayer player = ref Private<NewPlayer[]>(gameplay, "players")[0];
                ref Enemy enemy = ref gameplay.enemies[0];
                Bullet bullet = AimBulletAtEnemy(gameplay);

                // The third kill in a row raises the multiplier to 2, which this kill's points use.
                player.killStreak = 2;
                int score = player.score, kills = player.kills;
                game.Frame();

                Assert.False(enemy.alive);
                Assert.False(bullet.alive);
                Assert.Equal(kills + 1, player.kills);
                Assert.Equal(2, player.scoreMultiplier);
                // 1 for the hit, then difficulty (one player) x 5 + (5 + difficulty setting x 5) x multiplier.
                Assert.Equal(score + 1 + 5 + (5 + GlobalClass.GameDifficultySetting * 5) * 2, player.score);
            }
        }

        [Fact]
        public void BombThatFallsOnABuildingDestroysIt()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                ref NewPlayer player = ref Private<NewPlayer[]>(gameplay, "players")[0];

                ref Enemy struck = ref gameplay.buildings[1];
                ref Enemy spared = ref gameplay.buildings[2];
                struck.alive = spared.alive = true;
                struck.position = new Vector2(300, 200);
                // Far from the bomb at (300, 200), so only the struck building may fall.
                spared.position = new Vector2(1000, 200);

                Bomb bomb = player.bombs[0];
                bomb.alive = true;
                bomb.position = struck.position;
                // At zero velocity, the bomb stays on the building throughout the update.
                bomb.velocity = Vector2.Zero;
                int score = player.score, kills = player.kills;
                game.Frame();

                Assert.True(struck.wasKilled);
                Assert.False(spared.wasKilled);
                Assert.False(bomb.alive);
                Assert.Equal(kills + 1, player.kills);
                Assert.True(player.score > score);
            }
        }

        [Fact]
        public void FlyingOverAPowerupAppliesItInPlaceOfTheLastOne()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                ref NewPlayer player = ref Private<NewPlayer[]>(gameplay, "players")[0];
                Powerups[] powerups = Private<Powerups[]>(gameplay, "powerup");

                // A power-up is drawn about its centre: one drawn just clear of the plane stays.
                int apart = (player.width + powerups[1].width) / 2 + 4;
                powerups[1].alive = true;
                powerups[1].position = player.position - new Vector2(apart, 0);
                game.Frame();
                Assert.True(powerups[1].alive);
                powerups[1].alive = false;

                // Power-up 0: the heavier calibre.
                powerups[0].alive = true;
                powerups[0].position = player.position;
                game.Frame();
                Assert.False(powerups[0].alive);
                Assert.Equal(0, player.playerPower);
                // damage is read only after one more frame than the pickup.
                game.Frame();
                Assert.Equal(3, player.damage);

                // Power-up 5, the scatter shot, takes the calibre's place.
                powerups[5].alive = true;
                powerups[5].position = player.position;
                game.Frame();
                game.Frame();
                Assert.False(powerups[5].alive);
                Assert.Equal(5, player.playerPower);
                Assert.True(player.scatterShot);
                // The scatter shot puts damage back to 1, replacing the heavier calibre's 3.
                Assert.Equal(1, player.damage);
            }
        }

        [Fact]
        public void FighterPastItsBreakPointKeepsBreakingAway()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);

                // A fighter of a group, far from the player, flying on past its break point.
                ref Enemy fighter = ref gameplay.enemies[1];
                fighter.alive = true;
                fighter.health = 10;
                fighter.theAIState = Enemy.AIState.Normal;
                fighter.position = new Vector2(100, -300);
                fighter.velocity = new Vector2(0, 1);
                // Already one tick past its break point when the AI first runs.
                fighter.timer = fighter.breakPoint + 1;
                fighter.isBreak = fighter.isChasing = fighter.isChase = false;
                fighter.focus = -1;

                // The same fixed 1/60 s step for each call, independent of the harness's frames.
                GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.0 / 60));
                // isBreak must hold on each of three calls, not just after the first.
                for (int i = 0; i < 3; i++)
                {
                    fighter.EnemyAI(Private<NewPlayer[]>(gameplay, "players"), gameplay.bomber, gameplay.supplyPlane,
                        frame, Private<Background[]>(gameplay, "backgrounds"));
                    Assert.True(fighter.isBreak);
                }
            }
        }

        [Fact]
        public void HoldingTheTriggerKeepsTheGunSoundGoingUntilItIsLetGo()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                ref NewPlayer player = ref Private<NewPlayer[]>(gameplay, "players")[0];

                // F is pad one's right trigger on the keyboard gamepad stand-in.
                game.Hold(Keys.F);
                for (int i = 0; i < 6; i++)
                {
                    game.Frame();
                    Assert.False(player.myCue.IsPaused);
                }
                Assert.Contains(player.bullets, bullet => bullet.alive);

                game.Release(Keys.F);
                game.Frames(3);
                // Either paused or stopped counts as silent.
                Assert.True(player.myCue.IsPaused || !player.myCue.IsPlaying);
            }
        }

        [Fact]
        public void PlayerShotDownOnTheLastLifeEndsTheGame()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                ref NewPlayer player = ref Private<NewPlayer[]>(gameplay, "players")[0];

                // An enemy bullet finds the player on the last life with the last point of armour.
                player.livesLeft = 1;
                // A single point of armour and the last life, so one bullet ends the game.
                player.health = 1;
                ref Enemy enemy = ref gameplay.enemies[0];
                enemy.alive = true;
                enemy.position = new Vector2(200, 100);
                enemy.bullets[0].alive = true;
                enemy.bullets[0].position = player.position;
                // Placed on the player and moving 1 pixel a tick, so it is still there when the
                // update checks for hits.
                enemy.bullets[0].velocity = new Vector2(0, 1);
                // No records saved yet; the harness's fresh save folder ensures this.
                Assert.False(GlobalSave.SaveDevice.FileExists(GlobalSave.containerName, GlobalSave.fileName_options));
                game.Frame();
                Assert.True(player.killed);

                // The plane falls, the life is gone, and the game is over.
                game.RunUntilTop<GameOverScreen>(600);
                Assert.Equal(0, player.livesLeft);
                Assert.False(player.alive);
                Assert.True(player.isGameOver);
                // GameOver saved the records on its way out.
                Assert.True(GlobalSave.SaveDevice.FileExists(GlobalSave.containerName, GlobalSave.fileName_options));

                game.Frames(60);
                // After 60 more frames, the game-over screen is the only one left.
                Assert.Equal(new[] { typeof(GameOverScreen) }, game.Screens.Select(screen => screen.GetType()));
            }
        }

        [Fact]
        public void ResumeOnThePauseMenuLetsTheGameRunAgain()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);

                game.Press(Keys.Escape);
                game.RunUntilTop<PauseMenuScreen>();
                Assert.True(GlobalClass.IsMenuOpen);
                double paused = gameplay.levelTimer;
                game.Frames(10);
                // While the pause menu is open, levelTimer must not move at all.
                Assert.Equal(paused, gameplay.levelTimer);

                // Records, Resume, Quit: down to Resume.
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                game.RunUntilTop<GameplayScreen>();
                Assert.DoesNotContain(game.Screens, screen => screen is PauseMenuScreen);
                Assert.False(GlobalClass.IsMenuOpen);

                double resumed = gameplay.levelTimer;
                game.Frames(10);
                Assert.True(gameplay.levelTimer > resumed);
            }
        }

        [Fact]
        public void QuitOnThePauseMenuAsksThenSavesTheScoreAndOpensTheMainMenu()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                AimBulletAtEnemy(gameplay);
                // One kill gives a score above 0, so the saved high score can be told apart.
                game.Frame();
                int score = Private<NewPlayer[]>(gameplay, "players")[0].score;
                Assert.True(score > 0);

                game.Press(Keys.Escape);
                game.RunUntilTop<PauseMenuScreen>();

                // Records, Resume, Quit: up from Records wraps round to Quit.
                game.Press(Keys.Up);
                game.Press(Keys.Enter);
                game.RunUntilTop<MessageBoxScreen>();
                // Escape cancels the confirmation, and cancelling saves nothing.
                game.Press(Keys.Escape);
                game.RunUntilTop<PauseMenuScreen>();
                Assert.False(GlobalSave.SaveDevice.FileExists(GlobalSave.containerName, GlobalSave.fileName_options));

                // Quit is still selected after the cancel.
                game.Press(Keys.Enter);
                game.RunUntilTop<MessageBoxScreen>();
                game.Press(Keys.Enter);
                game.RunUntilTop<MainMenuScreen>(600);
                Assert.DoesNotContain(game.Screens, screen => screen is GameplayScreen);
                Assert.False(GlobalClass.IsGameStarted);

                // Clearing Data makes Load read the saved file, not the values still in memory.
                GlobalClass.Data = null;
                GameStateManagement.SaveGame.Load();
                Assert.Equal(score, GlobalClass.Data.HighScore);
            }
        }

        [Fact]
        public void PadTwosAJoinsPlayerTwoInThePlaneChosen()
        {
            using (GameHarness game = new GameHarness())
            {
                GameplayScreen gameplay = StartLevelOne(game);
                ref NewPlayer playerTwo = ref Private<NewPlayer[]>(gameplay, "players")[1];
                Assert.False(playerTwo.alive);

                // The keyboard gamepad stand-in: N is pad two's A, K pushes its stick down.
                game.Press(Keys.N);
                PlaneSelectScreen planes = game.RunUntilTop<PlaneSelectScreen>();
                Assert.Equal(PlayerIndex.Two, planes.ControllingPlayer);

                // The stick pushed down moves the selection to the second plane, number 1.
                game.Press(Keys.K);
                game.Press(Keys.N);
                game.RunUntilTop<GameplayScreen>();
                // One frame more for the join to reach player two.
                game.Frame();

                Assert.Equal(1, GlobalClass.PTwoPlaneNumber);
                Assert.True(playerTwo.alive);
                Assert.Equal(Private<Planes[]>(gameplay, "planes")[1].playerPlane, playerTwo.playerPlane);
                // Player one's plane choice is left at 0.
                Assert.Equal(0, GlobalClass.POnePlaneNumber);
            }
        }
    }
}
