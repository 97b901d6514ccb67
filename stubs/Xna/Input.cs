// Stand-in for XNA 3.1's input devices: the PC keyboard is player one's, fed by the game window's
// key events (and by tests, through the same Press and Release); no gamepad is connected.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The values are the Windows virtual-key codes, as in XNA.
    /// </summary>
    public enum Keys
    {
        Enter = 13,
        Escape = 27,
        Space = 32,
        Left = 37,
        Up = 38,
        Right = 39,
        Down = 40,
        A = 65,
        B = 66,
        Y = 89,
    }

    public enum Buttons
    {
        A,
        B,
        Y,
        Start,
        Back,
        DPadUp,
        DPadDown,
        LeftThumbstickUp,
        LeftThumbstickDown,
    }

    public struct KeyboardState
    {
        readonly Keys[] pressedKeys;

        internal KeyboardState(Keys[] pressedKeys)
        {
            this.pressedKeys = pressedKeys;
        }

        public bool IsKeyDown(Keys key)
        {
            return pressedKeys != null && System.Array.IndexOf(pressedKeys, key) >= 0;
        }
    }

    public static class Keyboard
    {
        static readonly List<Keys> pressedKeys = new List<Keys>();

        // Pressed since the last read, so that a key pressed and released between two frames
        // is still seen down once.
        static readonly List<Keys> newKeys = new List<Keys>();

        public static KeyboardState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One)
                return new KeyboardState();
            KeyboardState state = new KeyboardState(pressedKeys.Union(newKeys).ToArray());
            newKeys.Clear();
            return state;
        }

        public static void Press(Keys key)
        {
            if (!pressedKeys.Contains(key))
            {
                pressedKeys.Add(key);
                newKeys.Add(key);
            }
        }

        public static void Release(Keys key)
        {
            pressedKeys.Remove(key);
        }
    }

    public struct GamePadThumbSticks
    {
        public Vector2 Left
        {
            get { return Vector2.Zero; }
        }
    }

    /// <summary>
    /// The state of a gamepad that is not connected.
    /// </summary>
    public struct GamePadState
    {
        public bool IsConnected
        {
            get { return false; }
        }

        public GamePadThumbSticks ThumbSticks
        {
            get { return new GamePadThumbSticks(); }
        }

        public bool IsButtonDown(Buttons button)
        {
            return false;
        }
    }

    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return new GamePadState();
        }
    }
}
