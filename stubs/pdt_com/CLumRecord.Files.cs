/*
 * FileText is the one entry point: it accepts only the seven listed format codes, then requires an
 * intensity table, and only after both checks does it send the work to a text builder. Before that
 * it turns a B-beta table away from the Eulumdat, IES and TM14 builders. The Eulumdat, IES and
 * TM14 builders pick and order their planes through FullCircle or FilePlanes. All builders read
 * the record's stored values through Text, Value and the intensity array, and leave the stored
 * data unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using PDT_COMLib;
using pps;

namespace pdt_com
{
  /// <summary>
  /// The photometric files of a luminaire: Eulumdat, IES LM-63 (1991, 1995, 2002), CIBSE TM14 and
  /// Phillum in their plain published layouts, XPHL, ROLF (Relux) and ULD (DIALux, a binary format
  /// with no plain published layout) as XML carrying the same data; Itable and LTLI are not made. Eulumdat and TM14 hold the intensities in cd/klm,
  /// IES in candela of the lamps; these three are C-gamma formats, so a B-beta table gives
  /// COM_ERR_MEASUREMENTSYSTEM_NOT_C_GAMMA.
  /// </summary>
  internal partial class CLumRecord
  {
    #region Dispatch
    public int FileText(int aType, out string aText)
    {
      aText = "";
      if ((aType != (int)PDTOutputFormat.Eulumdat) && (aType != (int)PDTOutputFormat.IES)
        && (aType != (int)PDTOutputFormat.Phillum) && (aType != (int)PDTOutputFormat.TM14)
        && (aType != (int)PDTOutputFormat.ROLF) && (aType != (int)PDTOutputFormat.XPHL)
        && (aType != (int)PDTOutputFormat.ULD))
      {
        return (int)EPdtErrors.COM_ERR_UNKNOWN_EXPORT_FILE_TYPE;
      }
      if (!HasTable)
      {
        return (int)EPdtErrors.COM_ERR_INTENSITY_TABLE_NOT_DEFINED;
      }
      bool lCGammaOnly = (aType == (int)PDTOutputFormat.Eulumdat) || (aType == (int)PDTOutputFormat.IES)
        || (aType == (int)PDTOutputFormat.TM14);
      if (lCGammaOnly && IsBBeta)
      {
        return (int)EPdtErrors.COM_ERR_MEASUREMENTSYSTEM_NOT_C_GAMMA;
      }
      switch (aType)
      {
      case (int)PDTOutputFormat.Eulumdat:
        aText = EulumdatText();
        break;
      case (int)PDTOutputFormat.IES:
        aText = IesText();
        break;
      case (int)PDTOutputFormat.TM14:
        aText = Tm14Text();
        break;
      case (int)PDTOutputFormat.Phillum:
        aText = PhillumText();
        break;
      case (int)PDTOutputFormat.ROLF:
      case (int)PDTOutputFormat.ULD:
        aText = XmlText(((PDTOutputFormat)aType).ToString());
        break;
      default:
        aText = XmlText("XPHL");
        break;
      }
      return (int)EPdtErrors.COM_ERR_OK;
    }
    #endregion

    #region Helpers
    private static string Num(double aValue)
    {
      return aValue.ToString("0.####", ivInvariant);
    }

    private static string Left(string aText, int aMaxLength)
    {
      aText = (aText ?? "").Replace("\r", " ").Replace("\n", " ");
      return (aText.Length > aMaxLength) ? aText.Substring(0, aMaxLength) : aText;
    }

    /// <summary>
    /// The step between the angles when they are equidistant, otherwise 0.
    /// </summary>
    private static double Step(double[] aAngles)
    {
      if (aAngles.Length < 2)
      {
        return 0;
      }
      double lStep = aAngles[1] - aAngles[0];
      for (int i = 2; i < aAngles.Length; i++)
      {
        if (Math.Abs(aAngles[i] - aAngles[i - 1] - lStep) > 1e-3)
        {
          return 0;
        }
      }
      return lStep;
    }

    /// <summary>
    /// Factor from the stored intensities (cd for LumenBasis lm) to cd/klm.
    /// </summary>
    private double PerKiloLumen
    {
      get { return (LumenBasis > 0) ? 1000.0 / LumenBasis : 1.0; }
    }

    private int NrOfLamps
    {
      get { return Math.Max(1, (int)Value("NrOfLamps", 1)); }
    }

    /// <summary>
    /// Flux of one lamp; without one sent, the lumen basis shared by the lamps.
    /// </summary>
    private double LampFlux
    {
      get
      {
        double lFlux = Value("LampFlux", -1);
        if (lFlux <= 0)
        {
          lFlux = ((LumenBasis > 0) ? LumenBasis : 1000.0) / NrOfLamps;
        }
        return lFlux;
      }
    }

    private bool IsAbsolute
    {
      get { return Text("TemplateCode").Trim().Equals("Absolute", StringComparison.OrdinalIgnoreCase); }
    }

    /// <summary>
    /// Length, width and height (m) of the housing ("Geo") or luminous area ("Opt") from the
    /// shape and its three lengths: sphere d; cylinder h, d; rectangle h, w, l.
    /// </summary>
    private void Dimensions(string aPart, out int aShape, out double aLength, out double aWidth, out double aHeight)
    {
      aShape = (int)Value((aPart == "Geo") ? "GeometricalType" : "OpticalType", 0);
      string lKey = (aPart == "Geo") ? "Geol" : "Optl";
      double l1 = Math.Max(0, Value(lKey + "1", 0));
      double l2 = Math.Max(0, Value(lKey + "2", 0));
      double l3 = Math.Max(0, Value(lKey + "3", 0));
      aLength = 0;
      aWidth = 0;
      aHeight = 0;
      switch (aShape)
      {
      case 1:
        aLength = l1;
        aWidth = l1;
        aHeight = l1;
        break;
      case 2:
        aLength = l2;
        aWidth = l2;
        aHeight = l1;
        break;
      case 3:
        aLength = l3;
        aWidth = l2;
        aHeight = l1;
        break;
      }
    }

    /// <summary>
    /// The planes a file with its own angle convention holds: aToFile turns a C angle into the
    /// file's horizontal angle, and the planes whose file angle lies in aLow..aHigh are kept,
    /// ascending (for the whole circle 0..360 with 360 repeating 0). A rotational table has the
    /// one angle 0. aColumns holds the stored column of each.
    /// </summary>
    private void FilePlanes(Func<double, double> aToFile, double aLow, double aHigh,
                            out double[] aAngles, out int[] aColumns)
    {
      double[] lPlanes;
      int[] lColumns;
      FullCircle(out lPlanes, out lColumns);
      List<KeyValuePair<double, int>> lKept = new List<KeyValuePair<double, int>>();
      if (ivSymmetryCodePlanes == 3)
      {
        lKept.Add(new KeyValuePair<double, int>(0, lColumns[0]));
      }
      else
      {
        for (int k = 0; k < lPlanes.Length; k++)
        {
          double lAngle = Mod360(aToFile(lPlanes[k]));
          if ((lAngle > aLow - ANGLE_EPSILON) && (lAngle < aHigh + ANGLE_EPSILON))
          {
            lKept.Add(new KeyValuePair<double, int>(lAngle, lColumns[k]));
          }
        }
        lKept.Sort(delegate(KeyValuePair<double, int> a, KeyValuePair<double, int> b) { return a.Key.CompareTo(b.Key); });
        if ((aHigh >= 360) && (lKept.Count > 1) && (lKept[0].Key < ANGLE_EPSILON))
        {
          lKept.Add(new KeyValuePair<double, int>(360, lKept[0].Value));
        }
      }
      aAngles = new double[lKept.Count];
      aColumns = new int[lKept.Count];
      for (int k = 0; k < lKept.Count; k++)
      {
        aAngles[k] = lKept[k].Key;
        aColumns[k] = lKept[k].Value;
      }
    }

    /// <summary>
    /// Range of the file angles for the plane symmetry: aHalf0 for a table symmetric to C0-C180,
    /// aHalf90 for one symmetric to C90-C270.
    /// </summary>
    private void FileRange(double aHalf0, double aHalf90, out double aLow, out double aHigh)
    {
      aLow = 0;
      aHigh = 360;
      switch (ivSymmetryCodePlanes)
      {
      case 1:
        aLow = aHalf0;
        aHigh = aHalf0 + 180;
        break;
      case 2:
        aLow = aHalf90;
        aHigh = aHalf90 + 180;
        break;
      case 5:
        aHigh = 90;
        break;
      }
    }

    private static void AppendValues(StringBuilder aText, IList<double> aValues, int aPerLine)
    {
      for (int i = 0; i < aValues.Count; i++)
      {
        aText.Append(Num(aValues[i]));
        aText.Append(((i % aPerLine == aPerLine - 1) || (i == aValues.Count - 1)) ? "\r\n" : " ");
      }
    }

    /// <summary>
    /// The intensities of stored column aColumn in cd/klm.
    /// </summary>
    private double[] ColumnPerKiloLumen(int aColumn)
    {
      double[] lValues = new double[ivNrOfConeAngles];
      for (int i = 0; i < ivNrOfConeAngles; i++)
      {
        lValues[i] = ivIntensities[i, aColumn] * PerKiloLumen;
      }
      return lValues;
    }

    private double CIEOrZero(int aIndex)
    {
      float lValue;
      return (ComputeCIECode(aIndex, out lValue) == (int)EPdtErrors.COM_ERR_OK) ? lValue : 0;
    }
    #endregion

    #region Eulumdat
    /// <summary>
    /// Eulumdat: the header lines, one value a line, the C angles of the whole circle, the gamma
    /// angles and the intensities (cd/klm) of the planes the symmetry keeps.
    /// </summary>
    private string EulumdatText()
    {
      StringBuilder lText = new StringBuilder();
      double[] lPlanes;
      int[] lColumns;
      FullCircle(out lPlanes, out lColumns);
      int lIsym = 0;
      List<int> lKept = new List<int>();
      switch (ivSymmetryCodePlanes)
      {
      case 3:
        lIsym = 1;
        lKept.Add(0);
        break;
      case 1:
        lIsym = 2;
        for (int k = 0; k < lPlanes.Length; k++)
        {
          if (lPlanes[k] < 180 + ANGLE_EPSILON) lKept.Add(k);
        }
        break;
      case 2:
        // The file holds C270 up through C0 to C90.
        lIsym = 3;
        for (int k = 0; k < lPlanes.Length; k++)
        {
          if (lPlanes[k] > 270 - ANGLE_EPSILON) lKept.Add(k);
        }
        for (int k = 0; k < lPlanes.Length; k++)
        {
          if (lPlanes[k] < 90 + ANGLE_EPSILON) lKept.Add(k);
        }
        break;
      case 5:
        lIsym = 4;
        for (int k = 0; k < lPlanes.Length; k++)
        {
          if (lPlanes[k] < 90 + ANGLE_EPSILON) lKept.Add(k);
        }
        break;
      default:
        for (int k = 0; k < lPlanes.Length; k++)
        {
          lKept.Add(k);
        }
        break;
      }
      // A rotational table lists the usual 24 planes 15 degrees apart.
      double[] lListed = lPlanes;
      if (lIsym == 1)
      {
        lListed = new double[24];
        for (int k = 0; k < 24; k++)
        {
          lListed[k] = k * 15.0;
        }
      }
      string lName = Text("HousingName");
      if (Text("OpticName").Length > 0)
      {
        lName = lName.PadRight(30) + Text("OpticName");
      }
      int lShape;
      double lLength, lWidth, lHeight, lOptLength, lOptWidth, lOptHeight;
      Dimensions("Geo", out lShape, out lLength, out lWidth, out lHeight);
      if (lShape != 3)
      {
        lWidth = 0;
      }
      Dimensions("Opt", out lShape, out lOptLength, out lOptWidth, out lOptHeight);
      if (lShape != 3)
      {
        lOptWidth = 0;
      }
      int lLamps = IsAbsolute ? -NrOfLamps : NrOfLamps;

      lText.Append(Left((Text("BrandName") + " PDT-COM stand-in").Trim(), 78) + "\r\n");
      lText.Append((lIsym == 1 ? 1 : 3) + "\r\n");
      lText.Append(lIsym + "\r\n");
      lText.Append(lListed.Length + "\r\n");
      lText.Append(Num(Step(lListed)) + "\r\n");
      lText.Append(ivNrOfConeAngles + "\r\n");
      lText.Append(Num(Step(ivConeAngles)) + "\r\n");
      lText.Append(Left(Text("MeasurementCode"), 78) + "\r\n");
      lText.Append(Left(lName, 78) + "\r\n");
      lText.Append(Left(Text("FamilyCode"), 78) + "\r\n");
      lText.Append("\r\n");
      lText.Append(Left(Text("MeasurementDate"), 78) + "\r\n");
      lText.Append(Num(lLength * 1000) + "\r\n");
      lText.Append(Num(lWidth * 1000) + "\r\n");
      lText.Append(Num(lHeight * 1000) + "\r\n");
      lText.Append(Num(lOptLength * 1000) + "\r\n");
      lText.Append(Num(lOptWidth * 1000) + "\r\n");
      for (int k = 0; k < 4; k++)
      {
        lText.Append(Num(lOptHeight * 1000) + "\r\n");
      }
      lText.Append(Num(CIEOrZero(4) * 100) + "\r\n");
      lText.Append(Num(CIEOrZero(5) * 100) + "\r\n");
      lText.Append(Num(CorrectionFactor) + "\r\n");
      lText.Append(Num(Value("TiltAtMeasurement", 0)) + "\r\n");
      lText.Append("1\r\n");
      lText.Append(lLamps + "\r\n");
      lText.Append(Left(Text("LampName"), 78) + "\r\n");
      lText.Append(Num(LampFlux * NrOfLamps) + "\r\n");
      lText.Append(Left(Text("LampColorCode"), 78) + "\r\n");
      lText.Append("\r\n");
      lText.Append(Num(Value("LuminaireWattage", 0)) + "\r\n");
      // The direct ratios for room indices 0.6 to 5 are not computed by the stand-in.
      for (int k = 0; k < 10; k++)
      {
        lText.Append("0\r\n");
      }
      AppendValues(lText, lListed, 1);
      AppendValues(lText, ivConeAngles, 1);
      foreach (int k in lKept)
      {
        AppendValues(lText, ColumnPerKiloLumen(lColumns[k]), 1);
      }
      return lText.ToString();
    }
    #endregion

    #region IES
    /// <summary>
    /// IES LM-63 of the version set by SetIESVersion, type C photometry, units metres. The
    /// horizontal angles follow the convention the pps reader reads back: for 1995 and 2002
    /// H = C - 90, for 1991 H = 450 - C.
    /// </summary>
    private string IesText()
    {
      StringBuilder lText = new StringBuilder();
      int lVersion = ivIESVersion;
      Func<double, double> lToFile;
      double lLow, lHigh;
      if (lVersion == 0)
      {
        lToFile = delegate(double c) { return 450 - c; };
      }
      else
      {
        lToFile = delegate(double c) { return c - 90; };
      }
      FileRange(90, 0, out lLow, out lHigh);
      double[] lHorizontal;
      int[] lColumns;
      FilePlanes(lToFile, lLow, lHigh, out lHorizontal, out lColumns);

      lText.Append((lVersion == 0) ? "IESNA91" : ((lVersion == 1) ? "IESNA:LM-63-1995" : "IESNA:LM-63-2002"));
      lText.Append("\r\n");
      lText.Append("[TEST] " + Left(Text("MeasurementCode"), 70) + "\r\n");
      if (lVersion == 2)
      {
        lText.Append("[TESTLAB] " + Left(Text("BrandName"), 70) + "\r\n");
        lText.Append("[ISSUEDATE] " + Left(Text("MeasurementDate"), 70) + "\r\n");
      }
      else if (lVersion == 1)
      {
        lText.Append("[DATE] " + Left(Text("MeasurementDate"), 70) + "\r\n");
      }
      lText.Append("[MANUFAC] " + Left(Text("BrandName"), 70) + "\r\n");
      lText.Append("[LUMCAT] " + Left(Text("FamilyCode"), 70) + "\r\n");
      lText.Append("[LUMINAIRE] " + Left(Text("HousingName"), 70) + "\r\n");
      lText.Append("[LAMP] " + Left(Text("LampName"), 70) + "\r\n");
      lText.Append("[BALLAST] " + Left(Text("BallastName"), 70) + "\r\n");
      lText.Append("[OTHER] " + Left(Text("LuminaireName"), 70) + "\r\n");
      lText.Append("TILT=NONE\r\n");

      // Candela of the lamps; absolute photometry keeps the table as it is with lumens -1.
      double lLumens = IsAbsolute ? -1 : LampFlux;
      double lToCandela = IsAbsolute ? 1 : ((LumenBasis > 0) ? LampFlux * NrOfLamps / LumenBasis : 1);
      int lShape;
      double lLength, lWidth, lHeight;
      Dimensions("Opt", out lShape, out lLength, out lWidth, out lHeight);
      if (lShape == 0)
      {
        Dimensions("Geo", out lShape, out lLength, out lWidth, out lHeight);
      }
      switch (lShape)
      {
      case 0:
        lLength = 0;
        lWidth = 0;
        lHeight = 0;
        break;
      case 1:
        lWidth = -lWidth;
        lLength = (lVersion == 2) ? -lLength : 0;
        lHeight = -lHeight;
        break;
      case 2:
        lWidth = -lWidth;
        lLength = (lVersion == 2) ? -lLength : 0;
        break;
      }
      lText.Append(NrOfLamps + " " + Num(lLumens) + " 1 " + ivNrOfConeAngles + " " + lHorizontal.Length
        + " 1 2 " + Num(lWidth) + " " + Num(lLength) + " " + Num(lHeight) + "\r\n");
      lText.Append(Num(CorrectionFactor) + " 1 " + Num(Value("LuminaireWattage", 0)) + "\r\n");
      AppendValues(lText, ivConeAngles, 10);
      AppendValues(lText, lHorizontal, 10);
      for (int k = 0; k < lColumns.Length; k++)
      {
        double[] lCandela = new double[ivNrOfConeAngles];
        for (int i = 0; i < ivNrOfConeAngles; i++)
        {
          lCandela[i] = ivIntensities[i, lColumns[k]] * lToCandela;
        }
        AppendValues(lText, lCandela, 10);
      }
      return lText.ToString();
    }
    #endregion

    #region TM14
    /// <summary>
    /// CIBSE TM14: eight text lines, then the numbers (dimensions in metres, intensities in
    /// cd/klm plane by plane, horizontal angle = C angle) and the luminous area for glare.
    /// </summary>
    private string Tm14Text()
    {
      StringBuilder lText = new StringBuilder();
      double lLow, lHigh;
      FileRange(0, 90, out lLow, out lHigh);
      double[] lHorizontal;
      int[] lColumns;
      FilePlanes(delegate(double c) { return c; }, lLow, lHigh, out lHorizontal, out lColumns);
      string lName = Text("HousingName");
      if (Text("OpticName").Length > 0)
      {
        lName = lName.PadRight(30) + Text("OpticName");
      }
      int lShape;
      double lLength, lWidth, lHeight;
      Dimensions("Geo", out lShape, out lLength, out lWidth, out lHeight);
      double lOptLength, lOptWidth, lOptHeight;
      Dimensions("Opt", out lShape, out lOptLength, out lOptWidth, out lOptHeight);
      double lBase = 0, lSide = 0, lEnd = 0;
      switch (lShape)
      {
      case 1:
        lBase = Math.PI * lOptWidth * lOptWidth / 4;
        lSide = lBase;
        lEnd = lBase;
        break;
      case 2:
        lBase = Math.PI * lOptWidth * lOptWidth / 4;
        lSide = lOptWidth * lOptHeight;
        lEnd = lSide;
        break;
      case 3:
        lBase = lOptLength * lOptWidth;
        lSide = lOptLength * lOptHeight;
        lEnd = lOptWidth * lOptHeight;
        break;
      }

      lText.Append(Left(("CIBSE/1 " + Text("BrandName")).Trim(), 78) + "\r\n");
      lText.Append(Left(Text("MeasurementCode"), 78) + "\r\n");
      lText.Append(Left(Text("FamilyCode"), 78) + "\r\n");
      lText.Append(Left(lName, 78) + "\r\n");
      lText.Append(Left(Text("LampName"), 78) + "\r\n");
      lText.Append(Left(Text("LampColorCode"), 78) + "\r\n");
      lText.Append(Left(Text("LuminaireName"), 78) + "\r\n");
      lText.Append(Left(Text("MeasurementDate"), 78) + "\r\n");
      lText.Append(NrOfLamps + "\r\n");
      lText.Append("1\r\n");
      lText.Append(Num(lWidth) + " " + Num(lLength) + " " + Num(lHeight) + "\r\n");
      lText.Append(Num(CorrectionFactor) + "\r\n");
      lText.Append(Num(Value("LuminaireWattage", 0)) + "\r\n");
      lText.Append("0\r\n");
      lText.Append("0\r\n");
      lText.Append(ivNrOfConeAngles + " " + lHorizontal.Length + "\r\n");
      AppendValues(lText, ivConeAngles, 10);
      AppendValues(lText, lHorizontal, 10);
      for (int k = 0; k < lColumns.Length; k++)
      {
        AppendValues(lText, ColumnPerKiloLumen(lColumns[k]), 10);
      }
      lText.Append(lShape + "\r\n");
      lText.Append(Num(lBase) + " " + Num(lSide) + " " + Num(lEnd) + "\r\n");
      return lText.ToString();
    }
    #endregion

    #region Phillum and XML
    /// <summary>
    /// The Phillum keys with their values (texts raw, numbers with a point), in file order,
    /// without the angle and intensity lists. Optional keys appear only with a valid value.
    /// </summary>
    private List<KeyValuePair<string, string>> PhillumKeys()
    {
      List<KeyValuePair<string, string>> lKeys = new List<KeyValuePair<string, string>>();
      Action<string, string> lAdd = delegate(string aKey, string aValue) { lKeys.Add(new KeyValuePair<string, string>(aKey, aValue)); };
      Action<string, string> lAddText = delegate(string aKey, string aName)
      {
        if (Text(aName).Trim().Length > 0) lAdd(aKey, Text(aName).Trim());
      };
      Action<string, string, double> lAddIfAbove = delegate(string aKey, string aName, double aMinimum)
      {
        if (Value(aName, -1) > aMinimum) lAdd(aKey, Num(Value(aName, -1)));
      };
      lAdd("FORMAT", "PHILLUM");
      lAdd("VERSION", "2.0");
      lAddText("STATUS", "MeasurementStatus");
      lAddText("MCOD", "MeasurementCode");
      lAddText("DATE", "MeasurementDate");
      lAddText("ORIG", "OriginCountry");
      lAddText("BRAND", "BrandName");
      lAddText("FAMILY", "FamilyName");
      lAddText("FAMCOD", "FamilyCode");
      lAddText("APPL", "MainApplAreaName");
      lAddText("TXTF", "FullDescription");
      string lHousing = Text("HousingName").Trim();
      if (lHousing.Length == 0)
      {
        lHousing = (Text("LuminaireName").Trim().Length > 0) ? Text("LuminaireName").Trim() : "-";
      }
      lAdd("HOUSING", lHousing);
      lAddText("OPTICS", "OpticName");
      lAddText("BLID", "BallastName");
      lAddText("LAMP", "LampName");
      lAdd("LAFLUX", Num(LampFlux));
      lAdd("NLPS", NrOfLamps.ToString(ivInvariant));
      lAddText("LAMPCOL", "LampColorCode");
      lAddIfAbove("INPW", "LuminaireWattage", 0);
      lAddIfAbove("INVO", "LuminaireVoltage", 0);
      lAdd("GEOTYPE", ((int)Value("GeometricalType", 0)).ToString(ivInvariant));
      lAdd("GEOL1", Num(Math.Max(0, Value("Geol1", 0))));
      lAdd("GEOL2", Num(Math.Max(0, Value("Geol2", 0))));
      lAdd("GEOL3", Num(Math.Max(0, Value("Geol3", 0))));
      lAdd("OPTTYPE", ((int)Value("OpticalType", 0)).ToString(ivInvariant));
      lAdd("OPTL1", Num(Math.Max(0, Value("Optl1", 0))));
      lAdd("OPTL2", Num(Math.Max(0, Value("Optl2", 0))));
      lAdd("OPTL3", Num(Math.Max(0, Value("Optl3", 0))));
      if (!IsBBeta)
      {
        string lCodes = "";
        for (int lIndex = 1; lIndex <= 5; lIndex++)
        {
          lCodes += ((lIndex > 1) ? " " : "") + ((int)Math.Round(CIEOrZero(lIndex) * 100)).ToString(ivInvariant);
        }
        lAdd("CIECODE", lCodes);
      }
      lAddIfAbove("SHL", "SpacingHeightRatioL", -1e-9);
      lAddIfAbove("SHC", "SpacingHeightRatioC", -1e-9);
      float lVba0, lVba180;
      if ((ComputeBeamAngle(0, out lVba0) == (int)EPdtErrors.COM_ERR_OK)
        && (ComputeBeamAngle(180, out lVba180) == (int)EPdtErrors.COM_ERR_OK))
      {
        lAdd("VBA", Num(lVba0) + " " + Num(lVba180));
      }
      if ((Value("KFactor", -1) >= 1) && (Value("KFactor", -1) <= 5))
      {
        lAdd("KFACTOR", ((int)Value("KFactor", -1)).ToString(ivInvariant));
      }
      lAddText("UTECLASS", "UteClassification");
      lAddIfAbove("SURF76", "Surface76", -1e-9);
      lAddIfAbove("SURF85", "Surface85", -1e-9);
      if (HasValue("BAngle"))
      {
        lAdd("BANGLE", Num(Value("BAngle", 0)));
      }
      if (HasValue("TiltAtMeasurement"))
      {
        lAdd("TLME", Num(Value("TiltAtMeasurement", 0)));
      }
      lAdd("CORR", Num(CorrectionFactor));
      lAdd("PTYP", IsBBeta ? "B" : "C");
      lAdd("LUBA", Num((LumenBasis > 0) ? LumenBasis : 1000));
      lAdd("SYMCON", (((ivSymmetryCodeCones >= 3) && (ivSymmetryCodeCones <= 5)) ? ivSymmetryCodeCones : 4).ToString(ivInvariant));
      lAdd("SYMPLANE", (((ivSymmetryCodePlanes >= 1) && (ivSymmetryCodePlanes <= 5)) ? ivSymmetryCodePlanes : 4).ToString(ivInvariant));
      lAdd("NCON", ivNrOfConeAngles.ToString(ivInvariant));
      lAdd("NPLA", ivNrOfPlaneAngles.ToString(ivInvariant));
      return lKeys;
    }

    /// <summary>
    /// Phillum: KEY=value lines; the cone and plane angles in degrees each on one line, the
    /// intensities (cd for LUBA lm) one plane a line, the first on the ITABLE line.
    /// </summary>
    private string PhillumText()
    {
      StringBuilder lText = new StringBuilder();
      foreach (KeyValuePair<string, string> lKey in PhillumKeys())
      {
        string lValue = lKey.Value;
        if (lKey.Key == "TXTF")
        {
          lValue = "\"" + lValue.Replace("\"", "'") + "\"";
        }
        else
        {
          lValue = Left(lValue, lValue.Length);
        }
        lText.Append(lKey.Key + "=" + lValue + "\r\n");
      }
      lText.Append("CONA=" + String.Join(" ", Array.ConvertAll(ivConeAngles, Num)) + "\r\n");
      lText.Append("PLANA=" + String.Join(" ", Array.ConvertAll(ivPlaneAngles, Num)) + "\r\n");
      for (int j = 0; j < ivNrOfPlaneAngles; j++)
      {
        string[] lValues = new string[ivNrOfConeAngles];
        for (int i = 0; i < ivNrOfConeAngles; i++)
        {
          lValues[i] = Num(ivIntensities[i, j]);
        }
        lText.Append(((j == 0) ? "ITABLE=" : "") + String.Join(" ", lValues) + "\r\n");
      }
      return lText.ToString();
    }

    /// <summary>
    /// A StringWriter that declares UTF-8, the encoding the receivers write the text in.
    /// </summary>
    private class CUtf8StringWriter : StringWriter
    {
      public override Encoding Encoding
      {
        get { return new UTF8Encoding(false); }
      }
    }

    /// <summary>
    /// Drops the characters XML cannot hold.
    /// </summary>
    private static string XmlClean(string aText)
    {
      StringBuilder lText = new StringBuilder();
      foreach (char lChar in aText ?? "")
      {
        if (XmlConvert.IsXmlChar(lChar))
        {
          lText.Append(lChar);
        }
      }
      return lText.ToString();
    }

    /// <summary>
    /// XPHL and ROLF: an XML document under aRoot with the Phillum keys as elements, the angle
    /// lists, the intensities one PLANE element a plane, the values Phillum has no key for, the
    /// colour temperatures, the picture (base64 JPEG) and, for ROLF, the 3D model path.
    /// </summary>
    private string XmlText(string aRoot)
    {
      CUtf8StringWriter lString = new CUtf8StringWriter();
      XmlWriterSettings lSettings = new XmlWriterSettings();
      lSettings.Indent = true;
      using (XmlWriter lXml = XmlWriter.Create(lString, lSettings))
      {
        lXml.WriteStartDocument();
        lXml.WriteStartElement(aRoot);
        foreach (KeyValuePair<string, string> lKey in PhillumKeys())
        {
          if (lKey.Key == "FORMAT")
          {
            lXml.WriteElementString("FORMAT", aRoot);
          }
          else
          {
            lXml.WriteElementString(lKey.Key, XmlClean(lKey.Value));
          }
        }
        lXml.WriteElementString("CONA", String.Join(" ", Array.ConvertAll(ivConeAngles, Num)));
        lXml.WriteElementString("PLANA", String.Join(" ", Array.ConvertAll(ivPlaneAngles, Num)));
        lXml.WriteStartElement("ITABLE");
        for (int j = 0; j < ivNrOfPlaneAngles; j++)
        {
          string[] lValues = new string[ivNrOfConeAngles];
          for (int i = 0; i < ivNrOfConeAngles; i++)
          {
            lValues[i] = Num(ivIntensities[i, j]);
          }
          lXml.WriteStartElement("PLANE");
          lXml.WriteAttributeString("C", Num(ivPlaneAngles[j]));
          lXml.WriteString(String.Join(" ", lValues));
          lXml.WriteEndElement();
        }
        lXml.WriteEndElement();
        string[] lOtherTexts = { "LuminaireName", "BrandCode", "BallastCode", "LuminaireCategoryName",
          "LuminaireCategoryCode", "MarketGroup", "TemplateCode" };
        foreach (string lName in lOtherTexts)
        {
          lXml.WriteElementString(lName.ToUpperInvariant(), XmlClean(Text(lName)));
        }
        if (HasValue("PhotometricProductID"))
        {
          lXml.WriteElementString("PHOTOMETRICPRODUCTID", Num(Value("PhotometricProductID", 0)));
        }
        if (HasValue("RecessedDepth"))
        {
          lXml.WriteElementString("RECESSEDDEPTH", Num(Value("RecessedDepth", 0)));
        }
        lXml.WriteStartElement("COLOURTEMPERATURES");
        foreach (double[] lColour in ivColourTemperatures)
        {
          lXml.WriteStartElement("COLOURTEMPERATURE");
          lXml.WriteAttributeString("K", Num(lColour[0]));
          lXml.WriteAttributeString("CORRPOWER", Num(lColour[1]));
          lXml.WriteAttributeString("CORRPHI", Num(lColour[2]));
          lXml.WriteEndElement();
        }
        lXml.WriteEndElement();
        if (ivPicture != null)
        {
          lXml.WriteStartElement("PICTURE");
          lXml.WriteAttributeString("FORMAT", "JPEG");
          lXml.WriteString(Convert.ToBase64String(ivPicture));
          lXml.WriteEndElement();
        }
        if (aRoot == "ROLF")
        {
          lXml.WriteElementString("MODEL3D", XmlClean(Text("ModelM3DPath")));
        }
        lXml.WriteEndElement();
        lXml.WriteEndDocument();
      }
      return lString.ToString();
    }
    #endregion
  }
}
