/*
 * Holds the details of one selected luminaire: a colour, system flux, system power and an LBH
 * string. When no colour is supplied it takes one from the lamp name.
 */
using System;

namespace pps
{
    /// <summary>
    /// Parses the lampname and retrieves information about the luminaire's colour
    /// Example lamp name: 2 x TLD 18W/830
    /// </summary>
    public class CSelectedLuminaireDetails
    {
        #region "Private vars"
        private String ivColourFromLampName;
        private double ivSystemFlux;
        private double ivSystemPower;
        private string ivLBH;
        #endregion

        #region "Constructor"
        /// <summary>
        /// A colour of "-" means none was supplied. In that case, if the name is longer than 3
        /// characters and ends in a slash followed by at most three characters, that suffix becomes
        /// the colour. For "2 x TLD 18W/830": the length is 15 and the last slash is at 11, so 15 -
        /// 11 = 4 &lt;= 4 and the colour becomes "830". Otherwise "-" is kept.
        /// </summary>
        public CSelectedLuminaireDetails(String aLampName, String aColour, double aSystemFlux, double aSystemPower, string aLBH)
        {
            ivColourFromLampName = aColour;
            if ((aColour == "-") && (aLampName.Length > 3))
            {
                // check Lampname, if it has a CRI number it should be given. 
                int lFullLength = aLampName.Length;
                int lIndexOfSlashAndCRI = aLampName.LastIndexOf('/');
                // A slash at index 0 is not accepted, so a name must have text before the slash.
                if ((lIndexOfSlashAndCRI > 0) && ((lFullLength - lIndexOfSlashAndCRI) <= 4))
                {
                    ivColourFromLampName = aLampName.Substring(lIndexOfSlashAndCRI+1);
                }
            }
            ivSystemFlux= aSystemFlux;
            ivSystemPower= aSystemPower;
             ivLBH = aLBH;
        }
        #endregion

        #region "Properties"
        public String ColourFromLampName
        {
            get { return ivColourFromLampName; }
        }

        public double SystemFlux
        {
            get { return ivSystemFlux; }
        }

        public double SystemPower
        {
            get { return ivSystemPower; }
        }

        public String LBH
        {
            get { return ivLBH; }
        }
        #endregion
    }
}
