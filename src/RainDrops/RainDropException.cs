using System;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.RainDrops
{
	/// <summary>
	/// The exception thrown in cases of errors in RainDrops namespace.
	/// </summary>
	public class RainDropException : KanaPuddleException
	{
		#region Constructors
		/// <summary>
		/// Constructor for RainDropException.
		/// </summary>
		public RainDropException () : 
			base (MESSAGE)
		{
		}

		/// <summary>
		/// Constructor for RainDropException.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public RainDropException (string message) :
			base (message)
		{
		}

		/// <summary>
		/// Constructor for RainDropException.
		/// </summary>
		/// <param name="innerException">The exception that is the cause of the current exception. </param>
		public RainDropException (Exception innerException) :
			base (MESSAGE, innerException)
		{
		}

		/// <summary>
		/// Constructor for RainDropException.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The exception that is the cause of the current exception.</param>
		public RainDropException (string message, Exception innerException) :
			base (message, innerException)
		{
		}
		#endregion

		/// <summary>
		/// The default message is read from the resources once, when the type is first used, and is
		/// shared by the parameterless and inner-exception constructors.
		/// </summary>
		private static string MESSAGE = Resources.Ex_GameException_DefaultMessage;
	}
}
