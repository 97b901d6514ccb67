#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace PowerHour
{
    /// <summary>
    /// The game: a 1280x720 back buffer, the sounds every screen plays, and the screen manager,
    /// which starts on the disclaimer.
    /// </summary>
    public class PowerHourGame : Game
    {
        #region Fields

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        /// <summary>
        /// The one Sound, shared by every screen.
        /// </summary>
        public static Sound mSound;

        #endregion

        #region Initialization

        public PowerHourGame()
        {
            Content.RootDirectory = "Content";

            // Every screen lays out on the 896x504 panel at (192, 108) in the middle of this.
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            mSound = new Sound(this);

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            // The disclaimer's picture goes in first, so its menu is on top of it.
            screenManager.AddScreen(new DisclaimScreen(), null);
            screenManager.AddScreen(new Disclaim(), null);
        }

        #endregion

        #region Draw

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            // The screens draw through the screen manager component.
            base.Draw(gameTime);
        }

        #endregion
    }
}
