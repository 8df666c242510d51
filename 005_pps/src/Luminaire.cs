/*
 * Holds one public string field, json, with no logic of its own.
 */
using System.Web;
using System.Web.Script.Serialization;

using luminaire;

namespace pps {
    public class Luminaire {
        public string json; 
    }
}
