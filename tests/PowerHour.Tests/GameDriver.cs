using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

// The keyboard, the music player, trial mode and PowerHourGame.mSound are statics, shared by all.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerHour.Tests
{
    /// <summary>
    /// Starts PowerHourGame as Program does and plays it a frame at a time, a tenth of a second
    /// each: keys go through the stand-in's keyboard, and what a player reads and hears is what
    /// the last frame drew and what went to standard output.
    /// </summary>
    class GameDriver
    {
        public readonly PowerHourGame Game;
        public bool Exited;
        readonly StringWriter output = new StringWriter();

        public GameDriver(string mediaSources = null)
        {
            Environment.SetEnvironmentVariable("MEDIA_SOURCES", mediaSources);
            MediaPlayer.Stop();
            Console.SetOut(output);

            Game = new PowerHourGame();
            Game.TargetElapsedTime = TimeSpan.FromSeconds(0.1);
            Game.Exiting += delegate { Exited = true; };
            Game.RunOneFrame();
        }

        /// <summary>
        /// Past the disclaimer, on the main menu.
        /// </summary>
        public static GameDriver AtMainMenu(string mediaSources = null)
        {
            GameDriver game = new GameDriver(mediaSources);
            game.Tap(Keys.Enter);
            return game;
        }

        /// <summary>
        /// The first source chosen, and its game on.
        /// </summary>
        public static GameDriver InPowerHour(string mediaSources)
        {
            GameDriver game = AtMainMenu(mediaSources);
            game.Tap(Keys.Enter);
            game.Tap(Keys.Enter);
            Assert.IsType<GameplayScreen>(game.Top);
            return game;
        }

        public string Output
        {
            get { return output.ToString(); }
        }

        public string[] Drawn
        {
            get { return Game.GraphicsDevice.DrawnStrings.ToArray(); }
        }

        /// <summary>
        /// The menu entries drawn, once each, in order.
        /// </summary>
        public string[] Entries
        {
            get { return Drawn.Where(text => text != "").Distinct().ToArray(); }
        }

        public GameScreen[] Screens
        {
            get { return ((ScreenManager)Game.Components[0]).GetScreens(); }
        }

        public GameScreen Top
        {
            get { return Screens.Last(); }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Presses and releases the key, then gives the screens two and a half seconds to come and
        /// go.
        /// </summary>
        public void Tap(Keys key)
        {
            Keyboard.Press(key);
            Game.RunOneFrame();
            Keyboard.Release(key);
            Frames(25);
        }
    }

    /// <summary>
    /// A folder of media sources in a temporary folder, laid out as MEDIA_SOURCES wants it.
    /// </summary>
    class MusicFolder
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// A silent song source/artist/title.wav, at 100 samples a second so that it stays small.
        /// </summary>
        public MusicFolder Song(string source, string artist, string title, int seconds)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Root, source, artist)).FullName;
            using (BinaryWriter wav = new BinaryWriter(File.Create(Path.Combine(folder, title + ".wav"))))
            {
                wav.Write(Encoding.ASCII.GetBytes("RIFF"));
                wav.Write(36 + seconds * 100);
                wav.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                wav.Write(16);
                wav.Write((short)1);   // PCM
                wav.Write((short)1);   // mono
                wav.Write(100);        // samples a second
                wav.Write(100);        // bytes a second
                wav.Write((short)1);
                wav.Write((short)8);
                wav.Write(Encoding.ASCII.GetBytes("data"));
                wav.Write(seconds * 100);
                wav.Write(Enumerable.Repeat((byte)128, seconds * 100).ToArray());
            }
            return this;
        }

        /// <summary>
        /// The source's "Power Hour" playlist, of songs given as artist/title.
        /// </summary>
        public MusicFolder PowerHourPlaylist(string source, params string[] songs)
        {
            File.WriteAllLines(Path.Combine(Root, source, "Power Hour.m3u"), songs.Select(song => song + ".wav"));
            return this;
        }
    }
}
