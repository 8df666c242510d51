// Stand-in for System.Data.OleDb.OleDbConnection (System.Data.dll), used when pps is built on a
// system without OLE DB (Mono on Linux, where the real class throws NotImplementedException and
// its finalizer ends the process). It opens the SQLite file named by "Data Source" through
// Mono.Data.Sqlite, read-only and only when the file exists. The provider and the Jet database
// password in the connection string are not passed on (SQLite has no password) and not kept.
namespace System.Data.OleDb
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.IO;
	using Mono.Data.Sqlite;

	/// <summary>
	/// Connection to the local database file. Only the members the code calls: ConnectionString,
	/// Open and Close.
	/// </summary>
	public sealed class OleDbConnection
	{
		#region Fields

		private string ivConnectionString = "";
		private string ivDataSource = "";
		private SqliteConnection ivSqliteConnection;

		#endregion

		#region Properties

		/// <summary>
		/// The OLE DB connection string. Only "Data Source" (quoted or not) is used; the password
		/// entries are dropped on assignment, so reading the property back never shows them.
		/// As with OLE DB, it cannot change while the connection is open.
		/// </summary>
		public string ConnectionString
		{
			get { return ivConnectionString; }
			set
			{
				if (ivSqliteConnection != null)
				{
					throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
				}
				List<string> lKept = new List<string>();
				ivDataSource = "";
				foreach (string lPart in SplitConnectionString(value ?? ""))
				{
					int lEquals = lPart.IndexOf('=');
					string lKey = (lEquals < 0 ? lPart : lPart.Substring(0, lEquals)).Trim();
					string lValue = lEquals < 0 ? "" : lPart.Substring(lEquals + 1).Trim();
					if (lKey.IndexOf("Password", StringComparison.OrdinalIgnoreCase) >= 0 || lKey.Length == 0)
					{
						continue;
					}
					if (string.Equals(lKey, "Data Source", StringComparison.OrdinalIgnoreCase))
					{
						ivDataSource = lValue.Length >= 2 && lValue[0] == '"' && lValue[lValue.Length - 1] == '"' ? lValue.Substring(1, lValue.Length - 2) : lValue;
					}
					lKept.Add(lPart.Trim());
				}
				ivConnectionString = string.Join("; ", lKept.ToArray());
			}
		}

		/// <summary>
		/// The open SQLite connection for OleDbCommand; null while closed.
		/// </summary>
		internal SqliteConnection SqliteConnection
		{
			get { return ivSqliteConnection; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Opens the existing database file read-only. A missing file or an SQLite failure throws
		/// OleDbException.
		/// </summary>
		public void Open()
		{
			if (ivSqliteConnection != null)
			{
				throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
			}
			if (ivDataSource == "" || !File.Exists(ivDataSource))
			{
				throw new OleDbException(string.Format("Could not find file '{0}'.", ivDataSource), null);
			}
			SqliteConnectionStringBuilder lBuilder = new SqliteConnectionStringBuilder();
			lBuilder.DataSource = ivDataSource;
			lBuilder.Version = 3;
			lBuilder.FailIfMissing = true;
			lBuilder.ReadOnly = true;
			SqliteConnection lConnection = new SqliteConnection(lBuilder.ToString());
			try
			{
				lConnection.Open();
			}
			catch (SqliteException lException)
			{
				lConnection.Dispose();
				throw new OleDbException(lException.Message, lException);
			}
			ivSqliteConnection = lConnection;
		}

		/// <summary>
		/// Closes the connection; closing a closed connection does nothing.
		/// </summary>
		public void Close()
		{
			if (ivSqliteConnection != null)
			{
				ivSqliteConnection.Dispose();
				ivSqliteConnection = null;
			}
		}

		/// <summary>
		/// Splits at the semicolons that are not inside double quotes.
		/// </summary>
		private static List<string> SplitConnectionString(string aConnectionString)
		{
			List<string> lParts = new List<string>();
			bool lInQuotes = false;
			int lStart = 0;
			for (int i = 0; i < aConnectionString.Length; i++)
			{
				if (aConnectionString[i] == '"')
				{
					lInQuotes = !lInQuotes;
				}
				else if (aConnectionString[i] == ';' && !lInQuotes)
				{
					lParts.Add(aConnectionString.Substring(lStart, i - lStart));
					lStart = i + 1;
				}
			}
			lParts.Add(aConnectionString.Substring(lStart));
			return lParts;
		}

		#endregion
	}
}
