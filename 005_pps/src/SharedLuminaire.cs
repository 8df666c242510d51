namespace pps
{
	/// <summary>
	/// Holds all properties that are stored in the shareddata of a luminaire,
	/// or in the database. It can act as a adapter if the menu function occurs
	/// in the main thread and in an other namespace.
	/// </summary>
	public class SharedLuminaire
	{
		private string ivFileName;
		private System.Collections.ArrayList ivAllowedInputFormats;
		private float ivLampFlux;

		// database related variables
		private System.Data.OleDb.OleDbConnection ivDatabase;
		private string ivReferenceName;
		private CDatabaseQuery.EDBVersions ivDBVersion;
		private string ivMarketGroup;
		private string ivLanguageCode;
		private CCriteria[] ivCriteria;
		private int ivLevel;
		private string ivHousing;
		private string ivDistributor;
		private string ivNrXLamps;
		private string ivGear;
		private string ivColour;
		private bool ivContentFromDatabase;

		/// <summary>
		/// Built from a measurement file; the database fields stay at their defaults and
		/// ContentFromDatabase is false.
		/// </summary>
		public SharedLuminaire(string aFileName, System.Collections.ArrayList aAllowedInputFormats)
		{
			ivContentFromDatabase = false;

			// The list is stored by reference, so later changes the caller makes to it show
			// through AllowedInputFormats.
			ivAllowedInputFormats = aAllowedInputFormats;
			// -1 is the "not set" value for the flux; the file constructor sets it here, and
			// callers assign LampFlux later.
			ivLampFlux = -1.0f;
			ivFileName = aFileName;
		}

		/// <summary>
		/// Built from a database query; FileName and AllowedInputFormats stay null, so callers must
		/// check ContentFromDatabase before using the file members.
		/// </summary>
		public SharedLuminaire(System.Data.OleDb.OleDbConnection aDatabase,
			string aReferenceName,
			CDatabaseQuery.EDBVersions aDBVersion,
			string aMarketGroup,
			string aLanguageCode,
			CCriteria[] aCriteria,
			int aLevel,
			string aHousing,
			string aDistributor,
			string aNrXLamps,
			string aGear,
			string aColour) {
				// The database constructor never assigns ivLampFlux, so the flux starts at 0
				// rather than -1 here.
				ivContentFromDatabase = true;
				ivDatabase = aDatabase;
				ivReferenceName = aReferenceName;
				ivDBVersion = aDBVersion;
				ivMarketGroup = aMarketGroup;
				ivLanguageCode = aLanguageCode;
				ivCriteria = aCriteria;
				ivLevel = aLevel;
				ivHousing = aHousing;
				ivDistributor = aDistributor;
				ivNrXLamps = aNrXLamps;
				ivGear = aGear;
				ivColour = aColour;

		}

		/// <summary>
		/// Tells which constructor built the object, and so which group of properties holds values.
		/// </summary>
		public bool ContentFromDatabase {
			get { 
				return ivContentFromDatabase; 
			} 
		}

		/// <summary>
		/// Filename of ldt file
		/// </summary>
		public string FileName {
			get {
				return ivFileName;
			}
		}

		/// <summary>
		/// List of string objects (e.g. "ULD") 
		/// </summary>
		public System.Collections.ArrayList AllowedInputFormats {
			get {
				return ivAllowedInputFormats;
			}
		}
	

		public System.Data.OleDb.OleDbConnection Database {
			get {
				return ivDatabase;
			}
		}

		public string ReferenceName {
			get {
				return ivReferenceName;
			}
		}

		public CDatabaseQuery.EDBVersions DBVersion {
			get {
				return ivDBVersion;
			}
		}

		public string MarketGroup {
			get {
				return ivMarketGroup;
			}
		}

		public string LanguageCode {
			get {
				return ivLanguageCode;
			}
		}

		public CCriteria[] Criteria {
			get {
				return ivCriteria;
			}
		}

		public int Level {
			get {
				return ivLevel;
			}
		}

		public string Housing {
			get {
				return ivHousing;
			}
		}

		public string Distributor {
			get {
				return ivDistributor;
			}
		}

		public string NrXLamps {
			get {
				return ivNrXLamps;
			}
		}

		public string Gear {
			get {
				return ivGear;
			}
		}

		public string Colour {
			get {
				return ivColour;
			}
		}


		public float LampFlux {
			get {
				return ivLampFlux;
			}
			set {
				ivLampFlux = value;
			}
		}
	}

	/// <summary>
	///  Taken from "ldcdefin.h"
	/// </summary>
	public enum EMeasSys {
		C_GAMMA = 0, // C-gamma (north europe)
		/// <summary>
		/// Takes the value 1 because it follows C_GAMMA.
		/// </summary>
		B_BETA
	};

	/// <summary>
	/// Taken from "eh.iir.h"
	/// </summary>
	public enum ELumShape2 
	{
		LUMSHAPE_POINT = 0,
		LUMSHAPE_SPHERE,
		LUMSHAPE_CYLINDER,
		LUMSHAPE_RECTANGLE		
	};

	/// <summary>
	/// Taken from "eh.ble.h"
	/// </summary>
	public enum ERBATIndex 
	{	
		/// <summary>
		/// Values run 0 to 3 in declaration order, so they can serve as array indexes.
		/// </summary>
		ROT = 0,		/* valid for all measurements */
		TILT90,			/* valid for tilt measurement */
		TILT0,			/* valid for axonometrical tilt measurement */
		TURN,			/* valid for turning measurement */
	};
}
