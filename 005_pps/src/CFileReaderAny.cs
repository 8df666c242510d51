/*
 * Reads a luminaire file whose format is not known in advance. The constructor builds one reader
 * per supported format, all for the same file. ReadFile asks each allowed reader in the fixed
 * order Phillum, Ies, Eulumdat, Tm14, Ltli whether it recognizes the file, and lets it read into
 * the given luminaire. Afterwards it forces the luminaire's preconditions. Any failure leaves as a
 * CLuminaireFileReadException.
 */
using luminaire;
using pps.Exceptions;
using System;
using System.Collections;

namespace pps
{
    internal class CFileReaderAny
    {
        /// <summary>
        /// Holds CPPS.EInputFormat values. ArrayList.Contains compares with Equals, so a boxed int
        /// of the same value would not match.
        /// </summary>
        private ArrayList ivAllowedInputFormats;
        private CFileReaderPhillum ivFileReaderPhillum;
        private CFileReaderIES ivFileReaderIES;
        private CFileReaderEulumdat ivFileReaderEulumdat;
        private CFileReaderTm14 ivFileReaderTm14;
        private CFileReaderLtli ivFileReaderLtli;

        public CFileReaderAny(string aFileName, ArrayList aAllowedInputFormats, bool aRefNameWithFamily)
        {
            ivAllowedInputFormats = aAllowedInputFormats;
            ivFileReaderPhillum = new CFileReaderPhillum(aFileName, aRefNameWithFamily);
            ivFileReaderIES = new CFileReaderIES(aFileName, aRefNameWithFamily);
            ivFileReaderEulumdat = new CFileReaderEulumdat(aFileName, aRefNameWithFamily);
            ivFileReaderTm14 = new CFileReaderTm14(aFileName, aRefNameWithFamily);
            ivFileReaderLtli = new CFileReaderLtli(aFileName, aRefNameWithFamily);
        }

        /// <summary>
        /// There is no early exit: every allowed reader that recognizes the file reads it into
        /// aLuminaire in turn. aFileIsPhillum is true only when the Phillum format is allowed and
        /// recognized.
        /// </summary>
        public void ReadFile(ILuminaire aLuminaire, out bool aFileIsPhillum)
        {
            try
            {
                aFileIsPhillum = false;

                if (ivAllowedInputFormats.Contains(CPPS.EInputFormat.Phillum))
                {
                    if (ivFileReaderPhillum.RecognizeFile())
                    {
                        aFileIsPhillum = true;
                        ivFileReaderPhillum.ReadFile(aLuminaire);
                    }
                }

                if (ivAllowedInputFormats.Contains(CPPS.EInputFormat.Ies))
                {
                    if (ivFileReaderIES.RecognizeFile())
                        ivFileReaderIES.ReadFile(aLuminaire);
                }

                if (ivAllowedInputFormats.Contains(CPPS.EInputFormat.Eulumdat))
                {
                    if (ivFileReaderEulumdat.RecognizeFile())
                        ivFileReaderEulumdat.ReadFile(aLuminaire);
                }


                if (ivAllowedInputFormats.Contains(CPPS.EInputFormat.Tm14))
                {
                    if (ivFileReaderTm14.RecognizeFile())
                        ivFileReaderTm14.ReadFile(aLuminaire);
                }

                if (ivAllowedInputFormats.Contains(CPPS.EInputFormat.Ltli))
                {
                    if (ivFileReaderLtli.RecognizeFile())
                        ivFileReaderLtli.ReadFile(aLuminaire);
                }

                ((CLuminaire)aLuminaire).ForcePreconditionForCLuminaire();

            }
            catch (CLuminaireFileReadException)
            {
                // Exceptions already of this type pass through unchanged, keeping their own
                // AddToEventLog setting.
                throw;
            }
            catch (Exception anException)
            {
                // Any other exception is wrapped with its message and kept as the inner exception,
                // then marked for the event log. This includes an InvalidCastException when
                // aLuminaire is not a CLuminaire.
                CLuminaireFileReadException lNew = new CLuminaireFileReadException(anException.Message, anException);
                lNew.AddToEventLog = true;

                throw lNew;
            }
        }
    }
}
