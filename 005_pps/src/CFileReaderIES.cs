/*
 * Reads an IES photometric file whose first line carries an LM-63-2002, LM-63-1995 or IESNA91
 * marker, and turns it into a luminaire. RecognizeFile decides by extension or first-line marker
 * whether this reader applies. ReadFromFile parses the header, the bracketed labels, the TILT
 * line, two numeric lines, both angle lists and the intensity grid, and throws on the first bad
 * value with the file name and field. CreateLuminaire then converts units, classifies the shape,
 * derives symmetry codes, converts angles to radians, normalises intensities and sorts the table.
 * The parsed state lives in the ivIES_ fields, which CleanUp resets; ReadFromFile must fill them
 * before CreateLuminaire reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using pps.Exceptions;
using luminaire;
namespace pps
{
    /// <summary>
    /// Holds one file's parsed values between ReadFromFile and CreateLuminaire; it overrides
    /// CleanUp, ReadFromFile and CreateLuminaire from CFileReader and adds RecognizeFile.
    /// </summary>
    class CFileReaderIES : CFileReader
    {
        /// <summary>
        /// Format generation taken from the first-line marker; it selects the shape rules and the
        /// horizontal-angle conversion in CreateLuminaire.
        /// </summary>
        enum EIesVersion
        {
            IES91,
            IES95,
            IES2002
        }
        /// <summary>
        /// Maximum accepted length of a label line; every recognised header sets
        /// ivIES_LineLengthLabels to it, so a longer label or TILT line aborts parsing.
        /// </summary>
        private const int ivMaxLineLengthLabels = 512;
        /// <summary>
        /// Tolerance for comparing doubles with zero and with fixed angles; for example a first
        /// horizontal angle of 0.0000005 counts as 0.
        /// </summary>
        private const double dblAccuracy = 1.0E-6;
        private string ivIES_Header;
        private EIesVersion ivIES_Version;
        /// <summary>
        /// Length limit for each line of the label block; CleanUp sets 82, but ReadFromFile
        /// replaces it as soon as a header is recognised.
        /// </summary>
        private long ivIES_LineLengthLabels;
        /// <summary>
        /// Label name to value, both strings; filled only by ReadFromFile and null after CleanUp,
        /// so FindLabel and ExistLabel need ReadFromFile to have run first.
        /// </summary>
        private Hashtable ivIES_Labels;
        /// <summary>
        /// Whole TILT line; only lines ending in NONE are accepted.
        /// </summary>
        private string ivIES_Tilt;
        private long ivIES_NrOfLamps;
        /// <summary>
        /// A positive value normalises intensities directly from the lamp flux; otherwise
        /// CreateLuminaire derives flux from the computed output ratio.
        /// </summary>
        private double ivIES_LampLumens;
        private double ivIES_CandelaMultiplier;
        /// <summary>
        /// Counts of vertical and horizontal angles; their product is the number of intensity
        /// values read.
        /// </summary>
        private long ivIES_NrVertAngles;
        private long ivIES_NrHorzAngles;
        /// <summary>
        /// Limited to 1 or 2: 1 maps to TypeC and 2 to TypeB, and the value also decides which
        /// angle list becomes cones and which becomes planes.
        /// </summary>
        private long ivIES_PhotometricType;
        /// <summary>
        /// Limited to 1 or 2: 1 selects the 0.3048 factor applied to the luminaire dimensions, 2
        /// leaves them unscaled.
        /// </summary>
        private long ivIES_UnitsType;
        /// <summary>
        /// Signed dimensions as read; their signs choose the shape in CreateLuminaire.
        /// </summary>
        private double ivIES_LumWidth;
        private double ivIES_LumLength;
        private double ivIES_LumHeight;
        private double ivIES_BallastFactor;
        private double ivIES_LampFactor;
        private double ivIES_InputWatts;
        /// <summary>
        /// Angles in degrees as read; each list is strictly increasing once ReadFromFile returns.
        /// </summary>
        private double[] ivIES_VertAngle;
        private double[] ivIES_HorzAngle;
        /// <summary>
        /// Intensities in file order: all vertical values for the first horizontal angle, then for
        /// the next, so value (h, v) sits at h * NrVertAngles + v.
        /// </summary>
        private double[] ivIES_Intensity;
        /// <summary>
        /// Set when any label line contains a fixed marker text; CreateLuminaire then replaces the
        /// brand name read from MANUFAC.
        /// </summary>
        private Boolean ivZentevikFound;
        public CFileReaderIES(string aFileName, bool aRefNameWithFamily) : base(aFileName, aRefNameWithFamily)
        {
            // Starts from the reset state so every parsed field holds its default before any read.
            CleanUp();
        }
        /// <summary>
        /// Resets the parsed fields, but not ivZentevikFound; ReadFromFile clears that flag itself
        /// before reading labels.
        /// </summary>
        protected override void CleanUp()
        {
            ivIES_Header = "";
            ivIES_Version = EIesVersion.IES91;
            ivIES_LineLengthLabels = 82;
            ivIES_Labels = null;
            ivIES_Tilt = "";
            ivIES_NrOfLamps = 0;
            ivIES_LampLumens = 0;
            ivIES_CandelaMultiplier = 0;
            ivIES_NrVertAngles = 0;
            ivIES_NrHorzAngles = 0;
            ivIES_PhotometricType = 0;
            ivIES_UnitsType = 0;
            ivIES_LumWidth = 0;
            ivIES_LumLength = 0;
            ivIES_LumHeight = 0;
            ivIES_BallastFactor = 0;
            ivIES_LampFactor = 0;
            ivIES_InputWatts = 0;
            ivIES_VertAngle = null;
            ivIES_HorzAngle = null;
            ivIES_Intensity = null;
         }
        /// <summary>
        /// Accepts a file whose extension is .ies in any letter case; only if that test fails does
        /// it open the file and look for one of the three version markers in the upper-cased first
        /// line.
        /// </summary>
        public bool RecognizeFile()
        {
            bool lvResult = false;
            string lvExtension;
            lvExtension = System.IO.Path.GetExtension(ivFileName);
            lvResult = string.Compare(lvExtension, ".ies", true) == 0;
            if (!lvResult)
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    OpenFileReader();
                    if (ReadString(sb))
                    {
                        // Upper-casing lets the markers match in any letter case here, whereas
                        // ReadFromFile compares the header case-sensitively.
                        string lvStr = sb.ToString().ToUpper();
                        lvResult = (lvStr.Contains("IESNA:LM-63-2002")) ||
                            (lvStr.Contains("IESNA:LM-63-1995")) ||
                            (lvStr.Contains("IESNA91"));
                    }
                    CloseFileReader();
                }
                catch (Exception e)
                {
                    // Any exception from opening, reading or closing is rethrown as a general read
                    // error, with the original exception kept as the inner exception.
                    throw new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR], e);
                }
            }
            return lvResult;
        }
        //
        // Do we have a label?
        // line starts with first '[' ends with ']'
        // returns false for other lines
        //
        private bool ParseLabel(string aCurString, out string aLabelName, out string aLabelValue)
        {
            bool lvResult = false;
            aLabelName = "";
            aLabelValue = "";
            // Uses the first '[' and the first ']' on the line and ignores any text before '['.
            // For "[LAMP]  35W" this gives name "LAMP" and value "35W"; for "]a[" i2 is less than
            // i1, so the line is not a label.
            int i1 = aCurString.IndexOf('[');
            int i2 = aCurString.IndexOf(']');
            if ((i1 >= 0) && (i2 > i1))
            {
                aLabelName = aCurString.Substring(i1 + 1, i2 - i1 - 1);
                if (aCurString.Length > i2)
                {
                    // Value is everything after the first ']', with leading blanks removed and
                    // trailing blanks kept; "[A]B]" gives name "A" and value "B]".
                    aLabelValue = aCurString.Substring(i2 + 1);
                    aLabelValue = aLabelValue.TrimStart();
                }
                lvResult = true;
            }
            return lvResult;
        }
        /// <summary>
        /// Returns the label's value cut to at most aMaxLength characters, or an empty string if
        /// the label is absent; a 25-character MANUFAC value with limit 20 keeps its first 20
        /// characters. The lookup is case-sensitive because the Hashtable uses default string
        /// equality, so [Lamp] is not found under LAMP.
        /// </summary>
        private string FindLabel(string aName, int aMaxLength)
        {
            string lvResult;
            if (ivIES_Labels.ContainsKey(aName))
            {
                if (ivIES_Labels[aName].ToString().Length > aMaxLength)
                {
                    lvResult = ivIES_Labels[aName].ToString().Substring(0, aMaxLength);
                }
                else
                {
                    lvResult = ivIES_Labels[aName].ToString();
                }
            }
            else
            {
                lvResult = "";
            }
            return lvResult;
        }
        /// <summary>
        /// True when the label appeared at least once in the label block; used for the IES 2002
        /// required-label check.
        /// </summary>
        private bool ExistLabel(string aName)
        {
            return (ivIES_Labels.ContainsKey(aName));
        }
        /// <summary>
        /// Reads strictly in order: header, labels up to TILT, the first numeric line closed by
        /// ReadEol, the second numeric line closed by ReadEol, the vertical angles, the horizontal
        /// angles, then NrHorz × NrVert intensities. Each failing value throws
        /// CLuminaireFileReadException at once, with the file name and field name in Parameters.
        /// </summary>
        protected override void ReadFromFile()
        {
            CLuminaireFileReadException lvException = null;
            int i;
            StringBuilder lvSB;
            // HEADER
            bool headerFound = false;
            lvSB = new StringBuilder();
            // Only the first line decides the version. The markers are tested newest first and
            // case-sensitively, so a first line containing IESNA:LM-63-1995 yields IES95.
            if (ReadString(lvSB))
            {
                ivIES_Header = lvSB.ToString();
                if (ivIES_Header.Contains("IESNA:LM-63-2002"))
                {
                    ivIES_Version = EIesVersion.IES2002;
                    headerFound = true;
                    // All three versions set the 512-character label limit.
                    ivIES_LineLengthLabels = ivMaxLineLengthLabels;
                }
                else if (ivIES_Header.Contains("IESNA:LM-63-1995"))
                {
                    ivIES_Version = EIesVersion.IES95;
                    headerFound = true;
                    ivIES_LineLengthLabels = ivMaxLineLengthLabels;
                }
                else if (ivIES_Header.Contains("IESNA91"))
                {
                    ivIES_Version = EIesVersion.IES91;
                    headerFound = true;
                    ivIES_LineLengthLabels = ivMaxLineLengthLabels;
                }
            }
            // A missing or unrecognised first line aborts with field "Header".
            if (!headerFound)
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Header" };
                throw lvException;
            }
            // LABELS
            bool succLabels = true;
            bool succTilt = false;
            bool EOFoundInLabels = false;
            ivIES_Labels = new Hashtable();
            ivZentevikFound = false;
            // Loops until a TILT line ends the label block or a line fails; every line before TILT
            // must be a bracketed label.
            while ((!succTilt) && (succLabels != false))
            {
                lvSB = new StringBuilder();
                // End of file and a line longer than ivIES_LineLengthLabels both stop the loop
                // with EOFoundInLabels set, so both are reported with the line-too-long parameter.
                if ((!ReadString(lvSB)) ||
                    (lvSB.Length > ivIES_LineLengthLabels))
                {
                    succLabels = false;
                    EOFoundInLabels = true;
                }
                else
                {
                    string line = lvSB.ToString();
                    line = line.TrimStart();
                    // After leading blanks are trimmed, a line starting with upper-case TILT ends
                    // the label block. The comparison is case-sensitive, so "tilt=none" has no
                    // brackets and fails with the "Label lines" error.
                    if ((line.Length >= 4) && (line.Substring(0, 4).CompareTo("TILT") == 0))
                    {
                        ivIES_Tilt = line;
                        succTilt = true;
                    }
                    else
                    {
                        string lvLabelName;
                        string lvLabelValue;
                        if (ParseLabel(line, out lvLabelName, out lvLabelValue))
                        {
                            // The marker test looks at the whole upper-cased line, so it matches
                            // in the label name and in the value alike.
                            if (line.ToUpper().Contains("ZENTEVIK"))
                            {
                                ivZentevikFound = true;
                            }
                            // When a label name repeats, the first value is kept and later ones
                            // are dropped.
                            if (!ivIES_Labels.ContainsKey(lvLabelName))
                            {
                                ivIES_Labels.Add(lvLabelName, lvLabelValue);
                            }
                        }
                        else
                        {
                            // A line that is neither TILT nor a bracketed label ends parsing with
                            // the "Label lines" error.
                            succLabels = false;
                        }
                    }
                }
            }
            if (!succLabels)
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                if (!EOFoundInLabels)
                {
                    lvException.Parameters = new string[] { ivFileName, "Label lines" };
                }
                else
                {
                    lvException.Parameters = new string[] { ivFileName, "Label line is too long" };
                }
                throw lvException;
            }
            // IES 2002 files must carry the TEST, TESTLAB, MANUFAC and ISSUEDATE labels; the older
            // versions have no required labels.
            if (ivIES_Version == EIesVersion.IES2002)
            {
                if ((!ExistLabel("TEST")) || (!ExistLabel("TESTLAB")) || (!ExistLabel("MANUFAC")) || (!ExistLabel("ISSUEDATE")))
                {
                    lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_REQUIRED_LABEL_MISSING_IES2002]);
                    lvException.Parameters = new string[] { ivFileName, "Dummy value" };
                    throw lvException;
                }
            }
            // The TILT line starts with TILT, so after TrimEnd it still has at least four
            // characters and the Substring cannot go out of range. Only lines ending in NONE, such
            // as "TILT=NONE", pass.
            ivIES_Tilt = ivIES_Tilt.TrimEnd();
            if (ivIES_Tilt.Substring(ivIES_Tilt.Length - 4, 4).CompareTo("NONE") != 0)
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Tilt" };
                throw lvException;
            }
            // FIRST NUMBER LINE
            if ((!ReadLong_2(out ivIES_NrOfLamps)) ||
                (ivIES_NrOfLamps < 1))
            {
                // The lamp count must parse and be at least 1, which also keeps the later division
                // by lamp count in CreateLuminaire away from zero.
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Nr of Lamps" };
                throw lvException;
            }
            // Lamp lumens pass only when non-negative or within about 1.2e-7 of -1; for example -1
            // and 0 are accepted while -0.5 and -2 are rejected.
            if ((!ReadDouble_2(out ivIES_LampLumens)) ||
                (ivIES_LampLumens < -1.0000001192092896) ||
                ((ivIES_LampLumens > -0.9999998807907104) && (ivIES_LampLumens < 0)))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Lamp Lumens" };
                throw lvException;
            }
            // The candela multiplier must be non-negative; zero is allowed.
            if ((!ReadDouble_2(out ivIES_CandelaMultiplier)) ||
                (ivIES_CandelaMultiplier < 0))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Candela Multiplier" };
                throw lvException;
            }
            // Each angle count must be at least 1; the counts size the angle arrays and,
            // multiplied together, the intensity grid.
            if ((!ReadLong_2(out ivIES_NrVertAngles)) ||
                (ivIES_NrVertAngles < 1))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Nr Vertical Angles" };
                throw lvException;
            }
            if ((!ReadLong_2(out ivIES_NrHorzAngles)) ||
                (ivIES_NrHorzAngles < 1))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Nr Horizontal Angles" };
                throw lvException;
            }
            // Photometric and units types are limited to 1 or 2, the only cases the switches in
            // CreateLuminaire handle.
            if ((!ReadLong_2(out ivIES_PhotometricType)) ||
                (ivIES_PhotometricType < 1) ||
                (ivIES_PhotometricType > 2))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Photometric Type" };
                throw lvException;
            }
            if ((!ReadLong_2(out ivIES_UnitsType)) ||
                (ivIES_UnitsType < 1) ||
                (ivIES_UnitsType > 2))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Units Type" };
                throw lvException;
            }
            // Dimensions may be any parsed number, including negative or zero; CreateLuminaire
            // interprets their signs.
            if (!ReadDouble_2(out ivIES_LumWidth))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Luminaire Width" };
                throw lvException;
            }
            if (!ReadDouble_2(out ivIES_LumLength))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Luminaire Length" };
                throw lvException;
            }
            if (!ReadDouble_2(out ivIES_LumHeight))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Luminaire Height" };
                throw lvException;
            }
            // The first numeric line must end after the height. A ReadEol failure is reported as a
            // general read error without field parameters.
            if (!ReadEol())
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR]);
                throw lvException;
            }
            // SECOND NUMBER LINE
            if ((!ReadDouble_2(out ivIES_BallastFactor)) ||
                (ivIES_BallastFactor < 0))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Ballast Factor" };
                throw lvException;
            }
            if ((!ReadDouble_2(out ivIES_LampFactor)) ||
                (ivIES_LampFactor < 0))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Lamp Factor" };
                throw lvException;
            }
            // Ballast factor, lamp factor and input watts must each be non-negative;
            // CreateLuminaire multiplies the two factors with the candela multiplier.
            if ((!ReadDouble_2(out ivIES_InputWatts)) ||
                (ivIES_InputWatts < 0))
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                lvException.Parameters = new string[] { ivFileName, "Input Watts" };
                throw lvException;
            }
            if (!ReadEol())
            {
                lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR]);
                throw lvException;
            }
            // ANGLE VALUES
            List<double> lvVertAngles = new List<double>();
            // Vertical angles must lie in -90..180 degrees; their order is checked only after all
            // intensities are read.
            for (i = 0; i < ivIES_NrVertAngles; i++)
            {
                double lvValue;
                if ((!ReadDouble_2(out lvValue))
                    || (lvValue < -90)
                    || (lvValue > 180))
                {
                    lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                    lvException.Parameters = new string[] { ivFileName, "Vertical Angles" };
                    throw lvException;
                }
                lvVertAngles.Add(lvValue);
            }
            ivIES_VertAngle = lvVertAngles.ToArray();
            List<double> lvHorzAngles = new List<double>();
            // Horizontal angles must lie in -90..360 degrees.
            for (i = 0; i < ivIES_NrHorzAngles; i++)
            {
                double lvValue;
                if ((!ReadDouble_2(out lvValue))
                    || (lvValue < -90)
                    || (lvValue > 360))
                {
                    lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                    lvException.Parameters = new string[] { ivFileName, "Horizontal Angles" };
                    throw lvException;
                }
                lvHorzAngles.Add(lvValue);
            }
            ivIES_HorzAngle = lvHorzAngles.ToArray();
            // INTENSITY VALUES
            List<double> lvIntensities = new List<double>();
            // Reads NrHorz × NrVert values; for example 5 horizontal by 19 vertical angles gives
            // 95. Any negative intensity aborts.
            for (long lvIdx = 0; lvIdx < (ivIES_NrHorzAngles * ivIES_NrVertAngles); lvIdx++)
            {
                double lvValue;
                if ((!ReadDouble_2(out lvValue))
                    || (lvValue < 0))
                {
                    lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                    lvException.Parameters = new string[] { ivFileName, "Intensity Values" };
                    throw lvException;
                }
                lvIntensities.Add(lvValue);
            }
            ivIES_Intensity = lvIntensities.ToArray();
            // CHECK VERTICAL ANGLES
            // Must be increased
            for (i = 1; i < ivIES_NrVertAngles; i++)
            {
                // Equal neighbours also fail, so the angles must be strictly increasing; with a
                // single angle the loop does not run.
                if (ivIES_VertAngle[i] <= ivIES_VertAngle[i - 1])
                {
                    lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                    lvException.Parameters = new string[] { ivFileName, "Vertical Angles" };
                    throw lvException;
                }
            }
            // Hor angles must be increasing
            for (i = 1; i < ivIES_NrHorzAngles; i++)
            {
                // The check is strict as well: 0, 90, 90 fails at the third value.
                if (ivIES_HorzAngle[i] <= ivIES_HorzAngle[i - 1])
                {
                    lvException = new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD]);
                    lvException.Parameters = new string[] { ivFileName, "Horizontal Angles" };
                    throw lvException;
                }
            }
        }
        /// <summary>
        /// Builds the luminaire from the fields filled by ReadFromFile: shape, symmetry codes,
        /// label texts, correction factor, an intensity table in radians normalised to a 1000 lm
        /// basis, then flux and a reference name. It also casts aLuminaire to CLuminaire, so any
        /// other ILuminaire implementation causes an InvalidCastException.
        /// </summary>
        protected override void CreateLuminaire(ILuminaire aLuminaire)
        {
            CShape lvShape = new CShape();
            double lvConvFactor = 1.0;
            EMeasurementSystem lvLumSystem = EMeasurementSystem.TypeC;
            short lvSymCodePlanes;
            short lvSymCodeCones;
            int i, ii;
            double lvAngle;
            double lvIntensity;
            // Calc Factor
            switch (ivIES_UnitsType)
            {
                // Units type 1 scales dimensions by 0.3048 (feet to metres) and type 2 keeps them,
                // so a width of 2 with type 1 becomes 0.6096.
                case 1:
                    lvConvFactor = 0.3048;
                    break;
                case 2:
                    lvConvFactor = 1.0;
                    break;
            }
            // Shape Info
            if ((ivIES_Version == EIesVersion.IES91) ||
                (ivIES_Version == EIesVersion.IES95))
            {
                // Rectangular
                if ((ivIES_LumLength > dblAccuracy) &&
                    (ivIES_LumWidth > dblAccuracy) &&
                    (ivIES_LumHeight > -dblAccuracy))
                {
                    // For IES91 and IES95, positive length and width with a non-negative height
                    // give a cuboid. Zero length with a negative width gives a cylinder if the
                    // height is non-negative, or a sphere if the height is negative. Any other
                    // combination is Invalid.
                    lvShape.LumShape = ELumShape.Cuboid;
                    lvShape.Length = ivIES_LumLength * lvConvFactor;
                    lvShape.Width = ivIES_LumWidth * lvConvFactor;
                    lvShape.Height = ivIES_LumHeight * lvConvFactor;
                }
                    // Open Cylinder
                else if (
                    (ivIES_LumLength > -dblAccuracy) && (ivIES_LumLength < dblAccuracy) &&
                    (ivIES_LumWidth  < -dblAccuracy) && 
                    (ivIES_LumHeight > -dblAccuracy))
                {
                    lvShape.LumShape = ELumShape.CylinderShort;
                    // Example: width -0.5, length 0 and height 0.3 with units type 2 give diameter
                    // 0.5 and height 0.3.
                    lvShape.Diameter = -ivIES_LumWidth * lvConvFactor;
                    lvShape.Height = ivIES_LumHeight * lvConvFactor;
                }
                    // Sphere
                else if (
                    (ivIES_LumLength > -dblAccuracy) && (ivIES_LumLength < dblAccuracy) &&
                    (ivIES_LumWidth<  -dblAccuracy) &&
                    (ivIES_LumHeight < -dblAccuracy))
                {
                    lvShape.LumShape = ELumShape.Sphere;
                    // The diameter averages the two negated sizes: width -0.4 and height -0.6 give
                    // 0.5 before the unit factor.
                    lvShape.Diameter = -(ivIES_LumWidth + ivIES_LumHeight) / 2 * lvConvFactor;
                }
                else
                {
                    lvShape.LumShape = ELumShape.Invalid;
                }
            }
            else if (ivIES_Version == EIesVersion.IES2002)
            {
                // Rectangular
                if ((ivIES_LumLength > dblAccuracy) &&
                    (ivIES_LumWidth > dblAccuracy) &&
                    (ivIES_LumHeight > -dblAccuracy))
                {
                    // IES 2002 uses the same cuboid rule, but a cylinder needs negative length and
                    // width with a positive height, and a sphere needs all three negative; zero
                    // length no longer qualifies.
                    lvShape.LumShape = ELumShape.Cuboid;
                    lvShape.Length = ivIES_LumLength * lvConvFactor;
                    lvShape.Width = ivIES_LumWidth * lvConvFactor;
                    lvShape.Height = ivIES_LumHeight * lvConvFactor;
                }
                    // Cylinder
                else if (
                    (ivIES_LumLength < -dblAccuracy) && 
                    (ivIES_LumWidth < -dblAccuracy) && 
                    (ivIES_LumHeight > dblAccuracy))
                {
                    // The diameter is the mean of the negated length and width, so -0.4 and -0.6
                    // give 0.5.
                    lvShape.LumShape = ELumShape.CylinderShort;
                    lvShape.Diameter = -(ivIES_LumWidth + ivIES_LumLength) / 2 * lvConvFactor;
                    lvShape.Height = ivIES_LumHeight * lvConvFactor;
                }
                    // Sphere
                else if (
                    (ivIES_LumLength < -dblAccuracy) &&
                    (ivIES_LumWidth < -dblAccuracy) &&
                    (ivIES_LumHeight < -dblAccuracy))
                {
                    lvShape.LumShape = ELumShape.Sphere;
                    // The sphere diameter averages all three negated sizes: -0.3, -0.3 and -0.6
                    // give 0.4.
                    lvShape.Diameter = -(ivIES_LumWidth + ivIES_LumHeight + ivIES_LumLength) / 3 * lvConvFactor;
                }
                else
                {
                    lvShape.LumShape = ELumShape.Invalid;
                }
            }
            // Photometric System
            String lvCode = FindLabel("TEST", 10);
            // The TEST label, cut to 10 characters, becomes the measurement code, and the
            // photometric type picks the measurement system.
            switch (ivIES_PhotometricType)
            {
                case 1:
                    lvLumSystem = EMeasurementSystem.TypeC;
                    break;
                case 2:
                    lvLumSystem = EMeasurementSystem.TypeB;
                    break;
            }
            // Defaults, which stay in effect where no case below overrides them.
            lvSymCodePlanes = (short)PhotoSymCoPlane.Circular;
            lvSymCodeCones = (short)PhotoSymCoCone.Rotational;
            switch (ivIES_PhotometricType)
            {
                case 1:
                    // For type C, the first and last horizontal angles decide plane symmetry: 0..0
                    // (effectively a single plane, since the angles strictly increase) gives
                    // NoSymmetry, 0..90 SymBothMainPlanes, 0..180 SymMainC0C180, 90..270
                    // SymMainC90C270, and anything else, such as 0..360, Circular.
                    if ((ivIES_HorzAngle[0] > -dblAccuracy) &&
                        (ivIES_HorzAngle[0] < dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] > -dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles-1] < dblAccuracy))
                    {
                        lvSymCodePlanes = (short)PhotoSymCoPlane.NoSymmetry;
                    }
                    else if ((ivIES_HorzAngle[0] > -dblAccuracy) &&
                        (ivIES_HorzAngle[0] < dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] > 90 - dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] < 90 + dblAccuracy))
                    {
                        lvSymCodePlanes = (short)PhotoSymCoPlane.SymBothMainPlanes;
                    }
                    else if ((ivIES_HorzAngle[0] > -dblAccuracy) &&
                        (ivIES_HorzAngle[0] < dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] > 180 - dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] < 180 + dblAccuracy))
                    {
                        lvSymCodePlanes = (short)PhotoSymCoPlane.SymMainC0C180;
                    }
                    else if ((ivIES_HorzAngle[0] > 90- dblAccuracy) &&
                        (ivIES_HorzAngle[0] < 90 + dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] > 270 - dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] < 270 + dblAccuracy))
                    {
                        lvSymCodePlanes = (short)PhotoSymCoPlane.SymMainC90C270;
                    }
                    else
                    {
                        lvSymCodePlanes = (short)PhotoSymCoPlane.Circular;
                    }
                    break;
                case 2:
                    // For type B the horizontal angles become cones: a range starting at 0 and
                    // ending no later than 90 gives SymPlaneC0ToC180, any other range within
                    // -90..90 gives Rotational, and a range ending above 90, such as 0..180,
                    // throws.
                    if ((ivIES_HorzAngle[0] > -dblAccuracy) &&
                        (ivIES_HorzAngle[0] < dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] < 90 + dblAccuracy))
                    {
                        lvSymCodeCones = (short)PhotoSymCoCone.SymPlaneC0ToC180;
                    }
                    else if ((ivIES_HorzAngle[0] > -90 - dblAccuracy) &&
                        (ivIES_HorzAngle[ivIES_NrHorzAngles - 1] < 90 + dblAccuracy))
                    {
                        lvSymCodeCones = (short)PhotoSymCoCone.Rotational;
                    }
                    else
                    {
                        throw new CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_IES_FIELD])
                        {
                            Parameters = new string[] { ivFileName, "Vertical Angles" }
                        };
                    }
                    break;
            }
            switch (ivIES_PhotometricType)
            {
                case 1:
                    // Type C cones are always Rotational, whatever the earlier switch set.
                    lvSymCodeCones = (short)PhotoSymCoCone.Rotational;
                    break;
                case 2:
                    // For type B the vertical angles decide plane symmetry: a range starting at 0
                    // and ending above 0 gives SymMainC90C270, and anything else, such as -90..90,
                    // Circular.
                    if ((ivIES_VertAngle[0] > -dblAccuracy) &&
                        (ivIES_VertAngle[0] < dblAccuracy) &&
                        (ivIES_VertAngle[ivIES_NrVertAngles - 1] > dblAccuracy))
                    {
                        lvSymCodePlanes = (short)PhotoSymCoPlane.SymMainC90C270;
                    }
                    else
                    {
                        lvSymCodePlanes = (short)PhotoSymCoPlane.Circular;
                    }
                    break;
            }
            // LuminaireInfo
            aLuminaire.CommercialInfo.BrandName = FindLabel("MANUFAC", 20);
            // When the marker was seen in the labels, a fixed brand string replaces the MANUFAC
            // value.
            if(ivZentevikFound)
            {
                aLuminaire.CommercialInfo.BrandName = "ZENTEVIK";
            }
            // Each text field takes its label cut to a fixed length, and a missing label yields an
            // empty string. Housing and optic share the same shape object.
            aLuminaire.Housing.Name = FindLabel("LUMINAIRE", 30);
            aLuminaire.Housing.GeometricalShape = lvShape;
            aLuminaire.HousingOptic.OpticalShape = lvShape;
            aLuminaire.PhotometricProduct.NrOfLamps = (int)ivIES_NrOfLamps;
            aLuminaire.Lamp.Name = FindLabel("LAMP", 30);
            aLuminaire.Lamp.LampFamilyCode = FindLabel("LAMPTYPE", 16);
            aLuminaire.PhotometricProduct.PowerConsumption = ivIES_InputWatts;
            aLuminaire.PhotometricProduct.GearName = FindLabel("BALLAST", 35);
            // PhotoInfo
            aLuminaire.Measurement.Code = lvCode;
            aLuminaire.Measurement.System = lvLumSystem;
            // calc intensity
            aLuminaire.Measurement.LumenBasis = 1000.0;
            // The intensities themselves are not multiplied by these factors; only their product
            // is stored. Multiplier 1, ballast factor 0.95 and lamp factor 1 give 0.95.
            aLuminaire.PhotometricProduct.CorrectionFactor = ivIES_CandelaMultiplier * ivIES_BallastFactor * ivIES_LampFactor;
            aLuminaire.Measurement.SymmetryCodeCones = lvSymCodeCones;
            aLuminaire.Measurement.SymmetryCodePlanes = lvSymCodePlanes;
            aLuminaire.GeneralInfo.ShortDescription = FindLabel("LUMCAT", 80);
            // determinate number of cone and plane angles, calc angles
            switch (ivIES_PhotometricType)
            {
                // Type C keeps vertical angles as cones and horizontal angles as planes; type B
                // swaps them, and the intensity table is sized cones × planes to match.
                case 1:
                    aLuminaire.IntensityTable.ListConeAngles =
                        new CAngles((int)ivIES_NrVertAngles);
                    aLuminaire.IntensityTable.ListPlaneAngles =
                        new CAngles((int)ivIES_NrHorzAngles);
                    aLuminaire.IntensityTable.ListIntensityValues =
                        new CIntensityValues((int)ivIES_NrVertAngles, (int)ivIES_NrHorzAngles);
                    break;
                case 2:
                    aLuminaire.IntensityTable.ListConeAngles =
                        new CAngles((int)ivIES_NrHorzAngles);
                    aLuminaire.IntensityTable.ListPlaneAngles =
                        new CAngles((int)ivIES_NrVertAngles);
                    aLuminaire.IntensityTable.ListIntensityValues =
                        new CIntensityValues((int)ivIES_NrHorzAngles, (int)ivIES_NrVertAngles);
                    break;
            }
            // Vertical angles are converted from degrees to radians without a shift, so 90 becomes
            // π/2. They fill the cones for type C and the planes for type B.
            for (i = 0; i < ivIES_NrVertAngles; i++)
            {
                switch (ivIES_PhotometricType)
                {
                    case 1:
                        aLuminaire.IntensityTable.ListConeAngles[i] =
                            ivIES_VertAngle[i] / (180.0 / Math.PI);
                        break;
                    case 2:
                        aLuminaire.IntensityTable.ListPlaneAngles[i] =
                            ivIES_VertAngle[i] / (180.0 / Math.PI);
                        break;

                }
            }
            lvAngle = 0;
            for (i = 0; i < ivIES_NrHorzAngles; i++)
            {
                switch (ivIES_PhotometricType)
                {
                    case 1:
                        switch (ivIES_Version)
                        {
                            case EIesVersion.IES95:
                            case EIesVersion.IES2002:
                                // Convert from left handed to right handed coordinate system
                                lvAngle = ivIES_HorzAngle[i] + 90;
                                // Adds 90 degrees, converts to radians and wraps into 0..2π:
                                // horizontal 0 becomes π/2, -90 becomes 0, and 270 becomes exactly
                                // 2π, which is kept because only values above 2π wrap.
                                lvAngle = lvAngle / (180.0 / Math.PI);
                                if(lvAngle < 0)
                                {
                                    lvAngle += 2.0 * Math.PI;
                                }
                                if (lvAngle > 2.0 * Math.PI)
                                {
                                    lvAngle -= 2.0 * Math.PI;
                                }
                                break;
                            case EIesVersion.IES91:
                                // Convert left to right handed coordinate system
                                lvAngle = (450.0 - ivIES_HorzAngle[i]);
                                // IES91 mirrors instead, using 450 - h: h = 0 gives 450 degrees,
                                // above 2π, which wraps to π/2, and h = 90 gives exactly 2π.
                                lvAngle = lvAngle / (180.0 / Math.PI);
                                if(lvAngle < 0)
                                {
                                    lvAngle += 2.0 * Math.PI;
                                }
                                if (lvAngle > 2.0 * Math.PI)
                                {
                                    lvAngle -= 2.0 * Math.PI;
                                }
                                break;
                        }
                        // Reduce Angle to 0..Pi/2
                        switch (lvSymCodePlanes)
                        {
                            // Folds each plane angle into the range the symmetry covers. For
                            // C90–C270 symmetry, angles above π are mirrored, so 3π/2 becomes π/2
                            // and the result lies in 0..π.
                            case (short)PhotoSymCoPlane.SymMainC90C270:
                                // lvAngle is between 0 and 360
                                if (lvAngle > Math.PI)
                                    lvAngle = 2 * Math.PI - lvAngle;
                                break;
                            // C0–C180 symmetry maps into π/2..3π/2: π/4 becomes 3π/4, and 7π/4
                            // becomes 5π/4.
                            case (short)PhotoSymCoPlane.SymMainC0C180:
                                if (lvAngle < Math.PI / 2)
                                    lvAngle = Math.PI - lvAngle;
                                if (lvAngle > 3 * Math.PI / 2)
                                    lvAngle = 3 * Math.PI - lvAngle;
                                break;
                            case (short)PhotoSymCoPlane.NoSymmetry:
                                // dummy value, not used!
                                lvAngle = 0;
                                break;
                            // Both-planes symmetry folds into 0..π/2 in two steps: 3π/2 first
                            // becomes π/2 and stays there, while π is left by the first step and
                            // becomes 0 in the second.
                            case (short)PhotoSymCoPlane.SymBothMainPlanes:
                                if (lvAngle > Math.PI)
                                    lvAngle = 2 * Math.PI - lvAngle;
                                if (lvAngle > (Math.PI / 2))
                                    lvAngle = Math.PI - lvAngle;
                                break;
                        }
                        aLuminaire.IntensityTable.ListPlaneAngles[i] = lvAngle;
                        break;
                    case 2:
                        switch (ivIES_Version)
                        {
                            case EIesVersion.IES95:
                            case EIesVersion.IES2002:
                                // For type B, IES95 and IES2002 negate the horizontal angles while
                                // IES91 keeps their sign, so 30 degrees becomes -π/6 or π/6.
                                lvAngle = -ivIES_HorzAngle[i] / (180.0 / Math.PI);
                                break;
                            case EIesVersion.IES91:
                                lvAngle = ivIES_HorzAngle[i] / (180.0 / Math.PI);
                                break;

                        }
                        switch (lvSymCodeCones)
                        {
                            case (short)PhotoSymCoCone.NoSymmetry:
                                // dummy value
                                lvAngle = 0;
                                break;
                            // With C0–C180 cone symmetry, negative cone angles are mirrored to
                            // positive, so -π/6 becomes π/6.
                            case (short)PhotoSymCoCone.SymPlaneC0ToC180:
                                if (lvAngle < 0)
                                {
                                    lvAngle = -lvAngle;
                                }
                                break;
                        }
                        aLuminaire.IntensityTable.ListConeAngles[i] = lvAngle;
                        break;
                }
            }
            // convert intensity
            double lvConversion = 1.0;
            // With positive lamp lumens, intensities are rescaled to 1000 lm of total lamp flux: 2
            // lamps of 1500 lm give 1000 / 3000, so 900 cd becomes 300. Otherwise the factor stays
            // 1, and the rescaling happens after the output ratio is computed below.
            if (ivIES_LampLumens > 0)
            {
                lvConversion =
                    (double)1000.0 /
                    (ivIES_LampLumens * ivIES_NrOfLamps);
            }
            // Walks the flat array horizontal-major. Type C stores each value at [vertical,
            // horizontal] and type B at [horizontal, vertical], which is [cone, plane] in both
            // cases after the swap above.
            for (i = 0; i < ivIES_NrHorzAngles; i++)
            {
                for (ii = 0; ii < ivIES_NrVertAngles; ii++)
                {
                    lvIntensity = ivIES_Intensity[i * ivIES_NrVertAngles + ii] * lvConversion;
                    if (ivIES_PhotometricType == 1)
                    { 
                        aLuminaire.IntensityTable.ListIntensityValues[ii, i] = lvIntensity;
                    }else{
                        aLuminaire.IntensityTable.ListIntensityValues[i, ii] = lvIntensity;
                    }
                }
            }
            // Only for type C with Circular plane symmetry: the first plane whose angle lies
            // within tolerance of 0 or 2π gets its angle mirrored (2π - angle) into slot 0, and
            // its intensity column is copied there, so an angle of 2π appears in slot 0 as 0.
            if ((ivIES_PhotometricType == 1) && (lvSymCodePlanes == (short)PhotoSymCoPlane.Circular))
            {
                bool lvFound = false;
                // Find Plane with an angle equal to 0 or 360
                for (i = 0; (i < aLuminaire.IntensityTable.NrOfPlaneAngles) && (lvFound == false); i++)
                {
                    lvAngle = aLuminaire.IntensityTable.ListPlaneAngles[i];
                    if ((lvAngle < dblAccuracy) || (lvAngle > (2.0 * Math.PI - dblAccuracy)))
                    {
                        aLuminaire.IntensityTable.ListPlaneAngles[0] = 2.0 * Math.PI - lvAngle;
                        for (ii = 0; ii < ivIES_NrVertAngles; ii++)
                        {
                            aLuminaire.IntensityTable.ListIntensityValues[ii, 0] =
                                aLuminaire.IntensityTable.ListIntensityValues[ii, i];
                        }
                        lvFound = true;
                    }
                }
            }
            // Sort PlanesAngles
            for (i = 0; i < aLuminaire.IntensityTable.NrOfPlaneAngles; i++)
            {
                // Selection sort of the plane angles in ascending order; each angle swap also
                // swaps the matching intensity columns across all cones, so the values stay with
                // their plane.
                int pos = i;
                for (int k = (i + 1); k < aLuminaire.IntensityTable.NrOfPlaneAngles; k++)
                {
                    if (aLuminaire.IntensityTable.ListPlaneAngles[k] < aLuminaire.IntensityTable.ListPlaneAngles[pos])
                        pos = k;
                }
                double val = aLuminaire.IntensityTable.ListPlaneAngles[pos];
                aLuminaire.IntensityTable.ListPlaneAngles[pos] = aLuminaire.IntensityTable.ListPlaneAngles[i];
                aLuminaire.IntensityTable.ListPlaneAngles[i] = val;
                for (ii = 0; ii < aLuminaire.IntensityTable.NrOfConeAngles; ii++)
                {
                    double lvIntensityVal = aLuminaire.IntensityTable.ListIntensityValues[ii, pos];
                    aLuminaire.IntensityTable.ListIntensityValues[ii, pos] =
                        aLuminaire.IntensityTable.ListIntensityValues[ii, i];
                    aLuminaire.IntensityTable.ListIntensityValues[ii, i] = lvIntensityVal;
                }
            }
            // Sort ConeAngles
            for (i = 0; i < aLuminaire.IntensityTable.NrOfConeAngles; i++)
            {
                // The same selection sort for cone angles, this time swapping intensity rows
                // across all planes.
                int pos = i;
                for (int k = (i + 1); k < aLuminaire.IntensityTable.NrOfConeAngles; k++)
                {
                    if (aLuminaire.IntensityTable.ListConeAngles[k] < aLuminaire.IntensityTable.ListConeAngles[pos])
                        pos = k;
                }
                double val = aLuminaire.IntensityTable.ListConeAngles[pos];
                aLuminaire.IntensityTable.ListConeAngles[pos] = aLuminaire.IntensityTable.ListConeAngles[i];
                aLuminaire.IntensityTable.ListConeAngles[i] = val;
                for (ii = 0; ii < aLuminaire.IntensityTable.NrOfPlaneAngles; ii++)
                {
                    double lvIntensityVal = aLuminaire.IntensityTable.ListIntensityValues[pos, ii];
                    aLuminaire.IntensityTable.ListIntensityValues[pos, ii] =
                        aLuminaire.IntensityTable.ListIntensityValues[i, ii];
                    aLuminaire.IntensityTable.ListIntensityValues[i, ii] = lvIntensityVal;
                }
            }
            ((CLuminaire)aLuminaire).EqualizeGammaIs0Or180Values();
            // Check for Lamp Lumens
            if (ivIES_LampLumens > 0)
            {
                // With positive lamp lumens, the file value becomes the flux and the intensities
                // already hold per-1000-lm values.
                aLuminaire.PhotometricProduct.Flux = ivIES_LampLumens;
            }else{
                // Without positive lamp lumens, the table is validated, output ratios are filled
                // in, and the intensities are rescaled by 1000 / TLOR before the flux is derived.
                aLuminaire.Measurement.LumenBasis = 1000.0;
                EInvalidField lvInvalidFields;
                lvInvalidFields = ((CLuminaire)aLuminaire).IsValid();
                String lvInvalidString = CPPS.GetInvalidFieldErrorString(lvInvalidFields);
                // A result of ipInvalidLuminous is tolerated here; any other result except ipValid
                // throws a validation exception that names the invalid fields.
                if ((lvInvalidFields != EInvalidField.ipInvalidLuminous) && (lvInvalidFields != EInvalidField.ipValid) )
                {
                    throw new CLuminaireNotValidException(CPPS.ErrStrings[CErrors.ERR_5_LUMINAIRE_VALIDATION_ERROR])
                    {
                        Parameters = new string[] { CPPS.GetInvalidFieldErrorString(lvInvalidFields) }
                    };
                }
                int lvMsg;
                // A PdtCom error code other than NoError becomes a CPdtComException that carries
                // the enum name.
                lvMsg = aLuminaire.FillLORsPdtCom();
                if (lvMsg != (int)EPdtErrors.NoError)
                {
                    throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR])
                    {
                        Parameters = new string[] { ((EPdtErrors)lvMsg).ToString() }
                    };
                }
                // TLOR is the lumen basis times the computed TLor: a basis of 1000 and TLor 0.8
                // give 800, so every intensity is scaled by 1000 / 800 = 1.25 and the basis stays
                // 1000.
                double lvTLOR = aLuminaire.Measurement.LumenBasis * aLuminaire.PhotometricPerformance.CIECode.TLor;
                if (lvTLOR > 0)
                {
                    float lvSaveLuminance = (float)1000.0;
                    for (int cpi = 0; cpi < aLuminaire.IntensityTable.NrOfPlaneAngles; cpi++)
                    {
                        for (int cai = 0; cai < aLuminaire.IntensityTable.NrOfConeAngles; cai++)
                        {
                            aLuminaire.IntensityTable.ListIntensityValues[cai, cpi] = aLuminaire.IntensityTable.ListIntensityValues[cai, cpi] * (lvSaveLuminance / lvTLOR);
                        }
                    }
                    aLuminaire.Measurement.LumenBasis = lvSaveLuminance;
                }else{
                    // A non-positive TLOR leaves the intensities unchanged and becomes the lumen
                    // basis itself.
                    aLuminaire.Measurement.LumenBasis = lvTLOR;
                }
                // Flux per lamp, so 800 lm over 2 lamps gives 400. The parser guarantees at least
                // one lamp, so the division never divides by zero.
                aLuminaire.PhotometricProduct.Flux = lvTLOR / aLuminaire.PhotometricProduct.NrOfLamps;
                // This call pairs with FillLORsPdtCom above and runs only after every earlier step
                // has succeeded; its error code is handled the same way.
                lvMsg = aLuminaire.RemoveLuminaireFromPdtCom();
                if (lvMsg != (int)EPdtErrors.NoError)
                {
                    throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR])
                    {
                        Parameters = new string[] { ((EPdtErrors)lvMsg).ToString() }
                    };
                }
            }
            // The reference name is built from the catalog family, housing name, lamp count, lamp
            // name, colour code, gear name and optic name, plus the reader's ivRefNameWithFamily
            // flag.
            ILuminaireFactory lvFactory = new CLuminaireFactory();
            aLuminaire.GeneralInfo.ReferenceName =
                lvFactory.CreateLuminaireReferenceName(
                    aLuminaire.CommercialInfo.CatalogFamilyName,
                    aLuminaire.Housing.Name,
                    aLuminaire.PhotometricProduct.NrOfLamps,
                    aLuminaire.Lamp.Name,
                    aLuminaire.Lamp.ColourCode,
                    aLuminaire.PhotometricProduct.GearName,
                    aLuminaire.HousingOptic.Name,
                    this.ivRefNameWithFamily);
        }
    }
}
