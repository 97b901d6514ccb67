// Stand-in for XNA 3.1's ContentManager: in place of the compiled .xnb assets it reads the source
// files under its root, beside the program: .png textures (and videos, as a still picture),
// .spritefont font descriptions, .wav sounds and songs, .fx effects.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        readonly Dictionary<string, object> loadedAssets = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider)
            : this(serviceProvider, "")
        {
        }

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            RootDirectory = rootDirectory;
        }

        public string RootDirectory { get; set; }

        /// <summary>
        /// Reads an asset the first time it is asked for, and gives the same one after that.
        /// </summary>
        public T Load<T>(string assetName)
        {
            object asset;
            if (!loadedAssets.TryGetValue(assetName, out asset))
            {
                asset = Read(typeof(T), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RootDirectory, assetName), assetName);
                loadedAssets[assetName] = asset;
            }
            return (T)asset;
        }

        public void Unload()
        {
            loadedAssets.Clear();
        }

        static object Read(Type type, string path, string assetName)
        {
            if (type == typeof(Texture2D))
                return new Texture2D(new Bitmap(Find(path + ".png")));
            if (type == typeof(Video))
                return new Video(new Texture2D(new Bitmap(Find(path + ".png"))));
            if (type == typeof(SpriteFont))
            {
                XElement font = XElement.Load(Find(path + ".spritefont"));
                return new SpriteFont((string)font.Descendants("FontName").Single(),
                    float.Parse((string)font.Descendants("Size").Single(), CultureInfo.InvariantCulture));
            }
            if (type == typeof(Song))
                return new Song(Find(path + ".wav"));
            if (type == typeof(SoundEffect))
            {
                Find(path + ".wav");
                return new SoundEffect(assetName);
            }
            if (type == typeof(Effect))
            {
                Find(path + ".fx");
                return new Effect();
            }
            throw new NotSupportedException("No reader for " + type.Name + " assets: " + assetName);
        }

        static string Find(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Content file not found: " + path, path);
            return path;
        }
    }
}
