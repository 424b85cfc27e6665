// Stands in for the Xbox 360 controllers the game is played with: every flight control reads a
// pad through GamePad.GetState. When no game controller is plugged in, two virtual controllers
// (players one and two) are attached to SDL, the library the game's framework reads pads
// through, and driven from the keyboard. None of these keys is one the menus read (arrows,
// Enter, Space, Escape, Backspace), so no key acts twice.
//
//   Action                                  Player one   Player two   Pad control
//   Fly (bank left/right, climb/dive)       W A S D      I J K L      left stick
//   Turn the aim left/right                 Q / E        U / O        right stick X
//   Fire                                    F            H            right trigger
//   Drop a bomb                             G            ;            left trigger
//   Fire; join ("press A"); menu select     R            N            A
//   Drop a bomb                             T            M            X
//   Menu back                               V            ,            B
//   Pause                                   Tab          P            Start
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Two keyboard-driven virtual game controllers, attached when no real one is connected.
    /// </summary>
    internal static class VirtualGamePad
    {
        #region SDL

        const string SdlLibrary = "libSDL2-2.0.so.0";
        const int GameControllerType = 1;
        const int AxisCount = 6, ButtonCount = 15;
        const int LeftX = 0, LeftY = 1, RightX = 2, LeftTrigger = 4, RightTrigger = 5;
        const int ButtonA = 0, ButtonB = 1, ButtonX = 2, ButtonStart = 6;

        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_NumJoysticks();
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_IsGameController(int deviceIndex);
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickIsVirtual(int deviceIndex);
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickInstanceID(IntPtr joystick);
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SDL_JoystickFromInstanceID(int instanceId);
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(SdlLibrary, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        #endregion

        #region Fields

        /// <summary>
        /// The keys of one pad, in the order of the table above.
        /// </summary>
        sealed class PadKeys
        {
            public Keys Up, Left, Down, Right, AimLeft, AimRight, Fire, Bomb, A, X, B, Start;
            public IntPtr Joystick;
            public int InstanceId;
        }

        static readonly PadKeys[] pads =
        {
            new PadKeys { Up = Keys.W, Left = Keys.A, Down = Keys.S, Right = Keys.D, AimLeft = Keys.Q, AimRight = Keys.E,
                          Fire = Keys.F, Bomb = Keys.G, A = Keys.R, X = Keys.T, B = Keys.V, Start = Keys.Tab },
            new PadKeys { Up = Keys.I, Left = Keys.J, Down = Keys.K, Right = Keys.L, AimLeft = Keys.U, AimRight = Keys.O,
                          Fire = Keys.H, Bomb = Keys.OemSemicolon, A = Keys.N, X = Keys.M, B = Keys.OemComma, Start = Keys.P },
        };

        #endregion

        #region Public Methods

        /// <summary>
        /// Attaches the two virtual pads, unless a real controller is connected, they are
        /// already attached, or SDL refuses them.
        /// </summary>
        public static void Attach()
        {
            if (IsOpen(pads[0]) || IsOpen(pads[1]) ||
                GamePad.GetState(PlayerIndex.One).IsConnected || RealControllerPresent())
            {
                return;
            }

            foreach (PadKeys pad in pads)
            {
                int deviceIndex = SDL_JoystickAttachVirtual(GameControllerType, AxisCount, ButtonCount, 0);
                pad.Joystick = deviceIndex < 0 ? IntPtr.Zero : SDL_JoystickOpen(deviceIndex);
                if (pad.Joystick == IntPtr.Zero)
                {
                    return;
                }
                pad.InstanceId = SDL_JoystickInstanceID(pad.Joystick);
            }
        }

        /// <summary>
        /// Sets the virtual pads' sticks, triggers and buttons from the keys held now.
        /// They show in GamePad.GetState from the next frame.
        /// </summary>
        public static void Update()
        {
            if (pads[0].Joystick == IntPtr.Zero)
            {
                return;
            }

            KeyboardState keys = Keyboard.GetState();
            foreach (PadKeys pad in pads)
            {
                if (!IsOpen(pad))
                {
                    continue;
                }

                short x = Direction(keys, pad.Left, pad.Right), y = Direction(keys, pad.Up, pad.Down);
                if (x != 0 && y != 0)
                {
                    // A real stick's round gate: a diagonal is not further out than a straight push.
                    x = (short)(x * 0.7071f);
                    y = (short)(y * 0.7071f);
                }
                SDL_JoystickSetVirtualAxis(pad.Joystick, LeftX, x);
                SDL_JoystickSetVirtualAxis(pad.Joystick, LeftY, y);   // SDL's +Y is down
                SDL_JoystickSetVirtualAxis(pad.Joystick, RightX, Direction(keys, pad.AimLeft, pad.AimRight));
                SDL_JoystickSetVirtualAxis(pad.Joystick, LeftTrigger, Trigger(keys, pad.Bomb));
                SDL_JoystickSetVirtualAxis(pad.Joystick, RightTrigger, Trigger(keys, pad.Fire));
                SDL_JoystickSetVirtualButton(pad.Joystick, ButtonA, Button(keys, pad.A));
                SDL_JoystickSetVirtualButton(pad.Joystick, ButtonB, Button(keys, pad.B));
                SDL_JoystickSetVirtualButton(pad.Joystick, ButtonX, Button(keys, pad.X));
                SDL_JoystickSetVirtualButton(pad.Joystick, ButtonStart, Button(keys, pad.Start));
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// True while the virtual pad is open in the running SDL (a new game
        /// after the old one shut SDL down has lost it).
        /// </summary>
        static bool IsOpen(PadKeys pad)
        {
            return pad.Joystick != IntPtr.Zero && SDL_JoystickFromInstanceID(pad.InstanceId) == pad.Joystick;
        }

        /// <summary>
        /// True when SDL knows a game controller that is not virtual, even if the
        /// framework has not reported it yet.
        /// </summary>
        static bool RealControllerPresent()
        {
            for (int i = 0; i < SDL_NumJoysticks(); i++)
            {
                if (SDL_IsGameController(i) != 0 && SDL_JoystickIsVirtual(i) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        static short Direction(KeyboardState keys, Keys negative, Keys positive)
        {
            // Each axis is only a full push, centre, or a full push the other way, where a real
            // stick passes every value in between; both keys held give 0.
            return (short)((keys.IsKeyDown(positive) ? short.MaxValue : 0) - (keys.IsKeyDown(negative) ? short.MaxValue : 0));
        }

        static short Trigger(KeyboardState keys, Keys key)
        {
            // A trigger is only fully pulled or fully at rest, where a real controller's trigger
            // is analogue.
            return keys.IsKeyDown(key) ? short.MaxValue : short.MinValue;
        }

        static byte Button(KeyboardState keys, Keys key)
        {
            return (byte)(keys.IsKeyDown(key) ? 1 : 0);
        }

        #endregion
    }
}
