using System.Web;
using System.Web.Script.Serialization;
 
namespace pps {
    // The content of this class is derived from SecondSelectionCriteria Class 
    // The client sent its content to the server here 
    public class SelectedLuminaireParams {
        /// <summary>
        /// Criteria, market, language and region travel together as one request from the client; a
        /// missing field arrives as null, not as an error.
        /// </summary>
        public CDbCriteria[] Criteria;
        public string MarketGroup;
        public string LanguageCode; // ex ES,EF   ...
        /// <summary>
        /// CLO and NonCLO are separate flags, so both can be true or both false at once; nothing
        /// here forces a single grouping mode.
        /// </summary>
        public bool CLO; // clo size - grouping Familycodes. Ex R , R-G , R-R  
        public bool NonCLO; // grouping FamilyCode  using size ex R1 . R2, R3
        public string RegionCode; // ex EUR,309 ... Used in grouping ism family code 
    }
}
