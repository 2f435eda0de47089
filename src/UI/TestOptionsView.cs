/*
 * User control showing one designer-built check box; it keeps a configuration section handed over
 * through Initialize, which must come before any Clear, SaveChanges or DiscardChanges call.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    public partial class TestOptionsView : UserControl
    {
        /// <summary>
        /// Set once by Initialize; Clear, SaveChanges and DiscardChanges throw
        /// NotInitializedException until it is true.
        /// </summary>
        private bool isInitialized;
        private ConfigurationSection config;

        public event DataChangedHandler DataChanged;

        public TestOptionsView()
        {
            InitializeComponent();
        }

        public void Initialize(ConfigurationSection config)
        {
            // A null section throws before any field changes, so the view stays uninitialized; a
            // later call replaces the stored section.
            if (config == null)
                throw new ArgumentNullException("config");

            this.config = config;
            isInitialized = true;
        }

        public void Clear()
        {
            if (!isInitialized)
                throw new NotInitializedException();
        }

        public void SaveChanges()
        {
            if (!isInitialized)
                throw new NotInitializedException();
        }

        public void DiscardChanges()
        {
            if (!isInitialized)
                throw new NotInitializedException();
        }
    }
}
