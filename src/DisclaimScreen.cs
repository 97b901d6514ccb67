/*
 * Shows a disclaimer image with a smaller image above it, fading the disclaimer in and out with
 * the screen transition. It handles no input of its own and clears the static testtrial flag on
 * every draw.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace PowerHour
{
     class DisclaimScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        /// <summary>
        /// Static, so the value is shared by all instances; Draw sets it to false each frame.
        /// </summary>
        public static bool testtrial;
        Texture2D backgroundTexture;
        Texture2D website;
        Texture2D trial;
        #endregion

        #region Initialization


        public DisclaimScreen() 
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            // The private manager is created once and emptied in UnloadContent, so these textures
            // live only as long as this screen.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("background");
            website = content.Load<Texture2D>("website");

            trial = content.Load<Texture2D>("disc2");
        }

        /// <summary>
        /// Unload graphics content used by the screen.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }

        /// <summary>
        /// Updates the screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                        bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);

        }
      
        /// <summary>
        /// Draws the screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // TransitionAlpha is used as a grey level: at 255 the disclaimer is drawn at full
            // brightness and at 0 it is black, which is how it fades with blending off.
            byte fade = TransitionAlpha;
            var backgroundposition = new Vector2(192, 108);
          
            // SpriteBlendMode.None draws every texel opaque, so any alpha in the images is
            // ignored.
            spriteBatch.Begin(SpriteBlendMode.None);
            // With the base position (192, 108), this image lands at (467, 68). It is tinted plain
            // white, so it does not fade.
            this.ScreenManager.SpriteBatch.Draw(website, new Vector2(backgroundposition.X + 275, backgroundposition.Y - 40), Color.White);
            spriteBatch.Draw(trial, backgroundposition, new Color(fade, fade, fade));
            testtrial = false;
            spriteBatch.End();
        }
        #endregion
    }
}
