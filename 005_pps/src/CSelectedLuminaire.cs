/*
 * Holds two helpers. CSelectedLuminaire keeps the parts of one luminaire with a selection flag and
 * builds display text from them. CDbTranslation builds a code-to-name dictionary for one group of
 * database codes: it loads the UK names first, then overlays the names for the requested language
 * so missing translations fall back to UK, and for product subcategories may then replace names
 * with strings from CPPS.DlgStrings. GetName looks up a code and returns the code itself when no
 * name is known.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using luminaire;

namespace pps
{
    /// <summary>
    /// Keeps the parts of one luminaire as given; only Selected and Colour can change after
    /// construction, and the object starts unselected.
    /// </summary>
    public class CSelectedLuminaire
    {
        private bool ivSelected;
        private string ivFamilyName;
        private string ivHousingName;
        private string ivOpticName;
        private int ivNrOfLamps;
        private string ivLampName;
        private string ivColour;
        private string ivGearCode;
        private string ivReferenceName;
        private int ivSecurityLevel;

        public CSelectedLuminaire(string aFamilyName, string aHousingName, string aOpticName, int aNrOfLamps, string aLampName, string aColour, string aGearCode, string aReferenceName, int aSecurityLevel)
        {
            ivSelected = false;
            ivFamilyName = aFamilyName;
            ivHousingName = aHousingName;
            ivOpticName = aOpticName;
            ivNrOfLamps = aNrOfLamps;
            ivLampName = aLampName;
            ivColour = aColour;
            ivGearCode = aGearCode;
            ivReferenceName = aReferenceName;
            ivSecurityLevel = aSecurityLevel;
        }

        public string ReferenceName
        {
            get {return ivReferenceName;}
        }

        /// <summary>
        /// Builds a new CLuminaireFactory on each call and assembles a name from the stored family,
        /// housing, lamp count, lamp name, gear and optic; it does not return the stored
        /// ivReferenceName.
        /// </summary>
        public string Family()
        {
            ILuminaireFactory luminaireTypeFactory = new CLuminaireFactory();
            string luminaire = luminaireTypeFactory.CreateLuminaireReferenceName(ivFamilyName, ivHousingName, ivNrOfLamps, ivLampName, "", ivGearCode, ivOpticName, true);
            return luminaire;
        }

        /// <summary>
        /// Example: 2 lamps of "T5" give "2 X T5".
        /// </summary>
        public string NrXLamp()
        {
            string nrLamp = string.Format("{0} X {1}",ivNrOfLamps,ivLampName);
            return nrLamp;
        }

        public bool Selected
        {
            get { return ivSelected; }
            set { ivSelected = value; }
        }
        public string Colour
        {
            get { return ivColour; }
            set { ivColour = value; }
        }

        public string Housing
        {
            get { return ivHousingName; }
        }

        /// <summary>
        /// Returns the optic name.
        /// </summary>
        public string Distributor
        {
            get { return ivOpticName; }
        }

        public string Gear
        {
            get { return ivGearCode; }
        }

        public int SecurityLevel
        {
            get { return ivSecurityLevel; }
        }
    }

    public class CDbTranslation
    {
        /// <summary>
        /// Code to display name, filled by a constructor; GetName reads it.
        /// </summary>
        private Dictionary<string, string> ivCodeNameDic;

        private static string SqlLiteral(string aValue)
        {
            return aValue == null ? aValue : aValue.Replace("'", "''");
        }

        /// <summary>
        /// aQuery gets a WHERE clause appended, so it must not already contain one. The UK names
        /// are loaded first and the requested language is laid over them, so a code with no
        /// translation keeps its UK name and a code only in the requested language is still added.
        /// </summary>
        public CDbTranslation(OleDbConnection aDatabase, string aQuery, string aLanguageCode)
        {
            // Maps each product subcategory code to an index into CPPS.DlgStrings; ReplaceCodes
            // uses the same table.
            Dictionary<string, int> productSubCategories = new Dictionary<string, int>()
            { {"AREA", 248}, 
              {"BATT", 249},
              {"CLEAN", 250},
              {"DECOR", 251},
              {"DESK", 252},
              {"DOWNL", 253}, 
              {"FLOOD", 254},
              {"FLOOR", 255},
              {"HLBAY", 256},
              {"IMULTI", 257},
              {"PEDEST", 258},
              {"PROJ", 259},
              {"REC", 260},
              {"ROAD", 261},
              {"SPECP", 262},
              {"SPECPO", 263},
              {"SPORTS", 264},
              {"SURF", 265},
              {"TRUNK", 266},
              {"TUNNEL", 267},
              {"WALL", 268},
              {"WATER", 269},
              {"SUSP", 270}
            };

            string query = aQuery + " WHERE LanguageCode = 'UK'";
            ivCodeNameDic = new Dictionary<string, string>();
            ivCodeNameDic = DatabaseData.DbConnection().Dictionary(query);

            // The language code is passed through SqlLiteral so a quote in it cannot end the SQL
            // string early.
            query = aQuery + " WHERE LanguageCode = '" + SqlLiteral(aLanguageCode) + "'";
            Dictionary<string, string> dictionaryDE = DatabaseData.DbConnection().Dictionary(query);

            string key;
            string name;
            foreach (KeyValuePair<string, string> kvp in dictionaryDE)
            {
                key = kvp.Key;
                name = kvp.Value;
                if (ivCodeNameDic.ContainsKey(key))
                {
                    ivCodeNameDic[key] = name;
                }
                else
                {
                    ivCodeNameDic.Add(key, name);
                }
            }

            // Runs only when the query text names ProductSubCategory, and after the database
            // overlay, so a non-null dialog string wins over both database names; codes not
            // already present are not added.
            if (query.Contains("ProductSubCategory"))
            {
                foreach (KeyValuePair<string, int> entry in productSubCategories)
                {
                    if (ivCodeNameDic.ContainsKey(entry.Key) && CPPS.DlgStrings[entry.Value] != null)
                    {
                        ivCodeNameDic[entry.Key] = CPPS.DlgStrings[entry.Value];
                    }
                }
            }
        }

        /// <summary>
        /// Overlays aCodeNameDic onto ivCodeNameDic: existing codes take the new name, unknown
        /// codes are added, and codes absent from aCodeNameDic are kept.
        /// </summary>
        private void ReplaceName(Dictionary<string, string> aCodeNameDic)
        {
            string key;
            string name;
            foreach (KeyValuePair<string, string> kvp in aCodeNameDic)
            {
                key = kvp.Key;
                name = kvp.Value;
                if (ivCodeNameDic.ContainsKey(key))
                {
                    ivCodeNameDic[key] = name;
                }
                else
                {
                    ivCodeNameDic.Add(key, name);
                }
            }
        }

        /// <summary>
        /// Picks the dictionary source by aTranslationGroup, loads the UK names and overlays the
        /// requested language with ReplaceName. The subcategory group here does not apply
        /// CPPS.DlgStrings; ReplaceCodes does that as a separate step.
        /// </summary>
        public CDbTranslation(OleDbConnection aDatabase, string aLanguageCode, EDbTranslation aTranslationGroup)
        {
            if (aTranslationGroup == EDbTranslation.PRODUCTCATEGORY)
            {
                ivCodeNameDic = DatabaseData.DbConnection().DictionaryProductCat("UK");
                Dictionary<string, string> productCatDics =  DatabaseData.DbConnection().DictionaryProductCat(aLanguageCode);
                ReplaceName(productCatDics);
            }

            if (aTranslationGroup == EDbTranslation.PRODUCTSUBCATEGORY)
            {
                ivCodeNameDic = DatabaseData.DbConnection().DictionaryProductSubCat("UK");
                Dictionary<string, string> productSubCatDics = DatabaseData.DbConnection().DictionaryProductSubCat(aLanguageCode);
                ReplaceName(productSubCatDics);
            }

            if (aTranslationGroup == EDbTranslation.CATALOGGROUP)
            {
                ivCodeNameDic = DatabaseData.DbConnection().DictionaryCatalogGroup("UK");
                Dictionary<string, string> catalogDics = DatabaseData.DbConnection().DictionaryCatalogGroup(aLanguageCode);
                ReplaceName(catalogDics);
            }

            if (aTranslationGroup == EDbTranslation.LAMPCATEGORY)
            {
                ivCodeNameDic = DatabaseData.DbConnection().DictionaryLampCategory("UK");
                Dictionary<string, string> lampCatDics = DatabaseData.DbConnection().DictionaryLampCategory(aLanguageCode);
                ReplaceName(lampCatDics);

            }

            if (aTranslationGroup == EDbTranslation.GEAR)
            {
                ivCodeNameDic = DatabaseData.DbConnection().DictionaryGear("UK");
                Dictionary<string, string> gearDics = DatabaseData.DbConnection().DictionaryGear(aLanguageCode);
                ReplaceName(gearDics);
            }
        }

        /// <summary>
        /// Replaces the names of subcategory codes already in the dictionary with their non-null
        /// CPPS.DlgStrings entry, as the first constructor does for subcategory queries, using the
        /// same index table.
        /// </summary>
        public void ReplaceCodes()
        {
            Dictionary<string, int> productSubCategories = new Dictionary<string, int>()
            { {"AREA", 248}, 
              {"BATT", 249},
              {"CLEAN", 250},
              {"DECOR", 251},
              {"DESK", 252},
              {"DOWNL", 253}, 
              {"FLOOD", 254},
              {"FLOOR", 255},
              {"HLBAY", 256},
              {"IMULTI", 257},
              {"PEDEST", 258},
              {"PROJ", 259},
              {"REC", 260},
              {"ROAD", 261},
              {"SPECP", 262},
              {"SPECPO", 263},
              {"SPORTS", 264},
              {"SURF", 265},
              {"TRUNK", 266},
              {"TUNNEL", 267},
              {"WALL", 268},
              {"WATER", 269},
              {"SUSP", 270}
            };

            foreach (KeyValuePair<string, int> entry in productSubCategories)
            {
                if (ivCodeNameDic.ContainsKey(entry.Key) && CPPS.DlgStrings[entry.Value] != null)
                { 
                    ivCodeNameDic[entry.Key] = CPPS.DlgStrings[entry.Value]; 
                }
            }
        }

        /// <summary>
        /// Returns the translated name or, when the code is unknown, the code unchanged, so a code
        /// missing from the dictionary comes back as itself. A null aCode throws from
        /// Dictionary.ContainsKey.
        /// </summary>
        public string GetName(string aCode)
        {
            string code = aCode;
            if (ivCodeNameDic.ContainsKey(aCode))
            {
                code = ivCodeNameDic[aCode];
            }

            return code;
        }


    }
}
