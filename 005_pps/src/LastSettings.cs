/*
 * Loads and saves the user's last-used settings under HKEY_CURRENT_USER in two keys. The
 * per-instance subkey passed to Initialize holds market group, three criteria, multiple select,
 * language, database location and region. A fixed shared key holds the open-file directory, export
 * directory and photometric product id. The constructor sets in-memory defaults, and Initialize
 * then reads each value, writing a default back where one is missing or unusable. After that most
 * setters write through at once and wrap failures in CRegistryAccessException, while
 * LastMarketGroup changes only memory until SaveLastMarketGroup runs.
 */
using System;
using Microsoft.Win32;

namespace pps
{
	/// <summary>
	/// Summary description for LastSettings.
	/// </summary>
	public class LastSettings
	{
		private string ivMarketGroup;
		private int[] ivCriteria;
        private string ivInitialDirectoryOpenFileDialog;
        private string ivOutputDirectoryExportFile;
        private int ivPhotometricProductId;
        private int ivMultipleSelect;
        private string ivLanguageCode;
        /// <summary>
        /// LOCAL and REMOTE are the values kept in ivDBLocation; Initialize falls back to LOCAL
        /// when no usable location is stored.
        /// </summary>
        public const string LOCAL = "LocalDB";
        public const string REMOTE = "RemoteDB";
        private string ivDBLocation;
        private int ivRegion;
        /// <summary>
        /// Set only after the first block of Initialize succeeds; the write-through setters build
        /// their registry path from it, so Initialize must run before them.
        /// </summary>
        private string ivRegistryKey;

		/// <summary>
		/// Sets the defaults that Initialize seeds into a freshly created subkey: market group
		/// "--", each criterion -1, multiple select 0, language "UK", database location "---" and
		/// region 0 from the field default.
		/// </summary>
		public LastSettings ()
		{
			ivCriteria = new int[3];
			ivMarketGroup = "--";
			for(int i =0;i<3;i++)
			{
				ivCriteria[i] = -1;
			}
			ivInitialDirectoryOpenFileDialog = "";
            ivPhotometricProductId = 0;
            ivOutputDirectoryExportFile = "";
            ivMultipleSelect = 0;
            ivLanguageCode = "UK";
            ivDBLocation = "---";
		}

		/// <summary>
		/// Reads the per-instance subkey if it exists, otherwise creates it and stores the
		/// constructor defaults; then does the same for the shared key. Any failure not handled
		/// locally is rethrown as CRegistryAccessException with the original as inner exception.
		/// </summary>
		public void Initialize (string aRegistryKey)
		{
			try
			{
				// OpenSubKey returns null when the subkey is absent, which selects the
				// create-and-seed branch below.
				RegistryKey lastSettingsKey = Registry.CurrentUser.OpenSubKey(aRegistryKey);

				if (lastSettingsKey != null)
				{
					// Registry.GetValue returns the given default when the value name is missing;
					// the criteria are stored as strings, so a missing or non-numeric value makes
					// int.Parse throw and the outer catch aborts Initialize.
					ivMarketGroup = (string)Registry.GetValue(lastSettingsKey.Name,"MarketGroup","---");
					ivCriteria[0] = int.Parse((string)Registry.GetValue(lastSettingsKey.Name,"Criteria0","---"));
					ivCriteria[1] = int.Parse((string)Registry.GetValue(lastSettingsKey.Name,"Criteria1","---"));
					ivCriteria[2] = int.Parse((string)Registry.GetValue(lastSettingsKey.Name,"Criteria2","---"));
                    // Unlike the criteria, a bad MultipleSelect is repaired: int.Parse of "---"
                    // throws, and the catch writes the current field, 0 unless already read, back
                    // as a string.
                    try
                    {
                        ivMultipleSelect = int.Parse((string)Registry.GetValue(lastSettingsKey.Name, "MultipleSelect", "---"));
                    }
                    catch(Exception)
                    {
                        Registry.SetValue(lastSettingsKey.Name, "MultipleSelect", ivMultipleSelect.ToString());
                    }
                    // The catch runs only when LanguageCode exists but is not a string, so the
                    // cast fails; a missing value yields "---" instead and is handled just below.
                    try
                    {
                        ivLanguageCode = (string)Registry.GetValue(lastSettingsKey.Name, "LanguageCode", "---");
                    }
                    catch (Exception)
                    {
                        Registry.SetValue(lastSettingsKey.Name, "LanguageCode", ivLanguageCode);
                    }
                    // A missing language becomes "--" and is stored, not the constructor's "UK".
                    if (ivLanguageCode == "---")
                    {
                        ivLanguageCode = "--";
                        Registry.SetValue(lastSettingsKey.Name, "LanguageCode", ivLanguageCode);
                    }
                    // Preset to LOCAL so that if the cast below fails, the catch stores LOCAL.
                    ivDBLocation = LOCAL;
                    try
                    {
                        ivDBLocation = (string)Registry.GetValue(lastSettingsKey.Name, "DBLocation", "---");
                    }
                    catch (Exception)
                    {
                        Registry.SetValue(lastSettingsKey.Name, "DBLocation", ivDBLocation);
                    }
                    // A missing value, or the "---" seeded by a new subkey, is replaced with LOCAL
                    // and saved; for example the first run stores "---" and the second Initialize
                    // turns it into "LocalDB".
                    if (ivDBLocation == "---")
                    {
                        ivDBLocation = LOCAL;
                        Registry.SetValue(lastSettingsKey.Name, "DBLocation", ivDBLocation);
                    }
                    // Region is held as a DWORD, since SetValue is given an int; if a non-int
                    // value is stored the cast throws and the catch overwrites it with the current
                    // ivRegion.
                    try
                    {
                        ivRegion = (int)Registry.GetValue(lastSettingsKey.Name, "Region", -1);
                    }
                    catch (Exception)
                    {
                        Registry.SetValue(lastSettingsKey.Name, "Region", ivRegion);
                    }
                    // -1 can only come from the GetValue default, meaning the value was absent; it
                    // is replaced by 0 and saved.
                    if (ivRegion == -1)
                    {
                        ivRegion = 0;
                        Registry.SetValue(lastSettingsKey.Name, "Region", ivRegion);
                    }
				}
				else
				{
					// New subkey: every value is seeded from the constructor defaults, with
					// criteria and multiple select written as strings so later reads can int.Parse
					// them.
					RegistryKey NEWlastSettingsKey = Registry.CurrentUser.CreateSubKey(aRegistryKey);

					Registry.SetValue(NEWlastSettingsKey.Name,"MarketGroup",ivMarketGroup);
					Registry.SetValue(NEWlastSettingsKey.Name,"Criteria0",ivCriteria[0].ToString());
					Registry.SetValue(NEWlastSettingsKey.Name,"Criteria1",ivCriteria[1].ToString());
					Registry.SetValue(NEWlastSettingsKey.Name,"Criteria2",ivCriteria[2].ToString());
                    Registry.SetValue(NEWlastSettingsKey.Name, "MultipleSelect", ivMultipleSelect.ToString());
                    Registry.SetValue(NEWlastSettingsKey.Name, "LanguageCode", ivLanguageCode);
                    Registry.SetValue(NEWlastSettingsKey.Name, "DBLocation", ivDBLocation);
                    Registry.SetValue(NEWlastSettingsKey.Name, "Region", ivRegion);
				}
			}
			catch(Exception e)
			{
				throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
			}

            // Recorded only after the per-instance subkey was read or created without error.
            ivRegistryKey = aRegistryKey;

            try
            {
                // The shared key is separate from aRegistryKey; when absent it is created and
                // seeded from the current fields, which by now may hold values read from the
                // per-instance subkey.
                RegistryKey ppsSettingsKey = Registry.CurrentUser.OpenSubKey("Software\\Zentevik\\PPS");
                if (ppsSettingsKey == null)
                {
                    RegistryKey PPSlastSettingsKey = Registry.CurrentUser.CreateSubKey("Software\\Zentevik\\PPS");
                    Registry.SetValue(PPSlastSettingsKey.Name, "MarketGroup", ivMarketGroup);
                    Registry.SetValue(PPSlastSettingsKey.Name, "Criteria0", ivCriteria[0].ToString());
                    Registry.SetValue(PPSlastSettingsKey.Name, "Criteria1", ivCriteria[1].ToString());
                    Registry.SetValue(PPSlastSettingsKey.Name, "Criteria2", ivCriteria[2].ToString());
                    Registry.SetValue(PPSlastSettingsKey.Name, "MultipleSelect", ivMultipleSelect.ToString());
                    ppsSettingsKey = PPSlastSettingsKey;
                }

                // Both directories default to the user's Favorites folder when absent, and that
                // default is saved so later runs read it back.
                string open_file_dialogdir = (string)Registry.GetValue(ppsSettingsKey.Name, "InitialDirectoryOpenFileDialog", "---");
                if (open_file_dialogdir == "---")
                {
                    string currentdir = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
                    Registry.SetValue(ppsSettingsKey.Name, "InitialDirectoryOpenFileDialog", currentdir);
                    open_file_dialogdir = currentdir;
                }
                ivInitialDirectoryOpenFileDialog = open_file_dialogdir;

                open_file_dialogdir = (string)Registry.GetValue(ppsSettingsKey.Name, "OutputDirectoryExportFile", "---");
                if (open_file_dialogdir == "---")
                {
                    string currentdir = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
                    Registry.SetValue(ppsSettingsKey.Name, "OutputDirectoryExportFile", currentdir);
                    open_file_dialogdir = currentdir;
                }
                ivOutputDirectoryExportFile = open_file_dialogdir;

                // The product id is kept as a string and parsed; a missing value is seeded as "0",
                // but a non-numeric stored value makes int.Parse throw into the catch below.
                open_file_dialogdir = (string)Registry.GetValue(ppsSettingsKey.Name, "PhotometricProductId", "---");
                if (open_file_dialogdir == "---")
                {
                    Registry.SetValue(ppsSettingsKey.Name, "PhotometricProductId", "0");
                    open_file_dialogdir = "0";
                }
                ivPhotometricProductId = int.Parse(open_file_dialogdir);
            }
            catch (Exception e)
            {
                throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
            }

		}

		/// <summary>
		/// Persists LastMarketGroup, whose setter only updates memory. Registry.CurrentUser
		/// converts to its name, HKEY_CURRENT_USER, giving the full key path Registry.SetValue
		/// needs.
		/// </summary>
		public void SaveLastMarketGroup ()
		{
			try
			{
				Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey,"MarketGroup",ivMarketGroup);
			}
			catch(Exception e)
			{
				throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
			}
		}

		public string LastMarketGroup
		{
			set{ivMarketGroup = value;}
			get{return ivMarketGroup;}
		}

		/// <summary>
		/// Each criteria setter updates the array slot first and then writes it as a string, so on
		/// a registry failure the in-memory value has already changed when the exception is thrown.
		/// </summary>
		public int LastCriteria0
		{
			set
			{
				ivCriteria[0] = value;
				try
				{
					Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey,"Criteria0",ivCriteria[0].ToString());
				}
				catch(Exception e)
				{
					throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
				}
			}
			get{return ivCriteria[0];}
		}

		public int LastCriteria1
		{
			set
			{
				ivCriteria[1] = value;
				try
				{
					Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey,"Criteria1",ivCriteria[1].ToString());
				}
				catch(Exception e)
				{
                    throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
				}
			}
			get{return ivCriteria[1];}
		}

		public int LastCriteria2
		{
			set
			{
				ivCriteria[2] = value;
				try
				{
					Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey,"Criteria2",ivCriteria[2].ToString());
				}
				catch(Exception e)
				{
					throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
				}
			}
			get{return ivCriteria[2];}
		}

		/// <summary>
		/// This setter and the product id and export directory setters write to the fixed shared
		/// key path, not to ivRegistryKey, so their values are common to every subkey.
		/// </summary>
		public string InitialDirectoryOpenFileDialog
		{
			set
			{
				ivInitialDirectoryOpenFileDialog = value;
				try
				{
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Zentevik\PPS", "InitialDirectoryOpenFileDialog", ivInitialDirectoryOpenFileDialog);
				}
				catch(Exception e)
				{
					throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
				}
			}
			get{return ivInitialDirectoryOpenFileDialog;}
		}

        public int PhotometricProductId
        {
            set
            {
                ivPhotometricProductId = value;
                // Stored as a string so that Initialize can read it back with int.Parse.
                string ProductId = ivPhotometricProductId.ToString();
                try
                {
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Zentevik\PPS", "PhotometricProductId", ProductId);
                }
                catch (Exception e)
                {
                    throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
                }
            }

            get { return ivPhotometricProductId; }
        }

        public string OutputDirectoryExportFile
        {
            set
            {
                ivOutputDirectoryExportFile = value;
                try
                {
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Zentevik\PPS", "OutputDirectoryExportFile", ivOutputDirectoryExportFile);
                }
                catch (Exception e)
                {
                    throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
                }
            }
            get { return ivOutputDirectoryExportFile; }
        }

        /// <summary>
        /// Stored as a string, matching the int.Parse read in Initialize.
        /// </summary>
        public int MultipleSelect
        {
            set
            {
                ivMultipleSelect = value;
                try
                {
                    Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey, "MultipleSelect", ivMultipleSelect.ToString());
                }
                catch (Exception e)
                {
                    throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
                }
            }
            get{return ivMultipleSelect;}
        }

        public string LanguageCode
        {
            set
            {
                // The field keeps the case given but the registry gets the upper-case form, so
                // after the next Initialize LanguageCode returns "UK" where "uk" was set.
                ivLanguageCode = value;
                try
                {
                    Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey, "LanguageCode", ivLanguageCode.ToUpper());
                }
                catch (Exception e)
                {
                    throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
                }
            }
            get { return ivLanguageCode; }
        }
        /// <summary>
        /// No check is made against LOCAL or REMOTE; the string is stored as given.
        /// </summary>
        public string LastDBLocation
        {
            set
            {
                ivDBLocation = value;
                try
                {
                    Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey, "DBLocation", ivDBLocation);
                }
                catch (Exception e)
                {
                    throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
                }
            }
            get { return ivDBLocation; }
        }

        /// <summary>
        /// Passing the int directly stores a DWORD, which is what the (int) cast in Initialize
        /// reads back.
        /// </summary>
        public int LastRegion
        {
            set
            {
                ivRegion = value;
                try
                {
                    Registry.SetValue(Registry.CurrentUser + @"\" + ivRegistryKey, "Region", ivRegion);
                }
                catch (Exception e)
                {
                    throw new Exceptions.CRegistryAccessException(CPPS.ErrStrings[CErrors.ERR_1_LASTSETTINGS_ACCESS_ERROR], e);
                }
            }
            get { return ivRegion; }
        }
    }
}
