using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using luminaire;
using Xunit;

namespace pps.Tests
{
  public class TabbedWindowTests
  {
    static TestCPPS NewCaller()
    {
      TestCPPS lCaller = new TestCPPS();
      lCaller.AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Database_And_AnyFile, CPPS.EInputFormat.Phillum };
      return lCaller;
    }

    static void Run(TestCPPS aCaller, Action<FormPPSMainTabs> aSteps)
    {
      Ui.Run<FormPPSMainTabs>(() => aCaller.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, Ui.SampleDatabase, new List<ILuminaire>()), aSteps);
    }

    static void ClickTile(Control aWindow, string aText)
    {
      TextBox lTile = All(aWindow).OfType<TextBox>().First(t => t.Text == aText);
      typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lTile, new object[] { EventArgs.Empty });
    }

    static IEnumerable<Control> All(Control c)
    {
      foreach (Control k in c.Controls) { yield return k; foreach (Control m in All(k)) yield return m; }
    }

    [Fact]
    public void Smoke()
    {
      TestCPPS lCaller = NewCaller();
      Run(lCaller, w =>
      {
        ClickTile(w, "Indoor");
        Dump(w.Controls.Find("ivTpDatabase", true)[0], "");
        ClickTile(w, "Downlights");
        Dump(w.Controls.Find("ivTpDatabase", true)[0], "");
        ClickTile(w, "Aurora Downlight");
        Dump(w.Controls.Find("ivTpDatabase", true)[0], "");
        DataGridView g = Ui.Find<DataGridView>(w, "ivDataGridView");
        foreach (DataGridViewRow r in g.Rows) Console.WriteLine(string.Join(" | ", r.Cells.Cast<DataGridViewCell>().Select(c => "" + c.Value)));
        g.ClearSelection(); g.Rows[1].Selected = true;
        Ui.Find<Button>(w, "ivPbAdd").PerformClick();
        Console.WriteLine("ADDED " + string.Join(",", lCaller.Added.Select(l => l.GeneralInfo.ReferenceName)));
      });
      Console.WriteLine("MSG: " + string.Join(" | ", Ui.Messages));
    }

    static void Dump(Control c, string ind)
    {
      Console.WriteLine(ind + c.GetType().Name + " " + c.Name + " '" + c.Text + "' vis=" + c.Visible);
      foreach (Control k in c.Controls) Dump(k, ind + "  ");
    }
  }
}
