/*
 * Gives a list of PlayerProfile objects its own named type.
 */
using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.Players
{
    internal class PlayerProfileList : List<PlayerProfile>
    {
    }
}
