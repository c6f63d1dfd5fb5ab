/*
 * Combines a MarqueResult with a SocieteVentilator in one serializable object. Both start null
 * because no constructor sets them.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Portefeuille
{
    using SynoVex.Welnolia.Refonte.Search.Oeuvre;
    using SynoVex.Welnolia.Refonte.Search.Societe; 

    [DataContract()]
    public class MarqueVentilatedResult
    {
        [DataMember()]
        public MarqueResult Result { get; set; }

        [DataMember()]
        public SocieteVentilator Ventilator { get; set; }
    }
}
