/*
 * Drives the tabbed selector window through Ui.Run: each test opens it with
 * TestCPPS.StartAddLuminaires on a database, the sample one unless given. The test then clicks
 * tiles, radio buttons, grid headers and links, and checks grids, labels, registry values and what
 * reached AddListLuminaires. Protected event raisers and private fields are reached by reflection,
 * so the control and field names in the strings must match the forms. Some tests change
 * process-wide state (the database connection, an HKLM value, a language file) and restore it in
 * finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using luminaire;
using Xunit;

namespace pps.Tests
{
  /// <summary>
  /// The jobs of the tabbed window, each from the window as StartAddLuminaires opens it on the
  /// sample database. The settings live under their own key, removed after each test.
  /// </summary>
  public class TabbedWindowTests : IDisposable
  {
    /// <summary>
    /// Passed to the caller as AltRegistryKey, so the window reads and writes its saved choices
    /// here; tests open this key under HKCU to check them.
    /// </summary>
    const string SettingsKey = "Software\\ZentevikTests\\TabbedWindow"; // outside the tree Ui clears at each run's start
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so every test gets a fresh caller
    /// and an empty Added list.
    /// </summary>
    TestCPPS ivCaller = new TestCPPS { AltRegistryKey = SettingsKey, AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Database_And_AnyFile, CPPS.EInputFormat.Phillum } };

    public void Dispose()
    {
      Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
      // The flag is static and outlives the window, so it is reset before the next test opens a
      // new one.
      FormPPSMainTabs.ivTimerStarted = false;
    }

    void Run(Action<FormPPSMainTabs> aSteps, string aDatabase = null)
    {
      // aStart returns only when the modal window closes; meanwhile Ui.Run's timer finds the
      // visible FormPPSMainTabs and runs aSteps on it. The window starts with an empty list of
      // luminaires.
      Ui.Run<FormPPSMainTabs>(() => ivCaller.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, aDatabase ?? Ui.SampleDatabase, new List<ILuminaire>()), aSteps);
    }

    /// <summary>Calls a control's protected event raiser (OnClick, OnSelectionChangeCommitted...), as a user action does.</summary>
    static void Raise(object aControl, string aRaiser, EventArgs aArgs)
    {
      // The raiser is looked up by the exact argument type, so aArgs must be the class its
      // overload takes. With any other type GetMethod gives null and Invoke throws.
      aControl.GetType().GetMethod(aRaiser, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { aArgs.GetType() }, null).Invoke(aControl, new object[] { aArgs });
    }

    /// <summary>The screen the Database tab shows now.</summary>
    static T Screen<T>(Control aWindow) where T : Control
    {
      // Single throws when no such screen, or more than one, is in the window's control tree, so
      // each call also checks that exactly one screen of type T is loaded.
      return Ui.All(aWindow).OfType<T>().Single();
    }

    /// <summary>Clicks the tile of the visual browser that shows aText.</summary>
    static void ClickTile(Control aWindow, string aText)
    {
      Ui.ClickTile(Screen<FormDatabaseVisual>(aWindow), aText);
    }

    static List<string> Column(DataGridView aGrid, string aColumn)
    {
      // Concatenating with an empty string turns a null cell into "" and any other value into its
      // ToString text, so rows compare as plain strings.
      return aGrid.Rows.Cast<DataGridViewRow>().Select(r => "" + r.Cells[aColumn].Value).ToList();
    }

    /// <summary>What a screen holds without showing it.</summary>
    static object Field(object aObject, string aName)
    {
      // Only fields declared on the object's runtime type are found; private fields of its base
      // classes are not.
      return aObject.GetType().GetField(aName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aObject);
    }

    /// <summary>Goes from Home through Indoor and Downlights to the Aurora family's grid.</summary>
    static DataGridView OpenAurora(Control aWindow)
    {
      // Each tile is looked up on the one FormDatabaseVisual present at the time of the click, so
      // the tiles must follow the path in this order; the last click loads FormDatabaseVisual2.
      ClickTile(aWindow, "Indoor");
      ClickTile(aWindow, "Downlights");
      ClickTile(aWindow, "Aurora Downlight");
      return Ui.Find<DataGridView>(Screen<FormDatabaseVisual2>(aWindow), "ivDataGridView");
    }

    [Fact]
    public void VisualPathListsTheFamilysLuminairesAndAddsOne()
    {
      Run(w =>
      {
        DataGridView lGrid = OpenAurora(w);
        // Distinct keeps first-appearance order, so this also checks that the LED24 housings are
        // listed before the LED40 ones.
        Assert.Equal(new[] { "DL100 LED24", "DL100 LED40" }, Column(lGrid, "Housing").Distinct());
        lGrid.ClearSelection();
        // Row 1 is the grid's second row; the reference name checked below is the one this row
        // carries.
        lGrid.Rows[1].Selected = true;
        Ui.Find<Button>(Screen<FormDatabaseVisual2>(w), "ivPbAdd").PerformClick();
        Assert.Equal("DL100 LED24S/840 WB DALI_840", ivCaller.Added.Single().GeneralInfo.ReferenceName);

        // The breadcrumb goes back to the families of the category.
        LinkLabel lPath = Ui.Find<LinkLabel>(w, "ivLlPath2");
        // The link whose LinkData is "2" leads back to the category's family list; Single fails if
        // that link is missing or doubled.
        Raise(lPath, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(lPath.Links.Cast<LinkLabel.Link>().Single(l => (string)l.LinkData == "2")));
        Assert.Equal("Home > Indoor > Downlights", Ui.Find<LinkLabel>(Screen<FormDatabaseVisual>(w), "ivLlPath").Text);
        Assert.Contains(Ui.All(w).OfType<TextBox>(), t => t.Text == "Nova Downlight");
      });
    }

    [Fact]
    public void FamilyGridOfAnotherDatabaseVersionShowsTheErrorAndNoRows()
    {
      // A throwaway copy, so the version change never touches the sample database the other tests
      // open.
      string lDatabase = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
      File.Copy(Ui.SampleDatabase, lDatabase);
      try
      {
        using (SqliteConnection lConnection = new SqliteConnection("Data Source=" + lDatabase))
        {
          lConnection.Open();
          // The assertion after the run shows that the program rejects this version value.
          SqliteCommand lCommand = new SqliteCommand("UPDATE Version SET Version = @Version", lConnection);
          lCommand.Parameters.AddWithValue("@Version", "4.9");
          lCommand.ExecuteNonQuery();
        }
        Run(w =>
        {
          DataGridView lGrid = null;
          // OpenAurora's clicks raise a message box while a step runs, when Run's own timer cannot
          // tick. Answering closes it and keeps its text. lGrid is set inside the lambda so it can
          // be checked afterwards.
          Ui.Answering(() => lGrid = OpenAurora(w));
          Assert.Equal(0, lGrid.Rows.Count);
          // With no rows there is nothing to filter: a header click opens no menu.
          Raise(lGrid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(2, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        }, lDatabase);
        // Checked after Run returns: Run clears Messages only when it starts, so the text stays
        // until the next Run.
        Assert.Equal(new[] { "Database version not accepted" }, Ui.Messages);
      }
      finally
      {
        // Removed even when an assertion above fails.
        File.Delete(lDatabase);
      }
    }

    [Fact]
    public void GridFilterNarrowsAndSortOrdersTheRows()
    {
      Run(w =>
      {
        DataGridView lGrid = OpenAurora(w);
        FormDatabaseVisual2 lScreen = Screen<FormDatabaseVisual2>(w);
        // Private fields: the first menu holds the value list used for the text column, the second
        // the sort controls used for the number column.
        ContextMenuStrip lTextMenu = (ContextMenuStrip)Field(lScreen, "contextMenuStrip1");
        ContextMenuStrip lNumberMenu = (ContextMenuStrip)Field(lScreen, "contextMenuStrip2");

        // The Gear header opens the value list: ticking DALI keeps the DALI rows.
        Raise(lGrid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(2, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        // The checked list box may be the hosted control itself or nested inside it, hence the
        // hosted control is added to its descendants before searching.
        CheckedListBox lValues = lTextMenu.Items.OfType<ToolStripControlHost>().SelectMany(h => Ui.All(h.Control).Concat(new[] { h.Control })).OfType<CheckedListBox>().Single();
        lValues.SetItemChecked(lValues.Items.IndexOf("DALI"), true);
        // The OK button lies inside the hosted control, and its text ends with a period.
        lTextMenu.Items.OfType<ToolStripControlHost>().SelectMany(h => Ui.All(h.Control)).OfType<Button>().First(b => b.Text == "OK.").PerformClick();
        // After OK only DALI rows remain, three of them in the sample data.
        Assert.Equal(new[] { "DALI", "DALI", "DALI" }, Column(lGrid, "Gear"));

        // The flux header sorts largest first and shows the top row.
        Raise(lGrid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(5, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        // Sort Largest is a label, clicked through its raiser; StartsWith matches it however its
        // text ends.
        Raise(lNumberMenu.Items.OfType<ToolStripControlHost>().SelectMany(h => Ui.All(h.Control)).OfType<Label>().First(l => l.Text.StartsWith("Sort Largest")), "OnClick", EventArgs.Empty);
        // Flux is shown as text with its unit, so the order is checked on those strings: 3320
        // before both 2040 rows.
        Assert.Equal(new[] { "3320 lm", "2040 lm", "2040 lm" }, Column(lGrid, "SystemFlux"));
        // After the sort, the breadcrumb beyond the family path names the housing of the row now
        // on top.
        Assert.Contains("DL100 LED40", Ui.Find<LinkLabel>(w, "ivLlPath2").Text.Substring("Home > Indoor > Downlights > Aurora Downlight".Length));
      });
    }

    [Fact]
    public void SwitchShowsTheMultipleScreenAndKeepsTheSelection()
    {
      Run(w =>
      {
        OpenAurora(w);
        // Setting Checked replaces the visual browser with the criteria screen FormDatabase.
        Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
        // The link is clicked through its own message handling, as a user's mouse does, not by
        // raising Click directly.
        Ui.MouseClick(Ui.Find<LinkLabel>(Screen<FormDatabase>(w), "ivLlSwitchSingleMultiple"));
        // The link now offers the way back, which confirms that FormDatabaseMulti replaced
        // FormDatabase.
        Assert.Equal("Single selection mode", Ui.Find<LinkLabel>(Screen<FormDatabaseMulti>(w), "ivLlSwitchSingleMultiple").Text);

        // Back in visual mode the family chosen before is shown again.
        Ui.Find<RadioButton>(w, "ivRbVisual").Checked = true;
        Assert.StartsWith("Home > Indoor > Downlights > Aurora Downlight", Ui.Find<LinkLabel>(Screen<FormDatabaseVisual2>(w), "ivLlPath2").Text);
      });
    }

    [Fact]
    public void FamilyDescriptionShowsTheFamilysText()
    {
      const string lText = "Aurora is a recessed LED downlight for offices and corridors, with a wide or a narrow beam.";
      Run(w =>
      {
        Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
        FormDatabase lScreen = Screen<FormDatabase>(w);
        ComboBox lCriterion = Ui.Find<ComboBox>(lScreen, "ivDbSelection1");
        // Each choice fills the next list: criterion, then family, then the first housing and the
        // first distributor, after which the description box shows the family's text.
        Ui.Choose(lCriterion, "Family Name");
        ComboBox lFamily = Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1");
        lFamily.SelectedIndex = lFamily.FindStringExact("Aurora Downlight");
        Ui.Find<ListBox>(lScreen, "ivLbHousing").SelectedIndex = 0;
        Ui.Find<ListBox>(lScreen, "ivLbDistributor").SelectedIndex = 0;
        Assert.Equal(lText, Ui.Find<TextBox>(lScreen, "ivEdtDescription").Text);

        string lShown = null;
        // A nested Run: the button opens FormFamilyDescription modally, and its steps copy the
        // rich text out before Run closes the dialog.
        Ui.Run<FormFamilyDescription>(() => Ui.Find<Button>(lScreen, "ivPbFamilyDescription").PerformClick(),
                                      d => lShown = Ui.Find<RichTextBox>(d, "ivRtbFamDescr").Text);
        Assert.Equal(lText, lShown);
      });
    }

    [Fact]
    public void CatalogAddressNamesTheFamilyAndTheLanguage()
    {
      Run(w =>
      {
        // Chosen first, so the tiles below carry their Dutch names, for example Binnen for Indoor.
        Ui.Choose(Ui.Find<ComboBox>(w, "ivDbLanguage"), "NL");
        ClickTile(w, "Binnen");
        ClickTile(w, "Downlights");
        ClickTile(w, "Aurora Downlight");
        // The private field holds the address the catalog link opens; it ends with the family code
        // and then the language chosen above.
        Assert.Equal("http://www.lighting.example/link/DL100/fam/NL", Field(Screen<FormDatabaseVisual2>(w), "ivCatalogLink"));
      });
    }

    [Fact]
    public void LanguageChangeShowsTheOtherLanguage()
    {
      Run(w =>
      {
        Label lLabel = Ui.Find<Label>(w, "ivLblChooseLuminaireType");
        Assert.Equal("Choose luminaire type", lLabel.Text);
        Ui.Choose(Ui.Find<ComboBox>(w, "ivDbLanguage"), "NL");
        Assert.Equal("Kies het type armatuur", lLabel.Text);
        // The error strings are static on CPPS, so the language change also reaches texts outside
        // the window.
        Assert.Equal("De referentienaam is niet uniek", CPPS.ErrStrings[CErrors.ERR_1_LUMINAIRE_DUPLICATION_ERROR]);
        ClickTile(w, "Binnen");
        Assert.Contains(Ui.All(w).OfType<TextBox>(), t => t.Text == "Inbouwarmaturen");
        // Compared upper-cased, so the code's stored case does not matter.
        Assert.Equal("NL", CPPS.PdtComLanguageCode.ToUpper());
        // The choice is saved under the caller's AltRegistryKey.
        Assert.Equal("NL", Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("LanguageCode"));
      });
    }

    /// <summary>The local database, noting the region code each criteria query gets.</summary>
    class RegionRecorder : DatabaseMdb
    {
      public List<string> Regions = new List<string>();
      public override List<string> CriteriaCodes(CDbCriteria[] aCriteria, int aCriteriaIndex, string aMarketGroup, string aLanguageCode, string aRegionCode)
      {
        // Each call's region is kept before the query goes to the base class, so results stay as
        // the database gives them.
        Regions.Add(aRegionCode);
        return base.CriteriaCodes(aCriteria, aCriteriaIndex, aMarketGroup, aLanguageCode, aRegionCode);
      }
    }

    [Fact]
    public void RegionChoiceIsKeptAndIsTheCodeTheDatabaseGets()
    {
      Run(w =>
      {
        Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
        Ui.Choose(Ui.Find<ComboBox>(w, "ivDbRegion"), "DACH");
        // The region is saved as a number, not as its shown text.
        Assert.Equal(3, Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("Region"));

        // The next database call of the screen the choice reloaded.
        RegionRecorder lDatabase = new RegionRecorder { DataSource = DatabaseData.DbConnection().DataSource, Password = DatabaseData.DbConnection().Password };
        // The private static field db of DatabaseData is replaced by the recorder, built on the
        // same data source and password, so the screen's later queries pass through it.
        FieldInfo lConnection = typeof(DatabaseData).GetField("db", BindingFlags.NonPublic | BindingFlags.Static);
        lConnection.SetValue(null, lDatabase);
        try
        {
          ComboBox lCriterion = Ui.Find<ComboBox>(Screen<FormDatabase>(w), "ivDbSelection1");
          Ui.Choose(lCriterion, "Family Name");
          // First is the first criteria query after the swap, made when choosing the criterion
          // reloads the value list.
          Assert.Equal("DACH", lDatabase.Regions.First());
        }
        finally
        {
          // Reconnects DatabaseData, so later tests query the plain database again.
          DatabaseData.ConnectMdb();
        }
      });
    }

    [Fact]
    public void AboutShowsTheClientAndTheVersions()
    {
      ivCaller.Client = "TestClient";
      ivCaller.ClientVersion = "7.1";
      RegistryKey lKey = Registry.LocalMachine.CreateSubKey("Software\\Zentevik\\PPS");
      try
      {
        // Two rounds: the first with a Version value, the second with none, where the About box
        // falls back to the assembly version.
        foreach (string lVersion in new[] { "4.2.0", null })
        {
          if (lVersion != null) lKey.SetValue("Version", lVersion); else lKey.DeleteValue("Version", false);
          Run(w => Ui.Run<About>(() => Ui.Find<Button>(w, "ivPbAbout").PerformClick(), a =>
          {
            Assert.Equal("TestClient", Ui.Find<Label>(a, "ivLbClientValue").Text);
            Assert.Equal("7.1", Ui.Find<Label>(a, "ivLbClientVersionValue").Text);
            Assert.Equal(lVersion ?? typeof(CPPS).Assembly.GetName().Version + " *", Ui.Find<Label>(a, "ivLbSelectorVersionValue").Text);
            // Both versions are drawn, not only held.
            foreach (string lName in new[] { "ivLbClientVersionValue", "ivLbSelectorVersionValue" })
              Assert.True(Ui.DrawsText(Ui.Find<Label>(a, lName)));
          }));
        }
      }
      finally
      {
        // Only the value is removed; the key stays, since Ui's setup stores LangStringLocation
        // under it.
        lKey.DeleteValue("Version", false);
      }
    }

    [Fact]
    public void UpdateNoticeShowsOnlyForANewerDatabase()
    {
      // The sample database was made on 2024-01-15; the page names the newest one.
      TcpListener lFree = new TcpListener(IPAddress.Loopback, 0);
      // Port 0 lets the system pick a free port; the listener is stopped at once so that
      // HttpListener can take that port.
      lFree.Start();
      int lPort = ((IPEndPoint)lFree.LocalEndpoint).Port;
      lFree.Stop();
      HttpListener lListener = new HttpListener();
      lListener.Prefixes.Add("http://127.0.0.1:" + lPort + "/");
      lListener.Start();
      string lPage = "";
      int lServed = 0;
      // A background thread, so a GetContext that is still blocked cannot keep the test process
      // alive. lPage is read on each request, so each round serves its own date.
      new Thread(() =>
      {
        while (lListener.IsListening)
        {
          try
          {
            HttpListenerContext lContext = lListener.GetContext();
            byte[] lBytes = System.Text.Encoding.ASCII.GetBytes(lPage);
            lContext.Response.OutputStream.Write(lBytes, 0, lBytes.Length);
            lContext.Response.Close();
            // Counted after the response is sent; the wait loop in the window watches this count.
            Interlocked.Increment(ref lServed);
          }
          catch (Exception) { }
        }
      }) { IsBackground = true }.Start();

      // A language of the test's own points dialog string 282 at the page.
      string lLanguageFile = Path.Combine((string)Registry.LocalMachine.OpenSubKey("Software\\Zentevik\\PPS").GetValue("LangStringLocation"), "pps_xt.dlg");
      // Written into the folder LangStringLocation names, so the program finds language XT beside
      // the shipped ones.
      File.WriteAllText(lLanguageFile, "282,\"http://127.0.0.1:" + lPort + "/downloads.html\"\n");
      LastSettings lSettings = new LastSettings();
      lSettings.Initialize(SettingsKey);
      // Saved as the last language, so each window opened below loads XT and asks the local page.
      lSettings.LanguageCode = "XT";
      try
      {
        foreach (string lDate in new[] { "14-01-2024", "16-01-2024" })
        {
          // The first date is before the sample database's date and the second is after it.
          lPage = "<html><body><p>Zentevik Product Selector (Version: " + lDate + ")</p></body></html>";
          int lServedBefore = lServed;
          bool lShown = false;
          Run(w =>
          {
            Button lUpdate = Ui.Find<Button>(w, "ivPbUpdate");
            // Waits for the page to be read, then for two ticks of the window's timer.
            DateTime lEnd = DateTime.Now.AddSeconds(10);
            // The wait lasts at most 10 seconds. Once the page is served, the deadline becomes 2.5
            // seconds from then unless less time remains: a page served at 1 s moves the end from
            // 10 s to 3.5 s.
            while (DateTime.Now < lEnd && !lUpdate.Visible)
            {
              if (lServed > lServedBefore && lEnd > DateTime.Now.AddSeconds(2.5)) lEnd = DateTime.Now.AddSeconds(2.5);
              // DoEvents lets the window's timer and the page result be handled while this step
              // holds the UI thread.
              Application.DoEvents();
              Thread.Sleep(50);
            }
            lShown = lUpdate.Visible;
          });
          Assert.True(lServed > lServedBefore, "the page was not read");
          // The button must show only for the later date.
          Assert.Equal(lDate == "16-01-2024", lShown);
        }
      }
      finally
      {
        File.Delete(lLanguageFile);
        // Stopping ends the serving thread's loop; its blocked GetContext throws, and the catch
        // swallows it.
        lListener.Stop();
      }
    }

    [Fact]
    public void HeaderFooterAndCloseButtons()
    {
      Run(w =>
      {
        Assert.Equal("Zentevik Product Selector", Ui.Find<Label>(w, "ivLblProductSelector").Text);
        // Tag holds the address the link opens, not its shown text.
        Assert.Equal("http://www.lighting.zentevik.com", Ui.Find<LinkLabel>(w, "ivLlTermsOfUse").Tag);
        Ui.Find<Button>(Ui.Find<Panel>(w, "ivPnlFooter"), "ivPbClose").PerformClick();
        // The footer's Close button sets OK, which ends the modal loop of StartAddLuminaires.
        Assert.Equal(DialogResult.OK, w.DialogResult);
      });

      // The criteria screens close the window with their own Close button.
      Run(w =>
      {
        Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
        // In selection mode the footer's Close button is hidden, so the criteria screen's own
        // button is the way out.
        Assert.False(Ui.Find<Button>(Ui.Find<Panel>(w, "ivPnlFooter"), "ivPbClose").Visible);
        Ui.Find<Button>(Screen<FormDatabase>(w), "ivPbClose").PerformClick();
        Assert.Equal(DialogResult.OK, w.DialogResult);
      });
    }
  }
}
