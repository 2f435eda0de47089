/*
 * Gives callers of the options window a narrow handle: they subscribe to OptionsSaved and Closed,
 * set the page to open and show the view, each through the wrapped OptionsPresenter. The two
 * Announce methods raise these events. Any exception a subscriber throws is caught and dropped, so
 * a failing handler never reaches the code that announced.
 */
using System;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// Presenter class for the OptionsView.
    /// </summary>
    internal class OptionsController
    {
        private readonly OptionsPresenter presenter;

        #region Events

        public class OptionsSavedEventArgs : EventArgs
        {
            public OptionsSavedEventArgs()
            {
            }
        }

        public delegate void OptionsSavedHandler(object sender, OptionsSavedEventArgs e);

        public event OptionsSavedHandler OptionsSaved;

        protected virtual void OnOptionsSaved(OptionsSavedEventArgs e)
        {
            if (OptionsSaved != null)
                OptionsSaved(this, e);
        }

        public class ClosedEventArgs : EventArgs
        {
            public ClosedEventArgs()
            {
            }
        }

        public delegate void ClosedHandler(object sender, ClosedEventArgs e);

        public event ClosedHandler Closed;

        protected virtual void OnClosed(ClosedEventArgs e)
        {
            if (Closed != null)
                Closed(this, e);
        }

        #endregion

        public OptionsController(OptionsPresenter presenter)
        {
            if (presenter == null) throw new ArgumentNullException("presenter");
            this.presenter = presenter;
        }

        /// <summary>
        /// Subscribers such as the main presenter's handler run synchronously inside this call.
        /// </summary>
        public void AnnounceOptionsSaved()
        {
            try
            {
                OnOptionsSaved(new OptionsSavedEventArgs());
            }
            catch
            {
            }
        }

        public void AnnounceClosed()
        {
            try
            {
                OnClosed(new ClosedEventArgs());
            }
            catch
            {
            }
        }

        public void ShowView(bool dialog)
        {
            presenter.ShowView(dialog);
        }

        /// <summary>
        /// This property is write-only and passes the value straight to the presenter. The main
        /// presenter passes null when no game is current.
        /// </summary>
        public IOptionsPageUIController SelectedPage
        {
            set { presenter.SelectPage(value); }
        }
    }
}
