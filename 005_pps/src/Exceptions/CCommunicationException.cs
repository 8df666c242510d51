using System;
using System.Net.Sockets;

namespace pps.Exceptions
{
    /// <summary>
    /// Exception class used for unrecoverable communication errors with the controlnet.
    /// </summary>
    internal class CCommunicationException : CPPSException
    {
        public CCommunicationException(string aMessage)
            : base(aMessage)
        {
        }
        /// <summary>
        /// Keeps the lower-level exception that triggered this as InnerException, so callers can
        /// still inspect it.
        /// </summary>
        public CCommunicationException(string aMessage, Exception aException)
            : base(aMessage, aException)
        {
        }
    }
}
