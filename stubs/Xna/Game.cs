// Stand-in for XNA 3.1's game loop on the Xbox 360 (Game, its components, GameTime and the
// GraphicsDeviceManager): Run() shows the frames in a Windows Forms window and ticks 60 times a
// second; RunOneFrame() does one tick with no window.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        public GameTime(TimeSpan elapsedGameTime, TimeSpan totalGameTime)
        {
            ElapsedGameTime = elapsedGameTime;
            TotalGameTime = totalGameTime;
        }

        public TimeSpan ElapsedGameTime { get; private set; }
        public TimeSpan TotalGameTime { get; private set; }

        /// <summary>
        /// Every tick lasts one TargetElapsedTime, so real time and game time go together.
        /// </summary>
        public TimeSpan ElapsedRealTime { get { return ElapsedGameTime; } }
    }

    /// <summary>
    /// No service is registered: the stand-in's ContentManager needs none.
    /// </summary>
    public class GameServiceContainer : IServiceProvider
    {
        public object GetService(Type serviceType)
        {
            return null;
        }
    }

    public class GameComponent
    {
        public GameComponent(Game game)
        {
            Game = game;
        }

        public Game Game { get; private set; }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
    }

    public class DrawableGameComponent : GameComponent
    {
        public DrawableGameComponent(Game game)
            : base(game)
        {
        }

        public GraphicsDevice GraphicsDevice { get { return Game.GraphicsDevice; } }

        public override void Initialize()
        {
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }
    }

    public class GraphicsDeviceManager
    {
        public GraphicsDeviceManager(Game game)
        {
            game.graphics = this;
        }

        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }
        public GraphicsDevice GraphicsDevice { get; private set; }

        internal void CreateDevice()
        {
            GraphicsDevice = new GraphicsDevice(PreferredBackBufferWidth, PreferredBackBufferHeight);
        }
    }

    public class Game
    {
        internal GraphicsDeviceManager graphics;
        bool initialized;
        bool exitRequested;
        TimeSpan totalGameTime;

        public Game()
        {
            Services = new GameServiceContainer();
            Content = new ContentManager(Services);
            Components = new List<GameComponent>();
            TargetElapsedTime = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        }

        public GameServiceContainer Services { get; private set; }
        public ContentManager Content { get; private set; }
        public List<GameComponent> Components { get; private set; }
        public GraphicsDevice GraphicsDevice { get { return graphics.GraphicsDevice; } }

        /// <summary>
        /// The game time of each tick.
        /// </summary>
        public TimeSpan TargetElapsedTime { get; set; }

        /// <summary>
        /// Raised by Exit().
        /// </summary>
        public event EventHandler Exiting;

        protected virtual void Initialize()
        {
            foreach (GameComponent component in Components)
                component.Initialize();
        }

        protected virtual void Update(GameTime gameTime)
        {
            foreach (GameComponent component in Components)
                component.Update(gameTime);
        }

        protected virtual void Draw(GameTime gameTime)
        {
            foreach (GameComponent component in Components)
                if (component is DrawableGameComponent)
                    ((DrawableGameComponent)component).Draw(gameTime);
        }

        /// <summary>
        /// Every tick is one TargetElapsedTime, so no time piles up to catch up on.
        /// </summary>
        public void ResetElapsedTime()
        {
        }

        public void Exit()
        {
            exitRequested = true;
            if (Exiting != null)
                Exiting(this, EventArgs.Empty);
        }

        /// <summary>
        /// One tick: the music moves on by TargetElapsedTime, then Update and Draw.
        /// </summary>
        public void RunOneFrame()
        {
            if (!initialized)
            {
                initialized = true;
                graphics.CreateDevice();
                Initialize();
            }

            totalGameTime += TargetElapsedTime;
            GameTime gameTime = new GameTime(TargetElapsedTime, totalGameTime);
            MediaPlayer.MoveOn(TargetElapsedTime);
            Update(gameTime);
            Draw(gameTime);
        }

        /// <summary>
        /// Opens the window and ticks until Exit() or the window closes: a tick whenever the real
        /// clock comes to the next TargetElapsedTime.
        /// </summary>
        public void Run()
        {
            RunOneFrame();
            GameWindow window = new GameWindow(GraphicsDevice);
            window.Show();
            Stopwatch clock = Stopwatch.StartNew();
            long ticks = 1;
            while (!exitRequested && window.Visible)
            {
                Application.DoEvents();
                if (clock.Elapsed.Ticks / TargetElapsedTime.Ticks < ticks)
                {
                    Thread.Sleep(1);
                    continue;
                }
                RunOneFrame();
                ticks++;
                window.Invalidate();
            }
            window.Close();
        }
    }

    /// <summary>
    /// Shows the device's back buffer and hands its key events to the Keyboard.
    /// </summary>
    class GameWindow : Form
    {
        readonly GraphicsDevice device;

        public GameWindow(GraphicsDevice device)
        {
            this.device = device;
            Text = Application.ProductName;
            ClientSize = new System.Drawing.Size(device.Viewport.Width, device.Viewport.Height);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            DoubleBuffered = true;
            KeyDown += (sender, e) => Keyboard.Press((Input.Keys)e.KeyValue);
            KeyUp += (sender, e) => Keyboard.Release((Input.Keys)e.KeyValue);
        }

        // Arrow keys and Enter go to the game, not to moving the focus.
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImageUnscaled(device.backBuffer, 0, 0);
        }
    }
}
