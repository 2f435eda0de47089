using System;

namespace SelvoTro.KanaPuddle.HighScore
{
	/// <summary>
	/// Holds the score achieved by a player.
	/// </summary>
	public class HighScoreItem : IComparable
	{
		/// <summary>
		/// The name of the player to whom the high score belongs.
		/// </summary>
		protected string name;

		/// <summary>
		/// The score.
		/// </summary>
		protected int score;

		/// <summary>
		/// Gets the name of the player to whom the highscore belongs.
		/// </summary>
		/// <value>The name of the player.</value>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// Gets the score this player achieved when played a certain level. 
		/// </summary>
		/// <value>The points.</value>
		public int Score
		{
			get
			{
				return score;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HighScoreItem"/> class.
		/// </summary>
		/// <param name="name">The name of the player to whom the high score belongs.</param>
		/// <param name="score">The score he achieved.</param>
		public HighScoreItem(string name, int score)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			this.name = name;
			this.score = score;
		}

		/// <summary>
		/// Retrieves a string representation about this high score.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} [ score = {1} ]", name, score);
		}

		/// <summary>
		/// Compares the current <see cref="HighScoreItem"/> instance with another
		/// <see cref="HighScoreItem"/> instance.
		/// </summary>
		/// <param name="obj">A <see cref="HighScoreItem"/> instance to compare with this instance.</param>
		/// <exception cref="System.ArgumentException">Raised, when the <paramref name="obj"/> parameter is not an
		/// instance of <see cref="HighScoreItem"/> class.</exception>
		public virtual int CompareTo(object obj)
		{
			// The non-generic overload accepts only HighScoreItem. Comparing to null or any other
			// type throws ArgumentException, not the 1 that IComparable usually returns for null.
			if (obj is HighScoreItem)
				return CompareTo((HighScoreItem) obj);
			else
				throw new ArgumentException("The obj has to be an instance of SelvoTro.KanaPuddle.HighScoreItem", "obj");
		}

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="item">A <see cref="HighScoreItem"/> instance to compare with this instance.</param>
		/// <exception cref="System.ArgumentNullException">Raised, when the <paramref name="item"/> parameter  is <b>null</b>.</exception>
		public virtual int CompareTo(HighScoreItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			// Ascending by score, so sorting puts the lowest score first; callers wanting a
			// best-first table must reverse. Equal scores compare as 0 whatever the names are.
			return score.CompareTo(item.score);
		}
	}
}
