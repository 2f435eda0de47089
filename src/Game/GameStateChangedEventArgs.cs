/*
 * Event data with no fields; raising the event is the whole message.
 */
using System;

namespace SelvoTro.KanaPuddle.Game
{
    public class GameStateChangedEventArgs : EventArgs
    {
        public GameStateChangedEventArgs()
        {
        }
    }
}
