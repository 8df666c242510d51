using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using pps.Exceptions;
using System.Globalization;

namespace pps
{
	/// <summary>
	/// Common functionality of database LuminaireLibrary and database Test & Certification.
	/// </summary>
	public class FormDatabaseCommon : UserControl
	{
		public const int ivMaxPictureSize = 750; // onefive times salesdocpictures size defined in DatabaseData.Picture
		protected const int MaxCount = 100000; // 100000 is the max amount of luminaires allowed in DatabaseLuminaireLibraryShow2
		// (Count refers to the selected rows in a recordset).

		#region Fields (32)

		private Form ivParentForm; // Set to the parent form. It is null, when not called from a parent form.
		private EventHandler OnCloseEvent;
		protected string ivDatabaseLocation;
		protected CLuminaireTypeSelector ivLuminaireTypeSelector;
		protected string ivMarketGroup; // Available at both databases. E.g. Indoor or Outdoor
		protected LastSettings ivLastSettings; //Key is not set. Key depends on which dialog is used. database locations has to depend on the key.
		protected int ivRegion; // Set in the constructor
		protected CDbCriteria[] ivDbCriteria; // Available in both forms at load time (Taken the same from the DB Query because the DB selection is used both for the Lamp Library as for the DB as such)
		protected CDbCriteria[] ivSelectedDbCriteria; // All three selected criteria
		protected Dictionary<EDbTranslation, CDbTranslation> ivDbTranslations;
		protected string ivPreferredColour; // In the lightsource tab
		protected OleDbConnection ivDatabase;
		protected string ivSelectedFamilyPdfPath; // If empty, the button is not visible. Mainly used in Lamp Library Show, when a country is selected
		protected string ivSelectedFamilyDescription; // If empty, the button is not visible. Mainly used in Lamp Library Show, when a country is selected
		protected bool ivFilterEventBusy; // Prevents filter feedback loop
		protected string ivSelectedLuminairesText;
		protected string ivCreationDate;
		protected CDbQuery.EDBVersions ivDBVersion;
		protected bool ivSendModelM3D;
		protected bool ivOnCheckbox;
		protected string ivCatalogLink;
        protected bool ivCLO;
        protected bool ivNonCLO;
        protected bool ivSetCLOInInit;
        public bool ivLuminaireLoaded; //COP_FB_86 Flag to set the loaded luminaire found in ppsconf file

		private System.ComponentModel.IContainer components;
		protected RadioButton ivRbIndoor;
		protected RadioButton ivRbOutdoor;
		protected myComboBox ivDbSelectionValue2;
		protected myComboBox ivDbSelectionValue3;
		protected myComboBox ivDbSelectionValue1;
		protected ComboBox ivDbSelection3;
		protected ComboBox ivDbSelection2;
		protected ComboBox ivDbSelection1;
		protected GroupBox ivGrpFilter;
		protected ListBox ivLbNrXLamps;
		protected ListBox ivLbDistributor;
		protected ListBox ivLbHousing;
		protected Label ivLblNrXLamps;
		protected Label ivLblDistributor;
		protected Label ivLblHousing;
		protected myButton2 ivPbAdd;
		protected myButton2 ivPbClose;
		protected CheckBox ivCbSendModelM3D;
		protected myButton2 ivPbExport;
		protected CheckBox ivCbLuminaireAsPoint;
        private CheckBox ivCbCLO;
        private CheckBox ivCbNonCLO;
        private Label ivLblIncluded;
        private LinkLabel ivLlSwitchSingleMultiple;
        private myButton2 ivPbFamilyDescription;
        #endregion Fields

		#region Events (1)

        public event EventHandler OnClose
        {
            add
            {
                // Retries until no other thread swapped the delegate between the read and the
                // CompareExchange, so a concurrent subscription is never lost. Combine returns a
                // new delegate each time and OnCloseEvent is replaced only when it still holds the
                // value that was read.
                EventHandler lEventHandler = OnCloseEvent;
                EventHandler lEventHandler2;
                do
                {
                    lEventHandler2 = lEventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(lEventHandler2, value);
                    lEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnCloseEvent, value2, lEventHandler2);
                }
                while ((object)lEventHandler != (object)lEventHandler2);
            }

            remove
            {
                // Same retry loop as add, with Remove. Removing a handler that was never added
                // leaves the list unchanged.
                EventHandler lEventHandler = OnCloseEvent;
                EventHandler lEventHandler2;
                do
                {
                    lEventHandler2 = lEventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(lEventHandler2, value);
                    lEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref OnCloseEvent, value2, lEventHandler2);
                }
                while ((object)lEventHandler != (object)lEventHandler2);
            }
        }
		#endregion

		#region Constructors (1)

		/// <summary>
		/// Constructor when attached to a form.
		/// </summary>
        public FormDatabaseCommon()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Constructor. Not to be called directly. Only by child forms of FormDatabaseCommon
		/// </summary>
		/// <param name="aParentForm">Parent form of user control</param>
		public FormDatabaseCommon(Form aParentForm)
		{
			ivParentForm = aParentForm;
			ivDBVersion = CDbQuery.EDBVersions.DBVersion_None;
			ivLastSettings = new LastSettings();
			ivDatabase = new OleDbConnection();
			ivSelectedFamilyPdfPath = "";
			ivSelectedFamilyDescription = "";
			ivSendModelM3D = true;
			ivOnCheckbox = false;
			ivCLO = true;
			ivNonCLO = true;
			InitializeComponent();
			// The order of these five entries is fixed. Their indices are used by
			// SetMultiLanguageStrings and stored in LastSettings as LastCriteria0..2, so
			// reordering them changes the meaning of saved settings.
			ivDbCriteria = new CDbCriteria[5];
			ivSelectedDbCriteria = new CDbCriteria[3];
			// Each list holds the table relations the query needs to reach the table of that
			// criterion's column. Family Name and Luminaire Category need one relation, Gear needs
			// eight.
			List<CTableRelation> lList = new List<CTableRelation>();
			lList.Add(CDbDesign.TRBrandCatalogFamily);
			lList.Add(CDbDesign.TRCatalogFamilyHousing);
			ivDbCriteria[0] = new CDbCriteria(ECriteria.CatalogFamilyCode, "Family Code", "Housing", "PFC", lList);
			lList = new List<CTableRelation>();
			lList.Add(CDbDesign.TRBrandCatalogFamily);
			ivDbCriteria[1] = new CDbCriteria(ECriteria.CatalogFamilyName, "Family Name", "CatalogFamily", "CatalogFamilyName", lList);
			lList = new List<CTableRelation>();
			lList.Add(CDbDesign.TRBrandCatalogFamily);
			ivDbCriteria[2] = new CDbCriteria(ECriteria.ProductSubCategory, "Luminaire Category", "CatalogFamily", "ProductSubCatCode", lList);
			lList = new List<CTableRelation>();
			lList.Add(CDbDesign.TRBrandCatalogFamily);
			lList.Add(CDbDesign.TRCatalogFamilyHousing);
			lList.Add(CDbDesign.TRHousingHousingOptics);
			lList.Add(CDbDesign.TRHousingOpticsPhotometricProduct);
			lList.Add(CDbDesign.TRPhotometricProductPhotometricProductDetail);
			lList.Add(CDbDesign.TRLampLampGear);
			lList.Add(CDbDesign.TRPhotometricProductLamp);
			lList.Add(CDbDesign.TRPhotometricProductDetailLampGear);
			ivDbCriteria[3] = new CDbCriteria(ECriteria.Gear, "Gear", "LampGear", "GearCode", lList);
			lList = new List<CTableRelation>();
			lList.Add(CDbDesign.TRBrandCatalogFamily);
			lList.Add(CDbDesign.TRCatalogFamilyHousing);
			lList.Add(CDbDesign.TRHousingHousingOptics);
			lList.Add(CDbDesign.TRHousingOpticsPhotometricProduct);
			lList.Add(CDbDesign.TRPhotometricProductLamp);
			lList.Add(CDbDesign.TRLampLampFamily);
			ivDbCriteria[4] = new CDbCriteria(ECriteria.LampCategory, "Lamp Category", "LampFamily", "LampCatCode", lList);
			// Capacity matches the five translations that Init adds.
			ivDbTranslations = new Dictionary<EDbTranslation, CDbTranslation>(5);
			ivCatalogLink = "";
	   }

        #endregion Constructors

		#region Methods (64)

		/// <summary>
		/// Set multi language strings
		/// </summary>
		protected virtual void SetMultiLanguageStrings()
		{
			// A null entry keeps the designer text, so a missing translation never blanks a
			// control.
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_INDOOR] != null)  //LumdbDialog.Iluminaire
			{
				ivRbIndoor.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_INDOOR];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_OUTDOOR] != null)  //LumdbDialog.Outdoor
			{
				ivRbOutdoor.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_OUTDOOR];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_GB_FILTER] != null)  //LumdbDialog.Filter
			{
				ivGrpFilter.Text = CPPS.DlgStrings[CLiterals.STR_1_GB_FILTER];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_HOUSING] != null)  //LumdbDialog.Housing
			{
				ivLblHousing.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_HOUSING];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_DISTRIBUTOR] != null)  //LumdbDialog.Distributor
			{
				ivLblDistributor.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DISTRIBUTOR];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_NRXLAMPS] != null)  //LumdbDialog.No of XLamps
			{
				ivLblNrXLamps.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_NRXLAMPS];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_PB_ADD] != null)  //LumdbDialog.Add
			{
				ivPbAdd.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_ADD];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_PB_CLOSE] != null)  //LumdbDialog.Close
			{
				ivPbClose.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_CLOSE];
			}
            if (CPPS.DlgStrings[CLiterals.STR_1_CB_M3D] != null)  //LumdbDialog.Use Lum specific 3D model
            {
                ivCbSendModelM3D.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_M3D];
            }
			if (CPPS.DlgStrings[CLiterals.STR_1_CB_LUMINAIRE_AS_POINT_SOURCE] != null)  //LumdbDialog.Add Luminaire as point source
			{
				ivCbLuminaireAsPoint.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_LUMINAIRE_AS_POINT_SOURCE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_PB_EXPORT] != null)  //LumdbDialog.Export
			{
				ivPbExport.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_EXPORT];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_INCLUDE] != null)  //LumdbDialog.Included
			{
				ivLblIncluded.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_INCLUDE];
			}

			if (CPPS.DlgStrings[CLiterals.STR_1_CB_NON_CLO] != null)  //LumdbDialog.Non CLO
			{
				ivCbNonCLO.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_NON_CLO];
			}

			if (CPPS.DlgStrings[CLiterals.STR_1_CB_CLO] != null)  //LumdbDialog.CLO
			{
				ivCbCLO.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_CLO];
			}

			// The link offers the other selection mode.
			int lSwitchString = 217;  //LumdbDialog.Multi selection mode
			string lSwitchText = "Multiple selection mode";
			if (ivLuminaireTypeSelector.MultipleFiles)
			{
				lSwitchString = 218;  //LumdbDialog.Single selection mode
				lSwitchText = "Single selection mode";
			}
			if (CPPS.DlgStrings[lSwitchString] != null)
			{
				lSwitchText = CPPS.DlgStrings[lSwitchString];
			}
			ivLlSwitchSingleMultiple.Text = lSwitchText;

			// These indices follow the order in which the constructor fills ivDbCriteria.
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_FAMILY_CODE] != null)  //LumdbDialog.Family Code
			{
				ivDbCriteria[0].Name = CPPS.DlgStrings[CLiterals.STR_1_ST_FAMILY_CODE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_FAMILY_NAME] != null)  //LumdbDialog.Family Name
			{
				ivDbCriteria[1].Name = CPPS.DlgStrings[CLiterals.STR_1_ST_FAMILY_NAME];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_CATEGORY] != null)  //LumdbDialog.Luminaire Category
			{
				ivDbCriteria[2].Name = CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_CATEGORY];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_GEAR] != null)  //LumdbDialog.Gear
			{
				ivDbCriteria[3].Name = CPPS.DlgStrings[CLiterals.STR_1_ST_GEAR];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_LAMP_CATEGORY] != null)  //LumdbDialog.Lamp Category
			{
				ivDbCriteria[4].Name = CPPS.DlgStrings[CLiterals.STR_1_ST_LAMP_CATEGORY];
			}
		}
		/// <summary>
		/// Initialize the common database functionality.
		/// </summary>
		/// <param name="aDatabaseLocation">Path and name of the database</param>
		/// <exception cref="CDatabaseException"></exception>
		protected void Init(string aDatabaseLocation)
		{
			string lMarketGroup = "";

            ivFilterEventBusy = false; // Prevents filter feedback when populating

            // If not the same as the MarketGroup that was active before, the a new database select is
			// applied.
			// In setting the marketGroup it is borrowed as a means of communication only. It is only set, 
			// when the user clicks on another Tab. Always Set it back to "".
			try
			{
				// An empty alternative key means the default settings key is used.
				if (ivLuminaireTypeSelector.AltRegistryKey != "")
				{
					ivLastSettings.Initialize(ivLuminaireTypeSelector.AltRegistryKey);
				}
				else
				{
					ivLastSettings.Initialize("Software\\Zentevik\\PPS");
				}
			}
			catch (CRegistryAccessException e)
			{
				e.ShowException();
			}
			try
			{
				// Determine if multiple files must be loaded:
				if (ivLuminaireTypeSelector.MultipleFiles)
				{
					ivLastSettings.MultipleSelect = 1;
				}
				else
				{
					ivLastSettings.MultipleSelect = 0;
				}
			}
			catch (CRegistryAccessException e)
			{
				e.ShowException();
			}
			// Select from database
			lMarketGroup = ivLastSettings.LastMarketGroup;
			
			ivRegion = ivLastSettings.LastRegion;

			SetMultiLanguageStrings();

			// ivMarketGroup is still unset on the first Init when these Checked changes fire
			// MarketGroup_CheckedChanged. Its comparisons then fail, so no selection is started
			// before the database is open.
			if (lMarketGroup == "Outdoor")
			{
				ivRbIndoor.Checked = false;
				ivRbOutdoor.Checked = true;
				ivMarketGroup = "Outdoor";
			}
			else
			{
				ivRbIndoor.Checked = true;
				ivRbOutdoor.Checked = false;
				ivMarketGroup = "Indoor";
			}

            //Must disable the indexchanged event
            ivSetCLOInInit = true;

            // COP16 Initialize CLO and Non CLO with values read from the registry
            if (ivCLO)
            {
                ivCbCLO.Checked = true;
            }
            else
            {
                ivCbCLO.Checked = false; 
            }

            if (ivNonCLO)
            {
                ivCbNonCLO.Checked = true;
            }
            else
            {
                ivCbNonCLO.Checked = false;
            }

            // Called directly because setting Checked raises CheckedChanged only when the value
            // actually changes. The enabled state must also be right when it does not change.
            ValidateCLOCheckboxes();

            ivSetCLOInInit = false;

			if (!ivLuminaireTypeSelector.Caller.ShowAddButton)
			{
				ivPbAdd.Hide();
				ivCbLuminaireAsPoint.Hide();
			}
			if (!ivLuminaireTypeSelector.Caller.ShowExportTab)
			{
				ivPbExport.Hide();
			}
			// The checkbox starts disabled on every Init, whatever state a previous luminaire left
			// it in.
			ivCbSendModelM3D.Enabled = false; //Can only be enabled when the luminaire has the proper attribute (as_3dmodel)
			if (!ivLuminaireTypeSelector.Caller.ShowSendModelM3DCheckbox) // By default, the M3D checkbox is visible, unless requested otherwise
			{
				ivCbSendModelM3D.Hide();
			}

			// All three comboboxes hold the same CDbCriteria objects as ivDbCriteria. Values
			// written through any of them is seen by all.
			ivDbSelection1.Items.AddRange(ivDbCriteria);
			ivDbSelection2.Items.AddRange(ivDbCriteria);
			ivDbSelection3.Items.AddRange(ivDbCriteria);

			//Handling triple drop down control is not the same for uc Lamp library, and DB Lum Sel
			// The lampLibrary is refactored to make it work like the DatabaseLuminaireSelect
			EnableCriteria(ivDbSelection1, ivDbSelectionValue1, true);
			// The second and third criteria stay disabled until the value of the previous one has
			// been chosen.
			EnableCriteria(ivDbSelection2, ivDbSelectionValue2, false);
			EnableCriteria(ivDbSelection3, ivDbSelectionValue3, false);
			// Opens ivDatabase and checks version, date and language. It must come before the
			// translations below, which read from ivDatabase.
			DatabaseLocation = ivLuminaireTypeSelector.Location;

			string lLanguageCode = ivLastSettings.LanguageCode;
			int result = CPPS.PdtComInstance.SetLanguage(lLanguageCode);
			CPPS.PdtComLanguageCode = lLanguageCode;
			// A non-zero result means PdtCom rejected the language code, so it falls back to "uk".
			if (result != 0)
			{
				result = CPPS.PdtComInstance.SetLanguage("uk");
				CPPS.PdtComLanguageCode = "uk";
			}
			// Init is meant to run once per instance. The dictionary is never cleared, so a second
			// call would hit duplicate keys in Add and throw ArgumentException.
			try
			{
				CDbTranslation ScreenTemplateTranslation = new CDbTranslation(ivDatabase, lLanguageCode, EDbTranslation.PRODUCTCATEGORY);
				ivDbTranslations.Add(EDbTranslation.PRODUCTCATEGORY, ScreenTemplateTranslation);  //In CDbCriteria:
				CDbTranslation lTemp = new CDbTranslation(ivDatabase, lLanguageCode, EDbTranslation.PRODUCTSUBCATEGORY);
				lTemp.ReplaceCodes(); // Because the language translation is stored in the ProductSubCategory. But the code of the Product Subcategory is stored in combinationtables.
				ivDbTranslations.Add(EDbTranslation.PRODUCTSUBCATEGORY, lTemp);  //In CDbCriteria:
				CDbTranslation lTemp2 = new CDbTranslation(ivDatabase, lLanguageCode, EDbTranslation.CATALOGGROUP);
				ivDbTranslations.Add(EDbTranslation.CATALOGGROUP, lTemp2);
				CDbTranslation lTemp4 = new CDbTranslation(ivDatabase, lLanguageCode, EDbTranslation.LAMPCATEGORY);
				ivDbTranslations.Add(EDbTranslation.LAMPCATEGORY, lTemp4);
				CDbTranslation lTemp3 = new CDbTranslation(ivDatabase, lLanguageCode, EDbTranslation.GEAR);
				ivDbTranslations.Add(EDbTranslation.GEAR, lTemp3);
			}
			catch (OleDbException e)
			{
				throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], e);
			}
			catch (CCommunicationException)
			{
				FormPPSMainTabs lFormPPSMainTabs = ivParentForm as FormPPSMainTabs;
				if (lFormPPSMainTabs != null)
				{
					lFormPPSMainTabs.PressCommunicationPicture();
				}
			}
			StartNewSelection();
		}

		/// <summary>
		/// Checks if the number of items overgoes the MaxCount.
		/// </summary>
		/// <param name="aCount">The amount of items to check</param>
		/// <returns>True if in max range number of items</returns>
		protected bool InMaxCountRange(int aCount)
		{
			// Accepts 1 to 99999, plus the special value -2. For example, 99999 is true, 100000 is
			// false, 0 is false and -1 is false. The base SelectionCount returns 0, so without an
			// override the filters are never filled.
			return ((aCount > 0 && aCount < MaxCount) || aCount == -2);
		}

        /// <summary>
        /// Validate the status of the CLO checkboxes and enable or disable them according to the current settings
        /// </summary>
        private void ValidateCLOCheckboxes()
        {
            //Both checkboxes are checked: No need to disable any of them
            if ((ivCLO == true) && (ivNonCLO == true))
            {
                ivCbNonCLO.Enabled = true;
                ivCbCLO.Enabled = true;
                return;
            }

            // Only Non CLO checkbox is checked
            if (ivNonCLO == true)
            {
                ivCbNonCLO.Enabled = false; //There is only one inlcuded checkbox still active: we disable Non CLO
                ivCbCLO.Enabled = true;
                return;
            }

            // Only CLO checkbox is checked
            if (ivCLO == true)
            {
                ivCbNonCLO.Enabled = true;  
                ivCbCLO.Enabled = false; //There is only one inlcuded checkbox still active: we disable CLO
                return;
            }

            // None of the checkboxes is checked
            ivCbNonCLO.Enabled = true;  
            ivCbCLO.Enabled = true;
            return;
        }

		/// <summary>
		/// Clear the current DatabaseLocation and fill it with a new one.
		/// </summary>
		private void StartNewSelection()
		{
			// The selected criteria are cleared first, so SelectionCount at the end sees only what
			// is restored here.
			ivSelectedDbCriteria[0] = null;
			ivSelectedDbCriteria[1] = null;
			ivSelectedDbCriteria[2] = null;
			EnableCriteria(ivDbSelection1, ivDbSelectionValue1, true);

			// A stored index beyond the current item count resets to -1 instead of making
			// SelectedIndex throw.
			if (ivLastSettings.LastCriteria0 >= ivDbSelection1.Items.Count)
			{
				try
				{
					ivLastSettings.LastCriteria0 = -1;
				}
				catch (CRegistryAccessException e)
				{
					e.ShowException();
				}
			}
			ivDbSelection1.SelectedIndex = ivLastSettings.LastCriteria0;

			if (ivLastSettings.LastCriteria1 >= ivDbSelection2.Items.Count)
			{
				try
				{
					ivLastSettings.LastCriteria1 = -1;
				}
				catch (CRegistryAccessException e)
				{
					e.ShowException();
				}
			}
			// The second and third comboboxes are left empty here. They are refilled from
			// LastCriteria1 and LastCriteria2 once a value is chosen in the combobox before them.
			ivDbSelection2.SelectedIndex = -1;

			if (ivLastSettings.LastCriteria2 >= ivDbSelection3.Items.Count)
			{
				try
				{
					ivLastSettings.LastCriteria2 = -1;
				}
				catch (CRegistryAccessException e)
				{
					e.ShowException();
				}
			}
			ivDbSelection3.SelectedIndex = -1;

			// Select again, such that the autofill event is triggered knowing the past last selected values:
			ivDbSelection1.SelectedIndex = ivLastSettings.LastCriteria0;

			// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the value
			// list of the restored first criterion is filled here directly.
			if (ivLastSettings.LastCriteria0 != -1)
			{
				ivDbSelectionValue1.Enabled = true;
				ivSelectedDbCriteria[0] = ivDbSelection1.SelectedItem as CDbCriteria;
				ivSelectedDbCriteria[0].Values = null; // Makes DbDistinctValues fetch all values
				ProcessCriteria(ivSelectedDbCriteria, 0, ivDbSelectionValue1);
			}
			EnableCriteria(ivDbSelection2, ivDbSelectionValue2, false);
			EnableCriteria(ivDbSelection3, ivDbSelectionValue3, false);
			EnableFilter(false);
			DisableLamp();
			DisablePicture();
			DisableSelectedLuminaires();

			int lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
			DisplayNrOfLuminaires(lLuminairesCount);
		}

		/// <summary>Get/Set DatabaseLocation</summary>
		public string DatabaseLocation
		{
			get
			{
				return ivDatabaseLocation;
			}
			set
			{
				CPassword.SetScrambledPassword("SCRAMBLED_PASSWORD_PLACEHOLDER");
				CPassword lPassword = CPassword.CreatePassword();

				ivDatabaseLocation = value;
				// The path is placed into the Jet connection string as given. Assigning this while
				// ivDatabase is open throws InvalidOperationException, because an open
				// connection's ConnectionString cannot change.
				ivDatabase.ConnectionString = " Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + value + "; Jet OLEDB:Database Password=" + lPassword.Password;
				try
				{
					ivDatabase.Open();
					ivDBVersion = CheckVersion();

					// Only a version CheckVersion recognises is accepted. This exception is not an
					// OleDbException, so it leaves the setter unchanged.
					if (ivDBVersion == CDbQuery.EDBVersions.DBVersion_None)
					{
						throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_VERSION_NOT_ACCEPTED]);
					}
					ivCreationDate = GetCreationDate();
					DateTime lCreatioNDateTime = GetCreatioDateTime();

					ReadHttpWeb.CheckDateFromLightingWebPage(lCreatioNDateTime);

					// If the database lacks the selector's language code, the selector switches to
					// "UK".
					if (!(CheckLanguageCode()))
					{
						ivLuminaireTypeSelector.LanguageCode = "UK";
					}
				}
				catch (CCommunicationException)
				{
					FormPPSMainTabs lFormPPSMainTabs = ivParentForm as FormPPSMainTabs;
					if (lFormPPSMainTabs != null)
					{
						lFormPPSMainTabs.PressCommunicationPicture();
					}
				}
				catch (OleDbException)
				{
					throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_OPEN_ERROR]);
				}
			}
		}

		/// <summary>
		/// Gets the CreationDate.
		/// </summary>
		/// <returns>Creation Date</returns>
		/// <exception cref="CDatabaseException"></exception>
		private string GetCreationDate()
		{
			string lCD = "";
			try
			{
				lCD = DatabaseData.DbConnection().CreationDate();
			}
			catch (CCommunicationException e)
			{
				throw e;
			}
			catch (Exception)
			{
				throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_CREATION_DATE_ERROR]);
			}
			
			return lCD;
		}

		/// <summary>
		/// Checks if the language code is available.
		/// </summary>
		/// <returns>True if the language code is valid</returns>
		/// <exception cref="CDatabaseException"></exception>
		private bool CheckLanguageCode()
		{
			ArrayList lLanguageCodes = new ArrayList();
			try
			{
				lLanguageCodes.AddRange(DatabaseData.DbConnection().LanguageCodes());
			}
			catch (CCommunicationException e)
			{
				throw e;
			}
			catch (Exception)
			{
				throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_LANGUAGE_ERROR]);
			}
		
			// ArrayList.IndexOf uses Equals, so the match is exact and case-sensitive.
			return (lLanguageCodes.IndexOf(ivLuminaireTypeSelector.LanguageCode) >= 0);
		}

		/// <summary>
		/// Checks what version this database belongs to.
		/// </summary>
		/// <returns>The database version</returns>
		/// <exception cref="CDatabaseException"></exception>
		private CDbQuery.EDBVersions CheckVersion()
		{
			CDbQuery.EDBVersions lDBVersion = CDbQuery.EDBVersions.DBVersion_None; // Invalid version

			try
			{
				// Only the exact string "5.0" is recognised. Any other value returns
				// DBVersion_None.
				bool lVersion_5_0 = ((DatabaseData.DbConnection().Version() == "5.0"));
				if (lVersion_5_0)
				{
					// Same. No need to check the document version.
					lDBVersion = CDbQuery.EDBVersions.DBVersion_5_0;
				}
			}
			catch (CCommunicationException e)
			{
				throw e;
			}
			catch (Exception)
			{
				throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_VERSION_ERROR]);
			}
			return lDBVersion;
		}

		/// <summary>
		/// Gets the creation date of the database
		/// </summary>
		/// <returns>The DateTime format of the database creation date</returns>
		/// <exception cref="CDatabaseException"></exception>
		private DateTime GetCreatioDateTime()
		{
			string lCD = "";
			try
			{
				lCD = DatabaseData.DbConnection().CreationDate();
			}
			catch (CCommunicationException e)
			{
				throw e;
			}
			catch (Exception)
			{
				throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_CREATION_DATE_ERROR]);
			}
			DateTime lCreationDateTime;
			// The result of TryParseExact is not checked. An empty or differently formatted value
			// leaves DateTime.MinValue. A null provider means the current culture.
			DateTime.TryParseExact(lCD, "yyyy-MM-dd", null, DateTimeStyles.None, out lCreationDateTime);
			return lCreationDateTime;
		}

		/// <summary>
		///     Gets the picture from the database.</summary>
		/// <param name="aCriteria">
		///     Criterias which have to be used to query the database.</param>
		/// <param name="aHousing">
		///     housing string used in query.</param>
		/// <param name="aDistributor">
		///     distributor string used in query.</param>
		/// <param name="aWidth">
		///     Width of the Picture displayed on screen.</param>
		/// <param name="aHeight">
		///     Height of the Picture displayed on screen.</param>
		/// <returns>
		///     The picture as bitmap if succeeded,
		///     otherwise null.</returns>
		protected Bitmap GetPictureFromDatabase(CDbCriteria[] aCriteria, string aHousing, string aDistributor, int aWidth, int aHeight)
		{
			Bitmap lPictureBitmap = null;
			try
			{
				// The CLO flags are passed on, so the picture follows the same inclusion rule as
				// the lists.
				lPictureBitmap = DatabaseData.DbConnection().Picture(aCriteria, aHousing, aDistributor, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, aWidth, aHeight, ivCLO, ivNonCLO);
			}
			catch (OleDbException e)
			{
				lPictureBitmap = null;
				throw new CLuminaireDatabaseReadException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_PICTURE_ERROR], e);
			}
			catch (CCommunicationException e)
			{
				throw e;
			}
			catch (Exception)
			{
				lPictureBitmap = null;
			}
			return lPictureBitmap;
		}

		/// <summary>
		/// Converts bytes to a bitmap formatted picture
		/// </summary>
		/// <param name="aByte">Bytes of a jpeg</param>
		/// <returns>Bitmap or NULL</returns>
		public static Bitmap ExtractJPEGFromLongBinary(Byte[] aByte)
		{
			Bitmap lImageOrNULL = null;
			MemoryStream ms = null;

			// We are using a long binary full jpeg
			ms = new MemoryStream(aByte);
			// The stream is left open on purpose: a Bitmap built from a stream needs that stream
			// for its whole lifetime.
			lImageOrNULL = new Bitmap(ms);

			return lImageOrNULL;
		}

		/// <summary>
		/// Converts bytes to a bitmap formatted picture
		/// </summary>
		/// <param name="aByte">Bytes of a jpeg</param>
		/// <returns>Bitmap or NULL</returns>
		public static Bitmap ExtractJPEGFromOleContainer(Byte[] aByte)
		{
			Bitmap lBitmapOrNULL = null;
			MemoryStream lMemStr = null;

			// Sized to the whole input, so any room after the copied JPEG stays zero.
			byte[] jpgImage = new byte[aByte.Length];
			lMemStr = null;
			lBitmapOrNULL = null;

			// Only arrays whose first two bytes match the expected container header are searched;
			// any other input returns null. An array shorter than two bytes throws
			// IndexOutOfRangeException here.
			if (aByte[0] == 21 && aByte[1] == 28) //Check if the OLEcontainer header starts at 0
			{
				int lIndex = -1, jpgLength = 0; // -1 is an invalid index

				// Starting at 4 keeps i-4 a valid index for the length read. Stopping at Length-4
				// keeps i+1 in range. The loop ends at the first marker whose preceding four bytes
				// give a non-zero length.
				for (int i = 4; i < (aByte.Length - 4) && (0 == jpgLength); i++) // Search the image in the second half of the array.... First 2 sets are empty
				{
					if ((aByte[i] == 255 && aByte[i + 1] == 216)) // JPEG SOI marker
					{
						// The four bytes before the marker are a little-endian length. For
						// example, bytes 16, 39, 0, 0 at i-4..i-1 give 16 + 39*256 = 10000 bytes.
						jpgLength = ((int)aByte[i - 1] * 256 * 256 * 256)
							  + ((int)aByte[i - 2] * 256 * 256)
							  + ((int)aByte[i - 3] * 256)
							  + ((int)aByte[i - 4]);        // The OLE packager is 28 bytes long and contains a index length for the JPEG

						lIndex = i; // Remember the index where the JPG starts
					}
				}
				if (jpgLength > 0 && lIndex != -1)
				{
					// Copies jpgLength bytes from the marker onward. The length must not run past
					// the end of aByte, or BlockCopy throws ArgumentException.
					Buffer.BlockCopy(aByte, lIndex, jpgImage, 0, jpgLength); // Copy the JPEG to a separate buffer

					lMemStr = new MemoryStream(jpgImage);
					// The stream is not disposed, because GDI+ reads from it for as long as the
					// Bitmap lives.
					lBitmapOrNULL = new Bitmap(lMemStr);
				}
			}
			return lBitmapOrNULL;
		}

		/// <summary>
		/// Checked changed event of the Marketgroup. Refreshes all selection lists.
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		private void MarketGroup_CheckedChanged(object sender, EventArgs e)
		{
			bool lLoopThrough = false;

			// Both radio buttons raise this on a switch: one unchecks, the other checks. Comparing
			// the sender with the current group lets only the checked button act, so
			// StartNewSelection runs once per switch.
			if (sender == this.ivRbIndoor && ivMarketGroup == "Outdoor")
			{
				ivMarketGroup = "Indoor";
				lLoopThrough = true; // Loop through, after the 'lock'
			}
			else if (sender == this.ivRbOutdoor && ivMarketGroup == "Indoor")
			{
				ivMarketGroup = "Outdoor";
				lLoopThrough = true; // Loop through, after the 'lock'
			}
			if (lLoopThrough)
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					// The group is stored before the reselect, so a registry failure does not stop
					// the lists from refreshing.
					ivLastSettings.LastMarketGroup = ivMarketGroup;
					ivLastSettings.SaveLastMarketGroup();
				}
				catch (CRegistryAccessException lException)
				{
					lException.ShowException();
				}
				StartNewSelection();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Enables the criteria.
		/// </summary>
		/// <param name="aSelection">The combobox with selections.</param>
		/// <param name="aSelectionValue">The selected value.</param>
		/// <param name="aEnable">True to enable.</param>
		protected void EnableCriteria(ComboBox aSelection, myComboBox aSelectionValue, bool aEnable)
		{
			aSelection.Enabled = aEnable;
			// Clearing the selection also clears and disables the value combobox, so a stale value
			// can never stay under a changed criterion.
			aSelection.SelectedIndex = -1;
			EnableCriteriaValue(aSelectionValue, false);
		}

		/// <summary>
		/// Enables the criteria value.
		/// </summary>
		/// <param name="aSelectionValue">The combobox with selections.</param>
		/// <param name="aEnable">True to enable.</param>
		protected void EnableCriteriaValue(myComboBox aSelectionValue, bool aEnable)
		{
			aSelectionValue.Enabled = aEnable;
			// The index is reset before Items.Clear. The resulting SelectedIndexChanged carries
			// -1, which ivDbSelectionValue_SelectedIndexChanged ignores.
			aSelectionValue.SelectedIndex = -1;
			aSelectionValue.Items.Clear();
		}

		/// <summary>
		/// Enable or disable the filter controls.
		/// </summary>
		/// <param name="aEnable">True if controls must be enabled.</param>
		protected void EnableFilter(bool aEnable)
		{
			// Clearing selections and items raises selection events on the list boxes. The flag is
			// raised around them so handlers that check it can skip the work.
			ivFilterEventBusy = true;

			ivLbHousing.Enabled = aEnable;
			ivLbDistributor.Enabled = aEnable;
			ivLbNrXLamps.Enabled = aEnable;
			ivLbHousing.SelectedIndex = -1;
			ivLbDistributor.SelectedIndex = -1;
			ivLbNrXLamps.SelectedIndex = -1;
			ivLbHousing.Items.Clear();
			ivLbDistributor.Items.Clear();
			ivLbNrXLamps.Items.Clear();

			ivFilterEventBusy = false;
		}

		/// <summary>
		/// Disables the selected luminaires. Do not remove! Virtual methods are to be overridden in derived class note that this does
		/// not prevent the code in the virtual method to run
		/// </summary>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void DisableSelectedLuminaires()
		{
		}

		/// <summary>
		/// Disables the lamp. Do not remove! Virtual methods are to be overridden in derived class note that this does
		/// not prevent the code in the virtual method to run
		/// </summary>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void DisableLamp()
		{
		}

		/// <summary>
		/// Disables the picture. Do not remove! Virtual methods are to be overridden in derived class note that this does
		/// not prevent the code in the virtual method to run
		/// </summary>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void DisablePicture()
		{
		}

		/// <summary>
		/// Sets the number of luminaires. Do not remove! Virtual methods are to be overridden in derived class note that this does
		/// not prevent the code in the virtual method to run
		/// </summary>
		/// Modified COP25 removed code to only contain method declaration
		/// <param name="aInt">The amount.</param>
		protected virtual void DisplayNrOfLuminaires(int aInt)
		{
		}

		/// <summary>
		/// Selections the Count. Do not remove! Virtual methods are to be overridden in derived class note that this does
		/// not prevent the code in the virtual method to run
		/// </summary>
		/// Modified COP25 removed code to only contain method declaration
		/// <param name="aCriteria">The criteria.</param>
		/// <returns>The Count</returns>
		protected virtual int SelectionCount(CDbCriteria[] aCriteria)
		{
			return 0;
		}
		/// <summary>
		/// Fills the auto complete container with relative to the location of the database.
		/// </summary>
		/// <param name="aCount">The count</param>
		/// <param name="aCriteria">The criteria</param>
		/// <exception cref="CCommunicationException">When a communication exception was raised</exception>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void FillSelectedLuminairesDatabase(int aCount, CDbCriteria[] aCriteria)
		{
		}

		/// <summary>
		/// Fills the selected luminaires with the preferred colour. Do not remove! Virtual methods are to be overridden in derived class note that this does
		/// not prevent the code in the virtual method to run
		/// </summary>
		/// <param name="aPreferredColour">The preferred colour</param>
		/// <param name="aCollectLuminaireFamiliesColour">Causes luminaire family colour to be collected</param>
		/// Modified COP25 removed code to only contain method declaration
		/// <exception cref="CCommunicationException">When a communication exception was raised</exception>
		protected virtual void FillSelectedLuminaires(string aPreferredColour, bool aCollectLuminaireFamiliesColour)
		{
		}

		/// <summary>
		/// Process the criteria.
		/// </summary>
		/// <param name="aCriteria">The selected criteria</param>
		/// <param name="aCriteriaIndex">The index of the criteria</param>
		/// <param name="aComboBox">The combobox where to add the results</param>
		/// <exception cref="CCommunicationException">When a communication exception was raised</exception>
		protected void ProcessCriteria(CDbCriteria[] aCriteria, int aCriteriaIndex, myComboBox aComboBox)
		{
			List<string> lCriteriaCodes;
			List<CDbCriteriaValue> lSelection;
			try
			{
				lCriteriaCodes = DatabaseData.DbConnection().CriteriaCodes(aCriteria,
																			  aCriteriaIndex,
																			  ivMarketGroup,
																			  ivLuminaireTypeSelector.LanguageCode,
																			  CUtils.ConvertRegionToRegionCode(ivRegion));
				// Items are added to the combobox only after the whole list is built. A failure
				// during the loop leaves it without new entries.
				lSelection = new List<CDbCriteriaValue>();

				foreach (string lCriteriaCode in lCriteriaCodes)
				{
					// Code is used to send to Database
					// Name is used for display purposes, in order to translate FL to Office, ME to Lanterns, etc... and can be multipe to one translation
					string Code = lCriteriaCode;
					string Name = lCriteriaCode;
					// Only Gear, ProductSubCategory and LampCategory codes are translated. Family
					// codes and names are shown as stored.
					if (aCriteria[aCriteriaIndex].Id == ECriteria.Gear)
					{
						Name = ivDbTranslations[EDbTranslation.GEAR].GetName(Code);
					}
					else
					{
						if (aCriteria[aCriteriaIndex].Id == pps.ECriteria.ProductSubCategory)
						{
							Name = ivDbTranslations[EDbTranslation.PRODUCTSUBCATEGORY].GetName(Code);
						}
						else if (aCriteria[aCriteriaIndex].Id == pps.ECriteria.LampCategory)
						{
							Name = ivDbTranslations[EDbTranslation.LAMPCATEGORY].GetName(Code);
						}
						// else.. no translation applicable
					}

					// Codes that translate to the same name become one entry holding all of them.
					// For example, codes A, B, C where A and C both translate to "Office" give two
					// entries: "Office" with A and C, and B under its own name. Choosing "Office"
					// sends both A and C.
					bool lCriteriaNameExists = false;
						foreach (CDbCriteriaValue lCriteriaValue in lSelection)
						{
							// Existing:
							if (Name == lCriteriaValue.Name)
							{
								lCriteriaValue.AddCode(lCriteriaCode); // There are translations not to display, but they are used for the SQL string. E.g. ME & LE.
								lCriteriaNameExists = true;
							}
						}
						Name.ToLower();

						// New entry:
						if (!lCriteriaNameExists)
						{
							lSelection.Add(new CDbCriteriaValue(lCriteriaCode, Name));
						}
				}
				
				// Code and Name must match the property names of CDbCriteriaValue, or binding
				// falls back to ToString.
				aComboBox.ValueMember = "Code";
				aComboBox.DisplayMember = "Name";
				foreach (CDbCriteriaValue lCriteriaValue in lSelection)
				{
					aComboBox.Items.Add(lCriteriaValue); 
					
				}
			}
			catch (CCommunicationException)
			{
				FormPPSMainTabs lFormPPSMainTabs = ivParentForm as FormPPSMainTabs;
				if (lFormPPSMainTabs != null)
				{
					lFormPPSMainTabs.PressCommunicationPicture();
				}
			}
			catch (Exception e)
			{
				CDatabaseException ex = new CDatabaseException(pps.CPPS.ErrStrings[CErrors.ERR_1_DATABASE_PROCESS_CRITERIA_ERROR], e);
				ex.ShowException();
			}
		}

		/// <summary>
		/// Gets a single family code and name.
		/// </summary>
		/// <param name="aCriteria">The criteria where to select from.</param>
		/// <param name="aFamilyCode">The family code.</param>
		/// <param name="aFamilyName">The family name.</param>
		/// <param name="aFamilyId">The family id</param>
		/// <exception cref="CCommunicationException">When a communication exception was raised</exception>
		protected void GetSingleFamilyCodeAndName(CDbCriteria[] aCriteria, out string aFamilyCode, out string aFamilyName, out int aFamilyId)
		{
			aFamilyCode = "";
			aFamilyName = "";
			aFamilyId = -1;

			try
			{
				// Uses the market group and language in force now, so it must run after
				// ivSelectedDbCriteria has been updated.
				SingleFamilyCodeAndName lSingleFamilyCodeAndName = DatabaseData.DbConnection().SingleFamilyCodeAndName(aCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode);
				aFamilyCode = lSingleFamilyCodeAndName.FamilyCode;
				aFamilyName = lSingleFamilyCodeAndName.FamilyName;
				aFamilyId = lSingleFamilyCodeAndName.FamilyId;
			}
			catch (CCommunicationException)
			{
				FormPPSMainTabs lFormPPSMainTabs = ivParentForm as FormPPSMainTabs;
				if (lFormPPSMainTabs != null)
				{
					lFormPPSMainTabs.PressCommunicationPicture();
				}
			}
			catch (Exception e)
			{
                CDatabaseException ex = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], e);
                ex.ShowException();
			}
		}

		/// <summary>
		/// Gets the selected family description.
		/// </summary>
		/// <param name="aFamilyId">The database Id of the family.</param>
		/// <exception cref="CCommunicationException">When a communication exception was raised</exception>
		protected string GetSelectedFamilyDescription(int aFamilyId)
		{
			string lDescription = "";

			try
			{
				lDescription = DatabaseData.DbConnection().SelectedFamilyDescription(aFamilyId, ivLuminaireTypeSelector.LanguageCode);
			}
			catch (CCommunicationException)
			{
				FormPPSMainTabs lFormPPSMainTabs = ivParentForm as FormPPSMainTabs;
				if (lFormPPSMainTabs != null)
				{
					lFormPPSMainTabs.PressCommunicationPicture();
				}
			}
			catch (Exception e)
			{
				CDatabaseException ex = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], e);
				ex.ShowException();
			}
			return lDescription;
		}

		/// <summary>
		/// Selection Change Event
		/// </summary>
		protected void Selection_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The criterion objects are shared with ivDbCriteria, so Values left over from an
				// earlier selection must be reset before reuse. The later criteria are cleared,
				// because they depended on the old first criterion.
				if (sender == ivDbSelection1)
				{
					(ivDbSelection1.SelectedItem as CDbCriteria).Values = null;
					ivSelectedDbCriteria[0] = ivDbSelection1.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[1] = null;
					ivSelectedDbCriteria[2] = null;

					try
					{
						// The first combobox holds all of ivDbCriteria in order, so its index is
						// also the ivDbCriteria index.
						ivLastSettings.LastCriteria0 = ivDbSelection1.SelectedIndex;
					}
					catch (CRegistryAccessException ex)
					{
						ex.ShowException();
					}

					if (ivSelectedDbCriteria[0] == null)
					{
						throw new CSelectionException(CPPS.ErrStrings[CErrors.ERR_1_SELECTION_NO_SELECTION]);
					}
					EnableCriteria(ivDbSelection2, ivDbSelectionValue2, false);
					EnableCriteria(ivDbSelection3, ivDbSelectionValue3, false);

					EnableCriteriaValue(ivDbSelectionValue1, true);
					ProcessCriteria(ivSelectedDbCriteria, 0, ivDbSelectionValue1);
					// With a single value, selecting it in code raises SelectedIndexChanged. That
					// runs SelectionValue_SelectionChangeCommitted and continues the chain without
					// user action.
					if (ivDbSelectionValue1.Items.Count == 1)
					{
						ivDbSelectionValue1.SelectedIndex = 0; // Trigger the selection of the family
					}
					// No value chosen means nothing to filter on, so the dependent parts are
					// cleared.
					if (ivDbSelectionValue1.SelectedIndex < 0)
					{
						EnableFilter(false);
						DisableLamp();
						DisableSelectedLuminaires();
						DisablePicture();
					}
					
					int lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
					DisplayNrOfLuminaires(lLuminairesCount);
				}
				else if (sender == ivDbSelection2)
				{
					(ivDbSelection2.SelectedItem as CDbCriteria).Values = null;
					ivSelectedDbCriteria[0] = ivDbSelection1.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[1] = ivDbSelection2.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[2] = null;

					// The first criterion is limited to all codes behind the chosen display name.
					ivSelectedDbCriteria[0].Values = ((CDbCriteriaValue)ivDbSelectionValue1.SelectedItem).Codes;
					try
					{
						// The second combobox holds a filtered list, so its index is mapped back
						// to ivDbCriteria. For example, with criterion 0 chosen first, the list
						// holds criteria 1 to 4, and picking its first item stores 1.
						ivLastSettings.LastCriteria1 = ConvertCriteriaToIndex(ivDbCriteria, (CDbCriteria)ivDbSelection2.SelectedItem);
					}
					catch (CRegistryAccessException ex)
					{
						ex.ShowException();
					}

					if (ivSelectedDbCriteria[0] == null || ivSelectedDbCriteria[1] == null)
					{
						throw new CSelectionException(CPPS.ErrStrings[CErrors.ERR_1_SELECTION_NO_SELECTION]);
					}
					if (ivSelectedDbCriteria[0].Values == null)
					{
						throw new CSelectionException(CPPS.ErrStrings[CErrors.ERR_1_SELECTION_NO_SELECTION_VALUE]);
					}
					
					EnableCriteria(ivDbSelection3, ivDbSelectionValue3, false);

					EnableCriteriaValue(ivDbSelectionValue2, true);
					ProcessCriteria(ivSelectedDbCriteria, 1, ivDbSelectionValue2);
					if (ivDbSelectionValue2.Items.Count == 1)
					{
						ivDbSelectionValue2.SelectedIndex = 0; // Trigger the selection of the family
					}

					int lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
					DisplayNrOfLuminaires(lLuminairesCount);
					// The count is taken before the lists are filled. Both use the same criteria,
					// so they describe the same selection.
					FillSelectedLuminairesDatabase(lLuminairesCount, ivSelectedDbCriteria);
					EnableFilter(true);
					DisableLamp();
					
					FillLBPreferredColour();
					
					// Null for housing, distributor and lamp count means no choice has been made
					// yet in those lists.
					FillLBHousing(ivSelectedDbCriteria, null, null, null);
					FillLBDistributor(ivSelectedDbCriteria, null, null, null);
					FillLBNrXLamps(ivSelectedDbCriteria, null, null, null);
					FillSelectedLuminaires(ivPreferredColour, true); // Pick colour priority in FillSelectedLuminaires()
				}
				else if (sender == ivDbSelection3)
				{
					(ivDbSelection3.SelectedItem as CDbCriteria).Values = null;
					ivSelectedDbCriteria[0] = ivDbSelection1.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[1] = ivDbSelection2.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[2] = ivDbSelection3.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[0].Values = ((CDbCriteriaValue)ivDbSelectionValue1.SelectedItem).Codes;
					ivSelectedDbCriteria[1].Values = ((CDbCriteriaValue)ivDbSelectionValue2.SelectedItem).Codes;
					try
					{
						ivLastSettings.LastCriteria2 = ConvertCriteriaToIndex(ivDbCriteria, (CDbCriteria)ivDbSelection3.SelectedItem);
					}
					catch (CRegistryAccessException exc)
					{
						exc.ShowException();
					}
					if (ivSelectedDbCriteria[0] == null || ivSelectedDbCriteria[1] == null || ivSelectedDbCriteria[2] == null)
					{
						throw new CSelectionException(CPPS.ErrStrings[CErrors.ERR_1_SELECTION_NO_SELECTION]);
					}
					if (ivSelectedDbCriteria[0].Values == null)
					{
						throw new CSelectionException(CPPS.ErrStrings[CErrors.ERR_1_SELECTION_NO_SELECTION_VALUE]);
					}
					if (ivSelectedDbCriteria[1].Values == null)
					{
						throw new CSelectionException(CPPS.ErrStrings[CErrors.ERR_1_SELECTION_NO_SELECTION]);
					}

					EnableCriteriaValue(ivDbSelectionValue3, true);
					ProcessCriteria(ivSelectedDbCriteria, 2, ivDbSelectionValue3);
					if (ivDbSelectionValue3.Items.Count == 1)
					{
						ivDbSelectionValue3.SelectedIndex = 0; // Trigger the selection of the family
					}

					int lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
					DisplayNrOfLuminaires(lLuminairesCount);
					FillSelectedLuminairesDatabase(lLuminairesCount, ivSelectedDbCriteria);
					EnableFilter(true);
					DisableLamp();
					FillLBPreferredColour();
					
					FillLBHousing(ivSelectedDbCriteria, null, null, null);
					FillLBDistributor(ivSelectedDbCriteria, null, null, null);
					FillLBNrXLamps(ivSelectedDbCriteria, null, null, null);
					FillSelectedLuminaires(ivPreferredColour, true); // Pick colour priority in FillSelectedLuminaires()
				}
			}
			catch (CCommunicationException)
			{
				FormPPSMainTabs lFormPPSMainTabs = ivParentForm as FormPPSMainTabs;
				if (lFormPPSMainTabs != null)
				{
					lFormPPSMainTabs.PressCommunicationPicture();
				}
			}
			catch (CSelectionException exc)
			{
				exc.ShowException();

				// Selection was invalid, for example because a FL called for ELECTRON: Start a new selection!
				StartNewSelection();
			}
			catch (OleDbException error)
			{
				CDatabaseException ex = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], error);
				ex.ShowException();
			}

			// Runs after every branch, including handled exceptions, so the family description
			// always follows the latest ivSelectedDbCriteria.
			string lSingleFamilyCode;
			string lSingleFamilyName;
			int lID;
			GetSingleFamilyCodeAndName(ivSelectedDbCriteria, out lSingleFamilyCode, out lSingleFamilyName, out lID);
			ivSelectedFamilyDescription = GetSelectedFamilyDescription(lID);
			ivPbFamilyDescription.Visible = (ivSelectedFamilyDescription != "");
		}

		/// <summary>
		/// Validation after selection Change Event
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		protected void SelectionValue_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int lLuminairesCount = -1;
				
				if (sender == ivDbSelectionValue1)
				{
					// The list is rebuilt without the criterion chosen first, so one criterion
					// cannot be picked twice.
					ivDbSelection2.Items.Clear();
					CDbCriteria[] lList = FilterCriteriasFromList(ivDbCriteria, new CDbCriteria[] { (CDbCriteria)ivDbSelection1.SelectedItem });
					ivDbSelection2.Items.AddRange(lList);

					EnableCriteria(ivDbSelection2, ivDbSelectionValue2, true);
					// The range check keeps a stale registry index from throwing here.
					if (ivLastSettings.LastCriteria1 >= 0 && ivLastSettings.LastCriteria1 < ivDbCriteria.Length)
					{ // This is the if that makes the last values remembered from the registry: restore DB criteria list from registry and select that index
						// Setting SelectedItem in code does not raise SelectionChangeCommitted, so
						// its value list is filled in this method below.
						ivDbSelection2.SelectedItem = ivDbCriteria[ivLastSettings.LastCriteria1];
					}

					EnableCriteria(ivDbSelection3, ivDbSelectionValue3, false);

					ivSelectedDbCriteria[0] = ivDbSelection1.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[1] = null;
					ivSelectedDbCriteria[2] = null;
					// Narrows the first criterion to the codes behind the chosen name before the
					// second list is queried.
					ivSelectedDbCriteria[0].Values = ((CDbCriteriaValue)ivDbSelectionValue1.SelectedItem).Codes;
					if (ivDbSelection2.SelectedItem != null)
					{
						ivDbSelectionValue2.Enabled = true;
						ivSelectedDbCriteria[1] = ivDbSelection2.SelectedItem as CDbCriteria;
						ivSelectedDbCriteria[1].Values = null;
						ProcessCriteria(ivSelectedDbCriteria, 1, ivDbSelectionValue2); // Value member
					}
					if (ivSelectedDbCriteria[0] == null || ivSelectedDbCriteria[0].Values == null)
					{
						EnableCriteria(ivDbSelection2, ivDbSelectionValue2, false);
					}
					else
					{
						// A single value is selected in code, which re-enters this method for the
						// second combobox. That re-entry does the counting and filling, so it is
						// skipped here.
						if (ivDbSelectionValue2.Items.Count == 1)
						{
							ivDbSelectionValue2.SelectedIndex = 0; // Trigger the selection of the family
						}
						else
						{
							lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
							// Beyond the allowed count the filters are cleared instead of loading
							// that many rows.
							if (InMaxCountRange(lLuminairesCount) == true)
							{
								FillSelectedLuminairesDatabase(lLuminairesCount, ivSelectedDbCriteria);
								EnableFilter(true);
								DisableLamp();
								
								FillLBPreferredColour();
								
								FillLBHousing(ivSelectedDbCriteria, null, null, null);
								FillLBDistributor(ivSelectedDbCriteria, null, null, null);
								FillLBNrXLamps(ivSelectedDbCriteria, null, null, null);
								FillSelectedLuminaires(ivPreferredColour, true); // Pick colour priority in FillSelectedLuminaires()
							}
							else
							{
								// Set values to zero when greater than MaxCount
								EnableFilter(false);
								DisableLamp();
								DisableSelectedLuminaires();
								DisablePicture();
							}
						}
					}
				}
				else if (sender == ivDbSelectionValue2)
				{
					ivDbSelection3.Items.Clear();
					// Both earlier criteria are removed: 5 criteria minus 2 leaves 3 for the third
					// combobox.
					CDbCriteria[] lList = FilterCriteriasFromList(ivDbCriteria, new CDbCriteria[] { (CDbCriteria)ivDbSelection1.SelectedItem, (CDbCriteria)ivDbSelection2.SelectedItem });
					ivDbSelection3.Items.AddRange(lList);
					
					EnableCriteria(ivDbSelection3, ivDbSelectionValue3, true);
					if (ivLastSettings.LastCriteria2 >= 0 && ivLastSettings.LastCriteria2 < ivDbCriteria.Length)
					{ // This is the if that makes the last values remembered from the registry: restore DB criteria list from registry and select that index
						ivDbSelection3.SelectedItem = ivDbCriteria[ivLastSettings.LastCriteria2];
					}

					ivSelectedDbCriteria[0] = ivDbSelection1.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[1] = ivDbSelection2.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[2] = null;
					ivSelectedDbCriteria[0].Values = ((CDbCriteriaValue)ivDbSelectionValue1.SelectedItem).Codes;
					ivSelectedDbCriteria[1].Values = ((CDbCriteriaValue)ivDbSelectionValue2.SelectedItem).Codes;
					if (ivDbSelection3.SelectedItem != null)
					{
						ivDbSelectionValue3.Enabled = true;
						ivSelectedDbCriteria[2] = ivDbSelection3.SelectedItem as CDbCriteria;
						ivSelectedDbCriteria[2].Values = null;
						ProcessCriteria(ivSelectedDbCriteria, 2, ivDbSelectionValue3); // Value member
					}

					if (ivSelectedDbCriteria[0] == null || ivSelectedDbCriteria[1] == null || ivSelectedDbCriteria[0].Values == null || ivSelectedDbCriteria[1].Values == null)
					{
						EnableCriteria(ivDbSelection3, ivDbSelectionValue3, false);
					}
					else
					{
						if (ivDbSelectionValue3.Items.Count == 1)
						{
							ivDbSelectionValue3.SelectedIndex = 0; // Trigger the selection of the family
						}
						else
						{
							lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
							if (InMaxCountRange(lLuminairesCount) == true)
							{
								FillSelectedLuminairesDatabase(lLuminairesCount, ivSelectedDbCriteria);
								EnableFilter(true);
								DisableLamp();
								
								FillLBPreferredColour();
								
								FillLBHousing(ivSelectedDbCriteria, null, null, null);
								FillLBDistributor(ivSelectedDbCriteria, null, null, null);
								FillLBNrXLamps(ivSelectedDbCriteria, null, null, null);
								FillSelectedLuminaires(ivPreferredColour, true); // Pick colour priority in FillSelectedLuminaires()
							}
							else
							{
								// Set values to zero when greater than MaxCount
								EnableFilter(false);
								DisableLamp();
								DisableSelectedLuminaires();
								DisablePicture();
							}
						}
					}
				}
				else if (sender == ivDbSelectionValue3)
				{
					ivSelectedDbCriteria[0] = ivDbSelection1.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[1] = ivDbSelection2.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[2] = ivDbSelection3.SelectedItem as CDbCriteria;
					ivSelectedDbCriteria[0].Values = ((CDbCriteriaValue)ivDbSelectionValue1.SelectedItem).Codes;
					ivSelectedDbCriteria[1].Values = ((CDbCriteriaValue)ivDbSelectionValue2.SelectedItem).Codes;
					ivSelectedDbCriteria[2].Values = ((CDbCriteriaValue)ivDbSelectionValue3.SelectedItem).Codes;

					// All three criteria and their values must be set before counting.
					if ((ivSelectedDbCriteria[0] != null) && (ivSelectedDbCriteria[1] != null) && (ivSelectedDbCriteria[2] != null) &&
						(ivSelectedDbCriteria[0].Values != null) && (ivSelectedDbCriteria[1].Values != null) && (ivSelectedDbCriteria[2].Values != null))
					{
						lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
						if (InMaxCountRange(lLuminairesCount) == true)
						{
							FillSelectedLuminairesDatabase(lLuminairesCount, ivSelectedDbCriteria);
							EnableFilter(true);
							DisableLamp();
							
							FillLBPreferredColour();
							
							FillLBHousing(ivSelectedDbCriteria, null, null, null);
							FillLBDistributor(ivSelectedDbCriteria, null, null, null);
							FillLBNrXLamps(ivSelectedDbCriteria, null, null, null);
							FillSelectedLuminaires(ivPreferredColour, true); // Pick colour priority in FillSelectedLuminaires()
						}
						else
						{
							// COP25 set values to zero when greater than MaxCount
							EnableFilter(false);
							DisableLamp();
							DisableSelectedLuminaires();
							DisablePicture();
						}
					}
				}
				// Runs for every branch, so the displayed count always matches
				// ivSelectedDbCriteria.
				lLuminairesCount = SelectionCount(ivSelectedDbCriteria);
				DisplayNrOfLuminaires(lLuminairesCount);

				string lSingleFamilyCode;
				string lSingleFamilyName;
				int lID;
				GetSingleFamilyCodeAndName(ivSelectedDbCriteria, out lSingleFamilyCode, out lSingleFamilyName, out lID);
				ivSelectedFamilyDescription = GetSelectedFamilyDescription(lID);
				ivPbFamilyDescription.Visible = (ivSelectedFamilyDescription != "");

				Cursor.Current = Cursors.Default;
			}
			catch (CCommunicationException)
			{
				FormPPSMainTabs lFormPPSMainTabs = ivParentForm as FormPPSMainTabs;
				if (lFormPPSMainTabs != null)
				{
					lFormPPSMainTabs.PressCommunicationPicture();
				}
			}
		}

		/// <summary>
		/// Convertions the criteria to index.
		/// </summary>
		/// <param name="aCriteriaList">The criteria list.</param>
		/// <param name="aCriteria">The criteria.</param>
		private int ConvertCriteriaToIndex(CDbCriteria[] aCriteriaList, CDbCriteria aCriteria)
		{
			// Returns -1 when the criterion is not in the list. If it occurs more than once, the
			// last match wins.
			int lIndex = -1; // Invalid index
			// Find the index in the db criteria list located in memory
			for (int i = 0; i < aCriteriaList.Length; i++)
			{
				// Find the selected criteria in the list in order to store the values
				if (aCriteriaList[i] == aCriteria)
				{
					lIndex = i;
				}
			}
			return lIndex;
		}

		/// <summary>
		/// Filters the criterias from list.
		/// </summary>
		/// <param name="aCriteriaList">The criteria list.</param>
		/// <param name="aCriteriaListToRemove">The criteria to remove.</param>
		private CDbCriteria[] FilterCriteriasFromList(CDbCriteria[] aCriteriaList, CDbCriteria[] aCriteriaListToRemove)
		{
			// Sized as list length minus removal count. Every criterion to remove must occur once
			// in the list, or the trailing slots stay null.
			CDbCriteria[] unSelectedCriterias = new CDbCriteria[aCriteriaList.Length - aCriteriaListToRemove.Length];
			int i = 0;
			for (int k = 0; k < aCriteriaList.Length; k++)
			{
				bool lKeep = true;
				for (int j = 0; j < aCriteriaListToRemove.Length; j++)               // Check all lists of Daugthers
				{                                                                    // if same as new list
					if (aCriteriaList[k] == aCriteriaListToRemove[j])                     // Remove
					{                                                                // Don't show remaining criterias which are mother
						lKeep = false;                                               // of new selected one, because else
					}                                                                // KitValue1>KitvValue2>DefValue1>DefValue2.... the last one is This one.
				}
				if (lKeep)
				{
					unSelectedCriterias[i] = aCriteriaList[k];
					i++;
				}
			}
			return unSelectedCriterias;
		}

		/// <summary>
		/// Fills the lb preferred colour.
		/// </summary>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void FillLBPreferredColour()
		{
		}

		/// <summary>
		/// Fills the lb housing.
		/// </summary>
		/// <param name="aCriteria">The criteria.</param>
		/// <param name="aHousing">The housing string.</param>
		/// <param name="aDistributor">The distributor string.</param>
		/// <param name="aNrXLamps">The NrXLamps string.</param>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void FillLBHousing(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
		{
		}

		/// <summary>
		/// Fills the lb distributor.
		/// </summary>
		/// <param name="aCriteria">The criteria.</param>
		/// <param name="aHousing">The housing string.</param>
		/// <param name="aDistributor">The distributor string.</param>
		/// <param name="aNrXLamps">The NrXLamps string.</param>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void FillLBDistributor(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
		{
		}

		/// <summary>
		/// Fills the lb nr x lamps.
		/// </summary>
		/// <param name="aCriteria">The criteria.</param>
		/// <param name="aHousing">The housing string.</param>
		/// <param name="aDistributor">The distributor string.</param>
		/// <param name="aNrXLamps">The NrXLamps string.</param>
		/// Modified COP25 removed code to only contain method declaration
		protected virtual void FillLBNrXLamps(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
		{
		}

		/// <summary>
		/// Determines which criteria to process.
		/// </summary>
		/// <param name="sender">The triggering control.</param>
		/// <param name="e">The event params.</param>
		private void ivDbSelectionValue_SelectedIndexChanged(object sender, EventArgs e)
		{
            // A combobox being cleared or reset reports index -1. Ignoring it keeps resets from
            // starting a query.
            if ((sender == this.ivDbSelectionValue1) && (this.ivDbSelectionValue1.SelectedIndex == -1))
			{
				return;
			}
			else if ((sender == this.ivDbSelectionValue2) && (this.ivDbSelectionValue2.SelectedIndex == -1))
			{
				return;
			}
			else if ((sender == this.ivDbSelectionValue3) && (this.ivDbSelectionValue3.SelectedIndex == -1))
			{
				return;
			}
			SelectionValue_SelectionChangeCommitted(sender, e); // Refill the other combobox controls.
		}

		/// <summary>
		/// On Closing Event.
		/// </summary>
		private void ivPbClose_Click(object sender, EventArgs e)
		{
			// Copied to a local first, so a handler removed on another thread between the null
			// check and the call cannot leave a null to invoke.
			EventHandler lEventHandler = OnCloseEvent;
			if (lEventHandler != null)
			{
				lEventHandler(this, e);
			}
			
		}

		/// <summary>
		/// SendModelM3D checkbox was checked.
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		private void ivCbSendModelM3D_CheckedChanged(object sender, EventArgs e)
		{
			// The value is stored only while the pointer is over the checkbox. Changes made
			// elsewhere, including in code, do not overwrite ivSendModelM3D.
			if (this.ivOnCheckbox)
			{
				this.ivSendModelM3D = ivCbSendModelM3D.Checked;
			}

		}
		/// <summary>
		/// SendModelM3D checkbox mouse left.
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		private void ivCbSendModelM3D_MouseLeave(object sender, EventArgs e)
		{
			this.ivOnCheckbox = false;
		}
		/// <summary>
		/// SendModelM3D checkbox mouse enter.
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		private void ivCbSendModelM3D_MouseEnter(object sender, EventArgs e)
		{
			this.ivOnCheckbox = true;
		}

		/// <summary>
		/// Selected Family Pdf click event.
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		private void ivPbFamilyPdf_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(this.ivSelectedFamilyPdfPath);
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				CPPSException ne = new CPPSException(CPPS.ErrStrings[CErrors.ERR_1_PDF_FILE_OPEN_ERROR], ex);
				ne.ShowException();
			}

		}

		/// <summary>
		/// Selected Family Description click event.
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		private void ivPbFamilyDescription_Click(object sender, EventArgs e)
		{
			// An empty description opens nothing.
			if (ivSelectedFamilyDescription != "")
			{
				FormFamilyDescription form = new FormFamilyDescription(ivSelectedFamilyDescription);
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// Enables switching between single and multi-selection (switch db).
		/// </summary>
		private void ivPbSwitchSingleMultiple_Click(object sender, EventArgs e)
		{
			// Switching works only when the parent is one of these two forms. Anywhere else the
			// click does nothing.
			if (this.ParentForm is FormPPSMainTabs)
			{
				((FormPPSMainTabs)this.ParentForm).LoadForm(!ivLuminaireTypeSelector.MultipleFiles, "");
			}
			else if (this.ParentForm is FormPPSMain)
			{
				((FormPPSMain)this.ParentForm).LoadForm(!ivLuminaireTypeSelector.MultipleFiles);
			}
		}

		/// <summary>
		/// Add blue colour when items selected.
		/// </summary>
		/// <param name="sender">The triggering sender</param>
		private void ivLbHousing_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Index is -1 when an empty list box is drawn, and there is then no item to paint.
			if (e.Index != -1)
			{
				bool Selected = false;
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
					Selected = true;
					// Colour set at bottom
					e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, e.BackColor);
				}

				Brush lFontColour;
				if (Selected)
				{
					e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, e.ForeColor, Color.FromArgb(136, 196, 254));
					lFontColour = Brushes.White;
				}
				else
				{
					e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, e.ForeColor, Color.White);
					lFontColour = Brushes.Black;
				}
				e.DrawBackground();
				// This handler draws all three filter list boxes, so the text comes from the
				// sender rather than a fixed list.
				e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, lFontColour, e.Bounds, StringFormat.GenericDefault);
			}
		}

		/// <summary>
		/// Generates a clickable link for a luminaire
		/// </summary>
		/// <param name="aLuminaire">The luminaire</param>
		/// <returns>The catalog link</returns>
		protected string CreateCatalogLink(luminaire.ILuminaire aLuminaire)
		{
			List<TranslateLanguageCode> lLanguageCodeList = new List<TranslateLanguageCode>();
			lLanguageCodeList.Add(new TranslateLanguageCode("GB", "en/gb"));
			lLanguageCodeList.Add(new TranslateLanguageCode("CZ", "cs/cz"));
			lLanguageCodeList.Add(new TranslateLanguageCode("DE", "de/de"));
			lLanguageCodeList.Add(new TranslateLanguageCode("DK", "dk/da"));
			lLanguageCodeList.Add(new TranslateLanguageCode("ES", "es/es"));
			lLanguageCodeList.Add(new TranslateLanguageCode("FI", "fi/fi"));
			lLanguageCodeList.Add(new TranslateLanguageCode("FR", "fr/fr"));
			lLanguageCodeList.Add(new TranslateLanguageCode("IT", "it/it"));
			lLanguageCodeList.Add(new TranslateLanguageCode("LT", "aa/en"));
			lLanguageCodeList.Add(new TranslateLanguageCode("LV", "aa/en"));
			lLanguageCodeList.Add(new TranslateLanguageCode("NL", "nl/nl"));
			lLanguageCodeList.Add(new TranslateLanguageCode("PL", "pl/pl"));
			lLanguageCodeList.Add(new TranslateLanguageCode("RO", "ro/ro"));
			lLanguageCodeList.Add(new TranslateLanguageCode("RU", "ru/ru"));
			lLanguageCodeList.Add(new TranslateLanguageCode("SE", "se/sv"));
			lLanguageCodeList.Add(new TranslateLanguageCode("SK", "sk/sk"));
			lLanguageCodeList.Add(new TranslateLanguageCode("NO", "no"));

			string lUserInterfaceLanguage = ivLastSettings.LanguageCode;
			// "--" means no language is set in the settings, so the caller's interface language is
			// used.
			if (lUserInterfaceLanguage == "--")
			{
				lUserInterfaceLanguage = ivLuminaireTypeSelector.Caller.UserInterfaceLanguage;
			}
			string lLanguagePart = "aa/en"; // "fam" is a non existing family, but the category brand link is shown.
			// Matching ignores case. For example, "de" gives "de/de", and an unlisted code such as
			// "PT" keeps the default language part.
			TranslateLanguageCode foundLanguage = lLanguageCodeList.Find(delegate(TranslateLanguageCode t) { return (t.Code.ToUpper() == lUserInterfaceLanguage.ToUpper()); });
			if (foundLanguage != null)
			{
				lLanguagePart = foundLanguage.Translation;
			}

			string lCatalogFamilyCode = aLuminaire.CommercialInfo.CatalogFamilyCode;
			string lCatalogLink = "http://www.lighting.zentevik.com/link/CatalogFamilyCode/fam/LanguagePart";
			// The family code is inserted first and the language part second, replacing the
			// placeholder words in the template.
			lCatalogLink = lCatalogLink.Replace("CatalogFamilyCode", lCatalogFamilyCode);
			lCatalogLink = lCatalogLink.Replace("LanguagePart", lLanguagePart);

			return lCatalogLink;
		}

        /// <summary>
        /// Triggered whenever the CLO is checked or unchecked in UI. Update the lists of eligible luminaires accordingly
        /// </summary>
        /// <param name="sender">The triggering sender</param>
        /// <param name="e">The event descriptor</param>
        private void ivCbCLO_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is updated even during Init; only the reselect is suppressed then.
            // Validation runs last, so the enabled state matches the new flags.
            this.ivCLO = ivCbCLO.Checked;
            if (!ivSetCLOInInit)
            {
                StartNewSelection();
            }

            ValidateCLOCheckboxes();
        }

        /// <summary>
        /// Triggered whenever the non CLO is checked or unchecked in UI. Update the lists of eligible luminaires accordingly 
        /// </summary>
        /// <param name="sender">The triggering sender</param>
        /// <param name="e">The event descriptor</param>
        private void ivCbNonCLO_CheckedChanged(object sender, EventArgs e)
        {
            this.ivNonCLO = ivCbNonCLO.Checked;
            if (!ivSetCLOInInit)
            {
                StartNewSelection();
            }

            ValidateCLOCheckboxes();
        }

        /// <summary>
        /// Returns if a luminaire must be included in the current seletion, based on the value of the CLO and non CLO checkboxes
        /// </summary>
        /// <param name="aLamp">The luminaire to check</param>
        /// <returns>True ifthe luminaire should be included in the selection. False otherwise</returns>
        public bool Include(string aLamp)
        {
            // The test is a case-sensitive substring match anywhere in aLamp. With both flags
            // false, nothing is included.
            if ((ivCLO == true) && (ivNonCLO == true))
            {
                return true;
            }
            else if (ivCLO == true)
            {
                return aLamp.Contains("CLO");
            }
            else if (ivNonCLO == true)
            {
                return !aLamp.Contains("CLO");
            }
            return false;
        }

		#endregion Methods

		#region Dispose & Designer Generated Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes only the designer components. ivDatabase is not handled here.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - Designer renders InitializeComponent
		/// </summary>
		private void InitializeComponent()
		{
            this.ivRbIndoor = new System.Windows.Forms.RadioButton();
            this.ivRbOutdoor = new System.Windows.Forms.RadioButton();
            this.ivDbSelection3 = new System.Windows.Forms.ComboBox();
            this.ivDbSelection2 = new System.Windows.Forms.ComboBox();
            this.ivDbSelection1 = new System.Windows.Forms.ComboBox();
            this.ivGrpFilter = new System.Windows.Forms.GroupBox();
            this.ivCbNonCLO = new System.Windows.Forms.CheckBox();
            this.ivCbCLO = new System.Windows.Forms.CheckBox();
            this.ivLbNrXLamps = new System.Windows.Forms.ListBox();
            this.ivLbDistributor = new System.Windows.Forms.ListBox();
            this.ivLbHousing = new System.Windows.Forms.ListBox();
            this.ivLblNrXLamps = new System.Windows.Forms.Label();
            this.ivLblDistributor = new System.Windows.Forms.Label();
            this.ivLblHousing = new System.Windows.Forms.Label();
            this.ivCbSendModelM3D = new System.Windows.Forms.CheckBox();
            this.ivCbLuminaireAsPoint = new System.Windows.Forms.CheckBox();
            this.ivLblIncluded = new System.Windows.Forms.Label();
            this.ivLlSwitchSingleMultiple = new System.Windows.Forms.LinkLabel();
            this.ivPbFamilyDescription = new pps.myButton2();
            this.ivPbExport = new pps.myButton2();
            this.ivPbClose = new pps.myButton2();
            this.ivPbAdd = new pps.myButton2();
            this.ivDbSelectionValue1 = new pps.myComboBox();
            this.ivDbSelectionValue3 = new pps.myComboBox();
            this.ivDbSelectionValue2 = new pps.myComboBox();
            this.ivGrpFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // ivRbIndoor
            // 
            this.ivRbIndoor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivRbIndoor.BackColor = System.Drawing.Color.Transparent;
            this.ivRbIndoor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbIndoor.Location = new System.Drawing.Point(691, 27);
            this.ivRbIndoor.Margin = new System.Windows.Forms.Padding(4);
            this.ivRbIndoor.Name = "ivRbIndoor";
            this.ivRbIndoor.Size = new System.Drawing.Size(200, 21);
            this.ivRbIndoor.TabIndex = 1;
            this.ivRbIndoor.TabStop = true;
            this.ivRbIndoor.Text = "Indoor ";
            this.ivRbIndoor.UseVisualStyleBackColor = false;
            this.ivRbIndoor.CheckedChanged += new System.EventHandler(this.MarketGroup_CheckedChanged);
            // 
            // ivRbOutdoor
            // 
            this.ivRbOutdoor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivRbOutdoor.BackColor = System.Drawing.Color.Transparent;
            this.ivRbOutdoor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbOutdoor.Location = new System.Drawing.Point(691, 58);
            this.ivRbOutdoor.Margin = new System.Windows.Forms.Padding(4);
            this.ivRbOutdoor.Name = "ivRbOutdoor";
            this.ivRbOutdoor.Size = new System.Drawing.Size(200, 21);
            this.ivRbOutdoor.TabIndex = 1;
            this.ivRbOutdoor.Text = "Outdoor";
            this.ivRbOutdoor.UseVisualStyleBackColor = false;
            this.ivRbOutdoor.CheckedChanged += new System.EventHandler(this.MarketGroup_CheckedChanged);
            // 
            // ivDbSelection3
            // 
            this.ivDbSelection3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivDbSelection3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivDbSelection3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ivDbSelection3.Enabled = false;
            this.ivDbSelection3.FormattingEnabled = true;
            this.ivDbSelection3.Location = new System.Drawing.Point(11, 89);
            this.ivDbSelection3.Margin = new System.Windows.Forms.Padding(4);
            this.ivDbSelection3.Name = "ivDbSelection3";
            this.ivDbSelection3.Size = new System.Drawing.Size(283, 24);
            this.ivDbSelection3.TabIndex = 53;
            this.ivDbSelection3.SelectionChangeCommitted += new System.EventHandler(this.Selection_SelectionChangeCommitted);
            // 
            // ivDbSelection2
            // 
            this.ivDbSelection2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivDbSelection2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivDbSelection2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ivDbSelection2.Enabled = false;
            this.ivDbSelection2.FormattingEnabled = true;
            this.ivDbSelection2.Location = new System.Drawing.Point(12, 55);
            this.ivDbSelection2.Margin = new System.Windows.Forms.Padding(4);
            this.ivDbSelection2.Name = "ivDbSelection2";
            this.ivDbSelection2.Size = new System.Drawing.Size(283, 24);
            this.ivDbSelection2.TabIndex = 51;
            this.ivDbSelection2.SelectionChangeCommitted += new System.EventHandler(this.Selection_SelectionChangeCommitted);
            // 
            // ivDbSelection1
            // 
            this.ivDbSelection1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivDbSelection1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivDbSelection1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ivDbSelection1.FormattingEnabled = true;
            this.ivDbSelection1.Location = new System.Drawing.Point(12, 22);
            this.ivDbSelection1.Margin = new System.Windows.Forms.Padding(4);
            this.ivDbSelection1.Name = "ivDbSelection1";
            this.ivDbSelection1.Size = new System.Drawing.Size(283, 24);
            this.ivDbSelection1.TabIndex = 49;
            this.ivDbSelection1.SelectionChangeCommitted += new System.EventHandler(this.Selection_SelectionChangeCommitted);
            // 
            // ivGrpFilter
            // 
            this.ivGrpFilter.BackgroundImage = global::pps.Properties.Resources.refine_background;
            this.ivGrpFilter.Controls.Add(this.ivLlSwitchSingleMultiple);
            this.ivGrpFilter.Controls.Add(this.ivLblIncluded);
            this.ivGrpFilter.Controls.Add(this.ivCbNonCLO);
            this.ivGrpFilter.Controls.Add(this.ivCbCLO);
            this.ivGrpFilter.Controls.Add(this.ivRbOutdoor);
            this.ivGrpFilter.Controls.Add(this.ivRbIndoor);
            this.ivGrpFilter.Controls.Add(this.ivLbNrXLamps);
            this.ivGrpFilter.Controls.Add(this.ivLbDistributor);
            this.ivGrpFilter.Controls.Add(this.ivLbHousing);
            this.ivGrpFilter.Controls.Add(this.ivLblNrXLamps);
            this.ivGrpFilter.Controls.Add(this.ivLblDistributor);
            this.ivGrpFilter.Controls.Add(this.ivLblHousing);
            this.ivGrpFilter.Controls.Add(this.ivDbSelection3);
            this.ivGrpFilter.Controls.Add(this.ivDbSelectionValue1);
            this.ivGrpFilter.Controls.Add(this.ivDbSelectionValue3);
            this.ivGrpFilter.Controls.Add(this.ivDbSelection1);
            this.ivGrpFilter.Controls.Add(this.ivDbSelection2);
            this.ivGrpFilter.Controls.Add(this.ivDbSelectionValue2);
            this.ivGrpFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpFilter.Location = new System.Drawing.Point(19, 2);
            this.ivGrpFilter.Margin = new System.Windows.Forms.Padding(4);
            this.ivGrpFilter.Name = "ivGrpFilter";
            this.ivGrpFilter.Padding = new System.Windows.Forms.Padding(8, 4, 8, 7);
            this.ivGrpFilter.Size = new System.Drawing.Size(1139, 300);
            this.ivGrpFilter.TabIndex = 56;
            this.ivGrpFilter.TabStop = false;
            this.ivGrpFilter.Text = "Filter";
            // 
            // ivCbNonCLO
            // 
            this.ivCbNonCLO.AutoSize = true;
            this.ivCbNonCLO.BackColor = System.Drawing.Color.Transparent;
            this.ivCbNonCLO.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbNonCLO.Location = new System.Drawing.Point(920, 38);
            this.ivCbNonCLO.Name = "ivCbNonCLO";
            this.ivCbNonCLO.Size = new System.Drawing.Size(88, 21);
            this.ivCbNonCLO.TabIndex = 57;
            this.ivCbNonCLO.Text = "Non CLO";
            this.ivCbNonCLO.UseVisualStyleBackColor = false;
            this.ivCbNonCLO.CheckedChanged += new System.EventHandler(this.ivCbNonCLO_CheckedChanged);
            // 
            // ivCbCLO
            // 
            this.ivCbCLO.AutoSize = true;
            this.ivCbCLO.BackColor = System.Drawing.Color.Transparent;
            this.ivCbCLO.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbCLO.Location = new System.Drawing.Point(1037, 38);
            this.ivCbCLO.Name = "ivCbCLO";
            this.ivCbCLO.Size = new System.Drawing.Size(58, 21);
            this.ivCbCLO.TabIndex = 56;
            this.ivCbCLO.Text = "CLO";
            this.ivCbCLO.UseVisualStyleBackColor = false;
            this.ivCbCLO.CheckedChanged += new System.EventHandler(this.ivCbCLO_CheckedChanged);
            // 
            // ivLbNrXLamps
            // 
            this.ivLbNrXLamps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivLbNrXLamps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ivLbNrXLamps.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivLbNrXLamps.Enabled = false;
            this.ivLbNrXLamps.FormattingEnabled = true;
            this.ivLbNrXLamps.Location = new System.Drawing.Point(685, 137);
            this.ivLbNrXLamps.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.ivLbNrXLamps.Name = "ivLbNrXLamps";
            this.ivLbNrXLamps.Size = new System.Drawing.Size(441, 106);
            this.ivLbNrXLamps.Sorted = true;
            this.ivLbNrXLamps.TabIndex = 5;
            this.ivLbNrXLamps.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ivLbHousing_DrawItem);
            // 
            // ivLbDistributor
            // 
            this.ivLbDistributor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivLbDistributor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ivLbDistributor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivLbDistributor.Enabled = false;
            this.ivLbDistributor.FormattingEnabled = true;
            this.ivLbDistributor.Location = new System.Drawing.Point(309, 137);
            this.ivLbDistributor.Margin = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.ivLbDistributor.Name = "ivLbDistributor";
            this.ivLbDistributor.Size = new System.Drawing.Size(358, 106);
            this.ivLbDistributor.Sorted = true;
            this.ivLbDistributor.TabIndex = 3;
            this.ivLbDistributor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ivLbHousing_DrawItem);
            // 
            // ivLbHousing
            // 
            this.ivLbHousing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivLbHousing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ivLbHousing.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivLbHousing.Enabled = false;
            this.ivLbHousing.FormattingEnabled = true;
            this.ivLbHousing.Location = new System.Drawing.Point(12, 137);
            this.ivLbHousing.Margin = new System.Windows.Forms.Padding(4, 4, 8, 4);
            this.ivLbHousing.Name = "ivLbHousing";
            this.ivLbHousing.Size = new System.Drawing.Size(282, 106);
            this.ivLbHousing.Sorted = true;
            this.ivLbHousing.TabIndex = 1;
            this.ivLbHousing.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ivLbHousing_DrawItem);
            // 
            // ivLblNrXLamps
            // 
            this.ivLblNrXLamps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivLblNrXLamps.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblNrXLamps.Location = new System.Drawing.Point(683, 117);
            this.ivLblNrXLamps.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblNrXLamps.Name = "ivLblNrXLamps";
            this.ivLblNrXLamps.Size = new System.Drawing.Size(391, 16);
            this.ivLblNrXLamps.TabIndex = 4;
            this.ivLblNrXLamps.Text = "No. of Lamps + Lamp name";
            // 
            // ivLblDistributor
            // 
            this.ivLblDistributor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivLblDistributor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDistributor.Location = new System.Drawing.Point(307, 117);
            this.ivLblDistributor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblDistributor.Name = "ivLblDistributor";
            this.ivLblDistributor.Size = new System.Drawing.Size(311, 16);
            this.ivLblDistributor.TabIndex = 2;
            this.ivLblDistributor.Text = "Distributor";
            // 
            // ivLblHousing
            // 
            this.ivLblHousing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivLblHousing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblHousing.Location = new System.Drawing.Point(12, 117);
            this.ivLblHousing.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblHousing.Name = "ivLblHousing";
            this.ivLblHousing.Size = new System.Drawing.Size(209, 16);
            this.ivLblHousing.TabIndex = 0;
            this.ivLblHousing.Text = "Housing";
            // 
            // ivCbSendModelM3D
            // 
            this.ivCbSendModelM3D.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbSendModelM3D.Location = new System.Drawing.Point(31, 612);
            this.ivCbSendModelM3D.Margin = new System.Windows.Forms.Padding(4);
            this.ivCbSendModelM3D.Name = "ivCbSendModelM3D";
            this.ivCbSendModelM3D.Size = new System.Drawing.Size(316, 30);
            this.ivCbSendModelM3D.TabIndex = 57;
            this.ivCbSendModelM3D.Text = "Use Luminaire-specific 3D model";
            this.ivCbSendModelM3D.UseVisualStyleBackColor = true;
            this.ivCbSendModelM3D.CheckedChanged += new System.EventHandler(this.ivCbSendModelM3D_CheckedChanged);
            this.ivCbSendModelM3D.MouseEnter += new System.EventHandler(this.ivCbSendModelM3D_MouseEnter);
            this.ivCbSendModelM3D.MouseLeave += new System.EventHandler(this.ivCbSendModelM3D_MouseLeave);
            // 
            // ivCbLuminaireAsPoint
            // 
            this.ivCbLuminaireAsPoint.Enabled = false;
            this.ivCbLuminaireAsPoint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbLuminaireAsPoint.Location = new System.Drawing.Point(31, 635);
            this.ivCbLuminaireAsPoint.Margin = new System.Windows.Forms.Padding(4);
            this.ivCbLuminaireAsPoint.Name = "ivCbLuminaireAsPoint";
            this.ivCbLuminaireAsPoint.Size = new System.Drawing.Size(316, 30);
            this.ivCbLuminaireAsPoint.TabIndex = 57;
            this.ivCbLuminaireAsPoint.Text = "Add Luminaire as point source";
            this.ivCbLuminaireAsPoint.UseVisualStyleBackColor = true;
            this.ivCbLuminaireAsPoint.CheckedChanged += new System.EventHandler(this.ivCbSendModelM3D_CheckedChanged);
            this.ivCbLuminaireAsPoint.MouseEnter += new System.EventHandler(this.ivCbSendModelM3D_MouseEnter);
            this.ivCbLuminaireAsPoint.MouseLeave += new System.EventHandler(this.ivCbSendModelM3D_MouseLeave);
            // 
            // ivLblIncluded
            // 
            this.ivLblIncluded.AutoSize = true;
            this.ivLblIncluded.BackColor = System.Drawing.Color.Transparent;
            this.ivLblIncluded.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblIncluded.Location = new System.Drawing.Point(916, 13);
            this.ivLblIncluded.Name = "ivLblIncluded";
            this.ivLblIncluded.Size = new System.Drawing.Size(65, 17);
            this.ivLblIncluded.TabIndex = 58;
            this.ivLblIncluded.Text = "Included:";
            // 
            // ivLlSwitchSingleMultiple
            // 
            this.ivLlSwitchSingleMultiple.BackColor = System.Drawing.Color.Transparent;
            this.ivLlSwitchSingleMultiple.Location = new System.Drawing.Point(691, 89);
            this.ivLlSwitchSingleMultiple.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLlSwitchSingleMultiple.Name = "ivLlSwitchSingleMultiple";
            this.ivLlSwitchSingleMultiple.Size = new System.Drawing.Size(170, 20);
            this.ivLlSwitchSingleMultiple.TabIndex = 59;
            this.ivLlSwitchSingleMultiple.TabStop = true;
            this.ivLlSwitchSingleMultiple.Text = "Multiple selection mode";
            this.ivLlSwitchSingleMultiple.Click += new System.EventHandler(this.ivPbSwitchSingleMultiple_Click);
            // 
            // ivPbFamilyDescription
            // 
            this.ivPbFamilyDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbFamilyDescription.FocusRectangleEnabled = true;
            this.ivPbFamilyDescription.ForeColor = System.Drawing.Color.White;
            this.ivPbFamilyDescription.Image = null;
            this.ivPbFamilyDescription.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbFamilyDescription.Location = new System.Drawing.Point(868, 631);
            this.ivPbFamilyDescription.Margin = new System.Windows.Forms.Padding(4);
            this.ivPbFamilyDescription.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbFamilyDescription.Name = "ivPbFamilyDescription";
            this.ivPbFamilyDescription.OffsetPressedContent = true;
            this.ivPbFamilyDescription.Size = new System.Drawing.Size(121, 28);
            this.ivPbFamilyDescription.StretchImage = false;
            this.ivPbFamilyDescription.TabIndex = 63;
            this.ivPbFamilyDescription.Text = "Family description";
            this.ivPbFamilyDescription.TextDropShadow = false;
            this.ivPbFamilyDescription.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbFamilyDescription.UseVisualStyleBackColor = false;
            this.ivPbFamilyDescription.Visible = false;
            this.ivPbFamilyDescription.Click += new System.EventHandler(this.ivPbFamilyDescription_Click);
            // 
            // ivPbExport
            // 
            this.ivPbExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbExport.Enabled = false;
            this.ivPbExport.FocusRectangleEnabled = true;
            this.ivPbExport.ForeColor = System.Drawing.Color.White;
            this.ivPbExport.Image = null;
            this.ivPbExport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbExport.Location = new System.Drawing.Point(693, 631);
            this.ivPbExport.Margin = new System.Windows.Forms.Padding(4);
            this.ivPbExport.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbExport.Name = "ivPbExport";
            this.ivPbExport.OffsetPressedContent = true;
            this.ivPbExport.Size = new System.Drawing.Size(121, 28);
            this.ivPbExport.StretchImage = false;
            this.ivPbExport.TabIndex = 61;
            this.ivPbExport.Text = "Export";
            this.ivPbExport.TextDropShadow = false;
            this.ivPbExport.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbExport.UseVisualStyleBackColor = true;
            // 
            // ivPbClose
            // 
            this.ivPbClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ivPbClose.FocusRectangleEnabled = true;
            this.ivPbClose.ForeColor = System.Drawing.Color.White;
            this.ivPbClose.Image = null;
            this.ivPbClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbClose.Location = new System.Drawing.Point(1035, 631);
            this.ivPbClose.Margin = new System.Windows.Forms.Padding(4);
            this.ivPbClose.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbClose.Name = "ivPbClose";
            this.ivPbClose.OffsetPressedContent = true;
            this.ivPbClose.Size = new System.Drawing.Size(121, 28);
            this.ivPbClose.StretchImage = false;
            this.ivPbClose.TabIndex = 62;
            this.ivPbClose.Text = "Close";
            this.ivPbClose.TextDropShadow = false;
            this.ivPbClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbClose.UseVisualStyleBackColor = false;
            this.ivPbClose.Click += new System.EventHandler(this.ivPbClose_Click);
            // 
            // ivPbAdd
            // 
            this.ivPbAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbAdd.Enabled = false;
            this.ivPbAdd.FocusRectangleEnabled = true;
            this.ivPbAdd.ForeColor = System.Drawing.Color.White;
            this.ivPbAdd.Image = null;
            this.ivPbAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbAdd.Location = new System.Drawing.Point(473, 631);
            this.ivPbAdd.Margin = new System.Windows.Forms.Padding(4);
            this.ivPbAdd.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbAdd.Name = "ivPbAdd";
            this.ivPbAdd.OffsetPressedContent = true;
            this.ivPbAdd.Size = new System.Drawing.Size(121, 28);
            this.ivPbAdd.StretchImage = false;
            this.ivPbAdd.TabIndex = 60;
            this.ivPbAdd.Text = "Add";
            this.ivPbAdd.TextDropShadow = false;
            this.ivPbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbAdd.UseVisualStyleBackColor = false;
            // 
            // ivDbSelectionValue1
            // 
            this.ivDbSelectionValue1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivDbSelectionValue1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ivDbSelectionValue1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ivDbSelectionValue1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivDbSelectionValue1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivDbSelectionValue1.FormattingEnabled = true;
            this.ivDbSelectionValue1.Location = new System.Drawing.Point(311, 22);
            this.ivDbSelectionValue1.Margin = new System.Windows.Forms.Padding(4);
            this.ivDbSelectionValue1.Name = "ivDbSelectionValue1";
            this.ivDbSelectionValue1.Size = new System.Drawing.Size(357, 23);
            this.ivDbSelectionValue1.Sorted = true;
            this.ivDbSelectionValue1.TabIndex = 50;
            this.ivDbSelectionValue1.SelectedIndexChanged += new System.EventHandler(this.ivDbSelectionValue_SelectedIndexChanged);
            // 
            // ivDbSelectionValue3
            // 
            this.ivDbSelectionValue3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivDbSelectionValue3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ivDbSelectionValue3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ivDbSelectionValue3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivDbSelectionValue3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivDbSelectionValue3.FormattingEnabled = true;
            this.ivDbSelectionValue3.Location = new System.Drawing.Point(311, 89);
            this.ivDbSelectionValue3.Margin = new System.Windows.Forms.Padding(4);
            this.ivDbSelectionValue3.Name = "ivDbSelectionValue3";
            this.ivDbSelectionValue3.Size = new System.Drawing.Size(357, 23);
            this.ivDbSelectionValue3.Sorted = true;
            this.ivDbSelectionValue3.TabIndex = 54;
            this.ivDbSelectionValue3.SelectedIndexChanged += new System.EventHandler(this.ivDbSelectionValue_SelectedIndexChanged);
            // 
            // ivDbSelectionValue2
            // 
            this.ivDbSelectionValue2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivDbSelectionValue2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ivDbSelectionValue2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ivDbSelectionValue2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivDbSelectionValue2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivDbSelectionValue2.FormattingEnabled = true;
            this.ivDbSelectionValue2.Location = new System.Drawing.Point(311, 55);
            this.ivDbSelectionValue2.Margin = new System.Windows.Forms.Padding(4);
            this.ivDbSelectionValue2.Name = "ivDbSelectionValue2";
            this.ivDbSelectionValue2.Size = new System.Drawing.Size(357, 23);
            this.ivDbSelectionValue2.Sorted = true;
            this.ivDbSelectionValue2.TabIndex = 52;
            this.ivDbSelectionValue2.SelectedIndexChanged += new System.EventHandler(this.ivDbSelectionValue_SelectedIndexChanged);
            // 
            // FormDatabaseCommon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.ivPbFamilyDescription);
            this.Controls.Add(this.ivPbExport);
            this.Controls.Add(this.ivCbLuminaireAsPoint);
            this.Controls.Add(this.ivCbSendModelM3D);
            this.Controls.Add(this.ivPbClose);
            this.Controls.Add(this.ivPbAdd);
            this.Controls.Add(this.ivGrpFilter);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormDatabaseCommon";
            this.Size = new System.Drawing.Size(1173, 676);
            this.ivGrpFilter.ResumeLayout(false);
            this.ivGrpFilter.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
