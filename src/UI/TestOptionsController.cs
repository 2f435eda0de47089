/*
 * Presents the test options view as an options page titled "Test" under the menu path
 * "General/Test". Data-change subscriptions and every Initialize, Clear, SaveChanges and
 * DiscardChanges call go straight to the view. The class keeps no state of its own.
 */
using System;
using System.Configuration;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    internal class TestOptionsController : IOptionsPageUIController
    {
        private TestOptionsView view;

        public string Title
        {
            get { return "Test"; }
        }

        public string MenuPath
        {
            // This begins with the general page's MenuPath value.
            get { return "General/Test"; }
        }

        public TestOptionsController(TestOptionsView view)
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
