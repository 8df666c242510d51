using System;

namespace pps.Exceptions
{
    /// <summary>
    /// Exception class used for errors accessing the Windows operation system registry.
    /// </summary>
    internal class CRegistryAccessException : CPPSException
    {
        public CRegistryAccessException(string aMessage) : base(aMessage)
        {
        }
        /// <summary>
        /// Pass the original exception here so its type and stack trace remain reachable through
        /// InnerException.
        /// </summary>
        public CRegistryAccessException(string aMessage, Exception aException) : base(aMessage, aException)
        {
        }
    }
}
