/*
 * Builds SQL text for a luminaire lookup and turns the result into a CLuminaire over an OLE DB
 * connection. QueryBuilder wraps a fixed join across the brand, family, housing, product, lamp and
 * gear tables and puts generated conditions in front of it: one per chosen criterion, then market
 * group and language. SingleLuminaireQuery adds optional housing, optic, lamp, gear and colour
 * filters, plus more tables, joins and a select list that grows with the database version.
 * ReadLuminaireFromDatabase runs that query and fills a CLuminaire from the first row. For 3_0E
 * and 4_0 it then runs parameterized follow-up queries on the same connection for colour
 * temperatures, per-lamp wattage and application text.
 */
using System;

namespace pps
{
	public class CDatabaseQuery
	{
		public CDatabaseQuery()
		{
		}

		/// <summary>
		/// Only 3_0, 3_0E and 4_0 produce a query; DBVersion_None makes SingleLuminaireQuery return
		/// null.
		/// </summary>
		public enum EDBVersions
		{
			DBVersion_None	= 0,
			DBVersion_3_0	= 1,
			DBVersion_3_0E	= 2,
			DBVersion_4_0	= 3
		}

		//*************************************************************************
		// Doubles the double quotes in a value that is placed in an SQL string
		//*************************************************************************
		private static string SqlValue (string aValue)
		{
			// A null value passes through unchanged; for example a"b becomes a""b, so the embedded
			// quote does not end the double-quoted literal the value is placed in.
			return (aValue != null) ? aValue.Replace ("\"", "\"\"") : aValue;
		}

		/// <summary>
		/// Fills the three placeholders of the fixed query: {0} gets aSelect, {1} gets aFrom and
		/// {2} gets the generated conditions followed by aWhere.
		/// </summary>
		public static  string QueryBuilder(	CCriteria[] aCriteria, int aLevel, 
													string	aMarketGroup, 
													string aLanguageCode, string aSelect,string	aFrom,string	aWhere)
		{
			string sqlString = null;
			string lvLinkString = null;
			string	lvMarketGroupString = null;
			string	lvLanguageString = null;

			// The FROM list ends at {1}, with WHERE following directly, so extra tables in aFrom
			// need a leading comma and a trailing space. {2} sits in front of the first fixed
			// join, so the text placed there must end with AND.
			sqlString =  "SELECT   {0} " +
				"FROM    Brand, " +   
				"        CommercialFamily, " +
				"        Housing, " +
				"        PhotometricProduct, " +  
				"        PhotometricProductGear, " +
				"        Lamp, " +   
				"        LampClass, " +   
				"        LampGear, " +   
				"        GearLang, " +    
				"        LuminaireCategory " +
				" {1}" +
				"" +
				"WHERE   {2}   Brand.BrandCode                         = CommercialFamily.BrandCode                  " +
				"AND   CommercialFamily.FamilyCode             = Housing.FamilyCode                          " +
				"AND   Housing.BrandCode                       = PhotometricProduct.BrandCode                " +
				"AND   Housing.HousingName                     = PhotometricProduct.HousingName              " +
				"AND   PhotometricProduct.PhotometricProductID = PhotometricProductGear.PhotometricProductID " +
				"AND   LampGear.GearCode                       = PhotometricProductGear.GearCode             " +
				"AND   LampGear.LampName                       = PhotometricProduct.LampName                 " +
				"AND   LampGear.LampName                       = Lamp.LampName                               " +
				"AND   Lamp.LampType                           = LampClass.LampType                          " +
				"AND   GearLang.GearCode                       = LampGear.GearCode                           " +
				"AND   LuminaireCategory.LuminaireCategoryName = CommercialFamily.LuminaireCategoryName";


			lvLinkString = "";


			// Vul de zoekcriteria die door de gebruiker gekozen zijn
			string lvString1;
			string lvString2;

			lvString2 = "";
			lvString1 = "";

			// Uses the first aLevel criteria in order. With aLevel 0 none are added, and an aLevel
			// larger than aCriteria.Length throws IndexOutOfRangeException. For example, aLevel 2
			// appends two clauses of the form Table.ID = "value" AND.
			for (int I=1;I<=aLevel;I++)
			{
				lvString1 = String.Format("   {0}.{1} = \"{2}\" AND",
					aCriteria[I-1].Table,
					aCriteria[I-1].ID,
					SqlValue (aCriteria[I-1].Value));
				lvLinkString = lvLinkString + lvString1;
			}

			// The market group and language filters are always added after the criteria; the same
			// language code filters both GearLang and LuminaireCategory.
			lvString1 = String.Format ("   CommercialFamily.MarketGroupName = \"{0}\" AND", SqlValue (aMarketGroup));
			lvString2 = String.Format("   GearLang.LanguageCode = \"{0}\" AND LuminaireCategory.LanguageCode = \"{1}\" AND",SqlValue (aLanguageCode),SqlValue (aLanguageCode));

			lvLinkString = lvLinkString + lvString1 + lvString2;

			// Because aWhere goes last, its final AND is what links the generated conditions to
			// the template's first join.
			lvLinkString = lvLinkString + aWhere;
			return String.Format ((string) sqlString,aSelect,aFrom,lvLinkString);
		}


		//*************************************************************************
		// Query builder voor het uitlezen van een enkele armatuur
		//*************************************************************************
		public static string SingleLuminaireQuery (
			EDBVersions aDBVersion,
			string	aMarketGroup,
			string aLanguageCode,
			CCriteria[] aCriteria,
			int		aLevel,
			string	aHousing,
			string	aDistributor,
			string	aNrXLamps,
			string	aGear,
			string	aColour)
		{

			String lvLinkString;

			String lvSQLstring;

			string lvString;

			string lvSqlSelectExpression;

			string lvSqlTables;

			string	lvGearCode;
			string	lvColourCode;
			String lvLampName;

			lvSQLstring = null;


			// For any other version, including DBVersion_None, no query is built and null is
			// returned; ReadLuminaireFromDatabase still passes that null on as the command text.
			if (aDBVersion == EDBVersions.DBVersion_3_0 || 
				aDBVersion == EDBVersions.DBVersion_3_0E ||
				aDBVersion == EDBVersions.DBVersion_4_0)
			{
				// Each optional filter below is added only when its argument is neither null nor
				// empty. Every clause ends in AND, so any combination chains correctly.
				lvLinkString = "";

				if (aHousing != null)
					if (aHousing != "")
					{
						lvLinkString = String.Format("   Housing.HousingName = \"{0}\" AND", SqlValue (aHousing));
					}

				if (aDistributor != null)
					if (aDistributor != "")
					{
						lvString = String.Format ("   PhotometricProduct.OpticName = \"{0}\" AND", SqlValue (aDistributor));
						lvLinkString = lvLinkString + lvString;
					}

				if (aNrXLamps != null)
					if (aNrXLamps != "")
					{
						int lvPosX;
						int lvNrOfLamps;
							
						// aNrXLamps is read as count, space, X, space, lamp name. For "2 X TL5",
						// IndexOf gives 2, Substring(0, 1) gives "2" and Substring(4) gives "TL5".
						// Without an uppercase X, IndexOf returns -1 and Substring(0, -2) throws
						// ArgumentOutOfRangeException; a non-numeric count makes Int32.Parse throw
						// FormatException. Both reach the caller, since no try block surrounds
						// this code.
						lvPosX = aNrXLamps.IndexOf("X");
						lvNrOfLamps = Int32.Parse (aNrXLamps.Substring (0,lvPosX - 1));
						lvLampName = aNrXLamps.Substring (lvPosX + 2);
								
						// The lamp count is inserted unquoted as a number, while the lamp name is
						// quoted as a string.
						lvString = String.Format ("   PhotometricProduct.LampName  = \"{0}\"" +
							" AND   PhotometricProduct.NrOfLamps = {1} AND"
							,SqlValue (lvLampName),lvNrOfLamps);
						lvLinkString += lvString;
					}

				lvGearCode = aGear;
				if (lvGearCode != null)
					if (lvGearCode != "")
					{
						lvString = String.Format ("   LampGear.GearCode = \"{0}\" AND", SqlValue (lvGearCode));
						lvLinkString += lvString;
					}

				lvColourCode = aColour;
				if (lvColourCode != null)
					if (lvColourCode != "")
					{
						// LampFlux is not part of QueryBuilder's base FROM list; it enters the
						// query only through lvSqlTables below.
						lvString = String.Format ("   LampFlux.ColourCode = \"{0}\" AND",SqlValue (lvColourCode));
						lvLinkString += lvString;
					}

				// These joins link the extra tables in lvSqlTables to QueryBuilder's base join.
				// The language code is applied to ApplicationAreaLang and, repeating
				// QueryBuilder's own filter, to GearLang.
				lvString = "   ApplicationAreaLang.ApplicationAreaName = CommercialFamily.MainApplicationArea " +
					"AND   ApplicationAreaLang.LanguageCode        = \"" + SqlValue (aLanguageCode) + "\" " +
				// Other joins
					"AND   Housing.HousingName                     = HousingOptics.HousingName " +
					"AND   PhotometricProduct.OpticName            = HousingOptics.OpticName " +
					"AND   LampGear.LampName                       = LampFlux.LampName " +
					"AND   LampGear.GearCode                       = LampFlux.GearCode " +
					"AND   LampGear.GearCode                       = GearLang.GearCode " +
					"AND   GearLang.LanguageCode                   = \"" + SqlValue (aLanguageCode) + "\" " +
					"AND   LampGear.LampName                       = LampPower.LampName " +
					"AND   Colour.ColourCode                       = LampFlux.ColourCode " +
					"AND   PhotometricProduct.NrOfLamps            = LampPower.NrOfLamps " +
					"AND   PhotometricProduct.MeasurementCode      = Measurement.MeasurementCode " +
					"AND   Measurement.MeasurementCode             = IntensityTable.MeasurementCode " +
					"AND   PhotometricPerformance.MeasurementCode  = Measurement.MeasurementCode " +
					"AND";
				lvLinkString += lvString;

				// This is the last piece of aWhere, so it carries the trailing AND and space that
				// join onto the template's Brand.BrandCode condition.
				lvString = "   LampGear.GearCode = LampPower.GearCode AND ";
				lvLinkString += lvString;

				// Version-specific columns are only ever appended after this list, so every column
				// listed here keeps the same position for every supported version.
				lvSqlSelectExpression =	"   Brand.BrandCode," +
					"   Brand.BrandName, " +
					"   ApplicationAreaLang.ApplicationAreaLang, " +
					"   CommercialFamily.LuminaireCategoryName, " +
					"   CommercialFamily.TemplateCode, " +
					"   CommercialFamily.FamilyCode, " +
					"   CommercialFamily.FamilyName, " +
					"   Housing.HousingName, " +
					"   Housing.GeometricType, " +
					"   Housing.GeometricLength1, " +
					"   Housing.GeometricLength2, " +
					"   Housing.GeometricLength3, " +
					"   HousingOptics.OpticName, " +
					"   HousingOptics.Surface76, " +
					"   HousingOptics.Surface85, " +
					"   PhotometricProduct.LampName, " +
					"   GearLang.GearLang, " +
					"   PhotometricProduct.NrOfLamps," +
					"   PhotometricProduct.ReleaseStatus, " +
					"   PhotometricProduct.Measured, " +
					"   Lamp.LampType, " +
					"   Lamp.Wattage, " +
					"   LampClass.InputVoltage, " +
					"   LampClass.ColourFactor, " +
					"   LampFlux.LampFlux, " +
					"   LampFlux.ColourCode, " +
					"   Colour.ColourName, " +
					"   HousingOptics.OpticalType, " +
					"   HousingOptics.OpticalLength1, " +
					"   HousingOptics.OpticalLength2, "	+
					"   HousingOptics.OpticalLength3, " +
					"   Housing.RecessedDepth, " +
					"   HousingOptics.DialuxM3DCode, " +
					"   HousingOptics.PictureCode, " +
					"   LampPower.PowerConsumption, " +
					"   Measurement.MeasurementSystem, " +
					"   Measurement.MeasurementCode, " +
					"   Measurement.MeasurementStatus, " +
					"   Measurement.B_Angle,"+
					"   Measurement.LumenBasis, " +
					"   Measurement.TiltAtMeasurement, " +
					"   Measurement.SymmetryCodePlanes, " +
					"   Measurement.SymmetryCodeCones," +						
					"   Measurement.TextualInfo," +
					"   PhotometricProduct.PhotometricProductID, " +
					"   PhotometricProduct.CorrectionFactor, " +
					"   PhotometricPerformance.SpaceHeightRatioL, " +
					"   PhotometricPerformance.SpaceHeightRatioC, " +
					"   PhotometricPerformance.VBA0, " +
					"   PhotometricPerformance.VBA180, " +
					"   PhotometricPerformance.K_Factor," +
					"   PhotometricPerformance.UTE_Classification, " +
					"   PhotometricPerformance.CIE_code1, " +
					"   PhotometricPerformance.CIE_code2,"	+
					"   PhotometricPerformance.CIE_code3," +
					"   PhotometricPerformance.LumenDown, " +
					"   PhotometricPerformance.LumenTotal, " +
					"   IntensityTable.NrConeAngles, " +
					"   IntensityTable.NrPlaneAngles, " +
					"   IntensityTable.ListConeAngles," +
					"   IntensityTable.ListPlaneAngles," +							
					"   IntensityTable.ListIntensityValues," +
					"   PhotometricProduct.PhotometricProductName," +
					"   Measurement.MeasurementDate, " +
					"   CommercialFamily.MarketGroupName ";


				// 3_0E and 4_0 both add LuminaireCategoryCode and GearCode. 3_0E then adds
				// GearCodeId and ColourCodeId, while 4_0 adds SecurityLevel. For example, a 4_0
				// query ends with MarketGroupName, LuminaireCategoryCode, GearCode, SecurityLevel.
				if (aDBVersion == EDBVersions.DBVersion_3_0E ||
					aDBVersion == EDBVersions.DBVersion_4_0)
				{
					lvSqlSelectExpression = lvSqlSelectExpression + 
						", LuminaireCategory.LuminaireCategoryCode ";

					lvSqlSelectExpression = lvSqlSelectExpression + 
						", LampGear.GearCode ";

					if (aDBVersion == EDBVersions.DBVersion_3_0E)
					{
						lvSqlSelectExpression = lvSqlSelectExpression + 
							", LampGear.GearCodeId ";
						lvSqlSelectExpression = lvSqlSelectExpression + 
							", Colour.ColourCodeId ";
					}
					else if (aDBVersion == EDBVersions.DBVersion_4_0)
					{
						lvSqlSelectExpression = lvSqlSelectExpression + 
							", CommercialFamily.SecurityLevel ";
					}					
				}				

				// The leading comma continues the template's FROM list after LuminaireCategory,
				// and the trailing space keeps the last table name apart from WHERE.
				lvSqlTables = ", ApplicationAreaLang, Colour, HousingOptics, LampFlux, LampPower, Measurement, IntensityTable, PhotometricPerformance ";

				lvSQLstring = QueryBuilder (aCriteria, aLevel, aMarketGroup,
					aLanguageCode, lvSqlSelectExpression, lvSqlTables ,lvLinkString);	
			}
			return lvSQLstring;
		}


		/// <summary>
		/// Returns null when no row matches, when the connection is closed, or when the main query
		/// fails. aErrorCode tells these apart: 0, or -1 when the main query failed.
		/// </summary>
		public static CLuminaire ReadLuminaireFromDatabase (
			System.Data.OleDb.OleDbConnection aDatabase,
			EDBVersions aDBVersion,
			string	aMarketGroup,
			string  aLanguageCode,
			bool aSendModelM3D,
			CCriteria[] aCriteria,
			string	aHousing,
			string	aDistributor,
			string	aNrXLamps,
			string	aGear,
			string	aColour,
			int		aLevel,
			string  aNewReferenceName,
			System.Drawing.Bitmap aBitmap,		
			out int aErrorCode)
		{

			// Stays null unless the main query returns a row; each follow-up step below only fills
			// in details when it is not null.
			CLuminaire lvLuminaire = null;

			String lvSQLstring;

			System.Data.OleDb.OleDbCommand lvOleDbCommand = null;
			System.Data.OleDb.OleDbDataReader  lvOleDbDataReader = null;


			// Stays 0 unless the main query block throws; failures in the follow-up queries never
			// change it.
			aErrorCode = 0;

			/* Read luminaire and photometric data from database */
			lvSQLstring = SingleLuminaireQuery (aDBVersion,
				aMarketGroup,
				aLanguageCode,
				aCriteria,
				aLevel,
				aHousing,
				aDistributor,
				aNrXLamps,
				aGear,
				aColour);
			try
			{
				if (aDatabase.State != System.Data.ConnectionState.Closed)
				{
					lvOleDbCommand = new System.Data.OleDb.OleDbCommand();
					lvOleDbCommand.CommandText = lvSQLstring;
					lvOleDbCommand.CommandType = System.Data.CommandType.Text;

					lvOleDbCommand.Connection = aDatabase;

					//DataReader leegmaken voor de opvraag met de nieuwe connectie
					lvOleDbDataReader = lvOleDbCommand.ExecuteReader ();


					// Only the first row is used; any further rows matching the filters are
					// ignored.
					if (lvOleDbDataReader.Read() != false)
					{
						// readluminaire from db
						lvLuminaire = new CLuminaire();

						// Receives the open reader already positioned on the first row, so the
						// reader is closed only after this call.
						lvLuminaire.LuminaireFromDatabase(aNewReferenceName, lvOleDbDataReader, aBitmap, aDBVersion);

						// Source type
						lvLuminaire.SourceType = CLuminaire.ESourceType.SOURCE_DATABASE;

						// Send to M3D
						lvLuminaire.SendModelM3D = aSendModelM3D;

						// Always certified
						lvLuminaire.Certified = true;
					}
					// Closing the reader here lets the follow-up commands below run on the same
					// connection.
					lvOleDbDataReader.Close();
				}
			}
			catch (System.Exception)
			{				
				// Any exception in the block lands here, including one from LuminaireFromDatabase.
				// A luminaire created before the failure stays in lvLuminaire and is still
				// returned, together with aErrorCode -1.
				aErrorCode = -1;
				if (lvOleDbDataReader != null)
					lvOleDbDataReader.Close();
			}


			/* Read LampColourTemperatureTable (if present) from database */
			if (aDBVersion == EDBVersions.DBVersion_3_0E || 
				aDBVersion == EDBVersions.DBVersion_4_0)
			{
				String lvLampName;

				lvLampName = "";
				int lvNrOfLamps;
				// -1 means no lamp count was given, which keeps the wattage calculation below from
				// running.
				lvNrOfLamps = -1;

				if (aNrXLamps != null)
					if (aNrXLamps != "")
					{
						int lvPosX;
						// Same parsing as in SingleLuminaireQuery, e.g. "2 X TL5" gives 2 and
						// "TL5". A malformed value would already have thrown there before this
						// point.
						lvPosX = aNrXLamps.IndexOf("X");
						lvNrOfLamps = Int32.Parse (aNrXLamps.Substring (0,lvPosX - 1));
						lvLampName = aNrXLamps.Substring (lvPosX + 2);
					}

				// OLE DB binds ? placeholders by position, not by name, so the parameters must be
				// added in the order LampName, GearCode.
				lvSQLstring = "SELECT LampColourTemperature.LampName, " +
					"LampColourTemperature.ColourTemperature, " +
					"LampColourTemperature.Correction_phi, " +
					"LampColourTemperature.Correction_power " +
					"FROM LampColourTemperature " +
					"WHERE LampColourTemperature.LampName = ? " +
					"AND LampColourTemperature.GearCode = ?";

				String lvGearCode;
				lvGearCode = aGear;

				try
				{
					if (aDatabase.State != System.Data.ConnectionState.Closed)
					{ 			
						lvOleDbCommand = new System.Data.OleDb.OleDbCommand();
						lvOleDbCommand.CommandText = lvSQLstring;
						lvOleDbCommand.CommandType = System.Data.CommandType.Text ;

						lvOleDbCommand.Connection = aDatabase;
						lvOleDbCommand.Parameters.AddWithValue ("@LampName", lvLampName);
						// A null gear is bound as an empty string rather than as null.
						lvOleDbCommand.Parameters.AddWithValue ("@GearCode", lvGearCode ?? "");

						//DataReader leegmaken voor de opvraag met de nieuwe connectie
						lvOleDbDataReader = lvOleDbCommand.ExecuteReader();

						// lvLuminaire can be NULL when no
						// record is found to read
						if (lvLuminaire != null)
						{
							// The reader is passed on before any Read call; when no luminaire was
							// found, the command still runs and its reader is closed unread.
							lvLuminaire.LampColourTemperatureTableFromDatabase (
								lvOleDbDataReader);
						}

						lvOleDbDataReader.Close();
					}
				}
				catch (System.Exception)
				{
					if (lvOleDbDataReader != null)
						lvOleDbDataReader.Close();
				}

				/* Calculate the luminaire wattage*/

				if (lvLuminaire != null)
				{
					/* Calculate luminaire wattage for 1 lamp */
					if ((lvLuminaire.LuminaireWattageDefined() == false) && (lvNrOfLamps > 0))
					{
						// Runs only when the luminaire has no wattage yet and a positive lamp
						// count was parsed from aNrXLamps.
						try
						{
							// Ordering by NrOfLamps makes the first row the entry with the fewest
							// lamps, which is the only row read below.
							lvSQLstring = "SELECT LampPower.NrOfLamps, " +
								"LampPower.PowerConsumption " +
								"FROM LampPower " +
								"WHERE LampPower.LampName = ? " +
								"AND LampPower.GearCode = ? " +
								"ORDER BY LampPower.NrOfLamps";

							if (aDatabase.State != System.Data.ConnectionState.Closed)
							{ 			
								lvOleDbCommand = new System.Data.OleDb.OleDbCommand();
								lvOleDbCommand.CommandText = lvSQLstring;
								lvOleDbCommand.CommandType = System.Data.CommandType.Text ;

								lvOleDbCommand.Connection = aDatabase;
								lvOleDbCommand.Parameters.AddWithValue ("@LampName", lvLampName);
								lvOleDbCommand.Parameters.AddWithValue ("@GearCode", lvGearCode ?? "");

								lvOleDbDataReader = lvOleDbCommand.ExecuteReader();

								int lvNrOfLampsTemp = -1;
								float lvPowerConsumption = 0;
								if (lvOleDbDataReader.Read())
								{
									lvNrOfLampsTemp = lvOleDbDataReader.GetInt32(0);
									lvPowerConsumption = (float) lvOleDbDataReader.GetDouble(1);
								}
								if (lvNrOfLampsTemp > 0)
								{
									// Scales the first row's power per lamp to the requested
									// count. For example, a first row of 2 lamps at 70 W with 3
									// lamps requested gives 70 / 2 * 3 = 105 W. With no row,
									// lvNrOfLampsTemp stays -1 and the wattage is not set.
									lvLuminaire.LuminaireWattage = (lvPowerConsumption / lvNrOfLampsTemp) *
										lvNrOfLamps;
								}
								lvOleDbDataReader.Close();

							}
						}
						catch (System.Exception lvException)
						{						
							if (lvOleDbDataReader != null)
								lvOleDbDataReader.Close();
							// Failures in the wattage step are only written to the console; the
							// luminaire is still returned, without a computed wattage.
							System.Console.WriteLine(lvException.Message);
							System.Console.WriteLine(lvException.StackTrace);
							System.Console.WriteLine(lvException.InnerException);
						}
					}

					// Runs whether or not the wattage step succeeded, as long as a luminaire was
					// read.
					try
					{
						lvSQLstring = "SELECT ApplicationText.ApplicationTextLang " +
							"FROM ApplicationText " +
							"WHERE ApplicationText.FamilyCode = ? " +
							"AND ApplicationText.BrandCode = ? " +
							"AND ApplicationText.LanguageCode = ?"; 

						if (aDatabase.State != System.Data.ConnectionState.Closed)
						{ 			
							lvOleDbCommand = new System.Data.OleDb.OleDbCommand();
							lvOleDbCommand.CommandText = lvSQLstring;
							lvOleDbCommand.CommandType = System.Data.CommandType.Text ;

							lvOleDbCommand.Connection = aDatabase;
							// Convert.ToString turns a null code into an empty string. These three
							// parameters must stay in the same order as the ? marks in the query.
							lvOleDbCommand.Parameters.AddWithValue ("@FamilyCode", Convert.ToString ((object) lvLuminaire.FamilyCode));
							lvOleDbCommand.Parameters.AddWithValue ("@BrandCode", Convert.ToString ((object) lvLuminaire.BrandCode));
							lvOleDbCommand.Parameters.AddWithValue ("@LanguageCode", aLanguageCode ?? "");

							lvOleDbDataReader = lvOleDbCommand.ExecuteReader();

							if (lvOleDbDataReader.Read())
							{
								// A database NULL becomes an empty description. When no row
								// matches, FullDescription is not assigned here.
								lvLuminaire.FullDescription = (lvOleDbDataReader.IsDBNull(0) == false) ?
									lvOleDbDataReader.GetString(0): "";
							}
							lvOleDbDataReader.Close();
						}
					}	
					catch (System.Exception lvException)
					{
						if (lvOleDbDataReader != null)
							lvOleDbDataReader.Close();
						// On any failure the description is set to empty, whatever it held before.
						lvLuminaire.FullDescription = "";
						System.Console.WriteLine(lvException.Message);
						System.Console.WriteLine(lvException.StackTrace);
						System.Console.WriteLine(lvException.InnerException);
					}
				}				
			}

			// Non-null whenever the main query found a row, even if later steps failed.
			return lvLuminaire;
		}

	}
}
