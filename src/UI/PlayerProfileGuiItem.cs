/*
 * Wraps a player profile so that list controls, which show items through ToString, display the
 * profile's name. A static helper turns a sequence of profiles into an array of wrappers in the
 * same order.
 */
using System;
using System.Collections.Generic;
using SelvoTro.KanaPuddle.Players;

namespace SelvoTro.KanaPuddle.UI
{
    internal class PlayerProfileGuiItem
    {
        private PlayerProfile profile;

        public PlayerProfile Profile
        {
            get { return profile; }
        }

        public PlayerProfileGuiItem(PlayerProfile profile)
        {
            if (profile == null)
                throw new ArgumentNullException("profile");

            this.profile = profile;
        }

        public override string ToString()
        {
            return profile.Name;
        }

        /// <summary>
        /// Builds the array through a list because the sequence's length is unknown. An empty
        /// sequence gives an empty array. A null element makes the constructor throw
        /// ArgumentNullException, so no array is returned.
        /// </summary>
        public static PlayerProfileGuiItem[] CreateItems(IEnumerable<PlayerProfile> profiles)
        {
            List<PlayerProfileGuiItem> targetList = new List<PlayerProfileGuiItem>();

            foreach (PlayerProfile userProfile in profiles)
            {
                targetList.Add(new PlayerProfileGuiItem(userProfile));
            }

            return targetList.ToArray();
        }
    }
}
