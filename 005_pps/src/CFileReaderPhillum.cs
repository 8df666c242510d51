/*
 * Reads a luminaire photometry text file made of KEY=VALUE records, checks each value against its
 * allowed range and keeps it in private fields, then copies those fields into an ILuminaire. The
 * constructor resets every field through CleanUp. RecognizeFile accepts a file by its extension or
 * by its first record. ReadFromFile walks the records through the inherited ReadString,
 * dispatching on the key; text and list values may continue over later records, and every missing
 * mandatory key is reported once the stream ends. CreateLuminaire then builds shapes, converts
 * angles from degrees to radians and fills the intensity table, so it needs a completed
 * ReadFromFile because it indexes the arrays that method allocates.
 */
using System;
using System.Collections.Generic;
using System.Text;

using pps.Exceptions;
using luminaire;

using System.IO;
using System.Globalization;

namespace pps
{
    /// <summary>
    /// Reader for one file; its fields are filled by ReadFromFile and only read by CreateLuminaire,
    /// so the field defaults set in CleanUp are what the luminaire receives for any optional key
    /// the file leaves out.
    /// </summary>
    internal class CFileReaderPhillum : CFileReader
    {
        /// <summary>
        /// Degrees per radian (180 divided by pi). Every angle in the file is in degrees and is
        /// divided by this before it is handed to the luminaire, for example 90 / 57.2958 gives
        /// about 1.5708 radians.
        /// </summary>
        private const double RAD_TO_DEG = 57.29577951308232;

        // FORMAT parameters

        private string ivpPHL_MeasurementStatus;
        /// <summary>
        /// Raw text of each descriptive key is kept as read, after the value has been trimmed,
        /// unless a comment on the key's branch says otherwise.
        /// </summary>
        private string ivpPHL_MeasurementCode;
        private string ivpPHL_MeasurementSequence;
        /// <summary>
        /// Either empty or a normalised "yyyy-MM-dd" string; a DATE value that fails the checks in
        /// ReadFromFile leaves it empty instead of raising an error.
        /// </summary>
        private string ivpPHL_MeasurementDate;
        private string ivpPHL_OriginCountry;
        private string ivpPHL_BrandName;
        private string ivpPHL_FamilyName;
        private string ivpPHL_FamilyCode;
        /// <summary>
        /// Holds a readable label for the known four-letter application codes, or the uppercased
        /// code itself when the code is not in the list.
        /// </summary>
        private string ivpPHL_MainApplicationArea;
        private string ivpPHL_ShortDescription;
        /// <summary>
        /// Short and full descriptions may span several physical lines, because the quoted text is
        /// read character by character until the closing quote.
        /// </summary>
        private string ivpPHL_FullDescription;
        private string ivpPHL_HousingName;
        private string ivpPHL_OpticName;
        private string ivpPHL_BLID;
        private string ivpPHL_LampName;
        /// <summary>
        /// Must be greater than zero once LAFLUX has been read; stays 0 only when the key is
        /// absent, which ReadFromFile then rejects.
        /// </summary>
        private float ivPHL_LampFlux;
        /// <summary>
        /// Must be at least 1 once read; NLPS is mandatory, so 0 never survives a successful read.
        /// </summary>
        private int ivPHL_NrOfLamps;
        private string ivpPHL_LampColour;
        private float ivPHL_LuminaireWattage;
        private float ivPHL_LuminaireVoltage;
        /// <summary>
        /// Shape codes 0..3 from GEOTYPE map to UNDEFINED, SPHERE, CYLINDER and CUBOID; the chosen
        /// shape decides which of the three lengths below must be present.
        /// </summary>
        private ELumShape ivPHL_GeoType;
        /// <summary>
        /// Lengths may be zero but not negative; their meaning (height, width, length or diameter)
        /// depends on the shape, as mapped in CreateLuminaire.
        /// </summary>
        private float ivPHL_GeoLength1;
        private float ivPHL_GeoLength2;
        private float ivPHL_GeoLength3;
        /// <summary>
        /// Same 0..3 mapping and length rules as the housing shape, applied to the light-emitting
        /// opening.
        /// </summary>
        private ELumShape ivPHL_OptType;
        private float ivPHL_OptLength1;
        private float ivPHL_OptLength2;
        private float ivPHL_OptLength3;
        /// <summary>
        /// Five values, each an integer from the file divided by 100; null when CIECODE is absent,
        /// in which case the luminaire keeps its own CIE values.
        /// </summary>
        private float[] ivpPHL_CIECode;
        /// <summary>
        /// -1 marks "not given"; any value read from the file is zero or more, so the sentinel
        /// cannot clash with real data.
        /// </summary>
        private float ivPHL_SpacingHeightRatioLength;
        private float ivPHL_SpacingHeightRatioCross;
        /// <summary>
        /// Two angles in degrees, each in 0..90; null when VBA is absent.
        /// </summary>
        private float[] ivpPHL_VisualBeamAngle;
        private int ivPHL_KFactor;  // -1 if not defined, 1..5 if defined
        private string ivpPHL_UTEClassification;
        /// <summary>
        /// Parsed and range-checked (0..1) but not passed on to the luminaire.
        /// </summary>
        private float ivPHL_LampColourFactor;
        /// <summary>
        /// -1 marks "not given"; read values are zero or more.
        /// </summary>
        private float ivPHL_Surface76;
        private float ivPHL_Surface85;
        /// <summary>
        /// Degrees in -180..180 as read; converted to radians only in CreateLuminaire.
        /// </summary>
        private double ivPHL_BAngle;
        private double ivPHL_TiltAtMeasurement;
        /// <summary>
        /// Defaults to 1, so a file without CORR leaves intensities unscaled by whatever uses the
        /// factor.
        /// </summary>
        private float ivPHL_CorrectionFactor;
        /// <summary>
        /// Holds "C-GAMMA" or "B-BETA" after PTYP is read; CreateLuminaire compares against these
        /// exact strings.
        /// </summary>
        private string ivpPHL_MeasurementSystem;
        private float ivPHL_LumenBasis;
        /// <summary>
        /// Cone symmetry code, 3..5 when read; plane symmetry code below allows 1..5.
        /// </summary>
        private int ivPHL_SymmetryCodeCones;
        private int ivPHL_SymmetryCodePlanes;

        // ANGLES parameters

        private int ivPHL_PlaneAngles;
        /// <summary>
        /// Counts come from NCON and NPLA and must be read before CONA, PLANA and ITABLE, since
        /// those branches size their arrays from them; each count lies in 1..361 once set.
        /// </summary>
        private int ivPHL_ConeAngles;
        /// <summary>
        /// Plane and cone angles in degrees, in file order; each list is checked so that it does
        /// not go backwards.
        /// </summary>
        private double[] ivpPHL_PlaneAngle;
        private double[] ivpPHL_ConeAngle;

        // INTENSITY parameters

        private float[,] ivpPHL_ITable;
    
        /// <summary>
        /// aRefNameWithFamily is stored by the base class and used again in CreateLuminaire when
        /// the reference name is built.
        /// </summary>
        public CFileReaderPhillum(string aFileName, bool aRefNameWithFamily)
            : base(aFileName, aRefNameWithFamily)
        {
            // Starts from a fully reset state so that sentinel values, not stale data, represent
            // keys the file omits.
            this.CleanUp();
        }

        /// <summary>
        /// Puts every field back to its "not read" value: empty strings, zero counts, null arrays,
        /// UNDEFINED shapes and the -1 or 1 sentinels that CreateLuminaire passes through unchanged
        /// when a key is missing.
        /// </summary>
        protected override void CleanUp()
        {
            // FORMAT parameters

            ivpPHL_MeasurementStatus = " ";
            // Unlike the status field, the remaining strings start empty, so an absent key yields
            // "" in the luminaire.
            ivpPHL_MeasurementCode = "";
            ivpPHL_MeasurementSequence = "";
            ivpPHL_MeasurementDate = "";
            ivpPHL_OriginCountry = "";
            ivpPHL_BrandName = "";
            ivpPHL_FamilyName = "";
            ivpPHL_FamilyCode = "";
            ivpPHL_MainApplicationArea = "";
            ivpPHL_ShortDescription = "";
            ivpPHL_FullDescription = "";
            ivpPHL_HousingName = "";
            ivpPHL_OpticName = "";
            ivpPHL_BLID = "";
            ivpPHL_LampName = "";
            ivPHL_LampFlux = 0f;
            ivPHL_NrOfLamps = 0;
            ivpPHL_LampColour = "";
            ivPHL_LuminaireWattage = 0f;
            ivPHL_LuminaireVoltage = 0f;
            ivPHL_GeoType = ELumShape.UNDEFINED;
            ivPHL_GeoLength1 = 0f;
            ivPHL_GeoLength2 = 0f;
            ivPHL_GeoLength3 = 0f;
            ivPHL_OptType = ELumShape.UNDEFINED;
            ivPHL_OptLength1 = 0f;
            ivPHL_OptLength2 = 0f;
            ivPHL_OptLength3 = 0f;
            ivpPHL_CIECode = null;
            // -1 rather than 0 for the optional ratios, surfaces and K factor, so a legitimately
            // read 0 can be told apart from "absent".
            ivPHL_SpacingHeightRatioLength = -1;
            ivPHL_SpacingHeightRatioCross = -1;
            ivpPHL_VisualBeamAngle = null;
            ivPHL_KFactor = -1;
            ivpPHL_UTEClassification = "";
            ivPHL_LampColourFactor = 0f;
            ivPHL_Surface76 = -1f;
            ivPHL_Surface85 = -1f;
            ivPHL_BAngle = 0.0;
            ivPHL_TiltAtMeasurement = 0.0;
            // Neutral multiplier used when CORR is missing.
            ivPHL_CorrectionFactor = 1f;
            ivpPHL_MeasurementSystem = "";
            ivPHL_LumenBasis = 0f;
            // Symmetry codes stay 0 until read; ReadFromFile requires both keys, so 0 never
            // reaches the luminaire after a successful read.
            ivPHL_SymmetryCodeCones = 0;
            ivPHL_SymmetryCodePlanes = 0;

            // ANGLES parameters

            ivPHL_PlaneAngles = 0;
            // Zero counts are how CONA, PLANA and ITABLE detect that NCON or NPLA has not appeared
            // yet.
            ivPHL_ConeAngles = 0;
            ivpPHL_PlaneAngle = null;
            ivpPHL_ConeAngle = null;

            // INTENSITY parameters

            ivpPHL_ITable = null;
        }

        /// <summary>
        /// Returns true when the extension matches, without opening the file; otherwise it opens
        /// the file, reads only the first record and closes it again. Any failure while opening or
        /// reading is rethrown as a read exception that wraps the original.
        /// </summary>
        public bool RecognizeFile()
        {
            bool lRecognized = false;

            // GetExtension includes the leading dot, which is why the comparison below uses
            // ".phl".
            string lExt = Path.GetExtension(ivFileName);
            // Case-insensitive compare, so ".PHL" and ".Phl" are accepted as well.
            lRecognized = (string.Compare(lExt, ".phl", true) == 0);
            if (lRecognized == false)
            {
                try
                {
                    StringBuilder lsb = new StringBuilder();
                    // Only reached for other extensions; the content check needs the reader open,
                    // and it is closed again below so a later read can start afresh.
                    this.OpenFileReader();
                    // Only the first record is inspected; a file whose format line is not first is
                    // not recognised by content.
                    if (base.ReadString(lsb) == true)
                    {
                        // Uppercased so the content test is case-insensitive, e.g. "format =
                        // phillum" passes.
                        string ls = lsb.ToString().ToUpper();
                        // All three pieces must occur somewhere in the record, in any order; the
                        // exact value check happens later in ReadFromFile.
                        lRecognized = ls.Contains("FORMAT") && ls.Contains("=") && ls.Contains("PHILLUM");
                    }
                    this.CloseFileReader();
                }
                catch (Exception lEx)
                {
                    // Every exception inside the try, including one from opening the file,
                    // surfaces as the same general read error with the cause attached as inner
                    // exception.
                    throw new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR], lEx);
                }
            }
            return lRecognized;
        }

        /// <summary>
        /// Reads records until the stream ends, filling fields per key and throwing a read
        /// exception with the file name and key as parameters on the first invalid value. After the
        /// loop it enforces the mandatory keys in a fixed order, so only the first missing one is
        /// reported. Keys it does not know are skipped silently.
        /// </summary>
        protected override void ReadFromFile()
        {
            // Reused for every error thrown below; each throw creates a fresh instance, so nothing
            // carries over between errors.
            CLuminaireFileReadException lEx = null;
            // Each flag records that a mandatory or conditionally mandatory key was seen with a
            // valid value; they are checked only after the whole file has been read.
            bool lMandatoryFormat = false;
            bool lMandatoryVersion = false;
            bool lMandatoryHousing = false;
            bool lMandatoryLamp = false;
            bool lMandatoryFlux = false;
            bool lMandatoryNumLamps = false;
            bool lMandatoryPTyp = false;
            bool lMandatoryLuBa = false;
            bool lMandatorySymCon = false;
            bool lMandatorySymPlane = false;
            bool lMandatoryGeoL1 = false;
            bool lMandatoryGeoL2 = false;
            bool lMandatoryGeoL3 = false;
            bool lMandatoryOptL1 = false;
            bool lMandatoryOptL2 = false;
            bool lMandatoryOptL3 = false;
            // A fixed culture with "." as decimal separator makes "12.5" parse the same on every
            // machine, whatever the user's regional settings are.
            CultureInfo lUSCulture = new CultureInfo("en-US");
            lUSCulture.NumberFormat.NumberDecimalSeparator = ".";
            StringBuilder lNextChars = new StringBuilder();
            // Peek guards against reading past the end; the loop also stops as soon as ReadString
            // reports no further record.
            while ((ivFile.Peek() != -1) && (ReadString(lNextChars) == true))
            {
                // Only the first '=' splits key from value, so a value may itself contain '='
                // characters.
                int lInd = lNextChars.ToString().IndexOf("=");
                // Records without '=' or starting with it are ignored; this is also how blank
                // lines and free text between keys are passed over.
                if (lInd > 0)
                {
                    // The key is uppercased but not trimmed, so it matches only if it is delivered
                    // by ReadString without surrounding blanks; the value is trimmed on both
                    // sides.
                    string ls = lNextChars.ToString(0, lInd).ToUpper();
                    string lsRight = lNextChars.ToString(lInd + 1, lNextChars.Length - lInd - 1).Trim();
                    if (ls == "FORMAT")
                    {
                        // The value must equal the format tag exactly, uppercase included; unlike
                        // RecognizeFile this test is case-sensitive on the value.
                        lMandatoryFormat = (lsRight == "PHILLUM");
                    }
                    else if (ls == "VERSION")
                    {
                        // Versions below 3 are accepted, e.g. "2.1"; "3" or "3.0" throws. A
                        // non-numeric value throws from Parse itself.
                        float lVersion = float.Parse(lsRight, lUSCulture);
                        if (lVersion >= 3f)
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "VERSION" };
                            throw lEx;
                        }
                        lMandatoryVersion = true;
                    }
                    else if (ls == "STATUS")
                    {
                        ivpPHL_MeasurementStatus = lsRight;
                    }
                    else if (ls == "MCOD")
                    {
                        ivpPHL_MeasurementCode = lsRight;
                    }
                    else if (ls == "MCODSEQ")
                    {
                        ivpPHL_MeasurementSequence = lsRight;
                    }
                    else if (ls == "DATE")
                    {
                        // Cleared first so that any date failing the checks below leaves an empty
                        // date instead of raising an error.
                        this.ivpPHL_MeasurementDate = "";
                        bool lIsValid = false;
                        int lYear = -1, lMonth = -1, lDay = -1;
                        int lNumOfChars = 0;
                        string ls2 = lsRight.Trim();
                        // Any exception inside the format check, such as an index beyond the
                        // string, only marks the date invalid.
                        try
                        {
                            #region Check Date format
                            // Minimum string lenght is 8: "1995.0.8"=8
                            // Maximum string lenght is 10: "1995.12.31"=10 
                            if ((ls2 != "") && (ls2.Length >= 8) && (ls2.Length <= 10))
                            {
                                // The year must be the first four characters and lie in 1..9999;
                                // the length check above guarantees indexes up to 7 exist.
                                bool lYearOk = false;
                                lYearOk = Int32.TryParse(ls2.Substring(0, 4), out lYear);
                                if ((lYear < 1) || (lYear > 9999))
                                { lYearOk = false; }
                                // Counts the characters consumed by year, first separator, month
                                // and day; the remainder must be exactly the second separator.
                                lNumOfChars += 4;
                                // Check the following '.' character
                                lNumOfChars++;
                                // get the numbers between the 5. and the 7. character
                                bool lMonthOk = false;
                                string lMonthString = "";
                                // The month begins at index 5 and takes one or two digits; if
                                // index 5 is not a digit the month string stays empty and TryParse
                                // fails.
                                if (Char.IsDigit(ls2, 5))
                                {
                                    if (Char.IsDigit(ls2, 6))
                                    {
                                        lMonthString = ls2.Substring(5, 2);
                                    }
                                    else
                                    {
                                        lMonthString = ls2[5].ToString();
                                    }
                                }
                                lMonthOk = Int32.TryParse(lMonthString, out lMonth);
                                // The month must be 1..12; the day below must be 1..31, without a
                                // per-month check.
                                if ((lMonth < 1) || (lMonth > 12))
                                { lMonthOk = false; }
                                lNumOfChars += lMonthString.Length;
                                bool lDayOk = false;
                                // get the numbers between the x-1. and the x. character (where x = strlen(string))
                                string lDayString = "";
                                // The day is read backwards from the end: two digits if both last
                                // characters are digits, otherwise one.
                                if (Char.IsDigit(ls2, ls2.Length - 1))
                                {
                                    if (Char.IsDigit(ls2, ls2.Length - 2))
                                    {
                                        lDayString = ls2.Substring(ls2.Length - 2, 2);
                                    }
                                    else
                                    {
                                        lDayString = ls2[ls2.Length - 1].ToString();
                                    }
                                }
                                lDayOk = Int32.TryParse(lDayString, out lDay);
                                if ((lDay < 1) || (lDay > 31))
                                { lDayOk = false; }
                                lNumOfChars += lDayString.Length;
                                // Example "1995.12.31": 4 + 1 + 2 + 2 = 9 consumed, length 10
                                // leaves 1, and indexes 4 and 7 are non-digits, so it is valid.
                                // "1995.1.8": 4 + 1 + 1 + 1 = 7, length 8 leaves 1, indexes 4 and
                                // 6 are non-digits, also valid.
                                if ((ls2.Length - lNumOfChars == 1) &&
                                    (!Char.IsDigit(ls2, 4)) &&
                                    (!Char.IsDigit(ls2, 5 + lMonthString.Length)))
                                {
                                    lIsValid = true;
                                    if ((lDayOk == false) ||
                                        (lMonthOk == false) ||
                                        (lYearOk == false))
                                    { lIsValid = false; }
                                }
                            }
                            #endregion
                        }
                        catch (Exception)
                        {
                            lIsValid = false;
                        }
                        if (lIsValid == true)
                        {
                            // Zero padding turns "1995.1.8" into "1995-01-08", always ten
                            // characters for years up to 9999.
                            string lDateString = string.Concat(lYear.ToString("D4"), "-",
                                                               lMonth.ToString("D2"), "-",
                                                               lDay.ToString("D2"));
                            // Confirms the padded string has digits and dashes in the expected
                            // positions before it is stored.
                            if (((Char.IsDigit(lDateString[0]))) &&
                                ((Char.IsDigit(lDateString[1]))) &&
                                ((Char.IsDigit(lDateString[2]))) &&
                                ((Char.IsDigit(lDateString[3]))) &&
                                (!(Char.IsDigit(lDateString[4]))) &&
                                ((Char.IsDigit(lDateString[5]))) &&
                                ((Char.IsDigit(lDateString[6]))) &&
                                (!(Char.IsDigit(lDateString[7]))) &&
                                ((Char.IsDigit(lDateString[8]))) &&
                                ((Char.IsDigit(lDateString[9]))))
                            {
                                ivpPHL_MeasurementDate = lDateString;
                            }
                        }
                    }
                    else if (ls == "ORIG")
                    {
                        ivpPHL_OriginCountry = lsRight;
                    }
                    else if (ls == "BRAND")
                    {
                        ivpPHL_BrandName = lsRight;
                    }
                    else if (ls == "FAMILY")
                    {
                        ivpPHL_FamilyName = lsRight;
                    }
                    else if (ls == "FAMCOD")
                    {
                        ivpPHL_FamilyCode = lsRight;
                    }
                    else if (ls == "APPL")
                    {
                        string lsAppl = lsRight.ToUpper();
                        // Known codes are matched after uppercasing; any other code is stored
                        // uppercased as is.
                        if (lsAppl == "STRL") ivpPHL_MainApplicationArea = "Street Lighting";
                        else if (lsAppl == "TNNL") ivpPHL_MainApplicationArea = "Tunnel Lighting";
                        else if (lsAppl == "INDL") ivpPHL_MainApplicationArea = "Industrial Lighting";
                        else if (lsAppl == "INTL") ivpPHL_MainApplicationArea = "Interior Lighting";
                        else if (lsAppl == "FLDL") ivpPHL_MainApplicationArea = "Flood Lighting";
                        else if (lsAppl == "SPEC") ivpPHL_MainApplicationArea = "Special Lighting";
                        else if (lsAppl == "RESI") ivpPHL_MainApplicationArea = "Residential Lighting";
                        else if (lsAppl == "ARCH") ivpPHL_MainApplicationArea = "Architectural Lighting";
                        else ivpPHL_MainApplicationArea = lsAppl;
                    }
                    else if ((ls == "TXTS") || (ls == "TXTF"))
                    {
                        // Text values must be enclosed in double quotes (character 34); a missing
                        // opening quote is an error.
                        StringBuilder lTxt = new StringBuilder();
                        int li = lsRight.IndexOf((char)34);
                        if (li < 0)
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_TXTS_TXTF_ERROR]);
                            throw lEx;
                        }
                        // Keeps everything after the opening quote; the closing quote is searched
                        // for in that part.
                        lTxt.Append(lsRight.Substring(li + 1, lsRight.Length - li - 1));

                        li = lTxt.ToString().IndexOf((char)34);
                        // A closing quote on the same record ends the text and drops whatever
                        // follows it.
                        if (li >= 0)
                            lTxt.Remove(li, lTxt.Length - li);
                        else
                        {
                            // Otherwise raw characters, newlines included, are read straight from
                            // the stream until the closing quote, so the text can span lines.
                            bool lQuoteFound = false;
                            while (lQuoteFound == false)
                            {
                                int liChar = ivFile.Read();
                                // End of file before the closing quote is an error.
                                if (liChar == -1)
                                {
                                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_TXTS_TXTF_ERROR]);
                                    throw lEx;
                                }
                                if (liChar == 34)
                                {
                                    lQuoteFound = true;
                                    // After the closing quote the rest of that physical line is
                                    // discarded, so the next record starts on a fresh line.
                                    ivFile.ReadLine();
                                }
                                else
                                    lTxt.Append((char)liChar);
                            }
                        }
                        // If either description contains a fixed brand keyword the brand name is
                        // overwritten with it; a BRAND record later in the file overrides it
                        // again, so key order matters.
                        if (ls == "TXTS")
                        {
                            ivpPHL_ShortDescription = lTxt.ToString();
                            if (ivpPHL_ShortDescription.ToUpper().Contains("ZENTEVIK")) ivpPHL_BrandName = "ZENTEVIK";
                        }
                        else
                        {
                            ivpPHL_FullDescription = lTxt.ToString();
                            if (ivpPHL_FullDescription.ToUpper().Contains("ZENTEVIK")) ivpPHL_BrandName = "ZENTEVIK";
                        }
                    }
                    else if (ls == "HOUSING")
                    {
                        // Housing name is mandatory and may not be empty; its flag is set only
                        // after this check passes.
                        if (lsRight == "")
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "HOUSING" };
                            throw lEx;
                        }
                        ivpPHL_HousingName = lsRight;
                        lMandatoryHousing = true;
                    }
                    else if (ls == "OPTICS")
                    {
                        ivpPHL_OpticName = lsRight;
                    }
                    else if (ls == "BLID")
                    {
                        ivpPHL_BLID = lsRight;
                    }
                    else if (ls == "LAMP")
                    {
                        // An empty LAMP value is rejected, but the key itself is optional; a
                        // missing lamp name becomes "Unknown" after the loop.
                        if (lsRight == "")
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "LAMP" };
                            throw lEx;
                        }
                        ivpPHL_LampName = lsRight;
                        lMandatoryLamp = true;
                    }
                    else if (ls == "LAFLUX")
                    {
                        // The value is parsed before the checks, so an unparsable value throws a
                        // parse exception rather than the field error; the stored value must be
                        // greater than zero.
                        ivPHL_LampFlux = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_LampFlux <= 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "LAFLUX" };
                            throw lEx;
                        }
                        lMandatoryFlux = true;
                    }
                    else if (ls == "NLPS")
                    {
                        // The lamp count must be at least 1 and is mandatory.
                        ivPHL_NrOfLamps = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_NrOfLamps <= 0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "NLPS" };
                            throw lEx;
                        }
                        lMandatoryNumLamps = true;
                    }
                    else if (ls == "LAMPCOL")
                    {
                        // Colour code is uppercased so later comparisons and the reference name
                        // use one spelling.
                        ivpPHL_LampColour = lsRight.ToUpper();
                    }
                    else if (ls == "LLGE")
                    {
                        // LLGE: not mandatory and unused
                    }
                    else if (ls == "INPW")
                    {
                        // Optional; if present the wattage must be greater than zero, and likewise
                        // the voltage below.
                        ivPHL_LuminaireWattage = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_LuminaireWattage <= 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "INPW" };
                            throw lEx;
                        }
                    }
                    else if (ls == "INVO")
                    {
                        ivPHL_LuminaireVoltage = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_LuminaireVoltage <= 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "INVO" };
                            throw lEx;
                        }
                    }
                    else if (ls == "GEOTYPE")
                    {
                        // Codes outside 0..3 are rejected; 0 gives UNDEFINED, which makes all GEOL
                        // lengths optional.
                        int li = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (li < 0) || (li > 3))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "GEOTYPE" };
                            throw lEx;
                        }

                        ivPHL_GeoType = (li == 3) ? ELumShape.CUBOID :
                                        (li == 2) ? ELumShape.CYLINDER :
                                        (li == 1) ? ELumShape.SPHERE :
                                                    ELumShape.UNDEFINED;
                    }
                    else if (ls == "GEOL1")
                    {
                        // Lengths may be 0 but not negative; each seen length sets its flag for
                        // the shape checks after the loop.
                        ivPHL_GeoLength1 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_GeoLength1 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "GEOL1" };
                            throw lEx;
                        }
                        lMandatoryGeoL1 = true;
                    }
                    else if (ls == "GEOL2")
                    {
                        ivPHL_GeoLength2 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_GeoLength2 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "GEOL2" };
                            throw lEx;
                        }
                        lMandatoryGeoL2 = true;
                    }
                    else if (ls == "GEOL3")
                    {
                        ivPHL_GeoLength3 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_GeoLength3 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "GEOL3" };
                            throw lEx;
                        }
                        lMandatoryGeoL3 = true;
                    }
                    else if (ls == "OPTTYPE")
                    {
                        // Same mapping and limits as GEOTYPE, for the optical opening.
                        int li = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (li < 0) || (li > 3))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "OPTTYPE" };
                            throw lEx;
                        }

                        ivPHL_OptType = (li == 3) ? ELumShape.CUBOID :
                                        (li == 2) ? ELumShape.CYLINDER :
                                        (li == 1) ? ELumShape.SPHERE :
                                                    ELumShape.UNDEFINED;
                    }
                    else if (ls == "OPTL1")
                    {
                        // Optical lengths follow the same zero-or-more rule as the housing
                        // lengths.
                        ivPHL_OptLength1 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_OptLength1 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "OPTL1" };
                            throw lEx;
                        }
                        lMandatoryOptL1 = true;
                    }
                    else if (ls == "OPTL2")
                    {
                        ivPHL_OptLength2 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_OptLength2 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "OPTL2" };
                            throw lEx;
                        }
                        lMandatoryOptL2 = true;
                    }
                    else if (ls == "OPTL3")
                    {
                        ivPHL_OptLength3 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_OptLength3 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "OPTL3" };
                            throw lEx;
                        }
                        lMandatoryOptL3 = true;
                    }
                    else if (ls == "CIECODE")
                    {
                        // Exactly five integers separated by blanks; runs of spaces are collapsed
                        // first so that splitting yields no empty entries.
                        this.ivpPHL_CIECode = new float[5];
                        string[] lsa;
                        string ls2 = lsRight.Trim();
                        // Replace is repeated until no double space remains, e.g. four spaces
                        // become two and then one.
                        int li = ls2.IndexOf("  ");
                        while (li >= 0)
                        {
                            ls2 = ls2.Replace("  ", " ");
                            li = ls2.IndexOf("  ");
                        }
                        lsa = ls2.Split(null);
                        // A count other than five is an error, whatever the values are.
                        if (lsa.Length != 5)
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "CIECODE" };
                            throw lEx;
                        }
                        for (int it = 0; it < lsa.Length; it++)
                        {
                            // Each integer is divided by 100, e.g. "45 78 95 100 62" gives 0.45,
                            // 0.78, 0.95, 1.00 and 0.62; negative integers are rejected.
                            ivpPHL_CIECode[it] = Int32.Parse(lsa[it], lUSCulture) / 100f;
                            if (ivpPHL_CIECode[it] < 0.0)
                            {
                                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                lEx.Parameters = new string[] { this.ivFileName, "CIECODE" };
                                throw lEx;
                            }
                        }
                    }
                    else if (ls == "SHL")
                    {
                        // Spacing-to-height ratios may be 0 but not negative; absent keys keep the
                        // -1 sentinel.
                        ivPHL_SpacingHeightRatioLength = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_SpacingHeightRatioLength < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "SHL" };
                            throw lEx;
                        }
                    }
                    else if (ls == "SHC")
                    {
                        ivPHL_SpacingHeightRatioCross = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_SpacingHeightRatioCross < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "SHC" };
                            throw lEx;
                        }
                    }
                    else if (ls == "VBA")
                    {
                        // Unlike CIECODE, repeated blanks are not collapsed here, so the two
                        // angles must be separated by a single whitespace character or the count
                        // check fails.
                        this.ivpPHL_VisualBeamAngle = new float[2];
                        string[] lsa = lsRight.Trim().Split(null);
                        if (lsa.Length != 2)
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "VBA" };
                            throw lEx;
                        }
                        ivpPHL_VisualBeamAngle[0] = float.Parse(lsa[0], lUSCulture);
                        ivpPHL_VisualBeamAngle[1] = float.Parse(lsa[1], lUSCulture);
                        // Both angles must lie in 0..90 degrees inclusive.
                        if ((ivpPHL_VisualBeamAngle[0] < 0.0) || (ivpPHL_VisualBeamAngle[0] > 90.0) ||
                            (ivpPHL_VisualBeamAngle[1] < 0.0) || (ivpPHL_VisualBeamAngle[1] > 90.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "VBA" };
                            throw lEx;
                        }
                    }
                    else if (ls == "KFACTOR")
                    {
                        // Integer 1..5; any other value is rejected, and absence keeps the -1
                        // sentinel.
                        ivPHL_KFactor = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || ((ivPHL_KFactor < 1) || (ivPHL_KFactor > 5)))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "KFACTOR" };
                            throw lEx;
                        }
                    }
                    else if (ls == "UTECLASS")
                    {
                        // Stored before the check, but an empty value throws anyway, so an empty
                        // class never reaches the luminaire.
                        ivpPHL_UTEClassification = lsRight;
                        if (lsRight == "")
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "UTECLASS" };
                            throw lEx;
                        }
                    }

                    // COLORFAC: not mandatory, unused
                    //           check if valid but skip if not available

                    else if (ls == "COLORFAC")
                    {
                        // Must lie in 0..1 inclusive.
                        ivPHL_LampColourFactor = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") ||
                            (ivPHL_LampColourFactor < 0.0) ||
                            (ivPHL_LampColourFactor > 1f))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "COLORFAC" };
                            throw lEx;
                        }
                    }
                    else if (ls == "SURF76")
                    {
                        // Surfaces may be 0 but not negative.
                        ivPHL_Surface76 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_Surface76 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "SURF76" };
                            throw lEx;
                        }
                    }
                    else if (ls == "SURF85")
                    {
                        ivPHL_Surface85 = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_Surface85 < 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "SURF85" };
                            throw lEx;
                        }
                    }
                    else if (ls == "BANGLE")
                    {
                        // Angle in degrees, accepted in -180..180 inclusive; the tilt below
                        // follows the same range.
                        ivPHL_BAngle = double.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") ||
                            (ivPHL_BAngle < -180.0) ||
                            (ivPHL_BAngle > 180.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "BANGLE" };
                            throw lEx;
                        }
                    }
                    else if (ls == "TLME")
                    {
                        ivPHL_TiltAtMeasurement = double.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") ||
                            (ivPHL_TiltAtMeasurement < -180.0) ||
                            (ivPHL_TiltAtMeasurement > 180.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "TLME" };
                            throw lEx;
                        }
                    }
                    else if (ls == "CORR")
                    {
                        // Must be greater than zero.
                        ivPHL_CorrectionFactor = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_CorrectionFactor <= 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "CORR" };
                            throw lEx;
                        }
                    }
                    else if (ls == "PTYP")
                    {
                        // Only "C" or "B", in either case; anything else is an error. The stored
                        // names are the strings CreateLuminaire checks against.
                        if (lsRight.ToUpper() == "C")
                        {
                            ivpPHL_MeasurementSystem = "C-GAMMA";
                            lMandatoryPTyp = true;
                        }
                        else if (lsRight.ToUpper() == "B")
                        {
                            ivpPHL_MeasurementSystem = "B-BETA";
                            lMandatoryPTyp = true;
                        }
                        else
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "PTYP" };
                            throw lEx;
                        }
                    }
                    else if (ls == "LUBA")
                    {
                        // Lumen basis must be greater than zero and is mandatory.
                        ivPHL_LumenBasis = float.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_LumenBasis <= 0.0))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "LUBA" };
                            throw lEx;
                        }
                        lMandatoryLuBa = true;
                    }
                    else if (ls == "SYMCON")
                    {
                        // Cone symmetry code must be 3..5.
                        ivPHL_SymmetryCodeCones = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || ((ivPHL_SymmetryCodeCones < 3) || (ivPHL_SymmetryCodeCones > 5)))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "SYMCON" };
                            throw lEx;
                        }
                        lMandatorySymCon = true;
                    }
                    else if (ls == "SYMPLANE")
                    {
                        // Plane symmetry code must be 1..5.
                        ivPHL_SymmetryCodePlanes = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || ((ivPHL_SymmetryCodePlanes < 1) || (ivPHL_SymmetryCodePlanes > 5)))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "SYMPLANE" };
                            throw lEx;
                        }
                        lMandatorySymPlane = true;
                    }
                    else if (ls == "NPLA")
                    {
                        // Plane count 1..361; it sizes the PLANA array and the ITABLE second
                        // dimension, so NPLA must come before both.
                        ivPHL_PlaneAngles = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_PlaneAngles <= 0) || (ivPHL_PlaneAngles > 361))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "NPLA" };
                            throw lEx;
                        }
                    }
                    else if (ls == "NCON")
                    {
                        // Cone count 1..361; it sizes the CONA array and the ITABLE first
                        // dimension.
                        ivPHL_ConeAngles = Int32.Parse(lsRight, lUSCulture);
                        if ((lsRight == "") || (ivPHL_ConeAngles <= 0) || (ivPHL_ConeAngles > 361))
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                            lEx.Parameters = new string[] { this.ivFileName, "NCON" };
                            throw lEx;
                        }
                    }
                    else if (ls == "CONA")
                    {
                        // A count of 0 means NCON has not been read yet, which is reported as a
                        // missing key.
                        if (ivPHL_ConeAngles == 0)
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                            lEx.Parameters = new string[] { this.ivFileName, "CONA" };
                            throw lEx;
                        }
                        // The list may continue over several records. Example with NCON=4: "CONA=0
                        // 10" fills two values, then the next record "20 30" is read and fills the
                        // remaining two.
                        this.ivpPHL_ConeAngle = new double[this.ivPHL_ConeAngles];
                        int lii = 0;
                        while (lii < this.ivPHL_ConeAngles)
                        {
                            // replace tabulations by spaces
                            lsRight = lsRight.Replace("\t", " ");

                            // Tabs become spaces and the value is trimmed, so single spaces are
                            // the only separators left for IndexOf.
                            lsRight = lsRight.Trim();
                            int li = lsRight.IndexOf(" ");
                            while (li >= 0)
                            {
                                // Each token before the last one on the record is parsed and
                                // compared with the previous value.
                                string ls1 = lsRight.Substring(0, li);
                                this.ivpPHL_ConeAngle[lii] = double.Parse(ls1, lUSCulture);
                                if ((lii > 0) && (this.ivpPHL_ConeAngle[lii - 1] >= this.ivpPHL_ConeAngle[lii]))
                                {
                                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                    lEx.Parameters = new string[] { this.ivFileName, "CONA" };
                                    throw lEx;
                                }
                                ++lii;
                                // Drops the parsed token; trimming removes any extra spaces before
                                // the next search.
                                lsRight = lsRight.Substring(li, lsRight.Length - li).Trim();
                                li = lsRight.IndexOf(" ");
                            }
                            // The remaining token, with no space after it, is the last value on
                            // this record.
                            if (li < 0)
                            {
                                this.ivpPHL_ConeAngle[lii] = double.Parse(lsRight, lUSCulture);
                                if ((lii > 0) && (this.ivpPHL_ConeAngle[lii - 1] > this.ivpPHL_ConeAngle[lii]))
                                {
                                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                    lEx.Parameters = new string[] { this.ivFileName, "CONA" };
                                    throw lEx;
                                }
                                ++lii;
                            }

                            // More values are still expected, so the next record is taken whole as
                            // continuation data; end of file here is an error.
                            if (lii < this.ivPHL_ConeAngles)
                            {
                                StringBuilder lsb = new StringBuilder();
                                if ((ivFile.Peek() != -1) && (ReadString(lsb) == true))
                                {
                                    lsRight = lsb.ToString();
                                }
                                else
                                {
                                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                    lEx.Parameters = new string[] { this.ivFileName, "CONA" };
                                    throw lEx;
                                }
                            }
                        }
                    }
                    else if (ls == "PLANA")
                    {
                        // Same layout as CONA: requires NPLA first and may continue over several
                        // records.
                        if (ivPHL_PlaneAngles == 0)
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                            lEx.Parameters = new string[] { this.ivFileName, "PLANA" };
                            throw lEx;
                        }
                        this.ivpPHL_PlaneAngle = new double[ivPHL_PlaneAngles];
                        int lii = 0;
                        while (lii < this.ivPHL_PlaneAngles)
                        {
                            // replace tabulations by spaces
                            lsRight = lsRight.Replace("\t", " ");

                            lsRight = lsRight.Trim();
                            int li = lsRight.IndexOf(" ");
                            while (li >= 0)
                            {
                                string ls1 = lsRight.Substring(0, li);
                                this.ivpPHL_PlaneAngle[lii] = double.Parse(ls1, lUSCulture);
                                // Each value is compared with the previous one so the plane list
                                // does not go backwards.
                                if ((lii > 0) && (this.ivpPHL_PlaneAngle[lii - 1] >= this.ivpPHL_PlaneAngle[lii]))
                                {
                                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                    lEx.Parameters = new string[] { this.ivFileName, "PLANA" };
                                    throw lEx;
                                }
                                lii++;
                                lsRight = lsRight.Substring(li, lsRight.Length - li).Trim();
                                li = lsRight.IndexOf(" ");
                            }
                            if (li < 0)
                            {
                                this.ivpPHL_PlaneAngle[lii] = double.Parse(lsRight, lUSCulture);
                                if ((lii > 0) && (this.ivpPHL_PlaneAngle[lii - 1] > this.ivpPHL_PlaneAngle[lii]))
                                {
                                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                    lEx.Parameters = new string[] { this.ivFileName, "PLANA" };
                                    throw lEx;
                                }
                                lii++;
                            }

                            // Continuation records are read until NPLA values have been collected;
                            // running out of data is an error.
                            if (lii < this.ivPHL_PlaneAngles)
                            {
                                StringBuilder lsb = new StringBuilder();
                                if ((ivFile.Peek() != -1) && (this.ReadString(lsb) == true))
                                {
                                    lsRight = lsb.ToString();
                                }
                                else
                                {
                                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                    lEx.Parameters = new string[] { this.ivFileName, "PLANA" };
                                    throw lEx;
                                }
                            }
                        }
                    }
                    else if (ls == "ITABLE")
                    {
                        // Both counts must be known because the table is sized from them.
                        if (ivPHL_ConeAngles == 0 || ivPHL_PlaneAngles == 0)
                        {
                            lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                            lEx.Parameters = new string[] { this.ivFileName, "NCON,NPLA" };
                            throw lEx;
                        }
                        // Indexed [cone, plane]. Values are read plane by plane: all NCON cone
                        // values for plane 0, then for plane 1, and so on, regardless of how the
                        // records break.
                        this.ivpPHL_ITable = new float[this.ivPHL_ConeAngles, this.ivPHL_PlaneAngles];
                        int lii = 0;
                        int liii = 0;
                        // lii is the plane index and liii the cone index.
                        while (lii < this.ivPHL_PlaneAngles)
                        {
                            liii = 0;
                            while (liii < this.ivPHL_ConeAngles)
                            {
                                // replace tabulations by spaces
                                lsRight = lsRight.Replace("\t", " ");

                                lsRight = lsRight.Trim();
                                int li = lsRight.IndexOf(" ");
                                while (li >= 0)
                                {
                                    string ls1 = lsRight.Substring(0, li);
                                    // Negative intensities are rejected.
                                    ivpPHL_ITable[liii, lii] = float.Parse(ls1, lUSCulture);
                                    if (ivpPHL_ITable[liii, lii] < 0.0)
                                    {
                                        lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                        lEx.Parameters = new string[] { this.ivFileName, "ITABLE" };
                                        throw lEx;
                                    }
                                    ++liii;
                                    // When a plane's cone values complete in the middle of a
                                    // record and more planes remain, filling moves on to the next
                                    // plane. Example NCON=2, NPLA=2, "1 2 3 4": 1 and 2 go to
                                    // plane 0, then 3 to cone 0 of plane 1.
                                    if ((liii == this.ivPHL_ConeAngles) && (lii + 1 < this.ivPHL_PlaneAngles))
                                    {
                                        lii++;
                                        liii = 0;
                                    }
                                    lsRight = lsRight.Substring(li, lsRight.Length - li).Trim();
                                    li = lsRight.IndexOf(" ");
                                }
                                // In the same example the last token 4 lands in [1, 1], making
                                // liii equal to NCON.
                                if (li < 0)
                                {
                                    ivpPHL_ITable[liii, lii] = float.Parse(lsRight, lUSCulture);
                                    if (ivpPHL_ITable[liii, lii] < 0.0)
                                    {
                                        lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                        lEx.Parameters = new string[] { this.ivFileName, "ITABLE" };
                                        throw lEx;
                                    }
                                    liii++;
                                }
                                // A finished plane advances the plane index; after "1 2 3 4" lii
                                // becomes 2 and both loops end without reading further.
                                if (liii == this.ivPHL_ConeAngles)
                                    lii++;
                                // When a record ends exactly at a plane boundary, e.g. "1 2" then
                                // "3 4", the next record is fetched here and the outer loop
                                // restarts the cone index at 0.
                                if ((liii < this.ivPHL_ConeAngles) ||
                                    (lii < this.ivPHL_PlaneAngles))
                                {
                                    StringBuilder lsb = new StringBuilder();
                                    if ((ivFile.Peek() != -1) && (this.ReadString(lsb) == true))
                                    {
                                        lsRight = lsb.ToString();
                                    }
                                    else
                                    {
                                        lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD]);
                                        lEx.Parameters = new string[] { this.ivFileName, "ITABLE" };
                                        throw lEx;
                                    }
                                }
                            }
                        }
                    }
                }
                // Clears the buffer so the next ReadString starts from an empty record.
                lNextChars.Remove(0, lNextChars.Length);
            }

            // skip unknown characters
            ivFile.ReadToEnd();

            // A missing LAMP key is not an error; the name falls back to "Unknown".
            if (lMandatoryLamp == false) ivpPHL_LampName = "Unknown";

            // Mandatory keys are checked in this order; the first missing one is the only one
            // reported.
            if (lMandatoryFormat == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "FORMAT" };
                throw lEx;
            }
            if (lMandatoryVersion == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "VERSION" };
                throw lEx;
            }
            if (lMandatoryHousing == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "HOUSING" };
                throw lEx;
            }
            if (lMandatoryFlux == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "LAFLUX" };
                throw lEx;
            }
            if (lMandatoryNumLamps == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "NLPS" };
                throw lEx;
            }
            if (lMandatoryPTyp == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "PTYP" };
                throw lEx;
            }
            if (lMandatoryLuBa == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "LUBA" };
                throw lEx;
            }

            // strutta geometrica
            if ((ivPHL_GeoType != ELumShape.UNDEFINED) && (lMandatoryGeoL1 == false))
            {
                // Any defined housing shape needs GEOL1.
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "GEOL1" };
                throw lEx;
            }
            // Cuboids and cylinders also need GEOL2, matching the two dimensions used for them in
            // CreateLuminaire.
            if (ivPHL_GeoType == ELumShape.CUBOID || ivPHL_GeoType == ELumShape.CYLINDER)
            {

                if (lMandatoryGeoL2 == false)
                {
                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                    lEx.Parameters = new string[] { this.ivFileName, "GEOL2" };
                    throw lEx;
                }
            }
            // Only a cuboid needs the third length.
            if ((ivPHL_GeoType == ELumShape.CUBOID) && (lMandatoryGeoL3 == false))
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "GEOL3" };
                throw lEx;
            }

            // apertura luminosa
            if (ivPHL_OptType != ELumShape.UNDEFINED && (lMandatoryOptL1 == false))
            {
                // The optical shape follows the same rules: defined shapes need OPTL1, cuboid and
                // cylinder need OPTL2, cuboid needs OPTL3.
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "OPTL1" };
                throw lEx;
            }
            if (ivPHL_OptType == ELumShape.CUBOID || ivPHL_OptType == ELumShape.CYLINDER)
            {
                if (lMandatoryOptL2 == false)
                {
                    lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                    lEx.Parameters = new string[] { this.ivFileName, "OPTL2" };
                    throw lEx;
                }
            }
            if (ivPHL_OptType == ELumShape.CUBOID && (lMandatoryOptL3 == false))
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "OPTL3" };
                throw lEx;
            }

            // SYMCON
            if (lMandatorySymCon == false)
            {
                // Both symmetry codes are mandatory.
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "SYMCON" };
                throw lEx;
            }

            // SYMPLANE
            if (lMandatorySymPlane == false)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "SYMPLANE" };
                throw lEx;
            }

            // NCON alone does not create the array; the CONA list itself must have been read.
            if (ivpPHL_ConeAngle == null)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "CONA" };
                throw lEx;
            }

            if (ivpPHL_PlaneAngle == null)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "PLANA" };
                throw lEx;
            }

            // The table exists only if an ITABLE record was read to the end; a partial table would
            // already have thrown.
            if (ivpPHL_ITable == null)
            {
                lEx = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE]);
                lEx.Parameters = new string[] { this.ivFileName, "ITABLE" };
                throw lEx;
            }
        }

        /// <summary>
        /// Copies the parsed fields into aLuminaire, converting every angle from degrees to
        /// radians, building the housing and optical shapes and filling the intensity table with
        /// the same [cone, plane] layout. It depends on a completed ReadFromFile, since it indexes
        /// the angle and intensity arrays that method allocates, and it casts aLuminaire to
        /// CLuminaire for its helper calls.
        /// </summary>
        protected override void CreateLuminaire(ILuminaire aLuminaire)
        {
            // Commercial info

            aLuminaire.Measurement.Status = CLuminaire.CreateLumStatus(ivpPHL_MeasurementStatus);
            // Text fields are copied as read; keys absent from the file arrive as empty strings.
            aLuminaire.CommercialInfo.BrandName = ivpPHL_BrandName;
            aLuminaire.CommercialInfo.OriginCountry = ivpPHL_OriginCountry;
            aLuminaire.CommercialInfo.CatalogFamilyName = ivpPHL_FamilyName;
            aLuminaire.CommercialInfo.CatalogFamilyCode = ivpPHL_FamilyCode;
            // The expanded application area is stored as the catalog group name.
            aLuminaire.CommercialInfo.CatalogGroupName = this.ivpPHL_MainApplicationArea;
            aLuminaire.GeneralInfo.ShortDescription = this.ivpPHL_ShortDescription;
            aLuminaire.CommercialInfo.CatalogFamilyText = this.ivpPHL_FullDescription;

            aLuminaire.Housing.Name = ivpPHL_HousingName;
            aLuminaire.HousingOptic.Name = ivpPHL_OpticName;
            // BLID goes to the gear name and is also part of the reference name built at the end.
            aLuminaire.PhotometricProduct.GearName = ivpPHL_BLID;

            aLuminaire.Measurement.Code = ivpPHL_MeasurementCode;
            // Empty when the file had no DATE or an invalid one.
            aLuminaire.Measurement.Date = ivpPHL_MeasurementDate;

            aLuminaire.Lamp.Name = ivpPHL_LampName;
            aLuminaire.PhotometricProduct.Flux = ivPHL_LampFlux;
            aLuminaire.PhotometricProduct.NrOfLamps = ivPHL_NrOfLamps;
            aLuminaire.Lamp.ColourCode = ivpPHL_LampColour;
            aLuminaire.PhotometricProduct.PowerConsumption = ivPHL_LuminaireWattage;
            aLuminaire.PhotometricProduct.Voltage = ivPHL_LuminaireVoltage;

            // Shape
            CShape lGeometricalShape = new CShape();
            // Lengths are mapped by shape: cuboid uses L1 height, L2 width, L3 length; cylinder
            // uses L1 height, L2 diameter; sphere uses L1 as diameter. UNDEFINED sets no
            // dimensions.
            lGeometricalShape.LumShape = ivPHL_GeoType;
            switch (lGeometricalShape.LumShape)
            {
                case ELumShape.CUBOID:
                    lGeometricalShape.Height = this.ivPHL_GeoLength1;
                    lGeometricalShape.Width = this.ivPHL_GeoLength2;
                    lGeometricalShape.Length = this.ivPHL_GeoLength3;
                    break;
                case ELumShape.CYLINDER:
                    lGeometricalShape.Height = this.ivPHL_GeoLength1;
                    lGeometricalShape.Diameter = this.ivPHL_GeoLength2;
                    break;
                case ELumShape.SPHERE:
                    lGeometricalShape.Diameter = this.ivPHL_GeoLength1;
                    break;
            }
            aLuminaire.Housing.GeometricalShape = lGeometricalShape;

            // Photometric Shape
            CShape lPhotometricalShape = new CShape();
            // The optical opening uses the same mapping of lengths to dimensions as the housing.
            lPhotometricalShape.LumShape = ivPHL_OptType;
            switch (lPhotometricalShape.LumShape)
            {
                case ELumShape.CUBOID:
                    lPhotometricalShape.Height = this.ivPHL_OptLength1;
                    lPhotometricalShape.Width = this.ivPHL_OptLength2;
                    lPhotometricalShape.Length = this.ivPHL_OptLength3;
                    break;
                case ELumShape.CYLINDER:
                    lPhotometricalShape.Height = this.ivPHL_OptLength1;
                    lPhotometricalShape.Diameter = this.ivPHL_OptLength2;
                    break;
                case ELumShape.SPHERE:
                    lPhotometricalShape.Diameter = this.ivPHL_OptLength1;
                    break;
            }
            // Both shapes are stored before the call below, which takes aLuminaire as a
            // CLuminaire; any other ILuminaire implementation makes that cast throw
            // InvalidCastException.
            aLuminaire.HousingOptic.OpticalShape = lPhotometricalShape;

            // if geometrical shape is undefined, then use light emitting surface dimensions 
            ((CLuminaire)aLuminaire).SetGeoShapeToOptShapeIfUndef();

            // Photometric Performance
            if (this.ivpPHL_CIECode != null)
            {
                // Copied element by element into the luminaire's existing CIE array, and only when
                // CIECODE was present.
                aLuminaire.PhotometricPerformance.CIECode[0] = ivpPHL_CIECode[0];
                aLuminaire.PhotometricPerformance.CIECode[1] = ivpPHL_CIECode[1];
                aLuminaire.PhotometricPerformance.CIECode[2] = ivpPHL_CIECode[2];
                aLuminaire.PhotometricPerformance.CIECode[3] = ivpPHL_CIECode[3];
                aLuminaire.PhotometricPerformance.CIECode[4] = ivpPHL_CIECode[4];
            }

            // The -1 sentinel is passed on unchanged when the ratios were not given.
            aLuminaire.PhotometricPerformance.SpacingHeightRatioLength = ivPHL_SpacingHeightRatioLength;
            aLuminaire.PhotometricPerformance.SpacingHeightRatioCross = ivPHL_SpacingHeightRatioCross;

            if (ivpPHL_VisualBeamAngle != null)
            {
                // Degrees to radians, e.g. 30 becomes about 0.5236; skipped entirely when VBA was
                // absent.
                aLuminaire.PhotometricPerformance.VisualBeamAngle0 = this.ivpPHL_VisualBeamAngle[0] / RAD_TO_DEG;
                aLuminaire.PhotometricPerformance.VisualBeamAngle180 = this.ivpPHL_VisualBeamAngle[1] / RAD_TO_DEG;
            }

            // K factor, UTE class and surfaces pass their sentinels (-1 or empty) through when
            // absent.
            aLuminaire.PhotometricPerformance.KFactor = ivPHL_KFactor;
            aLuminaire.PhotometricPerformance.UTEClassification = ivpPHL_UTEClassification;

            aLuminaire.HousingOptic.Surface76 = ivPHL_Surface76;
            aLuminaire.HousingOptic.Surface85 = ivPHL_Surface85;

            // A file value of 90 becomes about 1.5708; the default 0 stays 0.
            aLuminaire.Measurement.BAngle = ivPHL_BAngle / RAD_TO_DEG;
            aLuminaire.Measurement.TiltAtMeasurement = ivPHL_TiltAtMeasurement / RAD_TO_DEG;

            aLuminaire.PhotometricProduct.CorrectionFactor = ivPHL_CorrectionFactor;

            // After a successful read one of the two names is always set, because PTYP is
            // mandatory.
            if (this.ivpPHL_MeasurementSystem == "B-BETA")
            {
                aLuminaire.Measurement.System = EMeasurementSystem.B_BETHA;
            }
            if (this.ivpPHL_MeasurementSystem == "C-GAMMA")
            {
                aLuminaire.Measurement.System = EMeasurementSystem.C_GAMMA;
            }

            // Lumen basis and symmetry codes are copied without conversion.
            aLuminaire.Measurement.LumenBasis = ivPHL_LumenBasis;
            aLuminaire.Measurement.SymmetryCodeCones = ivPHL_SymmetryCodeCones;
            aLuminaire.Measurement.SymmetryCodePlanes = ivPHL_SymmetryCodePlanes;

            // Intensity table

            int i, j;
            // Angle lists and the intensity matrix are sized from the NCON and NPLA counts, which
            // match the array lengths allocated by ReadFromFile.
            aLuminaire.IntensityTable.ListConeAngles = new CAngles(ivPHL_ConeAngles);
            aLuminaire.IntensityTable.ListPlaneAngles = new CAngles(ivPHL_PlaneAngles);
            aLuminaire.IntensityTable.ListIntensityValues = new CIntensityValues(ivPHL_ConeAngles, ivPHL_PlaneAngles);
            for (i = 0; i < this.ivPHL_ConeAngles; i++)
            {
                // Cone angles are converted to radians, e.g. 90 becomes about 1.5708; plane angles
                // below likewise.
                aLuminaire.IntensityTable.ListConeAngles[i] = this.ivpPHL_ConeAngle[i] / RAD_TO_DEG;
            }
            for (j = 0; j < this.ivPHL_PlaneAngles; j++)
            {
                aLuminaire.IntensityTable.ListPlaneAngles[j] = this.ivpPHL_PlaneAngle[j] / RAD_TO_DEG;
            }
            // Intensities are copied unscaled, keeping the [cone, plane] index order used by
            // ITABLE.
            for (j = 0; j < this.ivPHL_PlaneAngles; j++)
            {
                for (i = 0; i < this.ivPHL_ConeAngles; i++)
                {
                    aLuminaire.IntensityTable.ListIntensityValues[i, j] = this.ivpPHL_ITable[i, j];
                }
            }
            ((CLuminaire)aLuminaire).EqualizeGammaIs0Or180Values();

            // Reference name

            ILuminaireFactory lLumFactory = new CLuminaireFactory();
            // The reference name combines family, housing, lamp count, lamp name, colour, BLID and
            // optic, using the flag given to the constructor to decide whether the family name
            // takes part.
            aLuminaire.GeneralInfo.ReferenceName =
                lLumFactory.CreateLuminaireReferenceName(this.ivpPHL_FamilyName, this.ivpPHL_HousingName,
                                                         this.ivPHL_NrOfLamps, this.ivpPHL_LampName,
                                                         this.ivpPHL_LampColour, this.ivpPHL_BLID,
                                                         this.ivpPHL_OpticName, this.ivRefNameWithFamily);
        }
    }
}
