namespace SelvoTro.KanaPuddle.Fonts
{
    /// <summary>
    /// Is a font file installed permanentlly.
    /// </summary>
    public enum FontInstalledLocation
    {
        /// <summary>
        /// NotInstalled is the zero value, so it is also the default.
        /// </summary>
        NotInstalled = 0,
        System = 1,
        Private = 2
    }
}
