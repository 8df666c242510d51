using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using luminaire;
using Microsoft.Win32;
using Xunit;

namespace pps.Tests
{
    /// <summary>
    /// The file window (FormPPSMain hosting FormFile / FormFileMulti) as a program opens it:
    /// StartAddLuminaires(AnyFile) with Eulumdat, IES and Phillum allowed, the folder the caller
    /// offers, a file picked from the list.
    /// </summary>
    public class FileWindowTests
    {
        static TestCPPS Caller(string aFolder, bool aMultiple)
        {
            TestCPPS lCaller = new TestCPPS();
            lCaller.AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Eulumdat, CPPS.EInputFormat.Ies, CPPS.EInputFormat.Phillum };
            lCaller.AllowEdit = true;
            lCaller.MultipleFiles = aMultiple;
            lCaller.FileInputFolder = aFolder;
            return lCaller;
        }

        static void Run<T>(TestCPPS aCaller, Action<T> aSteps) where T : Control
        {
            try
            {
                Ui.Run<FormPPSMain>(() => aCaller.StartAddLuminaires(CPPS.EInputFormat.AnyFile, "", new List<ILuminaire>()),
                    w => Ui.Answering(() => aSteps(w.Controls.Find(typeof(T).Name, true).OfType<T>().First())));
            }
            finally
            {
                // The window stores the folder it listed; the next window starts from the default again.
                Registry.CurrentUser.CreateSubKey("Software\\Zentevik\\PPS").DeleteValue("InitialDirectoryOpenFileDialog", false);
            }
        }

        static string Text(Control aScreen, string aName)
        {
            return Ui.Find<Control>(aScreen, aName).Text;
        }

        /// <summary>The intensities of the C plane at aDegrees, cone by cone.</summary>
        static double[] Plane(ILuminaire aLuminaire, double aDegrees)
        {
            IIntensityTable lTable = aLuminaire.IntensityTable;
            int lPlane = Enumerable.Range(0, lTable.NrOfPlaneAngles).First(j => Math.Abs(lTable.ListPlaneAngles[j] * 180 / Math.PI - aDegrees) < 1e-6);
            return Enumerable.Range(0, lTable.NrOfConeAngles).Select(i => Math.Round(lTable.ListIntensityValues[i, lPlane], 3)).ToArray();
        }

        static byte[] Png(Image aImage)
        {
            MemoryStream lStream = new MemoryStream();
            aImage.Save(lStream, System.Drawing.Imaging.ImageFormat.Png);
            return lStream.ToArray();
        }

        // sample.ldt: housing DL1, one lamp "LED 2000" of 2000 lm, 300 200 10 cd/klm in C0 and
        // 300 150 5 in C90 (gamma 0, 45, 90), symmetric to both main planes. Its zonal flux is
        // 757 lm per 1000 lm, so the screen shows a LOR of 76 % and 1513 lm.
        [Fact]
        public void ChosenFileIsShownAndAddedWithItsValues()
        {
            TestCPPS lCaller = Caller(Path.Combine(Ui.Dir, "data"), false);
            Run<FormFile>(lCaller, s =>
            {
                ListBox lFiles = Ui.Find<ListBox>(s, "ivLbListOfLuminaireFiles");
                Assert.Subset(new HashSet<string>(lFiles.Items.Cast<string>()), new HashSet<string> { "sample.ies", "sample.ldt", "sample.phl" });
                Assert.DoesNotContain("sample.tm14", lFiles.Items.Cast<string>());
                lFiles.SelectedItem = "sample.ldt";

                Assert.Equal("DL1", Text(s, "ivEdtHousing"));
                Assert.Equal("LED 2000", Text(s, "ivEdtLampName"));
                Assert.Equal("1", Text(s, "ivEdtNumberOfLamps"));
                Assert.Equal("2000", Text(s, "ivEdtLampFlux"));
                Assert.Equal("76 %", Text(s, "ivLblLORValue"));
                Assert.Equal("1513 lm", Text(s, "ivLblSystemFluxValue"));
                Bitmap lDiagram = (Bitmap)Ui.Find<PictureBox>(s, "ivPctPolarIntensity").Image;
                Assert.True(Enumerable.Range(0, lDiagram.Width).Select(x => lDiagram.GetPixel(x, lDiagram.Height / 2)).Distinct().Count() > 1);
                // A key the flux box refuses (a letter) changes neither the text nor the flux.
                TextBox lFlux = Ui.Find<TextBox>(s, "ivEdtLampFlux");
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lFlux, new object[] { Message.Create(lFlux.Handle, 0x102, (IntPtr)'a', IntPtr.Zero) }); // WM_CHAR
                Assert.Equal("2000", lFlux.Text);

                Ui.Find<Button>(s, "ivPbAdd").PerformClick();
            });
            Assert.Empty(Ui.Messages);
            ILuminaire lAdded = Assert.Single(lCaller.Added);
            Assert.Equal("DL1", lAdded.Housing.Name);
            Assert.Equal("LED 2000", lAdded.Lamp.Name);
            Assert.Equal(2000, lAdded.PhotometricProduct.Flux);
            Assert.Equal(0.757, lAdded.PhotometricPerformance.CIECode.TLor, 3);
            Assert.Equal(new[] { 300.0, 200, 10 }, Plane(lAdded, 0));
            Assert.Equal(new[] { 300.0, 150, 5 }, Plane(lAdded, 90));
            Assert.EndsWith("sample.ldt", lAdded.GeneralInfo.SourcePath);
        }

        // Turning the C planes by 90 degrees moves the C0 intensities to C90 (and the C270 = C90
        // ones to C0) and turns the diagram; Set composes the reference name from the edited
        // fields, and a typed name replaces it.
        [Fact]
        public void RotatedAndRenamedLuminaireIsAddedSo()
        {
            TestCPPS lCaller = Caller(Path.Combine(Ui.Dir, "data"), false);
            Run<FormFile>(lCaller, s =>
            {
                Ui.Find<ListBox>(s, "ivLbListOfLuminaireFiles").SelectedItem = "sample.phl";
                ComboBox lRotate = Ui.Find<ComboBox>(s, "ivDbRotateCPlanes");
                Assert.Equal(new[] { "0", "90", "180", "270" }, lRotate.Items.Cast<object>().Select(i => i.ToString()));
                byte[] lUnturned = Png(Ui.Find<PictureBox>(s, "ivPctPolarIntensity").Image);
                lRotate.SelectedIndex = 1;
                Assert.NotEqual(lUnturned, Png(Ui.Find<PictureBox>(s, "ivPctPolarIntensity").Image));
                Ui.Find<TextBox>(s, "ivEdtHousing").Text = "DL2";
                Ui.Find<Button>(s, "ivPbSet").PerformClick();
                Assert.Equal("DL2 1 X LED 2000", Text(s, "ivEdtReferenceName"));
                Ui.Find<TextBox>(s, "ivEdtReferenceName").Text = "Corridor DL2";

                Ui.Find<Button>(s, "ivPbAdd").PerformClick();
            });
            Assert.Empty(Ui.Messages);
            ILuminaire lAdded = Assert.Single(lCaller.Added);
            Assert.Equal("Corridor DL2", lAdded.GeneralInfo.ReferenceName);
            Assert.Equal("DL2", lAdded.Housing.Name);
            Assert.Equal(new[] { 300.0, 150, 5 }, Plane(lAdded, 0));
            Assert.Equal(new[] { 300.0, 200, 10 }, Plane(lAdded, 90));
            Assert.Equal(new[] { 300.0, 150, 5 }, Plane(lAdded, 180));
        }

        [Fact]
        public void MalformedFileShowsTheReadersErrorAndAddsNothing()
        {
            string lFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(lFolder);
            File.WriteAllText(Path.Combine(lFolder, "bad.ldt"), File.ReadAllText(FileReaderTests.Sample("sample.ldt")).Replace("\n2000\n", "\n0\n"));
            TestCPPS lCaller = Caller(lFolder, false);
            try
            {
                Run<FormFile>(lCaller, s =>
                {
                    Ui.Find<ListBox>(s, "ivLbListOfLuminaireFiles").SelectedItem = "bad.ldt";
                    Assert.Equal("", Text(s, "ivEdtHousing"));
                    Assert.False(Ui.Find<Button>(s, "ivPbAdd").Enabled);
                    Ui.Find<Button>(s, "ivPbAdd").PerformClick();
                });
            }
            finally
            {
                Directory.Delete(lFolder, true);
            }
            Assert.Contains("field 'TotLumFlux'", Assert.Single(Ui.Messages));
            Assert.Empty(lCaller.Added);
        }

        // The multiple window adds every selected file with its own values, turned by the one
        // rotation chosen for all (C0 to C90), and lists them in its log.
        [Fact]
        public void MultipleWindowAddsEverySelectedFile()
        {
            TestCPPS lCaller = Caller("", true);
            List<string> lLog = new List<string>();
            Run<FormFileMulti>(lCaller, s =>
            {
                Ui.Find<TextBox>(s, "ivEdtInputDirectory").Text = Path.Combine(Ui.Dir, "data");
                ListBox lFiles = Ui.Find<ListBox>(s, "ivLbListOfLuminaireFiles");
                lFiles.SetSelected(lFiles.Items.IndexOf("sample.ies"), true);
                lFiles.SetSelected(lFiles.Items.IndexOf("sample.phl"), true);
                Ui.Find<ComboBox>(s, "ivDbRotateCPlanes2").SelectedIndex = 1;
                Ui.Run<FormLog>(() => Ui.Find<Button>(s, "ivPbAdd").PerformClick(), l => lLog.AddRange(Ui.Find<ListBox>(l, "ivLbLog").Items.Cast<string>()));
            });
            Assert.Empty(Ui.Messages);
            Assert.DoesNotContain(lLog, l => l.StartsWith("+->"));
            Assert.Equal(new[] { "sample.ies", "sample.phl" }, lCaller.Added.Select(l => Path.GetFileName(l.GeneralInfo.SourcePath.Replace('\\', '/'))).OrderBy(f => f));
            Assert.All(lCaller.Added, l => Assert.Equal(new[] { 300.0, 200, 10 }, Plane(l, 90)));
            Assert.All(lCaller.Added, l => Assert.Equal(2000, l.PhotometricProduct.Flux));
        }
    }
}
