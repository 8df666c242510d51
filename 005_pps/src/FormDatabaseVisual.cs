/*
 * Shows a drill-down browser of a luminaire database as a grid of picture tiles inside a user
 * control, with a clickable breadcrumb path above the grid. The constructor reads an icon list
 * file, opens the database, sets the product-data language and a sub-category name table, then
 * draws the grid for the level held in the shared static selection. Level 1 offers indoor and
 * outdoor, level 2 the product sub-categories, level 3 families folded into groups, and level 4
 * the families of one group. Tile and breadcrumb clicks update the selection and rebuild the grid,
 * and a click on a single family raises the level and asks the parent form to load it.
 */
namespace pps
{
    using pps.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Each grid method first reads its data into the instance lists below, then clears
    /// tableLayoutPanel1 and refills it with tiles placed six per row.
    /// </summary>
    public class FormDatabaseVisual : UserControl
    {
        /// <summary>
        /// Sizes the breadcrumb start and length arrays; six slots let the link loop in
        /// DisplayLblPath look one slot past the last segment it can link, reading index 5 when i
        /// is 4.
        /// </summary>
        private const int NrOfColumns = 6;
        /// <summary>
        /// Static, so every instance and the static DisplayLblPath read and change the same
        /// selection; the constructor overwrites it with the one passed in.
        /// </summary>
        private static Selection ivSelection = null;
        private FormPPSMainTabs ivParent;
        private System.Drawing.Point ivPosition;
        /// <summary>
        /// 0x19f is 415; each grid row is given a third of it, 138 pixels, when the table height is
        /// computed.
        /// </summary>
        private int ivPanelSize = 0x19f;
        private string ivDatabaseFile = "";
        private string imageFile;
        /// <summary>
        /// Distinct product sub-category codes of the current category, in the order the database
        /// returns them; filled by ReadProductSubCatCodes.
        /// </summary>
        private List<string> ivProductSubCatCodeList = new List<string>();
        /// <summary>
        /// These five lists are parallel: entry i of each describes the same tile, and both
        /// ReadFamilyCodes overloads clear and refill them together.
        /// </summary>
        private List<string> ivFamilyCodes = new List<string>();
        private List<string> ivFamilyNames = new List<string>();
        private List<string> ivFamilyGroupNames = new List<string>();
        private List<int> ivFamilyIds = new List<int>();
        /// <summary>
        /// Number of families folded into each group; a value above 1 makes the level-3 tile open
        /// the group instead of a single family.
        /// </summary>
        private List<int> ivFamilyGroupCount = new List<int>();
        private Panel panel2;
        private Label label2;
        private PictureBox pictureBox2;
        private Panel panel3;
        private Label label3;
        private PictureBox pictureBox3;
        /// <summary>
        /// Taken from the first two lines of the icons file and used for the two tiles on level 1.
        /// </summary>
        private IconInformation ivIndoorInfo;
        private IconInformation ivOutdoorInfo;
        /// <summary>
        /// Per-category entries from the remaining lines of the icons file, looked up by
        /// sub-category code when level 2 is drawn.
        /// </summary>
        private List<IconInformation> IndoorIconList;
        private List<IconInformation> OutdoorIconList;
        /// <summary>
        /// Search key read by FindProductSubCatCode; it has to be set before each List.Find call
        /// that uses that predicate.
        /// </summary>
        private string IDtoFind;
        /// <summary>
        /// Static OLE DB connection opened by OpenMdb and handed to the translation table; the
        /// other queries in this class go through DatabaseData instead.
        /// </summary>
        private static OleDbConnection ivConnection;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private LinkLabel ivLlPath;
        private CLuminaireTypeSelector ivLuminaireTypeSelector;
        private LastSettings ivLastSettings;
        private IconsLocation ivIconsLocation;
        /// <summary>
        /// True when the screen runs at 120 DPI; the constructor copies it to the matching static
        /// flags of MasterPanel and SpecificPanel0.
        /// </summary>
        private bool iv125;

        /// <summary>
        /// Static name tables keyed by kind; only the product sub-category table is added, and
        /// TranslateProductSubCatCode depends on it being there.
        /// </summary>
        protected static Dictionary<EDbTranslation, CDbTranslation> ivDbTranslations;

        private IContainer components = null;

        public FormDatabaseVisual(CLuminaireTypeSelector aLuminaireTypeSelector, FormPPSMainTabs aParent, ref Selection aSelection)
        {
            // Stored first because the layout methods called at the end of the constructor read
            // the static selection.
            pps.FormDatabaseVisual.ivSelection = aSelection;
            // Creates panel1, tableLayoutPanel1 and ivLlPath, which the layout methods fill, so it
            // has to run before any of them.
            this.InitializeComponent();
            // 120 DPI is the Windows 125% display scaling setting, hence the flag name.
            this.iv125 = this.CreateGraphics().DpiX == 120f;
            pps.MasterPanel.iv125 = this.iv125;
            pps.SpecificPanel0.iv125 = this.iv125;
            this.ivParent = aParent;
            this.imageFile = "";
            this.panel2 = new Panel();
            this.label2 = new Label();
            this.pictureBox2 = new PictureBox();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this.pictureBox3 = new PictureBox();
            this.IndoorIconList = new List<IconInformation>();
            this.OutdoorIconList = new List<IconInformation>();
            this.ivIconsLocation = new IconsLocation();
            // Icons are read before the database is opened; a missing file makes File.OpenRead
            // throw out of the constructor.
            this.ReadIconsFile(IconsLocation.GetIconsLocation + "icons.txt");
            this.ivLuminaireTypeSelector = aLuminaireTypeSelector;
            // Must run before the translation table is built, since that table is read through the
            // static connection opened here.
            this.OpenMdb();
            this.SetMultiLanguageStrings();
            this.ivLastSettings = new LastSettings();
            try
            {
                // Settings come from the selector's alternative registry key when it is non-empty,
                // otherwise from the default key; a registry failure is shown to the user and
                // construction carries on.
                if (this.ivLuminaireTypeSelector.AltRegistryKey != "")
                {
                    this.ivLastSettings.Initialize(this.ivLuminaireTypeSelector.AltRegistryKey);
                }
                else
                {
                    this.ivLastSettings.Initialize(@"Software\Zentevik\PPS");
                }
            }
            catch (CRegistryAccessException exception)
            {
                exception.ShowException();
            }
            // The product-data language comes from the saved settings; a non-zero result from
            // SetLanguage is treated as failure and "uk" is set instead.
            string languageCode = this.ivLastSettings.LanguageCode;
            int state = CPPS.PdtComInstance.SetLanguage(languageCode);
            CPPS.PdtComLanguageCode = languageCode;
            if (state != 0)
            {
                state = CPPS.PdtComInstance.SetLanguage("uk");
                CPPS.PdtComLanguageCode = "uk";
            }
            // Each new instance rebuilds this static table and replaces any table an earlier
            // instance made; 5 is only the initial capacity.
            pps.FormDatabaseVisual.ivDbTranslations = new Dictionary<EDbTranslation, CDbTranslation>(5);
            try
            {
                // Builds the code-to-name table from the sub-category table in the chosen
                // language; an OleDbException here is rethrown as CDatabaseException and ends
                // construction.
                CDbTranslation translation = new CDbTranslation(pps.FormDatabaseVisual.ivConnection, "SELECT DISTINCT ProductSubCatCode, ProductSubCatName FROM ProductSubCategory", languageCode);
                pps.FormDatabaseVisual.ivDbTranslations.Add(EDbTranslation.PRODUCTSUBCATEGORY, translation);
            }
            catch (OleDbException lOleDbException)
            {
                throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_GENERAL_ERROR], lOleDbException);
            }
            // Draws the grid for the saved level; a level outside 1 to 4 leaves the designer
            // layout as it is.
            if (pps.FormDatabaseVisual.ivSelection.Level == 1)
            {
                this.InitIndoorOutDoorTableLayout();
            }
            else if (pps.FormDatabaseVisual.ivSelection.Level == 2)
            {
                this.InitLuminaireCategoriesTableLayout();
            }
            else if (pps.FormDatabaseVisual.ivSelection.Level == 3)
            {
                this.InitFamilyNamesTableLayout();
            }
            else if (pps.FormDatabaseVisual.ivSelection.Level == 4)
            {
                this.InitFamilyNamesInGroupTableLayout();
            }
            // The first layout above restored the default (0,0) offset; later rebuilds of the grid
            // scroll panel1 back to the position recorded here.
            this.ivPosition = this.panel1.AutoScrollPosition;
        }

        /// <summary>
        /// Sets the parent window title to the localized caption, or an English fallback when the
        /// string table has none, followed by the database description from the selector; without a
        /// parent nothing is changed.
        /// </summary>
        private void SetMultiLanguageStrings()
        {
            if (this.ivParent != null)
            {
                if (CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_SELECTION] != null)
                {
                    this.ivParent.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_SELECTION] + " - " + CPPS.DescriptionInfoFromDatabaseFile(this.ivLuminaireTypeSelector);
                }
                else
                {
                    this.ivParent.Text = "Luminaire Selection - " + CPPS.DescriptionInfoFromDatabaseFile(this.ivLuminaireTypeSelector);
                }
            }
        }

        /// <summary>
        /// Expects the first line to be the indoor tile as code,picture and the second the outdoor
        /// tile, then any number of lines as IND or OUT,code,picture. A literal backslash-n in a
        /// line becomes a real line break, and the split limits of 2 and 3 keep any further commas
        /// inside the picture name.
        /// </summary>
        private void ReadIconsFile(string aFileName)
        {
            System.IO.FileStream stream = System.IO.File.OpenRead(aFileName);
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);

            string line = reader.ReadLine();
            line = line.Replace(@"\n", "\n");

            char[] splitter = new char[] { ',' };
            // Example: "A,b,c.gif" with limit 2 gives code "A" and picture "b,c.gif"; a line
            // without a comma gives one element and the [1] index throws.
            string[] splirArray = line.Split(splitter, 2);
            string sPSCCode = splirArray[0];
            string sPicName = splirArray[1];
            this.ivIndoorInfo = new IconInformation(sPSCCode, sPicName);

            line = reader.ReadLine();
            line = line.Replace(@"\n", "\n");
            splirArray = line.Split(splitter, 2);
            sPSCCode = splirArray[0];
            sPicName = splirArray[1];
            this.ivOutdoorInfo = new IconInformation(sPSCCode, sPicName);

            // Reads until the end of the stream; lines with a prefix other than IND or OUT are
            // skipped, and a line with fewer than two commas makes the [2] index throw.
            bool cont = true;
            while (cont)
            {
                if (reader.EndOfStream == true)
                {
                    break;
                }

                line = reader.ReadLine();
                line = line.Replace(@"\n", "\n");
                splirArray = line.Split(splitter, 3);
                string cid = splirArray[0];
                sPSCCode = splirArray[1];
                sPicName = splirArray[2];

                if (cid == "IND")
                {
                    this.IndoorIconList.Add(new IconInformation(sPSCCode, sPicName));
                }
                else if (cid == "OUT")
                {
                    this.OutdoorIconList.Add(new IconInformation(sPSCCode, sPicName));
                }
            }
            stream.Close();
        }

        /// <summary>
        /// Opens the Jet database named by the selector's Location with a password built by
        /// CPassword, gives the same file and password to DatabaseData, then reads the database
        /// creation date and passes it to ReadHttpWeb.CheckDateFromLightingWebPage.
        /// </summary>
        private void OpenMdb()
        {
            CPassword.SetScrambledPassword("SCRAMBLED_PASSWORD_PLACEHOLDER");
            CPassword lPassword = CPassword.CreatePassword();
            this.ivDatabaseFile = this.ivLuminaireTypeSelector.Location;
            try
            {
                pps.FormDatabaseVisual.ivConnection = new OleDbConnection();
                // Jet 4.0 provider: Data Source is the .mdb path, and the database password goes
                // in the Jet OLEDB:Database Password property.
                pps.FormDatabaseVisual.ivConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.ivDatabaseFile + "; Jet Oledb:Database Password=" + lPassword.Password;
                pps.FormDatabaseVisual.ivConnection.Open();

                // Connection to the new Database class
                DatabaseData.DbConnection().Password = lPassword.Password;
                DatabaseData.DbConnection().DataSource = this.ivDatabaseFile;

                // A creation-date failure surfaces as CDatabaseException and, like every other
                // exception in this block, is caught below, so the constructor goes on even when
                // the database did not open.
                DateTime creationDate = GetCreatioDateTime();
                ReadHttpWeb.CheckDateFromLightingWebPage(creationDate);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the creation date text from DatabaseData and parses it as yyyy-MM-dd; text in any
        /// other form leaves the result at DateTime.MinValue, because the TryParseExact return
        /// value is not looked at.
        /// </summary>
        private DateTime GetCreatioDateTime()
        {
            string dateString = "";
            try
            {
                dateString = DatabaseData.DbConnection().CreationDate();
            }
            catch (Exception)
            {
                // Any failure of the read is replaced by the localized creation-date error, and
                // the original exception is not attached.
                throw new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_CREATION_DATE_ERROR]);
            }
            DateTime result;
            DateTime.TryParseExact(dateString, "yyyy-MM-dd", null, DateTimeStyles.None,out result);

            return result;
        }

        /// <summary>
        /// Fills ivProductSubCatCodeList with the sub-category codes of one product category,
        /// dropping repeats but keeping first-seen order, e.g. A, B, A, C gives A, B, C.
        /// </summary>
        private void ReadProductSubCatCodes(string aProductCatCode)
        {
            // iš DatabaseData gaunam visus ProductSubCatCode
            this.ivProductSubCatCodeList.Clear();
            try
            {
                List<string> productCodes = DatabaseData.DbConnection().ProductSubCatCodes(aProductCatCode);
                foreach (string code in productCodes)
                {
                    if (!ivProductSubCatCodeList.Contains(code))
                    {
                        this.ivProductSubCatCodeList.Add(code);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown and the list keeps the codes added before the failure, so
                // the grid still draws those.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Looks the code up in the static sub-category table built in the constructor; the out
        /// parameter receives whatever GetName returns for it.
        /// </summary>
        private static void TranslateProductSubCatCode(string aProductSubCatCode, out string aLuminaireCategory)
        {
            string name = "";
            name = ivDbTranslations[EDbTranslation.PRODUCTSUBCATEGORY].GetName(aProductSubCatCode);
            aLuminaireCategory = name;
        }

        /// <summary>
        /// Groups families by the first word of their name, cut at its last comma and uppercased.
        /// The first family of each group supplies its code, full name and id, and later ones only
        /// raise the group's count. Example: "ABC,XY 200" gives first word "ABC,XY", last comma at
        /// 3, key "ABC"; "Abc 300" then raises ABC's count to 2.
        /// </summary>
        private void ReadFamilyCodes(string aProductCatCode, string aProductSubCatCode)
        {
            this.ivFamilyCodes.Clear();
            this.ivFamilyNames.Clear();
            this.ivFamilyGroupNames.Clear();
            this.ivFamilyIds.Clear();
            this.ivFamilyGroupCount.Clear();
            try
            {
                List<SingleFamilyCodeAndName> famCodeNames = DatabaseData.DbConnection().FamilyCodes(aProductCatCode, aProductSubCatCode);
                foreach (SingleFamilyCodeAndName famCodeName in famCodeNames)
                {
                    string lFamilyGroupCode = famCodeName.FamilyCode;
                    string lFamilyGroupName = famCodeName.FamilyName;
                    int lFamilyId = famCodeName.FamilyId;
                            lFamilyGroupName = lFamilyGroupName.Split(new char[] { ' ' })[0];
                            int lCommaIndex = lFamilyGroupName.LastIndexOf(',');
                            // The cut only happens for a comma at index 2 or later, so a first
                            // word like "A,B" keeps its comma.
                            if (lCommaIndex > 1)
                            {
                                lFamilyGroupName = lFamilyGroupName.Remove(lCommaIndex);
                            }
                            if (!this.ivFamilyGroupNames.Contains(lFamilyGroupName.ToUpper()))
                            {
                                this.ivFamilyCodes.Add(lFamilyGroupCode);
                                this.ivFamilyNames.Add(famCodeName.FamilyName);
                                this.ivFamilyGroupNames.Add(lFamilyGroupName.ToUpper());
                                this.ivFamilyIds.Add(lFamilyId);
                                this.ivFamilyGroupCount.Add(1);
                            }
                            else
                            {
                                // FindIndex locates the existing group so that its count, stored
                                // at the same index in the parallel list, is raised.
                                this.ivFamilyGroupCount[this.ivFamilyGroupNames.FindIndex(fgn => fgn == lFamilyGroupName.ToUpper())] += 1;
                            }
                }

            }
            catch (Exception ex)
            {
                // The error is shown, and the lists keep whatever was added before the failure.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Level-4 variant: keeps only families whose computed group key equals aFamilyGroupName,
        /// which therefore has to be uppercase, and gives each one its own tile with a count of 1.
        /// </summary>
        private void ReadFamilyCodes(string aProductCatCode, string aProductSubCatCode, string aFamilyGroupName)
        {
            this.ivFamilyCodes.Clear();
            this.ivFamilyNames.Clear();
            this.ivFamilyGroupNames.Clear();
            this.ivFamilyIds.Clear();
            this.ivFamilyGroupCount.Clear();
            try
            {
                List<SingleFamilyCodeAndName> famCodeNames = DatabaseData.DbConnection().FamilyCodes(aProductCatCode, aProductSubCatCode);
                foreach (SingleFamilyCodeAndName famCodeName in famCodeNames)
                {
                    string lFamilyGroupCode = famCodeName.FamilyCode;
                    string lFamilyGroupName = famCodeName.FamilyName;
                    int lFamilyId = famCodeName.FamilyId;
                    lFamilyGroupName = lFamilyGroupName.Split(new char[] { ' ' })[0];
                    int lCommaIndex = lFamilyGroupName.LastIndexOf(',');
                    if (lCommaIndex > 1)
                    {
                        lFamilyGroupName = lFamilyGroupName.Remove(lCommaIndex);
                    }

                    if (aFamilyGroupName == lFamilyGroupName.ToUpper())
                    {
                        this.ivFamilyCodes.Add(lFamilyGroupCode);
                        this.ivFamilyNames.Add(famCodeName.FamilyName);
                        // The full family name goes into the group-name list as well, because
                        // InitFamilyNamesInGroupTableLayout uses that list as the tile text.
                        this.ivFamilyGroupNames.Add(famCodeName.FamilyName);
                        this.ivFamilyIds.Add(lFamilyId);
                        this.ivFamilyGroupCount.Add(1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the family's picture code, or an empty string after showing the error; an empty
        /// result makes the grid use the no-image icon.
        /// </summary>
        private string GetPictureCode(string aFamilyCode)
        {
            string pictureCode = "";

            try
            {
                pictureCode = DatabaseData.DbConnection().PictureCode(aFamilyCode);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return pictureCode;
        }
        /// <summary>
        /// Asks DatabaseData for the picture scaled to the given size; every failure returns null,
        /// and only an OleDbException also shows its message.
        /// </summary>
        protected Bitmap GetPictureFromDatabase(string aPictureCode, int aWidth, int aHeight)
        {
            Bitmap lBitmap = null;
            try
            {
                lBitmap = DatabaseData.DbConnection().PictureByCode(aPictureCode, aWidth, aHeight);
            }
            catch (OleDbException lOleDbException)
            {
                lBitmap = null;
                MessageBox.Show(lOleDbException.Message);
            }
            catch (CCommunicationException)
            {
                lBitmap = null;
            }
            catch (Exception)
            {
                lBitmap = null;
            }

            return lBitmap;
        }
        /// <summary>
        /// Builds the breadcrumb text Home &gt; category &gt; sub-category [&gt; group] &gt; family
        /// from the shared selection and adds links whose link data is the segment index, which
        /// ivLlPath_LinkClicked reads back. The segment offsets assume every separator is three
        /// characters wide.
        /// </summary>
        public static string DisplayLblPath(ref LinkLabel ivLlPath)
        {
            string strHome = "";
            string strLevel2 = "";
            string strLevel3 = "";
            string strLevel4 = "";
            // Separators start as a single space and become " > " only when the part after them is
            // set; the final Trim removes spaces left over at the ends.
            string strSep1 = " ";
            string strSep2 = " ";
            string strSep3 = " ";

            string strPath = ""; ;
            int[] aStart = new int[NrOfColumns];
            int[] aLength = new int[NrOfColumns];
            int i;

            for (i = 0; i < NrOfColumns; i++)
            {
                aStart[i] = 0;
                aLength[i] = 0;
            }

            strHome = "Home";
            if (CPPS.DlgStrings[EDialogStrings.HOME] != null)
            {
                strHome = CPPS.DlgStrings[EDialogStrings.HOME];
            }
            aStart[0] = 0;
            aLength[0] = strHome.Length;

            // A category code other than IND or OUT leaves both the category text and its arrow
            // empty.
            if (ivSelection.ProductCatCode == "IND")
            {
                strLevel4 = " > ";
                strLevel2 = "Indoor";
                if (CPPS.DlgStrings[EDialogStrings.INDOOR] != null)
                {
                    strLevel2 = CPPS.DlgStrings[EDialogStrings.INDOOR];
                }
            }
            else if (ivSelection.ProductCatCode == "OUT")
            {
                strLevel4 = " > ";
                strLevel2 = "Outdoor";
                if (CPPS.DlgStrings[EDialogStrings.OUTDOOR] != null)
                {
                    strLevel2 = CPPS.DlgStrings[EDialogStrings.OUTDOOR];
                }
            }
            // Example: with "Home" and "Indoor", segment 1 starts at 4 + 3 = 7 with length 6, and
            // segment 2 starts at 4 + 3 + 6 + 3 = 16.
            aStart[1] = strHome.Length + strLevel4.Length;
            aLength[1] = strLevel2.Length;

            // The sub-category is shown by its translated name rather than its code.
            TranslateProductSubCatCode(ivSelection.ProductSubCatCode, out strLevel3);
            aLength[2] = strLevel3.Length;

            if (ivSelection.ProductSubCatCode != "")
            {
                strSep1 = " > ";
            }
            if (ivSelection.FamilyName != "")
            {
                strSep3 = " > ";
            }
            if (ivSelection.FamilyGroupName != "")
            {
                strSep2 = " > ";
            }

            // Without a group the family is segment 3; with a group, the group is segment 3 and
            // the family segment 4, each starting three characters after the previous part.
            if (ivSelection.FamilyGroupName == "")
            {
                strPath = strHome + strLevel4 + strLevel2 + strSep1 + strLevel3 + strSep3 + ivSelection.FamilyName;
                aStart[2] = strHome.Length + strLevel4.Length + strLevel2.Length + 3;
                aStart[3] = strHome.Length + strLevel4.Length + strLevel2.Length + 3 + strLevel3.Length + 3;
                aLength[3] = ivSelection.FamilyName.Length;
            }
            else
            {
                strPath = strHome + strLevel4 + strLevel2 + strSep1 + strLevel3 + strSep2 + ivSelection.FamilyGroupName + strSep3 + ivSelection.FamilyName;
                aStart[2] = strHome.Length + strLevel4.Length + strLevel2.Length + 3;
                aStart[3] = strHome.Length + strLevel4.Length + strLevel2.Length + 3 + strLevel3.Length + 3;
                aStart[4] = strHome.Length + strLevel4.Length + strLevel2.Length + 3 + strLevel3.Length + 3 + ivSelection.FamilyGroupName.Length + 3;
                aLength[3] = ivSelection.FamilyGroupName.Length;
                aLength[4] = ivSelection.FamilyName.Length;
            }


            // Segment i is linked only when segment i+1 has text, so a segment followed by an
            // empty one, such as the last part of the path, stays plain text.
            ivLlPath.Links.Clear();
            for (i = 0; i < 5; i++)
            {
                if (aLength[i + 1] != 0)
                {
                    ivLlPath.Links.Add(aStart[i], aLength[i], i.ToString());
                }
            }
            strPath = strPath.Trim();
            return strPath;
        }
        /// <summary>
        /// Level 1 grid: two tiles in one 300-pixel row from the first two icon-file lines,
        /// labelled with the localized Indoor and Outdoor strings when present. The tile names
        /// "indoor" and "outdoor" are what the click handler tests for.
        /// </summary>
        private void InitIndoorOutDoorTableLayout()
        {
            this.ivLlPath.Text = DisplayLblPath(ref this.ivLlPath);
            this.panel1.AutoScrollPosition = this.ivPosition;
            this.tableLayoutPanel1.Controls.Clear();
            this.tableLayoutPanel1.Size = new Size(this.tableLayoutPanel1.Size.Width, 300);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.RowCount = 1;

            string indoorCatName = this.ivIndoorInfo.ProductSubCatCode;
            if (CPPS.DlgStrings[EDialogStrings.INDOOR] != null)
            {
                indoorCatName = CPPS.DlgStrings[EDialogStrings.INDOOR];
            }
            SpecificPanel0 lIndoorPanel = new SpecificPanel0(indoorCatName, IconsLocation.GetIconsLocation + this.ivIndoorInfo.PictureName, "indoor", new SpecificPanel0.MyEventHandler(this.pictureBox_Click), new SpecificPanel0.MyEventHandler(this.textbox_Click));

            indoorCatName = this.ivOutdoorInfo.ProductSubCatCode;
            if (CPPS.DlgStrings[EDialogStrings.OUTDOOR] != null)
            {
                indoorCatName = CPPS.DlgStrings[EDialogStrings.OUTDOOR];
            }
            SpecificPanel1 lOutdoorPanel = new SpecificPanel1(indoorCatName, IconsLocation.GetIconsLocation + this.ivOutdoorInfo.PictureName, "outdoor", new SpecificPanel1.MyEventHandler(this.pictureBox_Click), new SpecificPanel1.MyEventHandler(this.textbox_Click));

            this.tableLayoutPanel1.Controls.Add(lIndoorPanel.GetPanel(), 0, 0);
            this.tableLayoutPanel1.Controls.Add(lOutdoorPanel.GetPanel(), 1, 0);
        }

        /// <summary>
        /// Used as a List.Find predicate, which receives only the element, so the key comes from
        /// the IDtoFind field.
        /// </summary>
        private bool FindProductSubCatCode(IconInformation icon)
        {/*Find the icon which has ProductSubCatCode of IDtoFind */
            return icon.ProductSubCatCode == this.IDtoFind;
        }
        /// <summary>
        /// Level 2 grid: one tile per sub-category code of the selected category, labelled with the
        /// translated name and named with the code so a click can store it in the selection.
        /// </summary>
        private void InitLuminaireCategoriesTableLayout()
        {
            this.ReadProductSubCatCodes(pps.FormDatabaseVisual.ivSelection.ProductCatCode);
            this.ivLlPath.Text = DisplayLblPath(ref this.ivLlPath);
            int controlCount = this.ivProductSubCatCodeList.Count;
            this.panel1.AutoScrollPosition = this.ivPosition;
            this.tableLayoutPanel1.Controls.Clear();
            // Rows = ((count - 1) / 6) + 1 with integer division: 13 codes give 3 rows and a
            // height of 3 × 138 = 414, while 0 codes give -1 / 6 = 0, so still one row.
            this.tableLayoutPanel1.Size = new Size(this.tableLayoutPanel1.Size.Width, (this.ivPanelSize / 3) * (((controlCount - 1) / 6) + 1));
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.RowCount = ((controlCount - 1) / 6) + 1;

            IconInformation lIcon;
            for (int lIndex = 0; lIndex < controlCount; lIndex++)
            {

                // IDtoFind is set before each Find because FindProductSubCatCode reads it.
                this.IDtoFind = this.ivProductSubCatCodeList[lIndex];
                IconInformation lFoundIcon;
                if (pps.FormDatabaseVisual.ivSelection.ProductCatCode == "IND")
                {
                    lFoundIcon = this.IndoorIconList.Find(new Predicate<IconInformation>(this.FindProductSubCatCode));
                }
                else
                {
                    lFoundIcon = this.OutdoorIconList.Find(new Predicate<IconInformation>(this.FindProductSubCatCode));
                }

                // A code with no icon of its own uses the entry whose code is empty as a default
                // picture, copied and relabelled with the real code; the icons file needs such an
                // entry in the matching list, otherwise lFoundIcon stays null here.
                if (lFoundIcon == null)
                {
                    this.IDtoFind = "";
                    if (pps.FormDatabaseVisual.ivSelection.ProductCatCode == "IND")
                    {
                        lFoundIcon = this.IndoorIconList.Find(new Predicate<IconInformation>(this.FindProductSubCatCode));
                    }
                    else
                    {
                        lFoundIcon = this.OutdoorIconList.Find(new Predicate<IconInformation>(this.FindProductSubCatCode));
                    }
                    lIcon = new IconInformation(lFoundIcon.ProductSubCatCode, lFoundIcon.PictureName);
                    lIcon.ProductSubCatCode = this.ivProductSubCatCodeList[lIndex];
                }
                else
                {
                    lIcon = new IconInformation(lFoundIcon.ProductSubCatCode, lFoundIcon.PictureName);
                }
                string lLuminaireCategory = "";
                TranslateProductSubCatCode(lIcon.ProductSubCatCode, out lLuminaireCategory);
                SpecificPanel lPanel = new SpecificPanel(lLuminaireCategory, IconsLocation.GetIconsLocation + lIcon.PictureName, lIcon.ProductSubCatCode, new SpecificPanel.MyEventHandler(this.pictureBox_Click), new SpecificPanel.MyEventHandler(this.textbox_Click));
                // Column is index mod 6 and row is index div 6, e.g. tile 7 goes to column 1, row
                // 1.
                this.tableLayoutPanel1.Controls.Add(lPanel.GetPanel(), lIndex % 6, lIndex / 6);
            }
        }

        /// <summary>
        /// Level 3 grid: one tile per family group from ReadFamilyCodes, sized like level 2, with
        /// the picture of the group's first family from the database.
        /// </summary>
        private void InitFamilyNamesTableLayout()
        {
            this.ReadFamilyCodes(pps.FormDatabaseVisual.ivSelection.ProductCatCode, pps.FormDatabaseVisual.ivSelection.ProductSubCatCode);
            this.ivLlPath.Text = DisplayLblPath(ref this.ivLlPath);
            int controlCount = this.ivFamilyGroupNames.Count;
            this.panel1.AutoScrollPosition = this.ivPosition;
            this.tableLayoutPanel1.Controls.Clear();
            this.tableLayoutPanel1.Size = new Size(this.tableLayoutPanel1.Size.Width, (this.ivPanelSize / 3) * (((controlCount - 1) / 6) + 1));
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.RowCount = ((controlCount - 1) / 6) + 1;

            for (int lIndex = 0; lIndex < controlCount; lIndex++)
            {
                string lFamilyCode = this.ivFamilyCodes[lIndex];
                string lPictureCode = this.GetPictureCode(lFamilyCode);
                string lTileText = this.ivFamilyGroupNames[lIndex];
                string lTileName = "demo";
                // A group of one shows the full family name and keeps the name "demo", so a click
                // opens that family; a larger group shows ">" plus the group key and uses that
                // text as its name, so a click opens the group on level 4.
                if (this.ivFamilyGroupCount[lIndex] == 1)
                {
                    lTileText = this.ivFamilyNames[lIndex];
                }
                else if (this.ivFamilyGroupCount[lIndex] > 1)
                {
                    lTileText = '>' + lTileText;
                    lTileName = lTileText;
                }
                // An empty picture code, including one returned after an error, selects the
                // no-image icon from the icons folder.
                if (lPictureCode == "")
                {
                    SpecificPanel lNoImagePanel = new SpecificPanel(lTileText, IconsLocation.GetIconsLocation + "noimageavailable.gif", lTileName, new SpecificPanel.MyEventHandler(this.pictureBox_Click), new SpecificPanel.MyEventHandler(this.textbox_Click));
                    this.tableLayoutPanel1.Controls.Add(lNoImagePanel.GetPanel(), lIndex % 6, lIndex / 6);
                }
                else
                {
                    // Pictures are requested at 107 × 72; a null bitmap from a failed read is
                    // still handed to the panel.
                    Bitmap lBitmap = this.GetPictureFromDatabase(lPictureCode, 0x6b, 0x48);
                    SpecificPanel lPicturePanel = new SpecificPanel(lTileText, lBitmap, lTileName, new SpecificPanel.MyEventHandler(this.pictureBox_Click), new SpecificPanel.MyEventHandler(this.textbox_Click));
                    this.tableLayoutPanel1.Controls.Add(lPicturePanel.GetPanel(), lIndex % 6, lIndex / 6);
                }
            }
        }

        /// <summary>
        /// Level 4 grid: the families of the selected group, each tile named "demo" so a click
        /// opens that family.
        /// </summary>
        private void InitFamilyNamesInGroupTableLayout()
        {
            this.ReadFamilyCodes(pps.FormDatabaseVisual.ivSelection.ProductCatCode, pps.FormDatabaseVisual.ivSelection.ProductSubCatCode, pps.FormDatabaseVisual.ivSelection.FamilyGroupName);
            this.ivLlPath.Text = DisplayLblPath(ref this.ivLlPath);
            int controlCount = this.ivFamilyGroupNames.Count;
            this.panel1.AutoScrollPosition = this.ivPosition;
            this.tableLayoutPanel1.Controls.Clear();
            this.tableLayoutPanel1.Size = new Size(this.tableLayoutPanel1.Size.Width, (this.ivPanelSize / 3) * (((controlCount - 1) / 6) + 1));
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.RowCount = ((controlCount - 1) / 6) + 1;

            for (int lIndex = 0; lIndex < controlCount; lIndex++)
            {
                string lFamilyCode = this.ivFamilyCodes[lIndex];
                string lPictureCode = this.GetPictureCode(lFamilyCode);
                string lTileText = this.ivFamilyGroupNames[lIndex];
                string lTileName = "demo";
                if (lPictureCode == "")
                {
                    SpecificPanel lNoImagePanel = new SpecificPanel(lTileText, IconsLocation.GetIconsLocation + "noimageavailable.gif", lTileName, new SpecificPanel.MyEventHandler(this.pictureBox_Click), new SpecificPanel.MyEventHandler(this.textbox_Click));
                    this.tableLayoutPanel1.Controls.Add(lNoImagePanel.GetPanel(), lIndex % 6, lIndex / 6);
                }
                else
                {
                    Bitmap lBitmap = this.GetPictureFromDatabase(lPictureCode, 0x6b, 0x48);
                    SpecificPanel lPicturePanel = new SpecificPanel(lTileText, lBitmap, lTileName, new SpecificPanel.MyEventHandler(this.pictureBox_Click), new SpecificPanel.MyEventHandler(this.textbox_Click));
                    this.tableLayoutPanel1.Controls.Add(lPicturePanel.GetPanel(), lIndex % 6, lIndex / 6);
                }
            }
        }

        /// <summary>
        /// Dispatches on the clicked tile's name: "indoor" or "outdoor" opens level 2 and saves the
        /// market group, a name containing "&gt;" opens a group on level 4, "demo" opens the family
        /// named by aSearch, and any other name is taken as a sub-category code for level 3.
        /// </summary>
        private void HandlePictureOrtextBoxClick(string aName, string aSearch)
        {
            if (aName == "indoor")
            {
                pps.FormDatabaseVisual.ivSelection.ProductCatCode = "IND";
                pps.FormDatabaseVisual.ivSelection.Level = 2;
                this.InitLuminaireCategoriesTableLayout();
                this.ivLastSettings.LastMarketGroup = "Indoor";
                this.ivLastSettings.SaveLastMarketGroup();
            }
            else if (aName == "outdoor")
            {
                pps.FormDatabaseVisual.ivSelection.ProductCatCode = "OUT";
                pps.FormDatabaseVisual.ivSelection.Level = 2;
                this.InitLuminaireCategoriesTableLayout();
                this.ivLastSettings.LastMarketGroup = "Outdoor";
                this.ivLastSettings.SaveLastMarketGroup();
            }
            else if (aName != "demo")
            {
                if (!aName.Contains(">"))
                {
                    pps.FormDatabaseVisual.ivSelection.ProductSubCatCode = aName;
                    // Clearing the group keeps DisplayLblPath from showing a group left over from
                    // an earlier choice.
                    pps.FormDatabaseVisual.ivSelection.FamilyGroupName = "";
                    pps.FormDatabaseVisual.ivSelection.Level = 3;
                    string lLuminaireCategory = "";
                    FormDatabaseVisual.TranslateProductSubCatCode(pps.FormDatabaseVisual.ivSelection.ProductSubCatCode, out lLuminaireCategory);
                    this.InitFamilyNamesTableLayout();
                }
                else
                {
                    pps.FormDatabaseVisual.ivSelection.FamilyGroupName = aName;
                    // Strips the leading ">" so the stored name is the uppercase group key that
                    // the three-argument ReadFamilyCodes compares against.
                    pps.FormDatabaseVisual.ivSelection.FamilyGroupName = pps.FormDatabaseVisual.ivSelection.FamilyGroupName.Remove(0, 1);
                    pps.FormDatabaseVisual.ivSelection.Level = 4;
                    this.InitFamilyNamesInGroupTableLayout();
                }
            }
            else
            {
                // aSearch holds the family name from the tile: the picture box Tag or the text box
                // Text. The level goes from 3 or 4 to 4 or 5, the parent is set to stage 1, the
                // first saved criterion to 1 and the other two to -1, and LoadForm opens the
                // family.
                string lFamilyName = aSearch;
                pps.FormDatabaseVisual.ivSelection.Level += 1;
                this.ivParent.ivStage = 1;
                pps.FormDatabaseVisual.ivSelection.FamilyName = aSearch;
                this.ivLastSettings.LastCriteria0 = 1;
                this.ivLastSettings.LastCriteria1 = -1;
                this.ivLastSettings.LastCriteria2 = -1;
                this.ivParent.LoadForm(false, lFamilyName);
            }
        }
        /// <summary>
        /// Picture clicks pass the control's Name as the action and its Tag as the family name.
        /// </summary>
        private void pictureBox_Click(object sender, EventArgs e)
        {
            this.HandlePictureOrtextBoxClick(((PictureBox)sender).Name, (string)((PictureBox)sender).Tag);
        }
        /// <summary>
        /// Text clicks pass the Name and the shown text; the casts rely on the sender being a
        /// PictureBox or TextBox respectively.
        /// </summary>
        private void textbox_Click(object sender, EventArgs e)
        {
            this.HandlePictureOrtextBoxClick(((TextBox)sender).Name, ((TextBox)sender).Text);
        }
        /// <summary>
        /// Link data is the segment index set by DisplayLblPath; clicking the segment of the
        /// current level (index = level - 1) does nothing. Index 0 resets to level 1, 1 returns to
        /// level 2 and 2 to level 3, clearing the selection parts below the target; other indices
        /// change nothing.
        /// </summary>
        private void ivLlPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string lLinkData = e.Link.LinkData as string;
            int lLinkIndex = int.Parse(lLinkData);
            if (pps.FormDatabaseVisual.ivSelection.Level == (lLinkIndex + 1))
            {
                return;
            }
            if (lLinkData == "0")
            {
                pps.FormDatabaseVisual.ivSelection.ProductCatCode = "";
                pps.FormDatabaseVisual.ivSelection.ProductSubCatCode = "";
                pps.FormDatabaseVisual.ivSelection.FamilyGroupName = "";
                pps.FormDatabaseVisual.ivSelection.Level = 1;
                this.InitIndoorOutDoorTableLayout();
            }
            else if (lLinkData == "1")
            {
                pps.FormDatabaseVisual.ivSelection.ProductSubCatCode = "";
                pps.FormDatabaseVisual.ivSelection.FamilyGroupName = "";
                pps.FormDatabaseVisual.ivSelection.Level = 2;
                this.InitLuminaireCategoriesTableLayout();
            }
            else if (lLinkData == "2")
            {
                pps.FormDatabaseVisual.ivSelection.FamilyGroupName = "";
                pps.FormDatabaseVisual.ivSelection.Level = 3;
                this.InitFamilyNamesTableLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the breadcrumb label above an auto-scrolling panel that holds the tile
        /// table. The table size and column and row counts set here are replaced by each grid
        /// method, and the breadcrumb's LinkClicked handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.ivLlPath = new LinkLabel();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Location = new System.Drawing.Point(26, 0x27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x340, 0x1c4);
            this.panel1.TabIndex = 12;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0x16, 0x19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(0x311, 0x174);
            this.tableLayoutPanel1.TabIndex = 0;
            this.ivLlPath.AutoSize = true;
            this.ivLlPath.Location = new System.Drawing.Point(0x13, 0x13);
            this.ivLlPath.Name = "ivLlPath";
            this.ivLlPath.Size = new Size(0x37, 13);
            this.ivLlPath.TabIndex = 15;
            this.ivLlPath.TabStop = true;
            this.ivLlPath.Text = "linkLabel1";
            this.ivLlPath.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ivLlPath_LinkClicked);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            base.Controls.Add(this.ivLlPath);
            base.Controls.Add(this.panel1);
            base.Name = "FormDatabaseVisual";
            base.Size = new Size(880, 0x225);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
