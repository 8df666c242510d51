/*
 * Holds the data of one luminaire, split into nine part objects, and moves it between an OleDb
 * database row, these in-memory parts and the PDT-COM component reached through
 * CPPS.PdtComInstance. LuminaireFromDatabase fills the parts from one reader row by column
 * position, turns degree values into radians and parses space-separated angle and intensity
 * strings. SendLuminaireToPdtCom registers the luminaire in PDT-COM and pushes its fields through
 * a chain of setters that stops at the first error. GeneralInfo.PdtLumId holds the PDT-COM id; a
 * negative value means not registered, and a successful removal sets it back to -1.
 * FillLORsPdtCom, CreateLuminaireFileString, GetLuminaireDiagram and the rotation methods register
 * the luminaire when needed, query or change it in PDT-COM, then remove it again on success, while
 * the remaining helpers validate or tidy the angle and intensity tables.
 */
namespace luminaire
{
    using System;
    using System.Data.OleDb;    // database connection
    using System.Globalization; // culture info
    using System.IO;            // memory
    using System.Drawing;       // Bitmap
    using System.Drawing.Imaging;
    using PDT_COMLib;
    using pps;

// CLuminaire:
// - included Interface: ILuminaire
// - contains all luminaire data of one PPS file
// - also contains all luminaire data of one PDTCom interface

public class CLuminaire : ILuminaire
{
    //--definitions-----------------------------------------------------------

    public const int MEASUREMENT_CODE_LENGTH = 10;
    public const int BRAND_NAME_LENGTH = 20;
    public const int HOUSING_NAME_LENGTH = 30;
    public const int LAMP_NAME_LENGTH = 30;
    public const int LAMP_TYPE_LENGTH = 16;
    public const int BALLAST_NAME_LENGTH = 35;
    public const int SHORT_DESCRIPTION_LENGTH = 80;
    public const int OPTIC_NAME_LENGTH = 30;
    public const int LAMP_COLOR_CODE_LENGTH = 12;
    public const int REFERENCE_NAME_LENGTH = 60;

    // machine epsilon of a float value
    private const double FLOAT_EPSILON = 1.1920928955078125e-07;

    //--members---------------------------------------------------------------

    // members
    private ICommercialInfo ivCommercialInfo;
    /// <summary>
    /// Each part field is assigned once, in the parameterless constructor, and no other line of
    /// this class reassigns it, so Copy and every property getter work on those same instances.
    /// </summary>
    private IHousing ivHousing;
    private IHousingOptic ivHousingOptic;
    private IPhotometricProduct ivPhotometricProduct;
    private IMeasurement ivMeasurement;
    private IIntensityTable ivIntensityTable;
    private IPhotometricPerformance ivPhotometricPerformance;
    private ILamp ivLamp;
    private IGeneralInfo ivGeneralInfo;

    //--construction----------------------------------------------------------

    public CLuminaire()
    {
        // Creating every part here means the property getters never return null for a freshly
        // built luminaire, and LuminaireFromDatabase can write straight into nested members such
        // as Housing.GeometricalShape.
        ivCommercialInfo = new CCommercialInfo();
        ivHousing = new CHousing();
        ivHousingOptic = new CHousingOptic();
        ivPhotometricProduct = new CPhotometricProduct();
        ivMeasurement = new CMeasurement();
        ivIntensityTable = new CIntensityTable();
        ivPhotometricPerformance = new CPhotometricPerformance();
        ivLamp = new CLamp();
        ivGeneralInfo = new CGeneralInfo();
    }

    /// <summary>
    /// Creates an empty luminaire. The PDT-COM calls go through CPPS.PdtComInstance, which is the
    /// instance every caller passes here (or null where PDT-COM is not needed).
    /// </summary>
    public CLuminaire(object aPdtComInstance) : this()
    {
    }

    //--public methods--------------------------------------------------------

    //--public--Copy----------------------------------------------------------
    public void Copy(ILuminaire aLuminaire) 
    {
      // Each part copies from the matching part of aLuminaire through its own Copy, so this
      // luminaire keeps its own part objects instead of sharing references with the source, and
      // references a caller got from the properties beforehand stay attached to this luminaire.
      ivCommercialInfo.Copy(aLuminaire.CommercialInfo);
      ivHousing.Copy(aLuminaire.Housing);
      ivHousingOptic.Copy(aLuminaire.HousingOptic);
      ivPhotometricProduct.Copy(aLuminaire.PhotometricProduct);
      ivMeasurement.Copy(aLuminaire.Measurement);
      ivIntensityTable.Copy(aLuminaire.IntensityTable);
      ivPhotometricPerformance.Copy(aLuminaire.PhotometricPerformance);
      ivLamp.Copy(aLuminaire.Lamp);
      ivGeneralInfo.Copy(aLuminaire.GeneralInfo);
    }

    //--public--data access methods-------------------------------------------

    public ICommercialInfo CommercialInfo
    {
        // The getters hand out the live part objects, so a caller that sets a property on the
        // returned object changes this luminaire directly; there are no setters for the parts
        // themselves.
        get { return ivCommercialInfo; }
    }

    public IHousing Housing
    {
        get { return ivHousing; }
    }

    public IHousingOptic HousingOptic
    {
        get { return ivHousingOptic; }
    }

    public IPhotometricProduct PhotometricProduct
    {
        get { return ivPhotometricProduct; }
    }

    public IMeasurement Measurement
    {
        get { return ivMeasurement; }
    }

    public IIntensityTable IntensityTable
    {
        get { return ivIntensityTable; }
    }

    public IPhotometricPerformance PhotometricPerformance
    {
        get { return ivPhotometricPerformance; }
    }

    public ILamp Lamp
    {
        get { return ivLamp; }
    }

    public IGeneralInfo GeneralInfo
    {
        get { return ivGeneralInfo; }
    }

    //--public--Set-------------------------------------------------------------
    public void LuminaireFromDatabase(OleDbDataReader aReader, CDbQuery.EDBVersions aVersion) 
    {
        // Columns are read purely by position, 0 to 59, so the query that produced aReader must
        // return them in exactly this order; aVersion is not read here. Columns read with
        // GetString or GetInt32 and no IsDBNull check throw when the database value is NULL, while
        // the guarded columns fall back to "", 0, 1 or -1 as shown.
        CommercialInfo.BrandCode           = aReader.GetString(0);
        CommercialInfo.BrandName           = aReader.GetString(1);
        CommercialInfo.CatalogFamilyCode   = aReader.GetString(2);
        CommercialInfo.CatalogFamilyName   = aReader.GetString(3);
        CommercialInfo.ProductCategoryCode = aReader.GetString(4);
        CommercialInfo.ProductSubCategoryCode = aReader.GetString(5);
        CommercialInfo.CatalogGroupCode    = aReader.GetString(6);
        // Template code and security level are optional in the row: NULL gives an empty template
        // code and security level 0, which still passes the SecurityLevel >= 0 rule in IsValid.
        CommercialInfo.TemplateCode        = !aReader.IsDBNull(7) ? aReader.GetString(7) :
                                                                     "";
        CommercialInfo.SecurityLevel       = !aReader.IsDBNull(8) ? aReader.GetInt32(8) : 0;
        Housing.Name                       = aReader.GetString(9);
        // The integer in column 10 is cast straight to ELumShape, and the switch below decides
        // what columns 11 to 13 mean: sphere reads diameter from 11; cylinder reads height from 11
        // and diameter from 12; rectangle reads height, width and length from 11, 12 and 13. Point
        // and any other shape ignore these columns and leave the shape's dimensions as they were.
        Housing.GeometricalShape.LumShape  = (ELumShape)aReader.GetInt32(10);
        switch(Housing.GeometricalShape.LumShape)
        {
        case ELumShape.SPHERE:
            Housing.GeometricalShape.Diameter = !aReader.IsDBNull(11) ? aReader.GetDouble(11) : 0;
            break;
        case ELumShape.CYLINDER:
            Housing.GeometricalShape.Height   = !aReader.IsDBNull(11) ? aReader.GetDouble(11) : 0;
            Housing.GeometricalShape.Diameter = !aReader.IsDBNull(12) ? aReader.GetDouble(12) : 0;
            break;
        case ELumShape.RECTANGLE:
            Housing.GeometricalShape.Height   = !aReader.IsDBNull(11) ? aReader.GetDouble(11) : 0;
            Housing.GeometricalShape.Width    = !aReader.IsDBNull(12) ? aReader.GetDouble(12) : 0;
            Housing.GeometricalShape.Length   = !aReader.IsDBNull(13) ? aReader.GetDouble(13) : 0;
            break;
        case ELumShape.POINT:
        default:
            break;
        }
        // A NULL recessed depth becomes -1; SendLuminaireToPdtCom later sends this value without a
        // range check, so -1 reaches PDT-COM as it stands.
        Housing.RecessedDepth = !aReader.IsDBNull(14) ? aReader.GetDouble(14): -1;
        Housing.PFC           = aReader.GetString(15);
        HousingOptic.Name     = aReader.GetString(16);
        // The optic shape follows the same mapping as the housing shape, shifted to columns 17 to
        // 20: sphere uses 18 as diameter, cylinder 18 height and 19 diameter, rectangle 18 height,
        // 19 width and 20 length.
        HousingOptic.OpticalShape.LumShape = (ELumShape)aReader.GetInt32(17);
        switch(HousingOptic.OpticalShape.LumShape)
        {
        case ELumShape.SPHERE:
            HousingOptic.OpticalShape.Diameter = !aReader.IsDBNull(18) ? aReader.GetDouble(18) : 0;
            break;
        case ELumShape.CYLINDER:
            HousingOptic.OpticalShape.Height   = !aReader.IsDBNull(18) ? aReader.GetDouble(18) : 0;
            HousingOptic.OpticalShape.Diameter = !aReader.IsDBNull(19) ? aReader.GetDouble(19) : 0;
            break;
        case ELumShape.RECTANGLE:
            HousingOptic.OpticalShape.Height   = !aReader.IsDBNull(18) ? aReader.GetDouble(18) : 0;
            HousingOptic.OpticalShape.Width    = !aReader.IsDBNull(19) ? aReader.GetDouble(19) : 0;
            HousingOptic.OpticalShape.Length   = !aReader.IsDBNull(20) ? aReader.GetDouble(20) : 0;
            break;
        case ELumShape.POINT:
        default:
            break;
        }
        // Both surfaces use -1 for NULL; CreateLumListString prints them only when greater than
        // -1, and SendLuminaireToPdtCom sends them only when zero or greater.
        HousingOptic.Surface76    = !aReader.IsDBNull(21) ? aReader.GetDouble(21) : -1;
        HousingOptic.Surface85    = !aReader.IsDBNull(22) ? aReader.GetDouble(22) : -1;
        HousingOptic.PictureCode  = !aReader.IsDBNull(23) ? aReader.GetString(23) : "";
        HousingOptic.Model3DCode  = !aReader.IsDBNull(24) ? aReader.GetString(24) : "";
        Lamp.Name                 = aReader.GetString(25);
        // A NULL lamp count defaults to 1 rather than -1, so the IsValid check NrOfLamps >= 1
        // passes for such rows.
        PhotometricProduct.NrOfLamps = !aReader.IsDBNull(26) ? aReader.GetInt32(26) : 1;
        PhotometricProduct.CorrectionFactor = !aReader.IsDBNull(27) ? aReader.GetDouble(27) : -1;
// we can't use an enum for a database query -->
        string strStatus = aReader.GetString(28);
        // CreateLumStatus looks only at the first character of the status text,
        // case-insensitively; an empty status string makes it throw, because it indexes character
        // 0.
        PhotometricProduct.ReleaseStatus = CreateLumStatus(strStatus);
        PhotometricProduct.GearCode = aReader.GetString(29);
        PhotometricProduct.Name     = !aReader.IsDBNull(30) ? aReader.GetString(30) : "";
        PhotometricProduct.Flux     = !aReader.IsDBNull(31) ? aReader.GetDouble(31) : -1;
        PhotometricProduct.PowerConsumption = !aReader.IsDBNull(32) ? aReader.GetDouble(32) : -1;
        PhotometricProduct.Voltage          = !aReader.IsDBNull(33) ? aReader.GetDouble(33) : -1;
        Measurement.Code     = aReader.GetString(34);
// we can't use an enum for a database query -->
        string strStatus2 = aReader.GetString(35);
        Measurement.Status = CreateLumStatus(strStatus2);
        // The system text must match exactly; any other text leaves Measurement.System at whatever
        // value it already had, which IsValid then reports as an invalid measurement system if it
        // is neither B_BETA nor C_GAMMA.
        string strMeasSystem = aReader.GetString(36);
        if(strMeasSystem == "B-BETA")
        {
            Measurement.System   = EMeasurementSystem.B_BETA;
        }
        if(strMeasSystem == "C-GAMMA")
        {
            Measurement.System   = EMeasurementSystem.C_GAMMA;
        }
        Measurement.Date     = aReader.GetString(37);
        // Angles arrive in degrees and are stored in radians, for example 90 becomes 90 / 180 * pi
        // = 1.5708; the PDT-COM senders convert back with the inverse factor.
        Measurement.TiltAtMeasurement = !aReader.IsDBNull(38) ? aReader.GetDouble(38) / 180.0 * Math.PI : 0;
        Measurement.BAngle   = !aReader.IsDBNull(39) ? aReader.GetDouble(39) / 180.0 * Math.PI : 0;
        Measurement.LumenBasis = !aReader.IsDBNull(40) ? aReader.GetDouble(40) : -1;
        // Symmetry codes default to -1 when NULL, which IsValid rejects since it needs cone codes
        // 3 to 5 and plane codes 1 to 5.
        Measurement.SymmetryCodeCones  = !aReader.IsDBNull(41) ? aReader.GetInt32(41) : -1;
        Measurement.SymmetryCodePlanes = !aReader.IsDBNull(42) ? aReader.GetInt32(42) : -1;
        GeneralInfo.ShortDescription   = !aReader.IsDBNull(43) ? aReader.GetString(43) : "";
        // Counts and the raw angle and intensity strings are read now but parsed only after
        // NewIntensityTable has sized the table further down, because the parse loops index into
        // those arrays.
        int lNrOfConeAngles  = aReader.GetInt32(44);
        int lNrOfPlaneAngles = aReader.GetInt32(45);
        string lConeAngles   = aReader.GetString(46);
        string lPlaneAngles  = aReader.GetString(47);
        string lIntensities  = aReader.GetString(48);
        PhotometricPerformance.SpacingHeightRatioLength = !aReader.IsDBNull(49) ? aReader.GetDouble(49) : -1;
        PhotometricPerformance.SpacingHeightRatioCross  = !aReader.IsDBNull(50) ? aReader.GetDouble(50) : -1;
        // Visual beam angles are converted to radians, while NULL stays at the -1 marker;
        // SendLuminaireToPdtCom sends them only when between 0 and 90 degrees, so -1 is skipped.
        PhotometricPerformance.VisualBeamAngle0   = !aReader.IsDBNull(51) ? aReader.GetDouble(51) / 180.0 * Math.PI : -1;
        PhotometricPerformance.VisualBeamAngle180 = !aReader.IsDBNull(52) ? aReader.GetDouble(52) / 180.0 * Math.PI : -1;
        PhotometricPerformance.KFactor     = !aReader.IsDBNull(53) ? aReader.GetInt32(53) : -1;
        PhotometricPerformance.UTEClassification = !aReader.IsDBNull(54) ? aReader.GetString(54) : "";

        // Measured photometric power and measured luminaire flux are kept local; they are used
        // only to derive CIECode entries 3 and 4 below.
        double lMeasuredPhotometricPower = !aReader.IsDBNull(55) ? aReader.GetDouble(55) : -1;
        double lMeasuredLuminaireFlux    = !aReader.IsDBNull(56) ? aReader.GetDouble(56) : -1;

        Lamp.LampFamilyCode = aReader.GetString(57);
        // Column 58 is a second source for the voltage, used only when column 33 was NULL and left
        // the -1 marker.
        if(PhotometricProduct.Voltage == -1)
        {
            PhotometricProduct.Voltage = !aReader.IsDBNull(58) ? aReader.GetDouble(58) : -1;
        }
        Lamp.CategoryCode = aReader.GetString(59);
        // CIE entries 0 to 2 are set to -1 so they are skipped by SendLuminaireToPdtCom. Entry 3
        // is measured power over measured flux, for example 300 / 1000 = 0.3, computed only when
        // flux is positive; entry 4 is flux / LumenBasis * CorrectionFactor, for example 800 /
        // 1000 * 1.0 = 0.8, computed only when LumenBasis is positive. When a guard fails, that
        // entry keeps its previous value.
        PhotometricPerformance.CIECode[0] = -1;
        PhotometricPerformance.CIECode[1] = -1;
        PhotometricPerformance.CIECode[2] = -1;
        if(lMeasuredLuminaireFlux > 0)
        {
            PhotometricPerformance.CIECode[3] = lMeasuredPhotometricPower / lMeasuredLuminaireFlux;
        }
        if(Measurement.LumenBasis > 0)
        {
            PhotometricPerformance.CIECode[4] = lMeasuredLuminaireFlux / Measurement.LumenBasis * PhotometricProduct.CorrectionFactor;
        }

        // The table is sized first because the three parse loops below write by index into
        // ListConeAngles, ListPlaneAngles and ListIntensityValues.
        IntensityTable.NewIntensityTable(lNrOfConeAngles, lNrOfPlaneAngles);

        int lFoundPosition;

        string lRemainingString;

        // Each token is found by trimming leading whitespace, cutting at the next space, parsing,
        // and carrying the rest forward. Only the last expected value may lack a trailing space; a
        // missing token throws. Example with three cone angles "0 .5 90": "0" gives 0, ".5"
        // becomes "0.5" and gives 0.5 degree in radians, and "90" is taken from the remaining text
        // because no space follows it. Tokens beyond the expected count are ignored.
        lFoundPosition = -1;
        lRemainingString = lConeAngles;
// The values in the database always use a point as decimal separator.
        System.Globalization.CultureInfo provider;
        // A fixed en-US culture with "." as decimal separator keeps parsing independent of the
        // machine's regional settings, where a comma separator would misread values like 22.5.
        provider = new System.Globalization.CultureInfo("en-US");
        provider.NumberFormat.NumberDecimalSeparator = ".";
        for(int i = 0; i < IntensityTable.NrOfConeAngles; i++)
        {
            // TrimStart(null) strips every kind of leading whitespace, but only a space ends a
            // token, so a tab or line break inside the string stays part of a token and makes
            // Parse throw.
            lRemainingString = lRemainingString.TrimStart(null);
            lFoundPosition = lRemainingString.IndexOf(" ");
            if(lFoundPosition > 0)
            {
                string lStrAngle = lRemainingString.Substring(0, lFoundPosition);
                // A token that starts with "." gets a leading "0", so ".5" is parsed as "0.5".
                if(lStrAngle.Substring(0, 1) == ".")
                {
                    lStrAngle = "0" + lStrAngle;
                }
                IntensityTable.ListConeAngles[i] = Double.Parse(lStrAngle, provider) / 180.0 * Math.PI;
                lRemainingString = lRemainingString.Substring(lFoundPosition);
            }
            else if((lFoundPosition == -1) && (i == (IntensityTable.NrOfConeAngles - 1)))
            {
                if(lRemainingString.Substring(0, 1) == ".")
                {
                    lRemainingString = "0" + lRemainingString;
                }
                // This branch only applies to the final angle when no space follows it; an earlier
                // token without a trailing space falls to the throw below.
                IntensityTable.ListConeAngles[i] = Double.Parse(lRemainingString, provider) / 180.0 * Math.PI;
            }
            else throw new System.Exception();
        }
        // plane angles
        lFoundPosition = -1;
        // Plane angles use the same token rules as the cone angles, against NrOfPlaneAngles.
        lRemainingString = lPlaneAngles;
        for(int j = 0; j < IntensityTable.NrOfPlaneAngles; j++)
        {
            lRemainingString = lRemainingString.TrimStart(null);
            lFoundPosition = lRemainingString.IndexOf(" ");
            if(lFoundPosition > 0)
            {
                string lStrAngle = lRemainingString.Substring(0, lFoundPosition);
                if(lStrAngle.Substring(0, 1) == ".")
                {
                    lStrAngle = "0" + lStrAngle;
                }
                IntensityTable.ListPlaneAngles[j] = Double.Parse(lStrAngle, provider) / 180.0 * Math.PI;
                lRemainingString = lRemainingString.Substring(lFoundPosition);
            }
            else if((lFoundPosition == -1) && (j == (IntensityTable.NrOfPlaneAngles - 1)))
            {
                if(lRemainingString.Substring(0, 1) == ".")
                {
                    lRemainingString = "0" + lRemainingString;
                }
                IntensityTable.ListPlaneAngles[j] = Double.Parse(lRemainingString, provider) / 180.0 * Math.PI;
            }
            else throw new System.Exception();
        }
        // intensity values
        lFoundPosition = -1;
        // Intensities are laid out plane by plane: all cone values of plane 0, then of plane 1,
        // and so on, stored at [cone, plane]. With 2 cones and 2 planes, "10 20 30 40" gives
        // [0,0]=10, [1,0]=20, [0,1]=30, [1,1]=40. Only the very last cell may lack a trailing
        // space.
        lRemainingString = lIntensities;
        for(int j = 0; j < IntensityTable.NrOfPlaneAngles; j++)
        {
            for(int i = 0; i < IntensityTable.NrOfConeAngles; i++)
            {
                lRemainingString = lRemainingString.TrimStart(null);
                lFoundPosition = lRemainingString.IndexOf(" ");
                if(lFoundPosition > 0)
                {
                    string lStrAngle = lRemainingString.Substring(0, lFoundPosition);
                    if(lStrAngle.Substring(0, 1) == ".")
                    {
                        lStrAngle = "0" + lStrAngle;
                    }
                    // Intensities are stored as float, so digits beyond float precision in the
                    // database text are lost.
                    IntensityTable.ListIntensityValues[i, j] = float.Parse(lStrAngle, provider);
                    lRemainingString = lRemainingString.Substring(lFoundPosition);
                }
                else if((lFoundPosition == -1) && (i == (IntensityTable.NrOfConeAngles - 1)) 
                        && (j == (IntensityTable.NrOfPlaneAngles - 1)))
                {
                    if(lRemainingString.Substring(0, 1) == ".")
                    {
                        lRemainingString = "0" + lRemainingString;
                    }
                    IntensityTable.ListIntensityValues[i, j] = float.Parse(lRemainingString, provider);
                }
                else throw new System.Exception();
            }
        }
        // After parsing, values at gamma 0 and 180 are averaged across planes for C-gamma data,
        // and the housing shape takes over the optic shape when the housing has no shape or
        // dimensions of its own.
        EqualizeGammaIs0Or180Values();
        SetGeoShapeToOptShapeIfUndef();
    }

    //--public-SendLuminaireToPdtCom----------------------------------------------
    public int SendLuminaireToPdtCom(bool aSetPicture)
    {
      // The result starts at 0 and is returned unchanged when CPPS.PdtComInstance is null, so no
      // registration happens in that case.
      int errorcode = 0;
      if(CPPS.PdtComInstance != null)
      {
        // Any earlier registration of this luminaire is removed first, so it is not added to
        // PDT-COM twice; if that removal fails, AddLuminaire is skipped and its error code is what
        // the caller gets back.
        errorcode = RemoveLuminaireFromPdtCom();
        // If the instance does not implement IData7, the method stops after the removal and
        // returns that removal's result.
        IData7 lPdtCom = CPPS.PdtComInstance as IData7;
        if(lPdtCom != null)
        {
          object lPdtLumId = null;
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.AddLuminaire(out lPdtLumId); 
          }
			  if (errorcode == CErrorPdt.PDT_NO_ERROR) 
              {
				  // The id handed out by AddLuminaire is kept in GeneralInfo.PdtLumId; the other
				  // PDT-COM methods of this class test this id to decide whether they must
				  // register the luminaire first.
				  ivGeneralInfo.PdtLumId = (int)lPdtLumId;
				  Console.WriteLine ("This luminaire is send to pdtcom: " +
                      GeneralInfo.ReferenceName + " (Pdt-Com ID: " + ivGeneralInfo.PdtLumId + ")");
			  }
		    // If AddLuminaire failed, luminaireId holds whatever PdtLumId already had, but every
		    // following setter is skipped by the error checks.
		    int luminaireId = ivGeneralInfo.PdtLumId;
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // From here every call runs only while errorcode is still PDT_NO_ERROR, so the first
          // failing setter skips all later ones and its code becomes the method's result.
          errorcode = lPdtCom.SetBallastName(luminaireId, PhotometricProduct.GearName);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // BAngle is stored in radians; it is sent in degrees and only when inside -180 to 180,
          // widened by FLOAT_EPSILON, otherwise PDT-COM keeps its own value.
          if(CheckAngle_min180_plus180(Measurement.BAngle / Math.PI * 180.0))
          {
            errorcode = lPdtCom.SetBAngle(luminaireId, Measurement.BAngle / Math.PI * 180.0);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetBrandCode(luminaireId, CommercialInfo.BrandCode);
        }
        // CIE codes are sent only when the code set reports Defined(), and then each entry only
        // when greater than zero; PDT-COM numbers them 1 to 5 while the array uses 0 to 4, so -1
        // entries set by LuminaireFromDatabase are simply not sent.
        if(PhotometricPerformance.CIECode.Defined())
        {
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(PhotometricPerformance.CIECode[0], false))
            {
              errorcode = lPdtCom.SetCIECode(luminaireId, 1, (float)PhotometricPerformance.CIECode[0]);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(PhotometricPerformance.CIECode[1], false))
            {
              errorcode = lPdtCom.SetCIECode(luminaireId, 2, (float)PhotometricPerformance.CIECode[1]);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(PhotometricPerformance.CIECode[2], false))
            {
              errorcode = lPdtCom.SetCIECode(luminaireId, 3, (float)PhotometricPerformance.CIECode[2]);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(PhotometricPerformance.CIECode[3], false))
            {
              errorcode = lPdtCom.SetCIECode(luminaireId, 4, (float)PhotometricPerformance.CIECode[3]);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(PhotometricPerformance.CIECode[4], false))
            {
              errorcode = lPdtCom.SetCIECode(luminaireId, 5, (float)PhotometricPerformance.CIECode[4]);
            }
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // The correction factor is sent only when greater than zero; IsValid also rejects zero
          // or negative factors.
          if(CheckDouble(PhotometricProduct.CorrectionFactor, false))
          {
            errorcode = lPdtCom.SetCorrectionFactor(luminaireId, (float)PhotometricProduct.CorrectionFactor);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetFamilyCode(luminaireId, CommercialInfo.CatalogFamilyCode);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // The geometric type goes over as the integer value of ELumShape, and the switch below
          // sends up to three dimensions: point sends zeros, sphere sends diameter as l1, cylinder
          // height as l1 and diameter as l2, rectangle height, width and length as l1 to l3.
          // Dimensions of zero are sent, negative ones are skipped, and a shape not listed in the
          // switch sends no dimensions.
          errorcode = lPdtCom.SetGeometricalType(luminaireId, (int)Housing.GeometricalShape.LumShape);
        }
        switch(Housing.GeometricalShape.LumShape)
        {
        case ELumShape.POINT:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetGeol1(luminaireId, 0);
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetGeol2(luminaireId, 0);
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetGeol3(luminaireId, 0);
          }
          break;
        case ELumShape.SPHERE:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(Housing.GeometricalShape.Diameter, true))
            {
              errorcode = lPdtCom.SetGeol1(luminaireId, (float)Housing.GeometricalShape.Diameter);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetGeol2(luminaireId, 0);
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetGeol3(luminaireId, 0);
          }
          break;
        case ELumShape.CYLINDER:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(Housing.GeometricalShape.Height, true))
            {
              errorcode = lPdtCom.SetGeol1(luminaireId, (float)Housing.GeometricalShape.Height);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(Housing.GeometricalShape.Diameter, true))
            {
              errorcode = lPdtCom.SetGeol2(luminaireId, (float)Housing.GeometricalShape.Diameter);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetGeol3(luminaireId, 0);
          }
          break;
        case ELumShape.RECTANGLE:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(Housing.GeometricalShape.Height, true))
            {
              errorcode = lPdtCom.SetGeol1(luminaireId, (float)Housing.GeometricalShape.Height);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(Housing.GeometricalShape.Width, true))
            {
              errorcode = lPdtCom.SetGeol2(luminaireId, (float)Housing.GeometricalShape.Width);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(Housing.GeometricalShape.Length, true))
            {
              errorcode = lPdtCom.SetGeol3(luminaireId, (float)Housing.GeometricalShape.Length);
            }
          }
          break;
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetHousingName(luminaireId, Housing.Name);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // The K factor is sent only within 0 to 5; the -1 marker used when the database value is
          // NULL is skipped.
          if((PhotometricPerformance.KFactor >= 0) && (PhotometricPerformance.KFactor <= 5))
          {
            errorcode = lPdtCom.SetKFactor(luminaireId, PhotometricPerformance.KFactor);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetLampColorCode(luminaireId, Lamp.ColourCode);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // Lamp flux, like wattage, lumen basis and voltage further down, is sent only when
          // strictly positive, so the -1 marker never reaches PDT-COM.
          if(CheckDouble(PhotometricProduct.Flux, false))
          {
            errorcode = lPdtCom.SetLampFlux(luminaireId, (float)PhotometricProduct.Flux);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetLampName(luminaireId, Lamp.Name);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          if(CheckDouble(Measurement.LumenBasis, false))
          {
            errorcode = lPdtCom.SetLumenBasis(luminaireId, (float)Measurement.LumenBasis);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetLuminaireCategoryName(luminaireId, CommercialInfo.ProductSubCategoryName);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetLuminaireName(luminaireId, GeneralInfo.ReferenceName);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          if(CheckDouble(PhotometricProduct.PowerConsumption, false))
          {
            errorcode = lPdtCom.SetLuminaireWattage(luminaireId, (float)PhotometricProduct.PowerConsumption);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetMeasurementCode(luminaireId, Measurement.Code);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetMeasurementDate(luminaireId, Measurement.Date);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // Each status is sent as the single letter that CreateLumStatus maps back to the same
          // status, and LUMSTAT_UNKNOWN is sent as one space; a status outside these cases sends
          // nothing.
          switch(Measurement.Status)
          {
          case ELumStatus.LUMSTAT_COMPETITIVE:
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "C");                                
            break;                                                     
          case ELumStatus.LUMSTAT_DEVELOPMENT:                                  
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "D");                                
            break;                                                     
          case ELumStatus.LUMSTAT_FADE_OUT:                                     
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "F");                                
            break;                                                     
          case ELumStatus.LUMSTAT_PRELIMINARY:                                  
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "P");                                
            break;                                                     
          case ELumStatus.LUMSTAT_QUALITY_CONTROL:                              
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "Q");                                
            break;                                                     
          case ELumStatus.LUMSTAT_RELEASED:                                     
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "R");                                
            break;                                                     
          case ELumStatus.LUMSTAT_SPECIAL:                                      
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "S");                                
            break;                                                     
          case ELumStatus.LUMSTAT_TEMPORARY:
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, "T");                                
            break;     
          case ELumStatus.LUMSTAT_UNKNOWN:
            errorcode = lPdtCom.SetMeasurementStatus(luminaireId, " ");
            break;     
          default:
            break;
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // The byte codes follow the PDT constants named in the inline comments; 0 stands for an
          // unset system, in which case the call is skipped.
          byte lMeasuringSystem = 0;
          switch(Measurement.System)
          {
          case EMeasurementSystem.C_GAMMA:
            lMeasuringSystem =  99;    //PDT_SYSTEM_C_GAMMA              
            break;
          case EMeasurementSystem.B_BETA:
            lMeasuringSystem = 98;    //PDT_SYSTEM_B_BETA               
            break;
          }
          if(lMeasuringSystem != 0)
          {
            errorcode = lPdtCom.SetMeasuringSystem(luminaireId, lMeasuringSystem);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // The lamp count is sent only when at least 1.
          if(CheckInt(PhotometricProduct.NrOfLamps, false))
          {
            errorcode = lPdtCom.SetNrOfLamps(luminaireId, PhotometricProduct.NrOfLamps);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetOpticalType(luminaireId, (int)HousingOptic.OpticalShape.LumShape);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetOpticName(luminaireId, HousingOptic.Name);
        }
        // Optic dimensions follow the same shape mapping as the housing dimensions above, sent
        // through Optl1 to Optl3.
        switch(HousingOptic.OpticalShape.LumShape)
        {
        case ELumShape.POINT:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetOptl1(luminaireId, 0);
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetOptl2(luminaireId, 0);
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetOptl3(luminaireId, 0);
          }
          break;
        case ELumShape.SPHERE:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(HousingOptic.OpticalShape.Diameter, true))
            {
              errorcode = lPdtCom.SetOptl1(luminaireId, (float)HousingOptic.OpticalShape.Diameter);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetOptl2(luminaireId, 0);
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetOptl3(luminaireId, 0);
          }
          break;
        case ELumShape.CYLINDER:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(HousingOptic.OpticalShape.Height, true))
            {
              errorcode = lPdtCom.SetOptl1(luminaireId, (float)HousingOptic.OpticalShape.Height);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(HousingOptic.OpticalShape.Diameter, true))
            {
              errorcode = lPdtCom.SetOptl2(luminaireId, (float)HousingOptic.OpticalShape.Diameter);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetOptl3(luminaireId, 0);
          }
          break;
        case ELumShape.RECTANGLE:
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(HousingOptic.OpticalShape.Height, true))
            {
              errorcode = lPdtCom.SetOptl1(luminaireId, (float)HousingOptic.OpticalShape.Height);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(HousingOptic.OpticalShape.Width, true))
            {
              errorcode = lPdtCom.SetOptl2(luminaireId, (float)HousingOptic.OpticalShape.Width);
            }
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            if(CheckDouble(HousingOptic.OpticalShape.Length, true))
            {
              errorcode = lPdtCom.SetOptl3(luminaireId, (float)HousingOptic.OpticalShape.Length);
            }
          }
          break;
        }
        // The picture is sent only when the caller asks for it and one is present; the other
        // methods of this class pass false. The image is encoded as JPEG into memory and the byte
        // array is boxed into an object because SetPicture takes it by reference.
        if(aSetPicture && (errorcode == CErrorPdt.PDT_NO_ERROR) && (HousingOptic.Picture != null))
        {
          MemoryStream ms = new MemoryStream();
          HousingOptic.Picture.Save(ms, ImageFormat.Jpeg);
          byte[] bPicture = ms.ToArray();
          Object objImage1 = bPicture;
          errorcode = lPdtCom.SetPicture(luminaireId, ref objImage1, (int)PDT_COMLib.PDTOutputFormat.PDT_JPEG);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // The recessed depth is sent without a range check, so a database NULL arrives as -1.
          errorcode = lPdtCom.SetRecessedDepth(luminaireId, (float)Housing.RecessedDepth);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // Spacing to height ratios and the surfaces below accept zero, only negative markers are
          // skipped.
          if(CheckDouble(PhotometricPerformance.SpacingHeightRatioCross, true))
          {
            errorcode = lPdtCom.SetSpacingHeightRatioC(luminaireId, (float)PhotometricPerformance.SpacingHeightRatioCross);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          if(CheckDouble(PhotometricPerformance.SpacingHeightRatioLength, true))
          {
            errorcode = lPdtCom.SetSpacingHeightRatioL(luminaireId, (float)PhotometricPerformance.SpacingHeightRatioLength);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          if(CheckDouble(HousingOptic.Surface76, true))
          {
            errorcode = lPdtCom.SetSurface76(luminaireId, (float)HousingOptic.Surface76);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          if(CheckDouble(HousingOptic.Surface85, true))
          {
            errorcode = lPdtCom.SetSurface85(luminaireId, (float)HousingOptic.Surface85);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetTemplateCode(luminaireId, CommercialInfo.TemplateCode);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // Tilt at measurement follows the same degree conversion and -180 to 180 check as the B
          // angle.
          if(CheckAngle_min180_plus180(Measurement.TiltAtMeasurement / Math.PI * 180.0))
          {
            errorcode = lPdtCom.SetTiltAtMeasurement(luminaireId, Measurement.TiltAtMeasurement / Math.PI * 180.0);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetUteClassification(luminaireId, PhotometricPerformance.UTEClassification);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // Visual beam angles are converted back to degrees and sent only within 0 to 90 degrees,
          // for example 0.5236 rad becomes 30 degrees; the -1 marker fails the first test.
          if((PhotometricPerformance.VisualBeamAngle0 >= 0) && ((PhotometricPerformance.VisualBeamAngle0 / Math.PI * 180.0) <= 90))
          {
            errorcode = lPdtCom.SetVisualBeamAngle0(luminaireId, (float)(PhotometricPerformance.VisualBeamAngle0) * (float)(180.0 / Math.PI));
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          if((PhotometricPerformance.VisualBeamAngle180 >= 0) && ((PhotometricPerformance.VisualBeamAngle180 / Math.PI * 180.0) <= 90))
          {
            errorcode = lPdtCom.SetVisualBeamAngle180(luminaireId, (float)(PhotometricPerformance.VisualBeamAngle180) * (float)(180.0 / Math.PI));
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // Both counts are set before the angle and intensity lists, which are sent further down
          // as strings of exactly that many values.
          errorcode = lPdtCom.SetNumberOfConeAngles(luminaireId, IntensityTable.NrOfConeAngles);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetNumberOfPlaneAngles(luminaireId, IntensityTable.NrOfPlaneAngles);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetSymmetryCodeCones(luminaireId, Measurement.SymmetryCodeCones);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetSymmetryCodePlanes(luminaireId, Measurement.SymmetryCodePlanes);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // Cone angles go out in degrees, each formatted with "F" under en-US, which gives two
          // decimals, plus a trailing space: pi/2 becomes "90.00 ". With zero cone angles the
          // string stays null and null is passed.
          string lConeAngles = null;
          for(int i = 0; i < IntensityTable.NrOfConeAngles; i++)
          {
            lConeAngles += String.Format(new CultureInfo("en-US"),"{0:F} ", IntensityTable.ListConeAngles[i] * 180.0 / Math.PI);
          }
          errorcode = lPdtCom.SetListConeAngles(luminaireId, lConeAngles);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          string lPlaneAngles = null;
          for(int i = 0; i < IntensityTable.NrOfPlaneAngles; i++)
          {
            lPlaneAngles += String.Format(new CultureInfo("en-US"), "{0:F} ", IntensityTable.ListPlaneAngles[i] * 180.0 / Math.PI);
          }
          errorcode = lPdtCom.SetListPlaneAngles(luminaireId, lPlaneAngles);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          string lIntensityValues = null;
          // Intensities are written plane by plane, cones inside, the same order
          // LuminaireFromDatabase reads them; the loops use the value array's own SizePlane and
          // SizeCone, and two decimals are kept, so 12.345 goes out as "12.35".
          for(int j = 0; j < IntensityTable.ListIntensityValues.SizePlane; j++)
          {
            for(int i = 0; i < IntensityTable.ListIntensityValues.SizeCone; i++)
            {
              lIntensityValues += String.Format(new CultureInfo("en-US"), "{0:F} ", IntensityTable.ListIntensityValues[i, j]);
            }
          }
          errorcode = lPdtCom.SetListIntensityValues(luminaireId, lIntensityValues);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetBallastCode(luminaireId, PhotometricProduct.GearCode);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetFamilyName(luminaireId, CommercialInfo.CatalogFamilyName);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetBrandName(luminaireId, CommercialInfo.BrandName);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetPhotometricProductID(luminaireId, PhotometricProduct.ID);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          // The colour temperature table is sent only when it has entries: first the count, then
          // each row, with the loop stopping at the first failing entry.
          int lNrOfColourTemperature = 0;
          lNrOfColourTemperature = Lamp.ColourTemperatureTable.Count;
          if(lNrOfColourTemperature != 0)
          {
            errorcode = lPdtCom.SetNrOfColourTemperature(luminaireId, lNrOfColourTemperature);
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              for(int i = 0; (i < lNrOfColourTemperature) && (errorcode == CErrorPdt.PDT_NO_ERROR); i++)
              {
                errorcode = lPdtCom.AddLampColourTemperature(luminaireId,
                  Lamp.ColourTemperatureTable[i].ColourTemperature,
                  (float)Lamp.ColourTemperatureTable[i].CorrectionPower,
                  (float)Lamp.ColourTemperatureTable[i].CorrectionPhi);
              }
            }
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          if(CheckDouble(PhotometricProduct.Voltage, false))
          {
            errorcode = lPdtCom.SetLuminaireVoltage(luminaireId, (float)PhotometricProduct.Voltage);
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetOriginCountry(luminaireId, CommercialInfo.OriginCountry);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetMainApplAreaName(luminaireId, CommercialInfo.CatalogGroupName);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetFullDescription(luminaireId, CommercialInfo.CatalogFamilyText);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetMarketGroup(luminaireId, CommercialInfo.ProductCategoryName);
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = lPdtCom.SetLuminaireCategoryCode(luminaireId, CommercialInfo.ProductSubCategoryCode);
        }
        // When any step failed after the luminaire got an id, it is removed again so no
        // half-filled entry stays in PDT-COM; the removal's own result is discarded, so the caller
        // sees the first failure.
        if((errorcode != CErrorPdt.PDT_NO_ERROR) && (luminaireId >= 0))
        {
          RemoveLuminaireFromPdtCom();
        }
        }
      }
      return errorcode;
    }

    //--public-RemoveLuminaireFromPdtCom------------------------------------------
    public int RemoveLuminaireFromPdtCom()
    {
      // Nothing is done, and PDT_NO_ERROR is returned, when the luminaire is not registered or no
      // PDT-COM instance exists. After a successful removal the id is set to -1; after a failed
      // one the id is kept, so a later call can try again.
      int errorcode = CErrorPdt.PDT_NO_ERROR;
      if(GeneralInfo.PdtLumId >= 0)
      {
        if(CPPS.PdtComInstance != null)
        {
          IData7 lPdtCom = null;
          try
          {
            lPdtCom = CPPS.PdtComInstance as IData7;
          }
          catch(Exception)
          {
          }
          if(lPdtCom != null)
          {
            errorcode = lPdtCom.RemoveLuminaire(GeneralInfo.PdtLumId);
					  // The console line is written after every RemoveLuminaire call, whether it
					  // succeeded or not.
					  Console.WriteLine ("This luminaire is removed from pdtcom: " +
                      GeneralInfo.ReferenceName + " (Pdt-Com ID: " + GeneralInfo.PdtLumId+ ")");
				    if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              GeneralInfo.PdtLumId = -1;
            } 
          }
        }
      }
      return errorcode;
    }

    //--public--FillLORsPdtCom----------------------------------------------------
    public int FillLORsPdtCom()
    {
      // Registers the luminaire when needed, reads values PDT-COM derives from the photometry back
      // into this object, then removes the registration. If the send fails without producing an
      // id, the block below is skipped and that error is returned.
      int errorcode = CErrorPdt.PDT_NO_ERROR;
      if(GeneralInfo.PdtLumId < 0)
      {
        errorcode = SendLuminaireToPdtCom(false);
      }
      if(GeneralInfo.PdtLumId >= 0)                 // if error occurs at SendLuminaireToPdtCom().
      {
        if(CPPS.PdtComInstance != null)
        {
          IExport4 lPdtCom = CPPS.PdtComInstance as IExport4;
          if(lPdtCom != null)
          {
            //--local variables------------------------------------------------------
            int laConeAngleCount = -1;
            int laPlaneAngleCount = -1;
            float laLumenBasis = -1;
            int laSASymmetryCones = -1;
            int laSASymmetryPlanes = -1;
            Double[] pPlaneAngles = null;
            Double[] pConeAngles = null;
            Double[,] pIntensityValues = null;
            float laSpacingHeightRatioCross = -1;
            float laSpacingHeightRatioLength = -1;
            // Every local starts at -1 so a value PDT-COM reports as undefined ends up stored as
            // the same -1 marker LuminaireFromDatabase uses for NULL.
            float[] laCIECode = new float[5];
            for(int i = 0; i < laCIECode.Length; i++)
            {
              laCIECode[i] = -1;
            }
            float laVisualBeamAngle0 = -1;
            float laVisualBeamAngle180 = -1;
            int laKFactor = -1;
            string laUTE71121Distribution = "";

            //symmetries---------------------------------------------------------
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              // An error of type SET_UNDEFINED means PDT-COM has no value for this field: the
              // local becomes -1 and the error is cleared so reading continues; any other error
              // stops every later read and store.
              errorcode = lPdtCom.SymmetryCodePlanes(GeneralInfo.PdtLumId, out laSASymmetryPlanes);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laSASymmetryPlanes = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            // Values are written into the parts only when their read succeeded, so after a hard
            // error the remaining fields keep their earlier contents.
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              Measurement.SymmetryCodePlanes = laSASymmetryPlanes;
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.SymmetryCodeCones(GeneralInfo.PdtLumId, out laSASymmetryCones);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laSASymmetryCones = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              Measurement.SymmetryCodeCones = laSASymmetryCones;
            }
            // lumen basis ---------------------------------------------------------
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.LumenBasis(GeneralInfo.PdtLumId, out laLumenBasis);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laLumenBasis = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              Measurement.LumenBasis = laLumenBasis;
            }
            // number of angles ------------------------------------------------
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              // Both counts are needed before the lists are read, because the new angle arrays and
              // the intensity matrix are sized from them.
              errorcode = lPdtCom.NumberOfConeAngles(GeneralInfo.PdtLumId, out laConeAngleCount);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laConeAngleCount = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.NumberOfPlaneAngles(GeneralInfo.PdtLumId, out laPlaneAngleCount);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laPlaneAngleCount = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            // New angle arrays and a new intensity matrix replace the old ones only when both
            // counts are positive; otherwise the else branch below installs 1 by 1 tables.
            if((laConeAngleCount > 0) && (laPlaneAngleCount > 0))
            {
              IntensityTable.ListConeAngles = new CAngles(laConeAngleCount);
              IntensityTable.ListPlaneAngles = new CAngles(laPlaneAngleCount);
              IntensityTable.ListIntensityValues = new CIntensityValues(laConeAngleCount, laPlaneAngleCount);
              if(errorcode == CErrorPdt.PDT_NO_ERROR)
              {
                object lObject = null;
                errorcode = lPdtCom.ListConeAngles(GeneralInfo.PdtLumId, out lObject);
                if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
                {
                  lObject = null;
                  errorcode = CErrorPdt.PDT_NO_ERROR;
                }
                if(lObject != null)
                {
                  // PDT-COM returns the list as a boxed double array; its values are copied
                  // element by element into the new angle array without any conversion.
                  pConeAngles = (Double[])lObject;
                  for(int i = 0; i < pConeAngles.Length; i++)
                  {
                    IntensityTable.ListConeAngles[i] = pConeAngles[i];
                  }
                }
              }
              if(errorcode == CErrorPdt.PDT_NO_ERROR)
              {
                Object lObject = null;
                errorcode = lPdtCom.ListPlaneAngles(GeneralInfo.PdtLumId, out lObject);
                if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
                {
                  lObject = null;
                  errorcode = CErrorPdt.PDT_NO_ERROR;
                }
                if(lObject != null)
                {
                  pPlaneAngles = (Double[])lObject;
                  for(int i = 0; i < pPlaneAngles.Length; i++)
                  {
                    IntensityTable.ListPlaneAngles[i] = pPlaneAngles[i];
                  }
                }
              }
              // Intensities are read only after both angle lists arrived and are non-empty, since
              // the copy loops take their bounds from those lists.
              if((errorcode == CErrorPdt.PDT_NO_ERROR) && (pConeAngles != null) && (pPlaneAngles != null)
                 && (pConeAngles.Length > 0) && (pPlaneAngles.Length > 0))
              {
                Object lObject = null;
                errorcode = lPdtCom.ListIntensityValues(GeneralInfo.PdtLumId, out lObject);
                if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
                {
                  lObject = null;
                  errorcode = CErrorPdt.PDT_NO_ERROR;
                }
                if(lObject != null)
                {
                  // The returned matrix is indexed [cone, plane] like ListIntensityValues, and
                  // each value is narrowed to float.
                  pIntensityValues = (double[,])lObject;
                  for(int i = 0; i < pConeAngles.Length; i++)
                  {
                    for(int j = 0; j < pPlaneAngles.Length; j++)
                    {
                      IntensityTable.ListIntensityValues[i, j] = (float)pIntensityValues[i, j];
                    }
                  }
                }
              }
            }
            else
            {
              // Without usable counts from PDT-COM, the table shrinks to one cone, one plane and
              // one intensity.
              IntensityTable.ListConeAngles = new CAngles(1);
              IntensityTable.ListPlaneAngles = new CAngles(1);
              IntensityTable.ListIntensityValues = new CIntensityValues(1, 1);
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              // The trailing 1 is passed to each of these PDT-COM getters as it stands.
              errorcode = lPdtCom.SpacingHeightRatioC(GeneralInfo.PdtLumId, out laSpacingHeightRatioCross, 1);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laSpacingHeightRatioCross = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              PhotometricPerformance.SpacingHeightRatioCross = laSpacingHeightRatioCross;
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.SpacingHeightRatioL(GeneralInfo.PdtLumId, out laSpacingHeightRatioLength, 1);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laSpacingHeightRatioLength = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              PhotometricPerformance.SpacingHeightRatioLength = laSpacingHeightRatioLength;
            }
            for(int i = 0; i < laCIECode.Length; i++)
            {
              if(errorcode == CErrorPdt.PDT_NO_ERROR)
              {
                // PDT-COM numbers CIE codes 1 to 5 while the array is 0-based, hence i + 1; once a
                // hard error occurs the remaining entries are neither read nor stored.
                errorcode = lPdtCom.CIECode(GeneralInfo.PdtLumId, i + 1, out laCIECode[i]);
                if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
                {
                  laCIECode[i] = -1;
                  errorcode = CErrorPdt.PDT_NO_ERROR;
                }
              }
              if(errorcode == CErrorPdt.PDT_NO_ERROR)
              {
                PhotometricPerformance.CIECode[i] = laCIECode[i];
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.VisualBeamAngle0(GeneralInfo.PdtLumId, out laVisualBeamAngle0, 1);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laVisualBeamAngle0 = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              // PDT-COM returns beam angles in degrees and they are stored in radians; an
              // undefined -1 becomes about -0.01745, still negative, so SendLuminaireToPdtCom's
              // range check keeps skipping it.
              PhotometricPerformance.VisualBeamAngle0 = laVisualBeamAngle0 / 180.0 * Math.PI;
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.VisualBeamAngle180(GeneralInfo.PdtLumId, out laVisualBeamAngle180, 1);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laVisualBeamAngle180 = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              PhotometricPerformance.VisualBeamAngle180 = laVisualBeamAngle180 / 180.0 * Math.PI;
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.KFactor(GeneralInfo.PdtLumId, out laKFactor, 1);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laKFactor = -1;
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              PhotometricPerformance.KFactor = laKFactor;
            }

            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.UTE71121Distribution(GeneralInfo.PdtLumId, out laUTE71121Distribution, 1);
              if(CErrorPdt.GetErrorType(errorcode) == EPdtErrorTypes.SET_UNDEFINED)
              {
                laUTE71121Distribution = "";
                errorcode = CErrorPdt.PDT_NO_ERROR;
              }
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              PhotometricPerformance.UTEClassification = laUTE71121Distribution;
            }
          }
        }
      }
      // The registration is removed only when everything succeeded; after an error the luminaire
      // stays registered with its id kept.
      if(errorcode == CErrorPdt.PDT_NO_ERROR)
      {
        errorcode = RemoveLuminaireFromPdtCom();
      }
      return errorcode;
    }

    //--public--EqualizeGammaIs0Or180Values---------------------------------------------
    public void EqualizeGammaIs0Or180Values()
    {
      // Only C-gamma data is touched. Cone angles within FLOAT_EPSILON of 0 or 180 degrees point
      // straight down or up, where all C planes meet in a single direction, so each such cone row
      // is set to the mean over all planes: values 100, 102, 98, 100 in four planes all become
      // 100.
      if(Measurement.System == EMeasurementSystem.C_GAMMA)
      {
        for(int i = 0; i < IntensityTable.NrOfConeAngles; i++)
        {
          if(((IntensityTable.ListConeAngles[i] * 180.0 / Math.PI) > (0 - FLOAT_EPSILON))
            && ((IntensityTable.ListConeAngles[i] * 180.0 / Math.PI) < (0 + FLOAT_EPSILON))
            || ((IntensityTable.ListConeAngles[i] * 180.0 / Math.PI) > (180 - FLOAT_EPSILON))
            && ((IntensityTable.ListConeAngles[i] * 180.0 / Math.PI) < (180 + FLOAT_EPSILON)))
          {
            float laIyMean = 0;
            int j = 0;
            for(j = 0; j < IntensityTable.NrOfPlaneAngles; j++)
            {
              laIyMean += (float)IntensityTable.ListIntensityValues[i, j];
            }
            laIyMean = laIyMean / IntensityTable.NrOfPlaneAngles;
            for(j = 0; j < IntensityTable.NrOfPlaneAngles; j++)
            {
              IntensityTable.ListIntensityValues[i, j] = laIyMean;
            }
          }
        }
      }
    }

    //--public--CreateLuminaireFileString--------------------------------------
    public int CreateLuminaireFileString(EIESVersion aIESVersion, int aRotationIndex,
                                         PDTOutputFormat aPdtOutputFormat, out string aFileString)
    {
      // An empty string is returned in aFileString unless every step succeeds.
      int errorcode = CErrorPdt.PDT_NO_ERROR;
      string lFileData = "";
      if(GeneralInfo.PdtLumId < 0)
      {
        errorcode = SendLuminaireToPdtCom(false);
      }
      if(GeneralInfo.PdtLumId >= 0)                 // if error occurs at SendLuminaireToPdtCom().
      {
        if(CPPS.PdtComInstance != null)
        {
          IExport4 lPdtCom = CPPS.PdtComInstance as IExport4;
          // The IES version is set only when IES output is requested; other formats skip it.
          if((aPdtOutputFormat == PDTOutputFormat.IES) && (errorcode == CErrorPdt.PDT_NO_ERROR))
          {
            errorcode = lPdtCom.SetIESVersion(GeneralInfo.PdtLumId, (int) aIESVersion);
          }
          // The rotation index is narrowed to Int16 and passed as the quadrant, together with the
          // fixed PDT_KEEP_E90_E270 axis type.
          Int16 lQuadrant = (Int16) aRotationIndex;
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            errorcode = lPdtCom.SetLuminaireFileParameter(GeneralInfo.PdtLumId, (int) PDTRotationAxisType.PDT_KEEP_E90_E270, lQuadrant);
          }
          if(errorcode == CErrorPdt.PDT_NO_ERROR)
          {
            // The file content comes back as one string in the requested format, and the temporary
            // registration is removed afterwards when no error occurred.
            errorcode = lPdtCom.GetLuminaireFileData(GeneralInfo.PdtLumId, (int) aPdtOutputFormat, out lFileData);
          }
        }
      }
      if(errorcode == CErrorPdt.PDT_NO_ERROR)
      {
        errorcode = RemoveLuminaireFromPdtCom();
      }
      aFileString = lFileData;
      return errorcode;
    }

    //--public-CreateLumListString------------------------------------------------
    public int CreateLumListString(bool lWithHeader, out string aLuminaireString) 
    {
      // Builds one tab-separated row, optionally preceded by a header row ending in CRLF.
      // FillLORsPdtCom runs first so the LOR column shows the CIECode[4] value PDT-COM computed;
      // the row is built even when that call fails, and its error code is what gets returned.
      string ssCh = "\t";
      int errorcode = CErrorPdt.PDT_NO_ERROR;
      string ssLuminaire = "";
      errorcode = FillLORsPdtCom();
      if(lWithHeader)
      {
        ssLuminaire += "Measurement" + ssCh;
        ssLuminaire += "Product ID" + ssCh;
        ssLuminaire += "Housing ID" + ssCh;
        ssLuminaire += "Optic ID" + ssCh;
        ssLuminaire += "Nr. of Lamps" + ssCh;
        ssLuminaire += "Lamp" + ssCh;
        ssLuminaire += "LOR" + ssCh;
        ssLuminaire += "Correction Factor" + ssCh;
        ssLuminaire += "Housing Geo. Type" + ssCh;
        ssLuminaire += "Housing Length" + ssCh;
        ssLuminaire += "Housing Width" + ssCh;
        ssLuminaire += "Housing Height" + ssCh;
        ssLuminaire += "Housing Diameter" + ssCh;
        ssLuminaire += "Optic Geo. Type" + ssCh;
        ssLuminaire += "Optic Geo. Length" + ssCh;
        ssLuminaire += "Optic Geo. Width" + ssCh;
        ssLuminaire += "Optic Geo. Height" + ssCh;
        ssLuminaire += "Optic Geo. Diameter" + ssCh;
        ssLuminaire += "Surf76" + ssCh;
        // The header has 20 columns and the data row below writes the same 20 fields in the same
        // order.
        ssLuminaire += "Surf85\r\n";
      }
      ssLuminaire += Measurement.Code + ssCh;
      ssLuminaire += GeneralInfo.ReferenceName + ssCh;
      ssLuminaire += Housing.Name + ssCh;
      ssLuminaire += HousingOptic.Name + ssCh;
      // Numbers here are formatted with the current culture, since no format provider is passed,
      // so the decimal separator depends on the machine's regional settings.
      ssLuminaire += PhotometricProduct.NrOfLamps + ssCh;
      ssLuminaire += Lamp.Name + ssCh;
      // The LOR column shows CIECode[4] with five decimals, for example 0.8 gives "0.80000".
      ssLuminaire += PhotometricPerformance.CIECode[4].ToString("F5") + ssCh;
      ssLuminaire += PhotometricProduct.CorrectionFactor.ToString("F5") + ssCh;
      ssLuminaire += (int)Housing.GeometricalShape.LumShape + ssCh;
      // A dimension is printed with three decimals only when greater than zero; otherwise the
      // column stays empty but keeps its tab, so later columns stay aligned.
      if(Housing.GeometricalShape.Length > 0)
      {
        ssLuminaire += Housing.GeometricalShape.Length.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      if(Housing.GeometricalShape.Width > 0)
      {
        ssLuminaire += Housing.GeometricalShape.Width.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      if(Housing.GeometricalShape.Height > 0)
      {
        ssLuminaire += Housing.GeometricalShape.Height.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      if(Housing.GeometricalShape.Diameter > 0)
      {
        ssLuminaire += Housing.GeometricalShape.Diameter.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      ssLuminaire += (int)HousingOptic.OpticalShape.LumShape + ssCh;
      if(HousingOptic.OpticalShape.Length > 0)
      {
        ssLuminaire += HousingOptic.OpticalShape.Length.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      if(HousingOptic.OpticalShape.Width > 0)
      {
        ssLuminaire += HousingOptic.OpticalShape.Width.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      if(HousingOptic.OpticalShape.Height > 0)
      {
        ssLuminaire += HousingOptic.OpticalShape.Height.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      if(HousingOptic.OpticalShape.Diameter > 0)
      {
        ssLuminaire += HousingOptic.OpticalShape.Diameter.ToString("F3") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      // Surfaces are printed with two decimals when greater than -1, so a stored 0 appears as
      // "0.00".
      if (HousingOptic.Surface76 > -1)
      {
        ssLuminaire += HousingOptic.Surface76.ToString("F2") + ssCh;
      }
      else
      {
        ssLuminaire += ssCh;
      }
      if(HousingOptic.Surface85 > -1)
      {
        // The last field gets no trailing tab when a value is present.
        ssLuminaire += HousingOptic.Surface85.ToString("F2");
      }
      else
      {
        ssLuminaire += ssCh;
      }
      aLuminaireString = ssLuminaire;
      return errorcode;
    }

    //--public--GetLuminaireDiagram--------------------------------------------
    public int GetLuminaireDiagram(int aTemplateId, int aWidth, int aHeight, out Bitmap aPicture)
    {
      // aPicture is null unless the bitmap data arrives and no error occurred.
      int errorcode = CErrorPdt.PDT_NO_ERROR;
      aPicture = null;
      if(GeneralInfo.PdtLumId < 0)
      {
        errorcode = SendLuminaireToPdtCom(false);
      }
      if(GeneralInfo.PdtLumId >= 0)                 // if error occurs at SendLuminaireToPdtCom().
      {
        if(CPPS.PdtComInstance != null)
        {
          IData7 lPdtCom = CPPS.PdtComInstance as IData7;
          IOutput3 lPdtOut = CPPS.PdtComInstance as IOutput3;
          // Both interfaces are needed: IData7 sets the corrected values, IOutput3 sets the output
          // size, frame, title and type and delivers the bitmap.
          if((lPdtCom != null) && (lPdtOut != null))
          {
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtCom.SetCorrectedValues(GeneralInfo.PdtLumId, aTemplateId, 1);
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtOut.SetMaxOutputWidth(aWidth);
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtOut.SetMaxOutputHeight(aHeight);
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              // The frame is switched on and the title off for the diagram of the given template.
              errorcode = lPdtOut.SetShowFrame(GeneralInfo.PdtLumId, aTemplateId, 1);
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtOut.SetShowTitle(GeneralInfo.PdtLumId, aTemplateId, 0);
            }
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtOut.SetOutputType((int)PdtOutputType.PDT_BITMAP);
            }
            Object lObject = null;
            if(errorcode == CErrorPdt.PDT_NO_ERROR)
            {
              errorcode = lPdtOut.BitmapData(GeneralInfo.PdtLumId, aTemplateId, out lObject);
            }
            if((errorcode == CErrorPdt.PDT_NO_ERROR) && (lObject != null))
            {
              // The returned object is a byte array; it is written into a memory stream from which
              // a Bitmap is built.
              int lSize1 = ((Byte[])lObject).Length;
              Byte[] lPointer1 = (Byte[])lObject;
              Stream lTemp1 = new MemoryStream();
              lTemp1.Write(lPointer1, 0, lSize1);
              aPicture = new Bitmap(lTemp1);
            }
          }
        }
      }
      if(errorcode == CErrorPdt.PDT_NO_ERROR)
      {
        errorcode = RemoveLuminaireFromPdtCom();
      }
      return errorcode;
    }

    //--public-RotateDistributionAllowed------------------------------------------
    public bool RotateDistributionAllowed(Int16 aN_quadrant)
    {
      // Quadrant 0 is always allowed and needs no PDT-COM call. For any other quadrant PDT-COM
      // decides, and the result is true only when the call succeeds and reports a positive value;
      // every error leads to false without being passed on.
      bool lResult = false;
      if(aN_quadrant == 0)
      {
        lResult = true;
      }
      else
      {
        int errorcode = CErrorPdt.PDT_NO_ERROR;
        if(GeneralInfo.PdtLumId < 0)
        {
          errorcode = SendLuminaireToPdtCom(false);
        }
        if(GeneralInfo.PdtLumId >= 0)                 // if error occurs at SendLuminaireToPdtCom().
        {
          if(CPPS.PdtComInstance != null)
          {
            IData7 lPdtCom = CPPS.PdtComInstance as IData7;
            if(lPdtCom != null)
            {
                int lN_quadrant = aN_quadrant;
                int lResult1 = 0;
                // The Int16 quadrant is widened to int for the PDT-COM call.
                errorcode = lPdtCom.RotateDistributionAllowed(GeneralInfo.PdtLumId, lN_quadrant, out lResult1);
                if((errorcode == CErrorPdt.PDT_NO_ERROR) && (lResult1 > 0))
                {
                    lResult = true;
                }
            }
          }
        }
        if(errorcode == CErrorPdt.PDT_NO_ERROR)
        {
          errorcode = RemoveLuminaireFromPdtCom();
        }
      }
      return lResult;
    }

    //--public-RotateDistribution-------------------------------------------------
    public bool RotateDistribution(Int16 aN_quadrant, out int aErrorCode)
    {
      // RotateDistributionAllowed registers and removes the luminaire itself, so this method
      // registers it a second time. After a successful rotation FillLORsPdtCom reads the rotated
      // tables back and removes the registration, which leaves PdtLumId at -1 and makes the final
      // removal below a no-op.
      bool lResult = false;
      aErrorCode = CErrorPdt.PDT_NO_ERROR;
      if(RotateDistributionAllowed(aN_quadrant) == false)
      {
        return false;
      }
      if(aN_quadrant == 0)
      {
        return true;
      }
      // Plane symmetry code 3 returns true without asking PDT-COM to rotate anything.
      if(Measurement.SymmetryCodePlanes == 3)
      {
        return true;
      }
      if(GeneralInfo.PdtLumId < 0)
      {
        aErrorCode = SendLuminaireToPdtCom(false);
      }
      if(GeneralInfo.PdtLumId >= 0)                 // if error occurs at SendLuminaireToPdtCom().
      {
        if(CPPS.PdtComInstance != null)
        {
          IData7 lPdtCom = CPPS.PdtComInstance as IData7;
          if(lPdtCom != null)
          {
            int lQuadrant = aN_quadrant;
            aErrorCode = lPdtCom.RotateDistribution(GeneralInfo.PdtLumId, lQuadrant);
            if(aErrorCode == CErrorPdt.PDT_NO_ERROR)
            {
              aErrorCode = FillLORsPdtCom();
              if(aErrorCode == CErrorPdt.PDT_NO_ERROR)
              {
                lResult = true;
              }
            }
          }
        }
      }
      if(aErrorCode == CErrorPdt.PDT_NO_ERROR)
      {
        aErrorCode = RemoveLuminaireFromPdtCom();
      }
      return lResult;
    }

    //--local methods---------------------------------------------------------


    //--public-ForceCLuminaire----------------------------------------------------
    public void ForcePreconditionForCLuminaire()
    {
        // Each pass scans neighbouring cone angles and remembers the last index i where angle i is
        // not below angle i+1 minus FLOAT_EPSILON, removes that cone and its intensity row, and
        // scans again until all angles strictly increase. Cones 0, 10, 10, 20 flag index 1 and
        // become 0, 10, 20; cones 0, 30, 20 flag index 1 and become 0, 20.
        bool lCorrelationChecked = false;
        bool lPlaneAnglesChecked = false;
        int aSwapAngle = 0;
        int count;
        while(lCorrelationChecked == false)
        {
          count = IntensityTable.NrOfConeAngles;
          lCorrelationChecked = true;
          for(int i = 0; i < count - 1; i++)
          {
            if(!(IntensityTable.ListConeAngles[i] < (IntensityTable.ListConeAngles[i + 1] - FLOAT_EPSILON)))
            {
              lCorrelationChecked= false;
              aSwapAngle = i;
            }
          }
          if(lCorrelationChecked == false)
          {
            RemoveConeAngle(aSwapAngle);
          }
        }
        // Plane angles get the same treatment, removing plane columns until the plane angles
        // strictly increase.
        while(lPlaneAnglesChecked == false)
        {
          lPlaneAnglesChecked = true;
          count = IntensityTable.NrOfPlaneAngles;
          for(int i = 0; i < count - 1; i++)
          {
            if(!(IntensityTable.ListPlaneAngles[i] < (IntensityTable.ListPlaneAngles[i + 1] - FLOAT_EPSILON)))
            {
              lPlaneAnglesChecked = false;
              aSwapAngle = i;
            }
          }
          if (lPlaneAnglesChecked == false)
          {
            RemovePlaneAngle(aSwapAngle);
          }
        }
        count = IntensityTable.NrOfPlaneAngles;
        for (int i = 0; i < count - 1; i++)
        {
          if (!CheckPlaneAngle(IntensityTable.ListPlaneAngles[i]))
          {
            aSwapAngle = i;
          }
        }
    }

    //--private-Remove1ConeAngle--------------------------------------------------
    private void RemoveConeAngle(int aAngle)
    {
      // The smaller angle array and intensity matrix are filled by skipping the removed index,
      // with k as the compacted position, then copied into the table's existing objects. Removing
      // index 1 from four cones moves cones 0, 2 and 3 to positions 0, 1 and 2, and the intensity
      // rows move the same way.
      CAngles lConeAngles = new CAngles(IntensityTable.NrOfConeAngles - 1);
      CIntensityValues lArrayAngles = new CIntensityValues(IntensityTable.NrOfConeAngles - 1,
                                      IntensityTable.NrOfPlaneAngles);
      int i;
      int j;
      int k;
      int tmpPlaneAnglesCount = IntensityTable.NrOfPlaneAngles;
      int tmpConeAnglesCount = IntensityTable.NrOfConeAngles;
      k = 0;
      for(i = 0; i < tmpConeAnglesCount; i++)
      {
        if(i != aAngle)
        {
          lConeAngles[k] = IntensityTable.ListConeAngles[i];
          k++;
        }
      }
      IntensityTable.ListConeAngles.Copy(lConeAngles);
      k = 0;
      for(i = 0; i < tmpConeAnglesCount; i++)
      {
        if(i != aAngle)
        {
          for(j = 0; j < tmpPlaneAnglesCount; j++)
          {
            lArrayAngles[k, j] = IntensityTable.ListIntensityValues[i, j];
          }
          k++;
        }
      }
      IntensityTable.ListIntensityValues.Copy(lArrayAngles);
    }

    //--private--Remove1PlaneAngle------------------------------

    private void RemovePlaneAngle(int aAngle)
    {
      // Works like RemoveConeAngle, but drops a plane angle and the matching intensity column, so
      // cone j of old plane i goes to [j, k].
      CAngles lPlaneAngles = new CAngles(IntensityTable.NrOfPlaneAngles - 1);
      CIntensityValues lArrayAngles = new CIntensityValues(IntensityTable.NrOfConeAngles,
                                      IntensityTable.NrOfPlaneAngles - 1);
      int i;
      int j;
      int k;
      int tmpPlaneAnglesCount = IntensityTable.NrOfPlaneAngles;
      int tmpConeAnglesCount = IntensityTable.NrOfConeAngles;
      k = 0;
      for(i = 0; i < tmpPlaneAnglesCount; i++)
      {
        if(i != aAngle)
        {
          lPlaneAngles[k] = IntensityTable.ListPlaneAngles[i];
          k++;
        }
      }
      IntensityTable.ListPlaneAngles.Copy(lPlaneAngles);

      k = 0;
      for(i = 0; i < tmpPlaneAnglesCount; i++)
      {
        if(i != aAngle)
        {
          for(j = 0; j < tmpConeAnglesCount; j++)
          {
            lArrayAngles[j, k] = IntensityTable.ListIntensityValues[j, i];
          }
          k++;
        }
      }
      IntensityTable.ListIntensityValues.Copy(lArrayAngles);
    }

    //--private--Check1PlaneAngle-------------------------------------------------
    private bool CheckPlaneAngle(Double aPlaneAngle)
    {
      bool invalid = true;
      switch (Measurement.System)
      {
      case EMeasurementSystem.C_GAMMA:
        switch (Measurement.SymmetryCodePlanes)
        {
        case 1:
          if ((aPlaneAngle / (180.0 / Math.PI) < 0) || (aPlaneAngle / (180.0 / Math.PI) > Math.PI))
          {
            invalid = false;
          }
          break;
        case 2:
          if ((aPlaneAngle / (180.0 / Math.PI) < Math.PI / 2) || (aPlaneAngle / (180.0 / Math.PI) > 3 * Math.PI / 2))
          {
            invalid = false;
          }
          break;
        case 3:
          {
            if (aPlaneAngle / (180.0 / Math.PI) != 0)
            {
              invalid = false;
            }
          }
          break;
        case 4:
          if ((aPlaneAngle / (180.0 / Math.PI) < 0) || (aPlaneAngle / (180.0 / Math.PI) > 2 * Math.PI))
          {
            invalid = false;
          }
          break;
        case 5:
          if ((aPlaneAngle / (180.0 / Math.PI) < 0) || (aPlaneAngle / (180.0 / Math.PI) > Math.PI / 2))
          {
            invalid = false;
          }
          break;
        }
        break;
      case EMeasurementSystem.B_BETA:
        switch (Measurement.SymmetryCodePlanes)
        {
        case 1:
          if ((aPlaneAngle / (180.0 / Math.PI) < 0) || (aPlaneAngle / (180.0 / Math.PI) > Math.PI))
          {
            invalid = false;
          }
          break;
        case 2:
          if ((aPlaneAngle / (180.0 / Math.PI) < -Math.PI / 2) || (aPlaneAngle / (180.0 / Math.PI) > Math.PI / 2))
          {
            invalid = false;
          }
          break;
        case 3:
          {
            if (aPlaneAngle / (180.0 / Math.PI) != 0)
            {
              invalid = false;
            }
          }
          break;
        case 4:
          if ((aPlaneAngle / (180.0 / Math.PI) < -Math.PI) || (aPlaneAngle / (180.0 / Math.PI) > Math.PI))
          {
            invalid = false;
          }
          break;
        case 5:
          if ((aPlaneAngle / (180.0 / Math.PI) < 0) || (aPlaneAngle / (180.0 / Math.PI) > Math.PI / 2))
          {
            invalid = false;
          }
          break;
        }
        break;
      }
      return invalid;
    }
    //--public IsValid -------------------------------------------
    public ELuminaireDataValid IsValid(out int aErrorField)
    {
      // Checks run in a fixed order and only the first failure is reported: zero or negative flux
      // gives InputRequired, every other failed rule gives NotValid, and aErrorField stays 0 when
      // all pass.
      ELuminaireDataValid lRes = ELuminaireDataValid.Valid;
      aErrorField = 0;
      if((lRes == ELuminaireDataValid.Valid) && (PhotometricProduct.Flux <= 0))
      {
        lRes = ELuminaireDataValid.InputRequired;
        aErrorField = CErrorPdt.PDT_INVALID_LUMEN_OUTPUT;
      }
      if((lRes == ELuminaireDataValid.Valid) && (PhotometricProduct.NrOfLamps < 1))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_NUMBER_OF_LAMPS;
      }
      if((lRes == ELuminaireDataValid.Valid) && (Measurement.System != EMeasurementSystem.B_BETA)
           && (Measurement.System != EMeasurementSystem.C_GAMMA))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_MEASUREMENT_SYSTEM;
      }
      if((lRes == ELuminaireDataValid.Valid) && (Measurement.LumenBasis <= 0))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_LUMEN_BASIS;
      }
      if((lRes == ELuminaireDataValid.Valid) && 
         ((Measurement.SymmetryCodeCones < 3) || (Measurement.SymmetryCodeCones > 5)))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_SYMMETRY_CONE_CODE;
      }
      if((lRes == ELuminaireDataValid.Valid) && 
        ((Measurement.SymmetryCodePlanes < 1) || (Measurement.SymmetryCodePlanes > 5)))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_SYMMETRY_PLANE_CODE;
      }
      // Both angle counts must lie between 1 and 361.
      if((lRes == ELuminaireDataValid.Valid) && 
        ((IntensityTable.NrOfPlaneAngles <= 0) || (IntensityTable.NrOfPlaneAngles > 361)))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_PLANE_ANGLE;
      }
      if(lRes == ELuminaireDataValid.Valid)
      {
        // Angles must strictly increase, in their stored units; starting from -10 means the first
        // angle must be above -10, which radian values down to -pi, about -3.14, satisfy. The loop
        // ends as soon as aErrorField is set.
        double lLastAngle = -10;
        for(int i = 0; (i < IntensityTable.ListPlaneAngles.Length()) && (aErrorField == 0); i++)
        {
          if(lLastAngle < IntensityTable.ListPlaneAngles[i])
          {
            lLastAngle = IntensityTable.ListPlaneAngles[i];
          }
          else
          {
            lRes = ELuminaireDataValid.NotValid;
            aErrorField = CErrorPdt.PDT_INVALID_PLANE_ANGLE;
          }
        }
      }
      if((lRes == ELuminaireDataValid.Valid) && 
        ((IntensityTable.NrOfConeAngles <= 0) || (IntensityTable.NrOfConeAngles > 361)))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_CONE_ANGLE;
      }
      if(lRes == ELuminaireDataValid.Valid)
      {
        double lLastAngle = -10;
        for(int i = 0; (i < IntensityTable.ListConeAngles.Length()) && (aErrorField == 0); i++)
        {
          if(lLastAngle < IntensityTable.ListConeAngles[i])
          {
            lLastAngle = IntensityTable.ListConeAngles[i];
          }
          else
          {
            lRes = ELuminaireDataValid.NotValid;
            aErrorField = CErrorPdt.PDT_INVALID_CONE_ANGLE;
          }
        }
      }
      // The intensity matrix must have exactly one row per cone angle and one column per plane
      // angle.
      if((lRes == ELuminaireDataValid.Valid) && ((IntensityTable.ListIntensityValues.SizePlane != 
        IntensityTable.NrOfPlaneAngles) || (IntensityTable.ListIntensityValues.SizeCone != 
        IntensityTable.NrOfConeAngles)))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_INTENSITY;
      }
      // The B angle and the tilt are checked in degrees against -180 to 180 with FLOAT_EPSILON
      // tolerance, the same test applied before they are sent to PDT-COM.
      if((lRes == ELuminaireDataValid.Valid) && (CheckAngle_min180_plus180(Measurement.BAngle / Math.PI * 180.0) == false))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_B_ANGLE;
      }
      if((lRes == ELuminaireDataValid.Valid) && (PhotometricProduct.CorrectionFactor <= 0))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_CORRECTION_FACTOR;
      }
      if((lRes == ELuminaireDataValid.Valid) && (CommercialInfo.SecurityLevel < 0))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_SECURITY_LEVEL;
      }
      if((lRes == ELuminaireDataValid.Valid) && (CheckAngle_min180_plus180(Measurement.TiltAtMeasurement / Math.PI * 180.0) == false))
      {
        lRes = ELuminaireDataValid.NotValid;
        aErrorField = CErrorPdt.PDT_INVALID_TILT_ANGLE;
      }
      return lRes;
    }

    //--public IsValid -------------------------------------------
    /// <summary>
    /// Runs the checks of IsValid(out int) and names the first field that fails, as
    /// CPPS.GetInvalidFieldErrorString expects it; EInvalidField.None when all pass.
    /// </summary>
    public EInvalidField IsValid()
    {
      int lErrorField;
      // The returned validity level is discarded; only the error field decides which EInvalidField
      // value comes back.
      IsValid(out lErrorField);
      switch(lErrorField)
      {
      case CErrorPdt.PDT_INVALID_LUMEN_OUTPUT:        return EInvalidField.ipInvalidLuminous;
      case CErrorPdt.PDT_INVALID_NUMBER_OF_LAMPS:     return EInvalidField.Code;
      case CErrorPdt.PDT_INVALID_MEASUREMENT_SYSTEM:  return EInvalidField.NumberOfLamps;
      case CErrorPdt.PDT_INVALID_LUMEN_BASIS:         return EInvalidField.LampFlux;
      case CErrorPdt.PDT_INVALID_SYMMETRY_CONE_CODE:  return EInvalidField.LampPower;
      case CErrorPdt.PDT_INVALID_SYMMETRY_PLANE_CODE: return EInvalidField.LampType;
      case CErrorPdt.PDT_INVALID_PLANE_ANGLE:         return EInvalidField.LuminaireFlux;
      case CErrorPdt.PDT_INVALID_CONE_ANGLE:          return EInvalidField.Width;
      case CErrorPdt.PDT_INVALID_INTENSITY:           return EInvalidField.Height;
      case CErrorPdt.PDT_INVALID_B_ANGLE:             return EInvalidField.Diameter;
      case CErrorPdt.PDT_INVALID_CORRECTION_FACTOR:   return EInvalidField.Colour;
      case CErrorPdt.PDT_INVALID_SECURITY_LEVEL:      return EInvalidField.Lor;
      case CErrorPdt.PDT_INVALID_TILT_ANGLE:          return EInvalidField.Photometry;
      default:                                        return EInvalidField.None;
      }
    }

    //--public--SetGeoShapeToOptShapeIfUndef-------------------------------------
    public void SetGeoShapeToOptShapeIfUndef()
    {
      // The optic shape is copied only when the housing shape is UNDEFINED and none of its four
      // dimensions is positive, so a housing with any positive dimension keeps its own shape.
      if((Housing.GeometricalShape.LumShape == ELumShape.UNDEFINED) &&
          (Housing.GeometricalShape.Diameter <= 0) && (Housing.GeometricalShape.Height <= 0) &&
          (Housing.GeometricalShape.Width <= 0) && (Housing.GeometricalShape.Length <= 0))
      {
        Housing.GeometricalShape.Copy(HousingOptic.OpticalShape);
      }
    }

    //--private--Check a double value----------------------------------------------
    private bool CheckDouble(double aDouble, bool aAllowZero)
    {
      // aAllowZero chooses between >= 0 and > 0; the -1 marker for missing values fails either
      // way.
      if(aAllowZero)
      {
        return (aDouble >= 0);
      }
      else
      {
        return (aDouble > 0);
      }
    }

    //--private--Check a int value--------------------------------------------------
    private bool CheckInt(int aInt, bool aAllowZero)
    {
      if(aAllowZero)
      {
        return (aInt >= 0);
      }
      else
      {
        return (aInt > 0);
      }
    }

    //--private--Check an angle ----------------------------------------------------
    private bool CheckAngle_min180_plus180(double aAngle)
    {
      // The value is in degrees and both ends are inclusive with a FLOAT_EPSILON margin, so
      // 180.0000001 passes and 181 fails.
      return ((aAngle >= -180 - FLOAT_EPSILON) && (aAngle <= (180 + FLOAT_EPSILON)));
    }
	
	//--public static CreateLumStatus-------------------------------------------------
	  public static ELumStatus CreateLumStatus(string aStrStatus)
      {
          // Only the first character counts, compared case-insensitively, so "Released" and "r"
          // both give LUMSTAT_RELEASED; other letters give LUMSTAT_UNKNOWN, and an empty string
          // throws because character 0 does not exist.
          switch(Char.ToLower(aStrStatus[0]))
          {
          case 'f':
              return ELumStatus.LUMSTAT_FADE_OUT;
          case 'p':
              return ELumStatus.LUMSTAT_PRELIMINARY;
          case 's': 
              return ELumStatus.LUMSTAT_SPECIAL;
          case 'c':
              return ELumStatus.LUMSTAT_COMPETITIVE;
          case 'd':
              return ELumStatus.LUMSTAT_DEVELOPMENT;
          case 'q':
              return ELumStatus.LUMSTAT_QUALITY_CONTROL;
          case 'r':
              return ELumStatus.LUMSTAT_RELEASED;
          case 't':
              return ELumStatus.LUMSTAT_TEMPORARY;
          default:
              return ELumStatus.LUMSTAT_UNKNOWN;
          }
      }
}
}
