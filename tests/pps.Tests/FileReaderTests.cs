using System;
using System.Collections;
using System.IO;
using System.Linq;
using luminaire;
using pps.Exceptions;
using Xunit;

namespace pps.Tests
{
    public class FileReaderTests
    {
        static FileReaderTests()
        {
            // The readers take their messages from CPPS.ErrStrings, which a CPPS instance fills.
            new CPPS();
        }

        internal static string Sample(string aName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", aName);
        }

        /// <summary>
        /// Reads a file as the program does: into a new luminaire through CFileReaderAny, all five
        /// formats allowed.
        /// </summary>
        internal static CLuminaire Read(string aFile)
        {
            CLuminaire lLuminaire = new CLuminaire(CPPS.PdtComInstance);
            ArrayList lFormats = new ArrayList { CPPS.EInputFormat.Phillum, CPPS.EInputFormat.Ies,
                CPPS.EInputFormat.Eulumdat, CPPS.EInputFormat.Tm14, CPPS.EInputFormat.Ltli };
            bool lFileIsPhillum;
            new CFileReaderAny(aFile, lFormats, true).ReadFile(lLuminaire, out lFileIsPhillum);
            return lLuminaire;
        }

        private static double[] Degrees(IAngles aAngles)
        {
            return Enumerable.Range(0, aAngles.Length()).Select(i => Math.Round(aAngles[i] * 180 / Math.PI, 6)).ToArray();
        }

        // Every sample holds the same luminaire: planes C0 and C90, gamma 0, 45 and 90 (cd/1000 lm
        // 300 200 10 in C0, 300 150 5 in C90), one lamp "LED 2000" of 2000 lm, a box 0.6 x 0.3 x
        // 0.1 m. The IES sample gives cd for 2000 lm and C90 as its horizontal angle 0; TM14 holds
        // no lamp flux, so the model's -1 ("not given") stays.
        [Theory]
        [InlineData("sample.phl", 2000)]
        [InlineData("sample.ies", 2000)]
        [InlineData("sample.ldt", 2000)]
        [InlineData("sample.tm14", -1)]
        [InlineData("sample.ltl", 2000)]
        [InlineData("sample.phl", 2000, "10\n300", "10 300")]   // ITABLE: both planes on one line
        public void ReaderFillsTheLuminaireFromTheFile(string aFile, double aFlux, string aGood = null, string aBad = null)
        {
            CLuminaire lLuminaire = aGood == null ? Read(Sample(aFile)) : ReadChanged(aFile, aGood, aBad);
            IIntensityTable lTable = lLuminaire.IntensityTable;
            CShape lShape = lLuminaire.Housing.GeometricalShape;

            Assert.Equal(EMeasurementSystem.C_GAMMA, lLuminaire.Measurement.System);
            Assert.Equal((int)PhotoSymCoPlane.SymBothMainPlanes, lLuminaire.Measurement.SymmetryCodePlanes);
            Assert.Equal(1000, lLuminaire.Measurement.LumenBasis);
            Assert.Equal(new[] { 0.0, 90 }, Degrees(lTable.ListPlaneAngles));
            Assert.Equal(new[] { 0.0, 45, 90 }, Degrees(lTable.ListConeAngles));
            Assert.Equal(new[] { 300.0, 200, 10, 300, 150, 5 },
                from lPlane in Enumerable.Range(0, 2) from lCone in Enumerable.Range(0, 3) select lTable.ListIntensityValues[lCone, lPlane]);
            Assert.Equal("LED 2000", lLuminaire.Lamp.Name);
            Assert.Equal(1, lLuminaire.PhotometricProduct.NrOfLamps);
            Assert.Equal(aFlux, lLuminaire.PhotometricProduct.Flux);
            Assert.Equal(ELumShape.RECTANGLE, lShape.LumShape);
            Assert.Equal(new[] { 0.6, 0.3, 0.1 }, new[] { lShape.Length, lShape.Width, lShape.Height }.Select(x => Math.Round(x, 6)));
        }

        // TM14 type C planes as the file gives them: a set from 0 that stops short of 360 gets
        // the closing plane C360 (the values of C0); a set from 270 through 0 to 90 is turned
        // by 180 into C90 to C270, its planes in reverse order.
        [Theory]
        [InlineData("0 90 180 270\n300 200 10\n300 150 5\n300 100 2\n300 120 4", new[] { 0.0, 90, 180, 270, 360 }, new[] { 200.0, 150, 100, 120, 200 })]
        [InlineData("270 0 90\n300 150 5\n300 200 10\n300 100 2", new[] { 90.0, 180, 270 }, new[] { 100.0, 200, 150 })]
        public void Tm14PlanesFollowTheFilesHorizontalAngles(string aPlanes, double[] aDegrees, double[] aAt45)
        {
            int lCount = aPlanes.Split('\n')[0].Split(' ').Length;
            IIntensityTable lTable = ReadChanged("sample.tm14", "3 2\n0 45 90\n0 90\n300 200 10\n300 150 5", "3 " + lCount + "\n0 45 90\n" + aPlanes).IntensityTable;
            Assert.Equal(aDegrees, Degrees(lTable.ListPlaneAngles));
            Assert.Equal(aAt45, Enumerable.Range(0, aDegrees.Length).Select(j => lTable.ListIntensityValues[1, j]));
        }

        [Theory]
        [InlineData("sample.phl", "NLPS=1", "NLPS=0", "NLPS")]
        [InlineData("sample.ies", "TILT=NONE", "TILT=INCLUDE", "Tilt")]
        [InlineData("sample.ldt", "\n2000\n", "\n0\n", "TotLumFlux")]
        [InlineData("sample.tm14", "CIBSE/1", "CIBSE/9", "Header")]
        [InlineData("sample.ltl", " 45 ", " 40 ", "DGA")]
        public void MalformedFileGivesTheReadersError(string aFile, string aGood, string aBad, string aField)
        {
            Exception lException = Assert.Throws<CLuminaireFileReadException>(() => ReadChanged(aFile, aGood, aBad));
            Assert.Contains("field '" + aField + "'", lException.Message);
        }

        /// <summary>Reads a copy of the sample aFile with aGood replaced by aBad.</summary>
        private static CLuminaire ReadChanged(string aFile, string aGood, string aBad)
        {
            string lFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(aFile));
            File.WriteAllText(lFile, File.ReadAllText(Sample(aFile)).Replace(aGood, aBad));
            try
            {
                return Read(lFile);
            }
            finally
            {
                File.Delete(lFile);
            }
        }
    }
}
