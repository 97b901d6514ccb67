/*
 * Shows a fixed setup image until the controlling player presses pause or B, then removes itself
 * at once with a click sound.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion


namespace PowerHour
{
    internal class SetUpMenuScreen : GameScreen
    {
        private Texture2D setup;
        private Texture2D website;
        public override void Draw(GameTime gameTime)
        {
            var backgroundposition = new Vector2(192, 108);
            int bpx = (int)backgroundposition.X;
            int bpy = (int)backgroundposition.Y;
            // Loaded through the game's shared ContentManager on every draw; the manager caches
            // assets by name, so repeat calls return the same textures.
            setup = ScreenManager.Game.Content.Load<Texture2D>("setup");
            website = ScreenManager.Game.Content.Load<Texture2D>("website");

            ScreenManager.SpriteBatch.Begin();
            // Same layout as the disclaimer: the small image at (467, 68) and the main image at
            // (192, 108).
            ScreenManager.SpriteBatch.Draw(website, new Vector2(bpx + 275, bpy - 40), Color.White);
            ScreenManager.SpriteBatch.Draw(setup, backgroundposition, Color.White);
            ScreenManager.SpriteBatch.End();
        }



        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            // For input tests we pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            if (input.IsPauseGame(ControllingPlayer) ||
                input.IsMenuB(ControllingPlayer))
            {
                PowerHourGame.mSound.Play(Sound.SoundFX.button);
                // Removed directly rather than through ExitScreen.
                ScreenManager.RemoveScreen(this);
            }
        }
    }
}
