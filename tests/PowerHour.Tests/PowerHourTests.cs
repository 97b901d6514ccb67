/*
 * Runs whole or partial power hours against MusicFolder trees and checks the drawn status lines,
 * the songs started, the sounds and the screens left afterwards. Songs are read back from the
 * output lines. PlayMinutes makes each frame a minute of game time, so a frame count is a count of
 * rounds. MediaPlayer is static, and its state and play position are read directly to see that
 * music stopped or moved on.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace PowerHour.Tests
{
    /// <summary>
    /// The power hour itself, its pause menu and its disc popup.
    /// </summary>
    public class PowerHourTests
    {
        /// <summary>
        /// The songs that began, in order, as "artist - title".
        /// </summary>
        static string[] SongsPlayed(GameDriver game)
        {
            // Any output line holding a spaced hyphen counts, so the alert's "sounds - long" line
            // is included while "sound: ..." lines are not.
            return game.Output.Split('\n').Select(line => line.Trim())
                       .Where(line => line.Contains(" - ")).ToArray();
        }

        static void PlayMinutes(GameDriver game, int minutes)
        {
            // Each frame then advances one minute, so Frames(minutes) runs that many rounds. The
            // setting stays on the game for any later frames in the same test.
            game.Game.TargetElapsedTime = TimeSpan.FromMinutes(1);
            game.Frames(minutes);
        }

        [Fact]
        public void APowerHourPlaysSixtyRoundsOfThePlaylistAndReturnsToTheMenu()
        {
            MusicFolder music = new MusicFolder()
                .Song("Den", "Band", "One", 90).Song("Den", "Band", "Two", 90).Song("Den", "Band", "Three", 90)
                .PowerHourPlaylist("Den", "Band/Two", "Band/Three", "Band/One");
            GameDriver game = GameDriver.InPowerHour(music.Root);

            // Before any time passes, the first playlist song is drawn with no shots and a zero
            // estimate.
            Assert.Contains(game.Drawn, text => text.StartsWith("Band - Two ~  0 : 0"));
            Assert.Contains("Playlist: Power Hour", game.Drawn);
            Assert.Contains("Source: Den", game.Drawn);
            Assert.Contains("0/60 Shots", game.Drawn);
            Assert.Contains("Estimate BAC: 0", game.Drawn);

            PlayMinutes(game, 1);
            Assert.Contains("1/60 Shots", game.Drawn);
            // Each shot counts as an eighth of a beer: 1 shot gives 0.125, and 60 shots give 60 ×
            // 0.125 = 7.5.
            Assert.Contains("0.125 Beer(s)", game.Drawn);
            // After the first shot, two different BAC estimates are drawn.
            Assert.Contains("Estimate BAC: 0.0047", game.Drawn);
            Assert.Contains("Estimate BAC: 0.0057", game.Drawn);
            Assert.Contains(game.Drawn, text => text.StartsWith("Band - Three ~  0 : 00"));
            // Only the drink sounds' folder is checked, not which file in it plays.
            Assert.Contains("sound: sounds/drink/", game.Output);

            PlayMinutes(game, 59);
            Assert.Contains("60/60 Shots", game.Drawn);
            Assert.Contains("7.5 Beer(s)", game.Drawn);
            // Songs cycle through the playlist, so the fourth is Two again. The 61 starts are the
            // first song plus one for each of the 60 minutes.
            Assert.Equal(new[] { "Band - Two", "Band - Three", "Band - One", "Band - Two" }, SongsPlayed(game).Take(4));
            Assert.Equal(61, SongsPlayed(game).Length);

            // The frame after the sixtieth minute ends the hour: the music stops and the stack is
            // back to the background and main menu.
            game.Frames(1);
            Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            Assert.Collection(game.Screens,
                screen => Assert.IsType<BackgroundScreen>(screen),
                screen => Assert.IsType<MainMenuScreen>(screen));
        }

        [Fact]
        public void ASongUnderAMinuteIsReplacedByTheAlert()
        {
            // The last Song argument sets the length. Short, at 30, is under a minute, so the
            // alert takes its round and appears only as its "sounds - long" output line.
            MusicFolder music = new MusicFolder()
                .Song("Den", "Band", "Short", 30).Song("Den", "Band", "Long", 90)
                .PowerHourPlaylist("Den", "Band/Short", "Band/Long");
            GameDriver game = GameDriver.InPowerHour(music.Root);

            Assert.Contains(game.Drawn, text => text.StartsWith("- - Use a song longer than 1 min ~  0 : 0"));
            Assert.Equal(new[] { "sounds - long" }, SongsPlayed(game));

            PlayMinutes(game, 1);
            // The next round moves on to Long.
            Assert.Contains(game.Drawn, text => text.StartsWith("Band - Long ~  0 : 00"));
        }

        [Fact]
        public void WithoutThePlaylistOrWithAnEmptyOneEverySongOfTheSourceCanPlay()
        {
            // The playlist for Den names no songs, so every song of the source is used.
            MusicFolder music = new MusicFolder().Song("Den", "Band", "One", 90).Song("Den", "Band", "Two", 90)
                .PowerHourPlaylist("Den");
            GameDriver game = GameDriver.InPowerHour(music.Root);

            Assert.Contains("Playlist: All Music", game.Drawn);

            PlayMinutes(game, 30);
            // Thirty one-minute rounds are enough for both songs to have started, and Distinct
            // with OrderBy ignores how often and in what order.
            Assert.Equal(new[] { "Band - One", "Band - Two" }, SongsPlayed(game).Distinct().OrderBy(song => song));
        }

        [Fact]
        public void ASourceWithOneSongPlaysItAndOneWithNoneSaysSo()
        {
            MusicFolder music = new MusicFolder().Song("Den", "Band", "One", 90);
            // Empty is a source folder that holds no songs.
            Directory.CreateDirectory(Path.Combine(music.Root, "Empty"));
            GameDriver game = GameDriver.InPowerHour(music.Root);

            Assert.Contains(game.Drawn, text => text.StartsWith("Band - One ~  0 : 0"));
            PlayMinutes(game, 1);
            // With only one song, each round replays it.
            Assert.Equal(new[] { "Band - One", "Band - One" }, SongsPlayed(game));

            game = GameDriver.AtMainMenu(music.Root);
            game.Tap(Keys.Enter);
            // Down moves from Den to the second source, Empty.
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);
            Assert.Contains("No Songs Found, go back and choose a different source", game.Drawn);
            Assert.Contains("Playlist: None Found", game.Drawn);
            Assert.Empty(SongsPlayed(game));
        }

        [Fact]
        public void ThePauseMenuResumesOrQuitsToTheMainMenu()
        {
            MusicFolder music = new MusicFolder().Song("Den", "Band", "One", 90).Song("Den", "Band", "Two", 90);
            GameDriver game = GameDriver.InPowerHour(music.Root);

            game.Tap(Keys.Escape);
            Assert.IsType<PauseMenuScreen>(game.Top);
            Assert.Contains("Resume Game", game.Drawn);
            Assert.Contains("Quit Game", game.Drawn);

            // The position is taken while paused and checked after resuming, to show the music has
            // moved on.
            TimeSpan position = MediaPlayer.PlayPosition;
            game.Tap(Keys.Enter);
            Assert.IsType<GameplayScreen>(game.Top);
            Assert.True(MediaPlayer.PlayPosition > position);

            game.Tap(Keys.Escape);
            // Down selects Quit Game, and Enter asks first. Escape on that prompt returns to the
            // pause menu with Quit still selected, so two Enters then quit.
            game.Tap(Keys.Down);
            game.Tap(Keys.Enter);
            Assert.IsType<MessageBoxScreen>(game.Top);
            game.Tap(Keys.Escape);
            Assert.IsType<PauseMenuScreen>(game.Top);

            game.Tap(Keys.Enter);
            game.Tap(Keys.Enter);
            Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            Assert.Collection(game.Screens,
                screen => Assert.IsType<BackgroundScreen>(screen),
                screen => Assert.IsType<MainMenuScreen>(screen));
        }

        [Fact]
        public void YShowsTheDiscUntilItIsClosed()
        {
            MusicFolder music = new MusicFolder().Song("Den", "Band", "One", 90).Song("Den", "Band", "Two", 90);
            GameDriver game = GameDriver.InPowerHour(music.Root);

            game.Tap(Keys.Y);
            Assert.IsType<DiscMenuScreen>(game.Top);
            // Opening the disc popup plays the can sound, and either Enter or Escape closes it
            // back to the game.
            Assert.Contains("sound: sounds/can-open-2", game.Output);
            game.Tap(Keys.Enter);
            Assert.IsType<GameplayScreen>(game.Top);

            game.Tap(Keys.Y);
            game.Tap(Keys.Escape);
            Assert.IsType<GameplayScreen>(game.Top);
        }
    }
}
