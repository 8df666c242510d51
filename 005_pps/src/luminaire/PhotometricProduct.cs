namespace luminaire
{
  /// <summary>
  /// Photometric product: lamps, gear, flux and power of one luminaire variant.
  /// </summary>
  public interface IPhotometricProduct
  {
    int ID { get; set; }
    string Name { get; set; }
    int NrOfLamps { get; set; }
    double Flux { get; set; }
    double CorrectionFactor { get; set; }
    double PowerConsumption { get; set; }
    double Voltage { get; set; }
    string GearCode { get; set; }
    string GearName { get; set; }
    ELumStatus ReleaseStatus { get; set; }
    bool PowerConsumptionDefined();
    void Copy(IPhotometricProduct aPhotometricProduct);
  }

  /// <summary>
  /// Photometric product. Unset numbers are -1 (CLuminaire sends only positive values to
  /// PDT-COM); the ID is 0 until one is given (file luminaires count from 1).
  /// </summary>
  public class CPhotometricProduct : IPhotometricProduct
  {
    private int ivID = 0;
    private string ivName = "";
    private int ivNrOfLamps = -1;
    private double ivFlux = -1;
    private double ivCorrectionFactor = -1;
    private double ivPowerConsumption = -1;
    private double ivVoltage = -1;
    private string ivGearCode = "";
    private string ivGearName = "";
    private ELumStatus ivReleaseStatus = ELumStatus.LUMSTAT_UNKNOWN;

    /// <summary>
    /// True when a power consumption is set (greater than 0).
    /// </summary>
    public bool PowerConsumptionDefined()
    {
      return (ivPowerConsumption > 0);
    }

    /// <summary>
    /// Copies every value of aPhotometricProduct.
    /// </summary>
    public void Copy(IPhotometricProduct aPhotometricProduct)
    {
      ID = aPhotometricProduct.ID;
      Name = aPhotometricProduct.Name;
      NrOfLamps = aPhotometricProduct.NrOfLamps;
      Flux = aPhotometricProduct.Flux;
      CorrectionFactor = aPhotometricProduct.CorrectionFactor;
      PowerConsumption = aPhotometricProduct.PowerConsumption;
      Voltage = aPhotometricProduct.Voltage;
      GearCode = aPhotometricProduct.GearCode;
      GearName = aPhotometricProduct.GearName;
      ReleaseStatus = aPhotometricProduct.ReleaseStatus;
    }

    #region Properties
    public int ID { get { return ivID; } set { ivID = value; } }
    /// <summary>Product name from the database; "" when none.</summary>
    public string Name { get { return ivName; } set { ivName = value; } }
    public int NrOfLamps { get { return ivNrOfLamps; } set { ivNrOfLamps = value; } }
    /// <summary>Flux of one lamp in lm.</summary>
    public double Flux { get { return ivFlux; } set { ivFlux = value; } }
    public double CorrectionFactor { get { return ivCorrectionFactor; } set { ivCorrectionFactor = value; } }
    /// <summary>Luminaire wattage in W.</summary>
    public double PowerConsumption { get { return ivPowerConsumption; } set { ivPowerConsumption = value; } }
    public double Voltage { get { return ivVoltage; } set { ivVoltage = value; } }
    public string GearCode { get { return ivGearCode; } set { ivGearCode = value; } }
    public string GearName { get { return ivGearName; } set { ivGearName = value; } }
    public ELumStatus ReleaseStatus { get { return ivReleaseStatus; } set { ivReleaseStatus = value; } }
    #endregion
  }
}
