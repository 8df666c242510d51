// Stand-in for System.Data.OleDb.OleDbParameterCollection (System.Data.dll), used when pps is
// built on a system without OLE DB (Mono on Linux). It keeps the values for the positional "?"
// parameters of an OleDbCommand, in the order they were added.
namespace System.Data.OleDb
{
	using global::System.Collections.Generic;

	/// <summary>
	/// Parameter values of one OleDbCommand. Only AddWithValue, the one member the code calls.
	/// </summary>
	public sealed class OleDbParameterCollection
	{
		private List<object> ivValues = new List<object>();

		/// <summary>
		/// Adds the value of the next "?" mark. As with OLE DB, the name is not used for binding.
		/// </summary>
		public void AddWithValue(string aParameterName, object aValue)
		{
			ivValues.Add(aValue);
		}

		/// <summary>
		/// The values in the order of the "?" marks, for OleDbCommand.
		/// </summary>
		internal List<object> Values
		{
			get { return ivValues; }
		}
	}
}
