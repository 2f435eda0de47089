namespace SelvoTro.KanaPuddle.RainDrops
{
    /// <summary>
    /// Handler for the event triggered when the data behing a raindrop is changed.
    /// </summary>
    /// <param name="sender">The IRainDrop that triggered the event.</param>
    /// <param name="e">Information about the event.</param>
    public delegate void DataChangedHandler(object sender, DataChangedEventArgs e);
}
