/*
 * Drives the game with simulated key taps through GameDriver and checks the screen stack, the text
 * drawn, the menu entries and the sound lines written to output. Screens lists the stack from
 * bottom to top, and Top is its last screen, so collection assertions read bottom first. Most
 * tests start from GameDriver.AtMainMenu, optionally given a MusicFolder root whose folders become
 * media sources. The last tests step Keyboard and Frames by hand to catch screens partway through
 * a transition. Guide.IsTrialMode is static and shared across tests, so the full-version test puts
 * it back to trial mode before leaving.
 */
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PowerHour.Tests
{
    /// <summary>
    /// The disclaimer, the main menu and what it opens, and the screen rules they stand on.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void TheGameStartsOnTheDisclaimer()
        {
            GameDriver game = new GameDriver();

            Assert.Equal(1280, game.Game.GraphicsDevice.Viewport.Width);
            Assert.Equal(720, game.Game.GraphicsDevice.Viewport.Height);
            // At start there are exactly two screens, DisclaimScreen beneath Disclaim.
            Assert.Collection(game.Screens,
                screen => Assert.IsType<DisclaimScreen>(screen),
                screen => Assert.IsType<Disclaim>(screen));
        }

        [Fact]
        public void ConfirmingTheDisclaimerShowsTheMainMenuOverTheBackground()
        {
            GameDriver game = new GameDriver();

            game.Tap(Keys.Enter);

            // Confirming plays the pouring sound and puts the background and main menu above
            // DisclaimScreen, which stays at the bottom.
            Assert.Contains("sound: sounds/pouring_liquid_2", game.Output);
            Assert.Collection(game.Screens,
                screen => Assert.IsType<DisclaimScreen>(screen),
                screen => Assert.IsType<BackgroundScreen>(screen),
                screen => Assert.IsType<MainMenuScreen>(screen));
            // In trial mode there are five entries with Purchase fourth, and each entry's position
            // sets how many Down taps the later tests use.
            Assert.Equal(new[] { "Play Game", "Setup", "How to Play", "Purchase", "Exit" }, game.Entries);
        }

        [Fact]
        public void CancellingTheDisclaimerAsksBeforeExiting()
        {
            GameDriver game = new GameDriver();

            game.Tap(Keys.Escape);
            // The first Escape opens the exit prompt and a second cancels it, leaving Disclaim on
            // top; only Escape followed by Enter ends the game.
            Assert.Contains(game.Drawn, text => text.StartsWith("Are you sure you want to exit?"));

            game.Tap(Keys.Escape);
            Assert.IsType<Disclaim>(game.Top);
            Assert.False(game.Exited);

            game.Tap(Keys.Escape);
            game.Tap(Keys.Enter);
            Assert.True(game.Exited);
        }

        [Fact]
        public void UpAndDownMoveTheSelectionRoundTheMainMenu()
        {
            GameDriver game = GameDriver.AtMainMenu();

            // Up from the first entry goes round to Exit, which asks.
            game.Tap(Keys.Up);
            game.Tap(Keys.Enter);
            Assert.IsType<MessageBoxScreen>(game.Top);
            game.Tap(Keys.Escape);

            // Down from Exit goes round to Play Game, and on to Setup.
            game.Tap(Keys.Down);
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);
            Assert.IsType<SetUpMenuScreen>(game.Top);
        }

        [Fact]
        public void SetupAndHowToPlayShowOverTheMenuAndCloseAgain()
        {
            GameDriver game = GameDriver.AtMainMenu();

            // One Down from Play Game reaches Setup.
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);
            Assert.IsType<SetUpMenuScreen>(game.Top);
            game.Tap(Keys.Escape);
            Assert.IsType<MainMenuScreen>(game.Top);

            // Closing Setup leaves the selection on Setup, so one more Down reaches How to Play.
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);
            Assert.IsType<HowToPlayMenuScreen>(game.Top);
            // B closes How to Play just as Escape closes Setup.
            game.Tap(Keys.B);
            Assert.IsType<MainMenuScreen>(game.Top);

            // Skip(1) drops the first output line, so the four lines checked are an opening sound
            // and then a button sound, first for Setup and then for How to Play.
            Assert.Equal(new[] { "sound: sounds/can-open-2", "sound: sounds/metal_button", "sound: sounds/can-open-1", "sound: sounds/metal_button" },
                         game.Output.Split('\n').Select(line => line.Trim()).Skip(1).Take(4));
        }

        [Fact]
        public void PurchaseWithNobodySignedInAsksForPermissions()
        {
            GameDriver game = GameDriver.AtMainMenu();

            // Three Downs from Play Game reach Purchase, the fourth entry.
            game.Tap(Keys.Down);
            game.Tap(Keys.Down);
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);

            // With nobody signed in, the attempt writes only the permissions message, and the main
            // menu is still on top.
            Assert.Contains("Permissions needed: The controller used to try and purchase is either not signed in", game.Output);
            Assert.IsType<MainMenuScreen>(game.Top);
        }

        [Fact]
        public void TheFullVersionHasNoPurchaseEntry()
        {
            // IsTrialMode is static, so the finally block sets it back to true even if the
            // assertion fails, because the tests that expect a Purchase entry depend on trial
            // mode.
            Guide.IsTrialMode = false;
            try
            {
                GameDriver game = GameDriver.AtMainMenu();

                // Without trial mode, Purchase drops out and Exit becomes the fourth entry.
                Assert.Equal(new[] { "Play Game", "Setup", "How to Play", "Exit" }, game.Entries);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void TheMainMenuAsksBeforeEndingTheGame()
        {
            GameDriver game = GameDriver.AtMainMenu();

            game.Tap(Keys.Escape);
            Assert.Contains(game.Drawn, text => text.StartsWith("Are you sure you want to exit?"));
            game.Tap(Keys.Escape);
            Assert.IsType<MainMenuScreen>(game.Top);
            Assert.False(game.Exited);

            // Up wraps from Play Game to Exit. The first Enter opens the same prompt, and the
            // second confirms it.
            game.Tap(Keys.Up);
            game.Tap(Keys.Enter);
            game.Tap(Keys.Enter);
            Assert.True(game.Exited);
        }

        [Fact]
        public void ThePickerListsEachSourceAndBackOrCancelGoesToTheMenu()
        {
            // The first argument of each Song call names its source folder, so these two songs
            // make two sources, Den and Kitchen.
            MusicFolder music = new MusicFolder().Song("Den", "Band", "One", 90).Song("Kitchen", "Band", "Two", 90);
            GameDriver game = GameDriver.AtMainMenu(music.Root);

            game.Tap(Keys.Enter);
            Assert.IsType<SourceScreen>(game.Top);
            // The picker is a popup, so the main menu's entries are still listed, and SkipWhile
            // drops everything before the picker's heading.
            Assert.Equal(new[] { "Choose a Media Source", "Den", "Kitchen", "Back" },
                         game.Entries.SkipWhile(text => text != "Choose a Media Source"));

            // Escape removes only the picker and leaves the three screens that were there before.
            game.Tap(Keys.Escape);
            Assert.Equal(new[] { typeof(DisclaimScreen), typeof(BackgroundScreen), typeof(MainMenuScreen) },
                         game.Screens.Select(screen => screen.GetType()));

            game.Tap(Keys.Enter);
            // Two Downs from Den reach Back.
            game.Tap(Keys.Down);
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);
            // Choosing Back, unlike Escape, leaves only the background and main menu, so
            // DisclaimScreen no longer sits at the bottom.
            Assert.Collection(game.Screens,
                screen => Assert.IsType<BackgroundScreen>(screen),
                screen => Assert.IsType<MainMenuScreen>(screen));
        }

        [Fact]
        public void WithNoSourcesThePickerSaysSoAndOfMoreThanFourListsTheFirstFour()
        {
            GameDriver game = GameDriver.AtMainMenu();

            game.Tap(Keys.Enter);
            Assert.Contains("No Sources Found", game.Drawn);
            // With no sources the picker draws a notice, and Enter on it ends with the same two
            // screens as Back.
            game.Tap(Keys.Enter);
            Assert.Collection(game.Screens,
                screen => Assert.IsType<BackgroundScreen>(screen),
                screen => Assert.IsType<MainMenuScreen>(screen));

            MusicFolder five = new MusicFolder();
            foreach (string source in new[] { "A", "B", "C", "D", "E" })
                five.Song(source, "Band", "One", 90);
            game = GameDriver.AtMainMenu(five.Root);
            game.Tap(Keys.Enter);
            // Of five sources only A to D are listed before Back, and E is left off.
            Assert.Equal(new[] { "Choose a Media Source", "A", "B", "C", "D", "Back" },
                         game.Entries.SkipWhile(text => text != "Choose a Media Source"));
        }

        [Fact]
        public void APopupLeavesTheScreensBeneathOnAndAPageHidesThem()
        {
            GameDriver game = GameDriver.AtMainMenu();

            game.Tap(Keys.Enter);
            Assert.IsType<SourceScreen>(game.Top);
            // The main menu's text is still drawn beneath the picker popup.
            Assert.Contains("Play Game", game.Drawn);

            game.Tap(Keys.Escape);
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);
            Assert.IsType<SetUpMenuScreen>(game.Top);
            // Setup covers the menu: its text is no longer drawn and its state reads Hidden.
            Assert.DoesNotContain("Play Game", game.Drawn);
            Assert.Equal(ScreenState.Hidden, game.Screens.OfType<MainMenuScreen>().Last().ScreenState);
        }

        [Fact]
        public void AnExitingScreenTransitionsOffBeforeItIsRemoved()
        {
            GameDriver game = GameDriver.AtMainMenu();
            game.Tap(Keys.Escape);
            GameScreen messageBox = game.Top;

            // Stepping the key and the frames by hand lets the test look at the box after exactly
            // two frames.
            Keyboard.Press(Keys.Escape);
            game.Frames(1);
            Keyboard.Release(Keys.Escape);
            game.Frames(1);

            // Its 0.2 seconds off take two frames.
            Assert.Same(messageBox, game.Top);
            Assert.True(messageBox.IsExiting);
            Assert.Equal(ScreenState.TransitionOff, messageBox.ScreenState);

            // A third frame finishes the transition, and the box is gone from the stack.
            game.Frames(1);
            Assert.DoesNotContain(messageBox, game.Screens);
        }

        [Fact]
        public void TheLoadingScreenWaitsForTheOthersToGo()
        {
            GameDriver game = GameDriver.AtMainMenu();
            game.Tap(Keys.Enter);
            // With no sources, Enter on the picker takes the loading path. The stack is copied
            // first so it can be compared later.
            GameScreen[] before = game.Screens;

            Keyboard.Press(Keys.Enter);
            game.Frames(1);
            Keyboard.Release(Keys.Enter);

            // After a single frame the loading screen is already on top, and every earlier screen
            // is marked exiting but still present.
            Assert.IsType<LoadingScreen>(game.Top);
            Assert.All(before, screen => Assert.True(screen.IsExiting));

            // The others take 0.5 seconds to go; until then nothing new comes.
            game.Frames(3);
            // One frame with the key down plus three more falls short of that time, so the old
            // screens keep their order beneath the loading screen.
            Assert.Equal(before, game.Screens.Take(before.Length));
            Assert.IsType<LoadingScreen>(game.Top);

            // Four more frames pass it: none of the old screen instances remain, and a main menu
            // is on top.
            game.Frames(4);
            Assert.Empty(before.Intersect(game.Screens));
            Assert.IsType<MainMenuScreen>(game.Top);
        }
    }
}
