/*
 * Drives the 3D program's automation object the way a host would. The test writes a registry key
 * just before Init and removes it right after, points the selector at the sample database, and
 * opens its window with Show. In the window it adds two product rows, then checks the luminaire
 * names, the IES headers, the model file names and the errors for bad arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace pps.Tests
{
  /// <summary>The automation API of the 3D program (CZentevikProductSelector), as the host calls it.</summary>
  public class AutomationTests
  {
    [Fact]
    public void ShowThenGetGivesTheAddedLuminaires()
    {
      RegistryKey lKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Zentevik Lighting\\VIZ");
      lKey.SetValue("DatabasePath", Ui.SampleDatabase);
      lKey.SetValue("MAXFileLocation", Path.Combine(Ui.Dir, "Luminaires", "ModelMAX"));
      CZentevikProductSelector lSelector = new CZentevikProductSelector();
      // The key is deleted in finally, so it is removed whether or not Init throws.
      try { lSelector.Init(); }
      finally { Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Zentevik Lighting\\VIZ"); }
      lSelector.SetDatabaseLocation(Ui.SampleDatabase);

      Ui.Run<FormPPSMainTabs>(lSelector.Show, w =>
      {
        Ui.ClickTile(w, "Indoor");
        Ui.ClickTile(w, "Downlights");
        Ui.ClickTile(w, "Aurora Downlight");
        DataGridView lGrid = Ui.Find<DataGridView>(w, "ivDataGridView");
        foreach (int lRow in new[] { 0, 4 }) // the WB optic carries the 3D model DL100_WB, the NB optic none
        {
          // Clearing first means each Add click sees only one selected row. Row 0 becomes
          // luminaire 0 and row 4 becomes luminaire 1.
          lGrid.ClearSelection();
          lGrid.Rows[lRow].Selected = true;
          Ui.Find<Button>(w, "ivPbAdd").PerformClick();
        }
      });

      Assert.Empty(Ui.Messages);
      Assert.Equal(2, lSelector.GetNumberOfAddedLuminaires());
      Assert.Equal("DL100 LED24S/840 WB DALI_830", lSelector.GetLuminaireName(0));
      Assert.Equal("Aurora Downlight DL100 LED24 1 X LED24S/840 830 NO NB_830", lSelector.GetLuminaireName(1));
      // The array index is the version passed to GetIESData, so version 2 must start with the
      // LM-63-2002 header.
      string[] lHeaders = { "IESNA91\r\n", "IESNA:LM-63-1995\r\n", "IESNA:LM-63-2002\r\n" };
      for (int i = 0; i < 2; i++)
      {
        for (int lVersion = 0; lVersion <= 2; lVersion++)
        {
          Assert.StartsWith(lHeaders[lVersion], lSelector.GetIESData(i, lVersion));
        }
      }
      Assert.Equal("DL100_WB", lSelector.GetMAXFileName(0));
      // The NB optic row has no 3D model, so its name is empty.
      Assert.Equal("", lSelector.GetMAXFileName(1));
      Assert.Equal("Unsupported IES Type.", Assert.Throws<ArgumentException>(() => lSelector.GetIESData(0, 3)).Message);
      Assert.Equal("Invalid LuminaireIndex.", Assert.Throws<ArgumentException>(() => lSelector.GetLuminaireName(2)).Message);
    }
  }
}
