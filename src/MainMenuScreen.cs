/*
 * Builds the top-level menu and sends each choice to a new screen pushed on top: Play Game opens
 * the media-source picker, Setup and How to Play open their own screens, and Exit or cancel asks
 * for confirmation before quitting. In trial mode a Purchase entry is inserted before Exit.
 * Selecting Purchase checks the player's sign-in and purchase rights, then opens the marketplace
 * and rebuilds the menu stack.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;


#endregion

namespace PowerHour
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    internal class MainMenuScreen : MenuScreen
    {
        #region Initialization

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen()
            : base("")
        {
            // Music stops whenever a main menu is constructed, including the menus rebuilt after a
            // purchase or after Back in the source picker.
            MediaPlayer.Stop();

            // Create our menu entries.
            var playGameMenuEntry = new MenuEntry("Play Game");
            var setupMenuEntry = new MenuEntry("Setup");
            var howToPlayMenuEntry = new MenuEntry("How to Play");
            // Placeholder that is replaced and added to the menu only in trial mode.
            MenuEntry purchaseMenuEntry = new MenuEntry("");
            var exitMenuEntry = new MenuEntry("Exit");

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            setupMenuEntry.Selected += SetUpMenuEntrySelected;
            howToPlayMenuEntry.Selected += HowToPlayMenuEntrySelected;
            // Exit shares the cancel path, so selecting it and pressing cancel both show the same
            // confirmation box.
            exitMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(setupMenuEntry);
            MenuEntries.Add(howToPlayMenuEntry);

            //If Trial Version
            if (Guide.IsTrialMode)
            {
                purchaseMenuEntry = new MenuEntry("Purchase");
                MenuEntries.Add(purchaseMenuEntry);
                purchaseMenuEntry.Selected += PurchasePlayMenuEntrySelected;
                MenuEntries.Add(exitMenuEntry);
            }
            else {
                MenuEntries.Add(exitMenuEntry);
            }
        }


       #endregion

        #region Handle Input

        private void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.can_2);
            ScreenManager.AddScreen(new SourceScreen(), e.PlayerIndex);
        }

        private void HowToPlayMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.can_1);
            ScreenManager.AddScreen(new HowToPlayMenuScreen(), e.PlayerIndex);
        }

        private void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(), e.PlayerIndex);
        }
        private void SetUpMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.can_2);
            ScreenManager.AddScreen(new SetUpMenuScreen(), e.PlayerIndex);
        }
        private void PurchasePlayMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.can_2);
            // Looks up the player who pressed the entry. A null gamer means nobody is signed in on
            // that controller, and it gets the same message box as a gamer without purchase
            // rights.
            if (Gamer.SignedInGamers[e.PlayerIndex] != null)
            {
                if (Gamer.SignedInGamers[e.PlayerIndex].Privileges.AllowPurchaseContent)
                {
                    // If any call in this block throws, the remaining steps are skipped and the
                    // exception is dropped.
                    try
                    {
                        
                        // After the marketplace opens, this screen exits and a fresh main menu and
                        // the source picker are pushed on top. The new menu checks trial mode
                        // again in its constructor, so it shows Purchase only while the game is
                        // still a trial.
                        Guide.ShowMarketplace(e.PlayerIndex);
                        this.ExitScreen();
                        ScreenManager.AddScreen(new MainMenuScreen(), ControllingPlayer);
                        ScreenManager.AddScreen(new SourceScreen(), ControllingPlayer);
                        // Index 3 is the Purchase entry in the trial order; it is removed from
                        // this exiting screen's own list.
                        MenuEntries.RemoveAt(3);

                    }
                    catch
                    {

                    }
                }
                else
                {
                    // Shown asynchronously with OK focused and no callback, so the menu stays as
                    // it was.
                    Guide.BeginShowMessageBox(e.PlayerIndex,
                        "Permissions needed",
                        "The controller used to try and purchase is either not signed in or has insufficient rights to purchase games, press ok to continue",
                        new[] { "OK" }, 0, MessageBoxIcon.Alert, null, 0);
                }
            }
            else
            {
                Guide.BeginShowMessageBox(e.PlayerIndex,
                    "Permissions needed",
                    "The controller used to try and purchase is either not signed in or has insufficient rights to purchase games, press ok to continue",
                    new[] { "OK" }, 0, MessageBoxIcon.Alert, null, 0);    
            }
        }
        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the sample.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            PowerHourGame.mSound.Play(Sound.SoundFX.button);
            const string message = "Are you sure you want to exit?";
            // The box adds the OK/Cancel usage lines. Only Accepted is wired, so cancelling just
            // closes the box.
            var confirmExitMessageBox = new MessageBoxScreen(message);
            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;
            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);

        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Ends the whole game, not just this screen.
            ScreenManager.Game.Exit();
        }
        #endregion
    }
}
