namespace SelvoTro.KanaPuddle.RainDrops
{
    /// <summary>
    /// A list of raindrop's resources.
    /// </summary>
    public enum RainDropResourceType
    {
        /// <summary>
        /// Contains information about KanaPuddle's foot/bottom configuration file.
        /// </summary>
        GeneralConfig = 0,

        /// <summary>
        /// Contains information about the raindrop's configuration file.
        /// </summary>
        Config = 1,

        /// <summary>
        /// Contains kana's repository.
        /// </summary>
        KanaRepository = 2
    }
}
