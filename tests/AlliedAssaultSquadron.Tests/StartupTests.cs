/*
 * Checks startup: the game begins with the splash alone and its sound banks already loaded, then
 * the splash hands over to the title screen and is removed.
 */
using System.Linq;
using Xunit;

namespace AlliedAssaultSquadron.Tests
{
    [Collection("Game")]
    public class StartupTests
    {
        [Fact]
        public void SplashGivesWayToTheTitleWithTheSoundBanksLoaded()
        {
            using (GameHarness game = new GameHarness())
            {
                Assert.IsType<SplashScreen>(game.Screens.Single());
                Assert.NotNull(GlobalClass.SoundBank);
                Assert.NotNull(GlobalClass.IntroMusicCue);

                game.RunUntilTop<TitleScreen>(300);

                Assert.DoesNotContain(game.Screens, screen => screen is SplashScreen);
            }
        }
    }
}
