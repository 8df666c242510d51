using System;
using System.Collections.Generic;
using System.Globalization;
using pps;

namespace pdt_com
{
  /// <summary>
  /// One luminaire held by the stand-in, under the id AddLuminaire gave it. Every value sent
  /// through IData7 is kept as sent; the intensity table is kept in degrees and in candela for a
  /// lamp flux of LumenBasis lm, indexed [cone, plane]. The photometric values read back (CIE flux
  /// codes, beam angles) are computed from this table, and rotation replaces it.
  /// </summary>
  internal partial class CLumRecord
  {
    #region Data
    private const double DEG_TO_RAD = Math.PI / 180.0;
    private const double ANGLE_EPSILON = 1e-6;
    private static readonly CultureInfo ivInvariant = CultureInfo.InvariantCulture;

    private Dictionary<string, string> ivTexts = new Dictionary<string, string>();
    private Dictionary<string, double> ivValues = new Dictionary<string, double>();
    private float[] ivCIECodes = new float[] { -1, -1, -1, -1, -1 };
    private int ivSymmetryCodeCones = -1;
    private int ivSymmetryCodePlanes = -1;
    private int ivNrOfConeAngles;
    private int ivNrOfPlaneAngles;
    private double[] ivConeAngles = new double[0];
    private double[] ivPlaneAngles = new double[0];
    private double[,] ivIntensities;
    private byte[] ivPicture;
    private int ivNrOfColourTemperatures = -1;
    private List<double[]> ivColourTemperatures = new List<double[]>();
    private Dictionary<int, int> ivCorrectedValues = new Dictionary<int, int>();
    private Dictionary<int, int> ivShowFrame = new Dictionary<int, int>();
    private Dictionary<int, int> ivShowTitle = new Dictionary<int, int>();
    private int ivIESVersion = 2;
    private int ivFileQuadrant;
    #endregion

    #region Values as sent
    /// <summary>
    /// Keeps a text under the name of its setter (for example "LampName"); null is kept as "".
    /// </summary>
    public void SetText(string aKey, string aText)
    {
      ivTexts[aKey] = aText ?? "";
    }

    /// <summary>
    /// The text sent under aKey, or "" when it was never sent.
    /// </summary>
    public string Text(string aKey)
    {
      string lText;
      return ivTexts.TryGetValue(aKey, out lText) ? lText : "";
    }

    public void SetValue(string aKey, double aValue)
    {
      ivValues[aKey] = aValue;
    }

    /// <summary>
    /// The number sent under aKey, or aDefault when it was never sent.
    /// </summary>
    public double Value(string aKey, double aDefault)
    {
      double lValue;
      return ivValues.TryGetValue(aKey, out lValue) ? lValue : aDefault;
    }

    public bool HasValue(string aKey)
    {
      return ivValues.ContainsKey(aKey);
    }

    public float[] CIECodesSent
    {
      get { return ivCIECodes; }
    }

    public int SymmetryCodeCones
    {
      get { return ivSymmetryCodeCones; }
      set { ivSymmetryCodeCones = value; }
    }

    public int SymmetryCodePlanes
    {
      get { return ivSymmetryCodePlanes; }
      set { ivSymmetryCodePlanes = value; }
    }

    public byte[] Picture
    {
      get { return ivPicture; }
      set { ivPicture = value; }
    }

    public int IESVersion
    {
      get { return ivIESVersion; }
      set { ivIESVersion = value; }
    }

    public int FileQuadrant
    {
      get { return ivFileQuadrant; }
      set { ivFileQuadrant = value; }
    }

    public Dictionary<int, int> CorrectedValues
    {
      get { return ivCorrectedValues; }
    }

    public Dictionary<int, int> ShowFrame
    {
      get { return ivShowFrame; }
    }

    public Dictionary<int, int> ShowTitle
    {
      get { return ivShowTitle; }
    }

    /// <summary>
    /// The lumen basis the intensities refer to, or -1 when it was not sent.
    /// </summary>
    public double LumenBasis
    {
      get { return Value("LumenBasis", -1); }
    }

    /// <summary>
    /// The correction factor, 1 when it was not sent.
    /// </summary>
    public double CorrectionFactor
    {
      get { return Value("CorrectionFactor", 1); }
    }

    /// <summary>
    /// True for the B-beta system (98); anything else is taken as C-gamma.
    /// </summary>
    public bool IsBBeta
    {
      get { return Value("MeasuringSystem", 99) == 98; }
    }

    public int SetNrOfColourTemperatures(int aCount)
    {
      ivNrOfColourTemperatures = aCount;
      ivColourTemperatures.Clear();
      return (int)EPdtErrors.COM_ERR_OK;
    }

    public int AddColourTemperature(int aKelvin, float aCorrectionPower, float aCorrectionPhi)
    {
      if (ivNrOfColourTemperatures < 0)
      {
        return (int)EPdtErrors.COM_ERR_LAMPCOLOURTEMPERATURE_NR_NOT_SET;
      }
      if (ivColourTemperatures.Count >= ivNrOfColourTemperatures)
      {
        return (int)EPdtErrors.COM_ERR_LAMPCOLOURTEMPERATURE_LIST_FULL;
      }
      ivColourTemperatures.Add(new double[] { aKelvin, aCorrectionPower, aCorrectionPhi });
      return (int)EPdtErrors.COM_ERR_OK;
    }
    #endregion

    #region Intensity table
    public int NrOfConeAngles
    {
      get { return ivNrOfConeAngles; }
    }

    public int NrOfPlaneAngles
    {
      get { return ivNrOfPlaneAngles; }
    }

    /// <summary>
    /// True once both angle lists and the intensity list have been sent for non-zero counts.
    /// </summary>
    public bool HasTable
    {
      get
      {
        return (ivNrOfConeAngles > 0) && (ivNrOfPlaneAngles > 0) && (ivIntensities != null)
          && (ivConeAngles.Length == ivNrOfConeAngles) && (ivPlaneAngles.Length == ivNrOfPlaneAngles);
      }
    }

    public int SetNumberOfConeAngles(int aCount)
    {
      if (aCount < 0)
      {
        return (int)EPdtErrors.COM_ERR_ILLEGAL_NR_OF_CONE_ANGLES;
      }
      ivNrOfConeAngles = aCount;
      ivConeAngles = new double[0];
      ivIntensities = null;
      return (int)EPdtErrors.COM_ERR_OK;
    }

    public int SetNumberOfPlaneAngles(int aCount)
    {
      if (aCount < 0)
      {
        return (int)EPdtErrors.COM_ERR_ILLEGAL_NR_OF_PLANE_ANGLES;
      }
      ivNrOfPlaneAngles = aCount;
      ivPlaneAngles = new double[0];
      ivIntensities = null;
      return (int)EPdtErrors.COM_ERR_OK;
    }

    /// <summary>
    /// Takes the cone angles in degrees, separated by blanks ("0.00 5.00 ... "); their number
    /// must be the count set before.
    /// </summary>
    public int SetListConeAngles(string aList)
    {
      double[] lAngles;
      if (!ParseList(aList, ivNrOfConeAngles, out lAngles))
      {
        return (int)EPdtErrors.COM_ERR_CONE_ANGLES_STRING_NOT_COMPLETE;
      }
      ivConeAngles = lAngles;
      return (int)EPdtErrors.COM_ERR_OK;
    }

    public int SetListPlaneAngles(string aList)
    {
      double[] lAngles;
      if (!ParseList(aList, ivNrOfPlaneAngles, out lAngles))
      {
        return (int)EPdtErrors.COM_ERR_PLANE_ANGLES_STRING_NOT_COMPLETE;
      }
      ivPlaneAngles = lAngles;
      return (int)EPdtErrors.COM_ERR_OK;
    }

    /// <summary>
    /// Takes the intensities plane by plane, all cones of one plane after each other.
    /// </summary>
    public int SetListIntensityValues(string aList)
    {
      double[] lValues;
      if (!ParseList(aList, ivNrOfConeAngles * ivNrOfPlaneAngles, out lValues))
      {
        return (int)EPdtErrors.COM_ERR_INTENSITY_STRING_NOT_COMPLETE;
      }
      ivIntensities = new double[ivNrOfConeAngles, ivNrOfPlaneAngles];
      for (int lPlane = 0; lPlane < ivNrOfPlaneAngles; lPlane++)
      {
        for (int lCone = 0; lCone < ivNrOfConeAngles; lCone++)
        {
          ivIntensities[lCone, lPlane] = lValues[lPlane * ivNrOfConeAngles + lCone];
        }
      }
      return (int)EPdtErrors.COM_ERR_OK;
    }

    private static bool ParseList(string aList, int aCount, out double[] aValues)
    {
      string[] lTokens = (aList ?? "").Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
      aValues = new double[lTokens.Length];
      if (lTokens.Length != aCount)
      {
        return false;
      }
      for (int i = 0; i < lTokens.Length; i++)
      {
        if (!double.TryParse(lTokens[i], NumberStyles.Float, ivInvariant, out aValues[i]))
        {
          return false;
        }
      }
      return true;
    }

    public double[] ConeAngles
    {
      get { return ivConeAngles; }
    }

    public double[] PlaneAngles
    {
      get { return ivPlaneAngles; }
    }

    public double[,] Intensities
    {
      get { return ivIntensities; }
    }
    #endregion

    #region Whole circle
    /// <summary>
    /// The C planes over the whole circle: each stored plane with its mirror images for the plane
    /// symmetry code (1 mirror at C0-C180, 2 at C90-C270, 3 rotational, 5 both, anything else
    /// none), in [0, 360) ascending. aColumns holds the stored column of each plane.
    /// </summary>
    public void FullCircle(out double[] aPlanes, out int[] aColumns)
    {
      List<KeyValuePair<double, int>> lFull = new List<KeyValuePair<double, int>>();
      for (int j = 0; j < ivNrOfPlaneAngles; j++)
      {
        double lPlane = ivPlaneAngles[j];
        if (ivSymmetryCodePlanes == 3)
        {
          AddPlane(lFull, 0, j);
          break;
        }
        AddPlane(lFull, lPlane, j);
        if ((ivSymmetryCodePlanes == 1) || (ivSymmetryCodePlanes == 5))
        {
          AddPlane(lFull, 360 - lPlane, j);
        }
        if ((ivSymmetryCodePlanes == 2) || (ivSymmetryCodePlanes == 5))
        {
          AddPlane(lFull, 180 - lPlane, j);
        }
        if (ivSymmetryCodePlanes == 5)
        {
          AddPlane(lFull, 180 + lPlane, j);
        }
      }
      lFull.Sort(delegate(KeyValuePair<double, int> a, KeyValuePair<double, int> b) { return a.Key.CompareTo(b.Key); });
      aPlanes = new double[lFull.Count];
      aColumns = new int[lFull.Count];
      for (int k = 0; k < lFull.Count; k++)
      {
        aPlanes[k] = lFull[k].Key;
        aColumns[k] = lFull[k].Value;
      }
    }

    /// <summary>
    /// Adds a plane, brought into [0, 360), unless a plane at that angle is already there (the
    /// first one wins, so a stored 360 plane does not replace the stored 0 plane).
    /// </summary>
    private static void AddPlane(List<KeyValuePair<double, int>> aFull, double aAngle, int aColumn)
    {
      double lAngle = Mod360(aAngle);
      foreach (KeyValuePair<double, int> lPlane in aFull)
      {
        if (Math.Abs(lPlane.Key - lAngle) < ANGLE_EPSILON)
        {
          return;
        }
      }
      aFull.Add(new KeyValuePair<double, int>(lAngle, aColumn));
    }

    /// <summary>
    /// The angle brought into [0, 360); values within a hair of 360 become 0.
    /// </summary>
    public static double Mod360(double aAngle)
    {
      double lAngle = aAngle % 360.0;
      if (lAngle < 0)
      {
        lAngle += 360.0;
      }
      if (lAngle > 360.0 - ANGLE_EPSILON)
      {
        lAngle = 0;
      }
      return lAngle;
    }

    /// <summary>
    /// The intensity at cone index aCone in the C plane aC (degrees), linear between the two
    /// neighbouring planes of the whole circle.
    /// </summary>
    public double IntensityAt(double[] aPlanes, int[] aColumns, double aC, int aCone)
    {
      int lCount = aPlanes.Length;
      if (lCount == 1)
      {
        return ivIntensities[aCone, aColumns[0]];
      }
      double lC = Mod360(aC);
      int k1 = lCount - 1;
      for (int k = 0; (k < lCount) && (aPlanes[k] <= lC + ANGLE_EPSILON); k++)
      {
        k1 = k;
      }
      int k2 = (k1 + 1) % lCount;
      double lSpan = Mod360(aPlanes[k2] - aPlanes[k1]);
      if (lSpan < ANGLE_EPSILON)
      {
        lSpan = 360.0;
      }
      double lT = Mod360(lC - aPlanes[k1]) / lSpan;
      if (lT > 1)
      {
        lT = 0;
      }
      double lI1 = ivIntensities[aCone, aColumns[k1]];
      double lI2 = ivIntensities[aCone, aColumns[k2]];
      return lI1 + (lI2 - lI1) * lT;
    }
    #endregion

    #region Computed values
    /// <summary>
    /// Zonal flux (lm, for the stored lumen basis) between the cone angles aFrom and aTo
    /// (degrees): each cone owns the band between the mid-angles to its neighbours, each plane of
    /// the whole circle the wedge between the mid-angles to its neighbours, and the flux is the sum
    /// of I * dC * (cos(low) - cos(high)) over the bands clipped to the zone.
    /// </summary>
    private double Flux(double[] aPlanes, int[] aColumns, double aFrom, double aTo)
    {
      int lPlaneCount = aPlanes.Length;
      double[] lWedge = new double[lPlaneCount];
      for (int k = 0; k < lPlaneCount; k++)
      {
        if (lPlaneCount == 1)
        {
          lWedge[k] = 2 * Math.PI;
        }
        else
        {
          double lPrevious = (k == 0) ? aPlanes[lPlaneCount - 1] - 360.0 : aPlanes[k - 1];
          double lNext = (k == lPlaneCount - 1) ? aPlanes[0] + 360.0 : aPlanes[k + 1];
          lWedge[k] = (lNext - lPrevious) / 2 * DEG_TO_RAD;
        }
      }
      double lFlux = 0;
      for (int i = 0; i < ivNrOfConeAngles; i++)
      {
        double lLow = (i == 0) ? ivConeAngles[0] : (ivConeAngles[i - 1] + ivConeAngles[i]) / 2;
        double lHigh = (i == ivNrOfConeAngles - 1) ? ivConeAngles[i] : (ivConeAngles[i] + ivConeAngles[i + 1]) / 2;
        lLow = Math.Max(lLow, aFrom);
        lHigh = Math.Min(lHigh, aTo);
        if (lHigh <= lLow)
        {
          continue;
        }
        double lBand = Math.Cos(lLow * DEG_TO_RAD) - Math.Cos(lHigh * DEG_TO_RAD);
        for (int k = 0; k < lPlaneCount; k++)
        {
          lFlux += ivIntensities[i, aColumns[k]] * lWedge[k] * lBand;
        }
      }
      return lFlux;
    }

    /// <summary>
    /// The CIE flux code aIndex (1..5) computed from the table, as a fraction: N1..N3 the flux to
    /// 41.4, 60 and 75.5 degrees over the downward flux, N4 the downward over the total flux, N5
    /// the total flux over the lumen basis times the correction factor (the LOR). Returns an
    /// error when the table, the C-gamma system or (for N5) the lumen basis is missing.
    /// </summary>
    public int ComputeCIECode(int aIndex, out float aValue)
    {
      aValue = -1;
      if (!HasTable)
      {
        return (int)EPdtErrors.COM_ERR_INTENSITY_TABLE_NOT_DEFINED;
      }
      if (IsBBeta)
      {
        return (int)EPdtErrors.COM_ERR_MEASUREMENTSYSTEM_NOT_C_GAMMA;
      }
      double[] lPlanes;
      int[] lColumns;
      FullCircle(out lPlanes, out lColumns);
      double lDown = Flux(lPlanes, lColumns, 0, 90);
      double lTotal = Flux(lPlanes, lColumns, 0, 180);
      double lValue;
      switch (aIndex)
      {
      case 1:
        lValue = (lDown > 0) ? Flux(lPlanes, lColumns, 0, 41.4) / lDown : 0;
        break;
      case 2:
        lValue = (lDown > 0) ? Flux(lPlanes, lColumns, 0, 60) / lDown : 0;
        break;
      case 3:
        lValue = (lDown > 0) ? Flux(lPlanes, lColumns, 0, 75.5) / lDown : 0;
        break;
      case 4:
        lValue = (lTotal > 0) ? lDown / lTotal : 0;
        break;
      default:
        if (LumenBasis <= 0)
        {
          return (int)EPdtErrors.COM_ERR_NOT_DEFINED;
        }
        lValue = lTotal / LumenBasis * CorrectionFactor;
        break;
      }
      aValue = (float)lValue;
      return (int)EPdtErrors.COM_ERR_OK;
    }

    /// <summary>
    /// The visual beam angle (degrees, 0..90) in the half plane aC: scanning from 0 degrees
    /// outwards, the angle where the intensity falls below half the maximum of the C0-C180 plane
    /// after having reached it (linear between the cones); 0 when it never reaches it, the last
    /// cone up to 90 degrees when it never falls below it.
    /// </summary>
    public int ComputeBeamAngle(double aC, out float aAngle)
    {
      aAngle = -1;
      if (!HasTable)
      {
        return (int)EPdtErrors.COM_ERR_INTENSITY_TABLE_NOT_DEFINED;
      }
      if (IsBBeta)
      {
        return (int)EPdtErrors.COM_ERR_MEASUREMENTSYSTEM_NOT_C_GAMMA;
      }
      double[] lPlanes;
      int[] lColumns;
      FullCircle(out lPlanes, out lColumns);
      double lMax = 0;
      for (int i = 0; (i < ivNrOfConeAngles) && (ivConeAngles[i] <= 90 + ANGLE_EPSILON); i++)
      {
        lMax = Math.Max(lMax, Math.Max(IntensityAt(lPlanes, lColumns, 0, i), IntensityAt(lPlanes, lColumns, 180, i)));
      }
      double lHalf = lMax / 2;
      double lAngle = 0;
      bool lReached = false;
      for (int i = 0; (i < ivNrOfConeAngles) && (ivConeAngles[i] <= 90 + ANGLE_EPSILON); i++)
      {
        double lI = IntensityAt(lPlanes, lColumns, aC, i);
        if ((lMax > 0) && (lI >= lHalf))
        {
          lReached = true;
          lAngle = ivConeAngles[i];
        }
        else if (lReached)
        {
          double lIPrevious = IntensityAt(lPlanes, lColumns, aC, i - 1);
          lAngle = ivConeAngles[i - 1] + (ivConeAngles[i] - ivConeAngles[i - 1]) * (lIPrevious - lHalf) / (lIPrevious - lI);
          break;
        }
      }
      aAngle = (float)Math.Min(90.0, Math.Max(0.0, lAngle));
      return (int)EPdtErrors.COM_ERR_OK;
    }
    #endregion

    #region Rotation
    /// <summary>
    /// C planes can be turned when there is a C-gamma table.
    /// </summary>
    public bool RotationPossible
    {
      get { return HasTable && !IsBBeta; }
    }

    /// <summary>
    /// Turns the C planes by aQuadrant * 90 degrees: the intensities of plane C move to plane
    /// C + aQuadrant * 90. The table becomes a whole circle 0..360 (symmetry code 4), the 360
    /// plane a copy of the 0 plane. A rotational table (code 3) stays as it is.
    /// </summary>
    public void Rotate(int aQuadrant)
    {
      if ((aQuadrant % 4 == 0) || (ivSymmetryCodePlanes == 3))
      {
        return;
      }
      double[] lPlanes;
      int[] lColumns;
      FullCircle(out lPlanes, out lColumns);
      List<KeyValuePair<double, int>> lTurned = new List<KeyValuePair<double, int>>();
      for (int k = 0; k < lPlanes.Length; k++)
      {
        AddPlane(lTurned, lPlanes[k] + aQuadrant * 90.0, lColumns[k]);
      }
      lTurned.Sort(delegate(KeyValuePair<double, int> a, KeyValuePair<double, int> b) { return a.Key.CompareTo(b.Key); });
      if ((lTurned.Count > 1) && (lTurned[0].Key < ANGLE_EPSILON))
      {
        lTurned.Add(new KeyValuePair<double, int>(360.0, lTurned[0].Value));
      }
      double[] lNewPlanes = new double[lTurned.Count];
      double[,] lNewIntensities = new double[ivNrOfConeAngles, lTurned.Count];
      for (int k = 0; k < lTurned.Count; k++)
      {
        lNewPlanes[k] = lTurned[k].Key;
        for (int i = 0; i < ivNrOfConeAngles; i++)
        {
          lNewIntensities[i, k] = ivIntensities[i, lTurned[k].Value];
        }
      }
      ivPlaneAngles = lNewPlanes;
      ivIntensities = lNewIntensities;
      ivNrOfPlaneAngles = lNewPlanes.Length;
      ivSymmetryCodePlanes = 4;
    }

    /// <summary>
    /// A copy of this luminaire turned by aQuadrant (the record itself stays as it is).
    /// </summary>
    public CLumRecord RotatedCopy(int aQuadrant)
    {
      CLumRecord lCopy = (CLumRecord)MemberwiseClone();
      lCopy.Rotate(aQuadrant);
      return lCopy;
    }
    #endregion
  }
}
