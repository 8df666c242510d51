using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using luminaire;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace pps.Tests
{
  /// <summary>
  /// Runs the selector's modal windows from a test: seeds the run's own Mono registry with its language
  /// folder, answers every message box (keeping its text) and runs the test's steps on the
  /// window once it shows.
  /// </summary>
  static class Ui
  {
    public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    public static readonly List<string> Messages = new List<string>();

    static Ui()
    {
      // test.runsettings gives the run its own HOME (HKCU) and MONO_REGISTRY_PATH (HKLM): start from no settings.
      Registry.CurrentUser.DeleteSubKeyTree("Software\\Zentevik", false);
      // The run's language folder: the shipped files, with the web page of the update check (dialog
      // string 282) on this machine, where nothing answers, instead of the address the code names.
      Directory.CreateDirectory(Path.Combine(LanguageFolder, "Icons"));
      foreach (string lFile in Directory.GetFiles(Dir, "pps_*.*").Concat(Directory.GetFiles(Path.Combine(Dir, "Icons"))))
      {
        File.Copy(lFile, Path.Combine(LanguageFolder, lFile.Substring(Dir.Length).TrimStart('/')), true);
      }
      File.AppendAllText(Path.Combine(LanguageFolder, "pps_uk.dlg"), "282,\"http://127.0.0.1:9/\"\n");
      Registry.LocalMachine.CreateSubKey("Software\\Zentevik\\PPS").SetValue("LangStringLocation", LanguageFolder);
    }

    /// <summary>The folder LangStringLocation names during the run.</summary>
    public static readonly string LanguageFolder = Path.Combine(Path.GetTempPath(), "pps-tests-lang");

    /// <summary>The sample database, built beside every program that uses pps.</summary>
    public static readonly string SampleDatabase = Path.Combine(Dir, "Luminaires", "zentevik.mdb");

    /// <summary>
    /// Calls aStart (which opens a modal window) and, once a window of type T shows, runs aSteps on it;
    /// message boxes are closed and their texts kept in Messages. The window is closed after the steps
    /// unless they closed it.
    /// </summary>
    public static void Run<T>(Action aStart, Action<T> aSteps) where T : Form
    {
      Messages.Clear();
      bool lDone = false;
      Exception lFault = null;
      Timer lTimer = new Timer { Interval = 100 };
      lTimer.Tick += delegate
      {
        if (AnswerBox()) return;
        T lWindow = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        if (lDone || lWindow == null) return;
        lDone = true;
        try { aSteps(lWindow); }
        catch (Exception e) { lFault = e; }
        if (!lWindow.IsDisposed) lWindow.Close();
      };
      lTimer.Start();
      try { aStart(); }
      finally { lTimer.Stop(); lTimer.Dispose(); }
      if (lFault != null) throw new Exception("Window steps failed", lFault);
      if (!lDone) throw new Exception("No " + typeof(T).Name + " showed; messages: " + string.Join(" | ", Messages));
    }

    /// <summary>Finds a control of the window (or of any hosted screen) by name.</summary>
    public static C Find<C>(Control aParent, string aName) where C : Control
    {
      return (C)aParent.Controls.Find(aName, true).First();
    }

    /// <summary>
    /// Chooses the item shown as aText in a combo box as a user does: selects it and raises
    /// SelectionChangeCommitted.
    /// </summary>
    public static void Choose(ComboBox aBox, string aText)
    {
      aBox.SelectedIndex = aBox.FindStringExact(aText);
      typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(aBox, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Runs a step that shows message boxes (Run's timer does not tick while a step runs): each
    /// box is closed and its text kept in Messages.
    /// </summary>
    public static void Answering(Action aStep)
    {
      using (Timer lTimer = new Timer { Interval = 100 })
      {
        lTimer.Tick += delegate { AnswerBox(); };
        lTimer.Start();
        aStep();
      }
    }

    /// <summary>
    /// Closes the open message box, if any (which answers Cancel where the box has one), and keeps
    /// its text in Messages.
    /// </summary>
    static bool AnswerBox()
    {
      Form lBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
      if (lBox == null) return false;
      Messages.Add((string)lBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lBox));
      lBox.Close();
      return true;
    }

    /// <summary>The controls of aParent, at every depth.</summary>
    public static IEnumerable<Control> All(Control aParent)
    {
      foreach (Control lChild in aParent.Controls)
      {
        yield return lChild;
        foreach (Control lDeeper in All(lChild)) yield return lDeeper;
      }
    }

    /// <summary>Clicks aControl as a user does (raises its Click).</summary>
    public static void Click(Control aControl)
    {
      typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(aControl, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Clicks aControl with the mouse as a user does: a left button-down and button-up message at its
    /// middle go through the control's own message handling, which raises Click from the button-up.
    /// </summary>
    public static void MouseClick(Control aControl)
    {
      MethodInfo lWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
      IntPtr lPoint = (IntPtr)((aControl.Height / 2 << 16) | aControl.Width / 2);
      foreach (int lMessage in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP
      {
        lWndProc.Invoke(aControl, new object[] { Message.Create(aControl.Handle, lMessage, (IntPtr)1, lPoint) });
      }
    }

    /// <summary>Whether aControl, drawn as on screen, shows anything dark (its text), not only holds it.</summary>
    public static bool DrawsText(Control aControl)
    {
      using (Bitmap lPicture = new Bitmap(aControl.Width, aControl.Height))
      {
        aControl.DrawToBitmap(lPicture, new Rectangle(Point.Empty, aControl.Size));
        return Enumerable.Range(0, lPicture.Width * lPicture.Height).Any(i => lPicture.GetPixel(i % lPicture.Width, i / lPicture.Width).GetBrightness() < 0.5);
      }
    }

    /// <summary>Clicks the tile of the visual browser (a read-only text box) that shows aText.</summary>
    public static void ClickTile(Control aWindow, string aText)
    {
      Click(All(aWindow).OfType<TextBox>().First(t => t.Text == aText));
    }
  }

  /// <summary>A program's CPPS: keeps what the selector hands to AddListLuminaires.</summary>
  class TestCPPS : CPPS
  {
    public List<ILuminaire> Added = new List<ILuminaire>();
    public override void AddListLuminaires(List<ILuminaire> aLuminaires)
    {
      Added.AddRange(aLuminaires);
    }
  }
}
