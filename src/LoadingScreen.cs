using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PowerHour
{
    /// <summary>
    /// Stays up while the old screens transition off. Once it is the only screen left, it adds the
    /// new screens, optionally showing a filling glass meanwhile.
    /// </summary>
    internal class LoadingScreen : GameScreen
    {
        
        //Tells if the loading screen will be used
        private bool loadingIsSlow;

        //boolean for all screens to be gone
        private bool otherScreensAreGone;

        //These will be loaded into the loading screen
        private ContentManager content;

        //loading for the beer and beer done
        private Texture2D beer;
        private Texture2D white;
        private Texture2D square;

        private int counter;

        private GameScreen[] screensToLoad;

       
        //screen loading
        private LoadingScreen (ScreenManager screenManager, bool loadingIsSlow, GameScreen[] screensToLoad)
        {
            if (content == null)
            {
                // Uses its own content manager rooted at "Content", separate from the game's.
                content = new ContentManager(screenManager.Game.Services, "Content");
            }

            // The first glass frame is loaded here so Draw has a texture even before the first
            // Update.
            beer = content.Load<Texture2D>("beer glass/1");
            white = content.Load<Texture2D>("beer glass/white");
            square = content.Load<Texture2D>("square2");

      
            
            counter = 0;

            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;

            // Fades in over half a second.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }

        //updates existing screens so that when you 
        //press start, it loads the next screens with fade in and fade out
        public static void Load (ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
        {

            // Tells every existing screen to exit. The loading screen is created afterwards, so it
            // is not in this list and is not told to exit.
            foreach (GameScreen screen in screenManager.GetScreens())
            {
                screen.ExitScreen();
            }

            LoadingScreen loadingScreen = new LoadingScreen(screenManager, loadingIsSlow, screensToLoad);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }

        //Runs the actual action with an update to load the new screens
        public override void Update (GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // One glass frame per update, 16 frames in a cycle. At 60 updates a second the glass
            // fills in about 0.27 s and then starts empty again. After the first load,
            // ContentManager returns each frame from its cache.
            switch (counter)
            {
                case 0:
                   beer = content.Load<Texture2D>("beer glass/1");
                    break;
                case 1:
                    beer = content.Load<Texture2D>("beer glass/8");
                    break;
                case 2:
                    beer = content.Load<Texture2D>("beer glass/12");
                    break;
                case 3:
                    beer = content.Load<Texture2D>("beer glass/16");
                    break;
                case 4:
                    beer = content.Load<Texture2D>("beer glass/20");
                    break;
                case 5:
                    beer = content.Load<Texture2D>("beer glass/24");
                    break;
                case 6:
                    beer = content.Load<Texture2D>("beer glass/28");
                    break;
                case 7:
                    beer = content.Load<Texture2D>("beer glass/32");
                    break;
                case 8:
                    beer = content.Load<Texture2D>("beer glass/36");
                    break;
                case 9:
                    beer = content.Load<Texture2D>("beer glass/40");
                    break;
                case 10:
                    beer = content.Load<Texture2D>("beer glass/44");
                    break;
                case 11:
                    beer = content.Load<Texture2D>("beer glass/48");
                    break;
                case 12:
                    beer = content.Load<Texture2D>("beer glass/52");
                    break;
                case 13:
                    beer = content.Load<Texture2D>("beer glass/56");
                    break;
                case 14:
                    beer = content.Load<Texture2D>("beer glass/60");
                    break;
                case 15:
                    beer = content.Load<Texture2D>("beer glass/65");
                    break;
            }

            counter++;
            // Wraps after frame 15 back to the empty glass.
            if (counter > 15)
            {
                counter = 0;
            }

            // load all the new screens if the screen manager usage is 1 
            //and they load with fade in and fade out
            if (otherScreensAreGone)
            {
                // Removes itself before adding the new screens; null entries are skipped.
                ScreenManager.RemoveScreen(this);

                foreach (GameScreen screen in screensToLoad)
                {
                    if(screen != null)
                    {
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                    }
                    
                }

                // Stops the game from trying to catch up on the time spent loading, as if it were
                // one long frame.
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        //Draws the loading screen with the filling beer glass
        public override void Draw (GameTime gameTime)
        {

            // if this screen is active and it's the only one visible then all the 
            //other screens are gone
            if (ScreenState == ScreenState.Active && ScreenManager.GetScreens().Length == 1)
            {
                otherScreensAreGone = true;
            }

            //if loading is slow, draw the filling glass
            if (loadingIsSlow)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

                //Draws the glass on its square
                spriteBatch.Begin();
                // The glass is drawn over its square at the same spot.
                spriteBatch.Draw(square, new Vector2(552, 244), Color.White);
                spriteBatch.Draw(beer, new Vector2(552, 244), Color.White);

                spriteBatch.End();
            }

        }

        //Unloads the content manager that the constructor made
        public override void UnloadContent ()
        {
            content.Unload();
        }
    }
}
