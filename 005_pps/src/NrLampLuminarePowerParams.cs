using System.Web;
using System.Web.Script.Serialization;

namespace pps {
    /// <summary>
    /// Carries only a lamp name and gear code, with no luminaire identity, so any power lookup from
    /// it relies on these two values alone.
    /// </summary>
    public class NrLampLuminarePowerParams {
        public string LampName; //  ex IDA-GU10 , IDA-MR16,IDA-GU53
        public string GearCode; //  This is "value" property of dropdown-controls. Ex.YD1/250V42V207W/1-10V
    }
}
