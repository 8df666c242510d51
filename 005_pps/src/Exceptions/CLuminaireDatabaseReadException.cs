using System;

namespace pps.Exceptions
{
    /// <summary>
    /// Exception class used for errors encountered reading the ax14 database.
    /// </summary>
    internal class CLuminaireDatabaseReadException : CPPSException
    {
        public CLuminaireDatabaseReadException(string aMessage)
            : base(aMessage)
        {
        }
        /// <summary>
        /// Wraps the error raised while reading the ax14 database and keeps it as InnerException.
        /// </summary>
        public CLuminaireDatabaseReadException(string aMessage, Exception aException)
            : base(aMessage, aException)
        {
        }
    }
}
