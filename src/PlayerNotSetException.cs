using System;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle
{
	/// <summary>
	/// Thrown when a player is not selected.
	/// </summary>
	public class PlayerNotSetException : KanaPuddleException
	{
		/// <summary>
		/// Read once from the resources when the type is first used; later culture changes do not
		/// alter it.
		/// </summary>
		static string MESSAGE = Resources.Ex_PlayerNotSetException_DefaultMessage;

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerNotSetException"/> class.
		/// </summary>
		public PlayerNotSetException() : base(MESSAGE)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerNotSetException"/> class with a specified message that
		/// describes the error.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public PlayerNotSetException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerNotSetException"/> class with a reference to the
		/// inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="innerException">The exception that is the cause of the current exception.</param>
		public PlayerNotSetException(Exception innerException) : base (MESSAGE, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerNotSetException"/> class with a specified error message
		/// and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception.</param>
		public PlayerNotSetException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
