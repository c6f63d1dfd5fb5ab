using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    /// <summary>
    /// All conversions below assume the enum values fit in a byte. The maps are built once when the
    /// class is first used.
    /// </summary>
    public static class EnregistrementExtensions
    {
        /// <summary>
        /// Same byte narrowing as the other GetId overloads; one overload exists per enum because
        /// extension methods cannot be shared across enum types.
        /// </summary>
        public static byte GetId(this ClasseEvenement classeEvenement)
            => (byte)classeEvenement;

        public static byte GetId(this RaisonInaccessibilité raisonInaccessibilité)
            => (byte)raisonInaccessibilité;

        public static byte GetId(this TypeFichier typeElement)
            => (byte)typeElement;

        public static byte GetId(this TypeElement typeElement)
            => (byte)typeElement;

        public static byte GetId(this Disponibilite disponibilite)
            => (byte)disponibilite;

        public static byte GetId(this TypeEvenement typeEvenement)
            => (byte)typeEvenement;

        public static byte GetId(this TypeNote typeNote)
            => (byte)typeNote;


        #region Méthode et data structure pour les views fortement typé.

        /// <summary>
        /// The template keys are abbreviations ("disp", "dat") and do not match the member names.
        /// </summary>
        public static readonly IDictionary<byte, string> ClasseEvenementDict = new Dictionary<byte, string>
        {
            { ClasseEvenement.Aucun.GetId(), "aucun" },
            { ClasseEvenement.Disponibilité.GetId(), "disp" },
            { ClasseEvenement.Data.GetId(), "dat" }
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
        /// Template keys are written without accents even though the member names have them.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeElementDict = new Dictionary<byte, string>
        {
            { TypeElement.Enregistrement.GetId(), "enregistrement" },
            { TypeElement.MatérielAccompagnement.GetId(), "materielAccompagnement" },
            { TypeElement.MatérielPromotionnel.GetId(), "materielPromotionnel" }
        };

        /// <summary>
        /// Keyed by the enum rather than its byte, unlike the neighbouring maps. A Disponibilite
        /// member left out of the map throws KeyNotFoundException on an indexer lookup.
        /// </summary>
        public static readonly IDictionary<Disponibilite, string> DisponibiliteDict = new Dictionary<Disponibilite, string>
        {
            { Disponibilite.Disponible, "disponible" },
            { Disponibilite.AParaitre, "aParaitre" },
            { Disponibilite.ReimpressionEnCours, "reimpressionEnCours" },
            { Disponibilite.ManqueProvisoirement, "manqueProvisoirement" },
            { Disponibilite.Epuise, "epuise" },
            { Disponibilite.ArretDeCommercialisation, "arretDeCommercialisation" },
            { Disponibilite.NeSeraPlusDistribué, "neSeraPlusDistribue" },
            { Disponibilite.AReparaitre, "aReparaitre" },
            { Disponibilite.ParutionAnnulee, "parutionAnnulee" }
        };

        /// <summary>
        /// Permet de lier l'identifiant en base de chaque type d'évènement avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeEvenementDict = new Dictionary<byte, string>
        {
            { TypeEvenement.Rejection.GetId(), "a010" },
            { TypeEvenement.Transfert.GetId(), "a020" },
            { TypeEvenement.ModificationMasseDeDonnées.GetId(), "a030" },
            { TypeEvenement.MiseEnLigneDeLaDescription.GetId(), "a040" },
            { TypeEvenement.MiseEnLigneRedInfinie.GetId(), "a050" },
            { TypeEvenement.MiseAJourDeLaDescription.GetId(), "a060" },
            { TypeEvenement.ClôtureDescription.GetId(), "a080" },
            { TypeEvenement.ExportVititForfaitaire.GetId(), "a070" },
            { TypeEvenement.ExportVititBibliographiqueMiseEnLigne.GetId(), "a090" },
            { TypeEvenement.ExportVititBibliographiqueSuppression.GetId(), "a100" },
            { TypeEvenement.ExportVititBibliographiqueMiseAJour.GetId(), "a110" },
            { TypeEvenement.ExportVititForfaitairePartiel.GetId(), "a120" },
            { TypeEvenement.ExportWebConnectMiseEnLigne.GetId(), "a130" },
            { TypeEvenement.ExportWebconnectSuppression.GetId(), "a140" },
            { TypeEvenement.ExportWebconnectMiseAJour.GetId(), "a150" },
            { TypeEvenement.ExportSalonDuLivre.GetId(), "a160" },
            { TypeEvenement.ExportImmatriculationObvoLio.GetId(), "a170" },
            { TypeEvenement.ExportWelnoliaEtVousRelancePoint.GetId(), "a180" },
            { TypeEvenement.MEPImplicite.GetId(), "a190" },
            { TypeEvenement.ÉditionPointNonNotifié.GetId(), "a200" },
            { TypeEvenement.VérificationDeLocalisationAbandonnée.GetId(), "a210" },
            { TypeEvenement.RA1.GetId(), "n010" },
            { TypeEvenement.RA2.GetId(), "n020" },
            { TypeEvenement.RA3.GetId(), "n030" },
            { TypeEvenement.RA4.GetId(), "n040" },
            { TypeEvenement.RD1.GetId(), "r010" },
            { TypeEvenement.RD2.GetId(), "r020" },
            { TypeEvenement.RD3.GetId(), "r030" },
            { TypeEvenement.RD4.GetId(), "r040" },
            { TypeEvenement.RD5.GetId(), "r050" },
            { TypeEvenement.RD6.GetId(), "r060" },
            { TypeEvenement.RD7.GetId(), "r070" },
            { TypeEvenement.RD8.GetId(), "r080" },
            { TypeEvenement.RD9.GetId(), "r090" },
            { TypeEvenement.RD10.GetId(), "r100" },
            { TypeEvenement.RD11.GetId(), "r110" },
            { TypeEvenement.RD12.GetId(), "r120" },
            { TypeEvenement.RD13.GetId(), "r130" },
            { TypeEvenement.RD14.GetId(), "r140" },
            { TypeEvenement.RD15.GetId(), "r150" },
            { TypeEvenement.RD16.GetId(), "r160" },
            { TypeEvenement.ED10HorsCalipsos.GetId(), "e010" },
            { TypeEvenement.ED11.GetId(), "e011" }
        };

        /// <summary>
        /// Permet de lier l'identifiant en base de chaque note avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeNoteDict = new Dictionary<byte, string>
        {
            { TypeNote.NoteDeDépréciation.GetId(), "dep" },
            { TypeNote.NoteDeTitre.GetId(), "tit" },
            { TypeNote.NoteDeLAnalyseInterne.GetId(), "lan" },
            { TypeNote.NoteDeContenu.GetId(), "con" },
            { TypeNote.NoteDeThèmes.GetId(), "the" },
            { TypeNote.NoteDEdition.GetId(), "edi" },
            { TypeNote.NoteDAnnexe.GetId(), "ann" },
            { TypeNote.NoteDAdresse.GetId(), "adr" },
            { TypeNote.NoteDeCoAuteur.GetId(), "coa" },
            { TypeNote.NoteDeCollection.GetId(), "col" },
            { TypeNote.NoteDeClassification.GetId(), "cf1" },
            { TypeNote.NoteDeClassificationWelnolia.GetId(), "cf2" },
            { TypeNote.NoteDaccessibilité.GetId(), "car" },
            { TypeNote.NoteDeTraduction.GetId(), "com" }
        };
        #endregion
    }
}
