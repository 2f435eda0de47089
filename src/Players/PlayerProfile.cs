/*
 * Identifies a player by a required name and a Guid. A new Guid is made when none is given, so two
 * profiles with the same name stay distinct.
 */
using System;

namespace SelvoTro.KanaPuddle.Players
{
    public class PlayerProfile
    {
        private string name;
        private Guid id;

        public string Name
        {
            get { return name; }
        }

        public Guid Id
        {
            get { return id; }
        }

        public PlayerProfile(string name)
            : this(name, Guid.NewGuid())
        {
        }

        public PlayerProfile(string name, Guid id)
        {
            if (name == null) throw new ArgumentNullException("name");

            this.name = name;
            this.id = id;
        }

        public override string ToString()
        {
            // The "N" format writes the Guid as 32 hex digits without hyphens, inside brackets
            // after the name.
            return string.Format("{0} [{1}]", name, id.ToString("N"));
        }
    }
}
