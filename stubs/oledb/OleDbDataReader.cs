// Stand-in for System.Data.OleDb.OleDbDataReader (System.Data.dll), used when pps is built on a
// system without OLE DB (Mono on Linux). It reads the rows of a Mono.Data.Sqlite reader and gives
// the values the types Jet gives: Int64, Int16 and Byte become Int32 (when the value fits), Single
// and Decimal become Double. SQLite errors while reading come out as OleDbException.
namespace System.Data.OleDb
{
	using global::System;
	using Mono.Data.Sqlite;

	/// <summary>
	/// Forward-only reader over the rows of an OleDbCommand. Only the members the code calls.
	/// </summary>
	public sealed class OleDbDataReader
	{
		#region Fields

		private SqliteCommand ivCommand;
		private SqliteDataReader ivReader;

		#endregion

		internal OleDbDataReader(SqliteCommand aCommand, SqliteDataReader aReader)
		{
			ivCommand = aCommand;
			ivReader = aReader;
		}

		#region Properties

		public int FieldCount
		{
			get { return ivReader.FieldCount; }
		}

		/// <summary>
		/// Value of the named column (DBNull.Value for NULL), converted as GetValue converts it.
		/// </summary>
		public object this[string aName]
		{
			get { return GetValue(ivReader.GetOrdinal(aName)); }
		}

		#endregion

		#region Methods

		public bool Read()
		{
			try
			{
				return ivReader.Read();
			}
			catch (SqliteException lException)
			{
				throw new OleDbException(lException.Message, lException);
			}
		}

		public void Close()
		{
			ivReader.Close();
			ivCommand.Dispose();
		}

		public string GetName(int aIndex)
		{
			return ivReader.GetName(aIndex);
		}

		public bool IsDBNull(int aIndex)
		{
			return ivReader.IsDBNull(aIndex);
		}

		/// <summary>
		/// Throws InvalidCastException for NULL or a value that is not text, as OLE DB does.
		/// </summary>
		public string GetString(int aIndex)
		{
			return (string)GetValue(aIndex);
		}

		public int GetInt32(int aIndex)
		{
			return (int)GetValue(aIndex);
		}

		public double GetDouble(int aIndex)
		{
			return (double)GetValue(aIndex);
		}

		/// <summary>
		/// The column value in the type Jet gives for it: whole numbers that fit as Int32,
		/// fractional numbers as Double, text as String, BLOBs as byte[], NULL as DBNull.Value.
		/// </summary>
		internal object GetValue(int aIndex)
		{
			object lValue = ivReader.GetValue(aIndex);
			if (lValue is long && (long)lValue >= int.MinValue && (long)lValue <= int.MaxValue)
			{
				return (int)(long)lValue;
			}
			if (lValue is short)
			{
				return (int)(short)lValue;
			}
			if (lValue is byte)
			{
				return (int)(byte)lValue;
			}
			if (lValue is float)
			{
				// The stored SQLite value is a double; read it again at full precision.
				return ivReader.GetDouble(aIndex);
			}
			if (lValue is decimal)
			{
				return (double)(decimal)lValue;
			}
			return lValue;
		}

		#endregion
	}
}
