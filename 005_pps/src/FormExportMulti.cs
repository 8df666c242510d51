using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using luminaire;

namespace pps
{
  /// <summary>
  /// Dialog that exports all currently selected luminaires at once.
  /// </summary>
  public class FormExportMulti : FormExportCommon
  {
    /// <summary>
    /// Code that the PDT component reports when a rotation cannot be applied.
    /// </summary>
    private const int PDT_ERROR_ROTATION_NOT_POSSIBLE = 79;

    private System.Collections.Generic.List<CSharedLuminaire> ivSharedLuminaires;
    private bool ivLdtRangeIsContinuus;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox ivGrpCurrentSelectedLuminaire;
    private System.Windows.Forms.ListBox ivLbCurrentlySelectedLuminaires;
    private System.Windows.Forms.ProgressBar ivPBarExportLum;

    public FormExportMulti(CLuminaireTypeSelector aLuminaireTypeSelector, Form aParentForm)
    {
      ivParentForm = aParentForm;
      ivLuminaireTypeSelector = aLuminaireTypeSelector;
      ivSharedLuminaires = ivLuminaireTypeSelector.SharedLuminaires;
      ivLastSettings = new LastSettings();

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      Init();
    }

    /// <summary>
    /// Only this constructor can set the continuity flag; the other leaves it false, which makes
    /// ValidateLdtRange reject the LDT range option.
    /// </summary>
    public FormExportMulti(CLuminaireTypeSelector aLuminaireTypeSelector, Form aParentForm, bool aContinuus)
    {
      ivParentForm = aParentForm;
      ivLuminaireTypeSelector = aLuminaireTypeSelector;
      ivSharedLuminaires = ivLuminaireTypeSelector.SharedLuminaires;
      ivLdtRangeIsContinuus = aContinuus;
      ivLastSettings = new LastSettings();

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // InitializeComponent must run first because Init sets properties on the controls it
      // creates.
      Init();
    }


    /// <summary>
    /// Set the Texts in the given language from a string table
    /// </summary>
    private void SetMultiLanguageStrings()
    {
      base.SetMultiLanguageStrings();

      ivGrpCurrentSelectedLuminaire.Text = "Currently Selected Luminaires";
      ivGrpConvertLuminaire.Text = "Convert Luminaires";
      ivGrpOutputFileName.Text = "Output File Names";
      ivEdtOutputFileName.Text = "The reference name is used as file name";

      if (CPPS.DlgStrings[CLiterals.STR_4_GB_CURRENTS] != null) // Currently Selected Luminaires
      {
        ivGrpCurrentSelectedLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_CURRENTS];
      }
      // The count is added to this text on every layout pass, so the translated text is saved once
      // here to keep counts from stacking up.
      ivGrpCurrentSelectedLuminaireText = ivGrpCurrentSelectedLuminaire.Text;
      if (CPPS.DlgStrings[CLiterals.STR_4_GB_CONVERT_LUMINAIRES] != null) // Convert Luminaires
      {
        ivGrpConvertLuminaire.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_CONVERT_LUMINAIRES];
      }
      if (CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_FILE_NAMES] != null) // Output File Names
      {
        ivGrpOutputFileName.Text = CPPS.DlgStrings[CLiterals.STR_4_GB_OUTPUT_FILE_NAMES];
      }
      if (CPPS.DlgStrings[CLiterals.STR_4_ST_OUTPUT_FILE_NAME_REMARK] != null) // The reference name is used as file name
      {
        ivEdtOutputFileName.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_OUTPUT_FILE_NAME_REMARK];
      }
    }

    string ivGrpCurrentSelectedLuminaireText = "";


    /// <summary>
    /// Initialise the form
    /// </summary>
    private void Init()
    {
      base.Init();
      SetMultiLanguageStrings();
      ivEdtOutputFileName.ReadOnly = true;

      // The Max option is disabled by default
      // Only enable it if the first selected luminaire comes from the database
      ivRbMax.Enabled = false;
      // Only the first selected entry decides this, even when later entries come from files.
      if ((ivSharedLuminaires.Count > 0) && (ivSharedLuminaires[0].ContentFromDatabase))
      {
        ivRbMax.Enabled = true;
      }
    }


    // ************** EVENTS START ******************

    /// <summary>
    /// EnterUserControlEvent (load)
    /// - Adjust text of the output file
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EnterUserControlEvent(object sender, System.Windows.Forms.LayoutEventArgs e)
    {
      // This handler runs on every Layout event, so the list is cleared and refilled each time.
      // With no selection the old items are left in place.
      if (ivSharedLuminaires.Count > 0)
      {
        ivLbCurrentlySelectedLuminaires.Items.Clear();

        int l_Count = ivSharedLuminaires.Count;
        for (int Ix = 0; Ix < l_Count; Ix++)
        {
          CSharedLuminaire l_SharedLuminaire = ivSharedLuminaires[Ix]; // shorten code

          if (l_SharedLuminaire.ContentFromDatabase)
          {
            ivLbCurrentlySelectedLuminaires.Items.Add(l_SharedLuminaire.ReferenceName);
          }
          else
          {
            ivLbCurrentlySelectedLuminaires.Items.Add(l_SharedLuminaire.FileName);
          }
        } // for Ix
      }

      // Convert stays disabled while nothing is selected.
      ivPbConvert.Enabled = (ivSharedLuminaires.Count != 0);


      string l_Str = "";
      // For example, 3 entries give "3 Currently Selected Luminaires".
      l_Str = String.Format("{0} {1}", ivSharedLuminaires.Count, ivGrpCurrentSelectedLuminaireText);
      ivGrpCurrentSelectedLuminaire.Text = l_Str;

      UpdateOutputFileName();
    }
    // ************** EVENTS END   ******************


    /// <summary>
    /// Updates the output file name based on the first selected luminaire
    /// </summary>
    protected void UpdateOutputFileName()
    {
      if (ivSharedLuminaires.Count == 0)
        return;

      // The hint text depends only on the first selected entry.
      if (ivSharedLuminaires[0].ContentFromDatabase)
      {
        if (CPPS.DlgStrings[CLiterals.STR_4_ST_OUTPUT_FILE_NAME_REMARK] != null) // The reference name is used as file name
        {
          ivEdtOutputFileName.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_OUTPUT_FILE_NAME_REMARK];
        }
      }
      else
      {
        if (CPPS.DlgStrings[CLiterals.STR_4_ST_REMARK_FOR_LUMINAIRES_FROM_FILE] != null) // The luminaire name is used as file name
        {
          ivEdtOutputFileName.Text = CPPS.DlgStrings[CLiterals.STR_4_ST_REMARK_FOR_LUMINAIRES_FROM_FILE];
        }
      }

      if (ivRbLdtRange.Checked)
      {
        // Replaces the hint with the combined range name, or with "?" when CheckLDTRangeSelection
        // fails.
        ivEdtOutputFileName.Text = MakeLDTRangeOutputFileName();
      }
    }


    /// <summary>
    /// Read a luminaire from a photometric file
    /// </summary>
    /// <param name="aFile">File to read from</param>
    /// <param name="aAllowedInputFormats">Allowed input formats for the file to read</param>
    /// <param name="aLampFlux">Changes the lumen flux to this value</param>
    /// <returns>Luminaire based on the file-content</returns>
    private ILuminaire ReadLuminaireFromFile(string aFile, ArrayList aAllowedInputFormats, float aLampFlux)
    {
      ILuminaire l_Luminaire = new CLuminaire(CPPS.PdtComInstance);
      try
      {
        bool l_ErrFlag;
        CFileReaderAny l_FileReader = new CFileReaderAny(aFile, aAllowedInputFormats, ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily);
        l_FileReader.ReadFile(l_Luminaire, out l_ErrFlag);
        l_Luminaire.GeneralInfo.SourceType = ESourceType.eFile;
        l_Luminaire.GeneralInfo.SourcePath = aFile;

        // A flux of zero or less keeps the flux read from the file.
        if (aLampFlux > 0)
        {
          l_Luminaire.PhotometricProduct.Flux = aLampFlux;
        }

        // Validate the Luminaire (Photometric data can be not valid)
        EInvalidField l_InvalidFields = ((CLuminaire)l_Luminaire).IsValid();
        String l_InvalidFieldsStr = CPPS.GetInvalidFieldErrorString(l_InvalidFields);
        if (l_InvalidFields != EInvalidField.OK)
        {
          throw new pps.Exceptions.CLuminaireNotValidException(CPPS.ErrStrings[CErrors.ERR_5_LUMINAIRE_VALIDATION_ERROR]) // "Luminaire does not pass Validity check."
          {
            Parameters = new string[] { CPPS.GetInvalidFieldErrorString(l_InvalidFields) }
          };
        }
        // check photometry
        if (!l_Luminaire.PhotometricPerformance.CIECode.Defined())
        {
          int l_Res = l_Luminaire.FillLORsPdtCom();
          if (l_Res != 0)
          {
            throw new Exceptions.CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]) // "Can't compute luminaire beam angles."
            {
              Parameters = new string[] { ((EPdtErrors)l_Res).ToString() }
            };
          }
        }
      } // try
      catch (Exceptions.CLuminaireNotValidException)
      {
        throw;
      }
      catch (Exceptions.CPdtComException)
      {
        throw;
      }
      catch (System.Exception e)
      {
        throw new Exceptions.CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR], e); // "Unable to read file."
      }
      return l_Luminaire;
    }


    /// <summary>
    /// Creates the string with lamp-specific details for the output
    /// </summary>
    /// <param name="aLuminaireToConvert">Luminaire of which the details are gathered</param>
    /// <returns>
    /// String with lamp-specific details for the output
    /// </returns>
    private string CreateLampPartForLdtRange(ILuminaire aLuminaireToConvert)
    {
      int l_AmountOfLamps = aLuminaireToConvert.PhotometricProduct.NrOfLamps;
      string l_LampName = aLuminaireToConvert.Lamp.Name;

      string l_LampCctFromSpctractral = aLuminaireToConvert.Lamp.ColourCode;
      // A colour code of "N/A" (any case), empty or "-" is left off the lamp name.
      if (l_LampCctFromSpctractral.ToUpper() != "N/A" && l_LampCctFromSpctractral != "" && l_LampCctFromSpctractral != "-") {
        l_LampName = l_LampName + "/" + l_LampCctFromSpctractral;
      }

      double l_Flux = aLuminaireToConvert.PhotometricProduct.Flux;
      // Flux is per lamp, so it is multiplied by the lamp count. For example, 2 lamps at 1250.5 lm
      // give "2501.00".
      double l_FluxTotal = l_Flux * l_AmountOfLamps;
      string l_FluxTotalStr = String.Format(new CultureInfo("en-US"), "{0:F2}", l_FluxTotal);

      string l_ColourRenderingIndex = "";

      bool l_Pcond_Available = aLuminaireToConvert.PhotometricProduct.PowerConsumptionDefined();
      double l_Pcond = aLuminaireToConvert.PhotometricProduct.PowerConsumption;
      // An undefined power consumption is written as "0.0" and not left empty.
      string l_PcondStr = "0.0";
      if (l_Pcond_Available)
      {
        l_PcondStr = String.Format(new CultureInfo("en-US"), "{0:F1}", l_Pcond);
      }

      // Six newline-terminated lines in this order: lamp count, lamp name, total flux, colour
      // code, an always-empty colour rendering index, and power. The en-US culture keeps '.' as
      // the decimal separator.
      string l_Part = String.Format(new CultureInfo("en-US"), "{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n",
        l_AmountOfLamps.ToString(), l_LampName, l_FluxTotalStr, l_LampCctFromSpctractral, l_ColourRenderingIndex, l_PcondStr);

      return l_Part;
    }


    /// <summary>
    /// Given a selection of LED-HB files in the database, check if LDT-Range is possible and combineble
    /// </summary>
    /// <returns>
    /// Whether the LDT-Range selection is valid or not
    /// </returns>
    private bool CheckLDTRangeSelection()
    {
      bool l_Success = true;

      int l_Selected = ivSharedLuminaires.Count;

      // Check if LED Housings are all the same
      int l_HousingCountPossibilities = 0;
      // Each entry is compared with the first one, and every mismatch adds one. For example,
      // housings A, B, B give 3, not 2. Only a result of 1 means all entries match.
      string l_HousingRepeated = ""; // To check if all files come from the same housing
      for (int i = 0; i < l_Selected; i++)
      {
        if (i == 0)
        {
          l_HousingRepeated = ivSharedLuminaires[i].Housing;
          l_HousingCountPossibilities += 1;
        }
        else
        {
          if (ivSharedLuminaires[i].Housing != l_HousingRepeated)
          {
            l_HousingCountPossibilities += 1;
          }
        }
      }

      // Check if distributors are all the same
      int l_DistCountPossibilities = 0;
      string l_DistRepeated = ""; // To check if all files come from the same distributor
      for (int i = 0; i < l_Selected; i++)
      {
        if (i == 0)
        {
          l_DistRepeated = ivSharedLuminaires[i].Distributor;
          l_DistCountPossibilities += 1;
        }
        else
        {
          if (ivSharedLuminaires[i].Distributor != l_DistRepeated)
          {
            l_DistCountPossibilities += 1;
          }
        }
      }


      // Check if the lamp colours are all the same
      int l_LumenCountPossibilities = 0;
      string l_LumenPreviousValue = "";
      for (int i = 0; i < l_Selected; i++)
      {
        if (i == 0)
        {
          l_LumenPreviousValue = ExtractColourFromLamp(ivSharedLuminaires[i].NrXLamps);
          l_LumenCountPossibilities += 1;
        }
        else
        {
          string l_CurrentVal = ExtractColourFromLamp(ivSharedLuminaires[i].NrXLamps);
          if (l_CurrentVal != l_LumenPreviousValue)
            l_LumenCountPossibilities += 1;
        }
      }

      // Only database entries are counted here. File entries still take part in the housing,
      // distributor and colour checks above.
      int l_LED_HB = 0; // Number of files that have "LED-HB" in their names
      int l_NO_HB = 0; // Number of luminaires that DON'T have "LED-HB" in their names
      for (int i = 0; i < l_Selected; i++)
      {
        if (ivSharedLuminaires[i].ContentFromDatabase)
        {
          if (ivSharedLuminaires[i].NrXLamps.Contains("LED-HB"))
          {
            l_LED_HB++;
          }
          else
          {
            l_NO_HB++;
          }
        }
      }

      // The selection must share one housing, one distributor and one colour. It also needs
      // exactly one database entry containing "LED-HB" and at least one other database entry.
      l_Success = (l_HousingCountPossibilities == 1) && (l_DistCountPossibilities == 1) && (l_LumenCountPossibilities == 1) && (l_LED_HB == 1) && (l_NO_HB > 0);

      return l_Success;
    }


    /// <summary>
    /// Given a string representing lumens number, grab the number from the string
    /// </summary>
    /// <param name="aLamp">String with lumen specifier</param>
    /// <returns>Get the number of lumens of such selected lamp</returns>
    private int Led2Int(string aLamp)
    {
      // Returns 0 when "LED" or "-" is missing. The first "-" in the whole string must come after
      // "LED". For example, "LED083-4S/847_LD" gives "083", which parses to 83.
      string res = "000";
      string file = aLamp; //e.g. "LED083-4S/847_LD"
      int start = file.IndexOf("LED");
      int end = file.IndexOf("-");
      if (start != -1 && end != -1)
      {
        start += 3;
        res = file.Substring(start, end - start); //obtain the LED number in string format (e.g. "083")
      }
      return Int32.Parse(res);
    }


    /// <summary>
    /// Create output file name based on selected luminaries and make an LDT range if possible
    /// </summary>
    /// <returns>
    /// Resulting LDT range output file name
    /// </returns>
    private string MakeLDTRangeOutputFileName()
    {
      string l_FileName = "";
      ArrayList l_Lamps; // Names of files selected
      int l_Selected = ivSharedLuminaires.Count; // Selected files by the user


      // Entries are handled in selection order.
      if (CheckLDTRangeSelection()) // If the selected files are valid for LDT range
      {
        // Obtain array of lamp names
        l_Lamps = new ArrayList();
        for (int i = 0; i < l_Selected; i++)
        {
          if (ivSharedLuminaires[i].ContentFromDatabase)
          {
            if (ivSharedLuminaires[i].NrXLamps.Contains("LED-HB"))
            {
              // Get original name of the LED package module
              string l_OriginalName = ivSharedLuminaires[i].ReferenceName;

              // Sort the lamp names by lumen for easier parse afterwards
              List<string> l_List = new List<string>();
              // At this point the list holds only the non-HB names of entries that come before the
              // HB entry in the selection.
              for (int j = 0; j < l_Lamps.Count; j++)
              {
                l_List.Add(l_Lamps[j].ToString());
              }
              l_List.Sort(
                delegate (string s1, string s2)
                {
                  return Led2Int(s1).CompareTo(Led2Int(s2));
                });

              // Clear and reconvert list to plain array list again
              l_Lamps = new ArrayList();
              for (int j = 0; j < l_List.Count; j++)
              {
                l_Lamps.Add(l_List[j].ToString());
              }

              AdjustReferenceName(ref l_OriginalName, l_Lamps);
              // The HB entry's adjusted reference name becomes the output name. The selection
              // check allows only one HB entry.
              l_FileName = l_OriginalName; // Example: "RC136-LED0XX-2D1/849-XXX-740"
            }
            else // Collect the lamp names of the non-HB luminaires
            {
              string l_Str = ivSharedLuminaires[i].NrXLamps;
              l_Lamps.Add(l_Str);
            }
          }
        }
      }
      else // There is something wrong with the file selection => return "?"
      {
        l_FileName = "?";
      }


      return l_FileName; // "?" when invalid file names were selected
    }



    /// <summary>
    /// Click on Convert to export the selected luminaires.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ivPbConvert_Click(object sender, EventArgs e)
    {
      ArrayList l_Messages;
      ArrayList l_LampParts; // for each lamp, the info needed to build the header of the output string
      ArrayList l_LampFluxes; // for each lamp, the corresponding flux (needed to decide which one is brighter, and hence print it first)
      int l_ShrLampCounter;
      ILuminaire l_Luminaire;
      ILuminaire l_BrightestLuminaire = null; // Reset and keep track of the luminaire with higest lumen flux
      string l_LdtStr = ""; // Content of the LDT range file
      Bitmap l_LuminaireBitmap;
      int l_LuminairePictureSize; // Size of the Thumbnail

      // ValidateLdtRange shows its own message, so the handler returns before the cursor or the
      // log are touched.
      if (!ValidateLdtRange())
        return;

      Cursor = Cursors.WaitCursor;

      l_Messages = new ArrayList();
      l_LampParts = new ArrayList();
      l_LampFluxes = new ArrayList();


      l_Messages.Add(CPPS.DlgStrings[CLiterals.STR_6_ST_START]); // Writing files started.
      int l_Count = ivSharedLuminaires.Count;
      ivPBarExportLum.Maximum = l_Count;
      ivPBarExportLum.Value = 0;
      ivPBarExportLum.Visible = true;

      for (l_ShrLampCounter = 0; l_ShrLampCounter < l_Count; l_ShrLampCounter++)
      {
        if (ivSharedLuminaires[l_ShrLampCounter].ContentFromDatabase)
        {
          l_Luminaire = null;
          l_Messages.Add(CPPS.DlgStrings[CLiterals.STR_6_ST_CONVERT]
                         + ": "
                         + ivSharedLuminaires[l_ShrLampCounter].ReferenceName);
          try
          {
            // get image
            l_LuminairePictureSize = 750;
            l_LuminaireBitmap = CDbQuery.GetPictureFromDatabase(ivSharedLuminaires[l_ShrLampCounter].Criteria,
                                         ivSharedLuminaires[l_ShrLampCounter].Housing,
                                         ivSharedLuminaires[l_ShrLampCounter].Distributor,
                                         l_LuminairePictureSize, l_LuminairePictureSize,
                                         ivSharedLuminaires[l_ShrLampCounter].MarketGroup,
                                         ivSharedLuminaires[l_ShrLampCounter].LanguageCode,
                                         ivSharedLuminaires[l_ShrLampCounter].Database,
                                         true, true);

            // read ldt
            l_Luminaire = CDbQuery.ReadLuminaireFromDatabase(ivSharedLuminaires[l_ShrLampCounter].Database,
                                                             ivSharedLuminaires[l_ShrLampCounter].DBVersion,
                                                             ivSharedLuminaires[l_ShrLampCounter].MarketGroup,
                                                             ivSharedLuminaires[l_ShrLampCounter].LanguageCode,
                                                             false,
                                                             ivSharedLuminaires[l_ShrLampCounter].Criteria,
                                                             ivSharedLuminaires[l_ShrLampCounter].Housing,
                                                             ivSharedLuminaires[l_ShrLampCounter].Distributor,
                                                             ivSharedLuminaires[l_ShrLampCounter].NrXLamps,
                                                             ivSharedLuminaires[l_ShrLampCounter].Gear,
                                                             ivSharedLuminaires[l_ShrLampCounter].Colour,
                                                             ivLuminaireTypeSelector.Caller.ClientRefNameWithFamily,
                                                             l_LuminaireBitmap, ivSharedLuminaires[l_ShrLampCounter].DbTranslations,
                                                             true, true);

            // export
            if (l_Luminaire.GeneralInfo.ReferenceName != ivSharedLuminaires[l_ShrLampCounter].ReferenceName)
            {
              l_Luminaire.GeneralInfo.ReferenceName = ivSharedLuminaires[l_ShrLampCounter].ReferenceName;
            }

            if (ivRbLdtRange.Checked == false)
            {
              ExportLuminaireToFile(l_Luminaire, "", true, l_Messages);
            }
            else // make LDT range
            {
              // The range file is built when the HB entry is reached. It uses only the lamp parts
              // of non-HB entries processed before it.
              if (ivSharedLuminaires[l_ShrLampCounter].NrXLamps.Contains("LED-HB")) // Either read the generic lamp part from the only HB lamp in the file
              {
                GenetateLdtFileString(l_Luminaire, out l_LdtStr, true, l_Messages);

                string[] l_LdtStrLines = l_LdtStr.Split('\n');
                // The value on the 24th line (index 23) of the generated string is parsed with
                // en-US, so '.' is expected as the decimal separator.
                double l_BaseFlux = Double.Parse(l_LdtStrLines[23], new CultureInfo("en-US"));

                AddLampPartListToLdtString(l_LampParts, l_LampFluxes, l_BaseFlux, ref l_LdtStr); // Add generic block with lamp parts

                AddAdditionalInformationToLdtString(l_Luminaire, ref l_LdtStr);

                // Sort generic parts by lumen for LDT file validity
                List<string> l_List = new List<string>();
                for (int i = 0; i < l_LampParts.Count; i++)
                {
                  l_List.Add(l_LampParts[i].ToString());
                }
                l_List.Sort(
                  delegate (string s1, string s2)
                  {
                    return Led2Int(s1).CompareTo(Led2Int(s2));
                  });

                // Clear and reconvert list to plain array list again
                l_LampParts = new ArrayList();
                for (int i = 0; i < l_List.Count; i++)
                {
                  l_LampParts.Add(l_List[i].ToString());
                }

                // Write lamp-specific reference file name stuff
                AdjustReferenceName(ref l_Luminaire, l_LampParts); // Example:  RC136-LED051-2S3/1ebdc4e1
                // Used later as the luminaire for writing the range file.
                l_BrightestLuminaire = l_Luminaire; // Keep track of the last (the brightest) selected HB file (normally only one)
              }
              else // Or write specific lamp part information from the selected non-HB lamp
              {
                // Get lamp-specific information from the selected files
                string l_Part = CreateLampPartForLdtRange(l_Luminaire);
                // Parts and fluxes are appended together, so until the HB entry is sorted, index i
                // in both lists refers to the same luminaire.
                l_LampParts.Add(l_Part); // Save lamp part info

                // check lamp flux (because, as we will see later, the breanchmark to decide which one comes first is total lumens, not nominal lumens)
                int l_AmountOfLamps = l_Luminaire.PhotometricProduct.NrOfLamps;
                double l_Flux = l_Luminaire.PhotometricProduct.Flux;
                double l_FluxTotal = l_Flux * l_AmountOfLamps;
                l_LampFluxes.Add(l_FluxTotal);
              }
            }
          } // try
          catch (Exceptions.CLuminaireDatabaseReadException)
          {
            l_Messages.Add("+->" + CPPS.ErrStrings[CErrors.ERR_1_DATABASE_READ_LUMINAIRE_ERROR]);
          }
          catch (Exceptions.CPdtComException)
          {
            l_Messages.Add("+->" + CPPS.ErrStrings[CErrors.ERR_1_DATABASE_READ_LUMINAIRE_ERROR]);
          }
          catch (Exceptions.CCommunicationException)
          {
            l_Messages.Add("+->" + CPPS.ErrStrings[CErrors.ERR_5_INTERNET_COMMUNICATION_ERROR]);
            // Moving the counter to the end stops the loop after a communication failure. No later
            // entries are attempted.
            l_ShrLampCounter = l_Count;
          }
        }
        else
        {
          l_Messages.Add(CPPS.DlgStrings[CLiterals.STR_6_ST_CONVERT]
                         + ": "
                         + ivSharedLuminaires[l_ShrLampCounter].FileName);
          try
          {
            // File entries are always exported one by one, even when the range option is selected.
            l_Luminaire = ReadLuminaireFromFile(ivSharedLuminaires[l_ShrLampCounter].FileName,
              ivSharedLuminaires[l_ShrLampCounter].AllowedInputFormats,
              ivSharedLuminaires[l_ShrLampCounter].LampFlux);
            ExportLuminaireToFile(l_Luminaire, ivSharedLuminaires[l_ShrLampCounter].FileName, true,
                                  l_Messages);
          }
          catch (pps.Exceptions.CLuminaireNotValidException exc)
          {
            l_Messages.Add("+->" + exc.Message);
          }
          catch (pps.Exceptions.CPdtComException exc)
          {
            l_Messages.Add("+->" + exc.Message);
          }
          catch (pps.Exceptions.CLuminaireFileReadException exc)
          {
            l_Messages.Add("+->" + exc.Message);
          }
        }
        // Progress advances once per entry, whether it succeeded or failed.
        ivPBarExportLum.Increment(1);
      } // for

      // The range string is only non-empty when an HB entry was read successfully, so nothing is
      // written otherwise.
      if (ivRbLdtRange.Checked && l_LdtStr != "") // try to make LDT range with all the information gathered
        ExportOutputFileStringToFile(l_BrightestLuminaire, l_LdtStr, "", true, l_Messages);

      ivPBarExportLum.Visible = false;
      l_Messages.Add(CPPS.DlgStrings[CLiterals.STR_6_ST_END]); // Writing files finished.
      string l_Title = "Log Dialog: Convert Files";
      if (CPPS.DlgStrings[CLiterals.STR_6_ST_CONVERSION_LOG] != null)
      {
        l_Title = CPPS.DlgStrings[CLiterals.STR_6_ST_CONVERSION_LOG];
      }
      Cursor = Cursors.Default;
      // The log is modal and lists every success and failure message collected above.
      FormLog l_FormLog = new FormLog(l_Messages, l_Title);
      _ = l_FormLog.ShowDialog();
    }


    /// <summary>
    /// Updates the output file name based on radio buttons
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ivRbOutputFileFormat_CheckedChanged(object sender, EventArgs e)
    {
      UpdateOutputFileName();
    }


    /// <summary>
    /// Validate whether LDT-Range export is possible (based on block conditions)
    /// </summary>
    /// <returns>
    /// Validity of LDT export selection
    /// </returns>
    private bool ValidateLdtRange()
    {
      bool l_Success = true;
      string l_Error_Message = "";
      try
      {
        l_Error_Message = "The LDT Range option is only possible if:\n- Only one optic is selected\n- The \"LED-HB\" file is selected\n- Lumen packages selected are included in the range mentioned in the name of the \"LED-HB\" photometry.";
        if (CPPS.ErrStrings[CErrors.ERR_4_NOT_CONTINUUS] != null)
        {
          l_Error_Message = CPPS.ErrStrings[CErrors.ERR_4_NOT_CONTINUUS];
        }

        // A non-continuous range is rejected before the selection is even examined.
        if (ivRbLdtRange.Checked && (ivLdtRangeIsContinuus == false))
        {
          throw new pps.Exceptions.CInvalidInputException(l_Error_Message);
        }
        if (ivRbLdtRange.Checked && (CheckLDTRangeSelection() == false))
        {
          throw new pps.Exceptions.CInvalidInputException(l_Error_Message);
        }
      }
      catch (Exceptions.CInvalidInputException e)
      {
        e.ShowException();
        l_Success = false;
      }
      return l_Success;
    }



    #region Windows Form Designer generated stuff

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.ivGrpCurrentSelectedLuminaire = new System.Windows.Forms.GroupBox();
      this.ivLbCurrentlySelectedLuminaires = new System.Windows.Forms.ListBox();
      this.ivPBarExportLum = new System.Windows.Forms.ProgressBar();
      this.ivGrpConvertLuminaire.SuspendLayout();
      this.ivGrpOptions.SuspendLayout();
      this.ivGrpOutputFileFormat.SuspendLayout();
      this.ivGrpIESFileVersion.SuspendLayout();
      this.ivGrpOutputFileName.SuspendLayout();
      this.ivGrpOutputDirectory.SuspendLayout();
      this.ivGrpCurrentSelectedLuminaire.SuspendLayout();
      this.SuspendLayout();
      ivPbConvert.Click += new EventHandler(ivPbConvert_Click);
      ivRbTM14.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      ivRbIES.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      ivRbEulumdat.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      ivRbPhillum.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      ivEdtOutputFileName.BackColor = System.Drawing.SystemColors.ControlLightLight;
      ivRbRolf.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      ivRbUld.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      ivRbMax.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      ivRbLdtRange.CheckedChanged += new EventHandler(ivRbOutputFileFormat_CheckedChanged);
      // 
      // ivGrpCurrentSelectedLuminaire
      // 
      this.ivGrpCurrentSelectedLuminaire.Controls.Add(this.ivLbCurrentlySelectedLuminaires);
      this.ivGrpCurrentSelectedLuminaire.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(87)))), ((int)(((byte)(212)))));
      this.ivGrpCurrentSelectedLuminaire.Location = new System.Drawing.Point(15, 9);
      this.ivGrpCurrentSelectedLuminaire.Name = "ivGrpCurrentSelectedLuminaire";
      this.ivGrpCurrentSelectedLuminaire.Size = new System.Drawing.Size(866, 252);
      this.ivGrpCurrentSelectedLuminaire.TabIndex = 0;
      this.ivGrpCurrentSelectedLuminaire.TabStop = false;
      this.ivGrpCurrentSelectedLuminaire.Text = "Currently Selected Luminaire";
      // 
      // ivLbCurrentlySelectedLuminaires
      // 
      this.ivLbCurrentlySelectedLuminaires.FormattingEnabled = true;
      this.ivLbCurrentlySelectedLuminaires.Location = new System.Drawing.Point(16, 24);
      this.ivLbCurrentlySelectedLuminaires.Name = "ivLbCurrentlySelectedLuminaires";
      this.ivLbCurrentlySelectedLuminaires.SelectionMode = System.Windows.Forms.SelectionMode.None;
      this.ivLbCurrentlySelectedLuminaires.Size = new System.Drawing.Size(835, 212);
      this.ivLbCurrentlySelectedLuminaires.TabIndex = 0;
      // 
      // ivPBarExportLum
      // 
      this.ivPBarExportLum.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.ivPBarExportLum.Location = new System.Drawing.Point(305, 593);
      this.ivPBarExportLum.Name = "ivPBarExportLum";
      this.ivPBarExportLum.Size = new System.Drawing.Size(91, 23);
      this.ivPBarExportLum.Step = 1;
      this.ivPBarExportLum.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      this.ivPBarExportLum.TabIndex = 63;
      this.ivPBarExportLum.Visible = false;
      // 
      // FormExportMulti
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.ClientSize = new System.Drawing.Size(893, 621);
      this.Controls.Add(this.ivPBarExportLum);
      this.Controls.Add(this.ivGrpCurrentSelectedLuminaire);
      this.Name = "FormExportMulti";
      this.Layout += new System.Windows.Forms.LayoutEventHandler(this.EnterUserControlEvent);
      this.Controls.SetChildIndex(this.ivGrpCurrentSelectedLuminaire, 0);
      this.Controls.SetChildIndex(this.ivGrpConvertLuminaire, 0);
      this.Controls.SetChildIndex(this.ivPbClose, 0);
      this.Controls.SetChildIndex(this.ivPbConvert, 0);
      this.Controls.SetChildIndex(this.ivPBarExportLum, 0);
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
      this.ResumeLayout(false);
    }

    #endregion

    #endregion

  } // FormExportMulti
}
