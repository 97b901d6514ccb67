/*
 * Shows a popup over the screen beneath it by dimming the backdrop and drawing the shared disc
 * texture held by GameplayScreen. Its one menu entry has blank text, and choosing it runs the base
 * menu's cancel handler.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PowerHour
{
    class DiscMenuScreen:MenuScreen
    {
        public DiscMenuScreen()
            : base("")
        {
            this.IsPopup = true;
            MenuEntry back = new MenuEntry("");
            back.Selected += OnCancel;
            MenuEntries.Add(back);
        }

        public override void Draw(GameTime gameTime)
        {
            Vector2 position = new Vector2(192, 108);
            // Fades to two thirds of the transition alpha, so the screen underneath stays partly
            // visible and fades in and out with this popup.
            this.ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            this.ScreenManager.SpriteBatch.Begin();
            this.ScreenManager.SpriteBatch.Draw(GameplayScreen.disc, position, Color.White);
            this.ScreenManager.SpriteBatch.End();
            // The base draw runs after the disc image, so the menu entry is drawn on top of it.
            base.Draw(gameTime);
        }
    }
}
