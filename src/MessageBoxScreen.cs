/*
 * Shows a centred message popup over the dimmed screens beneath and reports the player's answer:
 * select raises Accepted, cancel raises Cancelled, and either one then closes the box. Callers
 * subscribe to those events before adding the screen, as the exit confirmation in the main menu
 * does. The optional usage text leaves blank space on two extra lines, where Draw places the A and
 * B button icons.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace PowerHour
{
    /// <summary>
    /// A popup message box screen, used to display "are you sure?"
    /// confirmation messages.
    /// </summary>
     class MessageBoxScreen : GameScreen
    {
        #region Fields

        string message;
        Texture2D gradientTexture;
        Texture2D abutton;
        Texture2D bbutton;

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion

        #region Initialization

        public MessageBoxScreen(string message)
            : this(message, true)
        { }

        public MessageBoxScreen(string message, bool includeUsageText)
        {
            if (includeUsageText)
            {
                // The leading spaces leave room to the left of "= OK" and "= Cancel" for the
                // button icons, which are drawn at a fixed offset from the text's top-left corner.
                this.message = message + "\n" +
                               "               = OK" + "\n" +
                               "               = Cancel";
            }
            else
            {
                this.message = message;
            }
            // Marked as a popup so it overlays the current screen instead of replacing it.
            IsPopup = true;
            TransitionOnTime  = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent MessageBoxScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            gradientTexture = content.Load<Texture2D>("gradient");
            abutton = content.Load<Texture2D>("small_face_a");
            bbutton = content.Load<Texture2D>("small_face_b");
            
        }

        #endregion

        #region Handle Input

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // ControllingPlayer limits who may answer; playerIndex reports which controller
            // actually answered and is passed on to the handler.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Handlers run before ExitScreen, so any screens they add, or a game exit they
                // start, happen while this box is still in the stack.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
                return;
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
                return;
            }
            else
            {
                return;
            }

        }

        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Dims what lies behind to two thirds of the transition alpha, so a fully on alpha of
            // 255 gives 170.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            // Centres the text: on a 1280x720 viewport, a 400x120 message starts at (440, 300).
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // Pads the backdrop by 32 pixels left and right and 16 above and below; in the same
            // example it starts at (408, 284) with size 464x152.
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - 32,
                                                          (int)textPosition.Y - 16,
                                                          (int)textSize.X + 64,
                                                          (int)textSize.Y + 32);

            // White carrying the transition alpha fades the backdrop and the text together.
            Color color = new Color(255, 255, 255, TransitionAlpha);

            spriteBatch.Begin();

            spriteBatch.Draw(gradientTexture, backgroundRectangle,color);
            spriteBatch.DrawString(font, message, textPosition,color);
            // The icons sit 140 pixels across and 40 and 90 pixels down from the text's corner,
            // beside the usage lines. They are drawn in plain white, so they do not fade.
            spriteBatch.Draw(abutton, new Vector2(textPosition.X + 140f, textPosition.Y + 40f), Color.White);
            spriteBatch.Draw(bbutton, new Vector2(textPosition.X + 140f, textPosition.Y + 90f), Color.White);
            spriteBatch.End();
        }
        #endregion

    }
}
