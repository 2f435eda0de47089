/*
 * Internal exception type that adds nothing to KanaPuddleException except a default message: the
 * constructors without a message argument pass the resource text held in MESSAGE.
 */
using System;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.Fonts
{
    internal class FontsManagerException : KanaPuddleException
    {
        private static string MESSAGE = Resources.Ex_FontsManagerException_DefaultMessage;

        public FontsManagerException()
            : base(MESSAGE)
        {
        }

        public FontsManagerException(string message)
            : base(message)
        {
        }

        public FontsManagerException(Exception innerException)
            : base(MESSAGE, innerException)
        {
        }

        public FontsManagerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
