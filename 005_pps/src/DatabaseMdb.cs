/*
 * Reads a password-protected Access database through the Jet 4.0 OLE DB provider and answers
 * catalogue lookups about lighting product families, housings, optics, lamps, gear, colours,
 * pictures and photometric measurements. Each database method builds its own connection from
 * DataSource and Password, runs one statement, maps the rows into strings, dictionaries or small
 * result objects, and closes the connection before returning, so no connection or reader is shared
 * between calls. Fixed lookups bind their inputs as positional "?" parameters. Filter and
 * selection methods instead pass a CDbCriteria array plus extra SQL text fragments, built by
 * CreateCriteriaForFilter with quotes escaped by EscapeSqlText, to CDbQuery, which produces the
 * statement. The last three methods ignore the database and work on files under a root folder.
 */
namespace pps
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Text;
	using global::System.Data.OleDb;
	using global::System.Data;
	using global::System.Drawing;
	using global::System.Web.Script.Serialization;
	using Newtonsoft.Json;
	using global::System.Data.Common;
	
	/// <summary>
	/// Implements the DatabaseAbstract operations for an .mdb file; it declares no fields of its
	/// own, so calls do not depend on each other and may come in any order, at the cost of opening
	/// the database file once per call.
	/// </summary>
	public class DatabaseMdb : DatabaseAbstract
	{
		/// <summary>
		/// Returns the Version column of the Version table; the loop overwrites the result on each
		/// row, so with several rows the last one read wins, and an empty table gives "".
		/// </summary>
		public override string Version()
		{
			 string result = "";
			
			 OleDbConnection oleDbConnectionPhotometry = new OleDbConnection();
			 // Provider and file path form the OLE DB connection string; the path is wrapped in
			 // double quotes so a path containing spaces stays one value, while the password is
			 // appended exactly as given.
			 oleDbConnectionPhotometry.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 oleDbConnectionPhotometry.Open();
			
			 string sql = "SELECT Version.Version FROM Version";
			 // Text command with no parameters; the reader stays open until the connection is
			 // closed below.
			 OleDbDataReader reader = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = oleDbConnectionPhotometry }.ExecuteReader();
			
			 while (reader.Read())
			 {
			   // GetString is called without an IsDBNull check, so this column has to hold text
			   // for every row read.
			   result = reader.GetString(0);
			 }
			 oleDbConnectionPhotometry.Close();
			 return result;
		}
		
		/// <summary>
		/// Same pattern as Version, but reads the Description column; "" when the Version table has
		/// no rows.
		/// </summary>
		public override string Description()
		{
			 string result = "";
			
			 OleDbConnection oleDbConnectionPhotometry = new OleDbConnection();
			 oleDbConnectionPhotometry.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 oleDbConnectionPhotometry.Open();
			
			 string sql = "SELECT Version.Description FROM Version";
			 OleDbDataReader reader = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = oleDbConnectionPhotometry }.ExecuteReader();
			
			 while (reader.Read())
			 {
			   result = reader.GetString(0);
			 }
			 oleDbConnectionPhotometry.Close();
			 return result;
		}
		
		/// <summary>
		/// Same pattern as Version for the CreationDate column; the value is read with GetString,
		/// so the column has to be a text type for the call to succeed.
		/// </summary>
		public override string CreationDate()
		{
			 string result = "";
			
			 OleDbConnection oleDbConnectionPhotometry = new OleDbConnection();
			 oleDbConnectionPhotometry.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 oleDbConnectionPhotometry.Open();
			
			 string sql = "SELECT Version.CreationDate FROM Version";
			 OleDbDataReader reader = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = oleDbConnectionPhotometry }.ExecuteReader();
			
			 while (reader.Read())
			 {
			   result = reader.GetString(0);
			 }
			 oleDbConnectionPhotometry.Close();
			 return result;
		}
		
		/// <summary>
		/// Lists the language codes that occur in the Gear table, without duplicates because of
		/// DISTINCT; with no ORDER BY the order is whatever the provider returns.
		/// </summary>
		public override List<string> LanguageCodes()
		{
			 List<string> result = new List<string>();
			
			 OleDbConnection oleDbConnectionPhotometry = new OleDbConnection();
			 oleDbConnectionPhotometry.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 oleDbConnectionPhotometry.Open();
			
			 string sql = "SELECT DISTINCT Gear.LanguageCode FROM Gear";
			 OleDbDataReader reader = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = oleDbConnectionPhotometry }.ExecuteReader();
			
			 while (reader.Read())
			 {
			   result.Add(reader.GetString(0));
			 }
			 oleDbConnectionPhotometry.Close();
			 return result;
		}
		
		/// <summary>
		/// Runs caller-supplied SQL and maps the first column to the second; both columns are read
		/// with GetString, so they must be text, and extra columns are ignored.
		/// </summary>
		public override Dictionary<string, string> Dictionary(string aSql)
		{
             Dictionary<string, string> result = new Dictionary<string, string>();
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 // aSql is executed verbatim with no parameters, so any values in it must already be
			 // written into the text by the caller.
			 OleDbDataReader reader = new OleDbCommand() { CommandText = aSql, CommandType = CommandType.Text, Connection = connection }.ExecuteReader();
			
			 while (reader.Read())
			 {
               string s0 = reader.GetString(0);
               string s1 = reader.GetString(1);
				// Dictionary.Add throws ArgumentException when a key repeats, so the query must
				// return each first-column value at most once.
				result.Add(s0, s1);
             }
			 connection.Close();
			 return result;
		}
		
		/// <summary>
		/// Builds a product-category code to name map for one language from the ProductCategory
		/// table.
		/// </summary>
		public override Dictionary<string, string> DictionaryProductCat(string aLanguageCode)
		{
			 Dictionary<string, string> result = new Dictionary<string, string>();
			
			 string sql = "SELECT DISTINCT ProductCatCode, ProductCatName FROM ProductCategory WHERE LanguageCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = connection };
			 // OLE DB binds "?" by position, not by the name given here; a null language is sent
			 // as "", which matches only rows whose LanguageCode is the empty string.
			 command.Parameters.AddWithValue("LanguageCode", aLanguageCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
               string s0 = reader.GetString(0);
               string s1 = reader.GetString(1);
				// DISTINCT applies to the code and name pair, so a code stored with two different
				// names yields two rows and the second Add throws ArgumentException.
				result.Add(s0, s1);
             }
			 connection.Close();
			 return result;
		}
		
		/// <summary>
		/// Same shape as DictionaryProductCat, over ProductSubCategory: sub-category code to name
		/// for one language.
		/// </summary>
		public override Dictionary<string, string> DictionaryProductSubCat(string aLanguageCode)
		{
			 Dictionary<string, string> result = new Dictionary<string, string>();
			
			 string sql = "SELECT DISTINCT ProductSubCatCode, ProductSubCatName FROM ProductSubCategory WHERE LanguageCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = connection };
			 // A null language becomes "", so only rows with an empty LanguageCode can match.
			 command.Parameters.AddWithValue("LanguageCode", aLanguageCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
               string s0 = reader.GetString(0);
               string s1 = reader.GetString(1);
				result.Add(s0, s1);
             }
			 connection.Close();
			 return result;
		}
	
		/// <summary>
		/// Same shape as DictionaryProductCat, over CatalogGroup: group code to group name for one
		/// language.
		/// </summary>
		public override Dictionary<string, string> DictionaryCatalogGroup(string aLanguageCode)
		{
			 Dictionary<string, string> result = new Dictionary<string, string>();
			
			 string sql = "SELECT DISTINCT CatGroupCode, CatGroupName FROM CatalogGroup WHERE LanguageCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = connection };
			 command.Parameters.AddWithValue("LanguageCode", aLanguageCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
               string s0 = reader.GetString(0);
               string s1 = reader.GetString(1);
				result.Add(s0, s1);
             }
			 connection.Close();
			 return result;
		}
		
		/// <summary>
		/// Same shape as DictionaryProductCat, over LampCategory: lamp category code to name for
		/// one language.
		/// </summary>
		public override Dictionary<string, string> DictionaryLampCategory(string aLanguageCode)
		{
			 Dictionary<string, string> result = new Dictionary<string, string>();
			
			 string sql = "SELECT DISTINCT LampCatCode, LampCatName FROM LampCategory WHERE LanguageCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = connection };
			 command.Parameters.AddWithValue("LanguageCode", aLanguageCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
               string s0 = reader.GetString(0);
               string s1 = reader.GetString(1);
				result.Add(s0, s1);
             }
			 connection.Close();
			 return result;
		}
	
		/// <summary>
		/// Same shape as DictionaryProductCat, over Gear: gear code to gear name for one language;
		/// a gear code with two names in one language makes Add throw.
		/// </summary>
		public override Dictionary<string, string> DictionaryGear(string aLanguageCode)
		{
			 Dictionary<string, string> result = new Dictionary<string, string>();
			
			 string sql = "SELECT DISTINCT GearCode, GearName FROM Gear WHERE LanguageCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand() { CommandText = sql, CommandType = CommandType.Text, Connection = connection };
			 command.Parameters.AddWithValue("LanguageCode", aLanguageCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
               string s0 = reader.GetString(0);
               string s1 = reader.GetString(1);
				result.Add(s0, s1);
             }
			 connection.Close();
			 return result;
		}
		
		/// <summary>
		/// Finds a family by code and brand, follows CatalogFamilyID into CatalogFamilyText, and
		/// returns the text for one language; only the first matching row is used, and "" comes
		/// back when nothing matches or the text is NULL.
		/// </summary>
		public override string CatalogFamilyText(string aBrandCode, string aFamilyCode, string aLanguageCode)
		{
		 string result = "";
			
		 string sql = "SELECT CatalogFamilyText.CatalogFamilyText FROM CatalogFamilyText, CatalogFamily WHERE CatalogFamily.CatalogFamilyCode = ? AND CatalogFamily.BrandCode = ? AND CatalogFamily.CatalogFamilyID = CatalogFamilyText.CatalogFamilyID AND CatalogFamilyText.LanguageCode = ?";
			
		 OleDbConnection connection = new OleDbConnection();
		 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
		 connection.Open();
			
		 OleDbCommand command = new OleDbCommand();
		 command = new OleDbCommand
		 {
			 CommandText = sql,
			 CommandType = CommandType.Text,
			 Connection = connection
		 };
		 // Parameters are bound in the order they are added, so these three must stay in the order
		 // of the "?" marks in the SQL (family code, brand code, language), which differs from the
		 // method's own argument order of brand before family.
		 command.Parameters.AddWithValue("FamilyCode", aFamilyCode ?? "");
		 command.Parameters.AddWithValue("BrandCode", aBrandCode ?? "");
		 command.Parameters.AddWithValue("LanguageCode", aLanguageCode ?? "");
			
		 OleDbDataReader reader = command.ExecuteReader();
			
		 if (reader.Read())
		 {
			 result = reader.IsDBNull(0) ? "" : reader.GetString(0);
		 }
		 reader.Close();
		 connection.Close();
			
		 return result;
		 }
	
		/// <summary>
		/// Lists the distinct gear codes of products that pass aCriteria, market group, language,
		/// the CLO flags and the current housing, optic, lamp and colour choices; the ballast
		/// choice itself is not a filter here, so the list shows every gear still possible under
		/// the other choices.
		/// </summary>
		public override List<string> Ballasts(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aColour, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
			 List<string> result = new List<string>();
			
			 List<string> criteria = CreateCriteriaForFilter(aHousing, aDistributor, aNrXLamps);
			 {
				 string colour = aColour;
				 if (colour != null)
				 {
					 // The colour goes into the SQL as a quoted literal, with single quotes
					 // doubled by EscapeSqlText so the literal stays closed.
					 criteria.Add("LampFlux.ColourCode = '" + EscapeSqlText(colour) + "'");
				 }
			 }
			
			 // These two relations are handed to CDbQuery.SelectProductsQuery; Colours,
			 // LuminairePartly and the three SelectedLuminaires methods pass the same pair
			 // whenever they select LampGear or LampFlux columns.
			 List<CTableRelation> trueRelations = new List<CTableRelation>();
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxLampName);
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxGearCode);
			
			 // aRegionCode is not passed on, so the region has no effect on the query built here.
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, "SELECT DISTINCT LampGear.GearCode", trueRelations, criteria, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 result.Add(reader.GetString(0));
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Mirror of Ballasts: lists the distinct colour codes under the current choices, filtering
		/// on the chosen gear code but not on the chosen colour.
		/// </summary>
		public override List<string> Colours(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aBallast, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
			 List<string> result = new List<string>();
			
			 List<string> criteria = CreateCriteriaForFilter(aHousing, aDistributor, aNrXLamps);
			 {
				 string ballast = aBallast;
				 if (ballast != null)
				 {
					 // The gear code is quoted and escaped the same way as the colour in Ballasts.
					 criteria.Add("LampGear.GearCode = '" + EscapeSqlText(ballast) + "'");
				 }
			 }
			
			 List<CTableRelation> trueRelations = new List<CTableRelation>();
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxLampName);
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxGearCode);
			
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, "SELECT DISTINCT LampFlux.ColourCode", trueRelations, criteria, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 result.Add(reader.GetString(0));
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Lists distinct housing names; unlike Ballasts and Colours, the current housing choice is
		/// part of the filter, so once a housing is chosen the list narrows to that housing alone.
		/// </summary>
		public override List<string> Housings(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
			 List<string> result = new List<string>();
			
			 List<string> criteria = CreateCriteriaForFilter(aHousing, aDistributor, aNrXLamps);
			
			 // Null relations means the query is built from the criteria and filter fragments
			 // alone.
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, "SELECT DISTINCT Housing.HousingName", null, criteria, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 result.Add(reader.GetString(0));
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Despite the method name, the values listed are HousingOptics.OpticName, which is the
		/// same column that aDistributor filters on in CreateCriteriaForFilter.
		/// </summary>
		public override List<string> Distributors(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
			 List<string> result = new List<string>();
			
			 List<string> criteria = CreateCriteriaForFilter(aHousing, aDistributor, aNrXLamps);
			
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, "SELECT DISTINCT HousingOptics.OpticName", null, criteria, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 result.Add(reader.GetString(0));
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Lists the distinct lamp-count and lamp-name pairs of the matching products as display
		/// strings.
		/// </summary>
		public override List<string> NrXLamps(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
		 List<string> result = new List<string>();
			
		 List<string> criteria = CreateCriteriaForFilter(aHousing, aDistributor, aNrXLamps);
			
		 string sql = CDbQuery.SelectProductsQuery(aCriteria, "SELECT DISTINCT PhotometricProduct.NrOfLamps, PhotometricProduct.LampName", null, criteria, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
		 OleDbConnection connection = new OleDbConnection();
		 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
		 connection.Open();
			
		 OleDbCommand command = new OleDbCommand();
		 command = new OleDbCommand
		 {
			 CommandText = sql,
			 CommandType = CommandType.Text,
			 Connection = connection
		 };
			
		 OleDbDataReader reader = command.ExecuteReader();
			
		 while (reader.Read())
		 {
			 // Produces the "<count> X <name>" form, for example 2 and "T5" becomes "2 X T5",
			 // which is exactly the form CreateCriteriaForFilter parses back when the string is
			 // returned as aNrXLamps.
			 string r = string.Format("{0} X {1}", reader.GetInt32(0), reader.GetString(1));
			 result.Add(r);
		 }
		 reader.Close();
		 connection.Close();
			
		 return result;
		}
		
		/// <summary>
		/// Lists the distinct values of the column named by one criterion, filtered through
		/// CDbQuery.CriteriaQuery, which receives neither the CLO flags nor any housing or lamp
		/// filter.
		/// </summary>
		public override List<string> CriteriaCodes(CDbCriteria[] aCriteria, int aCriteriaIndex, string aMarketGroup, string aLanguageCode, string aRegionCode)
		{
			 List<string> result = new List<string>();
			
			 // Table and Column are inserted as bare identifiers; aCriteriaIndex must be a valid
			 // index into aCriteria or the array access throws IndexOutOfRangeException.
			 string strSelection = string.Format("SELECT DISTINCT {0}.{1}", aCriteria[aCriteriaIndex].Table, aCriteria[aCriteriaIndex].Column);
			
			 string sql = CDbQuery.CriteriaQuery(aCriteria, strSelection, aMarketGroup, aLanguageCode);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 result.Add(reader.GetString(0));
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Counts the products that pass aCriteria, market group, language and the CLO flags.
		/// </summary>
		public override int Count(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO)
		{
			 int result = -1;
			
			 string strSelection = "SELECT COUNT(*)";
			
			 // Null relations and null criteria fragments, so no housing, optic or lamp filter
			 // narrows the count.
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, strSelection, null, null, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand() { CommandType = CommandType.Text, CommandText = sql, Connection = connection };
			 // The unboxing cast requires ExecuteScalar to return a boxed Int32; any other numeric
			 // type throws InvalidCastException, so the initial -1 is only a placeholder and is
			 // never returned.
			 result = (int)command.ExecuteScalar();
			
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Turns the three optional filters into SQL condition fragments, one per non-null
		/// argument; with all three null the list is empty and the caller adds nothing.
		/// </summary>
		private List<string> CreateCriteriaForFilter(string aHousing, string aDistributor, string aNrXLamps)
		{
			 List<string> criteria = new List<string>();
			
			 if (aHousing != null)
			 {
				 criteria.Add("Housing.HousingName = '" + EscapeSqlText(aHousing) + "'");
			 }
			 if (aDistributor != null)
			 {
				 criteria.Add("HousingOptics.OpticName = '" + EscapeSqlText(aDistributor) + "'");
			 }
			 if (aNrXLamps != null)
			 {
				 // Parses the "<count> X <name>" text made by NrXLamps: for "12 X T5" the first
				 // uppercase X is at 3, the count is the text before the space, "12", and the name
				 // starts two characters after the X, "T5"; with no X the index is -1 and
				 // Substring throws ArgumentOutOfRangeException, and a non-numeric count makes
				 // int.Parse throw FormatException.
				 int index = aNrXLamps.IndexOf("X");
				 int number = int.Parse(aNrXLamps.Substring(0, index - 1));
				 string name = aNrXLamps.Substring(index + 2);
				 criteria.Add("PhotometricProduct.LampName = '" + EscapeSqlText(name) + "'");
				 // The lamp count is an int, so it is written as a bare number without quotes.
				 criteria.Add("PhotometricProduct.NrOfLamps = " + number);
			 }
			 return criteria;
		}
		
		/// <summary>
		/// Doubles every single quote so a value can sit inside a single-quoted Jet literal, for
		/// example it's becomes it''s; null passes through as null.
		/// </summary>
		private static string EscapeSqlText(string aValue)
		{
			 return aValue == null ? null : aValue.Replace("'", "''");
		}
		
		/// <summary>
		/// Returns the picture for the matching products, filtered by the housing and optic choices
		/// but, unlike the list methods, not by lamp count or name.
		/// </summary>
		public override Bitmap Picture(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aMarketGroup, string aLanguageCode, int aWidth, int aHeight, bool aCLO, bool aNonCLO)
		{
			 byte[] data = null;
			
			 List<string> housingcriteria = new List<string>();
			 if (aHousing != null)
			 {
				 housingcriteria.Add("Housing.HousingName = '" + EscapeSqlText(aHousing) + "'");
			 }
			 if (aDistributor != null)
			 {
				 housingcriteria.Add("HousingOptics.OpticName = '" + EscapeSqlText(aDistributor) + "'");
			 }
			
			 List<CTableRelation> trueRelations = new List<CTableRelation>();
			 // The picture relation is the only extra relation, so the query can reach the Picture
			 // table from the selected optic.
			 trueRelations.Add(CDbDesign.TRHousingOpticsPicture);
			
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, "SELECT Picture.Picture", trueRelations, housingcriteria, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 // ExecuteScalar yields the first column of the first row; the "as byte[]" conversion
			 // gives null when there is no row or the value is NULL, and that null is handed on to
			 // ConvertBytes2Bitmap.Picture together with the requested size.
			 data = new OleDbCommand() { CommandType = CommandType.Text, CommandText = sql, Connection = connection }.ExecuteScalar() as byte[];
			 connection.Close();
			
			 return ConvertBytes2Bitmap.Picture(data, aWidth, aHeight);
		}
		
		/// <summary>
		/// Loads one picture by its code through a positional parameter and converts it the same
		/// way as Picture; a null code is searched as "".
		/// </summary>
		public override Bitmap PictureByCode(string aPictureCode, int aWidth, int aHeight)
		{
			 byte[] data = null;
			
			 string sql = "SELECT Picture.Picture FROM Picture WHERE Picture.PictureCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand() { CommandType = CommandType.Text, CommandText = sql, Connection = connection };
			 command.Parameters.AddWithValue("PictureCode", aPictureCode ?? "");
			 data = command.ExecuteScalar() as byte[];
			 connection.Close();
			
			 return ConvertBytes2Bitmap.Picture(data, aWidth, aHeight);
		}
		
		/// <summary>
		/// Decides whether the criteria narrow the selection to a single catalogue family; code,
		/// name and id are each collected as distinct values, and a field of the result is set only
		/// when exactly one distinct value was seen, otherwise it keeps its default.
		/// </summary>
		public override SingleFamilyCodeAndName SingleFamilyCodeAndName(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode)
		{
			 SingleFamilyCodeAndName result = new SingleFamilyCodeAndName();
			
			  List<string> codes = new List<string>();
			  List<string> names = new List<string>();
			  List<int> ids = new List<int>();
			
			  string strSelection = "SELECT DISTINCT CatalogFamily.CatalogFamilyCode, CatalogFamily.CatalogFamilyName, CatalogFamily.CatalogFamilyID ";
			
			  string sql = CDbQuery.CriteriaQuery(aCriteria, strSelection, aMarketGroup, aLanguageCode);
			  OleDbConnection connection = new OleDbConnection();
			  connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			  connection.Open();
			  OleDbCommand command = new OleDbCommand();
			  command.CommandText = sql;
			  command.CommandType = CommandType.Text;
			  command.Connection = connection;
			  OleDbDataReader reader = command.ExecuteReader();
			  while (reader.Read())
			  {
			    string familyCode = reader.GetString(0);
			    string familyName = reader.GetString(1);
			    int familyId = reader.GetInt32(2);
			    // Example: two families with codes A and B that share one name leave two codes and
			    // two ids but one name, so only FamilyName is set on the result.
			    if (!codes.Contains(familyCode))
			    {
			      codes.Add(familyCode);
			    }
			    if (!names.Contains(familyName))
			    {
			      names.Add(familyName);
			    }
			    if (!ids.Contains(familyId))
			    {
			      ids.Add(familyId);
			    }
			  }
			
			  reader.Close();
			  connection.Close();
			  if (codes.Count == 1)
			  {
			    result.FamilyCode = codes[0];
			  }
			  if (names.Count == 1)
			  {
			    result.FamilyName = names[0];
			  }
			  if (ids.Count == 1)
			  {
			    result.FamilyId = ids[0];
			  }
			  return result;
		}
		
		/// <summary>
		/// Returns the description text of one family in one language, from the first matching row,
		/// or "" when there is none.
		/// </summary>
		public override string SelectedFamilyDescription(int aFamilyId, string aLanguageCode)
		{
			 string result = "";
			
			 string sql = "SELECT CatalogFamilyText.CatalogFamilyText FROM CatalogFamilyText WHERE CatalogFamilyText.CatalogFamilyID = {0} AND CatalogFamilyText.LanguageCode = ?";
			 // string.Format writes the id as a decimal integer in place of {0}; the "?" is not
			 // touched and stays the only positional parameter, bound to the language below.
			 sql = string.Format(sql, aFamilyId);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			 command.Parameters.AddWithValue("LanguageCode", aLanguageCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 if (reader.Read())
			 {
			  // GetString is called without an IsDBNull check, so a NULL description text cannot
			  // be read here.
			  result = reader.GetString(0);
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Uses CDbQuery.SelectLuminaireQuery for schema version 5.0 with every filter, including
		/// ballast, and returns each row as a column-name to value dictionary.
		/// </summary>
		public override IEnumerable<Dictionary<string, object>> LuminaireAll(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps, string aBallast, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO)
		{
			 string sql = CDbQuery.SelectLuminaireQuery(CDbQuery.EDBVersions.DBVersion_5_0, aCriteria, aMarketGroup, aLanguageCode, aHousing, aDistributor, aNrXLamps, aBallast, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command.CommandText = sql;
			 command.CommandType = CommandType.Text;
			 command.Connection = connection;
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 // Serialize reads every row into a List before the reader and connection are closed,
			 // so the returned sequence stays usable afterwards; a lazily evaluated sequence would
			 // try to read from a closed reader.
			 IEnumerable<Dictionary<string, object>> result = this.Serialize(reader);
			
			 reader.Close();
			 connection.Close();
			 return result;
		}
		
		/// <summary>
		/// Like SelectedLuminaires, but selects eighteen columns, adding flux, power, correction
		/// factor, measurement code and housing geometry, and returns raw row dictionaries instead
		/// of typed objects.
		/// </summary>
		public override IEnumerable<Dictionary<string, object>> LuminairePartly(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO)
		{
			
			 List<CTableRelation> trueRelations = new List<CTableRelation>();
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxLampName);
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxGearCode);
			
			 string strSelection = "SELECT DISTINCT CatalogFamily.CatalogFamilyName, CatalogFamily.SecurityLevel, Housing.HousingName, HousingOptics.OpticName, PhotometricProduct.NrOfLamps, PhotometricProduct.LampName, LampGear.GearCode, PhotometricProductDetail.PhmProductName, LampFlux.ColourCode, PhotometricProductDetail.PhmProductFlux, PhotometricProductDetail.PhmProductPowerConsumption, LampFlux.LampFlux, PhotometricProduct.CorrectionFactor, PhotometricProduct.MeasurementCode, Housing.GeometricType, Housing.GeometricLength1, Housing.GeometricLength2, Housing.GeometricLength3 ";
			 // No filter fragments are passed, so only aCriteria, market group, language and the
			 // CLO flags restrict the rows.
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, strSelection, trueRelations, null, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command.CommandText = sql;
			 command.CommandType = CommandType.Text;
			 command.Connection = connection;
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 IEnumerable<Dictionary<string, object>> result = Serialize(reader);
			 reader.Close();
			 connection.Close();
			 return result;
		}

		
		/// <summary>
		/// Captures the column names once, then turns each remaining row into a dictionary; the
		/// reader is left at its end and still open, so closing it is up to the caller.
		/// </summary>
		public IEnumerable<Dictionary<string, object>> Serialize(OleDbDataReader reader)
		{
			 var results = new List<Dictionary<string, object>>();
			 var cols = new List<string>();
			 for (int i = 0; i < reader.FieldCount; i++)
			   cols.Add(reader.GetName(i));
			
			 while (reader.Read())
			   results.Add(SerializeRow(cols, reader));
			
			 return results;
		}
		
		/// <summary>
		/// Values are looked up by column name and stored as returned, so NULL stays DBNull.Value;
		/// if two columns share a name, Add throws ArgumentException on the repeated key.
		/// </summary>
		private Dictionary<string, object> SerializeRow(IEnumerable<string> cols, OleDbDataReader reader)
		{
			 var result = new Dictionary<string, object>();
			 foreach (var col in cols)
				result.Add(col, reader[col]);
			 return result;
		}
		
		/// <summary>
		/// Looks up one lamp, gear and colour combination in LampFlux; the colour code is taken
		/// from the row, and the flux is read from the database only when the caller passes -1.
		/// </summary>
		public override ColourCodeFlux ColourCodeFlux(string aLampName, string aGearCode, string aColourCode, double aFlux)
		{
			  ColourCodeFlux result = new ColourCodeFlux();
			  // The caller's flux is the default, so if no row matches, Flux stays aFlux and
			  // ColourCode is never assigned.
			  result.Flux = aFlux;
			  string sql = "SELECT LampFlux.ColourCode, LampFlux.LampFlux FROM LampFlux WHERE LampFlux.LampName = ? AND LampFlux.GearCode = ? AND LampFlux.ColourCode = ?";
			  OleDbConnection connection = new OleDbConnection();
			  connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			  connection.Open();
			  OleDbCommand command = new OleDbCommand();
			  command.CommandText = sql;
			  command.CommandType = CommandType.Text;
			  command.Connection = connection;
			  command.Parameters.AddWithValue("LampName", aLampName ?? "");
			  command.Parameters.AddWithValue("GearCode", aGearCode ?? "");
			  command.Parameters.AddWithValue("ColourCode", aColourCode ?? "");
			  OleDbDataReader reader = command.ExecuteReader();
			  if (reader.Read())
			  {
			    result.ColourCode = reader.GetString(0);
			    // -1 means the caller has no flux of its own: with aFlux -1 and a stored 3200 the
			    // result is 3200, a stored NULL keeps -1, and with aFlux 2500 the stored value is
			    // ignored.
			    if (aFlux == -1)
			    {
			      result.Flux = reader.IsDBNull(1) ? -1 : reader.GetDouble(1);
			    }
			  }
			
			  reader.Close();
			  connection.Close();
			  return result;
		}
		
		/// <summary>
		/// Returns every colour temperature row for one lamp and gear pair, in no set order, with
		/// -1 standing in for any NULL column.
		/// </summary>
		public override List<CLampColourTemperature2> LampColourTemperatures(string aLampName, string aGearCode)
		{
			  List<CLampColourTemperature2> result = new List <CLampColourTemperature2>();
			  string sql = "SELECT LampColourTemperature.ColourTemperature,  LampColourTemperature.Correction_phi,  LampColourTemperature.Correction_power FROM LampColourTemperature WHERE LampColourTemperature.LampName = ? AND LampColourTemperature.GearCode = ?";
			  OleDbConnection connection = new OleDbConnection();
			  connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			  connection.Open();
			  OleDbCommand command = new OleDbCommand();
			  command.CommandText = sql;
			  command.CommandType = CommandType.Text;
			  command.Connection = connection;
			  command.Parameters.AddWithValue("LampName", aLampName ?? "");
			  command.Parameters.AddWithValue("GearCode", aGearCode ?? "");
			  OleDbDataReader reader = command.ExecuteReader();
			  while (reader.Read())
			  {
			    CLampColourTemperature2 item = new CLampColourTemperature2();
			    // -1 marks a missing value for all three fields, so a caller cannot tell a NULL
			    // from a value actually stored as -1.
			    item.ColourTemperature = reader.IsDBNull(0) ? -1 : reader.GetInt32(0);
			    item.CorrectionPhi = reader.IsDBNull(1) ? -1: reader.GetDouble(1);
			    item.CorrectionPower = reader.IsDBNull(2) ? -1 : reader.GetDouble(2);
			
			    result.Add(item);
			  }
			
			  reader.Close();
			  connection.Close();
			  return result;
		}
		
		/// <summary>
		/// Returns (lamp count, luminaire power) pairs for one lamp and gear pair, sorted by lamp
		/// count ascending, or an empty list when nothing matches.
		/// </summary>
		public override List<KeyValuePair<int, double>> NrLampLuminarePowers(string aLampName, string aGearCode)
		{
			  List<KeyValuePair<int, double>> result = new List<KeyValuePair<int, double>>();
			  string sql = "SELECT LuminairePower.NrOfLamps, LuminairePower.PowerConsumption FROM LuminairePower WHERE LuminairePower.LampName = ? AND LuminairePower.GearCode = ? ORDER BY LuminairePower.NrOfLamps";
			  OleDbConnection connection = new OleDbConnection();
			  connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			  connection.Open();
			  OleDbCommand command = new OleDbCommand();
			  command.CommandText = sql;
			  command.CommandType = CommandType.Text;
			  command.Connection = connection;
			  command.Parameters.AddWithValue("LampName", aLampName ?? "");
			  command.Parameters.AddWithValue("GearCode", aGearCode ?? "");
			  OleDbDataReader reader = command.ExecuteReader();
			  // Only the per-row values are added to the list; the initial -1 and 0 never appear
			  // in the result.
			  int nr = -1;
			  double power = 0;
			  while (reader.Read())
			  {
			    nr = reader.GetInt32(0);
			    power = reader.GetDouble(1);
			    result.Add(new KeyValuePair<int, double>(nr, power));
			  }
			
			  reader.Close();
			  connection.Close();
			
			  return result;
		}
		
		/// <summary>
		/// Maps each distinct row of the nine selected columns into a SelectedLuminaire; the colour
		/// code is one of those columns, so a product offered in three colours gives three items.
		/// </summary>
		public override List<SelectedLuminaire> SelectedLuminaires(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
			 List<SelectedLuminaire> result = new List<SelectedLuminaire>();
			
			 List<CTableRelation> trueRelations = new List<CTableRelation>();
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxLampName);
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxGearCode);
			
			 string strSelection = "SELECT DISTINCT CatalogFamily.CatalogFamilyName, CatalogFamily.SecurityLevel, Housing.HousingName, HousingOptics.OpticName, PhotometricProduct.NrOfLamps, PhotometricProduct.LampName, LampGear.GearCode, PhotometricProductDetail.PhmProductName, LampFlux.ColourCode";
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, strSelection, trueRelations, null, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 SelectedLuminaire item = new SelectedLuminaire();
				 item.FamilyName = reader.GetString(0);
				 // Only SecurityLevel (NULL becomes 0) and PhmProductName (NULL becomes "") are
				 // guarded; the other columns are read directly and must be non-NULL.
				 item.SecurityLevel = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
				 item.HousingName = reader.GetString(2);
				 item.OpticName = reader.GetString(3);
				 item.NrOfLamps = reader.GetInt32(4);
				 item.LampName = reader.GetString(5);
				 item.GearCode = reader.GetString(6);
				 item.PhmProductName = reader.IsDBNull(7) ? "" : reader.GetString(7);
				 item.Colour = reader.GetString(8);
				 result.Add(item);
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Same as SelectedLuminaires, except that a product's colours are collapsed into one row
		/// carrying the lowest colour code.
		/// </summary>
		public override List<SelectedLuminaire> SelectedLuminairesWithFirstColour(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
			 List<SelectedLuminaire> result = new List<SelectedLuminaire>();
			
			 List<CTableRelation> trueRelations = new List<CTableRelation>();
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxLampName);
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxGearCode);
			
			 string strSelection = "SELECT DISTINCT CatalogFamily.CatalogFamilyName, CatalogFamily.SecurityLevel, Housing.HousingName, HousingOptics.OpticName, PhotometricProduct.NrOfLamps, PhotometricProduct.LampName, LampGear.GearCode, PhotometricProductDetail.PhmProductName, MIN(LampFlux.ColourCode)";
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, strSelection, trueRelations, null, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			 // The GROUP BY is appended to the end of the generated text and lists exactly the
			 // eight non-aggregated selected columns, as Jet requires beside MIN; a column added
			 // to the selection must be added here as well. Example: a product stocked in 830 and
			 // 840 comes back once with 830.
			 sql += " GROUP BY CatalogFamily.CatalogFamilyName, CatalogFamily.SecurityLevel, Housing.HousingName, HousingOptics.OpticName, PhotometricProduct.NrOfLamps, PhotometricProduct.LampName, LampGear.GearCode, PhotometricProductDetail.PhmProductName";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 SelectedLuminaire item = new SelectedLuminaire();
				 item.FamilyName = reader.GetString(0);
				 item.SecurityLevel = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
				 item.HousingName = reader.GetString(2);
				 item.OpticName = reader.GetString(3);
				 item.NrOfLamps = reader.GetInt32(4);
				 item.LampName = reader.GetString(5);
				 item.GearCode = reader.GetString(6);
				 item.PhmProductName = reader.IsDBNull(7) ? "" : reader.GetString(7);
				 item.Colour = reader.GetString(8);
				 result.Add(item);
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Builds the same query and uses the same row mapping as SelectedLuminaires, so each
		/// colour of a product again becomes its own item.
		/// </summary>
		public override List<SelectedLuminaire> SelectedLuminairesWithPreferredColour(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
		{
			 List<SelectedLuminaire> result = new List<SelectedLuminaire>();
			
			 List<CTableRelation> trueRelations = new List<CTableRelation>();
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxLampName);
			 trueRelations.Add(CDbDesign.TRLampGearLampFluxGearCode);
			
			 string strSelection = "SELECT DISTINCT CatalogFamily.CatalogFamilyName, CatalogFamily.SecurityLevel, Housing.HousingName, HousingOptics.OpticName, PhotometricProduct.NrOfLamps, PhotometricProduct.LampName, LampGear.GearCode, PhotometricProductDetail.PhmProductName, LampFlux.ColourCode";
			 string sql = CDbQuery.SelectProductsQuery(aCriteria, strSelection, trueRelations, null, aMarketGroup, aLanguageCode, aCLO, aNonCLO);
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
				 SelectedLuminaire item = new SelectedLuminaire();
				 item.FamilyName = reader.GetString(0);
				 item.SecurityLevel = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
				 item.HousingName = reader.GetString(2);
				 item.OpticName = reader.GetString(3);
				 item.NrOfLamps = reader.GetInt32(4);
				 item.LampName = reader.GetString(5);
				 item.GearCode = reader.GetString(6);
				 item.PhmProductName = reader.IsDBNull(7) ? "" : reader.GetString(7);
				 item.Colour = reader.GetString(8);
				 result.Add(item);
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		public override List<string> ProductSubCatCodes(string aProductCatCode)
		{
			 // The join with Brand keeps only families whose BrandCode exists in the Brand table.
			 string sql = "SELECT DISTINCT CatalogFamily.ProductSubCatCode FROM CatalogFamily, Brand WHERE CatalogFamily.ProductCatCode = ? AND Brand.BrandCode = CatalogFamily.BrandCode";
			 List<string> result = new List<string>();
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			 command.Parameters.AddWithValue("ProductCatCode", aProductCatCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
			  string productSubCat = reader.GetString(0);
			  // Keeps the codes in first-seen order and drops any repeat.
			  if (!result.Contains(productSubCat))
			  {
			    result.Add(productSubCat);
			  }
			 }
			
			 reader.Close();
			 connection.Close();
			 return result;
		}
		
		public override List<SingleFamilyCodeAndName> FamilyCodes(string aProductCatCode, string aProductSubCatCode)
		{
			  // Lists families in one category and sub-category, again only for brands present in
			  // Brand, sorted by family name ascending; every row becomes one result, so the list
			  // is not deduplicated.
			  string sql = "SELECT CatalogFamily.CatalogFamilyCode, CatalogFamily.CatalogFamilyName, CatalogFamily.CatalogFamilyID " + " FROM CatalogFamily, Brand " + "WHERE CatalogFamily.ProductCatCode = ? " + "AND CatalogFamily.ProductSubCatCode = ? " + "AND Brand.BrandCode = CatalogFamily.BrandCode " + "ORDER BY CatalogFamily.CatalogFamilyName ASC";
			 List<SingleFamilyCodeAndName> result = new List<SingleFamilyCodeAndName>();
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			 // The parameters are added in the order of the "?" marks: category, then
			 // sub-category.
			 command.Parameters.AddWithValue("ProductCatCode", aProductCatCode ?? "");
			 command.Parameters.AddWithValue("ProductSubCatCode", aProductSubCatCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
			  string familyCode = reader.GetString(0);
			  string familyName = reader.GetString(1);
			  int familyId = reader.GetInt32(2);
			  SingleFamilyCodeAndName scan = new SingleFamilyCodeAndName();
			  scan.FamilyCode = familyCode;
			  scan.FamilyName = familyName;
			  scan.FamilyId = familyId;
			  result.Add(scan);
			 }
			 reader.Close();
			 connection.Close();
			 return result;
		}
		
		public override string PictureCode(string aFamilyCode)
		{
			 string result = "";
			
			 // Walks from the family through its housings to their optics and returns the first
			 // non-empty picture code found.
			 string sql = "SELECT Housing.HousingName, HousingOptics.OpticName, HousingOptics.PictureCode FROM CatalogFamily, Housing, HousingOptics WHERE CatalogFamily.CatalogFamilyCode = ? AND CatalogFamily.CatalogFamilyID = Housing.CatalogFamilyID AND Housing.HousingID = HousingOptics.HousingID";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			 command.Parameters.AddWithValue("FamilyCode", aFamilyCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 // The loop continues only while result is still empty: if the first row's code is
			 // NULL it is read as "" and the next row is tried, and once a row yields "P1" the
			 // loop stops; "" comes back when no row has a code.
			 while (reader.Read() && result == "")
			 {
			   string housingName = reader.GetString(0);
			   string opticName = reader.GetString(1);
			   string imageFileName = reader.IsDBNull(2) ? "" : reader.GetString(2);
			   result = imageFileName;
			 }
			 reader.Close();
			 connection.Close();
			 return result;
		}
		
		/// <summary>
		/// Returns the LumenBasis of one measurement; the loop keeps the last row read, and -1
		/// comes back when there is no row or the value is NULL.
		/// </summary>
		public override double LumenBasis(string aMeasurementCode)
		{
			 double result = -1;
			
			 string sql = "";
			 sql = "SELECT Measurement.LumenBasis FROM Measurement WHERE Measurement.MeasurementCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			 command.Parameters.AddWithValue("MeasurementCode", aMeasurementCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
			  result = reader.IsDBNull(0) ? -1 : reader.GetDouble(0);
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
		
		/// <summary>
		/// Same lookup as LumenBasis, against PhotometricPerformance.LumenTotal, with -1 for no row
		/// or NULL.
		/// </summary>
		public override double LumenTotal(string aMeasurementCode)
		{
			 double result = -1;
			
			 string sql = "";
			 sql = "SELECT PhotometricPerformance.LumenTotal FROM PhotometricPerformance WHERE PhotometricPerformance.MeasurementCode = ?";
			
			 OleDbConnection connection = new OleDbConnection();
			 connection.ConnectionString = string.Format(" Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + DataSource + "\"; Jet OLEDB:Database Password=" + Password);
			 connection.Open();
			 OleDbCommand command = new OleDbCommand();
			 command = new OleDbCommand
			 {
				 CommandText = sql,
				 CommandType = CommandType.Text,
				 Connection = connection
			 };
			 command.Parameters.AddWithValue("MeasurementCode", aMeasurementCode ?? "");
			 OleDbDataReader reader = command.ExecuteReader();
			
			 while (reader.Read())
			 {
			  result = reader.IsDBNull(0) ? -1 : reader.GetDouble(0);
			 }
			 reader.Close();
			 connection.Close();
			
			 return result;
		}
			
		public override bool FileExists(string aRootFolder, string aModel3DFileWithFolder)
		{
			  // The path is plain concatenation, so the root has to end with a separator:
			  // "models\" + "lamp\a.obj" works, while "models" + "lamp\a.obj" becomes
			  // "modelslamp\a.obj".
			  string sourcePath = (aRootFolder + aModel3DFileWithFolder);
			   // File.Exists returns false rather than throwing for a missing file or an unusable
			   // path.
			   bool bRet = System.IO.File.Exists(sourcePath);
			  return bRet;
		}
		
		public override long FileSize(string aRootFolder, string aModel3DFileWithFolder)
		{
		  // 0 is returned both for a missing file and for a file that exists but is empty.
		  long bRet = 0;
		  string sourcePath = (aRootFolder + aModel3DFileWithFolder);
		  bool bExists = System.IO.File.Exists(sourcePath);
		  if (bExists)
		  {
		    System.IO.FileInfo fileInfo = new System.IO.FileInfo(sourcePath);
		    bRet = fileInfo.Length;
		  }
		  return bRet;
		}
		
		public override void FileDownload(string aRootFolder, string aModel3DFileWithFolder, string aDestination)
		{
			 // Copy is called without the overwrite flag, so it throws IOException when
			 // aDestination already exists; the source path is joined by concatenation, as in
			 // FileExists.
			 System.IO.File.Copy((aRootFolder + aModel3DFileWithFolder), aDestination);
		}
	}
}
