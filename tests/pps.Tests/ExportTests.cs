/*
 * Exports luminaires from the criteria screens on the sample database and checks the files
 * written. Criteria opens the tabbed window in criteria mode on the single or the multiple screen
 * and picks a family by its code. PickOptic narrows the single screen to one housing, optic and
 * lamp, Export opens the export window from the Export button, and Convert points that window at a
 * fresh temporary folder and presses Convert. The tests then read the files back through
 * FileReaderTests.Read and compare intensities in cd/klm, taken by Intensities, with the luminaire
 * that was exported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
    /// The export windows opened from the Export buttons of the criteria screens of the tabbed
    /// window, on the sample database, with the PDT-COM stand-in writing the file texts.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// Opens the tabbed window in criteria mode (the multiple screen through its switch link),
        /// chooses the family aFamily by its code and runs aSteps on the screen.
        /// </summary>
        static void Criteria(TestCPPS aCaller, bool aMultiple, string aFamily, Action<FormDatabaseCommon> aSteps)
        {
            aCaller.AllowedInputFormats = new ArrayList { CPPS.EInputFormat.Database_And_AnyFile, CPPS.EInputFormat.Eulumdat, CPPS.EInputFormat.Ies };
            Ui.Run<FormPPSMainTabs>(() => aCaller.StartAddLuminaires(CPPS.EInputFormat.Database_And_AnyFile, Ui.SampleDatabase, new List<ILuminaire>()), w =>
            {
                Ui.Find<RadioButton>(w, "ivRbSelectionMode").Checked = true;
                if (aMultiple)
                {
                    // The multiple screen exists only after the switch link is clicked, so the
                    // lookup below must come after it.
                    Ui.MouseClick(Ui.Find<LinkLabel>(w, "ivLlSwitchSingleMultiple"));
                }
                // Both screens are FormDatabaseCommon, so PickOptic and Export take either one.
                FormDatabaseCommon lScreen = Ui.Find<FormDatabaseCommon>(w, aMultiple ? "FormDatabaseMulti" : "FormDatabase");
                Ui.Choose(Ui.Find<ComboBox>(lScreen, "ivDbSelection1"), "Family Code");
                ComboBox lValue = Ui.Find<ComboBox>(lScreen, "ivDbSelectionValue1");
                // FindStringExact gives -1 for an unknown code, which leaves no family chosen
                // rather than throwing, so a wrong code shows up only in later assertions.
                lValue.SelectedIndex = lValue.FindStringExact(aFamily);
                aSteps(lScreen);
            });
        }

        /// <summary>Picks the optic aOptic of the single screen's one housing and its one lamp.</summary>
        static void PickOptic(FormDatabaseCommon aScreen, string aOptic)
        {
            // Index 0 relies on the family having the housing wanted first; the same goes for the
            // lamp below.
            Ui.Find<ListBox>(aScreen, "ivLbHousing").SelectedIndex = 0;
            ListBox lOptics = Ui.Find<ListBox>(aScreen, "ivLbDistributor");
            // An optic not in the list gives -1 and clears the selection.
            lOptics.SelectedIndex = lOptics.FindStringExact(aOptic);
            Ui.Find<ListBox>(aScreen, "ivLbNrXLamps").SelectedIndex = 0;
        }

        /// <summary>Presses the screen's Export button and runs aSteps on the export window.</summary>
        static void Export<T>(FormDatabaseCommon aScreen, Action<T> aSteps) where T : FormExportCommon
        {
            Ui.Run<T>(() => Ui.Find<Button>(aScreen, "ivPbExport").PerformClick(), aSteps);
        }

        /// <summary>
        /// Sets a new empty output folder in the window and presses Convert (aLog gets the lines of
        /// the log window when one shows); the window keeps the folder for the next export, and the
        /// folder the user had is put back afterwards.
        /// </summary>
        static string Convert(FormExportCommon aWindow, List<string> aLog = null)
        {
            // The static Registry.GetValue and SetValue need the hive in the path; a missing value
            // reads as the default ''.
            const string lKey = "HKEY_CURRENT_USER\\Software\\Zentevik\\PPS";
            // The "N" format gives 32 hex digits without hyphens, so each call gets its own
            // folder.
            string lDirectory = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lDirectory);
            string lKept = (string)Registry.GetValue(lKey, "OutputDirectoryExportFile", "");
            try
            {
                Ui.Find<TextBox>(aWindow, "ivEdtOutputDirectory").Text = lDirectory;
                // Setting the text stores the folder in the registry at once, which is why the old
                // value must be put back.
                Assert.Equal(lDirectory, Registry.GetValue(lKey, "OutputDirectoryExportFile", ""));
                Button lConvert = Ui.Find<Button>(aWindow, "ivPbConvert");
                if (aLog == null)
                {
                    Ui.Answering(lConvert.PerformClick);
                }
                else
                {
                    // The log items are cast to string, so every log line must be a string.
                    Ui.Run<FormLog>(() => lConvert.PerformClick(), l => aLog.AddRange(Ui.Find<ListBox>(l, "ivLbLog").Items.Cast<string>()));
                }
            }
            finally
            {
                // This runs in finally, so the user's folder comes back even when an assertion or
                // the convert fails.
                Registry.SetValue(lKey, "OutputDirectoryExportFile", lKept);
            }
            return lDirectory;
        }

        /// <summary>
        /// The intensities (cd/klm) at the planes and cones of aAt, looked up by angle in
        /// aLuminaire (a file may add the plane 360 or list planes the symmetry implies).
        /// </summary>
        static double[] Intensities(ILuminaire aLuminaire, ILuminaire aAt)
        {
            IIntensityTable lTable = aLuminaire.IntensityTable;
            // Finds an angle by value within 1e-6, so an extra plane such as 360 in a read file
            // does not shift the indices; an angle that is absent makes First throw and fails the
            // test.
            Func<IAngles, double, int> lIndex = (a, x) => Enumerable.Range(0, a.Length()).First(k => Math.Abs(a[k] - x) < 1e-6);
            IIntensityTable lAt = aAt.IntensityTable;
            // Planes form the outer loop and cones the inner one, and the table is indexed [cone,
            // plane]. Each value is scaled to cd/klm and rounded to two decimals; for example, 150
            // cd with a lumen basis of 3000 gives 150 × 1000 / 3000 = 50.00.
            return (from j in Enumerable.Range(0, lAt.ListPlaneAngles.Length())
                    from i in Enumerable.Range(0, lAt.ListConeAngles.Length())
                    select Math.Round(lTable.ListIntensityValues[lIndex(lTable.ListConeAngles, lAt.ListConeAngles[i]), lIndex(lTable.ListPlaneAngles, lAt.ListPlaneAngles[j])]
                        * 1000 / aLuminaire.Measurement.LumenBasis, 2)).ToArray();
        }

        [Theory]
        [InlineData("ivRbEulumdat", "ldt")]
        [InlineData("ivRbIES2002", "ies")]
        public void SingleExportReadsBackToTheLuminairesIntensities(string aFormat, string aExtension)
        {
            TestCPPS lCaller = new TestCPPS();
            string lDirectory = null, lName = null;
            ILuminaire lExported = null;
            // The optic MLO spreads the light differently in each C plane.
            Criteria(lCaller, false, "RC200-1", s =>
            {
                PickOptic(s, "MLO");
                Export<FormExport>(s, w =>
                {
                    Ui.Find<RadioButton>(w, "ivRbIES").Checked = (aExtension == "ies");
                    Ui.Find<RadioButton>(w, aFormat).Checked = true;
                    // Taken before Convert as the luminaire the written file has to reproduce.
                    lExported = lCaller.LuminaireTypeSelector.SharedLuminaire;
                    lName = Ui.Find<TextBox>(w, "ivEdtOutputFileName").Text;
                    lDirectory = Convert(w);
                });
            });
            // The file is named after the output file name field plus the extension of the chosen
            // format.
            CLuminaire lRead = FileReaderTests.Read(Path.Combine(lDirectory, lName + "." + aExtension));
            Directory.Delete(lDirectory, true);
            Assert.Equal(lExported.GeneralInfo.ReferenceName, lName);
            // Both sides are taken at the exported luminaire's own angles, so any planes a reader
            // adds are not compared.
            Assert.Equal(Intensities(lExported, lExported), Intensities(lRead, lExported));
        }

        [Fact]
        public void MultipleExportWritesAFilePerLuminaireAndLogsBoth()
        {
            string[] lNames = { "Aurora Downlight DL100 LED40 1 X LED40S/830 830 DALI WB", "DL100 LED40S/830 WB" };
            List<string> lLog = new List<string>();
            string lDirectory = null;
            Criteria(new TestCPPS(), true, "DL100-40", s => Export<FormExportMulti>(s, w => lDirectory = Convert(w, lLog)));
            string[] lFiles = Directory.GetFiles(lDirectory).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Directory.Delete(lDirectory, true);
            // A '/' in a name becomes '_' in the file name, so "DL100 LED40S/830 WB" is written as
            // "DL100 LED40S_830 WB.ldt"; the sorted names must match in the same order.
            Assert.Equal(lNames.Select(n => n.Replace('/', '_') + ".ldt"), lFiles);
            // The log must read: a start line, then one convert line per luminaire with the name
            // unchanged, '/' included, then an end line.
            Assert.Equal(new[] { CPPS.DlgStrings[CLiterals.STR_6_ST_START] }.Concat(lNames.Select(n => CPPS.DlgStrings[CLiterals.STR_6_ST_CONVERT] + ": " + n)).Concat(new[] { CPPS.DlgStrings[CLiterals.STR_6_ST_END] }), lLog);
        }

        [Fact]
        public void LdtRangeOfAContinuousSetHoldsItsLampSets()
        {
            // The housing SP300-R has the lamps LED040 and LED065 and the generic LED-HB photometry.
            List<string> lLog = new List<string>();
            string lDirectory = null, lName = null;
            Criteria(new TestCPPS(), true, "SP300-R", s => Export<FormExportMulti>(s, w =>
            {
                // The range option writes a single file holding every lamp set of the housing, not
                // one file per luminaire.
                Ui.Find<RadioButton>(w, "ivRbLdtRange").Checked = true;
                lName = Ui.Find<TextBox>(w, "ivEdtOutputFileName").Text;
                lDirectory = Convert(w, lLog);
            }));
            string lFile = Path.Combine(lDirectory, "SP300 LED0XX-2S_840 DIR.ldt");
            string[] lLines = File.ReadAllLines(lFile);
            CLuminaire lRead = FileReaderTests.Read(lFile);
            Directory.Delete(lDirectory, true);
            ILuminaire lGeneric = DatabaseTests.Read("Indoor", "Linea Suspended", "SP300 LED range", "DIR", "1 X LED-HB-2S/840", "NO", "840");
            Assert.Equal("SP300 LED0XX-2S/840 DIR", lName);
            Assert.Equal(new[] { "3", "LED-HB-2S/840", "LED065-2S/840/840", "6500.00", "LED040-2S/840/840", "4000.00" },
                new[] { lLines[25], lLines[27], lLines[33], lLines[34], lLines[39], lLines[40] });
            Assert.Equal("LED-HB-2S/840", lRead.Lamp.Name);
            // The intensities read back must equal the generic photometry at the generic's own
            // angles.
            Assert.Equal(Intensities(lGeneric, lGeneric), Intensities(lRead, lGeneric));
        }

        [Theory]
        [InlineData("ivEdtOutputFileName", "DL100!WB", 101)]
        [InlineData("ivEdtExtension", "l|dt", 104)]
        public void ForbiddenCharacterIsRefusedAndNothingWritten(string aField, string aText, int aMessage)
        {
            string lDirectory = null;
            Criteria(new TestCPPS(), false, "DL100-24", s =>
            {
                PickOptic(s, "WB");
                Export<FormExport>(s, w =>
                {
                    Ui.Find<TextBox>(w, aField).Text = aText;
                    // Convert still returns the folder, which the test then expects to be empty.
                    lDirectory = Convert(w);
                });
            });
            string[] lFiles = Directory.GetFiles(lDirectory);
            Directory.Delete(lDirectory, true);
            // Exactly one message must appear, the error text at the index the case gives.
            Assert.Equal(new[] { CPPS.ErrStrings[aMessage] }, Ui.Messages);
            Assert.Empty(lFiles);
        }

        [Fact]
        public void ModelOptionIsOfferedOnlyForAnOpticWithAModelFile()
        {
            // Starts true, so the assertion below fails if the first export window never ran its
            // steps.
            bool lOfferedWithout = true;
            string lDirectory = null, lName = null;
            Criteria(new TestCPPS(), false, "DL100-24", s =>
            {
                PickOptic(s, "NB");
                Export<FormExport>(s, w => lOfferedWithout = Ui.Find<RadioButton>(w, "ivRbMax").Enabled);
                // The reset comes before the second pick, so PickOptic starts again from the full
                // lists.
                Ui.Find<Button>(s, "ivPbFilterReset").PerformClick();
                PickOptic(s, "WB");
                Export<FormExport>(s, w =>
                {
                    RadioButton lMax = Ui.Find<RadioButton>(w, "ivRbMax");
                    Assert.True(lMax.Enabled);
                    lMax.Checked = true;
                    lName = Ui.Find<TextBox>(w, "ivEdtOutputFileName").Text;
                    lDirectory = Convert(w);
                });
            });
            byte[] lCopy = File.ReadAllBytes(Path.Combine(lDirectory, lName + ".max"));
            Directory.Delete(lDirectory, true);
            Assert.False(lOfferedWithout);
            // The written .max must be a byte-for-byte copy of the optic's model file.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Ui.Dir, "Luminaires", "ModelMAX", "DL100_WB.max")), lCopy);
        }
    }
}
