// Stands in for EasyStorage, the save-game library the game used on the Xbox 360:
// the callback through which the game reads or writes one of its save files.
using System.IO;

namespace EasyStorage
{
    /// <summary>
    /// Reads from or writes to the stream of an open save file. The stream is
    /// closed by the save device once the action returns.
    /// </summary>
    /// <param name="stream">The open save file.</param>
    public delegate void FileAction(Stream stream);
}
