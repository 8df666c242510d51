/*
 * Multi-selection luminaire database dialog. The inherited criteria controls fix a database query,
 * and the rows it returns are held in ivSelectedLuminairesDB. The housing, distributor, NrXLamp
 * and preferred-colour controls are then built from that in-memory list rather than from new
 * queries. FillSelectedLuminaires picks one colour per family, applies the three list filters and
 * sets each entry's Selected flag, which the add, export and preview handlers read to decide which
 * luminaires they act on. ivFilterEventBusy is raised while lists are filled or inverted in code,
 * so their selection-change events do not refill the result list once per item. Where
 * communication failures are caught here, they are reported through the parent form when it is a
 * FormPPSMainTabs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using luminaire;
using pps.Exceptions;

namespace pps
{
    /// <summary>
    /// Selecting multiple luminaires(families) from database with user-defined criteria
    /// by specifying Market group ( Indoor / Outdoor ), Luminaire features, CIE-Floodbeam rating 
    /// number of Luminaire, minimum security level.
    /// </summary>
    public partial class FormDatabaseMulti : FormDatabaseCommon
    {
        /// <summary>
        /// Form which will call database filter form
        /// </summary>
        System.Windows.Forms.Form ivParentForm;
        /// <summary>
        /// Flag to indicate luminaire have been loaded 
        /// </summary>
        bool ivLuminaireLoaded;
        /// <summary>
        /// List of selected luminaires from database
        /// </summary>
        List<CSelectedLuminaire> ivSelectedLuminairesDB;
        /// <summary>
        /// Luminaire last read by the result-list selection handler, or null when nothing is shown
        /// or the read failed; it is handed to the datasheet forms.
        /// </summary>
        private luminaire.ILuminaire ivSelectedLuminaire;
        /// <summary>
        /// Static, so it is shared by every instance in the process: once the first Layout of the
        /// datasheet label has stored its position, later forms reuse that stored position instead
        /// of recording their own.
        /// </summary>
        private static bool ivSavePosition = true;
        /// <summary>
        /// Anchor for the datasheet label's right edge. The TextChanged handler places the label at
        /// X = ivPosition.X minus the measured text width, so with a stored X of 443 and a 70-pixel
        /// text the label starts at 373.
        /// </summary>
        private static System.Drawing.Point ivPosition;

        /// <summary>
        /// Dictionary containing list of luminaire family and the colour
        /// used for this family in the grid.
        /// </summary>
        IDictionary<string, string> ivLuminaireFamiliesColour;

        /// <summary>
        /// Constructor, initialise variables and components
        /// </summary>
        /// <param name="aLuminaireTypeSelector">assigned luminaire type selector control</param>
        /// <param name="aParentForm">caller</param>
        public FormDatabaseMulti(CLuminaireTypeSelector aLuminaireTypeSelector, Form aParentForm)
            : base(aParentForm)
        {
            // Kept so that SetMultiLanguageStrings can set the caller's title and so that
            // communication errors can be passed to it when it is a FormPPSMainTabs.
            ivParentForm = aParentForm;
            ivLuminaireTypeSelector = aLuminaireTypeSelector;

            // FormDatabaseCommon has already scaled its controls from the design font (8x16) to this
            // one, and InitializeComponent scales them all again: that first scale is taken back.
            SizeF lFont = CurrentAutoScaleDimensions;
            // Worked example: if the base controls were scaled to a font with dimensions 10x20,
            // this scales by 0.8 and 0.8, returning them to the 8x16 design size before
            // InitializeComponent applies its own scaling.
            Scale(new SizeF(8F / lFont.Width, 16F / lFont.Height));
            // Must follow the undo step, because InitializeComponent sets AutoScaleDimensions to
            // 8x16 and with it triggers the second scaling.
            InitializeComponent();
            Init(ivLuminaireTypeSelector.Location);
            ivLuminaireLoaded = false;
            // Starts empty, so any fill override that runs before the first query sees no entries
            // and produces empty lists.
            ivSelectedLuminairesDB = new List<CSelectedLuminaire>();
            // Cleared so that user changes in the three filter lists refill the result list from
            // the start.
            ivFilterEventBusy = false;

            // The checkbox is only ever enabled here, never disabled, so its designer or base
            // state stands when the caller does not ask for it.
            if (ivLuminaireTypeSelector.Caller.ShowSendModelM3DCheckbox)
            {
                ivCbSendModelM3D.Enabled = true;
            }
        }

        /// <summary>
        /// Set multiple languages string to the controls
        /// </summary>
        protected override void SetMultiLanguageStrings()
        {
            // The base runs first so its controls are translated before the controls of this form.
            // Each string below replaces the designer text only when a translation exists;
            // otherwise the English default stays.
            base.SetMultiLanguageStrings();

            // The same translated text is used for all three invert buttons.
            if (CPPS.DlgStrings[CLiterals.STR_1_PB_INVERT] != null)
            {
                ivPbInvertFilter.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_INVERT];
                ivPbInvertFilter2.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_INVERT];
                ivPbInvertFilter3.Text = CPPS.DlgStrings[CLiterals.STR_1_PB_INVERT];
            }

            if (CPPS.DlgStrings[CLiterals.STR_1_ST_PREFERRED_COLOUR] != null)
            {
                ivLblPreferredColour.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_PREFERRED_COLOUR];
            }
            // The designer caption is kept first, so that the "count + text" caption built later
            // still has a suffix when no translation is found.
            ivSelectedLuminairesText = ivGrpSelectedLuminaires.Text;
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_SELECTED_LUMINAIRES] != null)
            {
                ivGrpSelectedLuminaires.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SELECTED_LUMINAIRES];
                ivSelectedLuminairesText = CPPS.DlgStrings[CLiterals.STR_1_ST_SELECTED_LUMINAIRES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_1_GB_TECHSPEC] != null)
            {
                ivGrpTechSpec.Text = CPPS.DlgStrings[CLiterals.STR_1_GB_TECHSPEC];
            }    
            // Belongs to the technical specification groupbox
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_LOR] != null)
            {
                ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_LOR];
                // The value labels are cleared only together with a translated caption; when no
                // translation exists, the value stays as it is.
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
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS] != null)
            {
                ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
                ivLblDimensionsValue.Text = "";
            }
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_CATALOG] != null)
                ivLblCatalog.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_CATALOG];

            // Set unconditionally, so the label's TextChanged handler runs at least once here and
            // re-anchors the label from its designer text "^" to the real caption.
            ivLblDatasheet.Text = "Datasheet";
            if (CPPS.DlgStrings[CLiterals.STR_1_ST_DATASHEET] != null)
                ivLblDatasheet.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DATASHEET];

            // The caller's title becomes "<selection title> - <database description>", with an
            // English title when no translation exists.
            if (ivParentForm != null)
            {
                if (CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_SELECTION] != null)
                    ivParentForm.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_LUMINAIRE_SELECTION] + " - " + CPPS.DescriptionInfoFromDatabaseFile(ivLuminaireTypeSelector);
                else
                    ivParentForm.Text = "Luminaire Selection - " + CPPS.DescriptionInfoFromDatabaseFile(ivLuminaireTypeSelector);
            }
        }

        protected override void FillLBPreferredColour()
        {
            // "---" stands for "no preferred colour". It remains the result unless at least two
            // entries end up in the combo box and one of them gets selected below.
            ivPreferredColour = "---";
            int i, n;

            n = ivSelectedLuminairesDB.Count;

            // Distinct colours of the queried luminaires, collected in first-seen order before
            // sorting.
            ArrayList colours = new ArrayList();

            for (i = 0; i < n; i++)
            {
                string colour = ivSelectedLuminairesDB[i].Colour;
                if (!colours.Contains(colour))
                    colours.Add(colour);
            }

            // When every luminaire has the colour "-", a second entry "- " plus the translated
            // sort text is added. This gives the combo box two items, so the colour-sorted NrXLamp
            // ordering can be chosen. Example: {"-"} becomes {"-", "- <sort text>"}.
            if ((colours.Count == 1) && ((string)colours[0] == "-"))
                colours.Add("- " + CPPS.DlgStrings[CLiterals.STR_1_ST_SORT_BY_COLOUR]);

            colours.Sort();

            ivDbPreferredColour.BeginUpdate();
            ivDbPreferredColour.Items.Clear();

            // The combo box is disabled when there are no colours or when the only colour is
            // "N/A", compared case-insensitively.
            if (colours.Count == 0)
                ivDbPreferredColour.Enabled = false;
            else if (colours.Count == 1 && ((string)colours[0]).ToUpper() == "N/A")
                ivDbPreferredColour.Enabled = false;
            else
            {
                ivDbPreferredColour.Enabled = true;
                n = colours.Count;

                for (i = 0; i < n; i++)
                {
                    // "N/A" entries are left out of the combo box, so {"830", "N/A"} yields a
                    // single item and therefore no selection below.
                    if (((string)colours[i]).ToUpper() != "N/A")
                        ivDbPreferredColour.Items.Add(colours[i]);
                }

                // A selection is made only when there is a real choice. After Items.Clear the
                // selected index is -1, so if no match is found the as-cast sets ivPreferredColour
                // to null.
                if (ivDbPreferredColour.Items.Count > 1)
                {
                    // The selector's preferred colour is tried first as an exact item.
                    int index = ivDbPreferredColour.Items.IndexOf(ivLuminaireTypeSelector.PreferredColour);
                    if (index >= 0)
                        ivDbPreferredColour.SelectedIndex = index;
                    else
                    {
                        // Without an exact match, 840 falls back to 830 and 830 falls back to 840.
                        // Any other preferred colour gets no fallback.
                        if (ivLuminaireTypeSelector.PreferredColour.CompareTo("840") == 0)
                            index = ivDbPreferredColour.Items.IndexOf("830");
                        else if (ivLuminaireTypeSelector.PreferredColour.CompareTo("830") == 0)
                            index = ivDbPreferredColour.Items.IndexOf("840");

                        if (index >= 0)
                            ivDbPreferredColour.SelectedIndex = index;
                    }

                    ivPreferredColour = ivDbPreferredColour.SelectedItem as string;
                }
            }

            // BeginUpdate and EndUpdate bracket the rebuild so the combo box redraws once.
            ivDbPreferredColour.EndUpdate();
        }

        /// <summary>
        /// Fill listbox housing by using DbConnection instance
        /// </summary>
        /// <param name="aCriteria">Selection criteria with data table and value</param>
        /// <param name="aHousing">Filter by driver code</param>
        /// <param name="aDistributor">Distributor</param>
        /// <param name="aNrXLamps">NrXLamps</param>
        protected override void FillLBHousing(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
        {
            // The criteria and filter arguments are not used here: the housings come from the
            // in-memory query result, in first-seen order, without duplicates.
            ArrayList housings = new ArrayList();

            int count = ivSelectedLuminairesDB.Count;
            for (int i = 0; i < count; i++)
            {
                if (!housings.Contains(ivSelectedLuminairesDB[i].Housing))
                    housings.Add(ivSelectedLuminairesDB[i].Housing);
            }

            // While the flag is set, ivFilter_SelectedIndexChanged ignores the SetSelected calls
            // below, which would otherwise rebuild the result list once per item.
            ivFilterEventBusy = true;

            ivLbHousing.BeginUpdate();
            ivLbHousing.Items.Clear();

            count = housings.Count;
            for (int i = 0; i < count; i++)
            {
                ivLbHousing.Items.Add(housings[i]);
            }

            count = ivLbHousing.Items.Count;
            for (int i = 0; i < count; i++)
            {
                // Every housing starts selected, so right after filling, this filter lets all
                // luminaires through.
                ivLbHousing.SetSelected(i, true);
            }

            ivLbHousing.EndUpdate();

            ivFilterEventBusy = false;
        }

        /// <summary>
        /// Fill listbox distributor using DbConnection object
        /// </summary>
        /// <param name="aCriteria">Selection criteria with data table and value</param>
        /// <param name="aHousing">Filter by driver code</param>
        /// <param name="aNrXLamps">NrXLamps</param>
        protected override void FillLBDistributor(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
        {
            ArrayList distributors = new ArrayList();

            int count = ivSelectedLuminairesDB.Count;
            for (int i = 0; i < count; i++)
            {
                string dist = ivSelectedLuminairesDB[i].Distributor;
                // An empty distributor is shown as "---";
                // PassThroughByHousingDistributorNrXLampsFilter maps "---" back to the empty
                // string when matching.
                if (dist == "")
                    dist = "---";
                if (!distributors.Contains(dist))
                    distributors.Add(dist);
            }

            ivFilterEventBusy = true;

            ivLbDistributor.BeginUpdate();
            ivLbDistributor.Items.Clear();

            count = distributors.Count;
            for (int i = 0; i < count; i++)
            {
                ivLbDistributor.Items.Add(distributors[i]);
            }

            count = ivLbDistributor.Items.Count;
            for (int i = 0; i < count; i++)
            {
                // All distributors start selected, as with the housings.
                ivLbDistributor.SetSelected(i, true);
            }


            ivLbDistributor.EndUpdate();

            ivFilterEventBusy = false;
        }

        /// <summary>
        /// Fill listbox NrXLamps by using DbConnection object
        /// </summary>
        /// <param name="aCriteria">Selection criteria with data table and value</param>
        /// <param name="aHousing">Filter by driver code</param>
        /// <param name="aDistributor">Distributor</param>
        /// <param name="aNrXLamps">NrXLamps</param>
        protected override void FillLBNrXLamps(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps)
        {
            // The arguments are dropped; the list comes from ivSelectedLuminairesDB. The
            // preferred-colour handler calls FillLBNrXLamps2 directly because it has no criteria
            // to pass.
            FillLBNrXLamps2();
        }


        protected void FillLBNrXLamps2()
        {
            // Distinct NrXLamp strings of all queried luminaires, in first-seen order until the
            // optional custom sort.
            List<string> nrXLamps = new List<string>();

            int count = ivSelectedLuminairesDB.Count;

            for (int i = 0; i < count; i++)
            {
                if (!nrXLamps.Contains(ivSelectedLuminairesDB[i].NrXLamp()))
                    nrXLamps.Add(ivSelectedLuminairesDB[i].NrXLamp());
            }

            // The sort entry's text is built the same way as in FillLBPreferredColour, so the
            // comparison only matches when that extra entry is the current selection.
            if ((string)ivDbPreferredColour.SelectedItem == "- " + CPPS.DlgStrings[CLiterals.STR_1_ST_SORT_BY_COLOUR])
            {
                // Used only when the "- " + DlgStrings[CLiterals.STR_1_ST_SORT_BY_COLOUR] colour entry is chosen. An entry whose
                // last '/' is followed by exactly three digits that end the string sorts by those
                // digits in descending order, so "2xLED/840" comes before "2xLED/830". Entries
                // with equal digits go to CompareSpecialForLed, and other pairs compare as plain
                // strings.
                nrXLamps.Sort(delegate(string f1, string f2)
                {
                    // digit1 to digit3 record whether the three characters after f1's last slash
                    // are digits; digit4 to digit6 do the same for f2. They stay false when the
                    // slash test fails.
                    bool digit1 = false;
                    bool digit2 = false;
                    bool digit3 = false;
                    bool digit4 = false;
                    bool digit5 = false;
                    bool digit6 = false;

                    // LastIndexOf gives -1 when there is no slash. A three-character string
                    // without a slash therefore also passes the test below, because -1 equals 3 -
                    // 4, and its own three characters are then checked.
                    int indexOfSlash1 = f1.LastIndexOf("/");
                    int lengthF1 = f1.Length;
                    int indexOfSlash2 = f2.LastIndexOf("/");
                    int lengthF2 = f2.Length;

                    // The slash must be fourth from the end and not at index 0. "2xLED/840" has
                    // length 9 and its slash at 5 = 9 - 4, so it passes; "/840" is rejected by the
                    // index-0 check.
                    if (indexOfSlash1 != 0 && indexOfSlash1 == (lengthF1 - 4))
                    {
                        digit1 = Char.IsDigit(f1[indexOfSlash1 + 1]);
                        digit2 = Char.IsDigit(f1[indexOfSlash1 + 2]);
                        digit3 = Char.IsDigit(f1[indexOfSlash1 + 3]);
                    }

                    if (indexOfSlash2 != 0 && indexOfSlash2 == (lengthF2 - 4))
                    {
                        digit4 = Char.IsDigit(f2[indexOfSlash2 + 1]);
                        digit5 = Char.IsDigit(f2[indexOfSlash2 + 2]);
                        digit6 = Char.IsDigit(f2[indexOfSlash2 + 3]);
                    }

                    if (indexOfSlash1 != 0 && indexOfSlash1 == (lengthF1 - 4))
                    {
                        if (digit1)
                        {
                            if (digit2)
                            {
                                if (digit3)
                                {
                                    if (indexOfSlash2 != 0 && indexOfSlash2 == (lengthF2 - 4))
                                    {
                                        if (digit4)
                                        {
                                            if (digit5)
                                            {
                                                if (digit6)
                                                {
                                                    // Both strings end in three digits. Example:
                                                    // "LED5/930" and "LED5/827" give "930" and "827";
                                                    // CompareTo returns positive, the negation makes it
                                                    // negative, and "930" sorts first.
                                                    string xampNr1 = f1.Substring(indexOfSlash1 + 1, 3);
                                                    string xampNr2 = f2.Substring(indexOfSlash2 + 1, 3);

                                                    // When the three digits are equal, for example two
                                                    // "/840" entries, the order comes from the LED rules
                                                    // in CompareSpecialForLed.
                                                    if (xampNr1.CompareTo(xampNr2) == 0)
                                                        return CompareSpecialForLed(f1, f2);
                                                    else
                                                        return (-1) * xampNr1.CompareTo(xampNr2);
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Any pair in which either string lacks the three-digit suffix is ordered by
                    // culture-sensitive string comparison.
                    return f1.CompareTo(f2);
                });


                // Sorted is switched off so the ListBox keeps the custom order; in the other case
                // the ListBox sorts its items alphabetically itself.
                ivLbNrXLamps.Sorted = false;
            }
            else
                ivLbNrXLamps.Sorted = true;

            // As in the other fill methods, the flag keeps the SetSelected calls from triggering a
            // refill for each item.
            ivFilterEventBusy = true;

            ivLbNrXLamps.BeginUpdate();
            ivLbNrXLamps.Items.Clear();

            count = nrXLamps.Count;
            for (int i = 0; i < count; i++)
            {
                ivLbNrXLamps.Items.Add(nrXLamps[i]);
            }

            count = ivLbNrXLamps.Items.Count;
            for (int i = 0; i < count; i++)
            {
                // All NrXLamp items start selected. This also resets any earlier user selection in
                // this list every time it is rebuilt.
                ivLbNrXLamps.SetSelected(i, true);
            }

            ivLbNrXLamps.EndUpdate();

            ivFilterEventBusy = false;
        }

        private int GetLedNumber(string aF)
        {
            // The character right after "LED" is taken as the first digit without being checked.
            // The count of following digits decides the length, up to three. Example: "LED12-x"
            // gives [4]='2' and [5]='-', so Substring(3, 2) = "12" and the result is 12;
            // "LED5/840" gives length 1 and the result 5.
            int ledStart = aF.IndexOf("LED");
            int digitLength = 1;
            if (Char.IsDigit(aF[ledStart + 4]))
            {
                digitLength = 2;
                if (Char.IsDigit(aF[ledStart + 5]))
                    digitLength = 3;
            }

            int ledNumber = 0;
            try
            {
                // Any exception from the substring or the parse yields 0. For example, "LED-HB"
                // would read "-" and fail to parse.
                ledNumber = int.Parse(aF.Substring(ledStart + 3, digitLength));
            }
            catch (Exception)
            {
                ledNumber = 0;
            }

            return ledNumber;
        }

        private int CompareSpecialForLed(string aF1, string aF2)
        {
            // Entries containing "LED-HB" sort before all other entries and among themselves by
            // string. This test has to come before the plain "LED" test, because "LED-HB" also
            // contains "LED".
            if (aF1.Contains("LED-HB") && aF2.Contains("LED-HB"))
                return aF1.CompareTo(aF2);
            else if (aF1.Contains("LED-HB"))
                return -1;
            else if (aF2.Contains("LED-HB"))
                return 1;
            else if (aF1.Contains("LED") && aF2.Contains("LED"))
            {
                // Two plain LED entries are ordered by their numbers in ascending order:
                // "LED5/840" comes before "LED12/840" because 5 < 12. Equal numbers return 0 even
                // when the strings differ.
                int led1 = GetLedNumber(aF1);
                int led2 = GetLedNumber(aF2);

                if (led1 == led2)
                    return 0;
                else if (led1 < led2)
                    return -1;
                else
                    return 1;
            }
            else
                return aF1.CompareTo(aF2);
        }

        /// <summary>
        /// Fill the variable, SelectedLuminairesDB(available as an interface added for optimized  datastructure) containing the list of all luminaires family
        /// that satisfies the selection criteria.
        /// </summary>
        /// <param name="aCount">number of luminaires satisfying the selection criteria</param>
        /// <param name="aCriteria">Selection criteria with data table and value</param>
        protected override void FillSelectedLuminairesDatabase(int aCount, CDbCriteria[] aCriteria)
        {
            string colour = null;
            string family = null;
            string Housing = null;
            string optic = null;
            string lamp = null;
            string gear = null;
            int securityLevel = 0;
            string refProductName = null;

            //3.14 List clean
            ivSelectedLuminairesDB.Clear();

            // InMaxCountRange is a base-class member. When it fails, no query is run.
            if (!InMaxCountRange(aCount))
            {
                return;
            }

            try
            {
                // One query returns all matching rows for the current market group, language,
                // region code and the CLO and non-CLO flags. Each row becomes one
                // CSelectedLuminaire.
                List<SelectedLuminaire> selectedLuminaires = DatabaseData.DbConnection().SelectedLuminaires(aCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, CUtils.ConvertRegionToRegionCode(ivRegion), ivCLO, ivNonCLO);

                foreach (SelectedLuminaire sl in selectedLuminaires)
                {
                    family = sl.FamilyName;
                    securityLevel = sl.SecurityLevel;
                    Housing = sl.HousingName;
                    optic = sl.OpticName;
                    int nrOfLamps = sl.NrOfLamps;
                    lamp = sl.LampName;
                    gear = sl.GearCode;
                    refProductName = sl.PhmProductName;
                    colour = sl.Colour;

                    // When the database gives no product name, a reference name is generated from
                    // the row's parts. The ClientRefNameWithFamily setting of the caller decides
                    // whether the family is part of it.
                    string lRefProductName = refProductName;
                    if (lRefProductName == "")
                    {
                        luminaire.ILuminaireFactory lumFactory = new luminaire.CLuminaireFactory();
                        lRefProductName = lumFactory.CreateLuminaireReferenceName(family, Housing, nrOfLamps, lamp, colour, gear, optic, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily);
                    }
                    CSelectedLuminaire cSelectedLuminaire = new CSelectedLuminaire(family,
                                                                                   Housing,
                                                                                   optic,
                                                                                   nrOfLamps,
                                                                                   lamp,
                                                                                   colour,
                                                                                   gear,
                                                                                   lRefProductName,
                                                                                   securityLevel);


                    // Rows whose lamp fails the base-class Include test are dropped, so the counts
                    // in the lists can be lower than aCount.
                    if (Include(lamp))
                        ivSelectedLuminairesDB.Add(cSelectedLuminaire);
                }
            }
            catch (CCommunicationException e)
            {
                // Communication failures propagate to the caller. Other exceptions are not caught
                // here.
                throw e;
            }
        }

        /// <summary>
        /// All three filters have to pass. A filter with an empty list passes everything. Otherwise
        /// the luminaire passes only if an item equal to its value is selected, so a value missing
        /// from the list fails.
        /// </summary>
        private bool PassThroughByHousingDistributorNrXLampsFilter(CSelectedLuminaire aSelectedLuminaires)
        {
            bool pass = false;

            bool hOK = false;
            if (ivLbHousing.Items.Count == 0)
                hOK = true;
            else
            {
                int iCount = ivLbHousing.Items.Count;
                for (int i = 0; i < iCount; i++)
                {
                    if (aSelectedLuminaires.Housing == (string)ivLbHousing.Items[i])
                        if (ivLbHousing.GetSelected(i))
                            hOK = true;
                }
            }


            bool dOK = false;
            if (ivLbDistributor.Items.Count == 0)
                dOK = true;
            else
            {
                int iCount = ivLbDistributor.Items.Count;
                for (int i = 0; i < iCount; i++)
                {
                    string distInList = (string)ivLbDistributor.Items[i];
                    // The list shows "---" for an empty distributor, so it is mapped back before
                    // comparing with the luminaire's empty string.
                    if (distInList == "---")     // In the list represents empty distributor
                        distInList = "";

                    if (aSelectedLuminaires.Distributor == distInList)
                        if (ivLbDistributor.GetSelected(i))
                            dOK = true;
                }
            }

            bool xOK = false;
            if (ivLbNrXLamps.Items.Count == 0)
                xOK = true;
            else
            {
                int iCount = ivLbNrXLamps.Items.Count;
                for (int i = 0; i < iCount; i++)
                {
                    if (aSelectedLuminaires.NrXLamp() == (string)ivLbNrXLamps.Items[i])
                        if (ivLbNrXLamps.GetSelected(i))
                            xOK = true;
                }
            }

            // Example: housing selected, distributor selected, NrXLamp item unselected gives xOK
            // false, so the luminaire is excluded.
            pass = ((hOK == true) && (dOK == true) && (xOK == true));

            return pass;
        }

        /// <summary>
        /// Maps each family key to the colour of the first row the colour-ordered query returns for
        /// it. The query uses the stored ivSelectedDbCriteria and does not apply Include or the
        /// list filters. Exceptions are left to the caller.
        /// </summary>
        private IDictionary<string, string> GetSelectedLuminaireFamiliesWithFirstColour()
        {
            string colour = null;
            string family = null;
            string Housing = null;
            string optic = null;
            string lamp = null;
            string gear = null;
            int securityLevel = 0;
            int RealNrOfLamps = 0;
            string refProductName = null;

            IDictionary<string, string> luminaireFamiliesColour = new Dictionary<string, string>();

            List<SelectedLuminaire> selectedLuminaires = DatabaseData.DbConnection().SelectedLuminairesWithFirstColour(ivSelectedDbCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, CUtils.ConvertRegionToRegionCode(ivRegion), ivCLO, ivNonCLO);

            foreach (SelectedLuminaire sl in selectedLuminaires)
            {
                family = sl.FamilyName;
                securityLevel = sl.SecurityLevel;
                Housing = sl.HousingName;
                optic = sl.OpticName;
                RealNrOfLamps = sl.NrOfLamps;
                lamp = sl.LampName;
                gear = sl.GearCode;
                refProductName = sl.PhmProductName;
                colour = sl.Colour;

                string lRefProductName = refProductName;
                if (lRefProductName == "")
                {
                    luminaire.ILuminaireFactory lumFactory = new luminaire.CLuminaireFactory();
                    lRefProductName = lumFactory.CreateLuminaireReferenceName(family, Housing, RealNrOfLamps, lamp, colour, gear, optic, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily);
                }
                // The CSelectedLuminaire is built only to get its Family() key, so the keys match
                // those that FillSelectedLuminaires looks up.
                CSelectedLuminaire cSelectedLuminaire = new CSelectedLuminaire(family,
                                                                               Housing,
                                                                               optic,
                                                                               RealNrOfLamps,
                                                                               lamp,
                                                                               colour,
                                                                               gear,
                                                                               lRefProductName,
                                                                               securityLevel);

                string fam = cSelectedLuminaire.Family();
                // Later rows of a family already in the map do not change its colour.
                if (!luminaireFamiliesColour.ContainsKey(fam))
                {
                    luminaireFamiliesColour.Add(fam, colour);
                }
            }

            return luminaireFamiliesColour;
        }

        /// <summary>
        /// Maps each family that has at least one row with exactly aPreferredColour to that colour.
        /// Families without such a row are absent from the result, so the first-colour choice stays
        /// for them.
        /// </summary>
        public IDictionary<string, string> GetSelectedLuminaireFamiliesWithPreferredColour(string aPreferredColour)
        {
            IDictionary<string, string> luminaireFamiliesColour = new Dictionary<string, string>();

            string colour = null;
            string family = null;
            string Housing = null;
            string optic = null;
            string lamp = null;
            string gear = null;
            int securityLevel = 0;
            int RealNrOfLamps = 0;
            string refProductName = null;

            List<SelectedLuminaire> selectedLuminaires = DatabaseData.DbConnection().SelectedLuminairesWithPreferredColour(ivSelectedDbCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, CUtils.ConvertRegionToRegionCode(ivRegion), ivCLO, ivNonCLO);

            foreach (SelectedLuminaire sl in selectedLuminaires)
            {
                family = sl.FamilyName;
                securityLevel = sl.SecurityLevel;
                Housing = sl.HousingName;
                optic = sl.OpticName;
                RealNrOfLamps = sl.NrOfLamps;
                lamp = sl.LampName;
                gear = sl.GearCode;
                refProductName = sl.PhmProductName;
                colour = sl.Colour;

                // Rows in other colours are skipped before any object is built.
                if (colour == aPreferredColour)
                {
                    string lRefProductName = refProductName;
                    if (lRefProductName == "")
                    {
                        luminaire.ILuminaireFactory lumFactory = new luminaire.CLuminaireFactory();
                        lRefProductName = lumFactory.CreateLuminaireReferenceName(family, Housing, RealNrOfLamps, lamp, colour, gear, optic, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily);
                    }
                    CSelectedLuminaire cSelectedLuminaire = new CSelectedLuminaire(family,
                                                                                   Housing,
                                                                                   optic,
                                                                                   RealNrOfLamps,
                                                                                   lamp,
                                                                                   colour,
                                                                                   gear,
                                                                                   lRefProductName,
                                                                                   securityLevel);

                    string fam = cSelectedLuminaire.Family();
                    if (!luminaireFamiliesColour.ContainsKey(fam))
                    {
                        luminaireFamiliesColour.Add(fam, colour);
                    }
                }
            }

            return luminaireFamiliesColour;
        }

        /// <summary>
        /// Fill listbox with the reference names of the selected luminaires from database
        /// </summary>
        /// <param name="aPreferredColour">Preferred colour setting</param>
        protected override void FillSelectedLuminaires(string aPreferredColour, bool aCollectLuminaireFamiliesColour)
        {
            // FillSelectedLuminaires runs in two stages. When aCollectLuminaireFamiliesColour is
            // set, it first rebuilds the colour chosen per family; it then rebuilds the result
            // list using the current filter selections.
            Cursor.Current = Cursors.WaitCursor;

            // The smallest security level among flagged entries is tracked here.
            int maxSecurityLevelSelected = Int32.MaxValue;

            if (aCollectLuminaireFamiliesColour)
            {
                // A fresh empty map is set before the query. If a communication failure follows,
                // no family is in the map, no entry passes the colour test, and the list shows 0.
                ivLuminaireFamiliesColour = new Dictionary<string, string>();

                try
                {
                    ivLuminaireFamiliesColour = GetSelectedLuminaireFamiliesWithFirstColour();

                    if (aPreferredColour != "---")
                    {
                        // The added sort entry stands for the stored colour "-".
                        if (aPreferredColour == "- " + CPPS.DlgStrings[CLiterals.STR_1_ST_SORT_BY_COLOUR])
                            aPreferredColour = "-";

                        IDictionary<string, string> preferredLuminaireFamiliesColour;
                        preferredLuminaireFamiliesColour = GetSelectedLuminaireFamiliesWithPreferredColour(aPreferredColour);

                        // Families with a row in the preferred colour use it instead of their
                        // first colour. Example: family A with 830 and 840 rows and preferred 840
                        // gets 840, while family B with only 830 rows keeps 830.
                        foreach (string fam in preferredLuminaireFamiliesColour.Keys)
                        {
                            if (ivLuminaireFamiliesColour.ContainsKey(fam))
                                ivLuminaireFamiliesColour[fam] = preferredLuminaireFamiliesColour[fam];
                        }
                    }
                }
                catch (CCommunicationException)
                {
                    FormPPSMainTabs mf = ivParentForm as FormPPSMainTabs;
                    if (mf != null)
                        mf.PressCommunicationPicture();
                }
            }

            List<string> selectedLuminaires = new List<string>();

            for (int i = 0; i < ivSelectedLuminairesDB.Count; i++)
            {
                // Every Selected flag is reset first, so only entries that pass both the list
                // filters and the family colour test end up flagged. The add, export and preview
                // code read these flags.
                ivSelectedLuminairesDB[i].Selected = false;
                if (PassThroughByHousingDistributorNrXLampsFilter(ivSelectedLuminairesDB[i]))
                {
                    string fam = ivSelectedLuminairesDB[i].Family();
                    string preferredColour = ivSelectedLuminairesDB[i].Colour;

                    // An entry is used only when its colour equals the colour chosen for its
                    // family.
                    if (ivLuminaireFamiliesColour.ContainsKey(fam) && ivLuminaireFamiliesColour[fam] == preferredColour)
                    {
                        string refProductName = ivSelectedLuminairesDB[i].ReferenceName;

                        // Several entries can share a reference name; the name is listed once, but
                        // every matching entry is flagged.
                        if (!selectedLuminaires.Contains(refProductName))
                            selectedLuminaires.Add(refProductName);

                        ivSelectedLuminairesDB[i].Selected = true;

                        if (ivSelectedLuminairesDB[i].SecurityLevel < maxSecurityLevelSelected)
                            maxSecurityLevelSelected = ivSelectedLuminairesDB[i].SecurityLevel;
                    }
                }
            }

            ivLbSelectedLuminaires.BeginUpdate();
            ivLbSelectedLuminaires.Items.Clear();
            ivLbSelectedLuminaires.Items.AddRange(selectedLuminaires.ToArray());
            ivLbSelectedLuminaires.EndUpdate();

            // Caption example: 12 names and the text "Selected luminaire(s)" give "12 Selected
            // luminaire(s)".
            string s = string.Format("{0} {1}", ivLbSelectedLuminaires.Items.Count, ivSelectedLuminairesText);
            ivGrpSelectedLuminaires.Text = s;

            // The result list was rebuilt without a selection, so the technical specification
            // panel is cleared.
            DisableLamp();

            // Add, Export and "as point" are enabled only when at least one name is listed.
            // ivLuminaireLoaded follows the same state and controls whether
            // AddLuminairesToTypeSelector copies anything.
            if (ivLbSelectedLuminaires.Items.Count != 0)
            {
                ivPbAdd.Enabled = true;
                ivPbExport.Enabled = true;
                ivCbLuminaireAsPoint.Enabled = true;
                ivLuminaireLoaded = true;
            }
            else
            {
                ivPbAdd.Enabled = false;
                ivPbExport.Enabled = false;
                ivCbLuminaireAsPoint.Enabled = false;
                ivLuminaireLoaded = false;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Get the total number of luminaires satisfiying the selection criteria by using DbConnection object
        /// </summary>
        /// <param name="aCriteria">Selection criteria with data table and value</param>
        /// <returns>Number of luminaires, satistying selection criteria</returns>
        protected override int SelectionCount(CDbCriteria[] aCriteria)
        {
            // -1 is returned whenever the count query throws.
            int count = -1;
            try
            {
                count = DatabaseData.DbConnection().Count(aCriteria, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivCLO, ivNonCLO);
            }
            catch (CCommunicationException)
            {
                FormPPSMainTabs mf = ivParentForm as FormPPSMainTabs;
                if (mf != null)
                    mf.PressCommunicationPicture();
            }
            catch (Exception e)
            {
                // Non-communication errors are wrapped in a database error built from the
                // localized count-error text and shown to the user.
                CDatabaseException de = new CDatabaseException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_SELECT_COUNT_ERROR], e);
                de.ShowException();
            }
            return count;
        }

        /// <summary>
        /// Add luminaire or point with button click event
        /// </summary>
        /// <param name="sender">object that fired the event</param>
        /// <param name="e">status of the event</param>
        private void Add_Click(object sender, EventArgs e)
        {
            // The loop walks the whole query result and adds only the flagged entries. The
            // progress bar's maximum is the number of listed reference names.
            int selectedLuminairesCount = ivSelectedLuminairesDB.Count;

            ivPBarAddLum.Maximum = ivLbSelectedLuminaires.Items.Count;
            ivPBarAddLum.Value = 0;
            ivPBarAddLum.Visible = true;

            Cursor.Current = Cursors.WaitCursor;

            bool ok = true;
            bool kill = false;
            for (int i = 0; i < selectedLuminairesCount; i++)
            {
                ivPBarAddLum.Increment(1);
                if (ivSelectedLuminairesDB[i].Selected)
                {
                    // ok becomes false as soon as any add returns false.
                    bool addOk = AddLuminaire(ivSelectedDbCriteria, ivSelectedLuminairesDB[i], out kill);
                    ok = ok && addOk;
                }

                // kill is set only by a communication failure, which stops the remaining adds.
                if (kill)
                    break;      // From for-loop
            }

            Cursor.Current = Cursors.Default;

            ivPBarAddLum.Visible = false;

            // The duplication error is shown when an add was refused without a communication stop.
            // AddLuminaire also returns false after read or photometric errors, which have already
            // shown their own dialog.
            if (ok == false && kill == false)
            {
                CPPSException pe = new CPPSException(CPPS.ErrStrings[CErrors.ERR_3_MULTI_LUMINAIRE_DUPLICATION_ERROR]);
                pe.ShowException();
            }
        }

        long GetModelM3DFileSize(luminaire.ILuminaire aLuminaire)
        {
            // The result is 0 when there is no luminaire, no model code, no configured model
            // folder, an unrecognised folder name, or no file found.
            long ret = 0;
            if (aLuminaire != null)
            {
                bool m3dExist = aLuminaire.HousingOptic.Model3DCode != "";

                if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("") != 0)
                {
                    bool fileExists = false;

                    if (m3dExist)
                    {
                        string dbDir = "";

                        // The database directory is ivDatabaseLocation up to its last separator,
                        // for example "C:\db\x.db" gives "C:\db\".
                        dbDir = ivDatabaseLocation.Substring(0, ivDatabaseLocation.LastIndexOfAny(new char[] { '\\', '/' })) + "\\";

                        if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelM3D") == 0)
                        {
                            // For this folder name, the .m4d file is preferred, and .m3d is
                            // checked only when no .m4d exists.
                            fileExists = DatabaseData.DbConnection().FileExists(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m4d");
                            if (!fileExists)
                            {
                                fileExists = DatabaseData.DbConnection().FileExists(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m3d");
                                if (fileExists)
                                {
                                    ret = DatabaseData.DbConnection().FileSize(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m3d");
                                }
                            }
                            else
                                ret = DatabaseData.DbConnection().FileSize(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".m4d");

                        }
                        else if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelMAX") == 0)
                        {
                            // The other two recognised folder names each check a single extension.
                            fileExists = DatabaseData.DbConnection().FileExists(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".max");
                            if (fileExists)
                            {
                                ret = DatabaseData.DbConnection().FileSize(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".max");
                            }
                        }
                        else if (ivLuminaireTypeSelector.Caller.Folder3DModels.CompareTo("ModelRelux") == 0)
                        {
                            fileExists = DatabaseData.DbConnection().FileExists(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".r3d");
                            if (fileExists)
                            {
                                ret = DatabaseData.DbConnection().FileSize(dbDir, ivLuminaireTypeSelector.Caller.Folder3DModels + "\\" + aLuminaire.HousingOptic.Model3DCode + ".r3d");
                            }
                        }
                    }
                }
            }
            return ret;
        }

        private bool AddLuminaire(CDbCriteria[] aCriteria, CSelectedLuminaire aSelectedLuminaire, out bool aKill)
        {
            bool ret = false;
            aKill = false;

            ILuminaire lum = null;

            try
            {
                Bitmap bmp = GetPictureFromDatabase(aCriteria, aSelectedLuminaire.Housing, aSelectedLuminaire.Distributor, ivMaxPictureSize, ivMaxPictureSize);
                // The luminaire is read with the stored query criteria plus the entry's housing,
                // distributor, NrXLamp, gear and colour, together with its picture.
                lum = CDbQuery.ReadLuminaireFromDatabase(ivDatabase, ivDBVersion, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivSendModelM3D, aCriteria, aSelectedLuminaire.Housing, aSelectedLuminaire.Distributor, aSelectedLuminaire.NrXLamp(), aSelectedLuminaire.Gear, aSelectedLuminaire.Colour, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily, bmp, ivDbTranslations, ivCLO, ivNonCLO);

                // When the CIE code is undefined, the light output ratios are computed by
                // FillLORsPdtCom. A nonzero return code becomes an exception that carries the name
                // of the code's EPdtErrors value.
                if (!lum.PhotometricPerformance.CIECode.Defined())
                {
                    int pdtComRC = lum.FillLORsPdtCom();
                    if (pdtComRC != 0)
                        throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]) { Parameters = new string[] { ((EPdtErrors)pdtComRC).ToString() } };
                }

                // Models larger than 1 MiB (1,048,576 bytes) are not sent. For example, a
                // 2,000,000-byte file clears SendModel3D whatever was read.
                if (GetModelM3DFileSize(lum) > 1024 * 1024)
                    lum.GeneralInfo.SendModel3D = false;

                // With the checkbox ticked, SendModel3D is decided here: true for a model of at
                // most 1 MiB, false for a larger model or when there is no model code. With it
                // unticked, the read value stands apart from the size check above.
                if (ivCbSendModelM3D.Checked)
                {
                    if (lum.HousingOptic.Model3DCode != "")
                    {
                        if (GetModelM3DFileSize(lum) > 1024 * 1024)
                            lum.GeneralInfo.SendModel3D = false;
                        else
                            lum.GeneralInfo.SendModel3D = true;
                    }
                    else
                        lum.GeneralInfo.SendModel3D = false;
                }

                // A luminaire type the selector already uses is not added again and returns false,
                // which counts as a duplicate in Add_Click.
                if (!ivLuminaireTypeSelector.LumTypeIsUsed(lum))
                {
                    ivLuminaireTypeSelector.AddSingleLuminaire(lum, ivCbLuminaireAsPoint.Checked);
                    ret = true;
                }
            }
            catch (CCommunicationException)
            {
                // A communication failure marks nothing as loaded and sets aKill, so Add_Click
                // stops the loop.
                ivLuminaireLoaded = false;
                aKill = true;

                FormPPSMainTabs mf = ivParentForm as FormPPSMainTabs;
                if (mf != null)
                    mf.PressCommunicationPicture();
            }
            catch (CLuminaireDatabaseReadException exc)
            {
                exc.ShowException();
            }
            catch (CPdtComException ep)
            {
                ep.ShowException();
            }
            return ret;
        }

        protected override void DisableSelectedLuminaires()
        {
            // Clears the result list and the colour combo box. The caption then shows "0" plus the
            // selected-luminaires text, and ivLuminaireLoaded is cleared so that export copies
            // nothing.
            ivLbSelectedLuminaires.BeginUpdate();
            ivLbSelectedLuminaires.Items.Clear();
            ivLbSelectedLuminaires.EndUpdate();

            ivDbPreferredColour.BeginUpdate();
            ivDbPreferredColour.Items.Clear();
            ivDbPreferredColour.EndUpdate();

            string s = string.Format("{0} {1}", ivLbSelectedLuminaires.Items.Count, ivSelectedLuminairesText);
            ivGrpSelectedLuminaires.Text = s;

            ivLuminaireLoaded = false;
        }

        /// <summary>
        /// Disable lamp parameters 
        /// </summary>
        protected override void DisableLamp()
        {
            // The LOR caption uses the STR_2 key, unlike the STR_1 key used in
            // SetMultiLanguageStrings, and none of these keys is null-checked here.
            ivPctPolar.Image = null;

            ivLblLOR.Text = CPPS.DlgStrings[CLiterals.STR_2_ST_LOR];
            ivLblLORValue.Text = "";

            ivLblTotalLampFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
            ivLblTotalLampFluxValue.Text = "";

            ivLblSystemFlux.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
            ivLblSystemFluxValue.Text = "";

            ivLblSystemPower.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
            ivLblSystemPowerValue.Text = "";

            ivLblDimensions.Text = CPPS.DlgStrings[CLiterals.STR_1_ST_DIMENSIONS];
            ivLblDimensionsValue.Text = "";

            // The catalog and datasheet links stay disabled until the selection handler reads a
            // luminaire.
            ivLblCatalog.Enabled = false;
            ivLblDatasheet.Enabled = false;
        }

        private void ivDbPreferredColour_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The NrXLamp list is rebuilt first because its sort order depends on whether the sort
            // entry was chosen. The result list then recollects the colour per family with the new
            // colour.
            ivPreferredColour = ivDbPreferredColour.SelectedItem as string;
            FillLBNrXLamps2();
            FillSelectedLuminaires(ivPreferredColour, true);
        }

        private void ivPbInvertFilter_Click(object sender, EventArgs e)
        {
            // Set while the selections flip, so each SetSelected does not refill the list. One
            // refill follows at the end.
            ivFilterEventBusy = true;

            // The sender decides the list: the first button inverts housing, the second
            // distributor, the third NrXLamp. Example: three items with one selected become two
            // selected.
            if (sender == ivPbInvertFilter)
            {
                int nrItems = ivLbHousing.Items.Count;
                for (int i = 0; i < nrItems; i++)
                {
                    bool select = ivLbHousing.GetSelected(i);
                    select = !select;
                    ivLbHousing.SetSelected(i, select);
                }
            }

            if (sender == ivPbInvertFilter2)
            {
                int nrItems = ivLbDistributor.Items.Count;
                for (int i = 0; i < nrItems; i++)
                {
                    bool select = ivLbDistributor.GetSelected(i);
                    select = !select;
                    ivLbDistributor.SetSelected(i, select);
                }
            }

            if (sender == ivPbInvertFilter3)
            {
                int nrItems = ivLbNrXLamps.Items.Count;
                for (int i = 0; i < nrItems; i++)
                {
                    bool select = ivLbNrXLamps.GetSelected(i);
                    select = !select;
                    ivLbNrXLamps.SetSelected(i, select);
                }
            }

            ivFilterEventBusy = false;

            // The colour per family is unchanged by inverting, so the map is reused (aCollect
            // false).
            FillSelectedLuminaires(ivPreferredColour, false);
        }

        /// <summary>
        /// Shows the luminaire chosen in the list of selected luminaires: reads it from the
        /// database, draws its polar diagram, fills the technical specification and enables the
        /// catalog and datasheet links for it.
        /// </summary>
        /// <param name="sender">object that fired the event</param>
        /// <param name="e">status of the event</param>
        private void ivLbSelectedLuminaires_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisableLamp();
            // Cleared first, so a failed read below leaves no stale luminaire for the datasheet
            // link.
            ivSelectedLuminaire = null;

            // Several entries may share a listed reference name; the first flagged one is shown.
            string refName = ivLbSelectedLuminaires.SelectedItem as string;
            CSelectedLuminaire selected = null;
            if (refName != null)
                selected = ivSelectedLuminairesDB.Find(l => l.Selected && l.ReferenceName == refName);
            if (selected == null)
                return;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The same read as in AddLuminaire, but without the photometric and 3D-model
                // steps.
                Bitmap bmp = GetPictureFromDatabase(ivSelectedDbCriteria, selected.Housing, selected.Distributor, ivMaxPictureSize, ivMaxPictureSize);
                ILuminaire lum = CDbQuery.ReadLuminaireFromDatabase(ivDatabase, ivDBVersion, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivSendModelM3D, ivSelectedDbCriteria, selected.Housing, selected.Distributor, selected.NrXLamp(), selected.Gear, selected.Colour, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily, bmp, ivDbTranslations, ivCLO, ivNonCLO);

                ivSelectedLuminaire = lum;
                ivPctPolar.Image = CLuminaireDisplay.PolarDiagram(lum, ivPctPolar.Width, ivPctPolar.Height);
                CLuminaireDisplay.FillTechnicalValues(lum, ivLblLORValue, ivLblTotalLampFluxValue,
                    ivLblSystemFluxValue, ivLblSystemPowerValue, ivLblDimensionsValue);
                // The links are enabled only after the read, diagram and values have succeeded.
                ivCatalogLink = CreateCatalogLink(lum);
                ivLblCatalog.Enabled = true;
                ivLblDatasheet.Enabled = true;
            }
            catch (CCommunicationException)
            {
                // On either exception the panel stays cleared, the links stay disabled and
                // ivSelectedLuminaire stays null.
                FormPPSMainTabs mf = ivParentForm as FormPPSMainTabs;
                if (mf != null)
                    mf.PressCommunicationPicture();
            }
            catch (CLuminaireDatabaseReadException exc)
            {
                exc.ShowException();
            }
            Cursor.Current = Cursors.Default;
        }

        private void ivFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made by code while the flag is set are ignored. User changes refill the list
            // with the existing colour map.
            if (!ivFilterEventBusy)
                FillSelectedLuminaires(ivPreferredColour, false);
        }

        /// <summary>
        /// Event to disable highlighting and darken color of the border of the selected lumminaire
        /// </summary>
        /// <param name="sender">object firing the event</param>
        /// <param name="e">status of the event</param>
        private void lstBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 is passed when the list has no items, so nothing is drawn.
            if (e.Index != -1)
            {
                bool itemIsSelected = false;

                //disable highlight color by changing highlight to the back color defined
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    itemIsSelected = true;

                    // The Selected bit is removed with XOR, so DrawBackground uses the given
                    // BackColor instead of the system highlight.
                    e = new DrawItemEventArgs(e.Graphics,
                                              e.Font,
                                              e.Bounds,
                                              e.Index,
                                              e.State ^ DrawItemState.Selected,
                                              e.ForeColor,
                                              e.BackColor);
                }

                Brush textColor;
                //change item border color
                if (itemIsSelected)
                {
                    // Selected items get the darker back colour and unselected items the lighter
                    // one; both draw white text. The State passed on no longer has the Selected
                    // bit.
                    e = new DrawItemEventArgs(e.Graphics,
                            e.Font,
                            e.Bounds,
                            e.Index,
                            e.State,
                            e.ForeColor,
                            Color.FromArgb(0, 0, 51));
                    textColor = Brushes.White;
                }
                else
                {
                    e = new DrawItemEventArgs(e.Graphics,
                        e.Font,
                        e.Bounds,
                        e.Index,
                        e.State,
                        e.ForeColor,
                        Color.FromArgb(136, 196, 254));
                    textColor = Brushes.White;
                }

                e.DrawBackground();

                // The item's ToString text is drawn inside the item bounds.
                e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, textColor, e.Bounds, StringFormat.GenericDefault);
            }
        }


        private void AddLuminairesToTypeSelector()
        {
            // When nothing is loaded, the shared list is left unchanged. Otherwise it is replaced
            // with one CSharedLuminaire per flagged entry, so entries sharing a reference name are
            // all added.
            if (ivLuminaireLoaded)
            {
                ivLuminaireTypeSelector.SharedLuminaires.Clear();
                int count = ivSelectedLuminairesDB.Count;
                for (int i = 0; i < count; i++)
                {
                    if (ivSelectedLuminairesDB[i].Selected)
                    {
                        CSharedLuminaire sharedLuminaire = new CSharedLuminaire(ivDatabase, ivSelectedLuminairesDB[i].ReferenceName, ivDBVersion, ivMarketGroup, ivLuminaireTypeSelector.LanguageCode, ivSelectedDbCriteria, ivSelectedLuminairesDB[i].Housing, ivSelectedLuminairesDB[i].Distributor, ivSelectedLuminairesDB[i].NrXLamp(), ivSelectedLuminairesDB[i].Gear, ivSelectedLuminairesDB[i].Colour, ivDbTranslations);
                        ivLuminaireTypeSelector.SharedLuminaires.Add(sharedLuminaire);
                    }
                }
            }
        }

        private bool CheckContinuusNrXLampsItems()
        {
            // Returns true only when the selected NrXLamp items form exactly one unbroken run.
            // "LED-HB" items are skipped and neither start nor break a run. Example: A selected, B
            // selected, LED-HB unselected, C selected gives one run, so true; A selected, B
            // unselected, C selected gives two runs, so false; nothing selected gives 0 runs, so
            // false.
            bool ret = false;
            int lampListBoxItemsCount = ivLbNrXLamps.Items.Count;
            int continuousItemsCount = 0;

            bool continuousItemsActive = false;
            for (int i = 0; i < lampListBoxItemsCount; i++)
            {
                string lListBoxItemStr = (string)ivLbNrXLamps.Items[i];
                if (!lListBoxItemStr.Contains("LED-HB"))
                {
                    if ((!continuousItemsActive) && (ivLbNrXLamps.GetSelected(i) == true))
                    {
                        continuousItemsCount++;
                        continuousItemsActive = true;
                    }
                    else if ((continuousItemsActive == true) && (ivLbNrXLamps.GetSelected(i) == true))
                        continue;
                    else
                        continuousItemsActive = false;
                }
            }

            ret = (continuousItemsCount == 1);

            return ret;
        }

        private void Export_Click(object sender, EventArgs e)
        {
            // The run check reads the NrXLamp selection before the flagged luminaires are pushed
            // to the selector for the export form.
            bool continusNrXLampsItems = CheckContinuusNrXLampsItems();

            AddLuminairesToTypeSelector();
            FormExportMulti formExportMulti = new FormExportMulti(ivLuminaireTypeSelector, ivParentForm, continusNrXLampsItems);
            formExportMulti.ShowDialog(this);
        }

        private void ivLblCatalog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ivCatalogLink is set by the result-list selection handler; the link label is enabled
            // only after that has succeeded.
            System.Diagnostics.Process.Start(ivCatalogLink);
        }

        private void ivLblDatasheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The market group "Indoor" opens the indoor datasheet; any other value opens the
            // outdoor one.
            if (ivMarketGroup == "Indoor")
            {
                FormContentDatasheetIndoor formDatasheetIndoor = new FormContentDatasheetIndoor(ivLuminaireTypeSelector, ivSelectedLuminaire);
                formDatasheetIndoor.ShowDialog();
            }
            else
            {
                FormContentDatasheetOutdoor formDatasheetOutdoor = new FormContentDatasheetOutdoor(ivLuminaireTypeSelector, ivSelectedLuminaire);
                formDatasheetOutdoor.ShowDialog();
            }
        }

        /// <summary>
        /// Save the form label Datasheet position
        /// </summary>
        /// <param name="sender">object that fired the event</param>
        /// <param name="e">status of the event</param>
        private void ivLblDatasheet_Layout(object sender, LayoutEventArgs e)
        {
            // Only the first layout anywhere in the process stores the position, because the flag
            // is static.
            if (ivSavePosition)
            {
                ivPosition = ivLblDatasheet.Location;
                ivSavePosition = false;
            }
        }

        /// <summary>
        /// Set the position of form label Datasheet when its text changes
        /// </summary>
        /// <param name="sender">object that fired the event</param>
        /// <param name="e">status of the event</param>
        private void ivLblDatasheet_TextChanged(object sender, EventArgs e)
        {
            ivLblDatasheet_Layout(sender, null); // the designer location, where no layout has run yet (Mono)
            // A 1x1 bitmap supplies a Graphics object to measure the caption in the label's font.
            Bitmap bmp = new Bitmap(1, 1);
            Graphics e1 = Graphics.FromImage(bmp);
            SizeF measureString = e1.MeasureString(ivLblDatasheet.Text, ivLblDatasheet.Font);
            float lw = measureString.Width;
            // The label's right edge stays at the stored X while the caption width changes.
            ivLblDatasheet.Location = new System.Drawing.Point(ivPosition.X - (int)lw, ivPosition.Y);
            bmp.Dispose();
            e1.Dispose();
        }

        /// <summary>
        /// Release the resources
        /// </summary>
        /// <param name="disposing">true:release resources; false:otherwise</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only when it exists; the
            // base then disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Forms inititalisation
        /// </summary>
        private void InitializeComponent()
        {
            this.ivDbPreferredColour = new System.Windows.Forms.ComboBox();
            this.ivLblPreferredColour = new System.Windows.Forms.Label();
            this.ivPctPolar = new System.Windows.Forms.PictureBox();
            this.ivLblLOR = new System.Windows.Forms.Label();
            this.ivGrpTechSpec = new System.Windows.Forms.GroupBox();
            this.ivLblDimensions = new System.Windows.Forms.Label();
            this.ivLblDimensionsValue = new System.Windows.Forms.Label();
            this.ivLblSystemPowerValue = new System.Windows.Forms.Label();
            this.ivLblSystemFluxValue = new System.Windows.Forms.Label();
            this.ivLblLORValue = new System.Windows.Forms.Label();
            this.ivLblTotalLampFluxValue = new System.Windows.Forms.Label();
            this.ivLblDatasheet = new System.Windows.Forms.LinkLabel();
            this.ivLblCatalog = new System.Windows.Forms.LinkLabel();
            this.ivLblSystemPower = new System.Windows.Forms.Label();
            this.ivLblSystemFlux = new System.Windows.Forms.Label();
            this.ivLblTotalLampFlux = new System.Windows.Forms.Label();
            this.ivLbSelectedLuminaires = new System.Windows.Forms.ListBox();
            this.ivPbInvertFilter = new PPSMluxUtility.myButton2();
            this.ivPbInvertFilter2 = new PPSMluxUtility.myButton2();
            this.ivPbInvertFilter3 = new PPSMluxUtility.myButton2();
            this.ivPBarAddLum = new System.Windows.Forms.ProgressBar();
            this.ivGrpSelectedLuminaires = new System.Windows.Forms.GroupBox();
            this.ivGrpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).BeginInit();
            this.ivGrpTechSpec.SuspendLayout();
            this.ivGrpSelectedLuminaires.SuspendLayout();
            this.SuspendLayout();
            // 
            // ivDbSelectionValue2
            // 
            this.ivDbSelectionValue2.TabIndex = 4;
            // 
            // ivDbSelectionValue3
            // 
            this.ivDbSelectionValue3.TabIndex = 6;
            // 
            // ivDbSelectionValue1
            // 
            this.ivDbSelectionValue1.TabIndex = 2;
            // 
            // ivDbSelection3
            // 
            this.ivDbSelection3.Size = new System.Drawing.Size(283, 24);
            this.ivDbSelection3.TabIndex = 5;
            // 
            // ivDbSelection2
            // 
            this.ivDbSelection2.Size = new System.Drawing.Size(283, 24);
            this.ivDbSelection2.TabIndex = 3;
            // 
            // ivDbSelection1
            // 
            this.ivDbSelection1.Size = new System.Drawing.Size(283, 24);
            this.ivDbSelection1.TabIndex = 1;
            // 
            // ivGrpFilter
            // 
            this.ivGrpFilter.Controls.Add(this.ivPbInvertFilter3);
            this.ivGrpFilter.Controls.Add(this.ivPbInvertFilter2);
            this.ivGrpFilter.Controls.Add(this.ivPbInvertFilter);
            this.ivGrpFilter.Controls.Add(this.ivDbPreferredColour);
            this.ivGrpFilter.Controls.Add(this.ivLblPreferredColour);
            this.ivGrpFilter.TabIndex = 9;
            this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelectionValue2, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelection2, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelection1, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelectionValue3, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelectionValue1, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivRbIndoor, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivRbOutdoor, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivLblPreferredColour, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivDbPreferredColour, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivDbSelection3, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivPbInvertFilter, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivLblHousing, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivLblDistributor, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivLblNrXLamps, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivLbHousing, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivLbDistributor, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivPbInvertFilter2, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivLbNrXLamps, 0);
            this.ivGrpFilter.Controls.SetChildIndex(this.ivPbInvertFilter3, 0);
            // 
            // ivLbNrXLamps
            // 
            this.ivLbNrXLamps.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ivLbNrXLamps.SelectedIndexChanged += new System.EventHandler(this.ivFilter_SelectedIndexChanged);
            // 
            // ivLbDistributor
            // 
            this.ivLbDistributor.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ivLbDistributor.SelectedIndexChanged += new System.EventHandler(this.ivFilter_SelectedIndexChanged);
            // 
            // ivLbHousing
            // 
            this.ivLbHousing.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ivLbHousing.SelectedIndexChanged += new System.EventHandler(this.ivFilter_SelectedIndexChanged);
            // 
            // ivPbAdd
            // 
            this.ivPbAdd.TabIndex = 16;
            this.ivPbAdd.Click += new System.EventHandler(this.Add_Click);
            // 
            // ivPbClose
            // 
            this.ivPbClose.TabIndex = 17;
            // 
            // ivCbSendModelM3D
            // 
            this.ivCbSendModelM3D.TabIndex = 13;
            // 
            // ivPbExport
            // 
            this.ivPbExport.Location = new System.Drawing.Point(701, 631);
            this.ivPbExport.Margin = new System.Windows.Forms.Padding(5);
            this.ivPbExport.Click += new System.EventHandler(this.Export_Click);
            // 
            // ivDbPreferredColour
            // 
            this.ivDbPreferredColour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ivDbPreferredColour.FormattingEnabled = true;
            this.ivDbPreferredColour.Location = new System.Drawing.Point(919, 89);
            this.ivDbPreferredColour.Margin = new System.Windows.Forms.Padding(4, 4, 4, 7);
            this.ivDbPreferredColour.Name = "ivDbPreferredColour";
            this.ivDbPreferredColour.Size = new System.Drawing.Size(206, 24);
            this.ivDbPreferredColour.TabIndex = 8;
            this.ivDbPreferredColour.SelectionChangeCommitted += new System.EventHandler(this.ivDbPreferredColour_SelectionChangeCommitted);
            // 
            // ivLblPreferredColour
            // 
            this.ivLblPreferredColour.BackColor = System.Drawing.Color.Transparent;
            this.ivLblPreferredColour.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblPreferredColour.Location = new System.Drawing.Point(916, 63);
            this.ivLblPreferredColour.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblPreferredColour.Name = "ivLblPreferredColour";
            this.ivLblPreferredColour.Size = new System.Drawing.Size(195, 16);
            this.ivLblPreferredColour.TabIndex = 7;
            this.ivLblPreferredColour.Text = "Preferred Colour";
            // 
            // ivPctPolar
            // 
            this.ivPctPolar.Location = new System.Drawing.Point(720, 334);
            this.ivPctPolar.Margin = new System.Windows.Forms.Padding(4);
            this.ivPctPolar.Name = "ivPctPolar";
            this.ivPctPolar.Size = new System.Drawing.Size(205, 233);
            this.ivPctPolar.TabIndex = 45;
            this.ivPctPolar.TabStop = false;
            // 
            // ivLblLOR
            // 
            this.ivLblLOR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLOR.Location = new System.Drawing.Point(224, 52);
            this.ivLblLOR.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblLOR.Name = "ivLblLOR";
            this.ivLblLOR.Size = new System.Drawing.Size(153, 16);
            this.ivLblLOR.TabIndex = 0;
            this.ivLblLOR.Text = "L.O.R";
            this.ivLblLOR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivGrpTechSpec
            // 
            this.ivGrpTechSpec.Controls.Add(this.ivLblDimensions);
            this.ivGrpTechSpec.Controls.Add(this.ivLblDimensionsValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPowerValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFluxValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblLORValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFluxValue);
            this.ivGrpTechSpec.Controls.Add(this.ivLblDatasheet);
            this.ivGrpTechSpec.Controls.Add(this.ivLblCatalog);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemPower);
            this.ivGrpTechSpec.Controls.Add(this.ivLblSystemFlux);
            this.ivGrpTechSpec.Controls.Add(this.ivLblTotalLampFlux);
            this.ivGrpTechSpec.Controls.Add(this.ivLblLOR);
            this.ivGrpTechSpec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpTechSpec.Location = new System.Drawing.Point(703, 309);
            this.ivGrpTechSpec.Margin = new System.Windows.Forms.Padding(4);
            this.ivGrpTechSpec.Name = "ivGrpTechSpec";
            this.ivGrpTechSpec.Padding = new System.Windows.Forms.Padding(4);
            this.ivGrpTechSpec.Size = new System.Drawing.Size(455, 302);
            this.ivGrpTechSpec.TabIndex = 12;
            this.ivGrpTechSpec.TabStop = false;
            this.ivGrpTechSpec.Text = "Technical Specification";
            // 
            // ivLblDimensions
            // 
            this.ivLblDimensions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDimensions.Location = new System.Drawing.Point(224, 122);
            this.ivLblDimensions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblDimensions.Name = "ivLblDimensions";
            this.ivLblDimensions.Size = new System.Drawing.Size(92, 16);
            this.ivLblDimensions.TabIndex = 10;
            this.ivLblDimensions.Text = "Dimensions";
            this.ivLblDimensions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblDimensionsValue
            // 
            this.ivLblDimensionsValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDimensionsValue.Location = new System.Drawing.Point(307, 122);
            this.ivLblDimensionsValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblDimensionsValue.Name = "ivLblDimensionsValue";
            this.ivLblDimensionsValue.Size = new System.Drawing.Size(136, 16);
            this.ivLblDimensionsValue.TabIndex = 12;
            this.ivLblDimensionsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblSystemPowerValue
            // 
            this.ivLblSystemPowerValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemPowerValue.Location = new System.Drawing.Point(343, 98);
            this.ivLblSystemPowerValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblSystemPowerValue.Name = "ivLblSystemPowerValue";
            this.ivLblSystemPowerValue.Size = new System.Drawing.Size(100, 16);
            this.ivLblSystemPowerValue.TabIndex = 11;
            this.ivLblSystemPowerValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblSystemFluxValue
            // 
            this.ivLblSystemFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemFluxValue.Location = new System.Drawing.Point(343, 76);
            this.ivLblSystemFluxValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblSystemFluxValue.Name = "ivLblSystemFluxValue";
            this.ivLblSystemFluxValue.Size = new System.Drawing.Size(100, 16);
            this.ivLblSystemFluxValue.TabIndex = 10;
            this.ivLblSystemFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblLORValue
            // 
            this.ivLblLORValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblLORValue.Location = new System.Drawing.Point(385, 52);
            this.ivLblLORValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblLORValue.Name = "ivLblLORValue";
            this.ivLblLORValue.Size = new System.Drawing.Size(57, 16);
            this.ivLblLORValue.TabIndex = 9;
            this.ivLblLORValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblTotalLampFluxValue
            // 
            this.ivLblTotalLampFluxValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblTotalLampFluxValue.Location = new System.Drawing.Point(343, 30);
            this.ivLblTotalLampFluxValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblTotalLampFluxValue.Name = "ivLblTotalLampFluxValue";
            this.ivLblTotalLampFluxValue.Size = new System.Drawing.Size(100, 16);
            this.ivLblTotalLampFluxValue.TabIndex = 8;
            this.ivLblTotalLampFluxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ivLblDatasheet
            // 
            this.ivLblDatasheet.AutoSize = true;
            this.ivLblDatasheet.Enabled = false;
            this.ivLblDatasheet.Location = new System.Drawing.Point(443, 276);
            this.ivLblDatasheet.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblDatasheet.Name = "ivLblDatasheet";
            this.ivLblDatasheet.Size = new System.Drawing.Size(15, 17);
            this.ivLblDatasheet.TabIndex = 9;
            this.ivLblDatasheet.TabStop = true;
            this.ivLblDatasheet.Text = "^";
            this.ivLblDatasheet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLblDatasheet_LinkClicked);
            this.ivLblDatasheet.TextChanged += new System.EventHandler(ivLblDatasheet_TextChanged);
            this.ivLblDatasheet.Layout += new System.Windows.Forms.LayoutEventHandler(ivLblDatasheet_Layout);
            
            // 
            // ivLblCatalog
            // 
            this.ivLblCatalog.AutoSize = true;
            this.ivLblCatalog.Enabled = false;
            this.ivLblCatalog.Location = new System.Drawing.Point(5, 276);
            this.ivLblCatalog.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblCatalog.Name = "ivLblCatalog";
            this.ivLblCatalog.Size = new System.Drawing.Size(214, 17);
            this.ivLblCatalog.TabIndex = 8;
            this.ivLblCatalog.TabStop = true;
            this.ivLblCatalog.Text = "Product details on online catalog";
            this.ivLblCatalog.Visible = false;
            this.ivLblCatalog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ivLblCatalog_LinkClicked);
            // 
            // ivLblSystemPower
            // 
            this.ivLblSystemPower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemPower.Location = new System.Drawing.Point(224, 98);
            this.ivLblSystemPower.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblSystemPower.Name = "ivLblSystemPower";
            this.ivLblSystemPower.Size = new System.Drawing.Size(153, 16);
            this.ivLblSystemPower.TabIndex = 7;
            this.ivLblSystemPower.Text = "System Power";
            this.ivLblSystemPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblSystemFlux
            // 
            this.ivLblSystemFlux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblSystemFlux.Location = new System.Drawing.Point(224, 75);
            this.ivLblSystemFlux.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblSystemFlux.Name = "ivLblSystemFlux";
            this.ivLblSystemFlux.Size = new System.Drawing.Size(153, 16);
            this.ivLblSystemFlux.TabIndex = 6;
            this.ivLblSystemFlux.Text = "System Flux";
            this.ivLblSystemFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLblTotalLampFlux
            // 
            this.ivLblTotalLampFlux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblTotalLampFlux.Location = new System.Drawing.Point(224, 30);
            this.ivLblTotalLampFlux.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ivLblTotalLampFlux.Name = "ivLblTotalLampFlux";
            this.ivLblTotalLampFlux.Size = new System.Drawing.Size(153, 16);
            this.ivLblTotalLampFlux.TabIndex = 5;
            this.ivLblTotalLampFlux.Text = "Total Lamp Flux";
            this.ivLblTotalLampFlux.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ivLbSelectedLuminaires
            // 
            this.ivLbSelectedLuminaires.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ivLbSelectedLuminaires.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ivLbSelectedLuminaires.FormattingEnabled = true;
            this.ivLbSelectedLuminaires.Location = new System.Drawing.Point(11, 17);
            this.ivLbSelectedLuminaires.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ivLbSelectedLuminaires.Name = "ivLbSelectedLuminaires";
            this.ivLbSelectedLuminaires.Size = new System.Drawing.Size(645, 262);
            this.ivLbSelectedLuminaires.TabIndex = 11;
            this.ivLbSelectedLuminaires.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstBox_DrawItem);
            this.ivLbSelectedLuminaires.SelectedIndexChanged += new System.EventHandler(this.ivLbSelectedLuminaires_SelectedIndexChanged);
            // 
            // ivPbInvertFilter
            // 
            this.ivPbInvertFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivPbInvertFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbInvertFilter.FocusRectangleEnabled = true;
            this.ivPbInvertFilter.ForeColor = System.Drawing.Color.White;
            this.ivPbInvertFilter.Image = null;
            this.ivPbInvertFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbInvertFilter.Location = new System.Drawing.Point(91, 261);
            this.ivPbInvertFilter.Margin = new System.Windows.Forms.Padding(4);
            this.ivPbInvertFilter.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbInvertFilter.Name = "ivPbInvertFilter";
            this.ivPbInvertFilter.OffsetPressedContent = true;
            this.ivPbInvertFilter.Size = new System.Drawing.Size(121, 28);
            this.ivPbInvertFilter.StretchImage = false;
            this.ivPbInvertFilter.TabIndex = 6;
            this.ivPbInvertFilter.Text = "Invert";
            this.ivPbInvertFilter.TextDropShadow = false;
            this.ivPbInvertFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbInvertFilter.UseVisualStyleBackColor = true;
            this.ivPbInvertFilter.Click += new System.EventHandler(this.ivPbInvertFilter_Click);
            // 
            // ivPbInvertFilter2
            // 
            this.ivPbInvertFilter2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivPbInvertFilter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbInvertFilter2.FocusRectangleEnabled = true;
            this.ivPbInvertFilter2.ForeColor = System.Drawing.Color.White;
            this.ivPbInvertFilter2.Image = null;
            this.ivPbInvertFilter2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbInvertFilter2.Location = new System.Drawing.Point(413, 261);
            this.ivPbInvertFilter2.Margin = new System.Windows.Forms.Padding(4);
            this.ivPbInvertFilter2.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbInvertFilter2.Name = "ivPbInvertFilter2";
            this.ivPbInvertFilter2.OffsetPressedContent = true;
            this.ivPbInvertFilter2.Size = new System.Drawing.Size(121, 28);
            this.ivPbInvertFilter2.StretchImage = false;
            this.ivPbInvertFilter2.TabIndex = 7;
            this.ivPbInvertFilter2.Text = "Invert";
            this.ivPbInvertFilter2.TextDropShadow = false;
            this.ivPbInvertFilter2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbInvertFilter2.UseVisualStyleBackColor = true;
            this.ivPbInvertFilter2.Click += new System.EventHandler(this.ivPbInvertFilter_Click);
            // 
            // ivPbInvertFilter3
            // 
            this.ivPbInvertFilter3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ivPbInvertFilter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbInvertFilter3.FocusRectangleEnabled = true;
            this.ivPbInvertFilter3.ForeColor = System.Drawing.Color.White;
            this.ivPbInvertFilter3.Image = null;
            this.ivPbInvertFilter3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbInvertFilter3.Location = new System.Drawing.Point(824, 261);
            this.ivPbInvertFilter3.Margin = new System.Windows.Forms.Padding(4);
            this.ivPbInvertFilter3.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbInvertFilter3.Name = "ivPbInvertFilter3";
            this.ivPbInvertFilter3.OffsetPressedContent = true;
            this.ivPbInvertFilter3.Size = new System.Drawing.Size(121, 28);
            this.ivPbInvertFilter3.StretchImage = false;
            this.ivPbInvertFilter3.TabIndex = 8;
            this.ivPbInvertFilter3.Text = "Invert";
            this.ivPbInvertFilter3.TextDropShadow = false;
            this.ivPbInvertFilter3.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbInvertFilter3.UseVisualStyleBackColor = true;
            this.ivPbInvertFilter3.Click += new System.EventHandler(this.ivPbInvertFilter_Click);
            // 
            // ivPBarAddLum
            // 
            this.ivPBarAddLum.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.ivPBarAddLum.Location = new System.Drawing.Point(473, 630);
            this.ivPBarAddLum.Margin = new System.Windows.Forms.Padding(4);
            this.ivPBarAddLum.Name = "ivPBarAddLum";
            this.ivPBarAddLum.Size = new System.Drawing.Size(121, 28);
            this.ivPBarAddLum.Step = 1;
            this.ivPBarAddLum.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ivPBarAddLum.TabIndex = 62;
            this.ivPBarAddLum.Visible = false;
            // 
            // ivGrpSelectedLuminaires
            // 
            this.ivGrpSelectedLuminaires.Controls.Add(this.ivLbSelectedLuminaires);
            this.ivGrpSelectedLuminaires.Location = new System.Drawing.Point(20, 310);
            this.ivGrpSelectedLuminaires.Margin = new System.Windows.Forms.Padding(4);
            this.ivGrpSelectedLuminaires.Name = "ivGrpSelectedLuminaires";
            this.ivGrpSelectedLuminaires.Padding = new System.Windows.Forms.Padding(4);
            this.ivGrpSelectedLuminaires.Size = new System.Drawing.Size(667, 300);
            this.ivGrpSelectedLuminaires.TabIndex = 71;
            this.ivGrpSelectedLuminaires.TabStop = false;
            this.ivGrpSelectedLuminaires.Text = "Selected luminaire(s)";
            // 
            // FormDatabaseMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ivGrpSelectedLuminaires);
            this.Controls.Add(this.ivPctPolar);
            this.Controls.Add(this.ivPBarAddLum);
            this.Controls.Add(this.ivGrpTechSpec);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormDatabaseMulti";
            this.Controls.SetChildIndex(this.ivPbAdd, 0);
            this.Controls.SetChildIndex(this.ivGrpFilter, 0);
            this.Controls.SetChildIndex(this.ivGrpTechSpec, 0);
            this.Controls.SetChildIndex(this.ivPBarAddLum, 0);
            this.Controls.SetChildIndex(this.ivPctPolar, 0);
            this.Controls.SetChildIndex(this.ivGrpSelectedLuminaires, 0);
            this.Controls.SetChildIndex(this.ivCbLuminaireAsPoint, 0);
            this.Controls.SetChildIndex(this.ivPbExport, 0);
            this.Controls.SetChildIndex(this.ivPbClose, 0);
            this.Controls.SetChildIndex(this.ivCbSendModelM3D, 0);
            this.ivGrpFilter.ResumeLayout(false);
            this.ivGrpFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ivPctPolar)).EndInit();
            this.ivGrpTechSpec.ResumeLayout(false);
            this.ivGrpTechSpec.PerformLayout();
            this.ivGrpSelectedLuminaires.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Combo box that list a colour (defined by the product database) 
        /// that is required to be preferred for the calculation 
        /// </summary>
        private System.Windows.Forms.ComboBox ivDbPreferredColour;

        /// <summary>
        /// Label of ivDbPreferredColour
        /// </summary>
        private System.Windows.Forms.Label ivLblPreferredColour;

        /// <summary>
        /// Label to show the polar diagram 
        /// </summary>
        private System.Windows.Forms.PictureBox ivPctPolar;

        /// <summary>
        /// Label of ivLblLORValue 
        /// </summary>
        private System.Windows.Forms.Label ivLblLOR;

        /// <summary>
        /// Group box of the technical specification
        /// </summary>
        private System.Windows.Forms.GroupBox ivGrpTechSpec;

        /// <summary>
        /// List box containing the luminaire families that meets the filtering criteria
        /// </summary>
        private System.Windows.Forms.ListBox ivLbSelectedLuminaires;

        /// <summary>
        /// The three invert buttons share ivPbInvertFilter_Click: ivPbInvertFilter inverts housing,
        /// ivPbInvertFilter2 distributor and ivPbInvertFilter3 NrXLamp.
        /// </summary>
        private PPSMluxUtility.myButton2 ivPbInvertFilter;
        private PPSMluxUtility.myButton2 ivPbInvertFilter3;
        private PPSMluxUtility.myButton2 ivPbInvertFilter2;

        /// <summary>
        /// Progress bar
        /// </summary>
        private System.Windows.Forms.ProgressBar ivPBarAddLum;

        /// <summary>
        /// Label of ivLblSystemPowerValue
        /// </summary>
        private System.Windows.Forms.Label ivLblSystemPower;

        /// <summary>
        /// Label of ivLblSystemFluxValue
        /// </summary>
        private System.Windows.Forms.Label ivLblSystemFlux;

        /// <summary>
        /// Label of ivLblTotalLampFluxValue
        /// </summary>
        private System.Windows.Forms.Label ivLblTotalLampFlux;

        /// <summary>
        /// Link to the online catalog
        /// </summary>
        private System.Windows.Forms.LinkLabel ivLblCatalog;

        /// <summary>
        /// Link to the datasheet
        /// </summary>
        private System.Windows.Forms.LinkLabel ivLblDatasheet;

        /// <summary>
        /// Label of ivLblDimensionsValue
        /// </summary>
        private System.Windows.Forms.Label ivLblDimensions;

        /// <summary>
        /// Its caption is rebuilt as "&lt;count&gt; &lt;ivSelectedLuminairesText&gt;" whenever the
        /// result list is filled or cleared.
        /// </summary>
        private System.Windows.Forms.GroupBox ivGrpSelectedLuminaires;
        /// <summary>
        /// The value labels are filled by CLuminaireDisplay.FillTechnicalValues for the luminaire
        /// shown and cleared by DisableLamp.
        /// </summary>
        private System.Windows.Forms.Label ivLblTotalLampFluxValue;
        private System.Windows.Forms.Label ivLblLORValue;
        private System.Windows.Forms.Label ivLblSystemFluxValue;
        private System.Windows.Forms.Label ivLblSystemPowerValue;
        private System.Windows.Forms.Label ivLblDimensionsValue;
    }
}
