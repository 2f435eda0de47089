/*
 * Delegate type for IGameController.StatusTextChanged, which carries StatusTextChangedEventArgs.
 */
namespace SelvoTro.KanaPuddle.RainDrops
{
    public delegate void StatusTextChangedHandler(object sender, StatusTextChangedEventArgs e);
}
