using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    /// <summary>
    /// States of a line in an automatic feed. Values below 100 mark pending or rejected lines;
    /// values from 101 upward mark lines that were processed.
    /// </summary>
    public class FluxAutoEtatMouvement
    {
        public FluxAutoEtatMouvement() { }

        /// <summary>
        /// The values are persisted bytes. Value 1 is not used.
        /// </summary>
        public enum EtatMouvement : byte
        {
            NonTraité = 0, // Non traité,
            Abandonné = 2, // Abandonné,
            Erreur = 3, // Erreur,
            EanErroné = 4, // EAN Erroné,
            EanNonUnique = 5, // EAN non unique,
            MarqueInconnue = 6, // Marque Inconnue,
            CodeClilNonPresent = 7, // Code CLIL non présent,
            CodeClilInconnu = 8, // Code CLIL inconnu,
            MarcheNonFr = 9, // Marché non francophone,
            MarcheMultiple = 10, // Marché multiple,
            EanSourceWelnolia = 11, // EAN issue d'Welnolia,
            MarqueNonActive = 12, // Marque non active,
            CodeDisponibiliteNonReference = 13, // CodeDisponibilité non référencé,
            CodeCategorieNonReference = 14, // Code catégorie non référencé,
            CodeIndexationProprietaireNonPresent = 15, // Code indexation propriétaire non présent,
            CodeIndexationProprietaireInconnu = 16, // Code indexation propriétaire inconnu,
            EanFournisseurAutre = 17, // EAN fournisseur autre
            CodeThemaNonPresent = 18, // Code Thema non présent
            CodeThemaInconnu = 19, // Code Thema inconnu
            MarcheNonCanadien = 20, // Canada(MarcheFR3 : ISO_3166 n°37)
            FiltreSansCorrespondances = 21, // Filtre sans correspondance
            Creation = 101, // Création,
            Maj = 102, // Mise à jour,
            SuppressionTrouve = 103, // Suppression trouvée,
            SuppressionNonTrouve = 104, // Suppression non trouvée,
            TraitéPapier = 105, // Traité papier,
            TraitéAuto = 106, // Traité auto
        }
        /// <summary>
        /// Final states: creation, update, deletion found or not found, and processed on paper or
        /// automatically.
        /// </summary>
        public static List<EtatMouvement> lsEtatMouvementTraite = new List<EtatMouvement>()
        {
            EtatMouvement.Creation,
            EtatMouvement.Maj,
            EtatMouvement.SuppressionTrouve,
            EtatMouvement.SuppressionNonTrouve,
            EtatMouvement.TraitéPapier,
            EtatMouvement.TraitéAuto,
        };

        /// <summary>
        /// Rejection states. NonTraité is in neither list.
        /// </summary>
        public static List<EtatMouvement> lsEtatMouvementRejete = new List<EtatMouvement>()
        {
            EtatMouvement.Abandonné,
            EtatMouvement.Erreur,
            EtatMouvement.EanErroné,
            EtatMouvement.EanNonUnique,
            EtatMouvement.MarqueInconnue,
            EtatMouvement.CodeClilNonPresent,
            EtatMouvement.CodeClilInconnu,
            EtatMouvement.MarcheNonFr,
            EtatMouvement.MarcheMultiple,
            EtatMouvement.EanSourceWelnolia,
            EtatMouvement.EanFournisseurAutre,
            EtatMouvement.MarqueNonActive,
            EtatMouvement.CodeDisponibiliteNonReference,
            EtatMouvement.CodeCategorieNonReference,
            EtatMouvement.CodeIndexationProprietaireNonPresent,
            EtatMouvement.CodeIndexationProprietaireInconnu,
            EtatMouvement.CodeThemaNonPresent,
            EtatMouvement.CodeThemaInconnu,
            EtatMouvement.MarcheNonCanadien,
            EtatMouvement.FiltreSansCorrespondances,
        };
    }
}
