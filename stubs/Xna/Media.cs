// Stand-in for the Xbox 360's music library and player (XNA 3.1's Media namespace). Each
// sub-folder of the folder named by the environment variable MEDIA_SOURCES is a media source;
// its songs are the .wav files under it and its playlists the .m3u files in it. The player
// plays nothing aloud: it writes "artist - name" to standard output and moves on with the game
// clock. A video is a still picture.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState
    {
        Stopped,
        Playing,
    }

    public sealed class MediaSource
    {
        internal readonly string folder;

        MediaSource(string folder)
        {
            this.folder = folder;
        }

        public string Name
        {
            get { return Path.GetFileName(folder); }
        }

        /// <summary>
        /// The sources in name order; none when MEDIA_SOURCES is unset or names no folder.
        /// </summary>
        public static IList<MediaSource> GetAvailableMediaSources()
        {
            string root = Environment.GetEnvironmentVariable("MEDIA_SOURCES");
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
                return new MediaSource[0];
            return Directory.GetDirectories(root).OrderBy(folder => folder, StringComparer.Ordinal)
                .Select(folder => new MediaSource(folder)).ToList();
        }
    }

    public class MediaLibrary
    {
        public MediaLibrary(MediaSource mediaSource)
        {
            Songs = new SongCollection(Directory.GetFiles(mediaSource.folder, "*.wav", SearchOption.AllDirectories)
                .OrderBy(file => file, StringComparer.Ordinal).Select(file => new Song(file)).ToList());
            Playlists = new PlaylistCollection(Directory.GetFiles(mediaSource.folder, "*.m3u")
                .OrderBy(file => file, StringComparer.Ordinal).Select(file => new Playlist(file)).ToList());
        }

        public SongCollection Songs { get; private set; }
        public PlaylistCollection Playlists { get; private set; }
    }

    public class SongCollection : ReadOnlyCollection<Song>
    {
        internal SongCollection(IList<Song> songs)
            : base(songs)
        {
        }
    }

    public class PlaylistCollection : ReadOnlyCollection<Playlist>
    {
        internal PlaylistCollection(IList<Playlist> playlists)
            : base(playlists)
        {
        }
    }

    /// <summary>
    /// An .m3u file: one song a line, its path relative to the playlist's folder; lines starting
    /// with # are comments.
    /// </summary>
    public class Playlist
    {
        internal Playlist(string file)
        {
            Name = Path.GetFileNameWithoutExtension(file);
            Songs = new SongCollection(File.ReadAllLines(file).Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(line => new Song(Path.Combine(Path.GetDirectoryName(file), line))).ToList());
        }

        public string Name { get; private set; }
        public SongCollection Songs { get; private set; }
    }

    public class Artist
    {
        readonly string name;

        internal Artist(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// A .wav file: its name is the file's, its artist the folder that holds it, and its length
    /// comes from the header.
    /// </summary>
    public class Song
    {
        internal Song(string file)
        {
            Name = Path.GetFileNameWithoutExtension(file);
            Artist = new Artist(Path.GetFileName(Path.GetDirectoryName(file)));
            Duration = ReadDuration(file);
        }

        public string Name { get; private set; }
        public Artist Artist { get; private set; }
        public TimeSpan Duration { get; private set; }

        public bool IsProtected
        {
            get { return false; }
        }

        /// <summary>
        /// The size of the data chunk over the bytes a second that the fmt chunk gives.
        /// </summary>
        static TimeSpan ReadDuration(string file)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
            {
                reader.ReadBytes(12); // "RIFF", the size, "WAVE"
                int bytesPerSecond = 0;
                while (true)
                {
                    string chunk = new string(reader.ReadChars(4));
                    int size = reader.ReadInt32();
                    if (chunk == "data")
                        return TimeSpan.FromSeconds((double)size / bytesPerSecond);
                    byte[] body = reader.ReadBytes(size + size % 2);
                    if (chunk == "fmt ")
                        bytesPerSecond = BitConverter.ToInt32(body, 8);
                }
            }
        }
    }

    public static class MediaPlayer
    {
        static Song song;

        public static MediaState State { get; private set; }
        public static TimeSpan PlayPosition { get; private set; }

        public static void Play(Song song)
        {
            MediaPlayer.song = song;
            PlayPosition = TimeSpan.Zero;
            State = MediaState.Playing;
            Console.WriteLine(song.Artist + " - " + song.Name);
        }

        public static void Stop()
        {
            PlayPosition = TimeSpan.Zero;
            State = MediaState.Stopped;
        }

        /// <summary>
        /// The game clock's tick: the song plays on, and stops at its end.
        /// </summary>
        internal static void MoveOn(TimeSpan elapsed)
        {
            if (State != MediaState.Playing)
                return;
            PlayPosition += elapsed;
            if (PlayPosition >= song.Duration)
            {
                PlayPosition = song.Duration;
                State = MediaState.Stopped;
            }
        }
    }

    public class Video
    {
        internal readonly Texture2D picture;

        internal Video(Texture2D picture)
        {
            this.picture = picture;
        }

        public int Width
        {
            get { return picture.bitmap.Width; }
        }

        public int Height
        {
            get { return picture.bitmap.Height; }
        }
    }

    public class VideoPlayer
    {
        Video video;

        public bool IsLooped { get; set; }

        public void Play(Video video)
        {
            this.video = video;
        }

        public Texture2D GetTexture()
        {
            return video.picture;
        }
    }
}
