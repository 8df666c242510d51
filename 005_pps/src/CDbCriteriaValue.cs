using System;
using System.Collections.Generic;

namespace pps
{
    /// <summary>
    /// Value of DbCriteriaValue contains one or more codes and one name
    /// </summary>
    public class CDbCriteriaValue
    {
        private String[] ivCodes;
        private String ivName;

        /// <summary>
        /// Simple CDbCriteriaValue constructor
        /// </summary>
        /// <param name="aCode">One code</param>
        /// <param name="aName">Name</param>
        public CDbCriteriaValue(String aCode, String aName)
        {
            ivCodes = new String[1];
            ivCodes[0] = aCode;
            ivName = aName;
        }

        /// <summary>
        /// Complex CDbCriteriaValue constructor
        /// </summary>
        /// <param name="aCodes">Codes</param>
        /// <param name="aName">Name</param>
        public CDbCriteriaValue(String[] aCodes, String aName)
        {
            // The array is stored as passed, not copied, so later changes by the caller show
            // through Codes.
            ivCodes = aCodes;
            ivName = aName;
        }

        /// <summary>
        /// Gets or sets the name of the code
        /// </summary>
        public String Name
        {
            get { return ivName; }
            set { ivName = value; }
        }

        /// <summary>
        /// Gets or sets codes
        /// </summary>
        public String[] Codes
        {
            get { return ivCodes; }
            set { ivCodes = value; }
        }

        /// <summary>
        /// Adds one code to value
        /// </summary>
        /// <param name="aCode">Code to add</param>
        public void AddCode(String aCode)
        {
            // Grows by one each call; with two codes present, a three-slot array is built and the
            // new code takes index 2.
            String[] codes = new String[ivCodes.Length + 1];
            ivCodes.CopyTo(codes, 0);
            codes[codes.Length - 1] = aCode;
            ivCodes = new String[codes.Length];
            codes.CopyTo(ivCodes, 0);
        }

      
        /// <summary>
        /// Returns the name as string representation
        /// </summary>
        /// <returns>Name</returns>
        public override string ToString()
        {
            // Returns the name so that list controls display the name rather than the codes.
            return ivName;
        }
    }
}
