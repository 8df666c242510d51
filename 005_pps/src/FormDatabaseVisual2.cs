/*
 * Shows every luminaire variant of one catalog family in a grid, read from an OLE DB database, and
 * lets the user filter columns, inspect a row and add or export the chosen luminaires. The
 * constructor opens the database and fills two parallel lists, one of summaries and one of display
 * details, from a single family query. It then hands the grid, the lists and the context menus to
 * FiltersAndContextMenu, whose ivOriginalIndex maps each grid row back to a list index. Selecting
 * or clicking a row reads the full luminaire again through CDbQuery and copies it into the
 * selector's SharedLuminaire. The Add, Export and Datasheet buttons read the selected rows the
 * same way and pass the results to CLuminaireTypeSelector or to export and datasheet forms, while
 * custom cell classes and a header painting handler draw separator lines and per-column filter
 * triangles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Drawing;         // Image
using System.Data;            // DataSet
using System.Data.OleDb;      // OleDbConnection ...
using pps.Exceptions; 
using luminaire;

namespace pps
{
	public partial class FormDatabaseVisual2  : System.Windows.Forms.UserControl
	{
    /// <summary>
    /// Passed as both width and height to every GetPictureFromDatabase call in this class, so each
    /// luminaire picture is requested at 750 by 750 no matter how small the grid cell that shows
    /// it.
    /// </summary>
    private const int ivMaxPictureSize              = 750;
    /// <summary>
    /// Gainsboro panel created in InitializeComponent2 at the grid's location and unscaled size; it
    /// is added to Controls after the grid, so it lies behind it.
    /// </summary>
    private System.Windows.Forms.Panel panel2;

    private System.Windows.Forms.DataGridView      ivDataGridView;
    /// <summary>
    /// Grid column indexes follow the three AddRange calls: Housing 0, LampSources 1, Gear 2,
    /// Distributor 3, Colour 4, SystemFlux 5, SystemPower 6, Spec 7, Picture 8, Dimensions 9,
    /// OriginalIndex 10. ivDataGridView_CellPainting and ivDataGridView_ColumnHeaderMouseClick test
    /// these numbers directly, so moving a column means changing both handlers.
    /// </summary>
    private myDataGridViewColumn                   Housing;
    private myDataGridViewColumn                   LampSources;
    private myDataGridViewColumn                   Gear;
    private myDataGridViewColumn                   Distributor;
    private myDataGridViewColumn                   Colour;
    private myDataGridViewColumn                   SystemFlux;
    private myDataGridViewColumn                   SystemPower;
    /// <summary>
    /// Spec and Picture are image columns (myDataGridViewColumn2); the header code gives indexes 7
    /// and 8 neither a filter triangle nor a menu.
    /// </summary>
    private myDataGridViewColumn2                  Spec;
    private myDataGridViewColumn2                  Picture;
    private myDataGridViewColumn                   Dimensions;
    /// <summary>
    /// Created hidden in InitializeComponent2. Rows are mapped back to list entries through
    /// ivFiltersAndContextMenu.ivOriginalIndex, not through this column.
    /// </summary>
    private myDataGridViewColumn                   OriginalIndex;
    private FormPPSMainTabs                        ivParent;
    private Selection                              ivSelection;
    private FiltersAndContextMenu                  ivFiltersAndContextMenu;

    /// <summary>
    /// Parallel lists: entry i of ivSelectedLuminairesDB and entry i of
    /// ivSelectedLuminairesDBDetails describe the same database row, because
    /// FillSelectedLuminairesDatabase adds to both in one step. Both are handed by ref to
    /// FiltersAndContextMenu and indexed through ivOriginalIndex, so they must only change
    /// together.
    /// </summary>
    private List<CSelectedLuminaire>               ivSelectedLuminairesDB;
    private List<CSelectedLuminaireDetails>        ivSelectedLuminairesDBDetails;
    private CLuminaireTypeSelector                 ivLuminaireTypeSelector;
    protected LastSettings                         ivLastSettings;

    /// <summary>
    /// Static, so every instance of this control shares one connection; each constructor's OpenMdb
    /// replaces it with a newly opened one, which the luminaire reads in this class then use.
    /// </summary>
    private static OleDbConnection                 ivDatabase;            
    /// <summary>
    /// Holds the single CatalogFamilyName criterion built in the constructor; every picture,
    /// luminaire and family read in this class filters by it.
    /// </summary>
    private CDbCriteria[]                          ivSelectedDbCriteria;
    /// <summary>
    /// True only after UpdateTechnicalInformation read the selected luminaire successfully;
    /// AddLuminairesToTypeSelector does nothing while it is false.
    /// </summary>
    private bool                                   ivLuminaireLoaded;
    /// <summary>
    /// Set by UpdateTechnicalInformation through CreateCatalogLink for the luminaire last read
    /// successfully; null until the first such read.
    /// </summary>
    private string                                 ivCatalogLink;

    /// <summary>
    /// Starts as DBVersion_None and is set by OpenMdb from CheckVersion; every
    /// ReadLuminaireFromDatabase call receives it.
    /// </summary>
    protected CDbQuery.EDBVersions           ivDBVersion = CDbQuery.EDBVersions.DBVersion_None;
    /// <summary>
    /// Five lookups, one per EDbTranslation key, built in the constructor from the open connection
    /// in the user's language and passed along with each luminaire read.
    /// </summary>
    protected Dictionary<EDbTranslation, CDbTranslation> ivDbTranslations;

    /// <summary>
    /// The user's choice for sending 3D models. It starts true and changes only through
    /// ivCbSendModelM3D_CheckedChanged, and SetModelM3DCB copies it back into the box whenever a
    /// small enough model is available.
    /// </summary>
    private bool                   ivSendModelM3D;
    /// <summary>
    /// True while the mouse is over ivCbSendModelM3D. Checked changes made in code while the mouse
    /// is elsewhere, such as those in SetModelM3DCB, therefore leave ivSendModelM3D unchanged.
    /// </summary>
    private bool                   ivOnCheckbox;
    /// <summary>
    /// True when the horizontal resolution is 120 DPI, which is 125% of the standard 96; it is
    /// passed on to FiltersAndContextMenu.
    /// </summary>
    private bool                   iv125;

        /// <summary>
        /// Defaults that SetMultiLanguageStrings replaces when the string table has an entry;
        /// ivTextNrOfLuminaires prefixes the row count in ivLblNoOfLuminaires.
        /// </summary>
        private string ivTextNrOfLuminaires       = "No. of Luminaires: ";
        private string ivTextMultipleLuminairesSelected = "Multiple Luminaires Selected";

        /// <summary>
        /// Set in the constructor to Indoor when the selection's ProductCatCode is IND and to
        /// Outdoor otherwise; ivPbDatasheet_Click picks the datasheet form by it.
        /// </summary>
        private string ivMarketGroup              = "";
        /// <summary>
        /// Path of the database file opened in OpenMdb; SetModelM3DCB looks for 3D model folders
        /// next to it, and ExportLuminaire hands it to FormExport.
        /// </summary>
        private string ivDatabaseLocation         = "";
        private string ivEdtDescriptionText       = "";
        /// <summary>
        /// Builds the screen in a fixed order. Both InitializeComponent calls create the controls
        /// and columns that SetMultiLanguageStrings relabels, OpenMdb must succeed before the
        /// translation queries use ivDatabase, and the grid is filled only after
        /// FiltersAndContextMenu holds the list references. Any exception up to the filter setup is
        /// shown in a message box, and construction continues with whatever was built so far.
        /// </summary>
        public FormDatabaseVisual2(CLuminaireTypeSelector aLuminaireTypeSelector, FormPPSMainTabs aParent, ref Selection aSelection)
        {
      try
      {
        ivSelection                  = aSelection;
        ivLuminaireTypeSelector      = aLuminaireTypeSelector;
			  ivSelectedLuminairesDB       = new List<CSelectedLuminaire>();
				ivSelectedLuminairesDBDetails = new List<CSelectedLuminaireDetails>();
        ivSendModelM3D               = true;
        ivOnCheckbox                 = false;

				InitializeComponent();
        // The SystemFlux column is visible only for the IND product category.
        InitializeComponent2(ivSelection.ProductCatCode == "IND");

        // Only the horizontal resolution is used; exactly 120 sets iv125, and any other value is
        // treated as unscaled.
        Graphics graphics = CreateGraphics();
        float DpiX = graphics.DpiX;
        float DpiY = graphics.DpiY;

        iv125 = DpiX == 120;

        SetMultiLanguageStrings();

        ivParent                     = aParent;
        ivLlPath2.Text               = FormDatabaseVisual.DisplayLblPath(ref ivLlPath2);

        // A version mismatch or an open failure leaves OpenMdb as CDatabaseException, which the
        // outer catch shows; the rest of this try block is then skipped.
        OpenMdb();
        CDbCriteria[] lCriteria = new CDbCriteria[1];
        ivMarketGroup  = ivSelection.ProductCatCode == "IND" ? "Indoor" : "Outdoor";

        List<CTableRelation> lRelations = new List<CTableRelation>();
        lRelations.Add(CDbDesign.TRBrandCatalogFamily);
        // One criterion: the catalog family name from the current selection, with the
        // TRBrandCatalogFamily table relation; it restricts every later read to that family.
        lCriteria[0]   = new CDbCriteria(ECriteria.CatalogFamilyName, "Family Name", "CatalogFamily", "CatalogFamilyName", lRelations);
        lCriteria[0].Values = new string[] { ivSelection.FamilyName };
        ivSelectedDbCriteria = lCriteria;

        // Fills both lists before FiltersAndContextMenu exists; this read goes through
        // DatabaseData.DbConnection rather than ivDatabase.
        FillSelectedLuminairesDatabase(lCriteria);
        // Capacity 5 matches the five lookups added below. Each query returns code and name pairs
        // in the selector's language; an OleDbException in any of them skips the remaining ones
        // and is rethrown as CDatabaseException.
        ivDbTranslations = new Dictionary<EDbTranslation,CDbTranslation>(5);
        try
        {
          CDbTranslation lTrans = new CDbTranslation(ivDatabase, "SELECT DISTINCT ProductCatCode, ProductCatName FROM ProductCategory", ivLuminaireTypeSelector.LanguageCode);
          ivDbTranslations.Add(EDbTranslation.PRODUCTCATEGORY, lTrans);

          lTrans = new CDbTranslation(ivDatabase, "SELECT DISTINCT ProductSubCatCode, ProductSubCatName FROM ProductSubCategory", ivLuminaireTypeSelector.LanguageCode);
          ivDbTranslations.Add(EDbTranslation.PRODUCTSUBCATEGORY, lTrans);

          lTrans = new CDbTranslation(ivDatabase, "SELECT DISTINCT CatGroupCode, CatGroupName FROM CatalogGroup", ivLuminaireTypeSelector.LanguageCode);
          ivDbTranslations.Add(EDbTranslation.CATALOGGROUP, lTrans);

          lTrans = new CDbTranslation(ivDatabase, "SELECT DISTINCT LampCatCode, LampCatName FROM LampCategory", ivLuminaireTypeSelector.LanguageCode);
          ivDbTranslations.Add(EDbTranslation.LAMPCATEGORY, lTrans);

          lTrans = new CDbTranslation(ivDatabase, "SELECT DISTINCT GearCode, GearName FROM Gear", ivLuminaireTypeSelector.LanguageCode);
          ivDbTranslations.Add(EDbTranslation.GEAR, lTrans);
        }
        catch(OleDbException ex)
        {
          throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], ex);
        }

        // The selector's alternative registry key is used when it is non-empty. A registry failure
        // is shown but not rethrown, so construction goes on with the LastSettings object as it
        // stands.
        ivLastSettings               = new LastSettings();
        try
        {
          if (ivLuminaireTypeSelector.AltRegistryKey != "")
            ivLastSettings.Initialize(ivLuminaireTypeSelector.AltRegistryKey);
          else
            ivLastSettings.Initialize("Software\\Zentevik\\PPS");
        }
        catch (CRegistryAccessException exc)
        {
            exc.ShowException();
        }
        // Receives the grid, both lists and both context menus by ref, so the menus it shows act
        // on the same objects this control reads from.
        ivFiltersAndContextMenu      = new FiltersAndContextMenu(this, 
                                                                 ref ivDataGridView, 
                                                                 ref ivSelectedLuminairesDB, 
                                                                 ref ivSelectedLuminairesDBDetails, 
                                                                 ref contextMenuStrip1, 
                                                                 ref contextMenuStrip2, iv125);
        // The header painting uses the filters, so it starts only now: a message box shown above
        // (the Retry box of a lost remote database) lets the grid paint before they exist.
        this.ivDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.ivDataGridView_CellPainting);
      }
      catch (Exception exc)
      {
        // Only the message text is shown; the button setup below still runs.
        System.Windows.Forms.MessageBox.Show(exc.Message);
      }

      // Add and Export start enabled; NoRowsSelected and RowsSelected change them later. The
      // caller's flags then hide what this host does not offer, and hiding Add also hides the
      // point-source box, which only AddLuminaire reads.
      ivPbAdd.Enabled     = true;
      ivPbExport.Enabled  = true;

      if(ivLuminaireTypeSelector.Caller.ShowAddButton == false)
      {        
        ivPbAdd.Hide();
        ivCbLuminaireAsPoint.Hide();
      }
      if(ivLuminaireTypeSelector.Caller.ShowExportTab == false)
      {
        ivPbExport.Hide();
      }

      // The 3D model box stays disabled until SetModelM3DCB or RowsSelected enables it.
      ivCbSendModelM3D.Enabled = false;
      if(ivLuminaireTypeSelector.Caller.ShowSendModelM3DCheckbox == false)
      {
        ivCbSendModelM3D.Hide();
      }


      // The table can be filled only after ivFiltersAndContextMenu has been created with
      // references to the lists. A failure shown above leaves it unmade and the table empty.
      if (ivFiltersAndContextMenu != null)
        ivFiltersAndContextMenu.InitializeTable();

      // With at least one row, the first grid row is selected and list entry 0 is read. That index
      // goes to UpdateTechnicalInformation directly and is not mapped through ivOriginalIndex.
      if (ivSelectedLuminairesDB.Count > 0)
      {
        this.ivDataGridView.Rows[0].Selected = true;
        UpdateTechnicalInformation(0);
      }
        }

    /// <summary>
    /// Builds the grid and its eleven columns in code; aVisible sets only the SystemFlux column's
    /// visibility. At 120 DPI each explicitly set width and the grid size are multiplied by 1.25
    /// and truncated, for example Housing 100 becomes 125 and Gear 50 becomes 62.
    /// </summary>
    private void InitializeComponent2(bool aVisible)
    {
      Graphics graphics = CreateGraphics();
      float DpiX = graphics.DpiX;
      float DpiY = graphics.DpiY;

      // Becomes the grid's default cell style below; its SkyBlue selection colour matches the pen
      // the custom cells use for selected separators.
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();

      this.panel2 = new System.Windows.Forms.Panel();
      this.ivDataGridView = new System.Windows.Forms.DataGridView();

      this.Housing = new myDataGridViewColumn();
      this.LampSources = new myDataGridViewColumn();
      this.Gear = new myDataGridViewColumn();
      this.Distributor = new myDataGridViewColumn();
      this.Colour = new myDataGridViewColumn();
      this.SystemFlux = new myDataGridViewColumn();
      this.SystemPower = new myDataGridViewColumn();

      this.Spec = new myDataGridViewColumn2();
      this.Picture = new myDataGridViewColumn2();

      this.Dimensions = new myDataGridViewColumn();
      this.OriginalIndex = new myDataGridViewColumn();
      
      ((System.ComponentModel.ISupportInitialize)(this.ivDataGridView)).BeginInit();
      this.SuspendLayout();

    // ///////////////////////////
    // Panel2 = Bitmap around the table
    // ///////////////////////////
    this.panel2.BackColor = System.Drawing.Color.Gainsboro;
    this.panel2.Location = new System.Drawing.Point(16, 51);
	  this.panel2.Name = "panel2";
    this.panel2.Size = new System.Drawing.Size(849, 436);
    this.panel2.TabIndex = 80;

    // ///////////////////////////
    // ivDataGridView
    // ////////////////////////////
    this.ivDataGridView.AllowUserToAddRows = false;
    this.ivDataGridView.AllowUserToDeleteRows = false;
    this.ivDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
    this.ivDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this.ivDataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.ivDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    // The order of these three calls fixes the column indexes listed at the Housing field.
    this.ivDataGridView.Columns.AddRange(new myDataGridViewColumn[] { 
            this.Housing,
            this.LampSources, 
                    this.Gear, 
                    this.Distributor, 
                    this.Colour, 
                    this.SystemFlux, 
                    this.SystemPower});
    this.ivDataGridView.Columns.AddRange(new myDataGridViewColumn2[] { 
                      this.Spec, 
                      this.Picture});
    this.ivDataGridView.Columns.AddRange(new myDataGridViewColumn[] { 
            this.Dimensions, 
            this.OriginalIndex});

    dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
    dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
    dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
    dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SkyBlue;
    dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
    dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
    this.ivDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
    this.ivDataGridView.EnableHeadersVisualStyles = false;
    this.ivDataGridView.Location = new System.Drawing.Point(16, 51);
    this.ivDataGridView.Name = "ivDataGridView";
    // The grid and every column are read-only, so cells are never edited; all changes come from
    // the lists and FiltersAndContextMenu.
    this.ivDataGridView.ReadOnly = true;
    this.ivDataGridView.RowHeadersVisible = false;
    // Rows are 75 high so the Spec and Picture images, zoomed into 75-wide columns, have room.
    this.ivDataGridView.RowTemplate.Height = 75;
    // Whole rows are selected; the Add, Export and datasheet code reads SelectedRows or CurrentRow
    // and maps each row index through ivOriginalIndex.
    this.ivDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    // At 120 DPI, 849 x 1.25 = 1061.25 and 436 x 1.25 = 545, giving 1061 by 545.
    if (DpiX == 120) this.ivDataGridView.Size = new System.Drawing.Size(1061, 545);
    else this.ivDataGridView.Size = new System.Drawing.Size(849, 436);
    this.ivDataGridView.TabIndex = 39;
    this.ivDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ivDataGridView_CellClick);  
    this.ivDataGridView.ColumnHeaderMouseClick +=  new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ivDataGridView_ColumnHeaderMouseClick);
    this.ivDataGridView.RowPrePaint +=  new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.ivDataGridView_RowPrePaint);
    this.ivDataGridView.SelectionChanged +=  new System.EventHandler(this.ivDataGridView_SelectionChanged);
    this.ivDataGridView.MouseClick +=  new System.Windows.Forms.MouseEventHandler(this.ivDataGridView_MouseClick);

    // 
    // Housing
    // 
    Housing.HeaderText = "Housing";
			Housing.Name	   = "Housing";
			Housing.ReadOnly = true;
			// Text columns are not sortable, so a header click does not reorder rows and is left
			// to ivDataGridView_ColumnHeaderMouseClick.
			Housing.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			Housing.Width	   = 100;
      if (DpiX == 120) Housing.Width = (int)(1.25 * Housing.Width); 

    // 
    // LampSources
    // 

		LampSources.HeaderText = "Lamp source(s)";
		LampSources.Name	     = "LampSources";
		LampSources.ReadOnly   = true;
    LampSources.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    // LampSources and Distributor get no explicit width, so they start at the column default of
    // 100 and become 125 at 120 DPI.
    if (DpiX == 120) LampSources.Width = (int)(1.25 * LampSources.Width);

    // 
    // Gear
    // 
		Gear.HeaderText	 = "Gear";
		Gear.Name				 = "Gear";
		Gear.ReadOnly	   = true;
    Gear.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    Gear.Width			   = 50;
    if (DpiX == 120) Gear.Width = (int)(1.25 * Gear.Width);

    // 
    // Distributor
    // 
		Distributor.HeaderText = "Distributor";
		Distributor.Name			= "Distributor";
		Distributor.ReadOnly	= true;
    Distributor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    if (DpiX == 120) Distributor.Width = (int)(1.25 * Distributor.Width);

    // 
    // Colour
    // 
		Colour.HeaderText	= "Colour";
		Colour.Name				= "Colour";
		Colour.ReadOnly	  = true;
    Colour.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    Colour.Width		  = 50;
    if (DpiX == 120) Colour.Width = (int)(1.25 * Colour.Width);

		SystemFlux.HeaderText = "SystemFlux";
		SystemFlux.Name			  = "SystemFlux";
		SystemFlux.ReadOnly		= true;
    SystemFlux.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    SystemFlux.Width		  = 90;
    // Hidden when aVisible is false, which also hides its header triangle; the header click
    // handler still lists index 5.
    SystemFlux.Visible    = aVisible;
    if (DpiX == 120) SystemFlux.Width = (int)(1.25 * SystemFlux.Width);

    // 
    // SystemPower
    // 
		SystemPower.HeaderText = "SystemPower";
		SystemPower.Name			 = "SystemPower";
		SystemPower.ReadOnly	 = true;
    SystemPower.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    SystemPower.Width		   = 55;
    if (DpiX == 120) SystemPower.Width = (int)(1.25 * SystemPower.Width);
    // 
    // Spec
    // 
    Spec.HeaderText = "Spec";
    // Zoom keeps the image's aspect ratio inside the cell.
    Spec.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
    Spec.Name = "Spec";
    Spec.ReadOnly = true;
    Spec.Width = 75;
    if (DpiX == 120) Spec.Width = (int)(1.25 * Spec.Width);

    // 
    // Picture
    // 
    Picture.HeaderText = "Picture";
    Picture.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
    Picture.Name = "Picture";
    Picture.ReadOnly = true;
    Picture.Resizable = DataGridViewTriState.True;
    Picture.Width = 75;
    if (DpiX == 120) Picture.Width = (int)(1.25 * Picture.Width);

    // 
    // Dimensions
    // 
    Dimensions.HeaderText = "Dimensions";
    Dimensions.Name = "Dimensions";
    Dimensions.ReadOnly = true;
    Dimensions.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
    Dimensions.Width = 130;
    if (DpiX == 120) Dimensions.Width = (int)(1.25 * Dimensions.Width);
    // 
    // OriginalIndex
    // 
    OriginalIndex.HeaderText = "OriginalIndex";
    OriginalIndex.Name = "OriginalIndex";
    OriginalIndex.ReadOnly = true;
    // Hidden, so it never receives a header triangle or filter menu.
    OriginalIndex.Visible = false;

    // The grid is added before panel2, which puts it in front in the z-order.
    this.Controls.Add(this.ivDataGridView);
    this.Controls.Add(this.panel2);
    ((System.ComponentModel.ISupportInitialize)(this.ivDataGridView)).EndInit();

    this.ResumeLayout(false);
    this.PerformLayout();
    }


    /// <summary>
    /// Text cell that draws a one-pixel vertical line on its right edge after the normal painting.
    /// The line is white normally and sky blue when selected, matching the selection background, so
    /// it disappears inside a selected row. Cells in column 0 also get a white line on their left
    /// edge in both states.
    /// </summary>
    public class myDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
      protected override void Paint(Graphics  graphics, 
                              Rectangle clipBounds, 
                              Rectangle cellBounds, 
                              int cellRowIndex,
                              DataGridViewElementStates cellState, 
                              object value, 
                              object formattedValue, 
                              string errorText, 
                              DataGridViewCellStyle cellStyle, 
                              DataGridViewAdvancedBorderStyle advancedBorderStyle, 
                              DataGridViewPaintParts paintParts)
      {
        base.Paint(graphics, clipBounds, cellBounds, cellRowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        // New pens are created and disposed on every paint through the using blocks.
        using (Pen p = new Pen(Color.White))
        using (Pen ps = new Pen(Color.SkyBlue))
        {
            if ((cellState & DataGridViewElementStates.Selected) == 0)
            {
                // Lines end at cellBounds.Bottom - 2, leaving the cell's last pixel row untouched.
                graphics.DrawLine(p, cellBounds.Right - 1, cellBounds.Top, cellBounds.Right - 1, cellBounds.Bottom - 2);
                if (this.ColumnIndex == 0)
                  graphics.DrawLine(p, cellBounds.Left, cellBounds.Top, cellBounds.Left, cellBounds.Bottom - 2);
            }
            else
            {
                graphics.DrawLine(ps, cellBounds.Right - 1, cellBounds.Top, cellBounds.Right - 1, cellBounds.Bottom - 2);
                if (this.ColumnIndex == 0)
                  graphics.DrawLine(p, cellBounds.Left, cellBounds.Top, cellBounds.Left, cellBounds.Bottom - 2);
            }
        }
      }
    }

    /// <summary>
    /// Text column whose cells are all cloned from myDataGridViewTextBoxCell, so every cell in it
    /// gets the separator painting.
    /// </summary>
    public class myDataGridViewColumn : DataGridViewColumn
    {
      public myDataGridViewColumn() : base()
      {
        this.CellTemplate = new myDataGridViewTextBoxCell();
      }
    }

    /// <summary>
    /// Image cell with the same right-edge line as myDataGridViewTextBoxCell but no left-edge line;
    /// in this grid image cells never sit in column 0.
    /// </summary>
    public class myDataGridViewImageCell : DataGridViewImageCell
    {
      protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int cellRowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
      {
          base.Paint(graphics, clipBounds, cellBounds, cellRowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        using (Pen p = new Pen(Color.White))
        using (Pen ps = new Pen(Color.SkyBlue))
        {
            if ((cellState & (DataGridViewElementStates.Selected)) == 0)
                graphics.DrawLine(p, cellBounds.Right - 1, cellBounds.Top, cellBounds.Right - 1, cellBounds.Bottom - 2);
            else
                graphics.DrawLine(ps, cellBounds.Right - 1, cellBounds.Top, cellBounds.Right - 1, cellBounds.Bottom - 2);
        }
      }
    }

    /// <summary>
    /// Image column whose cells are all cloned from myDataGridViewImageCell.
    /// </summary>
    public class myDataGridViewColumn2 : DataGridViewImageColumn
    {
      public myDataGridViewColumn2() : base()
      {
        this.CellTemplate = new myDataGridViewImageCell();
      }
    }

    /// <summary>
    /// Replaces captions only where the string table has a non-null entry, so a missing translation
    /// keeps the English designer text. It must run after InitializeComponent2, because it writes
    /// to the column objects that method creates.
    /// </summary>
    private void SetMultiLanguageStrings()
    {
      if (CPPS.DlgStrings[ CLiterals.STR_1_ST_NROFLUMINAIRES] != null) ivTextNrOfLuminaires = CPPS.DlgStrings[ CLiterals.STR_1_ST_NROFLUMINAIRES];
      if (CPPS.DlgStrings[CLiterals.STR_8_ST_MULTIPLE_LUMINAIRES_SELECTED] != null) ivTextMultipleLuminairesSelected = CPPS.DlgStrings[CLiterals.STR_8_ST_MULTIPLE_LUMINAIRES_SELECTED];

			if (CPPS.DlgStrings[CLiterals.STR_8_ST_HOUSING] != null) Housing.HeaderText        = CPPS.DlgStrings[CLiterals.STR_8_ST_HOUSING];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_DISTRIBUTOR] != null) Distributor.HeaderText    = CPPS.DlgStrings[CLiterals.STR_8_ST_DISTRIBUTOR];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_LAMP_SOURCES] != null) LampSources.HeaderText    = CPPS.DlgStrings[CLiterals.STR_8_ST_LAMP_SOURCES];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_GEAR] != null) Gear.HeaderText  		      = CPPS.DlgStrings[CLiterals.STR_8_ST_GEAR];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_COLOUR] != null) Colour.HeaderText    	    = CPPS.DlgStrings[CLiterals.STR_8_ST_COLOUR];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_SYSTEM_FLUX] != null) SystemFlux.HeaderText     = CPPS.DlgStrings[CLiterals.STR_8_ST_SYSTEM_FLUX];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_SYSTEM_POWER] != null) SystemPower.HeaderText    = CPPS.DlgStrings[CLiterals.STR_8_ST_SYSTEM_POWER];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_SPEC] != null) Spec.HeaderText    = CPPS.DlgStrings[CLiterals.STR_8_ST_SPEC];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_PICTURE] != null) Picture.HeaderText    = CPPS.DlgStrings[CLiterals.STR_8_ST_PICTURE];
			if (CPPS.DlgStrings[CLiterals.STR_8_ST_DIMENSIONS] != null) Dimensions.HeaderText     = CPPS.DlgStrings[CLiterals.STR_8_ST_DIMENSIONS];
			
      if (CPPS.DlgStrings[ CLiterals.STR_1_PB_ADD] != null) this.ivPbAdd.Text  								= CPPS.DlgStrings[ CLiterals.STR_1_PB_ADD];

      if (CPPS.DlgStrings[CLiterals.STR_1_ST_DATASHEET] != null) this.ivPbDatasheet.Text           = CPPS.DlgStrings[CLiterals.STR_1_ST_DATASHEET];
      if (CPPS.DlgStrings[CLiterals.STR_8_PB_ECATALOG] != null) this.ivPbECatalog.Text            = CPPS.DlgStrings[CLiterals.STR_8_PB_ECATALOG];

      if (CPPS.DlgStrings[ CLiterals.STR_1_CB_M3D] != null) this.ivCbSendModelM3D.Text        = CPPS.DlgStrings[CLiterals.STR_1_CB_M3D];
      if (CPPS.DlgStrings[CLiterals.STR_1_CB_LUMINAIRE_AS_POINT_SOURCE] != null) this.ivCbLuminaireAsPoint.Text    = CPPS.DlgStrings[CLiterals.STR_1_CB_LUMINAIRE_AS_POINT_SOURCE];

      if (CPPS.DlgStrings[CLiterals.STR_1_PB_EXPORT] != null) this.ivPbExport.Text              = CPPS.DlgStrings[CLiterals.STR_1_PB_EXPORT];
    }

		/// <summary>
		/// Disables the four action controls and shows the count; with the default prefix, 0 gives
		/// No. of Luminaires: 0.
		/// </summary>
		public void NoRowsSelected(int aNumberOfRows)
    {
      this.ivPbAdd.Enabled                = false;
      this.ivPbExport.Enabled             = false;
      this.ivCbSendModelM3D.Enabled       = false;
      this.ivCbLuminaireAsPoint.Enabled   = false;

      this.ivLblNoOfLuminaires.Text       = ivTextNrOfLuminaires + aNumberOfRows.ToString();
		}

		/// <summary>
		/// Counterpart of NoRowsSelected: enables the same four controls, including the 3D model
		/// box that SetModelM3DCB otherwise decides on, and writes the count the same way.
		/// </summary>
		public void RowsSelected(int aNumberOfRows)
    {
      this.ivPbAdd.Enabled                = true;
      this.ivPbExport.Enabled             = true;
      this.ivCbSendModelM3D.Enabled       = true;
      this.ivCbLuminaireAsPoint.Enabled   = true;

      this.ivLblNoOfLuminaires.Text       = ivTextNrOfLuminaires + aNumberOfRows.ToString();
		}

		/// <summary>
		/// Public entry for reading one entry; aIndex is a position in ivSelectedLuminairesDB, not
		/// a grid row.
		/// </summary>
		public void UpdateReference(int aIndex)
    {
      UpdateTechnicalInformation(aIndex);
		}

    #region Panel with table
    /// <summary>
    /// Clears and refills both lists from one query for the criteria, with one pair of entries per
    /// returned row. Each row dictionary is wrapped in a one-row DbDataReader so
    /// CDbQuery.LuminairePartlyFromDatabase can copy it into a LuminairePartly. Lamp flux, system
    /// power, the dimension text and the reference name are then derived as shown below.
    /// </summary>
    private void FillSelectedLuminairesDatabase(CDbCriteria[] aCriteria)
    {
      int      n                      = 0;
      double   lLumenBasis            = 0;
      double   lLumenTotal            = 0;
      double   lCorrectionFactor      = 0;
      double   lLampFlux              = 0;
      double   lSystemPower           = 0;

      ivSelectedLuminairesDB.Clear();
      ivSelectedLuminairesDBDetails.Clear();

      // The query is limited to the control's market group and the selector's language.
      IEnumerable<Dictionary<string, object>> lChunk = DatabaseData.DbConnection().LuminairePartly(aCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, true, true);
      DbDataReader lReader = new DbDataReader();
      lReader.Values(lChunk);

      foreach (Dictionary<string, object> lDict in lReader.DictList())
      {
        LuminairePartly lParams = new LuminairePartly();
        DbDataReader    lSReader = new DbDataReader();
        List<Dictionary<string, object>> lList = new List<Dictionary<string, object>>();
        lList.Add(lDict);
        lSReader.Values(lList);
        CDbQuery.LuminairePartlyFromDatabase(lSReader, lParams);
        string lFamilyCode  = lParams.PhmProductName;

        n++;
        // The factor is lumen total over lumen basis, times the row's own CorrectionFactor,
        // rounded to two decimals. For example 1000 / 800 = 1.25, times 0.9 gives 1.125, and
        // Math.Round(112.5) rounds to even, giving 112, so the factor is 1.12. A basis of zero or
        // less leaves the factor at 0.
        lLumenBasis         = DatabaseData.DbConnection().LumenBasis(lParams.MeasurementCode);
        lLumenTotal         = DatabaseData.DbConnection().LumenTotal(lParams.MeasurementCode);
        lCorrectionFactor   = 0.0;

        if (lLumenBasis > 0.0)
        {
          lCorrectionFactor     = lLumenTotal / lLumenBasis;
          lCorrectionFactor     = lParams.CorrectionFactor * lCorrectionFactor;
          lCorrectionFactor     = Math.Round(lCorrectionFactor * 100) / 100;
        }

        // The flux of all lamps is multiplied by the factor: 3000 per lamp, 2 lamps and 1.12 give
        // 6720, and a factor of 0 gives 0.
        lLampFlux           = (double)lParams.LampFlux * lParams.NrOfLamps;
        lLampFlux           = lLampFlux * lCorrectionFactor;

        lSystemPower        = lParams.SystemPower;
        // A system power of -1 means it is missing. With at least one lamp, the lamp and gear
        // power table is searched for an entry with the same lamp count, and the last such entry
        // wins. Without a match the first entry is scaled linearly, so (1, 30) for 3 lamps gives
        // 30 / 1 * 3 = 90. An empty table or zero lamps keep -1.
        if (lSystemPower == -1 && lParams.NrOfLamps > 0)
        {
            List<KeyValuePair<int, double>> lPowers = DatabaseData.DbConnection().NrLampLuminarePowers(lParams.LampName, lParams.GearCode);
            foreach (KeyValuePair<int, double> lEntry in lPowers)
            {
                if (lEntry.Key == lParams.NrOfLamps)
                {
                    lSystemPower = lEntry.Value;
                }
            }
            if (lSystemPower == -1 && lPowers.Count > 0)
            {
                KeyValuePair<int, double> lFirstEntry = lPowers[0];
                lSystemPower = lFirstEntry.Value / lPowers[0].Key * lParams.NrOfLamps;
            }
            lParams.SystemPower = lSystemPower;
        }

        double lLength = (double)lParams.Length;
        double lWidth = (double)lParams.Width;
        double lHeight = (double)lParams.Height;
        double lDiameter = (double)lParams.Diameter;

        string lDim = "";
        // Dimensions are formatted with en-US so the decimal separator is always a point, whatever
        // the user's culture. "F" gives two decimals; for example, 1200, 60, 45 becomes
        // "1200.00x60.00x45.00" followed by DlgStrings[CLiterals.STR_1_ST_DIM_METER]. Round shapes show only the diameter,
        // linear ones height x diameter, point shapes "---".
        if (lParams.LumShape == ELumShape.IS_POINT)
          lDim = "---";
        else if (lParams.LumShape == ELumShape.IS_ROUND)
          lDim = String.Format(new CultureInfo("en-US"), "{0,2:F}", lDiameter) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_METER];
        else if (lParams.LumShape == ELumShape.IS_LINEAR)
          lDim = String.Format(new CultureInfo("en-US"), "{0,2:F}x{1,2:F}", lHeight, lDiameter) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_METER];
        else
          lDim = String.Format(new CultureInfo("en-US"), "{0,2:F}x{1,2:F}x{2,2:F}", lLength, lWidth, lHeight) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_METER];

        // The product name is the reference name. Only when it is empty does CLuminaireFactory
        // compose one from family, housing, lamps, colour, gear and optic, and the caller's flag
        // decides whether the family is included.
        string lName = lParams.PhmProductName;
       if (lName == "")
        {
          luminaire.ILuminaireFactory lLuminaireFactory = new luminaire.CLuminaireFactory();
          lName = lLuminaireFactory.CreateLuminaireReferenceName(lParams.FamilyName, 
                                                                 lParams.HousingName, 
                                                                 lParams.NrOfLamps, 
                                                                 lParams.LampName, 
                                                                 lParams.Colour, 
                                                                 lParams.GearCode,
                                                                 lParams.OpticName,
                                                                 ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily);
       }

        // A real colour is appended after an underscore, so ABC and WH give ABC_WH; a colour of -
        // or N/A, in any case, is not appended. ReadCurrentSelectedLuminaireFromDatabase, both
        // AddLuminaire overloads and ExportLuminaire apply the same rule to the read luminaire's
        // reference name.
        if ((lParams.Colour != "-") && (lParams.Colour.ToUpper() != "N/A"))
            lName = lName + "_" + lParams.Colour;

        // The summary keeps the lookup values needed to read the full luminaire again later
        // (housing, optic, lamps, gear, colour), plus the reference name and security level; the
        // details keep the derived lamp flux, system power and dimension text.
        CSelectedLuminaire lSelectedLuminaire = new CSelectedLuminaire(lParams.FamilyName,
                                                                       lParams.HousingName,
                                                                       lParams.OpticName,
                                                                       lParams.NrOfLamps,
                                                                       lParams.LampName,
                                                                       lParams.Colour,
                                                                       lParams.GearCode,
                                                                       lName,
                                                                       lParams.SecurityLevel);
        CSelectedLuminaireDetails lSelectedLuminaireDetails = new CSelectedLuminaireDetails(lParams.LampName,
                                                                                           lParams.Colour,
                                                                                           lLampFlux, 
                                                                                           lSystemPower,
                                                                                           lDim);


        // Both adds happen together, so the two lists keep equal length and matching indexes.
        ivSelectedLuminairesDB.Add(lSelectedLuminaire);
        ivSelectedLuminairesDBDetails.Add(lSelectedLuminaireDetails);
      }
    }
    #endregion

        #region Database functions
        /// <summary>
        /// Opens ivDatabase on the selector's database file and checks its version. A recognised
        /// version leaves ivDBVersion set. An unknown version or an OleDb open error leaves as
        /// CDatabaseException for the constructor to show, while a lost remote connection, which
        /// CheckVersion also rethrows, is handled here.
        /// </summary>
        private void OpenMdb()
        {
            CPassword.SetScrambledPassword("SCRAMBLED_PASSWORD_PLACEHOLDER");
            CPassword lPassword = CPassword.CreatePassword();
            ivDatabaseLocation = ivLuminaireTypeSelector.Location;
            try
            {
                ivDatabase = new OleDbConnection();
                // The connection string joins the file location and the password from lPassword; a
                // failing Open throws OleDbException, which is converted below.
                ivDatabase.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                                               + ivDatabaseLocation
                                               + "; Jet Oledb:Database Password=" + lPassword.Password;
                ivDatabase.Open();

                // Establish which version of the database is currently opened
                ivDBVersion = CheckVersion();
                if (ivDBVersion == CDbQuery.EDBVersions.DBVersion_None)
                  throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_VERSION_NOT_ACCEPTED]); // Database version is not supported
            }
            catch (CCommunicationException)
            {
                // Cancel in the Retry box: the window switches to the local database, which the
                // rest of the constructor reads, and builds this screen again on it.
                ivParent.PressCommunicationPicture();
            }
            catch (OleDbException)
            {
                throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_OPEN_ERROR]);
            }
        }

        /// <summary>
        /// Reads the family picture for one housing and optic at the requested size. OleDb and
        /// communication failures become CLuminaireDatabaseReadException with the picture error
        /// text; any other exception returns null, so callers must accept a missing picture.
        /// </summary>
        public static Bitmap GetPictureFromDatabase(CDbCriteria[] aCriteria, string aHousing, string aDistributor, int aWidth, int aHeight, string aMarketGroup, string aLanguageCode)
    {
      Bitmap lBitmap = null;
      try
      {
          lBitmap = DatabaseData.DbConnection().Picture(aCriteria, aHousing, aDistributor, aMarketGroup, aLanguageCode, aWidth, aHeight, true, true);
      }
      catch (OleDbException exc)
      {
        lBitmap = null;
        throw new CLuminaireDatabaseReadException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_PICTURE_ERROR], exc);
      }
      catch(CCommunicationException exc)
      {
        lBitmap = null;
        throw new CLuminaireDatabaseReadException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_PICTURE_ERROR], exc);
      }
      catch (Exception)
      {
        lBitmap = null;
      }
      return lBitmap;
    }

    /// <summary>
    /// Treats the whole array as an encoded image; invalid data makes the Bitmap constructor throw
    /// ArgumentException. The MemoryStream is not disposed here, and GDI+ needs it for as long as
    /// the Bitmap is used.
    /// </summary>
    public static Bitmap ExtractJPEGFromLongBinary(byte[] aByte)
    {
      Bitmap lBitmap = null;
      MemoryStream ms = null;

      ms = new MemoryStream(aByte);
      lBitmap = new Bitmap(ms);
      return lBitmap;
    }

    /// <summary>
    /// Looks for an image embedded in a wrapped byte array. Unless the first two bytes are 21 and
    /// 28 it returns null. Otherwise it scans from index 4 for the first 0xFF 0xD8 pair, the JPEG
    /// start-of-image marker, whose four preceding bytes give a non-zero length, then decodes that
    /// many bytes starting at the marker.
    /// </summary>
    public static Bitmap ExtractJPEGFromOleContainer(byte[] aByte)
    {
      Bitmap lBitmap = null; 
      MemoryStream ms = null;
      byte[] lImage = null;
      int lImageLength = 0;

      // Sized to the whole input, so it can hold any length up to that; bytes after the copied
      // image stay zero.
      lImage = new byte[aByte.Length];

      ms = null;
      lBitmap = null;
        
      if (aByte[0] != 21 || aByte[1] != 28)
        return lBitmap;
        
        int lLongOffset = -1;
        // i stops before Length - 4, so aByte[i + 1] stays in range; the lImageLength == 0 test
        // ends the scan at the first marker with a non-zero length.
        for (int i = 4; i < (aByte.Length - 4) && lImageLength == 0; i++)
        {
          if (aByte[i] == 0xff && aByte[i + 1] == 0xd8)
          {
            // The length is little-endian: bytes 0x10 0x27 0x00 0x00 before the marker give
            // 0x2710, which is 10000.
            lImageLength =  Convert.ToInt32(aByte[i - 1]) * 0x1000000
                          + Convert.ToInt32(aByte[i - 2]) * 0x10000
                          + Convert.ToInt32(aByte[i - 3]) * 0x100
                          + Convert.ToInt32(aByte[i - 4]);
            lLongOffset = i;
          }
        }
      // No marker, or only zero lengths, returns null. A length reaching past the end of aByte
      // makes BlockCopy throw ArgumentException.
      if (lImageLength > 0 && lLongOffset != -1)
      {
        Buffer.BlockCopy(aByte, lLongOffset, lImage, 0, lImageLength);
        ms = new MemoryStream(lImage);
        lBitmap = new Bitmap(ms);
      }

      return lBitmap;
    }

    #region Retrieve Selection
    /// <summary>
    /// The outputs start as empty strings and -1, and callers get them unchanged when the read
    /// fails; the failure is shown to the user here, not thrown.
    /// </summary>
    protected void GetSingleFamilyCodeAndName(CDbCriteria[] aCriteria, out string aFamilyCode, out string aFamilyName, out int aFamilyId)
    {
      aFamilyCode = "";
      aFamilyName = "";
      aFamilyId = -1;
      try
      {
          SingleFamilyCodeAndName singleFC = DatabaseData.DbConnection().SingleFamilyCodeAndName(aCriteria, this.ivMarketGroup, ivLuminaireTypeSelector.LanguageCode);
          aFamilyCode = singleFC.FamilyCode;
          aFamilyName = singleFC.FamilyName;
          aFamilyId = singleFC.FamilyId;
      }
      catch (Exception ex)
      {
        CDatabaseException myEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], ex);
        myEx.ShowException();
      }
    }

        /// <summary>
        /// Returns the family description in the user's language, or an empty string after showing
        /// the error; ExportLuminaire passes -1 here when the family lookup failed.
        /// </summary>
        protected string GetSelectedFamilyDescription(int aFamilyId)
        {
          string lDescription = "";
          try
          {
            lDescription = DatabaseData.DbConnection().SelectedFamilyDescription(aFamilyId, ivLuminaireTypeSelector.LanguageCode);
          }
          catch (Exception ex)
          {
            CDatabaseException myEx = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], ex);
            myEx.ShowException();
          }

          return lDescription;
        }
    #endregion

        /// <summary>
        /// Static, so all state comes in as parameters; the parameters named like fields are the
        /// caller's values, and apart from ivMaxPictureSize only ivDatabase comes from this class.
        /// Returns the full luminaire with its picture, or null when the read fails. A picture
        /// failure on its own is shown, and the luminaire is then read without a picture.
        /// </summary>
        public static luminaire.ILuminaire ReadCurrentSelectedLuminaireFromDatabase(string lHousing, string lDistributor, string lNrXLamps,
                                                                                     string lBallast, string lColour, CDbCriteria[] ivSelectedDbCriteria, string ivMarketGroup, string aLanguageCode,
                                                                                     CDbQuery.EDBVersions ivDBVersion, bool ivSendModelM3D, CLuminaireTypeSelector ivLuminaireTypeSelector,
                                                                                     Dictionary<EDbTranslation, CDbTranslation> ivDbTranslations)
    {
      ILuminaire lLuminaire;

      Bitmap lBitmap = null;

      try
      {
          lBitmap = GetPictureFromDatabase(ivSelectedDbCriteria, lHousing, lDistributor, ivMaxPictureSize, ivMaxPictureSize, ivMarketGroup, aLanguageCode);
      }
      catch (CLuminaireDatabaseReadException ex)
      {
        ex.ShowException();
      }

      try
      {
          lLuminaire = CDbQuery.ReadLuminaireFromDatabase(ivDatabase, ivDBVersion, ivMarketGroup, aLanguageCode, ivSendModelM3D, ivSelectedDbCriteria, lHousing, lDistributor,
                                                                lNrXLamps, lBallast, lColour, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily, lBitmap, ivDbTranslations, true, true);
          // Same colour rule as in FillSelectedLuminairesDatabase.
          if ((lColour != "-") && (lColour.ToUpper()  != "N/A"))
          {
              IGeneralInfo lGeneralInfo = lLuminaire.GeneralInfo;
              lGeneralInfo.ReferenceName = lGeneralInfo.ReferenceName + "_" + lColour;
          }
      }
      catch (Exception)
      {
          // Any exception, including one from a null luminaire in the colour step, ends in null;
          // UpdateTechnicalInformation then disables the datasheet and eCatalog buttons.
          lLuminaire = null;
      }
        return lLuminaire;
    }

    /// <summary>
    /// Builds the catalog link for the luminaire's catalog family from a fixed template by
    /// replacing its placeholder words. The language is the last saved setting, or the caller's
    /// interface language when that setting is --. It is matched case-insensitively against the
    /// table below to pick the link part.
    /// </summary>
    protected string CreateCatalogLink(ILuminaire aLuminaire)
    {
        // Pairs of language code and link part; several codes map to aa, which the code below
        // treats the same as a code missing from the table.
        List<TranslateLanguageCode> lLangs = new List<TranslateLanguageCode>();
        lLangs.Add(new TranslateLanguageCode("NL", "nl"));
        lLangs.Add(new TranslateLanguageCode("DE", "de"));
        lLangs.Add(new TranslateLanguageCode("DK", "da/dk"));
        lLangs.Add(new TranslateLanguageCode("ES", "es"));
        lLangs.Add(new TranslateLanguageCode("FI", "fi"));
        lLangs.Add(new TranslateLanguageCode("FR", "fr"));
        lLangs.Add(new TranslateLanguageCode("IT", "it"));
        lLangs.Add(new TranslateLanguageCode("LT", "aa"));
        lLangs.Add(new TranslateLanguageCode("LV", "aa"));
        lLangs.Add(new TranslateLanguageCode("PL", "pl"));
        lLangs.Add(new TranslateLanguageCode("RO", "ro"));
        lLangs.Add(new TranslateLanguageCode("RU", "ru"));
        lLangs.Add(new TranslateLanguageCode("SE", "sv/se"));
        lLangs.Add(new TranslateLanguageCode("SK", "sk"));
        lLangs.Add(new TranslateLanguageCode("UK", "aa"));
        lLangs.Add(new TranslateLanguageCode("HU", "aa"));
        lLangs.Add(new TranslateLanguageCode("GB", "en/gb"));
        lLangs.Add(new TranslateLanguageCode("CZ", "cs/cz"));
        lLangs.Add(new TranslateLanguageCode("NO", "no"));

        string lLanguageCode = ivLastSettings.LanguageCode;
        if(lLanguageCode == "--")
        {
          lLanguageCode = ivLuminaireTypeSelector.Caller.UserInterfaceLanguage;
        }

        // For example de finds de, so the language part stays de as written; HU or an unlisted
        // code gives link part aa and language part AA.
        string lLinkPart = "aa"; // When not found
        TranslateLanguageCode lFound = lLangs.Find(delegate(TranslateLanguageCode t)
                                              {
                                                return (t.Code.ToUpper() == lLanguageCode.ToUpper());
                                              });
        if (lFound != null)
          lLinkPart = lFound.Translation;

        string lLanguagePart = lLanguageCode;
        if(lLinkPart == "aa")
          lLanguagePart = "AA";

        string lCatalogFamilyCode = aLuminaire.CommercialInfo.CatalogFamilyCode;
        string lCatalogLink = @"http://www.lighting.example/link/CatalogFamilyCode/fam/LanguagePart";
          // The replacements run in this order on the template, and each Replace changes every
          // occurrence of its word.
          lCatalogLink = lCatalogLink.Replace("CatalogFamilyCode", lCatalogFamilyCode);
          lCatalogLink = lCatalogLink.Replace("LanguagePart", lLanguagePart);
          lCatalogLink = lCatalogLink.Replace("LinkPart", lLinkPart);

        return lCatalogLink;
    }

    /// <summary>
    /// Turns optional housing, optic and lamp values into SQL condition strings. Null arguments are
    /// skipped and single quotes are doubled, so a'b becomes 'a''b'.
    /// </summary>
    private List<string> CreateCriteriaForFilter(string aHousing, string aDistributor, string aNrXLamps)
    {
      List<string> lCriteria = new List<string>();

      if (aHousing != null)
      {
        lCriteria.Add("Housing.HousingName = '" + aHousing.Replace("'", "''") + "'");
      }

      if (aDistributor != null)
      {
        lCriteria.Add("HousingOptics.OpticName = '" + aDistributor.Replace("'", "''") + "'");
      }

      if (aNrXLamps != null)
      {
        // Expects the form count X lamp with single spaces: 2 X LAMP gives IndexOf 2, count
        // Substring(0, 1) = 2 and lamp name Substring(4) = LAMP. A value without X makes Substring
        // throw ArgumentOutOfRangeException, and a non-numeric count makes int.Parse throw
        // FormatException.
        int lPos = aNrXLamps.IndexOf("X");
        int lNrOfLamps = int.Parse(aNrXLamps.Substring(0, lPos - 1));
        String lLampName = aNrXLamps.Substring(lPos + 2);

        lCriteria.Add("PhotometricProduct.LampName = '" + lLampName.Replace("'", "''") + "'");
        lCriteria.Add("PhotometricProduct.NrOfLamps = " + lNrOfLamps.ToString());
      }
      return lCriteria;
    }

    /// <summary>
    /// Reads the version through DatabaseData.DbConnection, not through ivDatabase.
    /// </summary>
    private CDbQuery.EDBVersions CheckVersion()
    {
      string lVersion;
      CDbQuery.EDBVersions lRetVal = CDbQuery.EDBVersions.DBVersion_None;
      try
      {

          lVersion = DatabaseData.DbConnection().Version();
        // Only version "5.0" is recognised. Other versions return DBVersion_None; a lost remote
        // database is passed on, and any other read failure becomes a CDatabaseException.
        if (lVersion == "5.0")
          lRetVal = CDbQuery.EDBVersions.DBVersion_5_0;
      }
      catch (CCommunicationException)
      {
        throw;
      }
      catch (Exception)
      {
        throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_VERSION_ERROR]); // Unable to read mdb version number
      }
      return lRetVal;
    }
    #endregion

    #region Setters And Getters

    #region Event handling
    /// <summary>
    /// Copies the box into ivSendModelM3D only while ivOnCheckbox is true, that is, for changes
    /// made while the mouse is over the box.
    /// </summary>
    private void ivCbSendModelM3D_CheckedChanged(object sender, System.EventArgs e)
    {
      if (ivOnCheckbox)
        ivSendModelM3D = ivCbSendModelM3D.Checked;
    }

    /// <summary>
    /// Paired with MouseEnter to track whether the mouse is over the 3D model box.
    /// </summary>
    private void ivCbSendModelM3D_MouseLeave(object sender, System.EventArgs e)
    {
      ivOnCheckbox = false;
    }

    private void ivCbSendModelM3D_MouseEnter(object sender, System.EventArgs e)
    {
      ivOnCheckbox = true;
    }

    /// <summary>
    /// Reads the luminaire of the current row, mapped by ivOriginalIndex to a list index; a
    /// negative mapping means the row has no list entry and is skipped.
    /// </summary>
    private void ivDataGridView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (ivDataGridView.CurrentRow != null)
            {
            int lRow = ivDataGridView.CurrentRow.Index;
            int lOriginalIndex = ivFiltersAndContextMenu.ivOriginalIndex[lRow];
            if (lOriginalIndex >= 0)
            {
                UpdateTechnicalInformation(lOriginalIndex);
            }
            }
    }

    private void ivDataGridView_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
      // A click on a row is handled by ivDataGridView_MouseClick and ivDataGridView_SelectionChanged,
      // a click on a header by ivDataGridView_ColumnHeaderMouseClick, so a cell click needs nothing
      // more.
    }

    private void ivDataGridView_RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
    {
      // The cells paint their own separator lines (myDataGridViewTextBoxCell, myDataGridViewImageCell);
      // the focus rectangle of the current cell is left out, the selected row shows the selection.
      e.PaintParts &= ~DataGridViewPaintParts.Focus;
    }

    /// <summary>
    /// Reads the full luminaire for list entry aIndex and updates the dependent controls from it:
    /// the 3D model box, the datasheet and eCatalog buttons, ivCatalogLink, the selector's
    /// SharedLuminaire and the path label. A failed read only disables the two buttons and clears
    /// ivLuminaireLoaded, leaving the previous SharedLuminaire and path text in place.
    /// </summary>
    private void UpdateTechnicalInformation(int aIndex)
    {
        Cursor.Current = Cursors.WaitCursor;

        ILuminaire lSelectedLuminaireDB = null;
      try
      {
        int i = aIndex;
        {
          lSelectedLuminaireDB = ReadCurrentSelectedLuminaireFromDatabase(ivSelectedLuminairesDB[i].Housing,
                                                                          ivSelectedLuminairesDB[i].Distributor,
                                                                          ivSelectedLuminairesDB[i].NrXLamp(),
                                                                          ivSelectedLuminairesDB[i].Gear,
                                                                          ivSelectedLuminairesDB[i].Colour,
                                                                          ivSelectedDbCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode,
                                                                          ivDBVersion, ivSendModelM3D, ivLuminaireTypeSelector,ivDbTranslations);

          if (lSelectedLuminaireDB == null)
          {
            ivPbECatalog.Enabled    = false;
            ivPbDatasheet.Enabled   = false;
            ivLuminaireLoaded       = false;
          }
          else
          {
            SetModelM3DCB(lSelectedLuminaireDB);

            ivPbECatalog.Enabled    = true;
            ivPbDatasheet.Enabled   = true;
            ivCatalogLink           = CreateCatalogLink(lSelectedLuminaireDB);
            // The selector now holds the luminaire last shown here; ExportLuminaire overwrites it
            // the same way.
            ivLuminaireTypeSelector.SharedLuminaire.Copy(lSelectedLuminaireDB);
            ivLuminaireLoaded       = true;

            Cursor.Current = Cursors.Default;

            // With exactly one selected row the path ends in the reference name, for example a
            // path ending in > ABC_WH; with more rows it ends in ivTextMultipleLuminairesSelected.
            if (ivDataGridView.SelectedRows.Count == 1)
            {
              ivLlPath2.Text = FormDatabaseVisual.DisplayLblPath(ref ivLlPath2) +
                               " > " + lSelectedLuminaireDB.GeneralInfo.ReferenceName;
            }
            else
            {
              ivLlPath2.Text = FormDatabaseVisual.DisplayLblPath(ref ivLlPath2) +
                               " > " + ivTextMultipleLuminairesSelected;
            }
          }

        }
      }
      catch (CLuminaireDatabaseReadException ex)
      {
        ex.ShowException();
      }
    }

    /// <summary>
    /// After any selection change, reads the luminaire for the first entry of SelectedRows, mapped
    /// through ivOriginalIndex. An empty selection reads nothing and leaves the previous details.
    /// </summary>
    private void ivDataGridView_SelectionChanged(object sender, System.EventArgs e)
    {
      if (ivDataGridView.SelectedRows.Count > 0)
      {
        int lRow = ivDataGridView.SelectedRows[0].Index;
        int lOriginalIndex = ivFiltersAndContextMenu.ivOriginalIndex[lRow];
        if (lOriginalIndex >= 0)
        {
          UpdateTechnicalInformation(lOriginalIndex);
        }
      }
    }

    /// <summary>
    /// Only left clicks open a menu, and only on the columns that CellPainting can mark with a
    /// triangle: 0 to 6 and 9. The column index is passed on unchanged and the menu opens at the
    /// mouse position; clicks on Spec, Picture or the hidden column do nothing.
    /// </summary>
    private void ivDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // After a construction failure, which the constructor showed, there are no filters to open.
      if (ivFiltersAndContextMenu == null)
        return;
      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 0)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(0, Cursor.Position);
        }

      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 1)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(1, Cursor.Position);
        }

      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 2)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(2, Cursor.Position);
        }

      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 3)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(3, Cursor.Position);
        }

      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 4)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(4, Cursor.Position);
        }
       
      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 5)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(5, Cursor.Position);
        }

      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 6)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(6, Cursor.Position);
        }

      if (e.Button == MouseButtons.Left)
        if (e.ColumnIndex == 9)
        {
          ivFiltersAndContextMenu.ShowContextMenuStrip(9, Cursor.Position);
        }
    }
    
    /// <summary>
    /// Takes over the painting of header cells only (RowIndex -1): the default header is painted
    /// first, then the filter triangle and white edge lines are drawn on top, and Handled keeps the
    /// grid from painting it again. Body cells fall through to their own Paint overrides.
    /// </summary>
    private void ivDataGridView_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
    {
      if (e.RowIndex == -1)
      {
        e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
        e.Handled = true;
        if ((e.ColumnIndex != 7) && (e.ColumnIndex != 8))
        {
          // lTermType equals the column index for every column that gets here. Columns 7 and 8 are
          // excluded above, and any other index, such as the hidden 10, keeps 0.
          int lTermType = 0;
          if (e.ColumnIndex == 0) lTermType = 0;
          if (e.ColumnIndex == 1) lTermType = 1;
          if (e.ColumnIndex == 2) lTermType = 2;
          if (e.ColumnIndex == 3) lTermType = 3;
          if (e.ColumnIndex == 4) lTermType = 4;
          if (e.ColumnIndex == 5) lTermType = 5;
          if (e.ColumnIndex == 6) lTermType = 6;
          if (e.ColumnIndex == 9) lTermType = 9;

          // The filter state from FiltersAndContextMenu decides between the solid and the outlined
          // triangle below.
          bool lFlag = ivFiltersAndContextMenu.Filtered(lTermType);

          int lXmove = 0;
          Rectangle lSquare;
          Rectangle lX = e.CellBounds;
          // The triangle sits in a square at the header's right end, with sides as long as the
          // header height. For bounds X 0, width 100 and height 20 the square starts at X 80, and
          // the points are (89, 14), (85, 9) and (94, 9), a downward triangle.
          lSquare = new Rectangle(lX.X + e.CellBounds.Width - e.CellBounds.Height, e.CellBounds.Y, e.CellBounds.Height, e.CellBounds.Height);

          // A filtered column shows a solid ControlText triangle; an unfiltered one shows a
          // Control-coloured triangle with a ControlText outline.
          if (lFlag)
            e.Graphics.FillPolygon(SystemBrushes.ControlText,
                                   new Point[] {new Point((lSquare.Width / 2) + lSquare.Left - 1 + lXmove, (lSquare.Height) * 3 / 4 + lSquare.Top - 1 + lXmove),
                                                new Point(lSquare.Width / 4 + lSquare.Left + lXmove, (lSquare.Height / 2) + lSquare.Top - 1 + lXmove),
                                                new Point((lSquare.Width) * 3 / 4 + lSquare.Left - 1 + lXmove, (lSquare.Height / 2) + lSquare.Top - 1 + lXmove)});
          else
          {
            e.Graphics.FillPolygon(SystemBrushes.Control,
                                   new Point[] {new Point((lSquare.Width / 2) + lSquare.Left - 1 + lXmove, (lSquare.Height) * 3 / 4 + lSquare.Top - 1 + lXmove),
                                                new Point(lSquare.Width / 4 + lSquare.Left + lXmove, (lSquare.Height / 2) + lSquare.Top - 1 + lXmove),
                                                new Point((lSquare.Width) * 3 / 4 + lSquare.Left - 1 + lXmove, (lSquare.Height / 2) + lSquare.Top - 1 + lXmove)});

            e.Graphics.DrawPolygon(SystemPens.ControlText,
                                   new Point[] {new Point((lSquare.Width / 2) + lSquare.Left - 1 + lXmove, (lSquare.Height) * 3 / 4 + lSquare.Top - 1 + lXmove),
                                                new Point(lSquare.Width / 4 + lSquare.Left + lXmove, (lSquare.Height / 2) + lSquare.Top - 1 + lXmove),
                                                new Point((lSquare.Width) * 3 / 4 + lSquare.Left - 1 + lXmove, (lSquare.Height / 2) + lSquare.Top - 1 + lXmove)});

          }
        }

        // The Dimensions header, the last visible column, gets a Control-coloured line on its
        // right edge.
        if (e.ColumnIndex == 9)
        {
          e.Graphics.DrawLine(new Pen(SystemColors.Control, 1), new Point(e.CellBounds.X + e.CellBounds.Width - 1, 0), new Point(e.CellBounds.X + e.CellBounds.Width - 1, e.ClipBounds.Height - 1));
        }

        // Drawn for every header cell from the grid's top-left corner and sized by e.ClipBounds: a
        // white line across the top, one down the left edge, and one along the row at clip height
        // minus one.
        e.Graphics.DrawLine(new Pen(Color.White, 1), new Point(0, 0), new Point(e.ClipBounds.Width - 1, 0));
        e.Graphics.DrawLine(new Pen(Color.White, 1), new Point(0, 0), new Point(0, e.ClipBounds.Height - 1));
        e.Graphics.DrawLine(new Pen(Color.White, 1), new Point(0, e.ClipBounds.Height - 1), new Point(e.ClipBounds.Width - 1, e.ClipBounds.Height - 1));
      }
    }

    #endregion

    /// <summary>
    /// Passes ivCatalogLink to the shell, which opens it with its default handler.
    /// </summary>
    private void ivLblCatalog_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start(ivCatalogLink);
    }

    /// <summary>
    /// Handles a click in the path label: the link's level decides how much of ivSelection is
    /// cleared before the parent reloads its form.
    /// </summary>
    private void ivLlPath2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      // Stage and family name are cleared before the level test, so even a click on the current
      // level resets them.
      ivParent.ivStage = 0;
      ivSelection.FamilyName = "";
      string lLinkData = e.Link.LinkData as string;
      // LinkData holds the level number as text; a non-numeric value makes int.Parse throw
      // FormatException.
      int lLevel = int.Parse(lLinkData);
      // Level lLevel + 1 is the screen the link leads to; when that is already the current level
      // nothing is reloaded.
      if (ivSelection.Level == lLevel + 1)
        return;

      // Each link clears the selection fields below it and sets Level one higher than itself: 0
      // clears category, subcategory and group and goes to level 1, while 3 keeps them and goes to
      // level 4. Any other value changes no field but still reloads.
      if (lLinkData == "0")
      {
        ivSelection.ProductCatCode = "";
        ivSelection.ProductSubCatCode = "";
        ivSelection.FamilyGroupName = "";
        ivSelection.Level = 1;
      }
      else if (lLinkData == "1")
      {
        ivSelection.ProductSubCatCode = "";
        ivSelection.FamilyGroupName = "";
        ivSelection.Level = 2;
      }
      else if (lLinkData == "2")
      {
        ivSelection.FamilyGroupName = "";
        ivSelection.Level = 3;
      }
      else if (lLinkData == "3")
      {
        ivSelection.Level = 4;
      }
      // The parent then loads its form for the changed ivSelection.
      ivParent.LoadForm(false, "");
    }
#endregion


    /// <summary>
    /// Enables the 3D model box when the luminaire has a Model3DCode and, if the caller names a
    /// model folder, a matching file exists there; it also records that file's size. The folder
    /// sits next to the database file: location D:\db\lum.mdb, folder ModelM3D and code A12 give
    /// D:\db\ModelM3D\A12.m4d, which is tried before A12.m3d.
    /// </summary>
    private void SetModelM3DCB(ILuminaire aLuminaire)
    {
      long lSize = 0;
      if (aLuminaire != null)
      {
        bool lExist = (aLuminaire.HousingOptic.Model3DCode != "");
        // An empty Folder3DModels skips the file check, so the model code alone enables the box
        // and the size stays 0.
        if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("") != 0)
        {
          // First check (partly) whether M3D exists
          bool lFound = false;
          if (lExist)
          {
            string lPath = "";
            // The directory is everything before the last slash or backslash of the database
            // location; a location with neither makes Substring throw ArgumentOutOfRangeException.
            lPath += ivDatabaseLocation.Substring(0, ivDatabaseLocation.LastIndexOfAny(new char[] { '\\', '/' }));
            lPath += "\\" + ivLuminaireTypeSelector.Caller.Folder3DModels;

            // Now check (completely) whether model3d file really exists
            if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelM3D") == 0)
            {
              lFound = System.IO.File.Exists(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m4d");
              if (!lFound)
              {
                lFound = System.IO.File.Exists(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m3d");
                if (lFound)
                {
                  System.IO.FileInfo lInfo = new System.IO.FileInfo(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m3d");
                  lSize = lInfo.Length;
                }
              }
              else
              {
                System.IO.FileInfo lInfo = new System.IO.FileInfo(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m4d");
                lSize = lInfo.Length;
              }
            }
            else
            {
              if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelMAX") == 0)
              {
                lFound = System.IO.File.Exists(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".max");
                if (lFound)
                {
                  System.IO.FileInfo lInfo = new System.IO.FileInfo(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".max");
                  lSize = lInfo.Length;
                }
              }
              else
              {
                if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelRelux") == 0)
                {
                  lFound = System.IO.File.Exists(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".r3d");
                  if (lFound)
                  {
                    System.IO.FileInfo lInfo = new System.IO.FileInfo(lPath + "\\" + aLuminaire.HousingOptic.Model3DCode + ".r3d");
                    lSize = lInfo.Length;
                  }
                }
              }
            }
          }
          ivCbSendModelM3D.Enabled = ((lExist == true) && (lFound == true));
        }
        else
          ivCbSendModelM3D.Enabled = lExist;
      }
      else
      {
        ivCbSendModelM3D.Enabled = false;
      }

      if (CPPS.DlgStrings[CLiterals.STR_1_CB_M3D] != null) this.ivCbSendModelM3D.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_M3D];
      // Models over 1048576 bytes (1 MiB) are never checked by default, and the label gets " (>
      // 1M)". The text is reset from DlgStrings[CLiterals.STR_1_CB_M3D] above on every call, so the suffix does not
      // pile up.
      if(ivCbSendModelM3D.Enabled)
        if (lSize <= 1048576)
          ivCbSendModelM3D.Checked = ivSendModelM3D;
        else
        {
          ivCbSendModelM3D.Checked = false;
            if (CPPS.DlgStrings[CLiterals.STR_1_CB_M3D] != null)
              this.ivCbSendModelM3D.Text = CPPS.DlgStrings[CLiterals.STR_1_CB_M3D] + " (> 1M)";
        }
      else
        ivCbSendModelM3D.Checked = false;
    }

		#region Buttons
		/// <summary>
		/// One selected row is added with the string overload of AddLuminaire, without checking the
		/// entry's Selected flag. With several rows, a progress bar counts through SelectedRows,
		/// and only entries whose Selected flag is set are added with the bool overload. No
		/// selection does nothing.
		/// </summary>
		private void Add_Click(object sender, System.EventArgs e)
		{
      if (ivDataGridView.SelectedRows.Count == 1)
      {
        int lRow = ivDataGridView.SelectedRows[0].Index;
        int lOriginalIndex = ivFiltersAndContextMenu.ivOriginalIndex[lRow];

        string lColour = null;
        string lGear = null;
        string lNrXLamps = null;
        string lDistributor = null;
        string lHousing = null;

        lHousing = ivSelectedLuminairesDB[lOriginalIndex].Housing;
        lDistributor = ivSelectedLuminairesDB[lOriginalIndex].Distributor;
        lNrXLamps = ivSelectedLuminairesDB[lOriginalIndex].NrXLamp();
        lGear = ivSelectedLuminairesDB[lOriginalIndex].Gear;
        lColour = ivSelectedLuminairesDB[lOriginalIndex].Colour;

        AddLuminaire(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamps, lGear, lColour);
      }
      else
      {
        if (ivDataGridView.SelectedRows.Count > 1)
        {
          int lCount = ivDataGridView.SelectedRows.Count;
          // Maximum is the row count and every row steps the bar by one, skipped rows included, so
          // the bar reaches its end.
          ivPBarAddLum.Maximum = ivDataGridView.SelectedRows.Count;
          ivPBarAddLum.Value = 0;
          ivPBarAddLum.Visible = true;
          Cursor.Current = Cursors.WaitCursor;
          int i;
          bool lCompletedWithoutMessage = true;

          for (i = 0; i < lCount; i++)
          {
            int lRow = ivDataGridView.SelectedRows[i].Index;
            int lOriginalIndex = ivFiltersAndContextMenu.ivOriginalIndex[lRow];

            ivPBarAddLum.Increment(1);

            if (ivSelectedLuminairesDB[lOriginalIndex].Selected)
            {
              bool lAdded = AddLuminaire(ivSelectedDbCriteria, ivSelectedLuminairesDB[lOriginalIndex]);
              lCompletedWithoutMessage = (lCompletedWithoutMessage && lAdded);
            }
          }
          Cursor.Current = Cursors.Default;
          ivPBarAddLum.Visible = false;

          // ErrStrings[CErrors.ERR_3_MULTI_LUMINAIRE_DUPLICATION_ERROR] is shown once after the loop when any row was skipped or failed.
          // Per-row errors were already shown inside AddLuminaire.
          if(!lCompletedWithoutMessage)
          {
            CPPSException lException = new CPPSException(CPPS.ErrStrings[CErrors.ERR_3_MULTI_LUMINAIRE_DUPLICATION_ERROR]);
            lException.ShowException();
          }
        }
      }
		}

    /// <summary>
    /// Reads, completes and adds one luminaire, returning true only when it was added. A luminaire
    /// the selector already uses returns false without a message, and read or photometric errors
    /// are shown and return false. Used per row by the multi-row add, which shows one summary
    /// message afterwards.
    /// </summary>
    private bool AddLuminaire(CDbCriteria[] aCriteria, CSelectedLuminaire aSelectedLuminaire)
    {
      bool lResult                  = false;
      luminaire.ILuminaire lLuminaire       = null;

      Bitmap lBitmap = null;

      try
      {
          lBitmap = GetPictureFromDatabase(aCriteria, aSelectedLuminaire.Housing, aSelectedLuminaire.Distributor, ivMaxPictureSize, ivMaxPictureSize, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode);
          lLuminaire = CDbQuery.ReadLuminaireFromDatabase(ivDatabase, ivDBVersion, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivSendModelM3D, aCriteria, aSelectedLuminaire.Housing,
                                                                aSelectedLuminaire.Distributor, aSelectedLuminaire.NrXLamp(), aSelectedLuminaire.Gear, aSelectedLuminaire.Colour, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily, lBitmap, ivDbTranslations, true, true);
          if ((aSelectedLuminaire.Colour != "-") && (aSelectedLuminaire.Colour.ToUpper() != "N/A"))
          {
            IGeneralInfo lGeneralInfo = lLuminaire.GeneralInfo;
            lGeneralInfo.ReferenceName = lGeneralInfo.ReferenceName + "_" + aSelectedLuminaire.Colour;
          }

          // Without a CIE code the luminaire's output ratios are filled by FillLORsPdtCom. A
          // non-zero result becomes CPdtComException carrying the EPdtErrors name; for example,
          // result 3 gives ((EPdtErrors)3).ToString(), which is just the number as text when no
          // member has that value.
          if (lLuminaire.PhotometricPerformance.CIECode.Defined() == false)
          {
            int lRval = lLuminaire.FillLORsPdtCom();
            if (lRval != 0)
            {
              CPdtComException lException = new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]);
              lException.Parameters = new string[] { ((EPdtErrors)lRval).ToString() };
              throw lException;
            }
          }
          
          // An unchecked box forces no 3D model; a checked box sends one only when the luminaire
          // has a Model3DCode.
          if (ivCbSendModelM3D.Checked == false)
            lLuminaire.GeneralInfo.SendModel3D = false;
          if (ivCbSendModelM3D.Checked)
          {
              if (lLuminaire.HousingOptic.Model3DCode != "")
                  lLuminaire.GeneralInfo.SendModel3D = true;
              else
                  lLuminaire.GeneralInfo.SendModel3D = false;
          }

          if (ivLuminaireTypeSelector.LumTypeIsUsed(lLuminaire) == false)
          {
            // The point-source box decides how the selector adds the luminaire.
            ivLuminaireTypeSelector.AddSingleLuminaire(lLuminaire, ivCbLuminaireAsPoint.Checked);
            lResult = true;
          }
      }
      catch (CLuminaireDatabaseReadException ex)
      {
        ex.ShowException();
      }
      catch (CPdtComException ex)
      {
        ex.ShowException();
      }
      return lResult;
    }

    /// <summary>
    /// Rebuilds the selector's SharedLuminaires from the selected rows whose entries have Selected
    /// set, then sorts them by ReferenceName with the culture-sensitive string CompareTo. Each
    /// CSharedLuminaire gets the lookup values, not a luminaire that has already been read. While
    /// ivLuminaireLoaded is false the list is left as it was.
    /// </summary>
    private void AddLuminairesToTypeSelector()
    {
      if (ivLuminaireLoaded == true)
      {
        ivLuminaireTypeSelector.SharedLuminaires.Clear();
        int lCount = 0;

        lCount = ivDataGridView.SelectedRows.Count;
        for (int i = 0; i < lCount; i++)
        {
          int lRow = ivDataGridView.SelectedRows[i].Index;
          int lOriginalIndex = ivFiltersAndContextMenu.ivOriginalIndex[lRow];

          if (ivSelectedLuminairesDB[lOriginalIndex].Selected)
          {
            CSharedLuminaire lSelectedSharedLuminaire = new CSharedLuminaire(ivDatabase, ivSelectedLuminairesDB[lOriginalIndex].ReferenceName, ivDBVersion, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivSelectedDbCriteria, ivSelectedLuminairesDB[lOriginalIndex].Housing, ivSelectedLuminairesDB[lOriginalIndex].Distributor, ivSelectedLuminairesDB[lOriginalIndex].NrXLamp(), ivSelectedLuminairesDB[lOriginalIndex].Gear, ivSelectedLuminairesDB[lOriginalIndex].Colour, ivDbTranslations);
            ivLuminaireTypeSelector.SharedLuminaires.Add(lSelectedSharedLuminaire);
          }
        }

        ivLuminaireTypeSelector.SharedLuminaires.Sort(delegate(CSharedLuminaire f1, CSharedLuminaire f2)
                                                      {
                                                       return f1.ReferenceName.CompareTo(f2.ReferenceName);
                                                      }
                                                     );
      }
    }

    /// <summary>
    /// One selected row is read and exported through FormExport. Several rows first refill
    /// SharedLuminaires and then open FormExportMulti modally for them, and no selection does
    /// nothing.
    /// </summary>
    private void Export_Click(object sender, System.EventArgs e)
    {
      if (ivDataGridView.SelectedRows.Count == 1)
      {
        int lRow = ivDataGridView.SelectedRows[0].Index;
        int lOriginalIndex = ivFiltersAndContextMenu.ivOriginalIndex[lRow];

        string lColour = null;
        string lGear = null;
        string lNrXLamps = null;
        string lDistributor = null;
        string lHousing = null;

        lHousing = ivSelectedLuminairesDB[lOriginalIndex].Housing;
        lDistributor = ivSelectedLuminairesDB[lOriginalIndex].Distributor;
        lNrXLamps = ivSelectedLuminairesDB[lOriginalIndex].NrXLamp();
        lGear = ivSelectedLuminairesDB[lOriginalIndex].Gear;
        lColour = ivSelectedLuminairesDB[lOriginalIndex].Colour;

        ExportLuminaire(ivSelectedDbCriteria, lHousing, lDistributor, lNrXLamps, lGear, lColour);
      }
      else
      {
        if (ivDataGridView.SelectedRows.Count > 1)
        {
          AddLuminairesToTypeSelector();
          FormExportMulti lExportMultiForm = new FormExportMulti(ivLuminaireTypeSelector, ivParent);
          lExportMultiForm.ShowDialog(this);
        }
      }
    }

    /// <summary>
    /// Adds the luminaire for one row and, instead of returning a result, shows a duplicate message
    /// with AddToEventLog off. Unlike the bool overload it only forces SendModel3D off when the box
    /// is unchecked; a checked box keeps the value the read set from ivSendModelM3D.
    /// </summary>
    private void AddLuminaire(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps, string aGear, string aColour)
    {
      luminaire.ILuminaire lLuminaire       = null;

      Bitmap lBitmap = null;

      try
      {
          lBitmap = GetPictureFromDatabase(aCriteria, aHousing, aDistributor, ivMaxPictureSize, ivMaxPictureSize, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode);
          lLuminaire = CDbQuery.ReadLuminaireFromDatabase(ivDatabase, ivDBVersion, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivSendModelM3D, aCriteria, aHousing,
                                                                      aDistributor, aNrXLamps, aGear, aColour, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily, lBitmap, ivDbTranslations, true, true);
          if ((aColour != "-") && (aColour.ToUpper() != "N/A"))
          {
            IGeneralInfo lGeneralInfo = lLuminaire.GeneralInfo;
            lGeneralInfo.ReferenceName = lGeneralInfo.ReferenceName + "_" + aColour;
          }

          if (lLuminaire.PhotometricPerformance.CIECode.Defined() == false)
          {
            int lRval = lLuminaire.FillLORsPdtCom();
            if (lRval != 0)
            {
              CPdtComException lException = new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]);
              lException.Parameters = new string[] { ((EPdtErrors)lRval).ToString() };
              throw lException;
            }
          }

          if (ivCbSendModelM3D.Checked == false)
            lLuminaire.GeneralInfo.SendModel3D = false;

          if (ivLuminaireTypeSelector.LumTypeIsUsed(lLuminaire) == true)
          {
            CPPSException lException = new CPPSException(CPPS.ErrStrings[CErrors.ERR_1_LUMINAIRE_DUPLICATION_ERROR]);
            lException.AddToEventLog = false;
            lException.ShowException();
          }
          else
          {
              ivLuminaireTypeSelector.AddSingleLuminaire(lLuminaire, ivCbLuminaireAsPoint.Checked);
          }
      }
      catch (CLuminaireDatabaseReadException ex)
      {
        ex.ShowException();
      }
      catch (CPdtComException ex)
      {
        ex.ShowException();
      }
    }

    /// <summary>
    /// Looks up the family id and description first; their failures are shown and leave -1 and an
    /// empty description. It then reads and completes the luminaire as AddLuminaire does, copies it
    /// into SharedLuminaire and opens FormExport modally with the selector, the description and the
    /// database location, passing lForm as null.
    /// </summary>
    private void ExportLuminaire(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps, string aGear, string aColour)
    {
      Form lForm                 = null;
      luminaire.ILuminaire lLuminaire       = null;
      string lFamilyCode, lFamilyName;
      int lFamilyId;
      GetSingleFamilyCodeAndName(aCriteria, out lFamilyCode, out lFamilyName, out lFamilyId);
      
      string lCatalogDescription = GetSelectedFamilyDescription(lFamilyId);

      Bitmap lBitmap = null;

      try
      {
          lBitmap = GetPictureFromDatabase(aCriteria, aHousing, aDistributor, ivMaxPictureSize, ivMaxPictureSize, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode);
          lLuminaire = CDbQuery.ReadLuminaireFromDatabase(ivDatabase, ivDBVersion, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivSendModelM3D, aCriteria, aHousing,
                                                                      aDistributor, aNrXLamps, aGear, aColour, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily, lBitmap, ivDbTranslations, true, true);
          if ((aColour != "-") && (aColour.ToUpper() != "N/A"))
          {
            IGeneralInfo lGeneralInfo = lLuminaire.GeneralInfo;
            lGeneralInfo.ReferenceName = lGeneralInfo.ReferenceName + "_" + aColour;
          }
          if (lLuminaire.PhotometricPerformance.CIECode.Defined() == false)
          {
            int lRval = lLuminaire.FillLORsPdtCom();
            if (lRval != 0)
            {
              CPdtComException lException = new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]);
              lException.Parameters = new string[] { ((EPdtErrors)lRval).ToString() };
              throw lException;
            }
          }
          ivLuminaireTypeSelector.SharedLuminaire.Copy(lLuminaire);

          FormExport lExportForm = new FormExport(ivLuminaireTypeSelector, lForm, lCatalogDescription, ivDatabaseLocation);
          lExportForm.ShowDialog(this);
      }
      catch (CLuminaireDatabaseReadException ex)
      {
        ex.ShowException();
      }
      catch (CPdtComException ex)
      {
        ex.ShowException();
      }    
    }

    /// <summary>
    /// Uses CurrentRow, not SelectedRows, and reads that entry again. Market group Indoor opens the
    /// indoor datasheet and anything else the outdoor one, and both first refresh SharedLuminaires
    /// from the selection. A failed read passes a null luminaire to the form.
    /// </summary>
    private void ivPbDatasheet_Click(object sender, System.EventArgs e)
    {
      int lRow = ivDataGridView.CurrentRow.Index;

      if (lRow >= 0)
      {
        int lOriginalIndex = ivFiltersAndContextMenu.ivOriginalIndex[lRow];
        luminaire.ILuminaire lLuminaire = ReadCurrentSelectedLuminaireFromDatabase(
                                                                        ivSelectedLuminairesDB[lOriginalIndex].Housing,
                                                                        ivSelectedLuminairesDB[lOriginalIndex].Distributor,
                                                                        ivSelectedLuminairesDB[lOriginalIndex].NrXLamp(),
                                                                        ivSelectedLuminairesDB[lOriginalIndex].Gear, 
                                                                        ivSelectedLuminairesDB[lOriginalIndex].Colour,
                                                                        ivSelectedDbCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode,
                                                                        ivDBVersion, ivSendModelM3D, ivLuminaireTypeSelector, ivDbTranslations);

        if (ivMarketGroup == "Indoor")
        {
          AddLuminairesToTypeSelector();
          FormContentDatasheetIndoor lDatasheet = new FormContentDatasheetIndoor(ivLuminaireTypeSelector, lLuminaire);
          lDatasheet.ShowDialog();
        }
        else
        {
          AddLuminairesToTypeSelector();
          FormContentDatasheetOutdoor lDatasheet = new FormContentDatasheetOutdoor(ivLuminaireTypeSelector, lLuminaire);
          lDatasheet.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Opens the link built by the last successful UpdateTechnicalInformation.
    /// </summary>
    private void ivPbECatalog_Click(object sender, System.EventArgs e)
    {
        System.Diagnostics.Process.Start(ivCatalogLink);
    }

		#endregion
    #region form designer code

    private System.Windows.Forms.CheckBox ivCbFamilyGroupName;
    private System.Windows.Forms.Button ivPbDatabase;
    private System.Windows.Forms.Label ivLblDatabase;
    private System.Windows.Forms.Button ivBtnReset;
    private System.Windows.Forms.Label ivLblPath;
    /// <summary>
    /// Created in InitializeComponent with the components container and handed by ref to
    /// FiltersAndContextMenu, like contextMenuStrip2.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

    /// <summary>
    /// Path label: UpdateTechnicalInformation extends its text with the reference name, and
    /// ivLlPath2_LinkClicked handles clicks on its links.
    /// </summary>
    private System.Windows.Forms.LinkLabel ivLlPath2;
    protected System.Windows.Forms.SaveFileDialog ivSFDLuminaireList;
    protected System.Windows.Forms.CheckBox ivCbLuminaireAsPoint;
    protected System.Windows.Forms.CheckBox ivCbSendModelM3D;
    
    private ContextMenuStrip contextMenuStrip2;
    /// <summary>
    /// Visible only while Add_Click works through several selected rows.
    /// </summary>
    private System.Windows.Forms.ProgressBar ivPBarAddLum;
    private myButton2 ivPbExport;
    private myButton2 ivPbAdd;
    private myButton2 ivPbDatasheet;
    private myButton2 ivPbECatalog;
    private System.Windows.Forms.Label ivLblNoOfLuminaires;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // Disposing the components container also disposes the two context menus created with it.
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.ivCbFamilyGroupName = new System.Windows.Forms.CheckBox();
        this.ivPbDatabase = new System.Windows.Forms.Button();
        this.ivLblDatabase = new System.Windows.Forms.Label();
        this.ivBtnReset = new System.Windows.Forms.Button();
        this.ivLblPath = new System.Windows.Forms.Label();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.ivLlPath2 = new System.Windows.Forms.LinkLabel();
        this.ivSFDLuminaireList = new System.Windows.Forms.SaveFileDialog();
        this.ivCbLuminaireAsPoint = new System.Windows.Forms.CheckBox();
        this.ivCbSendModelM3D = new System.Windows.Forms.CheckBox();
        this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.ivPBarAddLum = new System.Windows.Forms.ProgressBar();
        this.ivLblNoOfLuminaires = new System.Windows.Forms.Label();
        this.ivPbECatalog = new myButton2();
        this.ivPbDatasheet = new myButton2();
        this.ivPbExport = new myButton2();
        this.ivPbAdd = new myButton2();
        this.SuspendLayout();
        // 
        // ivCbFamilyGroupName
        // 
        this.ivCbFamilyGroupName.AutoSize = true;
        this.ivCbFamilyGroupName.Checked = true;
        this.ivCbFamilyGroupName.CheckState = System.Windows.Forms.CheckState.Checked;
        this.ivCbFamilyGroupName.Location = new System.Drawing.Point(360, 307);
        this.ivCbFamilyGroupName.Name = "ivCbFamilyGroupName";
        this.ivCbFamilyGroupName.Size = new System.Drawing.Size(112, 17);
        this.ivCbFamilyGroupName.TabIndex = 27;
        this.ivCbFamilyGroupName.Text = "FamilyGroupName";
        this.ivCbFamilyGroupName.UseVisualStyleBackColor = true;
        // 
        // ivPbDatabase
        // 
        this.ivPbDatabase.Location = new System.Drawing.Point(60, 10);
        this.ivPbDatabase.Name = "ivPbDatabase";
        this.ivPbDatabase.Size = new System.Drawing.Size(81, 23);
        this.ivPbDatabase.TabIndex = 26;
        this.ivPbDatabase.Text = "Database";
        this.ivPbDatabase.UseVisualStyleBackColor = true;
        // 
        // ivLblDatabase
        // 
        this.ivLblDatabase.AutoSize = true;
        this.ivLblDatabase.Location = new System.Drawing.Point(-207, 304);
        this.ivLblDatabase.Name = "ivLblDatabase";
        this.ivLblDatabase.Size = new System.Drawing.Size(35, 13);
        this.ivLblDatabase.TabIndex = 25;
        this.ivLblDatabase.Text = "label1";
        // 
        // ivBtnReset
        // 
        this.ivBtnReset.Location = new System.Drawing.Point(270, 303);
        this.ivBtnReset.Name = "ivBtnReset";
        this.ivBtnReset.Size = new System.Drawing.Size(91, 23);
        this.ivBtnReset.TabIndex = 24;
        this.ivBtnReset.Text = "Reset";
        this.ivBtnReset.UseVisualStyleBackColor = true;
        // 
        // ivLblPath
        // 
        this.ivLblPath.AutoSize = true;
        this.ivLblPath.ForeColor = System.Drawing.Color.Black;
        this.ivLblPath.Location = new System.Drawing.Point(-262, -175);
        this.ivLblPath.Name = "ivLblPath";
        this.ivLblPath.Size = new System.Drawing.Size(35, 13);
        this.ivLblPath.TabIndex = 23;
        this.ivLblPath.Text = "label1";
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
        // 
        // ivLlPath2
        // 
        this.ivLlPath2.AutoSize = true;
        this.ivLlPath2.Location = new System.Drawing.Point(13, 19);
        this.ivLlPath2.Name = "ivLlPath2";
        this.ivLlPath2.Size = new System.Drawing.Size(55, 13);
        this.ivLlPath2.TabIndex = 41;
        this.ivLlPath2.TabStop = true;
        this.ivLlPath2.Text = "linkLabel1";
        this.ivLlPath2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLlPath2_LinkClicked);
        // 
        // ivSFDLuminaireList
        // 
        this.ivSFDLuminaireList.DefaultExt = "txt";
        this.ivSFDLuminaireList.FileName = "LuminaireList.txt";
        this.ivSFDLuminaireList.Filter = "Text files|*.txt";
        this.ivSFDLuminaireList.Title = "Save luminaire list";
        // 
        // ivCbLuminaireAsPoint
        // 
        this.ivCbLuminaireAsPoint.Enabled = false;
        this.ivCbLuminaireAsPoint.ForeColor = System.Drawing.SystemColors.ControlText;
        this.ivCbLuminaireAsPoint.Location = new System.Drawing.Point(23, 510);
        this.ivCbLuminaireAsPoint.Name = "ivCbLuminaireAsPoint";
        this.ivCbLuminaireAsPoint.Size = new System.Drawing.Size(237, 24);
        this.ivCbLuminaireAsPoint.TabIndex = 74;
        this.ivCbLuminaireAsPoint.Text = "Add Luminaire as point source";
        this.ivCbLuminaireAsPoint.UseVisualStyleBackColor = true;

        // 
        // ivCbSendModelM3D
        // 
        this.ivCbSendModelM3D.ForeColor = System.Drawing.SystemColors.ControlText;
        this.ivCbSendModelM3D.Location = new System.Drawing.Point(23, 491);
        this.ivCbSendModelM3D.Name = "ivCbSendModelM3D";
        this.ivCbSendModelM3D.Size = new System.Drawing.Size(237, 24);
        this.ivCbSendModelM3D.TabIndex = 75;
        this.ivCbSendModelM3D.Text = "Use Luminaire-specific 3D model";
        this.ivCbSendModelM3D.UseVisualStyleBackColor = true;
        this.ivCbSendModelM3D.CheckedChanged += new System.EventHandler(this.ivCbSendModelM3D_CheckedChanged);
        this.ivCbSendModelM3D.MouseEnter += new System.EventHandler(this.ivCbSendModelM3D_MouseEnter);
        this.ivCbSendModelM3D.MouseLeave += new System.EventHandler(this.ivCbSendModelM3D_MouseLeave);
        // 
        // contextMenuStrip2
        // 
        this.contextMenuStrip2.Name = "contextMenuStrip1";
        this.contextMenuStrip2.Size = new System.Drawing.Size(61, 4);
        // 
        // ivPBarAddLum
        // 
        this.ivPBarAddLum.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.ivPBarAddLum.Location = new System.Drawing.Point(529, 500);
        this.ivPBarAddLum.Name = "ivPBarAddLum";
        this.ivPBarAddLum.Size = new System.Drawing.Size(91, 23);
        this.ivPBarAddLum.Step = 1;
        this.ivPBarAddLum.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
        this.ivPBarAddLum.TabIndex = 77;
        this.ivPBarAddLum.Visible = false;
        // 
        // ivLblNoOfLuminaires
        // 
        this.ivLblNoOfLuminaires.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.ivLblNoOfLuminaires.Location = new System.Drawing.Point(713, 19);
        this.ivLblNoOfLuminaires.Name = "ivLblNoOfLuminaires";
        this.ivLblNoOfLuminaires.Size = new System.Drawing.Size(152, 23);
        this.ivLblNoOfLuminaires.TabIndex = 85;
        this.ivLblNoOfLuminaires.Text = "...";
        this.ivLblNoOfLuminaires.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // 
        // ivPbECatalog
        // 
        this.ivPbECatalog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
        this.ivPbECatalog.FocusRectangleEnabled = true;
        this.ivPbECatalog.ForeColor = System.Drawing.Color.White;
        this.ivPbECatalog.Image = null;
        this.ivPbECatalog.Location = new System.Drawing.Point(776, 492);
        this.ivPbECatalog.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
        this.ivPbECatalog.Name = "ivPbECatalog";
        this.ivPbECatalog.OffsetPressedContent = true;
        this.ivPbECatalog.Size = new System.Drawing.Size(91, 23);
        this.ivPbECatalog.StretchImage = false;
        this.ivPbECatalog.TabIndex = 84;
        this.ivPbECatalog.Text = "eCatalog";
        this.ivPbECatalog.TextDropShadow = false;
        this.ivPbECatalog.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.ivPbECatalog.UseVisualStyleBackColor = false;
        this.ivPbECatalog.Visible = false;
        this.ivPbECatalog.Click += new System.EventHandler(this.ivPbECatalog_Click);
        // 
        // ivPbDatasheet
        // 
        this.ivPbDatasheet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
        this.ivPbDatasheet.FocusRectangleEnabled = true;
        this.ivPbDatasheet.ForeColor = System.Drawing.Color.White;
        this.ivPbDatasheet.Image = null;
        this.ivPbDatasheet.Location = new System.Drawing.Point(776, 500);
        this.ivPbDatasheet.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
        this.ivPbDatasheet.Name = "ivPbDatasheet";
        this.ivPbDatasheet.OffsetPressedContent = true;
        this.ivPbDatasheet.Size = new System.Drawing.Size(91, 23);
        this.ivPbDatasheet.StretchImage = false;
        this.ivPbDatasheet.TabIndex = 83;
        this.ivPbDatasheet.Text = "Datasheet";
        this.ivPbDatasheet.TextDropShadow = false;
        this.ivPbDatasheet.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.ivPbDatasheet.UseVisualStyleBackColor = false;
        this.ivPbDatasheet.Click += new System.EventHandler(this.ivPbDatasheet_Click);
        // 
        // ivPbExport
        // 
        this.ivPbExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
        this.ivPbExport.FocusRectangleEnabled = true;
        this.ivPbExport.ForeColor = System.Drawing.Color.White;
        this.ivPbExport.Image = null;
        this.ivPbExport.Location = new System.Drawing.Point(653, 500);
        this.ivPbExport.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
        this.ivPbExport.Name = "ivPbExport";
        this.ivPbExport.OffsetPressedContent = true;
        this.ivPbExport.Size = new System.Drawing.Size(91, 23);
        this.ivPbExport.StretchImage = false;
        this.ivPbExport.TabIndex = 81;
        this.ivPbExport.Text = "Export";
        this.ivPbExport.TextDropShadow = false;
        this.ivPbExport.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.ivPbExport.UseVisualStyleBackColor = false;
        this.ivPbExport.Click += new System.EventHandler(this.Export_Click);
        // 
        // ivPbAdd
        // 
        this.ivPbAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
        this.ivPbAdd.FocusRectangleEnabled = true;
        this.ivPbAdd.ForeColor = System.Drawing.Color.White;
        this.ivPbAdd.Image = null;
        this.ivPbAdd.Location = new System.Drawing.Point(530, 500);
        this.ivPbAdd.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
        this.ivPbAdd.Name = "ivPbAdd";
        this.ivPbAdd.OffsetPressedContent = true;
        this.ivPbAdd.Size = new System.Drawing.Size(91, 23);
        this.ivPbAdd.StretchImage = false;
        this.ivPbAdd.TabIndex = 82;
        this.ivPbAdd.Text = "Add";
        this.ivPbAdd.TextDropShadow = false;
        this.ivPbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.ivPbAdd.UseVisualStyleBackColor = false;
        this.ivPbAdd.Click += new System.EventHandler(this.Add_Click);
        // 
        // FormDatabaseVisual2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.Controls.Add(this.ivLblNoOfLuminaires);
        this.Controls.Add(this.ivPbECatalog);
        this.Controls.Add(this.ivPbDatasheet);
        this.Controls.Add(this.ivPbExport);
        this.Controls.Add(this.ivPBarAddLum);
        this.Controls.Add(this.ivCbLuminaireAsPoint);
        this.Controls.Add(this.ivCbSendModelM3D);
        this.Controls.Add(this.ivLlPath2);
        this.Controls.Add(this.ivPbAdd);
        this.Name = "FormDatabaseVisual2";
        this.Size = new System.Drawing.Size(880, 549);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
    #endregion
  }
}
