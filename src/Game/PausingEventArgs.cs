#region Using Directives

using System;

#endregion

namespace SelvoTro.KanaPuddle.Game
{
    /// <summary>
    /// This class is used when the PausingEvent is fired.
    /// </summary>
    public class PausingEventArgs : EventArgs
    {
    }
}
