/*
 * Reads the sample LTLI file through FileReaderTests.Read and checks two things. IsValid reports
 * no invalid field for the file as read and names one once values are spoiled. Copy gives a copy
 * whose intensities, plane angles and housing shape stay as read when the source is changed
 * afterwards.
 */
using System;
using luminaire;
using Xunit;

namespace pps.Tests
{
    public class LuminaireTests
    {
        [Fact]
        public void IsValidNamesTheFirstInvalidField()
        {
            CLuminaire lLuminaire = FileReaderTests.Read(FileReaderTests.Sample("sample.ltl"));
            Assert.Equal(EInvalidField.None, lLuminaire.IsValid());

            // Both the lumen basis and the lamp count are spoiled, yet the expected name is Number
            // Of Lamps, so IsValid must report the lamp count in preference to the lumen basis.
            lLuminaire.Measurement.LumenBasis = 0;
            lLuminaire.PhotometricProduct.NrOfLamps = 0;
            Assert.Equal("Number Of Lamps", CPPS.GetInvalidFieldErrorString(lLuminaire.IsValid()));
        }

        [Fact]
        public void CopyIsAnIndependentDeepCopy()
        {
            CLuminaire lSource = FileReaderTests.Read(FileReaderTests.Sample("sample.ltl"));
            CLuminaire lCopy = new CLuminaire(CPPS.PdtComInstance);
            lCopy.Copy(lSource);

            lSource.IntensityTable.ListIntensityValues[1, 1] = 0;
            lSource.IntensityTable.ListPlaneAngles[1] = 0;
            lSource.Housing.GeometricalShape.Length = 0;

            // These are the source's values before the change: cone 45 of plane C90 is 150, plane
            // 1 is C90 (PI/2) and the box length is 0.6 m.
            Assert.Equal(150, lCopy.IntensityTable.ListIntensityValues[1, 1]);
            Assert.Equal(Math.PI / 2, lCopy.IntensityTable.ListPlaneAngles[1], 6);
            Assert.Equal(0.6, lCopy.Housing.GeometricalShape.Length, 6);
        }
    }
}
