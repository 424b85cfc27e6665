using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using EasyStorage;
using AlliedAssaultSquadron;

namespace GameStateManagement
{
    /// <summary>
    /// Static holder: loadData starts with defaults and Load overwrites it field by field from the
    /// save file.
    /// </summary>
    internal class SaveGame
    {
        // Loaded data
        public static SaveGameData loadData = new SaveGameData() { Gamertag = "Player 1", 
            HighScore = 0, P2HighScore = 0, P3HighScore = 0, P4HighScore = 0, LargestKillStreak = 0, TotalEnemiesKilled = 0, Rank = 0, PlaneUnlocked = false };

        /// <summary>
        /// Loads player-specific data from a memory unit. The data is assigned to the loadData variable.
        /// </summary>
        public static void Load()
        {
            // File already exists
            if (GlobalSave.SaveDevice.FileExists(GlobalSave.containerName, GlobalSave.fileName_options))
            {
                // Load runs only when the file exists; otherwise the defaults above are published
                // unchanged.
                GlobalSave.SaveDevice.Load(GlobalSave.containerName, GlobalSave.fileName_options, 
                    delegate(Stream stream)
                    {
                        // Import the contents of our custom file, where each attribute is one line;
                        // a short or damaged file leaves the attributes it lacks as they were
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            // ReadLine returns null past the end of the file, so a missing line
                            // throws ArgumentNullException from Parse, and a non-numeric line
                            // throws FormatException. Fields read before the failure keep their
                            // new values.
                            try
                            {
                                // Read order must match the write order in Save exactly.
                                loadData.Gamertag = sr.ReadLine();              // Line 0
                                loadData.HighScore = int.Parse(sr.ReadLine());  // Line 1
                                loadData.P2HighScore = int.Parse(sr.ReadLine());  // Line 2
                                loadData.P3HighScore = int.Parse(sr.ReadLine());  // Line 3
                                loadData.P4HighScore = int.Parse(sr.ReadLine());  // Line 4
                                loadData.LargestKillStreak = int.Parse(sr.ReadLine());     // Line 5
                                loadData.TotalEnemiesKilled = int.Parse(sr.ReadLine());     // Line 6
                                loadData.Rank = int.Parse(sr.ReadLine());     // Line 7
                                // Save writes bools as "True" or "False", which bool.Parse
                                // accepts.
                                loadData.PlaneUnlocked = bool.Parse(sr.ReadLine());     // Line 8
                            }
                            catch (FormatException) { }
                            catch (ArgumentNullException) { }
                        }
                    }
                );
            }

            // Runs whether or not a file was found, so callers always receive loadData.
            GlobalClass.Data = loadData;
            GlobalClass.Returned = true;
        }


        /// <summary>
        /// Saves player-specific data to a memory unit
        /// </summary>
        /// <param name="data">The data to save</param>
        public static void Save(SaveGameData data)
        {
            // When the device is not ready, nothing is written and no error is raised.
            if (GlobalSave.SaveDevice.IsReady)
            {
                GlobalSave.SaveDevice.SaveAsync(GlobalSave.containerName, GlobalSave.fileName_options, 
                    delegate(Stream stream)
                    {
                        // Output the data, one line for each attribute
                        using (StreamWriter sw = new StreamWriter(stream))
                        {
                            // Write order must match the read order in Load; a reordered line
                            // shifts every later field.
                            sw.WriteLine(data.Gamertag);              // Line 0
                            sw.WriteLine(data.HighScore);             // Line 1
                            sw.WriteLine(data.P2HighScore);             // Line 2
                            sw.WriteLine(data.P3HighScore);             // Line 3
                            sw.WriteLine(data.P4HighScore);             // Line 4
                            sw.WriteLine(data.LargestKillStreak);     // Line 5
                            sw.WriteLine(data.TotalEnemiesKilled);     // Line 6
                            sw.WriteLine(data.Rank);     // Line 7
                            sw.WriteLine(data.PlaneUnlocked);     // Line 8
                        }
                    }
                );
            }
        }
    }
}
