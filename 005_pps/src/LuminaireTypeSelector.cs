/*
 * Chooses and runs the luminaire selection dialog that matches an input format, and hands the
 * chosen luminaires back to the CPPS object that asked for them. CreateSelectorForFormat picks one
 * of three subclasses and sets its Location and Caller; StartDialog then opens the matching form
 * and gives it the selector itself. Most properties forward straight to Caller, so reading them
 * before Caller is set throws NullReferenceException. Luminaires reach Caller through
 * AddSingleLuminaire or AddListLuminaires. Each selector also creates its own shared luminaire and
 * an empty list of shared luminaires in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using luminaire;
using pps.Exceptions;

namespace pps
{
	#region CLuminaireTypeSelector Class

	public abstract class CLuminaireTypeSelector
	{
		#region public members

		public abstract void StartDialog(FormSplash aSplashForm);

		/// <summary>
		/// Returns null when the format matches none of the branches, so callers must check the
		/// result before calling StartDialog. The DatabaseSingle and Database_And_AnyFile formats
		/// both get the tabbed database-and-file selector.
		/// </summary>
		public static CLuminaireTypeSelector CreateSelectorForFormat(CPPS.EInputFormat aInputFormat, string aLocation, CPPS aCaller)
		{
			CLuminaireTypeSelector selector = null;

			if (aInputFormat == CPPS.EInputFormat.AnyFile)
			{
				selector = new CLuminaireTypeSelectorFile(aCaller.AllowedInputFormats);
			}
			else if (aInputFormat == CPPS.EInputFormat.DatabaseSingle || aInputFormat == CPPS.EInputFormat.Database_And_AnyFile)
			{
				selector = new CLuminaireTypeSelectorDatabaseAndFile(aCaller.AllowedInputFormats);
			}
			else if (aInputFormat == CPPS.EInputFormat.Database)
			{
				selector = new CLuminaireTypeSelectorDatabase();
			}
			else if (aCaller.InputFormatIsFile(aInputFormat))
			{
				// A program's own start format (Phillum, Relux, Xlt666) opens the database: with the
				// File tab when the core reads one of the formats the program allows, else alone.
				bool lFileRead = false;
				// For example, if AllowedInputFormats contains Eulumdat, lFileRead becomes true
				// and the tabbed selector is chosen. If the list holds none of these five formats,
				// the database-only selector is used.
				foreach (CPPS.EInputFormat lFormat in new CPPS.EInputFormat[] { CPPS.EInputFormat.Phillum, CPPS.EInputFormat.Ies, CPPS.EInputFormat.Eulumdat, CPPS.EInputFormat.Tm14, CPPS.EInputFormat.Ltli })
				{
					lFileRead = lFileRead || aCaller.AllowedInputFormats.Contains(lFormat);
				}
				if (lFileRead)
				{
					selector = new CLuminaireTypeSelectorDatabaseAndFile(aCaller.AllowedInputFormats);
				}
				else
				{
					selector = new CLuminaireTypeSelectorDatabase();
				}
			}

			// Init the selector!
			if (selector != null)
			{
				// Location and Caller are assigned only here, so a selector built any other way
				// has a null Caller until its Caller setter is used.
				selector.Location = aLocation;
				selector.Caller = aCaller;
			}
			return selector;
		}

		public CLuminaireTypeSelector()
		{
			// Builds the shared luminaire from the static CPPS.PdtComInstance, so that instance is
			// read once for every selector constructed.
			ivSharedLuminaire = new CLuminaire(CPPS.PdtComInstance);
			ivSharedLuminaires = new List<CSharedLuminaire>();
		}

		//add luminaire from luminaire file
		public void AddSingleLuminaire(luminaire.ILuminaire aLuminaire, bool lAddAsPointSource)
		{
			List<ILuminaire> lList = new List<ILuminaire>();

            // The point-source option changes the passed luminaire object itself rather than a
            // copy. It clears the 3D model flag and code and replaces both shapes with arbitrary
            // shapes whose dimensions are all 0.
            if (true == lAddAsPointSource)
            {
                aLuminaire.GeneralInfo.SendModel3D = false;
                aLuminaire.HousingOptic.Model3DCode = "";

                // Assigns a new CShape instead of editing the existing one, so any other code that
                // holds the old shape object still sees its old dimensions.
                aLuminaire.Housing.GeometricalShape = new CShape();
                aLuminaire.Housing.GeometricalShape.LumShape = ELumShape.lum_shape_arbitrary;
                aLuminaire.Housing.GeometricalShape.Diameter = 0;
                aLuminaire.Housing.GeometricalShape.Height = 0;
                aLuminaire.Housing.GeometricalShape.Length = 0;
                aLuminaire.Housing.GeometricalShape.Width = 0;


                aLuminaire.HousingOptic.OpticalShape = new CShape();
                aLuminaire.HousingOptic.OpticalShape.LumShape = ELumShape.lum_shape_arbitrary;
                aLuminaire.HousingOptic.OpticalShape.Diameter = 0;
                aLuminaire.HousingOptic.OpticalShape.Height = 0;
                aLuminaire.HousingOptic.OpticalShape.Length = 0;
                aLuminaire.HousingOptic.OpticalShape.Width = 0;

            }

			lList.Add(aLuminaire);

			AddListLuminaires(lList);			
		}

		//add more than one luminaire from luminaire file
		public void AddListLuminaires(List<ILuminaire> aLuminaireList)
		{
			// The luminaires are copied before the argument is cleared, so Caller receives a
			// separate list holding the same luminaire objects. For example, passing in a list of
			// 3 gives Caller 3 entries and leaves the argument with 0. Clearing before copying
			// would hand over nothing.
			List<ILuminaire> lCopy = new List<ILuminaire>(aLuminaireList.Count);
			foreach (ILuminaire lum in aLuminaireList)
			{
				lCopy.Add(lum);
			}
			Caller.AddListLuminaires(lCopy);

			aLuminaireList.Clear();
		}

		public bool ShowRotateCPlanes()
		{
			return Caller.ShowRotateCPlanes;
		}
		#endregion

		#region public properties

		public string LanguageCode
		{
			get { return ivCaller.LanguageCode; }
			set { ivCaller.LanguageCode = value; }
		}

		public string UserInterfaceLanguage
		{
			get { return ivCaller.UserInterfaceLanguage; }
			set { ivCaller.UserInterfaceLanguage = value; }
		}

		public bool MultipleFiles
		{
			get { return ivCaller.MultipleFiles; }
			set { ivCaller.MultipleFiles = value; }
		}

		public bool LumTypeIsUsed(ILuminaire apLum)
		{
			return ivCaller.LumTypeIsUsed(apLum);
		}

		public bool AllowChangeReferenceName()
		{
			return ivCaller.AllowChangeReferenceName;
		}


		public bool AllowEdit()
		{
			return ivCaller.AllowEdit;
		}

		/// <summary>
		/// This is the only property whose value is stored in the selector itself rather than
		/// forwarded to Caller.
		/// </summary>
		public string Location
		{
			get { return ivLocation; }
			set { ivLocation = value; }
		}

		public string LockBrandLogo
		{
			get { return ivCaller.LockBrandLogo; }
		}

		public string PreferredColour
		{
			get { return ivCaller.PreferredColour; }
		}

		public CPPS Caller
		{
			get { return ivCaller; }
			set { ivCaller = value; }
		}

		public string AltRegistryKey
		{
			get { return ivCaller.AltRegistryKey; }
		}

		public luminaire.ILuminaire SharedLuminaire
		{
			get { return ivSharedLuminaire; }
		}

		public List<CSharedLuminaire> SharedLuminaires
		{
			get { return ivSharedLuminaires; }
		}

		#endregion

		#region private members
		private string ivLocation;
		private CPPS ivCaller = null;

		private ILuminaire ivSharedLuminaire;
		private List<CSharedLuminaire> ivSharedLuminaires;
		#endregion
	}

	#endregion // of class CLuminaireTypeSelector

	#region CLuminaireTypeSelectorDatabase Class

	class CLuminaireTypeSelectorDatabase : CLuminaireTypeSelector
	{
		public override void StartDialog(FormSplash aSplashForm)
		{
			string location = Location;
			// ValidDatabaseFile can rewrite the location through its ref parameter, and the
			// possibly changed value is stored back before the form opens. When it returns false,
			// no dialog is shown.
			if (CPPS.ValidDatabaseFile(false, ref location))
			{
				Location = location;
				// The database-only form gets null as its list of allowed formats, unlike the
				// other two selectors, which pass the list they received.
				Form dlg = new FormPPSMain(this, null, aSplashForm);
				dlg.ShowDialog();
			}
		}
	}

	#endregion // of class CLuminaireTypeSelectorDatabase

	#region CLuminaireTypeSelectorDatabaseAndFile Class

	class CLuminaireTypeSelectorDatabaseAndFile : CLuminaireTypeSelector
	{
		#region constructor
		public CLuminaireTypeSelectorDatabaseAndFile(ArrayList aAllowedInputFormats)
		{
			ivAllowedInputFormats = aAllowedInputFormats;
		}
		#endregion

		#region public members
		public override void StartDialog(FormSplash aSplashForm)
		{
			// Unlike the database-only selector, this one calls DatabaseData.ConnectMdb before the
			// location is validated.
			DatabaseData.ConnectMdb();
			string location = Location;
			if (CPPS.ValidDatabaseFile(false, ref location))
			{
				Location = location;
				Form dlg = new FormPPSMainTabs(this, ivAllowedInputFormats, aSplashForm);
				dlg.ShowDialog();
			}
		}
		#endregion

		#region private members
		private ArrayList ivAllowedInputFormats;
		#endregion
	}

	#endregion // of class CLuminaireTypeSelectorDatabaseAndFile

	#region CLuminaireTypeSelectorFile Class

	class CLuminaireTypeSelectorFile : CLuminaireTypeSelector
	{
		#region constructor
		public CLuminaireTypeSelectorFile(ArrayList aAllowedInputFormats)
		{
			ivAllowedInputFormats = aAllowedInputFormats;
		}
		#endregion

		#region public members
		public override void StartDialog(FormSplash aSplashForm)
		{
			// The file-only selector skips database validation entirely and opens the form with
			// the allowed formats it was given.
			Form dlg = new FormPPSMain(this, ivAllowedInputFormats,aSplashForm);
			dlg.ShowDialog();
		}
		#endregion

		#region private members
		private ArrayList ivAllowedInputFormats;
		#endregion
	}
	#endregion // of class CLuminaireTypeSelectorFile
}
