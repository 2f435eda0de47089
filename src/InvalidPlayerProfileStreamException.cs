/*
 * Exception for a player profile stream whose content is not valid. The constructors that take no
 * message use the shared default text in MESSAGE. The others pass the caller's message on, with an
 * inner exception where one is given.
 */
using System;

namespace SelvoTro.KanaPuddle
{
    public class InvalidPlayerProfileStreamException : KanaPuddleException
    {
        private static string MESSAGE = "The stream does not contain valid data.";

        public InvalidPlayerProfileStreamException()
            : base(MESSAGE)
        { }

        public InvalidPlayerProfileStreamException(string message)
            : base(message)
        { }

        public InvalidPlayerProfileStreamException(Exception innerException)
            : base(MESSAGE, innerException)
        { }

        public InvalidPlayerProfileStreamException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
