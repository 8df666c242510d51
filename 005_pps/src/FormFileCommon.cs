/*
 * Provides the shared base control for the single-file and multi-file luminaire screens: it
 * creates their controls, sets their texts in the chosen language, loads the user's last settings,
 * and turns a luminaire file into a checked ILuminaire. The expected order is: this constructor
 * creates the controls and an unloaded LastSettings, the derived constructor sets the protected
 * fields, and Init then loads the settings. After a file is chosen, ReadLuminaireFile either
 * returns a luminaire or throws one of three typed exceptions. UpdateLuminaireInfo and
 * UpdatePolarIntensityNormalDiagram then show that luminaire, and InitLuminaireInfo blanks
 * everything again.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

using luminaire;
using pps.Exceptions;

namespace pps
{
    /// <summary>
    /// Common part of the file selection screens FormFile (one file) and FormFileMulti (several
    /// files): the luminaire fields, the technical specification with the polar diagram, the
    /// Add/Export/Close buttons and the reading of a luminaire file. The derived designers move and
    /// wire these controls, so the parameterless constructor creates them all.
    /// </summary>
    public class FormFileCommon : UserControl
    {
        #region variable definition

        /// <summary>
        /// input formats the caller allows (CPPS.EInputFormat), set by the derived constructor
        /// </summary>
        protected ArrayList ivAllowedInputFormats;

        /// <summary>
        /// the selector that opened the screen, set by the derived constructor
        /// </summary>
        protected CLuminaireTypeSelector ivLuminaireTypeSelector;

        /// <summary>
        /// the hosting main window, or null
        /// </summary>
        protected FormPPSMain ivParent;

        /// <summary>
        /// last settings of the user; created here and read from the registry by Init
        /// </summary>
        protected LastSettings ivLastSettings;

        /// <summary>
        /// true if the Phillum reader recognized the file last read by ReadLuminaireFile
        /// </summary>
        protected bool ivFileIsPhillum;

        /// <summary>
        /// Every text box in this group is read-only in the designer, so these fields only display
        /// what UpdateLuminaireInfo writes and InitLuminaireInfo clears.
        /// </summary>
        protected System.Windows.Forms.GroupBox ivGrpLuminaire;
        protected System.Windows.Forms.Label ivLblHousing;
        protected System.Windows.Forms.TextBox ivEdtHousing;
        protected System.Windows.Forms.Label ivLblOptics;
        protected System.Windows.Forms.TextBox ivEdtOptics;
        protected System.Windows.Forms.Label ivLblLampName;
        protected System.Windows.Forms.TextBox ivEdtLampName;
        protected System.Windows.Forms.Label ivLblNumberOfLamps;
        protected System.Windows.Forms.TextBox ivEdtNumberOfLamps;
        protected System.Windows.Forms.Label ivLblBallast;
        protected System.Windows.Forms.TextBox ivEdtBallast;
        protected System.Windows.Forms.Label ivLblLampColour;
        protected System.Windows.Forms.TextBox ivEdtLampColour;
        protected System.Windows.Forms.Label ivLblLampFlux;
        protected System.Windows.Forms.TextBox ivEdtLampFlux;
        protected System.Windows.Forms.Label ivLblLumen;
        protected System.Windows.Forms.Label ivLblRotateCPlanes;
        /// <summary>
        /// Created disabled as a drop-down list; InitLuminaireInfo empties its items, so after a
        /// clear it has no selection.
        /// </summary>
        protected System.Windows.Forms.ComboBox ivDbRotateCPlanes;
        protected System.Windows.Forms.Label ivLblDegrees;
        /// <summary>
        /// The value labels in this group are filled only through
        /// CLuminaireDisplay.FillTechnicalValues and emptied by InitLuminaireInfo.
        /// </summary>
        protected System.Windows.Forms.GroupBox ivGrpTechSpec;
        protected System.Windows.Forms.PictureBox ivPctPolarIntensity;
        protected System.Windows.Forms.Label ivLblTotalLampFlux;
        protected System.Windows.Forms.Label ivLblTotalLampFluxValue;
        protected System.Windows.Forms.Label ivLblLOR;
        protected System.Windows.Forms.Label ivLblLORValue;
        protected System.Windows.Forms.Label ivLblSystemFlux;
        protected System.Windows.Forms.Label ivLblSystemFluxValue;
        protected System.Windows.Forms.Label ivLblSystemPower;
        protected System.Windows.Forms.Label ivLblSystemPowerValue;
        protected System.Windows.Forms.Label ivLblDimensions;
        protected System.Windows.Forms.Label ivLblDimensionsValue;

        /// <summary>
        /// placed by the derived designers; hidden, the diagram is drawn in ivPctPolarIntensity
        /// </summary>
        protected System.Windows.Forms.PictureBox ivPctPolar;
        /// <summary>
        /// Starts disabled, like Add and Export below; nothing in this class enables any of them.
        /// </summary>
        protected System.Windows.Forms.CheckBox ivCbLuminaireAsPoint;
        protected myButton2 ivPbAdd;
        protected myButton2 ivPbExport;
        /// <summary>
        /// Its DialogResult is OK, so clicking it gives the hosting dialog that result.
        /// </summary>
        protected myButton2 ivPbClose;
        #endregion

        /// <summary>
        /// constructor; creates the controls. The derived constructor sets the selector, the
        /// formats and the parent and then calls Init.
        /// </summary>
        public FormFileCommon()
        {
            // Must run first, because every control field is null until the designer method
            // creates it.
            InitializeComponent();
            // Only constructed here; nothing is read from the registry until Init calls Initialize
            // with the right key.
            ivLastSettings = new LastSettings();
            ivFileIsPhillum = false;
        }

        #region protected methods

        /// <summary>
        /// sets the strings of the common controls according to the specified language; a
        /// missing string keeps the designer text
        /// </summary>
        protected void SetMultiLanguageStrings()
        {
            // Each text is looked up twice, once for the null test and once for the assignment;
            // the same test-then-assign pattern repeats for every control below.
            if (CPPS.DlgStrings[CLiterals.STR_2_GB_LUMINAIRE] != null)
            {
                ivGrpLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_2_GB_LUMINAIRE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_HOUSING] != null)
            {
                ivLblHousing.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_HOUSING];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_OPTICS] != null)
            {
                ivLblOptics.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_OPTICS];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_LAMP_NAME] != null)
            {
                ivLblLampName.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LAMP_NAME];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_NUMBER_OF_LAMPS] != null)
            {
                ivLblNumberOfLamps.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_NUMBER_OF_LAMPS];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_BALLAST] != null)
            {
                ivLblBallast.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_BALLAST];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_LAMP_COLOUR] != null)
            {
                ivLblLampColour.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LAMP_COLOUR];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_LAMP_FLUX] != null)
            {
                ivLblLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LAMP_FLUX];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_ROTATE_CPLANES] != null)
            {
                ivLblRotateCPlanes.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_ROTATE_CPLANES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_LUMEN] != null)
            {
                ivLblLumen.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LUMEN];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_DEGREES] != null)
            {
                ivLblDegrees.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_DEGREES];
            }
            // The button texts are replaced the same way, so a missing entry leaves "Add", "Close"
            // or "Export" from the designer.
            if (CPPS.DlgStrings[CLiterals.STR_2_PB_ADD] != null)
            {
                ivPbAdd.Text = CPPS.DlgStrings[CLiterals.STR_2_PB_ADD];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_PB_CLOSE] != null)
            {
                ivPbClose.Text = CPPS.DlgStrings[CLiterals.STR_2_PB_CLOSE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_PB_EXPORT] != null)
            {
                ivPbExport.Text = CPPS.DlgStrings[CLiterals.STR_2_PB_EXPORT];
            }
            if (CPPS.DlgStrings[CLiterals.STR_1_CB_LUMINAIRE_AS_POINT_SOURCE] != null)
            {
                ivCbLuminaireAsPoint.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_LUMINAIRE_AS_POINT_SOURCE];
            }
            // The technical-specification texts follow; their value labels are left alone here and
            // filled elsewhere.
            if (CPPS.DlgStrings[CLiterals.STR_2_GB_TECHSPEC] != null)
            {
                ivGrpTechSpec.Text = CPPS.DlgStrings[CLiterals.STR_2_GB_TECHSPEC];
            }
            if (CPPS.DlgStrings[CLiterals.STR_2_ST_LOR] != null)
            {
                ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LOR];
            }
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX] != null)
            {
                ivLblTotalLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
            }
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX] != null)
            {
                ivLblSystemFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
            }
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER] != null)
            {
                ivLblSystemPower.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
            }
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS] != null)
            {
                ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
            }
        }

        /// <summary>
        /// reads the last settings of the user; runs after the derived constructor has set the
        /// selector, because the registry key may be the caller's alternative key
        /// </summary>
        protected void Init()
        {
            // The catch handles only registry errors. If the selector is still null, a
            // NullReferenceException passes through uncaught, which is why Init has to follow the
            // derived constructor.
            try
            {
                // Only a non-empty alternative key overrides the default key.
                if (ivLuminaireTypeSelector.AltRegistryKey != "")
                {
                    ivLastSettings.Initialize(ivLuminaireTypeSelector.AltRegistryKey);
                }
                else
                {
                    // Without an alternative key, the settings come from this fixed path.
                    ivLastSettings.Initialize("Software\\Zentevik\\PPS");
                }
            }
            catch (CRegistryAccessException ex)
            {
                // The error is shown and then swallowed, so the screen still opens, with
                // ivLastSettings left as the constructor created it.
                ex.ShowException();
            }
        }

        /// <summary>
        /// clears the luminaire fields, the rotation box, the diagram and the technical values
        /// </summary>
        protected void InitLuminaireInfo()
        {
            // These assignments raise TextChanged on each field; that is why the image is cleared
            // only after them.
            ivEdtHousing.Text = "";
            ivEdtOptics.Text = "";
            ivEdtLampName.Text = "";
            ivEdtNumberOfLamps.Text = "";
            ivEdtBallast.Text = "";
            ivEdtLampColour.Text = "";
            ivEdtLampFlux.Text = "";
            // Clearing the items also drops any selected rotation.
            ivDbRotateCPlanes.Items.Clear();

            // Cleared after the fields, whose TextChanged handlers may redraw the diagram.
            ivPctPolarIntensity.Image = null;
            ivLblLORValue.Text = "";
            ivLblTotalLampFluxValue.Text = "";
            ivLblSystemFluxValue.Text = "";
            ivLblSystemPowerValue.Text = "";
            ivLblDimensionsValue.Text = "";
        }

        /// <summary>
        /// fills the luminaire fields and the technical values from aLuminaire
        /// </summary>
        /// <param name="aLuminaire">luminaire to show</param>
        protected void UpdateLuminaireInfo(ILuminaire aLuminaire)
        {
            // '.' as decimal separator, as the flux field's input check and parsing expect.
            CultureInfo lCultInfo = new CultureInfo("en-US");
            // Both numbers below are formatted with this culture. For example, a flux of 1250.5 is
            // shown as "1250.5" even on a system whose own culture uses a comma.
            lCultInfo.NumberFormat.NumberDecimalSeparator = ".";

            ivEdtHousing.Text = aLuminaire.Housing.Name;
            ivEdtOptics.Text = aLuminaire.HousingOptic.Name;
            ivEdtLampName.Text = aLuminaire.Lamp.Name;
            // NrOfLamps and Flux come from the photometric product, while the names and colour
            // code come from the housing, optic and lamp objects.
            ivEdtNumberOfLamps.Text = aLuminaire.PhotometricProduct.NrOfLamps.ToString(lCultInfo);
            ivEdtBallast.Text = aLuminaire.PhotometricProduct.GearName;
            ivEdtLampColour.Text = aLuminaire.Lamp.ColourCode;
            ivEdtLampFlux.Text = aLuminaire.PhotometricProduct.Flux.ToString(lCultInfo);

            // The five labels are passed in a fixed order (LOR, total lamp flux, system flux,
            // system power, dimensions), and UpdatePolarIntensityNormalDiagram passes the same
            // order.
            CLuminaireDisplay.FillTechnicalValues(aLuminaire, ivLblLORValue, ivLblTotalLampFluxValue,
                ivLblSystemFluxValue, ivLblSystemPowerValue, ivLblDimensionsValue);
        }

        /// <summary>
        /// draws the polar intensity diagram of aLuminaire and refreshes the technical values,
        /// which follow the flux and the rotation the user chooses
        /// </summary>
        /// <param name="aLuminaire">luminaire to draw</param>
        protected void UpdatePolarIntensityNormalDiagram(ILuminaire aLuminaire)
        {
            // The image is rendered at the picture box's current pixel size; the Zoom size mode
            // set in the designer then scales it if the box changes size.
            ivPctPolarIntensity.Image = CLuminaireDisplay.PolarDiagram(aLuminaire, ivPctPolarIntensity.Width, ivPctPolarIntensity.Height);
            // This runs after drawing so that the labels reflect the same luminaire state the
            // diagram shows.
            CLuminaireDisplay.FillTechnicalValues(aLuminaire, ivLblLORValue, ivLblTotalLampFluxValue,
                ivLblSystemFluxValue, ivLblSystemPowerValue, ivLblDimensionsValue);
        }

        /// <summary>
        /// Reads a luminaire file in any of the allowed input formats, checks the luminaire and
        /// lets PDT-COM compute the light output ratios when the file has none. Sets
        /// ivFileIsPhillum.
        /// </summary>
        /// <param name="aFileName">path of the file</param>
        /// <param name="aValidFile">true when the file was read and the luminaire is valid</param>
        /// <returns>the luminaire read from the file</returns>
        protected ILuminaire ReadLuminaireFile(string aFileName, out bool aValidFile)
        {
            // The luminaire is bound to the shared PDT-COM instance, which FillLORsPdtCom uses
            // further down.
            ILuminaire lLuminaire = new CLuminaire(CPPS.PdtComInstance);
            // Every failure leaves the method by an exception, so a normal return always sets
            // aValidFile to true.
            aValidFile = false;
            // Reset before reading, so a read that fails before the reader writes the flag does
            // not keep the previous file's value.
            ivFileIsPhillum = false;
            try
            {
                // The reader is given the allowed formats and the caller's client reference name.
                // Its constructor is inside the try, so its failures are wrapped like any other
                // read error.
                CFileReaderAny lFileReader = new CFileReaderAny(aFileName, ivAllowedInputFormats, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily);
                // The reader fills lLuminaire in place and writes the flag straight into the field
                // through the out argument.
                lFileReader.ReadFile(lLuminaire, out ivFileIsPhillum);
                lLuminaire.GeneralInfo.SourceType = ESourceType.eFile;
                // The source type and path are recorded only after a successful read.
                lLuminaire.GeneralInfo.SourcePath = aFileName;

                // The cast to the concrete type holds because lLuminaire was created as a
                // CLuminaire above; IsValid names the first invalid field or returns OK.
                EInvalidField lInvalidField = ((CLuminaire)lLuminaire).IsValid();
                if (lInvalidField != EInvalidField.OK)
                {
                    // The message parameter is the text for the offending field, taken from
                    // CPPS.GetInvalidFieldErrorString.
                    throw new CLuminaireNotValidException(CPPS.ErrStrings[CErrors.ERR_5_LUMINAIRE_VALIDATION_ERROR])
                    {
                        Parameters = new string[] { CPPS.GetInvalidFieldErrorString(lInvalidField) }
                    };
                }

                // Light output ratios are computed only when the file's CIE code is undefined; a
                // file that defines one keeps its own values.
                if (!lLuminaire.PhotometricPerformance.CIECode.Defined())
                {
                    // FillLORsPdtCom returns an integer code, and any value other than EOk counts
                    // as failure.
                    int lErrorNum = lLuminaire.FillLORsPdtCom();
                    if (lErrorNum != (int)EPdtErrors.EOk)
                    {
                        // The parameter is the enum name of the code; a code that is not a defined
                        // member prints as its number.
                        throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR])
                        {
                            Parameters = new string[] { ((EPdtErrors)lErrorNum).ToString() }
                        };
                    }
                }
            }
            catch (CLuminaireNotValidException)
            {
                // The three typed exceptions are rethrown unchanged. Without these clauses, the
                // two exceptions thrown inside the try would be caught by the general catch and
                // re-wrapped as a read error.
                throw;
            }
            catch (CPdtComException)
            {
                throw;
            }
            catch (CLuminaireFileReadException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception becomes the general read error, with the original kept as
                // the inner exception.
                throw new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR], ex);
            }
            aValidFile = true;
            // The returned luminaire has passed validation and has its light output ratios, either
            // from the file or from PDT-COM.
            return lLuminaire;
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ivGrpLuminaire = new System.Windows.Forms.GroupBox();
            this.ivLblHousing = new System.Windows.Forms.Label();
            this.ivEdtHousing = new System.Windows.Forms.TextBox();
            this.ivLblOptics = new System.Windows.Forms.Label();
            this.ivEdtOptics = new System.Windows.Forms.TextBox();
            this.ivLblLampName = new System.Windows.Forms.Label();
            this.ivEdtLampName = new System.Windows.Forms.TextBox();
            this.ivLblNumberOfLamps = new System.Windows.Forms.Label();
            this.ivEdtNumberOfLamps = new System.Windows.Forms.TextBox();
            this.ivLblBallast = new System.Windows.Forms.Label();
            this.ivEdtBallast = new System.Windows.Forms.TextBox();
            this.ivLblLampColour = new System.Windows.Forms.Label();
            this.ivEdtLampColour = new System.Windows.Forms.TextBox();
            this.ivLblLampFlux = new System.Windows.Forms.Label();
            this.ivEdtLampFlux = new System.Windows.Forms.TextBox();
            this.ivLblLumen = new System.Windows.Forms.Label();
            this.ivLblRotateCPlanes = new System.Windows.Forms.Label();
            this.ivDbRotateCPlanes = new System.Windows.Forms.ComboBox();
            this.ivLblDegrees = new System.Windows.Forms.Label();
            this.ivGrpTechSpec = new System.Windows.Forms.GroupBox();
            this.ivPctPolarIntensity = new System.Windows.Forms.PictureBox();
            this.ivLblTotalLampFlux = new System.Windows.Forms.Label();
            this.ivLblTotalLampFluxValue = new System.Windows.Forms.Label();
            this.ivLblLOR = new System.Windows.Forms.Label();
            this.ivLblLORValue = new System.Windows.Forms.Label();
            this.ivLblSystemFlux = new System.Windows.Forms.Label();
            this.ivLblSystemFluxValue = new System.Windows.Forms.Label();
            this.ivLblSystemPower = new System.Windows.Forms.Label();
            this.ivLblSystemPowerValue = new System.Windows.Forms.Label();
            this.ivLblDimensions = new System.Windows.Forms.Label();
            this.ivLblDimensionsValue = new System.Windows.Forms.Label();
            this.ivPctPolar = new System.Windows.Forms.PictureBox();
            this.ivCbLuminaireAsPoint = new System.Windows.Forms.CheckBox();
            this.ivPbAdd = new pps.myButton2();
            this.ivPbExport = new pps.myButton2();
            this.ivPbClose = new pps.myButton2();
            this.ivGrpLuminaire.SuspendLayout();
            this.ivGrpTechSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolarIntensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).BeginInit();
            this.SuspendLayout();
            // 
            // ivGrpLuminaire
            // 
            this.ivGrpLuminaire.Controls.Add(this.ivLblHousing);
            this.ivGrpLuminaire.Controls.Add(this.ivEdtHousing);
            this.ivGrpLuminaire.Controls.Add(this.ivLblOptics);
            this.ivGrpLuminaire.Controls.Add(this.ivEdtOptics);
            this.ivGrpLuminaire.Controls.Add(this.ivLblLampName);
            this.ivGrpLuminaire.Controls.Add(this.ivEdtLampName);
            this.ivGrpLuminaire.Controls.Add(this.ivLblNumberOfLamps);
            this.ivGrpLuminaire.Controls.Add(this.ivEdtNumberOfLamps);
            this.ivGrpLuminaire.Controls.Add(this.ivLblBallast);
            this.ivGrpLuminaire.Controls.Add(this.ivEdtBallast);
            this.ivGrpLuminaire.Controls.Add(this.ivLblLampColour);
            this.ivGrpLuminaire.Controls.Add(this.ivEdtLampColour);
            this.ivGrpLuminaire.Controls.Add(this.ivLblLampFlux);
            this.ivGrpLuminaire.Controls.Add(this.ivEdtLampFlux);
            this.ivGrpLuminaire.Controls.Add(this.ivLblLumen);
            this.ivGrpLuminaire.Controls.Add(this.ivLblRotateCPlanes);
            this.ivGrpLuminaire.Controls.Add(this.ivDbRotateCPlanes);
            this.ivGrpLuminaire.Controls.Add(this.ivLblDegrees);
            this.ivGrpLuminaire.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpLuminaire.Location = new System.Drawing.Point(14, 113);
            this.ivGrpLuminaire.Name = "ivGrpLuminaire";
            this.ivGrpLuminaire.Size = new System.Drawing.Size(506, 314);
            this.ivGrpLuminaire.TabIndex = 1;
            this.ivGrpLuminaire.TabStop = false;
            this.ivGrpLuminaire.Text = "Luminaire";
            // 
            // ivLblHousing
            // 
            this.ivLblHousing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblHousing.Location = new System.Drawing.Point(6, 25);
            this.ivLblHousing.Name = "ivLblHousing";
            this.ivLblHousing.Size = new System.Drawing.Size(107, 13);
            this.ivLblHousing.TabIndex = 0;
            this.ivLblHousing.Text = "Housing";
            // 
            // ivEdtHousing
            // 
            this.ivEdtHousing.Location = new System.Drawing.Point(119, 22);
            this.ivEdtHousing.Name = "ivEdtHousing";
            this.ivEdtHousing.ReadOnly = true;
            this.ivEdtHousing.Size = new System.Drawing.Size(375, 20);
            this.ivEdtHousing.TabIndex = 1;
            // 
            // ivLblOptics
            // 
            this.ivLblOptics.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblOptics.Location = new System.Drawing.Point(6, 49);
            this.ivLblOptics.Name = "ivLblOptics";
            this.ivLblOptics.Size = new System.Drawing.Size(107, 13);
            this.ivLblOptics.TabIndex = 2;
            this.ivLblOptics.Text = "Optics";
            // 
            // ivEdtOptics
            // 
            this.ivEdtOptics.Location = new System.Drawing.Point(119, 46);
            this.ivEdtOptics.Name = "ivEdtOptics";
            this.ivEdtOptics.ReadOnly = true;
            this.ivEdtOptics.Size = new System.Drawing.Size(375, 20);
            this.ivEdtOptics.TabIndex = 3;
            // 
            // ivLblLampName
            // 
            this.ivLblLampName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLampName.Location = new System.Drawing.Point(6, 73);
            this.ivLblLampName.Name = "ivLblLampName";
            this.ivLblLampName.Size = new System.Drawing.Size(107, 13);
            this.ivLblLampName.TabIndex = 4;
            this.ivLblLampName.Text = "Lamp Name";
            // 
            // ivEdtLampName
            // 
            this.ivEdtLampName.Location = new System.Drawing.Point(119, 70);
            this.ivEdtLampName.Name = "ivEdtLampName";
            this.ivEdtLampName.ReadOnly = true;
            this.ivEdtLampName.Size = new System.Drawing.Size(375, 20);
            this.ivEdtLampName.TabIndex = 5;
            // 
            // ivLblNumberOfLamps
            // 
            this.ivLblNumberOfLamps.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblNumberOfLamps.Location = new System.Drawing.Point(6, 97);
            this.ivLblNumberOfLamps.Name = "ivLblNumberOfLamps";
            this.ivLblNumberOfLamps.Size = new System.Drawing.Size(107, 13);
            this.ivLblNumberOfLamps.TabIndex = 6;
            this.ivLblNumberOfLamps.Text = "Number Of Lamps";
            // 
            // ivEdtNumberOfLamps
            // 
            this.ivEdtNumberOfLamps.Location = new System.Drawing.Point(119, 94);
            this.ivEdtNumberOfLamps.Name = "ivEdtNumberOfLamps";
            this.ivEdtNumberOfLamps.ReadOnly = true;
            this.ivEdtNumberOfLamps.Size = new System.Drawing.Size(375, 20);
            this.ivEdtNumberOfLamps.TabIndex = 7;
            // 
            // ivLblBallast
            // 
            this.ivLblBallast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblBallast.Location = new System.Drawing.Point(6, 121);
            this.ivLblBallast.Name = "ivLblBallast";
            this.ivLblBallast.Size = new System.Drawing.Size(107, 13);
            this.ivLblBallast.TabIndex = 8;
            this.ivLblBallast.Text = "Ballast";
            // 
            // ivEdtBallast
            // 
            this.ivEdtBallast.Location = new System.Drawing.Point(119, 118);
            this.ivEdtBallast.Name = "ivEdtBallast";
            this.ivEdtBallast.ReadOnly = true;
            this.ivEdtBallast.Size = new System.Drawing.Size(375, 20);
            this.ivEdtBallast.TabIndex = 9;
            // 
            // ivLblLampColour
            // 
            this.ivLblLampColour.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLampColour.Location = new System.Drawing.Point(6, 145);
            this.ivLblLampColour.Name = "ivLblLampColour";
            this.ivLblLampColour.Size = new System.Drawing.Size(107, 13);
            this.ivLblLampColour.TabIndex = 10;
            this.ivLblLampColour.Text = "Lamp Colour";
            // 
            // ivEdtLampColour
            // 
            this.ivEdtLampColour.Location = new System.Drawing.Point(119, 142);
            this.ivEdtLampColour.Name = "ivEdtLampColour";
            this.ivEdtLampColour.ReadOnly = true;
            this.ivEdtLampColour.Size = new System.Drawing.Size(375, 20);
            this.ivEdtLampColour.TabIndex = 11;
            // 
            // ivLblLampFlux
            // 
            this.ivLblLampFlux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLampFlux.Location = new System.Drawing.Point(6, 169);
            this.ivLblLampFlux.Name = "ivLblLampFlux";
            this.ivLblLampFlux.Size = new System.Drawing.Size(107, 13);
            this.ivLblLampFlux.TabIndex = 12;
            this.ivLblLampFlux.Text = "Lamp Flux";
            // 
            // ivEdtLampFlux
            // 
            this.ivEdtLampFlux.Location = new System.Drawing.Point(119, 166);
            this.ivEdtLampFlux.Name = "ivEdtLampFlux";
            this.ivEdtLampFlux.ReadOnly = true;
            this.ivEdtLampFlux.Size = new System.Drawing.Size(100, 20);
            this.ivEdtLampFlux.TabIndex = 13;

            // 
            // ivLblLumen
            // 
            this.ivLblLumen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLumen.Location = new System.Drawing.Point(225, 169);
            this.ivLblLumen.Name = "ivLblLumen";
            this.ivLblLumen.Size = new System.Drawing.Size(60, 13);
            this.ivLblLumen.TabIndex = 14;
            this.ivLblLumen.Text = "lm";
            // 
            // ivLblRotateCPlanes
            // 
            this.ivLblRotateCPlanes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblRotateCPlanes.Location = new System.Drawing.Point(6, 193);
            this.ivLblRotateCPlanes.Name = "ivLblRotateCPlanes";
            this.ivLblRotateCPlanes.Size = new System.Drawing.Size(107, 13);
            this.ivLblRotateCPlanes.TabIndex = 15;
            this.ivLblRotateCPlanes.Text = "Rotate CPlanes";
            // 
            // ivDbRotateCPlanes
            // 
            this.ivDbRotateCPlanes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ivDbRotateCPlanes.Enabled = false;
            this.ivDbRotateCPlanes.FormattingEnabled = true;
            this.ivDbRotateCPlanes.Location = new System.Drawing.Point(119, 190);
            this.ivDbRotateCPlanes.Name = "ivDbRotateCPlanes";
            this.ivDbRotateCPlanes.Size = new System.Drawing.Size(209, 21);
            this.ivDbRotateCPlanes.TabIndex = 16;
            // 
            // ivLblDegrees
            // 
            this.ivLblDegrees.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDegrees.Location = new System.Drawing.Point(334, 193);
            this.ivLblDegrees.Name = "ivLblDegrees";
            this.ivLblDegrees.Size = new System.Drawing.Size(98, 13);
            this.ivLblDegrees.TabIndex = 17;
            this.ivLblDegrees.Text = "degrees";
            // 
            // ivGrpTechSpec
            // 
            this.ivGrpTechSpec.Controls.Add(this.ivPctPolarIntensity);
            this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFlux);
            this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFluxValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblLOR);
            this.ivGrpTechSpec.Controls.Add(this.ivLblLORValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFlux);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFluxValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPower);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPowerValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblDimensions);
            this.ivGrpTechSpec.Controls.Add(this.ivLblDimensionsValue);
            this.ivGrpTechSpec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpTechSpec.Location = new System.Drawing.Point(527, 251);
            this.ivGrpTechSpec.Name = "ivGrpTechSpec";
            this.ivGrpTechSpec.Size = new System.Drawing.Size(341, 245);
            this.ivGrpTechSpec.TabIndex = 2;
            this.ivGrpTechSpec.TabStop = false;
            this.ivGrpTechSpec.Text = "Technical Specification";
            // 
            // ivPctPolarIntensity
            // 
            this.ivPctPolarIntensity.Location = new System.Drawing.Point(9, 19);
            this.ivPctPolarIntensity.Name = "ivPctPolarIntensity";
            this.ivPctPolarIntensity.Size = new System.Drawing.Size(154, 189);
            this.ivPctPolarIntensity.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ivPctPolarIntensity.TabIndex = 0;
            this.ivPctPolarIntensity.TabStop = false;
            // 
            // ivLblTotalLampFlux
            // 
            this.ivLblTotalLampFlux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblTotalLampFlux.Location = new System.Drawing.Point(168, 24);
            this.ivLblTotalLampFlux.Name = "ivLblTotalLampFlux";
            this.ivLblTotalLampFlux.Size = new System.Drawing.Size(115, 13);
            this.ivLblTotalLampFlux.TabIndex = 1;
            this.ivLblTotalLampFlux.Text = "Total Lamp Flux";
            this.ivLblTotalLampFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblTotalLampFluxValue
            // 
            this.ivLblTotalLampFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblTotalLampFluxValue.Location = new System.Drawing.Point(257, 24);
            this.ivLblTotalLampFluxValue.Name = "ivLblTotalLampFluxValue";
            this.ivLblTotalLampFluxValue.Size = new System.Drawing.Size(75, 13);
            this.ivLblTotalLampFluxValue.TabIndex = 2;
            this.ivLblTotalLampFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblLOR
            // 
            this.ivLblLOR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLOR.Location = new System.Drawing.Point(168, 42);
            this.ivLblLOR.Name = "ivLblLOR";
            this.ivLblLOR.Size = new System.Drawing.Size(115, 13);
            this.ivLblLOR.TabIndex = 3;
            this.ivLblLOR.Text = "L.O.R.";
            this.ivLblLOR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblLORValue
            // 
            this.ivLblLORValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLORValue.Location = new System.Drawing.Point(289, 42);
            this.ivLblLORValue.Name = "ivLblLORValue";
            this.ivLblLORValue.Size = new System.Drawing.Size(43, 13);
            this.ivLblLORValue.TabIndex = 4;
            this.ivLblLORValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblSystemFlux
            // 
            this.ivLblSystemFlux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemFlux.Location = new System.Drawing.Point(168, 61);
            this.ivLblSystemFlux.Name = "ivLblSystemFlux";
            this.ivLblSystemFlux.Size = new System.Drawing.Size(115, 13);
            this.ivLblSystemFlux.TabIndex = 5;
            this.ivLblSystemFlux.Text = "System Flux";
            this.ivLblSystemFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblSystemFluxValue
            // 
            this.ivLblSystemFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemFluxValue.Location = new System.Drawing.Point(257, 62);
            this.ivLblSystemFluxValue.Name = "ivLblSystemFluxValue";
            this.ivLblSystemFluxValue.Size = new System.Drawing.Size(75, 13);
            this.ivLblSystemFluxValue.TabIndex = 6;
            this.ivLblSystemFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblSystemPower
            // 
            this.ivLblSystemPower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemPower.Location = new System.Drawing.Point(168, 80);
            this.ivLblSystemPower.Name = "ivLblSystemPower";
            this.ivLblSystemPower.Size = new System.Drawing.Size(115, 13);
            this.ivLblSystemPower.TabIndex = 7;
            this.ivLblSystemPower.Text = "System Power";
            this.ivLblSystemPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblSystemPowerValue
            // 
            this.ivLblSystemPowerValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemPowerValue.Location = new System.Drawing.Point(257, 80);
            this.ivLblSystemPowerValue.Name = "ivLblSystemPowerValue";
            this.ivLblSystemPowerValue.Size = new System.Drawing.Size(75, 13);
            this.ivLblSystemPowerValue.TabIndex = 8;
            this.ivLblSystemPowerValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblDimensions
            // 
            this.ivLblDimensions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDimensions.Location = new System.Drawing.Point(168, 99);
            this.ivLblDimensions.Name = "ivLblDimensions";
            this.ivLblDimensions.Size = new System.Drawing.Size(69, 13);
            this.ivLblDimensions.TabIndex = 9;
            this.ivLblDimensions.Text = "Dimensions";
            this.ivLblDimensions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblDimensionsValue
            // 
            this.ivLblDimensionsValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDimensionsValue.Location = new System.Drawing.Point(230, 99);
            this.ivLblDimensionsValue.Name = "ivLblDimensionsValue";
            this.ivLblDimensionsValue.Size = new System.Drawing.Size(102, 13);
            this.ivLblDimensionsValue.TabIndex = 10;
            this.ivLblDimensionsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivPctPolar
            // 
            this.ivPctPolar.Location = new System.Drawing.Point(584, 290);
            this.ivPctPolar.Name = "ivPctPolar";
            this.ivPctPolar.Size = new System.Drawing.Size(154, 189);
            this.ivPctPolar.TabIndex = 3;
            this.ivPctPolar.TabStop = false;
            this.ivPctPolar.Visible = false;
            // 
            // ivCbLuminaireAsPoint
            // 
            this.ivCbLuminaireAsPoint.Enabled = false;
            this.ivCbLuminaireAsPoint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivCbLuminaireAsPoint.Location = new System.Drawing.Point(17, 513);
            this.ivCbLuminaireAsPoint.Name = "ivCbLuminaireAsPoint";
            this.ivCbLuminaireAsPoint.Size = new System.Drawing.Size(300, 24);
            this.ivCbLuminaireAsPoint.TabIndex = 4;
            this.ivCbLuminaireAsPoint.Text = "Add Luminaire as point source";
            this.ivCbLuminaireAsPoint.UseVisualStyleBackColor = true;
            // 
            // ivPbAdd
            // 
            this.ivPbAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbAdd.Enabled = false;
            this.ivPbAdd.FocusRectangleEnabled = true;
            this.ivPbAdd.ForeColor = System.Drawing.Color.White;
            this.ivPbAdd.Image = null;
            this.ivPbAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbAdd.Location = new System.Drawing.Point(429, 513);
            this.ivPbAdd.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbAdd.Name = "ivPbAdd";
            this.ivPbAdd.OffsetPressedContent = true;
            this.ivPbAdd.Size = new System.Drawing.Size(91, 23);
            this.ivPbAdd.StretchImage = false;
            this.ivPbAdd.TabIndex = 5;
            this.ivPbAdd.Text = "Add";
            this.ivPbAdd.TextDropShadow = false;
            this.ivPbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbAdd.UseVisualStyleBackColor = false;
            // 
            // ivPbExport
            // 
            this.ivPbExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbExport.Enabled = false;
            this.ivPbExport.FocusRectangleEnabled = true;
            this.ivPbExport.ForeColor = System.Drawing.Color.White;
            this.ivPbExport.Image = null;
            this.ivPbExport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbExport.Location = new System.Drawing.Point(526, 513);
            this.ivPbExport.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbExport.Name = "ivPbExport";
            this.ivPbExport.OffsetPressedContent = true;
            this.ivPbExport.Size = new System.Drawing.Size(91, 23);
            this.ivPbExport.StretchImage = false;
            this.ivPbExport.TabIndex = 6;
            this.ivPbExport.Text = "Export";
            this.ivPbExport.TextDropShadow = false;
            this.ivPbExport.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbExport.UseVisualStyleBackColor = false;
            // 
            // ivPbClose
            // 
            this.ivPbClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ivPbClose.FocusRectangleEnabled = true;
            this.ivPbClose.ForeColor = System.Drawing.Color.White;
            this.ivPbClose.Image = null;
            this.ivPbClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbClose.Location = new System.Drawing.Point(777, 513);
            this.ivPbClose.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbClose.Name = "ivPbClose";
            this.ivPbClose.OffsetPressedContent = true;
            this.ivPbClose.Size = new System.Drawing.Size(91, 23);
            this.ivPbClose.StretchImage = false;
            this.ivPbClose.TabIndex = 7;
            this.ivPbClose.Text = "Close";
            this.ivPbClose.TextDropShadow = false;
            this.ivPbClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbClose.UseVisualStyleBackColor = false;
            // 
            // FormFileCommon
            // 
            // No AutoScale settings of its own: the derived designers set them (6 x 13, Font), and
            // the base controls are scaled once with theirs.
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.ivGrpLuminaire);
            this.Controls.Add(this.ivGrpTechSpec);
            this.Controls.Add(this.ivPctPolar);
            this.Controls.Add(this.ivCbLuminaireAsPoint);
            this.Controls.Add(this.ivPbAdd);
            this.Controls.Add(this.ivPbExport);
            this.Controls.Add(this.ivPbClose);
            this.Name = "FormFileCommon";
            this.Size = new System.Drawing.Size(880, 549);
            this.ivGrpLuminaire.ResumeLayout(false);
            this.ivGrpLuminaire.PerformLayout();
            this.ivGrpTechSpec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolarIntensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
