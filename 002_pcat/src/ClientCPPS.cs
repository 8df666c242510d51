using System.Collections.Generic;
using pps;
using luminaire;

namespace pcat
{
    /// <summary>
    /// Overrides AddListLuminaires as a no-op, so luminaires handed back here are discarded.
    /// </summary>
    public class ClientCPPS : CPPS
    {
        /// <summary>
        /// Add the luminaire list back to pcat Luminaires tab
        /// </summary>
        public override void AddListLuminaires(List<ILuminaire> aLuminaireList)
        {
            //Do nothing for upgrade mode
        }
    }
}
