/*
 * Builds search summaries for automatic feed files and exposes supplier management data.
 * GetFluxAutoSearchData gathers data in a few batched queries: file rows, feed movements, waiting
 * movements and lot ids reached through records. It groups these by the feed's file id. It then
 * walks the input files, counts movements per state and packs the counts into list data keyed by
 * the input file id. GetFluxAutoGestionFournisseurDatas passes its arguments straight to
 * GetFournisseurDatasLinq.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Xml.Serialization;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using static SynoVex.Welnolia.Refonte.Constants.FluxAuto.FluxAutoEtatMouvement;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        #region Search Mouvement Data

        /// <summary>
        /// Returns one FluxAutoSearchData per input file, keyed by that file's Id. The lookups
        /// built before the loop are all keyed by the feed's IdFichier, not by the input file's Id.
        /// </summary>
        internal Dictionary<int, FluxAutoSearchData> GetFluxAutoSearchData(List<FluxAuto_Fichier> fos, RefonteDataContext rdc)
        {
            // These ids drive the file lookup only; movement queries use the feed's IdFichier
            // gathered below.
            var idsFichier = fos.Select(f => f.Id).ToList();

            // Fichiers
            var fichiersDict = rdc.FluxAuto_Fichier
                .Where(f => idsFichier.Contains(f.Id))
                .ToDictionary(
                    f => f.Id,
                    f => f);

            // Lignes fichier
            var idsFichierFluxAuto = fos
                .Where(f => f.FluxAuto_FluxAuto != null)
                .Select(f => f.FluxAuto_FluxAuto.IdFichier)
                .Distinct()
                .ToList();

            // This stays an unexecuted query. It is reused for the movement list and the record
            // join, and each of those runs its own database query.
            var lignes = rdc.FluxAuto_FluxAutoMouvement
                .Where(m => idsFichierFluxAuto.Contains(m.IdFichier));

            // Mouvements
            var mouvements = lignes
                .Select(m => new MouvementInfo
                    {
                        IdFichier = m.IdFichier,
                        IdEtat = m.IdEtat,
                        IdEnregistrement = m.IdEnregistrement
                    })
                .ToList()
                .GroupBy(m => m.IdFichier)
                .ToDictionary(
                    g => g.Key,
                    g => g.ToList());

            // Mouvements attente
            var mouvementsAttente = rdc.FluxAuto_FluxAutoAttenteMouvement
                .Where(m => idsFichierFluxAuto.Contains(m.IdFichier))
                .Select(m => new MouvementInfo
                    {
                        IdFichier = m.IdFichier,
                        IdEtat = m.IdEtat,
                        IdEnregistrement = m.IdEnregistrement
                    })
                .ToList()
                .GroupBy(m => m.IdFichier)
                .ToDictionary(
                    g => g.Key,
                    g => g.ToList());

            // Keeping only rows with a record matters, because the join below reads
            // IdEnregistrement.Value.
            var indexation = lignes
                .Where(m => idsFichierFluxAuto.Contains(m.IdFichier) && m.IdEnregistrement != null);

            // Lots (jointure sur Enregistrement)
            var enreg = rdc.Enregistrement_Enregistrement;
            // A record without a lot maps to 0, so records with lots 5, 5 and none give the list
            // [5, 0] for that feed file.
            var batches = indexation
                .Join(enreg, m => m.IdEnregistrement.Value, e => e.Id, (m, e) => new { m.IdFichier, IdLot = e.IdLot == null ? 0 : e.IdLot.Value })
                .Distinct()
                .ToList()
                .GroupBy(x => x.IdFichier)
                .ToDictionary(g => g.Key, g => g.Select(x => x.IdLot).Distinct().ToList());

            // Construction résultat
            var result = new Dictionary<int, FluxAutoSearchData>(fos.Count);

            foreach (var fo in fos)
            {
                // Every input file must be among the loaded rows, or this indexer throws
                // KeyNotFoundException.
                var fichier = fichiersDict[fo.Id];
                // The feed's file id keys every lookup below. It is 0 when the file has no feed,
                // but that branch then skips all lookups.
                var idD = fo.FluxAuto_FluxAuto?.IdFichier ?? 0;

                // These stay null for a file without a feed, so callers must handle null lists.
                List<int> idsLot = null;
                List<int> idsEnregistrement = null;

                // All counts remain zero when the file has no feed.
                int countNouveau = 0;
                int countModif = 0;
                int countRejet = 0;
                int countSupprimeTrouve = 0;
                int countSupprimeNonTrouve = 0;
                int countMarqueInconnue = 0;
                int countMarqueNonActivePaye = 0;
                int countWelnolia = 0;
                int countHorsFiltre = 0;

                if (fo.FluxAuto_FluxAuto != null)
                {
                    // The rejected states are cast to short so Contains compares them with IdEtat.
                    // The list is rebuilt for each file with a feed.
                    var etatsRejet = SynoVex.Welnolia.Refonte.Constants.FluxAuto.FluxAutoEtatMouvement.lsEtatMouvementRejete
                        .Select(e => (short)e).ToList();

                    // A feed with no movement rows gets an empty list, so every count below is
                    // zero and idsEnregistrement is empty rather than null.
                    if (!mouvements.TryGetValue(idD, out var lm))
                        lm = new List<MouvementInfo>();

                    countNouveau = lm.Count(m => m.IdEtat == (int)EtatMouvement.Creation);
                    countModif = lm.Count(m => m.IdEtat == (int)EtatMouvement.Maj);
                    countRejet = lm.Count(m => etatsRejet.Contains(m.IdEtat));
                    countSupprimeTrouve = lm.Count(m => m.IdEtat == (int)EtatMouvement.SuppressionTrouve);
                    countSupprimeNonTrouve = lm.Count(m => m.IdEtat == (int)EtatMouvement.SuppressionNonTrouve);
                    countMarqueNonActivePaye = lm.Count(m => m.IdEtat == (int)EtatMouvement.MarqueNonActive);
                    countWelnolia = lm.Count(m => m.IdEtat == (int)EtatMouvement.EanSourceWelnolia);

                    // Record ids come from all movements, whatever their state, with duplicates
                    // removed.
                    idsEnregistrement = lm
                        .Where(m => m.IdEnregistrement != null)
                        .Select(m => m.IdEnregistrement.Value)
                        .Distinct()
                        .ToList();

                    // If no movement of this feed reached a record, idsLot stays null.
                    batches.TryGetValue(idD, out idsLot);

                    // Waiting movements feed only the out-of-filter count and the unknown-brand
                    // count.
                    if (!mouvementsAttente.TryGetValue(idD, out var la))
                        la = new List<MouvementInfo>();

                    countHorsFiltre = la.Count(m => m.IdEtat == (int)EtatMouvement.FiltreSansCorrespondances);
                    countMarqueInconnue = la.Count(m => m.IdEtat == (int)EtatMouvement.MarqueInconnue);
                }

                // The supplier name is read with a separate query for each file, and it is null if
                // no supplier row matches.
                var listData = new FluxAutoListData(fo.Id)
                {
                    NomFichier = fo.Nom,
                    IdFournisseur = (Fournisseur)fichiersDict[fo.Id].IdFournisseur,
                    NomFournisseur = rdc.Systeme_Fournisseur
                        .Where(f => f.Id == fichiersDict[fo.Id].IdFournisseur)
                        .Select(f => f.Libelle)
                        .FirstOrDefault(),
                    NbEAN = fo.FluxAuto_FluxAuto?.NbProduct ?? 0,
                    NbEANNouveau = countNouveau,
                    NbEANMaj = countModif,
                    NbEANRejet = countRejet,
                    IdsLot = idsLot,
                    IdsEnregistrements = idsEnregistrement,
                    QuandLivraison = fichier.QuandLivraison,
                    QuandImport = fichier.QuandImport,
                    QuandFinImport = fo.FluxAuto_FluxAuto?.QuandFinImport,
                    NbEANSupprimesTrouve = countSupprimeTrouve,
                    NbEANSupprimesNonTrouve = countSupprimeNonTrouve,
                    NbMarquesInconnue = countMarqueInconnue,
                    NbMarquesNonActives = countMarqueNonActivePaye,
                    NbEANWelnolia = countWelnolia,
                    NbEANHorsFiltre = countHorsFiltre
                };

                // Indexer assignment means a repeated input file replaces the earlier entry
                // instead of throwing.
                result[fo.Id] = new FluxAutoSearchData { listData = listData };
            }

            return result;
        }

        #endregion Search Mouvement Data

        #region FluxAutoHistorique

        /// <summary>
        /// When pId is null, no id filter is passed on.
        /// </summary>
        public ICollection<FluxAutoGestionFournisseurData> GetFluxAutoGestionFournisseurDatas(RefonteDataContext rdc, int? pId = null)
        {
            return GetFournisseurDatasLinq(rdc, pId);
        }

        #endregion FluxAutoHistorique
    }
}
