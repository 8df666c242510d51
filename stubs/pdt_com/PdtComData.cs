// A plain managed stand-in for PDT-COM, the outside photometric COM component (ProgID
// pdt_com.PdtComData) that pps hands each luminaire to. It keeps the luminaires sent under an id,
// computes the CIE flux codes and beam angles from their intensity tables, turns their C planes,
// draws a polar intensity diagram and writes their photometric files. It is not the product:
// only the members pps and its programs call are here, with the behaviour their callers need.
using System;
using System.Collections.Generic;
using PDT_COMLib;
using pps;

namespace pdt_com
{
  /// <summary>
  /// Stand-in for the PDT-COM class pdt_com.PdtComData. Every member returns an EPdtErrors code
  /// (0 = COM_ERR_OK); an id that AddLuminaire did not hand out gives COM_ERR_UNKNOWN_ID, a value
  /// that was neither sent nor can be computed COM_ERR_NOT_DEFINED.
  /// </summary>
  public partial class PdtComData : IData7, IOutput3, IExport4
  {
    #region Data
    private const int ERR_OK = (int)EPdtErrors.COM_ERR_OK;
    private Dictionary<int, CLumRecord> ivLuminaires = new Dictionary<int, CLumRecord>();
    private int ivLastLumId;
    #endregion

    #region Helpers
    /// <summary>
    /// Finds the luminaire with id aLumId.
    /// </summary>
    private int Find(int aLumId, out CLumRecord aRecord)
    {
      if (ivLuminaires.TryGetValue(aLumId, out aRecord))
      {
        return ERR_OK;
      }
      return (int)EPdtErrors.COM_ERR_UNKNOWN_ID;
    }

    private int SetText(int aLumId, string aKey, string aText)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if (lError == ERR_OK)
      {
        lRecord.SetText(aKey, aText);
      }
      return lError;
    }

    /// <summary>
    /// Keeps a number under aKey when aValid, otherwise answers aRangeError.
    /// </summary>
    private int SetValue(int aLumId, string aKey, double aValue, bool aValid, EPdtErrors aRangeError)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && !aValid)
      {
        lError = (int)aRangeError;
      }
      if (lError == ERR_OK)
      {
        lRecord.SetValue(aKey, aValue);
      }
      return lError;
    }

    private int SetValue(int aLumId, string aKey, double aValue)
    {
      return SetValue(aLumId, aKey, aValue, true, EPdtErrors.COM_ERR_OK);
    }
    #endregion

    #region IData7: luminaires
    public int AddLuminaire(out object apLumId)
    {
      ivLastLumId++;
      ivLuminaires.Add(ivLastLumId, new CLumRecord());
      apLumId = ivLastLumId;
      return ERR_OK;
    }

    public int RemoveLuminaire(int aLumId)
    {
      if (!ivLuminaires.Remove(aLumId))
      {
        return (int)EPdtErrors.COM_ERR_UNKNOWN_ID;
      }
      return ERR_OK;
    }
    #endregion

    #region IData7: texts
    public int SetBallastName(int aLumId, string aName) { return SetText(aLumId, "BallastName", aName); }
    public int SetBallastCode(int aLumId, string aCode) { return SetText(aLumId, "BallastCode", aCode); }
    public int SetBrandCode(int aLumId, string aCode) { return SetText(aLumId, "BrandCode", aCode); }
    public int SetBrandName(int aLumId, string aName) { return SetText(aLumId, "BrandName", aName); }
    public int SetFamilyCode(int aLumId, string aCode) { return SetText(aLumId, "FamilyCode", aCode); }
    public int SetFamilyName(int aLumId, string aName) { return SetText(aLumId, "FamilyName", aName); }
    public int SetHousingName(int aLumId, string aName) { return SetText(aLumId, "HousingName", aName); }
    public int SetLampColorCode(int aLumId, string aCode) { return SetText(aLumId, "LampColorCode", aCode); }
    public int SetLampName(int aLumId, string aName) { return SetText(aLumId, "LampName", aName); }
    public int SetLuminaireCategoryName(int aLumId, string aName) { return SetText(aLumId, "LuminaireCategoryName", aName); }
    public int SetLuminaireCategoryCode(int aLumId, string aCode) { return SetText(aLumId, "LuminaireCategoryCode", aCode); }
    public int SetLuminaireName(int aLumId, string aName) { return SetText(aLumId, "LuminaireName", aName); }
    public int SetMeasurementCode(int aLumId, string aCode) { return SetText(aLumId, "MeasurementCode", aCode); }
    public int SetMeasurementDate(int aLumId, string aDate) { return SetText(aLumId, "MeasurementDate", aDate); }
    public int SetMeasurementStatus(int aLumId, string aStatus) { return SetText(aLumId, "MeasurementStatus", aStatus); }
    public int SetOpticName(int aLumId, string aName) { return SetText(aLumId, "OpticName", aName); }
    public int SetTemplateCode(int aLumId, string aCode) { return SetText(aLumId, "TemplateCode", aCode); }
    public int SetUteClassification(int aLumId, string aClass) { return SetText(aLumId, "UteClassification", aClass); }
    public int SetOriginCountry(int aLumId, string aCountry) { return SetText(aLumId, "OriginCountry", aCountry); }
    public int SetMainApplAreaName(int aLumId, string aName) { return SetText(aLumId, "MainApplAreaName", aName); }
    public int SetFullDescription(int aLumId, string aText) { return SetText(aLumId, "FullDescription", aText); }
    public int SetMarketGroup(int aLumId, string aName) { return SetText(aLumId, "MarketGroup", aName); }
    public int SetModelM3DPath(int aLumId, string aPath) { return SetText(aLumId, "ModelM3DPath", aPath); }
    #endregion

    #region IData7: numbers
    /// <summary>
    /// B angle in degrees, -180..180.
    /// </summary>
    public int SetBAngle(int aLumId, double aAngle)
    {
      return SetValue(aLumId, "BAngle", aAngle, (aAngle >= -180) && (aAngle <= 180), EPdtErrors.COM_ERR_B_ANGLE_OUT_OF_RANGE);
    }

    /// <summary>
    /// CIE flux code aIndex (1..5) as a fraction; kept, and answered when it cannot be computed.
    /// </summary>
    public int SetCIECode(int aLumId, int aIndex, float aValue)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && ((aIndex < 1) || (aIndex > 5)))
      {
        lError = (int)EPdtErrors.COM_ERR_CIE_CODE_INDEX_OUT_OF_RANGE;
      }
      if ((lError == ERR_OK) && (aValue < 0))
      {
        lError = (int)EPdtErrors.COM_ERR_CIE_CODE_VALUE_OUT_OF_RANGE;
      }
      if (lError == ERR_OK)
      {
        lRecord.CIECodesSent[aIndex - 1] = aValue;
      }
      return lError;
    }

    public int SetCorrectionFactor(int aLumId, float aValue)
    {
      return SetValue(aLumId, "CorrectionFactor", aValue, aValue > 0, EPdtErrors.COM_ERR_CORRECTION_FACTOR_NOT_POSITIVE);
    }

    /// <summary>
    /// Housing shape: 0 point, 1 sphere, 2 cylinder, 3 rectangle.
    /// </summary>
    public int SetGeometricalType(int aLumId, int aType)
    {
      return SetValue(aLumId, "GeometricalType", aType, (aType >= 0) && (aType <= 3), EPdtErrors.COM_ERR_GEOMETRICAL_TYPE_OUT_OF_RANGE);
    }

    /// <summary>
    /// Housing lengths in metres: sphere d; cylinder h, d; rectangle h, w, l.
    /// </summary>
    public int SetGeol1(int aLumId, float aValue) { return SetValue(aLumId, "Geol1", aValue, aValue >= 0, EPdtErrors.COM_ERR_GEOMETRICAL_DIMENSION_NEGATIVE); }
    public int SetGeol2(int aLumId, float aValue) { return SetValue(aLumId, "Geol2", aValue, aValue >= 0, EPdtErrors.COM_ERR_GEOMETRICAL_DIMENSION_NEGATIVE); }
    public int SetGeol3(int aLumId, float aValue) { return SetValue(aLumId, "Geol3", aValue, aValue >= 0, EPdtErrors.COM_ERR_GEOMETRICAL_DIMENSION_NEGATIVE); }

    public int SetKFactor(int aLumId, int aValue)
    {
      return SetValue(aLumId, "KFactor", aValue, (aValue >= 0) && (aValue <= 5), EPdtErrors.COM_ERR_KFACTOR_OUT_OF_RANGE);
    }

    /// <summary>
    /// Flux of one lamp (lm).
    /// </summary>
    public int SetLampFlux(int aLumId, float aValue)
    {
      return SetValue(aLumId, "LampFlux", aValue, aValue > 0, EPdtErrors.COM_ERR_LAMP_FLUX_NOT_POSITIVE);
    }

    /// <summary>
    /// The lamp flux (lm) the intensities refer to.
    /// </summary>
    public int SetLumenBasis(int aLumId, float aValue)
    {
      return SetValue(aLumId, "LumenBasis", aValue, aValue > 0, EPdtErrors.COM_ERR_LUMENBASIS_NOT_POSITIVE);
    }

    public int SetLuminaireWattage(int aLumId, float aValue)
    {
      return SetValue(aLumId, "LuminaireWattage", aValue, aValue > 0, EPdtErrors.COM_ERR_LUMINAIRE_WATTAGE_NOT_POSITIVE);
    }

    public int SetLuminaireVoltage(int aLumId, float aValue)
    {
      return SetValue(aLumId, "LuminaireVoltage", aValue, aValue > 0, EPdtErrors.COM_ERR_LUMINAIRE_VOLTAGE_NOT_POSITIVE);
    }

    /// <summary>
    /// 99 C-gamma, 98 B-beta.
    /// </summary>
    public int SetMeasuringSystem(int aLumId, byte aSystem)
    {
      return SetValue(aLumId, "MeasuringSystem", aSystem, (aSystem == 98) || (aSystem == 99), EPdtErrors.COM_ERR_UNKNOWN_MEASURING_SYSTEM);
    }

    public int SetNrOfLamps(int aLumId, int aValue)
    {
      return SetValue(aLumId, "NrOfLamps", aValue, aValue > 0, EPdtErrors.COM_ERR_NR_OF_LAMPS_NOT_POSITIVE);
    }

    /// <summary>
    /// Shape of the luminous area, the same codes as the housing.
    /// </summary>
    public int SetOpticalType(int aLumId, int aType)
    {
      return SetValue(aLumId, "OpticalType", aType, (aType >= 0) && (aType <= 3), EPdtErrors.COM_ERR_OPTICAL_TYPE_OUT_OF_RANGE);
    }

    public int SetOptl1(int aLumId, float aValue) { return SetValue(aLumId, "Optl1", aValue, aValue >= 0, EPdtErrors.COM_ERR_OPTICAL_DIMENSION_NEGATIVE); }
    public int SetOptl2(int aLumId, float aValue) { return SetValue(aLumId, "Optl2", aValue, aValue >= 0, EPdtErrors.COM_ERR_OPTICAL_DIMENSION_NEGATIVE); }
    public int SetOptl3(int aLumId, float aValue) { return SetValue(aLumId, "Optl3", aValue, aValue >= 0, EPdtErrors.COM_ERR_OPTICAL_DIMENSION_NEGATIVE); }

    /// <summary>
    /// The picture as the bytes of a JPEG file (aFormat PDT_JPEG).
    /// </summary>
    public int SetPicture(int aLumId, ref object apPicture, int aFormat)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && (aFormat != (int)PDTOutputFormat.PDT_JPEG))
      {
        lError = (int)EPdtErrors.COM_ERR_ILLEGAL_PICTURE_TYPE;
      }
      if ((lError == ERR_OK) && !(apPicture is byte[]))
      {
        lError = (int)EPdtErrors.COM_ERR_PICTURE_DATA_NOT_RECOGNISED;
      }
      if (lError == ERR_OK)
      {
        lRecord.Picture = (byte[])apPicture;
      }
      return lError;
    }

    public int SetRecessedDepth(int aLumId, float aValue) { return SetValue(aLumId, "RecessedDepth", aValue); }

    public int SetSpacingHeightRatioC(int aLumId, float aValue)
    {
      return SetValue(aLumId, "SpacingHeightRatioC", aValue, aValue >= 0, EPdtErrors.COM_ERR_SPACING_HEIGHT_RATIO_IS_NEGATIVE);
    }

    public int SetSpacingHeightRatioL(int aLumId, float aValue)
    {
      return SetValue(aLumId, "SpacingHeightRatioL", aValue, aValue >= 0, EPdtErrors.COM_ERR_SPACING_HEIGHT_RATIO_IS_NEGATIVE);
    }

    public int SetSurface76(int aLumId, float aValue) { return SetValue(aLumId, "Surface76", aValue, aValue >= 0, EPdtErrors.COM_ERR_SURFACE76_IS_NEGATIVE); }
    public int SetSurface85(int aLumId, float aValue) { return SetValue(aLumId, "Surface85", aValue, aValue >= 0, EPdtErrors.COM_ERR_SURFACE85_IS_NEGATIVE); }

    /// <summary>
    /// Tilt during measurement in degrees, -180..180.
    /// </summary>
    public int SetTiltAtMeasurement(int aLumId, double aAngle)
    {
      return SetValue(aLumId, "TiltAtMeasurement", aAngle, (aAngle >= -180) && (aAngle <= 180), EPdtErrors.COM_ERR_TILT_OUT_OF_RANGE);
    }

    /// <summary>
    /// Visual beam angles in degrees, 0..90; answered when they cannot be computed.
    /// </summary>
    public int SetVisualBeamAngle0(int aLumId, float aAngle)
    {
      return SetValue(aLumId, "VisualBeamAngle0", aAngle, (aAngle >= 0) && (aAngle <= 90), EPdtErrors.COM_ERR_VISUAL_BEAM_ANGLE_OUT_OF_RANGE);
    }

    public int SetVisualBeamAngle180(int aLumId, float aAngle)
    {
      return SetValue(aLumId, "VisualBeamAngle180", aAngle, (aAngle >= 0) && (aAngle <= 90), EPdtErrors.COM_ERR_VISUAL_BEAM_ANGLE_OUT_OF_RANGE);
    }

    public int SetPhotometricProductID(int aLumId, int aId) { return SetValue(aLumId, "PhotometricProductID", aId); }
    #endregion

    #region IData7: intensity table
    public int SetNumberOfConeAngles(int aLumId, int aCount)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      return (lError == ERR_OK) ? lRecord.SetNumberOfConeAngles(aCount) : lError;
    }

    public int SetNumberOfPlaneAngles(int aLumId, int aCount)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      return (lError == ERR_OK) ? lRecord.SetNumberOfPlaneAngles(aCount) : lError;
    }

    public int SetSymmetryCodeCones(int aLumId, int aCode)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if (lError == ERR_OK)
      {
        lRecord.SymmetryCodeCones = aCode;
      }
      return lError;
    }

    /// <summary>
    /// 1 symmetric to C0-C180, 2 to C90-C270, 3 rotational, 4 none, 5 to both.
    /// </summary>
    public int SetSymmetryCodePlanes(int aLumId, int aCode)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if (lError == ERR_OK)
      {
        lRecord.SymmetryCodePlanes = aCode;
      }
      return lError;
    }

    /// <summary>
    /// Cone angles in degrees, blank separated.
    /// </summary>
    public int SetListConeAngles(int aLumId, string aList)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      return (lError == ERR_OK) ? lRecord.SetListConeAngles(aList) : lError;
    }

    public int SetListPlaneAngles(int aLumId, string aList)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      return (lError == ERR_OK) ? lRecord.SetListPlaneAngles(aList) : lError;
    }

    /// <summary>
    /// Intensities (cd for LumenBasis lm), plane by plane, blank separated.
    /// </summary>
    public int SetListIntensityValues(int aLumId, string aList)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      return (lError == ERR_OK) ? lRecord.SetListIntensityValues(aList) : lError;
    }

    public int SetNrOfColourTemperature(int aLumId, int aCount)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      return (lError == ERR_OK) ? lRecord.SetNrOfColourTemperatures(aCount) : lError;
    }

    public int AddLampColourTemperature(int aLumId, int aColourTemperature, float aCorrectionPower, float aCorrectionPhi)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      return (lError == ERR_OK) ? lRecord.AddColourTemperature(aColourTemperature, aCorrectionPower, aCorrectionPhi) : lError;
    }

    /// <summary>
    /// Whether the diagram of template aTemplateId shows the values times the correction factor.
    /// </summary>
    public int SetCorrectedValues(int aLumId, int aTemplateId, int aValue)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && !IsTemplate(aTemplateId))
      {
        lError = (int)EPdtErrors.COM_ERR_ILLEGAL_TEMPLATE_ID;
      }
      if (lError == ERR_OK)
      {
        lRecord.CorrectedValues[aTemplateId] = aValue;
      }
      return lError;
    }
    #endregion

    #region IData7: rotation
    /// <summary>
    /// aQuadrant 0..3; allowed (1) when the luminaire has a C-gamma table.
    /// </summary>
    public int RotateDistributionAllowed(int aLumId, int aQuadrant, out int apAllowed)
    {
      apAllowed = 0;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && ((aQuadrant < 0) || (aQuadrant > 3)))
      {
        lError = (int)EPdtErrors.COM_ERR_QUADRANT_OUT_OF_RANGE;
      }
      if ((lError == ERR_OK) && lRecord.RotationPossible)
      {
        apAllowed = 1;
      }
      return lError;
    }

    /// <summary>
    /// Turns the C planes by aQuadrant * 90 degrees; the turned table is what the IExport lists
    /// give back afterwards.
    /// </summary>
    public int RotateDistribution(int aLumId, int aQuadrant)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && ((aQuadrant < 0) || (aQuadrant > 3)))
      {
        lError = (int)EPdtErrors.COM_ERR_QUADRANT_OUT_OF_RANGE;
      }
      if ((lError == ERR_OK) && !lRecord.RotationPossible)
      {
        lError = (int)EPdtErrors.COM_ERR_ROTATION_NOT_POSSIBLE;
      }
      if (lError == ERR_OK)
      {
        lRecord.Rotate(aQuadrant);
      }
      return lError;
    }
    #endregion
  }
}
