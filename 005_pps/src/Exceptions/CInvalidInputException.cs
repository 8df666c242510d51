/*
 * Exception type for invalid input, derived from CPPSException so its handlers also catch it.
 */
using System;

namespace pps.Exceptions
{
    internal class CInvalidInputException : CPPSException
    {
        public CInvalidInputException(String aMessage)
            : base(aMessage)
        {
        }

        /// <summary>
        /// Forwards the triggering exception to the base class.
        /// </summary>
        public CInvalidInputException(String aMessage, Exception aException)
            : base(aMessage, aException)
        {
        }
    }
}
