using System;
using Microsoft.Xna.Framework;

namespace PowerHour
{
    /// <summary>
    /// Tells an event's handlers which player raised it: a menu entry's Selected, a message
    /// box's Accepted and Cancelled.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        PlayerIndex playerIndex;

        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}
