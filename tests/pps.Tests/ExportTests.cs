using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using luminaire;
using Xunit;
using Xunit.Abstractions;

namespace pps.Tests
{
    public class ExportTests
    {
        private readonly ITestOutputHelper ivOut;
        public ExportTests(ITestOutputHelper aOut) { ivOut = aOut; }

        [Fact]
        public void Probe()
        {
            TestCPPS lCpps = new TestCPPS();
            Ui.Run<FormPPSMainTabs>(() => lCpps.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, Ui.SampleDatabase, new List<ILuminaire>()), w =>
            {
                Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
                FormDatabase lDb = Ui.Find<FormDatabase>(w, "FormDatabase");
                ListBox h = Ui.Find<ListBox>(lDb, "ivLbHousing");
                ivOut.WriteLine("H: " + string.Join("|", h.Items.Cast<object>()));
                ivOut.WriteLine("D: " + string.Join("|", Ui.Find<ListBox>(lDb, "ivLbDistributor").Items.Cast<object>()));
                ivOut.WriteLine("N: " + string.Join("|", Ui.Find<ListBox>(lDb, "ivLbNrXLamps").Items.Cast<object>()));
                ivOut.WriteLine("S1: " + string.Join("|", Ui.Find<ComboBox>(lDb, "ivDbSelection1").Items.Cast<object>()));
            });
            ivOut.WriteLine("M: " + string.Join(" | ", Ui.Messages));
        }
    }
}
