/*
 * Lets the user pick a folder, lists the photometric files in it that match the ticked formats,
 * and then either adds the selected files to the luminaire type selector one by one or hands them
 * to the multi-file export dialog. The folder is kept in ivInitialDirectoryOpenFileDialog and
 * written back to ivLastSettings. Every change of folder, format box or sort order runs
 * UpdateListOfLuminaireFiles, which rebuilds the list and resets the three list indices and the
 * per-file flux map. Selecting one file, or choosing Properties from the right-click menu, reads
 * that file through ReadLuminaireAndUpdateDialog to fill the info panel, and a flux read through
 * Properties is remembered per file name for the export list. Adding runs AddLuminaire for each
 * selected file and gathers its messages into a log that is shown at the end.
 */
namespace pps
{
    using luminaire;
    using pps.Exceptions;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Multi-file variant of FormFileCommon. It reuses the base class's info panel, Add, Export and
    /// Close buttons and its ReadLuminaireFile, and adds the folder input, the file list and its
    /// context menu.
    /// </summary>
    public class FormFileMulti : FormFileCommon
    {
        private IContainer components;
        private GroupBox ivGrpInputDirectory;
        /// <summary>
        /// Current input folder. Listing, reading and the settings write-back all use it, and
        /// ReadLuminaireAndUpdateDialog builds its file paths from it rather than from the edit
        /// box.
        /// </summary>
        private string ivInitialDirectoryOpenFileDialog;
        /// <summary>
        /// Set to true by any edit of the info fields and reset to false whenever the panel is
        /// loaded or cleared.
        /// </summary>
        private bool ivLuminaireInfoChanged;
        /// <summary>
        /// True when the type selector says C-plane rotation should not be shown, in which case
        /// Init hides the rotation controls.
        /// </summary>
        private bool ivEdtRotateCPlanesHide;
        /// <summary>
        /// List index that gets a red dotted outline while the context menu is open. -1 means none.
        /// It is cleared when the menu closes.
        /// </summary>
        private int ivLbListOfLuminaireFiles_RightClickIndex;
        /// <summary>
        /// List index last right-clicked. It is kept after the menu closes so the Properties
        /// handler can still find the item.
        /// </summary>
        private int ivLbListOfLuminaireFiles_MaybePropertiesIndex;
        /// <summary>
        /// List index whose properties are shown in the info panel, drawn with its own background.
        /// While it is 0 or more, selection changes no longer reload the panel. It is reset to -1
        /// on every list rebuild.
        /// </summary>
        private int ivLbListOfLuminaireFiles_PropertiesIndex;
        /// <summary>
        /// Maps a bare file name to the lamp flux read through Properties.
        /// AddLuminairesToTypeSelector copies it into the matching CSharedLuminaire. The map is
        /// cleared on every list rebuild.
        /// </summary>
        private Dictionary<string, float> ivFileNameFluxList;
        private myButton2 ivPbBrowse;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label ivLblRotateCPlanes2;
        /// <summary>
        /// Rotation choices 0, 90, 180 and 270 degrees, which apply to every file added in one run.
        /// </summary>
        private ComboBox ivDbRotateCPlanes2;
        private Label ivLblDegrees2;
        /// <summary>
        /// Owner-drawn, multi-select list of bare file names. Full paths are built by joining the
        /// folder and a backslash in front of the name.
        /// </summary>
        private ListBox ivLbListOfLuminaireFiles;
        private TextBox ivEdtInputDirectory;
        private CheckBox ivCbIES;
        private CheckBox ivCbTM14;
        private CheckBox ivCbEulumdat;
        private CheckBox ivCbPhillum;
        private ContextMenuStrip ivCmsLuminaireFile;
        private ToolStripMenuItem ivTsmiRcLumFilesSelectAll;
        private ToolStripMenuItem ivTsmiRcLumFilesDeselectAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ivTsmiRcLumFilesProperties;
        private ProgressBar ivPBarLumList;
        private Label ivLblSortBy;
        /// <summary>
        /// Sort order for the list. Its item positions 0 to 4 are read by index in
        /// UpdateListOfLuminaireFiles.
        /// </summary>
        private ComboBox ivDbSortBy;
        private GroupBox ivGrpListOfLuminaireFiles;
        private GroupBox ivGrpSelectedLuminaire;
        private TextBox ivEdtReferenceName;
        private Label ivLblReferenceName;
        private Label ivLblRotateCPlanes2Remark;
        private myButton2 ivPbSet;
        private Panel panel8;
        private Panel panel9;

        /// <summary>
        /// Format list and type selector are stored before InitializeComponent, and the parent and
        /// the flux map before Init. Init lists files, which clears ivFileNameFluxList and reads
        /// the format check boxes, so all of these must exist by then.
        /// </summary>
        public FormFileMulti(CLuminaireTypeSelector aLuminaireTypeSelector, FormPPSMain aParent, ArrayList aAllowedInputFormats)
        {
            this.ivAllowedInputFormats = aAllowedInputFormats;
            this.ivLuminaireTypeSelector = aLuminaireTypeSelector;
            this.InitializeComponent();
            this.ivParent = aParent;
            this.ivLbListOfLuminaireFiles_RightClickIndex = -1;
            this.ivLbListOfLuminaireFiles_MaybePropertiesIndex = -1;
            this.ivLbListOfLuminaireFiles_PropertiesIndex = -1;
            this.ivFileNameFluxList = new Dictionary<string, float>();
            this.Init();
        }

        /// <summary>
        /// Replaces each designer text with the localised string only when CPPS.DlgStrings has a
        /// non-null entry for it. Otherwise the designer default stays.
        /// </summary>
        private void SetMultiLanguageStrings()
        {
            base.SetMultiLanguageStrings();
            if (CPPS.DlgStrings[CLiterals.STR_2_GB_INPUT_DIRECTORY] != null)
            {
                this.ivGrpInputDirectory.Text = CPPS.DlgStrings[CLiterals.STR_2_GB_INPUT_DIRECTORY];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_GB_LUMINAIRES] != null)
            {
                this.ivGrpLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_2_GB_LUMINAIRES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_REFERENCE_NAME] != null)
            {
                this.ivLblReferenceName.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_REFERENCE_NAME];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_PB_BROWSE] != null)
            {
                this.ivPbBrowse.Text = CPPS.DlgStrings[CLiterals.STR_2_PB_BROWSE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_ROTATE_CPLANES] != null)
            {
                this.ivLblRotateCPlanes2.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_ROTATE_CPLANES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_SELECTED_LUMINAIRES] != null)
            {
                this.ivLblRotateCPlanes2Remark.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_SELECTED_LUMINAIRES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_DEGREES] != null)
            {
                this.ivLblDegrees2.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_DEGREES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_FILE_LIST] != null)
            {
                this.ivGrpListOfLuminaireFiles.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_FILE_LIST];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY] != null)
            {
                this.ivLblSortBy.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY];
            }
            // Fallback captions for the sort choices, used when no localised string is found.
            string lEmptyString = "";
            string lSortByName = "-Name";
            string lSortByDate = "-Date";
            string lSortByType = "-Type";
            string lSortBySize = "-Size";
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_NAME] != null)
            {
                lSortByName = CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_NAME];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_DATE] != null)
            {
                lSortByDate = CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_DATE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_TYPE] != null)
            {
                lSortByType = CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_TYPE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_SIZE] != null)
            {
                lSortBySize = CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY_SIZE];
            }
            // The order of these items is the contract with UpdateListOfLuminaireFiles: 0 keeps
            // the order GetFiles returns, and 1 to 4 sort by name, write time, extension and size.
            this.ivDbSortBy.Items.Clear();
            this.ivDbSortBy.Items.Add(lEmptyString);
            this.ivDbSortBy.Items.Add(lSortByName);
            this.ivDbSortBy.Items.Add(lSortByDate);
            this.ivDbSortBy.Items.Add(lSortByType);
            this.ivDbSortBy.Items.Add(lSortBySize);
            // Moving the selection from -1 to 0 raises ivDbSortBy_SelectedIndexChanged, which
            // already lists the files in the current folder.
            this.ivDbSortBy.SelectedIndex = 0;
            if ((this.ivParent != null) && (CPPS.DlgStrings[CLiterals.STR_2_ST_PARENT_FORM_TEXT] != null))
            {
                this.ivParent.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_PARENT_FORM_TEXT];
            }
        }

        /// <summary>
        /// Call order matters. The folder must be read from settings before
        /// SetMultiLanguageStrings, because setting the sort index there already triggers a listing
        /// of that folder.
        /// </summary>
        private void Init()
        {
            base.Init();
            this.ivInitialDirectoryOpenFileDialog = base.ivLastSettings.InitialDirectoryOpenFileDialog;
            this.SetMultiLanguageStrings();
            this.ivEdtReferenceName.ReadOnly = true;
            this.ivEdtRotateCPlanesHide = false;
            if (!this.ivLuminaireTypeSelector.ShowRotateCPlanes())
            {
                this.ivEdtRotateCPlanesHide = true;
                this.ivLblRotateCPlanes2.Hide();
                this.ivDbRotateCPlanes2.Hide();
                this.ivLblDegrees2.Hide();
            }
            // Each AddItem carries a value from 0 to 3 for 0, 90, 180 and 270 degrees.
            // AddLuminaire treats any value other than 0 as a rotation request and passes the
            // value to RotateDistribution.
            this.ivDbRotateCPlanes2.Items.Clear();
            this.ivDbRotateCPlanes2.Items.Add(new AddItem("0", 0));
            this.ivDbRotateCPlanes2.Items.Add(new AddItem("90", 1));
            this.ivDbRotateCPlanes2.Items.Add(new AddItem("180", 2));
            this.ivDbRotateCPlanes2.Items.Add(new AddItem("270", 3));
            this.ivDbRotateCPlanes2.SelectedIndex = 0;
            // When the text actually changes, this raises ivEdtInputDirectory_TextChanged, which
            // stores the folder if it exists and rebuilds the list.
            this.ivEdtInputDirectory.Text = this.ivInitialDirectoryOpenFileDialog;
            // A format missing from ivAllowedInputFormats has its box unticked and disabled, so
            // its extensions drop out of the listing. Unticking raises
            // ivCbFileFormat_CheckedChanged, which relists the folder.
            if (!this.ivAllowedInputFormats.Contains(CPPS.EInputFormat.Phillum))
            {
                this.ivCbPhillum.Checked = false;
                this.ivCbPhillum.Enabled = false;
            }
            if (!this.ivAllowedInputFormats.Contains(CPPS.EInputFormat.Ies))
            {
                this.ivCbIES.Checked = false;
                this.ivCbIES.Enabled = false;
            }
            if (!this.ivAllowedInputFormats.Contains(CPPS.EInputFormat.Eulumdat))
            {
                this.ivCbEulumdat.Checked = false;
                this.ivCbEulumdat.Enabled = false;
            }
            if (!this.ivAllowedInputFormats.Contains(CPPS.EInputFormat.Tm14))
            {
                this.ivCbTM14.Checked = false;
                this.ivCbTM14.Enabled = false;
            }
            this.UpdateListOfLuminaireFiles(this.ivInitialDirectoryOpenFileDialog);
        }

        /// <summary>
        /// Rebuilds the list for aDirectory. An empty string clears both the list and the type
        /// selector's shared luminaires. A folder that does not exist leaves the list empty but
        /// keeps the shared luminaires. In every case the info panel is reset, and Add, Export and
        /// the as-point box are enabled only if something is still selected.
        /// </summary>
        private void UpdateListOfLuminaireFiles(string aDirectory)
        {
            // Old indices and stored fluxes refer to the previous list contents, so they are
            // discarded before the items change.
            this.ivLbListOfLuminaireFiles_RightClickIndex = -1;
            this.ivLbListOfLuminaireFiles_MaybePropertiesIndex = -1;
            this.ivLbListOfLuminaireFiles_PropertiesIndex = -1;
            this.ivFileNameFluxList.Clear();
            if (aDirectory == "")
            {
                this.ivLbListOfLuminaireFiles.BeginUpdate();
                this.ivLbListOfLuminaireFiles.Items.Clear();
                this.ivLbListOfLuminaireFiles.EndUpdate();
                this.ivLuminaireTypeSelector.SharedLuminaires.Clear();
            }
            else
            {
                this.ivLbListOfLuminaireFiles.BeginUpdate();
                this.ivLbListOfLuminaireFiles.Items.Clear();
                DirectoryInfo lFolderInfo = new DirectoryInfo(aDirectory);
                if (lFolderInfo.Exists)
                {
                    // Allowed extensions in lower case. Eulumdat and TM14 each bring two, so
                    // ticking only Eulumdat lists both .eul and .ldt files.
                    List<string> lExtensions = new List<string>();
                    if (this.ivCbPhillum.Checked)
                    {
                        lExtensions.Add(".phl");
                    }
                    if (this.ivCbIES.Checked)
                    {
                        lExtensions.Add(".ies");
                    }
                    if (this.ivCbEulumdat.Checked)
                    {
                        lExtensions.Add(".eul");
                        lExtensions.Add(".ldt");
                    }
                    if (this.ivCbTM14.Checked)
                    {
                        lExtensions.Add(".tm14");
                        lExtensions.Add(".cib");
                    }
                    List<FileInfo> lFiles = new List<FileInfo>();
                    lFiles.AddRange(lFolderInfo.GetFiles());
                    // The extension is lowered before the lookup, so a file named A.IES still
                    // matches ".ies".
                    lFiles = lFiles.FindAll(delegate (FileInfo f)
                    {
                        return lExtensions.Contains(f.Extension.ToLower());
                    }
                    );
                    // All sorts are ascending. Name and extension use string.CompareTo, which
                    // compares by the current culture, while write time and length compare as
                    // numbers.
                    if (this.ivDbSortBy.SelectedIndex == 1)
                    {
                        lFiles.Sort(delegate (FileInfo f1, FileInfo f2)
                        {
                            return f1.Name.CompareTo(f2.Name);
                        }
                        );
                    }
                    if (this.ivDbSortBy.SelectedIndex == 2)
                    {
                        lFiles.Sort(delegate (FileInfo f1, FileInfo f2)
                        {
                            return f1.LastWriteTime.CompareTo(f2.LastWriteTime);
                        }
                        );
                    }
                    if (this.ivDbSortBy.SelectedIndex == 3)
                    {
                        lFiles.Sort(delegate (FileInfo f1, FileInfo f2)
                        {
                            return f1.Extension.CompareTo(f2.Extension);
                        }
                        );
                    }
                    if (this.ivDbSortBy.SelectedIndex == 4)
                    {
                        lFiles.Sort(delegate (FileInfo f1, FileInfo f2)
                        {
                            return f1.Length.CompareTo(f2.Length);
                        }
                        );
                    }
                    foreach (FileInfo lFile in lFiles)
                    {
                        this.ivLbListOfLuminaireFiles.Items.Add(lFile.Name);
                    }
                }
                this.ivLbListOfLuminaireFiles.EndUpdate();
            }
            // InitLuminaireInfo runs here because the previous file's data no longer matches any
            // selected item.
            this.InitLuminaireInfo();
            this.ivPbAdd.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != 0;
            this.ivPbExport.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != 0;
            this.ivCbLuminaireAsPoint.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != 0;
        }

        /// <summary>
        /// OK stores the new folder, relists it and saves it to settings. A settings failure is
        /// shown but the update goes ahead. Cancel keeps the folder and the list, blanks the info
        /// panel and disables Add, Export and the as-point box.
        /// </summary>
        private void ivPbBrowse_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.ivInitialDirectoryOpenFileDialog;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.ivInitialDirectoryOpenFileDialog = this.folderBrowserDialog1.SelectedPath;
                this.UpdateListOfLuminaireFiles(this.ivInitialDirectoryOpenFileDialog);
                try
                {
                    base.ivLastSettings.InitialDirectoryOpenFileDialog = this.ivInitialDirectoryOpenFileDialog;
                }
                catch (CRegistryAccessException ex)
                {
                    ex.ShowException();
                }
                // Setting the edit box after the list is built raises its TextChanged handler,
                // which relists the same folder.
                this.ivEdtInputDirectory.Text = this.ivInitialDirectoryOpenFileDialog;
            }
            else
            {
                this.ivLuminaireInfoChanged = false;
                this.ivEdtHousing.Text = "";
                this.ivEdtOptics.Text = "";
                this.ivEdtLampName.Text = "";
                this.ivEdtNumberOfLamps.Text = "";
                this.ivEdtBallast.Text = "";
                this.ivEdtLampColour.Text = "";
                this.ivEdtLampFlux.Text = "";
                this.ivPctPolarIntensity.Image = null;
                // The caption labels get their localised text back and their value labels are
                // emptied.
                this.ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LOR];
                this.ivLblLORValue.Text = "";
                this.ivLblSystemFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
                this.ivLblSystemFluxValue.Text = "";
                this.ivLblTotalLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
                this.ivLblTotalLampFluxValue.Text = "";
                this.ivLblSystemPower.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
                this.ivLblSystemPowerValue.Text = "";
                this.ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
                this.ivLblDimensionsValue.Text = "";
                this.ivPbAdd.Enabled = false;
                this.ivPbExport.Enabled = false;
                this.ivCbLuminaireAsPoint.Enabled = false;
            }
        }

        /// <summary>
        /// Besides the base fields, shows the reference name, then clears the change flag that the
        /// text assignments just set.
        /// </summary>
        private void UpdateLuminaireInfo(ILuminaire aLuminaire)
        {
            base.UpdateLuminaireInfo(aLuminaire);
            this.ivEdtReferenceName.Text = aLuminaire.GeneralInfo.ReferenceName;
            this.ivLuminaireInfoChanged = false;
        }

        /// <summary>
        /// Reads ivInitialDirectoryOpenFileDialog plus the bare file name with a progress window
        /// showing. The return value is true only if the file exists and ReadLuminaireFile marks it
        /// valid. Read errors are shown to the user and give false, and false also resets the info
        /// panel.
        /// </summary>
        private bool ReadLuminaireAndUpdateDialog(string aFileName)
        {
            bool lValidFile = false;
            ILuminaire lLuminaire = new CLuminaire(CPPS.PdtComInstance);
            string lFilePath = this.ivInitialDirectoryOpenFileDialog + @"\" + aFileName;
            myProgressBar lProgressBar = null;
            // The constructor hands back the inner bar through lProgressBar. The window is hidden at the end
            // whether or not the read succeeded.
            BarProgress lBarProgress = new BarProgress(out lProgressBar);
            lBarProgress.Show();
            lProgressBar.Refresh();
            bool lFileExists = File.Exists(lFilePath);
            if (lFileExists)
            {
                try
                {
                    // When the read throws, lValidFile keeps its false value and lLuminaire stays
                    // the empty CLuminaire made above.
                    lLuminaire = base.ReadLuminaireFile(lFilePath, out lValidFile);
                    lProgressBar.Value += 100;
                    lProgressBar.Refresh();
                }
                catch (CLuminaireFileReadException ex)
                {
                    ex.ShowException();
                }
                catch (CPdtComException ex)
                {
                    ex.ShowException();
                }
                catch (CLuminaireNotValidException ex)
                {
                    ex.ShowException();
                }
            }
            if (lValidFile && (lFileExists != false))
            {
                this.UpdateLuminaireInfo(lLuminaire);
                this.UpdatePolarIntensityNormalDiagram(lLuminaire);
                lValidFile = true;
            }
            else
            {
                this.InitLuminaireInfo();
            }
            lBarProgress.Hide();
            return lValidFile;
        }

        /// <summary>
        /// Clears the panel through the base class and also empties the reference name. All
        /// technical fields stay read-only in this form.
        /// </summary>
        private void InitLuminaireInfo()
        {
            base.InitLuminaireInfo();
            this.ivEdtReferenceName.Text = "";
            this.ivEdtHousing.ReadOnly = true;
            this.ivEdtOptics.ReadOnly = true;
            this.ivEdtLampName.ReadOnly = true;
            this.ivEdtNumberOfLamps.ReadOnly = true;
            this.ivEdtBallast.ReadOnly = true;
            this.ivEdtLampColour.ReadOnly = true;
            this.ivEdtLampFlux.ReadOnly = true;
            this.ivLuminaireInfoChanged = false;
        }

        /// <summary>
        /// Reads, checks and adds one file. Every failure goes into aLog as a "+-&gt;" line instead
        /// of a dialog, so a batch carries on past bad files. The file is added only if it exists,
        /// reads as valid, passes ValidateLuminaire and, when rotation is requested, rotation is
        /// allowed and the type selector does not already use it.
        /// </summary>
        private void AddLuminaire(string aFileName, ArrayList aLog)
        {
            bool lValidFile = false;
            bool lRotateAllowed = false;
            bool lRotateRequested = false;
            bool lFileExists = File.Exists(aFileName);
            ILuminaire lLuminaire = new CLuminaire(CPPS.PdtComInstance);
            if (lFileExists)
            {
                try
                {
                    lLuminaire = base.ReadLuminaireFile(aFileName, out lValidFile);
                }
                catch (CLuminaireFileReadException ex)
                {
                    aLog.Add("+->" + ex.Message);
                }
                catch (CPdtComException ex)
                {
                    aLog.Add("+->" + ex.Message);
                }
                catch (CLuminaireNotValidException ex)
                {
                    aLog.Add("+->" + ex.Message);
                }
                if (lValidFile)
                {
                    lValidFile = this.ValidateLuminaire(lLuminaire, aLog);
                }
            }
            // The rotation choice is read even for a file that failed to load. Value 0 (0 degrees)
            // means no rotation is asked for.
            AddItem lSelectedItem = (AddItem)this.ivDbRotateCPlanes2.SelectedItem;
            if (lSelectedItem.Value() != 0)
            {
                lRotateRequested = true;
            }
            if (lValidFile)
            {
                if (lFileExists)
                {
                    if (lRotateRequested)
                    {
                        // Rotation is refused for Type B data, and for Type C Phillum data whose
                        // tilt at measurement is not zero, as in FormFile. A tilt within about
                        // 1.2e-7 of zero counts as zero. A refusal leaves lRotateAllowed false and logs the
                        // message below.
                        if ((lLuminaire.Measurement.System == EMeasurementSystem.pdtmsTypeB) || (((lLuminaire.Measurement.System == EMeasurementSystem.pdtmsTypeC) && this.ivFileIsPhillum) && (Math.Abs(lLuminaire.Measurement.TiltAtMeasurement) > 1.1920928955078125e-07)))
                        {
                            lRotateAllowed = false;
                        }
                        else
                        {
                            // When RotateDistribution sets a nonzero lError, that error is logged
                            // as text but lRotateAllowed stays true, so the luminaire is still
                            // added.
                            lRotateAllowed = ((CLuminaire)lLuminaire).RotateDistributionAllowed(lSelectedItem.Value());
                            if (lRotateAllowed)
                            {
                                int lError = 0;
                                ((CLuminaire)lLuminaire).RotateDistribution(lSelectedItem.Value(), out lError);
                                if (lError != 0)
                                {
                                    string lErrorString = string.Format(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR], ((EPdtErrors)lError).ToString());
                                    aLog.Add("+->" + lErrorString);
                                }
                            }
                        }
                        if (!lRotateAllowed)
                        {
                            aLog.Add("+->" + CPPS.ErrStrings[CErrors.ERR_6_NO_ROTATE]);
                        }
                    }
                }
            }
            if (lValidFile)
            {
                if (lFileExists)
                {
                    // This is true when no rotation was requested or the rotation was allowed.
                    if (!lRotateRequested || (lRotateRequested && (lRotateAllowed != false)))
                    {
                        try
                        {
                            // The product ID counter in settings goes up before the duplicate
                            // check, so a duplicate still uses up an ID. A settings failure is
                            // shown, and the ID is then read back from the settings whatever the
                            // outcome.
                            base.ivLastSettings.PhotometricProductId = base.ivLastSettings.PhotometricProductId + 1;
                        }
                        catch (CRegistryAccessException ex)
                        {
                            ex.ShowException();
                        }
                        lLuminaire.PhotometricProduct.ID = base.ivLastSettings.PhotometricProductId;
                        // A luminaire the type selector already uses is logged as a duplicate and
                        // not added.
                        if (this.ivLuminaireTypeSelector.LumTypeIsUsed(lLuminaire))
                        {
                            aLog.Add("+-> " + CPPS.ErrStrings[CErrors.ERR_1_LUMINAIRE_DUPLICATION_ERROR]);
                        }
                        else
                        {
                            // The as-point box state is passed along with the luminaire.
                            this.ivLuminaireTypeSelector.AddSingleLuminaire(lLuminaire, this.ivCbLuminaireAsPoint.Checked);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds every selected file in list order, logging a start line, one "Add: path" line per
        /// file followed by any messages from AddLuminaire, and an end line. The log dialog is
        /// shown modally once all files are done, after the wait cursor is restored.
        /// </summary>
        private void ivPbAdd_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ArrayList lLog = new ArrayList();
            lLog.Add(CPPS.DlgStrings[CLiterals.STR_6_ST_START]);
            int lIndex = 0;
            while (true)
            {
                if (lIndex >= this.ivLbListOfLuminaireFiles.SelectedItems.Count)
                {
                    lLog.Add(CPPS.DlgStrings[CLiterals.STR_6_ST_END]);
                    Cursor.Current = Cursors.Default;
                    // English fallback title, used when no localised string exists.
                    string lTitle = "Log Dialog: Add Input Files";
                    if (CPPS.DlgStrings[CLiterals.STR_6_ST_ADD_LOG] != null)
                    {
                        lTitle = CPPS.DlgStrings[CLiterals.STR_6_ST_ADD_LOG];
                    }
                    FormLog lFormLog = new FormLog(lLog, lTitle);
                    lFormLog.ShowDialog();
                    break;
                }
                // The path uses the edit box text, so the typed folder is joined to each bare
                // name.
                lLog.Add(CPPS.DlgStrings[CLiterals.STR_6_ST_ADD] + ": " + this.ivEdtInputDirectory.Text + @"\" + (string)this.ivLbListOfLuminaireFiles.SelectedItems[lIndex]);
                this.AddLuminaire(this.ivEdtInputDirectory.Text + @"\" + (string)this.ivLbListOfLuminaireFiles.SelectedItems[lIndex], lLog);
                lIndex++;
            }
        }

        /// <summary>
        /// Shared handler for the info text boxes and the base rotation combo box. It only flags
        /// that the panel was edited.
        /// </summary>
        private void ivLuminaireInfo_TextChanged(object sender, EventArgs e)
        {
            this.ivLuminaireInfoChanged = true;
        }

        /// <summary>
        /// Every keystroke relists whatever the box holds. The setting is saved only when the text
        /// names an existing folder, so a half-typed path lists nothing but leaves the saved folder
        /// unchanged.
        /// </summary>
        private void ivEdtInputDirectory_TextChanged(object sender, EventArgs e)
        {
            if (Directory.Exists(this.ivEdtInputDirectory.Text))
            {
                this.ivInitialDirectoryOpenFileDialog = this.ivEdtInputDirectory.Text;
                try
                {
                    base.ivLastSettings.InitialDirectoryOpenFileDialog = this.ivInitialDirectoryOpenFileDialog;
                }
                catch (CRegistryAccessException ex)
                {
                    ex.ShowException();
                }
            }
            this.UpdateListOfLuminaireFiles(this.ivEdtInputDirectory.Text);
        }

        /// <summary>
        /// Owner-draw colours: the properties item is dark navy with white text when selected and
        /// light grey with black text when not. Other selected items are light blue with white text
        /// and the rest are white with black text. The right-clicked item also gets a red dotted
        /// outline. An index of -1, as for an empty list, draws nothing.
        /// </summary>
        private void lstBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            Brush lTextBrush;
            if (e.Index != -1)
            {
                bool lThisItemIsSelected = false;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    lThisItemIsSelected = true;
                    // Clearing the Selected bit stops DrawBackground from painting the system
                    // highlight. lThisItemIsSelected keeps the selection for the colours below.
                    e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, e.BackColor);
                }
                // The properties colours take precedence over the normal selection colours.
                if (e.Index == this.ivLbListOfLuminaireFiles_PropertiesIndex)
                {
                    if (lThisItemIsSelected)
                    {
                        e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, e.ForeColor, Color.FromArgb(0, 0, 0x33));
                        lTextBrush = Brushes.White;
                    }
                    else
                    {
                        e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, e.ForeColor, Color.LightGray);
                        lTextBrush = Brushes.Black;
                    }
                }
                else if (lThisItemIsSelected)
                {
                    e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, e.ForeColor, Color.FromArgb(0x88, 0xc4, 0xfe));
                    lTextBrush = Brushes.White;
                }
                else
                {
                    e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, e.ForeColor, Color.White);
                    lTextBrush = Brushes.Black;
                }
                // The background, the text and the focus rectangle are drawn in that order, so the
                // text stays on top of the fill.
                e.DrawBackground();
                e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, lTextBrush, e.Bounds, StringFormat.GenericDefault);
                e.DrawFocusRectangle();
                if (e.Index == this.ivLbListOfLuminaireFiles_RightClickIndex)
                {
                    Pen lPen = new Pen(Brushes.Red, 1f);
                    lPen.DashStyle = DashStyle.Dot;
                    Rectangle lBounds = e.Bounds;
                    // One pixel is taken off the width and height because DrawRectangle draws one
                    // pixel past the given size, which keeps the right and bottom edges inside the
                    // item.
                    Rectangle lOutline = new Rectangle(lBounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                    e.Graphics.DrawRectangle(lPen, lOutline);
                }
            }
        }

        /// <summary>
        /// Checks field limits in this order: housing, optics and lamp name up to 30 characters,
        /// number of lamps 0 to 9999, ballast up to 35 characters, lamp colour up to 12, lamp flux
        /// 0 to 999999.9 and reference name up to 60. The first failure logs one line and returns
        /// false.
        /// </summary>
        private bool ValidateLuminaire(ILuminaire aLuminaire, ArrayList aLog)
        {
            int lErrorNum = 0;
            string testString = "";
            try
            {
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_HOUSING];
                if (aLuminaire.Housing.Name.Length > 30)
                {
                    // testString always holds the message for the field being checked, so the
                    // exception carries the name of the failing field. For example, a 31-character
                    // lamp name logs ErrStrings[0x57] formatted with the lamp-name string.
                    throw new Exception(testString);
                }
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_OPTICS];
                if (aLuminaire.HousingOptic.Name.Length > 30)
                {
                    throw new Exception(testString);
                }
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_LAMP_NAME];
                if (aLuminaire.Lamp.Name.Length > 30)
                {
                    throw new Exception(testString);
                }
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_NUMBER_OF_LAMPS];
                int lNrOfLamps = aLuminaire.PhotometricProduct.NrOfLamps;
                if ((lNrOfLamps < 0) || (lNrOfLamps > 0x270f))
                {
                    throw new Exception(testString);
                }
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_BALLAST];
                if (aLuminaire.PhotometricProduct.GearName.Length > 0x23)
                {
                    throw new Exception(testString);
                }
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_LAMP_COLOUR];
                if (aLuminaire.Lamp.ColourCode.Length > 12)
                {
                    throw new Exception(testString);
                }
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_LAMP_FLUX];
                float lLampFlux = (float)aLuminaire.PhotometricProduct.Flux;
                if ((lLampFlux < 0f) || (lLampFlux > 999999.9))
                {
                    throw new Exception(testString);
                }
                testString = CPPS.ErrStrings[CErrors.ERR_2_STR_REFERENCE_NAME];
                if (aLuminaire.GeneralInfo.ReferenceName.Length > 60)
                {
                    throw new Exception(testString);
                }
            }
            catch (Exception ex)
            {
                testString = ex.Message;
                lErrorNum = 0x57;
                string lErrorString = string.Format(CPPS.ErrStrings[lErrorNum], testString);
                aLog.Add("+-> " + lErrorString);
            }
            return (lErrorNum == 0);
        }

        /// <summary>
        /// Rebuilds the type selector's shared list from the current selection. Each entry gets the
        /// full path from the edit box and the allowed formats, plus the stored flux when
        /// Properties was used on that file name. With no folder, the list is left empty.
        /// </summary>
        private void AddLuminairesToTypeSelector()
        {
            this.ivLuminaireTypeSelector.SharedLuminaires.Clear();
            if (this.ivInitialDirectoryOpenFileDialog != "")
            {
                int lIndex = 0;
                while (true)
                {
                    if (lIndex >= this.ivLbListOfLuminaireFiles.SelectedItems.Count)
                    {
                        break;
                    }
                    string lFileName = (string)this.ivLbListOfLuminaireFiles.SelectedItems[lIndex];
                    string lFilePath = this.ivEdtInputDirectory.Text + @"\" + lFileName;
                    CSharedLuminaire lSharedLuminaire = new CSharedLuminaire(lFilePath, this.ivAllowedInputFormats);
                    if (this.ivFileNameFluxList.ContainsKey(lFileName))
                    {
                        lSharedLuminaire.LampFlux = this.ivFileNameFluxList[lFileName];
                    }
                    this.ivLuminaireTypeSelector.SharedLuminaires.Add(lSharedLuminaire);
                    lIndex++;
                }
            }
        }

        /// <summary>
        /// The shared list must be filled before FormExportMulti is created, because that dialog
        /// receives the same type selector.
        /// </summary>
        private void ivPbExport_Click(object sender, EventArgs e)
        {
            this.AddLuminairesToTypeSelector();
            FormExportMulti lFormExportMulti = new FormExportMulti(this.ivLuminaireTypeSelector, this.ivParent);
            lFormExportMulti.ShowDialog(this);
        }

        /// <summary>
        /// Shared by all four format boxes, so any tick change relists the folder in the edit box.
        /// </summary>
        private void ivCbFileFormat_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateListOfLuminaireFiles(this.ivEdtInputDirectory.Text);
        }

        /// <summary>
        /// A right-click prepares the context menu. Select All is enabled only while some item is
        /// unselected and Deselect All only while something is selected. Properties is enabled only
        /// when the click lands on an item, which is then recorded and outlined.
        /// </summary>
        private void ivLbListOfLuminaireFiles_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.ivTsmiRcLumFilesDeselectAll.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != 0;
                this.ivTsmiRcLumFilesSelectAll.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != this.ivLbListOfLuminaireFiles.Items.Count;
                int lIndex = this.ivLbListOfLuminaireFiles.IndexFromPoint(e.Location);
                if (lIndex != -1)
                {
                    this.ivTsmiRcLumFilesProperties.Enabled = true;
                    this.ivLbListOfLuminaireFiles_RightClickIndex = lIndex;
                    this.ivLbListOfLuminaireFiles_MaybePropertiesIndex = lIndex;
                    this.ivLbListOfLuminaireFiles.Invalidate();
                }
                else
                {
                    this.ivTsmiRcLumFilesProperties.Enabled = false;
                }
            }
        }

        /// <summary>
        /// IndexFromPoint(0, 0) gives the first visible item. Restoring it as TopIndex keeps the
        /// view from scrolling while every item is selected.
        /// </summary>
        private void ivTsmiRcLumFilesSelectAll_Click(object sender, EventArgs e)
        {
            this.ivLbListOfLuminaireFiles.BeginUpdate();
            int lTopIndex = this.ivLbListOfLuminaireFiles.IndexFromPoint(0, 0);
            for (int i = 0; i < this.ivLbListOfLuminaireFiles.Items.Count; i++)
            {
                this.ivLbListOfLuminaireFiles.SetSelected(i, true);
            }
            this.ivLbListOfLuminaireFiles.TopIndex = lTopIndex;
            this.ivLbListOfLuminaireFiles.EndUpdate();
        }

        /// <summary>
        /// Same scroll-keeping approach as Select All, clearing every item instead.
        /// </summary>
        private void ivTsmiRcLumFilesDeselectAll_Click(object sender, EventArgs e)
        {
            this.ivLbListOfLuminaireFiles.BeginUpdate();
            int lTopIndex = this.ivLbListOfLuminaireFiles.IndexFromPoint(0, 0);
            for (int i = 0; i < this.ivLbListOfLuminaireFiles.Items.Count; i++)
            {
                this.ivLbListOfLuminaireFiles.SetSelected(i, false);
            }
            this.ivLbListOfLuminaireFiles.TopIndex = lTopIndex;
            this.ivLbListOfLuminaireFiles.EndUpdate();
        }

        /// <summary>
        /// Loads the right-clicked file into the panel. Only on success does it become the
        /// properties item, and the flux text is parsed with "." as decimal separator and stored
        /// under the file name, replacing any earlier value.
        /// </summary>
        private void ivTsmiRcLumFilesProperties_Click(object sender, EventArgs e)
        {
            string lFileName = this.ivLbListOfLuminaireFiles.Items[this.ivLbListOfLuminaireFiles_MaybePropertiesIndex].ToString();
            if (this.ReadLuminaireAndUpdateDialog(lFileName))
            {
                this.ivLbListOfLuminaireFiles_PropertiesIndex = this.ivLbListOfLuminaireFiles_MaybePropertiesIndex;
                this.ivLbListOfLuminaireFiles.Invalidate();
                CultureInfo lCultInfo = new CultureInfo("en-US");
                lCultInfo.NumberFormat.NumberDecimalSeparator = ".";
                float lLampFlux = float.Parse(this.ivEdtLampFlux.Text, lCultInfo);
                if (!this.ivFileNameFluxList.ContainsKey(lFileName))
                {
                    this.ivFileNameFluxList.Add(lFileName, lLampFlux);
                }
                else
                {
                    this.ivFileNameFluxList[lFileName] = lLampFlux;
                }
            }
        }

        /// <summary>
        /// Only the outline is cleared. MaybePropertiesIndex is kept because the Properties click
        /// handler still needs it.
        /// </summary>
        private void ivCmsLuminaireFile_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            this.ivLbListOfLuminaireFiles_RightClickIndex = -1;
            this.ivLbListOfLuminaireFiles.Invalidate();
        }

        /// <summary>
        /// Add, Export and the as-point box follow whether anything is selected. Unless a
        /// properties item is pinned, selecting exactly one file loads it into the panel, and any
        /// other count clears the panel.
        /// </summary>
        private void ivLbListOfLuminaireFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ivPbAdd.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != 0;
            this.ivPbExport.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != 0;
            this.ivCbLuminaireAsPoint.Enabled = this.ivLbListOfLuminaireFiles.SelectedItems.Count != 0;
            if (this.ivLbListOfLuminaireFiles_PropertiesIndex < 0)
            {
                if (this.ivLbListOfLuminaireFiles.SelectedItems.Count == 1)
                {
                    string lFileName = this.ivLbListOfLuminaireFiles.Items[this.ivLbListOfLuminaireFiles.SelectedIndex].ToString();
                    this.ReadLuminaireAndUpdateDialog(lFileName);
                }
                else
                {
                    this.InitLuminaireInfo();
                }
            }
        }

        /// <summary>
        /// Relists the stored folder in the newly chosen order. This also runs when
        /// SetMultiLanguageStrings resets the index to 0.
        /// </summary>
        private void ivDbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateListOfLuminaireFiles(this.ivInitialDirectoryOpenFileDialog);
        }

        /// <summary>
        /// Disposes the components container, which owns the context menu, then lets the base class
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates this form's controls and repositions controls inherited from FormFileCommon. The
        /// base rotation combo box, its label and its degrees label are hidden in favour of
        /// ivDbRotateCPlanes2, which sits on the form itself. The four format boxes start ticked,
        /// the file list is owner-drawn with extended multi-select, and every handler in this file
        /// is wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ivGrpInputDirectory = new GroupBox();
            this.ivCbIES = new CheckBox();
            this.ivCbTM14 = new CheckBox();
            this.ivCbEulumdat = new CheckBox();
            this.ivCbPhillum = new CheckBox();
            this.ivEdtInputDirectory = new TextBox();
            this.ivPbBrowse = new myButton2();
            this.panel8 = new Panel();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.ivLblRotateCPlanes2 = new Label();
            this.ivDbRotateCPlanes2 = new ComboBox();
            this.ivLblDegrees2 = new Label();
            this.ivLbListOfLuminaireFiles = new ListBox();
            this.ivCmsLuminaireFile = new ContextMenuStrip(this.components);
            this.ivTsmiRcLumFilesSelectAll = new ToolStripMenuItem();
            this.ivTsmiRcLumFilesDeselectAll = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.ivTsmiRcLumFilesProperties = new ToolStripMenuItem();
            this.ivPBarLumList = new ProgressBar();
            this.ivLblSortBy = new Label();
            this.ivDbSortBy = new ComboBox();
            this.ivGrpListOfLuminaireFiles = new GroupBox();
            this.ivGrpSelectedLuminaire = new GroupBox();
            this.ivEdtReferenceName = new TextBox();
            this.ivLblReferenceName = new Label();
            this.panel9 = new Panel();
            this.ivLblRotateCPlanes2Remark = new Label();
            this.ivPbSet = new myButton2();
            this.ivGrpTechSpec.SuspendLayout();
            ((ISupportInitialize)this.ivPctPolar).BeginInit();
            this.ivGrpLuminaire.SuspendLayout();
            ((ISupportInitialize)this.ivPctPolarIntensity).BeginInit();
            this.ivGrpInputDirectory.SuspendLayout();
            this.ivCmsLuminaireFile.SuspendLayout();
            this.ivGrpListOfLuminaireFiles.SuspendLayout();
            this.ivGrpSelectedLuminaire.SuspendLayout();
            base.SuspendLayout();
            this.ivPbClose.TabIndex = 10;
            this.ivPbAdd.TabIndex = 9;
            this.ivPbAdd.Click += new EventHandler(this.ivPbAdd_Click);
            this.ivGrpTechSpec.Location = new Point(0x20f, 0xfb);
            this.ivGrpTechSpec.TabIndex = 4;
            this.ivPctPolar.Location = new Point(0x248, 0x119);
            this.ivGrpLuminaire.Controls.Add(this.ivPbSet);
            this.ivGrpLuminaire.Controls.Add(this.ivLblRotateCPlanes2Remark);
            this.ivGrpLuminaire.Controls.Add(this.ivLblDegrees2);
            this.ivGrpLuminaire.Controls.Add(this.ivLblRotateCPlanes2);
            this.ivGrpLuminaire.Size = new Size(0x1fa, 0x13a);
            this.ivGrpLuminaire.TabIndex = 3;
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblRotateCPlanes2, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblDegrees2, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblRotateCPlanes2Remark, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblHousing, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblOptics, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblLampName, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblNumberOfLamps, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblBallast, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblLampColour, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblLampFlux, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblRotateCPlanes, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivEdtHousing, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivEdtOptics, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivEdtLampName, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivEdtNumberOfLamps, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivEdtBallast, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivEdtLampColour, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivEdtLampFlux, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblLumen, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivLblDegrees, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivDbRotateCPlanes, 0);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivPbSet, 0);
            this.ivLblDegrees.Location = new Point(0x14e, 0x161);
            this.ivLblDegrees.Visible = false;
            this.ivLblLumen.ForeColor = SystemColors.GrayText;
            this.ivEdtLampFlux.Enabled = false;
            this.ivEdtLampFlux.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtLampColour.Enabled = false;
            this.ivEdtLampColour.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtBallast.Enabled = false;
            this.ivEdtBallast.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtNumberOfLamps.Enabled = false;
            this.ivEdtNumberOfLamps.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtLampName.Enabled = false;
            this.ivEdtLampName.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtOptics.Enabled = false;
            this.ivEdtOptics.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtHousing.Enabled = false;
            this.ivEdtHousing.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivLblRotateCPlanes.Location = new Point(6, 0x164);
            this.ivLblRotateCPlanes.Visible = false;
            this.ivLblLampFlux.ForeColor = SystemColors.GrayText;
            this.ivLblLampColour.ForeColor = SystemColors.GrayText;
            this.ivLblBallast.ForeColor = SystemColors.GrayText;
            this.ivLblNumberOfLamps.ForeColor = SystemColors.GrayText;
            this.ivLblLampName.ForeColor = SystemColors.GrayText;
            this.ivLblOptics.ForeColor = SystemColors.GrayText;
            this.ivLblHousing.ForeColor = SystemColors.GrayText;
            this.ivDbRotateCPlanes.Location = new Point(0x77, 0x161);
            this.ivDbRotateCPlanes.Visible = false;
            this.ivDbRotateCPlanes.TextChanged += new EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivPbExport.Location = new Point(0x20e, 0x201);
            this.ivPbExport.Click += new EventHandler(this.ivPbExport_Click);
            this.ivGrpInputDirectory.Controls.Add(this.ivCbIES);
            this.ivGrpInputDirectory.Controls.Add(this.ivCbTM14);
            this.ivGrpInputDirectory.Controls.Add(this.ivCbEulumdat);
            this.ivGrpInputDirectory.Controls.Add(this.ivCbPhillum);
            this.ivGrpInputDirectory.Controls.Add(this.ivEdtInputDirectory);
            this.ivGrpInputDirectory.Controls.Add(this.ivPbBrowse);
            this.ivGrpInputDirectory.Controls.Add(this.panel8);
            this.ivGrpInputDirectory.ForeColor = Color.FromArgb(0x30, 0x57, 0xd4);
            this.ivGrpInputDirectory.Location = new Point(15, 4);
            this.ivGrpInputDirectory.Name = "ivGrpInputDirectory";
            this.ivGrpInputDirectory.Size = new Size(0x1fa, 0x67);
            this.ivGrpInputDirectory.TabIndex = 0;
            this.ivGrpInputDirectory.TabStop = false;
            this.ivGrpInputDirectory.Text = "Input Directory";
            this.ivCbIES.AutoSize = true;
            this.ivCbIES.Checked = true;
            this.ivCbIES.CheckState = CheckState.Checked;
            this.ivCbIES.ForeColor = SystemColors.ControlText;
            this.ivCbIES.Location = new Point(0x10, 0x4c);
            this.ivCbIES.Name = "ivCbIES";
            this.ivCbIES.Size = new Size(0x48, 0x11);
            this.ivCbIES.TabIndex = 2;
            this.ivCbIES.Text = "IES (*.ies)";
            this.ivCbIES.UseVisualStyleBackColor = true;
            this.ivCbIES.CheckedChanged += new EventHandler(this.ivCbFileFormat_CheckedChanged);
            this.ivCbTM14.AutoSize = true;
            this.ivCbTM14.Checked = true;
            this.ivCbTM14.CheckState = CheckState.Checked;
            this.ivCbTM14.ForeColor = SystemColors.ControlText;
            this.ivCbTM14.Location = new Point(0x77, 0x4c);
            this.ivCbTM14.Name = "ivCbTM14";
            this.ivCbTM14.Size = new Size(120, 0x11);
            this.ivCbTM14.TabIndex = 2;
            this.ivCbTM14.Text = "TM14 (*.tm14; *.cib)";
            this.ivCbTM14.UseVisualStyleBackColor = true;
            this.ivCbTM14.CheckedChanged += new EventHandler(this.ivCbFileFormat_CheckedChanged);
            this.ivCbEulumdat.AutoSize = true;
            this.ivCbEulumdat.Checked = true;
            this.ivCbEulumdat.CheckState = CheckState.Checked;
            this.ivCbEulumdat.ForeColor = SystemColors.ControlText;
            this.ivCbEulumdat.Location = new Point(0x77, 0x35);
            this.ivCbEulumdat.Name = "ivCbEulumdat";
            this.ivCbEulumdat.Size = new Size(0x7c, 0x11);
            this.ivCbEulumdat.TabIndex = 2;
            this.ivCbEulumdat.Text = "Eulumdat (*.eul; *.ldt)";
            this.ivCbEulumdat.UseVisualStyleBackColor = true;
            this.ivCbEulumdat.CheckedChanged += new EventHandler(this.ivCbFileFormat_CheckedChanged);
            this.ivCbPhillum.AutoSize = true;
            this.ivCbPhillum.Checked = true;
            this.ivCbPhillum.CheckState = CheckState.Checked;
            this.ivCbPhillum.ForeColor = SystemColors.ControlText;
            this.ivCbPhillum.Location = new Point(0x10, 0x35);
            this.ivCbPhillum.Name = "ivCbPhillum";
            this.ivCbPhillum.Size = new Size(0x59, 0x11);
            this.ivCbPhillum.TabIndex = 2;
            this.ivCbPhillum.Text = "Phillum (*.phl)";
            this.ivCbPhillum.UseVisualStyleBackColor = true;
            this.ivCbPhillum.CheckedChanged += new EventHandler(this.ivCbFileFormat_CheckedChanged);
            this.ivEdtInputDirectory.BorderStyle = BorderStyle.None;
            this.ivEdtInputDirectory.Location = new Point(0x10, 0x1a);
            this.ivEdtInputDirectory.Name = "ivEdtInputDirectory";
            this.ivEdtInputDirectory.Size = new Size(0x185, 13);
            this.ivEdtInputDirectory.TabIndex = 0;
            this.ivEdtInputDirectory.TextChanged += new EventHandler(this.ivEdtInputDirectory_TextChanged);
            this.ivPbBrowse.BackColor = Color.FromArgb(0x7b, 0xa4, 0xd8);
            this.ivPbBrowse.FocusRectangleEnabled = true;
            this.ivPbBrowse.ForeColor = Color.White;
            this.ivPbBrowse.Image = null;
            this.ivPbBrowse.ImageAlign = ContentAlignment.MiddleRight;
            this.ivPbBrowse.Location = new Point(0x199, 0x16);
            this.ivPbBrowse.MouseOver_Color = Color.FromArgb(0x6a, 0x62, 0xf3);
            this.ivPbBrowse.Name = "ivPbBrowse";
            this.ivPbBrowse.OffsetPressedContent = true;
            this.ivPbBrowse.Size = new Size(0x5b, 0x17);
            this.ivPbBrowse.StretchImage = false;
            this.ivPbBrowse.TabIndex = 1;
            this.ivPbBrowse.Text = "Browse";
            this.ivPbBrowse.TextDropShadow = false;
            this.ivPbBrowse.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.ivPbBrowse.UseVisualStyleBackColor = true;
            this.ivPbBrowse.Click += new EventHandler(this.ivPbBrowse_Click);
            this.panel8.BackColor = Color.Gainsboro;
            this.panel8.Location = new Point(15, 0x19);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(0x187, 15);
            this.panel8.TabIndex = 3;
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            this.ivLblRotateCPlanes2.ForeColor = SystemColors.ControlText;
            this.ivLblRotateCPlanes2.Location = new Point(11, 0xc1);
            this.ivLblRotateCPlanes2.Name = "ivLblRotateCPlanes2";
            this.ivLblRotateCPlanes2.Size = new Size(0x66, 13);
            this.ivLblRotateCPlanes2.TabIndex = 5;
            this.ivLblRotateCPlanes2.Text = "Rotate CPlanes";
            this.ivDbRotateCPlanes2.FormattingEnabled = true;
            this.ivDbRotateCPlanes2.Location = new Point(0x86, 0x12f);
            this.ivDbRotateCPlanes2.Name = "ivDbRotateCPlanes2";
            this.ivDbRotateCPlanes2.Size = new Size(0x101, 0x15);
            this.ivDbRotateCPlanes2.TabIndex = 6;
            this.ivLblDegrees2.ForeColor = SystemColors.ControlText;
            this.ivLblDegrees2.Location = new Point(0x17c, 0xc1);
            this.ivLblDegrees2.Name = "ivLblDegrees2";
            this.ivLblDegrees2.Size = new Size(0x62, 13);
            this.ivLblDegrees2.TabIndex = 7;
            this.ivLblDegrees2.Text = "degrees";
            this.ivLbListOfLuminaireFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.ivLbListOfLuminaireFiles.BackColor = SystemColors.Window;
            this.ivLbListOfLuminaireFiles.BorderStyle = BorderStyle.FixedSingle;
            this.ivLbListOfLuminaireFiles.ContextMenuStrip = this.ivCmsLuminaireFile;
            this.ivLbListOfLuminaireFiles.DrawMode = DrawMode.OwnerDrawFixed;
            this.ivLbListOfLuminaireFiles.ForeColor = SystemColors.ControlText;
            this.ivLbListOfLuminaireFiles.FormattingEnabled = true;
            this.ivLbListOfLuminaireFiles.Location = new Point(9, 0x3b);
            this.ivLbListOfLuminaireFiles.Name = "ivLbListOfLuminaireFiles";
            this.ivLbListOfLuminaireFiles.SelectionMode = SelectionMode.MultiExtended;
            this.ivLbListOfLuminaireFiles.Size = new Size(0x142, 0xab);
            this.ivLbListOfLuminaireFiles.TabIndex = 2;
            this.ivLbListOfLuminaireFiles.DrawItem += new DrawItemEventHandler(this.lstBox_DrawItem);
            this.ivLbListOfLuminaireFiles.SelectedIndexChanged += new EventHandler(this.ivLbListOfLuminaireFiles_SelectedIndexChanged);
            this.ivLbListOfLuminaireFiles.MouseUp += new MouseEventHandler(this.ivLbListOfLuminaireFiles_MouseUp);
            this.ivCmsLuminaireFile.Items.AddRange(new ToolStripItem[] { this.ivTsmiRcLumFilesSelectAll, this.ivTsmiRcLumFilesDeselectAll, this.toolStripSeparator1, this.ivTsmiRcLumFilesProperties });
            this.ivCmsLuminaireFile.Name = "ivCmsLuminaireFile";
            this.ivCmsLuminaireFile.Size = new Size(0x88, 0x4c);
            this.ivCmsLuminaireFile.Closing += new ToolStripDropDownClosingEventHandler(this.ivCmsLuminaireFile_Closing);
            this.ivTsmiRcLumFilesSelectAll.Name = "ivTsmiRcLumFilesSelectAll";
            this.ivTsmiRcLumFilesSelectAll.Size = new Size(0x87, 0x16);
            this.ivTsmiRcLumFilesSelectAll.Text = "Select All";
            this.ivTsmiRcLumFilesSelectAll.Click += new EventHandler(this.ivTsmiRcLumFilesSelectAll_Click);
            this.ivTsmiRcLumFilesDeselectAll.Name = "ivTsmiRcLumFilesDeselectAll";
            this.ivTsmiRcLumFilesDeselectAll.Size = new Size(0x87, 0x16);
            this.ivTsmiRcLumFilesDeselectAll.Text = "Deselect All";
            this.ivTsmiRcLumFilesDeselectAll.Click += new EventHandler(this.ivTsmiRcLumFilesDeselectAll_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(0x84, 6);
            this.ivTsmiRcLumFilesProperties.Name = "ivTsmiRcLumFilesProperties";
            this.ivTsmiRcLumFilesProperties.Size = new Size(0x87, 0x16);
            this.ivTsmiRcLumFilesProperties.Text = "Properties";
            this.ivTsmiRcLumFilesProperties.Click += new EventHandler(this.ivTsmiRcLumFilesProperties_Click);
            this.ivPBarLumList.ForeColor = SystemColors.ActiveCaption;
            this.ivPBarLumList.Location = new Point(0x288, 0x201);
            this.ivPBarLumList.Name = "ivPBarLumList";
            this.ivPBarLumList.Size = new Size(0x57, 0x17);
            this.ivPBarLumList.Step = 1;
            this.ivPBarLumList.Style = ProgressBarStyle.Continuous;
            this.ivPBarLumList.TabIndex = 0x47;
            this.ivPBarLumList.Visible = false;
            this.ivLblSortBy.AutoSize = true;
            this.ivLblSortBy.ForeColor = SystemColors.ControlText;
            this.ivLblSortBy.Location = new Point(6, 0x1c);
            this.ivLblSortBy.Name = "ivLblSortBy";
            this.ivLblSortBy.Size = new Size(40, 13);
            this.ivLblSortBy.TabIndex = 0x48;
            this.ivLblSortBy.Text = "Sort by";
            this.ivDbSortBy.FormattingEnabled = true;
            this.ivDbSortBy.Location = new Point(0x87, 0x19);
            this.ivDbSortBy.Name = "ivDbSortBy";
            this.ivDbSortBy.Size = new Size(0xc4, 0x15);
            this.ivDbSortBy.TabIndex = 0x49;
            this.ivDbSortBy.SelectedIndexChanged += new EventHandler(this.ivDbSortBy_SelectedIndexChanged);
            this.ivGrpListOfLuminaireFiles.Controls.Add(this.ivDbSortBy);
            this.ivGrpListOfLuminaireFiles.Controls.Add(this.ivLblSortBy);
            this.ivGrpListOfLuminaireFiles.Controls.Add(this.ivLbListOfLuminaireFiles);
            this.ivGrpListOfLuminaireFiles.Location = new Point(0x210, 4);
            this.ivGrpListOfLuminaireFiles.Name = "ivGrpListOfLuminaireFiles";
            this.ivGrpListOfLuminaireFiles.Size = new Size(340, 0xf7);
            this.ivGrpListOfLuminaireFiles.TabIndex = 0x4a;
            this.ivGrpListOfLuminaireFiles.TabStop = false;
            this.ivGrpListOfLuminaireFiles.Text = "List of Luminaire Files";
            this.ivGrpSelectedLuminaire.Controls.Add(this.ivEdtReferenceName);
            this.ivGrpSelectedLuminaire.Controls.Add(this.ivLblReferenceName);
            this.ivGrpSelectedLuminaire.Controls.Add(this.panel9);
            this.ivGrpSelectedLuminaire.ForeColor = Color.FromArgb(0x30, 0x57, 0xd4);
            this.ivGrpSelectedLuminaire.Location = new Point(14, 0x1b1);
            this.ivGrpSelectedLuminaire.Name = "ivGrpSelectedLuminaire";
            this.ivGrpSelectedLuminaire.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.ivGrpSelectedLuminaire.Size = new Size(0x1fb, 0x3f);
            this.ivGrpSelectedLuminaire.TabIndex = 0x4b;
            this.ivGrpSelectedLuminaire.TabStop = false;
            this.ivGrpSelectedLuminaire.Text = "Selected Luminaire";
            this.ivEdtReferenceName.BackColor = SystemColors.ControlLightLight;
            this.ivEdtReferenceName.BorderStyle = BorderStyle.None;
            this.ivEdtReferenceName.Enabled = false;
            this.ivEdtReferenceName.Location = new Point(8, 0x20);
            this.ivEdtReferenceName.Name = "ivEdtReferenceName";
            this.ivEdtReferenceName.ReadOnly = true;
            this.ivEdtReferenceName.Size = new Size(490, 13);
            this.ivEdtReferenceName.TabIndex = 1;
            this.ivLblReferenceName.ForeColor = SystemColors.GrayText;
            this.ivLblReferenceName.Location = new Point(5, 0x10);
            this.ivLblReferenceName.Name = "ivLblReferenceName";
            this.ivLblReferenceName.Size = new Size(0x19f, 13);
            this.ivLblReferenceName.TabIndex = 0;
            this.ivLblReferenceName.Text = "Reference Name";
            this.panel9.BackColor = Color.Gainsboro;
            this.panel9.Location = new Point(7, 0x1f);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(0x1ec, 15);
            this.panel9.TabIndex = 2;
            this.ivLblRotateCPlanes2Remark.AutoSize = true;
            this.ivLblRotateCPlanes2Remark.ForeColor = SystemColors.ControlText;
            this.ivLblRotateCPlanes2Remark.Location = new Point(10, 0xd1);
            this.ivLblRotateCPlanes2Remark.Name = "ivLblRotateCPlanes2Remark";
            this.ivLblRotateCPlanes2Remark.Size = new Size(0x60, 13);
            this.ivLblRotateCPlanes2Remark.TabIndex = 0x12;
            this.ivLblRotateCPlanes2Remark.Text = "selected luminaires";
            this.ivPbSet.BackColor = Color.FromArgb(0x7b, 0xa4, 0xd8);
            this.ivPbSet.Enabled = false;
            this.ivPbSet.FocusRectangleEnabled = true;
            this.ivPbSet.ForeColor = Color.White;
            this.ivPbSet.Image = null;
            this.ivPbSet.ImageAlign = ContentAlignment.MiddleRight;
            this.ivPbSet.Location = new Point(0x199, 0x11d);
            this.ivPbSet.MouseOver_Color = Color.FromArgb(0x6a, 0x62, 0xf3);
            this.ivPbSet.Name = "ivPbSet";
            this.ivPbSet.OffsetPressedContent = true;
            this.ivPbSet.Size = new Size(0x5b, 0x17);
            this.ivPbSet.StretchImage = false;
            this.ivPbSet.TabIndex = 0x13;
            this.ivPbSet.Text = "Compose";
            this.ivPbSet.TextDropShadow = false;
            this.ivPbSet.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.ivPbSet.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.ivGrpSelectedLuminaire);
            base.Controls.Add(this.ivPBarLumList);
            base.Controls.Add(this.ivDbRotateCPlanes2);
            base.Controls.Add(this.ivGrpInputDirectory);
            base.Controls.Add(this.ivGrpListOfLuminaireFiles);
            base.Name = "FormFileMulti";
            base.Size = new Size(880, 0x225);
            base.Controls.SetChildIndex(this.ivGrpListOfLuminaireFiles, 0);
            base.Controls.SetChildIndex(this.ivGrpLuminaire, 0);
            base.Controls.SetChildIndex(this.ivGrpInputDirectory, 0);
            base.Controls.SetChildIndex(this.ivDbRotateCPlanes2, 0);
            base.Controls.SetChildIndex(this.ivPBarLumList, 0);
            base.Controls.SetChildIndex(this.ivCbLuminaireAsPoint, 0);
            base.Controls.SetChildIndex(this.ivPbExport, 0);
            base.Controls.SetChildIndex(this.ivPctPolar, 0);
            base.Controls.SetChildIndex(this.ivGrpTechSpec, 0);
            base.Controls.SetChildIndex(this.ivPbAdd, 0);
            base.Controls.SetChildIndex(this.ivPbClose, 0);
            base.Controls.SetChildIndex(this.ivGrpSelectedLuminaire, 0);
            this.ivGrpTechSpec.ResumeLayout(false);
            ((ISupportInitialize)this.ivPctPolar).EndInit();
            this.ivGrpLuminaire.ResumeLayout(false);
            this.ivGrpLuminaire.PerformLayout();
            ((ISupportInitialize)this.ivPctPolarIntensity).EndInit();
            this.ivGrpInputDirectory.ResumeLayout(false);
            this.ivGrpInputDirectory.PerformLayout();
            this.ivCmsLuminaireFile.ResumeLayout(false);
            this.ivGrpListOfLuminaireFiles.ResumeLayout(false);
            this.ivGrpListOfLuminaireFiles.PerformLayout();
            this.ivGrpSelectedLuminaire.ResumeLayout(false);
            this.ivGrpSelectedLuminaire.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
