/*
 * A KanaPuddleException subtype whose constructors mirror the base ones. When the caller gives no
 * message, the resource text stored in MESSAGE is used, with or without an inner exception.
 */
using System;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.KanaResource
{
    public class InvalidKanaTypeException : KanaPuddleException
    {
        private static string MESSAGE = Resources.Ex_InvalidKanaTypeException_DefaultMessage;

        public InvalidKanaTypeException()
            : base(MESSAGE)
        {
        }

        public InvalidKanaTypeException(string message)
            : base(message)
        {
        }

        public InvalidKanaTypeException(Exception innerException)
            : base(MESSAGE, innerException)
        {
        }

        public InvalidKanaTypeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
