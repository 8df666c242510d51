/*
 * Filters and sorts the rows of a DataGridView built from two parallel lists of CSelectedLuminaire
 * and CSelectedLuminaireDetails, using two context menus. One menu serves text-like columns (text
 * filter plus a checklist of values). The other serves numeric columns (min/max range plus
 * ascending and descending sort). ShowContextMenuStrip must run first: it records the clicked
 * column in ivCurrentColumn, which every button and label handler then uses to index the
 * per-column filter arrays. Each OK, Cancel or Clear rebuilds the grid through FillTable from the
 * full lists. The sort handlers reorder the existing rows and rebuild ivOriginalIndex, which maps
 * grid rows back to list positions for the parent form.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace pps
{
  public class FiltersAndContextMenu
  {
    /// <summary>
    /// Grid cell indexes, not declaration order. The same numbers index the ten-element filter
    /// arrays for columns 0 to 9. FillTable writes no value into Spec or Picture. OriginalIndex
    /// holds the list position of the row's source item.
    /// </summary>
    public enum ColumnNumber { Housing = 0, Distrubtor = 3, LampSource = 1, Gear = 2, Colour = 4, SystemFlux = 5, SystemPower = 6, Spec = 7, Picture = 8, Dimensions = 9, OriginalIndex = 10 };

    /// <summary>
    /// Owner form, told the visible row count after each rebuild and the first row's list index
    /// after each sort.
    /// </summary>
    private FormDatabaseVisual2 ivParent;

    /// <summary>
    /// Menu for Housing, Distrubtor, LampSource, Gear, Colour and Dimensions, holding Clear, the
    /// text box, the checklist and OK/Cancel, in that order.
    /// </summary>
    private ContextMenuStrip ivContextMenuStrip;
    /// <summary>
    /// Menu for every other column, holding Clear, the two sort labels, the Min/Max boxes and
    /// OK/Cancel.
    /// </summary>
    private ContextMenuStrip ivContextMenuStripInteger;
    /// <summary>
    /// Column whose menu was opened last, or -1 before any menu has been shown; handlers use it as
    /// an array index, so they rely on ShowContextMenuStrip having set it.
    /// </summary>
    private int              ivCurrentColumn;

    /// <summary>
    /// These references are shared with the caller, so the Selected flags that FillTable writes on
    /// list items are visible to whoever owns the lists.
    /// </summary>
    private DataGridView ivDataGridView;
    private List<CSelectedLuminaire> ivListOfValues;
    private List<CSelectedLuminaireDetails> ivListOfValuesDetails;
    /// <summary>
    /// The constructor fills this with 0..n-1. FillTable and the sort handlers overwrite only the
    /// entries for the rows currently in the grid.
    /// </summary>
    public int[] ivOriginalIndex; // array of original database indecies 
                                  // ( array has same number of elements as ivListOfValues). 
                                  // Index is starting with zero. When index i is summed with 1, then it is equivalent to nr column in database (Nr)
                                  // When User choose line in the filtered data table this index help to find correct line in reference to database table

    private string[] ivTextFilter = new string[10];
    /// <summary>
    /// Per-column text filter and per-column set of checked values, both indexed by ColumnNumber.
    /// An empty string or an empty selector set means that part of the filter is off.
    /// </summary>
    private ListOfFilters[] ivListOfFilters = new ListOfFilters[10];

    /// <summary>
    /// Per-column lower and upper bounds kept as typed text; they are parsed only inside FillTable,
    /// so invalid text is stored as is.
    /// </summary>
    private string[] ivMinFilter = new string[10];
    private string[] ivMaxFilter = new string[10];

    public  static bool ivNoRowUpdate = true; // Sret'ok, so keby to novsetky fungovalo v poriadku, tak premenna "ivNoRowUpdate == true" znamenaj'u kec sa do table bud epridavat'u riadky
                                              // v programe. potom programatorske zmeny v DataGridView sa nebudu sprocesova'ovat' na urovni "grid_db_CellValueChanged", to by to 
                                              // bolo vsetko.
    
    private Button ivBtnClear;
    private Button ivBtnOk;
    private Button ivBtnCancel;
    private Panel  ivPnExitButtons;
    private Panel  ivPnSelectors;
    private Panel  ivPnTextFilter;

    private Panel  ivPnSortAZ;
    private Panel  ivPnSortZA;


    private CheckedListBox ivClbSelectors;
    private Label ivLblTextFilter;
    private Label ivLblSortAZ;
    private Label ivLblSortZA;
    private TextBox ivTbTextFilter;

    private Button ivBtnClearInteger;
    private Button ivBtnOkInteger;
    private Button ivBtnCancelInteger;
    private Panel  ivPnExitButtonsInteger;
    private Panel  ivPnTextFilterInteger;
    private Label ivLblTextMax;
    private Label ivLblTextMin;
    private TextBox ivTbTextMin;
    private TextBox ivTbTextMax;

    /// <summary>
    /// When set, the constructor multiplies many positions and sizes by 1.25, and some by 1.5 or
    /// 1.75.
    /// </summary>
    bool iv125 = false;

    /// <summary>
    /// Builds every control of both menus in code and wires their handlers, then applies translated
    /// captions; the grid is not filled here, so InitializeTable must be called to show the first
    /// rows.
    /// </summary>
    public FiltersAndContextMenu(FormDatabaseVisual2     aParent,
                                 ref DataGridView aDataGridView, 
                                 ref List<CSelectedLuminaire> aListOfValues, 
                                 ref List<CSelectedLuminaireDetails> aListOfValuesDetails, 
                                 ref ContextMenuStrip aContextMenuStrip1, 
                                 ref ContextMenuStrip aContextMenuStrip2, bool a125)
    {
      ivParent = aParent;
      iv125 = a125;
      ivContextMenuStrip = aContextMenuStrip1;
      ivContextMenuStripInteger = aContextMenuStrip2;
      ivCurrentColumn = -1;
      
      ivDataGridView = aDataGridView;
      ivListOfValues = aListOfValues;
      ivListOfValuesDetails = aListOfValuesDetails;
      // Starts as the identity mapping, e.g. three items give {0, 1, 2}, matching an unfiltered
      // grid.
      ivOriginalIndex = new int [ivListOfValues.Count]; // original index array ... start as null filter

      for (int i = 0; i < ivListOfValues.Count; i++)
      {
        ivOriginalIndex[i] = i;
      }

      // Every column starts unfiltered: empty text and a new, empty selector list.
      ivTextFilter[0] = "";
      ivListOfFilters[0] = new ListOfFilters();
      
      ivTextFilter[1] = "";
      ivListOfFilters[1] = new ListOfFilters();
      
      ivTextFilter[2] = "";
      ivListOfFilters[2] = new ListOfFilters();

      ivTextFilter[3] = "";
      ivListOfFilters[3] = new ListOfFilters();

      ivTextFilter[4] = "";
      ivListOfFilters[4] = new ListOfFilters();

      ivTextFilter[5] = "";
      ivListOfFilters[5] = new ListOfFilters();

      ivTextFilter[6] = "";
      ivListOfFilters[6] = new ListOfFilters();

      ivTextFilter[7] = "";
      ivListOfFilters[7] = new ListOfFilters();

      ivTextFilter[8] = "";
      ivListOfFilters[8] = new ListOfFilters();

      ivTextFilter[9] = "";
      ivListOfFilters[9] = new ListOfFilters();

      // Empty min and max for every column means no range filter; FillTable treats this pair as
      // "pass all".
      ivMinFilter[0] = ""; ivMaxFilter[0] = "";
      ivMinFilter[1] = ""; ivMaxFilter[1] = "";
      ivMinFilter[2] = ""; ivMaxFilter[2] = "";
      ivMinFilter[3] = ""; ivMaxFilter[3] = "";
      ivMinFilter[4] = ""; ivMaxFilter[4] = "";
      ivMinFilter[5] = ""; ivMaxFilter[5] = "";
      ivMinFilter[6] = ""; ivMaxFilter[6] = "";
      ivMinFilter[7] = ""; ivMaxFilter[7] = "";
      ivMinFilter[8] = ""; ivMaxFilter[8] = "";
      ivMinFilter[9] = ""; ivMaxFilter[9] = "";

      // creating dynamic labels
      ivBtnClear = new Button();
      // Captions ending in a period are defaults; SetMultiLanguageStrings replaces them when a
      // translation exists.
      ivBtnClear.Text = "Clear.";
      ivBtnClear.Click += new System.EventHandler(this.ivButtonClickClear);

	    // ToolStripControlHost lets an ordinary WinForms control sit inside a ContextMenuStrip;
	    // items appear in the order they are added.
	    ToolStripControlHost theHost = new ToolStripControlHost(ivBtnClear);
	    ivContextMenuStrip.Items.Add(theHost);

      ivLblTextFilter = new Label();
      ivLblTextFilter.Text = "Text Filter.";

      

      // The text box sits at x=100 so the label keeps the left part of the panel; with iv125 it
      // moves to (125, 1) and grows to 125 wide.
      ivPnTextFilter = new Panel();
      ivPnTextFilter.BackColor = Color.FromArgb(246, 246, 246); //f6f6f6
      ivTbTextFilter=new TextBox();
      ivTbTextFilter.Location=new Point(100,1);
      if (iv125)
        ivTbTextFilter.Location = new Point((int)(1.25 * ivTbTextFilter.Location.X), (int)(1.25 * ivTbTextFilter.Location.Y));
      ivTbTextFilter.Width=100;
      if (iv125)
        ivTbTextFilter.Width = (int)(1.25 * ivTbTextFilter.Width);
      ivPnTextFilter.Controls.Add(ivLblTextFilter);
      ivPnTextFilter.Controls.Add(ivTbTextFilter);
 
      ToolStripControlHost theHost2 = new ToolStripControlHost(ivPnTextFilter);
	    ivContextMenuStrip.Items.Add(theHost2);
      
      ivPnSelectors = new Panel();
      ivPnSelectors.BackColor = Color.FromArgb(246, 246, 246); //f6f6f6
      // CheckOnClick makes one click toggle the tick instead of first selecting the item.
      ivClbSelectors = new CheckedListBox();
      ivClbSelectors.CheckOnClick = true;
      ivClbSelectors.FormattingEnabled=true;
      
      // 200x200 becomes 250x250 when iv125 is set.
      ivClbSelectors.Size = new Size(200,200);
      if (iv125)
      {
        ivClbSelectors.Size = new Size((int)(1.25 * ivClbSelectors.Size.Width), (int)(1.25 * ivClbSelectors.Size.Height));
      }
      ivClbSelectors.ScrollAlwaysVisible = true;
      // Height is set again after the scaled Size, then scaled again, so with iv125 it ends at
      // 250, the same as the scaled Size.
      ivClbSelectors.Height=200;
      if (iv125)
        ivClbSelectors.Height = (int)(1.25 * ivClbSelectors.Height);
      
      ivPnSelectors.Controls.Add(ivClbSelectors);

      ToolStripControlHost theHost3 = new ToolStripControlHost(ivPnSelectors);
	    ivContextMenuStrip.Items.Add(theHost3);

      ivPnExitButtons = new Panel();
      ivPnExitButtons.BackColor = Color.FromArgb(246, 246, 246); //f6f6f6
      ivBtnOk = new Button();
      ivBtnOk.Click += new System.EventHandler(this.ivButtonClickOk);
      ivBtnOk.Text = "OK.";
      if (iv125)
      {
        // With iv125 the OK button is 1.5 times as wide as the Clear button and just as high.
        ivBtnOk.Size = new Size((int)(1.5* ivBtnClear.Size.Width), (int)(1.0 * ivBtnClear.Size.Height));
      }
      // Unscaled position (1, 9); with iv125 it becomes (1, 11), since 9 × 1.25 = 11.25 is
      // truncated.
      ivBtnOk.Location = new Point(1, 9);
      if (iv125)
        ivBtnOk.Location = new Point((int)(1.25 * ivBtnOk.Location.X), (int)(1.25 * ivBtnOk.Location.Y));

      ivBtnCancel = new Button();
      ivBtnCancel.Click += new System.EventHandler(this.ivButtonClickCancel);
      ivBtnCancel.Text = "Cancel.";
      if (iv125)
      {
        ivBtnCancel.Size = new Size((int)(1.5 * ivBtnClear.Size.Width), (int)(1.0 * ivBtnClear.Size.Height));
      }
      ivPnExitButtons.Controls.Add(ivBtnOk);
      ivPnExitButtons.Controls.Add(ivBtnCancel);

      // Cancel sits 80 pixels to the right of OK; with iv125 its x is scaled by 1.5 (81 → 121) so
      // the wider buttons do not overlap.
      ivBtnCancel.Location = new Point(81, 9);
      if (iv125)
        ivBtnCancel.Location = new Point((int)(1.5 * ivBtnCancel.Location.X), (int)(1.25 * ivBtnCancel.Location.Y));

      // The panel is sized explicitly because a hosted Panel does not grow to fit its buttons.
      if (!iv125)
        ivPnExitButtons.Size = new Size(200, 50);
      else
        ivPnExitButtons.Size = new Size(250, 75);

      ToolStripControlHost theHost4 = new ToolStripControlHost(ivPnExitButtons);
      ivContextMenuStrip.Items.Add(theHost4);
      
      // The numeric menu repeats the same pattern with its own controls and handlers, so the two
      // menus can be shown independently.
      ivBtnClearInteger = new Button();
      ivBtnClearInteger.Text = "Clear.";
      ivBtnClearInteger.Click += new System.EventHandler(this.ivButtonClickClearInteger);

      ToolStripControlHost theHost5 = new ToolStripControlHost(ivBtnClearInteger);
      ivContextMenuStripInteger.Items.Add(theHost5);

      ivLblSortAZ = new Label();
      ivLblSortAZ.Text = "Sort Smallest to Largest.";
      // A Label serves as the click target for sorting; with iv125 its width 150 becomes 262.
      ivLblSortAZ.Click += new System.EventHandler(this.ivLabelClickSortAZInteger);
      ivLblSortAZ.Width = 150;
      if (iv125)
      {
        ivLblSortAZ.Width = (int)(1.75 * ivLblSortAZ.Width);
        ivLblSortAZ.Height = (int)(1.25 * ivLblSortAZ.Height);
      }

      ivPnSortAZ = new Panel();
      ivPnSortAZ.Controls.Add(ivLblSortAZ);

      ToolStripControlHost theHost6 = new ToolStripControlHost(ivPnSortAZ);
      ivContextMenuStripInteger.Items.Add(theHost6);

      ivLblSortZA = new Label();
      ivLblSortZA.Text = "Sort Largest to Smallest.";
      ivLblSortZA.Click += new System.EventHandler(this.ivLabelClickSortZAInteger);
      ivLblSortZA.Width = 150;
      if (iv125)
      {
        ivLblSortZA.Width = (int)(1.75 * ivLblSortZA.Width);
        ivLblSortZA.Height = (int)(1.25 * ivLblSortZA.Height);
      }

      ivPnSortZA = new Panel();
      ivPnSortZA.Controls.Add(ivLblSortZA);

      ToolStripControlHost theHost7 = new ToolStripControlHost(ivPnSortZA);
      ivContextMenuStripInteger.Items.Add(theHost7);

      // Min label keeps the default location (0, 0); the Max row is placed 35 pixels lower.
      ivLblTextMin = new Label();
      ivLblTextMin.Text = "Min.";

      ivLblTextMax = new Label();
      ivLblTextMax.Text = "Max.";
      ivLblTextMax.Location = new Point(0, 35);
      if (iv125)
        ivLblTextMax.Location = new Point((int)(1.25 * ivLblTextMax.Location.X), (int)(1.25 * ivLblTextMax.Location.Y));
      
      ivPnTextFilterInteger = new Panel();
      ivPnTextFilterInteger.BackColor = Color.FromArgb(246, 246, 246); //f6f6f6
      
      // Min and Max boxes sit at x=100 beside their labels, at y=1 and y=35, with the same 1.25
      // scaling as the text filter box.
      ivTbTextMin = new TextBox();
      ivTbTextMin.Location = new Point(100, 1);
      if (iv125)
      {
        ivTbTextMin.Location = new Point((int)(1.25 * ivTbTextMin.Location.X), (int)(1.25 * ivTbTextMin.Location.Y));
      }
      ivTbTextMin.Width=100;
      if (iv125)
      {
        ivTbTextMin.Width = (int)(1.25 * ivTbTextMin.Width);
      }

      ivTbTextMax = new TextBox();
      ivTbTextMax.Location = new Point(100, 35);
      if (iv125)
      {
        ivTbTextMax.Location = new Point((int)(1.25 * ivTbTextMax.Location.X), (int)(1.25 * ivTbTextMax.Location.Y));
      }
      ivTbTextMax.Width = 100;
      if (iv125)
      {
        ivTbTextMax.Width = (int)(1.25 * ivTbTextMax.Width);
      }

      ivPnTextFilterInteger.Controls.Add(ivLblTextMin);
      ivPnTextFilterInteger.Controls.Add(ivTbTextMin);
      ivPnTextFilterInteger.Controls.Add(ivLblTextMax);
      ivPnTextFilterInteger.Controls.Add(ivTbTextMax);

      ToolStripControlHost theHost8 = new ToolStripControlHost(ivPnTextFilterInteger);
      ivContextMenuStripInteger.Items.Add(theHost8);

      // OK/Cancel panel for the numeric menu, laid out like the text menu's panel.
      ivPnExitButtonsInteger = new Panel();
      ivPnExitButtonsInteger.BackColor = Color.FromArgb(246, 246, 246); //f6f6f6
      ivBtnOkInteger = new Button();
      ivBtnOkInteger.Click += new System.EventHandler(this.ivButtonClickOkInteger);
      ivBtnOkInteger.Text = "OK.";
      ivBtnOkInteger.Location = new Point(1, 9);
      if (iv125)
      {
        ivBtnOkInteger.Size = new Size((int)(1.5 * ivBtnClearInteger.Size.Width), (int)(1.0 * ivBtnClearInteger.Size.Height));
      }
      if (iv125)
      {
        ivBtnOkInteger.Location = new Point((int)(1.25 * ivBtnOkInteger.Location.X), (int)(1.25 * ivBtnOkInteger.Location.Y));
      }
      ivBtnCancelInteger = new Button();
      ivBtnCancelInteger.Click += new System.EventHandler(this.ivButtonClickCancelInteger);
      ivBtnCancelInteger.Text = "Cancel.";
      ivPnExitButtonsInteger.Controls.Add(ivBtnOkInteger);
      ivPnExitButtonsInteger.Controls.Add(ivBtnCancelInteger);

      ivBtnCancelInteger.Location = new Point(81, 9);
      if (iv125)
      {
        ivBtnCancelInteger.Size = new Size((int)(1.5 * ivBtnClearInteger.Size.Width), (int)(1.0 * ivBtnClearInteger.Size.Height));
      }
      if (iv125)
      {
        ivBtnCancelInteger.Location = new Point((int)(1.5 * ivBtnCancelInteger.Location.X), (int)(1.25 * ivBtnCancelInteger.Location.Y));
      }
      // Unlike the text menu's panel (250x75), this panel scales uniformly: 200x50 becomes 250x62.
      ivPnExitButtonsInteger.Size = new Size(200, 50);
      if (iv125)
      {
        ivPnExitButtonsInteger.Size = new Size((int)(1.25 * ivPnExitButtonsInteger.Size.Width), (int)(1.25 * ivPnExitButtonsInteger.Size.Height));
      }

      ToolStripControlHost theHost9 = new ToolStripControlHost(ivPnExitButtonsInteger);
      ivContextMenuStripInteger.Items.Add(theHost9);

      // Runs last, because it writes into controls that must already exist.
      SetMultiLanguageStrings();
    }

    /// <summary>
    /// Public so captions can be refreshed after the language changes. A null entry in
    /// CPPS.DlgStrings keeps whatever text the control already has.
    /// </summary>
    public void SetMultiLanguageStrings()
    {
      if (CPPS.DlgStrings[CLiterals.STR_9_PB_CLEAR] != null) ivBtnClear.Text = CPPS.DlgStrings[CLiterals.STR_9_PB_CLEAR];
      if (CPPS.DlgStrings[CLiterals.STR_9_PB_OK] != null) ivBtnOk.Text = CPPS.DlgStrings[CLiterals.STR_9_PB_OK];
      if (CPPS.DlgStrings[CLiterals.STR_9_PB_CANCEL] != null) ivBtnCancel.Text = CPPS.DlgStrings[CLiterals.STR_9_PB_CANCEL];
      if (CPPS.DlgStrings[CLiterals.STR_9_ST_TEXT_FILTER] != null) ivLblTextFilter.Text = CPPS.DlgStrings[CLiterals.STR_9_ST_TEXT_FILTER];

      // The numeric menu's Clear/OK/Cancel reuse the same string keys as the text menu.
      if (CPPS.DlgStrings[CLiterals.STR_9_PB_CLEAR] != null) ivBtnClearInteger.Text = CPPS.DlgStrings[CLiterals.STR_9_PB_CLEAR];
      if (CPPS.DlgStrings[CLiterals.STR_9_PB_OK] != null) ivBtnOkInteger.Text = CPPS.DlgStrings[CLiterals.STR_9_PB_OK];
      if (CPPS.DlgStrings[CLiterals.STR_9_PB_CANCEL] != null) ivBtnCancelInteger.Text = CPPS.DlgStrings[CLiterals.STR_9_PB_CANCEL];

      if (CPPS.DlgStrings[CLiterals.STR_9_ST_SORT_AZ] != null) ivLblSortAZ.Text = CPPS.DlgStrings[CLiterals.STR_9_ST_SORT_AZ];
      if (CPPS.DlgStrings[CLiterals.STR_9_ST_SORT_ZA] != null) ivLblSortZA.Text = CPPS.DlgStrings[CLiterals.STR_9_ST_SORT_ZA];

      if (CPPS.DlgStrings[CLiterals.STR_9_ST_MIN] != null) ivLblTextMin.Text = CPPS.DlgStrings[CLiterals.STR_9_ST_MIN];
      if (CPPS.DlgStrings[CLiterals.STR_9_ST_MAX] != null) ivLblTextMax.Text = CPPS.DlgStrings[CLiterals.STR_9_ST_MAX];
    }

    /// <summary>
    /// Rebuilds the grid from scratch, adding one row for each list item that passes the filters of
    /// all eight filterable columns. The filters are combined with AND, so one failing column hides
    /// the row. Also resets and sets each item's Selected flag, and reports the resulting row count
    /// to the parent.
    /// </summary>
    private void FillTable()
    {
	    // The grid is hidden while rows are cleared and re-added, then shown again at the end.
	    ivDataGridView.Visible = false;
      ivDataGridView.Rows.Clear();
      
      int currentColumn, a, count;

     

      // ivListOfValuesDetails is read with the same index a, so it must hold at least as many
      // items as ivListOfValues.
      count = ivListOfValues.Count;
      bool houseFilter, lsFilter, gearFilter, distFilter, colourFilter, fluxFilter, powerFilter, LBHFilter;
      int minValue, maxValue, value;
      for (a = 0; a < count; a++)
      {
        // Cleared first so that only items that end up in the grid have Selected set to true.
        ivListOfValues[a].Selected = false;
        

       


        // A text column passes when its text filter is empty or is a case-insensitive substring,
        // e.g. filter "led" matches Housing "Box-LED", and when either no selectors are stored or
        // ValueIsInSelectorList accepts the value.
        currentColumn = 0;
        houseFilter  = (ivTextFilter[currentColumn] == "" || (ivListOfValues[a].Housing.ToUpper().Contains(ivTextFilter[currentColumn].ToUpper()))) && 
                       (ivListOfFilters[currentColumn].SelectorsCount() == 0 || ivListOfFilters[currentColumn].ValueIsInSelectorList(ivListOfValues[a].Housing));

        currentColumn = 3;
        distFilter   = (ivTextFilter[currentColumn] == "" || (ivListOfValues[a].Distributor.ToUpper().Contains(ivTextFilter[currentColumn].ToUpper()))) &&
                       (ivListOfFilters[currentColumn].SelectorsCount() == 0 || ivListOfFilters[currentColumn].ValueIsInSelectorList(ivListOfValues[a].Distributor));
        
        // LampSource is filtered on NrXLamp(), the same string the grid shows and the checklist
        // offers.
        currentColumn = 1; 
        lsFilter     = (ivTextFilter[currentColumn] == "" || (ivListOfValues[a].NrXLamp().ToUpper().Contains(ivTextFilter[currentColumn].ToUpper()))) &&
                       (ivListOfFilters[currentColumn].SelectorsCount() == 0 || ivListOfFilters[currentColumn].ValueIsInSelectorList(ivListOfValues[a].NrXLamp()));

        currentColumn = 2;	      
        gearFilter   = (ivTextFilter[currentColumn] == "" || (ivListOfValues[a].Gear.ToUpper().Contains(ivTextFilter[currentColumn].ToUpper()))) &&
                       (ivListOfFilters[currentColumn].SelectorsCount() == 0 || ivListOfFilters[currentColumn].ValueIsInSelectorList(ivListOfValues[a].Gear));


        // Colour and Dimensions come from the details list, not from ivListOfValues.
        currentColumn = 4;	      
        colourFilter = (ivTextFilter[currentColumn] == "" || (ivListOfValuesDetails[a].ColourFromLampName.ToUpper().Contains(ivTextFilter[currentColumn].ToUpper())))
             &&
                       (ivListOfFilters[currentColumn].SelectorsCount() == 0 || ivListOfFilters[currentColumn].ValueIsInSelectorList(ivListOfValuesDetails[a].ColourFromLampName));

        // Range check on flux: a missing bound defaults to 0 or 999999. Example: min "100", max ""
        // with value 250 passes, but 80 fails. Text that int.Parse rejects (e.g. "1.5" or "abc")
        // throws, and the catch lets the row through.
        currentColumn = 5;
        fluxFilter = true;
        try
        {
          if (ivMinFilter[currentColumn] == "" && ivMaxFilter[currentColumn] == "")
          {
            fluxFilter = true;
          }
          else
          {
            minValue = 0;
            if (ivMinFilter[currentColumn] != "")
              minValue = int.Parse(ivMinFilter[currentColumn]);
            maxValue = 999999;
            if (ivMaxFilter[currentColumn] != "")
              maxValue = int.Parse(ivMaxFilter[currentColumn]);
            // The column value is cast to int before comparing, so the bounds are compared with
            // the whole-number value.
            value = (int)ivListOfValuesDetails[a].SystemFlux;
            fluxFilter = minValue <= value && value <= maxValue;
          }
        }
        catch (Exception)
        {
          // A parse failure disables this column's filter instead of hiding rows.
          fluxFilter = true;
        }
        
        // Same range logic as flux, applied to SystemPower with column 6's bounds.
        currentColumn = 6;
        powerFilter = true;
        try
        {
          if (ivMinFilter[currentColumn] == "" && ivMaxFilter[currentColumn] == "")
          {
            powerFilter = true;
          }
          else
          {
            minValue = 0;
            if (ivMinFilter[currentColumn] != "")
              minValue = int.Parse(ivMinFilter[currentColumn]);
            maxValue = 999999;
            if (ivMaxFilter[currentColumn] != "")
              maxValue = int.Parse(ivMaxFilter[currentColumn]);
            value = (int)ivListOfValuesDetails[a].SystemPower;
            powerFilter = minValue <= value && value <= maxValue;
          }
        }
        catch (Exception)
        {
          powerFilter = true;
        }

        currentColumn = 9; 
        LBHFilter    = (ivTextFilter[currentColumn] == "" || (ivListOfValuesDetails[a].LBH.ToUpper().Contains(ivTextFilter[currentColumn].ToUpper())))
             &&					
                       (ivListOfFilters[currentColumn].SelectorsCount() == 0 || ivListOfFilters[currentColumn].ValueIsInSelectorList(ivListOfValuesDetails[a].LBH));

        
        // Only rows that pass every column filter are added; the others keep Selected false.
        if (houseFilter             &&
            distFilter              && 
            lsFilter                && 
            gearFilter              && 
            colourFilter            && 
            fluxFilter              && 
            powerFilter             && 
            LBHFilter)
		    {
          // The static flag is raised only around Rows.Add and lowered before the new row's cells
          // are filled.
          ivNoRowUpdate = true;
          int row = ivDataGridView.Rows.Add();
          ivNoRowUpdate = false;     
          ivListOfValues[a].Selected = true;
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.Housing].Value = ivListOfValues[a].Housing;
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.Distrubtor].Value = ivListOfValues[a].Distributor;
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.LampSource].Value = ivListOfValues[a].NrXLamp();
          // Gear values "NO" or "N/A", in any case, are shown blank, but filtering and the
          // checklist still use the raw Gear text.
          if(ivListOfValues[a].Gear.ToUpper() == "NO" || ivListOfValues[a].Gear.ToUpper() == "N/A")
            ivDataGridView.Rows[row].Cells[(int)ColumnNumber.Gear].Value = "";
          else
            ivDataGridView.Rows[row].Cells[(int)ColumnNumber.Gear].Value = ivListOfValues[a].Gear;
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.Colour].Value = ivListOfValuesDetails[a].ColourFromLampName;
          // Flux and power cells get a space and a unit string after the number; RowComparer
          // relies on that space to split off the number when sorting.
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.SystemFlux].Value = String.Format(new CultureInfo("en-US"), "{0:0}", ivListOfValuesDetails[a].SystemFlux) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_FLUX];
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.SystemPower].Value = String.Format(new CultureInfo("en-US"), "{0:F0}", ivListOfValuesDetails[a].SystemPower + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_POWER]);
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.Dimensions].Value = String.Format(new CultureInfo("en-US"), "{0:F0}",ivListOfValuesDetails[a].LBH);
          // The list index is stored both in the array and in the OriginalIndex cell. The cell
          // moves with its row when the grid is sorted, which is how the sort handlers rebuild the
          // array.
          ivOriginalIndex[row] = a;
          ivDataGridView.Rows[row].Cells[(int)ColumnNumber.OriginalIndex].Value = a; // save the original index to array of data grid view columns. due to sorting are the data shown in the filtered data grid view not equal to the ..

          
        }
         
      }    

	    ivDataGridView.Visible = true;
      // The parent is told the visible row count either way; which callback it gets depends on
      // whether the grid currently has a selected row.
      if (ivDataGridView.SelectedRows.Count == 0)
        ivParent.NoRowsSelected(ivDataGridView.RowCount);
      else
        ivParent.RowsSelected(ivDataGridView.RowCount); 
    }

    /// <summary>
    /// Opens the menu for a clicked column. For the six text-like columns it rebuilds the checklist
    /// from the values of the full lists, not just the visible rows, and ticks those stored as
    /// selectors. For any other column it loads the stored min/max text. The current column is
    /// remembered for the handlers.
    /// </summary>
    public void ShowContextMenuStrip(int aColumn, Point aPosition)
    {
      // Stored before anything else, because OK, Cancel, Clear and the sort labels all read
      // ivCurrentColumn.
      ivCurrentColumn = aColumn;

      // Only the checklist for the text menu is cleared; the numeric menu has no list to rebuild.
      if((ivCurrentColumn==(int)ColumnNumber.Housing)    || 
        (ivCurrentColumn==(int)ColumnNumber.Distrubtor)  ||  
        (ivCurrentColumn==(int)ColumnNumber.LampSource)  || 
        (ivCurrentColumn==(int)ColumnNumber.Gear)        ||  
        (ivCurrentColumn==(int)ColumnNumber.Colour)      || 
        (ivCurrentColumn==(int)ColumnNumber.Dimensions))
      {
        ivClbSelectors.Items.Clear();
      }
      

      // Each block adds a value only if it is not yet present, giving distinct values in
      // first-seen order. For example, housings A, B, A produce the items A, B.
      if (ivCurrentColumn == (int)ColumnNumber.Housing)
      {
        foreach (CSelectedLuminaire sLuminaire in ivListOfValues)
        {
          if(!ivClbSelectors.Items.Contains(sLuminaire.Housing))
            ivClbSelectors.Items.Add(sLuminaire.Housing);
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.Distrubtor)
      {
        foreach (CSelectedLuminaire sLuminaire in ivListOfValues)
        {
          if(!ivClbSelectors.Items.Contains(sLuminaire.Distributor))
            ivClbSelectors.Items.Add(sLuminaire.Distributor);
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.LampSource)
      {
        foreach (CSelectedLuminaire sLuminaire in ivListOfValues)
        {
          if(!ivClbSelectors.Items.Contains(sLuminaire.NrXLamp()))
            ivClbSelectors.Items.Add(sLuminaire.NrXLamp());
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.Gear)
      {
        foreach (CSelectedLuminaire sLuminaire in ivListOfValues)
        {
          if(!ivClbSelectors.Items.Contains(sLuminaire.Gear))
            ivClbSelectors.Items.Add(sLuminaire.Gear);
        }
      }

      // Colour and Dimensions draw their values from the details list.
      if (ivCurrentColumn == (int)ColumnNumber.Colour)
      {
        foreach (CSelectedLuminaireDetails sLuminaire in ivListOfValuesDetails)
        {
          if(!ivClbSelectors.Items.Contains(sLuminaire.ColourFromLampName))
            ivClbSelectors.Items.Add(sLuminaire.ColourFromLampName);
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.Dimensions)
      {
        foreach (CSelectedLuminaireDetails sLuminaire in ivListOfValuesDetails)
        {
          if(!ivClbSelectors.Items.Contains(sLuminaire.LBH))
            ivClbSelectors.Items.Add(sLuminaire.LBH);
        }
      }


      // Text boxes are refilled from stored state, so anything typed and then cancelled is
      // discarded the next time the menu opens.
      if ((ivCurrentColumn == (int)ColumnNumber.Housing)    || 
          (ivCurrentColumn == (int)ColumnNumber.Distrubtor) ||
          (ivCurrentColumn == (int)ColumnNumber.LampSource) || (ivCurrentColumn == (int)ColumnNumber.Gear)   ||
          (ivCurrentColumn == (int)ColumnNumber.Colour)     || (ivCurrentColumn == (int)ColumnNumber.Dimensions))
      {
        ivTbTextFilter.Text = ivTextFilter[aColumn];
      }
      else
      {
        // Every column outside the six text-like ones, not only SystemFlux and SystemPower, takes
        // this min/max path.
        ivTbTextMin.Text = ivMinFilter[aColumn];
        ivTbTextMax.Text = ivMaxFilter[aColumn];
      }

      // Ticks each checklist item that is in the stored selector set, so the menu reopens showing
      // the filter that is currently applied.
      if (ivCurrentColumn == (int)ColumnNumber.Housing)
      {
        for (int i = 0; i < ivClbSelectors.Items.Count; i++)
        {
          ivClbSelectors.SetItemChecked(i, ivListOfFilters[aColumn].ValueIsInSelectorList((String) ivClbSelectors.Items[i]));
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.Distrubtor)
      {
        for (int i = 0; i < ivClbSelectors.Items.Count; i++)
        {
            ivClbSelectors.SetItemChecked(i, ivListOfFilters[aColumn].ValueIsInSelectorList((String)ivClbSelectors.Items[i]));
        }
      }
      
      if (ivCurrentColumn == (int)ColumnNumber.LampSource)
      {
        for (int i = 0; i < ivClbSelectors.Items.Count; i++)
        {
            ivClbSelectors.SetItemChecked(i, ivListOfFilters[aColumn].ValueIsInSelectorList((String)ivClbSelectors.Items[i]));
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.Gear)
      {
        for (int i = 0; i < ivClbSelectors.Items.Count; i++)
        {
            ivClbSelectors.SetItemChecked(i, ivListOfFilters[aColumn].ValueIsInSelectorList((String)ivClbSelectors.Items[i]));
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.Colour)
      {
        for (int i = 0; i < ivClbSelectors.Items.Count; i++)
        {
            ivClbSelectors.SetItemChecked(i, ivListOfFilters[aColumn].ValueIsInSelectorList((String)ivClbSelectors.Items[i]));
        }
      }

      if (ivCurrentColumn == (int)ColumnNumber.Dimensions)
      {
        for (int i = 0; i < ivClbSelectors.Items.Count; i++)
        {
            ivClbSelectors.SetItemChecked(i, ivListOfFilters[aColumn].ValueIsInSelectorList((String)ivClbSelectors.Items[i]));
        }
      }


      // The same six-column test decides which of the two menus appears at the given screen
      // position.
      if((ivCurrentColumn == (int)ColumnNumber.Housing) ||  
         (ivCurrentColumn == (int)ColumnNumber.Distrubtor) ||  
         (ivCurrentColumn == (int)ColumnNumber.LampSource) || (ivCurrentColumn == (int)ColumnNumber.Gear)  ||
         (ivCurrentColumn == (int)ColumnNumber.Colour)     || (ivCurrentColumn == (int)ColumnNumber.Dimensions))
        ivContextMenuStrip.Show(aPosition);
      else
        ivContextMenuStripInteger.Show(aPosition);
    }

    /// <summary>
    /// Entry point for the first fill; it shows all rows, because every filter starts empty.
    /// </summary>
    public void InitializeTable()
    {
      FillTable();
    }

    /// <summary>
    /// Reports whether a column has an active filter. For text-like columns that means non-empty
    /// text or at least one selector; for the others, a min or a max that is not empty, whether or
    /// not it parses.
    /// </summary>
    public bool Filtered(int aColumn)
    {
      if (aColumn == (int)ColumnNumber.Housing ||
          aColumn == (int)ColumnNumber.Distrubtor ||
          aColumn == (int)ColumnNumber.LampSource ||
          aColumn == (int)ColumnNumber.Gear ||
          aColumn == (int)ColumnNumber.Colour ||
          aColumn == (int)ColumnNumber.Dimensions)
      {
        return (ivTextFilter[aColumn] != "" || ivListOfFilters[aColumn].SelectorsCount() != 0);
      }
      else
      {
        return (ivMinFilter[aColumn] != "" || ivMaxFilter[aColumn] != "");
      }
    }


    /// <summary>
    /// Applies the text menu: stores the typed text and replaces the column's selector set with
    /// exactly the ticked items, so unticked items are dropped. Then it rebuilds the grid and
    /// closes the menu.
    /// </summary>
    private void ivButtonClickOk(object sender, EventArgs e)
    {
      ivTextFilter[ivCurrentColumn] = ivTbTextFilter.Text;

      // Cleared before re-adding, so the selector set reflects only the current ticks and never
      // keeps earlier values.
      ivListOfFilters[ivCurrentColumn].ClearSelectors();

      for (int i = 0; i < ivClbSelectors.Items.Count; i++)
      {
        if(ivClbSelectors.GetItemChecked(i))
        {
          ivListOfFilters[ivCurrentColumn].AddSelector(ivClbSelectors.Items[i].ToString());
        }
      }

      // The rebuild runs before Hide, so the grid is already updated when the menu closes.
      FillTable();
      ivContextMenuStrip.Hide();
    }
    
    /// <summary>
    /// No stored filter changes here, so the rebuild shows the same rows as before; edits in the
    /// menu are dropped because the menu reloads stored state when it is next shown.
    /// </summary>
    private void ivButtonClickCancel(object sender, EventArgs e)
    {
      FillTable();
      ivContextMenuStrip.Hide();
    }

    /// <summary>
    /// Removes both parts of the current column's filter, then rebuilds and closes the menu.
    /// </summary>
    private void ivButtonClickClear(object sender, EventArgs e)
    {
      ivTextFilter[ivCurrentColumn] = "";

      ivListOfFilters[ivCurrentColumn].ClearSelectors();

      FillTable();
      ivContextMenuStrip.Hide();
    }

    /// <summary>
    /// Stores the Min and Max text without checking it; FillTable parses it and ignores this
    /// column's range if parsing fails.
    /// </summary>
    private void ivButtonClickOkInteger(object sender, EventArgs e)
    {
      ivMinFilter[ivCurrentColumn] = ivTbTextMin.Text;
      ivMaxFilter[ivCurrentColumn] = ivTbTextMax.Text;

      FillTable();
      ivContextMenuStripInteger.Hide();
    }
    
    /// <summary>
    /// Like the text menu's Cancel: stored bounds stay as they were and the grid is rebuilt
    /// unchanged.
    /// </summary>
    private void ivButtonClickCancelInteger(object sender, EventArgs e)
    {
      FillTable();
      ivContextMenuStripInteger.Hide();
    }

    /// <summary>
    /// Emptying both bounds turns the range filter for this column off.
    /// </summary>
    private void ivButtonClickClearInteger(object sender, EventArgs e)
    {
      ivMinFilter[ivCurrentColumn] = "";
      ivMaxFilter[ivCurrentColumn] = "";

      FillTable();
      ivContextMenuStripInteger.Hide();
    }

    /// <summary>
    /// Sorts the visible rows in descending order of the current column's numeric value. It then
    /// selects only the first row, rebuilds ivOriginalIndex from each row's OriginalIndex cell, and
    /// passes the top row's list index to the parent.
    /// </summary>
    private void ivLabelClickSortZAInteger(object sender, EventArgs e)
    {
      // Rows are reordered in place; FillTable would undo this order on its next rebuild.
      ivDataGridView.Sort(new RowComparer(SortOrder.Descending, ivCurrentColumn));

      if (ivDataGridView.Rows.Count > 0)
      {
        int count = ivDataGridView.Rows.Count;

        for (int i = 0; i < count; i++)
        {
          // Only row 0 stays selected, so the parent's reference matches the top row.
          if (i == 0)
          {
            ivDataGridView.Rows[i].Selected = true;
          }
          else
          {
            ivDataGridView.Rows[i].Selected = false;
          }
          
          // After sorting, grid row i no longer matches the list position FillTable recorded, so
          // the mapping is read back from the hidden cell.
          ivOriginalIndex[i] = (int)(ivDataGridView.Rows[i].Cells[(int)ColumnNumber.OriginalIndex].Value); // save the original index to array of data grid view columns. due to sorting are the data shown in the filtered data grid view not equal to the ..
        }
      }

      // ivOriginalIndex[0] is read even when the grid has no rows, in which case it still holds a
      // value written by an earlier fill or sort.
      ivParent.UpdateReference(ivOriginalIndex[0]);

      ivContextMenuStripInteger.Hide();
    }

    /// <summary>
    /// Same steps as the descending handler, in ascending order.
    /// </summary>
    private void ivLabelClickSortAZInteger(object sender, EventArgs e)
    {
      ivDataGridView.Sort(new RowComparer(SortOrder.Ascending, ivCurrentColumn));

      if (ivDataGridView.Rows.Count > 0)
      {
        int count = ivDataGridView.Rows.Count;

        for (int i = 0; i < count; i++)
        {
          if (i == 0)
          {
            ivDataGridView.Rows[i].Selected = true;
          }
          else
          {
            ivDataGridView.Rows[i].Selected = false;
          }

          ivOriginalIndex[i] = (int)(ivDataGridView.Rows[i].Cells[(int)ColumnNumber.OriginalIndex].Value); // save the original index to array of data grid view columns. due to sorting are the data shown in the filtered data grid view not equal to the ..
        }
      }

      ivParent.UpdateReference(ivOriginalIndex[0]);

      ivContextMenuStripInteger.Hide();
    }

    /// <summary>
    /// Compares two grid rows by the number at the start of the current column's cell text. The
    /// result is multiplied by +1 or -1 to give ascending or descending order.
    /// </summary>
    private class RowComparer : IComparer
    {
      /// <summary>
      /// Both fields are static, so each new RowComparer overwrites the order and column used by
      /// every instance. A SortOrder that is neither Ascending nor Descending keeps the previous
      /// modifier.
      /// </summary>
      private static int sortOrderModifier = 1;
      private static int columnIndex = 0;

      public RowComparer(System.Windows.Forms.SortOrder sortOrder, int aColumnIndex)
      {
        if (sortOrder == SortOrder.Descending)
        {
          sortOrderModifier = -1;
        }
        else if (sortOrder == SortOrder.Ascending)
        {
          sortOrderModifier = 1;
        }

        columnIndex = aColumnIndex;
      }

      /// <summary>
      /// Each cell is expected to hold a number, then a space, then a unit, as FillTable writes for
      /// flux and power. Example: "1500 lm" gives "1500", 1500.0; compared with 800.0 that yields
      /// 1, or -1 when descending.
      /// </summary>
      public int Compare(object x, object y)
      {
        DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
        DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;

        int a = DataGridViewRow1.Cells[columnIndex].Value.ToString().IndexOf(' ');// change due to spaces and other staff (for exemple K. lm)
        string  h = DataGridViewRow1.Cells[columnIndex].Value.ToString().Substring(0, a);////// change due to spaces and other staff (for exemple K. lm)
        int dt = DataGridViewRow2.Cells[columnIndex].Value.ToString().IndexOf(' ');////// change due to spaces and other staff (for exemple K. lm)
        string str = DataGridViewRow2.Cells[columnIndex].Value.ToString().Substring(0, dt);////// change due to spaces and other staff (for exemple K. lm)
        // The number is parsed as float rather than int, so text with a fractional part such as
        // "12.5" can still be compared.
        int k = float.Parse(h).CompareTo(float.Parse(str));////// parse in single is better than in integer .. it is more percise

        return k * sortOrderModifier;
      }
    }
  }
}
