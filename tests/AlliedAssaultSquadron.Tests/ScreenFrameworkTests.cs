/*
 * Drives the screen framework through a GameHarness by pressing keys and stepping frames, then
 * checks which screens stay on the stack and in what state. The tests cover menu navigation and
 * cancel, a popup versus a full screen over the menu, LoadingScreen clearing the stack, and the
 * MessageBoxScreen events.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AlliedAssaultSquadron.Tests
{
    [Collection("Game")]
    public class ScreenFrameworkTests
    {
        [Fact]
        public void MenuMovesWrapsSelectsAndCancels()
        {
            using (GameHarness game = new GameHarness())
            {
                game.Show(null, new BackgroundScreen(), new MainMenuScreen(game.BlankTextures()));
                game.RunUntilTop<MainMenuScreen>();

                // Five steps down through four entries lands on the second: Options.
                for (int i = 0; i < 5; i++)
                    game.Press(Keys.Down);
                // Enter selects the highlighted entry, and the options menu then comes to the top.
                game.Press(Keys.Enter);

                game.RunUntilTop<OptionsMenuScreen>();
                Assert.True(GlobalClass.IsOptionsSelect);

                // This flag is set by hand so that the check below proves cancelling the options
                // menu clears it.
                GlobalClass.IsMenuOpen = true;
                game.Press(Keys.Escape);
                game.RunUntilTop<MainMenuScreen>();

                // Escape must remove the options menu from the stack, not just leave it under the
                // main menu.
                Assert.DoesNotContain(game.Screens, screen => screen is OptionsMenuScreen);
                Assert.False(GlobalClass.IsMenuOpen);
                Assert.False(GlobalClass.IsOptionsSelect);
            }
        }

        [Fact]
        public void CoveredScreenTransitionsOffButAPopupDoesNotCover()
        {
            using (GameHarness game = new GameHarness())
            {
                game.Show(null, new MainMenuScreen(game.BlankTextures()));
                MainMenuScreen menu = game.RunUntilTop<MainMenuScreen>();

                // The message box is a popup, so the menu under it stays Active instead of
                // transitioning off.
                game.ScreenManager.AddScreen(new MessageBoxScreen("Popup", false), null);
                game.Frames(60);
                Assert.Equal(ScreenState.Active, menu.ScreenState);

                // Enter closes the popup before the credits screen goes on top.
                game.Press(Keys.Enter);
                game.ScreenManager.AddScreen(new CreditsMenuScreen(), null);
                game.Frames(60);
                Assert.Equal(ScreenState.Hidden, menu.ScreenState);
                // An alpha of zero means the transition off has fully finished.
                Assert.Equal(0, menu.TransitionAlpha);
            }
        }

        [Fact]
        public void LoadingScreenReplacesEveryScreen()
        {
            using (GameHarness game = new GameHarness())
            {
                game.Show(null, new MainMenuScreen(game.BlankTextures()));
                game.RunUntilTop<MainMenuScreen>();
                // This puts a second screen on the stack, so the load must remove more than the
                // one on top.
                game.ScreenManager.AddScreen(new CreditsMenuScreen(), null);

                LoadingScreen.Load(game.ScreenManager, false, null, new BackgroundScreen(), new MessageBoxScreen("Next", false));
                game.RunUntilTop<MessageBoxScreen>();

                // Only the screens handed to Load remain, in the order they were given.
                Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MessageBoxScreen) },
                             game.Screens.Select(screen => screen.GetType()));
            }
        }

        [Fact]
        public void MessageBoxRaisesAcceptedOrCancelledAndCloses()
        {
            using (GameHarness game = new GameHarness())
            {
                int accepted = 0, cancelled = 0;

                // Each key gets a fresh box, while the counters run across both passes.
                foreach (Keys key in new[] { Keys.Enter, Keys.Escape })
                {
                    MessageBoxScreen box = new MessageBoxScreen("Sure?", true);
                    box.Accepted += (sender, e) => accepted++;
                    box.Cancelled += (sender, e) => cancelled++;

                    game.Show(null, box);
                    game.RunUntilTop<MessageBoxScreen>();
                    game.Press(key);
                    // These frames let the box close and leave the stack before the check.
                    game.Frames(30);

                    Assert.DoesNotContain(box, game.Screens);
                }

                // One of each shows that Enter raised only Accepted and Escape raised only
                // Cancelled.
                Assert.Equal(1, accepted);
                Assert.Equal(1, cancelled);
            }
        }
    }
}
