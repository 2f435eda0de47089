/*
 * Thin wrapper that forwards showing the view and selecting a page to a presenter. A null
 * presenter is rejected in the constructor, so later calls never dereference null.
 */
using System;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    internal class HighScoreController
    {
        private readonly HighScorePresenter presenter;

        public HighScoreController(HighScorePresenter presenter)
        {
            if (presenter == null)
                throw new ArgumentNullException("presenter");

            this.presenter = presenter;
        }

        public void ShowView()
        {
            presenter.ShowView();
        }

        public IHighScorePageUIController SelectedPage
        {
            // Write-only: the page goes straight to the presenter, which decides what selecting it
            // means.
            set { presenter.SelectPage(value); }
        }
    }
}
