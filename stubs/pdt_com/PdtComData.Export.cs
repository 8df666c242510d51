/*
 * Answers the IExport calls for a luminaire id. Most members look the record up with Find and pass
 * its error code on, leaving -1, null or an empty string in the out parameter when there is
 * nothing to give. CIECode and the beam angles first try a value computed from the intensity table
 * and fall back to the value sent. The file setters keep an IES version or a quadrant on the
 * record, and GetLuminaireFileData writes from a copy turned by that quadrant.
 */
using System;
using PDT_COMLib;
using pps;

namespace pdt_com
{
  public partial class PdtComData
  {
    #region IExport: the table as stored
    public int SymmetryCodePlanes(int aLumId, out int apCode)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      apCode = (lError == ERR_OK) ? lRecord.SymmetryCodePlanes : -1;
      if ((lError == ERR_OK) && (apCode < 0))
      {
        lError = (int)EPdtErrors.COM_ERR_UNDEFINED_SYMMETRY_CODE_PLANES;
      }
      return lError;
    }

    public int SymmetryCodeCones(int aLumId, out int apCode)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      apCode = (lError == ERR_OK) ? lRecord.SymmetryCodeCones : -1;
      if ((lError == ERR_OK) && (apCode < 0))
      {
        lError = (int)EPdtErrors.COM_ERR_UNDEFINED_SYMMETRY_CODE_CONES;
      }
      return lError;
    }

    public int LumenBasis(int aLumId, out float apValue)
    {
      return GetSent(aLumId, "LumenBasis", out apValue);
    }

    public int NumberOfConeAngles(int aLumId, out int apCount)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      apCount = (lError == ERR_OK) ? lRecord.NrOfConeAngles : -1;
      if ((lError == ERR_OK) && (apCount <= 0))
      {
        lError = (int)EPdtErrors.COM_ERR_NOT_DEFINED;
      }
      return lError;
    }

    public int NumberOfPlaneAngles(int aLumId, out int apCount)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      apCount = (lError == ERR_OK) ? lRecord.NrOfPlaneAngles : -1;
      if ((lError == ERR_OK) && (apCount <= 0))
      {
        lError = (int)EPdtErrors.COM_ERR_NOT_DEFINED;
      }
      return lError;
    }

    /// <summary>
    /// The cone angles as double[] in radians.
    /// </summary>
    public int ListConeAngles(int aLumId, out object apList)
    {
      apList = null;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && (lRecord.ConeAngles.Length == 0))
      {
        lError = (int)EPdtErrors.COM_ERR_CONE_ANGLES_TABLE_NOT_DEFINED;
      }
      if (lError == ERR_OK)
      {
        apList = ToRadians(lRecord.ConeAngles);
      }
      return lError;
    }

    /// <summary>
    /// The plane angles as double[] in radians.
    /// </summary>
    public int ListPlaneAngles(int aLumId, out object apList)
    {
      apList = null;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && (lRecord.PlaneAngles.Length == 0))
      {
        lError = (int)EPdtErrors.COM_ERR_PLANE_ANGLES_TABLE_NOT_DEFINED;
      }
      if (lError == ERR_OK)
      {
        apList = ToRadians(lRecord.PlaneAngles);
      }
      return lError;
    }

    /// <summary>
    /// The intensities as double[cone, plane], as sent.
    /// </summary>
    public int ListIntensityValues(int aLumId, out object apList)
    {
      apList = null;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && !lRecord.HasTable)
      {
        lError = (int)EPdtErrors.COM_ERR_INTENSITY_TABLE_NOT_DEFINED;
      }
      if (lError == ERR_OK)
      {
        apList = lRecord.Intensities.Clone();
      }
      return lError;
    }

    private static double[] ToRadians(double[] aDegrees)
    {
      double[] lRadians = new double[aDegrees.Length];
      for (int i = 0; i < aDegrees.Length; i++)
      {
        lRadians[i] = aDegrees[i] * Math.PI / 180.0;
      }
      return lRadians;
    }

    /// <summary>
    /// A number as it was sent, COM_ERR_NOT_DEFINED when it was not.
    /// </summary>
    private int GetSent(int aLumId, string aKey, out float apValue)
    {
      apValue = -1;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && !lRecord.HasValue(aKey))
      {
        lError = (int)EPdtErrors.COM_ERR_NOT_DEFINED;
      }
      if (lError == ERR_OK)
      {
        apValue = (float)lRecord.Value(aKey, -1);
      }
      return lError;
    }
    #endregion

    #region IExport: values read back
    public int SpacingHeightRatioC(int aLumId, out float apValue, int aCorrected)
    {
      return GetSent(aLumId, "SpacingHeightRatioC", out apValue);
    }

    public int SpacingHeightRatioL(int aLumId, out float apValue, int aCorrected)
    {
      return GetSent(aLumId, "SpacingHeightRatioL", out apValue);
    }

    /// <summary>
    /// CIE flux code aIndex (1..5) as a fraction, computed from the intensity table; when it
    /// cannot be computed the value sent is given back, otherwise COM_ERR_NOT_DEFINED.
    /// </summary>
    public int CIECode(int aLumId, int aIndex, out float apValue)
    {
      apValue = -1;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && ((aIndex < 1) || (aIndex > 5)))
      {
        lError = (int)EPdtErrors.COM_ERR_CIE_CODE_INDEX_OUT_OF_RANGE;
      }
      if ((lError == ERR_OK) && (lRecord.ComputeCIECode(aIndex, out apValue) != ERR_OK))
      {
        apValue = lRecord.CIECodesSent[aIndex - 1];
        if (apValue < 0)
        {
          lError = (int)EPdtErrors.COM_ERR_NOT_DEFINED;
        }
      }
      return lError;
    }

    /// <summary>
    /// Visual beam angle of the C0 half plane in degrees.
    /// </summary>
    public int VisualBeamAngle0(int aLumId, out float apAngle, int aCorrected)
    {
      return BeamAngle(aLumId, 0, "VisualBeamAngle0", out apAngle);
    }

    /// <summary>
    /// Visual beam angle of the C180 half plane in degrees.
    /// </summary>
    public int VisualBeamAngle180(int aLumId, out float apAngle, int aCorrected)
    {
      return BeamAngle(aLumId, 180, "VisualBeamAngle180", out apAngle);
    }

    private int BeamAngle(int aLumId, double aC, string aKey, out float apAngle)
    {
      apAngle = -1;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && (lRecord.ComputeBeamAngle(aC, out apAngle) != ERR_OK))
      {
        lError = GetSent(aLumId, aKey, out apAngle);
      }
      return lError;
    }

    public int KFactor(int aLumId, out int apValue, int aCorrected)
    {
      float lValue;
      int lError = GetSent(aLumId, "KFactor", out lValue);
      apValue = (int)lValue;
      return lError;
    }

    /// <summary>
    /// The UTE C 71-121 class as sent, COM_ERR_NOT_DEFINED when none was sent.
    /// </summary>
    public int UTE71121Distribution(int aLumId, out string apClass, int aCorrected)
    {
      apClass = "";
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if (lError == ERR_OK)
      {
        apClass = lRecord.Text("UteClassification");
        if (apClass.Trim().Length == 0)
        {
          lError = (int)EPdtErrors.COM_ERR_NOT_DEFINED;
        }
      }
      return lError;
    }
    #endregion

    #region IExport: files
    /// <summary>
    /// The IES version of the next IES file: 0 LM-63-1991, 1 LM-63-1995, 2 LM-63-2002.
    /// </summary>
    public int SetIESVersion(int aLumId, int aVersion)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && ((aVersion < 0) || (aVersion > 2)))
      {
        lError = (int)EPdtErrors.COM_ERR_UNKNOWN_IES_VERSION;
      }
      if (lError == ERR_OK)
      {
        lRecord.IESVersion = aVersion;
      }
      return lError;
    }

    /// <summary>
    /// The files written next have their C planes turned by aQuadrant * 90 degrees (the one axis
    /// type known, PDT_KEEP_E90_E270).
    /// </summary>
    public int SetLuminaireFileParameter(int aLumId, int aAxisType, short aQuadrant)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && (aAxisType != (int)PDTRotationAxisType.PDT_KEEP_E90_E270))
      {
        lError = (int)EPdtErrors.COM_ERR_LUMINAIRE_EXPORT_ILLEGAL_PARAMETER_OPTION;
      }
      if ((lError == ERR_OK) && ((aQuadrant < 0) || (aQuadrant > 3)))
      {
        lError = (int)EPdtErrors.COM_ERR_QUADRANT_OUT_OF_RANGE;
      }
      if ((lError == ERR_OK) && (aQuadrant != 0) && !lRecord.RotationPossible)
      {
        lError = (int)EPdtErrors.COM_ERR_ROTATION_NOT_POSSIBLE;
      }
      if (lError == ERR_OK)
      {
        lRecord.FileQuadrant = aQuadrant;
      }
      return lError;
    }

    /// <summary>
    /// The file text of type aType (the codes of PDTOutputFormat: 0 Eulumdat, 1 IES, 4 Phillum,
    /// 5 TM14, 6 ROLF, 7 XPHL); ULD gives COM_ERR_ULD_CREATION_NOT_POSSIBLE, other types
    /// COM_ERR_UNKNOWN_EXPORT_FILE_TYPE.
    /// </summary>
    public int GetLuminaireFileData(int aLumId, int aType, out string apData)
    {
      apData = "";
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if (lError == ERR_OK)
      {
        if (lRecord.FileQuadrant != 0)
        {
          lRecord = lRecord.RotatedCopy(lRecord.FileQuadrant);
        }
        lError = lRecord.FileText(aType, out apData);
      }
      return lError;
    }
    #endregion
  }
}
