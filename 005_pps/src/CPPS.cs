/*
 * Runs a session for adding luminaires. The host first sets the allowed input formats, language,
 * client and dialog options, then calls StartAddLuminaires. That method loads saved settings and
 * language tables, finds a database path and runs a selector dialog made for the requested format.
 * AddListLuminaires takes a batch, filters it through BeforeAddLuminaire, appends accepted items
 * to the caller's list and to the added list, and sets the modified flag that StartAddLuminaires
 * returns. A static constructor probes once for a COM data component, and static helpers check,
 * browse for or describe a password-protected database, falling back from a remote API to the
 * local file. A private routine decrypts and verifies a key file, which decides the luminaire-list
 * permission and reports expiry.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using pps.Exceptions;
using luminaire;
using Microsoft.Win32;

namespace pps
{
  /// <summary>
  /// Per-session state lives in instance fields, but the language tables, the COM instance and its
  /// language code are static, so every instance shares them.
  /// </summary>
  public class CPPS
  {
    #region Defintions
    /// <summary>
    /// Aliases share values: IES and IES2002 equal Ies, LTLI equals Ltli and TM14 equals Tm14.
    /// Equality checks and ArrayList.Contains therefore treat each pair as one format.
    /// InputFormatIsFile counts the six entries from DatabaseSingle to Export, minus the file-type
    /// ones, as non-file and every other value as a file format.
    /// </summary>
    public enum      EInputFormat
    { DatabaseSingle//defined by CPPS
    , Database_And_AnyFile//defined by CPPS
    , Database//defined by CPPS
    , AnyFile//defined by CPPS
    , None//defined by CPPS
    , Phillum//defined by CPPS
    , Ies//defined by CPPS
    , Eulumdat//defined by CPPS
    , Ltli//defined by CPPS
    , Tm14//defined by CPPS
    , Export//defined by CPPS
    , IES = Ies//spelling of RalteNix
    , IES2002 = Ies//spelling of CLXProxy
    , LTLI = Ltli//spelling of CLXProxy
    , TM14 = Tm14//spelling of RalteNix
    , ROLF//defined by CLXProxy
    , XPHL//defined by CLXProxy
    , Oz65//defined by PCat
    , XLT7//defined by PCat
    , XLT6//defined by PCat
    , Xml//defined by PCat
    , Xlt666//defined by PCat
    , Itable//defined by RalteNix
    , Relux//defined by RalteNix
    };
    /// <summary>
    /// Result of the key file check. Unknown is the start value and, if it survives, is reported
    /// like Incorrect. Only TimeSpanIsValid leads to no exception.
    /// </summary>
    private enum     EKeyFileStatus
    {
      Unknown
      , TimeSpanIsValid
      , TimeSpanIsValidButInLastMonth
      , TimeSpanIsOutOfDate
      , Incorrect
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Subscribing to Application.ThreadException routes exceptions from the UI thread to
    /// HandleUncatchedExceptions. AllowedInputFormats starts null and must be set before
    /// StartAddLuminaires, because InputFormatAllowed reads it without a null check.
    /// </summary>
    public CPPS()
    {
      ivExHandler = new ThreadExceptionEventHandler(HandleUncatchedExceptions);
      Application.ThreadException += ivExHandler;
      Application.EnableVisualStyles();
      ivAltRegistryKey = "";
      ivLockBrandLogo = "";
      ivPreferredColour = "840";
      ivAddedLuminaires = null;
      ivListIsModified = false;
      ivLanguageCode = "UK";
      ivUserInterfaceLanguage = "UK";
      ivCurrentLuminaires = new List<ILuminaire>();
      ivShowAddButton = true;
      ivShowSendModelM3DCheckbox = false;
      ivFolder3DModels = "";
      ivAllowEdit = false;
      ivMultipleFiles = false;
      ivAllowedInputFormats = null;
      ivAllowChangeReferenceName = true;
      ivShowRotateCPlanes = true;
      ivShowExportTab = true;
      ivLuminaireTypeSelector = null;
      ivFileInputFolder = "";
      ivLuminaireExportValue = 0;
      ivAllowLuminaireList = false;

      // This default name is what StartAddLuminaires passes to the splash form.
      ivManufacturer = "Zentevik Lighting";
      ivClient = "unknown";
      ivClientVersion = "unknown";
      ivClientRefNameWithFamily = true;

      // The language tables are static, so each new instance replaces the tables that all
      // instances use.
      ivErrStrings = new CLanguageString(ELangStringType.EErrorFile);
      ivDlgStrings = new CLanguageString(ELangStringType.EDialogFile);
    }
    #endregion

    #region Catch Exceptions
    /// <summary>
    /// Throws the reported exception again from inside the handler, so it leaves the message loop
    /// instead of being handled by the Windows Forms error dialog.
    /// </summary>
    private void HandleUncatchedExceptions(object sender, ThreadExceptionEventArgs e)
    {
      throw e.Exception;
    }
    #endregion

    #region Initializations
    /// <summary>
    /// Runs once, before the class is first used. Every failure path leaves the instance null,
    /// which StartAddLuminaires reports as an error and which makes PdtComInstance return null.
    /// </summary>
    static CPPS()
    {
      ivPdtComLanguageCode = "";
      ivPdtComInstance = null;
      try
      {
        Type lPdtComDataType;
        try
        {
          lPdtComDataType = Type.GetTypeFromProgID("pdt_com.PdtComData"); //obtain the type by name: no need for instance of CPdtComData
        }
        catch (NotImplementedException) //no COM activation (Mono): the managed stand-in beside the program
        {
          // Type.GetType with an assembly-qualified name returns null when the type isn't found,
          // which leads to the null path below.
          lPdtComDataType = Type.GetType("pdt_com.PdtComData, pdt_com");
        }
        PDT_COMLib.IData7 lPdtComInputData = null;
        PDT_COMLib.IOutput3 lPdtComOutputData = null;
        PDT_COMLib.IExport4 lPdtComExport = null;
        // Activation can throw, and the outer catch turns that into a null instance.
        if (lPdtComDataType != null) //if the type exists
        {
          // now create an instance of CPdtComData
          ivPdtComInstance = Activator.CreateInstance(lPdtComDataType);
          // now test if it supports the interfaces
          if (ivPdtComInstance != null)
          {
            lPdtComInputData = ivPdtComInstance as PDT_COMLib.IData7;
            lPdtComOutputData = ivPdtComInstance as PDT_COMLib.IOutput3;
            lPdtComExport = ivPdtComInstance as PDT_COMLib.IExport4;
          }
        }
        // All three interfaces are required, so a component that only partly fits is never kept.
        if ((lPdtComInputData == null) || (lPdtComOutputData == null) || (lPdtComExport == null))
        {//if one interface is faulty then all is faulty
          ivPdtComInstance = null;
        }
      }
      catch //PDT_com could not be called: set instance to null
      { 
        ivPdtComInstance = null;
      }
    }
    /// <summary>
    /// Builds the default path under Program Files, then replaces it with the DatabasePath registry
    /// value. When the key is missing, OpenSubKey returns null, the GetValue call throws and the
    /// catch keeps the default.
    /// </summary>
    private static void SetDefaultDatabaseLocation(string aLocation)
    { //if it is not set, then find the installed database path
      if (String.IsNullOrEmpty(aLocation))
      {//by default it is set. See if the registry can override that to a localised installation
        aLocation = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Zentevik Lighting\\Luminaires\\zentevik.mdb";
        try
        {
          RegistryKey lKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Zentevik Lighting\\Setup");
          aLocation = lKey.GetValue("DatabasePath") as string;
        }
        catch
        { //do nothing, use use default database
        }
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Order matters. The splash is shown first, then settings and language tables load, then the
    /// COM check, the database path and the format check run, and last the selector dialog. Errors
    /// along the way are shown and the method carries on. It returns the modified flag read after
    /// the dialog. It returns false when the format is not allowed, when no selector is created or
    /// when the dialog throws.
    /// </summary>
    public bool  StartAddLuminaires    (EInputFormat aInputFormat, string aLocation, List<ILuminaire> aCurrentLuminaires)
    {
      LastSettings   lLastSettings    = new LastSettings();
      FormSplash     lFormSplash      = new FormSplash(ivManufacturer);

      lFormSplash.Show();
      // DoEvents lets the splash paint before the slow, blocking work that follows.
      System.Windows.Forms.Application.DoEvents();
      
      bool ListIsModified = false;
      try
      {
        // A non-empty AltRegistryKey lets the host keep its last settings under its own key
        // instead of the default one.
        if (this.AltRegistryKey != "")
        {
          lLastSettings.Initialize(this.AltRegistryKey);
        }
        else
        {
          lLastSettings.Initialize("Software\\Zentevik\\PPS");
        }
      }
      catch (CRegistryAccessException e)
      {
        e.ShowException();
      }

      string lLanguageCode = UserInterfaceLanguage;

      // "--" marks that no language is saved. For example, a saved "DE" overrides
      // UserInterfaceLanguage, while "--" keeps it.
      if (lLastSettings.LanguageCode != "--")
      {
        lLanguageCode = lLastSettings.LanguageCode;
      }

      try
      {
        // A failed load is shown but is not fatal. The table keeps whatever it held before.
        ivErrStrings.ReadLanguageFromFile(lLanguageCode);
      }
      catch (CRegistryAccessException e)
      {
        e.ShowException();
      }
      catch (CPPSException e)
      {
        e.ShowException();
      }

      try
      {
        ivDlgStrings.ReadLanguageFromFile(lLanguageCode);
      }
      catch (CRegistryAccessException e)
      {
        e.ShowException();
      }
      catch (CPPSException e)
      {
        e.ShowException();
      }

      // A missing COM component is reported, but the session still goes on.
      if (ivPdtComInstance == null)
      {
        CPPSException e = new CPPSException(ErrStrings[CErrors.ERR_1_PDT_COMPONENT_NOT_FOUND]);
        e.ShowException();
      }

      //correct and find default if necessary
      SetDefaultDatabaseLocation(aLocation);

      // An empty location gets the same default and registry override as in
      // SetDefaultDatabaseLocation.
      if (aLocation == "")
      {
        aLocation = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Zentevik Lighting\\Luminaires\\zentevik.mdb";
        try
        {
          RegistryKey lKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Zentevik Lighting\\Setup");
          aLocation = lKey.GetValue("DatabasePath") as string;
        }
        catch
        { //do nothing, use default database
        }
      }

      //if the input format is applicable
      if (this.InputFormatAllowed(aInputFormat))
      {
        //copy the current list of luminaires and create the output list
        ivCurrentLuminaires = aCurrentLuminaires;
        // The caller's list was stored by reference just above, so accepted luminaires land
        // directly in it. The added list is reused and cleared rather than replaced, so a
        // reference obtained earlier through AddedLuminaires also sees it emptied.
        if (ivAddedLuminaires == null)
        {
          ivAddedLuminaires = new List<ILuminaire>();
        }
        else
        {
          ivAddedLuminaires.Clear();
        }
        //create the selector
        ivLuminaireTypeSelector = CLuminaireTypeSelector.CreateSelectorForFormat(aInputFormat, aLocation, this);
        try
        {
          try
          {
            // CreateSelectorForFormat may return null. Then no dialog runs, the splash is hidden
            // and false is returned.
            if (ivLuminaireTypeSelector != null)
            {
              // The selector receives the splash form. The finally block disposes it whatever the
              // dialog did with it.
              ivLuminaireTypeSelector.StartDialog(lFormSplash);
              ListIsModified = this.ivListIsModified;
            }
            else
            {
              lFormSplash.Hide();
            }
          }
          catch (CDatabaseException e)
          {
            e.ShowException();
          }
          catch (Exception e)
          {
            // Other errors are wrapped with the generic error text and the message in quotes, for
            // example ERR_2_ERROR + " \"Disk full\"". The flag to return stays false.
            CPPSException lCPPSException = new CPPSException(ErrStrings[CErrors.ERR_2_ERROR] + " \"" + e.Message + "\"", e);
            lCPPSException.ShowException();
          }
        }
        finally
        { 
          lFormSplash.Dispose();
        }
      }
      else
      {
        // For a format that is not allowed, only the splash is released and false is returned.
        lFormSplash.Dispose();
      }
      //outputlist is now filled
      return ListIsModified;
    }
    /// <summary>
    /// Both codes are upper-cased by their setters, then both shared tables reload in the new
    /// language, which affects every instance.
    /// </summary>
    public void ChangeLanguageSelection(string aLanguageSelection)
    {
      UserInterfaceLanguage = aLanguageSelection;
      LanguageCode = aLanguageSelection;

      try
      {
        ivErrStrings.ReadLanguageFromFile(UserInterfaceLanguage);
      }
      catch (CRegistryAccessException e)
      {
        e.ShowException();
      }
      catch (CPPSException e)
      {
        e.ShowException();
      }

      try
      {
        ivDlgStrings.ReadLanguageFromFile(UserInterfaceLanguage);
      }
      catch (CRegistryAccessException e)
      {
        e.ShowException();
      }
      catch (CPPSException e)
      {
        e.ShowException();
      }
    }
    /// <summary>
    /// Returns silently when the file does not exist. Otherwise it decrypts the file, reads the
    /// start and end dates and decides a status. It throws a CKeyFileException for every status
    /// except TimeSpanIsValid, including the last-month warning, so callers must catch that warning
    /// to go on. Any exception inside, such as a missing element, a bad date or a bad number, gives
    /// Incorrect.
    /// </summary>
    private void CheckKeyFile(string aKeyPath)
    {
      //an invalid or modified key file raises an exception - validity is checked
      if (System.IO.File.Exists(aKeyPath))
      {
        EKeyFileStatus lKeyFileStatus = EKeyFileStatus.Unknown;
        string lEndDate = "";
        try
        {
          byte[] lEncryptionKey = new byte[32]; //key placeholder: fill in the real key bytes
          XmlDocument lKeyXML = DecryptFile2Xml(aKeyPath, lEncryptionKey);
          if (lKeyXML != null)
          {
            // The expiry messages show the text of the Code element.
            XmlElement lDateTag = lKeyXML["CalcuLuX"]["Code"];
            lEndDate = lDateTag.InnerText;

            XmlElement lStartDate = lKeyXML["CalcuLuX"]["TimeSpan"]["StartDate"];
            XmlElement lEndDateTag = lKeyXML["CalcuLuX"]["TimeSpan"]["EndDate"];
            // The en-US culture makes the date order in the file independent of the machine's
            // locale.
            DateTime dtStartDate = DateTime.Parse(lStartDate.InnerText, CultureInfo.CreateSpecificCulture("en-US"));
            DateTime dtEndDate = DateTime.Parse(lEndDateTag.InnerText, CultureInfo.CreateSpecificCulture("en-US"));
            // Only the date parts are compared, and both ends count, so a key is valid on its
            // start day and on its end day.
            if (DateTime.Now.Date.CompareTo(dtStartDate.Date) >= 0)
            {
              if (DateTime.Now.Date.CompareTo(dtEndDate.Date) <= 0)
              {
                lKeyFileStatus = EKeyFileStatus.TimeSpanIsValid;
                //check last month
                if (DateTime.Now.AddMonths(1).Date.CompareTo(dtEndDate.Date) > 0)
                {
                  lKeyFileStatus = EKeyFileStatus.TimeSpanIsValidButInLastMonth;
                }
                // Only the LuminaireList element is optional. A missing Products or PPS element
                // makes the next indexer throw, which gives Incorrect. A missing LuminaireList
                // leaves the permission as it was. A value of "1" enables it, "0" or a negative
                // value disables it, and a non-number throws, which also gives Incorrect.
                XmlElement lLuminaireList = lKeyXML["CalcuLuX"]["Products"]["PPS"]["LuminaireList"];
                if (lLuminaireList != null)
                {
                  int lLuminaireListIsOn = int.Parse((lLuminaireList.InnerText).ToString());
                  if (lLuminaireListIsOn > 0)
                  {
                    ivAllowLuminaireList = true;
                  }
                  else
                  {
                    ivAllowLuminaireList = false;
                  }
                }
              }
              else
              {
                lKeyFileStatus = EKeyFileStatus.TimeSpanIsOutOfDate;
              }
            }
            else
            {
              lKeyFileStatus = EKeyFileStatus.TimeSpanIsOutOfDate;
            }                       
          }
          else
          {
            lKeyFileStatus = EKeyFileStatus.Incorrect;
          }
        }
        catch (Exception)
        {
          lKeyFileStatus = EKeyFileStatus.Incorrect;
        }

        // Each status maps to its message. The out-of-date and warning messages take the Code
        // text, the Incorrect and Unknown messages take the file path, and only the warning uses a
        // warning icon.
        CKeyFileException lKeyFileException = null;
        switch (lKeyFileStatus)
        {
          case EKeyFileStatus.TimeSpanIsOutOfDate:
            lKeyFileException = new CKeyFileException(ErrStrings[CErrors.ERR_1_KEY_FILE_IS_OUT_OF_DATE]);
            lKeyFileException.Parameters = new string[] { lEndDate };
            break;
          case EKeyFileStatus.Incorrect:
            lKeyFileException = new CKeyFileException(ErrStrings[CErrors.ERR_1_KEY_FILE_IS_INCORRECT]);
            lKeyFileException.Parameters = new string[] { aKeyPath };
            break;
          case EKeyFileStatus.TimeSpanIsValidButInLastMonth:
            lKeyFileException = new CKeyFileException(ErrStrings[CErrors.ERR_1_KEY_FILE_IS_ALMOST_OUT_OF_DATE]);
            lKeyFileException.Parameters = new string[] { lEndDate };
            lKeyFileException.Icon = MessageBoxIcon.Warning;
            break;
          case EKeyFileStatus.Unknown:
            lKeyFileException = new CKeyFileException(ErrStrings[CErrors.ERR_1_KEY_FILE_IS_INCORRECT]);
            lKeyFileException.Parameters = new string[] { aKeyPath };
            break;
        }
        if (lKeyFileException != null)
        {
          throw lKeyFileException;
        }
      }
    }
    /// <summary>
    /// For AnyFile the result is true when any allowed entry is a file format. For example,
    /// {Database, Ies} gives true and {Database, AnyFile} gives false, because AnyFile itself is
    /// not a file format. Other formats need exact membership. Each list entry must be an
    /// EInputFormat, or the cast throws.
    /// </summary>
    public  bool         InputFormatAllowed    (EInputFormat aFormat)
    {
      bool lResult;
      if (aFormat == EInputFormat.AnyFile)
      {
        lResult = false;
        for (int i = 0; i < this.ivAllowedInputFormats.Count; i++)
        {
          EInputFormat l = (EInputFormat)this.ivAllowedInputFormats[i];
          lResult = lResult || this.InputFormatIsFile(l);
        }
      }
      else
      {
        lResult = this.ivAllowedInputFormats.Contains(aFormat);
      }
      return lResult;
    }
    /// <summary>
    /// Aliases such as IES2002 fall to the default branch through their shared value, so they count
    /// as file formats.
    /// </summary>
    public bool          InputFormatIsFile     (EInputFormat aFormat)
    {
      bool lResult;
      switch (aFormat)
      {
        case EInputFormat.DatabaseSingle: case EInputFormat.Database_And_AnyFile: case EInputFormat.Database: case EInputFormat.AnyFile: case EInputFormat.None: case EInputFormat.Export:
          lResult = false;
          break;
        default:
          lResult = true;
          break;
      }
      return lResult;
    }
    /// <summary>
    /// Returns the live list, not a copy. It is null until StartAddLuminaires has run with an
    /// allowed format.
    /// </summary>
    public List<ILuminaire> AddedLuminaires       ()
    {
      return this.ivAddedLuminaires;
    }
    /// <summary>
    /// Requires StartAddLuminaires to have created the added list. Duplicates inside one batch are
    /// filtered too: once the first copy is added to the current list, BeforeAddLuminaire rejects
    /// the second. The batch is cleared at the end, rejected items included, so the caller's list
    /// is always empty afterwards.
    /// </summary>
    public virtual void AddListLuminaires(List<ILuminaire> aLuminaireList)
    {
      for (int i = 0; i < aLuminaireList.Count; i++)
      {
        ILuminaire lNewLuminaire = aLuminaireList[i];
        if (this.BeforeAddLuminaire(lNewLuminaire) == true)
        {
          this.ivCurrentLuminaires.Add(lNewLuminaire);
          this.ivAddedLuminaires.Add(lNewLuminaire);
          this.ivListIsModified = true;
        }
      }
      aLuminaireList.Clear();
    }
    /// <summary>
    /// The default rule rejects an item that the current list already contains, as decided by
    /// Contains and therefore by the item's Equals. Overrides can add their own checks.
    /// </summary>
    public virtual bool  BeforeAddLuminaire(ILuminaire aLumNew)
    {
      bool lResult = false;
      if (this.ivCurrentLuminaires.Contains(aLumNew))
      {
        lResult = true;
      }
      return !lResult;
    }
    /// <summary>
    /// Hook for subclasses. The base version always returns 0.
    /// </summary>
    public virtual float QuickEstimate     (ILuminaire aLum)
    {
      return 0.0F;
    }
    #endregion

    #region Methods: file access and decryption
    /// <summary>
    /// Unless aMustBrowse is set, it first tries the given file and shows an error if that fails.
    /// Then it loops on a file dialog until a file opens or the user cancels. On success
    /// aDatabaseFile holds the chosen path and the shared connection points at it. On cancel
    /// aDatabaseFile becomes "" and false is returned. Calling Version serves as the test that the
    /// file opens with the password.
    /// </summary>
    public static bool   ValidDatabaseFile(bool aMustBrowse, ref string aDatabaseFile)
    {
      bool lValid = false;
      CPassword.SetScrambledPassword("SCRAMBLED_PASSWORD_PLACEHOLDER");
      CPassword lPasswordClass = CPassword.CreatePassword();

      if ((!aMustBrowse) && (aDatabaseFile != "") && (!String.IsNullOrEmpty(aDatabaseFile)))
      {
        if (System.IO.File.Exists(aDatabaseFile))
        {
          try
          {
            DatabaseData.DbConnection().Password = lPasswordClass.Password;
            DatabaseData.DbConnection().DataSource = aDatabaseFile;
            DatabaseData.DbConnection().Version();
            lValid = true;
          }
          catch(Exception lException)
          {
            CDatabaseException e = new CDatabaseException("Database \"{0}\" could not be opened.", lException);
            e.Parameters = new string[] { aDatabaseFile };
            e.ShowException();
          }
        }
        else
        {
          CDatabaseException e = new CDatabaseException("File \"{0}\" could not be found.");
          e.Parameters = new string[] { aDatabaseFile };
          e.Icon = MessageBoxIcon.Information;
          e.ShowException();
        }
      }

      bool lEnd = false;
      bool lFirstTime = true;
      string lPath = "";
      string lName = "";

      while ((!lEnd) && (!lValid))
      {
        if (lFirstTime)
        {
          // The first dialog starts at the given file's folder and name, and later dialogs start
          // at the current directory.
          CPPS.SplitPathAndName(aDatabaseFile, out lPath, out lName);
          lFirstTime = false;
        }
        else
        {
          string lStart = System.Environment.CurrentDirectory;
          if (!System.IO.Directory.Exists(lStart))
          {
            // If the current directory no longer exists, the dialog falls back to the root of the
            // system directory's drive.
            lStart = System.Environment.SystemDirectory;
            lStart = System.IO.Path.GetPathRoot(lStart);
          }

          // A trailing backslash makes "D:\\Data" split into folder "D:\\Data" and an empty name,
          // rather than folder "D:\\" and name "Data". A drive root such as "C:\\" is only 3
          // characters long and is left as it is.
          if (lStart.Length > 3)
          {
            lStart += "\\";
          }
          CPPS.SplitPathAndName(lStart, out lPath, out lName);
        }

        OpenFileDialog lDialog = new OpenFileDialog();
        lDialog.InitialDirectory = lPath;
        lDialog.FileName = lName;
        lDialog.Title = "Select Database";
        lDialog.Filter = "Database Files (*.mdb)|*.mdb|All Files (*.*)|*.*";

        if (lDialog.ShowDialog() == DialogResult.OK)
        {
          aDatabaseFile = lDialog.FileName;
        }
        else
        {
          lEnd = true;
          aDatabaseFile = "";
        }
        if (!lEnd)
        {
          try
          {
            DatabaseData.DbConnection().Password = lPasswordClass.Password;
            DatabaseData.DbConnection().DataSource = aDatabaseFile;
            DatabaseData.DbConnection().Version();
            lValid = true;
          }
          catch(Exception)
          {
            // Failures inside the loop show no message. The dialog simply opens again.
            lValid = false;
          }
        }
      }

      return lValid;
    }
    /// <summary>
    /// Returns true in every case, and any exception from the Path calls yields "". For
    /// "C:\\Lum\\db.mdb" it gives "C:\\Lum" and "db.mdb". For a root like "C:\\", GetDirectoryName
    /// returns null, so GetPathRoot supplies "C:\\".
    /// </summary>
    public static bool   SplitPathAndName  (string apFullPathIn, out string apPathOut, out string apFileOut)
    {
      bool lResult = true;
      string lPath;
      try
      {
        lPath = System.IO.Path.GetDirectoryName(apFullPathIn);
      }
      catch
      {
        lPath = "";
      }
      if (String.IsNullOrEmpty(lPath))
      {
        try
        {
          lPath = System.IO.Path.GetPathRoot(apFullPathIn);
        }
        catch
        {
          lPath = "";
        }
      }
      apPathOut = lPath;
      try
      {
        apFileOut = System.IO.Path.GetFileName(apFullPathIn);
      }
      catch
      {
        apFileOut = "";
      }
      return lResult;
    }
    /// <summary>
    /// Uses the same password and connection setup as ValidDatabaseFile, then reads Description. An
    /// empty path returns "" with no message. Communication exceptions are thrown on to the caller,
    /// which relies on them for its fallback. Other failures are shown and give "".
    /// </summary>
    public static string DescriptionInfoFromDatabaseFile(string aDatabaseFile)
    {
      string lReturn = "";
      CPassword.SetScrambledPassword("SCRAMBLED_PASSWORD_PLACEHOLDER");
      CPassword lPasswordClass = CPassword.CreatePassword();
      SetDefaultDatabaseLocation(aDatabaseFile);
      if ((aDatabaseFile != "") && (!String.IsNullOrEmpty(aDatabaseFile)))
      {
        if (System.IO.File.Exists(aDatabaseFile))
        {
          try
          {
            DatabaseData.DbConnection().Password = lPasswordClass.Password;
            DatabaseData.DbConnection().DataSource = aDatabaseFile;

            lReturn = DatabaseData.DbConnection().Description();
          }
          catch (CCommunicationException lForward)
          {
            //forward the communication exceptions to the calling routine
            throw lForward;
          }
          catch (Exception lException)
          {
            CDatabaseException e = new CDatabaseException("Database \"{0}\" could not be opened.", lException);
            e.Parameters = new string[] { aDatabaseFile };
            e.ShowException();
          }
        }
        else
        {
          CDatabaseException e = new CDatabaseException("File \"{0}\" could not be found.");
          e.Parameters = new string[] { aDatabaseFile };
          e.Icon = MessageBoxIcon.Information;
          e.ShowException();
        }
      }
      return lReturn;
    }
    /// <summary>
    /// Reads the description over whatever connection is current, with password and source set to
    /// "---". The selector overload calls it right after ConnectApi. Errors other than
    /// communication errors are shown with "remote database" as the name.
    /// </summary>
    public static string DescriptionInfoFromDatabaseFile()
    {
      string lReturn = "";

      try
      {
        DatabaseData.DbConnection().Password = "---";
        DatabaseData.DbConnection().DataSource = "---";

        lReturn = DatabaseData.DbConnection().Description();
      }
      catch (CCommunicationException lForward)
      {
        //forward the communication exceptions to the calling routine
        throw lForward;
      }
      catch (Exception lException)
      {
        CDatabaseException e = new CDatabaseException("Database \"{0}\" could not be opened.", lException);
        e.Parameters = new string[] { "remote database" };
        e.ShowException();
      }

      return lReturn;
    }
    /// <summary>
    /// The saved LastDBLocation chooses the source. "LocalDB" reads the selector's local file
    /// directly. Any other value tries the API first and, on a CCommunicationException, switches
    /// the setting to LocalDB and reads the local file instead. The selector's AltRegistryKey picks
    /// which settings are read.
    /// </summary>
    public static string DescriptionInfoFromDatabaseFile(CLuminaireTypeSelector aLuminaireTypeSelector)
    {
      LastSettings lLastSettings = new LastSettings();

      try
      {
        if (aLuminaireTypeSelector.AltRegistryKey != "")
        {
          lLastSettings.Initialize(aLuminaireTypeSelector.AltRegistryKey);
        }
        else
        {
          lLastSettings.Initialize("Software\\Zentevik\\PPS");
        }
      }
      catch (CRegistryAccessException e)
      {
        e.ShowException();
      }

      if (lLastSettings.LastDBLocation == "LocalDB")
      {
        DatabaseData.ConnectMdb();
        string lReturn = DescriptionInfoFromDatabaseFile(aLuminaireTypeSelector.Location);
        return lReturn;
      }
      else
      {
        String lReturn = "";

        // The API address comes from the dialog strings table, so a language must already be
        // loaded.
        DatabaseData.ConnectApi(DlgStrings[CLiterals.STR_1_API_URL]);
        try
        {
          lReturn = DescriptionInfoFromDatabaseFile();
        }
        catch (CCommunicationException)
        {
          //do nothing, just catch this exception and try local
          lLastSettings.LastDBLocation = "LocalDB";
          DatabaseData.ConnectMdb();
          lReturn = DescriptionInfoFromDatabaseFile(aLuminaireTypeSelector.Location);
        }
        return lReturn;
      }
    }
    /// <summary>
    /// Maps each invalid field to one entry of the error table. None, and any value not listed,
    /// gives "". Width and Length share one text, as do LuminaireFlux and LuminairePower.
    /// </summary>
    public static string GetInvalidFieldErrorString(EInvalidField aField)
    {
      string lResult;
      switch (aField)
      {
        case EInvalidField.None:
          lResult = "";
          break;
        case EInvalidField.Name:
          lResult = ErrStrings[CErrors.ERR_2_STR_LAMP_FLUX];
          break;
        case EInvalidField.Code:
          lResult = ErrStrings[CErrors.ERR_2_STR_NUMBER_OF_LAMPS];
          break;
        case EInvalidField.NumberOfLamps:
          lResult = ErrStrings[CErrors.ERR_5_STR_MEASUREMENT_SYSTEM];
          break;
        case EInvalidField.LampFlux:
          lResult = ErrStrings[CErrors.ERR_5_STR_LUMEN_BASIS];
          break;
        case EInvalidField.LampPower:
          lResult = ErrStrings[CErrors.ERR_5_STR_SYMMETRY_CODE_CONES];
          break;
        case EInvalidField.LampType:
          lResult = ErrStrings[CErrors.ERR_5_STR_SYMMETRY_CODE_PLANES];
          break;
        case EInvalidField.LuminaireFlux:
        case EInvalidField.LuminairePower:
          lResult = ErrStrings[CErrors.ERR_5_STR_PLANE_ANGLES];
          break;
        case EInvalidField.Width:
        case EInvalidField.Length:
          lResult = ErrStrings[CErrors.ERR_5_STR_CONE_ANGLES];
          break;
        case EInvalidField.Height:
          lResult = ErrStrings[CErrors.ERR_5_STR_INTENSITY_VALUES];
          break;
        case EInvalidField.Diameter:
          lResult = ErrStrings[CErrors.ERR_5_STR_B_ANGLE];
          break;
        case EInvalidField.Colour:
          lResult = ErrStrings[CErrors.ERR_5_STR_CORRECTION_FACTOR];
          break;
        case EInvalidField.Lor:
          lResult = ErrStrings[CErrors.ERR_5_STR_SECURITY_LEVEL];
          break;
        case EInvalidField.Photometry:
          lResult = ErrStrings[CErrors.ERR_5_STR_TILT_AT_MEASUREMENT];
          break;
        default:
          lResult = "";
          break;
      }
      return lResult;
    }
    #endregion

    #region Properties
    public string LanguageCode
    {
      get
      {
        return this.ivLanguageCode;
      }
      set
      {
        // Upper-cases the value, so "de" is stored as "DE". A null value throws.
        this.ivLanguageCode = value.ToUpper();
      }
    }
    public string UserInterfaceLanguage
    {
      get
      {
        return this.ivUserInterfaceLanguage;
      }
      set
      {
        // Setting this property also registers the scrambled password with CPassword again before
        // the code is stored upper-cased.
        CPassword.SetScrambledPassword("SCRAMBLED_PASSWORD_PLACEHOLDER");
        this.ivUserInterfaceLanguage = value.ToUpper();
      }
    }
    /// <summary>
    /// Static and shared by every instance. ChangeLanguageSelection and StartAddLuminaires reload
    /// them.
    /// </summary>
    public static CLanguageString  DlgStrings
    {
      get
      {
        return ivDlgStrings;
      }
    }
    public static CLanguageString  ErrStrings
    {
      get
      {
        return ivErrStrings;
      }
    }

    public    bool   AllowEdit
    {
      get
      {
        return ivAllowEdit;
      }
      set
      {
        ivAllowEdit = value;
      }
    }
    public    string Client
    {
      get
      {
        return ivClient;
      }
      set
      {
        ivClient = value;
        // Only the exact values "Area" and "Road" clear ClientRefNameWithFamily. Setting another
        // client later does not turn it back on, so set ClientRefNameWithFamily after Client to
        // override it.
        if(ivClient == "Area" || ivClient == "Road")
        {
          ClientRefNameWithFamily = false;
        }
      }
    }
    public    string ClientVersion
    {
      get
      {
        return ivClientVersion;
      }
      set
      {
        ivClientVersion = value;
      }
    }
    public bool ClientRefNameWithFamily
    {
      get
      {
        return ivClientRefNameWithFamily;
      }
      set
      {
        ivClientRefNameWithFamily = value;
      }
    }
    public    string Manufacturer
    {
      get
      {
        return ivManufacturer;
      }
      set
      {
        ivManufacturer = value;
      }
    }
    public    bool   MultipleFiles
    {
      get
      {
        return ivMultipleFiles;
      }
      set
      {
        ivMultipleFiles = value;
      }
    }
    /// <summary>
    /// Holds boxed EInputFormat values and is stored by reference, so later changes to the host's
    /// list take effect. It must be non-null before InputFormatAllowed runs.
    /// </summary>
    public    ArrayList AllowedInputFormats
    {
      get
      {
        return this.ivAllowedInputFormats;
      }
      set
      {
        this.ivAllowedInputFormats = value;
      }
    }
    public    bool   ShowAddButton
    {
      get
      {
        return ivShowAddButton;
      }
      set
      {
        ivShowAddButton = value;
      }
    }
    public    bool   ShowSendModelM3DCheckbox
    {
      get
      {
        return ivShowSendModelM3DCheckbox;
      }
      set
      {
        ivShowSendModelM3DCheckbox = value;
      }
    }
    public    string Folder3DModels
    {
      get
      {
        return ivFolder3DModels;
      }
      set
      {
        ivFolder3DModels = value;
      }
    }
    /// <summary>
    /// Checks membership in the current list, which is the caller's list once StartAddLuminaires
    /// has run. Subclasses may override it.
    /// </summary>
    public virtual bool   LumTypeIsUsed(ILuminaire apLum)
    {
      bool lUsed = false;
      if (ivCurrentLuminaires.Contains(apLum))
      {
        lUsed = true;
      }
      return lUsed;
    }
    #endregion

    #region Properties, dialog specific
    public string AltRegistryKey
    {
      get
      {
        return ivAltRegistryKey;
      }
      set
      {
        ivAltRegistryKey = value;
      }
    }
    public string LockBrandLogo
    {
      get
      {
        return ivLockBrandLogo;
      }
      set
      {
        ivLockBrandLogo = value;
      }
    }
    public string PreferredColour
    {
      get
      {
        return ivPreferredColour;
      }
      set
      {
        ivPreferredColour = value;
      }
    }
    public bool    AllowChangeReferenceName
    {
      get
      {
        return ivAllowChangeReferenceName;
      }
      set
      {
        ivAllowChangeReferenceName = value;
      }
    }
    public bool ShowRotateCPlanes
    {
      get
      {
        return ivShowRotateCPlanes;
      }
      set
      {
        ivShowRotateCPlanes = value;
      }
    }
    public bool ShowExportTab
    {
      get
      {
        return ivShowExportTab;
      }
      set
      {
        ivShowExportTab = value;
      }
    }
    public CLuminaireTypeSelector LuminaireTypeSelector
    {
      get
      {
        return ivLuminaireTypeSelector;
      }
      set
      {
        ivLuminaireTypeSelector = value;
      }
    }
    public string FileInputFolder
    {
      get
      {
        return ivFileInputFolder;
      }
      set
      {
        ivFileInputFolder = value;
      }
    }
    /// <summary>
    /// There is no setter. The constructor sets 0, and nothing in this class changes it.
    /// </summary>
    public int LuminaireExportValue
    {
      get
      {
        return ivLuminaireExportValue;
      }
    }
    /// <summary>
    /// Only CheckKeyFile sets this, from the key file's LuminaireList value.
    /// </summary>
    public bool AllowLuminaireList
    {
      get
      {
        return ivAllowLuminaireList;
      }
    }
    /// <summary>
    /// If Pdt_Com is not available then the instance is null. The static constructor keeps an
    /// instance only when it implements IOutput3 (and IData7, IExport4).
    /// </summary>
    public static PDT_COMLib.IOutput3 PdtComInstance
    {
      get
      {
        return ivPdtComInstance as PDT_COMLib.IOutput3;
      }
    }
    public static string PdtComLanguageCode
    {
      get
      {
        return ivPdtComLanguageCode;
      }
      set
      {
        // Stored upper-cased and shared by every instance. It starts as "".
        ivPdtComLanguageCode = value.ToUpper();
      }
    }
    #endregion

    #region Private functions for handling the key file
    /// <summary>
    /// Decrypts the file, checks its SHA-1 signature and parses the payload as UTF-8 XML. Any
    /// failure inside the try returns null. The decrypted layout is a 2-byte total length, a 2-byte
    /// payload length held in lSigLengthInt, the payload, then the signature.
    /// </summary>
    private XmlDocument DecryptFile2Xml(string aFileLocation, byte[] aEncryptionKey)
    {
      XmlDocument lResult = null;
      // The file is opened before the try, so a missing or locked file throws to the caller, where
      // CheckKeyFile turns it into Incorrect.
      BinaryReader lBinReader = new BinaryReader(File.Open(aFileLocation, FileMode.Open));
      byte[] lFileArray = new byte[lBinReader.BaseStream.Length];
      lBinReader.Read(lFileArray, 0, lFileArray.Length);

      MemoryStream lMemoryStream = null;
      CryptoStream lCryptoStream = null;
      BinaryReader lBinaryReader = null;
      RijndaelManaged lRijndael = null;
      try
      {
        lRijndael = new RijndaelManaged();

        byte[] lComparison = new byte[32]; //key placeholder: fill in the real key bytes
        byte[] lKey = new byte[aEncryptionKey.Length];

        // The working key is the byte-wise XOR of both 32-byte arrays. A key of any other length
        // leaves the result null.
        if (aEncryptionKey.Length == lComparison.Length)
        {
          int i;
          for (i = 0; i < aEncryptionKey.Length; i++)
          {
            lKey[i] = (byte)(aEncryptionKey[i] ^ lComparison[i]);
          }
          lRijndael.Key = lKey;
          // ECB mode needs no IV. The block size and padding keep their Rijndael defaults of 128
          // bits and PKCS7.
          lRijndael.Mode = CipherMode.ECB;
          ICryptoTransform lDecryptor = lRijndael.CreateDecryptor();

          lMemoryStream = new MemoryStream(lFileArray);
          lCryptoStream = new CryptoStream(lMemoryStream, lDecryptor, CryptoStreamMode.Read);
          lBinaryReader = new BinaryReader(lCryptoStream);

          byte[] lLength = lBinaryReader.ReadBytes(2);
          // The lengths are signed 16-bit values in machine byte order. A total above 32767 reads
          // as negative, the array allocation below throws, and the method returns null.
          int lTotalLength = BitConverter.ToInt16(lLength, 0);
          byte[] lSigLength = lBinaryReader.ReadBytes(2);
          int lSigLengthInt = BitConverter.ToInt16(lSigLength, 0);

          // The buffer holds the whole record, header included, so the payload starts at index 4.
          byte[] lData = new byte[BitConverter.ToInt16(lLength, 0)];
          lLength.CopyTo(lData, 0);
          lSigLength.CopyTo(lData, 2);
          for (i = 4; i < lData.Length; i++)
          {
            lData[i] = lBinaryReader.ReadByte();
          }
          // Example: total 84 and payload 60 put the payload at bytes 4 to 63 and leave 84 - 60 -
          // 4 = 20 signature bytes, which matches the length of a SHA-1 hash. With a total of 100,
          // 36 bytes remain and the length check below fails.
          if ((lData.Length > 4) && (lSigLengthInt > 0) && (lSigLengthInt < lTotalLength))
          {
            byte[] lFileTemp = new byte[lSigLengthInt];
            for (i = 0; i < lFileTemp.Length; i++)
            {
              lFileTemp[i] = lData[i + 4];
            }

            byte[] lSigTemp = new byte[lTotalLength - lSigLengthInt - 4];
            for (i = 0; i < lSigTemp.Length; i++)
            {
              lSigTemp[i] = lData[i + 4 + lSigLengthInt];
            }

            SHA1Managed lSHA = new SHA1Managed();
            byte[] lCompareSignature = lSHA.ComputeHash(lFileTemp);

            if (lCompareSignature.Length == lSigTemp.Length)
            {
              bool lSigCorrect = true;
              for (i = 0; i < lCompareSignature.Length; i++)
              {
                // Every byte of the hash must equal the stored signature before the payload is
                // parsed.
                lSigCorrect = lSigCorrect && (lCompareSignature[i] == lSigTemp[i]);
              }
              if (lSigCorrect)
              {
                lResult = new XmlDocument();
                lResult.LoadXml(Encoding.UTF8.GetString(lFileTemp));
              }
            }
          }
        } 
      }
      catch (Exception)
      {
      }
      finally
      {
        // The cleanup runs whether decryption succeeded or not. The file reader is closed last.
        if (lMemoryStream != null)
        {
          lMemoryStream.Close();
        }
        if (lRijndael != null)
        {
          lRijndael.Clear();          
        }    
        if (lBinReader != null)
        {
          lBinReader.Close();
        }
      }
      return lResult;
    }
    #endregion

    #region Fields
    private System.Threading.ThreadExceptionEventHandler ivExHandler;
    private string        ivAltRegistryKey;
    private string        ivLockBrandLogo;
    private string        ivPreferredColour;
    /// <summary>
    /// Null until the first StartAddLuminaires with an allowed format, then reused and cleared on
    /// each later call.
    /// </summary>
    private List<ILuminaire> ivAddedLuminaires;
    private string        ivClient;
    private string        ivClientVersion;
    private bool          ivClientRefNameWithFamily;
    /// <summary>
    /// After StartAddLuminaires this is the caller's own list, so additions change it directly.
    /// </summary>
    private List<ILuminaire> ivCurrentLuminaires;
    /// <summary>
    /// Set by AddListLuminaires and read by StartAddLuminaires after the dialog. No shown code
    /// resets it.
    /// </summary>
    private bool          ivListIsModified;
    private string        ivLanguageCode;
    private string        ivUserInterfaceLanguage;
    private bool          ivShowAddButton;
    private bool          ivShowSendModelM3DCheckbox;
    private string        ivFolder3DModels;
    private bool          ivAllowEdit;
    private string        ivManufacturer;
    private bool          ivMultipleFiles;
    private ArrayList     ivAllowedInputFormats;

    private bool          ivAllowChangeReferenceName;
    private bool          ivShowRotateCPlanes;
    private bool          ivShowExportTab;
    private CLuminaireTypeSelector ivLuminaireTypeSelector;
    private string        ivFileInputFolder;
    private int           ivLuminaireExportValue;
    private bool			    ivAllowLuminaireList;
    /// <summary>
    /// Kept as an object, non-null only when it implements all three interfaces, and exposed only
    /// as IOutput3.
    /// </summary>
    private static object ivPdtComInstance;

    private static CLanguageString    ivDlgStrings;
    private static CLanguageString    ivErrStrings;
    private static string ivPdtComLanguageCode;
    #endregion
  }
}
