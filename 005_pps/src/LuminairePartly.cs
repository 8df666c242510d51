using luminaire;

namespace pps
{
    /// <summary>
    /// Extends the selected luminaire fields with photometric, power and size values, so the field
    /// names must match what the client sends.
    /// </summary>
    public class LuminairePartly
    {
        public string FamilyName;  //  ex ArenaFlood PS100
        public int SecurityLevel;  //  ex csdb.Level  CP GP CSP UDP CUSTOM PCU JSP PAC
        public string HousingName; //  ex iArena Flood NWA1-64 LT powerCool x PT
        public string OpticName;   // ex EN_OF
        public int NrOfLamps;      // 1 , 2 Determines the maximum of dimension list 
        public string LampName;//  ex SON-TPIA , SON-TTIA , MHN-TD , CMH-TC , CMH-TM , CMH-TT , PAR30 , PAR30S , PAR38 , TC-D , TC-DD , GU10 , MR16 , GU53
        public string GearCode;    //  This is "value" property of dropdown-controls. Ex.YD1/250V42V207W/1-10V
        public string PhmProductName;  //  Ex  1-DALI Sy-VIEW CPNT-CITYLYNX MasterRoutePlan ,DALI-USB STARRFIELD-ROUTE ,DALI-Cockpit ,Targetable remote control MasterEnd-Point,  and so on 
        public string Colour; // Ex WHITE GREY . Determine array index to get width , length , height ... 
        public double LampFlux; // Total flux lamps
        public double SystemPower;  // Power for luminaire
        /// <summary>
        /// Numeric fields default to zero when absent, so a zero factor or flux cannot be told
        /// apart from a missing value.
        /// </summary>
        public double CorrectionFactor;
        public string MeasurementCode;
        /// <summary>
        /// LumShape decides which size fields apply; Diameter and Width or Length are all present
        /// regardless of shape.
        /// </summary>
        public ELumShape LumShape;
        public double Diameter;
        public double Height;
        public double Width;
        public double Length;
    }
}
