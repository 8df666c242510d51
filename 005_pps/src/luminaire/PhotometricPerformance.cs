namespace luminaire
{
  /// <summary>
  /// The five CIE flux codes N1..N5 (index 0..4). A code below 0 (-1 by default) is not defined;
  /// N5 is the total light output ratio.
  /// </summary>
  public class CCIECode
  {
    private const int NR_OF_CODES = 5;
    private double[] ivCodes;

    public CCIECode()
    {
      ivCodes = new double[NR_OF_CODES];
      for (int i = 0; i < NR_OF_CODES; i++)
      {
        ivCodes[i] = -1;
      }
    }

    public double this[int i]
    {
      get { return ivCodes[i]; }
      set { ivCodes[i] = value; }
    }

    /// <summary>
    /// True only when all five codes are defined (none below 0).
    /// </summary>
    public bool Defined()
    {
      bool lDefined = true;
      for (int i = 0; i < NR_OF_CODES; i++)
      {
        if (ivCodes[i] < 0)
        {
          lDefined = false;
        }
      }
      return lDefined;
    }

    /// <summary>
    /// Total light output ratio (CIE code N5).
    /// </summary>
    public double TLor
    {
      get { return ivCodes[4]; }
    }

    /// <summary>
    /// Copies the five codes of aCIECode.
    /// </summary>
    public void Copy(CCIECode aCIECode)
    {
      for (int i = 0; i < NR_OF_CODES; i++)
      {
        ivCodes[i] = aCIECode[i];
      }
    }
  }

  /// <summary>
  /// Values PDT-COM computes from the light distribution.
  /// </summary>
  public interface IPhotometricPerformance
  {
    double SpacingHeightRatioLength { get; set; }
    double SpacingHeightRatioCross { get; set; }
    double VisualBeamAngle0 { get; set; }
    double VisualBeamAngle180 { get; set; }
    int KFactor { get; set; }
    string UTEClassification { get; set; }
    CCIECode CIECode { get; }
    void Copy(IPhotometricPerformance aPhotometricPerformance);
  }

  /// <summary>
  /// Values PDT-COM computes from the light distribution; all -1 ("") until computed or loaded.
  /// Beam angles are in radians.
  /// </summary>
  public class CPhotometricPerformance : IPhotometricPerformance
  {
    private double ivSpacingHeightRatioLength = -1;
    private double ivSpacingHeightRatioCross = -1;
    private double ivVisualBeamAngle0 = -1;
    private double ivVisualBeamAngle180 = -1;
    private int ivKFactor = -1;
    private string ivUTEClassification = "";
    private CCIECode ivCIECode = new CCIECode();

    /// <summary>
    /// Copies every value of aPhotometricPerformance, the CIE codes into this object's own codes.
    /// </summary>
    public void Copy(IPhotometricPerformance aPhotometricPerformance)
    {
      SpacingHeightRatioLength = aPhotometricPerformance.SpacingHeightRatioLength;
      SpacingHeightRatioCross = aPhotometricPerformance.SpacingHeightRatioCross;
      VisualBeamAngle0 = aPhotometricPerformance.VisualBeamAngle0;
      VisualBeamAngle180 = aPhotometricPerformance.VisualBeamAngle180;
      KFactor = aPhotometricPerformance.KFactor;
      UTEClassification = aPhotometricPerformance.UTEClassification;
      ivCIECode.Copy(aPhotometricPerformance.CIECode);
    }

    #region Properties
    public double SpacingHeightRatioLength { get { return ivSpacingHeightRatioLength; } set { ivSpacingHeightRatioLength = value; } }
    public double SpacingHeightRatioCross { get { return ivSpacingHeightRatioCross; } set { ivSpacingHeightRatioCross = value; } }
    public double VisualBeamAngle0 { get { return ivVisualBeamAngle0; } set { ivVisualBeamAngle0 = value; } }
    public double VisualBeamAngle180 { get { return ivVisualBeamAngle180; } set { ivVisualBeamAngle180 = value; } }
    public int KFactor { get { return ivKFactor; } set { ivKFactor = value; } }
    public string UTEClassification { get { return ivUTEClassification; } set { ivUTEClassification = value; } }
    public CCIECode CIECode { get { return ivCIECode; } }
    #endregion
  }
}
