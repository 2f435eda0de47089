/*
 * Presents the general options view as an options page with a fixed title and menu path, and
 * exposes the view itself as the page GUI. Change subscriptions and every Initialize, Clear,
 * SaveChanges and DiscardChanges call are passed straight to the view, and the class keeps no
 * state of its own.
 */
using System;
using System.Configuration;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.UI
{
    internal class GeneralOptionsUIController : IOptionsPageUIController
    {
        private GeneralOptionsView view;

        public string Title
        {
            get { return Resources.Op_General_Title; }
        }

        public string MenuPath
        {
            // The test page's menu path "General/Test" begins with this value.
            get { return "General"; }
        }

        public GeneralOptionsUIController(GeneralOptionsView view)
        {
            if (view == null) throw new ArgumentNullException("view");

            this.view = view;
        }

        public object GUI
        {
            get { return view; }
        }

        public event DataChangedHandler DataChanged
        {
            // Handlers go onto the view's own event, so removing one needs the same delegate that
            // was added.
            add { view.DataChanged += value; }
            remove { view.DataChanged -= value; }
        }

        public void Initialize(ConfigurationSection config)
        {
            view.Initialize(config);
        }

        public void Clear()
        {
            view.Clear();
        }

        public void SaveChanges()
        {
            view.SaveChanges();
        }

        public void DiscardChanges()
        {
            view.DiscardChanges();
        }
    }
}
