/*
 * Represents a join between two table columns, copied field by field by Copy and written as an SQL
 * equality by ToString; CDbCriteria uses it both for join conditions and to list required tables.
 */
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using luminaire;



namespace pps
{
	public class CTableRelation
	{
		private string ivTable1;
		private string ivColumn1;
		private string ivTable2;
		private string ivColumn2;

		public CTableRelation()
		{
		}

		public CTableRelation(string aTable1, string aColumn1, string aTable2, string aColumn2)
		{
			ivTable1 = aTable1;
			ivColumn1 = aColumn1;
			ivTable2 = aTable2;
			ivColumn2 = aColumn2;
		}
	
		/// <summary>
		/// Overwrites all four fields from aTableRelation; afterwards the two objects share only
		/// the immutable strings.
		/// </summary>
		public void Copy(CTableRelation aTableRelation)
		{
			ivTable1 = aTableRelation.Table1;
			ivColumn1 = aTableRelation.Column1;
			ivTable2 = aTableRelation.Table2;
			ivColumn2 = aTableRelation.Column2;
		}

        /// <summary>
        /// Example: Lum, FamId, Fam, Id gives "Lum.FamId = Fam.Id"; names are inserted without
        /// quoting.
        /// </summary>
        public override string ToString()
        {
            return ivTable1 + "." + ivColumn1 + " = " + ivTable2 + "." + ivColumn2;
        }

		public string Column1
		{
			get { return ivColumn1; }
			set { ivColumn1 = value; }
		}

		public string Table1
		{
			get { return ivTable1; }
			set { ivTable1 = value; }
		}

		public string Column2 
		{
			get { return ivColumn2; }
			set { ivColumn2 = value; }
		}

		public string Table2
		{
			get { return ivTable2; }
			set { ivTable2 = value; }
		}
	}
}
