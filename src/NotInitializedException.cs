using System;

using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle
{
    /// <summary>
    /// This class is used to notify the caller that a part of KanaPuddle was not initialized before 
    /// calling a namespace specific method.
    /// 
    /// A good example of occasion where this exception is thrown is when a method which depends upon 
    /// the configuration component is called while the configuration component is not initialized.
    /// </summary>
    /// <remarks>
    /// This class is used to notify the caller that a part of KanaPuddle was not initialized before 
    /// calling a namespace specific method. 
    /// 
    /// A good example of occasion where this exception is thrown is when a method which depends upon  
    /// the configuration component is called while the configuration component is not initialized.
    /// </remarks>
    public class NotInitializedException : KanaPuddleException
    {
        /// <summary>
        /// The default message is read once, when the class is first used, so changing the UI
        /// culture afterwards does not change it.
        /// </summary>
        private static string MESSAGE = Resources.Ex_NotInitializedException_DefaultMessage;

        /// <summary>
        /// Initializes a new instance of the NotInitializedException class.
        /// </summary>
        public NotInitializedException()
                    :
                base(MESSAGE)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NotInitializedException class specifying 
        /// the specified message.
        /// </summary>
        /// <param name="message">The description of the exception.</param>
        public NotInitializedException(string message)
                    :
                base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NotInitializedException class specifying 
        /// the specified inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public NotInitializedException(Exception innerException)
                    :
                base(MESSAGE, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NotInitializedException class specifying 
        /// the exception message and the inner exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public NotInitializedException(string message, Exception innerException)
                    :
                base(message, innerException)
        {
        }
    }
}
