/*
 * Drives the menus with key presses on a real game and checks the GlobalClass flags and screen
 * stack each step leaves. OpenMainMenu is the shared way in, also used by the gameplay tests. The
 * tests rely on the main menu's item order: Enter on the first item opens difficulty then plane
 * selection, one Down reaches Options, two reach Credits, and Up from the first wraps round to
 * Exit.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AlliedAssaultSquadron.Tests
{
    [Collection("Game")]
    public class MenuFlowTests
    {
        /// <summary>
        /// Walks from the splash through the title and the save warning to the main menu.
        /// </summary>
        internal static MainMenuScreen OpenMainMenu(GameHarness game)
        {
            // Waits up to 300 frames for the title; RunUntilTop throws with the screen list if it
            // never comes.
            game.RunUntilTop<TitleScreen>(300);
            game.Press(Keys.Enter);
            game.RunUntilTop<SaveWarningScreen>();
            game.Press(Keys.Enter);

            return game.RunUntilTop<MainMenuScreen>();
        }

        [Fact]
        public void StartOnTheTitleLeadsToTheMainMenuWithTheSaveLoaded()
        {
            using (GameHarness game = new GameHarness())
            {
                // Set to One beforehand so the assert below shows that the way to the main menu
                // sets player four's index to Four.
                GlobalClass.PlayerFourIndex = PlayerIndex.One;

                OpenMainMenu(game);

                Assert.True(GlobalClass.Returned);
                // The harness starts each game with Data at null, so non-null Data shows the
                // records were loaded on the way.
                Assert.NotNull(GlobalClass.Data);
                Assert.Equal(PlayerIndex.One, GlobalClass.ControllingPlayer);
                Assert.Equal(PlayerIndex.Four, GlobalClass.PlayerFourIndex);
                // Splash, title and warning are all gone: only the background and the menu remain,
                // in that order.
                Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) },
                             game.Screens.Select(screen => screen.GetType()));
            }
        }

        [Fact]
        public void PlayDifficultyAndPlaneOpenLevelOne()
        {
            using (GameHarness game = new GameHarness())
            {
                OpenMainMenu(game);

                game.Press(Keys.Enter);
                game.RunUntilTop<DifficultySelectScreen>();
                Assert.True(GlobalClass.IsDifficultySelect);

                // One Down from the first difficulty picks the second, stored as setting 1.
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                game.RunUntilTop<PlaneSelectScreen>();
                Assert.False(GlobalClass.IsDifficultySelect);
                Assert.Equal(1, GlobalClass.GameDifficultySetting);

                // Two Downs from the first plane give the third, plane number 2.
                game.Press(Keys.Down);
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                game.RunUntilTop<LevelOneStartScreen>();

                Assert.Equal(2, GlobalClass.POnePlaneNumber);
                Assert.Equal(Level.levelOne, GlobalClass.CurrentLevel);
                Assert.True(GlobalClass.IsLevelOneStart);
            }
        }

        [Fact]
        public void SixthPlaneCannotBeChosenUntilUnlocked()
        {
            using (GameHarness game = new GameHarness())
            {
                OpenMainMenu(game);
                game.Press(Keys.Enter);
                game.RunUntilTop<DifficultySelectScreen>();
                game.Press(Keys.Enter);
                game.RunUntilTop<PlaneSelectScreen>();

                // Up from the first plane wraps round to the sixth.
                game.Press(Keys.Up);
                game.Press(Keys.Enter);
                // The plane screen still on top after forty frames, with plane 0 still set, shows
                // the locked choice did nothing.
                game.Frames(40);
                Assert.NotNull(game.Top<PlaneSelectScreen>());
                Assert.Equal(0, GlobalClass.POnePlaneNumber);

                game.Press(Keys.Escape);
                game.RunUntilTop<MainMenuScreen>();
                // Unlocking through the loaded save data, then going back through both selection
                // screens, makes the same Up and Enter choose plane 5.
                GlobalClass.Data.PlaneUnlocked = true;
                game.Press(Keys.Enter);
                game.RunUntilTop<DifficultySelectScreen>();
                game.Press(Keys.Enter);
                game.RunUntilTop<PlaneSelectScreen>();
                game.Press(Keys.Up);
                game.Press(Keys.Enter);
                game.RunUntilTop<LevelOneStartScreen>();

                Assert.Equal(5, GlobalClass.POnePlaneNumber);
            }
        }

        [Fact]
        public void OptionsTurnTheSoundOffAndOn()
        {
            using (GameHarness game = new GameHarness())
            {
                OpenMainMenu(game);
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                game.RunUntilTop<OptionsMenuScreen>();

                // The first option item toggles sound, checked through both the GlobalClass flag
                // and the intro music cue itself.
                game.Press(Keys.Enter);
                game.Frames(5);
                Assert.False(GlobalClass.IsSoundPlaying);
                Assert.False(GlobalClass.IntroMusicCue.IsPlaying);

                game.Press(Keys.Enter);
                game.Frames(5);
                Assert.True(GlobalClass.IsSoundPlaying);
                Assert.True(GlobalClass.IntroMusicCue.IsPlaying);
            }
        }

        [Fact]
        public void CreditsOpenOverTheMainMenuAndEscapeTakesThemAway()
        {
            using (GameHarness game = new GameHarness())
            {
                OpenMainMenu(game);
                game.Press(Keys.Down);
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                game.RunUntilTop<CreditsMenuScreen>();

                Assert.True(GlobalClass.IsCreditsSelect);
                // Credits sit over the main menu rather than replacing it, which lets Escape
                // return to it.
                Assert.IsType<MainMenuScreen>(game.Screens[game.Screens.Length - 2]);

                game.Press(Keys.Escape);
                game.RunUntilTop<MainMenuScreen>();
                game.Frame();
                Assert.False(GlobalClass.IsCreditsSelect);
            }
        }

        [Fact]
        public void ExitEndsTheGame()
        {
            using (GameHarness game = new GameHarness())
            {
                OpenMainMenu(game);

                // Up from Play wraps round to Exit.
                game.Press(Keys.Up);
                game.Press(Keys.Enter);
                game.Frames(2);

                // HasExited is set by the harness's Exiting handler, so this checks the game began
                // to exit within two frames.
                Assert.True(game.HasExited);
            }
        }
    }
}
