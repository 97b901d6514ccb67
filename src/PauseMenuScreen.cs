#region Using Statements
using Microsoft.Xna.Framework;
#endregion

namespace PowerHour
{
    /// <summary>
    /// Popup over the game: Resume Game closes it, and Quit Game asks before going back to the
    /// main menu.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        #region Initialization

        public PauseMenuScreen()
            : base("")
        {
            // A popup, so the game stays beneath, dimmed.
            IsPopup = true;

            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

            // Resuming just closes the menu, like cancelling it.
            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

        #endregion

        #region Handle Input

        private void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.button);

            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Are you sure you want to quit this game?");

            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }

        //runs if the quit message box is accepted
        private void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // The new main menu stops the music.
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
            new BackgroundScreen(),
            new MainMenuScreen());
        }

        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            base.Draw(gameTime);
        }

        #endregion
    }
}
