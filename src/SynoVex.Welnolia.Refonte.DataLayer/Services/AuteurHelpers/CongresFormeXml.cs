/*
 * Picks between ObvoLio and local conference formatting for a conference name held as XML. Each
 * accessor checks ObvoLioCode: when it is set, Forme, Subdivision and the code go to
 * ObvoLioFormeUtils, otherwise only Forme goes to FormeXml's conference methods. The three values
 * are set only in the constructor, so one instance always takes the same path and no call order is
 * needed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers
{
    /// <summary>
    /// Wraps a conference name; the subdivision is optional and only reaches the ObvoLio path.
    /// </summary>
    public class CongresFormeXml
    {
        /// <summary>
        /// Only forme is required; leaving out obvolioCode sends every accessor down the local
        /// conference rules.
        /// </summary>
        public CongresFormeXml(XElement forme, XElement subdivision = null, byte? obvolioCode = null)
        {
            Forme = forme;
            Subdivision = subdivision;
            ObvoLioCode = obvolioCode;
        }

        public XElement Forme { get; private set; }
        public XElement Subdivision { get; private set; }
        public byte? ObvoLioCode { get; private set; }

        public string GetFormeNormee(bool forTitreDeForme = false, Func<byte, bool> isValidQualificatif = null)
        {
            if (ObvoLioCode.HasValue) {
                // The trade-magazine flag is always false for conferences.
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision, forTitreDeForme, isValidQualificatif, false);
            }
            // Local conference forms ignore Subdivision, forTitreDeForme and isValidQualificatif;
            // only ObvoLio records honour them.
            return FormeXml.FormeNormeeCongres(Forme, false);
        }
        public string FormeNominale
        {
            get {
                if (ObvoLioCode.HasValue) {
                    return ObvoLioFormeUtils.FormeNominaleFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision);
                }
                return FormeXml.FormeNominaleCongres(Forme, false);
            }
        }
        /// <summary>
        /// Sort forms are always built with the title-heading flag off; unlike the person and
        /// corporate-body wrappers, callers cannot ask for title-heading sort forms.
        /// </summary>
        public IList<string> SortFormes
        {
            get {
                if (ObvoLioCode.HasValue) {
                    return ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision, false);
                }
                return FormeXml.SortFormesCongres(Forme, false);
            }
        }
    }
}
