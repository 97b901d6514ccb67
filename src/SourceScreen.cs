/*
 * Lists up to four available media sources as a popup menu and starts gameplay with the chosen
 * one, or returns to the main menu. The constructor adds one entry per source in source order,
 * followed by Back. Each source entry is wired to a handler that passes that source's one-based
 * position to GameplayScreen. The no-sources entry and Back both load a fresh background and main
 * menu through LoadingScreen, differing only in the flag they pass, while cancel simply closes the
 * picker.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace PowerHour
{
    class SourceScreen : MenuScreen
    {

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public SourceScreen()
            : base("")
        {
             IsPopup = true;
            // Create our menu entries.

             MenuEntry[] sourceMenuEntry = new MenuEntry[6];
            // A count of 0 gives only the single no-sources entry plus Back. Of more than 4
            // sources, the first 4 are listed.
            switch (Math.Min(MediaSource.GetAvailableMediaSources().Count, 4))
            {
                case 0:
                    sourceMenuEntry[0] = new MenuEntry("No Sources Found");
                    MenuEntries.Add(sourceMenuEntry[0]);
                    sourceMenuEntry[0].Selected += selectedSource0;
                    break;
                case 1:
                    sourceMenuEntry[1] = new MenuEntry(MediaSource.GetAvailableMediaSources()[0].Name);
                    MenuEntries.Add(sourceMenuEntry[1]);
                    sourceMenuEntry[1].Selected += selectedSource1;
                    break;
                // Entry n shows the name of source n-1. For example, with sources "Local" and
                // "Remote" the menu reads Local, Remote, Back, and choosing Remote starts
                // GameplayScreen(2).
                case 2:
                    sourceMenuEntry[1] = new MenuEntry(MediaSource.GetAvailableMediaSources()[0].Name);
                    MenuEntries.Add(sourceMenuEntry[1]);
                    sourceMenuEntry[2] = new MenuEntry(MediaSource.GetAvailableMediaSources()[1].Name);
                    MenuEntries.Add(sourceMenuEntry[2]);
                    sourceMenuEntry[1].Selected += selectedSource1;
                    sourceMenuEntry[2].Selected += selectedSource2;
                    break;
                case 3:
                    sourceMenuEntry[1] = new MenuEntry(MediaSource.GetAvailableMediaSources()[0].Name);
                    MenuEntries.Add(sourceMenuEntry[1]);
                    sourceMenuEntry[2] = new MenuEntry(MediaSource.GetAvailableMediaSources()[1].Name);
                    MenuEntries.Add(sourceMenuEntry[2]);
                    sourceMenuEntry[3] = new MenuEntry(MediaSource.GetAvailableMediaSources()[2].Name);
                    MenuEntries.Add(sourceMenuEntry[3]);
                    sourceMenuEntry[1].Selected += selectedSource1;
                    sourceMenuEntry[2].Selected += selectedSource2;
                    sourceMenuEntry[3].Selected += selectedSource3;
                    break;
                // Four or more sources land here, because the switch value is capped at 4.
                case 4:
                    sourceMenuEntry[1] = new MenuEntry(MediaSource.GetAvailableMediaSources()[0].Name);
                    MenuEntries.Add(sourceMenuEntry[1]);
                    sourceMenuEntry[2] = new MenuEntry(MediaSource.GetAvailableMediaSources()[1].Name);
                    MenuEntries.Add(sourceMenuEntry[2]);
                    sourceMenuEntry[3] = new MenuEntry(MediaSource.GetAvailableMediaSources()[2].Name);
                    MenuEntries.Add(sourceMenuEntry[3]);
                    sourceMenuEntry[4] = new MenuEntry(MediaSource.GetAvailableMediaSources()[3].Name);
                    MenuEntries.Add(sourceMenuEntry[4]);
                    sourceMenuEntry[1].Selected += selectedSource1;
                    sourceMenuEntry[2].Selected += selectedSource2;
                    sourceMenuEntry[3].Selected += selectedSource3;
                    sourceMenuEntry[4].Selected += selectedSource4;
                    break;
                default:
                    sourceMenuEntry[0] = new MenuEntry("No Sources Found Press A to return");
                    MenuEntries.Add(sourceMenuEntry[0]);
                    sourceMenuEntry[0].Selected += selectedSource0;
                    break;

            }
            // Back is appended after every case, so it is always the last entry.
            sourceMenuEntry[5] = new MenuEntry("Back");
            MenuEntries.Add(sourceMenuEntry[5]);
            // Hook up menu event handlers.
            sourceMenuEntry[5].Selected += selectedSource5;
           
        }

        #endregion

        #region Handle Input
        private void selectedSource0(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.liquid);
            // Loads a fresh background and main menu, passing true as the second argument.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
            new BackgroundScreen(),
            new MainMenuScreen());
        }
        private void selectedSource1(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.liquid);
            // The argument is the source's one-based position in GetAvailableMediaSources,
            // matching the slot it was listed in.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
            new GameplayScreen(1));
        }
          private void selectedSource2(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.liquid);
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
            
            new GameplayScreen(2));
        }
          private void selectedSource3(object sender, PlayerIndexEventArgs e)
          {
              PowerHourGame.mSound.Play(Sound.SoundFX.liquid);
              LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
              
              new GameplayScreen(3));
          }
          private void selectedSource4(object sender, PlayerIndexEventArgs e)
          {
              PowerHourGame.mSound.Play(Sound.SoundFX.liquid);
              LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
              
              new GameplayScreen(4));
          }

          private void selectedSource5(object sender, PlayerIndexEventArgs e)
          {
              PowerHourGame.mSound.Play(Sound.SoundFX.liquid);
              // Same destination as the no-sources entry, but with false as the second argument.
              LoadingScreen.Load(ScreenManager, false, e.PlayerIndex,
              new BackgroundScreen(),
              new MainMenuScreen());
          }


        #endregion
        public override void Draw(GameTime gameTime)
        {
            // TransitionAlpha * 10 / 10 equals TransitionAlpha, so the backdrop fades fully to
            // black as the picker transitions on.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 10 / 10);
            ScreenManager.SpriteBatch.Begin();
            // The title is drawn at a fixed (500, 300) whatever the viewport size. base.Draw runs
            // afterwards, so the menu entries are drawn over it.
            ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, "Choose a Media Source", (new Vector2(500,300)), Color.White);

            ScreenManager.SpriteBatch.End();
            base.Draw(gameTime);
        }

        #region Handle Input
        /// <summary>
        /// When the user cancels the source menu, go back to the mainmenu screen.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Cancel closes the picker, uncovering the main menu beneath it.
            ExitScreen();
        }


        #endregion
    }
}
