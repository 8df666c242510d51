using System;

namespace pps.Exceptions
{
    /// <summary>
    /// Exception class used for errors encountered when using the PDT com interface.
    /// </summary>
    internal class CPdtComException : CPPSException
    {
        public CPdtComException(string aMessage)
            : base(aMessage)
        {
        }
        /// <summary>
        /// Wraps the exception raised by the PDT com interface and keeps it as InnerException.
        /// </summary>
        public CPdtComException(string aMessage, Exception aException)
            : base(aMessage, aException)
        {
        }
    }
}
