/*
 * Holds one search criterion: a display name, the column ID and table it filters on, and a Value
 * that starts empty and is set later; ToString returns the name.
 */
namespace pps
{
	public class CCriteria
	{
		//**********************************************************************
		// Variabiles
		private string	ivID;
		private string	ivName;
		private string	ivTable;
		private string ivValue;

		public CCriteria (string apName,string apID,string apTable)
		{
			ivName	= apName;
			ivID	= apID;
			ivTable	= apTable;
			ivValue = "";
		}

		override public string ToString ()
		{
			return ivName;
		}

		public string ID
		{
			get { return ivID;}
		}

		public string Name
		{
			get {return ivName;}
			set { ivName = value;}
		}

		public string Table
		{
			get {return ivTable;}
		}

		public string Value
		{
			get {return ivValue;}
			set {ivValue = value;}
		}
	}
}
