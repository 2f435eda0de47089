using System.Globalization;

namespace SelvoTro.KanaPuddle
{
	/// <summary>
	/// Used as a wrapper for CultureInfo class, in order to be displayed in the language chooser (combobox).
	/// </summary>
	class Language
	{
		CultureInfo ci;
		/// <summary>
		/// Set only through the constructor; it affects nothing but the displayed text.
		/// </summary>
		bool isDefault;

		#region Constructors
		/// <summary>
		/// Constructor for Language objects.
		/// </summary>
		/// <param name="ci">The CultureInfo object associated with this language object.</param>
		public Language (CultureInfo ci) : this (ci, false)
		{
		}

		/// <summary>
		/// Constructor for Language objects.
		/// </summary>
		/// <param name="ci">The CultureInfo object associated with this language object.</param>
		/// <param name="isDefault">Information whether the language is default or not.</param>
		public Language (CultureInfo ci, bool isDefault)
		{
			this.ci = ci;
			this.isDefault = isDefault;
		}
		#endregion

		public override string ToString ()
		{
			// The text shown in the language chooser is the English culture name, with "
			// (default)" added for the default language.
			return ci.EnglishName + (isDefault ? " (default)" : string.Empty);
		}
	}
}
