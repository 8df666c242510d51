using System;
using System.Text;

using System.IO;

using luminaire;

namespace vellabex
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
                    throw new vellabex.Exceptions.CLuminaireFileReadException(vellabex.CPPS.ErrStrings[98], ex);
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
        protected override void ReadFromFile()
        {
        }

        /// <summary>
        /// Setzt den Referenznamen der Leuchte
        /// </summary>
        protected override void CreateLuminaire(ILuminaire aLuminaire)
        {
            ILuminaireFactory lvLuminaireFactory = new CLuminaireFactory();
            // The reference name is built from catalogue family, housing, lamp count, lamp name
            // and colour code, gear and optic; ivRefNameWithFamily decides whether the family
            // takes part.
            aLuminaire.GeneralInfo.ReferenceName = lvLuminaireFactory.CreateLuminaireReferenceName(aLuminaire.CommercialInfo.CatalogFamilyName, aLuminaire.Housing.Name, aLuminaire.PhotometricProduct.NrOfLamps, aLuminaire.Lamp.Name, aLuminaire.Lamp.ColourCode, aLuminaire.PhotometricProduct.GearName, aLuminaire.HousingOptic.Name, ivRefNameWithFamily);
        }

    }

}
