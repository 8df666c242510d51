/*
 * Reads the Phillum sample, sends it to PDT-COM and asks for its file text in two output formats.
 * The Eulumdat text is written to a temporary .ldt and read back through the same reader as the
 * sample, and its intensities and lamp name must match the original. The XPHL text only has to
 * parse as XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using luminaire;
using PDT_COMLib;
using Xunit;

namespace pps.Tests
{
    /// <summary>
    /// A luminaire read from a file, sent to PDT-COM (the stand-in beside the tests) and written
    /// back as file text the way the export and the programs ask for it.
    /// </summary>
    public class PdtComTests
    {
        /// <summary>
        /// Flattens the table plane by plane, cone by cone, each value rounded to three decimals,
        /// so values that differ only past the third decimal compare equal.
        /// </summary>
        static double[] Intensities(ILuminaire aLuminaire)
        {
            IIntensityTable lTable = aLuminaire.IntensityTable;
            return (from j in Enumerable.Range(0, lTable.NrOfPlaneAngles)
                    from i in Enumerable.Range(0, lTable.NrOfConeAngles)
                    select Math.Round(lTable.ListIntensityValues[i, j], 3)).ToArray();
        }

        [Fact]
        public void SentLuminaireComesBackAsEulumdatAndXphl()
        {
            CLuminaire lLuminaire = FileReaderTests.Read(FileReaderTests.Sample("sample.phl"));
            // This call and both file string calls below are expected to return 0.
            Assert.Equal(0, lLuminaire.SendLuminaireToPdtCom(true));

            string lEulumdat;
            Assert.Equal(0, lLuminaire.CreateLuminaireFileString(EIESVersion.IES2002, 0, PDTOutputFormat.Eulumdat, out lEulumdat));
            string lFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ldt");
            File.WriteAllText(lFile, lEulumdat);
            try
            {
                CLuminaire lReadBack = FileReaderTests.Read(lFile);
                Assert.Equal(Intensities(lLuminaire), Intensities(lReadBack));
                Assert.Equal("LED 2000", lReadBack.Lamp.Name);
            }
            finally
            {
                File.Delete(lFile);
            }

            string lXphl;
            Assert.Equal(0, lLuminaire.CreateLuminaireFileString(EIESVersion.IES2002, 0, PDTOutputFormat.XPHL, out lXphl));
            // LoadXml throws on text that is not well-formed XML, which fails the test.
            new XmlDocument().LoadXml(lXphl);
            // The luminaire's PdtLumId is expected to stay -1 after the send and both file
            // strings.
            Assert.Equal(-1, lLuminaire.GeneralInfo.PdtLumId);
        }
    }
}
