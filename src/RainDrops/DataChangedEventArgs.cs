/*
 * Event data for a data change; it carries no values of its own.
 */
using System;

namespace SelvoTro.KanaPuddle.RainDrops
{
    public class DataChangedEventArgs : EventArgs
    {
        public DataChangedEventArgs()
        { }
    }
}
