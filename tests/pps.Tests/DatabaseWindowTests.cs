/*
 * Drives the luminaire-selection windows through their controls on the sample database. It checks
 * what the criteria screens list, what they fill in, and what they hand back to the caller. Each
 * test starts its window through the shared TestCPPS caller, whose AltRegistryKey points the
 * stored settings at a test-only key. xUnit makes a new instance per test and disposes it
 * afterwards, so each test starts with no settings. RunTabbed ticks the selection-mode button
 * before a test's own steps, and Items and Inside turn list contents and placement into values the
 * assertions compare. Every test ends by checking that Ui.Messages is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using luminaire;
using Xunit;

namespace pps.Tests
{
  /// <summary>
  /// Browsing the sample database and adding from it in the criteria screens (FormDatabase, FormDatabaseMulti),
  /// hosted by the tabbed window (Database_And_AnyFile) and by the single window (Database). The settings live
  /// under their own key, removed after each test.
  /// </summary>
  public class DatabaseWindowTests : IDisposable
  {
    /// <summary>
    /// Relative to HKEY_CURRENT_USER, and shared by the caller's AltRegistryKey and by Dispose: if
    /// the two differ, settings written by one test would survive into the next.
    /// </summary>
    const string SettingsKey = "Software\\ZentevikTests\\DatabaseWindow";
    /// <summary>
    /// The tests read what the screens add from this caller's Added list, so each test sees only
    /// its own additions.
    /// </summary>
    TestCPPS ivCaller = new TestCPPS { AltRegistryKey = SettingsKey, AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Database_And_AnyFile, CPPS.EInputFormat.Phillum } };

    public void Dispose()
    {
      // With false, DeleteSubKeyTree does not throw when a test never wrote the key.
      Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
    }

    /// <summary>Opens the tabbed window on the sample and switches it to the criteria screens, as a user does.</summary>
    void RunTabbed(Action<FormPPSMainTabs> aSteps)
    {
      // The window starts on the sample with an empty list of existing luminaires.
      Ui.Run<FormPPSMainTabs>(() => ivCaller.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, Ui.SampleDatabase, new List<ILuminaire>()), w =>
      {
        // The steps run only after this button is ticked, so they can expect the criteria screen
        // to be up.
        Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
        aSteps(w);
      });
    }

    static List<string> Items(ListControl aList)
    {
      // ListControl has no Items of its own, so the list is taken from a ComboBox or a ListBox;
      // any other kind of ListControl fails the cast.
      IList lItems = aList is ComboBox ? (IList)((ComboBox)aList).Items : ((ListBox)aList).Items;
      // GetItemText gives the displayed text rather than the item object, so the assertions
      // compare what the user sees.
      return lItems.Cast<object>().Select(aList.GetItemText).ToList();
    }

    static bool Inside(Control aScreen, Control aControl)
    {
      // Takes the control's client area to screen coordinates and back into the screen's client
      // coordinates. The result is true only when the whole rectangle fits, so a control cut off
      // at any edge counts as outside; for example, a button 23 high whose top is at 370 in a
      // screen 380 high is outside.
      return aScreen.ClientRectangle.Contains(aScreen.RectangleToClient(aControl.RectangleToScreen(aControl.ClientRectangle)));
    }

    [Fact]
    public void TabbedWindowCriteriaScreenFillsTheListsAndAdds()
    {
      // As the Relux program: the 3D models are looked for in ModelRelux beside the database.
      ivCaller.Folder3DModels = "ModelRelux";
      ivCaller.ShowSendModelM3DCheckbox = true;
      RunTabbed(w =>
      {
        // The search is recursive because the screen is nested below the window; Single() fails if
        // the screen is missing or found twice.
        FormDatabase lScreen = (FormDatabase)w.Controls.Find("FormDatabase", true).Single();
        Assert.True(lScreen.Visible);
        Ui.Find<RadioButton>(lScreen, "ivRbOutdoor").Checked = true;
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelection1"), "Family Name");
        Assert.Equal(new[] { "Arena Flood", "Via Road" }, Items(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1")));
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1"), "Via Road");
        ListBox lHousing = Ui.Find<ListBox>(lScreen, "ivLbHousing");
        ListBox lOptic = Ui.Find<ListBox>(lScreen, "ivLbDistributor");
        ListBox lLamps = Ui.Find<ListBox>(lScreen, "ivLbNrXLamps");
        Assert.Equal(new[] { "RD400 Maxi", "RD400 Mini" }, Items(lHousing));
        Assert.Equal(new[] { "DM", "DW" }, Items(lOptic));
        Assert.Equal(new[] { "1 X LED60-CLO/740", "1 X LED90-CLO/740", "2 X CDO-TT70W" }, Items(lLamps));

        // Only the non-CLO products: unticking CLO starts a new selection without the CLO lamps.
        Ui.Find<CheckBox>(lScreen, "ivCbCLO").Checked = false;
        // Unticking CLO leaves the lamp list empty until a family value is chosen again, which is
        // why Via Road is chosen a second time.
        Assert.Empty(Items(lLamps));
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1"), "Via Road");
        Assert.Equal(new[] { "2 X CDO-TT70W" }, Items(lLamps));
        Assert.Equal(new[] { "RD400 Maxi" }, Items(lHousing));

        // Each pick narrows the next list: the housing limits the optics, and housing, optic and
        // lamp together give the ballast and colour choices.
        lHousing.SelectedItem = "RD400 Maxi";
        Assert.Equal(new[] { "DW" }, Items(lOptic));
        lOptic.SelectedItem = "DW";
        lLamps.SelectedItem = "2 X CDO-TT70W";
        Assert.Equal(new[] { "EM", "HF" }, Items(Ui.Find<ComboBox>(lScreen, "ivDbBallast")));
        Assert.Equal(new[] { "-" }, Items(Ui.Find<ComboBox>(lScreen, "ivDbColour")));
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbBallast"), "HF");
        // The name joins family, housing, lamp, colour, ballast and optic in that order: Via Road,
        // RD400 Maxi, 2 X CDO-TT70W, '-', HF, DW.
        Assert.Equal("Via Road RD400 Maxi 2 X CDO-TT70W - HF DW", Ui.Find<TextBox>(lScreen, "ivEdtReferenceName").Text);
        Assert.True(Ui.Find<CheckBox>(lScreen, "ivCbSendModelM3D").Checked); // ModelRelux/RD400_DW.r3d

        Ui.Find<Button>(lScreen, "ivPbAdd").PerformClick();
        // Single() also fails if one click added more than one luminaire.
        ILuminaire lAdded = ivCaller.Added.Single();
        Assert.Equal("Via Road", lAdded.CommercialInfo.CatalogFamilyName);
        Assert.Equal("RD400 Maxi", lAdded.Housing.Name);
        Assert.Equal("DW", lAdded.HousingOptic.Name);
        Assert.Equal("CDO-TT70W", lAdded.Lamp.Name);
        Assert.Equal("HF", lAdded.PhotometricProduct.GearCode);
        Assert.Equal(6700, lAdded.PhotometricProduct.Flux);
        // Both values are rounded to two decimals before comparing: 0.72 × 0.95 = 0.684, so the
        // stored ratio must round to 0.68.
        Assert.Equal(0.72 * 0.95, lAdded.PhotometricPerformance.CIECode.TLor, 2);
        Assert.Equal("Via Road RD400 Maxi 2 X CDO-TT70W - HF DW", lAdded.GeneralInfo.ReferenceName);
        Assert.True(lAdded.GeneralInfo.SendModel3D);

        // The Product and Technical Specification groups lie clear of the filter, and their values are drawn.
        Rectangle lFilter = Ui.Find<GroupBox>(lScreen, "ivGrpFilter").Bounds;
        // Bounds are relative to each control's parent, so these overlap checks compare the groups
        // only while they share one parent.
        Assert.False(lFilter.IntersectsWith(Ui.Find<GroupBox>(lScreen, "ivGrpProduct").Bounds));
        Assert.False(lFilter.IntersectsWith(Ui.Find<GroupBox>(lScreen, "ivGrpTechSpec").Bounds));
        Assert.True(Ui.DrawsText(Ui.Find<Label>(lScreen, "ivLblTotalLampFluxValue")));

        // The CLO checkbox, the datasheet link and the Close button lie within the screen; Close closes the window.
        Assert.True(Inside(lScreen, Ui.Find<CheckBox>(lScreen, "ivCbCLO")));
        // Only the left edge is checked: the link must not start left of its parent's client area.
        Assert.True(Ui.Find<LinkLabel>(lScreen, "ivLblDatasheet").Left >= 0);
        Button lClose = Ui.Find<Button>(lScreen, "ivPbClose");
        Assert.True(Inside(lScreen, lClose));
        lClose.PerformClick();
        // Close on the screen must hide the whole hosting window, not only the screen.
        Assert.False(w.Visible);
      });
      Assert.Empty(Ui.Messages);
    }

    [Fact]
    public void MultipleSelectionScreenAddsTwoLuminairesAtOnce()
    {
      RunTabbed(w =>
      {
        // The switch link replaces the single screen with FormDatabaseMulti, so the multiple
        // screen can only be looked up after the click.
        Ui.MouseClick(Ui.Find<LinkLabel>(w, "ivLlSwitchSingleMultiple"));
        FormDatabaseMulti lScreen = (FormDatabaseMulti)w.Controls.Find("FormDatabaseMulti", true).Single();
        // Add lies within the screen, clear of the filter and of the list of selected luminaires.
        Button lAdd = Ui.Find<Button>(lScreen, "ivPbAdd");
        Assert.True(Inside(lScreen, lAdd));
        // The predicate form passes only when neither group box overlaps the Add button.
        Assert.DoesNotContain(new[] { "ivGrpFilter", "ivGrpSelectedLuminaires" }, g => Ui.Find<GroupBox>(lScreen, g).Bounds.IntersectsWith(lAdd.Bounds));
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelection1"), "Family Name");
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1"), "Aurora Downlight");
        // The second criterion works within the first, so only the gears of Aurora Downlight are
        // offered.
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelection2"), "Gear");
        Assert.Equal(new[] { "DALI dimmable", "No separate gear" }, Items(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue2")));
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue2"), "DALI dimmable");
        // Both criteria together leave two matching luminaires, and Add passes every one in the
        // list, in list order.
        Assert.Equal(new[] { "DL100 LED24S/840 WB DALI", "Aurora Downlight DL100 LED40 1 X LED40S/830 830 DALI WB" }, Items(Ui.Find<ListBox>(lScreen, "ivLbSelectedLuminaires")));

        Ui.Find<Button>(lScreen, "ivPbAdd").PerformClick();
        Assert.Equal(new[] { "DL100 LED24S/840 WB DALI", "Aurora Downlight DL100 LED40 1 X LED40S/830 830 DALI WB" }, ivCaller.Added.Select(l => l.GeneralInfo.ReferenceName));
        // The fluxes follow the same order as the names: 2400 for the first and 4000 for the
        // second.
        Assert.Equal(new[] { 2400.0, 4000.0 }, ivCaller.Added.Select(l => l.PhotometricProduct.Flux));
      });
      Assert.Empty(Ui.Messages);
    }

    [Fact]
    public void DatabaseFormatOpensTheSingleWindowOnTheSample()
    {
      // Database is here both the only allowed format and the start format, and the test expects
      // the single window FormPPSMain instead of the tabbed one.
      ivCaller.AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Database };
      Ui.Run<FormPPSMain>(() => ivCaller.StartAddLuminaires(CPPS.EInputFormat.Database, Ui.SampleDatabase, new List<ILuminaire>()), w =>
      {
        Assert.Equal("Luminaire Selection - Sample Photometric Database 2024-01-15", w.Text);
        // Once the window is up, no splash form may still be visible.
        Assert.DoesNotContain(Application.OpenForms.OfType<FormSplash>(), f => f.Visible);
        FormDatabase lScreen = (FormDatabase)w.Controls.Find("FormDatabase", true).Single();
        // No mode button is ticked here: the single window is expected to open on the criteria
        // screen directly.
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelection1"), "Luminaire Category");
        Assert.Equal(new[] { "Downlights", "Recessed luminaires", "Suspended luminaires" }, Items(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1")));
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1"), "Recessed luminaires");
        Assert.Equal(new[] { "RC200 1x28W", "RC200 2x28W" }, Items(Ui.Find<ListBox>(lScreen, "ivLbHousing")));

        // The switch link replaces the screen by the multiple one.
        Ui.MouseClick(Ui.Find<LinkLabel>(lScreen, "ivLlSwitchSingleMultiple"));
        // Exactly one multiple screen must be present after the switch.
        Assert.Single(w.Controls.Find("FormDatabaseMulti", true));
      });
      Assert.Empty(Ui.Messages);
    }
  }
}
