using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers
{
    /// <summary>
    /// Wraps the XML form and subdivision of a corporate-body name; a ObvoLio code, when present,
    /// routes every form through the ObvoLio formatting rules instead of the local ones.
    /// </summary>
    public class CollectiviteFormeXml
    {
        public CollectiviteFormeXml(XElement forme, XElement subdivision, byte? obvolioCode = null)
        {
            Forme = forme;
            Subdivision = subdivision;
            ObvoLioCode = obvolioCode;
        }

        public XElement Forme { get; private set; }
        public XElement Subdivision { get; private set; }
        public byte? ObvoLioCode { get; private set; }

        public string GetFormeNormee(bool forTitreDeForme = false)
        {
            // The ObvoLio path gets no qualifier filter and no trade-magazine flag, so every qualifier
            // is kept.
            if (ObvoLioCode.HasValue) {
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision, forTitreDeForme, null, false);
            }
            return FormeXml.FormeNormeeCollectivite(Forme, Subdivision, false, forTitreDeForme);
        }
        public string FormeNominale
        {
            get {
                if (ObvoLioCode.HasValue) {
                    return ObvoLioFormeUtils.FormeNominaleFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision);
                }
                return FormeXml.FormeNominaleCollectivite(Forme, Subdivision, false);
            }
        }

        public IList<string> GetSortFormes(bool forTitreDeForme = false)
        {
            if (ObvoLioCode.HasValue) {
                return ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision, forTitreDeForme);
            }
            // The trailing false is passed on every local call of this class; forTitreDeForme is
            // the only caller choice.
            return FormeXml.SortFormesCollectivite(Forme, Subdivision, false, forTitreDeForme);
        }
    }
}
