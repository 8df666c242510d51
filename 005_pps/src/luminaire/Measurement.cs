namespace luminaire
{
  /// <summary>
  /// Measurement of the light distribution.
  /// </summary>
  public interface IMeasurement
  {
    string Code { get; set; }
    string Date { get; set; }
    ELumStatus Status { get; set; }
    EMeasurementSystem System { get; set; }
    double TiltAtMeasurement { get; set; }
    double BAngle { get; set; }
    double LumenBasis { get; set; }
    int SymmetryCodeCones { get; set; }
    int SymmetryCodePlanes { get; set; }
    void Copy(IMeasurement aMeasurement);
  }

  /// <summary>
  /// Measurement of the light distribution. Angles are in radians (tilt and B angle 0 when not
  /// given); an unset lumen basis and unset symmetry codes are -1; the system starts unknown.
  /// </summary>
  public class CMeasurement : IMeasurement
  {
    private string ivCode = "";
    private string ivDate = "";
    private ELumStatus ivStatus = ELumStatus.LUMSTAT_UNKNOWN;
    private EMeasurementSystem ivSystem = EMeasurementSystem.UNKNOWN;
    private double ivTiltAtMeasurement = 0;
    private double ivBAngle = 0;
    private double ivLumenBasis = -1;
    private int ivSymmetryCodeCones = -1;
    private int ivSymmetryCodePlanes = -1;

    /// <summary>
    /// Copies every value of aMeasurement.
    /// </summary>
    public void Copy(IMeasurement aMeasurement)
    {
      Code = aMeasurement.Code;
      Date = aMeasurement.Date;
      Status = aMeasurement.Status;
      System = aMeasurement.System;
      TiltAtMeasurement = aMeasurement.TiltAtMeasurement;
      BAngle = aMeasurement.BAngle;
      LumenBasis = aMeasurement.LumenBasis;
      SymmetryCodeCones = aMeasurement.SymmetryCodeCones;
      SymmetryCodePlanes = aMeasurement.SymmetryCodePlanes;
    }

    #region Properties
    public string Code { get { return ivCode; } set { ivCode = value; } }
    public string Date { get { return ivDate; } set { ivDate = value; } }
    public ELumStatus Status { get { return ivStatus; } set { ivStatus = value; } }
    public EMeasurementSystem System { get { return ivSystem; } set { ivSystem = value; } }
    /// <summary>Tilt at measurement in radians.</summary>
    public double TiltAtMeasurement { get { return ivTiltAtMeasurement; } set { ivTiltAtMeasurement = value; } }
    /// <summary>B angle in radians.</summary>
    public double BAngle { get { return ivBAngle; } set { ivBAngle = value; } }
    /// <summary>Flux in lm the intensities relate to (e.g. 1000).</summary>
    public double LumenBasis { get { return ivLumenBasis; } set { ivLumenBasis = value; } }
    public int SymmetryCodeCones { get { return ivSymmetryCodeCones; } set { ivSymmetryCodeCones = value; } }
    public int SymmetryCodePlanes { get { return ivSymmetryCodePlanes; } set { ivSymmetryCodePlanes = value; } }
    #endregion
  }
}
