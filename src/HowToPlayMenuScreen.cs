/*
 * Shows a help page made of two images and closes itself when the controlling player presses pause
 * or the menu back input, playing the button sound first. Both textures are fetched from the
 * game's content manager on every Draw call. They are drawn in one sprite batch with the website
 * image first, so the help image covers it wherever the two overlap.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PowerHour
{
    class HowToPlayMenuScreen : GameScreen
    {
        /// <summary>
        /// Assigned in Draw each frame, not when the screen loads.
        /// </summary>
        Texture2D howtoplay;
        Texture2D website;

        //draw the how to play page
        public override void Draw(GameTime gameTime)
        {
            howtoplay = ScreenManager.Game.Content.Load<Texture2D>("howtoplay");
            website = ScreenManager.Game.Content.Load<Texture2D>("website");


            Vector2 position = new Vector2(192, 108);
            // The website image lands at (467, 68).
            int x = (int)position.X;
            int y = (int)position.Y;

            //draws the background and picture
            this.ScreenManager.SpriteBatch.Begin();
            this.ScreenManager.SpriteBatch.Draw(website, new Vector2(x + 275, y-40), Color.White);
            
            this.ScreenManager.SpriteBatch.Draw(howtoplay, position, Color.White);
            this.ScreenManager.SpriteBatch.End();
        }

        //handles the back button
        public override void HandleInput(InputState input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // Needs a controlling player: reading Value on an empty nullable throws
            // InvalidOperationException.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            bool gamePadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[playerIndex];

            if (input.IsPauseGame(ControllingPlayer) ||
                input.IsMenuB(ControllingPlayer))
            {
                PowerHourGame.mSound.Play(Sound.SoundFX.button);

                // Removing this screen reveals whatever screen lies beneath it.
                ScreenManager.RemoveScreen(this);
            }
        }


    }
}
