// Stand-in for XNA 3.1's audio device: a sound effect that is played writes a line naming it to
// standard output instead of being heard.
using System;

namespace Microsoft.Xna.Framework.Audio
{
    public class SoundEffect
    {
        readonly string name;

        internal SoundEffect(string name)
        {
            this.name = name;
        }

        public void Play()
        {
            Console.WriteLine("sound: " + name);
        }
    }
}
