/*
 * Drives an IHighScoreView from a fixed array of high score page controllers. The constructor
 * gives the pages to the view as TOC items and creates a HighScoreController bound to this
 * presenter. SelectPage moves the view's selection, and TocItemSelected copies the chosen page's
 * Title and GUI into the view. Exceptions raised inside these view-facing methods are shown
 * through view.DisplayError and do not propagate. Only the constructor throws, and only for null
 * arguments.
 */
using System;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    internal class HighScorePresenter
    {
        private readonly IHighScoreView view;
        private HighScoreController controller;
        private IHighScorePageUIController[] highScoreUIs = new IHighScorePageUIController[0];

        public HighScoreController Controller
        {
            get { return controller; }
        }

        public HighScorePresenter(IHighScoreView view, IHighScorePageUIController[] highScoreUIs)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            if (highScoreUIs == null)
                throw new ArgumentNullException("highScoreUIs");

            this.view = view;
            this.highScoreUIs = highScoreUIs;
            this.view.TocItems = this.highScoreUIs;

            // The controller is built with this presenter, and Controller returns this same
            // instance afterwards.
            controller = new HighScoreController(this);
        }

        public void SelectPage(IHighScorePageUIController highScoreUIController)
        {
            // This only changes the view's selection. The title and content are updated in
            // TocItemSelected, not here.
            view.SelectedTocItem = highScoreUIController;
        }

        public void TocItemSelected(IHighScorePageUIController highScoreUIController)
        {
            try
            {
                if (highScoreUIController != null)
                {
                    view.PageTitle = highScoreUIController.Title;
                    view.MainView = highScoreUIController.GUI;
                }
                else
                {
                    // A null selection blanks the title and removes any page GUI from the view.
                    view.PageTitle = string.Empty;
                    view.MainView = null;
                }
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void ViewClosing()
        {
            try
            {
                // Clearing MainView detaches the current page GUI before the view closes.
                view.MainView = null;
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void ShowView()
        {
            try
            {
                view.DisplayMe();
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }
    }
}
