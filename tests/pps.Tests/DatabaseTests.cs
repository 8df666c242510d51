using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using luminaire;
using pps.Exceptions;
using Xunit;

namespace pps.Tests
{
  /// <summary>
  /// The local database jobs through the code's entry points on the built sample (Luminaires/zentevik.mdb):
  /// choosing the database file and reading a luminaire from it.
  /// </summary>
  public class DatabaseTests
  {
    static readonly string NotADatabase = Path.Combine(Ui.Dir, "data", "not_a_database.mdb");

    static DatabaseTests()
    {
      new TestCPPS(); // the language strings and the PDT-COM stand-in
      Directory.CreateDirectory(Path.GetDirectoryName(NotADatabase));
      File.WriteAllText(NotADatabase, "This is a text file, not a database.");
    }

    /// <summary>Reads the luminaire of one product row the way the database screens do.</summary>
    internal static ILuminaire Read(string aMarketGroup, string aFamily, string aHousing, string aOptic, string aLamps, string aGear, string aColour)
    {
      CDbCriteria lFamily = new CDbCriteria(ECriteria.CatalogFamilyName, "Family Name", "CatalogFamily", "CatalogFamilyName",
        new List<CTableRelation> { CDbDesign.TRBrandCatalogFamily }) { Values = new[] { aFamily } };
      return CDbQuery.ReadLuminaireFromDatabase(null, CDbQuery.EDBVersions.DBVersion_5_0, aMarketGroup, "UK", false,
        new[] { lFamily, null, null }, aHousing, aOptic, aLamps, aGear, aColour, false, null, null, true, true);
    }

    /// <summary>Calls ValidDatabaseFile and answers its "Select Database" dialog by closing it (Cancel).</summary>
    static bool Valid(ref string aPath, out string aDialogTitle)
    {
      string lPath = aPath;
      bool lValid = false;
      string lTitle = null;
      Ui.Run<Form>(() => lValid = CPPS.ValidDatabaseFile(false, ref lPath), w => { lTitle = w.Text; w.Close(); });
      aPath = lPath;
      aDialogTitle = lTitle;
      return lValid;
    }

    [Fact]
    public void ValidDatabaseFileAcceptsTheSampleAndAsksForAnotherFile()
    {
      string lPath = Ui.SampleDatabase;
      Assert.True(CPPS.ValidDatabaseFile(false, ref lPath));
      Assert.Equal(Ui.SampleDatabase, lPath);
      Assert.Equal("5.0", DatabaseData.DbConnection().Version());

      string lTitle;
      string lMissing = Path.Combine(Ui.Dir, "Luminaires", "missing.mdb");
      lPath = lMissing;
      Assert.False(Valid(ref lPath, out lTitle));
      Assert.Equal(new[] { "File \"" + lMissing + "\" could not be found." }, Ui.Messages);
      Assert.Equal("Select Database", lTitle);
      Assert.Equal("", lPath);

      lPath = NotADatabase;
      Assert.False(Valid(ref lPath, out lTitle));
      Assert.Equal(new[] { "Database \"" + NotADatabase + "\" could not be opened." }, Ui.Messages);
      Assert.Equal("Select Database", lTitle);
    }

    [Fact]
    public void ReadLuminaireFromDatabaseMatchesTheRows()
    {
      string lPath = Ui.SampleDatabase;
      Assert.True(CPPS.ValidDatabaseFile(false, ref lPath));

      // Product 1 with gear NO: its own name and flux, colour 840, a 13 x 8 intensity table.
      ILuminaire lLum = Read("Indoor", "Aurora Downlight", "DL100 LED24", "WB", "1 X LED24S/840", "NO", "840");
      Assert.Equal("Zentevik", lLum.CommercialInfo.BrandName);
      Assert.Equal("Aurora Downlight", lLum.CommercialInfo.CatalogFamilyName);
      Assert.Equal("DL100 LED24", lLum.Housing.Name);
      Assert.Equal("WB", lLum.HousingOptic.Name);
      Assert.Equal("LED24S/840", lLum.Lamp.Name);
      Assert.Equal("840", lLum.Lamp.ColourCode);
      // Both LampColourTemperature rows of LED24S/840 with gear NO, highest correction first.
      Assert.Equal(new[] { 4000, 3000 }, lLum.Lamp.ColourTemperatureTable.Select(t => t.ColourTemperature));
      Assert.Equal(2400, lLum.PhotometricProduct.Flux);
      Assert.Equal(24, lLum.PhotometricProduct.PowerConsumption);
      Assert.Equal("DL100 LED24S/840 WB", lLum.GeneralInfo.ReferenceName);
      Assert.Equal(13, lLum.IntensityTable.NrOfConeAngles);
      Assert.Equal(8, lLum.IntensityTable.NrOfPlaneAngles);
      Assert.Equal(15 * Math.PI / 180, lLum.IntensityTable.ListConeAngles[1], 6);
      Assert.Equal(90 * Math.PI / 180, lLum.IntensityTable.ListPlaneAngles[2], 6);
      Assert.Equal(632.6, lLum.IntensityTable.ListIntensityValues[1, 2], 3);
      Assert.Equal(0.85, lLum.PhotometricPerformance.CIECode.TLor, 2);

      // Product 16 (two lamps, gear EM): no name, flux, power or voltage of its own, so the reference name is
      // made, the flux comes from LampFlux, the power from LuminairePower for 2 lamps, the voltage from LampFamily.
      lLum = Read("Outdoor", "Via Road", "RD400 Maxi", "DW", "2 X CDO-TT70W", "EM", "-");
      Assert.Equal(2, lLum.PhotometricProduct.NrOfLamps);
      Assert.Equal(6600, lLum.PhotometricProduct.Flux);
      Assert.Equal(164, lLum.PhotometricProduct.PowerConsumption);
      Assert.Equal(230, lLum.PhotometricProduct.Voltage);
      Assert.Equal("RD400 Maxi 2 X CDO-TT70W - EM DW", lLum.GeneralInfo.ReferenceName);
    }

    [Fact]
    public void AFileThatIsNotADatabaseRaisesTheDatabaseReadError()
    {
      string lPath = Ui.SampleDatabase;
      Assert.True(CPPS.ValidDatabaseFile(false, ref lPath));
      DatabaseData.DbConnection().DataSource = NotADatabase;
      try
      {
        CLuminaireDatabaseReadException lError = Assert.Throws<CLuminaireDatabaseReadException>(() =>
          Read("Indoor", "Aurora Downlight", "DL100 LED24", "WB", "1 X LED24S/840", "NO", "840"));
        Assert.Equal("Database Read Luminaire Error", lError.Message);
        Assert.Equal("System.Data.OleDb.OleDbException", lError.InnerException.GetType().FullName);
      }
      finally
      {
        DatabaseData.DbConnection().DataSource = Ui.SampleDatabase;
      }
    }
  }
}
