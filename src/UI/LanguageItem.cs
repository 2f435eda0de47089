using System.Globalization;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// This class is designed to be displayed into a ComboBox control. It represents 
    /// a a combo element and to serve as data source for the language ComboBox.
    /// </summary>
    internal class LanguageItem
    {
        private CultureInfo ci;
        private bool isDefault;

        public CultureInfo CultureInfo
        {
            get { return ci; }
        }

        public LanguageItem(CultureInfo ci)
                    :
                this(ci, false)
        {
        }

        public LanguageItem(CultureInfo ci, bool isDefault)
        {
            this.ci = ci;
            this.isDefault = isDefault;

        }

        public override string ToString()
        {
            // The invariant culture is shown with a fixed English label because it stands for the
            // built-in default language.
            if (ci.Equals(CultureInfo.InvariantCulture))
                return "English < default >";

            // Other cultures are shown by their own native name. The isDefault flag does not
            // affect the text.
            return ci.NativeName;
        }
    }
}
