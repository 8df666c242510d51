using System;


namespace pps
{
	/// <summary>
	/// Holds the current error code with its optional file name and parameter, and reports it
	/// either as an exception or as a message box. Texts are indexed by code in CLangString.
	/// </summary>
	public class CPPSError
	{
		private int				ivPPSError;
		private string			ivPPSErrorParameter;
		private string			ivPPSErrorFileName;

		/// <summary>
		/// Shared instance returned by CreateCPPSError. The constructor is still public, so other
		/// instances can exist.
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

			ivPPSError = 0;
			ivPPSErrorParameter = "";
			ivPPSErrorFileName = "";

			ivThrowException = aThrowException;

			ivLangStringErr = new CLangString();

			// Built-in English defaults. The .err files loaded below overwrite the entries they
			// contain, by index.
			ivLangStringErr[  0] = "No Error";
			ivLangStringErr[  1] = "Database Read Error";
			ivLangStringErr[  2] = "Database Open Error";
			ivLangStringErr[  3] = "Database Language Error";
			ivLangStringErr[  4] = "Database Process Criteria Error";
			ivLangStringErr[  5] = "Database Select Count Error";
			ivLangStringErr[  6] = "Database Fill Error";
			ivLangStringErr[  7] = "Database FillLB Error";
			ivLangStringErr[  8] = "Database Read Luminaire Error";
			ivLangStringErr[  9] = "Selection No Selection";
			ivLangStringErr[ 10] = "Selection No Selection Value";
			ivLangStringErr[ 11] = "Database Brand Logo Error";
			ivLangStringErr[ 12] = "Database Picture Error";
     		ivLangStringErr[ 13] = "Reference name is not unique";
			ivLangStringErr[ 14] = "Lastsettings Access Error";
			ivLangStringErr[ 15] = "Database General Error";
			ivLangStringErr[ 16] = "LangString Location Error";

			ivLangStringErr[ 17] = "Database not found";
			ivLangStringErr[ 18] = "Database version error";
			ivLangStringErr[ 19] = "Version not accepted";
			ivLangStringErr[ 20] = "PDT component not found";
			ivLangStringErr[ 21] = "Creation datae error";
			ivLangStringErr[ 23] = "Missing double quote after key TXTS/TXTF";

			// Entries with {0} and {1} expect the file name as {0} and the parameter as {1} when
			// both are set. Otherwise the parameter fills {0}.
			ivLangStringErr[107] = "Required label is missing in IES2002 file '{0}'.";
			ivLangStringErr[ 81] = "File '{0}'.\n Invalid value for IES field '{1}'";
			ivLangStringErr[ 82] = "B-beta-system not supported";
			ivLangStringErr[ 83] = "File '{0}'.\n Invalid value for IES field '{1}'";
			ivLangStringErr[ 84] = "File '{0}'.\n Invalid value for IES field '{1}'";
			ivLangStringErr[ 85] = "File '{0}'.\n Invalid value for PHILLUM field '{1}'";
			ivLangStringErr[ 86] = "File '{0}'.\n Key '{1}' not found";
			// Code 22 has no default text, so unless an .err file supplies it the message is null.
			ivLangStringErr[ 87] = "Invalid input in field '{0}'";

			ivLangStringErr[ 88] = "Housing";
			ivLangStringErr[ 89] = "Optics";
			ivLangStringErr[ 90] = "Lamp Name";
			ivLangStringErr[ 91] = "Number Of Lamps";
			ivLangStringErr[ 92] = "Ballast";
			ivLangStringErr[ 93] = "Lamp Colour";
			ivLangStringErr[ 94] = "Lamp Flux";
			ivLangStringErr[ 95] = "Rotate CPlanes";
			ivLangStringErr[ 96] = "Referene Name";
			ivLangStringErr[ 97] = "Error during change of luminaire content";
			ivLangStringErr[ 98] = "General read error";
			ivLangStringErr[ 99] = "Error";
			ivLangStringErr[100] = "The selected output folder is invalid";
			ivLangStringErr[101] = @"The following characters are not allowed in file names: \/!*?""<>|";
			ivLangStringErr[102] = "Could not write the output file";
			ivLangStringErr[103] = "An error occurred in the PDT component: {0}";
			ivLangStringErr[104] = @"The following characters are not allowed in the extension: \/!*?""<>|";
			ivLangStringErr[105] = "Rotation is not possible";
			ivLangStringErr[106] = "Luminaire Selection";
			ivLangStringErr[108] = "Rotate CPlanes is not allowed";
			ivLangStringErr[109] = "No flux given";
			ivLangStringErr[110] = "Could not open the PDF file";

			ivLangStringErr[111] = "Some of the reference names are not unique";
			ivLangStringErr[112] = "Your key file is incorrect. Remove your key file ({0}) or ask your CalcuLuX - PPS contact person to send a new one";
			ivLangStringErr[113] = "Your key file cannot be used because it's out of date. Some functionality will not be available. Send this code: {0} to your CalcuLuX - PPS contact person and ask for a new CalcuLuX key file";
			ivLangStringErr[114] = "Your key file is almost out of date. Send this code: {0} to your CalcuLuX - PPS contact person and ask for a new CalcuLuX key file";
			ivLangStringErr[115] = "The export of luminaire {0} is not allowed";
			ivLangStringErr[116] = "The value for '{0}' is not valid in this luminaire";
			ivLangStringErr[117] = "Measurement System";
			ivLangStringErr[118] = "Lumen Basis";
			ivLangStringErr[119] = "Symmetry Code Cones";
			ivLangStringErr[120] = "Symmetry Code Planes";
			ivLangStringErr[121] = "Plane Angles";
			ivLangStringErr[122] = "Cone Angles";
			ivLangStringErr[123] = "Intensity Values";
			ivLangStringErr[124] = "B Angle";
			ivLangStringErr[125] = "Correction Factor";
			ivLangStringErr[126] = "Security Level";
			ivLangStringErr[127] = "Tilt At Measurement";

			// Entries with {0} need a parameter set, or the placeholder is shown unfilled.
			ivLangStringErr[128] = "Your version of {0} is not compatible with the current version of the Zentevik Product Selector. Download and install the latest version of {0} in order to work correctly. The latest version can be downloaded from {1}.";

			// 1: Determine Language String directory (read from registry)
			lvRegistryKey = "Software\\Zentevik\\PPS";				
			try
			{
				lvRegistryKeyAccess = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(lvRegistryKey);

				if (lvRegistryKeyAccess != null)
				{
					lvLanguageStringLocation = (string)  Microsoft.Win32.Registry.GetValue(
												lvRegistryKeyAccess.Name, "LangStringLocation", "---");
					// "---" is the GetValue default, meaning the value name is absent. GetValue
					// returns null when the key itself vanished.
					if (lvLanguageStringLocation == "---")
					{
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
				PPSError = 16;
				this.HandleError ();			
			}

			string lvFileName = "";
			// The UK file is loaded first as a base. The UI-language file then overrides matching
			// indices, and a missing file is ignored by ReadLanguageStringFile. If the location is
			// unknown the path is rooted at "\".
			lvFileName = lvLanguageStringLocation + "\\pps_uk.err";
			ivLangStringErr.ReadLanguageStringFile (lvFileName);
			// A null aUserInterfaceLanguage throws here, outside any catch.
			lvFileName = lvLanguageStringLocation + "\\pps_" + aUserInterfaceLanguage.ToLower() + ".err";
			ivLangStringErr.ReadLanguageStringFile (lvFileName);
		}

		
		//*************************************************************************
		// Makes this object a global object and guarantees only one instance
		//*************************************************************************
		public static CPPSError CreateCPPSError (string aRegistryKey, 
			string aUserInterfaceLanguage, bool aThrowException)
		{
			// Later calls ignore their arguments and return the first instance. The check is not
			// thread-safe.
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
			// 103 is the PDT component message. The parameter is the enum name, or the number when
			// the code is not defined in EPdtErrors.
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
			// Builds the text without clearing the error, unlike HandleError and ShowMessage.
			string lvErrorMessage = "";
			if (ivPPSError != 0)
			{
				// A null parameter differs from "" and takes the formatting path.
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

			if (ivPPSError != 0)
			{
				// In throw mode the error state is not cleared, so a later call reports it again.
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
					// In message mode the error is shown and then reset to 0.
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
			// Shows the message at once, and ShowMessage clears the error afterwards.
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
			if (ivPPSError != 0)
			{
				if (ivPPSErrorParameter != "")
				{
					if (ivPPSErrorFileName != "")
					{
						string lvMessage = string.Format (ivLangStringErr[ivPPSError], 
							ivPPSErrorFileName, ivPPSErrorParameter);

						// Entry 106 is the dialog title for every message.
						System.Windows.Forms.MessageBox.Show(lvMessage, ivLangStringErr[106], 
						aMessageBoxButtons, aMessageBoxIcon);
					}
					else
					{
						string lvMessage = string.Format (ivLangStringErr[ivPPSError], 
							ivPPSErrorParameter);

						System.Windows.Forms.MessageBox.Show(lvMessage, ivLangStringErr[106], 
							aMessageBoxButtons, aMessageBoxIcon);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(ivLangStringErr[ivPPSError], ivLangStringErr[106], 
						aMessageBoxButtons, aMessageBoxIcon);
				}
				ivPPSError = 0;
				ivPPSErrorParameter = "";
				ivPPSErrorFileName = "";
			}
		}
	}
}
