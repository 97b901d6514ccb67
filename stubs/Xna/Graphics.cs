// Stand-in for XNA 3.1's renderer (GraphicsDevice, SpriteBatch, Texture2D, SpriteFont, Effect):
// the device draws into an off-screen bitmap with System.Drawing, which the game's window shows.
// Blend, sort and state modes are taken and ignored, and effects run no shader.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum ClearOptions
    {
        Target = 1,
    }

    public enum SpriteBlendMode
    {
        None,
    }

    public enum SpriteSortMode
    {
        Deferred,
        Immediate,
    }

    public enum SaveStateMode
    {
        SaveState,
    }

    public enum SpriteEffects
    {
        None,
    }

    public struct Viewport
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public float AspectRatio
        {
            get { return (float)Width / Height; }
        }
    }

    public class GraphicsDevice
    {
        internal readonly Bitmap backBuffer;
        internal readonly System.Drawing.Graphics graphics;

        public GraphicsDevice(int width, int height)
        {
            backBuffer = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            graphics = System.Drawing.Graphics.FromImage(backBuffer);
            Viewport = new Viewport { Width = width, Height = height };
            DrawnStrings = new List<string>();
        }

        public Viewport Viewport { get; private set; }

        /// <summary>
        /// The strings drawn since the last Clear: what a player can read on the frame.
        /// </summary>
        public List<string> DrawnStrings { get; private set; }

        public void Clear(Color color)
        {
            graphics.Clear(color.ToDrawing());
            DrawnStrings.Clear();
        }

        /// <summary>
        /// Options, depth and stencil are ignored and only the color is cleared, whereas XNA clears
        /// just the buffers the options name, setting depth and stencil to the given values.
        /// </summary>
        public void Clear(ClearOptions options, Color color, float depth, int stencil)
        {
            Clear(color);
        }
    }

    public class Texture2D
    {
        internal readonly Bitmap bitmap;

        internal Texture2D(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }
    }

    public class SpriteFont
    {
        internal readonly Font font;
        static readonly System.Drawing.Graphics measurer = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));

        /// <summary>
        /// The size is in points, as in a .spritefont file, at 96 pixels an inch.
        /// </summary>
        internal SpriteFont(string fontName, float size)
        {
            font = new Font(fontName, size * 96 / 72, GraphicsUnit.Pixel);
        }

        public int LineSpacing
        {
            get { return font.Height; }
        }

        public Vector2 MeasureString(string text)
        {
            SizeF size = measurer.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
            return new Vector2(size.Width, size.Height);
        }
    }

    public class SpriteBatch
    {
        readonly GraphicsDevice device;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            device = graphicsDevice;
        }

        /// <summary>
        /// Begin keeps no state here, so unlike XNA nothing throws on a second Begin or on drawing
        /// without one, and every draw paints the back buffer at once instead of waiting for End in
        /// Deferred mode.
        /// </summary>
        public void Begin()
        {
        }

        public void Begin(SpriteBlendMode blendMode)
        {
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
        }

        public void End()
        {
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Draw(texture, new Rectangle((int)position.X, (int)position.Y, texture.bitmap.Width, texture.bitmap.Height), color);
        }

        /// <summary>
        /// Stretches the texture over the rectangle, each channel multiplied by the color's.
        /// </summary>
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            System.Drawing.Rectangle destination = new System.Drawing.Rectangle(destinationRectangle.X, destinationRectangle.Y,
                destinationRectangle.Width, destinationRectangle.Height);
            // White leaves the texture as it is, and drawing with no color matrix is far quicker.
            if (color.R == 255 && color.G == 255 && color.B == 255 && color.A == 255)
            {
                device.graphics.DrawImage(texture.bitmap, destination, 0, 0, texture.bitmap.Width, texture.bitmap.Height, GraphicsUnit.Pixel);
                return;
            }
            ColorMatrix tint = new ColorMatrix();
            tint.Matrix00 = color.R / 255f;
            tint.Matrix11 = color.G / 255f;
            tint.Matrix22 = color.B / 255f;
            tint.Matrix33 = color.A / 255f;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(tint);
                device.graphics.DrawImage(texture.bitmap, destination, 0, 0, texture.bitmap.Width, texture.bitmap.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            DrawString(spriteFont, text, position, color, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
        }

        /// <summary>
        /// The origin, in the text's own pixels, lands on the position; the text is scaled about it.
        /// </summary>
        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color,
            float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            // Rotation, effects and layer depth are ignored, unlike XNA, which rotates the text
            // about the origin.
            device.DrawnStrings.Add(text);
            System.Drawing.Graphics graphics = device.graphics;
            GraphicsState state = graphics.Save();
            graphics.TranslateTransform(position.X, position.Y);
            graphics.ScaleTransform(scale, scale);
            using (SolidBrush brush = new SolidBrush(color.ToDrawing()))
                graphics.DrawString(text, spriteFont.font, brush, -origin.X, -origin.Y, StringFormat.GenericTypographic);
            graphics.Restore(state);
        }
    }

    public class Effect
    {
        internal Effect()
        {
            CurrentTechnique = new EffectTechnique();
            Parameters = new EffectParameterCollection();
        }

        public EffectTechnique CurrentTechnique { get; private set; }
        public EffectParameterCollection Parameters { get; private set; }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    public class EffectTechnique
    {
        public readonly EffectPass[] Passes = { new EffectPass() };
    }

    public class EffectPass
    {
        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    public class EffectParameterCollection
    {
        public EffectParameter this[string name]
        {
            // Any name gives a fresh parameter here, where XNA gives null for a name the effect
            // does not declare.
            get { return new EffectParameter(); }
        }
    }

    public class EffectParameter
    {
        public void SetValue(float value)
        {
        }
    }
}
