namespace luminaire
{
  /// <summary>
  /// Shape of a housing or an optic, as sent to PDT-COM (SetGeometricalType, SetOpticalType) and
  /// stored in the database as an int: 0 point/no shape, 1 sphere (diameter), 2 cylinder (height
  /// and diameter), 3 rectangle/cuboid (length, width and height). The readers of the different
  /// file formats spell the same four values in their own way; those spellings are aliases.
  /// </summary>
  public enum ELumShape
  {
    /// <summary>No shape: a point luminaire without dimensions (also the "not defined" value).</summary>
    POINT = 0,
    UNDEFINED = POINT,
    LS_NOTDEFINED = POINT,
    Invalid = POINT,
    eLSUnknown = POINT,
    emPointLuminaire = POINT,
    ENONE = POINT,
    IS_POINT = POINT,
    lum_shape_arbitrary = POINT,

    /// <summary>Sphere or round shape: only the diameter is used.</summary>
    SPHERE = 1,
    LS_ROUND = SPHERE,
    Sphere = SPHERE,
    emRoundLum = SPHERE,
    ECYLINDER = SPHERE,
    IS_ROUND = SPHERE,

    /// <summary>Cylinder: height and diameter are used.</summary>
    CYLINDER = 2,
    LS_OVAL = CYLINDER,
    CylinderShort = CYLINDER,
    eLSCylinder = CYLINDER,
    emCylindricalLum = CYLINDER,
    ECONE = CYLINDER,
    IS_LINEAR = CYLINDER,

    /// <summary>Rectangle or cuboid: length, width and height are used.</summary>
    RECTANGLE = 3,
    CUBOID = RECTANGLE,
    Cuboid = RECTANGLE,
    LS_RECTANGULAR = RECTANGLE,
    eLSRectangular = RECTANGLE,
    emRectangularLum = RECTANGLE
  }

  /// <summary>
  /// Release status of a measurement or a photometric product, given by its first letter
  /// (see CLuminaire.CreateLumStatus).
  /// </summary>
  public enum ELumStatus
  {
    LUMSTAT_UNKNOWN = 0,
    LUMSTAT_COMPETITIVE,
    LUMSTAT_DEVELOPMENT,
    LUMSTAT_FADE_OUT,
    LUMSTAT_PRELIMINARY,
    LUMSTAT_QUALITY_CONTROL,
    LUMSTAT_RELEASED,
    LUMSTAT_SPECIAL,
    LUMSTAT_TEMPORARY
  }

  /// <summary>
  /// Measurement system of the light distribution. The default 0 is "not known": CLuminaire.IsValid
  /// rejects anything but C-gamma and B-beta.
  /// </summary>
  public enum EMeasurementSystem
  {
    /// <summary>Not (yet) known.</summary>
    UNKNOWN = 0,

    /// <summary>C-gamma (type C).</summary>
    C_GAMMA = 1,
    MS_CGAMMA = C_GAMMA,
    TypeC = C_GAMMA,
    emTypeCSystem = C_GAMMA,
    pdtmsTypeC = C_GAMMA,
    A = C_GAMMA,

    /// <summary>B-beta (type B).</summary>
    B_BETA = 2,
    B_BETHA = B_BETA,
    MS_BBETA = B_BETA,
    TypeB = B_BETA,
    emTypeBSystem = B_BETA,
    pdtmsTypeB = B_BETA,
    B = B_BETA
  }

  /// <summary>
  /// Result of CLuminaire.IsValid(): the first field that failed, one value per check of
  /// IsValid(out int) in the same order, mapped onto the texts of CPPS.GetInvalidFieldErrorString.
  /// LuminairePower and Length stand in one case with LuminaireFlux and Width there, so they need
  /// values of their own.
  /// </summary>
  public enum EInvalidField
  {
    /// <summary>Valid luminaire.</summary>
    None = 0,
    OK = None,
    ipValid = None,
    /// <summary>Lamp flux not positive ("Lamp Flux").</summary>
    Name = 1,
    ipInvalidLuminous = Name,
    /// <summary>Number of lamps below 1 ("Number Of Lamps").</summary>
    Code = 2,
    /// <summary>"Measurement System".</summary>
    NumberOfLamps = 3,
    /// <summary>"Lumen Basis".</summary>
    LampFlux = 4,
    /// <summary>"Symmetry Code Cones".</summary>
    LampPower = 5,
    /// <summary>"Symmetry Code Planes".</summary>
    LampType = 6,
    /// <summary>"Plane Angles".</summary>
    LuminaireFlux = 7,
    /// <summary>"Cone Angles".</summary>
    Width = 8,
    /// <summary>"Intensity Values".</summary>
    Height = 9,
    /// <summary>"B Angle".</summary>
    Diameter = 10,
    /// <summary>"Correction Factor".</summary>
    Colour = 11,
    /// <summary>"Security Level".</summary>
    Lor = 12,
    /// <summary>"Tilt At Measurement".</summary>
    Photometry = 13,
    /// <summary>Same text as LuminaireFlux.</summary>
    LuminairePower = 14,
    /// <summary>Same text as Width.</summary>
    Length = 15
  }

  /// <summary>
  /// Result of CLuminaire.IsValid(out int).
  /// </summary>
  public enum ELuminaireDataValid
  {
    Valid = 0,
    InputRequired,
    NotValid
  }

  /// <summary>
  /// Where the luminaire data came from; sent as int in the SOURCE element of the XPHL.
  /// </summary>
  public enum ESourceType
  {
    eFile = 0,
    GEN_SRC_EXTERNAL_DATABASE = 1
  }

  /// <summary>
  /// IES file version for the export, sent to PDT-COM as int (SetIESVersion).
  /// </summary>
  public enum EIESVersion
  {
    IES91 = 0,
    IES95 = 1,
    IES2002 = 2
  }

  /// <summary>
  /// Target of a using alias (pps.ConvertBytes2Bitmap); holds nothing.
  /// </summary>
  public static class MasterLayerLuminaire
  {
  }

  /// <summary>
  /// Target of a using alias (pps.ConvertBytes2Bitmap); holds nothing.
  /// </summary>
  public static class MasterLayerArchives
  {
  }
}
