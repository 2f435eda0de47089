/*
 * Finds which cultures the application offers. It keeps every culture known to .NET whose name
 * matches a subdirectory next to the assembly that constructs the manager. The invariant culture
 * serves as the default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace SelvoTro.KanaPuddle.Languages
{
    internal class LanguageManager
    {
        private CultureInfo defaultCulture;

        public CultureInfo DefaultCulture
        {
            get { return defaultCulture; }
        }

        public List<CultureInfo> Cultures
        {
            get { return cultures; }
        }

        private List<CultureInfo> cultures = new List<CultureInfo>();

        public LanguageManager()
        {
            // An empty culture name gives the invariant culture.
            defaultCulture = new CultureInfo("");

            CultureInfo[] allCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            // The assembly that calls the constructor decides which folder is scanned, not the
            // assembly that holds this class.
            string applicationBaseDir = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            string[] allDirectories = Directory.GetDirectories(applicationBaseDir);
            string[] allDirectoriesNames = new string[allDirectories.Length];
            
            for (int i = 0; i < allDirectories.Length; i++)
                allDirectoriesNames[i] = Path.GetFileName(allDirectories[i]);
            
            // A culture is kept only when some directory name equals its Name exactly, case
            // included. The list follows the order of GetCultures, and directories that match no
            // culture are ignored.
            foreach (CultureInfo culture in allCultures)
                if (Array.Exists(allDirectoriesNames, delegate(string dir) { return culture.Name == dir; }))
                    cultures.Add(culture);
        }
    }
}
