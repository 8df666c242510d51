/*
 * Base class for luminaire file readers that share one open file and a set of token-level read
 * helpers. ReadFile fixes the order of a read: CleanUp clears state left by an earlier file, then
 * the file is opened and ReadFromFile reads it completely using the helpers below. CreateLuminaire
 * then fills the given luminaire from what was read, and finally the file is closed. Every helper
 * consumes from the shared StreamReader, so each call continues exactly where the previous one
 * stopped. None of them can be used before OpenFileReader has created that reader.
 */
using luminaire;
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace pps
{
    internal abstract class CFileReader
    {
        #region Data
        /// <summary>
        /// Reader over ivFileStream; OpenFileReader creates it, and every Read helper in this class
        /// reads from it.
        /// </summary>
        protected StreamReader ivFile;
        protected FileStream ivFileStream;
        protected string ivFileName;
        /// <summary>
        /// Stored for subclasses; this class never reads it.
        /// </summary>
        protected bool ivRefNameWithFamily;
        #endregion

        #region Abstract functions

        /// <summary>
        /// Runs before each file is opened, so one reader instance can read its file more than once
        /// without mixing in old data.
        /// </summary>
        protected abstract void CleanUp();

        /// <summary>
        /// Runs while the file is open and must gather everything CreateLuminaire needs, because
        /// the file is closed right after CreateLuminaire.
        /// </summary>
        protected abstract void ReadFromFile();

        protected abstract void CreateLuminaire(luminaire.ILuminaire aLuminaire);

        #endregion


        #region Public functions

        public CFileReader(string aFileName, bool aRefNameWithFamily)
        {
            ivFileName = aFileName;
            ivRefNameWithFamily = aRefNameWithFamily;
        }


        /// <summary>
        /// Reads ivFileName into aLuminaire. The file name is fixed at construction, so repeated
        /// calls reread the same file.
        /// </summary>
        public void ReadFile(ILuminaire aLuminaire)
        {
            // first clean up data of previous file
            CleanUp();

            // then prepare the new file for reading
            OpenFileReader();

            // read the complete file first
            // is used also to support formats for which the blocks are not in a
            // fixed order
            ReadFromFile();

            // Create a luminaire with the data read from the file
            CreateLuminaire(aLuminaire);

            // close the file
            CloseFileReader();
        }


        /// <summary>
        /// File.OpenRead throws if the file is missing or cannot be opened, so a failure surfaces
        /// before any reading starts.
        /// </summary>
        public void OpenFileReader()
        {
            ivFileStream = File.OpenRead(ivFileName);
            ivFile = new StreamReader(ivFileStream);
        }


        /// <summary>
        /// Closes the file; the next OpenFileReader builds a fresh stream and reader.
        /// </summary>
        public void CloseFileReader()
        {
            ivFileStream.Close();
        }


        /// <summary>
        /// Skips the rest of the current line and consumes the '\n' itself, so the next read starts
        /// on the following line. At end of file it stops quietly, and it returns true in every
        /// case.
        /// </summary>
        public bool ReadEol()
        {
            bool lResult = true;
            int lChar = ivFile.Read();

            while (lChar != -1 && lChar != '\n')
            {
                lChar = ivFile.Read();
            }

            return lResult;
        }


        /// <summary>
        /// Appends one line to the builder. At end of file ReadLine returns null and the method
        /// returns false.
        /// </summary>
        public bool ReadString(StringBuilder aReturnValue)
        {
            bool lResult = true;

            string lString = ivFile.ReadLine();
            if (lString == null)
                return false;

            // Format allows to end a luminaire name on a line with \. Eg:
            //   \jedan izuzetno dugacak naziv svjetiljke koji zavrsava
            //   na ovome redu\
            // if so, convert to normal one line.
            int lIndex = lString.Length;

            // The length check keeps a lone \ from counting as both the opening and closing mark,
            // so it is kept as it is. A line \\ becomes empty, and \abc\ becomes abc.
            if (lIndex >= 2)
            {
                if (lString[0] == '\\' && lString[lIndex - 1] == '\\')
                {
                    // if a string between is \, save all characters between the \
                    lString = lString.Substring(1, lIndex - 2);
                }
            }

            aReturnValue.Append(lString);

            return lResult;
        }


        /// <summary>
        /// Reads one whitespace-delimited token and parses it as a whole number. Leading
        /// whitespace, line breaks included, is skipped, and the whitespace after the token is left
        /// unread. It returns false with -1 when the token is empty (at end of file), contains '.'
        /// or ',', or does not parse.
        /// </summary>
        public bool ReadLong(out long aReturnValue)
        {
            bool lResult = false;
            aReturnValue = -1;
            int lC = ivFile.Peek(); // look next character in file

            // read characters until a character is non-whitespace or number
            while (lC != -1 && Char.IsWhiteSpace((char)lC))
            {
                ivFile.Read();
                lC = ivFile.Peek();
            }
            
            var lBuilder = new StringBuilder();

            while (lC != -1 && !Char.IsWhiteSpace((char)lC))
            {
                ivFile.Read();
                lBuilder.Append((char)lC);
                lC = ivFile.Peek();
            }

            if (lC == -1)
                ivFile.Read();

            string lString = lBuilder.ToString();

            // Rejecting '.' and ',' makes a token such as 12.0 return false instead of counting as
            // an integer. int.Parse also limits the value to the int range, so 3000000000 fails
            // even though the output is a long.
            if (!lString.Contains(".") && !lString.Contains(","))
            {
                try
                {
                    aReturnValue = int.Parse(lString);
                    lResult = true;
                }
                catch (Exception)
                {
                    aReturnValue = -1;
                    lResult = false;
                }
            }
            return lResult;
        }


        /// <summary>
        /// Uses the same token rules as ReadLong but parses a double with '.' as decimal point. For
        /// example, 0.85 gives 0.85 whatever the machine's regional settings are.
        /// </summary>
        public bool ReadDouble(out double aReturnValue)
        {
            bool lResult = false;
            aReturnValue = -1;
            // new CultureInfo returns a writable instance, so the separator can be set. Forcing
            // '.' also overrides any user customization of the en-US number format.
            var lProvider = new CultureInfo("en-US");
            lProvider.NumberFormat.NumberDecimalSeparator = ".";

            int lC = ivFile.Peek(); // look next character in file

            // read characters until a character is non-whitespace or number
            while (lC != -1 && Char.IsWhiteSpace((char)lC))
            {
                ivFile.Read();
                lC = ivFile.Peek();
            }
         
            var lBuilder = new StringBuilder();

            while (lC != -1 && !Char.IsWhiteSpace((char)lC))
            {
                ivFile.Read();
                lBuilder.Append((char)lC);
                lC = ivFile.Peek();
            }

            if (lC == -1)
                ivFile.Read();

            string lString = lBuilder.ToString();

            try
            {
                aReturnValue = double.Parse(lString, lProvider);
                lResult = true;
            }
            catch (Exception)
            {
                aReturnValue = -1;
                lResult = false;
            }

            return lResult;
        }


        /// <summary>
        /// Works like ReadLong, but a comma also ends the token and is consumed, so a list such as
        /// 3,4,5 reads as 3, 4 and 5. The comma must follow the token directly. In 3 ,4 the second
        /// call meets the comma first, consumes it, parses an empty token and returns false.
        /// </summary>
        public bool ReadLong_2(out long aReturnValue)
        {
            bool lResult = false;
            aReturnValue = -1;
            int lC = ivFile.Peek(); // look next character in file

            // read characters until a character is non-whitespace or number
            while (lC != -1 && Char.IsWhiteSpace((char)lC))
            {
                ivFile.Read();
                lC = ivFile.Peek();
            }

            var lBuilder = new StringBuilder();

            while (lC != -1 && !Char.IsWhiteSpace((char)lC) && lC != ',')
            {
                ivFile.Read();
                lBuilder.Append((char)lC);
                lC = ivFile.Peek();
            }

            if (lC == ',')
            {
                ivFile.Read();
                lC = ivFile.Peek();
            }

            if (lC == -1)
                ivFile.Read();

            string lString = lBuilder.ToString();

            if (!lString.Contains(".") && !lString.Contains(","))
            {
                try
                {
                    aReturnValue = int.Parse(lString);
                    lResult = true;
                }
                catch (Exception)
                {
                    aReturnValue = -1;
                    lResult = false;
                }
            }
            return lResult;
        }


        /// <summary>
        /// Comma-aware counterpart of ReadDouble, with the same delimiter rules as ReadLong_2;
        /// 0.5,1.5 yields 0.5 and then 1.5.
        /// </summary>
        public bool ReadDouble_2(out double aReturnValue)
        {
            bool lResult = false;
            aReturnValue = -1;
            var lProvider = new CultureInfo("en-US");
            lProvider.NumberFormat.NumberDecimalSeparator = ".";

            int lC = ivFile.Peek(); // look next character in file

            // read characters until a character is non-whitespace or number
            while (lC != -1 && Char.IsWhiteSpace((char)lC))
            {
                ivFile.Read();
                lC = ivFile.Peek();
            }

            var lBuilder = new StringBuilder();

            while (lC != -1 && !Char.IsWhiteSpace((char)lC) && lC != ',')
            {
                ivFile.Read();
                lBuilder.Append((char)lC);
                lC = ivFile.Peek();
            }

            if (lC == ',')
            {
                ivFile.Read();
                lC = ivFile.Peek();
            }

            if (lC == -1)
                ivFile.Read();

            string lString = lBuilder.ToString();

            try
            {
                aReturnValue = double.Parse(lString, lProvider);
                lResult = true;
            }
            catch (Exception)
            {
                aReturnValue = -1;
                lResult = false;
            }

            return lResult;
        }


        /// <summary>
        /// Reads the rest of the current line through ReadString, not a single token, so a
        /// backslash-wrapped line is unwrapped first. A blank or whitespace-only remainder gives
        /// aDefaultValue, and end of file gives false with -1. ReadLong and ReadDouble leave the
        /// line break unread, so a call right after them sees only the remainder of that line.
        /// Trailing text, as in 2.5 lm, makes the parse fail.
        /// </summary>
        public bool ReadDoubleOrEmpty(out double aReturnValue, double aDefaultValue)
        {
            bool lResult = false;
            var lBuilder = new StringBuilder();
            aReturnValue = -1;
            var lProvider = new CultureInfo("en-US");
            lProvider.NumberFormat.NumberDecimalSeparator = ".";

            if (ReadString(lBuilder))
            {
                string lString = lBuilder.ToString().TrimStart();

                if (lString.Length == 0)
                {
                    aReturnValue = aDefaultValue;
                    lResult = true;
                }
                else
                {
                    try
                    {
                        aReturnValue = double.Parse(lString, lProvider);
                        lResult = true;
                    }
                    catch (Exception)
                    {
                        aReturnValue = -1;
                        lResult = false;
                    }
                }
            }

            return lResult;
        }

        #endregion

    }
}
