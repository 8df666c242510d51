/*
 * Shows the luminaire chosen in a type selector (reference name, product picture, family
 * description and polar diagram) above the export controls inherited from FormExportCommon, and
 * exports it when Convert is pressed. The constructor stores the selector's shared luminaire and
 * the paths, builds the controls, then runs Init. Init applies the localized captions and enables
 * the 3D-model option only when a matching .max file exists next to the database. Every layout
 * pass refills the display from the shared luminaire. The Convert button hands that same object to
 * the inherited export routine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using luminaire;

namespace pps
{
    /// <summary>
    /// Adds a luminaire summary page on top of the export dialog. Controls such as ivRbMax,
    /// ivPbConvert and ivEdtOutputFileName are not declared here, so they come from
    /// FormExportCommon.
    /// </summary>
    public class FormExport : FormExportCommon
    {
        #region Wizard Pages
        /// <summary>
        /// Read by Init for the 3D model code, and on every layout pass for the name, picture and
        /// polar diagram.
        /// </summary>
        private luminaire.ILuminaire ivSharedLuminaire;
        /// <summary>
        /// Shown as given in the description box whenever the reference name is not "new". It is
        /// never derived from the luminaire.
        /// </summary>
        private string ivFamilyDescription;
        /// <summary>
        /// Full path of the database file. Only the folder part is used, to find the ModelMAX
        /// files.
        /// </summary>
        private string ivDatabaseLocation;
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose releases it only when something
        /// else has set it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Page 1

        private System.Windows.Forms.GroupBox ivGrpCurrentSelectedLuminaire;
        private System.Windows.Forms.GroupBox ivGrpReferenceName;
        private System.Windows.Forms.TextBox ivEdtReferenceName;
        private System.Windows.Forms.GroupBox ivGrpProduct;
        private System.Windows.Forms.TextBox ivEdtDescription;
        private System.Windows.Forms.PictureBox ivPctPicture;
        private System.Windows.Forms.GroupBox ivGrpTechSpec;
        private System.Windows.Forms.Label ivLblSystemPower;
        private System.Windows.Forms.Label ivLblSystemFlux;
        private System.Windows.Forms.Label ivLblTotalLampFlux;
        private myComboBox ivDbColour;
        private System.Windows.Forms.Label ivLblLOR;
        private System.Windows.Forms.Label ivLblColour;
        private System.Windows.Forms.Label ivLblBallast;
        private myComboBox ivDbBallast;
        private System.Windows.Forms.PictureBox ivPctPolar;
        private System.Windows.Forms.Label ivLblDimensions;
        private System.Windows.Forms.Label ivLblTotalLampFluxValue;
        private System.Windows.Forms.Label ivLblLORValue;
        private System.Windows.Forms.Label ivLblSystemFluxValue;
        private System.Windows.Forms.Label ivLblSystemPowerValue;
        private System.Windows.Forms.Label ivLblDimensionsValue;
        /// <summary>
        /// Gainsboro strip added to the output file name group. The later SetChildIndex calls bring
        /// the text box, extension box and extension label in front of it, so the panel is drawn
        /// behind them.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        #endregion

        #endregion Component Designer generated code

        #region Construction and Destruction
        /// <summary>
        /// The fields are set before InitializeComponent and Init, because Init reads the luminaire
        /// and the database location. InitializeComponent must come before Init, since Init writes
        /// to the controls.
        /// </summary>
        public FormExport(	CLuminaireTypeSelector	aLuminaireTypeSelector,
                                        Form			aParentForm,
                                        String			aFamilyDescription,
                                        String			aDatabaseLocation)
        {
            ivParentForm = aParentForm;

            // The selector must be stored before the next statement, which reads its
            // SharedLuminaire.
            ivLuminaireTypeSelector = aLuminaireTypeSelector;
            // The luminaire reference is taken once here, and the display and the export both use
            // this object.
            ivSharedLuminaire = ivLuminaireTypeSelector.SharedLuminaire;

            // Each dialog gets its own LastSettings object.
            ivLastSettings = new LastSettings();
            ivFamilyDescription = aFamilyDescription;
            ivDatabaseLocation = aDatabaseLocation;

            InitializeComponent();
            Init();
        }
        #endregion Constructors and Destructors

        #region Event handlers

        #region Multi language strings
        /// <summary>
        /// When a string is null, the designer text stays. A value label is cleared only when its
        /// caption string exists.
        /// </summary>
        void SetMultiLanguageStrings()
        {
            // The base sets its own captions first. The checks below change only controls that
            // this form adds.
            base.SetMultiLanguageStrings();

            // update strings
            if (CPPS.DlgStrings[CLiterals.STR_4_GB_CURRENT] != null)
            {
                ivGrpCurrentSelectedLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_CURRENT];
            }

            if (CPPS.DlgStrings[CLiterals.STR_4_GB_REFERENCE_NAME] != null)
            {
                ivGrpReferenceName.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_REFERENCE_NAME];
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_GB_PRODUCT] != null)
            {
                ivGrpProduct.Text = CPPS.DlgStrings[CLiterals.STR_1_GB_PRODUCT];
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_GB_TECHSPEC] != null)
            {
                ivGrpTechSpec.Text = CPPS.DlgStrings[CLiterals.STR_1_GB_TECHSPEC];
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_ST_LOR] != null)
            {
                ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_LOR];
                ivLblLORValue.Text = "";
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX] != null)
            {
                ivLblTotalLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
                ivLblTotalLampFluxValue.Text = "";
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX] != null)
            {
                ivLblSystemFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
                ivLblSystemFluxValue.Text = "";
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER] != null)
            {
                ivLblSystemPower.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
                ivLblSystemPowerValue.Text = "";
            }
            // Unlike the flux, power and L.O.R rows, the dimensions value label keeps its text
            // when its caption is replaced.
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS] != null)
            {
                ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_ST_BALLAST] != null)
            {
                ivLblBallast.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_BALLAST];
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_ST_COLOUR] != null)
            {
                ivLblColour.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_COLOUR];
            }


        }
        #endregion

        #region Overrides
        /// <summary>
        /// Called only from the constructor, so the choice of available export options is made once
        /// for the life of the dialog. A later change to the luminaire's model code does not update
        /// it.
        /// </summary>
        private void Init()
        {
            // The base runs first, so the strings and enabled states set below take precedence.
            base.Init();
            SetMultiLanguageStrings();

            // For "C:\data\lum.db", Path becomes "C:\data\ModelMAX" and Path1 becomes "C:\data\".
            // When the location is empty, both stay empty.
            String Path = "";
            String Path1 = "";

            if (ivDatabaseLocation != "")
            {
                // A non-empty location must contain a backslash (or, under Mono, a slash), or
                // LastIndexOfAny returns -1 and Substring throws. The part up to the last one is
                // kept, so "C:\data\lum.db" gives "C:\data".
                Path += ivDatabaseLocation.Substring(0, ivDatabaseLocation.LastIndexOfAny(new char[] { '\\', '/' }));
                Path1 = Path + "\\";
                Path += "\\ModelMAX";
            }
            // The model is looked up as "ModelMAX\<Model3DCode>.max" under the database folder.
            // With an empty location, Path1 stays "" and the relative name is passed unchanged.
            bool Success = DatabaseData.DbConnection().FileExists(Path1, "ModelMAX\\" + ivSharedLuminaire.HousingOptic.Model3DCode + ".max");
            // The 3D-model option is enabled only when the luminaire has a model code and that
            // file exists.
            ivRbMax.Enabled = (ivSharedLuminaire.HousingOptic.Model3DCode != "" && Success == true) ? true : false;
            // The LDT range option is always disabled in this dialog.
            ivRbLdtRange.Enabled = false;
        }
        #endregion Overrides

        #region Event handlers
        /// <summary>
        /// This handler is bound to the Layout event, so it runs on every layout pass and refreshes
        /// all shown values each time.
        /// </summary>
        private void EnterUserControlEvent(object sender, LayoutEventArgs e)
        {
            Bitmap lPicture;
            Bitmap lResizedPicture = null;

            // The name is read again on each pass, so the shown fields follow the current state of
            // the shared luminaire.
            String lReferenceName = ivSharedLuminaire.GeneralInfo.ReferenceName;
            // A reference name of "new" clears every field and disables Convert, so nothing can be
            // exported.
            if (lReferenceName != "new")
            {

                ivEdtReferenceName.Text = lReferenceName;
                // The output name starts as the reference name, with the characters in AnyOf
                // replaced through the ref parameter. Because this runs on every layout, the
                // output file name box is reset to this value each time.
                String lFileName = lReferenceName;
                ReplaceAnyOf(ref lFileName, AnyOf);
                ivEdtOutputFileName.Text = lFileName;

                lPicture = ivSharedLuminaire.HousingOptic.Picture;

                if (lPicture != null)
                {
                    // A picture is scaled to the 166x120 box, keeping its aspect ratio. For
                    // 400x200, width 166 gives height 83. For 200x400, width 166 would give height
                    // 332, so height becomes 120 and width 60. The int casts truncate.
                    if ((lPicture.Width > ivPctPicture.Width) || (lPicture.Height > ivPctPicture.Height))
                    {
                        int ReducedPictureWidth = ivPctPicture.Width;
                        int ReducedPictureHeight = (int)((double)lPicture.Height / (double)lPicture.Width * ReducedPictureWidth);

                        if (ReducedPictureHeight > ivPctPicture.Height)
                        {
                            ReducedPictureHeight = ivPctPicture.Height;
                            ReducedPictureWidth = (int)((double)lPicture.Width / (double)lPicture.Height * ReducedPictureHeight);
                        }

                        lResizedPicture = new Bitmap(lPicture, ReducedPictureWidth, ReducedPictureHeight);
                        ivPctPicture.Image = lResizedPicture;
                    }
                    else
                    {
                        // A picture that already fits is shown as is, without a new bitmap.
                        ivPctPicture.Image = lPicture;
                    }
                }
                else
                {
                    // Clearing the box stops a luminaire without a picture from showing the
                    // previous luminaire's image.
                    lResizedPicture = null;
                    ivPctPicture.Image = null;
                }

                // The inherited routine draws the polar diagram from the same shared luminaire
                // that the export uses.
                DisplayPolarIntensityNormalDiagram(ivSharedLuminaire);
                // Convert is enabled again here, so it becomes available as soon as the reference
                // name is no longer "new".
                ivPbConvert.Enabled = true;

                // The description comes from the constructor argument, so it stays the same for
                // every luminaire shown in this dialog.
                ivEdtDescription.Text = ivFamilyDescription;
            }
            else
            {
                ivEdtReferenceName.Text = "";
                ivEdtOutputFileName.Text = "";
                ivPctPicture.Image = null;
                ivPctPolar.Image = null;
                ivPbConvert.Enabled = false;
                ivEdtDescription.Text = "";
            }

        }
        /// <summary>
        /// Exports only the luminaire held in ivSharedLuminaire, with the fixed arguments "", false
        /// and null, whatever is on screen at the moment.
        /// </summary>
        private void ivPbConvert_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the whole synchronous export.
            this.Cursor = Cursors.WaitCursor;
            ExportLuminaireToFile(ivSharedLuminaire, "", false, null);
            this.Cursor = Cursors.Default;
        }
        #endregion Event handlers    
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose. base.Dispose then handles the
            // form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ivGrpCurrentSelectedLuminaire = new System.Windows.Forms.GroupBox();
            this.ivGrpTechSpec = new System.Windows.Forms.GroupBox();
            this.ivLblDimensions = new System.Windows.Forms.Label();
            this.ivLblDimensionsValue = new System.Windows.Forms.Label();
            this.ivLblSystemPowerValue = new System.Windows.Forms.Label();
            this.ivLblSystemFluxValue = new System.Windows.Forms.Label();
            this.ivLblLORValue = new System.Windows.Forms.Label();
            this.ivLblTotalLampFluxValue = new System.Windows.Forms.Label();
            this.ivPctPolar = new System.Windows.Forms.PictureBox();
            this.ivLblSystemPower = new System.Windows.Forms.Label();
            this.ivLblSystemFlux = new System.Windows.Forms.Label();
            this.ivLblTotalLampFlux = new System.Windows.Forms.Label();
            this.ivDbColour = new myComboBox();
            this.ivLblLOR = new System.Windows.Forms.Label();
            this.ivLblColour = new System.Windows.Forms.Label();
            this.ivLblBallast = new System.Windows.Forms.Label();
            this.ivDbBallast = new myComboBox();
            this.ivGrpProduct = new System.Windows.Forms.GroupBox();
            this.ivEdtDescription = new System.Windows.Forms.TextBox();
            this.ivPctPicture = new System.Windows.Forms.PictureBox();
            this.ivGrpReferenceName = new System.Windows.Forms.GroupBox();
            this.ivEdtReferenceName = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ivGrpConvertLuminaire.SuspendLayout();
            this.ivGrpOptions.SuspendLayout();
            this.ivGrpOutputFileFormat.SuspendLayout();
            this.ivGrpIESFileVersion.SuspendLayout();
            this.ivGrpOutputFileName.SuspendLayout();
            this.ivGrpOutputDirectory.SuspendLayout();
            this.ivGrpCurrentSelectedLuminaire.SuspendLayout();
            this.ivGrpTechSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).BeginInit();
            this.ivGrpProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPicture)).BeginInit();
            this.ivGrpReferenceName.SuspendLayout();
            this.SuspendLayout();
            // 
            // ivPbConvert
            // 
            this.ivPbConvert.Click += new System.EventHandler(this.ivPbConvert_Click);
            // 
            // ivGrpOutputFileName
            // 
            this.ivGrpOutputFileName.Controls.Add(this.panel1);
            this.ivGrpOutputFileName.Controls.SetChildIndex(this.panel1, 0);
            this.ivGrpOutputFileName.Controls.SetChildIndex(this.ivEdtOutputFileName, 0);
            this.ivGrpOutputFileName.Controls.SetChildIndex(this.ivEdtExtension, 0);
            this.ivGrpOutputFileName.Controls.SetChildIndex(this.ivLblExtension, 0);
            // 
            // ivGrpCurrentSelectedLuminaire
            // 
            this.ivGrpCurrentSelectedLuminaire.Controls.Add(this.ivGrpTechSpec);
            this.ivGrpCurrentSelectedLuminaire.Controls.Add(this.ivGrpProduct);
            this.ivGrpCurrentSelectedLuminaire.Controls.Add(this.ivGrpReferenceName);
            this.ivGrpCurrentSelectedLuminaire.ForeColor = System.Drawing.Color.FromArgb(48, 87, 212);
            this.ivGrpCurrentSelectedLuminaire.Location = new System.Drawing.Point(15, 9);
            this.ivGrpCurrentSelectedLuminaire.Name = "ivGrpCurrentSelectedLuminaire";
            this.ivGrpCurrentSelectedLuminaire.Size = new System.Drawing.Size(864, 252);
            this.ivGrpCurrentSelectedLuminaire.TabIndex = 0;
            this.ivGrpCurrentSelectedLuminaire.TabStop = false;
            this.ivGrpCurrentSelectedLuminaire.Text = "Currently Selected Luminaire";
            // 
            // ivGrpTechSpec
            // 
            this.ivGrpTechSpec.Controls.Add(this.ivLblDimensions);
            this.ivGrpTechSpec.Controls.Add(this.ivLblDimensionsValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPowerValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFluxValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblLORValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFluxValue);
            this.ivGrpTechSpec.Controls.Add(this.ivPctPolar);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPower);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFlux);
            this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFlux);
            this.ivGrpTechSpec.Controls.Add(this.ivDbColour);
            this.ivGrpTechSpec.Controls.Add(this.ivLblLOR);
            this.ivGrpTechSpec.Controls.Add(this.ivLblColour);
            this.ivGrpTechSpec.Controls.Add(this.ivLblBallast);
            this.ivGrpTechSpec.Controls.Add(this.ivDbBallast);
            this.ivGrpTechSpec.ForeColor = System.Drawing.Color.FromArgb(48, 87, 212);
            this.ivGrpTechSpec.Location = new System.Drawing.Point(517, 19);
            this.ivGrpTechSpec.Name = "ivGrpTechSpec";
            this.ivGrpTechSpec.Size = new System.Drawing.Size(341, 227);
            this.ivGrpTechSpec.TabIndex = 38;
            this.ivGrpTechSpec.TabStop = false;
            this.ivGrpTechSpec.Text = "Technical Specification";
            // 
            // ivLblDimensions
            // 
            this.ivLblDimensions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDimensions.Location = new System.Drawing.Point(168, 99);
            this.ivLblDimensions.Name = "ivLblDimensions";
            this.ivLblDimensions.Size = new System.Drawing.Size(69, 13);
            this.ivLblDimensions.TabIndex = 8;
            this.ivLblDimensions.Text = "Dimensions";
            this.ivLblDimensions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblDimensionsValue
            // 
            this.ivLblDimensionsValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDimensionsValue.Location = new System.Drawing.Point(230, 99);
            this.ivLblDimensionsValue.Name = "ivLblDimensionsValue";
            this.ivLblDimensionsValue.Size = new System.Drawing.Size(102, 13);
            this.ivLblDimensionsValue.TabIndex = 12;
            this.ivLblDimensionsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblSystemPowerValue
            // 
            this.ivLblSystemPowerValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemPowerValue.Location = new System.Drawing.Point(257, 80);
            this.ivLblSystemPowerValue.Name = "ivLblSystemPowerValue";
            this.ivLblSystemPowerValue.Size = new System.Drawing.Size(75, 13);
            this.ivLblSystemPowerValue.TabIndex = 11;
            this.ivLblSystemPowerValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblSystemFluxValue
            // 
            this.ivLblSystemFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemFluxValue.Location = new System.Drawing.Point(257, 62);
            this.ivLblSystemFluxValue.Name = "ivLblSystemFluxValue";
            this.ivLblSystemFluxValue.Size = new System.Drawing.Size(75, 13);
            this.ivLblSystemFluxValue.TabIndex = 10;
            this.ivLblSystemFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblLORValue
            // 
            this.ivLblLORValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLORValue.Location = new System.Drawing.Point(289, 42);
            this.ivLblLORValue.Name = "ivLblLORValue";
            this.ivLblLORValue.Size = new System.Drawing.Size(43, 13);
            this.ivLblLORValue.TabIndex = 9;
            this.ivLblLORValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblTotalLampFluxValue
            // 
            this.ivLblTotalLampFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblTotalLampFluxValue.Location = new System.Drawing.Point(257, 24);
            this.ivLblTotalLampFluxValue.Name = "ivLblTotalLampFluxValue";
            this.ivLblTotalLampFluxValue.Size = new System.Drawing.Size(75, 13);
            this.ivLblTotalLampFluxValue.TabIndex = 8;
            this.ivLblTotalLampFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivPctPolar
            // 
            this.ivPctPolar.Location = new System.Drawing.Point(9, 19);
            this.ivPctPolar.Name = "ivPctPolar";
            this.ivPctPolar.Size = new System.Drawing.Size(154, 189);
            this.ivPctPolar.TabIndex = 5;
            this.ivPctPolar.TabStop = false;
            // 
            // ivLblSystemPower
            // 
            this.ivLblSystemPower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemPower.Location = new System.Drawing.Point(168, 80);
            this.ivLblSystemPower.Name = "ivLblSystemPower";
            this.ivLblSystemPower.Size = new System.Drawing.Size(115, 13);
            this.ivLblSystemPower.TabIndex = 4;
            this.ivLblSystemPower.Text = "System Power";
            this.ivLblSystemPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblSystemFlux
            // 
            this.ivLblSystemFlux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemFlux.Location = new System.Drawing.Point(168, 61);
            this.ivLblSystemFlux.Name = "ivLblSystemFlux";
            this.ivLblSystemFlux.Size = new System.Drawing.Size(115, 13);
            this.ivLblSystemFlux.TabIndex = 3;
            this.ivLblSystemFlux.Text = "System Flux";
            this.ivLblSystemFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblTotalLampFlux
            // 
            this.ivLblTotalLampFlux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblTotalLampFlux.Location = new System.Drawing.Point(168, 24);
            this.ivLblTotalLampFlux.Name = "ivLblTotalLampFlux";
            this.ivLblTotalLampFlux.Size = new System.Drawing.Size(115, 13);
            this.ivLblTotalLampFlux.TabIndex = 2;
            this.ivLblTotalLampFlux.Text = "Total Lamp Flux";
            this.ivLblTotalLampFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivDbColour
            // 
            this.ivDbColour.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivDbColour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ivDbColour.FormattingEnabled = true;
            this.ivDbColour.Location = new System.Drawing.Point(171, 179);
            this.ivDbColour.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.ivDbColour.Name = "ivDbColour";
            this.ivDbColour.Size = new System.Drawing.Size(161, 21);
            this.ivDbColour.TabIndex = 3;
            // 
            // ivLblLOR
            // 
            this.ivLblLOR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLOR.Location = new System.Drawing.Point(168, 42);
            this.ivLblLOR.Name = "ivLblLOR";
            this.ivLblLOR.Size = new System.Drawing.Size(115, 13);
            this.ivLblLOR.TabIndex = 0;
            this.ivLblLOR.Text = "L.O.R";
            this.ivLblLOR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblColour
            // 
            this.ivLblColour.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblColour.Location = new System.Drawing.Point(172, 163);
            this.ivLblColour.Name = "ivLblColour";
            this.ivLblColour.Size = new System.Drawing.Size(146, 13);
            this.ivLblColour.TabIndex = 2;
            this.ivLblColour.Text = "Colour";
            // 
            // ivLblBallast
            // 
            this.ivLblBallast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblBallast.Location = new System.Drawing.Point(172, 119);
            this.ivLblBallast.Name = "ivLblBallast";
            this.ivLblBallast.Size = new System.Drawing.Size(146, 13);
            this.ivLblBallast.TabIndex = 0;
            this.ivLblBallast.Text = "Ballast";
            // 
            // ivDbBallast
            // 
            this.ivDbBallast.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivDbBallast.FormattingEnabled = true;
            this.ivDbBallast.Location = new System.Drawing.Point(171, 136);
            this.ivDbBallast.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.ivDbBallast.Name = "ivDbBallast";
            this.ivDbBallast.Size = new System.Drawing.Size(161, 21);
            this.ivDbBallast.TabIndex = 1;
            // 
            // ivGrpProduct
            // 
            this.ivGrpProduct.Controls.Add(this.ivEdtDescription);
            this.ivGrpProduct.Controls.Add(this.ivPctPicture);
            this.ivGrpProduct.ForeColor = System.Drawing.Color.FromArgb(48, 87, 212);
            this.ivGrpProduct.Location = new System.Drawing.Point(6, 19);
            this.ivGrpProduct.Name = "ivGrpProduct";
            this.ivGrpProduct.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.ivGrpProduct.Size = new System.Drawing.Size(502, 176);
            this.ivGrpProduct.TabIndex = 37;
            this.ivGrpProduct.TabStop = false;
            this.ivGrpProduct.Text = "Product";
            // 
            // ivEdtDescription
            // 
            this.ivEdtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ivEdtDescription.Location = new System.Drawing.Point(195, 8);
            this.ivEdtDescription.Multiline = true;
            this.ivEdtDescription.Name = "ivEdtDescription";
            this.ivEdtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ivEdtDescription.Size = new System.Drawing.Size(307, 165);
            this.ivEdtDescription.TabIndex = 1;
            // 
            // ivPctPicture
            // 
            this.ivPctPicture.Location = new System.Drawing.Point(14, 31);
            this.ivPctPicture.Name = "ivPctPicture";
            this.ivPctPicture.Size = new System.Drawing.Size(166, 120);
            this.ivPctPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ivPctPicture.TabIndex = 0;
            this.ivPctPicture.TabStop = false;
            // 
            // ivGrpReferenceName
            // 
            this.ivGrpReferenceName.Controls.Add(this.ivEdtReferenceName);
            this.ivGrpReferenceName.Location = new System.Drawing.Point(6, 198);
            this.ivGrpReferenceName.Name = "ivGrpReferenceName";
            this.ivGrpReferenceName.Size = new System.Drawing.Size(502, 48);
            this.ivGrpReferenceName.TabIndex = 0;
            this.ivGrpReferenceName.TabStop = false;
            this.ivGrpReferenceName.Text = "Reference Name";
            this.ivGrpReferenceName.Controls.SetChildIndex(this.ivEdtReferenceName, 0);
            // 
            // ivEdtReferenceName
            // 
            this.ivEdtReferenceName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ivEdtReferenceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ivEdtReferenceName.Location = new System.Drawing.Point(21, 19);
            this.ivEdtReferenceName.Name = "ivEdtReferenceName";
            this.ivEdtReferenceName.ReadOnly = true;
            this.ivEdtReferenceName.Size = new System.Drawing.Size(475, 13);
            this.ivEdtReferenceName.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Location = new System.Drawing.Point(20, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(477, 15);
            this.panel2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Location = new System.Drawing.Point(20, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(635, 15);
            this.panel1.TabIndex = 3;
            // 
            // FormExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(893, 621);
            this.Controls.Add(this.ivGrpCurrentSelectedLuminaire);
            this.Name = "FormExport";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.EnterUserControlEvent);
            this.Controls.SetChildIndex(this.ivGrpCurrentSelectedLuminaire, 0);
            this.Controls.SetChildIndex(this.ivGrpConvertLuminaire, 0);
            this.Controls.SetChildIndex(this.ivPbClose, 0);
            this.Controls.SetChildIndex(this.ivPbConvert, 0);
            this.ivGrpConvertLuminaire.ResumeLayout(false);
            this.ivGrpOptions.ResumeLayout(false);
            this.ivGrpOptions.PerformLayout();
            this.ivGrpOutputFileFormat.ResumeLayout(false);
            this.ivGrpOutputFileFormat.PerformLayout();
            this.ivGrpIESFileVersion.ResumeLayout(false);
            this.ivGrpIESFileVersion.PerformLayout();
            this.ivGrpOutputFileName.ResumeLayout(false);
            this.ivGrpOutputFileName.PerformLayout();
            this.ivGrpOutputDirectory.ResumeLayout(false);
            this.ivGrpOutputDirectory.PerformLayout();
            this.ivGrpCurrentSelectedLuminaire.ResumeLayout(false);
            this.ivGrpTechSpec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).EndInit();
            this.ivGrpProduct.ResumeLayout(false);
            this.ivGrpProduct.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPicture)).EndInit();
            this.ivGrpReferenceName.ResumeLayout(false);
            this.ivGrpReferenceName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows generated code
    }
}
