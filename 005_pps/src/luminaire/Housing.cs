using System.Drawing;

namespace luminaire
{
  /// <summary>
  /// Geometrical shape of a housing or an optic. Dimensions are in metres; which of them are used
  /// depends on LumShape (sphere: diameter; cylinder: height and diameter; rectangle: length,
  /// width and height). A new shape is UNDEFINED with all dimensions 0.
  /// </summary>
  public class CShape
  {
    private ELumShape ivLumShape = ELumShape.UNDEFINED;
    private double ivLength = 0;
    private double ivWidth = 0;
    private double ivHeight = 0;
    private double ivDiameter = 0;

    /// <summary>
    /// Copies the shape type and the four dimensions of aShape.
    /// </summary>
    public void Copy(CShape aShape)
    {
      LumShape = aShape.LumShape;
      Length = aShape.Length;
      Width = aShape.Width;
      Height = aShape.Height;
      Diameter = aShape.Diameter;
    }

    #region Properties
    public ELumShape LumShape { get { return ivLumShape; } set { ivLumShape = value; } }
    public double Length { get { return ivLength; } set { ivLength = value; } }
    public double Width { get { return ivWidth; } set { ivWidth = value; } }
    public double Height { get { return ivHeight; } set { ivHeight = value; } }
    public double Diameter { get { return ivDiameter; } set { ivDiameter = value; } }
    #endregion
  }

  /// <summary>
  /// Housing of a luminaire.
  /// </summary>
  public interface IHousing
  {
    string Name { get; set; }
    CShape GeometricalShape { get; set; }
    double RecessedDepth { get; set; }
    string PFC { get; set; }
    void Copy(IHousing aHousing);
  }

  /// <summary>
  /// Housing of a luminaire. The shape is never null after construction; an unset recessed depth
  /// is -1.
  /// </summary>
  public class CHousing : IHousing
  {
    private string ivName = "";
    private CShape ivGeometricalShape = new CShape();
    private double ivRecessedDepth = -1;
    private string ivPFC = "";

    /// <summary>
    /// Copies every value of aHousing; the shape is copied into a new shape of its own.
    /// </summary>
    public void Copy(IHousing aHousing)
    {
      Name = aHousing.Name;
      ivGeometricalShape = new CShape();
      ivGeometricalShape.Copy(aHousing.GeometricalShape);
      RecessedDepth = aHousing.RecessedDepth;
      PFC = aHousing.PFC;
    }

    #region Properties
    public string Name { get { return ivName; } set { ivName = value; } }
    public CShape GeometricalShape { get { return ivGeometricalShape; } set { ivGeometricalShape = value; } }
    public double RecessedDepth { get { return ivRecessedDepth; } set { ivRecessedDepth = value; } }
    public string PFC { get { return ivPFC; } set { ivPFC = value; } }
    #endregion
  }

  /// <summary>
  /// Optic (reflector, diffuser) of a luminaire.
  /// </summary>
  public interface IHousingOptic
  {
    string Name { get; set; }
    CShape OpticalShape { get; set; }
    double Surface76 { get; set; }
    double Surface85 { get; set; }
    string PictureCode { get; set; }
    string Model3DCode { get; set; }
    Bitmap Picture { get; set; }
    void Copy(IHousingOptic aHousingOptic);
  }

  /// <summary>
  /// Optic of a luminaire. The shape is never null after construction; unset surfaces are -1, the
  /// picture is null until one is loaded.
  /// </summary>
  public class CHousingOptic : IHousingOptic
  {
    private string ivName = "";
    private CShape ivOpticalShape = new CShape();
    private double ivSurface76 = -1;
    private double ivSurface85 = -1;
    private string ivPictureCode = "";
    private string ivModel3DCode = "";
    private Bitmap ivPicture = null;

    /// <summary>
    /// Copies every value of aHousingOptic; the shape is copied into a new shape of its own, the
    /// picture is shared.
    /// </summary>
    public void Copy(IHousingOptic aHousingOptic)
    {
      Name = aHousingOptic.Name;
      ivOpticalShape = new CShape();
      ivOpticalShape.Copy(aHousingOptic.OpticalShape);
      Surface76 = aHousingOptic.Surface76;
      Surface85 = aHousingOptic.Surface85;
      PictureCode = aHousingOptic.PictureCode;
      Model3DCode = aHousingOptic.Model3DCode;
      Picture = aHousingOptic.Picture;
    }

    #region Properties
    public string Name { get { return ivName; } set { ivName = value; } }
    public CShape OpticalShape { get { return ivOpticalShape; } set { ivOpticalShape = value; } }
    public double Surface76 { get { return ivSurface76; } set { ivSurface76 = value; } }
    public double Surface85 { get { return ivSurface85; } set { ivSurface85 = value; } }
    public string PictureCode { get { return ivPictureCode; } set { ivPictureCode = value; } }
    /// <summary>Name of the 3D model file (without extension).</summary>
    public string Model3DCode { get { return ivModel3DCode; } set { ivModel3DCode = value; } }
    public Bitmap Picture { get { return ivPicture; } set { ivPicture = value; } }
    #endregion
  }
}
