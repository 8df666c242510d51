namespace luminaire
{
  /// <summary>
  /// Name, origin and PDT-COM registration of a luminaire.
  /// </summary>
  public interface IGeneralInfo
  {
    string ReferenceName { get; set; }
    string ShortDescription { get; set; }
    int PdtLumId { get; set; }
    ESourceType SourceType { get; set; }
    string SourcePath { get; set; }
    bool SendModel3D { get; set; }
    bool Overruled { get; set; }
    void Copy(IGeneralInfo aGeneralInfo);
  }

  /// <summary>
  /// Name, origin and PDT-COM registration of a luminaire. PdtLumId is -1 while the luminaire is
  /// not registered in PDT-COM.
  /// </summary>
  public class CGeneralInfo : IGeneralInfo
  {
    private string ivReferenceName = "";
    private string ivShortDescription = "";
    private int ivPdtLumId = -1;
    private ESourceType ivSourceType = ESourceType.eFile;
    private string ivSourcePath = "";
    private bool ivSendModel3D = false;
    private bool ivOverruled = false;

    /// <summary>
    /// Copies every value of aGeneralInfo except PdtLumId: the registration in PDT-COM belongs to
    /// the object that made it.
    /// </summary>
    public void Copy(IGeneralInfo aGeneralInfo)
    {
      ReferenceName = aGeneralInfo.ReferenceName;
      ShortDescription = aGeneralInfo.ShortDescription;
      SourceType = aGeneralInfo.SourceType;
      SourcePath = aGeneralInfo.SourcePath;
      SendModel3D = aGeneralInfo.SendModel3D;
      Overruled = aGeneralInfo.Overruled;
    }

    #region Properties
    public string ReferenceName { get { return ivReferenceName; } set { ivReferenceName = value; } }
    public string ShortDescription { get { return ivShortDescription; } set { ivShortDescription = value; } }
    /// <summary>Id of the luminaire in PDT-COM; -1 when not registered.</summary>
    public int PdtLumId { get { return ivPdtLumId; } set { ivPdtLumId = value; } }
    public ESourceType SourceType { get { return ivSourceType; } set { ivSourceType = value; } }
    /// <summary>File the luminaire was read from; "" for other sources.</summary>
    public string SourcePath { get { return ivSourcePath; } set { ivSourcePath = value; } }
    public bool SendModel3D { get { return ivSendModel3D; } set { ivSendModel3D = value; } }
    public bool Overruled { get { return ivOverruled; } set { ivOverruled = value; } }
    #endregion
  }
}
