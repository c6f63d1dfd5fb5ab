/*
 * Maps several enum types to byte ids and to the camelCase string codes used by template folders
 * for strongly typed views. Each GetId overload casts an enum value to byte, and the byte-keyed
 * dictionaries are built from those ids, so a lookup runs value, then GetId, then dictionary, then
 * code. All dictionaries are static readonly fields, filled once when their static fields are
 * first initialized and shared by every caller after that. DisponibiliteDict alone is keyed by the
 * enum itself rather than by its byte.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    /// <summary>
    /// Any exception thrown while one of the dictionaries below is being built, such as a duplicate
    /// key, surfaces as a TypeInitializationException and leaves the dictionary fields unreachable
    /// afterwards.
    /// </summary>
    public static class EnregistrementExtensions
    {
        /// <summary>
        /// The explicit cast returns the member's numeric value as a byte, e.g. a member defined as
        /// 2 gives 2. The byte-keyed dictionaries below need these values to be distinct within
        /// each enum.
        /// </summary>
        public static byte GetId(this ClasseEvenement classeEvenement)
            => (byte)classeEvenement;

        /// <summary>
        /// RaisonInaccessibilité has no dictionary in this class, so this cast is the only mapping
        /// offered here for it.
        /// </summary>
        public static byte GetId(this RaisonInaccessibilité raisonInaccessibilité)
            => (byte)raisonInaccessibilité;

        /// <summary>
        /// TypeFichierDict takes its three keys from this overload; its codes keep their accents,
        /// as in "tableDesMatières".
        /// </summary>
        public static byte GetId(this TypeFichier typeElement)
            => (byte)typeElement;

        /// <summary>
        /// TypeElementDict takes its keys from this overload, so the three TypeElement members must
        /// cast to different bytes.
        /// </summary>
        public static byte GetId(this TypeElement typeElement)
            => (byte)typeElement;

        /// <summary>
        /// Disponibilite has this overload, yet DisponibiliteDict is keyed by the enum, so lookups
        /// there pass the value itself and not GetId().
        /// </summary>
        public static byte GetId(this Disponibilite disponibilite)
            => (byte)disponibilite;

        /// <summary>
        /// TypeEvenementDict keys come from this overload. Each code is the lowercased
        /// letter-and-number prefix of the member name, so A010_RéimpressionChangementCouverture
        /// gives "a010" and E011_PremierExportNouveautéVersWelnoliaCom gives "e011".
        /// </summary>
        public static byte GetId(this TypeEvenement typeEvenement)
            => (byte)typeEvenement;

        /// <summary>
        /// TypeNoteDict keys come from this overload, and its codes are the member names
        /// lowercased, so DEP gives "dep" and CF1 gives "cf1".
        /// </summary>
        public static byte GetId(this TypeNote typeNote)
            => (byte)typeNote;


        #region Méthode et data structure pour les views fortement typé.

        /// <summary>
        /// The collection initializer fills this with Add calls, so two ClasseEvenement members
        /// sharing a byte would throw during type initialization. readonly fixes only the
        /// reference; the dictionary itself stays writable and is shared by all callers.
        /// </summary>
        public static readonly IDictionary<byte, string> ClasseEvenementDict = new Dictionary<byte, string>
        {
            { ClasseEvenement.Aucun.GetId(), "aucun" },
            { ClasseEvenement.Disp.GetId(), "disp" },
            { ClasseEvenement.Dat.GetId(), "dat" }
        };

        /// <summary>
        /// Permet de lier l'identifiant en base de chaque type de fichier avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeFichierDict = new Dictionary<byte, string>
        {
            {
                TypeFichier.Couverture.GetId(),
                "couverture"
            },
            {
                TypeFichier.Argumentaire.GetId(),
                "argumentaire"
            },
            {
                TypeFichier.TableDesMatières.GetId(),
                "tableDesMatières"
            }
        };

        /// <summary>
        /// Codes are the member names with a lowercase first letter, so MaterielAccompagnement
        /// gives "materielAccompagnement". An id with no entry makes the indexer throw
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeElementDict = new Dictionary<byte, string>
        {
            { TypeElement.Enregistrement.GetId(), "enregistrement" },
            { TypeElement.MaterielAccompagnement.GetId(), "materielAccompagnement" },
            { TypeElement.MaterielPromotionnel.GetId(), "materielPromotionnel" }
        };

        /// <summary>
        /// Keyed by the enum and not by its byte. Several codes differ from the member names:
        /// Reimpression gives "reimpressionEnCours", Arret gives "arretDeCommercialisation", and
        /// ParutionAnnulée gives "parutionAnnulee" without the accent.
        /// </summary>
        public static readonly IDictionary<Disponibilite, string> DisponibiliteDict = new Dictionary<Disponibilite, string>
        {
            { Disponibilite.Disponible, "disponible" },
            { Disponibilite.AParaitre, "aParaitre" },
            { Disponibilite.Reimpression, "reimpressionEnCours" },
            { Disponibilite.Manque, "manqueProvisoirement" },
            { Disponibilite.Epuise, "epuise" },
            { Disponibilite.Arret, "arretDeCommercialisation" },
            { Disponibilite.NeSeraPlusDistribue, "neSeraPlusDistribue" },
            { Disponibilite.AReparaitre, "aReparaitre" },
            { Disponibilite.ParutionAnnulée, "parutionAnnulee" }
        };

        /// <summary>
        /// Permet de lier l'identifiant en base de chaque type d'évènement avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeEvenementDict = new Dictionary<byte, string>
        {
            { TypeEvenement.A010_RéimpressionChangementCouverture.GetId(), "a010" },
            { TypeEvenement.A020_ChangementCollection.GetId(), "a020" },
            { TypeEvenement.A030_ChangementTitre.GetId(), "a030" },
            { TypeEvenement.A040_ChangementPrix.GetId(), "a040" },
            { TypeEvenement.A050_ChangementEffectifDistributeur.GetId(), "a050" },
            { TypeEvenement.A060_ModificationEAN.GetId(), "a060" },
            { TypeEvenement.A080_ReportDateParution.GetId(), "a080" },
            { TypeEvenement.A070_DisponibilitéArrêtCommercialisation.GetId(), "a070" },
            { TypeEvenement.A090_ModificationDateParution.GetId(), "a090" },
            { TypeEvenement.A100_ParutionAnnulée.GetId(), "a100" },
            { TypeEvenement.A110_Scoop.GetId(), "a110" },
            { TypeEvenement.A120_Embargo.GetId(), "a120" },
            { TypeEvenement.A130_DisponibilitéEpuisé.GetId(), "a130" },
            { TypeEvenement.A140_DisponibilitéManqueProvisoirement.GetId(), "a140" },
            { TypeEvenement.A150_DisponibilitéMisEnParu.GetId(), "a150" },
            { TypeEvenement.A160_DisponibilitéNouveautéAP.GetId(), "a160" },
            { TypeEvenement.A170_DisponibilitéAReparaître.GetId(), "a170" },
            { TypeEvenement.A180_DisponibilitéChangementDistributeur.GetId(), "a180" },
            { TypeEvenement.A190_DisponibilitéRéimpressionEnCours.GetId(), "a190" },
            { TypeEvenement.A200_DisponibilitéRemisEnParu.GetId(), "a200" },
            { TypeEvenement.A210_CNL_MAJ.GetId(), "a210" },
            { TypeEvenement.N010_NouveautéPureSurAuteurPrincipalNouveau.GetId(), "n010" },
            { TypeEvenement.N020_NouveautéPureSurAuteurPrincipalExistant.GetId(), "n020" },
            { TypeEvenement.N030_NouveautéPureCréationNouvelEditeur.GetId(), "n030" },
            { TypeEvenement.N040_NouveautéPureCréationNouvelleCollection.GetId(), "n040" },
            { TypeEvenement.R010_EditionRéviséeCréationNouvelEditeur.GetId(), "r010" },
            { TypeEvenement.R020_EditionRéviséeChangementEditeur.GetId(), "r020" },
            { TypeEvenement.R030_EditionRéviséeCréationNouvelleCollection.GetId(), "r030" },
            { TypeEvenement.R040_EditionRéviséeChangementCollection.GetId(), "r040" },
            { TypeEvenement.R050_EditionRéviséeModificationContributeurs.GetId(), "r050" },
            { TypeEvenement.R060_EditionRéviséeChangementSupport.GetId(), "r060" },
            { TypeEvenement.R070_EditionPocheOuvrageGrandFormat.GetId(), "r070" },
            { TypeEvenement.R080_EditionGrandFormatOuvragePoche.GetId(), "r080" },
            { TypeEvenement.R090_EditionRéviséeTexteRévisé.GetId(), "r090" },
            { TypeEvenement.R100_EditionChangementCouverture.GetId(), "r100" },
            { TypeEvenement.R110_EditionNumériqueOuvrageHorsNumérique.GetId(), "r110" },
            { TypeEvenement.R120_EditionHorsNumériqueOuvrageNumérique.GetId(), "r120" },
            { TypeEvenement.R130_ANouvelleEdition.GetId(), "r130" },
            { TypeEvenement.R140_AAncienneEdition.GetId(), "r140" },
            { TypeEvenement.R150_EditionHorsNumériqueOuvrageNumériquePNB.GetId(), "r150" },
            { TypeEvenement.R160_EditionNumériquePNBOuvrageHorsNumérique.GetId(), "r160" },
            { TypeEvenement.E010_PremierExportVersWelnoliaCom.GetId(), "e010" },
            { TypeEvenement.E011_PremierExportNouveautéVersWelnoliaCom.GetId(), "e011" }
        };

        /// <summary>
        /// Permet de lier l'identifiant en base de chaque note avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeNoteDict = new Dictionary<byte, string>
        {
            { TypeNote.DEP.GetId(), "dep" },
            { TypeNote.TIT.GetId(), "tit" },
            { TypeNote.LAN.GetId(), "lan" },
            { TypeNote.CON.GetId(), "con" },
            { TypeNote.THE.GetId(), "the" },
            { TypeNote.EDI.GetId(), "edi" },
            { TypeNote.ANN.GetId(), "ann" },
            { TypeNote.ADR.GetId(), "adr" },
            { TypeNote.COA.GetId(), "coa" },
            { TypeNote.COL.GetId(), "col" },
            { TypeNote.CF1.GetId(), "cf1" },
            { TypeNote.CF2.GetId(), "cf2" },
            { TypeNote.CAR.GetId(), "car" },
            { TypeNote.COM.GetId(), "com" }
        };
        #endregion
    }
}
