using System;

namespace pps.Exceptions
{
    /// <summary>
    /// Exception class used for unrecoverable information coming from the key file
    /// </summary>
    internal class CKeyFileException : CPPSException
    {
        public CKeyFileException(string aMessage)
            : base(aMessage)
        {
        }

        /// <summary>
        /// Keeps the underlying error as the inner exception, so its details survive reporting.
        /// </summary>
        public CKeyFileException(string aMessage, Exception aException)
            : base(aMessage, aException)
        {
        }
    }
}
