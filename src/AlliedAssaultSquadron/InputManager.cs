/*
 * Tracks one player's gamepad, keeping this frame's and the previous frame's state so callers can
 * tell new presses from held buttons.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AlliedAssaultSquadron
{
    internal class InputManager
    {
        public GamePadState GamePadState { get; private set; }

        public GamePadState PrevGamePadState;

        public PlayerIndex PlayerIndex { get; private set; }

        public InputManager(PlayerIndex playerIndex)
        {
            this.PlayerIndex = playerIndex;
        }

        public void Update(GameTime gameTime)
        {
            // Copy before polling, or both states would match.
            this.PrevGamePadState = this.GamePadState;

            this.GamePadState = GamePad.GetState(PlayerIndex);
        }
    }
}
