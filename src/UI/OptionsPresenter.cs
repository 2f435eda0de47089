/*
 * Links an options window to a set of option page controllers and one Configuration object. The
 * constructor subscribes to each page's DataChanged so that edits enable Apply, and it hands the
 * pages to the view as table-of-contents items. Selecting an item discards that page's pending
 * edits and shows its GUI. Apply and Save both save every page, write the configuration, disable
 * Apply and announce the save through OptionsController. Errors from these user actions are shown
 * by the view, not rethrown.
 */
using System;
using System.Configuration;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
	/// <summary>
	/// Presents the options pages of the rain drops.
	/// </summary>
	class OptionsPresenter
	{
		readonly IOptionsView view;

		Configuration config;

		readonly OptionsController controller;
		public OptionsController Controller
		{
			get
			{
				return controller;
			}
		}

		IOptionsPageUIController[] optionsUIs = new IOptionsPageUIController[0];

		public OptionsPresenter(IOptionsView view, Configuration config, IOptionsPageUIController[] optionsUIs)
		{
			if (view == null) throw new ArgumentNullException("view");
			if (config == null) throw new ArgumentNullException("config");
			if (optionsUIs == null) throw new ArgumentNullException("optionsUIs");

			this.view = view;
			this.config = config;
			this.optionsUIs = optionsUIs;

			// Watch for changes to the entries...
			foreach (IOptionsPageUIController optionsUI in this.optionsUIs)
			{
				optionsUI.DataChanged += new DataChangedHandler(optionsUI_DataChanged);
			}

			this.view.TocItems = this.optionsUIs;

			controller = new OptionsController(this);
		}

		public void SelectPage(IOptionsPageUIController optionsUI)
		{
			view.SelectedTocItem = optionsUI;
		}

		public void TocItemSelected(IOptionsPageUIController optionsUI)
		{
			try
			{
				if (optionsUI != null)
				{
					// Pending edits on a page are dropped each time the page is selected, so
					// returning to an edited page without Apply loses them.
					optionsUI.DiscardChanges();

					view.PageTitle = optionsUI.Title;
					view.MainView = optionsUI.GUI;
				}
				else
				{
					view.PageTitle = string.Empty;
					view.MainView = null;
				}
			}
			catch (Exception ex)
			{
				view.DisplayError(ex);
			}
		}

		void optionsUI_DataChanged(object sender, DataChangedEventArgs e)
		{
			view.ButtonApplyEnabled = true;
		}

		public void ApplyClicked()
		{
			try
			{ 
				SaveChanges();
			}
			catch (Exception ex)
			{
				view.DisplayError(ex);
			}
		}

		public void SaveClicked()
		{
			try
			{ 
				SaveChanges();
			}
			catch (Exception ex)
			{
				view.DisplayError(ex);
			}
		}

		void SaveChanges()
		{
			foreach (IOptionsPageUIController optionsUI in optionsUIs)
			{
				optionsUI.SaveChanges();
			}

			// Modified writes only the settings that changed. If a page's SaveChanges throws, the
			// later pages are skipped, the configuration is not saved and Apply stays enabled.
			config.Save(ConfigurationSaveMode.Modified);

			view.ButtonApplyEnabled = false;

			controller.AnnounceOptionsSaved();
		}

		public void CancelClicked()
		{
			try
			{
				foreach (IOptionsPageUIController optionsUI in optionsUIs)
				{
					// Cancel clears every page but writes nothing to the configuration.
					optionsUI.Clear();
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
				view.MainView = null;
			}
			catch (Exception ex)
			{
				view.DisplayError(ex);
			}
		}

		public void ViewClosed()
		{ 
			try
			{ 
				controller.AnnounceClosed();
			}
			catch (Exception ex)
			{
				view.DisplayError(ex);
			}
		}

		public void ShowView(bool dialog)
		{
			try
			{ 
				view.DisplayMe(dialog);
			}
			catch (Exception ex)
			{
				view.DisplayError(ex);
			}
		}
	}
}
