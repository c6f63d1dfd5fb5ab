/*
 * Builds normalized, nominal and sort forms of a person name from XML, using ObvoLioFormeUtils
 * when ObvoLioCode is set and FormeXml's person rules otherwise. Both public normalized-form entry
 * points funnel into one private overload that carries a qualifier filter and a trade-magazine
 * flag. The plain call passes no filter and the flag off, while GetFormeNormeeLivresHebdo passes
 * IsValidQualificatifLivresHebdo and turns the flag on. State is fixed at construction, so no call
 * order is needed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers
{
    /// <summary>
    /// Wraps a person name; a ObvoLio code sends all forms through the ObvoLio rules, otherwise the local
    /// person rules apply.
    /// </summary>
    public class PersonneFormeXml
    {
        public PersonneFormeXml(XElement forme, XElement subdivision, byte? obvolioCode = null)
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
            return GetFormeNormee(forTitreDeForme, isValidQualificatif: null, forLivresHebdo: false);
        }

        /// <summary>
        /// The ObvoLio path takes forTitreDeForme and the filter as given. Locally,
        /// FormeNormeePersonne takes a filter rather than a flag, so a true forTitreDeForme is
        /// turned into the fixed title-heading filter and any caller filter is dropped.
        /// </summary>
        private string GetFormeNormee(bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo)
        {
            if (ObvoLioCode.HasValue) {
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision, forTitreDeForme, isValidQualificatif, forLivresHebdo);
            }
            else if (forTitreDeForme)
            {
                return FormeXml.FormeNormeePersonne(Forme, Subdivision, IsValidQualificatifTitreDeForme, forLivresHebdo);
            }
            else
            {
                return FormeXml.FormeNormeePersonne(Forme, Subdivision, isValidQualificatif, forLivresHebdo);
            }
        }

        public string GetFormeNormeeLivresHebdo()
        {
            return GetFormeNormee(false, IsValidQualificatifLivresHebdo, true);
        }

        public string FormeNominale
        {
            get {
                if (ObvoLioCode.HasValue) {
                    return ObvoLioFormeUtils.FormeNominaleFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision);
                }
                return FormeXml.FormeNominalePersonne(Forme, Subdivision);
            }
        }

        public IList<string> GetSortFormes(bool forTitreDeForme = false)
        {
            if (ObvoLioCode.HasValue) {
                return ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(ObvoLioCode.Value, Forme, Subdivision, forTitreDeForme);
            }
            // Local sort forms take no title-heading flag, so forTitreDeForme only matters for ObvoLio
            // records.
            return FormeXml.SortFormesPersonne(Forme, Subdivision);
        }

        /// <summary>
        /// Rejects only the date and profession qualifier ids, so every other id is kept, including
        /// ones not named here.
        /// </summary>
        public static bool IsValidQualificatifLivresHebdo(byte qualificatif)
        {
            return qualificatif != Constants.Personne.TypeQualificatif.IdDate && qualificatif != Constants.Personne.TypeQualificatif.IdProfession;
        }
        
        /// <summary>
        /// Accepts only religious title, noble title, pseudonym and collective pseudonym ids; any
        /// other qualifier, dates included, is left out of the title-heading form.
        /// </summary>
        public static bool IsValidQualificatifTitreDeForme(byte qualificatif)
        {
            return qualificatif == Constants.Personne.TypeQualificatif.IdTitreReligieux || qualificatif == Constants.Personne.TypeQualificatif.IdTitreNobiliaire || qualificatif == Constants.Personne.TypeQualificatif.IdPseudonyme || qualificatif == Constants.Personne.TypeQualificatif.IdPseudonymeCollectif;
        }
    }
}
