/*
 * Small facade over a KanaTablePresenter. ShowView and Show both ask the presenter to show its
 * view, Focus asks it to focus the view, and FontFamily reads and writes the presenter's value.
 * AnnounceClosed raises Closed so that owners learn the table was closed.
 */
using System;
using System.Drawing;

namespace SelvoTro.KanaPuddle.UI
{
    internal class KanaTableController
    {
        // Events:
        public event ClosedHandler Closed;

        // Auxiliary fields:
        private readonly KanaTablePresenter presenter;

        protected virtual void OnClosed(ClosedEventArgs e)
        {
            if (Closed != null)
                Closed(this, e);
        }

        public KanaTableController(KanaTablePresenter presenter)
        {
            if (presenter == null)
                throw new ArgumentNullException("presenter");

            this.presenter = presenter;
        }

        public void ShowView()
        {
            presenter.ShowView();
        }

        public void AnnounceClosed()
        {
            try
            {
                // Any exception from a Closed handler is discarded, so AnnounceClosed never
                // throws.
                OnClosed(new ClosedEventArgs());
            }
            catch
            { }
        }

        public FontFamily FontFamily
        {
            get { return presenter.FontFamily; }
            set { presenter.FontFamily = value; }
        }
        
        public void Show()
        {
            presenter.ShowView();
        }

        public void Focus()
        {
            presenter.FocusView();
        }
        
        /// <summary>
        /// Carries no data; the event itself is the signal.
        /// </summary>
        public class ClosedEventArgs : EventArgs
        {

        }

        public delegate void ClosedHandler(object sender, ClosedEventArgs e);
    }
}
