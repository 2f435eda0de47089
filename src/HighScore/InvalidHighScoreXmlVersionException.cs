/*
 * Adds nothing to KanaPuddleException but a default message. MESSAGE is loaded from the resources
 * during type initialization and used by the parameterless and inner-exception-only constructors,
 * while the other two take the caller's text.
 */
using System;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.HighScore
{
    public class InvalidHighScoreXmlVersionException : KanaPuddleException
    {
        private static string MESSAGE = Resources.Ex_InvalidHighScoreXmlVersionException_DefaultMessage;

        public InvalidHighScoreXmlVersionException()
            : base(MESSAGE)
        {
        }

        public InvalidHighScoreXmlVersionException(string message)
            : base(message)
        {
        }

        public InvalidHighScoreXmlVersionException(Exception innerException)
            : base(MESSAGE, innerException)
        {
        }

        public InvalidHighScoreXmlVersionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
