using System;

namespace AlliedAssaultSquadron
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the game.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            using (AlliedAssaultSquadronGame game = new AlliedAssaultSquadronGame())
            {
                game.Run();
            }
        }
    }
}
