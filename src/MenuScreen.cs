#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace PowerHour
{
    /// <summary>
    /// A screen of menu entries, one under the other. Up and down move the selection, wrapping
    /// round at either end; select raises the selected entry's Selected, and cancel calls
    /// OnCancel.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry = 0;
        string menuTitle;

        #endregion

        #region Properties

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        #endregion

        #region Initialization

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Handle Input

        public override void HandleInput(InputState input)
        {
            if (input.IsMenuUp(ControllingPlayer))
            {
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                menuEntries[selectedEntry].OnSelectEntry(playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        /// <summary>
        /// Closes the menu, unless overridden.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Hooked to an entry's Selected, the entry does what cancel does.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            for (int i = 0; i < menuEntries.Count; i++)
                menuEntries[i].Update(this, IsActive && i == selectedEntry, gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // MenuEntry.Draw puts each entry 450 right of and 220 below its position.
            Vector2 position = new Vector2(0, 150);

            spriteBatch.Begin();

            // The title is centred over the panel's top edge.
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            spriteBatch.DrawString(font, menuTitle, new Vector2(640, 140), new Color(255, 255, 255, TransitionAlpha),
                                   0, titleOrigin, 1, SpriteEffects.None, 0);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                menuEntries[i].Draw(this, position, IsActive && i == selectedEntry, gameTime);

                position.Y += menuEntries[i].GetHeight(this);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
