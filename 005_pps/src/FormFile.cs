/*
 * Runs a dialog page that lists photometric luminaire files from a chosen folder, loads the one
 * picked, lets the user edit its descriptive fields and C-plane rotation, and passes it on by Add,
 * Export or leaving the page. The folder, format check boxes and sort choice all feed
 * UpdateListOfLuminaireFiles. Picking a list entry calls ReadLuminaireAndUpdateDialog, which reads
 * the file, fills the fields and unlocks editing. The keypress handlers limit what can be typed,
 * and ValidateLuminaireInfo rechecks the same limits before AddChangesToLuminaire writes the edits
 * and the chosen rotation into the working luminaire ivLuminaireToAdd. Two flags gate this work:
 * ivLuminaireLoaded decides whether validation runs at all, and ivLuminaireInfoChanged decides
 * whether edits are applied.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Media;
using System.Globalization;
using System.IO;

using luminaire;
using pps.Exceptions;

namespace pps
{
    /// <summary>
    /// Summary description for FormFile.
    /// </summary>
    public class FormFile : FormFileCommon
    {
        #region variable definion

        /// <summary>
        /// buffer for initial folder to search in to showFileOpenDialog
        /// </summary>
        private string ivInitialDirectoryOpenFileDialog;

        /// <summary>
        /// true if the luminaire information in the dialog was changed, false if not
        /// </summary>
        private bool ivLuminaireInfoChanged;

        /// <summary>
        /// indicates if the reference name should be readonly
        /// </summary>
        private bool ivEdtReferenceNameReadOnly;

        /// <summary>
        /// indicates if the rotatiuonfields for C-Planes should be shown or not
        /// </summary>
        private bool ivEdtRotateCPlanesHide;

        /// <summary>
        /// indicates if a luminaire is loaded or not
        /// </summary>
        private bool ivLuminaireLoaded;

        /// <summary>
        /// stores the loaded luminaire used to add to the dialog
        /// </summary>
        private ILuminaire ivLuminaireToAdd;

        /// <summary>
        /// Designer component container; Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox ivGrpSelectedLuminaire;
        /// <summary>
        /// Reference name box. It is read-only in the designer and becomes editable only after a
        /// load where editing is allowed and Init found renaming permitted. Typing is capped at 60
        /// characters.
        /// </summary>
        private System.Windows.Forms.TextBox ivEdtReferenceName;
        private System.Windows.Forms.Label ivLblReferenceName;

        /// <summary>
        /// openfiledialog
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Compose button: builds a reference name from the edited fields and writes it into the
        /// reference name box.
        /// </summary>
        private myButton2 ivPbSet;
        /// <summary>
        /// These format check boxes (TM14, Eulumdat, IES and Phillum below) choose which file
        /// extensions the list shows. Each starts checked, and Init unchecks and disables any
        /// format the caller did not allow.
        /// </summary>
        private System.Windows.Forms.CheckBox ivCbTM14;
        private System.Windows.Forms.CheckBox ivCbEulumdat;
        private System.Windows.Forms.CheckBox ivCbIES;
        private System.Windows.Forms.GroupBox ivGrpInputDirectory;
        private System.Windows.Forms.CheckBox ivCbPhillum;
        /// <summary>
        /// Input folder box. Every text change rebuilds the file list, and a folder that exists
        /// also becomes the current and last-used folder.
        /// </summary>
        private System.Windows.Forms.TextBox ivEdtInputDirectory;
        private myButton2 ivPbBrowse;
        /// <summary>
        /// Sort choice. Index 0 is the blank entry and keeps directory order; indexes 1 to 4 sort
        /// by name, last write time, extension and size.
        /// </summary>
        private System.Windows.Forms.ComboBox ivDbSortBy;
        private System.Windows.Forms.Label ivLblSortBy;
        /// <summary>
        /// Owner-drawn list of bare file names; selecting one loads that file.
        /// </summary>
        private System.Windows.Forms.ListBox ivLbListOfLuminaireFiles;

        /// <summary>
        /// folderbrowser
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox ivGrpListOfLuminaireFiles;
        /// <summary>
        /// Gray panels placed one pixel outside the borderless reference-name and folder text boxes
        /// on each side, so each box looks framed.
        /// </summary>
        private Panel panel22;
        private Panel panel11;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="aParent">the parent, if there is any, else null</param>
        public FormFile(CLuminaireTypeSelector aLuminaireTypeSelector, FormPPSMain aParent, System.Collections.ArrayList aAllowedInputFormats)
        {
            // The allowed formats and the selector must be stored before Init, which reads both to
            // disable format boxes and to decide on renaming and rotation.
            ivAllowedInputFormats = aAllowedInputFormats;
            ivLuminaireTypeSelector = aLuminaireTypeSelector;
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Working luminaire. It receives a copy of each loaded file and the user's edits, and
            // Add, Export and Leave copy it out from here.
            ivLuminaireToAdd = new CLuminaire(CPPS.PdtComInstance);
            // ivParent is set before Init because SetMultiLanguageStrings retitles the parent form
            // when one was given; a null parent is allowed.
            ivParent = aParent;
            
            Init();


        }


		#region private methods

        /// <summary>
        /// sets the strings according to the specified language
        /// </summary>
        private void SetMultiLanguageStrings()
        {
            // Base strings are set first. After that, each control's text is replaced only when a
            // localized string exists; otherwise the designer text stays.
            base.SetMultiLanguageStrings();

            if (CPPS.DlgStrings[CLiterals.STR_2_GB_INPUT_DIRECTORY] != null)
            {
                ivGrpInputDirectory.Text = CPPS.DlgStrings[CLiterals.STR_2_GB_INPUT_DIRECTORY];
            }

            if (CPPS.DlgStrings[CLiterals.STR_2_GB_SELECTED_LUMINAIRE] != null)
            {
                ivGrpSelectedLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_2_GB_SELECTED_LUMINAIRE];
            }

            if (CPPS.DlgStrings[CLiterals.STR_2_ST_REFERENCE_NAME] != null)
            {
                ivLblReferenceName.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_REFERENCE_NAME];
            }

            if (CPPS.DlgStrings[CLiterals.STR_2_PB_SET] != null)
            {
                ivPbSet.Text = CPPS.DlgStrings[CLiterals.STR_2_PB_SET];
            }

            if (CPPS.DlgStrings[CLiterals.STR_2_PB_BROWSE] != null)
            {
                ivPbBrowse.Text = CPPS.DlgStrings[CLiterals.STR_2_PB_BROWSE];
            }

            if (CPPS.DlgStrings[CLiterals.STR_2_ST_FILE_LIST] != null)
            {
                ivGrpListOfLuminaireFiles.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_FILE_LIST];
            }

            if (CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY] != null)
            {
                ivLblSortBy.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_SORT_BY];
            }

            // These are fallback sort labels, used when no localized string exists. The blank
            // first entry stands for unsorted.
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

            // Item order matters because UpdateListOfLuminaireFiles maps SelectedIndex 1 to 4 onto
            // name, date, type and size. Setting SelectedIndex to 0 raises SelectedIndexChanged,
            // which rebuilds the file list.
            ivDbSortBy.Items.Clear();
            ivDbSortBy.Items.Add(lEmptyString);
            ivDbSortBy.Items.Add(lSortByName);
            ivDbSortBy.Items.Add(lSortByDate);
            ivDbSortBy.Items.Add(lSortByType);
            ivDbSortBy.Items.Add(lSortBySize);
            ivDbSortBy.SelectedIndex = 0;

            // The parent caption changes only when a parent exists and a localized caption is
            // available.
            if (ivParent != null)
            {
                if (CPPS.DlgStrings[CLiterals.STR_2_ST_PARENT_FORM_TEXT] != null)
                {
                    ivParent.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_PARENT_FORM_TEXT];
                }
            }
        }

        /// <summary>
        /// initalizes the photometry - dataset
        /// </summary>
        private void Init()
        {
            // Base initialization runs first so the shared controls and ivLastSettings are ready
            // before this page uses them.
            base.Init();
            // The caller's folder wins; an empty string falls back to the last-used folder. This
            // must come before SetMultiLanguageStrings, because its sort reset rebuilds the list
            // from this folder.
            ivInitialDirectoryOpenFileDialog = ivLuminaireTypeSelector.Caller.FileInputFolder;
            if (ivInitialDirectoryOpenFileDialog == "")
            {
                ivInitialDirectoryOpenFileDialog = ivLastSettings.InitialDirectoryOpenFileDialog;
            }

            #region Localize ...
            SetMultiLanguageStrings();
            #endregion

            // The reference name stays read-only unless the selector allows renaming. This flag
            // only takes effect after a luminaire is loaded with editing allowed.
            ivEdtReferenceNameReadOnly = true;
            
            if (ivLuminaireTypeSelector.AllowChangeReferenceName())
            {
                ivEdtReferenceNameReadOnly = false;
            }

            // Setting the text raises ivEdtInputDirectory_TextChanged, which lists the folder and
            // stores it as last used if it exists.
            ivEdtInputDirectory.Text = ivInitialDirectoryOpenFileDialog;

            // enable only input formats, specified by the caller
            if (!ivAllowedInputFormats.Contains(CPPS.EInputFormat.Phillum))
            {
                ivCbPhillum.Checked = false;
                ivCbPhillum.Enabled = false;
            }
            if (!ivAllowedInputFormats.Contains(CPPS.EInputFormat.Ies))
            {
                ivCbIES.Checked = false;
                ivCbIES.Enabled = false;
            }
            if (!ivAllowedInputFormats.Contains(CPPS.EInputFormat.Eulumdat))
            {
                ivCbEulumdat.Checked = false;
                ivCbEulumdat.Enabled = false;
            }
            if (!ivAllowedInputFormats.Contains(CPPS.EInputFormat.Tm14))
            {
                ivCbTM14.Checked = false;
                ivCbTM14.Enabled = false;
            }

            // Explicit rebuild once every format box has its final state.
            UpdateListOfLuminaireFiles(ivInitialDirectoryOpenFileDialog);

            // When the selector hides rotation, the three rotation controls are hidden. The flag
            // is kept so ReadLuminaireAndUpdateDialog does not refill the hidden combo.
            ivEdtRotateCPlanesHide = false;

            if (!ivLuminaireTypeSelector.ShowRotateCPlanes())
            {
                ivEdtRotateCPlanesHide = true;
                ivLblRotateCPlanes.Hide();
                ivLblDegrees.Hide();
                ivDbRotateCPlanes.Hide();
            }

            // Nothing is loaded yet, so ValidateLuminaireInfo accepts the empty fields without
            // checking them.
            ivLuminaireLoaded = false;
        }

        /// <summary>
        /// updates the dialog according the luminaire information.
        /// </summary>
        /// <param name="aLuminaire">ILuminaire object to be read</param>
        private void UpdateLuminaireInfo(ILuminaire aLuminaire)
        {
            // Filling the field texts raises the text-changed handler, which marks the information
            // as edited. Resetting the flag afterwards keeps a freshly loaded file counted as
            // unedited.
            base.UpdateLuminaireInfo(aLuminaire);
            ivEdtReferenceName.Text = aLuminaire.GeneralInfo.ReferenceName;
            ivLuminaireInfoChanged = false;
        }
        

        /// <summary>
        /// Loads a luminaire into the dialog
        /// </summary>
        /// <param name="aFileName">filename ot read the data from</param>
        private void ReadLuminaireAndUpdateDialog(string aFileName)
        {
            // The out value from ReadLuminaireFile, together with the file's existence, decides
            // whether the dialog is filled or cleared.
            bool lFileIsPhillum = false;
            ILuminaire lLuminaire = new CLuminaire(CPPS.PdtComInstance);
            // The path joins the current folder, a backslash and the list entry; for folder X and
            // entry a.ies it gives X\a.ies.
            string lFilePath = ivInitialDirectoryOpenFileDialog + @"\" + aFileName;
            myProgressBar ProgBar = null;
            // The progress window returns its bar through the out parameter. The window is shown
            // before reading and hidden at the end of the method.
            BarProgress progress = new BarProgress(out ProgBar);
            progress.Show();
            ProgBar.Refresh();

                bool lFileExists = System.IO.File.Exists(lFilePath);

                // A missing file skips reading entirely. lFileIsPhillum then stays false, so the
                // else branch clears the dialog.
                if (lFileExists)
                {
                    // The three read exception types are shown to the user and not rethrown, so
                    // the method carries on to the branch below.
                    try
                    {
                        // open file
                        lLuminaire = ReadLuminaireFile(lFilePath, out lFileIsPhillum);
                        ProgBar.Value += 20;
                        ProgBar.Refresh();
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


                // The dialog is filled only when the read reported a valid file (the out value of
                // ReadLuminaireFile). A missing file or a caught read error clears the dialog
                // through InitLuminaireInfo.
                if (lFileIsPhillum && lFileExists != false)
                {
                    // The read data is copied into the working luminaire, while the display is
                    // drawn from the freshly read object.
                    ivLuminaireToAdd.Copy(lLuminaire);
                    // update dialog according to the luminaire
                    UpdateLuminaireInfo(lLuminaire);
                    UpdatePolarIntensityNormalDiagram(lLuminaire);

                    // set luminaireloaded flag to true because a luminaire is loaded
                    ivLuminaireLoaded = true;
                    // validate dialog fields
                    ValidateLuminaireInfo(false);

                    //enable input fields to change luminaire information
                    if (ivLuminaireTypeSelector.AllowEdit())
                    {

                        ivEdtHousing.ReadOnly = false;
                        ivEdtOptics.ReadOnly = false;
                        ivEdtLampName.ReadOnly = false;
                        ivEdtNumberOfLamps.ReadOnly = false;
                        ivEdtBallast.ReadOnly = false;
                        ivEdtLampColour.ReadOnly = false;
                        ivEdtLampFlux.ReadOnly = false;

                        //get allowed rotations
                        bool lRotateCPlanesIsCached = false;
                        // Rotation is fixed at 0 for measurement system B. It is also fixed for
                        // system A when ivFileIsPhillum is set and the tilt magnitude exceeds
                        // 1.1920928955078125e-07; smaller tilts count as zero. In that case the
                        // combo gets a single "0" entry with value 0 and is disabled.
                        if ((lLuminaire.Measurement.System == luminaire.EMeasurementSystem.B) ||
                            (lLuminaire.Measurement.System == luminaire.EMeasurementSystem.A && ivFileIsPhillum && Math.Abs(lLuminaire.Measurement.TiltAtMeasurement) > 1.1920928955078125e-07))
                        {
                            lRotateCPlanesIsCached = true;
                            ivDbRotateCPlanes.BeginUpdate();
                            ivDbRotateCPlanes.Items.Clear();
                            ivDbRotateCPlanes.Items.Add(new AddItem("0", 0));
                            ivDbRotateCPlanes.SelectedIndex = 0;
                            ivDbRotateCPlanes.EndUpdate();
                            ivDbRotateCPlanes.Enabled = false;
                        }

                        // Otherwise the allowed quarter turns are listed, unless Init hid the
                        // rotation controls.
                        if (!ivEdtRotateCPlanesHide && !lRotateCPlanesIsCached)
                        {
                            ivDbRotateCPlanes.Enabled = true;
                            ivDbRotateCPlanes.BeginUpdate();
                            ivDbRotateCPlanes.Items.Clear();

                            // Each i is a number of quarter turns: the angle is i·π/2, converted
                            // with ×180/π and formatted without decimals. For example, i=3 gives
                            // 3π/2, shown as "270" with value 3. The bar advances 20 per step
                            // whether or not that turn is allowed, so the read plus the loop add
                            // 20+4×20=100.
                            for (Int16 i = 0; i <= 3; i++)
                            {
                                if (((CLuminaire)lLuminaire).RotateDistributionAllowed(i))
                                {
                                    string lDegrees = "";
                                    double lAngle = i * (Math.PI / 2);
                                    lDegrees = string.Format("{0:f0}", (lAngle * (180 / Math.PI)));
                                    ivDbRotateCPlanes.Items.Add(new AddItem(lDegrees, i));
                                }
                                ProgBar.Value += 20;
                                ProgBar.Refresh();
                            }

                            // Selecting the first entry raises SelectedValueChanged, which draws a
                            // preview of that rotation.
                            if (ivDbRotateCPlanes.Items.Count > 0)
                            {
                                ivDbRotateCPlanes.SelectedIndex = 0;
                            }

                            // With zero or one entry there is nothing to choose, so the combo
                            // stays disabled; for example, allowed turns 0 and 180 give two
                            // entries and leave it enabled.
                            if ((ivDbRotateCPlanes.Items.Count == 0) ||
                                (ivDbRotateCPlanes.Items.Count == 1))
                            {
                                ivDbRotateCPlanes.Enabled = false;
                            }
                            ivDbRotateCPlanes.EndUpdate();
                        }

                        // The reference name is unlocked only when Init found renaming allowed.
                        if (!ivEdtReferenceNameReadOnly)
                        {
                            ivEdtReferenceName.ReadOnly = false;
                        }

                        // reset changed flag
                        ivLuminaireInfoChanged = false;
                    }
                    // These are enabled whenever a file loaded, even when editing is not allowed.
                    ivPbAdd.Enabled = true;
                    ivPbExport.Enabled = true;
                    ivCbLuminaireAsPoint.Enabled = true;
                }
                else
                {
                    InitLuminaireInfo();

                }
            progress.Hide();
        }


        /// <summary>
        /// Initializes the dialog with "" strings
        /// </summary>
        private void InitLuminaireInfo()
        {
            // Returns the page to its no-luminaire state: the base clears the shared fields, then
            // every edit field is locked, rotation is disabled, Add, Export and point are
            // disabled, and both flags are cleared.
            base.InitLuminaireInfo();
            ivEdtReferenceName.Text = "";

            ivEdtHousing.ReadOnly = true;
            ivEdtOptics.ReadOnly = true;
            ivEdtLampName.ReadOnly = true;
            ivEdtNumberOfLamps.ReadOnly = true;
            ivEdtBallast.ReadOnly = true;
            ivEdtLampColour.ReadOnly = true;
            ivEdtLampFlux.ReadOnly = true;
            ivDbRotateCPlanes.Enabled = false;
            ivEdtReferenceName.ReadOnly = true;

            // Clearing the reference name raises the text-changed handler, so the flag is reset
            // after that.
            ivLuminaireInfoChanged = false;

            ivPbAdd.Enabled = false;
            ivLuminaireLoaded = false;
            ivPbExport.Enabled = false;

            ivCbLuminaireAsPoint.Enabled = false;
        }


        /// <summary>
        /// validates the luminaire information
        /// </summary>
        /// <param name="lSuppresErrorMessage">if true, no error message is shown in case of error, if false an error message is thrown</param>
        private bool ValidateLuminaireInfo(bool lSuppresErrorMessage)
        {
            // Stays true when no luminaire is loaded, which lets Leave and Export pass with empty
            // fields.
            bool lLuminaireInfoIsValid = true;

            // new: use CultureInfo for conversion of decimal seperator
            CultureInfo lCultInfo = new CultureInfo("en-US");
            // Pinning the decimal separator to '.' means "1234.5" reads the same in every user
            // locale; LampFlux_KeyPress turns typed commas into periods to match.
            lCultInfo.NumberFormat.NumberDecimalSeparator = ".";

            if (ivLuminaireLoaded)
            {
                // check if housing is valid
                string lErrorString = "";

                try
                {
                    // lErrorString is set before each check so the thrown message names the field
                    // that failed. Checks stop at the first failure.
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_HOUSING];
                    if (ivEdtHousing.Text.Length > 30)
                        throw new CInvalidInputException(lErrorString);

                    // check if optics is valid
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_OPTICS];
                    if (ivEdtOptics.Text.Length > 30)
                        throw new CInvalidInputException(lErrorString);

                    // check if lampname is valid
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_LAMP_NAME];
                    if (ivEdtLampName.Text.Length > 30)
                        throw new CInvalidInputException(lErrorString);

                    // check if number of lamps is valid
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_NUMBER_OF_LAMPS];
                    string lString = ivEdtNumberOfLamps.Text;

                    // Int32.Parse throws on empty or non-numeric text. That exception goes to the
                    // general catch below, which shows its own message.
                    int lNrOfLamps = Int32.Parse(lString,lCultInfo);

                    // The range 0 to 9999 matches NumberOfLamps_KeyPress.
                    if ((lNrOfLamps < 0) || (lNrOfLamps > 9999))
                        throw new CInvalidInputException(lErrorString);
            
            
                    // check if ballast is valid
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_BALLAST];
                    if (ivEdtBallast.Text.Length > 35)
                        throw new CInvalidInputException(lErrorString);

                    // check if lampcolour is valid
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_LAMP_COLOUR];
                    if (ivEdtLampColour.Text.Length > 12)
                        throw new CInvalidInputException(lErrorString);
            
                    // check if lampflux is valid
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_LAMP_FLUX];
                    lString = ivEdtLampFlux.Text;

                    // Empty flux is rejected outright. Otherwise the value must lie in 0 to
                    // 999999.9, so 1000000 fails.
                    if (lString.CompareTo("") != 0)
                    {
                        float x = float.Parse(lString,lCultInfo);

                        if (x < 0 || x > 999999.9)
                            throw new CInvalidInputException(lErrorString);
                    }
                    else
                    {
                        throw new CInvalidInputException(lErrorString);
                    }
                
                    // checkif reference name is valid
                    lErrorString = CPPS.ErrStrings[CErrors.ERR_2_STR_REFERENCE_NAME];
                    // The length limits here match the keypress handlers: 30 for housing, optics
                    // and lamp name, 35 for ballast, 12 for colour and 60 for reference name.
                    if (ivEdtReferenceName.Text.Length > 60)
                        throw new CInvalidInputException(lErrorString);
            
                }
                catch (CInvalidInputException ex)
                {
                    // A field error is wrapped in the general invalid-input message, with the
                    // field text as a parameter, and kept out of the event log.
                    if (!lSuppresErrorMessage)
                    {
                        string lFurtherDescription = CPPS.ErrStrings[CErrors.ERR_2_INVALID_INPUT];
                        CInvalidInputException lEx = new CInvalidInputException(lFurtherDescription, ex);
                        lEx.Parameters = new string[] { ex.Message };
                        lEx.AddToEventLog = false;
                        lEx.ShowException();
                    }
                    lLuminaireInfoIsValid = false;
                }
                catch (Exception ex)
                {
                    // Any other exception, such as a parse failure, is shown using its own
                    // message.
                    if (!lSuppresErrorMessage)
                    {
                        CInvalidInputException cEx = new CInvalidInputException(ex.Message, ex);
                        cEx.ShowException();
                    }
                    lLuminaireInfoIsValid = false;
                }
            }
            return lLuminaireInfoIsValid;
        }

        #region private eventfunctions

        // Control input of reference-field.

        /// <summary>
        /// checks if user input of numberoflamps should be acceppted and changes the input-dataset accordingly
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void NumberOfLamps_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // Only digits and backspace (code 8) pass this first filter; any other key is refused
            // with a beep.
            if ((!Char.IsDigit(lChar)) && (lChar != 8))
            {
                e.Handled = true;
                SystemSounds.Beep.Play();
            }
            else
            {
                try
                {
                    // Backspace is accepted without a range check.
                    if (lChar != 8)
                    {
                        // new: use CultureInfo for conversion of decimal seperator
                        CultureInfo lCultInfo = new CultureInfo("en-US");
                        lCultInfo.NumberFormat.NumberDecimalSeparator = ".";

                        // The candidate text is the current text with the key appended. For
                        // example, "999"+'9' gives 9999 and is accepted, while "9999"+'9' gives
                        // 99999 and is refused; an overflow also lands in the catch.
                        string lTest = ivEdtNumberOfLamps.Text + lChar;
                        int lNrOfLamps = Int32.Parse(lTest,lCultInfo);
                        if (lNrOfLamps < 0 || lNrOfLamps > 9999)
                            throw new Exception();
                    }
                }
                catch (Exception)
                {
                    e.Handled = true;
                    SystemSounds.Beep.Play();
            
                }
            }
        }

        /// <summary>
        /// checks if user input of lampflux should be acceppted and changes the input-dataset accordingly
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void LampFlux_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // A comma is turned into a period and written back to e.KeyChar, so the box receives
            // the period.
            if (lChar == ',')
            {
                lChar = '.';
                e.KeyChar = lChar;
            }

            try
            {
                // Digits and periods are tested by parsing the text with the key appended.
                // "12.5"+'.' fails to parse and is refused; "99999"+'9' gives 999999 and is
                // accepted, but one more '9' is refused. Any other key except backspace is
                // refused.
                if ((Char.IsNumber(lChar)) || (lChar == '.'))
                {
                    // new: use CultureInfo for conversion of decimal seperator
                    CultureInfo lCultInfo = new CultureInfo("en-US");
                    lCultInfo.NumberFormat.NumberDecimalSeparator = ".";

                    string lTest1 = ivEdtLampFlux.Text + lChar;
                    float lLampFlux = float.Parse(lTest1,lCultInfo);
                    if (lLampFlux < 0 || lLampFlux > 999999.9)
                        throw new Exception();
                }
                else if (lChar != 8)
                {
                    throw new Exception();
            
                }
            }
            catch (Exception)
            {
                e.Handled = true;
                SystemSounds.Beep.Play();
                // A refused key leaves the text unchanged, so the flux that
                // ivLuminaireInfo_TextChanged took from it stays.
            }
        }
        

        /// <summary>
        /// checks if user input of housing should be acceppted and changes the input-dataset accordingly
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void Housing_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // Backspace always passes. Any other key is refused once the text already holds 30
            // characters, so the 30th is still accepted.
            if (lChar != 8)
            {
                if (ivEdtHousing.Text.Length + 1 > 30)
                {
                    e.Handled = true;
                    SystemSounds.Beep.Play();
                }
            }
        }


        /// <summary>
        /// checks if user input of optics should be acceppted and changes the input-dataset accordingly
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void Optics_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // Same rule as housing: at most 30 characters, backspace always allowed.
            if (lChar != 8)
            {
                if (ivEdtOptics.Text.Length + 1 > 30)
                {
                    e.Handled = true;
                    SystemSounds.Beep.Play();
                }
            }
        }

        /// <summary>
        /// checks if user input of lampname should be acceppted and changes the input-dataset accordingly
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void LampName_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // Same rule: lamp name is capped at 30 characters.
            if (lChar != 8)
            {
                if (ivEdtLampName.Text.Length + 1 > 30)
                {
                    e.Handled = true;
                    SystemSounds.Beep.Play();
                }
            }
        }

    

        /// <summary>
        /// checks if user input of ballast should be acceppted and changes the input-dataset accordingly
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void Ballast_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // Ballast is capped at 35 characters.
            if (lChar != 8)
            {
                if (ivEdtBallast.Text.Length + 1 > 35)
                {
                    e.Handled = true;
                    SystemSounds.Beep.Play();
                }
            }
        }


        /// <summary>
        /// checks if user input of lampcolour should be acceppted and changes the input-dataset accordingly
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void LampColour_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // Lamp colour is capped at 12 characters.
            if (lChar != 8)
            {
                if (ivEdtLampColour.Text.Length + 1 > 12)
                {
                    e.Handled = true;
                    SystemSounds.Beep.Play();
                }
            }
        }


        /// <summary>
        /// checks if user input of referencename should be acceppted
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ReferenceName_KeyPress(object sender, KeyPressEventArgs e)
        {
            char lChar = e.KeyChar;

            // Reference name is capped at 60 characters, matching ValidateLuminaireInfo.
            if (lChar != 8)
            {
                if (ivEdtReferenceName.Text.Length + 1 > 60)
                {
                    e.Handled = true;
                    SystemSounds.Beep.Play();
                }
            }
        }

        /// <summary>
        /// adds changes that the user made to the luminaire
        /// </summary>
        private void AddChangesToLuminaire(ref ILuminaire aLuminaire)
        {

            // Each edit field is copied into the luminaire. A parse exception propagates to the
            // callers (Add, Leave, Export), which catch any Exception and show a change-luminaire
            // error.
            aLuminaire.Housing.Name = ivEdtHousing.Text;
            aLuminaire.HousingOptic.Name = ivEdtOptics.Text;
            aLuminaire.Lamp.Name = ivEdtLampName.Text;
            aLuminaire.PhotometricProduct.NrOfLamps = Int32.Parse(ivEdtNumberOfLamps.Text);
            aLuminaire.PhotometricProduct.GearName = ivEdtBallast.Text;
            // new: use CultureInfo for conversion of decimal seperator
            CultureInfo lCultInfo = new CultureInfo("en-US");
            lCultInfo.NumberFormat.NumberDecimalSeparator = ".";

            aLuminaire.PhotometricProduct.Flux = (double)float.Parse(ivEdtLampFlux.Text,lCultInfo);
            aLuminaire.GeneralInfo.ReferenceName = ivEdtReferenceName.Text;

            // The selected item's Value is the quarter-turn count stored by
            // ReadLuminaireAndUpdateDialog; the fixed "0" entry carries 0.
            AddItem lSelectedItem = (AddItem)ivDbRotateCPlanes.SelectedItem;
            int lErrorNum = 0;
            // Rotation is applied first; then, if the CIE code is undefined, the LORs are filled.
            // A nonzero error code becomes a CPdtComException named by the enum value, which is
            // shown and swallowed so the method still finishes.
            try
            {
                ((CLuminaire)aLuminaire).RotateDistribution(lSelectedItem.Value(), out lErrorNum);

                if (lErrorNum != (int)EPdtErrors.EOk)
                    throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]) { Parameters = new string[] { ((EPdtErrors)lErrorNum).ToString() } };

                if (!aLuminaire.PhotometricPerformance.CIECode.Defined())
                {
                    lErrorNum = aLuminaire.FillLORsPdtCom();
                    if (lErrorNum != (int)EPdtErrors.EOk)
                        throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]) { Parameters = new string[] { ((EPdtErrors)lErrorNum).ToString() } };
                }
            }
            catch (CPdtComException ex)
            {
                ex.ShowException();
            }

            // make sure we do not use the calculation preconditions to determine whether they changed and to update the documents which depend on luminaires
            ((CLuminaire)aLuminaire).ForcePreconditionForCLuminaire();
        }

        #region eventfunctions in the dialog

        /// <summary>
        /// is called when the add-button is pressed by the user
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivPbAdd_Click(object sender, System.EventArgs e)
        {
            // lReturn turns false when applying the edits failed, and that stops the add.
            bool lReturn = true;

            //if validation successfull add to list 
            if(ValidateLuminaireInfo(false))
            {

                // An unedited luminaire is added exactly as read. An edited one is marked
                // Overruled before the edits are written into it.
                if (ivLuminaireInfoChanged)
                {
                    try
                    {
                        ivLuminaireToAdd.GeneralInfo.Overruled = true;
                        AddChangesToLuminaire(ref ivLuminaireToAdd);
                    }
                    catch (Exception lEx)
                    {
                        CLuminaireNotValidException ex = new CLuminaireNotValidException(CPPS.ErrStrings[CErrors.ERR_2_CHANGE_LUMINAIRE_ERROR]
                                , (Exception)lEx);
                        ex.ShowException();
                        lReturn = false;
                    }
                    
                }
                if (lReturn)
                {
                    // The counter in the last settings is incremented and its value becomes the
                    // product ID; a registry failure is shown and the ID takes whatever value the
                    // property then returns.
                    try
                    {
                        ivLastSettings.PhotometricProductId = ivLastSettings.PhotometricProductId + 1;
                    }
                    catch (CRegistryAccessException ex)
                    {
                        ex.ShowException();
                    }
                    ivLuminaireToAdd.PhotometricProduct.ID = ivLastSettings.PhotometricProductId;

                    // The selector receives a fresh CLuminaire filled by Copy rather than the
                    // working object, which is reset right after a successful add.
                    ILuminaire lLuminaireAdd = new CLuminaire(CPPS.PdtComInstance);
                    lLuminaireAdd.Copy(ivLuminaireToAdd);

                   
                    // For a duplicate, the error is shown without event logging and focus moves to
                    // the reference name if renaming is allowed. The return keeps the loaded
                    // luminaire and its edits.
                    if (ivLuminaireTypeSelector.LumTypeIsUsed(lLuminaireAdd))
                    {
                        CPPSException lEx = new pps.Exceptions.CPPSException(CPPS.ErrStrings[CErrors.ERR_1_LUMINAIRE_DUPLICATION_ERROR]);
                        lEx.AddToEventLog = false;
                        lEx.ShowException();

                        if (ivLuminaireTypeSelector.Caller.AllowChangeReferenceName)
                        {
                            ivEdtReferenceName.Focus();
                        }
                        return;
                    }
                    else
                    {
                        ivLuminaireTypeSelector.AddSingleLuminaire(lLuminaireAdd, ivCbLuminaireAsPoint.Checked);
                        // The working luminaire is overwritten with an empty one and the page is
                        // reset. The point box is also cleared for the next file.
                        ivLuminaireToAdd.Copy(new CLuminaire(CPPS.PdtComInstance));
                        // reset the dialog to the status which it had at the beginning
                        InitLuminaireInfo();
                        ivPbBrowse.Focus();
                        ivCbLuminaireAsPoint.Checked = false;
                    }
                }
            }
        }


        /// <summary>
        /// marks luminaireInformation as changed, when an input field has been changed or an input field is left
        /// </summary>
        /// <param name="aLuminaire">sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivLuminaireInfo_TextChanged(object sender, System.EventArgs e)
        {
            // Every wired field sets the flag, including text set from code, which is why the load
            // and reset paths clear it again afterwards.
            ivLuminaireInfoChanged = true;
            // validate lampflux
            if (sender == ivEdtLampFlux)
            {
                // The flux is stored in the working luminaire on every change so the diagram
                // follows typing. Unparsable or out-of-range text stores -1; empty text, for
                // example, gives -1.
                CultureInfo lCultInfo = new CultureInfo("en-US");
                lCultInfo.NumberFormat.NumberDecimalSeparator = ".";

                try
                {
                    float lLampFlux = float.Parse(ivEdtLampFlux.Text, lCultInfo);
                    if (lLampFlux < 0 || lLampFlux > 999999.9)
                        throw new Exception();

                    ivLuminaireToAdd.PhotometricProduct.Flux = lLampFlux;

                }
                catch (Exception)
                {
                    ivLuminaireToAdd.PhotometricProduct.Flux = -1;
                }
                UpdatePolarIntensityNormalDiagram(ivLuminaireToAdd);
            }
        }


        /// <summary>
        /// Is called when the user changes the Rotation of the C-Planes
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivDbRotateCPlanes_SelectedValueChanged(object sender, System.EventArgs e)
        {

            // Empty text means no entry is selected, so nothing is previewed.
            if (ivDbRotateCPlanes.Text != "")
            {
                // The rotation is applied to a copy, so the working luminaire stays unrotated; it
                // only reaches ivLuminaireToAdd through AddChangesToLuminaire. Errors are shown
                // and the preview is still drawn.
                AddItem lSelectedItem = (AddItem)ivDbRotateCPlanes.SelectedItem;
                ILuminaire lLuminaireToRotate = new CLuminaire(CPPS.PdtComInstance);
                lLuminaireToRotate.Copy(ivLuminaireToAdd);
                int lErrorNum = 0;
                try
                {
                    ((CLuminaire)lLuminaireToRotate).RotateDistribution(lSelectedItem.Value(), out lErrorNum);
                    if (lErrorNum != (int)EPdtErrors.EOk)
                        throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]) { Parameters = new string[] { ((EPdtErrors)lErrorNum).ToString() } };
                    if (!lLuminaireToRotate.PhotometricPerformance.CIECode.Defined())
                    {
                        lErrorNum = lLuminaireToRotate.FillLORsPdtCom();
                        if (lErrorNum != (int)EPdtErrors.EOk)
                            throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]) { Parameters = new string[] { ((EPdtErrors)lErrorNum).ToString() } };
                    }
                }
                catch (CPdtComException ex)
                {
                    ex.ShowException();
                }
                // make sure we do not use the calculation preconditions to determine whether they changed and to update the documents which depend on luminaires
                ((CLuminaire)lLuminaireToRotate).ForcePreconditionForCLuminaire();

                UpdatePolarIntensityNormalDiagram(lLuminaireToRotate);
            }
        }

        /// <summary>
        /// Is called when the user leaves the dialogs
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void FormFile_Leave(object sender, System.EventArgs e)
        {
            // The shared luminaire receives the working copy first, so the caller sees the loaded
            // data even when validation fails or nothing changed.
            ivLuminaireTypeSelector.SharedLuminaire.Copy(ivLuminaireToAdd);            
            // Passing true suppresses messages, since this runs when focus leaves the page.
            if (ValidateLuminaireInfo(true))
            {
                if (ivLuminaireInfoChanged)
                {
                    try
                    {
                        AddChangesToLuminaire(ref ivLuminaireToAdd);
                        ivLuminaireTypeSelector.SharedLuminaire.Copy(ivLuminaireToAdd);
                    }
                    catch (Exception ex)
                    {
                        CLuminaireNotValidException ex1 = new CLuminaireNotValidException(CPPS.ErrStrings[CErrors.ERR_2_CHANGE_LUMINAIRE_ERROR]
                                    , (Exception)ex);
                        ex1.ShowException();
                    }
                }

            }
       }

        /// <summary>
        /// Is called when the user press the "SET"-button
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivPbSet_Click(object sender, System.EventArgs e)
        {
            // Compose runs only when the fields are valid and something was edited. The factory
            // builds the name from the catalog family, the edited fields and the caller's family
            // flag.
            if (ValidateLuminaireInfo(false) && ivLuminaireInfoChanged)
            {
                ILuminaireFactory lFactory = new CLuminaireFactory();
                string lReferenceName = lFactory.CreateLuminaireReferenceName(ivLuminaireToAdd.CommercialInfo.CatalogFamilyName, ivEdtHousing.Text, Int32.Parse(ivEdtNumberOfLamps.Text)
                    , ivEdtLampName.Text, ivEdtLampColour.Text, ivEdtBallast.Text, ivEdtOptics.Text, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily);
                // Setting the text raises the text-changed handler, which marks the information as
                // edited again.
                ivEdtReferenceName.Text = lReferenceName;
            }

        }

        /// <summary>
        /// is called when the user presses the export-button
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivPbExport_Click(object sender, System.EventArgs e)
        {
            
            bool lValid = false;
            // Follows the same order as Leave, but shows messages. lValid turns true when no edits
            // are pending or when the edits were applied without error.
            ivLuminaireTypeSelector.SharedLuminaire.Copy(ivLuminaireToAdd);
            //if validation successfull add to list 
            if (ValidateLuminaireInfo(false))
            {

                if (ivLuminaireInfoChanged)
                {
                    try
                    {
                        AddChangesToLuminaire(ref ivLuminaireToAdd);
                        ivLuminaireTypeSelector.SharedLuminaire.Copy(ivLuminaireToAdd);
                        lValid = true;
                    }
                    catch (Exception ex)
                    {
                        CLuminaireNotValidException ex1 = new CLuminaireNotValidException(CPPS.ErrStrings[CErrors.ERR_2_CHANGE_LUMINAIRE_ERROR]
                                    , (Exception)ex);
                        ex1.ShowException();
                    }

                }
                else
                {
                    lValid = true;
                }
            }
            if (lValid)
            {
                // The export dialog opens modally, with empty strings for its last two arguments.
                FormExport lFormExport = new FormExport(ivLuminaireTypeSelector, ivParent, "", "");
                lFormExport.ShowDialog();
            }
        }

        /// <summary>
        /// is called when the user presses the browse-button
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivPbBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current folder. On OK the list is rebuilt, the folder is
            // stored, and the box text is updated; that update raises TextChanged, which rebuilds
            // the list again.
            folderBrowserDialog1.SelectedPath = ivInitialDirectoryOpenFileDialog;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                ivInitialDirectoryOpenFileDialog = folderBrowserDialog1.SelectedPath;

                // update list of luminaire - files
                UpdateListOfLuminaireFiles(ivInitialDirectoryOpenFileDialog);

                try
                {
                    ivLastSettings.InitialDirectoryOpenFileDialog = ivInitialDirectoryOpenFileDialog;
                }
                catch (CRegistryAccessException ex)
                {
                    ex.ShowException();
                }
                ivEdtInputDirectory.Text = ivInitialDirectoryOpenFileDialog;

            }
            else
            {
                // reset luminaireinformation-fields
                ivLuminaireInfoChanged = false;

                // On cancel the folder and list stay unchanged while the luminaire fields and
                // value labels are emptied.
                ivEdtHousing.Text = "";
                ivEdtOptics.Text = "";
                ivEdtLampName.Text = "";
                ivEdtNumberOfLamps.Text = "";
                ivEdtBallast.Text = "";
                ivEdtLampColour.Text = "";
                ivEdtLampFlux.Text = "";
                ivPctPolarIntensity.Image = null;
                // Caption labels get their localized texts back, and each value label is blanked.
                ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LOR];
                ivLblLORValue.Text = "";
                ivLblSystemFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
                ivLblSystemFluxValue.Text = "";
                ivLblTotalLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
                ivLblTotalLampFluxValue.Text = "";
                ivLblSystemPower.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
                ivLblSystemPowerValue.Text = "";
                ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
                ivLblDimensionsValue.Text = "";
                // With the fields cleared there is nothing to add or export.
                ivPbAdd.Enabled = false;
                ivPbExport.Enabled = false;
                ivCbLuminaireAsPoint.Enabled = false;

            }
        }

        /// <summary>
        /// fills the list of luminaire files
        /// </summary>
        /// <param name="aDirectory">the directory to search for releveant files</param>
        private void UpdateListOfLuminaireFiles(string aDirectory)
        {

            // An empty path clears the list without touching the disk.
            if (aDirectory == "")
            {
                ivLbListOfLuminaireFiles.BeginUpdate();
                ivLbListOfLuminaireFiles.Items.Clear();
                ivLbListOfLuminaireFiles.EndUpdate();

            }
            else
            {

                ivLbListOfLuminaireFiles.BeginUpdate();
                ivLbListOfLuminaireFiles.Items.Clear();

                DirectoryInfo lFolderInfo = new DirectoryInfo(aDirectory);
                // A folder that does not exist leaves the list empty.
                if (lFolderInfo.Exists)
                {
                    
                    // gather extensions for search from settings
                    List<string> lExtensions = new List<string>();
                    // Extensions come from the checked boxes, with Eulumdat and TM14 adding two
                    // each. They are compared lower-cased, so "LAMP.IES" is listed; with no box
                    // checked, the list is empty.
                    if(ivCbPhillum.Checked)
                        lExtensions.Add(".phl");
                    if(ivCbIES.Checked)
                        lExtensions.Add(".ies");
                    if (ivCbEulumdat.Checked)
                    {
                        lExtensions.Add(".eul");
                        lExtensions.Add(".ldt");
                    }
                    if (ivCbTM14.Checked)
                    {
                        lExtensions.Add(".tm14");
                        lExtensions.Add(".cib");
                    }

                    List<FileInfo> lFiles = new List<FileInfo>();
                    lFiles.AddRange(lFolderInfo.GetFiles());
                    lFiles = lFiles.FindAll( f => lExtensions.Contains(f.Extension.ToLower()));

                    // Index 0 keeps the order GetFiles returned. The other sorts run ascending:
                    // oldest date first and smallest size first, and the extension sort compares
                    // extensions with their original case.
                    if (ivDbSortBy.SelectedIndex == 1)
                        lFiles.Sort((FileInfo f1, FileInfo f2) => f1.Name.CompareTo(f2.Name));
                    if (ivDbSortBy.SelectedIndex == 2)
                        lFiles.Sort((FileInfo f1, FileInfo f2) => f1.LastWriteTime.CompareTo(f2.LastWriteTime));
                    if (ivDbSortBy.SelectedIndex == 3)
                        lFiles.Sort((FileInfo f1, FileInfo f2) => f1.Extension.CompareTo(f2.Extension));
                    if (ivDbSortBy.SelectedIndex == 4)
                        lFiles.Sort((FileInfo f1, FileInfo f2) => f1.Length.CompareTo(f2.Length));

                    foreach (FileInfo lFile in lFiles)
                    {
                        ivLbListOfLuminaireFiles.Items.Add(lFile.Name);
                    }
                }
                
                ivLbListOfLuminaireFiles.EndUpdate();
            }
            // Any rebuild drops the loaded luminaire. Since Items.Clear emptied the selection, the
            // three enablings below come out false.
            InitLuminaireInfo();

            ivPbAdd.Enabled = !(ivLbListOfLuminaireFiles.SelectedItems.Count == 0);
            ivPbExport.Enabled = !(ivLbListOfLuminaireFiles.SelectedItems.Count == 0);
            ivCbLuminaireAsPoint.Enabled = !(ivLbListOfLuminaireFiles.SelectedItems.Count == 0);
        }

        /// <summary>
        /// Since the standard behaviour of a listbox is to paint the colour of items that are selected is changed the function must be rewwritten to maintain them
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void lstBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // An index of -1 occurs for an empty list, and nothing is drawn then.
            if (e.Index != -1)
            {
                bool lThisItemIsSelected = false;
                // The Selected flag is removed with XOR so DrawBackground paints the supplied
                // BackColor instead of the system highlight; the local flag remembers the
                // selection.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    lThisItemIsSelected = true;
                    e = new System.Windows.Forms.DrawItemEventArgs(e.Graphics, e.Font,
                        e.Bounds, e.Index, e.State ^ DrawItemState.Selected,
                        e.ForeColor, e.BackColor);
                }

                Brush lItemText;
                // Selected items get a light blue background with white text, and all others white
                // with black text.
                if (lThisItemIsSelected)
                {
                    e = new System.Windows.Forms.DrawItemEventArgs(e.Graphics, e.Font,
                        e.Bounds, e.Index, e.State, e.ForeColor, Color.FromArgb(136, 196, 254));
                    lItemText = Brushes.White; // use a lightblue indicator and white text

                }
                else
                {
                    e = new System.Windows.Forms.DrawItemEventArgs(e.Graphics, e.Font,
                        e.Bounds, e.Index, e.State, e.ForeColor, Color.White);
                    lItemText = Brushes.Black; // use black text on white background

                }
                e.DrawBackground();

                // The item's text is drawn with the chosen brush inside its bounds, and the focus
                // rectangle is drawn last so it sits on top.
                e.Graphics.DrawString(((ListBox)(sender)).Items[e.Index].ToString(),
                    e.Font, lItemText, e.Bounds, StringFormat.GenericDefault);

                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Is called when the user changes the FileFormat-settings
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivCbFileFormat_CheckedChanged(object sender, System.EventArgs e)
        {
            // A format change relists the folder currently typed in the box.
            UpdateListOfLuminaireFiles(ivEdtInputDirectory.Text);
        }

        /// <summary>
        /// Is called when the user changes the inputed text
        /// </summary>
        /// <param name="sender">indicates the sender of the event</param>
        /// <param name="e">event-argument</param>
        private void ivEdtInputDirectory_TextChanged(object sender, System.EventArgs e)
        {
            // Only an existing folder becomes the current and last-used folder. The list is
            // rebuilt in every case, so a typed path that does not exist shows an empty list while
            // the stored folder keeps its earlier value.
            if (Directory.Exists(ivEdtInputDirectory.Text))
            {
                ivInitialDirectoryOpenFileDialog = ivEdtInputDirectory.Text;

                try
                {
                    ivLastSettings.InitialDirectoryOpenFileDialog = ivInitialDirectoryOpenFileDialog;
                }
                catch (CRegistryAccessException ex)
                {
                    ex.ShowException();
                }
            }
           
            UpdateListOfLuminaireFiles(ivEdtInputDirectory.Text);
        }

        private void ivDbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This uses the stored folder, not the box text; the two differ while the box holds a
            // path that does not exist.
            UpdateListOfLuminaireFiles(ivInitialDirectoryOpenFileDialog);
        }

        private void ivLbListOfLuminaireFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three controls follow the selection; after a list rebuild the index is -1 and
            // the method returns without loading.
            ivPbAdd.Enabled = !(ivLbListOfLuminaireFiles.SelectedItems.Count == 0);
            ivPbExport.Enabled = !(ivLbListOfLuminaireFiles.SelectedItems.Count == 0);
            ivCbLuminaireAsPoint.Enabled = !(ivLbListOfLuminaireFiles.SelectedItems.Count == 0);

            if (ivLbListOfLuminaireFiles.SelectedIndex < 0)
                return;

            // The list holds bare file names, and ReadLuminaireAndUpdateDialog joins each with the
            // current folder.
            string file = ivLbListOfLuminaireFiles.Items[ivLbListOfLuminaireFiles.SelectedIndex].ToString();
            ReadLuminaireAndUpdateDialog(file);
        }

        #endregion eventsfunction
        #endregion eventfunctions


        #endregion privat methods


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal, and base disposal runs
            // in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ivGrpSelectedLuminaire = new System.Windows.Forms.GroupBox();
            this.ivEdtReferenceName = new System.Windows.Forms.TextBox();
            this.ivLblReferenceName = new System.Windows.Forms.Label();
            this.panel22 = new System.Windows.Forms.Panel();
            this.ivPbSet = new pps.myButton2();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ivCbTM14 = new System.Windows.Forms.CheckBox();
            this.ivCbEulumdat = new System.Windows.Forms.CheckBox();
            this.ivCbIES = new System.Windows.Forms.CheckBox();
            this.ivGrpInputDirectory = new System.Windows.Forms.GroupBox();
            this.ivCbPhillum = new System.Windows.Forms.CheckBox();
            this.ivEdtInputDirectory = new System.Windows.Forms.TextBox();
            this.ivPbBrowse = new pps.myButton2();
            this.panel11 = new System.Windows.Forms.Panel();
            this.ivDbSortBy = new System.Windows.Forms.ComboBox();
            this.ivLblSortBy = new System.Windows.Forms.Label();
            this.ivLbListOfLuminaireFiles = new System.Windows.Forms.ListBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ivGrpListOfLuminaireFiles = new System.Windows.Forms.GroupBox();
            this.ivGrpTechSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).BeginInit();
            this.ivGrpLuminaire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolarIntensity)).BeginInit();
            this.ivGrpSelectedLuminaire.SuspendLayout();
            this.ivGrpInputDirectory.SuspendLayout();
            this.ivGrpListOfLuminaireFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // ivPbAdd
            // 
            this.ivPbAdd.Click += new System.EventHandler(this.ivPbAdd_Click);
            // 
            // ivGrpTechSpec
            // 
            this.ivGrpTechSpec.Location = new System.Drawing.Point(527, 251);
            // 
            // ivPctPolar
            // 
            this.ivPctPolar.Location = new System.Drawing.Point(584, 290);
            // 
            // ivGrpLuminaire
            // 
            this.ivGrpLuminaire.Controls.Add(this.ivPbSet);
            this.ivGrpLuminaire.Size = new System.Drawing.Size(506, 314);
            this.ivGrpLuminaire.Controls.SetChildIndex(this.ivPbSet, 0);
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
            // 
            // ivEdtLampFlux
            // 
            this.ivEdtLampFlux.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtLampFlux.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LampFlux_KeyPress);
            // 
            // ivEdtLampColour
            // 
            this.ivEdtLampColour.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtLampColour.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LampColour_KeyPress);
            // 
            // ivEdtBallast
            // 
            this.ivEdtBallast.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtBallast.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Ballast_KeyPress);
            // 
            // ivEdtNumberOfLamps
            // 
            this.ivEdtNumberOfLamps.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtNumberOfLamps.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberOfLamps_KeyPress);
            // 
            // ivEdtLampName
            // 
            this.ivEdtLampName.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtLampName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LampName_KeyPress);
            // 
            // ivEdtOptics
            // 
            this.ivEdtOptics.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtOptics.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Optics_KeyPress);
            // 
            // ivEdtHousing
            // 
            this.ivEdtHousing.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtHousing.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Housing_KeyPress);
            // 
            // ivDbRotateCPlanes
            // 
            this.ivDbRotateCPlanes.SelectedValueChanged += new System.EventHandler(this.ivDbRotateCPlanes_SelectedValueChanged);
            this.ivDbRotateCPlanes.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            // 
            // ivPbExport
            // 
            this.ivPbExport.Location = new System.Drawing.Point(526, 513);
            this.ivPbExport.Click += new System.EventHandler(this.ivPbExport_Click);
            // 
            // ivGrpSelectedLuminaire
            // 
            this.ivGrpSelectedLuminaire.Controls.Add(this.ivEdtReferenceName);
            this.ivGrpSelectedLuminaire.Controls.Add(this.ivLblReferenceName);
            this.ivGrpSelectedLuminaire.Controls.Add(this.panel22);
            this.ivGrpSelectedLuminaire.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpSelectedLuminaire.Location = new System.Drawing.Point(14, 433);
            this.ivGrpSelectedLuminaire.Name = "ivGrpSelectedLuminaire";
            this.ivGrpSelectedLuminaire.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.ivGrpSelectedLuminaire.Size = new System.Drawing.Size(507, 63);
            this.ivGrpSelectedLuminaire.TabIndex = 2;
            this.ivGrpSelectedLuminaire.TabStop = false;
            this.ivGrpSelectedLuminaire.Text = "Selected Luminaire";
            // 
            // ivEdtReferenceName
            // 
            this.ivEdtReferenceName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivEdtReferenceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ivEdtReferenceName.Location = new System.Drawing.Point(8, 32);
            this.ivEdtReferenceName.Name = "ivEdtReferenceName";
            this.ivEdtReferenceName.ReadOnly = true;
            this.ivEdtReferenceName.Size = new System.Drawing.Size(490, 13);
            this.ivEdtReferenceName.TabIndex = 1;
            this.ivEdtReferenceName.TextChanged += new System.EventHandler(this.ivLuminaireInfo_TextChanged);
            this.ivEdtReferenceName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ReferenceName_KeyPress);
            // 
            // ivLblReferenceName
            // 
            this.ivLblReferenceName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblReferenceName.Location = new System.Drawing.Point(5, 16);
            this.ivLblReferenceName.Name = "ivLblReferenceName";
            this.ivLblReferenceName.Size = new System.Drawing.Size(415, 13);
            this.ivLblReferenceName.TabIndex = 0;
            this.ivLblReferenceName.Text = "Reference Name";
            // 
            // panel22
            // 
            this.panel22.BackColor = System.Drawing.Color.Gainsboro;
            this.panel22.Location = new System.Drawing.Point(7, 31);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(492, 15);
            this.panel22.TabIndex = 2;
            // 
            // ivPbSet
            // 
            this.ivPbSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbSet.FocusRectangleEnabled = true;
            this.ivPbSet.ForeColor = System.Drawing.Color.White;
            this.ivPbSet.Image = null;
            this.ivPbSet.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbSet.Location = new System.Drawing.Point(409, 285);
            this.ivPbSet.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbSet.Name = "ivPbSet";
            this.ivPbSet.OffsetPressedContent = true;
            this.ivPbSet.Size = new System.Drawing.Size(91, 23);
            this.ivPbSet.StretchImage = false;
            this.ivPbSet.TabIndex = 2;
            this.ivPbSet.Text = "Compose";
            this.ivPbSet.TextDropShadow = false;
            this.ivPbSet.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbSet.UseVisualStyleBackColor = true;
            this.ivPbSet.Click += new System.EventHandler(this.ivPbSet_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ivCbTM14
            // 
            this.ivCbTM14.AutoSize = true;
            this.ivCbTM14.Checked = true;
            this.ivCbTM14.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ivCbTM14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbTM14.Location = new System.Drawing.Point(119, 76);
            this.ivCbTM14.Name = "ivCbTM14";
            this.ivCbTM14.Size = new System.Drawing.Size(120, 17);
            this.ivCbTM14.TabIndex = 2;
            this.ivCbTM14.Text = "TM14 (*.tm14; *.cib)";
            this.ivCbTM14.UseVisualStyleBackColor = true;
            this.ivCbTM14.CheckedChanged += new System.EventHandler(this.ivCbFileFormat_CheckedChanged);
            // 
            // ivCbEulumdat
            // 
            this.ivCbEulumdat.AutoSize = true;
            this.ivCbEulumdat.Checked = true;
            this.ivCbEulumdat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ivCbEulumdat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbEulumdat.Location = new System.Drawing.Point(119, 53);
            this.ivCbEulumdat.Name = "ivCbEulumdat";
            this.ivCbEulumdat.Size = new System.Drawing.Size(124, 17);
            this.ivCbEulumdat.TabIndex = 2;
            this.ivCbEulumdat.Text = "Eulumdat (*.eul; *.ldt)";
            this.ivCbEulumdat.UseVisualStyleBackColor = true;
            this.ivCbEulumdat.CheckedChanged += new System.EventHandler(this.ivCbFileFormat_CheckedChanged);
            // 
            // ivCbIES
            // 
            this.ivCbIES.AutoSize = true;
            this.ivCbIES.Checked = true;
            this.ivCbIES.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ivCbIES.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbIES.Location = new System.Drawing.Point(16, 76);
            this.ivCbIES.Name = "ivCbIES";
            this.ivCbIES.Size = new System.Drawing.Size(72, 17);
            this.ivCbIES.TabIndex = 2;
            this.ivCbIES.Text = "IES (*.ies)";
            this.ivCbIES.UseVisualStyleBackColor = true;
            this.ivCbIES.CheckedChanged += new System.EventHandler(this.ivCbFileFormat_CheckedChanged);
            // 
            // ivGrpInputDirectory
            // 
            this.ivGrpInputDirectory.Controls.Add(this.ivCbIES);
            this.ivGrpInputDirectory.Controls.Add(this.ivCbTM14);
            this.ivGrpInputDirectory.Controls.Add(this.ivCbEulumdat);
            this.ivGrpInputDirectory.Controls.Add(this.ivCbPhillum);
            this.ivGrpInputDirectory.Controls.Add(this.ivEdtInputDirectory);
            this.ivGrpInputDirectory.Controls.Add(this.ivPbBrowse);
            this.ivGrpInputDirectory.Controls.Add(this.panel11);
            this.ivGrpInputDirectory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpInputDirectory.Location = new System.Drawing.Point(15, 4);
            this.ivGrpInputDirectory.Name = "ivGrpInputDirectory";
            this.ivGrpInputDirectory.Size = new System.Drawing.Size(506, 103);
            this.ivGrpInputDirectory.TabIndex = 70;
            this.ivGrpInputDirectory.TabStop = false;
            this.ivGrpInputDirectory.Text = "Input Directory";
            // 
            // ivCbPhillum
            // 
            this.ivCbPhillum.AutoSize = true;
            this.ivCbPhillum.Checked = true;
            this.ivCbPhillum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ivCbPhillum.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbPhillum.Location = new System.Drawing.Point(16, 53);
            this.ivCbPhillum.Name = "ivCbPhillum";
            this.ivCbPhillum.Size = new System.Drawing.Size(89, 17);
            this.ivCbPhillum.TabIndex = 2;
            this.ivCbPhillum.Text = "Phillum (*.phl)";
            this.ivCbPhillum.UseVisualStyleBackColor = true;
            this.ivCbPhillum.CheckedChanged += new System.EventHandler(this.ivCbFileFormat_CheckedChanged);
            // 
            // ivEdtInputDirectory
            // 
            this.ivEdtInputDirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ivEdtInputDirectory.Location = new System.Drawing.Point(16, 26);
            this.ivEdtInputDirectory.Name = "ivEdtInputDirectory";
            this.ivEdtInputDirectory.Size = new System.Drawing.Size(389, 13);
            this.ivEdtInputDirectory.TabIndex = 0;
            this.ivEdtInputDirectory.TextChanged += new System.EventHandler(this.ivEdtInputDirectory_TextChanged);
            // 
            // ivPbBrowse
            // 
            this.ivPbBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbBrowse.FocusRectangleEnabled = true;
            this.ivPbBrowse.ForeColor = System.Drawing.Color.White;
            this.ivPbBrowse.Image = null;
            this.ivPbBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbBrowse.Location = new System.Drawing.Point(409, 22);
            this.ivPbBrowse.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbBrowse.Name = "ivPbBrowse";
            this.ivPbBrowse.OffsetPressedContent = true;
            this.ivPbBrowse.Size = new System.Drawing.Size(91, 23);
            this.ivPbBrowse.StretchImage = false;
            this.ivPbBrowse.TabIndex = 1;
            this.ivPbBrowse.Text = "Browse";
            this.ivPbBrowse.TextDropShadow = false;
            this.ivPbBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbBrowse.UseVisualStyleBackColor = true;
            this.ivPbBrowse.Click += new System.EventHandler(this.ivPbBrowse_Click);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.Gainsboro;
            this.panel11.Location = new System.Drawing.Point(15, 25);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(391, 15);
            this.panel11.TabIndex = 3;
            // 
            // ivDbSortBy
            // 
            this.ivDbSortBy.FormattingEnabled = true;
            this.ivDbSortBy.Location = new System.Drawing.Point(135, 25);
            this.ivDbSortBy.Name = "ivDbSortBy";
            this.ivDbSortBy.Size = new System.Drawing.Size(196, 21);
            this.ivDbSortBy.TabIndex = 77;
            this.ivDbSortBy.SelectedIndexChanged += new System.EventHandler(this.ivDbSortBy_SelectedIndexChanged);
            // 
            // ivLblSortBy
            // 
            this.ivLblSortBy.AutoSize = true;
            this.ivLblSortBy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSortBy.Location = new System.Drawing.Point(6, 28);
            this.ivLblSortBy.Name = "ivLblSortBy";
            this.ivLblSortBy.Size = new System.Drawing.Size(40, 13);
            this.ivLblSortBy.TabIndex = 76;
            this.ivLblSortBy.Text = "Sort by";
            // 
            // ivLbListOfLuminaireFiles
            // 
            this.ivLbListOfLuminaireFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.ivLbListOfLuminaireFiles.BackColor = System.Drawing.SystemColors.Window;
            this.ivLbListOfLuminaireFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ivLbListOfLuminaireFiles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivLbListOfLuminaireFiles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLbListOfLuminaireFiles.FormattingEnabled = true;
            this.ivLbListOfLuminaireFiles.Location = new System.Drawing.Point(9, 59);
            this.ivLbListOfLuminaireFiles.Name = "ivLbListOfLuminaireFiles";
            this.ivLbListOfLuminaireFiles.Size = new System.Drawing.Size(322, 171);
            this.ivLbListOfLuminaireFiles.TabIndex = 75;
            this.ivLbListOfLuminaireFiles.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstBox_DrawItem);
            this.ivLbListOfLuminaireFiles.SelectedIndexChanged += new System.EventHandler(this.ivLbListOfLuminaireFiles_SelectedIndexChanged);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // ivGrpListOfLuminaireFiles
            // 
            this.ivGrpListOfLuminaireFiles.Controls.Add(this.ivDbSortBy);
            this.ivGrpListOfLuminaireFiles.Controls.Add(this.ivLblSortBy);
            this.ivGrpListOfLuminaireFiles.Controls.Add(this.ivLbListOfLuminaireFiles);
            this.ivGrpListOfLuminaireFiles.Location = new System.Drawing.Point(528, 4);
            this.ivGrpListOfLuminaireFiles.Name = "ivGrpListOfLuminaireFiles";
            this.ivGrpListOfLuminaireFiles.Size = new System.Drawing.Size(340, 247);
            this.ivGrpListOfLuminaireFiles.TabIndex = 78;
            this.ivGrpListOfLuminaireFiles.TabStop = false;
            this.ivGrpListOfLuminaireFiles.Text = "List of Luminaire Files";
            // 
            // FormFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ivGrpInputDirectory);
            this.Controls.Add(this.ivGrpSelectedLuminaire);
            this.Controls.Add(this.ivGrpListOfLuminaireFiles);
            this.Name = "FormFile";
            this.Leave += new System.EventHandler(this.FormFile_Leave);
            this.Controls.SetChildIndex(this.ivGrpLuminaire, 0);
            this.Controls.SetChildIndex(this.ivGrpListOfLuminaireFiles, 0);
            this.Controls.SetChildIndex(this.ivGrpSelectedLuminaire, 0);
            this.Controls.SetChildIndex(this.ivGrpInputDirectory, 0);
            this.Controls.SetChildIndex(this.ivPctPolar, 0);
            this.Controls.SetChildIndex(this.ivCbLuminaireAsPoint, 0);
            this.Controls.SetChildIndex(this.ivGrpTechSpec, 0);
            this.Controls.SetChildIndex(this.ivPbExport, 0);
            this.Controls.SetChildIndex(this.ivPbAdd, 0);
            this.Controls.SetChildIndex(this.ivPbClose, 0);
            this.ivGrpTechSpec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).EndInit();
            this.ivGrpLuminaire.ResumeLayout(false);
            this.ivGrpLuminaire.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolarIntensity)).EndInit();
            this.ivGrpSelectedLuminaire.ResumeLayout(false);
            this.ivGrpSelectedLuminaire.PerformLayout();
            this.ivGrpInputDirectory.ResumeLayout(false);
            this.ivGrpInputDirectory.PerformLayout();
            this.ivGrpListOfLuminaireFiles.ResumeLayout(false);
            this.ivGrpListOfLuminaireFiles.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

    }
}
