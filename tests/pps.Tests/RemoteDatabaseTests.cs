using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using luminaire;
using Microsoft.Win32;
using Newtonsoft.Json;
using productapi;
using Xunit;

namespace pps.Tests
{
  /// <summary>
  /// The remote product database: DatabaseApi against the stand-in (stubs/productapi) on the sample
  /// database, and the tabbed window's switch between the local and the remote database.
  /// </summary>
  public class RemoteDatabaseTests
  {
    /// <summary>The stand-in on a free loopback port.</summary>
    static ProductApiServer StartServer()
    {
      TcpListener lFree = new TcpListener(IPAddress.Loopback, 0);
      lFree.Start();
      int lPort = ((IPEndPoint)lFree.LocalEndpoint).Port;
      lFree.Stop();
      ProductApiServer lServer = new ProductApiServer(Ui.SampleDatabase);
      lServer.Start(lPort);
      return lServer;
    }

    /// <summary>The criteria of the criteria screens (FormDatabaseCommon).</summary>
    static CDbCriteria[] ScreenCriteria()
    {
      List<CTableRelation> lToHousing = new List<CTableRelation> { CDbDesign.TRBrandCatalogFamily, CDbDesign.TRCatalogFamilyHousing };
      List<CTableRelation> lToFamily = new List<CTableRelation> { CDbDesign.TRBrandCatalogFamily };
      List<CTableRelation> lToGear = new List<CTableRelation> { CDbDesign.TRBrandCatalogFamily, CDbDesign.TRCatalogFamilyHousing, CDbDesign.TRHousingHousingOptics,
        CDbDesign.TRHousingOpticsPhotometricProduct, CDbDesign.TRPhotometricProductPhotometricProductDetail, CDbDesign.TRLampLampGear,
        CDbDesign.TRPhotometricProductLamp, CDbDesign.TRPhotometricProductDetailLampGear };
      List<CTableRelation> lToLampCategory = new List<CTableRelation> { CDbDesign.TRBrandCatalogFamily, CDbDesign.TRCatalogFamilyHousing, CDbDesign.TRHousingHousingOptics,
        CDbDesign.TRHousingOpticsPhotometricProduct, CDbDesign.TRPhotometricProductLamp, CDbDesign.TRLampLampFamily };
      return new[]
      {
        new CDbCriteria(ECriteria.CatalogFamilyCode, "Family Code", "Housing", "PFC", lToHousing),
        new CDbCriteria(ECriteria.CatalogFamilyName, "Family Name", "CatalogFamily", "CatalogFamilyName", lToFamily),
        new CDbCriteria(ECriteria.ProductSubCategory, "Luminaire Category", "CatalogFamily", "ProductSubCatCode", lToFamily),
        new CDbCriteria(ECriteria.Gear, "Gear", "LampGear", "GearCode", lToGear),
        new CDbCriteria(ECriteria.LampCategory, "Lamp Category", "LampFamily", "LampCatCode", lToLampCategory),
      };
    }

    /// <summary>
    /// Everything a luminaire holds, as text: its properties, its intensity table and the pixels of
    /// its picture.
    /// </summary>
    static string Describe(ILuminaire aLuminaire)
    {
      IIntensityTable lTable = aLuminaire.IntensityTable;
      IEnumerable<double> lValues = Enumerable.Range(0, lTable.NrOfConeAngles).SelectMany(c => Enumerable.Range(0, lTable.NrOfPlaneAngles).Select(p => lTable.ListIntensityValues[c, p]));
      JsonSerializerSettings lSettings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, Converters = { new PixelsConverter() } };
      return JsonConvert.SerializeObject(aLuminaire, Formatting.Indented, lSettings)
        + string.Join(" ", Enumerable.Range(0, lTable.NrOfConeAngles).Select(c => lTable.ListConeAngles[c]))
        + string.Join(" ", Enumerable.Range(0, lTable.NrOfPlaneAngles).Select(p => lTable.ListPlaneAngles[p]))
        + string.Join(" ", lValues);
    }

    /// <summary>Writes a picture as its size and pixels.</summary>
    class PixelsConverter : JsonConverter
    {
      public override bool CanConvert(Type aType) { return typeof(Image).IsAssignableFrom(aType); }
      public override object ReadJson(JsonReader aReader, Type aType, object aValue, JsonSerializer aSerializer) { throw new NotSupportedException(); }
      public override void WriteJson(JsonWriter aWriter, object aValue, JsonSerializer aSerializer)
      {
        Bitmap lPicture = (Bitmap)aValue;
        aWriter.WriteValue(lPicture.Width + "x" + lPicture.Height + ":" + string.Join(",",
          Enumerable.Range(0, lPicture.Width * lPicture.Height).Select(i => lPicture.GetPixel(i % lPicture.Width, i / lPicture.Width).ToArgb())));
      }
    }

    const string SettingsKey = "Software\\Zentevik\\PPS.RemoteDatabaseTests";

    /// <summary>
    /// Runs aSteps on the tabbed window opened on the sample database with the database location
    /// aLocation (its own settings key, removed after) and dialog string 301 = aUrl, given as a
    /// program run gives it: by a line in the language file of a language folder set up here (a
    /// copy of the run's own), which LangStringLocation names until the window is closed
    /// (the shipped language files keep the code's own address).
    /// </summary>
    static void RunWindow(TestCPPS aCaller, string aLocation, string aUrl, Action<FormPPSMainTabs> aSteps)
    {
      string lFolder = Path.Combine(Path.GetTempPath(), "pps-remote-tests-" + new Uri(aUrl).Port);
      Directory.CreateDirectory(Path.Combine(lFolder, "Icons"));
      foreach (string lFile in Directory.GetFiles(Ui.LanguageFolder, "pps_*.*").Concat(Directory.GetFiles(Path.Combine(Ui.LanguageFolder, "Icons"))))
      {
        File.Copy(lFile, Path.Combine(lFolder, lFile.Substring(Ui.LanguageFolder.Length).TrimStart('/')), true);
      }
      File.AppendAllText(Path.Combine(lFolder, "pps_uk.dlg"), "301,\"" + aUrl + "\"\n");
      RegistryKey lLanguageKey = Registry.LocalMachine.CreateSubKey("Software\\Zentevik\\PPS");
      aCaller.AltRegistryKey = SettingsKey;
      aCaller.AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Database_And_AnyFile };
      try
      {
        lLanguageKey.SetValue("LangStringLocation", lFolder);
        LastSettings lSettings = new LastSettings();
        lSettings.Initialize(SettingsKey);
        lSettings.LastDBLocation = aLocation;
        Ui.Run<FormPPSMainTabs>(() => aCaller.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, Ui.SampleDatabase, new List<ILuminaire>()), w => Ui.Answering(() => aSteps(w)));
      }
      finally
      {
        lLanguageKey.SetValue("LangStringLocation", Ui.LanguageFolder);
        Directory.Delete(lFolder, true);
        Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
        DatabaseData.ConnectMdb();
      }
    }

    /// <summary>Adds the Aurora family's luminaire of row 6 of the visual browser's grid, from the family tiles of Downlights.</summary>
    static ILuminaire AddAurora(Control aWindow, TestCPPS aCaller)
    {
      Ui.ClickTile(aWindow, "Aurora Downlight");
      DataGridView lGrid = Ui.Find<DataGridView>(aWindow, "ivDataGridView");
      lGrid.ClearSelection();
      lGrid.Rows[6].Selected = true;
      Ui.Find<Button>(aWindow, "ivPbAdd").PerformClick();
      return aCaller.Added.Last();
    }

    [Fact]
    public void RemoteCriteriaListsAndLuminaireEqualLocal()
    {
      ProductApiServer lServer = StartServer();
      try
      {
        DatabaseAbstract lRemote = new DatabaseApi(lServer.Url);
        DatabaseAbstract lLocal = new DatabaseMdb { DataSource = Ui.SampleDatabase };
        CDbCriteria[] lCriteria = ScreenCriteria();
        for (int i = 0; i < lCriteria.Length; i++)
        {
          Assert.Equal(lLocal.CriteriaCodes(lCriteria, i, "Indoor", "UK", "EUR"), lRemote.CriteriaCodes(lCriteria, i, "Indoor", "UK", "EUR"));
        }
        // The lists of the criteria screen for the Aurora family, each time for the last entry of
        // the list before.
        lCriteria[1].Values = new[] { "Aurora Downlight" };
        List<string> lHousings = lRemote.Housings(lCriteria, "Indoor", null, null, null, "UK", "EUR", true, true);
        Assert.Equal(lLocal.Housings(lCriteria, "Indoor", null, null, null, "UK", "EUR", true, true), lHousings);
        string lHousing = lHousings.Last();
        List<string> lDistributors = lRemote.Distributors(lCriteria, "Indoor", lHousing, null, null, "UK", "EUR", true, true);
        Assert.Equal(lLocal.Distributors(lCriteria, "Indoor", lHousing, null, null, "UK", "EUR", true, true), lDistributors);
        string lDistributor = lDistributors.Last();
        List<string> lNrXLamps = lRemote.NrXLamps(lCriteria, "Indoor", lHousing, lDistributor, null, "UK", "EUR", true, true);
        Assert.Equal(lLocal.NrXLamps(lCriteria, "Indoor", lHousing, lDistributor, null, "UK", "EUR", true, true), lNrXLamps);
        string lNrXLamp = lNrXLamps.Last();
        List<string> lGears = lRemote.Ballasts(lCriteria, "Indoor", lHousing, lDistributor, lNrXLamp, null, "UK", "EUR", true, true);
        Assert.Equal(lLocal.Ballasts(lCriteria, "Indoor", lHousing, lDistributor, lNrXLamp, null, "UK", "EUR", true, true), lGears);
        List<string> lColours = lRemote.Colours(lCriteria, "Indoor", lHousing, lDistributor, lNrXLamp, lGears.Last(), "UK", "EUR", true, true);
        Assert.Equal(lLocal.Colours(lCriteria, "Indoor", lHousing, lDistributor, lNrXLamp, lGears.Last(), "UK", "EUR", true, true), lColours);

        // The luminaire as the screens read it, with its picture, once from each database.
        string[] lLuminaires = new string[2];
        for (int i = 0; i < 2; i++)
        {
          if (i == 0)
          {
            DatabaseData.ConnectMdb();
            DatabaseData.DbConnection().DataSource = Ui.SampleDatabase;
          }
          else
          {
            DatabaseData.ConnectApi(lServer.Url);
          }
          Bitmap lPicture = FormDatabaseVisual2.GetPictureFromDatabase(lCriteria, lHousing, lDistributor, 200, 200, "Indoor", "UK");
          Assert.NotNull(lPicture);
          lLuminaires[i] = Describe(CDbQuery.ReadLuminaireFromDatabase(null, CDbQuery.EDBVersions.DBVersion_5_0, "Indoor", "UK", true, lCriteria, lHousing, lDistributor, lNrXLamp, lGears.Last(), lColours.Last(), true, lPicture, null, true, true));
        }
        Assert.Equal(lLuminaires[0], lLuminaires[1]);
      }
      finally
      {
        DatabaseData.ConnectMdb();
        lServer.Stop();
      }
    }

    [Fact]
    public void WindowOnTheRemoteDatabaseAddsTheLocalLuminaireAndFallsBackWhenItIsLost()
    {
      ProductApiServer lServer = StartServer();
      TestCPPS lCaller = new TestCPPS();
      try
      {
        RunWindow(lCaller, LastSettings.REMOTE, lServer.Url, w =>
        {
          Assert.IsType<DatabaseApi>(DatabaseData.DbConnection());
          Assert.EndsWith(" - remote", w.Text);
          Ui.ClickTile(w, "Indoor");
          Ui.ClickTile(w, "Downlights");
          ILuminaire lRemote = AddAurora(w, lCaller);
          Assert.Equal("Aurora Downlight", lRemote.CommercialInfo.CatalogFamilyName);

          // The breadcrumb back to the families asks the lost server again: Cancel in the Retry box.
          lServer.Stop();
          LinkLabel lPath = Ui.Find<LinkLabel>(w, "ivLlPath2");
          typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lPath,
            new object[] { new LinkLabelLinkClickedEventArgs(lPath.Links.Cast<LinkLabel.Link>().Single(l => (string)l.LinkData == "2")) });
          // The family screen asks for the creation date (its failure is swallowed) before the
          // description, so Cancel is answered twice.
          Assert.Equal(new[] { CPPS.DlgStrings[CLiterals.STR_5_SWITCH_TO_LOCAL] }, Ui.Messages.Distinct());
          Assert.IsType<DatabaseMdb>(DatabaseData.DbConnection());
          Assert.Equal(LastSettings.LOCAL, Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("DBLocation"));
          Assert.DoesNotContain(" - remote", w.Text);

          // The screen goes on, on the local database, which gives the same luminaire.
          Assert.Equal(Describe(lRemote), Describe(AddAurora(w, lCaller)));
        });
      }
      finally
      {
        lServer.Stop();
      }
    }

    [Fact]
    public void RemoteDatabaseLostWhileTheFamilyGridOrTheCriteriaListsAreBuiltGoesOnLocally()
    {
      // The family grid: its first request asks Retry, and Cancel builds the grid of the chosen family
      // from the local database.
      ProductApiServer lServer = StartServer();
      try
      {
        RunWindow(new TestCPPS(), LastSettings.REMOTE, lServer.Url, w =>
        {
          Ui.ClickTile(w, "Indoor");
          Ui.ClickTile(w, "Downlights");
          lServer.Stop();
          Ui.ClickTile(w, "Nova Downlight");
          Assert.Equal(new[] { CPPS.DlgStrings[CLiterals.STR_5_SWITCH_TO_LOCAL] }, Ui.Messages);
          Assert.IsType<DatabaseMdb>(DatabaseData.DbConnection());
          Assert.StartsWith("Home > Indoor > Downlights > Nova Downlight", Ui.Find<LinkLabel>(w, "ivLlPath2").Text);
          Assert.Equal(2, Ui.Find<DataGridView>(w, "ivDataGridView").Rows.Count);
        });
      }
      finally
      {
        lServer.Stop();
      }

      // The criteria screen: after Cancel the remaining lists are filled from the local file, without
      // another message.
      lServer = StartServer();
      try
      {
        RunWindow(new TestCPPS(), LastSettings.REMOTE, lServer.Url, w =>
        {
          Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
          FormDatabase lScreen = Ui.Find<FormDatabase>(w, "FormDatabase");
          Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelection1"), "Family Name");
          lServer.Stop();
          Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1"), "Aurora Downlight");
          Assert.Equal(new[] { CPPS.DlgStrings[CLiterals.STR_5_SWITCH_TO_LOCAL] }, Ui.Messages.Distinct());
          Assert.IsType<DatabaseMdb>(DatabaseData.DbConnection());
          Assert.Equal(new[] { "1 X LED24S/840", "1 X LED40S/830" }, Ui.Find<ListBox>(lScreen, "ivLbNrXLamps").Items.Cast<string>());
          Application.DoEvents(); // the screen is built again on the local database
          Assert.NotSame(lScreen, Ui.Find<FormDatabase>(w, "FormDatabase"));
        });
      }
      finally
      {
        lServer.Stop();
      }
    }

    [Fact]
    public void SwitchButtonsSetTheLocationAndTheConnection()
    {
      ProductApiServer lServer = StartServer();
      try
      {
        RunWindow(new TestCPPS(), LastSettings.LOCAL, lServer.Url, w =>
        {
          Assert.IsType<DatabaseMdb>(DatabaseData.DbConnection());
          Ui.Find<Button>(w, "ivPbRemoteDB").PerformClick();
          Assert.Equal(LastSettings.REMOTE, Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("DBLocation"));
          Assert.IsType<DatabaseApi>(DatabaseData.DbConnection());
          Assert.EndsWith(" - remote", w.Text);
          Ui.Find<Button>(w, "ivPbLocalDB").PerformClick();
          Assert.Equal(LastSettings.LOCAL, Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("DBLocation"));
          Assert.IsType<DatabaseMdb>(DatabaseData.DbConnection());
          Assert.Empty(Ui.Messages);
        });
      }
      finally
      {
        lServer.Stop();
      }
    }
  }
}
