/*
 * Casts the global state, link level, source and status enums to byte ids and maps those ids to
 * text codes. Each dictionary initializer calls GetId, which reads no static field. The maps can
 * therefore be built during class initialisation with no ordering constraint between the fields.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    /// <summary>
    /// Ids and export codes for global record state, ObvoLio link level, source and status. These maps
    /// are keyed by the byte id, so a raw database value can be looked up without casting it back
    /// to the enum.
    /// </summary>
    public static class GlobalExtensions
    {
        public static byte GetId(this Etat etat)
        {
            return (byte) etat;
        }

        public static byte GetId(this NiveauLiaisonObvoLio niveauLiaisonObvoLio)
        {
            return (byte) niveauLiaisonObvoLio;
        }

        public static byte GetId(this Source source)
        {
            return (byte) source;
        }
        /// <summary>
        /// Returns the member name through Enum.GetName, which gives null for a number that no
        /// Source member defines, so callers must handle null.
        /// </summary>
        public static string GetName(this Source source)
        {
            return System.Enum.GetName(typeof (Source), source);
        }
        public static byte GetId(this Statut statut)
        {
            return (byte) statut;
        }

        /// <summary>
        /// A raw byte value can index these maps directly. Two enum members sharing a number would
        /// make Add throw while the class initialises.
        /// </summary>
        public static readonly IDictionary<byte, string> EtatDict =
            new Dictionary<byte, string>
                {
                    {Etat.Propose.GetId(), "propose"},
                    {Etat.AVerifier.GetId(), "aVerifier"},
                    {Etat.Classe.GetId(), "classe"},
                    {Etat.Valide.GetId(), "valide"}
                };

        public static readonly IDictionary<byte, string> NiveauLiaisonObvoLioDict =
            new Dictionary<byte, string>
                {
                    {NiveauLiaisonObvoLio.WelnoliaPur.GetId(), "welnoliaPur"},
                    {NiveauLiaisonObvoLio.MixteDouteux.GetId(), "mixteDouteux"},
                    {NiveauLiaisonObvoLio.MixteCalcule.GetId(), "mixteCalcule"},
                    {NiveauLiaisonObvoLio.MixteConfirme.GetId(), "mixteConfirme"},
                    {NiveauLiaisonObvoLio.ObvoLioPur.GetId(), "obvolioPur"},
                    {NiveauLiaisonObvoLio.WelnoliaUniquement.GetId(), "welnoliaUniquement"},
                    {NiveauLiaisonObvoLio.CandidatMixte.GetId(), "candidatMixte"}
                };

        /// <summary>
        /// Key 3 is a literal rather than a Source member, so a stored 3 still decodes to
        /// obsoleteMixte. None of the Source members listed here may have the value 3, or Add
        /// throws on the duplicate key during initialisation. The code fluxauto is all lower case,
        /// unlike importEditeur.
        /// </summary>
        public static readonly IDictionary<byte, string> SourceDict =
            new Dictionary<byte, string>
                {
                    {Source.Welnolia.GetId(), "welnolia"},
                    {Source.ObvoLio.GetId(), "obvolio"},
                    {3, "obsoleteMixte"},
                    {Source.Velralor.GetId(), "velralor"},
                    {Source.ImportEditeur.GetId(), "importEditeur"},
                    {Source.ImportSaisie.GetId(), "importSaisie"},
                    {Source.FluxAuto.GetId(), "fluxauto"}
                };

        public static readonly IDictionary<byte, string> StatutDict =
            new Dictionary<byte, string>
                {
                    {Statut.Inconnu.GetId(), "inconnu"},
                    {Statut.Actif.GetId(), "actif"},
                    {Statut.Inactif.GetId(), "inactif"}
                };
    }
}
