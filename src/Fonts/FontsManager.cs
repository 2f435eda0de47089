using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using SelvoTro.KanaPuddle.Properties;
using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.Fonts
{
	/// <summary>
	/// Offers support for adding new fonts at run-time and extracting general 
	/// information regarding all available fonts.
	/// </summary>
	public static class FontsManager
	{
		/// <summary>
		/// Static consructor for FontsManager class.
		/// </summary>
		static FontsManager ()
		{
			systemFonts = new InstalledFontCollection ();
			privateFonts = new PrivateFontCollection ();
			privateFontsByName = new Dictionary<string, FontFamily> ();
			privateFontsFileNames = new Dictionary<FontFamily, string> ();
		}

		#region AddFont()
		/// <summary>
		/// Adds a new font to the list of available fonts.
		/// </summary>
		/// <param name="fontFileName">
		/// The file name of the font file to be added to the list of available fonts.
		/// </param>
		public static void AddFont (string fontFileName)
		{
			if (fontFileName == null)
				throw new ArgumentNullException ("fontFileName");
			if (fontFileName.Length == 0)
				throw new ArgumentException (Resources.Ex_Fnt_FontFileNameIsEmptyString, "fontFileName");
			if (!File.Exists (fontFileName))
				throw new FontsManagerException (string.Format (Resources.Ex_Fnt_FontFileNotFound, fontFileName));

			// AddFontFile adds to the same private collection, so Families holds every font added
			// so far, not only the new one.
			privateFonts.AddFontFile (fontFileName);

			// Go through all private fonts (newly added).
			foreach (FontFamily fontFamily in privateFonts.Families)
			{
				// If a font with the same family name has been already added, skip this.
				if (privateFontsByName.ContainsKey (fontFamily.Name))
					continue;

				// Associate the newly added font with its file name.
				privateFontsByName.Add (fontFamily.Name, fontFamily);
				privateFontsFileNames.Add (fontFamily, fontFileName);
				// Only one family is mapped per call, so a file holding several families records
				// just the first unmapped one.
				break;
			}
		}
		#endregion

		#region GetSystemFontNames()
		/// <summary>
		/// Gets the list of available fonts installed in the system.
		/// </summary>
		/// <returns>
		/// The list of font names of the system fonts.
		/// </returns>
		public static string[] GetSystemFontNames ()
		{
			string[] list = new string[systemFonts.Families.Length];
			for (int i = 0; i < systemFonts.Families.Length; i++)
				list[i] = systemFonts.Families[i].Name;

			return list;
		}
		#endregion

		#region GetPrivateFontNames()
		/// <summary>
		/// Gets the list of available private fonts. 
		/// </summary>
		/// <returns>
		/// The list of font names of the available private fonts.
		/// </returns>
		public static string[] GetPrivateFontNames ()
		{
			string[] list = new string[privateFonts.Families.Length];
			for (int i = 0; i < privateFonts.Families.Length; i++)
				list[i] = privateFonts.Families[i].Name;

			return list;
		}
		#endregion

		#region GetFontFamily()
		/// <summary>
		/// Gets the font family of the specified font name.
		/// </summary>
		/// <param name="fontName">The font name.</param>
		/// <returns>
		/// The FontFamily object whose name is fontName parameter.
		/// </returns>
		public static FontFamily GetFontFamily (string fontName)
		{
			if (fontName == null)
				throw new ArgumentNullException ("fontName");
			if (fontName.Length == 0)
				throw new ArgumentException (Resources.Ex_Fnt_FontNameIsEmptyString, "fontName");

			// Verify the private fonts.
			for (int i = 0; i < privateFonts.Families.Length; i++)
			{
				if (privateFonts.Families[i].Name == fontName)
					return privateFonts.Families[i];
			}

			// Verify the system fonts.
			for (int i = 0; i < systemFonts.Families.Length; i++)
			{
				if (systemFonts.Families[i].Name == fontName)
					return systemFonts.Families[i];
			}

			return null;
		}
		#endregion

		#region GetInstalledLocation()
		/// <summary>
		/// Returns the location where the specified font is installed.
		/// </summary>
		/// <param name="fontName">The name of the font object whose location us queried.</param>
		/// <returns>A member of the FontInstalledLocation enum. This value indicates the installed location.</returns>
		public static FontInstalledLocation GetInstalledLocation (string fontName)
		{
			if (fontName == null)
				throw new ArgumentNullException ("fontName");
			if (fontName.Length == 0)
				throw new ArgumentException (Resources.Ex_Fnt_FontNameIsEmptyString, "fontName");

			// Verify the private fonts.
			for (int i = 0; i < privateFonts.Families.Length; i++)
			{
				if (privateFonts.Families[i].Name == fontName)
					return FontInstalledLocation.Private;
			}

			// Verify the system fonts.
			for (int i = 0; i < systemFonts.Families.Length; i++)
			{
				if (systemFonts.Families[i].Name == fontName)
					return FontInstalledLocation.System;
			}

			return FontInstalledLocation.NotInstalled;
		}
		#endregion

		#region GetFileName()
		/// <summary>
		/// Returns the font file name of the specified privata font.
		/// </summary>
		/// <param name="fontName">The name of the private font.</param>
		/// <returns>
		/// The file name of the specified private font. 
		/// If the specified font is not private null will be returned.
		/// </returns>
		public static string GetFileName (string fontName)
		{
			if (fontName == null)
				throw new ArgumentNullException ("fontName");
			if (fontName.Length == 0)
				throw new ArgumentException (Resources.Ex_Fnt_FontNameIsEmptyString, "fontName");

			// Only fonts recorded by AddFont are known here; system fonts and unknown names return
			// null.
			if (!privateFontsByName.ContainsKey (fontName))
				return null;

			FontFamily fontFamily = privateFontsByName[fontName];
			return privateFontsFileNames[fontFamily];
		}
		#endregion

		#region CreateBiggestFont()
		/// <summary>
		/// Returns the biggest font to display the specified list of words.
		/// </summary>
		/// <param name="fontFamily">The font family to be used for displaying.</param>
		/// <param name="texts">The list of words to be displayed.</param>
		/// <param name="maxSize">The area in witch the text should fit, without exceeding the marginals.</param>
		/// <returns>The font to use.</returns>
		public static Font CreateBiggestFont (Graphics g, FontFamily fontFamily, string[] texts, Size maxSize)
		{
			if (g == null)
				throw new ArgumentNullException ("g");
			if (fontFamily == null)
				throw new ArgumentNullException ("fontFamily");
			if (texts == null)
				throw new ArgumentNullException ("texts");
			if (texts.Length == 0)
				throw new ArgumentException ("The list of texts is empty.", "texts");

			// The search starts at 10 points and steps one point at a time in the chosen
			// direction.
			int initialFontSize = 10;

			Font font = new Font (fontFamily, initialFontSize);
			SizeF size = g.MeasureString (texts[0], font);

			// Determine the growing direction of the font.
			int direction;													// -1 = down, 1 = up
			// Growing needs room in both width and height; a text that overflows in either
			// dimension shrinks the font.
			if (size.Width <= maxSize.Width && size.Height <= maxSize.Height)			// If there is place ...
				direction = 1;																// grow and find the biggest size.
			else																// ... else ...
				direction = -1;																// reduce and find biggest size to fit.

			// Find the biggest font for the unit at row 0 (maybe on higher rows are smaller).
			do
			{
				initialFontSize += direction;
				font.Dispose ();
				font = new Font (fontFamily, initialFontSize);
				size = g.MeasureString (texts[0], font);

				// Verify some exit conditions.
				if (direction < 0 && size.Width <= maxSize.Width && size.Height <= maxSize.Height)
					break;
				// When growing, the first size that overflows in either dimension ends the search,
				// and the last size that fitted is kept.
				if (direction > 0 && (size.Width > maxSize.Width || size.Height > maxSize.Height))
				{
					initialFontSize--;
					font.Dispose ();
					font = new Font (fontFamily, initialFontSize);
					break;
				}
			} while (true);

			// Find the biggest font for the hole list of words.
			for (int i = 1; i < texts.Length; i++)
			{
				size = g.MeasureString (texts[i], font);
				// A text that fits in both dimensions is skipped; one that overflows in either
				// dimension shrinks the font.
				if (size.Width <= maxSize.Width && size.Height <= maxSize.Height)
					continue;

				do
				{
					// Each step disposes the previous Font, so only the returned font is left for
					// the caller to dispose.
					initialFontSize--;
					font.Dispose ();
					font = new Font (fontFamily, initialFontSize);
					size = g.MeasureString (texts[i], font);

					// Verify some exit conditions.
					if (size.Width <= maxSize.Width && size.Height <= maxSize.Height)
						break;
				} while (true);
			}

			return font;
		}
		#endregion

		#region CalculateOptimalFontSize()
		/// <summary>
		/// Calculates the optimal font size that can fit in a specified square.
		/// </summary>
		/// <param name="g">The graphics object used on drawing.</param>
		/// <param name="fontFamily">The font family to be used on drawing.</param>
		/// <param name="desiredSize">The size of the square in which the text should fit.</param>
		/// <returns>The size of the biggest font.</returns>
		public static int CalculateOptimalFontSize (Graphics g, FontFamily fontFamily, int desiredSize)
		{
			SizeF size;
			// -1 marks that no fitting size has been seen yet, so the search keeps shrinking until
			// one fits and then grows until one fails.
			int optimalSizeFound = -1;

			// Starting at 30 points, for example: if 30 fits, try 31, 32 and so on, and the last
			// fitting size is returned once a larger one fails.
			int fontSize = 30;
			while (true)
			{
				using (Font font = new Font (fontFamily, fontSize))
				{
					// A single kana character is measured as the reference glyph for the square.
					size = g.MeasureString ("あ", font);
					// Fitting is strict: a glyph exactly as wide or as tall as desiredSize counts
					// as not fitting.
					if (size.Width < desiredSize && size.Height < desiredSize)
					{
						if (optimalSizeFound < fontSize)
							optimalSizeFound = fontSize;
						fontSize++;
					}
					else
					{
						if (optimalSizeFound == -1)
							fontSize--;
						else
							return optimalSizeFound;
					}
				}
			}
		}
		#endregion

		static InstalledFontCollection systemFonts;
		static PrivateFontCollection privateFonts;
		static Dictionary<string, FontFamily> privateFontsByName;
		static Dictionary<FontFamily, string> privateFontsFileNames;
	}
}
