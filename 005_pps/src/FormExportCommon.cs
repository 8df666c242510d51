/*
 * Holds the controls and logic shared by the export dialogs for one luminaire and for several
 * luminaires, which turn a luminaire into a photometric file or copy its 3D model. A derived
 * dialog creates the controls through this constructor, then sets ivParentForm,
 * ivLuminaireTypeSelector and ivLastSettings and calls Init, which restores the last output folder
 * and fills the rotation box. ExportLuminaireToFile picks the path by format: Max copies a model
 * file through DatabaseData, and every other format gets its text from PDT-COM in CreateFileString
 * and is written where OutputFilePath points. Errors caught as CPPSException go to a run log when
 * one is passed, and are shown otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using luminaire;
using PDT_COMLib;
using pps.Exceptions;

namespace pps
{
    /// <summary>
    /// Common part of the export dialogs FormExport (one luminaire) and FormExportMulti (the
    /// selected luminaires): output format, IES version, rotation, output file name and folder,
    /// and the writing of the export files. The file text comes from PDT-COM
    /// (CLuminaire.CreateLuminaireFileString); the Max format copies the luminaire's 3D model
    /// from the database folder. The derived designers move and wire these controls, so the
    /// parameterless constructor creates them all.
    /// </summary>
    public class FormExportCommon : Form
    {
        #region variable definition

        /// <summary>
        /// PDT-COM code of a rotation that cannot be applied to the light distribution
        /// </summary>
        private const int PDT_ERROR_ROTATION_NOT_POSSIBLE = (int)EPdtErrors.COM_ERR_ROTATION_NOT_POSSIBLE;

        /// <summary>
        /// the window that opened the dialog, or null
        /// </summary>
        protected Form ivParentForm;

        /// <summary>
        /// the selector that opened the dialog
        /// </summary>
        protected CLuminaireTypeSelector ivLuminaireTypeSelector;

        /// <summary>
        /// last settings of the user; created by the derived constructor, read by Init
        /// </summary>
        protected LastSettings ivLastSettings;

        /// <summary>
        /// characters that are not allowed in file names, those ErrStrings[CErrors.ERR_3_FILE_NAME_ERROR] and [104] name;
        /// ReplaceAnyOf turns them into '_'
        /// </summary>
        protected char[] AnyOf = new char[] { '\\', '/', '!', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// Outer group that holds the five option groups below; the derived designers can move it
        /// as one block.
        /// </summary>
        protected System.Windows.Forms.GroupBox ivGrpConvertLuminaire;
        protected System.Windows.Forms.GroupBox ivGrpOutputFileFormat;
        /// <summary>
        /// All eight format buttons share ivRbFormat_CheckedChanged. Eulumdat is checked in the
        /// designer, and both Eulumdat and LDT Range get the "ldt" extension and Eulumdat text from
        /// PDT-COM.
        /// </summary>
        protected System.Windows.Forms.RadioButton ivRbPhillum;
        protected System.Windows.Forms.RadioButton ivRbEulumdat;
        protected System.Windows.Forms.RadioButton ivRbIES;
        protected System.Windows.Forms.RadioButton ivRbTM14;
        protected System.Windows.Forms.RadioButton ivRbRolf;
        protected System.Windows.Forms.RadioButton ivRbUld;
        protected System.Windows.Forms.RadioButton ivRbMax;
        protected System.Windows.Forms.RadioButton ivRbLdtRange;
        protected System.Windows.Forms.GroupBox ivGrpIESFileVersion;
        /// <summary>
        /// IES version buttons; IES 2002 is checked in the designer and is also what
        /// CreateFileString uses when neither 91 nor 95 is checked.
        /// </summary>
        protected System.Windows.Forms.RadioButton ivRbIES91;
        protected System.Windows.Forms.RadioButton ivRbIES95;
        protected System.Windows.Forms.RadioButton ivRbIES2002;
        protected System.Windows.Forms.GroupBox ivGrpOptions;
        protected System.Windows.Forms.Label ivLblRotate;
        /// <summary>
        /// Drop-down list of AddItem entries filled by Init; its DropDownList style keeps the user
        /// from typing a value that is not an AddItem.
        /// </summary>
        protected System.Windows.Forms.ComboBox ivDbRotate;
        protected System.Windows.Forms.Label ivLblDegrees;
        protected System.Windows.Forms.GroupBox ivGrpOutputFileName;
        /// <summary>
        /// Read by OutputFilePath only for a single export; a multiple export names each file
        /// itself.
        /// </summary>
        protected System.Windows.Forms.TextBox ivEdtOutputFileName;
        protected System.Windows.Forms.Label ivLblExtension;
        /// <summary>
        /// Filled by UpdateFormatOptions whenever the format changes, but the user may edit it;
        /// OutputFilePath rejects it when it holds a character of AnyOf.
        /// </summary>
        protected System.Windows.Forms.TextBox ivEdtExtension;
        protected System.Windows.Forms.GroupBox ivGrpOutputDirectory;
        /// <summary>
        /// Its TextChanged handler stores every existing folder typed or browsed as the folder of
        /// the next export.
        /// </summary>
        protected System.Windows.Forms.TextBox ivEdtOutputDirectory;
        protected myButton2 ivPbBrowse;
        protected System.Windows.Forms.FolderBrowserDialog ivFolderBrowserDialog;
        /// <summary>
        /// No Click handler is attached in this class.
        /// </summary>
        protected myButton2 ivPbConvert;
        /// <summary>
        /// Has DialogResult.Cancel and is the form's CancelButton, so Esc closes the dialog as a
        /// click on Close does.
        /// </summary>
        protected myButton2 ivPbClose;
        #endregion

        /// <summary>
        /// constructor; creates the controls. The derived constructor sets the parent, the
        /// selector and the last settings and then calls Init.
        /// </summary>
        public FormExportCommon()
        {
            // Init cannot run here: it reads ivLuminaireTypeSelector and ivLastSettings, which
            // stay null until the derived constructor sets them.
            InitializeComponent();
        }

        #region protected methods

        /// <summary>
        /// sets the strings of the common controls according to the specified language; a
        /// missing string keeps the designer text
        /// </summary>
        protected void SetMultiLanguageStrings()
        {
            // The dialog title takes the string of the export tab; each check below compares with
            // null, so an empty string would still replace the designer text.
            if (CPPS.DlgStrings[CLiterals.STR_3_ST_TAB_EXPORT] != null)
            {
                Text = CPPS.DlgStrings[CLiterals.STR_3_ST_TAB_EXPORT];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_GB_CONVERT_LUMINAIRE] != null)
            {
                ivGrpConvertLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_CONVERT_LUMINAIRE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_FILE_FORMAT] != null)
            {
                ivGrpOutputFileFormat.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_FILE_FORMAT];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_GB_IES_FILE_VERSION] != null)
            {
                ivGrpIESFileVersion.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_IES_FILE_VERSION];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_GB_OPTIONS] != null)
            {
                ivGrpOptions.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_OPTIONS];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_FILE_NAME] != null)
            {
                ivGrpOutputFileName.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_FILE_NAME];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_EXTENSION] != null)
            {
                ivLblExtension.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_EXTENSION];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_DIRECTORY] != null)
            {
                ivGrpOutputDirectory.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_DIRECTORY];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_PHILLUM] != null)
            {
                ivRbPhillum.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_PHILLUM];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_EULUMDAT] != null)
            {
                ivRbEulumdat.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_EULUMDAT];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_IES] != null)
            {
                ivRbIES.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_IES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_TM14] != null)
            {
                ivRbTM14.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_TM14];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_ROLF] != null)
            {
                ivRbRolf.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_ROLF];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_ULD] != null)
            {
                ivRbUld.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_ULD];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_MAX] != null)
            {
                ivRbMax.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_MAX];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_LDT_RANGE] != null)
            {
                ivRbLdtRange.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_LDT_RANGE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_IES_91] != null)
            {
                ivRbIES91.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_IES_91];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_IES_95] != null)
            {
                ivRbIES95.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_IES_95];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_IES_2002] != null)
            {
                ivRbIES2002.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_IES_2002];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_ROTATE] != null)
            {
                ivLblRotate.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_ROTATE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_ST_DEGREES] != null)
            {
                ivLblDegrees.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_DEGREES];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_PB_CONVERT] != null)
            {
                ivPbConvert.Text = CPPS.DlgStrings[CLiterals.STR_4_PB_CONVERT];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_PB_CLOSE] != null)
            {
                ivPbClose.Text = CPPS.DlgStrings[CLiterals.STR_4_PB_CLOSE];
            }
            if (CPPS.DlgStrings[CLiterals.STR_4_PB_BROWSE] != null)
            {
                ivPbBrowse.Text = CPPS.DlgStrings[CLiterals.STR_4_PB_BROWSE];
            }
        }

        /// <summary>
        /// reads the last settings, restores the output folder of the last export and fills the
        /// rotation box; runs after the derived constructor has set the selector and created
        /// ivLastSettings
        /// </summary>
        protected void Init()
        {
            // A failed registry read is only shown; the dialog then goes on with whatever
            // ivLastSettings holds.
            try
            {
                // A selector with an alternative registry key keeps its own settings apart from
                // the default key.
                if (ivLuminaireTypeSelector.AltRegistryKey != "")
                {
                    ivLastSettings.Initialize(ivLuminaireTypeSelector.AltRegistryKey);
                }
                else
                {
                    ivLastSettings.Initialize("Software\\Zentevik\\PPS");
                }
            }
            catch (CRegistryAccessException ex)
            {
                ex.ShowException();
            }
            // Setting the text raises ivEdtOutputDirectory_TextChanged, which writes the same
            // folder back when it exists.
            ivEdtOutputDirectory.Text = ivLastSettings.OutputDirectoryExportFile;

            // The value is the quarter turn passed to PDT-COM, the text the angle in degrees.
            ivDbRotate.Items.Clear();
            // Each entry shows the angle and carries the quarter-turn count, so "180" passes 2 to
            // PDT-COM.
            ivDbRotate.Items.Add(new AddItem("0", 0));
            ivDbRotate.Items.Add(new AddItem("90", 1));
            ivDbRotate.Items.Add(new AddItem("180", 2));
            ivDbRotate.Items.Add(new AddItem("270", 3));
            // CreateFileString casts SelectedItem to AddItem, so an entry must always be selected
            // before an export.
            ivDbRotate.SelectedIndex = 0;
            // Sets the extension and enabled groups for the format checked in the designer,
            // because no CheckedChanged has fired yet.
            UpdateFormatOptions();
        }

        /// <summary>
        /// Replaces every character of aAnyOf in aString by '_', e.g. "A/B" gives "A_B".
        /// </summary>
        protected void ReplaceAnyOf(ref string aString, char[] aAnyOf)
        {
            // Each character is replaced in turn over the whole string; ref lets the caller's
            // variable receive the new string, as strings are immutable.
            foreach (char lChar in aAnyOf)
            {
                aString = aString.Replace(lChar, '_');
            }
        }

        /// <summary>
        /// Draws the polar intensity diagram into the derived dialog's "ivPctPolar" picture and
        /// fills its technical value labels ("ivLblLORValue" ...), found by name.
        /// </summary>
        /// <param name="aLuminaire">luminaire to show</param>
        protected void DisplayPolarIntensityNormalDiagram(ILuminaire aLuminaire)
        {
            // The picture and labels belong to the derived dialog and are found by name, so a
            // dialog without one of them simply skips it.
            PictureBox lPolar = FindControl("ivPctPolar") as PictureBox;
            if (lPolar != null)
            {
                // PolarDiagram returns null when PDT-COM fails, which clears any picture left from
                // a previous luminaire.
                lPolar.Image = CLuminaireDisplay.PolarDiagram(aLuminaire, lPolar.Width, lPolar.Height);
            }
            Label lLorValue = FindControl("ivLblLORValue") as Label;
            Label lTotalLampFluxValue = FindControl("ivLblTotalLampFluxValue") as Label;
            Label lSystemFluxValue = FindControl("ivLblSystemFluxValue") as Label;
            Label lSystemPowerValue = FindControl("ivLblSystemPowerValue") as Label;
            Label lDimensionsValue = FindControl("ivLblDimensionsValue") as Label;
            // The labels are filled only when all five exist, because FillTechnicalValues writes
            // to each of them.
            if ((lLorValue != null) && (lTotalLampFluxValue != null) && (lSystemFluxValue != null)
                && (lSystemPowerValue != null) && (lDimensionsValue != null))
            {
                CLuminaireDisplay.FillTechnicalValues(aLuminaire, lLorValue, lTotalLampFluxValue,
                    lSystemFluxValue, lSystemPowerValue, lDimensionsValue);
            }
        }

        /// <summary>
        /// Exports one luminaire in the chosen output format into the output folder. Errors are
        /// added to aLog as "+->" lines when a log is given, else shown.
        /// </summary>
        /// <param name="aLuminaire">luminaire to export</param>
        /// <param name="aSourceFile">file the luminaire was read from, "" for a database luminaire</param>
        /// <param name="aMultiple">true when called for each of several luminaires (FormExportMulti)</param>
        /// <param name="aLog">log of the run, or null</param>
        protected void ExportLuminaireToFile(ILuminaire aLuminaire, string aSourceFile, bool aMultiple, ArrayList aLog)
        {
            try
            {
                // Max does not go through PDT-COM at all, so the IES version and rotation are
                // ignored for it.
                if (ivRbMax.Checked)
                {
                    ExportMaxFile(aLuminaire, aSourceFile, aMultiple);
                }
                else
                {
                    // An LDT range selection arrives here too and yields plain Eulumdat text, as
                    // SelectedOutputFormat maps it to Eulumdat.
                    string lFileString = CreateFileString(aLuminaire, SelectedOutputFormat());
                    ExportOutputFileStringToFile(aLuminaire, lFileString, aSourceFile, aMultiple, aLog);
                }
            }
            catch (CPPSException ex)
            {
                // Exceptions that are not CPPSException, such as a rethrown
                // CCommunicationException if it is not one, leave this method to the caller.
                ReportException(ex, aLog);
            }
        }

        /// <summary>
        /// Creates the Eulumdat text of aLuminaire, the generic part of an LDT range file. A
        /// PDT-COM error is added to aLog (when given) and thrown as CPdtComException.
        /// </summary>
        protected void GenetateLdtFileString(ILuminaire aLuminaire, out string aLdtString, bool aMultiple, ArrayList aLog)
        {
            // Assigned before the call, so the caller's variable holds "" when CreateFileString
            // throws.
            aLdtString = "";
            try
            {
                // The format is fixed to Eulumdat whatever button is checked, but the rotation
                // chosen in ivDbRotate still applies.
                aLdtString = CreateFileString(aLuminaire, PDTOutputFormat.Eulumdat);
            }
            catch (CPdtComException ex)
            {
                if (aLog != null)
                {
                    aLog.Add("+->" + ex.Message);
                }
                // After the log line, the same exception goes on to the caller, so a failed
                // generic file stops the range export instead of yielding an empty text.
                throw;
            }
        }

        /// <summary>
        /// Adds the lamp sets of the range to the Eulumdat text aLdtString: each part (six lines:
        /// number of lamps, lamp name, total flux, colour, colour rendering, power, as written by
        /// FormExportMulti) becomes one more standard set of lamps after the sets of the generic
        /// file, the brightest (largest total flux in aLampFluxes) first, and the number of sets
        /// (line 26) is raised accordingly. aBaseFlux is the conversion factor of the generic file
        /// (line 24); the intensities are not changed.
        /// </summary>
        protected void AddLampPartListToLdtString(ArrayList aLampParts, ArrayList aLampFluxes, double aBaseFlux, ref string aLdtString)
        {
            // If the text has any "\r\n" it is taken as the line end, so the rejoined text keeps
            // the ending PDT-COM wrote.
            string lNewLine = aLdtString.Contains("\r\n") ? "\r\n" : "\n";
            // StringSplitOptions.None keeps empty lines, so the fixed Eulumdat line positions used
            // below stay correct.
            List<string> lLines = new List<string>(aLdtString.Split(new string[] { lNewLine }, StringSplitOptions.None));

            List<int> lOrder = new List<int>();
            for (int i = 0; i < aLampParts.Count; i++)
            {
                lOrder.Add(i);
            }
            // Brightest first; equal fluxes keep the order in which they were selected.
            lOrder.Sort(delegate (int i1, int i2)
            {
                // Comparing the second flux to the first sorts in descending order, e.g. fluxes
                // 1000, 3000, 3000 give the order 1, 2, 0.
                int lCompare = ((double)aLampFluxes[i2]).CompareTo((double)aLampFluxes[i1]);
                // List.Sort is not stable, so the index is the tie-break that keeps equal fluxes
                // in the order they were selected.
                return (lCompare != 0) ? lCompare : i1.CompareTo(i2);
            });

            // Line 26 (index 25) holds the number of lamp sets, six lines each from index 26 on.
            int lNrOfSets = int.Parse(lLines[25].Trim(), CultureInfo.InvariantCulture);
            int lInsertAt = 26 + 6 * lNrOfSets;
            List<string> lPartLines = new List<string>();
            foreach (int i in lOrder)
            {
                // The trailing '\n' is trimmed first so no empty line lands between two parts and
                // shifts the following lines.
                string[] lPart = ((string)aLampParts[i]).TrimEnd('\n').Split('\n');
                lPartLines.AddRange(lPart);
            }
            lLines.InsertRange(lInsertAt, lPartLines);
            // With one generic set and two added parts the count line becomes "3"; it is rewritten
            // after the insert, which does not move index 25.
            lLines[25] = (lNrOfSets + aLampParts.Count).ToString(CultureInfo.InvariantCulture);

            // Joins with the ending detected above, so the result uses one line ending throughout.
            aLdtString = string.Join(lNewLine, lLines.ToArray());
        }

        /// <summary>
        /// Writes the brand (company identification, line 1) and the date of the export (line 12)
        /// of aLuminaire into the Eulumdat text aLdtString.
        /// </summary>
        protected void AddAdditionalInformationToLdtString(ILuminaire aLuminaire, ref string aLdtString)
        {
            string lNewLine = aLdtString.Contains("\r\n") ? "\r\n" : "\n";
            string[] lLines = aLdtString.Split(new string[] { lNewLine }, StringSplitOptions.None);

            // An empty brand leaves the company line PDT-COM wrote.
            if (!string.IsNullOrEmpty(aLuminaire.CommercialInfo.BrandName))
            {
                lLines[0] = aLuminaire.CommercialInfo.BrandName;
            }
            // The invariant culture keeps the date, e.g. "2024-03-05", the same on every system
            // locale.
            lLines[11] = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            aLdtString = string.Join(lNewLine, lLines);
        }

        /// <summary>
        /// Writes aFileString into the output folder. In the single dialog the file is named as
        /// the output file name field; for several luminaires a luminaire read from a file keeps
        /// the name of that file and a database luminaire takes its reference name. The
        /// extension is the one of the extension field. Errors are added to aLog as "+->" lines
        /// when a log is given, else shown.
        /// </summary>
        protected void ExportOutputFileStringToFile(ILuminaire aLuminaire, string aFileString, string aSourceFile, bool aMultiple, ArrayList aLog)
        {
            try
            {
                string lOutputFile = OutputFilePath(aLuminaire, aSourceFile, aMultiple);
                try
                {
                    // File.WriteAllText overwrites an existing file of the same name without
                    // asking.
                    File.WriteAllText(lOutputFile, aFileString);
                }
                catch (Exception ex)
                {
                    // Any file error is wrapped so the outer catch can log or show it with the
                    // write error text.
                    throw new CPPSException(CPPS.ErrStrings[CErrors.ERR_3_WRITE_ERROR], ex);
                }
            }
            catch (CPPSException ex)
            {
                ReportException(ex, aLog);
            }
        }

        /// <summary>
        /// The colour code in a lamp description, the letters and digits after the last '/':
        /// "1xLED083-4S/847_LD" gives "847"; "" without a '/'.
        /// </summary>
        protected string ExtractColourFromLamp(string aNrXLamps)
        {
            string lColour = "";
            // The last '/' is used, so with "A/B/847" only "847" is taken.
            int lStart = aNrXLamps.LastIndexOf('/');
            if (lStart >= 0)
            {
                int lEnd = lStart + 1;
                // The scan stops at the first character that is neither letter nor digit, e.g. the
                // '_' in "847_LD", or at the end of the text.
                while ((lEnd < aNrXLamps.Length) && Char.IsLetterOrDigit(aNrXLamps[lEnd]))
                {
                    lEnd++;
                }
                // A '/' at the end or followed by a non-alphanumeric character gives "".
                lColour = aNrXLamps.Substring(lStart + 1, lEnd - lStart - 1);
            }
            return lColour;
        }

        /// <summary>
        /// Turns the "LED-HB" of a range's reference name into the range of the LED packages in
        /// aLamps (lamp descriptions such as "1xLED083-4S/847_LD"): digits that all packages share
        /// stay, the others become 'X'. With the packages 051 and 083, "RC136-LED-HB-2D1/849"
        /// gives "RC136-LED0XX-2D1/849". Without packages the name is left as it is.
        /// </summary>
        protected void AdjustReferenceName(ref string aReferenceName, ArrayList aLamps)
        {
            List<string> lNumbers = new List<string>();
            foreach (object lLamp in aLamps)
            {
                string lText = lLamp.ToString();
                // Only the first "LED" of a description counts; a lamp without it adds no number.
                int lStart = lText.IndexOf("LED");
                if (lStart >= 0)
                {
                    lStart += 3;
                    // The number runs up to the next '-'; without one, or with '-' right after
                    // "LED", the lamp is skipped.
                    int lEnd = lText.IndexOf("-", lStart);
                    if (lEnd > lStart)
                    {
                        lNumbers.Add(lText.Substring(lStart, lEnd - lStart));
                    }
                }
            }

            if (lNumbers.Count > 0)
            {
                // The first number sets the length of the range; digits of longer numbers beyond
                // it are not compared.
                char[] lRange = lNumbers[0].ToCharArray();
                foreach (string lNumber in lNumbers)
                {
                    for (int i = 0; i < lRange.Length; i++)
                    {
                        // A position where any number differs, or where a number is too short,
                        // becomes 'X': "051" against "083" gives "0XX".
                        if ((i >= lNumber.Length) || (lNumber[i] != lRange[i]))
                        {
                            lRange[i] = 'X';
                        }
                    }
                }
                // Only the text "LED-HB" is replaced; a reference name without it stays as it is
                // even when numbers were found.
                aReferenceName = aReferenceName.Replace("LED-HB", "LED" + new string(lRange));
            }
        }

        /// <summary>
        /// Adjusts the reference name of the range luminaire to the lamp parts of the range (see
        /// AdjustReferenceName(ref string, ArrayList)); the lamp name is the second line of a part.
        /// </summary>
        protected void AdjustReferenceName(ref ILuminaire aLuminaire, ArrayList aLampParts)
        {
            ArrayList lLamps = new ArrayList();
            foreach (object lPart in aLampParts)
            {
                // A part is split on '\n' and its second line is the lamp name; a one-line part
                // adds no lamp.
                string[] lLines = lPart.ToString().Split('\n');
                if (lLines.Length > 1)
                {
                    lLamps.Add(lLines[1]);
                }
            }
            string lReferenceName = aLuminaire.GeneralInfo.ReferenceName;
            AdjustReferenceName(ref lReferenceName, lLamps);
            // Written back to the luminaire, so the changed name is used by anything that later
            // reads ReferenceName, such as OutputFilePath for a database luminaire.
            aLuminaire.GeneralInfo.ReferenceName = lReferenceName;
        }

        #endregion

        #region private methods

        /// <summary>
        /// the control of this dialog (or of a derived dialog) with the name aName, or null
        /// </summary>
        private Control FindControl(string aName)
        {
            // searchAllChildren is true, so controls nested in group boxes of the derived dialog
            // are found; with duplicate names the first match wins.
            Control[] lFound = Controls.Find(aName, true);
            return (lFound.Length > 0) ? lFound[0] : null;
        }

        /// <summary>
        /// adds the message to the log as an error line, or shows it when there is no log
        /// </summary>
        private void ReportException(CPPSException aException, ArrayList aLog)
        {
            if (aLog != null)
            {
                // The "+->" prefix marks the line as an error within the run log.
                aLog.Add("+->" + aException.Message);
            }
            else
            {
                aException.ShowException();
            }
        }

        /// <summary>
        /// the PDT-COM file format of the chosen output format; an LDT range is Eulumdat text
        /// </summary>
        private PDTOutputFormat SelectedOutputFormat()
        {
            // Eulumdat is the fallback, which covers the Eulumdat and LDT Range buttons; Max never
            // reaches this method through ExportLuminaireToFile.
            PDTOutputFormat lFormat = PDTOutputFormat.Eulumdat;
            if (ivRbPhillum.Checked)
            {
                lFormat = PDTOutputFormat.Phillum;
            }
            else if (ivRbIES.Checked)
            {
                lFormat = PDTOutputFormat.IES;
            }
            else if (ivRbTM14.Checked)
            {
                lFormat = PDTOutputFormat.TM14;
            }
            else if (ivRbRolf.Checked)
            {
                lFormat = PDTOutputFormat.ROLF;
            }
            else if (ivRbUld.Checked)
            {
                lFormat = PDTOutputFormat.ULD;
            }
            return lFormat;
        }

        /// <summary>
        /// Lets PDT-COM write aLuminaire in aFormat, with the chosen IES version and rotation.
        /// </summary>
        private string CreateFileString(ILuminaire aLuminaire, PDTOutputFormat aFormat)
        {
            // IES 2002 is the default, so the version passed is always a valid value even for
            // non-IES formats, where the group is disabled.
            EIESVersion lIESVersion = EIESVersion.IES2002;
            if (ivRbIES91.Checked)
            {
                lIESVersion = EIESVersion.IES91;
            }
            else if (ivRbIES95.Checked)
            {
                lIESVersion = EIESVersion.IES95;
            }
            // Value is Int16 and widens to int, giving 0 to 3 quarter turns.
            int lRotation = ((AddItem)ivDbRotate.SelectedItem).Value();

            string lFileString;
            // The luminaire must be a CLuminaire, because only that class offers
            // CreateLuminaireFileString.
            int lErrorNum = ((CLuminaire)aLuminaire).CreateLuminaireFileString(lIESVersion, lRotation, aFormat, out lFileString);
            // A rotation the light distribution does not allow gets its own message, checked
            // before the generic PDT-COM error.
            if (lErrorNum == PDT_ERROR_ROTATION_NOT_POSSIBLE)
            {
                throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_ROTATION_ERROR]);
            }
            if (lErrorNum != (int)EPdtErrors.EOk)
            {
                // The name of the PDT-COM error code is passed as the message parameter.
                throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]) { Parameters = new string[] { ((EPdtErrors)lErrorNum).ToString() } };
            }
            return lFileString;
        }

        /// <summary>
        /// Copies the luminaire's 3D Studio Max model (ModelMAX\&lt;Model3DCode&gt;.max beside the
        /// database) into the output folder.
        /// </summary>
        private void ExportMaxFile(ILuminaire aLuminaire, string aSourceFile, bool aMultiple)
        {
            string lDatabaseFolder = "";
            string lLocation = ivLuminaireTypeSelector.Location;
            if (!string.IsNullOrEmpty(lLocation))
            {
                // The folder is the selector location up to its last '\' or '/', e.g.
                // "D:\db\lum.mdb" gives "D:\db\".
                lDatabaseFolder = lLocation.Substring(0, lLocation.LastIndexOfAny(new char[] { '\\', '/' })) + "\\";
            }
            string lModelFile = "ModelMAX\\" + aLuminaire.HousingOptic.Model3DCode + ".max";
            // An empty Model3DCode fails before any lookup, as the || stops after the first test.
            if ((aLuminaire.HousingOptic.Model3DCode == "") || !DatabaseData.DbConnection().FileExists(lDatabaseFolder, lModelFile))
            {
                throw new CPPSException(CPPS.ErrStrings[CErrors.ERR_3_NO_MAX_FILE]);
            }

            // The output path is checked only after the model is known to exist, so a missing
            // model is reported before a bad name or folder.
            string lOutputFile = OutputFilePath(aLuminaire, aSourceFile, aMultiple);
            try
            {
                if (File.Exists(lOutputFile))
                {
                    // An existing file is removed before FileDownload writes the new one.
                    File.Delete(lOutputFile);
                }
                DatabaseData.DbConnection().FileDownload(lDatabaseFolder, lModelFile, lOutputFile);
            }
            catch (CCommunicationException)
            {
                // Communication errors pass unchanged, so they are not reported as write errors.
                throw;
            }
            catch (Exception ex)
            {
                throw new CPPSException(CPPS.ErrStrings[CErrors.ERR_3_WRITE_ERROR], ex);
            }
        }

        /// <summary>
        /// The full path of the output file (see ExportOutputFileStringToFile). Throws
        /// CInvalidInputException for a folder that does not exist or a name or extension with
        /// characters that are not allowed.
        /// </summary>
        private string OutputFilePath(ILuminaire aLuminaire, string aSourceFile, bool aMultiple)
        {
            string lDirectory = ivEdtOutputDirectory.Text;
            // The folder is checked at each export, because the text box may hold a folder that no
            // longer exists.
            if (!Directory.Exists(lDirectory))
            {
                throw new CInvalidInputException(CPPS.ErrStrings[CErrors.ERR_3_OUTPUT_FOLDER_ERROR]);
            }

            string lFileName;
            if (!aMultiple)
            {
                lFileName = ivEdtOutputFileName.Text;
            }
            else if (aSourceFile != "")
            {
                // Only the name of the source file is kept, e.g. "C:\in\a.ldt" gives "a", whatever
                // the new format.
                lFileName = Path.GetFileNameWithoutExtension(aSourceFile);
            }
            else
            {
                lFileName = aLuminaire.GeneralInfo.ReferenceName;
                // A reference name may hold characters of AnyOf, e.g. "RC136/849" becomes
                // "RC136_849", so the check below passes.
                ReplaceAnyOf(ref lFileName, AnyOf);
            }
            // A typed name is not cleaned, so "a/b" in the single dialog fails here instead of
            // creating a subfolder path.
            if ((lFileName == "") || (lFileName.IndexOfAny(AnyOf) >= 0))
            {
                throw new CInvalidInputException(CPPS.ErrStrings[CErrors.ERR_3_FILE_NAME_ERROR]);
            }

            string lExtension = ivEdtExtension.Text;
            if (lExtension.IndexOfAny(AnyOf) >= 0)
            {
                throw new CInvalidInputException(CPPS.ErrStrings[CErrors.ERR_3_EXTENSION_ERROR]);
            }
            // An empty extension gives a file name without a dot.
            if (lExtension != "")
            {
                lFileName += "." + lExtension;
            }
            // With "C:\out", name "a" and extension "ldt" the result is "C:\out\a.ldt".
            return Path.Combine(lDirectory, lFileName);
        }

        /// <summary>
        /// Sets the extension of the chosen format and enables the IES version only for IES and
        /// the rotation only for the formats PDT-COM writes.
        /// </summary>
        private void UpdateFormatOptions()
        {
            if (ivRbPhillum.Checked)
            {
                ivEdtExtension.Text = "phl";
            }
            else if (ivRbIES.Checked)
            {
                ivEdtExtension.Text = "ies";
            }
            else if (ivRbTM14.Checked)
            {
                ivEdtExtension.Text = "tm14";
            }
            else if (ivRbRolf.Checked)
            {
                ivEdtExtension.Text = "rolf";
            }
            else if (ivRbUld.Checked)
            {
                ivEdtExtension.Text = "uld";
            }
            else if (ivRbMax.Checked)
            {
                ivEdtExtension.Text = "max";
            }
            else
            {
                // Eulumdat and LDT Range both end here and get "ldt".
                ivEdtExtension.Text = "ldt";
            }
            ivGrpIESFileVersion.Enabled = ivRbIES.Checked;
            // The rotation is disabled only for Max, which copies a model file instead of having
            // PDT-COM write one.
            ivGrpOptions.Enabled = !ivRbMax.Checked;
        }

        #endregion

        #region event functions

        /// <summary>
        /// Attached to all eight format buttons in the designer.
        /// </summary>
        private void ivRbFormat_CheckedChanged(object sender, EventArgs e)
        {
            // Raised for the button that is unchecked and for the one that is checked; only the
            // latter updates.
            if (((RadioButton)sender).Checked)
            {
                UpdateFormatOptions();
            }
        }

        /// <summary>
        /// The browser opens at the current folder text; a folder that does not exist gives the
        /// dialog's default start.
        /// </summary>
        private void ivPbBrowse_Click(object sender, EventArgs e)
        {
            ivFolderBrowserDialog.SelectedPath = ivEdtOutputDirectory.Text;
            if (ivFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // ivEdtOutputDirectory_TextChanged stores the folder.
                ivEdtOutputDirectory.Text = ivFolderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Only an existing folder is stored as the output folder of the next export.
        /// </summary>
        private void ivEdtOutputDirectory_TextChanged(object sender, EventArgs e)
        {
            if (Directory.Exists(ivEdtOutputDirectory.Text))
            {
                try
                {
                    // Setting the property may raise CRegistryAccessException; the error is shown
                    // and the text box keeps the folder.
                    ivLastSettings.OutputDirectoryExportFile = ivEdtOutputDirectory.Text;
                }
                catch (CRegistryAccessException ex)
                {
                    ex.ShowException();
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ivGrpConvertLuminaire = new System.Windows.Forms.GroupBox();
            this.ivGrpOutputFileFormat = new System.Windows.Forms.GroupBox();
            this.ivRbPhillum = new System.Windows.Forms.RadioButton();
            this.ivRbEulumdat = new System.Windows.Forms.RadioButton();
            this.ivRbIES = new System.Windows.Forms.RadioButton();
            this.ivRbTM14 = new System.Windows.Forms.RadioButton();
            this.ivRbRolf = new System.Windows.Forms.RadioButton();
            this.ivRbUld = new System.Windows.Forms.RadioButton();
            this.ivRbMax = new System.Windows.Forms.RadioButton();
            this.ivRbLdtRange = new System.Windows.Forms.RadioButton();
            this.ivGrpIESFileVersion = new System.Windows.Forms.GroupBox();
            this.ivRbIES91 = new System.Windows.Forms.RadioButton();
            this.ivRbIES95 = new System.Windows.Forms.RadioButton();
            this.ivRbIES2002 = new System.Windows.Forms.RadioButton();
            this.ivGrpOptions = new System.Windows.Forms.GroupBox();
            this.ivLblRotate = new System.Windows.Forms.Label();
            this.ivDbRotate = new System.Windows.Forms.ComboBox();
            this.ivLblDegrees = new System.Windows.Forms.Label();
            this.ivGrpOutputFileName = new System.Windows.Forms.GroupBox();
            this.ivEdtOutputFileName = new System.Windows.Forms.TextBox();
            this.ivLblExtension = new System.Windows.Forms.Label();
            this.ivEdtExtension = new System.Windows.Forms.TextBox();
            this.ivGrpOutputDirectory = new System.Windows.Forms.GroupBox();
            this.ivEdtOutputDirectory = new System.Windows.Forms.TextBox();
            this.ivPbBrowse = new pps.myButton2();
            this.ivFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.ivPbConvert = new pps.myButton2();
            this.ivPbClose = new pps.myButton2();
            this.ivGrpConvertLuminaire.SuspendLayout();
            this.ivGrpOutputFileFormat.SuspendLayout();
            this.ivGrpIESFileVersion.SuspendLayout();
            this.ivGrpOptions.SuspendLayout();
            this.ivGrpOutputFileName.SuspendLayout();
            this.ivGrpOutputDirectory.SuspendLayout();
            this.SuspendLayout();
            // 
            // ivGrpConvertLuminaire
            // 
            this.ivGrpConvertLuminaire.Controls.Add(this.ivGrpOutputFileFormat);
            this.ivGrpConvertLuminaire.Controls.Add(this.ivGrpIESFileVersion);
            this.ivGrpConvertLuminaire.Controls.Add(this.ivGrpOptions);
            this.ivGrpConvertLuminaire.Controls.Add(this.ivGrpOutputFileName);
            this.ivGrpConvertLuminaire.Controls.Add(this.ivGrpOutputDirectory);
            this.ivGrpConvertLuminaire.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpConvertLuminaire.Location = new System.Drawing.Point(15, 267);
            this.ivGrpConvertLuminaire.Name = "ivGrpConvertLuminaire";
            this.ivGrpConvertLuminaire.Size = new System.Drawing.Size(864, 262);
            this.ivGrpConvertLuminaire.TabIndex = 1;
            this.ivGrpConvertLuminaire.TabStop = false;
            this.ivGrpConvertLuminaire.Text = "Convert Luminaire";
            // 
            // ivGrpOutputFileFormat
            // 
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbPhillum);
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbEulumdat);
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbIES);
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbTM14);
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbRolf);
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbUld);
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbMax);
            this.ivGrpOutputFileFormat.Controls.Add(this.ivRbLdtRange);
            this.ivGrpOutputFileFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpOutputFileFormat.Location = new System.Drawing.Point(6, 19);
            this.ivGrpOutputFileFormat.Name = "ivGrpOutputFileFormat";
            this.ivGrpOutputFileFormat.Size = new System.Drawing.Size(300, 110);
            this.ivGrpOutputFileFormat.TabIndex = 0;
            this.ivGrpOutputFileFormat.TabStop = false;
            this.ivGrpOutputFileFormat.Text = "Output File Format";
            // 
            // ivRbPhillum
            // 
            this.ivRbPhillum.AutoSize = true;
            this.ivRbPhillum.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbPhillum.Location = new System.Drawing.Point(16, 20);
            this.ivRbPhillum.Name = "ivRbPhillum";
            this.ivRbPhillum.Size = new System.Drawing.Size(120, 17);
            this.ivRbPhillum.TabIndex = 0;
            this.ivRbPhillum.TabStop = true;
            this.ivRbPhillum.Text = "Phillum";
            this.ivRbPhillum.UseVisualStyleBackColor = true;
            this.ivRbPhillum.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbEulumdat
            // 
            this.ivRbEulumdat.AutoSize = true;
            this.ivRbEulumdat.Checked = true;
            this.ivRbEulumdat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbEulumdat.Location = new System.Drawing.Point(16, 42);
            this.ivRbEulumdat.Name = "ivRbEulumdat";
            this.ivRbEulumdat.Size = new System.Drawing.Size(120, 17);
            this.ivRbEulumdat.TabIndex = 1;
            this.ivRbEulumdat.Text = "Eulumdat";
            this.ivRbEulumdat.UseVisualStyleBackColor = true;
            this.ivRbEulumdat.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbIES
            // 
            this.ivRbIES.AutoSize = true;
            this.ivRbIES.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbIES.Location = new System.Drawing.Point(16, 64);
            this.ivRbIES.Name = "ivRbIES";
            this.ivRbIES.Size = new System.Drawing.Size(120, 17);
            this.ivRbIES.TabIndex = 2;
            this.ivRbIES.TabStop = true;
            this.ivRbIES.Text = "IES";
            this.ivRbIES.UseVisualStyleBackColor = true;
            this.ivRbIES.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbTM14
            // 
            this.ivRbTM14.AutoSize = true;
            this.ivRbTM14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbTM14.Location = new System.Drawing.Point(16, 86);
            this.ivRbTM14.Name = "ivRbTM14";
            this.ivRbTM14.Size = new System.Drawing.Size(120, 17);
            this.ivRbTM14.TabIndex = 3;
            this.ivRbTM14.TabStop = true;
            this.ivRbTM14.Text = "TM14";
            this.ivRbTM14.UseVisualStyleBackColor = true;
            this.ivRbTM14.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbRolf
            // 
            this.ivRbRolf.AutoSize = true;
            this.ivRbRolf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbRolf.Location = new System.Drawing.Point(156, 20);
            this.ivRbRolf.Name = "ivRbRolf";
            this.ivRbRolf.Size = new System.Drawing.Size(120, 17);
            this.ivRbRolf.TabIndex = 4;
            this.ivRbRolf.TabStop = true;
            this.ivRbRolf.Text = "Rolf";
            this.ivRbRolf.UseVisualStyleBackColor = true;
            this.ivRbRolf.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbUld
            // 
            this.ivRbUld.AutoSize = true;
            this.ivRbUld.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbUld.Location = new System.Drawing.Point(156, 42);
            this.ivRbUld.Name = "ivRbUld";
            this.ivRbUld.Size = new System.Drawing.Size(120, 17);
            this.ivRbUld.TabIndex = 5;
            this.ivRbUld.TabStop = true;
            this.ivRbUld.Text = "ULD";
            this.ivRbUld.UseVisualStyleBackColor = true;
            this.ivRbUld.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbMax
            // 
            this.ivRbMax.AutoSize = true;
            this.ivRbMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbMax.Location = new System.Drawing.Point(156, 64);
            this.ivRbMax.Name = "ivRbMax";
            this.ivRbMax.Size = new System.Drawing.Size(120, 17);
            this.ivRbMax.TabIndex = 6;
            this.ivRbMax.TabStop = true;
            this.ivRbMax.Text = "Max";
            this.ivRbMax.UseVisualStyleBackColor = true;
            this.ivRbMax.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbLdtRange
            // 
            this.ivRbLdtRange.AutoSize = true;
            this.ivRbLdtRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbLdtRange.Location = new System.Drawing.Point(156, 86);
            this.ivRbLdtRange.Name = "ivRbLdtRange";
            this.ivRbLdtRange.Size = new System.Drawing.Size(120, 17);
            this.ivRbLdtRange.TabIndex = 7;
            this.ivRbLdtRange.TabStop = true;
            this.ivRbLdtRange.Text = "LDT Range";
            this.ivRbLdtRange.UseVisualStyleBackColor = true;
            this.ivRbLdtRange.CheckedChanged += new System.EventHandler(this.ivRbFormat_CheckedChanged);
            // 
            // ivRbIES91
            // 
            this.ivRbIES91.AutoSize = true;
            this.ivRbIES91.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbIES91.Location = new System.Drawing.Point(16, 20);
            this.ivRbIES91.Name = "ivRbIES91";
            this.ivRbIES91.Size = new System.Drawing.Size(120, 17);
            this.ivRbIES91.TabIndex = 0;
            this.ivRbIES91.TabStop = true;
            this.ivRbIES91.Text = "IES 91";
            this.ivRbIES91.UseVisualStyleBackColor = true;
            // 
            // ivRbIES95
            // 
            this.ivRbIES95.AutoSize = true;
            this.ivRbIES95.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbIES95.Location = new System.Drawing.Point(16, 42);
            this.ivRbIES95.Name = "ivRbIES95";
            this.ivRbIES95.Size = new System.Drawing.Size(120, 17);
            this.ivRbIES95.TabIndex = 1;
            this.ivRbIES95.TabStop = true;
            this.ivRbIES95.Text = "IES 95";
            this.ivRbIES95.UseVisualStyleBackColor = true;
            // 
            // ivRbIES2002
            // 
            this.ivRbIES2002.AutoSize = true;
            this.ivRbIES2002.Checked = true;
            this.ivRbIES2002.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivRbIES2002.Location = new System.Drawing.Point(16, 64);
            this.ivRbIES2002.Name = "ivRbIES2002";
            this.ivRbIES2002.Size = new System.Drawing.Size(120, 17);
            this.ivRbIES2002.TabIndex = 2;
            this.ivRbIES2002.Text = "IES 2002";
            this.ivRbIES2002.UseVisualStyleBackColor = true;

            // 
            // ivGrpIESFileVersion
            // 
            this.ivGrpIESFileVersion.Controls.Add(this.ivRbIES91);
            this.ivGrpIESFileVersion.Controls.Add(this.ivRbIES95);
            this.ivGrpIESFileVersion.Controls.Add(this.ivRbIES2002);
            this.ivGrpIESFileVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpIESFileVersion.Location = new System.Drawing.Point(312, 19);
            this.ivGrpIESFileVersion.Name = "ivGrpIESFileVersion";
            this.ivGrpIESFileVersion.Size = new System.Drawing.Size(200, 110);
            this.ivGrpIESFileVersion.TabIndex = 1;
            this.ivGrpIESFileVersion.TabStop = false;
            this.ivGrpIESFileVersion.Text = "IES File Version";
            // 
            // ivGrpOptions
            // 
            this.ivGrpOptions.Controls.Add(this.ivLblRotate);
            this.ivGrpOptions.Controls.Add(this.ivDbRotate);
            this.ivGrpOptions.Controls.Add(this.ivLblDegrees);
            this.ivGrpOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpOptions.Location = new System.Drawing.Point(518, 19);
            this.ivGrpOptions.Name = "ivGrpOptions";
            this.ivGrpOptions.Size = new System.Drawing.Size(340, 110);
            this.ivGrpOptions.TabIndex = 2;
            this.ivGrpOptions.TabStop = false;
            this.ivGrpOptions.Text = "Options";
            // 
            // ivLblRotate
            // 
            this.ivLblRotate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblRotate.Location = new System.Drawing.Point(16, 24);
            this.ivLblRotate.Name = "ivLblRotate";
            this.ivLblRotate.Size = new System.Drawing.Size(90, 13);
            this.ivLblRotate.TabIndex = 0;
            this.ivLblRotate.Text = "Rotate";
            // 
            // ivDbRotate
            // 
            this.ivDbRotate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ivDbRotate.FormattingEnabled = true;
            this.ivDbRotate.Location = new System.Drawing.Point(112, 20);
            this.ivDbRotate.Name = "ivDbRotate";
            this.ivDbRotate.Size = new System.Drawing.Size(100, 21);
            this.ivDbRotate.TabIndex = 1;
            // 
            // ivLblDegrees
            // 
            this.ivLblDegrees.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblDegrees.Location = new System.Drawing.Point(218, 24);
            this.ivLblDegrees.Name = "ivLblDegrees";
            this.ivLblDegrees.Size = new System.Drawing.Size(100, 13);
            this.ivLblDegrees.TabIndex = 2;
            this.ivLblDegrees.Text = "degrees";
            // 
            // ivGrpOutputFileName
            // 
            this.ivGrpOutputFileName.Controls.Add(this.ivEdtOutputFileName);
            this.ivGrpOutputFileName.Controls.Add(this.ivLblExtension);
            this.ivGrpOutputFileName.Controls.Add(this.ivEdtExtension);
            this.ivGrpOutputFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpOutputFileName.Location = new System.Drawing.Point(6, 135);
            this.ivGrpOutputFileName.Name = "ivGrpOutputFileName";
            this.ivGrpOutputFileName.Size = new System.Drawing.Size(852, 56);
            this.ivGrpOutputFileName.TabIndex = 3;
            this.ivGrpOutputFileName.TabStop = false;
            this.ivGrpOutputFileName.Text = "Output File Name";
            // 
            // ivEdtOutputFileName
            // 
            this.ivEdtOutputFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ivEdtOutputFileName.Location = new System.Drawing.Point(21, 19);
            this.ivEdtOutputFileName.Name = "ivEdtOutputFileName";
            this.ivEdtOutputFileName.Size = new System.Drawing.Size(633, 13);
            this.ivEdtOutputFileName.TabIndex = 0;
            // 
            // ivLblExtension
            // 
            this.ivLblExtension.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ivLblExtension.Location = new System.Drawing.Point(668, 19);
            this.ivLblExtension.Name = "ivLblExtension";
            this.ivLblExtension.Size = new System.Drawing.Size(70, 13);
            this.ivLblExtension.TabIndex = 1;
            this.ivLblExtension.Text = "Extension";
            // 
            // ivEdtExtension
            // 
            this.ivEdtExtension.Location = new System.Drawing.Point(744, 16);
            this.ivEdtExtension.Name = "ivEdtExtension";
            this.ivEdtExtension.Size = new System.Drawing.Size(90, 20);
            this.ivEdtExtension.TabIndex = 2;
            // 
            // ivGrpOutputDirectory
            // 
            this.ivGrpOutputDirectory.Controls.Add(this.ivEdtOutputDirectory);
            this.ivGrpOutputDirectory.Controls.Add(this.ivPbBrowse);
            this.ivGrpOutputDirectory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
            this.ivGrpOutputDirectory.Location = new System.Drawing.Point(6, 197);
            this.ivGrpOutputDirectory.Name = "ivGrpOutputDirectory";
            this.ivGrpOutputDirectory.Size = new System.Drawing.Size(852, 56);
            this.ivGrpOutputDirectory.TabIndex = 4;
            this.ivGrpOutputDirectory.TabStop = false;
            this.ivGrpOutputDirectory.Text = "Output Directory";
            // 
            // ivEdtOutputDirectory
            // 
            this.ivEdtOutputDirectory.Location = new System.Drawing.Point(21, 18);
            this.ivEdtOutputDirectory.Name = "ivEdtOutputDirectory";
            this.ivEdtOutputDirectory.Size = new System.Drawing.Size(713, 20);
            this.ivEdtOutputDirectory.TabIndex = 0;
            this.ivEdtOutputDirectory.TextChanged += new System.EventHandler(this.ivEdtOutputDirectory_TextChanged);
            // 
            // ivPbBrowse
            // 
            this.ivPbBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbBrowse.FocusRectangleEnabled = true;
            this.ivPbBrowse.ForeColor = System.Drawing.Color.White;
            this.ivPbBrowse.Image = null;
            this.ivPbBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbBrowse.Location = new System.Drawing.Point(744, 16);
            this.ivPbBrowse.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbBrowse.Name = "ivPbBrowse";
            this.ivPbBrowse.OffsetPressedContent = true;
            this.ivPbBrowse.Size = new System.Drawing.Size(91, 23);
            this.ivPbBrowse.StretchImage = false;
            this.ivPbBrowse.TabIndex = 1;
            this.ivPbBrowse.Text = "Browse";
            this.ivPbBrowse.TextDropShadow = false;
            this.ivPbBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbBrowse.UseVisualStyleBackColor = false;
            this.ivPbBrowse.Click += new System.EventHandler(this.ivPbBrowse_Click);
            // 
            // ivFolderBrowserDialog
            // 
            this.ivFolderBrowserDialog.ShowNewFolderButton = true;
            // 
            // ivPbConvert
            // 
            this.ivPbConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbConvert.FocusRectangleEnabled = true;
            this.ivPbConvert.ForeColor = System.Drawing.Color.White;
            this.ivPbConvert.Image = null;
            this.ivPbConvert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbConvert.Location = new System.Drawing.Point(690, 593);
            this.ivPbConvert.MouseOver_Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(98)))), ((int)(((byte)(243)))));
            this.ivPbConvert.Name = "ivPbConvert";
            this.ivPbConvert.OffsetPressedContent = true;
            this.ivPbConvert.Size = new System.Drawing.Size(91, 23);
            this.ivPbConvert.StretchImage = false;
            this.ivPbConvert.TabIndex = 2;
            this.ivPbConvert.Text = "Convert";
            this.ivPbConvert.TextDropShadow = false;
            this.ivPbConvert.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ivPbConvert.UseVisualStyleBackColor = false;
            // 
            // ivPbClose
            // 
            this.ivPbClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(216)))));
            this.ivPbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ivPbClose.FocusRectangleEnabled = true;
            this.ivPbClose.ForeColor = System.Drawing.Color.White;
            this.ivPbClose.Image = null;
            this.ivPbClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ivPbClose.Location = new System.Drawing.Point(788, 593);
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
            // FormExportCommon
            // 
            // No AutoScale settings of its own: the derived designers set them (6 x 13, Font), and
            // the base controls are scaled once with theirs.
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.ivPbClose;
            this.ClientSize = new System.Drawing.Size(893, 621);
            this.Controls.Add(this.ivGrpConvertLuminaire);
            this.Controls.Add(this.ivPbConvert);
            this.Controls.Add(this.ivPbClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportCommon";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export";
            this.ivGrpConvertLuminaire.ResumeLayout(false);
            this.ivGrpOutputFileFormat.ResumeLayout(false);
            this.ivGrpOutputFileFormat.PerformLayout();
            this.ivGrpIESFileVersion.ResumeLayout(false);
            this.ivGrpIESFileVersion.PerformLayout();
            this.ivGrpOptions.ResumeLayout(false);
            this.ivGrpOutputFileName.ResumeLayout(false);
            this.ivGrpOutputFileName.PerformLayout();
            this.ivGrpOutputDirectory.ResumeLayout(false);
            this.ivGrpOutputDirectory.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
