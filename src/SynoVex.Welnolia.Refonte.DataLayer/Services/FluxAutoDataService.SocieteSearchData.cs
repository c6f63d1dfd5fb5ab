/*
 * Builds a per-file summary of company import results for a batch of files. One query loads the
 * file rows and a second loads the company movements tied to each file's flux record; those
 * movements are grouped in memory by file id. The loop then counts movements per state, joins
 * distinct external ids and fills a list-data object, keyed in the result by the input file id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        /// <summary>
        /// Every id in fos must exist in FluxAuto_Fichier, or the dictionary lookup in the loop
        /// throws KeyNotFoundException; if fos repeats an id, the later entry overwrites the
        /// earlier one in the result.
        /// </summary>
        internal Dictionary<int, FluxAutoSocieteSearchData> GetFluxAutoSocieteSearchData(
            List<FluxAuto_Fichier> fos,
            RefonteDataContext rdc)
        {
            // 1. Charger tous les fichiers en UNE requête
            var idsFichier = fos.Select(f => f.Id).ToList();
            var fichiersDict = rdc.FluxAuto_Fichier
                .Where(f => idsFichier.Contains(f.Id))
                .ToDictionary(f => f.Id, f => f);

            // 2. Charger les mouvements des FluxAuto en UNE requête
            var idsFichierFluxAuto = fos
                .Where(f => f.FluxAuto_FluxAuto != null)
                .Select(f => f.FluxAuto_FluxAuto.IdFichier)
                .Distinct()
                .ToList();

            // Movements are matched on the flux record's IdFichier, not on the input file id. They
            // are materialised with ToList before GroupBy, so the grouping happens in memory.
            var mouvements = rdc.FluxAuto_FluxAutoSocieteMouvement
                .Where(m => idsFichierFluxAuto.Contains(m.IdFichier))
                .Select(m => new SocieteMouvementInfo
                {
                    IdFichier = m.IdFichier,
                    IdEtat = m.IdEtat,
                    IdEnregistrement = m.IdCalipse,
                    IdExterne = m.IdExterne
                })
                .ToList()
                .GroupBy(m => m.IdFichier)
                .ToDictionary(g => g.Key, g => g.ToList());

            // 3. Construire les résultats
            var result = new Dictionary<int, FluxAutoSocieteSearchData>(fos.Count);

            foreach (var fo in fos)
            {
                var fichier = fichiersDict[fo.Id];
                // A file with no flux record keeps zero for every count and "?" for the external
                // ids, since the block below is skipped.
                int nbProduct = fo.FluxAuto_FluxAuto?.NbProduct ?? 0;

                int nbCreations = 0, nbMaj = 0, nbRejet = 0, nbSuppressionsTrouvees = 0, nbSuppressionsNonTrouvees = 0;
                string strListExt = "?";

                if (fo.FluxAuto_FluxAuto != null)
                {
                    int fluxAutoFichierId = fo.FluxAuto_FluxAuto.IdFichier;
                    var etatsRejet = FluxAutoEtatMouvement.lsEtatMouvementRejete.Select(e => (short)e).ToList();

                    // A flux file with no movements gets an empty list, so every count below comes
                    // out as zero.
                    if (!mouvements.TryGetValue(fluxAutoFichierId, out var mvtsSoc))
                    {
                        mvtsSoc = new List<SocieteMouvementInfo>();
                    }

                    nbCreations = mvtsSoc.Count(m => m.IdEtat == (short)FluxAutoEtatMouvement.EtatMouvement.Creation);
                    nbMaj = mvtsSoc.Count(m => m.IdEtat == (short)FluxAutoEtatMouvement.EtatMouvement.Maj);
                    // Rejection spans several states, so it is tested against the list of rejected
                    // states rather than a single value.
                    nbRejet = mvtsSoc.Count(m => etatsRejet.Contains(m.IdEtat));
                    nbSuppressionsTrouvees = mvtsSoc.Count(m => m.IdEtat == (short)FluxAutoEtatMouvement.EtatMouvement.SuppressionTrouve);
                    nbSuppressionsNonTrouvees = mvtsSoc.Count(m => m.IdEtat == (short)FluxAutoEtatMouvement.EtatMouvement.SuppressionNonTrouve);

                    // Empty and null ids are dropped and duplicates removed in first-seen order:
                    // ["A", null, "A", "B"] gives "A, B".
                    var lsStrListExt = mvtsSoc.Select(m => m.IdExterne).Where(x => !String.IsNullOrEmpty(x)).Distinct().ToList();
                    if (lsStrListExt.Count > 0) strListExt = String.Join(", ", lsStrListExt);
                }

                // NomFournisseur runs one extra query per file and is null when no supplier row
                // matches.
                var listData = new FluxAutoSocieteListData(fo.Id)
                {
                    NomFichier = fo.Nom,
                    IdFournisseur = (Fournisseur)fichiersDict[fo.Id].IdFournisseur,
                    NomFournisseur =
                        rdc.Systeme_Fournisseur.Where(f => f.Id == fichiersDict[fo.Id].IdFournisseur)
                            .Select(f => f.Libelle)
                            .FirstOrDefault(),
                    NbFiches = nbProduct,
                    NbFichesCreations = nbCreations,
                    NbFichesMaj = nbMaj,
                    NbFichesRejet = nbRejet,
                    NbFichesSuppressionsTrouvees = nbSuppressionsTrouvees,
                    NbFichesSuppressionsNonTrouvees = nbSuppressionsNonTrouvees,
                    IdsExterne = strListExt,
                    QuandLivraison = fichier.QuandLivraison,
                    QuandImport = fichier.QuandImport,
                    QuandFinImport = fo.FluxAuto_FluxAuto?.QuandFinImport
                };

                // Only listData is set on the search data object here.
                result[fo.Id] = new FluxAutoSocieteSearchData
                {
                    listData = listData
                };
            }

            return result;
        }
    }
}
