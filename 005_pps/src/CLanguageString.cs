/*
 * Keeps a table of up to 400 UI texts indexed by number, in one of two kinds: error messages or
 * dialog texts. The constructor fills built-in English defaults for its kind. ReadLanguageFromFile
 * can then overwrite entries from text files in a folder found in the registry. It reads the UK
 * file first and then the file for the chosen interface language, so the language file only
 * replaces ids it contains. Callers read entries through the indexer, which guards the index
 * range.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using pps.Exceptions ;

namespace pps
{
	/// <summary>
	/// Summary description for CLanguageString.
	/// </summary>
	public class CLanguageString
	{
		/// <summary>
		/// Fixes the array size, so valid ids are 0 to 399 for both the defaults and the file
		/// loader.
		/// </summary>
		protected const int MAXNROFLANGSTRINGS = 400;
        private static CLanguageString ivLanguageString = null;
		/// <summary>
		/// Chooses the default set and whether files use the "err" or "dlg" extension.
		/// </summary>
		private   ELangStringType ivLangStringType;
		/// <summary>
		/// Slots left unassigned stay null. Id 22 of the error set is one example.
		/// </summary>
		protected string[] ivStrings;

		/// <summary>
		/// Any kind other than ERR gets the dialog defaults. The two sets give id 95 different
		/// texts.
		/// </summary>
		public CLanguageString(ELangStringType aLangStringType)
		{
			ivStrings = new string[MAXNROFLANGSTRINGS];
			ivLangStringType = aLangStringType ;
			if ( aLangStringType == ELangStringType.ERR )
			{
				ivStrings[0] = "No Error";
				ivStrings[1] = "Database Read Error";
				ivStrings[2] = "Database Open Error";
				ivStrings[3] = "Database Language Error";
				ivStrings[4] = "Database Process Criteria Error";
				ivStrings[5] = "Database Select Count Error";
				ivStrings[6] = "Update Lamp Datal Error";
				ivStrings[7] = "Update Database Filter Error";
				ivStrings[8] = "Database Read Luminaire Error";
				ivStrings[9] = "Selection No Selection";
				ivStrings[10] = "Selection No Selection Value";
				ivStrings[11] = "Database Brand Logo Error";
				ivStrings[12] = "Database Picture Error";
				ivStrings[13] = "Reference name is not unique";
				ivStrings[14] = "Lastsettings Access Error";
				ivStrings[15] = "Database General Error";
				ivStrings[16] = "LangString Location Error";
				ivStrings[17] = "Database not found";
				ivStrings[18] = "Database version error";
				ivStrings[19] = "Database version not accepted";
				ivStrings[20] = "PDT component not found";
				ivStrings[21] = "Creation datae error";
				ivStrings[23] = "Missing double quote after key TXTS/TXTF";
				ivStrings[107] = "Required label is missing in IES2002 file '{0}'.";
				ivStrings[81] = "File '{0}'.\n Invalid value for IES field '{1}'";
				ivStrings[82] = "B-beta-system not supported";
				ivStrings[83] = "File '{0}'.\n Invalid value for IES field '{1}'";
				ivStrings[84] = "File '{0}'.\n Invalid value for IES field '{1}'";
				ivStrings[85] = "File '{0}'.\n Invalid value for PHILLUM field '{1}'";
				ivStrings[86] = "File '{0}'.\n Key '{1}' not found";
				ivStrings[87] = "Invalid input in field '{0}'";
				ivStrings[88] = "Housing";
				ivStrings[89] = "Optics";
				ivStrings[90] = "Lamp Name";
				ivStrings[91] = "Number Of Lamps";
				ivStrings[92] = "Ballast";
				ivStrings[93] = "Lamp Colour";
				ivStrings[94] = "Lamp Flux";
				ivStrings[95] = "Rotate CPlanes";
				ivStrings[96] = "Referene Name";
				ivStrings[97] = "Error during change of luminaire content";
				ivStrings[98] =  "General read error";
				ivStrings[99] = "Error";
				ivStrings[100] = "The selected output folder is invalid";
				ivStrings[101] = "The following characters are not allowed in file names: \\/!*?\"<>|";
				ivStrings[102] = "Could not write the output file";
				ivStrings[103] = "An error occurred in the PDT component: {0}";
				ivStrings[104] = "The following characters are not allowed in the extension: \\/!*?\"<>|";
				ivStrings[105] = "Rotation is not possible";
				ivStrings[106] = "Luminaire Selection";
				ivStrings[108] = "Rotate CPlanes is not allowed";
				ivStrings[109] = "No flux given";
				ivStrings[110] = "Could not open the PDF file";
				ivStrings[111] = "Some of the reference names are not unique";
				ivStrings[112] = "Your key file is incorrect. Remove your key file ({0}) or ask your CalcuLuX - PPS contact person to send a new one";
				ivStrings[113] = "Your key file cannot be used because it's out of date. Some functionality will not be available. Send this code: {0} to your CalcuLuX - PPS contact person and ask for a new CalcuLuX key file";
				ivStrings[114] = "Your key file is almost out of date. Send this code: {0} to your CalcuLuX - PPS contact person and ask for a new CalcuLuX key file";
				ivStrings[115] = "The export of luminaire {0} is not allowed";
				ivStrings[116] = "The value for '{0}' is not valid in this luminaire";
				ivStrings[117] = "Measurement System";
				ivStrings[118] = "Lumen Basis";
				ivStrings[119] = "Symmetry Code Cones";
				ivStrings[120] = "Symmetry Code Planes";
				ivStrings[121] = "Plane Angles";
				ivStrings[122] = "Cone Angles";
				ivStrings[123] = "Intensity Values";
				ivStrings[124] = "B Angle";
				ivStrings[125] = "Correction Factor";
				ivStrings[126] = "Security Level";
				ivStrings[127] = "Tilt At Measurement";
				ivStrings[128] = "Your version of {0} is not compatible with the current version of the Zentevik Product Selector. Download and install the latest version of {0} in order to work correctly. The latest version can be downloaded from {1}.";
				ivStrings[129] = "No Max file found";
				ivStrings[132] = "Internet communication error";
			} // ELangStringType.ERR
			else
			{
				ivStrings[135] = "Start";
				ivStrings[136] = "End";
				ivStrings[137] = "Add";
				ivStrings[138] = "Convert";
				ivStrings[95] = "L.O.R.";
				ivStrings[158] = "Total Lamp Flux";
				ivStrings[159] = "System Flux";
				ivStrings[160] = "System Power";
				ivStrings[207] = "No dimensions";
				ivStrings[206] = "D";
				ivStrings[205] = "HxD";
				ivStrings[204] = "LxBxH";
				ivStrings[209] = "lm";
				ivStrings[210] = "W";
				ivStrings[211] = "m";
				ivStrings[219] = "%";
				ivStrings[220] = "Sort by colour";
				ivStrings[300] = "Retry communication. Cancel=switch to local database";
				ivStrings[301] = "https://www.productselector.example/api/";
                ivStrings[302] = "Please switch to the remote database by clicking the remote icon or check you internet connection.";
                ivStrings[303] = "Select your region";
                ivStrings[304] = "Select your language";
			} // ELangStringType.DLG
		} 
		

		/// <summary>
		/// Registry problems throw CRegistryAccessException before the try block, so the caller
		/// sees them. Exceptions while reading the files are caught and ignored, and entries loaded
		/// before the failure are kept.
		/// </summary>
		public void ReadLanguageFromFile(string aUserInterfaceLanguage)
		{
			string langStringLocation = "";
			string readingErrorString;
			// An error table cannot rely on itself being loaded, so it uses its own default at id
			// 16. A dialog table takes the message from the shared error-string table instead.
			if ( ivLangStringType == ELangStringType.ERR )
				readingErrorString = ivStrings[16];
			else
				readingErrorString = CPPS.ErrStrings[CErrors.ERR_1_LANGSTRING_LOCATION_ERROR];

			string registryKey = "Software\\Zentevik\\PPS";
			Microsoft.Win32.RegistryKey localMachine = Registry.LocalMachine.OpenSubKey(registryKey);
			if ( localMachine != null )
			{
				// "---" is the default passed in for a missing value, so it marks a key without a
				// LangStringLocation entry.
				langStringLocation = (string)Registry.GetValue(localMachine.Name, "LangStringLocation", "---");
				if (langStringLocation == "---") throw new CRegistryAccessException(readingErrorString);
			}
			else
			{
				throw new CRegistryAccessException(readingErrorString);
			}
			
			try
			{
				string fileName = "";
				string langCode;
				if ( ivLangStringType == ELangStringType.ERR )
					langCode = "err";
				else
					langCode = "dlg";

				// first read uk strings
				fileName = langStringLocation + @"\pps_uk." + langCode;
				// If the UK file cannot be opened, the jump to the catch also skips the
				// user-language file.
				ReadLanguageStringFile(fileName);

				// override with user interface language
				fileName = langStringLocation + @"\pps_" + aUserInterfaceLanguage.ToLower() + "." + langCode;
				ReadLanguageStringFile(fileName);
			}
			catch(Exception)
			{
			}
		} 

		/// <summary>
		/// Each line must be an integer id, a comma, then the text wrapped in one character on each
		/// side, such as quotes. For example, 12,"Hello, world" stores Hello, world at id 12. A
		/// non-numeric id, an id outside 0 to 399, or a line without a comma throws.
		/// </summary>
		private void ReadLanguageStringFile(string aFileName)
		{
			FileStream fileStream = File.OpenRead(aFileName);
			StreamReader reader = new StreamReader(fileStream);
			while ( ! reader.EndOfStream )
			{
				string line = reader.ReadLine();
				// This runs before splitting, so a literal \n inside the text turns into a line
				// break in the stored string.
				line = line.Replace ( "\\n", "\n" );// if langstring file contains \n (two chars) this means a new line.
				string[] words;
				int stringId;
				string readString;
				// The limit of two parts keeps any commas in the text inside words[1].
				words = line.Split(new Char[] {','} , 2);
				stringId = int.Parse(words[0]);
				readString = words[1];
				// This strips exactly the first and last character with no trimming. A space after
				// the comma would therefore be kept in place of the opening quote.
				readString = readString.Substring(1,readString.Length-2);
				ivStrings[stringId] = readString;
			}
			fileStream.Close();
		} 

		/// <summary>
		/// Ids outside 0 to 399 return "Unknown ID". An in-range id that was never assigned returns
		/// null.
		/// </summary>
		public string this[int aIndex]
		{
			get
			{
				if ( aIndex >= 0 && aIndex < MAXNROFLANGSTRINGS )
					return ivStrings[aIndex];
				else
					return "Unknown ID";
			}
		}

	}
}
