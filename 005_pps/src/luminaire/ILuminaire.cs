namespace luminaire
{
  /// <summary>
  /// All data of one luminaire, split into its parts. Implemented by CLuminaire, which also talks
  /// to PDT-COM.
  /// </summary>
  public interface ILuminaire
  {
    ICommercialInfo CommercialInfo { get; }
    IHousing Housing { get; }
    IHousingOptic HousingOptic { get; }
    IPhotometricProduct PhotometricProduct { get; }
    IMeasurement Measurement { get; }
    IIntensityTable IntensityTable { get; }
    IPhotometricPerformance PhotometricPerformance { get; }
    ILamp Lamp { get; }
    IGeneralInfo GeneralInfo { get; }

    /// <summary>
    /// Copies every part of aLuminaire into this luminaire (deep copy).
    /// </summary>
    void Copy(ILuminaire aLuminaire);

    /// <summary>
    /// Registers the luminaire in PDT-COM; returns a PDT error code, 0 on success.
    /// </summary>
    int SendLuminaireToPdtCom(bool aSetPicture);

    /// <summary>
    /// Removes the luminaire from PDT-COM; returns a PDT error code, 0 on success.
    /// </summary>
    int RemoveLuminaireFromPdtCom();

    /// <summary>
    /// Lets PDT-COM compute the light output ratios and related values and reads them back.
    /// </summary>
    int FillLORsPdtCom();
  }
}
