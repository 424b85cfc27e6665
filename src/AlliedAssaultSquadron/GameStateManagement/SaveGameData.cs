#region File Description
//-----------------------------------------------------------------------------
// SaveGameData.cs
//-----------------------------------------------------------------------------
#endregion

namespace GameStateManagement
{
    /// <summary>
    /// The records kept in the save file. SaveGame writes them one a line, in this order,
    /// and reads them back the same way.
    /// </summary>
    public class SaveGameData
    {
        #region Properties

        public string Gamertag { get; set; }
        public int HighScore { get; set; }
        public int P2HighScore { get; set; }
        public int P3HighScore { get; set; }
        public int P4HighScore { get; set; }
        public int LargestKillStreak { get; set; }
        public int TotalEnemiesKilled { get; set; }
        public int Rank { get; set; }
        public bool PlaneUnlocked { get; set; }

        #endregion
    }
}
