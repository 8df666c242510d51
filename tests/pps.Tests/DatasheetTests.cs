using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using luminaire;
using Xunit;

namespace pps.Tests
{
  /// <summary>
  /// The datasheet link of the criteria and visual screens opens the indoor or outdoor content
  /// form, which opens FormDatasheet; its page, page setup and print (to the default printer, the
  /// CUPS PDF printer that .ci/run sets up).
  /// </summary>
  public class DatasheetTests : IDisposable
  {
    /// <summary>The screens store the last criteria, market group... : later tests start from none.</summary>
    public void Dispose()
    {
      Registry.CurrentUser.DeleteSubKeyTree("Software\\Zentevik", false);
    }

    [Fact]
    public void IndoorLuminaireGetsTheIndoorContentAndAPageWithNameFamilyAndPolarDiagram()
    {
      FromCriteriaScreen((aContent, aName) =>
      {
        Assert.IsType<FormContentDatasheetIndoor>(aContent);
        InDatasheet(aContent, aDatasheet =>
        {
          Bitmap lPage = (Bitmap)Ui.Find<PictureBox>(aDatasheet, "ivPctDatasheet").Image;
          // Where FormDatasheet draws them (margins left 25, top 50): the family in the blue band,
          // the name after "Luminaire :" up to near the product picture, the diagram below the text.
          Assert.True(Shows(lPage, "Aurora Downlight", 14, SystemBrushes.ControlLightLight, Color.FromArgb(0, 125, 198), 35, 55, 600));
          Assert.True(Shows(lPage, aName, 12, SystemBrushes.ControlText, Color.Transparent, 235, 100, lPage.Width - 250 - 10 - 235));
          // The stand-in draws the C0-C180 curve and its legend in red; a missing diagram is blank.
          Assert.Contains(Enumerable.Range(260, lPage.Height - 400), y => Enumerable.Range(0, lPage.Width).Any(x =>
          {
            Color c = lPage.GetPixel(x, y);
            return c.A > 200 && c.R > 200 && c.G < 80 && c.B < 80;
          }));
        });
      });
    }

    [Fact]
    public void OutdoorLuminaireFromTheVisualScreensGetsTheOutdoorContent()
    {
      TestCPPS lCaller = Caller();
      Ui.Run<FormPPSMainTabs>(() => lCaller.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, Ui.SampleDatabase, new List<ILuminaire>()), w =>
      {
        // Outdoor > Floodlights > Arena Flood, then the family grid with its first luminaire.
        Control lTiles = Ui.Find<Control>(w, "FormDatabaseVisual");
        foreach (string lTile in new[] { "outdoor", "FLOOD", "demo" })
        {
          Call(lTiles, "textbox_Click", lTiles.Controls.Find(lTile, true).OfType<TextBox>().First(), EventArgs.Empty);
        }
        Button lDatasheet = Ui.Find<Button>(w, "ivPbDatasheet");
        Assert.True(lDatasheet.Enabled);
        InNewWindow(() => lDatasheet.PerformClick(), c => Assert.IsType<FormContentDatasheetOutdoor>(c));
      });
    }

    [Fact]
    public void PrintSendsOneJobToTheDefaultPrinterAndItsPdfHoldsTheName()
    {
      string lPrinter = new PrinterSettings().PrinterName;   // FormDatasheet prints with new PrinterSettings()
      // cups-pdf writes to ~/PDF of the job's user (Debian's "Out ${HOME}/PDF").
      string lFolder = Path.Combine(File.ReadAllLines("/etc/passwd").First(l => l.StartsWith(Environment.UserName + ":")).Split(':')[5], "PDF");
      FromCriteriaScreen((aContent, aName) => InDatasheet(aContent, aDatasheet =>
      {
        // Landscape in page setup, which the print must follow. (libgdiplus places printed text
        // 100/72 too far from the top left corner, so a long name needs the wide page.)
        InNewWindow(() => Call(aDatasheet, "pageSetupToolStripMenuItem_Click", null, EventArgs.Empty), s =>
        {
          Ui.Find<RadioButton>(s, "radio_landscape").Checked = true;
          s.AcceptButton.PerformClick();
        });
        int lJobs = Jobs(lPrinter);
        string[] lOld = Directory.Exists(lFolder) ? Directory.GetFiles(lFolder, "*.pdf") : new string[0];
        InNewWindow(() => Call(aDatasheet, "printToolStripMenuItem_Click", null, EventArgs.Empty), p => p.AcceptButton.PerformClick());
        Assert.Equal(lJobs + 1, Jobs(lPrinter));

        // CUPS prints in the background: wait for the PDF (at most a minute).
        string lPdf = null, lText = "", lInfo = "";
        for (int i = 0; i < 120 && lText == ""; i++)
        {
          System.Threading.Thread.Sleep(500);
          lPdf = Directory.Exists(lFolder) ? Directory.GetFiles(lFolder, "*.pdf").Except(lOld).FirstOrDefault() : null;
          if (lPdf != null)
          {
            lText = Run("pdftotext", "-raw \"" + lPdf + "\" -");
            lInfo = Run("pdfinfo", "\"" + lPdf + "\"");
          }
        }
        if (lPdf != null) File.Delete(lPdf);
        Assert.Contains(aName, lText);
        Match lSize = Regex.Match(lInfo, @"Page size:\s+([\d.]+) x ([\d.]+)");
        Assert.True(double.Parse(lSize.Groups[1].Value) > double.Parse(lSize.Groups[2].Value), lInfo);
      }));
    }

    /// <summary>A program's CPPS that offers the database and luminaire files.</summary>
    static TestCPPS Caller()
    {
      TestCPPS lCaller = new TestCPPS();
      lCaller.AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Database_And_AnyFile };
      return lCaller;
    }

    /// <summary>
    /// On the criteria screen of the tabbed window: family name "Aurora Downlight" (indoor), its first
    /// housing and distributor; then the Datasheet link, and aSteps on the window it opens with the
    /// name the screen shows.
    /// </summary>
    static void FromCriteriaScreen(Action<Form, string> aSteps)
    {
      TestCPPS lCaller = Caller();
      Ui.Run<FormPPSMainTabs>(() => lCaller.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, Ui.SampleDatabase, new List<ILuminaire>()), w =>
      {
        Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
        FormDatabase lScreen = Ui.Find<FormDatabase>(w, "FormDatabase");
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelection1"), "Family Name");
        Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1"), "Aurora Downlight");
        Ui.Find<ListBox>(lScreen, "ivLbHousing").SelectedIndex = 0;
        Ui.Find<ListBox>(lScreen, "ivLbDistributor").SelectedIndex = 0;
        string lName = Ui.Find<TextBox>(lScreen, "ivEdtReferenceName").Text;
        Assert.StartsWith("Aurora Downlight DL100", lName);
        Assert.True(Ui.Find<LinkLabel>(lScreen, "ivLblDatasheet").Enabled);
        InNewWindow(() => Call(lScreen, "ivLblDatasheet_LinkClicked", null, null), c => aSteps(c, lName));
      });
    }

    /// <summary>The first preset of the indoor content (General Uniform Lighting), then Create Datasheet.</summary>
    static void InDatasheet(Form aContent, Action<Form> aSteps)
    {
      Ui.Find<CheckBox>(aContent, "ivCbGeneralUniformLighting").Checked = true;
      InNewWindow(() => Call(aContent, "ivLblCreateDatasheet_LinkClicked", null, null), d =>
      {
        Assert.IsType<FormDatasheet>(d);
        aSteps(d);
      });
    }

    /// <summary>
    /// Calls aStart, which opens a modal window, and runs aSteps on the first window that shows
    /// (whatever it is, a message box too, so a wrong window fails instead of waiting); the window is
    /// closed after the steps unless they closed it.
    /// </summary>
    static void InNewWindow(Action aStart, Action<Form> aSteps)
    {
      Form[] lBefore = Application.OpenForms.Cast<Form>().ToArray();
      Form lWindow = null;
      Exception lFault = null;
      Timer lTimer = new Timer { Interval = 100 };
      lTimer.Tick += delegate
      {
        if (lWindow != null) return;
        lWindow = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !lBefore.Contains(f));
        if (lWindow == null) return;
        try { aSteps(lWindow); }
        catch (Exception e) { lFault = e; }
        if (!lWindow.IsDisposed && lWindow.Visible) lWindow.Close();
      };
      lTimer.Start();
      try { aStart(); }
      finally { lTimer.Stop(); lTimer.Dispose(); }
      if (lFault != null) throw new Exception("Steps in " + lWindow.GetType().Name + " '" + lWindow.Text + "' failed", lFault);
      Assert.NotNull(lWindow);
    }

    /// <summary>Calls a screen's (private) handler as its control would.</summary>
    static void Call(object aScreen, string aHandler, object aSender, EventArgs aArgs)
    {
      Type lType = aScreen.GetType();
      MethodInfo lMethod = null;
      for (; lMethod == null; lType = lType.BaseType)
      {
        lMethod = lType.GetMethod(aHandler, BindingFlags.NonPublic | BindingFlags.Instance);
      }
      try { lMethod.Invoke(aScreen, new object[] { aSender, aArgs }); }
      catch (TargetInvocationException e) { throw e.InnerException; }
    }

    /// <summary>
    /// True when aPage shows aText where it was drawn at (aX, aY) in Arial aSize with aBrush over
    /// aBack: the same text drawn the same way gives the same pixels over the first aWidth pixels.
    /// </summary>
    static bool Shows(Bitmap aPage, string aText, float aSize, Brush aBrush, Color aBack, int aX, int aY, int aWidth)
    {
      using (Bitmap lExpected = new Bitmap(aPage.Width, aPage.Height))
      using (Graphics g = Graphics.FromImage(lExpected))
      using (Font lFont = new Font("Arial", aSize))
      using (Brush lBack = new SolidBrush(aBack))
      {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
        SizeF lSize = g.MeasureString(aText, lFont);
        Rectangle lBox = new Rectangle(aX, aY, Math.Min(aWidth, (int)lSize.Width), (int)lSize.Height);
        g.FillRectangle(lBack, lBox);
        g.DrawString(aText, lFont, aBrush, new Point(aX, aY));
        for (int x = lBox.Left; x < lBox.Right; x++)
          for (int y = lBox.Top; y < lBox.Bottom; y++)
            if (aPage.GetPixel(x, y) != lExpected.GetPixel(x, y)) return false;
        return true;
      }
    }

    /// <summary>The number of jobs CUPS knows for aPrinter, done or not.</summary>
    static int Jobs(string aPrinter)
    {
      return Run("lpstat", "-W all -o " + aPrinter).Split('\n').Count(l => l.StartsWith(aPrinter + "-"));
    }

    static string Run(string aProgram, string aArguments)
    {
      ProcessStartInfo lStart = new ProcessStartInfo(aProgram, aArguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
      using (Process lProcess = Process.Start(lStart))
      {
        string lOutput = lProcess.StandardOutput.ReadToEnd();
        lProcess.WaitForExit();
        return lProcess.ExitCode == 0 ? lOutput : "";
      }
    }
  }
}
