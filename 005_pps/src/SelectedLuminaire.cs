using System.Web;
using System.Web.Script.Serialization;

namespace pps {
    /// <summary>
    /// Same selection fields as LuminairePartly but without flux, power or dimensions, so it
    /// identifies a choice rather than describing it.
    /// </summary>
    public class SelectedLuminaire {
        public string FamilyName; // ex ArenaFlood PS100
        public int SecurityLevel;  //  ex csdb.Level  CP GP CSP UDP CUSTOM PCU JSP PAC
        public string HousingName; //  ex iArena Flood NWA1-64 LT powerCool x PT
        public string OpticName; // ex EN_OF
        public int NrOfLamps; // 1 , 2 Determines the maximum of dimension list 
        public string LampName;//  ex SON-TPIA , SON-TTIA , MHN-TD , CMH-TC , CMH-TM , CMH-TT , PAR30 , PAR30S , PAR38 , TC-D , TC-DD , GU10 , MR16 , GU53
        public string GearCode; //  This is "value" property of dropdown-controls. Ex.YD1/250V42V207W/1-10V
        public string PhmProductName;  //  Ex  1-DALI Sy-VIEW CPNT-CITYLYNX MasterRoutePlan ,DALI-USB STARRFIELD-ROUTE ,DALI-Cockpit ,Targetable remote control MasterEnd-Point,  and so on 
        /// <summary>
        /// Colour picks the index into the dimension arrays, so an unknown colour value breaks that
        /// lookup.
        /// </summary>
        public string Colour; // Ex WHITE GREY . Determine array index to get width , length , height ... 
    }
}
