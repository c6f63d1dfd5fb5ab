/*
 * Builds a search row for each given FluxAuto_Fichier that summarises its paper import: per-state
 * counts of movements and waiting movements, the distinct record ids it touched and the lots those
 * records belong to. Movements, waiting movements and record-to-lot joins for all files are
 * fetched in batched queries keyed by the linked FluxAuto_FluxAuto's IdFichier, then grouped in
 * memory into dictionaries. A single pass over the input list reads those dictionaries to fill one
 * FluxAutoListData per file. Files with no linked FluxAuto_FluxAuto get zero counts and null id
 * lists.
 */
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        internal Dictionary<int, FluxAutoSearchData> GetFluxAutoPapierSearchData(List<FluxAuto_Fichier> fos, RefonteDataContext rdc)
        {
            List<int> idsFichier = fos.Select(f => f.Id).ToList();
            // Every file in fos must exist in rdc.FluxAuto_Fichier, because the row built below
            // reads fichiersDict[fo.Id] with the indexer, which throws KeyNotFoundException on a
            // missing key.
            var fichiersDict = rdc.FluxAuto_Fichier.Where(f => idsFichier.Contains(f.Id)).ToDictionary(f => f.Id, f => f);

            // These are paper file ids, not the input files' own ids. If several input files link
            // to the same paper file, they all get the same counts.
            List<int> idsFichierFluxAuto = fos.Where(f => f.FluxAuto_FluxAuto != null).Select(f => f.FluxAuto_FluxAuto.IdFichier).Distinct().ToList();

            // Only three columns are projected and the list is materialised, so the grouping below
            // runs in memory rather than in the query.
            var mouvements = rdc.FluxAuto_FluxAutoPapierMouvement.Where(m => idsFichierFluxAuto.Contains(m.IdFichier)).
                Select(m => new MouvementInfo { IdFichier = m.IdFichier, IdEtat = m.IdEtat, IdEnregistrement = m.IdEnregistrement }).ToList();

            var attentes = rdc.FluxAuto_FluxAutoAttenteMouvement.Where(m => idsFichierFluxAuto.Contains(m.IdFichier)).
                 Select(m => new MouvementInfo { IdFichier = m.IdFichier, IdEtat = m.IdEtat, IdEnregistrement = m.IdEnregistrement }).ToList();

            Dictionary<int, List<MouvementInfo>> mouvementsDict = mouvements.GroupBy(m => m.IdFichier).ToDictionary(g => g.Key, g => g.ToList());
            Dictionary<int, List<MouvementInfo>> attentesDict = attentes.GroupBy(m => m.IdFichier).ToDictionary(g => g.Key, g => g.ToList());

            // Records with a null IdLot are mapped to lot 0. Distinct then keeps one row per paper
            // file and lot pair.
            var joinsEnregistrements = rdc.FluxAuto_FluxAutoPapierMouvement
                .Where(m => idsFichierFluxAuto.Contains(m.IdFichier) && m.IdEnregistrement.HasValue)
                .Join(rdc.Enregistrement_Enregistrement,
                    m => m.IdEnregistrement.Value,
                    e => e.Id,
                    (m, e) => new {
                        IdFichier = m.IdFichier,
                        IdLot = e.IdLot == null ? 0 : (int)e.IdLot }
                ).Distinct().ToList();

            // For example, records in lots 5, null and 5 for one paper file give the list [5, 0].
            var lotsEnregistrementsDict = joinsEnregistrements.GroupBy(x => x.IdFichier)
                        .ToDictionary(g => g.Key, g => g.Select(x => x.IdLot).Distinct().ToList());

            // The indexer assignment below means a duplicate Id in fos overwrites the earlier
            // entry instead of throwing.
            var datas = new Dictionary<int, FluxAutoSearchData>(fos.Count);

            foreach (var fo in fos)
            {
                int idFichierPapier = fo.FluxAuto_FluxAuto != null ? fo.FluxAuto_FluxAuto.IdFichier : 0;

                int nbEANNouveau = 0, nbEANMaj = 0, nbEANRejet = 0, nbMarqueInconnue = 0, nbEANSupprimeNonTrouve = 0, nbEANSupprimeTrouve = 0,
                     nbMarqueNonActives = 0, nbEANWelnolia = 0, nbEANHorsFiltre = 0;

                List<int> idsEnregistrements = null;
                List<int> idsLots = null;

                if (fo.FluxAuto_FluxAuto != null)
                {
                    // The reject states are converted to short so that Contains can compare them
                    // with each movement's IdEtat.
                    List<short> etatsRejet = FluxAutoEtatMouvement.lsEtatMouvementRejete.Select(e => (short)e).ToList();

                    List<MouvementInfo> lstMouvements;
                    // A paper file with no movements gets an empty list, so every count below
                    // comes out as zero instead of failing.
                    if (!mouvementsDict.TryGetValue(idFichierPapier, out lstMouvements))
                    {
                        lstMouvements = new List<MouvementInfo>();
                    }

                    nbEANNouveau = lstMouvements.Count(m => m.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.Creation);
                    nbEANMaj = lstMouvements.Count(m => m.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.Maj);
                    nbEANRejet = lstMouvements.Count(m => etatsRejet.Contains(m.IdEtat));
                    nbEANSupprimeTrouve = lstMouvements.Count(m => m.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.SuppressionTrouve);
                    nbEANSupprimeNonTrouve = lstMouvements.Count(m => m.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.SuppressionNonTrouve);
                    nbMarqueNonActives = lstMouvements.Count(m => m.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.MarqueNonActive);
                    nbEANWelnolia = lstMouvements.Count(m => m.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.EanSourceWelnolia);

                    // When a link exists this is empty rather than null. It stays null only for
                    // files without a FluxAuto_FluxAuto.
                    idsEnregistrements = lstMouvements.Where(m => m.IdEnregistrement.HasValue).Select(m => m.IdEnregistrement.Value).Distinct().ToList();

                    // If no joined records exist, TryGetValue leaves idsLots as null, not as an
                    // empty list.
                    lotsEnregistrementsDict.TryGetValue(idFichierPapier, out idsLots);

                    List<MouvementInfo> lstAttentes;
                    if (!attentesDict.TryGetValue(idFichierPapier, out lstAttentes))
                    {
                        lstAttentes = new List<MouvementInfo>();
                    }

                    // These two counts come from the waiting-movement table, not from the paper
                    // movements used above.
                    nbEANHorsFiltre = lstAttentes.Count(a => a.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.FiltreSansCorrespondances);
                    nbMarqueInconnue = lstAttentes.Count(a => a.IdEtat == (byte)FluxAutoEtatMouvement.EtatMouvement.MarqueInconnue);
                }

                // NomFournisseur runs one supplier query per file. FirstOrDefault yields null when
                // no supplier matches the id.
                FluxAutoListData ficFluxAuto = new FluxAutoListData(fo.Id)
                {
                    NomFichier = fo.Nom,
                    IdFournisseur = (Fournisseur)fichiersDict[fo.Id].IdFournisseur,
                    NomFournisseur = rdc.Systeme_Fournisseur.Where(f => f.Id == fichiersDict[fo.Id].IdFournisseur).Select(f => f.Libelle).FirstOrDefault(),
                    NbEAN = fo.FluxAuto_FluxAuto != null ? fo.FluxAuto_FluxAuto.NbProductPapier : 0,
                    NbEANNouveau = nbEANNouveau,
                    NbEANMaj = nbEANMaj,
                    NbEANRejet = nbEANRejet,
                    IdsLot = idsLots,
                    IdsEnregistrements = idsEnregistrements,
                    QuandLivraison = fichiersDict[fo.Id].QuandLivraison,
                    QuandImport = fichiersDict[fo.Id].QuandImport,
                    QuandFinImport = fo.FluxAuto_FluxAuto?.QuandFinImport,
                    NbEANSupprimesTrouve = nbEANSupprimeTrouve,
                    NbEANSupprimesNonTrouve = nbEANSupprimeNonTrouve,
                    NbMarquesInconnue = nbMarqueInconnue,
                    NbMarquesNonActives = nbMarqueNonActives,
                    NbEANWelnolia = nbEANWelnolia,
                    NbEANHorsFiltre = nbEANHorsFiltre
                };

                datas[fo.Id] = new FluxAutoSearchData() { listData = ficFluxAuto };
            }

            return datas;
        }
    }
}
