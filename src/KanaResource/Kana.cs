namespace SelvoTro.KanaPuddle.KanaResource
{
	/// <summary>
	/// Holds one kana.
	/// </summary>
	public class Kana
	{
		private int id;
		private KanaType type;
		private string romaji;
		private string name;

		public int Id
		{
			get
			{
				return id;
			}
		}

		public KanaType Type
		{
			get
			{
				return type;
			}
		}

		/// <summary>
		/// Associated pronounciation with this Kana.
		/// In Romaji format.
		/// </summary>
		public string Romaji
		{
			get
			{
				return romaji;
			}
		}

		/// <summary>
		/// 'Name' of this Kana.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		public Kana(int id, KanaType type, string romaji, string name)
		{
			this.id = id;
			this.type = type;
			this.romaji = romaji;
			this.name = name;
		}

		public string KanaAsString()
		{
			// Id is a Unicode code point, not an index. ConvertFromUtf32 throws for surrogate
			// values or values above 0x10FFFF, and a code point above 0xFFFF gives a two-char
			// string.
			return char.ConvertFromUtf32(id);
		}
	}
}
