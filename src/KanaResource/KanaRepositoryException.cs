namespace SelvoTro.KanaPuddle.KanaResource
{
    using System;
    using Properties;

    /// <summary>
    /// The exception class that is used when the application cannot handle the kana data.
    /// </summary>
    public class KanaRepositoryException : KanaPuddleException
    {
        /// <summary>
        /// The default exception message that is used when no other message is provided.
        /// </summary>
        private static string MESSAGE = Resources.Ex_KanaRepositoryException_DefaultMessage;

        /// <summary>
        /// It creates a new KanaRepositoryException with a predefined exception message and no inner
        /// exception. The message is read from a file which is supposed to have support for multiple languages.
        /// </summary>
        public KanaRepositoryException()
            : base(MESSAGE)
        {
        }

        /// <summary>
        /// It creates a new KanaRepositoryException with the specified message and no inner exception.
        /// </summary>
        /// <param name="message">The message to be associated with the exception.</param>
        public KanaRepositoryException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// It creates a new KanaRepositoryException with a predefined exception message and the specified
        /// inner exception. The message is read from a file which is supposed to have support for multiple languages.
        /// </summary>
        /// <param name="innerException">Another exception that was encountered and now it's considered
        /// to be the inner exception of the newly instantiated exception.</param>
        public KanaRepositoryException(Exception innerException)
            : base(MESSAGE, innerException)
        {
        }

        /// <summary>
        /// It creates a new KanaRepositoryException with the specified message and the specified
        /// inner exception.
        /// </summary>
        /// <param name="message">The message to be associated with the exception.</param>
        /// <param name="innerException">Another exception that was encountered and now it's considered
        /// to be the inner exception of the newly instantiated exception.</param>
        public KanaRepositoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
