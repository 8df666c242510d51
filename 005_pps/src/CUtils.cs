/*
 * Provides static helpers for region codes, photometric normalisation, rounding and list
 * comparison, plus an instance method that runs a fixed sequence of queries against
 * DatabaseData.DbConnection() and checks each result against hard-coded expectations.
 * ConvertToAbsolutePhotometry changes the luminaire passed in and calls its FillLORsPdtCom between
 * adjustments, so the order of its writes matters. APITest uses CompareLists for its list checks
 * and stops at the first mismatch, showing a message box named after the failing call. It reuses
 * and changes criteria arrays between calls, so each query sees the Values left by the steps
 * before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Odbc;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using pps;
using luminaire;

namespace pps
{
  public class CUtils
  {
    /// <summary>
    /// Maps a zero-based region index to a code from a fixed table: index 0 gives "EUR" and 8 gives
    /// "UK". Any index outside 0..8, including a negative one, is caught and yields an empty string
    /// instead of an exception.
    /// </summary>
    public static string ConvertRegionToRegionCode(int aRegion)
    {
      string returnValue = "";
      string[] vSpecialRegions = new string[]{"EUR", "BNL", "CEE", "DACH", "France", "Iberia", "IIG", "Nordics", "UK"};
      try
      {
        returnValue = vSpecialRegions[aRegion];
      }
      catch (Exception)
      {
        returnValue = "";
      }
      return returnValue;
    }

    /// <summary>
    /// When aAbsolutePhotometry is false the luminaire is left untouched. Otherwise the ratio held
    /// in CIECode[4] is folded into the flux, and that ratio and the lamp count are both reset to
    /// 1. The correction factor is then rescaled so that FillLORsPdtCom brings the ratio back to
    /// about 1.
    /// </summary>
    public static void ConvertToAbsolutePhotometry(ILuminaire aLuminaire, bool aAbsolutePhotometry)
    {
      if (aAbsolutePhotometry)
      {
        double vCie = aLuminaire.PhotometricPerformance.CIECode[4];
        // Flux becomes the total emitted flux: flux 1000, CIECode[4] 0.8 and 2 lamps give 1000 ×
        // 0.8 × 2 = 1600. This must run before the next two lines overwrite the ratio and the lamp
        // count.
        aLuminaire.PhotometricProduct.Flux = aLuminaire.PhotometricProduct.Flux * vCie * aLuminaire.PhotometricProduct.NrOfLamps;
        aLuminaire.PhotometricPerformance.CIECode[4] = 1;
        aLuminaire.PhotometricProduct.NrOfLamps = 1;
        double vTempLORTotal = 0;
        double vCorrectionFactor = 0;
        // A correction factor of zero or less is treated as 1, so the division here cannot be by
        // zero and cannot change sign.
        if (aLuminaire.PhotometricProduct.CorrectionFactor > 0)
        {
          vTempLORTotal = vCie / aLuminaire.PhotometricProduct.CorrectionFactor;
          vCorrectionFactor = aLuminaire.PhotometricProduct.CorrectionFactor;
        }
        else
        {
          vTempLORTotal = vCie;
          vCorrectionFactor = 1.0;
        }
        // vLOR is always 1 here because CIECode[4] was just set to 1. The new factor is therefore
        // 1 / vTempLORTotal, which is the old factor divided by the old ratio: factor 1.0 and
        // ratio 0.8 give 1 / 0.8 = 1.25.
        double vLOR = aLuminaire.PhotometricPerformance.CIECode[4];
        // If the original ratio was zero or negative, the factor keeps the old positive value, or
        // 1.
        if (vTempLORTotal > 0)
        {
          vCorrectionFactor = vLOR / vTempLORTotal;
        }
        aLuminaire.PhotometricProduct.CorrectionFactor = vCorrectionFactor;
        // Rounded to two decimals with midpoints away from zero, so 1.2468 becomes 1.25. The
        // rounding can leave the recomputed ratio slightly off 1, which the checks below try to
        // offset.
        aLuminaire.PhotometricProduct.CorrectionFactor = Math.Round(aLuminaire.PhotometricProduct.CorrectionFactor, 2, MidpointRounding.AwayFromZero);
        // The ratio read back on the next line is taken only after this call has run with the new
        // factor.
        aLuminaire.FillLORsPdtCom();
        double vTry = aLuminaire.PhotometricPerformance.CIECode[4];
        // Formatting with "F2" in the en-US culture always gives a period separator, so the text
        // can be compared with the "1.00" literal whatever the machine's culture. The comparison
        // is made on the strings, not on the numbers.
        string vS = vTry.ToString("F2", new System.Globalization.CultureInfo("en-US"));
        if (vS.CompareTo("1.00") < 0)    // vTry < 1.0
        {
          aLuminaire.PhotometricProduct.CorrectionFactor += 0.01;
        }
        if (vS.CompareTo("1.00") > 0)    // vTry > 1.0
        {
          aLuminaire.PhotometricProduct.CorrectionFactor -= 0.01;
        }
        // Only a single 0.01 step is applied, followed by one more refill. The resulting ratio is
        // not checked again.
        aLuminaire.FillLORsPdtCom();
      }
  }

    /// <summary>
    /// Rounds halves toward positive infinity: 2.5 gives 3 and 2.4 gives 2. For -2.5, Floor gives
    /// -3 and the fraction is exactly 0.5, so the result is -2. Math.Round's default midpoint mode
    /// would give 2 for 2.5.
    /// </summary>
    public static double Round(double aValue)
    {
      if ((aValue - Math.Floor(aValue)) < 0.5)
        return Math.Floor(aValue);
      else
        return Math.Ceiling(aValue);
    }

    /// <summary>
    /// Scales by 100, rounds with Round, then scales back: 1.236 becomes 123.6, then 124, then
    /// 1.24.
    /// </summary>
    public static double Round2Digit(double aValue)
    {
      return Round(aValue*100)/100;
    }

    /// <summary>
    /// True when both lists have the same count and every element of bs appears in expect_bs; order
    /// is ignored. Except works on distinct values, so ["a","a"] against ["a","b"] also returns
    /// true. A null list throws when its Count is read.
    /// </summary>
    public static bool CompareLists(List<string> bs, List<string> expect_bs)
    {
      return (bs.Count == expect_bs.Count) && !(bs.Except(expect_bs).Any());
    }

    /// <summary>
    /// Returns at the first failing check after showing that check's name; reaching the end shows
    /// the success message. Each call fetches DatabaseData.DbConnection() again. The fixed expected
    /// counts and strings tie the test to one particular database content.
    /// </summary>
    public void APITest()
    {
      string vVersion = DatabaseData.DbConnection().Version();
      if (vVersion != "5.0") { MessageBox.Show("Version"); return; }

      string vDescription = DatabaseData.DbConnection().Description();
      if (vDescription != "Photometric Database 2020-02-20 - remote" && vDescription != "Photometric Database 2020-02-20") { MessageBox.Show("Description"); return; }

      string vCreationDate = DatabaseData.DbConnection().CreationDate();
      if (vCreationDate != "2020-02-20") { MessageBox.Show("CreationDate"); return; }

      List<string> vLanguageCodes = DatabaseData.DbConnection().LanguageCodes();
      if (vLanguageCodes.Count != 16) { MessageBox.Show("LanguageCodes"); return; }

      Dictionary<string, string> vCorrectIdx = DatabaseData.DbConnection().DictionaryProductCat("UK");
      Dictionary<string, string> vExpectIdx = new Dictionary<string, string>
      {
        {"IND","Indoor"},
        {"OUT","Outdoor"},
      };
      if ((vCorrectIdx.Count != vExpectIdx.Count) || (vCorrectIdx.Except(vExpectIdx).Any())) { MessageBox.Show("DictionaryProductCat"); return; }

      Dictionary<string, string> vCorrectIdxSub = DatabaseData.DbConnection().DictionaryProductSubCat("UK");
      if (vCorrectIdxSub.Count != 19) { MessageBox.Show("DictionaryProductSubCat"); return; }

      Dictionary<string, string> vCorrectIdxBrand = DatabaseData.DbConnection().DictionaryCatalogGroup("UK");
      if (vCorrectIdxBrand.Count != 19) { MessageBox.Show("DictionaryCataloGroup"); return; }

      Dictionary<string, string> vCorrectIdxLampCategory = DatabaseData.DbConnection().DictionaryLampCategory("UK");
      if (vCorrectIdxLampCategory.Count != 0) { MessageBox.Show("DictionaryLampCategory"); return; }

      Dictionary<string, string> vCorrectIdxGear = DatabaseData.DbConnection().DictionaryGear("UK");
      if (vCorrectIdxGear.Count != 50) { MessageBox.Show("DictionaryGear"); return; }

      // Housing
      CDbCriteria[] vCriteria = new CDbCriteria[5];
      // Only slots 0 to 2 of the five-element vCriteria array are ever filled, so slots 3 and 4
      // stay null for every query given vCriteria. The path lists the table relations that the
      // housing criterion joins through.
      List<CTableRelation> vPath_Housing = new List<CTableRelation>();
      vPath_Housing.Add(CDbDesign.TRBrandCatalogFamily);
      vPath_Housing.Add(CDbDesign.TRCatalogFamilyHousing);
      vCriteria[0] = new CDbCriteria(ECriteria.CatalogFamilyCode, "Family Code", "Housing", "PFC", vPath_Housing);
      // Serialises criterion 0 to JSON and back and discards the result. This only checks that a
      // CDbCriteria can make the round trip without throwing.
      string vJsonString = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(vCriteria[0]);
      new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<CDbCriteria>(vJsonString);

      vCriteria[1] = new CDbCriteria(ECriteria.CatalogFamilyCode, "Family Code", "Housing", "PFC", vPath_Housing);
      vCriteria[2] = new CDbCriteria(ECriteria.CatalogFamilyCode, "Family Code", "Housing", "PFC", vPath_Housing);


      // vHousingCriteria is the same object as vCriteria[0], so setting its Values restricts the
      // following Ballasts query through the array.
      CDbCriteria vHousingCriteria = vCriteria[0];
      vHousingCriteria.Values = new[] {"4MX850"};
      List<string> vBallasts = DatabaseData.DbConnection().Ballasts(vCriteria, "Indoor", "4MX850 G3 491", "A20", "1 X LED40S/830", "-", "NL", "EUR", true, true);
      List<string> vExpect_BS = new List<string> {"NO"};
      if (!CompareLists(vBallasts, vExpect_BS)) { MessageBox.Show("Ballasts"); return; }

      // Clears the housing filter again, so the following Ballasts, Colours, Housings,
      // Distributors and NrXLamps queries run without it.
      vCriteria[0].Values = null;
      vBallasts = DatabaseData.DbConnection().Ballasts(vCriteria, "Indoor", "TMS022 1x18W", "", "1 X TL-D18W", "840", "NL", "EUR", true, true);
      if (vBallasts.Count != 2) { MessageBox.Show("Ballasts"); return; }

      List<string> vColours = DatabaseData.DbConnection().Colours(vCriteria, "Indoor", "4MX850 G3 491", "A20", "1 X LED40S/830", "NO", "NL", "EUR", true, true);
      List<string> vExpect_C = new List<string> {"-"};
      if (!CompareLists(vColours, vExpect_C)) { MessageBox.Show("Colours"); return; }

      vColours = DatabaseData.DbConnection().Colours(vCriteria, "Outdoor", "CDS560", "DF TT", "1 X QL55W", "HF", "NL", "EUR", true, true);
      vExpect_C = new List<string> {"827", "830", "840"};
      if (!CompareLists(vColours, vExpect_C)) { MessageBox.Show("Colours"); return; }

      // Each of these calls passes null in the argument that matches the attribute being listed,
      // while the other selections stay fixed.
      List<string> vHousing = DatabaseData.DbConnection().Housings(vCriteria, "Indoor", null, "A20", "1 X LED40S/830", "NL", "EUR", true, true);
      List<string> vExpect_H = new List<string> {"4MX400 G3 491", "4MX400 G3 581", "4MX850 G3 491", "4MX850 G3 581"};
      if (!CompareLists(vHousing, vExpect_H)) { MessageBox.Show("Housings"); return; }

      List<string> vDistributors = DatabaseData.DbConnection().Distributors(vCriteria, "Indoor", "4MX850 G3 491", null, "1 X LED40S/830", "NL", "EUR", true, true);
      List<string> vExpect_D = new List<string> {"A20", "DA35-FR", "DA35-WB", "NB", "VWB", "WB"};
      if (!CompareLists(vDistributors, vExpect_D)) { MessageBox.Show("Distributors"); return; }

      List<string> vNrXLamps = DatabaseData.DbConnection().NrXLamps(vCriteria, "Indoor", "4MX850 G3 491", "A20", null, "NL", "EUR", true, true);
      List<string> vExpect_N = new List<string> {"1 X LED40S/830", "1 X LED40S/840", "1 X LED55S/830", "1 X LED55S/840", "1 X LED66S/830", "1 X LED66S/840", "1 X LED80S/830", "1 X LED80S/840"};
      if (!CompareLists(vNrXLamps, vExpect_N)) { MessageBox.Show("NrXLamps"); return; }

      // CriteriaCodes
      CDbCriteria[] vCriteriaC = new CDbCriteria[5];
      List<CTableRelation> vPath = new List<CTableRelation>();
      vPath.Add(CDbDesign.TRBrandCatalogFamily);
      vPath.Add(CDbDesign.TRCatalogFamilyHousing);
      // Each of the five criteria in vCriteriaC gets its own join path. The index given to
      // CriteriaCodes below picks which of them is queried.
      vCriteriaC[0] = new CDbCriteria(ECriteria.CatalogFamilyCode, "Family Code", "Housing", "PFC", vPath);

      vPath = new List<CTableRelation>();
      vPath.Add(CDbDesign.TRBrandCatalogFamily);
      vCriteriaC[1] = new CDbCriteria(ECriteria.CatalogFamilyName, "Family Name", "CatalogFamily", "CatalogFamilyName", vPath);

      vPath = new List<CTableRelation>();
      vPath.Add(CDbDesign.TRBrandCatalogFamily);
      vCriteriaC[2] = new CDbCriteria(ECriteria.ProductSubCategory, "Luminaire Category", "CatalogFamily", "ProductSubCatCode", vPath);

      vPath = new List<CTableRelation>();
      vPath.Add(CDbDesign.TRBrandCatalogFamily);
      vPath.Add(CDbDesign.TRCatalogFamilyHousing);
      vPath.Add(CDbDesign.TRHousingHousingOptics);
      vPath.Add(CDbDesign.TRHousingOpticsPhotometricProduct);
      vPath.Add(CDbDesign.TRPhotometricProductPhotometricProductDetail);
      vPath.Add(CDbDesign.TRLampLampGear);
      vPath.Add(CDbDesign.TRPhotometricProductLamp);
      vPath.Add(CDbDesign.TRPhotometricProductDetailLampGear);
      vCriteriaC[3] = new CDbCriteria(ECriteria.Gear, "Gear", "LampGear", "GearCode", vPath);

      vPath = new List<CTableRelation>();
      vPath.Add(CDbDesign.TRBrandCatalogFamily);
      vPath.Add(CDbDesign.TRCatalogFamilyHousing);
      vPath.Add(CDbDesign.TRHousingHousingOptics);
      vPath.Add(CDbDesign.TRHousingOpticsPhotometricProduct);
      vPath.Add(CDbDesign.TRPhotometricProductLamp);
      vPath.Add(CDbDesign.TRLampLampFamily);
      vCriteriaC[4] = new CDbCriteria(ECriteria.LampCategory, "Lamp Category", "LampFamily", "LampCatCode", vPath);

      // These results are discarded, so the calls only have to complete without an exception. They
      // run once with no Values set and again after criterion 0 is restricted to one family code.
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 0, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 1, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 2, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 3, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 4, "Indoor", "NL", "EUR");

      vCriteriaC[0].Values = new[] {"4MX850"};
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 0, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 1, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 2, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 3, "Indoor", "NL", "EUR");
      DatabaseData.DbConnection().CriteriaCodes(vCriteriaC, 4, "Indoor", "NL", "EUR");

      // Criteria Values persist between calls, so each Count block first resets the filters it
      // does not want.
      vCriteriaC[0].Values = null;
      vCriteriaC[2].Values = new[] {"PROF-NROAD"};
      int vCount = DatabaseData.DbConnection().Count(vCriteriaC, "Outdoor", "NL", true, true);
      if (vCount != 352950) { MessageBox.Show("Count"); return; }

      vCriteriaC[0].Values = null;
      vCriteriaC[2].Values = null;
      vCount = DatabaseData.DbConnection().Count(vCriteriaC, "Indoor", "NL", true, true);
      if (vCount != 9502) { MessageBox.Show("Count"); return; }

      vCount = DatabaseData.DbConnection().Count(vCriteriaC, "Outdoor", "NL", true, true);
      if (vCount != 357561) { MessageBox.Show("Count"); return; }

      // CatalogFamilyText
      string vText = DatabaseData.DbConnection().CatalogFamilyText("P", "4MX850", "NL");
      if (!vText.Contains("innovatieve, flexibele")) { MessageBox.Show("CatalogFamilyText"); return; }

      // Picture

      vCriteriaC[0].Values = null;
      vCriteriaC[2].Values = null;
      // The picture results are not checked; these calls only have to complete. The picture code
      // looked up by family code feeds the second PictureByCode call.
      DatabaseData.DbConnection().Picture(vCriteriaC, "GD301B", "MB", "Indoor", "NL", 200, 150, true, true);
      DatabaseData.DbConnection().PictureByCode("129ea1fb-8ebb-4488-bcc9-a539001e1fa5", 200, 150);
      string vPictureCode = DatabaseData.DbConnection().PictureCode("4MX850");
      DatabaseData.DbConnection().PictureByCode(vPictureCode, 200, 150);

      // SelectedFamilyDescription
      vCriteriaC[0].Values = new[] {"4MX850"};
      // Criterion 0 is set to one family code. The returned FamilyId is later passed to
      // SelectedFamilyDescription.
      SingleFamilyCodeAndName vSingleFamilyCodeAndName = DatabaseData.DbConnection().SingleFamilyCodeAndName(vCriteriaC, "Indoor", "NL");
      if ((vSingleFamilyCodeAndName.FamilyName != "Maxos LED") || (vSingleFamilyCodeAndName.FamilyCode != "4MX850")) { MessageBox.Show("SingleFamilyCodeAndName"); return; }
      string vSelectedFamilyDescription = DatabaseData.DbConnection().SelectedFamilyDescription(vSingleFamilyCodeAndName.FamilyId, "NL");
      if (!vSelectedFamilyDescription.Contains("innovatieve, flexibele")) { MessageBox.Show("SelectedFamilyDescription"); return; }

      // LuminaireAll
      ILuminaire vLuminaire = null;
      // The luminaire is created empty. LuminaireFromDatabase then fills it from the rows returned
      // by LuminaireAll, which are wrapped in a DbDataReader.
      vLuminaire = new CLuminaire(null);
      DbDataReader vDataReader = new DbDataReader();
      IEnumerable<Dictionary<string, object>> vDataReaderValues = DatabaseData.DbConnection().LuminaireAll(vCriteriaC, "4MX850 G3 491", "A20", "1 X LED40S/830", "NO", "Indoor", "NL", true, true);
      vDataReader.Values(vDataReaderValues);
      CDbQuery.LuminaireFromDatabase(vDataReader, CDbQuery.EDBVersions.DBVersion_5_0, vLuminaire);

      string vColourCode = "-";
      // ColourCodeFlux
      ColourCodeFlux vColourCodeFlux = DatabaseData.DbConnection().ColourCodeFlux(vLuminaire.Lamp.Name, vLuminaire.PhotometricProduct.GearCode, vColourCode, vLuminaire.PhotometricProduct.Flux);
      if ((vColourCodeFlux.ColourCode != "-") || (vColourCodeFlux.Flux != 4000)) { MessageBox.Show("ColourCodeFlux"); return; }
      vLuminaire.Lamp.ColourCode = vColourCodeFlux.ColourCode;
      // A flux of -1 is replaced by the flux returned from the colour-code lookup.
      if (vLuminaire.PhotometricProduct.Flux == -1)
        vLuminaire.PhotometricProduct.Flux = vColourCodeFlux.Flux;

      List<CLampColourTemperature2> vColourTemperatures = DatabaseData.DbConnection().LampColourTemperatures(vLuminaire.Lamp.Name, vLuminaire.PhotometricProduct.GearCode);
      if ((vColourTemperatures.Count == 0) || (vColourTemperatures[0].ColourTemperature != 880) || (vColourTemperatures[0].CorrectionPower != 0)) { MessageBox.Show("LampColourTemperatures"); return; }
      // The table is cleared before it is refilled, so no entries from an earlier fill remain, and
      // it is then sorted.
      vLuminaire.Lamp.ColourTemperatureTable.Clear();
      foreach (CLampColourTemperature2 vColourTemperature in vColourTemperatures)
      {
        vLuminaire.Lamp.ColourTemperatureTable.Add(vColourTemperature);
      }
      vLuminaire.Lamp.ColourTemperatureTable.Sort();

      List<KeyValuePair<int, double>> vNrLampLuminarePowers = DatabaseData.DbConnection().NrLampLuminarePowers(vLuminaire.Lamp.Name, vLuminaire.PhotometricProduct.GearCode);
      if ((vNrLampLuminarePowers.Count != 1) || (vNrLampLuminarePowers[0].Value != 1)) { MessageBox.Show("NrLampLuminarePowers"); return; }

      // Artificial Reflector
      vCriteriaC[0].Values = new[] {"FS484F"};
      // The same vLuminaire object is loaded again with a different product. The file calls and
      // the text check below use this second product's Model3DCode and commercial info.
      vDataReader = new DbDataReader();
      vDataReaderValues = DatabaseData.DbConnection().LuminaireAll(vCriteriaC, "FS484F", "MLO", "1 X LED120S/930", "NO", "Indoor", "NL", true, true);
      vDataReader.Values(vDataReaderValues);
      CDbQuery.LuminaireFromDatabase(vDataReader, CDbQuery.EDBVersions.DBVersion_5_0, vLuminaire);
      
      // FileExists
      DatabaseData.DbConnection().FileExists("", @"ModelM3D/" + vLuminaire.HousingOptic.Model3DCode + ".m3d");
      // The return values of these file calls are ignored; only their completion is required.
      DatabaseData.DbConnection().FileExists("", @"ModelMAX/IF3D_4MX400I_0001.max");
      DatabaseData.DbConnection().FileExists("", @"ModelRelux/BY120_PSU_3D05-3DD.r3d");
      DatabaseData.DbConnection().FileSize("", @"ModelM3D/" + vLuminaire.HousingOptic.Model3DCode + ".m3d");
      DatabaseData.DbConnection().FileDownload("", @"ModelM3D/" + vLuminaire.HousingOptic.Model3DCode + ".m3d", "test.m3d");

      // CatalogFamilyText
      string vCatalogFamilyText = DatabaseData.DbConnection().CatalogFamilyText(vLuminaire.CommercialInfo.BrandCode, vLuminaire.CommercialInfo.CatalogFamilyCode, "NL");
      if (!vCatalogFamilyText.Contains("innovatieve, flexibele")) { MessageBox.Show("CatalogFamilyText"); return; }

      // SearchLuminaires
      CDbCriteria vHousingCriteriaDown = vCriteria[0];
      vHousingCriteriaDown.Values = new[] {"BBP333"};
      List<SelectedLuminaire> vDataSet = DatabaseData.DbConnection().SelectedLuminaires(vCriteria, "Outdoor", "NL", "EUR", true, true);
      if (vDataSet.Count != 66) { MessageBox.Show("SelectedLuminaires"); return; }

      List<SelectedLuminaire> vDataSetWithFirstColour = DatabaseData.DbConnection().SelectedLuminairesWithFirstColour(vCriteria, "Outdoor", "NL", "EUR", true, true);
      if (vDataSetWithFirstColour.Count != 66) { MessageBox.Show("SelectedLuminairesWithFirstColour"); return; }

      List<SelectedLuminaire> vDataSetWithPreferredColour = DatabaseData.DbConnection().SelectedLuminairesWithPreferredColour(vCriteria, "Outdoor", "NL", "EUR", true, true);
      if (vDataSetWithPreferredColour.Count != 66) { MessageBox.Show("SelectedLuminairesWithPreferredColour"); return; }

      // Subcategory codes are checked once for each of the two category codes that the category
      // dictionary check expects.
      List<string> vSubCatCodes = DatabaseData.DbConnection().ProductSubCatCodes("IND");
      if (vSubCatCodes.Count != 13) { MessageBox.Show("ProductSubCatCodes"); return; }

      vSubCatCodes = DatabaseData.DbConnection().ProductSubCatCodes("OUT");
      if (vSubCatCodes.Count != 6) { MessageBox.Show("ProductSubCatCodes"); return; }

      // FamilyCodes
      List<SingleFamilyCodeAndName> vFamilyCodes = DatabaseData.DbConnection().FamilyCodes("OUT", "PROF-NROAD");
      if (vFamilyCodes.Count != 94) { MessageBox.Show("FamilyCodes"); return; }

      MessageBox.Show("API Test Ok.");
    }
  }
}
