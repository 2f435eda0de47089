namespace SelvoTro.KanaPuddle
{
    using System;
    using Properties;

    /// <summary>
    /// The base exception class for all the exceptions of KanaPuddle application.
    /// </summary>
    public class KanaPuddleException : ApplicationException
    {
        /// <summary>
        /// The default exception message that is used when no other message is provided.
        /// </summary>
        private static string MESSAGE = Resources.Ex_KanaPuddleException_DefaultMessage;

        /// <summary>
        /// It creates a new KanaPuddleException with a predefined exception message and no inner
        /// exception. The message is read from a file which is supposed to have support for multiple languages.
        /// </summary>
        public KanaPuddleException()
            : base(MESSAGE)
        {
        }

        /// <summary>
        /// It creates a new KanaPuddleException with the specified message and no inner exception.
        /// </summary>
        /// <param name="message">The message to be associated with the exception.</param>
        public KanaPuddleException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// It creates a new KanaPuddleException with a predefined exception message and the specified
        /// inner exception. The message is read from a file which is supposed to have support for multiple languages.
        /// </summary>
        /// <param name="innerException">Another exception that was encountered and now it's considered
        /// to be the inner exception of the newly instantiated exception.</param>
        public KanaPuddleException(Exception innerException)
            : base(MESSAGE, innerException)
        {
        }

        /// <summary>
        /// It creates a new KanaPuddleException with the specified message and the specified
        /// inner exception.
        /// </summary>
        /// <param name="message">The message to be associated with the exception.</param>
        /// <param name="innerException">Another exception that was encountered and now it's considered
        /// to be the inner exception of the newly instantiated exception.</param>
        public KanaPuddleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
