/*
 * Declares the abstract contract a database backend implements: metadata, language-specific lookup
 * dictionaries, filtered attribute lists, counts, pictures, luminaire rows, lamp data and file
 * access. Most of the query methods take an array of CDbCriteria together with market group,
 * language and, in some cases, region and CLO flags. The plain parameter classes below carry the
 * arguments of the matching methods as public fields. CLampColourTemperature2 is the element type
 * returned by LampColourTemperatures and orders itself by its phi correction.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using luminaire;

namespace pps
{
  public abstract class DatabaseAbstract
  {
    public abstract string Version();
    public abstract string Description();
    public abstract string CreationDate();

    public abstract List<string> LanguageCodes();
    /// <summary>
    /// Dictionary receives SQL text directly, unlike the lookups below, which take only a language
    /// code and return the same dictionary shape.
    /// </summary>
    public abstract Dictionary<string, string> Dictionary(string aSql);

    public abstract Dictionary<string, string> DictionaryProductCat(string aLanguageCode);
    public abstract Dictionary<string, string> DictionaryProductSubCat(string aLanguageCode);
    public abstract Dictionary<string, string> DictionaryCatalogGroup(string aLanguageCode);
    public abstract Dictionary<string, string> DictionaryLampCategory(string aLanguageCode);
    public abstract Dictionary<string, string> DictionaryGear(string aLanguageCode);
    public abstract string CatalogFamilyText(string aBrandCode, string aFamilyCode, string aLanguageCode);

    /// <summary>
    /// Ballasts takes the current colour selection as a filter and Colours takes the current
    /// ballast selection. Each is also given housing, distributor and lamp set.
    /// </summary>
    public abstract List<string> Ballasts(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aColour, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO);
    public abstract List<string> Colours(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aBallast, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO);
    /// <summary>
    /// Housings, Distributors and NrXLamps share one signature. APITest passes null in the argument
    /// of the attribute being listed.
    /// </summary>
    public abstract List<string> Housings(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO);
    public abstract List<string> Distributors(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO);
    public abstract List<string> NrXLamps(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO);
    public abstract List<string> CriteriaCodes(CDbCriteria[] aCriteria, int aCriteriaIndex, string aMarketGroup, string aLanguageCode, string aRegionCode);
    /// <summary>
    /// Unlike the list methods, Count takes no region code.
    /// </summary>
    public abstract int Count(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO);
    public abstract Bitmap Picture(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aMarketGroup, string aLanguageCode, int aWidth, int aHeight, bool aCLO, bool aNonCLO);
    public abstract Bitmap PictureByCode(string aPictureCode, int aWidth, int aHeight);
    public abstract SingleFamilyCodeAndName SingleFamilyCodeAndName(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode);
    public abstract string SelectedFamilyDescription(int aFamId, string aLanguageCode);

    /// <summary>
    /// Rows come back as dictionaries from column name to value. APITest wraps them in a
    /// DbDataReader and passes them to CDbQuery.LuminaireFromDatabase to fill an ILuminaire.
    /// </summary>
    public abstract IEnumerable<Dictionary<string, object>> LuminaireAll(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps, string aBallast, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO);
    public abstract IEnumerable<Dictionary<string, object>> LuminairePartly(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO);
    /// <summary>
    /// Takes a lamp, a gear, a colour code and a flux, and returns a colour code and flux pair.
    /// APITest uses the returned flux when the luminaire's own flux is -1.
    /// </summary>
    public abstract ColourCodeFlux ColourCodeFlux(string aLampName, string aGearCode, string aColourCode, double aFlux);

    public abstract List<CLampColourTemperature2> LampColourTemperatures(string aLampName, string aGearCode);
    public abstract List<KeyValuePair<int, double>> NrLampLuminarePowers(string aLampName, string aGearCode);

    public abstract List<SelectedLuminaire> SelectedLuminaires(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO);
    public abstract List<SelectedLuminaire> SelectedLuminairesWithFirstColour(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO);
    public abstract List<SelectedLuminaire> SelectedLuminairesWithPreferredColour(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO); 

    public abstract List<string> ProductSubCatCodes(string aProductCatCode);
    public abstract List<SingleFamilyCodeAndName> FamilyCodes(string aProductCatCode, string aProductSubCatCode);

    public abstract string PictureCode(string aFamilyCode);

    public abstract double LumenBasis(string aMeasurementCode);
    public abstract double LumenTotal(string aMeasurementCode);

    public abstract bool FileExists(string aRootFolder, string aModel3DFileWithFolder);
    public abstract long FileSize(string aRootFolder, string aModel3DFileWithFolder);
    public abstract void FileDownload(string aRootFolder, string aModel3DFileWithFolder, string aDestination);

    /// <summary>
    /// These connection settings are set by callers; nothing in this class reads them.
    /// </summary>
    public string DataSource { get; set; }
    public string Password { get; set; }
  }

  // Used for database Parameters Comparison
  public class DictionaryParams
  {
    public string Sql;
  }

  public class DictionarySpecialParams
  {
    public string LanguageCode;
  }

  public class Decode
  {
    public string Code;
    public string Name;
  }

  public class CatalogFamilyTextParams
  {
    public string FamilyCode;
    public string BrandCode;
    public string LanguageCode;
  }

  /// <summary>
  /// The fields match the Ballasts arguments, with Colour as the opposite selection; ColourParams
  /// holds Ballast in its place.
  /// </summary>
  public class BallastParams
  {
    public string Housing;
    public string Distributor;
    public string NrXLamps;
    public CDbCriteria[] Criteria;
    public string Colour;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
    public string RegionCode;
  }

  public class ColourParams
  {
    public string Housing;
    public string Distributor;
    public string NrXLamps;
    public CDbCriteria[] Criteria;
    public string Ballast;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
    public string RegionCode;
  }

  /// <summary>
  /// HousingParams, DistributorParams and NrXLampParams have identical fields, matching the shared
  /// signature of Housings, Distributors and NrXLamps.
  /// </summary>
  public class HousingParams
  {
    public string Housing;
    public string Distributor;
    public string NrXLamps;
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
    public string RegionCode;
  }

  public class DistributorParams
  {
    public string Housing;
    public string Distributor;
    public string NrXLamps;
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
    public string RegionCode;
  }

  public class NrXLampParams
  {
    public string Housing;
    public string Distributor;
    public string NrXLamps;
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
    public string RegionCode;
  }
      
  /// <summary>
  /// CriteriaIndex selects the entry of Criteria whose code list is requested.
  /// </summary>
  public class CriteriaCodeParams
  {
    public int CriteriaIndex;
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
    public string RegionCode;
  }

  public class CountParams
  {
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
  }


  public class PictureParams
  {
    public string Housing;
    public string Distributor;
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
  }

  /// <summary>
  /// APITest checks FamilyCode and FamilyName, then passes FamilyId to SelectedFamilyDescription.
  /// </summary>
  public class SingleFamilyCodeAndName
  {
    public string FamilyCode;
    public string FamilyName;
    public int FamilyId;
  }

  public class SingleFamilyCodeAndNameParams
  {
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
  }

  public class SelectedFamilyDescriptionParams
  {
    public int FamilyId;
    public string LanguageCode;
  }
      
  /// <summary>
  /// The fields match the filter arguments of LuminaireAll.
  /// </summary>
  public class Luminaire1Params
  {
    public string Housing;
    public string Distributor;
    public string NrXLamps;
    public string Ballast;
    public CDbCriteria[] Criteria;
    public string MarketGroup;
    public string LanguageCode;
    public bool CLO;
    public bool NonCLO;
  }

  public class ColourCodeFluxParams
  {
    public string LampName;
    public string GearCode;
    public string ColourCode;
    public double Flux;
  }

  public class ColourCodeFlux
  {
    public string ColourCode;
    public double Flux;
  }

  public class ColourTemperatureParams
  {
    public string LampName;
    public string GearCode;
  }

  /// <summary>
  /// A lamp colour-temperature entry whose natural order puts a higher CorrectionPhi first.
  /// </summary>
  public class CLampColourTemperature2 : ILampColourTemperature, IComparable
  {
    private int ivColourTemperature;
    private double ivCorrectionPhi;
    private double ivCorrectionPower;

    /// <summary>
    /// All three values stay at -1 until they are assigned or copied.
    /// </summary>
    public CLampColourTemperature2() : base ()
    {
      ivColourTemperature = -1;
      ivCorrectionPhi = -1;
      ivCorrectionPower = -1;
    }

    /// <summary>
    /// Copies the three values from any ILampColourTemperature through the properties; a null
    /// argument throws.
    /// </summary>
    public void Copy(ILampColourTemperature aLampColourTemperature)
    {
      ColourTemperature = aLampColourTemperature.ColourTemperature;
      CorrectionPhi = aLampColourTemperature.CorrectionPhi;
      CorrectionPower = aLampColourTemperature.CorrectionPower;
    }

    #region  Properties
    #region  ColourTemperature
    public int ColourTemperature
    {
      get { return ivColourTemperature; }
      set { ivColourTemperature = value; }
    }
    #endregion

    #region  CorrectionPhi
    public double CorrectionPhi
    {
      get { return ivCorrectionPhi; }
      set { ivCorrectionPhi = value; }
    }
    #endregion	

    #region  CorrectionPower
    public double CorrectionPower
    {
      get { return ivCorrectionPower; }
      set { ivCorrectionPower = value; }
    }
    #endregion	
    #endregion

    #region  Methodes
    /// <summary>
    /// Subtracts this CorrectionPhi from the other's, so the larger phi sorts first. For example,
    /// this 0.9 against other 1.1 gives 0.2 and returns 1, which places this entry after. Equal
    /// values return 0. An argument of another type throws InvalidCastException, and null throws
    /// NullReferenceException.
    /// </summary>
    public int CompareTo(object aOtherLampColourTemperature)
    {
      double theSortOrder = ((CLampColourTemperature2)aOtherLampColourTemperature).CorrectionPhi - this.ivCorrectionPhi;
      if (theSortOrder < 0)
        return -1;
      if (theSortOrder > 0)
        return 1;
      else
      return 0; 
    }
    #endregion
  }

  // FileExists, FileDownload, FileSize
  public class FileParams
  {
    public int OutputFormat;
    public string FileName;

  }
}
