/*
 * Exposes to COM a session object that lets a host program pick luminaires from a
 * password-protected Jet database, then read their names, pictures, 3D model codes and IES text.
 * Init must run first. It creates the luminaire list, whose non-null state every other public
 * method checks, and loads the database path, model-file directory and language code from the
 * local-machine registry, validating the path and directory through the setters. Show opens the
 * selection dialog on the stored database and replaces the list with the luminaires the user
 * added. The indexed getters then read from that list, each checking its index against the count.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using luminaire;
using PDT_COMLib;
using pps;
using pps.Exceptions;

namespace pps
{
	/// <summary>
	/// AutoDual makes COM generate a class interface with both dispatch and vtable entries for the
	/// public methods. Changing or reordering those methods therefore changes the interface that
	/// COM callers see.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public sealed class CZentevikProductSelector
	{
		#region Private Variables

		/// <summary>
		/// Also acts as the initialization flag. It is null until Init runs, and while it is null
		/// every public method throws CPPSException.
		/// </summary>
		List<ILuminaire> ivAddedLuminaires;

		private string ivDatabaseLocation;
		private string ivMAXFileLocation;
		private string ivLanguageCode;
		#endregion

		#region Public Methods

		// Initialize the module.
		// Reads default database path and max file location.
		// Must be called once before all other methods!
		public void Init()
		{
			if (ivAddedLuminaires != null)
			{
				throw new CPPSException("Init() has already been called.");
			}

			ivAddedLuminaires = new List<ILuminaire>();

			ivDatabaseLocation = "";
			ivMAXFileLocation = "";
			// These are the defaults. The language code falls back to this value when the registry
			// has none, and the two paths remain empty until the setters below accept a value.
			ivLanguageCode = "UK";

			string lDatabasePath = "";
			string lMAXFileLocation = "";
			string lLanguageCode = "";
			try 
			{
				// If the key is missing, OpenSubKey returns null and the GetValue call throws. The
				// general catch below turns that into a CRegistryAccessException that keeps the
				// original exception as its inner one. A value that is not a string becomes null
				// through 'as string', and the check below catches it.
				RegistryKey lZentevikKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Zentevik Lighting\\VIZ");
				lDatabasePath = lZentevikKey.GetValue("DatabasePath") as string;
				lMAXFileLocation = lZentevikKey.GetValue("MAXFileLocation") as string;
				lLanguageCode = lZentevikKey.GetValue("LanguageCode") as string;

				if	(String.IsNullOrEmpty(lDatabasePath)	|| 
					String.IsNullOrEmpty(lMAXFileLocation)	)
				{
					throw new CRegistryAccessException("Could not initialize the default database path and/or max file location.");
				}
			}
			catch (CRegistryAccessException)
			{
				// Passes the exception thrown just above through unchanged, so the general catch
				// does not wrap it a second time.
				throw;
			}
			catch (Exception e)
			{	
				throw new CRegistryAccessException("Could not get default database path and/or max file location.", e);
			}

			// Runs outside the try, so a missing file or directory surfaces as ArgumentException
			// or CDatabaseException from the setters rather than as a registry error. The setters'
			// Init check passes because the list has already been created.
			SetDatabaseLocation(lDatabasePath);
			SetMAXFileLocation(lMAXFileLocation);
			// An empty or missing registry value keeps the "UK" default.
			if (!String.IsNullOrEmpty(lLanguageCode))
			{
				ivLanguageCode = lLanguageCode;
			}

		}

		// Shows the form that the user can use to select a luminaire.
		public void Show()
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			if (String.IsNullOrEmpty(ivDatabaseLocation))
			{
				throw new CDatabaseException("Cannot show product selector, no database location has been set.");
			}

			// The dialog is configured entirely through properties before StartAddLuminaires runs.
			// The allowed formats include a database format and four file formats.
			CPPS lPPSDialog = new CPPS();

			lPPSDialog.Manufacturer = "Zentevik Lighting";
			lPPSDialog.Client = "Autodesk 3D Studio Max";
			lPPSDialog.ClientVersion = "unkown";
			
			ArrayList lAllowedInputFormats = new ArrayList();
			lAllowedInputFormats.Add(CPPS.EInputFormat.DatabaseSingle);
			lAllowedInputFormats.Add(CPPS.EInputFormat.Phillum);
			lAllowedInputFormats.Add(CPPS.EInputFormat.Eulumdat);
			lAllowedInputFormats.Add(CPPS.EInputFormat.Ies);
			lAllowedInputFormats.Add(CPPS.EInputFormat.Tm14);
			lPPSDialog.AllowedInputFormats = lAllowedInputFormats;
			
			lPPSDialog.AllowChangeReferenceName = true;
			lPPSDialog.AllowEdit = true;

			lPPSDialog.LanguageCode = ivLanguageCode;
			lPPSDialog.UserInterfaceLanguage = ivLanguageCode;
			
			lPPSDialog.PreferredColour = "840";
			lPPSDialog.ShowRotateCPlanes = true;
			lPPSDialog.LockBrandLogo = "P";
			
			List<ILuminaire> lALNPPSLuminaires = new List<ILuminaire>();
		
			// Luminaires from any earlier Show are discarded here. When StartAddLuminaires
			// returns, the list is replaced by whatever AddedLuminaires gives, and the getters
			// then index into that list.
			ivAddedLuminaires = new List<ILuminaire>();
			lPPSDialog.StartAddLuminaires(CPPS.EInputFormat.DatabaseSingle, ivDatabaseLocation, lALNPPSLuminaires);
			ivAddedLuminaires = lPPSDialog.AddedLuminaires();

			lPPSDialog = null;
		}

		// Set the path to the new database
		public void SetDatabaseLocation(string aDatabaseLocation)
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			if (String.IsNullOrEmpty(aDatabaseLocation))
			{
				throw new System.ArgumentException("Database location cannot be empty.");
			}

			// Only a path to an existing file gets past this check. A directory path fails here
			// too.
			if (!File.Exists(aDatabaseLocation))
			{
				throw new System.ArgumentException("Invalid database location.");
			}

			OleDbConnection lDBConnection = new OleDbConnection();

			// The scrambled value is stored before CreatePassword is called, because reading
			// Password with nothing set throws.
			CPassword.SetScrambledPassword("SCRAMBLED_PASSWORD_PLACEHOLDER");
			CPassword lPassword = CPassword.CreatePassword();

			lDBConnection.ConnectionString = String.Format(
				" Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Jet OLEDB:Database Password={1}",
			aDatabaseLocation,
			lPassword.Password);

			try
			{
				// The connection is opened and closed immediately only to prove that the file
				// accepts this provider and password. The location is stored only after Open
				// succeeds.
				lDBConnection.Open();
				lDBConnection.Close();

				ivDatabaseLocation = aDatabaseLocation;
			}
			catch (OleDbException)
			{
				// An OleDbException leaves the previous location in place. Any other exception
				// type thrown by Open passes out of the method without being wrapped.
				throw new CDatabaseException("Database is of an incorrect format.");
			}
		}


		// Get the path to the max files directory
		public string GetMAXFileLocation()
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			if (!String.IsNullOrEmpty(ivMAXFileLocation))
			{
				// The directory's existence is checked again on every call, because it may have
				// been removed after SetMAXFileLocation accepted it.
				if (Directory.Exists(ivMAXFileLocation))
				{
					return ivMAXFileLocation;
				}
				else
				{
					throw new CPPSException("The MAX files directory does not exists.");
				}
			}
			else
			{
				throw new CPPSException("The location to the MAX files is empty.");
			}
		}

		// Set the path to the max files directory
		public void SetMAXFileLocation(string aMAXFileLocation)
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			if (String.IsNullOrEmpty(aMAXFileLocation))
			{
				throw new System.ArgumentException("MAX files location cannot be empty.");
			}

			if (!Directory.Exists(aMAXFileLocation))
			{
				throw new System.ArgumentException("The directory (" + aMAXFileLocation + ") does not exist.");
			}

			ivMAXFileLocation = aMAXFileLocation;
		}

		// Get the number of added luminaires
		public int GetNumberOfAddedLuminaires()
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			return ivAddedLuminaires.Count;
		}

		// Get the name of an added luminaire
		public string GetLuminaireName(int aLuminaireIndex)
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			// Valid indexes run from 0 to Count - 1. Before Show has added anything the count is
			// 0, so every index is rejected.
			if (aLuminaireIndex < 0 || aLuminaireIndex >= GetNumberOfAddedLuminaires())
			{
				throw new System.ArgumentException("Invalid LuminaireIndex.");
			}

			return ivAddedLuminaires[aLuminaireIndex].GeneralInfo.ReferenceName;
		}

		// Get the data of an added luminaire in IES format
		public string GetIESData(int aLuminaireIndex, int aIESType)
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			if (aLuminaireIndex < 0 || aLuminaireIndex >= GetNumberOfAddedLuminaires())
			{
				throw new System.ArgumentException("Invalid LuminaireIndex.");
			}

			// The accepted values 0, 1 and 2 are cast straight to EIESVersion, so each selects
			// whichever enum member has that numeric value.
			if (aIESType < 0 || aIESType > 2)
			{
				throw new System.ArgumentException("Unsupported IES Type.");
			}

			string lIESData = "";
			int lres = -1;			
            // The element is cast to the concrete CLuminaire type, so an ILuminaire of any other
            // type would throw InvalidCastException here. Any non-zero result code is reported in
            // the exception message.
            lres = ((luminaire.CLuminaire)ivAddedLuminaires[aLuminaireIndex]).CreateLuminaireFileString((EIESVersion)aIESType, 0, PDTOutputFormat.ies, out lIESData);
			if (lres != 0)
			{
				throw new CPPSException("IES data creation failed for unknown reason. ErrorCode: " + lres.ToString());
			}

			return lIESData;
		}

		// Get the picture of an added luminaire
		public Bitmap GetLuminairePicture(int aLuminaireIndex)
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			if (aLuminaireIndex < 0 || aLuminaireIndex >= GetNumberOfAddedLuminaires())
			{
				throw new System.ArgumentException("Invalid LuminaireIndex.");
			}

			Bitmap lBitmap = ivAddedLuminaires[aLuminaireIndex].HousingOptic.Picture;
			return lBitmap;
		}

		// Get the name of the MAX file if available
		public string GetMAXFileName(int aLuminaireIndex)
		{
			if (ivAddedLuminaires == null)
			{
				throw new CPPSException("Init() has not been called.");
			}

			if (aLuminaireIndex < 0 || aLuminaireIndex >= GetNumberOfAddedLuminaires())
			{
				throw new System.ArgumentException("Invalid LuminaireIndex.");
			}

			string lMAXFileName = "";
			// Returns an empty string when SendModel3D is false. For example, a luminaire added as
			// a point source through AddSingleLuminaire has that flag cleared and its model code
			// emptied.
			if (ivAddedLuminaires[aLuminaireIndex].GeneralInfo.SendModel3D)
			{
				lMAXFileName = ivAddedLuminaires[aLuminaireIndex].HousingOptic.Model3DCode;
			}
			return lMAXFileName;
		}
		#endregion
	}
}
