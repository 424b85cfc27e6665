/*
 * Plays each level from its start screen through its end, and checks that restarting from game
 * over opens the level being played, on a real game run by GameHarness. The first theory builds a
 * start screen by reflection, enters gameplay, marks the boss defeated and advances the end timer,
 * then presses Enter on the end screen; the second sets CurrentLevel itself and opens a
 * GameOverScreen with no players.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AlliedAssaultSquadron.Tests
{
    [Collection("Game")]
    public class LevelFlowTests
    {
        /// <summary>
        /// Ordered by level number, so a level n test finds its own screen at n - 1 and the next
        /// level's at n; level 3 moves on to StartScreens[3], LevelFourStartScreen.
        /// </summary>
        static readonly Type[] StartScreens =
        {
            typeof(LevelOneStartScreen), typeof(LevelTwoStartScreen), typeof(LevelThreeStartScreen),
            typeof(LevelFourStartScreen), typeof(LevelFiveStartScreen), typeof(LevelSixStartScreen),
        };

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        public void StartScreenPlaysItsLevelAndTheBeatenBossLeadsOn(int level)
        {
            using (GameHarness game = new GameHarness())
            {
                Texture2D[] textures = game.BlankTextures();
                // The array is wrapped in an object[] so Activator passes it as the constructor's
                // one argument instead of spreading its 35 textures as separate arguments.
                GameScreen start = (GameScreen)Activator.CreateInstance(StartScreens[level - 1], new object[] { textures });

                game.Show(null, new BackgroundScreen(), start);
                game.RunUntilTop(start.GetType());
                game.Press(Keys.Enter);

                GameplayScreen gameplay = game.RunUntilTop<GameplayScreen>(600);
                // Level values count from zero here, so level 4 expects (Level)3.
                Assert.Equal((Level)(level - 1), GlobalClass.CurrentLevel);
                Assert.False(GlobalClass.IsMenuOpen);

                // Each of the boss's turrets stands at its own place (level five's boss shows none).
                if (level != 5)
                    Assert.Equal(gameplay.theBoss.Turrets.Length,
                                 gameplay.theBoss.Turrets.Select(turret => turret.position).Distinct().Count());

                // The boss is beaten and the players' fly-out is over.
                gameplay.theBoss.isDefeated = true;
                gameplay.endLevelPlayerAnimationTimer = 16;
                // Every level, whichever it is, is expected to end on LevelOneEndScreen.
                game.RunUntilTop<LevelOneEndScreen>();
                Assert.True(GlobalClass.IsLevelEnd);

                game.Press(Keys.Enter);

                // Levels one to five lead to the next start screen; level six returns to the main
                // menu with the game no longer started.
                if (level < 6)
                {
                    game.RunUntilTop(StartScreens[level]);
                    Assert.Equal((Level)level, GlobalClass.CurrentLevel);
                }
                else
                {
                    game.RunUntilTop<MainMenuScreen>();
                    Assert.False(GlobalClass.IsGameStarted);
                }

                Assert.False(GlobalClass.IsLevelEnd);
                Assert.Contains(game.Screens, screen => screen is BackgroundScreen);
            }
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(6)]
        public void GameOverRestartOpensTheStartScreenOfTheLevelBeingPlayed(int level)
        {
            using (GameHarness game = new GameHarness())
            {
                GlobalClass.CurrentLevel = (Level)(level - 1);

                GameOverScreen gameOver = new GameOverScreen(game.Game.Services, game.BlankTextures(), new NewPlayer[0],
                    game.ScreenManager.SpriteBatch, new Rectangle(0, 0, 1280, 720), new GameTime());
                game.Show(PlayerIndex.One, gameOver);
                game.RunUntilTop<GameOverScreen>();

                // The first Enter brings up a message box and the second accepts it.
                game.Press(Keys.Enter);
                game.RunUntilTop<MessageBoxScreen>();
                game.Press(Keys.Enter);

                game.RunUntilTop(StartScreens[level - 1]);
                Assert.Equal((Level)(level - 1), GlobalClass.CurrentLevel);
            }
        }
    }
}
