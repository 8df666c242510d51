/*
 * Reads a photometry file in the TM14 layout, whose header line must start with "CIBSE/1", and
 * converts it into an ILuminaire. RecognizeFile accepts a file by its .cib or .tm14 extension, or
 * else by finding that marker in its first string. ReadFromFile reads every field in a fixed order
 * into the ivTM14_ fields and then checks the ranges of the vertical and horizontal angles; it
 * throws a CLuminaireFileReadException that names the first field that fails. CreateLuminaire
 * works only from those fields, so ReadFromFile must have completed on the same instance first.
 * From them it derives the housing and optical shapes, a plane symmetry code and the intensity
 * table. Angles and sizes are compared within the tolerance SingleEps rather than exactly.
 */
using System;
using System.Text;
using System.IO;

using pps.Exceptions;
using luminaire;


namespace pps
{
    /// <summary>
    /// Specific procedures to read europeab standard data photometry files in TM14 format
    /// </summary>
    internal class CFileReaderTm14 : CFileReader
    {

        //String Header
        //String TestReport
        //String CatalogId
        //String LuminaireDescr
        //String LampDesrc
        //String LampOther
        //String Line7
        //String Line8
        //
        //LONG NrOfLamps
        //LONG PhotometryType
        //
        //DOUBLE Width,Length,Height
        //DOUBLE Ballastfactor
        //DOUBLE InputPower
        //DOUBLE InputVA
        //
        //DOUBLE DesignAttitude
        //
        //LONG NrVertAngles
        //LONG NrHorzAngles
        //DOUBLE VertAngle[NrVertAngles]
        //DOUBLE HorzAngle[NrHorzAngles]
        //DOUBLE Intensity[NrHorzAngles*NrVertAngles]
        //
        //LONG GlareShape
        //DOUBLE OptAreaBase
        //DOUBLE OptAreaSide
        //DOUBLE OptAreaEnd
        private const double SingleEps = 1.1920928955078125e-07;

        /// <summary>
        /// The eight text lines at the top of the file, read in this order. Only the header's
        /// content is checked, for its "CIBSE/1" prefix; the other seven only have to be readable.
        /// </summary>
        private string ivTM14_Header;
        private string ivTM14_TestReport;
        private string ivTM14_CatalogId;
        private string ivTM14_LuminaireDescr;
        private string ivTM14_LampDescr;
        private string ivTM14_LampOther;
        private string ivTM14_Line7;
        private string ivTM14_Line8;

        /// <summary>
        /// ReadFromFile rejects any value below 1.
        /// </summary>
        private long ivTM14_NrOfLamps;
        /// <summary>
        /// Only 1 or 2 pass ReadFromFile. CreateLuminaire maps 1 to the C measurement system and 2
        /// to the B system.
        /// </summary>
        private long ivTM14_PhotometryType;

        /// <summary>
        /// Housing size, each value required to be non-negative. CreateLuminaire treats the housing
        /// as rectangular when at least two of the three exceed SingleEps.
        /// </summary>
        private double ivTM14_Width;
        private double ivTM14_Length;
        private double ivTM14_Height;
        /// <summary>
        /// Must be non-negative; CreateLuminaire copies it to the correction factor.
        /// </summary>
        private double ivTM14_BallastFactor;
        /// <summary>
        /// Must be non-negative; CreateLuminaire copies it to the power consumption.
        /// </summary>
        private double ivTM14_InputPower;
        private double ivTM14_InputVA;

        private double ivTM14_DesignAttitude;

        /// <summary>
        /// Sizes of the two angle arrays. NrHorzAngles is kept below Int16.MaxValue because
        /// CreateLuminaire casts the plane count to Int16 and may add one closing plane.
        /// </summary>
        private long ivTM14_NrVertAngles;
        private long ivTM14_NrHorzAngles;
        private double[] ivTM14_VertAngle;
        /// <summary>
        /// Horizontal angles in degrees. They must strictly increase, except in the wrapped type 1
        /// layout from 270 to 90 that ReadFromFile allows.
        /// </summary>
        private double[] ivTM14_HorzAngle;
        /// <summary>
        /// Holds NrHorzAngles blocks of NrVertAngles values, one block per horizontal angle. The
        /// value for plane p and cone c sits at p * NrVertAngles + c.
        /// </summary>
        private double[] ivTM14_Intensity;

        /// <summary>
        /// CreateLuminaire uses this to choose how the three OptArea values become an optical
        /// shape: 1 rectangular, 2 round, 3 cylindrical, and any other value a point.
        /// </summary>
        private long ivTM14_GlareShape;
        /// <summary>
        /// Projected areas seen from base, side and end. ReadFromFile allows values down to
        /// -SingleEps, and CreateLuminaire uses only the ones above SingleEps.
        /// </summary>
        private double ivTM14_OptAreaBase;
        private double ivTM14_OptAreaSide;
        private double ivTM14_OptAreaEnd;


        /// <summary>
        /// Creates an instance of the CFileReaderTm14 class.
        ///	<p>aFileName	: File name to read from or to write to</p>
        /// <p>aRefNameWithFamily	:TRUE if the reference name must include the family part.</p> 
        /// </summary>
		public CFileReaderTm14( String aFileName, Boolean aRefNameWithFamily ) 
			: base( aFileName, aRefNameWithFamily ) 
		{
			// Starts every field at its empty value; the angle and intensity arrays stay null
			// until ReadFromFile allocates them.
			CleanUp();
		}


        /// <summary>
        /// Method to clean up all variables in the class and give them their default value.
        /// </summary>
		protected override void CleanUp() 
		{
            // Strings become empty, numbers zero and arrays null, so no value from a previous read
            // remains in the reader.
            ivTM14_Header = "";
            ivTM14_TestReport = "";
            ivTM14_CatalogId = "";
            ivTM14_LuminaireDescr = "";
            ivTM14_LampDescr = "";
            ivTM14_LampOther = "";
            ivTM14_Line7 = "";
            ivTM14_Line8 = "";

            ivTM14_NrOfLamps = 0;
            ivTM14_PhotometryType = 0;

            ivTM14_Width = 0.0;
            ivTM14_Length = 0.0;
            ivTM14_Height = 0.0;
            ivTM14_BallastFactor = 0.0;
            ivTM14_InputPower = 0.0;
            ivTM14_InputVA = 0.0;

            ivTM14_DesignAttitude = 0.0;

            ivTM14_NrVertAngles = 0;
            ivTM14_NrHorzAngles = 0;
            ivTM14_VertAngle = null;
            ivTM14_HorzAngle = null;
            ivTM14_Intensity = null;

            ivTM14_GlareShape = 0;
            ivTM14_OptAreaBase = 0.0;
            ivTM14_OptAreaSide = 0.0;
            ivTM14_OptAreaEnd = 0.0;
        }


        /// <summary>
        /// Method to check whether a horizontal angle exists for the specified value
        /// </summary>
        /// <param name="aAngle">Value to be checked against existing angles</param>
        /// <returns>TRUE if the angle exists, or FALSE otherwise</returns>
        private Boolean AngleInHorzAngleTable( double aAngle ) 
		{
			// The angle is first wrapped into the range the two loops produce: 370 becomes 10, -90
			// becomes 270, and 360 itself becomes 0.
			bool lIsOK = false;

            while (aAngle > 359.99999988079071) aAngle -= 360.0;
            while (aAngle < 0.0) aAngle += 360.0;

            {
                // A linear search over ivTM14_HorzAngle that stops at the first stored angle
                // within SingleEps of the wrapped value. The array must already have been filled
                // by ReadFromFile.
                for (int i = 0; (! lIsOK) && (i < ivTM14_NrHorzAngles); ++i)
                    lIsOK = (ivTM14_HorzAngle[i] > aAngle - SingleEps) && (ivTM14_HorzAngle[i] < aAngle + SingleEps);
            }
			return lIsOK;
		}


        /// <summary>
        /// Method to read a string from an ascii file.
        /// <p>aReturnValue	:The resulting string from the ascii file.</p>
        /// </summary>
        private Boolean ReadString(out string aReturnValue)
        {
            // Wraps the StringBuilder overload. aReturnValue is assigned even when the read
            // reports failure, so callers must check the returned flag.
            bool lOK;
            StringBuilder lBuilder = new StringBuilder();

            lOK = ReadString(lBuilder);
            aReturnValue = lBuilder.ToString();

            return lOK;
        }


        /// <summary>
        /// Method to check whether a file is of the type TM14.
        /// </summary>
        /// <returns>true if the file is succesfully recognized as a proper TM14 photometry file</returns>
		public Boolean RecognizeFile() 
		{
			// The extension test ignores case, so "a.CIB" and "a.Tm14" are accepted without the
			// file being opened.
			Boolean lBool = false;
			String lFileTypeCode=Path.GetExtension( ivFileName );

			lBool=(String.Compare( lFileTypeCode, ".cib", true ) == 0)
				|| (String.Compare( lFileTypeCode, ".tm14", true ) == 0);

			if (! lBool) 
			{
				try
				{
					// The file is opened only when the extension does not match, and only its
					// first string is inspected. The marker may appear anywhere in that string and
					// in any letter case, so "cibse/1 data" passes.
					OpenFileReader();

                    StringBuilder lBuilder = new StringBuilder();
                    if (ReadString(lBuilder))
                    {
                        String lIdentifier = lBuilder.ToString().ToUpper();
                        lBool = lIdentifier.Contains("CIBSE/1");
                    }

					CloseFileReader();
				}
				catch( Exception e )
				{
					// Any failure while opening or reading is rethrown as a general read error,
					// with the original exception kept inside.
					throw new CLuminaireFileReadException(
						CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR],  e );
				}
			}
			return lBool;
		}


        /// <summary>
        /// Returns at most the first aMaxLength characters of aName.
        /// </summary>
        private String Left( String aName, int aMaxLength )
        {
            // aName must not be null. A name no longer than aMaxLength comes back whole; a
            // 40-character name with aMaxLength 30 keeps characters 0 to 29.
            String lResult;
            if (aName.Length > aMaxLength)
                lResult = aName.Substring(0, aMaxLength);
            else
                lResult = aName.ToString();
            return lResult;
        }


        /// <summary>
        /// Method to read a TM14 file.
        /// </summary>
		protected override void ReadFromFile() 
		{
			// A single exception variable is reused for every field. Each error carries the file
			// name and the name of the failing field as parameters.
			CLuminaireFileReadException e=null;

            // The header must begin with "CIBSE/1" exactly, in upper case. Math.Min keeps
            // Substring in range for headers shorter than seven characters, and those then fail
            // the comparison.
            if (! ReadString(out ivTM14_Header) || ! ivTM14_Header.Substring(0, Math.Min(ivTM14_Header.Length, 7)).Equals("CIBSE/1"))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "Header" };
                throw e;
            }

            if (! ReadString(out ivTM14_TestReport))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "TestReport" };
                throw e;
            }
            if (! ReadString(out ivTM14_CatalogId))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "CatalogId" };
                throw e;
            }
            if (! ReadString(out ivTM14_LuminaireDescr))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "LuminaireDescr" };
                throw e;
            }
            if (! ReadString(out ivTM14_LampDescr))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "LampDescr" };
                throw e;
            }
            if (! ReadString(out ivTM14_LampOther))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "LampOther" };
                throw e;
            }
            if (! ReadString(out ivTM14_Line7))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "Line7" };
                throw e;
            }
            if (! ReadString(out ivTM14_Line8))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "Line8" };
                throw e;
            }

            // NrOfLamps must be at least 1. PhotometryType is limited to 1 or 2, and later
            // switches on this field depend on that limit.
            if (! ReadLong(out ivTM14_NrOfLamps) || ivTM14_NrOfLamps < 1)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "NrOfLamps" };
                throw e;
            }
            if (! ReadLong(out ivTM14_PhotometryType) || ivTM14_PhotometryType < 1 || ivTM14_PhotometryType > 2)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "PhotometryType" };
                throw e;
            }

            // Width, length, height, ballast factor and input power must not be negative. InputVA
            // and DesignAttitude only have to parse.
            if (! ReadDouble(out ivTM14_Width) || ivTM14_Width < 0.0)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "Width" };
                throw e;
            }
            if (! ReadDouble(out ivTM14_Length) || ivTM14_Length < 0.0)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "Length" };
                throw e;
            }
            if (! ReadDouble(out ivTM14_Height) || ivTM14_Height < 0.0)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "Height" };
                throw e;
            }
            if (! ReadDouble(out ivTM14_BallastFactor) || ivTM14_BallastFactor < 0.0)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "BallastFactor" };
                throw e;
            }
            if (! ReadDouble(out ivTM14_InputPower) || ivTM14_InputPower < 0.0)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "InputPower" };
                throw e;
            }
            if (! ReadDouble(out ivTM14_InputVA))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "InputVA" };
                throw e;
            }

            if (! ReadDouble(out ivTM14_DesignAttitude))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "DesignAttitude" };
                throw e;
            }

            // The upper bound keeps the count castable to int, which the CAngles and
            // CIntensityValues constructors in CreateLuminaire receive.
            if (! ReadLong(out ivTM14_NrVertAngles) || ivTM14_NrVertAngles < 1 || ivTM14_NrVertAngles > int.MaxValue)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "NrVertAngles" };
                throw e;
            }
            // Keeping NrHorzAngles below 32767 leaves room for lSysP to grow by one and still fit
            // Int16. The product bound keeps the intensity count reachable by the int loop index
            // below. Because both factors are already bounded, the product cannot overflow long.
            if (! ReadLong(out ivTM14_NrHorzAngles) || ivTM14_NrHorzAngles < 1 || ivTM14_NrHorzAngles >= Int16.MaxValue
             || ivTM14_NrVertAngles * ivTM14_NrHorzAngles > int.MaxValue)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "NrHorzAngles" };
                throw e;
            }

            // The arrays are sized only after the counts pass their checks. The file then supplies
            // all vertical angles, then all horizontal angles, then the intensities plane by
            // plane.
            ivTM14_VertAngle = new double[ivTM14_NrVertAngles];
            ivTM14_HorzAngle = new double[ivTM14_NrHorzAngles];
            ivTM14_Intensity = new double[ivTM14_NrVertAngles * ivTM14_NrHorzAngles];

            for (int i = 0; i < ivTM14_NrVertAngles; ++i)
                if (! ReadDouble(out ivTM14_VertAngle[i]))
                {
                    e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                    e.Parameters = new String[] { ivFileName, "VertAngle" };
                    throw e;
                }
            for (int i = 0; i < ivTM14_NrHorzAngles; ++i)
                if (! ReadDouble(out ivTM14_HorzAngle[i]))
                {
                    e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                    e.Parameters = new String[] { ivFileName, "HorzAngle" };
                    throw e;
                }
            for (int i = 0; i < ivTM14_NrHorzAngles * ivTM14_NrVertAngles; ++i)
                if (! ReadDouble(out ivTM14_Intensity[i]))
                {
                    e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                    e.Parameters = new String[] { ivFileName, "Intensity" };
                    throw e;
                }
            // Any integer is accepted here; CreateLuminaire turns values it does not handle into a
            // point shape.
            if (! ReadLong(out ivTM14_GlareShape))
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "GlareShape" };
                throw e;
            }

            // Values down to -SingleEps pass, so a small negative such as -0.0000001 is accepted.
            if (! ReadDouble(out ivTM14_OptAreaBase) || ivTM14_OptAreaBase < - SingleEps)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "OptAreaBase" };
                throw e;
            }
            if (! ReadDouble(out ivTM14_OptAreaSide) || ivTM14_OptAreaSide < - SingleEps)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "OptAreaSide" };
                throw e;
            }
            if (! ReadDouble(out ivTM14_OptAreaEnd) || ivTM14_OptAreaEnd < - SingleEps)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "OptAreaEnd" };
                throw e;
            }

            // Order and range checks run only after the whole file has been read, so an unreadable
            // later field is reported before a bad angle order. Vertical angles must strictly
            // increase, so equal neighbours fail.
            for (int i = 1; i < ivTM14_NrVertAngles; ++i)
                if (ivTM14_VertAngle[i] <= ivTM14_VertAngle[i - 1])
                {
                    e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                    e.Parameters = new String[] { ivFileName, "VertAngle" };
                    throw e;
                }

            Boolean lIsOK = false;

            // For type 1 the first and last vertical angles must be 0 and 90, 0 and 180, or 90 and
            // 180. For type 2 they must be -90 and 90. Each endpoint may differ by SingleEps; for
            // example, type 1 angles 0, 5, ..., 175 fail.
            switch (ivTM14_PhotometryType)
            {
                case 1:
                    lIsOK = lIsOK || (ivTM14_VertAngle[0] >= - SingleEps && ivTM14_VertAngle[0] <= SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] >= 90.0 - SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] <= 90.0 + SingleEps);
                    lIsOK = lIsOK || (ivTM14_VertAngle[0] >= - SingleEps && ivTM14_VertAngle[0] <= SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] >= 180.0 - SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] <= 180.0 + SingleEps);
                    lIsOK = lIsOK || (ivTM14_VertAngle[0] >= 90.0 - SingleEps && ivTM14_VertAngle[0] <= 90.0 + SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] >= 180.0 - SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] <= 180.0 + SingleEps);
                    break;
                case 2:
                    lIsOK = lIsOK || (ivTM14_VertAngle[0] >= -90.0 - SingleEps && ivTM14_VertAngle[0] <= -90.0 + SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] >= 90.0 - SingleEps && ivTM14_VertAngle[ivTM14_NrVertAngles - 1] <= 90.0 + SingleEps);
                    break;
                // PhotometryType was limited to 1 or 2 above, so this branch cannot be reached by
                // a file that passed that check.
                default: // should never happen
                    e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR]);
                    throw e;
            }
            if (! lIsOK)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "VertAngle" };
                throw e;
            }

            lIsOK = true;

            // A type 1 table running from 270 to 90 may pass through a single 0. For example, 270,
            // 300, 330, 0, 30, 60, 90: the 0 is accepted once, 30 > 0 holds, and the rest
            // increase. A second 0 fails, and so does a jump such as 345 to 15 that skips 0.
            if (ivTM14_PhotometryType == 1 
             && ivTM14_HorzAngle[0] >= 270.0 - SingleEps && ivTM14_HorzAngle[0] <= 270.0 + SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] >= 90.0 - SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] <= 90.0 + SingleEps)
            {
                Boolean lHasZeroAngle = false;

                for (int i = 1; lIsOK && i < ivTM14_NrHorzAngles; ++i)
                {
                    if (ivTM14_HorzAngle[i] >= - SingleEps && ivTM14_HorzAngle[i] <= SingleEps)
                    {
                        lIsOK = lIsOK && ! lHasZeroAngle;
                        lHasZeroAngle = true;
                    }
                    else
                        lIsOK = lIsOK && ivTM14_HorzAngle[i] > ivTM14_HorzAngle[i - 1];
                }
            }
            else
            {
                // Every other layout needs strictly increasing horizontal angles.
                for (int i = 1; lIsOK && i < ivTM14_NrHorzAngles; ++i)
                    lIsOK = lIsOK && ivTM14_HorzAngle[i] > ivTM14_HorzAngle[i - 1];
            }

            if (! lIsOK)
            {
                e = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]);
                e.Parameters = new String[] { ivFileName, "HorzAngle" };
                throw e;
            }
		}


        /// <summary>
        /// This method copies all information available in the TM14 file into the Luminaire's data structure.
        /// </summary>
        /// <param name="aLuminaire">The luminaire data structure to be filled by the file's data</param>
        protected override void CreateLuminaire(ILuminaire aLuminaire)
        {
            // Housing shape.
            CShape lHousingShape = new CShape();

            // For example, length 1.2, width 0.6 and height 0 give a rectangular housing of 1.2 ×
            // 0.6 × 0. Length 1.2 alone gives a point, and the dimensions are not copied.
            if ((ivTM14_Length > SingleEps && ivTM14_Width > SingleEps) || (ivTM14_Length > SingleEps && ivTM14_Height > SingleEps) || (ivTM14_Width > SingleEps && ivTM14_Height > SingleEps))
            {
                lHousingShape.LumShape = ELumShape.emRectangularLum;
                lHousingShape.Length = ivTM14_Length;
                lHousingShape.Width = ivTM14_Width;
                lHousingShape.Height = ivTM14_Height;
            }
            else
            {
                lHousingShape.LumShape = ELumShape.emPointLuminaire;
            }

            CShape l_oShapeO = new CShape();

            switch (ivTM14_GlareShape)
            {
                case 1:
                    // With base = L·W, side = L·H and end = W·H, each dimension is recovered from
                    // all three areas. Example: base 2, side 1 and end 0.5 give L = √(2·1/0.5) =
                    // 2, W = √(2·0.5/1) = 1 and H = √(1·0.5/2) = 0.5.
                    if (ivTM14_OptAreaBase > SingleEps && ivTM14_OptAreaSide > SingleEps && ivTM14_OptAreaEnd > SingleEps)
                    {
                        l_oShapeO.LumShape = ELumShape.emRectangularLum;
                        l_oShapeO.Length = Math.Sqrt(ivTM14_OptAreaBase * ivTM14_OptAreaSide / ivTM14_OptAreaEnd);
                        l_oShapeO.Width = Math.Sqrt(ivTM14_OptAreaBase * ivTM14_OptAreaEnd / ivTM14_OptAreaSide);
                        l_oShapeO.Height = Math.Sqrt(ivTM14_OptAreaSide * ivTM14_OptAreaEnd / ivTM14_OptAreaBase);
                    }
                    else if (ivTM14_OptAreaBase > SingleEps)
                    {
                        // Entered when the base is positive but side or end is not. The base area
                        // is split into length and width in the housing's length-to-width ratio,
                        // so their product stays equal to the base. Example: base 2 with a 2 × 1
                        // housing gives factors √2 and 1/√2, so length 2 and width 1. Height then
                        // comes from side / length, or else end / width, or else 0.
                        double l_FactorH = 1.0, l_FactorW = 1.0;
                        if (lHousingShape.LumShape == ELumShape.emRectangularLum
                         && lHousingShape.Length > SingleEps && lHousingShape.Width > SingleEps)
                        {
                            l_FactorH = Math.Sqrt(lHousingShape.Length / lHousingShape.Width);
                            l_FactorW = Math.Sqrt(lHousingShape.Width / lHousingShape.Length);
                        }
                        l_oShapeO.LumShape = ELumShape.emRectangularLum;
                        l_oShapeO.Length = Math.Sqrt(ivTM14_OptAreaBase) * l_FactorH;
                        l_oShapeO.Width = Math.Sqrt(ivTM14_OptAreaBase) * l_FactorW;
                        if (ivTM14_OptAreaSide > SingleEps)
                        {
                            l_oShapeO.Height = ivTM14_OptAreaSide / l_oShapeO.Length;
                        }
                        else if (ivTM14_OptAreaEnd > SingleEps)
                        {
                            l_oShapeO.Height = ivTM14_OptAreaEnd / l_oShapeO.Width;
                        }
                        else
                        {
                            l_oShapeO.Height = 0.0;
                        }
                    }
                    else if (ivTM14_OptAreaSide > SingleEps)
                    {
                        // Same scheme from the side area, which is split into length and height in
                        // the housing's length-to-height ratio. Width then comes from base /
                        // length, or else end / height.
                        double l_FactorL = 1.0, l_FactorH = 1.0;
                        if (lHousingShape.LumShape == ELumShape.emRectangularLum
                         && lHousingShape.Length > SingleEps && lHousingShape.Height > SingleEps)
                        {
                            l_FactorL = Math.Sqrt(lHousingShape.Length / lHousingShape.Height);
                            l_FactorH = Math.Sqrt(lHousingShape.Height / lHousingShape.Length);
                        }
                        l_oShapeO.LumShape = ELumShape.emRectangularLum;
                        l_oShapeO.Length = Math.Sqrt(ivTM14_OptAreaSide) * l_FactorL;
                        l_oShapeO.Height = Math.Sqrt(ivTM14_OptAreaSide) * l_FactorH;
                        if (ivTM14_OptAreaBase > SingleEps)
                        {
                            l_oShapeO.Width = ivTM14_OptAreaBase / l_oShapeO.Length;
                        }
                        else if (ivTM14_OptAreaEnd > SingleEps)
                        {
                            l_oShapeO.Width = ivTM14_OptAreaEnd / l_oShapeO.Height;
                        }
                        else
                        {
                            l_oShapeO.Width = 0.0;
                        }
                    }
                    else if (ivTM14_OptAreaEnd > SingleEps)
                    {
                        // Same scheme from the end area, which is split into width and height in
                        // the housing's width-to-height ratio. Length then comes from base /
                        // width, or else side / height.
                        double l_FactorW = 1.0, l_FactorH = 1.0;
                        if (lHousingShape.LumShape == ELumShape.emRectangularLum
                         && lHousingShape.Width > SingleEps && lHousingShape.Height > SingleEps)
                        {
                            l_FactorW = Math.Sqrt(lHousingShape.Width / lHousingShape.Height);
                            l_FactorH = Math.Sqrt(lHousingShape.Height / lHousingShape.Width);
                        }
                        l_oShapeO.LumShape = ELumShape.emRectangularLum;
                        l_oShapeO.Width = Math.Sqrt(ivTM14_OptAreaEnd) * l_FactorW;
                        l_oShapeO.Height = Math.Sqrt(ivTM14_OptAreaEnd) * l_FactorH;
                        if (ivTM14_OptAreaBase > SingleEps)
                        {
                            l_oShapeO.Length = ivTM14_OptAreaBase / l_oShapeO.Width;
                        }
                        else if (ivTM14_OptAreaSide > SingleEps)
                        {
                            l_oShapeO.Length = ivTM14_OptAreaSide / l_oShapeO.Height;
                        }
                        else
                        {
                            l_oShapeO.Length = 0.0;
                        }
                    }
                    else
                    {
                        // No area exceeds SingleEps, so no rectangle can be formed.
                        l_oShapeO.LumShape = ELumShape.emPointLuminaire;
                    }
                    break;
                case 2:
                    // A round shape needs all three areas equal within SingleEps. The diameter is
                    // taken from the base as a disc area, d = 2√(A/π), so a base of π gives a
                    // diameter of 2.
                    if (ivTM14_OptAreaBase > SingleEps
                        && ivTM14_OptAreaSide > ivTM14_OptAreaBase - SingleEps && ivTM14_OptAreaSide < ivTM14_OptAreaBase + SingleEps
                        && ivTM14_OptAreaEnd > ivTM14_OptAreaBase - SingleEps && ivTM14_OptAreaEnd < ivTM14_OptAreaBase + SingleEps)
                    {
                        //all distances are equal, so it must be a round luminaire
                        l_oShapeO.LumShape = ELumShape.emRoundLum;
                        l_oShapeO.Diameter = 2.0 * Math.Sqrt(ivTM14_OptAreaBase / Math.PI);
                    }
                    else
                    {
                        l_oShapeO.LumShape = ELumShape.emPointLuminaire;
                    }
                    break;
                case 3:
                    // A cylinder takes its diameter from the base as a disc area and its height
                    // from the side area divided by that diameter. Example: base π and side 4 give
                    // diameter 2 and height 2.
                    if (ivTM14_OptAreaBase > SingleEps)
                    {
                        l_oShapeO.LumShape = ELumShape.emCylindricalLum;
                        l_oShapeO.Diameter = 2.0 * Math.Sqrt(ivTM14_OptAreaBase / Math.PI);
                        l_oShapeO.Height = ivTM14_OptAreaSide / l_oShapeO.Diameter;
                    }
                    else
                    {
                        l_oShapeO.LumShape = ELumShape.emPointLuminaire;
                    }
                    break;
                default: //unsupported type
                    l_oShapeO.LumShape = ELumShape.emPointLuminaire;
                    break;
            }



            // The initial value covers a PhotometryType outside 1 and 2, which ReadFromFile does
            // not let through.
            EMeasurementSystem lMeasurementSystem = EMeasurementSystem.emTypeCSystem;
            switch (ivTM14_PhotometryType)
            {
                case 1:
                    lMeasurementSystem = EMeasurementSystem.emTypeCSystem;
                    break;
                case 2:
                    lMeasurementSystem = EMeasurementSystem.emTypeBSystem;
                    break;
            }

            // lSysC becomes the plane symmetry code and lSysP the number of plane columns in the
            // intensity table.
            Int16 lSysC = 4;
            Int16 lSysP = (Int16) ivTM14_NrHorzAngles;
            switch(ivTM14_PhotometryType)
            {
                case 1:
                    // Because angles strictly increase, a first and a last angle both at 0 mean a
                    // single plane at 0, which gets code 3.
                    if (ivTM14_HorzAngle[0] > - SingleEps && ivTM14_HorzAngle[0] < SingleEps  && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] > - SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] < SingleEps)
                    {
                        lSysC = 3;
                        lSysP = (Int16)ivTM14_NrHorzAngles;
                    }
                    else  if (ivTM14_HorzAngle[0] > - SingleEps && ivTM14_HorzAngle[0] < SingleEps  && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] > 90.0 - SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] < 90.0 + SingleEps)
                    {
                        lSysC = 5;
                        lSysP = (Int16)ivTM14_NrHorzAngles;
                    }
                    else  if (ivTM14_HorzAngle[0] > - SingleEps && ivTM14_HorzAngle[0] < SingleEps  && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] > 180.0 - SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] < 180.0 + SingleEps)
                    {
                        lSysC = 1;
                        lSysP = (Int16)ivTM14_NrHorzAngles;
                    }
                    else if (ivTM14_HorzAngle[0] > 90.0 - SingleEps && ivTM14_HorzAngle[0] < 90.0 + SingleEps  && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] > 270.0 - SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] < 270.0 + SingleEps)
                    {
                        // Both the 90–270 layout and the wrapped 270–90 layout get code 2. The
                        // wrapped one is remapped to 90–270 further down.
                        lSysC = 2;
                        lSysP = (Int16)ivTM14_NrHorzAngles;
                    }
                    else if (ivTM14_HorzAngle[0] > 270.0 - SingleEps && ivTM14_HorzAngle[0] < 270.0 + SingleEps  && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] > 90.0 - SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] < 90.0 + SingleEps)
                    {
                        lSysC = 2;
                        lSysP = (Int16)ivTM14_NrHorzAngles;
                    }                    
                    else
                    {
                        lSysC = 4;
                        lSysP = (Int16)ivTM14_NrHorzAngles;

                        // For a type 1 full set of planes that does not end at 360°, one extra
                        // plane is added. The code below fills it as the closing plane.
                        if (! (ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] > 360.0 - SingleEps))
                        {
                            // For example, planes 0, 30, ..., 330 are 12 from the file, and lSysP
                            // becomes 13. A table that already ends at 360 keeps lSysP equal to
                            // the file's count.
                            ++lSysP;
                        }
                    }
                    break;
                case 2:
                    // Type 2 tables starting at 0 and ending at or below 90 get code 1. Anything
                    // else, such as -90 to 90, gets code 4, and type 2 tables get no extra plane.
                    if (ivTM14_HorzAngle[0] > - SingleEps && ivTM14_HorzAngle[0] < SingleEps && ivTM14_HorzAngle[ivTM14_NrHorzAngles - 1] < 90.0 + SingleEps )
                    {
                        lSysC = 1;
                        lSysP = (Int16)ivTM14_NrHorzAngles;
                    }else
                    {
                        lSysC = 4;
                        lSysP = (Int16)ivTM14_NrHorzAngles;
                    }
                    break;
            }

            // The luminaire description is split across two names: characters 0–29 go to the
            // housing and 30–59 to the optic. A description of 30 characters or fewer leaves the
            // optic name empty.
            aLuminaire.Housing.Name = Left(ivTM14_LuminaireDescr,30);
            if(ivTM14_LuminaireDescr.Length > 30)
                aLuminaire.HousingOptic.Name = Left(ivTM14_LuminaireDescr.Substring(30),30);
            else
                aLuminaire.HousingOptic.Name = "";

            // Both shapes are set on the luminaire before SetGeoShapeToOptShapeIfUndef runs.
            aLuminaire.Housing.GeometricalShape = lHousingShape;
            aLuminaire.HousingOptic.OpticalShape = l_oShapeO;
            ((CLuminaire)aLuminaire).SetGeoShapeToOptShapeIfUndef();
            
            aLuminaire.PhotometricProduct.NrOfLamps = (Int32)this.ivTM14_NrOfLamps;
            // The lamp name keeps the first 30 characters of the lamp description, the measurement
            // code keeps the first 10 of the test report, and the lamp family code is cleared.
            aLuminaire.Lamp.Name = this.Left(ivTM14_LampDescr,30);
            aLuminaire.Lamp.LampFamilyCode = "";
            aLuminaire.PhotometricProduct.PowerConsumption = this.ivTM14_InputPower;
            aLuminaire.Measurement.Code = this.Left(ivTM14_TestReport,10);
            aLuminaire.Measurement.System = lMeasurementSystem;
            // The lumen basis is fixed at 1000, and the ballast factor read from the file becomes
            // the correction factor.
            aLuminaire.Measurement.LumenBasis = 1000.0;
            aLuminaire.PhotometricProduct.CorrectionFactor = this.ivTM14_BallastFactor;

            // The cone symmetry code is fixed at 4. The plane list and intensity table are sized
            // with lSysP, which can be one more than the number of planes in the file.
            aLuminaire.Measurement.SymmetryCodeCones = 4;
            aLuminaire.Measurement.SymmetryCodePlanes = lSysC;
            aLuminaire.IntensityTable.ListConeAngles = (IAngles)new CAngles((int)this.ivTM14_NrVertAngles);
            aLuminaire.IntensityTable.ListPlaneAngles = (IAngles)new CAngles((int)lSysP);
            aLuminaire.IntensityTable.ListIntensityValues = (IIntensityValues)new CIntensityValues((int)this.ivTM14_NrVertAngles,(int)lSysP);

            // Cone angles are stored as degrees divided by CONSTANTS.RAD_TO_DEGREE, the same scale
            // in which the closing plane below is set to 2π.
            for(int ci=0;ci<this.ivTM14_NrVertAngles;++ci)
                aLuminaire.IntensityTable.ListConeAngles[ci] = this.ivTM14_VertAngle[ci]/CONSTANTS.RAD_TO_DEGREE;
            // Only type 1 can reach this branch, because type 2 angles must strictly increase.
            // Each wrapped angle is shifted by 180 modulo 360, so 270, 0, 90 become 90, 180, 270
            // and match code 2.
            if(ivTM14_HorzAngle[0] > (270.0 - SingleEps) && ivTM14_HorzAngle[0] < (270.0 + SingleEps)  && ivTM14_HorzAngle[ivTM14_NrHorzAngles-1] > (90.0 - SingleEps) && ivTM14_HorzAngle[ivTM14_NrHorzAngles-1] < (90.0 + SingleEps))
            {
                for(int cp=0;cp<this.ivTM14_NrHorzAngles;++cp)
                    aLuminaire.IntensityTable.ListPlaneAngles[cp] = ((ivTM14_HorzAngle[cp] + 180.0) % 360.0)/CONSTANTS.RAD_TO_DEGREE;
            }else
            {
                for(int cp=0;cp<this.ivTM14_NrHorzAngles;++cp)
                    aLuminaire.IntensityTable.ListPlaneAngles[cp] = this.ivTM14_HorzAngle[cp]/CONSTANTS.RAD_TO_DEGREE;
            }

            // The extra slot takes the closing angle 2π. When the file already ends at 360, no
            // slot was added, and this overwrites the file's own last plane angle.
            if(lSysC == 4 && ivTM14_PhotometryType == 1)
            {
                aLuminaire.IntensityTable.ListPlaneAngles[lSysP-1] = 2.0*Math.PI;
            }

      
            // The file's intensities are plane-major and are copied into [cone, plane]. In the
            // wrapped layout the plane columns are filled in reverse. With planes 270, 0, 90, the
            // data for 90 lands in the column at 90, the data for 0 at 180, and the data for 270
            // at 270.
            for(int cp=0;cp<this.ivTM14_NrHorzAngles;++cp)
            {
                for(int ci=0;ci<this.ivTM14_NrVertAngles;++ci)
                {
                    double l_double = this.ivTM14_Intensity[cp*ivTM14_NrVertAngles+ci];
                    if(ivTM14_HorzAngle[0] > (270.0 - SingleEps) && ivTM14_HorzAngle[0] < (270.0 + SingleEps)  && ivTM14_HorzAngle[ivTM14_NrHorzAngles-1] > (90.0 - SingleEps) && ivTM14_HorzAngle[ivTM14_NrHorzAngles-1] < (90.0 + SingleEps))
                        aLuminaire.IntensityTable.ListIntensityValues[ci,(int)(this.ivTM14_NrHorzAngles-1-cp)] = l_double;
                    else
                        aLuminaire.IntensityTable.ListIntensityValues[ci,cp] = l_double;
                }
            }

            // The closing plane repeats the intensities of the file's first plane. As with its
            // angle, this replaces the file's last plane when no slot was added.
            if(lSysC == 4 && ivTM14_PhotometryType == 1)
            {
                for(int ci=0;ci<this.ivTM14_NrVertAngles;++ci)
                {
                    double l_double = this.ivTM14_Intensity[ci];
                    aLuminaire.IntensityTable.ListIntensityValues[ci,lSysP - 1] = l_double;
                }
            }

            ((CLuminaire) aLuminaire).EqualizeGammaIs0Or180Values();

            // The reference name is built last, from names and counts already set on the
            // luminaire, with the family flag passed to the constructor.
            ILuminaireFactory lFactory = new CLuminaireFactory();
            aLuminaire.GeneralInfo.ReferenceName = lFactory.
                CreateLuminaireReferenceName( aLuminaire.CommercialInfo.CatalogFamilyName ,
                aLuminaire.Housing.Name , aLuminaire.PhotometricProduct.NrOfLamps,
                aLuminaire.Lamp.Name , aLuminaire.Lamp.ColourCode , aLuminaire.PhotometricProduct.GearName,
                aLuminaire.HousingOptic.Name, ivRefNameWithFamily );
        }
	}
}
