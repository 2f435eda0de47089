/*
 * Event data for IGame.Unpausing. It adds nothing beyond EventArgs.
 */
using System;

namespace SelvoTro.KanaPuddle.Game
{
    public class UnpausingEventArgs : EventArgs
    {
        public UnpausingEventArgs()
        {
        }
    }
}
