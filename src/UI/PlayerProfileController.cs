/*
 * Wraps a PlayerProfilePresenter and exposes only ShowView, passing the dialog flag through. The
 * main presenter reads the current player after this returns.
 */
using System;

namespace SelvoTro.KanaPuddle.UI
{
    internal class PlayerProfileController
    {
        private readonly PlayerProfilePresenter presenter;

        public PlayerProfileController(PlayerProfilePresenter presenter)
        {
            if (presenter == null) throw new ArgumentNullException("presenter");

            this.presenter = presenter;
        }

        public void ShowView(bool dialog)
        {
            presenter.ShowView(dialog);
        }
    }
}
