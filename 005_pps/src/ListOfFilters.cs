/*
 * Two data holders. ListOfFilters keeps a free-text filter and a list of selector strings, letting
 * callers rebuild the list and ask whether a value is in it. CSharedLuminaire describes where
 * luminaire content comes from: either a file name with its allowed input formats, or a database
 * connection with the query settings for it. ContentFromDatabase tells callers which of its two
 * constructors filled it.
 */
using System.Collections.Generic;

namespace pps
{
    public class ListOfFilters
    {
        string ivTextFilter;
        List<string> ivListOfSelectors;
        /// <summary>
        /// Starts with an empty text filter and no selectors.
        /// </summary>
        public ListOfFilters()
        {
            ivTextFilter = "";
            ivListOfSelectors = new List<string>();
        }
        public string TextFilter
        {
            set { ivTextFilter = value; }
            get { return ivTextFilter;}
        }

        public void ClearSelectors()
        {
            ivListOfSelectors.Clear();
        }
        public int SelectorsCount()
        {
            return ivListOfSelectors.Count; ;
        }
        public void AddSelector(string aValue)
        {
            ivListOfSelectors.Add(aValue);
        }
        /// <summary>
        /// Linear scan with ordinal, case-sensitive string equality; it does not stop at the first
        /// match, so it always walks the whole list. Returns false for an empty list, and
        /// duplicates added by AddSelector do not change the answer.
        /// </summary>
        public bool ValueIsInSelectorList(string aValue)
        {
            bool result = false;

            for (int i = 0; i < ivListOfSelectors.Count; i++)
            {
                if (ivListOfSelectors[i] == aValue)
                {
                    result = true;
                }
            }
            return result;
        }
    }

    public class CSharedLuminaire
    {
        bool ivContentFromDatabase;
        string ivFileName;
        System.Collections.ArrayList ivAllowedInputFormats;
        float ivLampFlux;
        System.Data.OleDb.OleDbConnection ivDatabase;
        string ivReferenceName;
        CDbQuery.EDBVersions ivDBVersion;
        string ivMarketGroup;
        string ivLanguageCode;
        CDbCriteria[] ivDbCriteria;
        string ivHousing;
        string ivDistributor;
        string ivNrXLamps;
        string ivGear;
        string ivColour;
        Dictionary<EDbTranslation, CDbTranslation> ivDbTranslations;

        /// <summary>
        /// File-based form: the database fields stay null, and LampFlux starts at -1.0, whereas the
        /// database form leaves it at 0.
        /// </summary>
        public CSharedLuminaire(string aFileName, System.Collections.ArrayList aAllowedInputFormats)
        {
            ivContentFromDatabase = false;
            ivAllowedInputFormats = aAllowedInputFormats;
            ivLampFlux = -1.0f;
            ivFileName = aFileName;
        }

        /// <summary>
        /// Database form: every argument is stored as passed, so the criteria array and translation
        /// dictionary are shared with the caller rather than copied; FileName and
        /// AllowedInputFormats stay null.
        /// </summary>
        public CSharedLuminaire(System.Data.OleDb.OleDbConnection aDatabase, string aReferenceName, CDbQuery.EDBVersions aDBVersion, string aMarketGroup, string aLanguageCode, CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps, string aGear, string aColour, Dictionary<EDbTranslation, CDbTranslation> aDbTranslations)
        {
            ivContentFromDatabase= true;
            ivDatabase = aDatabase;
            ivReferenceName = aReferenceName;
            ivDBVersion = aDBVersion;
            ivMarketGroup = aMarketGroup;
            ivLanguageCode = aLanguageCode;
            ivDbCriteria = aCriteria;
            ivHousing = aHousing;
            ivDistributor = aDistributor;
            ivNrXLamps = aNrXLamps;
            ivGear = aGear;
            ivColour = aColour;
            ivDbTranslations = aDbTranslations;
        }

        /// <summary>
        /// Callers should check this before reading the other properties, as only the set filled by
        /// the chosen constructor holds values.
        /// </summary>
        public bool ContentFromDatabase
        {
            get { return ivContentFromDatabase; }
        }

        public string FileName
        {
            get { return ivFileName; }
        }
        public System.Collections.ArrayList AllowedInputFormats
        {
            get { return ivAllowedInputFormats; }
        }
        /// <summary>
        /// The only value settable after construction, so it can be filled in once the object
        /// exists.
        /// </summary>
        public float LampFlux
        {
            set { ivLampFlux = value; }
            get { return ivLampFlux; }
        }
        public System.Data.OleDb.OleDbConnection Database
        {
            get { return ivDatabase; }
        }
        public string ReferenceName
        {
            get { return ivReferenceName; }
        }
        public CDbQuery.EDBVersions DBVersion
        {
            get { return ivDBVersion; }
        }
        public string MarketGroup
        {
            get { return ivMarketGroup; }
        }
        public string LanguageCode
        {
            get { return ivLanguageCode; }
        }
        public CDbCriteria[] Criteria
        {
            get { return ivDbCriteria; }
        }
        public string Housing
        {
            get { return ivHousing; }
        }
        public string Distributor
        {
            get { return ivDistributor; }
        }
        public string NrXLamps
        {
            get { return ivNrXLamps; }
        }
        public string Gear
        {
            get { return ivGear; }
        }
        public string Colour
        {
            get { return ivColour; }
        }
        public Dictionary<EDbTranslation, CDbTranslation> DbTranslations
        {
            get { return ivDbTranslations; }
        }
    }
}
