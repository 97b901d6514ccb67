#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
#endregion

namespace PowerHour
{
    /// <summary>
    /// The keyboard and gamepads of the four players, this frame and the last, and the menu
    /// actions read from them. Each action is a new press: down now and up on the frame before.
    /// The keyboard is player one's.
    /// </summary>
    class InputState
    {
        #region Fields

        public const int MaxInputs = 4;

        public readonly KeyboardState[] CurrentKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];

        KeyboardState[] lastKeyboardStates = new KeyboardState[MaxInputs];
        GamePadState[] lastGamePadStates = new GamePadState[MaxInputs];

        /// <summary>
        /// Whether each player's gamepad has ever been connected.
        /// </summary>
        public readonly bool[] GamePadWasConnected = new bool[MaxInputs];

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the devices; called once a frame, before the screens.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                lastKeyboardStates[i] = CurrentKeyboardStates[i];
                lastGamePadStates[i] = CurrentGamePadStates[i];

                CurrentKeyboardStates[i] = Keyboard.GetState((PlayerIndex)i);
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);

                if (CurrentGamePadStates[i].IsConnected)
                    GamePadWasConnected[i] = true;
            }
        }

        /// <summary>
        /// Enter or Space; A or Start. playerIndex tells whose press it was.
        /// </summary>
        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Escape; B or Back.
        /// </summary>
        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            return IsNewKeyPress(Keys.Up, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out _);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            return IsNewKeyPress(Keys.Down, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out _);
        }

        /// <summary>
        /// Escape; Start or Back.
        /// </summary>
        public bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out _);
        }

        /// <summary>
        /// The pad's button, or the key of the same letter.
        /// </summary>
        public bool IsMenuA(PlayerIndex? controllingPlayer)
        {
            return IsNewKeyPress(Keys.A, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out _);
        }

        public bool IsMenuB(PlayerIndex? controllingPlayer)
        {
            return IsNewKeyPress(Keys.B, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out _);
        }

        public bool IsMenuY(PlayerIndex? controllingPlayer)
        {
            return IsNewKeyPress(Keys.Y, controllingPlayer, out _) ||
                   IsNewButtonPress(Buttons.Y, controllingPlayer, out _);
        }

        #endregion

        #region Private Methods

        bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentKeyboardStates[i].IsKeyDown(key) && !lastKeyboardStates[i].IsKeyDown(key),
                              controllingPlayer, out playerIndex);
        }

        bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentGamePadStates[i].IsButtonDown(button) && !lastGamePadStates[i].IsButtonDown(button),
                              controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Asks the controlling player, or with none every player in turn, whether isNewPress.
        /// </summary>
        bool IsNewPress(Func<int, bool> isNewPress, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                playerIndex = (PlayerIndex)i;

                if ((controllingPlayer == null || controllingPlayer == playerIndex) && isNewPress(i))
                    return true;
            }

            playerIndex = PlayerIndex.One;
            return false;
        }

        #endregion
    }
}
