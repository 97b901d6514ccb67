using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PowerHour
{
    /// <summary>
    /// First screen shown: confirming goes on to the main menu, and cancelling asks whether to
    /// exit.
    /// </summary>
    class Disclaim : MenuScreen
    {
        //Sets up the entry that leads to the main menu
        public Disclaim()
            : base("")
        {
            MenuEntry ok = new MenuEntry("");
            ok.Selected += PlayGameMenuEntrySelected;
            MenuEntries.Add(ok);
        }

        //loads the main menu with the menu entries
        private void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.liquid);

            // This screen removes itself first. The background is added before the main menu so
            // the menu is layered above it.
            this.ScreenManager.RemoveScreen(this);
            this.ScreenManager.AddScreen(new BackgroundScreen(), null);
            this.ScreenManager.AddScreen(new MainMenuScreen(), e.PlayerIndex);
        }



        //the cancel option, brings up the confirm exit message
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.button);

            // The exit only happens through the Accepted handler; declining just closes the
            // message box.
            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Are you sure you want to exit?");

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            this.ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }

        //runs if the exit message box is accepted
        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Exits the whole game, not just this screen.
            ScreenManager.Game.Exit();
        }
    }
}
