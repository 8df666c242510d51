using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using pps.Exceptions;

namespace pps
{
	/// <summary>
	/// Tabbed main window: a Database tab and, when the allowed input formats hold a file format, a
	/// File tab. The Database tab shows the visual browser (ivStage 0: FormDatabaseVisual, 1:
	/// FormDatabaseVisual2, both sharing the window's one Selection) or the criteria screens
	/// (FormDatabase, FormDatabaseMulti). The header holds the mode choice, the region and
	/// language choosers, the local/remote database buttons, the update notice and About; the
	/// footer holds the disclaimer, contact and terms links and the Close button of the visual
	/// screens.
	/// </summary>
	public class FormPPSMainTabs : Form
	{
		#region Fields
		/// <summary>
		/// Set by the database date check (ReadHttpWeb) on its own thread when a newer database is
		/// announced. ivTimerUpdate shows the update button then.
		/// </summary>
		public static bool ivTimerStarted = false;
		/// <summary>
		/// Stage of the visual browser: 0 the tiles (FormDatabaseVisual), 1 the family grid
		/// (FormDatabaseVisual2). The browser screens set it before they call LoadForm.
		/// </summary>
		public int ivStage;

		private CLuminaireTypeSelector ivLuminaireTypeSelector;
		private ArrayList ivAllowedInputFormats;
		private FormSplash ivSplashForm;
		private LastSettings ivLastSettings;
		private Selection ivSelection; // The one selection the visual screens share
		private bool ivVisualMode; // Visual browser or criteria screens on the Database tab
		private bool ivFileMultiple;
		private bool ivLoading; // A database screen is being built
		private bool ivReloadPending; // The database was switched to local while a screen was built
		private bool ivInitializing;
		private Control ivDatabaseControl;
		private Control ivFileControl;

		private IContainer components = null;
		private Panel ivPnlHeader;
		private Label ivLblProductSelector;
		private Label ivLblChooseLuminaireType;
		private RadioButton ivRbVisual;
		private RadioButton ivRbSelectionMode;
		private myButton2 ivPbBack;
		private ComboBox ivDbRegion;
		private ComboBox ivDbLanguage;
		private myButton2 ivPbLocalDB;
		private myButton2 ivPbRemoteDB;
		private myButton2 ivPbUpdate;
		private myButton2 ivPbAbout;
		private TabControl ivTabControl;
		private TabPage ivTpDatabase;
		private TabPage ivTpFile;
		private Panel ivPnlFooter;
		private LinkLabel ivLlDisclaimer;
		private LinkLabel ivLlContactUs;
		private LinkLabel ivLlTermsOfUse;
		private myButton2 ivPbClose;
		private ToolTip ivToolTip;
		private Timer ivTimerUpdate;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aLuminaireTypeSelector">The selector that opened the window</param>
		/// <param name="aAllowedInputFormats">Allowed input formats; a file format adds the File tab</param>
		/// <param name="aSplashForm">The splash, hidden once the window is shown</param>
		public FormPPSMainTabs(CLuminaireTypeSelector aLuminaireTypeSelector, ArrayList aAllowedInputFormats, FormSplash aSplashForm)
		{
			ivInitializing = true;
			InitializeComponent();
			ivLuminaireTypeSelector = aLuminaireTypeSelector;
			ivAllowedInputFormats = aAllowedInputFormats;
			ivSplashForm = aSplashForm;
			ivSelection = new Selection();
			ivStage = 0;
			ivLoading = false;
			ivReloadPending = false;
			ivDatabaseControl = null;
			ivFileControl = null;

			ivLastSettings = new LastSettings();
			try
			{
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

			SetMultiLanguageStrings();

			// The visual browser needs the icons file; without it only the criteria screens are
			// offered.
			new IconsLocation();
			bool lIconsFound = File.Exists(IconsLocation.GetIconsLocation + "icons.txt");
			ivRbVisual.Enabled = lIconsFound;
			ivVisualMode = lIconsFound;
			ivRbVisual.Checked = ivVisualMode;
			ivRbSelectionMode.Checked = !ivVisualMode;

			FillRegions();

			// The File tab is offered only when a file format is allowed.
			bool lFileAllowed = false;
			if (ivAllowedInputFormats != null)
			{
				foreach (CPPS.EInputFormat lFormat in ivAllowedInputFormats)
				{
					lFileAllowed = lFileAllowed || ivLuminaireTypeSelector.Caller.InputFormatIsFile(lFormat);
				}
			}
			if (lFileAllowed)
			{
				LoadFileForm(ivLuminaireTypeSelector.MultipleFiles);
			}
			else
			{
				ivTabControl.TabPages.Remove(ivTpFile);
			}

			if (ivVisualMode)
			{
				LoadForm(false, "");
			}
			else
			{
				LoadForm(ivLuminaireTypeSelector.MultipleFiles, "");
			}

			// The database is connected now, so its languages can be listed.
			FillLanguages();
			ivInitializing = false;
			ivTimerUpdate.Start();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Loads the screen of the Database tab: in visual mode the tiles or the family grid (as
		/// ivStage says), otherwise the single or multiple criteria screen.
		/// </summary>
		/// <param name="aMultiple">True for the multiple selection screen</param>
		/// <param name="aFamilyName">The family chosen in the visual browser, or ""</param>
		public void LoadForm(bool aMultiple, string aFamilyName)
		{
			ivLuminaireTypeSelector.MultipleFiles = aMultiple;
			if (aFamilyName != "")
			{
				ivSelection.FamilyName = aFamilyName;
			}

			// A screen that loses the remote database while it is built calls
			// PressCommunicationPicture; it is then built again on the local database.
			Control lControl = null;
			ivLoading = true;
			try
			{
				while (lControl == null)
				{
					ivReloadPending = false;
					lControl = CreateDatabaseControl(aMultiple);
					if (ivReloadPending)
					{
						lControl.Dispose();
						lControl = null;
					}
				}
			}
			finally
			{
				ivLoading = false;
			}

			Control lOldControl = ivDatabaseControl;
			ivDatabaseControl = lControl;
			ivDatabaseControl.Dock = DockStyle.Fill;
			ivTpDatabase.Controls.Add(ivDatabaseControl);
			if (lOldControl != null)
			{
				ivTpDatabase.Controls.Remove(lOldControl);
				// The old screen may still be inside its own click (the switch link): it goes after that returns.
				if (IsHandleCreated)
				{
					BeginInvoke(new MethodInvoker(lOldControl.Dispose));
				}
				else
				{
					lOldControl.Dispose();
				}
			}

			// The File tab follows the single/multiple choice of the criteria screens.
			if (!ivVisualMode && ivFileControl != null && ivFileMultiple != aMultiple)
			{
				LoadFileForm(aMultiple);
			}
			UpdateControls();
		}

		/// <summary>
		/// Switches to the local database, as when the local database button is pressed. The
		/// database screens call it when the remote database can no longer be reached.
		/// </summary>
		public void PressCommunicationPicture()
		{
			bool lWasRemote = DatabaseData.IsRemote();
			SetDatabaseLocation(LastSettings.LOCAL);
			if (lWasRemote)
			{
				// A calling screen is still running, so it is replaced only after it returns.
				if (ivLoading)
				{
					ivReloadPending = true;
				}
				else if (IsHandleCreated)
				{
					BeginInvoke(new MethodInvoker(ReloadDatabaseForm));
				}
				else
				{
					ReloadDatabaseForm();
				}
			}
			UpdateControls();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Set multi language strings
		/// </summary>
		private void SetMultiLanguageStrings()
		{
			// A missing string keeps the designer text.
			if (CPPS.DlgStrings[CLiterals.STR_3_ST_TAB_DATABASE] != null)  //Tab.Database
			{
				ivTpDatabase.Text = CPPS.DlgStrings[CLiterals.STR_3_ST_TAB_DATABASE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_3_ST_TAB_FILE] != null)  //Tab.File
			{
				ivTpFile.Text = CPPS.DlgStrings[CLiterals.STR_3_ST_TAB_FILE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_3_ST_ZENTEVIK_PRODUCT_SELECTOR] != null)  //Tab.Zentevik Product Selector
			{
				ivLblProductSelector.Text = CPPS.DlgStrings[CLiterals.STR_3_ST_ZENTEVIK_PRODUCT_SELECTOR];
			}
			if (CPPS.DlgStrings[CLiterals.STR_3_ST_CHOOSE_LUMINAIRE_TYPE] != null)  //Tab.Choose luminaire type
			{
				ivLblChooseLuminaireType.Text = CPPS.DlgStrings[CLiterals.STR_3_ST_CHOOSE_LUMINAIRE_TYPE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_VISUAL] != null)  //Visual.Visual
			{
				ivRbVisual.Text = CPPS.DlgStrings[CLiterals.STR_8_ST_VISUAL];
			}
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_SELECTION_MODE] != null)  //Visual.Selection mode
			{
				ivRbSelectionMode.Text = CPPS.DlgStrings[CLiterals.STR_8_ST_SELECTION_MODE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_BACK] != null)  //Visual.Back
			{
				ivPbBack.Text = CPPS.DlgStrings[CLiterals.STR_8_ST_BACK];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_LOCAL_DB] != null)  //LumdbDialog.Local database
			{
				ivPbLocalDB.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_LOCAL_DB];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_ST_REMOTE_DB] != null)  //LumdbDialog.Remote database
			{
				ivPbRemoteDB.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_REMOTE_DB];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_PB_UPDATE] != null)  //LumdbDialog.Update
			{
				ivPbUpdate.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_UPDATE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_PB_ABOUT] != null)  //LumdbDialog.About
			{
				ivPbAbout.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_ABOUT];
			}
			if (CPPS.DlgStrings[CLiterals.STR_1_PB_CLOSE] != null)  //LumdbDialog.Close
			{
				ivPbClose.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_CLOSE];
			}
			if (CPPS.DlgStrings[CLiterals.STR_3_ST_DISCLAIMER] != null)  //Tab.Disclaimer
			{
				ivLlDisclaimer.Text = CPPS.DlgStrings[CLiterals.STR_3_ST_DISCLAIMER];
			}
			if (CPPS.DlgStrings[CLiterals.STR_3_ST_CONTACT_US] != null)  //Tab.Contact us
			{
				ivLlContactUs.Text = CPPS.DlgStrings[CLiterals.STR_3_ST_CONTACT_US];
			}
			if (CPPS.DlgStrings[CLiterals.STR_3_ST_TERMS_OF_USE] != null)  //Tab.Terms of use
			{
				ivLlTermsOfUse.Text = CPPS.DlgStrings[CLiterals.STR_3_ST_TERMS_OF_USE];
			}
			// The links open the addresses of the language file; without one they do nothing.
			ivLlDisclaimer.Tag = CPPS.DlgStrings[CLiterals.STR_10_ST_DISCLAIMER_LINK];
			ivLlContactUs.Tag = CPPS.DlgStrings[CLiterals.STR_10_ST_CONTACTUS_LINK];
			ivLlTermsOfUse.Tag = CPPS.DlgStrings[CLiterals.STR_10_ST_TERMSOFUSE];

			ivToolTip.SetToolTip(ivDbRegion, CPPS.DlgStrings[CLiterals.STR_1_ST_TOOLTIP_REGION]);
			ivToolTip.SetToolTip(ivDbLanguage, CPPS.DlgStrings[CLiterals.STR_1_ST_TOOLTIP_LANGUAGE]);
			// Shown on the remote button, which is enabled while the local database is used.
			ivToolTip.SetToolTip(ivPbRemoteDB, CPPS.DlgStrings[CLiterals.STR_1_ST_TOOLTIP_CONNECTION]);
			ivToolTip.SetToolTip(ivPbUpdate, CPPS.DlgStrings[CLiterals.STR_1_ST_TOOLTIP_UPDATE_L1] + "\n" + CPPS.DlgStrings[CLiterals.STR_1_ST_TOOLTIP_UPDATE_L2]);
		}

		/// <summary>
		/// Builds the screen of the Database tab for the current mode.
		/// </summary>
		private Control CreateDatabaseControl(bool aMultiple)
		{
			Control lControl;
			if (ivVisualMode)
			{
				if (ivStage == 0)
				{
					lControl = new FormDatabaseVisual(ivLuminaireTypeSelector, this, ref ivSelection);
				}
				else
				{
					lControl = new FormDatabaseVisual2(ivLuminaireTypeSelector, this, ref ivSelection);
				}
			}
			else
			{
				FormDatabaseCommon lDatabaseControl;
				if (aMultiple)
				{
					lDatabaseControl = new FormDatabaseMulti(ivLuminaireTypeSelector, this);
				}
				else
				{
					lDatabaseControl = new FormDatabase(ivLuminaireTypeSelector, this);
				}
				lDatabaseControl.OnClose += new EventHandler(HostedControl_OnClose);
				lControl = lDatabaseControl;
			}
			return lControl;
		}

		/// <summary>
		/// Loads the single or the multiple file screen into the File tab. The file screens take a
		/// FormPPSMain as parent, so they get none and leave the caption to the database screens.
		/// </summary>
		private void LoadFileForm(bool aMultiple)
		{
			Control lControl;
			if (aMultiple)
			{
				lControl = new FormFileMulti(ivLuminaireTypeSelector, null, ivAllowedInputFormats);
			}
			else
			{
				lControl = new FormFile(ivLuminaireTypeSelector, null, ivAllowedInputFormats);
			}
			ivFileMultiple = aMultiple;

			Control lOldControl = ivFileControl;
			ivFileControl = lControl;
			ivFileControl.Dock = DockStyle.Fill;
			ivTpFile.Controls.Add(ivFileControl);
			if (lOldControl != null)
			{
				ivTpFile.Controls.Remove(lOldControl);
				lOldControl.Dispose();
			}
		}

		/// <summary>
		/// Loads the current screen of the Database tab again, e.g. after the database, region or
		/// language changed.
		/// </summary>
		private void ReloadDatabaseForm()
		{
			try
			{
				if (ivVisualMode)
				{
					LoadForm(false, "");
				}
				else
				{
					LoadForm(ivLuminaireTypeSelector.MultipleFiles, "");
				}
			}
			catch (CDatabaseException e)
			{
				e.ShowException();
			}
		}

		/// <summary>
		/// Stores the database location and connects to it.
		/// </summary>
		/// <param name="aLocation">LastSettings.LOCAL or LastSettings.REMOTE</param>
		private void SetDatabaseLocation(string aLocation)
		{
			try
			{
				ivLastSettings.LastDBLocation = aLocation;
			}
			catch (CRegistryAccessException e)
			{
				e.ShowException();
			}
			if (aLocation == LastSettings.REMOTE)
			{
				DatabaseData.ConnectApi(CPPS.DlgStrings[CLiterals.STR_1_API_URL]);
			}
			else
			{
				DatabaseData.ConnectMdb();
				// The new connection gets the selector's file at once (as CPPS gives it at the start):
				// a screen that loses the remote database goes on reading from it.
				CPPS.DescriptionInfoFromDatabaseFile(ivLuminaireTypeSelector.Location);
			}
		}

		/// <summary>
		/// Fills the region chooser with the region codes and selects the stored region.
		/// </summary>
		private void FillRegions()
		{
			ivDbRegion.Items.Clear();
			string lRegionCode = CUtils.ConvertRegionToRegionCode(0);
			while (lRegionCode != "")
			{
				ivDbRegion.Items.Add(lRegionCode);
				lRegionCode = CUtils.ConvertRegionToRegionCode(ivDbRegion.Items.Count);
			}
			if (ivLastSettings.LastRegion >= 0 && ivLastSettings.LastRegion < ivDbRegion.Items.Count)
			{
				ivDbRegion.SelectedIndex = ivLastSettings.LastRegion;
			}
		}

		/// <summary>
		/// Fills the language chooser with the languages of the database and selects the current
		/// language ("--" in the settings means the caller's interface language).
		/// </summary>
		private void FillLanguages()
		{
			string lLanguageCode = ivLastSettings.LanguageCode;
			if (lLanguageCode == "--")
			{
				lLanguageCode = ivLuminaireTypeSelector.UserInterfaceLanguage;
			}
			lLanguageCode = lLanguageCode.ToUpper();

			ivDbLanguage.Items.Clear();
			try
			{
				foreach (string lCode in DatabaseData.DbConnection().LanguageCodes())
				{
					if (!ivDbLanguage.Items.Contains(lCode.ToUpper()))
					{
						ivDbLanguage.Items.Add(lCode.ToUpper());
					}
				}
			}
			catch (CCommunicationException)
			{
				PressCommunicationPicture();
			}
			catch (Exception)
			{
				// Without the list only the current language is offered.
			}
			if (!ivDbLanguage.Items.Contains(lLanguageCode))
			{
				ivDbLanguage.Items.Add(lLanguageCode);
			}
			ivDbLanguage.SelectedItem = lLanguageCode;
		}

		/// <summary>
		/// Shows the controls that fit the current mode, stage, tab and database location.
		/// </summary>
		private void UpdateControls()
		{
			ivPbBack.Visible = ivVisualMode && ivStage == 1;
			// The visual screens have no Close button of their own.
			ivPbClose.Visible = ivVisualMode && ivTabControl.SelectedTab == ivTpDatabase;
			bool lRemote = DatabaseData.IsRemote();
			ivPbLocalDB.Enabled = lRemote;
			ivPbRemoteDB.Enabled = !lRemote;
		}
		#endregion

		#region Event handling
		/// <summary>
		/// Hides the splash once the window is on screen.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (ivSplashForm != null)
			{
				ivSplashForm.Hide();
			}
		}

		/// <summary>
		/// The Close button of a criteria screen closes the window.
		/// </summary>
		private void HostedControl_OnClose(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Visual browser or criteria screens.
		/// </summary>
		private void ivRbMode_CheckedChanged(object sender, EventArgs e)
		{
			if (ivInitializing || !((RadioButton)sender).Checked)
			{
				return;
			}
			ivVisualMode = ivRbVisual.Checked;
			ReloadDatabaseForm();
		}

		/// <summary>
		/// Goes back from the family grid to the tiles the family was chosen from.
		/// </summary>
		private void ivPbBack_Click(object sender, EventArgs e)
		{
			// Choosing a family moved the selection one level down (FormDatabaseVisual).
			ivStage = 0;
			ivSelection.FamilyName = "";
			ivSelection.Level = ivSelection.Level - 1;
			ReloadDatabaseForm();
		}

		private void ivDbRegion_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				ivLastSettings.LastRegion = ivDbRegion.SelectedIndex;
			}
			catch (CRegistryAccessException lException)
			{
				lException.ShowException();
			}
			// The criteria screens read the region when they are built.
			ReloadDatabaseForm();
		}

		private void ivDbLanguage_SelectionChangeCommitted(object sender, EventArgs e)
		{
			string lLanguageCode = ivDbLanguage.SelectedItem as string;
			if (lLanguageCode == null)
			{
				return;
			}
			ivLuminaireTypeSelector.Caller.ChangeLanguageSelection(lLanguageCode);
			try
			{
				ivLastSettings.LanguageCode = lLanguageCode;
			}
			catch (CRegistryAccessException lException)
			{
				lException.ShowException();
			}
			SetMultiLanguageStrings();
			ReloadDatabaseForm();
			if (ivFileControl != null)
			{
				LoadFileForm(ivFileMultiple);
			}
		}

		private void ivPbLocalDB_Click(object sender, EventArgs e)
		{
			SetDatabaseLocation(LastSettings.LOCAL);
			ReloadDatabaseForm();
		}

		private void ivPbRemoteDB_Click(object sender, EventArgs e)
		{
			SetDatabaseLocation(LastSettings.REMOTE);
			ReloadDatabaseForm();
		}

		/// <summary>
		/// Shows the update button once the date check found a newer database.
		/// </summary>
		private void ivTimerUpdate_Tick(object sender, EventArgs e)
		{
			if (ivTimerStarted)
			{
				ivTimerUpdate.Stop();
				ivPbUpdate.Visible = true;
			}
		}

		private void ivPbUpdate_Click(object sender, EventArgs e)
		{
			if (CPPS.DlgStrings[CLiterals.STR_10_ST_UPDATE_LINK] != null)
			{
				System.Diagnostics.Process.Start(CPPS.DlgStrings[CLiterals.STR_10_ST_UPDATE_LINK]);
			}
		}

		private void ivPbAbout_Click(object sender, EventArgs e)
		{
			About lAbout = new About(ivLuminaireTypeSelector);
			lAbout.ShowDialog(this);
			lAbout.Dispose();
		}

		/// <summary>
		/// Opens the address of the disclaimer, contact or terms link.
		/// </summary>
		private void ivLlFooter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string lLink = ((LinkLabel)sender).Tag as string;
			if (lLink != null)
			{
				System.Diagnostics.Process.Start(lLink);
			}
		}

		private void ivTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		#endregion

		#region Dispose & Designer Generated Code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ivPnlHeader = new System.Windows.Forms.Panel();
			this.ivLblProductSelector = new System.Windows.Forms.Label();
			this.ivLblChooseLuminaireType = new System.Windows.Forms.Label();
			this.ivRbVisual = new System.Windows.Forms.RadioButton();
			this.ivRbSelectionMode = new System.Windows.Forms.RadioButton();
			this.ivPbBack = new pps.myButton2();
			this.ivDbRegion = new System.Windows.Forms.ComboBox();
			this.ivDbLanguage = new System.Windows.Forms.ComboBox();
			this.ivPbLocalDB = new pps.myButton2();
			this.ivPbRemoteDB = new pps.myButton2();
			this.ivPbUpdate = new pps.myButton2();
			this.ivPbAbout = new pps.myButton2();
			this.ivTabControl = new System.Windows.Forms.TabControl();
			this.ivTpDatabase = new System.Windows.Forms.TabPage();
			this.ivTpFile = new System.Windows.Forms.TabPage();
			this.ivPnlFooter = new System.Windows.Forms.Panel();
			this.ivLlDisclaimer = new System.Windows.Forms.LinkLabel();
			this.ivLlContactUs = new System.Windows.Forms.LinkLabel();
			this.ivLlTermsOfUse = new System.Windows.Forms.LinkLabel();
			this.ivPbClose = new pps.myButton2();
			this.ivToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.ivTimerUpdate = new System.Windows.Forms.Timer(this.components);
			this.ivPnlHeader.SuspendLayout();
			this.ivTabControl.SuspendLayout();
			this.ivPnlFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// ivPnlHeader
			// 
			this.ivPnlHeader.Controls.Add(this.ivLblProductSelector);
			this.ivPnlHeader.Controls.Add(this.ivLblChooseLuminaireType);
			this.ivPnlHeader.Controls.Add(this.ivRbVisual);
			this.ivPnlHeader.Controls.Add(this.ivRbSelectionMode);
			this.ivPnlHeader.Controls.Add(this.ivPbBack);
			this.ivPnlHeader.Controls.Add(this.ivDbRegion);
			this.ivPnlHeader.Controls.Add(this.ivDbLanguage);
			this.ivPnlHeader.Controls.Add(this.ivPbLocalDB);
			this.ivPnlHeader.Controls.Add(this.ivPbRemoteDB);
			this.ivPnlHeader.Controls.Add(this.ivPbUpdate);
			this.ivPnlHeader.Controls.Add(this.ivPbAbout);
			this.ivPnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.ivPnlHeader.Location = new System.Drawing.Point(0, 0);
			this.ivPnlHeader.Name = "ivPnlHeader";
			this.ivPnlHeader.Size = new System.Drawing.Size(892, 54);
			this.ivPnlHeader.TabIndex = 0;
			// 
			// ivLblProductSelector
			// 
			this.ivLblProductSelector.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ivLblProductSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
			this.ivLblProductSelector.Location = new System.Drawing.Point(8, 6);
			this.ivLblProductSelector.Name = "ivLblProductSelector";
			this.ivLblProductSelector.Size = new System.Drawing.Size(300, 20);
			this.ivLblProductSelector.TabIndex = 0;
			this.ivLblProductSelector.Text = "Zentevik Product Selector";
			// 
			// ivLblChooseLuminaireType
			// 
			this.ivLblChooseLuminaireType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivLblChooseLuminaireType.Location = new System.Drawing.Point(8, 31);
			this.ivLblChooseLuminaireType.Name = "ivLblChooseLuminaireType";
			this.ivLblChooseLuminaireType.Size = new System.Drawing.Size(300, 16);
			this.ivLblChooseLuminaireType.TabIndex = 1;
			this.ivLblChooseLuminaireType.Text = "Choose luminaire type";
			// 
			// ivRbVisual
			// 
			this.ivRbVisual.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivRbVisual.Location = new System.Drawing.Point(330, 29);
			this.ivRbVisual.Name = "ivRbVisual";
			this.ivRbVisual.Size = new System.Drawing.Size(90, 20);
			this.ivRbVisual.TabIndex = 2;
			this.ivRbVisual.TabStop = true;
			this.ivRbVisual.Text = "Visual";
			this.ivRbVisual.UseVisualStyleBackColor = true;
			this.ivRbVisual.CheckedChanged += new System.EventHandler(this.ivRbMode_CheckedChanged);
			// 
			// ivRbSelectionMode
			// 
			this.ivRbSelectionMode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ivRbSelectionMode.Location = new System.Drawing.Point(424, 29);
			this.ivRbSelectionMode.Name = "ivRbSelectionMode";
			this.ivRbSelectionMode.Size = new System.Drawing.Size(130, 20);
			this.ivRbSelectionMode.TabIndex = 3;
			this.ivRbSelectionMode.Text = "Selection mode";
			this.ivRbSelectionMode.UseVisualStyleBackColor = true;
			this.ivRbSelectionMode.CheckedChanged += new System.EventHandler(this.ivRbMode_CheckedChanged);
			// 
			// ivPbBack
			// 
			this.ivPbBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbBack.FocusRectangleEnabled = true;
			this.ivPbBack.ForeColor = System.Drawing.Color.White;
			this.ivPbBack.Image = null;
			this.ivPbBack.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbBack.Location = new System.Drawing.Point(560, 27);
			this.ivPbBack.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbBack.Name = "ivPbBack";
			this.ivPbBack.OffsetPressedContent = true;
			this.ivPbBack.Size = new System.Drawing.Size(91, 23);
			this.ivPbBack.StretchImage = false;
			this.ivPbBack.TabIndex = 4;
			this.ivPbBack.Text = "Back";
			this.ivPbBack.TextDropShadow = false;
			this.ivPbBack.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbBack.UseVisualStyleBackColor = false;
			this.ivPbBack.Visible = false;
			this.ivPbBack.Click += new System.EventHandler(this.ivPbBack_Click);
			// 
			// ivDbRegion
			// 
			this.ivDbRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ivDbRegion.FormattingEnabled = true;
			this.ivDbRegion.Location = new System.Drawing.Point(330, 4);
			this.ivDbRegion.Name = "ivDbRegion";
			this.ivDbRegion.Size = new System.Drawing.Size(90, 21);
			this.ivDbRegion.TabIndex = 5;
			this.ivDbRegion.SelectionChangeCommitted += new System.EventHandler(this.ivDbRegion_SelectionChangeCommitted);
			// 
			// ivDbLanguage
			// 
			this.ivDbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ivDbLanguage.FormattingEnabled = true;
			this.ivDbLanguage.Location = new System.Drawing.Point(424, 4);
			this.ivDbLanguage.Name = "ivDbLanguage";
			this.ivDbLanguage.Size = new System.Drawing.Size(60, 21);
			this.ivDbLanguage.TabIndex = 6;
			this.ivDbLanguage.SelectionChangeCommitted += new System.EventHandler(this.ivDbLanguage_SelectionChangeCommitted);
			// 
			// ivPbLocalDB
			// 
			this.ivPbLocalDB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbLocalDB.FocusRectangleEnabled = true;
			this.ivPbLocalDB.ForeColor = System.Drawing.Color.White;
			this.ivPbLocalDB.Image = null;
			this.ivPbLocalDB.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbLocalDB.Location = new System.Drawing.Point(494, 3);
			this.ivPbLocalDB.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbLocalDB.Name = "ivPbLocalDB";
			this.ivPbLocalDB.OffsetPressedContent = true;
			this.ivPbLocalDB.Size = new System.Drawing.Size(105, 23);
			this.ivPbLocalDB.StretchImage = false;
			this.ivPbLocalDB.TabIndex = 7;
			this.ivPbLocalDB.Text = "Local database";
			this.ivPbLocalDB.TextDropShadow = false;
			this.ivPbLocalDB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbLocalDB.UseVisualStyleBackColor = false;
			this.ivPbLocalDB.Click += new System.EventHandler(this.ivPbLocalDB_Click);
			// 
			// ivPbRemoteDB
			// 
			this.ivPbRemoteDB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbRemoteDB.FocusRectangleEnabled = true;
			this.ivPbRemoteDB.ForeColor = System.Drawing.Color.White;
			this.ivPbRemoteDB.Image = null;
			this.ivPbRemoteDB.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbRemoteDB.Location = new System.Drawing.Point(603, 3);
			this.ivPbRemoteDB.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbRemoteDB.Name = "ivPbRemoteDB";
			this.ivPbRemoteDB.OffsetPressedContent = true;
			this.ivPbRemoteDB.Size = new System.Drawing.Size(105, 23);
			this.ivPbRemoteDB.StretchImage = false;
			this.ivPbRemoteDB.TabIndex = 8;
			this.ivPbRemoteDB.Text = "Remote database";
			this.ivPbRemoteDB.TextDropShadow = false;
			this.ivPbRemoteDB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbRemoteDB.UseVisualStyleBackColor = false;
			this.ivPbRemoteDB.Click += new System.EventHandler(this.ivPbRemoteDB_Click);
			// 
			// ivPbUpdate
			// 
			this.ivPbUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
			this.ivPbUpdate.FocusRectangleEnabled = true;
			this.ivPbUpdate.ForeColor = System.Drawing.Color.White;
			this.ivPbUpdate.Image = null;
			this.ivPbUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbUpdate.Location = new System.Drawing.Point(712, 3);
			this.ivPbUpdate.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbUpdate.Name = "ivPbUpdate";
			this.ivPbUpdate.OffsetPressedContent = true;
			this.ivPbUpdate.Size = new System.Drawing.Size(75, 23);
			this.ivPbUpdate.StretchImage = false;
			this.ivPbUpdate.TabIndex = 9;
			this.ivPbUpdate.Text = "Update";
			this.ivPbUpdate.TextDropShadow = false;
			this.ivPbUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbUpdate.UseVisualStyleBackColor = false;
			this.ivPbUpdate.Visible = false;
			this.ivPbUpdate.Click += new System.EventHandler(this.ivPbUpdate_Click);
			// 
			// ivPbAbout
			// 
			this.ivPbAbout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbAbout.FocusRectangleEnabled = true;
			this.ivPbAbout.ForeColor = System.Drawing.Color.White;
			this.ivPbAbout.Image = null;
			this.ivPbAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbAbout.Location = new System.Drawing.Point(791, 3);
			this.ivPbAbout.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbAbout.Name = "ivPbAbout";
			this.ivPbAbout.OffsetPressedContent = true;
			this.ivPbAbout.Size = new System.Drawing.Size(91, 23);
			this.ivPbAbout.StretchImage = false;
			this.ivPbAbout.TabIndex = 10;
			this.ivPbAbout.Text = "About";
			this.ivPbAbout.TextDropShadow = false;
			this.ivPbAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbAbout.UseVisualStyleBackColor = false;
			this.ivPbAbout.Click += new System.EventHandler(this.ivPbAbout_Click);
			// 
			// ivTabControl
			// 
			this.ivTabControl.Controls.Add(this.ivTpDatabase);
			this.ivTabControl.Controls.Add(this.ivTpFile);
			this.ivTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ivTabControl.Location = new System.Drawing.Point(0, 54);
			this.ivTabControl.Name = "ivTabControl";
			this.ivTabControl.SelectedIndex = 0;
			this.ivTabControl.Size = new System.Drawing.Size(892, 584);
			this.ivTabControl.TabIndex = 1;
			this.ivTabControl.SelectedIndexChanged += new System.EventHandler(this.ivTabControl_SelectedIndexChanged);
			// 
			// ivTpDatabase
			// 
			this.ivTpDatabase.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ivTpDatabase.Location = new System.Drawing.Point(4, 22);
			this.ivTpDatabase.Name = "ivTpDatabase";
			this.ivTpDatabase.Size = new System.Drawing.Size(884, 558);
			this.ivTpDatabase.TabIndex = 0;
			this.ivTpDatabase.Text = "Database";
			// 
			// ivTpFile
			// 
			this.ivTpFile.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ivTpFile.Location = new System.Drawing.Point(4, 22);
			this.ivTpFile.Name = "ivTpFile";
			this.ivTpFile.Size = new System.Drawing.Size(884, 558);
			this.ivTpFile.TabIndex = 1;
			this.ivTpFile.Text = "File";
			// 
			// ivPnlFooter
			// 
			this.ivPnlFooter.Controls.Add(this.ivLlDisclaimer);
			this.ivPnlFooter.Controls.Add(this.ivLlContactUs);
			this.ivPnlFooter.Controls.Add(this.ivLlTermsOfUse);
			this.ivPnlFooter.Controls.Add(this.ivPbClose);
			this.ivPnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ivPnlFooter.Location = new System.Drawing.Point(0, 638);
			this.ivPnlFooter.Name = "ivPnlFooter";
			this.ivPnlFooter.Size = new System.Drawing.Size(892, 32);
			this.ivPnlFooter.TabIndex = 2;
			// 
			// ivLlDisclaimer
			// 
			this.ivLlDisclaimer.AutoSize = true;
			this.ivLlDisclaimer.Location = new System.Drawing.Point(8, 9);
			this.ivLlDisclaimer.Name = "ivLlDisclaimer";
			this.ivLlDisclaimer.Size = new System.Drawing.Size(55, 13);
			this.ivLlDisclaimer.TabIndex = 0;
			this.ivLlDisclaimer.TabStop = true;
			this.ivLlDisclaimer.Text = "Disclaimer";
			this.ivLlDisclaimer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLlFooter_LinkClicked);
			// 
			// ivLlContactUs
			// 
			this.ivLlContactUs.AutoSize = true;
			this.ivLlContactUs.Location = new System.Drawing.Point(120, 9);
			this.ivLlContactUs.Name = "ivLlContactUs";
			this.ivLlContactUs.Size = new System.Drawing.Size(59, 13);
			this.ivLlContactUs.TabIndex = 1;
			this.ivLlContactUs.TabStop = true;
			this.ivLlContactUs.Text = "Contact us";
			this.ivLlContactUs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLlFooter_LinkClicked);
			// 
			// ivLlTermsOfUse
			// 
			this.ivLlTermsOfUse.AutoSize = true;
			this.ivLlTermsOfUse.Location = new System.Drawing.Point(232, 9);
			this.ivLlTermsOfUse.Name = "ivLlTermsOfUse";
			this.ivLlTermsOfUse.Size = new System.Drawing.Size(70, 13);
			this.ivLlTermsOfUse.TabIndex = 2;
			this.ivLlTermsOfUse.TabStop = true;
			this.ivLlTermsOfUse.Text = "Terms of use";
			this.ivLlTermsOfUse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLlFooter_LinkClicked);
			// 
			// ivPbClose
			// 
			this.ivPbClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
			this.ivPbClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ivPbClose.FocusRectangleEnabled = true;
			this.ivPbClose.ForeColor = System.Drawing.Color.White;
			this.ivPbClose.Image = null;
			this.ivPbClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ivPbClose.Location = new System.Drawing.Point(780, 4);
			this.ivPbClose.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
			this.ivPbClose.Name = "ivPbClose";
			this.ivPbClose.OffsetPressedContent = true;
			this.ivPbClose.Size = new System.Drawing.Size(91, 23);
			this.ivPbClose.StretchImage = false;
			this.ivPbClose.TabIndex = 3;
			this.ivPbClose.Text = "Close";
			this.ivPbClose.TextDropShadow = false;
			this.ivPbClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ivPbClose.UseVisualStyleBackColor = false;
			// 
			// ivTimerUpdate
			// 
			this.ivTimerUpdate.Interval = 1000;
			this.ivTimerUpdate.Tick += new System.EventHandler(this.ivTimerUpdate_Tick);
			// 
			// FormPPSMainTabs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(892, 670);
			this.Controls.Add(this.ivTabControl);
			this.Controls.Add(this.ivPnlFooter);
			this.Controls.Add(this.ivPnlHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormPPSMainTabs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Luminaire Selection";
			this.ivPnlHeader.ResumeLayout(false);
			this.ivTabControl.ResumeLayout(false);
			this.ivPnlFooter.ResumeLayout(false);
			this.ivPnlFooter.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
