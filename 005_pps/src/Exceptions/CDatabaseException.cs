/*
 * Exception type for database errors, caught by any handler of CPPSException.
 */
using System;

namespace pps.Exceptions
{
    internal class CDatabaseException : CPPSException
    {
        public CDatabaseException(string aMessage)
            : base(aMessage)
        {
        }

        /// <summary>
        /// Forwards the underlying cause along with the message to the base class.
        /// </summary>
        public CDatabaseException(string aMessage, Exception aException)
            : base(aMessage, aException)
        {
        }
    }
}
