// Stands in for the game's script hook: a script whose Tick and KeyDown a host raises.
using System;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;

        public event KeyEventHandler KeyDown;

        public int Interval { get; set; }

        /// <summary>
        /// Called by the host once a frame.
        /// </summary>
        public void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called by the host when a key is pressed.
        /// </summary>
        public void RaiseKeyDown(Keys key)
        {
            KeyDown?.Invoke(this, new KeyEventArgs(key));
        }
    }
}
