/*
 * Returns the raindrops it can supply, and any errors through the out array.
 */
using System;

namespace SelvoTro.KanaPuddle.RainDrops
{
    internal interface IRainDropProvider
    {
        IRainDrop[] GetRainDrops(out Exception[] errors);
    }
}
