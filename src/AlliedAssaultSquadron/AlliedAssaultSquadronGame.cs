#region File Description
//-----------------------------------------------------------------------------
// AlliedAssaultSquadronGame.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// The game: a 1280x720 window whose screens the screen manager runs,
    /// starting with the splash screen, and the XACT sound banks every
    /// screen plays its cues from.
    /// </summary>
    public class AlliedAssaultSquadronGame : Game
    {
        #region Fields

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        #endregion

        #region Initialization

        /// <summary>
        /// The main game constructor.
        /// </summary>
        public AlliedAssaultSquadronGame()
        {
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            // Create the screen manager component.
            screenManager = new ScreenManager(this);

            Components.Add(screenManager);

            // Activate the first screen.
            screenManager.AddScreen(new SplashScreen(), null);
        }

        /// <summary>
        /// Loads the sound banks and attaches the gamepad stand-in where no
        /// gamepad is connected.
        /// </summary>
        protected override void Initialize()
        {
            GlobalClass.AudioEngine = new AudioEngine(@"Content\Audio\AlliedAssaultSquadron.xgs");
            GlobalClass.WaveBank = new WaveBank(GlobalClass.AudioEngine, @"Content\Audio\AlliedAssaultSquadron.xwb");
            GlobalClass.SoundBank = new SoundBank(GlobalClass.AudioEngine, @"Content\Audio\AlliedAssaultSquadron.xsb");
            GlobalClass.IntroMusicCue = GlobalClass.SoundBank.GetCue("AASIntroMusic");

            VirtualGamePad.Attach();

            base.Initialize();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the sound engine and the screens.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            VirtualGamePad.Update();
            GlobalClass.AudioEngine.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            // The real drawing happens inside the screen manager component.
            base.Draw(gameTime);
        }

        #endregion
    }
}
