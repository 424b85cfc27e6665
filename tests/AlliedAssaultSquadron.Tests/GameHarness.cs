using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AlliedAssaultSquadron;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AlliedAssaultSquadron.Tests
{
    /// <summary>
    /// The tests that run the game share one graphics device at a time.
    /// </summary>
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection
    {
    }

    /// <summary>
    /// Runs the real game headless, a frame at a time, and types keys into it
    /// through SDL's event queue as a keyboard would.
    /// </summary>
    internal sealed class GameHarness : IDisposable
    {
        public readonly AlliedAssaultSquadronGame Game;

        public bool HasExited;

        public GameHarness()
        {
            // Saves go to a folder of the test run's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME",
                Path.Combine(Path.GetTempPath(), "aas-tests-" + Guid.NewGuid().ToString("N")));

            // Each harness also gets a new GUID folder, so no test sees an earlier test's saves;
            // the tests that first check that no options file exists rely on this.
            GlobalClass.resetGlobalClass();
            GlobalClass.Data = null;
            GlobalClass.CurrentLevel = Level.levelOne;
            GlobalSave.SaveDevice = null;
            // Supplies a gamertag up front, as no player can ever be signed in.
            GameStateManagement.SaveGame.loadData = new GameStateManagement.SaveGameData { Gamertag = "Player 1" };

            // Disposing a game shuts the sound system down for good; open it again
            // for this one, as a new process would, without the old game's sounds.
            FieldInfo soundState = typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic);
            // These private sound-library fields are found by name; if one is renamed, GetField
            // returns null and this line throws.
            soundState.SetValue(null, Enum.ToObject(soundState.FieldType, 0));
            SoundEffect.Initialize();
            Type soundPool = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
            foreach (string sounds in new[] { "_playingInstances", "_pooledInstances" })
                ((IList)soundPool.GetField(sounds, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();

            Game = new AlliedAssaultSquadronGame();
            Game.Exiting += (sender, e) => HasExited = true;
            // This first tick runs before pumpEvents is set, so Frame cannot be used until the
            // constructor has finished.
            Game.RunOneFrame();

            // RunOneFrame ticks the game without reading SDL's events; the game's own
            // loop reads them before every tick, and so does Frame.
            object platform = typeof(Microsoft.Xna.Framework.Game)
                .GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game);
            MethodInfo pump = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.Instance | BindingFlags.NonPublic);
            pumpEvents = () => pump.Invoke(platform, null);
        }

        readonly Action pumpEvents;

        /// <summary>
        /// One turn of the game's loop: SDL's events, then a tick.
        /// </summary>
        public void Frame()
        {
            pumpEvents();
            Game.RunOneFrame();
        }

        public ScreenManager ScreenManager
        {
            // Single throws unless the game holds exactly one ScreenManager.
            get { return Game.Components.OfType<ScreenManager>().Single(); }
        }

        public GameScreen[] Screens
        {
            get { return ScreenManager.GetScreens(); }
        }

        public T Top<T>() where T : GameScreen
        {
            // The last screen is the topmost. Gives null when there are no screens or the top one
            // is of another type.
            return Screens.LastOrDefault() as T;
        }

        /// <summary>
        /// Takes the splash off and brings the screens on through the loading screen.
        /// </summary>
        public void Show(PlayerIndex? controllingPlayer, params GameScreen[] screens)
        {
            foreach (GameScreen screen in Screens)
                ScreenManager.RemoveScreen(screen);

            LoadingScreen.Load(ScreenManager, false, controllingPlayer, screens);
        }

        /// <summary>
        /// Stands in for the title's menu textures where a test opens a menu itself.
        /// </summary>
        public Texture2D[] BlankTextures()
        {
            Texture2D blank = new Texture2D(Game.GraphicsDevice, 1, 1);

            // All 35 entries are the same 1×1 texture object.
            return Enumerable.Repeat(blank, 35).ToArray();
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        /// <summary>
        /// Runs frames until a screen of the type is on top and active; fails after maxFrames.
        /// </summary>
        public T RunUntilTop<T>(int maxFrames = 400) where T : GameScreen
        {
            return (T)RunUntilTop(typeof(T), maxFrames);
        }

        public GameScreen RunUntilTop(Type type, int maxFrames = 400)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                GameScreen top = Screens.LastOrDefault();

                // A screen that is still transitioning on or off does not count, however long it
                // stays on top.
                if (top != null && top.GetType() == type && top.ScreenState == ScreenState.Active)
                    return top;

                Frame();
            }

            // The failure lists every screen with its state, bottom to top.
            throw new Xunit.Sdk.XunitException(type.Name + " never came on top; screens: " +
                string.Join(", ", Screens.Select(s => s.GetType().Name + ":" + s.ScreenState)));
        }

        /// <summary>
        /// Presses and releases a key, one frame each.
        /// </summary>
        public void Press(Keys key)
        {
            // Down and up each get their own frame, so one tick sees the key held and the next
            // sees it released.
            PushKey(key, true);
            Frame();
            PushKey(key, false);
            Frame();
        }

        /// <summary>
        /// Holds a key down until Release.
        /// </summary>
        public void Hold(Keys key)
        {
            // Only queues the event; the game sees the key at the next Frame's pump.
            PushKey(key, true);
        }

        public void Release(Keys key)
        {
            PushKey(key, false);
        }

        public void Dispose()
        {
            Game.Dispose();
        }

        #region SDL keyboard events

        [DllImport("libSDL2-2.0.so.0", CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_PushEvent(byte[] sdlEvent);

        [DllImport("libSDL2-2.0.so.0", CallingConvention = CallingConvention.Cdecl)]
        static extern uint SDL_GetWindowID(IntPtr window);

        void PushKey(Keys key, bool down)
        {
            int scancode, keycode;

            // Only these keys are mapped and any other throws, so a test that types a new key
            // needs its SDL scancode and keycode added here.
            switch (key)
            {
                case Keys.Enter: scancode = 40; keycode = 13; break;
                case Keys.Escape: scancode = 41; keycode = 27; break;
                case Keys.Space: scancode = 44; keycode = 32; break;
                // SDL gives keys without a character the keycode scancode | 0x40000000: 81 gives
                // 0x40000051.
                case Keys.Down: scancode = 81; keycode = 0x40000051; break;
                case Keys.Up: scancode = 82; keycode = 0x40000052; break;
                // A letter's keycode is its lowercase character.
                case Keys.F: scancode = 9; keycode = 'f'; break;
                case Keys.K: scancode = 14; keycode = 'k'; break;
                case Keys.N: scancode = 17; keycode = 'n'; break;
                default: throw new ArgumentException("no SDL code for " + key);
            }

            // SDL_KeyboardEvent: type, timestamp, windowID, state, repeat, padding, keysym {scancode, sym, mod}
            byte[] sdlEvent = new byte[56];
            // 0x300 and 0x301 are SDL_KEYDOWN and SDL_KEYUP. The 56 bytes are the size of SDL's
            // event union. Fields left unset stay 0, including repeat and the modifier keys.
            BitConverter.GetBytes(down ? 0x300 : 0x301).CopyTo(sdlEvent, 0);
            // windowID sits at offset 8, after the 4-byte type and the 4-byte timestamp.
            BitConverter.GetBytes(SDL_GetWindowID(Game.Window.Handle)).CopyTo(sdlEvent, 8);
            sdlEvent[12] = (byte)(down ? 1 : 0);
            // The keysym starts at 16: scancode at 16, then the keycode at 20.
            BitConverter.GetBytes(scancode).CopyTo(sdlEvent, 16);
            BitConverter.GetBytes(keycode).CopyTo(sdlEvent, 20);

            if (SDL_PushEvent(sdlEvent) < 0)
                throw new InvalidOperationException("SDL refused the key event");
        }

        #endregion
    }
}
