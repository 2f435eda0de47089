/*
 * Event data carrying a single flag, set at construction and read-only afterwards, that tells
 * handlers whether the stop was forced.
 */
using System;

namespace SelvoTro.KanaPuddle.Game
{
    public class StoppingEventArgs : EventArgs
    {
        private bool forceEnded;

        public bool ForceEnded
        {
            get { return forceEnded; }
        }

        public StoppingEventArgs(bool forceEnded)
        {
            this.forceEnded = forceEnded;
        }
    }
}
