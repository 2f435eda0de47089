/*
 * Exception for backup file manager failures. Every constructor passes its arguments on to
 * KanaPuddleException, and the constructors without a message use a default text read from the
 * resources once, when the class is first initialised.
 */
using System;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.Utils
{
    internal class BackUpFileManagerException : KanaPuddleException
    {
        private static string MESSAGE = Resources.Ex_BackUpFileManagerException_DefaultMessage;

        public BackUpFileManagerException()
            : base(MESSAGE)
        {
        }
        public BackUpFileManagerException(string message)
            : base(message)
        {
        }
        public BackUpFileManagerException(Exception innerException)
            : base(MESSAGE, innerException)
        {
        }
        public BackUpFileManagerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
