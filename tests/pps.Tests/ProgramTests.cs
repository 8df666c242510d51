using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace pps.Tests
{
  /// <summary>
  /// The three programs, started through their own Main as a user starts them. The calling program's
  /// window is the user32 stand-in (stubs/user32, mapped by each program's .exe.config beside it here).
  /// </summary>
  public class ProgramTests
  {
    [DllImport("libdl.so.2")]
    static extern IntPtr dlopen(string aFile, int aMode);

    static ProgramTests()
    {
      // xunit runs the programs from a shadow copy, where Mono does not find the stand-in beside them;
      // loaded here, the programs' dllmap finds it by its name.
      dlopen(Path.Combine(Ui.Dir, "libuser32stub.so"), 2);
    }

    /// <summary>Runs the program's Main in this process.</summary>
    static void Main(string aProgram, params string[] aArgs)
    {
      MethodInfo lMain = Assembly.LoadFrom(Path.Combine(Ui.Dir, aProgram + ".exe")).EntryPoint;
      lMain.Invoke(null, lMain.GetParameters().Length == 0 ? null : new object[] { aArgs });
    }

    /// <summary>Plays the calling program: its window answers aMessage; returns the file that gets what it receives.</summary>
    static string Host(string aMessage)
    {
      string lFile = Path.Combine(Path.GetTempPath(), "pps-host-" + Guid.NewGuid().ToString("N") + ".txt");
      Environment.SetEnvironmentVariable("USER32_STUB_MESSAGE", aMessage);
      Environment.SetEnvironmentVariable("USER32_STUB_COPYDATA", lFile);
      return lFile;
    }

    /// <summary>The File tab's format boxes a user may tick: Phillum, IES, Eulumdat, TM14.</summary>
    static bool[] FileFormats(Form aWindow)
    {
      return new[] { "ivCbPhillum", "ivCbIES", "ivCbEulumdat", "ivCbTM14" }.Select(n => Ui.Find<CheckBox>(aWindow, n).Enabled).ToArray();
    }

    /// <summary>Clicks through the visual browser to the first downlight family and adds its first luminaire.</summary>
    static void AddFirstDownlight(Form aWindow)
    {
      foreach (string lTile in new[] { "Indoor", "Downlights", "Aurora Downlight" })
      {
        Ui.ClickTile(aWindow, lTile);
      }
      DataGridView lGrid = Ui.Find<DataGridView>(aWindow, "ivDataGridView");
      lGrid.ClearSelection();
      lGrid.Rows[0].Selected = true;
      Ui.Find<Button>(aWindow, "ivPbAdd").PerformClick();
    }

    [Fact]
    public void CLXProxy_AddSendsTheXphlWithItsSourceToTheHost()
    {
      string lReceived = Host("CLX_PROXY4711");
      Ui.Run<FormPPSMainTabs>(() => Main("CLXProxy", "[CLX]", "[UK]", "[" + Ui.Dir + "]", "[" + Ui.SampleDatabase.Replace(' ', '*') + "]", "[4711]"), w =>
      {
        Assert.Equal(new[] { true, true, false, false }, FileFormats(w)); // Phillum and IES2002
        AddFirstDownlight(w);
      });
      Assert.Empty(Ui.Messages);
      XmlDocument lXphl = new XmlDocument();
      lXphl.LoadXml(File.ReadAllText(lReceived));
      Assert.Equal("XPHL", lXphl.DocumentElement.Name);
      XmlNode lSource = lXphl.DocumentElement.LastChild;
      Assert.Equal("SOURCE", lSource.Name);
      Assert.Equal("1", lSource["TYPE"].InnerText); // from the database, which has no path
      Assert.Equal("", lSource["PATH"].InnerText);
    }

    [Fact]
    public void RalteNix_AddWritesTheReluxFileAndNamesItToRelux()
    {
      string lReceived = Host("UWM_RELUX_GET_HWND");
      string lTemp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pps-relux-" + Guid.NewGuid().ToString("N"))).FullName;
      string lOldTemp = Environment.GetEnvironmentVariable("TEMP");
      Environment.SetEnvironmentVariable("TEMP", lTemp);
      RegistryKey lKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Zentevik Lighting\\Relux");
      lKey.SetValue("DatabasePath", Ui.SampleDatabase);
      lKey.SetValue("LanguageCode", "UK");
      try
      {
        Ui.Run<FormPPSMainTabs>(() => Main("RalteNix"), w =>
        {
          Assert.Equal(new[] { false, true, true, true }, FileFormats(w)); // IES, Eulumdat, TM14
          AddFirstDownlight(w);
        });
      }
      finally
      {
        Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Zentevik Lighting\\Relux", false);
        Environment.SetEnvironmentVariable("TEMP", lOldTemp);
      }
      Assert.Empty(Ui.Messages);
      // Read as text: without the Relux plug-in key the checksum is a placeholder tag.
      string lMessage = File.ReadAllText(lReceived);
      Assert.Contains("<id>phi</id>", lMessage);
      string lReluxFile = Regex.Match(lMessage, "<file>(.*)</file>").Groups[1].Value;
      Assert.Equal(lTemp + "\\ZentevikProductSelector.relux", lReluxFile);
      XmlDocument lRolf = new XmlDocument();
      lRolf.Load(lReluxFile.Replace('\\', '/'));
      Assert.Equal("ROLF", lRolf.DocumentElement.Name);
    }

    [Fact]
    public void PCat_BrowsesTheDatabaseWithoutAdding()
    {
      RegistryKey lKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Zentevik Lighting\\PCat");
      lKey.SetValue("DatabasePath", Ui.SampleDatabase);
      lKey.SetValue("LanguageCode", "UK");
      try
      {
        Ui.Run<FormPPSMain>(() => Main("pcat"), w =>
        {
          Assert.Single(Ui.All(w).OfType<FormDatabase>()); // the database only
          Assert.False(Ui.Find<Button>(w, "ivPbAdd").Visible);
          // What an Add would hand on is dropped: upgrade mode.
          FormDatabase lScreen = Ui.All(w).OfType<FormDatabase>().First();
          luminaire.ILuminaire lShown = (luminaire.ILuminaire)typeof(FormDatabase).GetMethod("ReadCurrentSelectedLuminaireFromDatabase", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lScreen, null);
          CLuminaireTypeSelector lSelector = (CLuminaireTypeSelector)typeof(FormPPSMain).GetField("ivLuminaireTypeSelector", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);
          Assert.NotNull(lShown);
          lSelector.AddSingleLuminaire(lShown, false);
          Assert.Empty(lSelector.Caller.AddedLuminaires());
        });
      }
      finally
      {
        Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Zentevik Lighting\\PCat", false);
      }
      Assert.Empty(Ui.Messages);
    }

    /// <summary>
    /// Runs CLXProxy.exe as a child process, since its Main may end the process, with the host window
    /// answering CLX_PROXY4711; returns the first message box it shows (text and caption, read from
    /// Mono's call trace) and ends the child.
    /// </summary>
    static string FirstMessage(params string[] aArgs)
    {
      ProcessStartInfo lStart = new ProcessStartInfo("mono", "--trace=M:System.Windows.Forms.MessageBox:Show \"" + Path.Combine(Ui.Dir, "CLXProxy.exe") + "\" " + string.Join(" ", aArgs));
      lStart.UseShellExecute = false;
      lStart.RedirectStandardOutput = true;
      lStart.EnvironmentVariables["USER32_STUB_MESSAGE"] = "CLX_PROXY4711";
      using (Process lChild = Process.Start(lStart))
      {
        Task<string> lRead = Task.Run(() =>
        {
          string lTrace = "";
          string lLine;
          while (Regex.Matches(lTrace, @"\[STRING:").Count < 2 && (lLine = lChild.StandardOutput.ReadLine()) != null)
          {
            if (lTrace != "" || lLine.Contains("MessageBox:Show")) lTrace += lLine + "\n";
          }
          return lTrace;
        });
        bool lShown = lRead.Wait(TimeSpan.FromSeconds(60));
        if (!lChild.HasExited) lChild.Kill();
        return lShown ? lRead.Result : "no message box within 60 s";
      }
    }

    [Fact]
    public void CLXProxy_ShowsItsOwnErrors()
    {
      Assert.Contains("No. of arguments send from client application wrong!], [STRING:", FirstMessage("[CLX]", "[UK]"));
      Assert.Contains("Unknown client application!], [STRING:", FirstMessage("[XYZ]", "[UK]", "[/]", "[/]", "[4711]"));
      // The host answers only its own process id.
      Assert.Contains("Couldn't connect to Client Application. Please start Client Application and open the Luminaire selection dialog.], [STRING:",
        FirstMessage("[CLX]", "[UK]", "[/]", "[/]", "[1]"));
    }
  }
}
