// Stand-in for System.Data.OleDb.OleDbCommand (System.Data.dll), used when pps is built on a
// system without OLE DB (Mono on Linux). The SQL text and its positional "?" parameters go to
// SQLite unchanged through Mono.Data.Sqlite; SQLite errors come out as OleDbException.
namespace System.Data.OleDb
{
	using global::System;
	using global::System.Data;
	using Mono.Data.Sqlite;

	/// <summary>
	/// SQL statement run on an open OleDbConnection. Only the members the code calls.
	/// </summary>
	public sealed class OleDbCommand
	{
		#region Fields

		private string ivCommandText = "";
		private CommandType ivCommandType = CommandType.Text;
		private OleDbConnection ivConnection;
		private OleDbParameterCollection ivParameters = new OleDbParameterCollection();

		#endregion

		#region Properties

		public string CommandText
		{
			get { return ivCommandText; }
			set { ivCommandText = value; }
		}

		/// <summary>
		/// Kept as given; the code only uses CommandType.Text.
		/// </summary>
		public CommandType CommandType
		{
			get { return ivCommandType; }
			set { ivCommandType = value; }
		}

		public OleDbConnection Connection
		{
			get { return ivConnection; }
			set { ivConnection = value; }
		}

		public OleDbParameterCollection Parameters
		{
			get { return ivParameters; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Runs the statement and returns a reader over its rows.
		/// </summary>
		public OleDbDataReader ExecuteReader()
		{
			if (ivConnection == null || ivConnection.SqliteConnection == null)
			{
				throw new InvalidOperationException("ExecuteReader requires an open connection.");
			}
			SqliteCommand lCommand = new SqliteCommand(ivCommandText, ivConnection.SqliteConnection);
			// Unnamed parameters bind to the "?" marks in order, as OLE DB does; the names given
			// to AddWithValue are not used.
			foreach (object lValue in ivParameters.Values)
			{
				lCommand.Parameters.Add(new SqliteParameter { Value = lValue });
			}
			try
			{
				return new OleDbDataReader(lCommand, lCommand.ExecuteReader());
			}
			catch (SqliteException lException)
			{
				lCommand.Dispose();
				throw new OleDbException(lException.Message, lException);
			}
		}

		/// <summary>
		/// First column of the first row, converted as OleDbDataReader converts it (so COUNT(*)
		/// gives an Int32); null when there is no row.
		/// </summary>
		public object ExecuteScalar()
		{
			object lResult = null;
			OleDbDataReader lReader = ExecuteReader();
			try
			{
				if (lReader.Read())
				{
					lResult = lReader.GetValue(0);
				}
			}
			finally
			{
				lReader.Close();
			}
			return lResult;
		}

		#endregion
	}
}
