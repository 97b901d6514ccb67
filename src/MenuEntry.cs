/*
 * Represents one line of a menu: its text, a selection fade, and a Selected event that
 * OnSelectEntry raises with the player index. Update moves the fade toward 1 while the entry is
 * selected and toward 0 otherwise. Draw uses the fade to enlarge the text and wobble it sideways.
 * It outlines the text with eight black copies offset by 2 pixels around the final coloured copy.
 * GetHeight reports the font's line spacing so the owning screen can space its entries.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PowerHour
{
    //this entry is used so that when we 'press' on a menu entry, it will
    //act according to the text
    class MenuEntry
    {
        string text;

        /// <summary>
        /// Always kept between 0 and 1 by the clamps in Update.
        /// </summary>
        float selectionFade;

        //Text of a menu entry
        public string Text
        {
            get { return text; }
            set { text = value; }
        }


        //event to allow the functions to run

        public event EventHandler<PlayerIndexEventArgs> Selected;

        //lets the event be called
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // With no subscribers, selecting the entry does nothing.
            if (Selected != null)
            {
                Selected(this, new PlayerIndexEventArgs(playerIndex));
            }
        }

        public MenuEntry(string text)
        {
            this.text = text;
           
        }

        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // The fade changes at 4 units per second, so a full change takes a quarter second. At
            // 60 frames per second each step is about 0.067, which is roughly 15 frames.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }

        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            //colours
            Color colour = isSelected ? Color.Yellow : Color.White;

            double time = gameTime.TotalGameTime.TotalSeconds;

            // Scale runs from 0.8 when unselected up to 1.3 when fully selected.
            float scale = 0.8f + 0.5f * selectionFade;

            // Only the coloured copy takes the screen's transition alpha. The black outline copies
            // use opaque black.
            colour = new Color(colour.R, colour.G, colour.B, screen.TransitionAlpha);

            //font loading and drawing the text of the menu entries
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            SpriteFont font = screenManager.Font;

            // A vertical origin of half the line spacing centres the text on position.Y.
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            // Each copy sits 450 pixels right and 220 down from position, give or take the 2-pixel
            // outline offset. The sine wobble has an amplitude of 5 times the fade in pixels and
            // repeats about every 0.63 seconds, so an unselected entry does not move.
            spriteBatch.DrawString(font, text, new Vector2(position.X + 450 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 222), Color.Black,
    0, origin, scale, 0, 0);

            spriteBatch.DrawString(font, text, new Vector2(position.X + 450 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 218), Color.Black,
    0, origin, scale, 0, 0);

            spriteBatch.DrawString(font, text, new Vector2(position.X + 452 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 220), Color.Black,
    0, origin, scale, 0, 0);

            spriteBatch.DrawString(font, text, new Vector2(position.X + 448 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 220), Color.Black,
      0, origin, scale, 0, 0);

            spriteBatch.DrawString(font, text, new Vector2(position.X + 448 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 218), Color.Black,
    0, origin, scale, 0, 0);

            spriteBatch.DrawString(font, text, new Vector2(position.X + 452 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 218), Color.Black,
    0, origin, scale, 0, 0);

            spriteBatch.DrawString(font, text, new Vector2(position.X + 448 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 222), Color.Black,
0, origin, scale, 0, 0);

            spriteBatch.DrawString(font, text, new Vector2(position.X + 452 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 222), Color.Black,
0, origin, scale, 0, 0);

            // The coloured text is drawn last so it sits on top of the black outline.
            spriteBatch.DrawString(font, text, new Vector2(position.X + 450 + (float)Math.Sin(time * 10) * selectionFade * 5, position.Y + 220), colour,
                0, origin, scale, 0, 0);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            // An entry's height is one line of the screen manager's font.
            return screen.ScreenManager.Font.LineSpacing;
        }
    }


}
