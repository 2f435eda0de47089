/*
 * Exception type that only adds a default message to KanaPuddleException. The two constructors
 * lacking a message parameter pass MESSAGE, which is read from the resources once when the type is
 * initialized.
 */
using System;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.HighScore
{
    public class InvalidHighScoreStreamException : KanaPuddleException
    {
        private static string MESSAGE = Resources.Ex_InvalidHighScoreStreamException_DefaultMessage;

        public InvalidHighScoreStreamException()
            : base(MESSAGE)
        {
        }

        public InvalidHighScoreStreamException(string message)
            : base(message)
        {
        }

        public InvalidHighScoreStreamException(Exception innerException)
            : base(MESSAGE, innerException)
        {
        }

        public InvalidHighScoreStreamException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
