// Stand-in for System.Data.OleDb.OleDbException (System.Data.dll), used when pps is built on a
// system without OLE DB (Mono on Linux). The local database is an SQLite file read through
// Mono.Data.Sqlite; its errors, and a missing database file, reach the code as this exception so
// the code's own "catch (OleDbException)" paths and messages apply.
namespace System.Data.OleDb
{
	using global::System;
	using global::System.Data.Common;

	/// <summary>
	/// Database error raised by the OleDb stand-in; the SQLite error, when there is one, is the
	/// inner exception.
	/// </summary>
	public sealed class OleDbException : DbException
	{
		public OleDbException(string aMessage, Exception aInnerException)
			: base(aMessage, aInnerException)
		{
		}
	}
}
