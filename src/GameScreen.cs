#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion

namespace PowerHour
{
    /// <summary>
    /// One layer on the ScreenManager's stack, such as a menu, a page or the gameplay. It
    /// transitions on when added, off when covered or exiting, and is removed once it has
    /// transitioned off for good.
    /// </summary>
    abstract class GameScreen
    {
        #region Fields

        bool otherScreenHasFocus;

        #endregion

        #region Properties

        /// <summary>
        /// A popup covers nothing: the screens beneath it stay on.
        /// </summary>
        public bool IsPopup { get; protected set; }

        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }

        /// <summary>
        /// 0 when fully on, 1 when fully off; a new screen starts off.
        /// </summary>
        public float TransitionPosition { get; protected set; } = 1;

        /// <summary>
        /// 255 when fully on, 0 when fully off.
        /// </summary>
        public byte TransitionAlpha
        {
            get { return (byte)(255 - TransitionPosition * 255); }
        }

        public ScreenState ScreenState { get; protected set; }

        /// <summary>
        /// Set by ExitScreen: the screen transitions off, and then the manager removes it.
        /// </summary>
        public bool IsExiting { get; private set; }

        /// <summary>
        /// On, or coming on, with no other screen in front taking the input.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return !otherScreenHasFocus &&
                       (ScreenState == ScreenState.TransitionOn || ScreenState == ScreenState.Active);
            }
        }

        public ScreenManager ScreenManager { get; internal set; }

        /// <summary>
        /// The player whose input the screen takes; null takes any player's.
        /// </summary>
        public PlayerIndex? ControllingPlayer { get; internal set; }

        #endregion

        #region Initialization

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Moves the transition on. Runs every frame for every screen, whatever is in front of it.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                      bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (IsExiting)
            {
                ScreenState = ScreenState.TransitionOff;

                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1) ?
                    ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1) ?
                    ScreenState.TransitionOn : ScreenState.Active;
            }
        }

        /// <summary>
        /// Moves TransitionPosition one frame toward off (direction 1) or on (-1). False once it
        /// has got there; a zero time gets there at once.
        /// </summary>
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float delta = time == TimeSpan.Zero ? 1 :
                (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            TransitionPosition += delta * direction;

            if (TransitionPosition > 0 && TransitionPosition < 1)
                return true;

            TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
            return false;
        }

        /// <summary>
        /// Only called when the screen is the active one on top.
        /// </summary>
        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Transitions the screen off and then removes it; with no TransitionOffTime it is
        /// removed at once.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                IsExiting = true;
        }

        #endregion
    }
}
