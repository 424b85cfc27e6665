/*
 * Checks the save round trip against the shared static GlobalClass state. After the main menu
 * opens with no save file, the defaults are in place. A record written with SaveGame.Save and read
 * back with SaveGame.Load must then match field for field.
 */
using GameStateManagement;
using Xunit;

namespace AlliedAssaultSquadron.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one at a time, which keeps them from racing on the
    /// static GlobalClass fields.
    /// </summary>
    [Collection("Game")]
    public class SaveTests
    {
        [Fact]
        public void FirstStartGivesTheDefaultsAndASavedRecordIsReadBack()
        {
            using (GameHarness game = new GameHarness())
            {
                // The save warning picks the device and loads: there is no save file yet.
                MenuFlowTests.OpenMainMenu(game);

                Assert.True(GlobalClass.Returned);
                Assert.Equal("Player 1", GlobalClass.Data.Gamertag);
                Assert.Equal(0, GlobalClass.Data.HighScore);
                Assert.False(GlobalClass.Data.PlaneUnlocked);

                SaveGame.Save(new SaveGameData
                {
                    Gamertag = "Ace", HighScore = 4200, P2HighScore = 300, P3HighScore = 20, P4HighScore = 1,
                    LargestKillStreak = 12, TotalEnemiesKilled = 250, Rank = 5, PlaneUnlocked = true
                });

                // Clearing both first means the asserts below can only pass if Load sets them
                // again.
                GlobalClass.Data = null;
                GlobalClass.Returned = false;
                SaveGame.Load();

                SaveGameData loaded = GlobalClass.Data;
                Assert.True(GlobalClass.Returned);
                // Comparing two arrays checks every field in one assert.
                Assert.Equal(new object[] { "Ace", 4200, 300, 20, 1, 12, 250, 5, true },
                             new object[] { loaded.Gamertag, loaded.HighScore, loaded.P2HighScore, loaded.P3HighScore,
                                            loaded.P4HighScore, loaded.LargestKillStreak, loaded.TotalEnemiesKilled,
                                            loaded.Rank, loaded.PlaneUnlocked });
            }
        }
    }
}
