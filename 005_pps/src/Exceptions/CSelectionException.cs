/*
 * Exception derived from CPPSException; both constructors pass the message, and optionally the
 * inner exception, straight to the base.
 */
using System;
using pps.Exceptions;

namespace pps.Exceptions
{
	class CSelectionException:CPPSException
	{
		public CSelectionException(string aMessage):base(aMessage)
		{
		}
		public CSelectionException(string aMessage, Exception aException): base(aMessage, aException)
		{
		}
	}
}
