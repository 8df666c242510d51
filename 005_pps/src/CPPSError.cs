/*
 * Keeps one current error, a code with an optional file name and parameter, and turns it into text
 * from a CLangString table, either throwing it as an exception or showing it in a message box. The
 * constructor sets English defaults, reads a language-string folder from the registry under
 * HKEY_LOCAL_MACHINE, then loads pps_uk.err and a file for the interface language, so later
 * entries override earlier ones. CreateCPPSError keeps one shared instance in a static field.
 * Callers set the error through SetPPSError, SetPdtError or the properties, then call HandleError,
 * ErrorMessage or ShowMessage.
 */
using System;


namespace pps
{
	public class CPPSError
	{
		private int				ivPPSError;
		private string			ivPPSErrorParameter;
		private string			ivPPSErrorFileName;

		/// <summary>
		/// The shared instance returned by CreateCPPSError; it is set on the first successful
		/// construction and never replaced.
		/// </summary>
		private static CPPSError ivCPPSError = null;

		// Error message strings
		private CLangString		ivLangStringErr;


		// Throw exceptions or use message boxes
		private bool			ivThrowException;



		//*************************************************************************
		// Constructor
		//*************************************************************************
		public CPPSError (string aRegistryKey, string aUserInterfaceLanguage,
			bool aThrowException)
		{
			// Determine general language string directory
			string	lvRegistryKey = "";
			Microsoft.Win32.RegistryKey lvRegistryKeyAccess;
			string	lvLanguageStringLocation = "";

			// Starting with no error means the HandleError call later in the constructor acts only
			// when the registry lookup sets a code.
			ivPPSError = 0;
			ivPPSErrorParameter = "";
			ivPPSErrorFileName = "";

			ivThrowException = aThrowException;

			// The defaults below are assigned through the indexer, which ignores any index outside
			// 0 to 299. The .err files loaded at the end of the constructor overwrite whichever
			// entries they contain.
			ivLangStringErr = new CLangString();

			ivLangStringErr[  CErrors.ERR_1_NO_ERROR] = "No Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_READ_ERROR] = "Database Read Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_OPEN_ERROR] = "Database Open Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_LANGUAGE_ERROR] = "Database Language Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_PROCESS_CRITERIA_ERROR] = "Database Process Criteria Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_SELECT_COUNT_ERROR] = "Database Select Count Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_FILL_ERROR] = "Database Fill Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_FILLLB_ERROR] = "Database FillLB Error";
			ivLangStringErr[  CErrors.ERR_1_DATABASE_READ_LUMINAIRE_ERROR] = "Database Read Luminaire Error";
			ivLangStringErr[  CErrors.ERR_1_SELECTION_NO_SELECTION] = "Selection No Selection";
			ivLangStringErr[ CErrors.ERR_1_SELECTION_NO_SELECTION_VALUE] = "Selection No Selection Value";
			ivLangStringErr[ CErrors.ERR_1_DATABASE_BRAND_LOGO_ERROR] = "Database Brand Logo Error";
			ivLangStringErr[ CErrors.ERR_1_DATABASE_PICTURE_ERROR] = "Database Picture Error";
     		ivLangStringErr[ CErrors.ERR_1_LUMINAIRE_DUPLICATION_ERROR] = "Reference name is not unique";
			ivLangStringErr[ CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR] = "Lastsettings Access Error";
			ivLangStringErr[ CErrors.ERR_1_DATABASE_GENERAL_ERROR] = "Database General Error";
			ivLangStringErr[ CErrors.ERR_1_LANGSTRING_LOCATION_ERROR] = "LangString Location Error";

			ivLangStringErr[ CErrors.ERR_1_DATABASE_NOT_FOUND] = "Database not found";
			ivLangStringErr[ CErrors.ERR_1_DATABASE_VERSION_ERROR] = "Database version error";
			ivLangStringErr[ CErrors.ERR_1_VERSION_NOT_ACCEPTED] = "Version not accepted";
			ivLangStringErr[ CErrors.ERR_1_PDT_COMPONENT_NOT_FOUND] = "PDT component not found";
			ivLangStringErr[ CErrors.ERR_1_CREATION_DATE_ERROR] = "Creation datae error";
			ivLangStringErr[ CErrors.ERR_2_TXTS_TXTF_ERROR] = "Missing double quote after key TXTS/TXTF";

			ivLangStringErr[CErrors.ERR_2_REQUIRED_LABEL_MISSING_IES2002] = "Required label is missing in IES2002 file '{0}'.";
			ivLangStringErr[ CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD] = "File '{0}'.\n Invalid value for IES field '{1}'";
			ivLangStringErr[ CErrors.ERR_2_B_BETA_NOT_SUPPORTED] = "B-beta-system not supported";
			ivLangStringErr[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD] = "File '{0}'.\n Invalid value for IES field '{1}'";
			ivLangStringErr[ CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD] = "File '{0}'.\n Invalid value for IES field '{1}'";
			ivLangStringErr[ CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD] = "File '{0}'.\n Invalid value for PHILLUM field '{1}'";
			ivLangStringErr[ CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE] = "File '{0}'.\n Key '{1}' not found";
			ivLangStringErr[ CErrors.ERR_2_INVALID_INPUT] = "Invalid input in field '{0}'";

			ivLangStringErr[ CErrors.ERR_2_STR_HOUSING] = "Housing";
			ivLangStringErr[ CErrors.ERR_2_STR_OPTICS] = "Optics";
			ivLangStringErr[ CErrors.ERR_2_STR_LAMP_NAME] = "Lamp Name";
			ivLangStringErr[ CErrors.ERR_2_STR_NUMBER_OF_LAMPS] = "Number Of Lamps";
			ivLangStringErr[ CErrors.ERR_2_STR_BALLAST] = "Ballast";
			ivLangStringErr[ CErrors.ERR_2_STR_LAMP_COLOUR] = "Lamp Colour";
			ivLangStringErr[ CErrors.ERR_2_STR_LAMP_FLUX] = "Lamp Flux";
			ivLangStringErr[ CErrors.ERR_2_STR_ROTATE_CPLANES] = "Rotate CPlanes";
			ivLangStringErr[ CErrors.ERR_2_STR_REFERENCE_NAME] = "Referene Name";
			ivLangStringErr[ CErrors.ERR_2_CHANGE_LUMINAIRE_ERROR] = "Error during change of luminaire content";
			ivLangStringErr[ CErrors.ERR_2_GENERAL_READ_ERROR] = "General read error";
			ivLangStringErr[ CErrors.ERR_2_ERROR] = "Error";
			ivLangStringErr[CErrors.ERR_3_OUTPUT_FOLDER_ERROR] = "The selected output folder is invalid";
			ivLangStringErr[CErrors.ERR_3_FILE_NAME_ERROR] = @"The following characters are not allowed in file names: \/!*?""<>|";
			ivLangStringErr[CErrors.ERR_3_WRITE_ERROR] = "Could not write the output file";
			ivLangStringErr[CErrors.ERR_3_PDTCOM_ERROR] = "An error occurred in the PDT component: {0}";
			ivLangStringErr[CErrors.ERR_3_EXTENSION_ERROR] = @"The following characters are not allowed in the extension: \/!*?""<>|";
			ivLangStringErr[CErrors.ERR_3_ROTATION_ERROR] = "Rotation is not possible";
			ivLangStringErr[CErrors.ERR_5_MESSAGEBOX_CAPTION] = "Luminaire Selection";
			ivLangStringErr[CErrors.ERR_6_NO_ROTATE] = "Rotate CPlanes is not allowed";
			ivLangStringErr[CErrors.ERR_4_NO_FLUX_GIVEN] = "No flux given";
			ivLangStringErr[CErrors.ERR_1_PDF_FILE_OPEN_ERROR] = "Could not open the PDF file";

			ivLangStringErr[CErrors.ERR_3_MULTI_LUMINAIRE_DUPLICATION_ERROR] = "Some of the reference names are not unique";
			ivLangStringErr[CErrors.ERR_1_KEY_FILE_IS_INCORRECT] = "Your key file is incorrect. Remove your key file ({0}) or ask your CalcuLuX - PPS contact person to send a new one";
			ivLangStringErr[CErrors.ERR_1_KEY_FILE_IS_OUT_OF_DATE] = "Your key file cannot be used because it's out of date. Some functionality will not be available. Send this code: {0} to your CalcuLuX - PPS contact person and ask for a new CalcuLuX key file";
			ivLangStringErr[CErrors.ERR_1_KEY_FILE_IS_ALMOST_OUT_OF_DATE] = "Your key file is almost out of date. Send this code: {0} to your CalcuLuX - PPS contact person and ask for a new CalcuLuX key file";
			ivLangStringErr[CErrors.ERR_4_LUMINAIRE_EXPORT_NOT_ALLOWED] = "The export of luminaire {0} is not allowed";
			ivLangStringErr[CErrors.ERR_5_LUMINAIRE_VALIDATION_ERROR] = "The value for '{0}' is not valid in this luminaire";
			ivLangStringErr[CErrors.ERR_5_STR_MEASUREMENT_SYSTEM] = "Measurement System";
			ivLangStringErr[CErrors.ERR_5_STR_LUMEN_BASIS] = "Lumen Basis";
			ivLangStringErr[CErrors.ERR_5_STR_SYMMETRY_CODE_CONES] = "Symmetry Code Cones";
			ivLangStringErr[CErrors.ERR_5_STR_SYMMETRY_CODE_PLANES] = "Symmetry Code Planes";
			ivLangStringErr[CErrors.ERR_5_STR_PLANE_ANGLES] = "Plane Angles";
			ivLangStringErr[CErrors.ERR_5_STR_CONE_ANGLES] = "Cone Angles";
			ivLangStringErr[CErrors.ERR_5_STR_INTENSITY_VALUES] = "Intensity Values";
			ivLangStringErr[CErrors.ERR_5_STR_B_ANGLE] = "B Angle";
			ivLangStringErr[CErrors.ERR_5_STR_CORRECTION_FACTOR] = "Correction Factor";
			ivLangStringErr[CErrors.ERR_5_STR_SECURITY_LEVEL] = "Security Level";
			ivLangStringErr[CErrors.ERR_5_STR_TILT_AT_MEASUREMENT] = "Tilt At Measurement";

			ivLangStringErr[CErrors.ERR_1_CLIENT_NOT_COMPATIBLE] = "Your version of {0} is not compatible with the current version of the Zentevik Product Selector. Download and install the latest version of {0} in order to work correctly. The latest version can be downloaded from {1}.";

			// 1: Determine Language String directory (read from registry)
			lvRegistryKey = "Software\\Zentevik\\PPS";				
			try
			{
				// Opens the key read-only; a missing key returns null and is treated as an error
				// below.
				lvRegistryKeyAccess = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(lvRegistryKey);

				if (lvRegistryKeyAccess != null)
				{
					// GetValue takes the full key name, which RegistryKey.Name supplies including
					// the HKEY_LOCAL_MACHINE prefix, and returns "---" when the value is missing.
					// A value that is not a string makes the cast throw, which the catch below
					// handles.
					lvLanguageStringLocation = (string)  Microsoft.Win32.Registry.GetValue(
												lvRegistryKeyAccess.Name, "LangStringLocation", "---");
					if (lvLanguageStringLocation == "---")
					{
						// Code 16 is set both when the value is absent and when the key is
						// missing.
						PPSError = 16;
					}
				}
				else
				{
					PPSError = 16;
				}
				// HandleError uses the throw mode assigned above, so a missing location either
				// throws or shows a message box, as requested by the caller.
				this.HandleError ();
			}
			catch (System.Exception)
			{
				// In throw mode, the exception raised by HandleError inside the try is caught
				// here. The code is set again and HandleError runs outside any try, so the
				// exception escapes the constructor and the language files are never loaded.
				PPSError = 16;
				this.HandleError ();			
			}

			string lvFileName = "";
			// ReadLanguageStringFile reports failure only through its return value, so a missing
			// or unreadable file leaves the English defaults in place.
			lvFileName = lvLanguageStringLocation + "\\pps_uk.err";
			ivLangStringErr.ReadLanguageStringFile (lvFileName);
			// Loaded second so its entries replace those of pps_uk.err; for example, "NL" loads
			// pps_nl.err. A null aUserInterfaceLanguage makes ToLower throw NullReferenceException
			// out of the constructor.
			lvFileName = lvLanguageStringLocation + "\\pps_" + aUserInterfaceLanguage.ToLower() + ".err";
			ivLangStringErr.ReadLanguageStringFile (lvFileName);
		}

		
		//*************************************************************************
		// Makes this object a global object and guarantees only one instance
		//*************************************************************************
		public static CPPSError CreateCPPSError (string aRegistryKey, 
			string aUserInterfaceLanguage, bool aThrowException)
		{
			// Later calls return the first instance and ignore their arguments, so the throw mode
			// and language are fixed by the first call. If the constructor throws, the field stays
			// null and the next call tries again.
			if (ivCPPSError == null)
			{
				ivCPPSError = new pps.CPPSError(aRegistryKey, aUserInterfaceLanguage, aThrowException);
			}
			return ivCPPSError;
		}


		//*************************************************************************
		//*************************************************************************
		//
		// Properties
		//
		//*************************************************************************
		//*************************************************************************
		public int PPSError
		{
			get{return ivPPSError;}
			set{ivPPSError = value;}
		}


		//*************************************************************************
		//*************************************************************************
		public string PPSErrorParameter
		{
			get{return ivPPSErrorParameter;}
			set{ivPPSErrorParameter = value;}
		}


		//*************************************************************************
		//*************************************************************************
		public string PPSErrorFileName
		{
			get{return ivPPSErrorFileName;}
			set{ivPPSErrorFileName = value;}
		}


		//*************************************************************************
		//*************************************************************************
		public CLangString LangStringErr
		{
			get{return ivLangStringErr;}
		}


		//*************************************************************************
		//*************************************************************************
		//
		// Handle Error
		//
		//*************************************************************************
		//*************************************************************************

		//*************************************************************************
		// Sets the PPSError variables
		//*************************************************************************
		public void SetPPSError (int	aPPSError, string aFileName, string aParameter)
		{
			this.ivPPSError = aPPSError;
			this.ivPPSErrorParameter = aParameter;
			this.ivPPSErrorFileName = aFileName;
		}

		//*************************************************************************
		// Sets the PPSError variable to match a PDT error code
		//*************************************************************************
		public void SetPdtError (int aPdtErrorCode)
		{
			// Stores code 103 and, as the parameter, the EPdtErrors member name of the given code.
			// A number with no named member gives its digits, as Enum.ToString does. The file name
			// is left as it was.
			this.ivPPSError = 103;
			EPdtErrors lvPdtErrorCode = (EPdtErrors)aPdtErrorCode;
			this.ivPPSErrorParameter = lvPdtErrorCode.ToString();
		}


		//*************************************************************************
		// Returns the error message belonging to the error code,
		// filled in with the error parameters
		//*************************************************************************
		public string ErrorMessage ()
		{
			// Picks the format by which fields are set. With a file name and a parameter, they
			// fill {0} and {1}; with a parameter only, it fills {0}; without a parameter, the
			// stored text is returned as is, even when a file name is set. A text that uses {1}
			// while only the parameter is set makes String.Format throw FormatException. Unlike
			// HandleError and ShowMessage, this leaves the error state unchanged.
			string lvErrorMessage = "";
			if (ivPPSError != 0)
			{
				if (ivPPSErrorParameter != "")
				{
					if (ivPPSErrorFileName != "")
					{
						lvErrorMessage = String.Format (ivLangStringErr[ivPPSError], 
							ivPPSErrorFileName, ivPPSErrorParameter);
					}
					else
					{
						lvErrorMessage = String.Format (ivLangStringErr[ivPPSError], 
							ivPPSErrorParameter);
					}
				}
				else
				{
					lvErrorMessage = ivLangStringErr[ivPPSError];
				}
			}
			else
			{
				lvErrorMessage = "";
			}
			return lvErrorMessage;
		}


		//*************************************************************************
		// Gives an exception or a message box, depending on the constructor call
		//*************************************************************************
		public void HandleError ()
		{
			string lvErrorMessage;

			// Does nothing when no error is set.
			if (ivPPSError != 0)
			{
				// In throw mode the error fields stay set after the exception, so ErrorMessage
				// still returns the same text. In message-box mode ShowMessageDefault already
				// clears them, and the resets below leave the object holding no error either way.
				if (ivThrowException)
				{
					if (ivPPSErrorParameter != "")
					{
						if (ivPPSErrorFileName != "")
						{
							lvErrorMessage = string.Format (ivLangStringErr[ivPPSError], 
								ivPPSErrorFileName, ivPPSErrorParameter);
						}
						else
						{
							lvErrorMessage = string.Format (ivLangStringErr[ivPPSError], 
								ivPPSErrorParameter);
						}
						throw new System.Exception (lvErrorMessage);
					}
					else
					{
						throw new System.Exception (ivLangStringErr[ivPPSError]);
					}
				}
				else
				{
					this.ShowMessageDefault ();
					ivPPSError = 0;
					ivPPSErrorParameter = "";
					ivPPSErrorFileName = "";
				}
			}
		}


		//*************************************************************************
		// Shows the MessageBox corresponding to the PDT error code
		//*************************************************************************
		public void ShowPdtError (int aPdtErrorCode)
		{
			// Sets the same code and parameter as SetPdtError, then shows the default message box,
			// which clears the error. It shows the box even when the object was created in throw
			// mode.
			this.ivPPSError = 103;
			EPdtErrors lvPdtErrorCode = (EPdtErrors)aPdtErrorCode;
			this.ivPPSErrorParameter = lvPdtErrorCode.ToString();

			this.ShowMessageDefault ();
		}


		//*************************************************************************
		// Show message user interface: default settings
		//*************************************************************************
		public void ShowMessageDefault ()
		{
			ShowMessage (System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}


		//*************************************************************************
		// Show message user interface
		//*************************************************************************
		public void ShowMessage (System.Windows.Forms.MessageBoxButtons aMessageBoxButtons, System.Windows.Forms.MessageBoxIcon aMessageBoxIcon)
		{
			// Does nothing when no error is set. The caption is read from the
			// ERR_5_MESSAGEBOX_CAPTION entry, so a loaded .err file can change it as well.
			if (ivPPSError != 0)
			{
				if (ivPPSErrorParameter != "")
				{
					if (ivPPSErrorFileName != "")
					{
						string lvMessage = string.Format (ivLangStringErr[ivPPSError], 
							ivPPSErrorFileName, ivPPSErrorParameter);

						System.Windows.Forms.MessageBox.Show(lvMessage, ivLangStringErr[CErrors.ERR_5_MESSAGEBOX_CAPTION], 
						aMessageBoxButtons, aMessageBoxIcon);
					}
					else
					{
						string lvMessage = string.Format (ivLangStringErr[ivPPSError], 
							ivPPSErrorParameter);

						System.Windows.Forms.MessageBox.Show(lvMessage, ivLangStringErr[CErrors.ERR_5_MESSAGEBOX_CAPTION], 
							aMessageBoxButtons, aMessageBoxIcon);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(ivLangStringErr[ivPPSError], ivLangStringErr[CErrors.ERR_5_MESSAGEBOX_CAPTION], 
						aMessageBoxButtons, aMessageBoxIcon);
				}
				// MessageBox.Show blocks until the user closes the box, so the error is cleared
				// only after it has been seen, and a second call shows nothing.
				ivPPSError = 0;
				ivPPSErrorParameter = "";
				ivPPSErrorFileName = "";
			}
		}
	}
}
