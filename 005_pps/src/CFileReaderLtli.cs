using System;
using System.Text;

using System.IO;

using luminaire;

namespace pps
{
    class CFileReaderLtli : CFileReader
    {
        // +##################################################
        // +###
        // +### Initialization
        // +###
        // +##################################################

        // ------------------------------------------------------------------
        // locals and properties
        long ivLTLI_NR1;
        long ivLTLI_FMA = 0;
        long ivLTLI_GMA = 0;
        long ivLTLI_DFI = 0;
        long ivLTLI_DGA = 0;
        long ivLTLI_IC;
        long ivLTLI_L = 0;
        long ivLTLI_W = 0;
        long ivLTLI_H = 0;

        string ivLTLI_Id;
        string ivLTLI_NR2;
        string ivLTLI_SYA;
        string ivLTLI_SYP;
        string ivLTLI_Measurement;
        string ivLTLI_Manufacturer;
        string ivLTLI_Type;
        string ivLTLI_LightSource;

        long[] ivLTLI_Intensity;

        // ------------------------------------------------------------------
        public CFileReaderLtli(string aFileName, bool aRefNameWithFamily)
            : base(aFileName, aRefNameWithFamily)
        {
            // Starts from the reset state before any file is recognised or read.
            CleanUp();
        }


        // +##################################################
        // +###
        // +### implementation of base class CFileReader
        // +###
        // +##################################################

        // ------------------------------------------------------------------
        // initialize locals and propertisd
        protected override void CleanUp()
        {
            // Resets every parsed value to zero, empty text or null so a reused reader keeps
            // nothing from an earlier file.
            ivLTLI_NR1 = 0;
            ivLTLI_FMA = 0;
            ivLTLI_GMA = 0;
            ivLTLI_DFI = 0;
            ivLTLI_DGA = 0;
            ivLTLI_IC = 0;
            ivLTLI_L = 0;
            ivLTLI_W = 0;
            ivLTLI_H = 0;

            ivLTLI_Id = "";
            ivLTLI_NR2 = "";
            ivLTLI_SYA = "";
            ivLTLI_SYP = "";
            ivLTLI_Measurement = "";
            ivLTLI_Manufacturer = "";
            ivLTLI_Type = "";
            ivLTLI_LightSource = "";

            ivLTLI_Intensity = null;
        }

        // ------------------------------------------------------------------
        // check if the extension of the filename is ".ltl" or ".ltli"
        // otherwise check if the header contains "LTLI" at position 36
        public bool RecognizeFile()
        {
            // --- check extension
            bool lvIsLTLI = false;

            string lvExtension = Path.GetExtension(ivFileName);
            // The extension test ignores case, so ".LTL" and ".Ltli" also match; only when it
            // fails is the file opened.
            lvIsLTLI = ((String.Compare(lvExtension, ".ltl", true) == 0) || (String.Compare(lvExtension, ".ltli", true) == 0));

            if (!lvIsLTLI)
            {
                // --- check content
                try
                {
                    StringBuilder lvHeader = new StringBuilder();
                    base.OpenFileReader();
                    if (ReadString(lvHeader) && lvHeader.Length >= 40)
                    {
                        // The marker is the 4 characters at index 36, so the header must hold at
                        // least 40 characters; shorter or unreadable headers leave the result
                        // false.
                        lvIsLTLI = lvHeader.ToString().Substring(36, 4).Equals("LTLI");
                    }
                    // The reader is closed only on the success path; an exception skips this call.
                    base.CloseFileReader();
                }
                catch (Exception ex)
                {
                    // Any failure while opening or reading the header is rethrown with the
                    // standard read-error message and the original exception as inner exception.
                    throw new pps.Exceptions.CLuminaireFileReadException(pps.CPPS.ErrStrings[CErrors.ERR_2_GENERAL_READ_ERROR], ex);
                }
            }
            return lvIsLTLI;
        }//*** RecognizeFile


        // strings cut to a maximum number of chars
        // ------------------------------------------------------------------       
        private string Left(string aName, int aMaxLength)
        {
            string lvResult;
            // Returns at most aMaxLength characters, e.g. "Downlight" with 4 gives "Down"; shorter
            // names come back whole.
            if (aName.Length > aMaxLength)
            {
                lvResult = aName.Substring(0, aMaxLength);
            }
            else
            {
                lvResult = aName.ToString();
            }
            return lvResult;
        } // *** Left


        // ------------------------------------------------------------------
        // LTLI layout read here: eight text lines, then whole numbers separated by blanks or
        // line breaks.
        //   Id, NR2, SYA, SYP, Measurement, Manufacturer, Type, LightSource
        //       identification ("LTLI" in columns 37-40), luminaire number, symmetry texts
        //       (the codes follow from FMA), measurement code, manufacturer, luminaire type and
        //       lamp, one line each
        //   NR1 FMA GMA DFI DGA IC L W H
        //       measurement number; last C plane (0, 90, 180 or 360) and last gamma (up to 180)
        //       in degrees, their steps from 0; lamp flux in lm; length, width and height in mm
        //   Intensity
        //       cd per 1000 lm, plane by plane from C0, within a plane gamma 0 to GMA
        protected override void ReadFromFile()
        {
            ReadString(out ivLTLI_Id);
            ReadString(out ivLTLI_NR2);
            ReadString(out ivLTLI_SYA);
            ReadString(out ivLTLI_SYP);
            ReadString(out ivLTLI_Measurement);
            ReadString(out ivLTLI_Manufacturer);
            ReadString(out ivLTLI_Type);
            ReadString(out ivLTLI_LightSource);

            Check(ReadLong(out ivLTLI_NR1), "NR1");
            Check(ReadLong(out ivLTLI_FMA) && (ivLTLI_FMA == 0 || ivLTLI_FMA == 90 || ivLTLI_FMA == 180 || ivLTLI_FMA == 360), "FMA");
            Check(ReadLong(out ivLTLI_GMA) && ivLTLI_GMA > 0 && ivLTLI_GMA <= 180, "GMA");
            Check(ReadLong(out ivLTLI_DFI) && ivLTLI_DFI > 0 && ivLTLI_FMA % ivLTLI_DFI == 0, "DFI");
            Check(ReadLong(out ivLTLI_DGA) && ivLTLI_DGA > 0 && ivLTLI_GMA % ivLTLI_DGA == 0, "DGA");
            Check(ReadLong(out ivLTLI_IC) && ivLTLI_IC > 0, "IC");
            Check(ReadLong(out ivLTLI_L) && ivLTLI_L >= 0, "L");
            Check(ReadLong(out ivLTLI_W) && ivLTLI_W >= 0, "W");
            Check(ReadLong(out ivLTLI_H) && ivLTLI_H >= 0, "H");

            ivLTLI_Intensity = new long[(ivLTLI_FMA / ivLTLI_DFI + 1) * (ivLTLI_GMA / ivLTLI_DGA + 1)];
            for (int i = 0; i < ivLTLI_Intensity.Length; i++)
            {
                Check(ReadLong(out ivLTLI_Intensity[i]) && ivLTLI_Intensity[i] >= 0, "Intensity");
            }
        }

        /// <summary>
        /// Reads one line of text.
        /// </summary>
        private void ReadString(out string aReturnValue)
        {
            StringBuilder lBuilder = new StringBuilder();
            ReadString(lBuilder);
            aReturnValue = lBuilder.ToString();
        }

        /// <summary>
        /// Throws the read error naming aField when a value is missing or out of range.
        /// </summary>
        private void Check(bool aValid, string aField)
        {
            if (!aValid)
            {
                throw new pps.Exceptions.CLuminaireFileReadException(CPPS.ErrStrings[CErrors.ERR_2_INVALID_VALUE_FOR_TM14_FIELD]) { Parameters = new string[] { ivFileName, aField } };
            }
        }

        /// <summary>
        /// Fills the luminaire from the values read and sets its reference name.
        /// </summary>
        protected override void CreateLuminaire(ILuminaire aLuminaire)
        {
            // millimetres to metres; without length or width the luminaire is a point
            CShape lShape = new CShape();
            if (ivLTLI_L > 0 && ivLTLI_W > 0)
            {
                lShape.LumShape = ELumShape.RECTANGLE;
                lShape.Length = ivLTLI_L / 1000.0;
                lShape.Width = ivLTLI_W / 1000.0;
                lShape.Height = ivLTLI_H / 1000.0;
            }
            aLuminaire.Housing.GeometricalShape = lShape;
            aLuminaire.HousingOptic.OpticalShape = lShape;

            aLuminaire.GeneralInfo.ShortDescription = Left(ivLTLI_Id, 36).Trim();
            aLuminaire.CommercialInfo.BrandName = Left(ivLTLI_Manufacturer, 20);
            aLuminaire.Housing.Name = Left(ivLTLI_Type, 30);
            aLuminaire.Lamp.Name = Left(ivLTLI_LightSource, 30);
            aLuminaire.PhotometricProduct.NrOfLamps = 1;
            aLuminaire.PhotometricProduct.Flux = ivLTLI_IC;
            aLuminaire.PhotometricProduct.CorrectionFactor = 1.0;
            aLuminaire.Measurement.Code = Left(ivLTLI_Measurement, 10);
            aLuminaire.Measurement.System = EMeasurementSystem.C_GAMMA;
            aLuminaire.Measurement.LumenBasis = CONSTANTS.LAMPFLUX_TO_1000;
            aLuminaire.Measurement.SymmetryCodeCones = 4;
            // C0 only: rotational; C0-C90: both main planes; C0-C180: plane C0-C180; else full
            aLuminaire.Measurement.SymmetryCodePlanes = ivLTLI_FMA == 0 ? 3 : ivLTLI_FMA == 90 ? 5 : ivLTLI_FMA == 180 ? 1 : 4;

            int lPlanes = (int)(ivLTLI_FMA / ivLTLI_DFI) + 1;
            int lCones = (int)(ivLTLI_GMA / ivLTLI_DGA) + 1;
            aLuminaire.IntensityTable.NewIntensityTable(lCones, lPlanes);
            for (int lPlane = 0; lPlane < lPlanes; lPlane++)
            {
                aLuminaire.IntensityTable.ListPlaneAngles[lPlane] = lPlane * ivLTLI_DFI / CONSTANTS.RAD_TO_DEGREE;
                for (int lCone = 0; lCone < lCones; lCone++)
                {
                    aLuminaire.IntensityTable.ListConeAngles[lCone] = lCone * ivLTLI_DGA / CONSTANTS.RAD_TO_DEGREE;
                    aLuminaire.IntensityTable.ListIntensityValues[lCone, lPlane] = ivLTLI_Intensity[lPlane * lCones + lCone];
                }
            }
            ((CLuminaire)aLuminaire).EqualizeGammaIs0Or180Values();

            ILuminaireFactory lvLuminaireFactory = new CLuminaireFactory();
            // The reference name is built from catalogue family, housing, lamp count, lamp name
            // and colour code, gear and optic; ivRefNameWithFamily decides whether the family
            // takes part.
            aLuminaire.GeneralInfo.ReferenceName = lvLuminaireFactory.CreateLuminaireReferenceName(aLuminaire.CommercialInfo.CatalogFamilyName, aLuminaire.Housing.Name, aLuminaire.PhotometricProduct.NrOfLamps, aLuminaire.Lamp.Name, aLuminaire.Lamp.ColourCode, aLuminaire.PhotometricProduct.GearName, aLuminaire.HousingOptic.Name, ivRefNameWithFamily);
        }

    }

}
