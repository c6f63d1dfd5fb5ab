/*
 * Builds summary rows for ONIX import files by joining file metadata, counts of movements per file
 * and counts of records per lot. GetImportSearchData does the batch work: a few grouped queries
 * cover all given files, and the results are zero-filled so every file and lot can be indexed
 * safely. GetImportData loads one ONIX file row, runs it through that same batch path, and copies
 * the resulting row into a detail object. Both methods query through the data context passed in by
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService : ImportONIXTableData
    {
        /// <summary>
        /// Returns one entry per file, keyed by IdFichier. ToDictionary throws if the list holds
        /// the same IdFichier twice. Each file must have all four lot ids set, because .Value is
        /// read on every one of them.
        /// </summary>
        internal Dictionary<int, ImportSearchData> GetImportSearchData(List<ImportsFichiers_FichierONIX> fos, RefonteDataContext rdc)
        {
            var idsFichier = fos.Select(f => f.IdFichier).ToList();
            // Holds the base file rows used below for supplier, delivery date and import date. A
            // file with no matching row makes the later indexing throw KeyNotFoundException.
            var fichiersDict = rdc.ImportsFichiers_Fichier.Where(f => idsFichier.Contains(f.Id)).Select(f => f).ToDictionary(f => f.Id, f => f);
            // Counts only movements neither NonTraité nor Invalide. Item3 to Item5 count preview
            // states Téléchargé, MisAJour and Suppression, and Item6 counts movements neither
            // Traité nor Abandonné.
            var mouvCounts = rdc.ImportsFichiers_FichierONIXMouvement
                .Where(fom => idsFichier.Contains(fom.IdFichier)
                    && fom.IdEtat != FichierONIXEtatMouvement.NonTraité
                    && fom.IdEtat != FichierONIXEtatMouvement.Invalide)
                .GroupBy(fom => fom.IdFichier)
                .Select(gr => new
                {
                    Key = gr.Key,
                    Counts = Tuple.Create(gr.Count(),
                    gr.Count(g => g.NonVisible),
                    gr.Count(g => g.ImportsFichiers_Feuilletage.IdEtat == FeuilletageEtat.Téléchargé),
                    gr.Count(g => g.ImportsFichiers_Feuilletage.IdEtat == FeuilletageEtat.MisAJour),
                    gr.Count(g => g.ImportsFichiers_Feuilletage.IdEtat == FeuilletageEtat.Suppression),
                    gr.Count(g => g.IdEtat != FichierONIXEtatMouvement.Traité && g.IdEtat != FichierONIXEtatMouvement.Abandonné))
                })
                .ToDictionary(c => c.Key, c => c.Counts);
            // Files with no counted movements get an all-zero tuple so the indexing below cannot
            // fail. For example, a file whose movements are all NonTraité ends with NbEAN 0 and
            // NbEANEnAttente 0.
            foreach (var f in idsFichier)
            {
                if (!mouvCounts.ContainsKey(f) )
                    mouvCounts.Add(f, Tuple.Create(0, 0, 0, 0, 0, 0));
            }

            // Gathers the new, existing and two rejection lot ids of every file into one list. Ids
            // may repeat when files share a lot, which Contains in the query tolerates.
            var idsLot = fos.Select(fo => fo.IdLotExistant.Value).ToList();
            idsLot.AddRange(fos.Select(fo => fo.IdLotExistantRejet.Value));
            idsLot.AddRange(fos.Select(fo => fo.IdLotNouveau.Value));
            idsLot.AddRange(fos.Select(fo => fo.IdLotNouveauRejet.Value));
            // Counts records per lot, skipping records whose IdLot is null.
            var lotEanCount = rdc.Enregistrement_Enregistrement.Where(e => e.IdLot.HasValue && idsLot.Contains(e.IdLot.Value))
                .GroupBy(e => e.IdLot.Value)
                .Select(gr => new CountedId<int>() {Id = gr.Key, Count = gr.Count()})
                .ToDictionary(c => c.Id, c => c.Count);
            // Lots with no records get a count of 0. Checking ContainsKey before Add also keeps
            // repeated lot ids from throwing.
            foreach (var lot in idsLot)
            {
                if (!lotEanCount.ContainsKey(lot))
                    lotEanCount.Add(lot, 0);
            }

            // Each CountedId pairs a lot id with its record count. For example, IdLotNouveau 12
            // holding 30 records gives Id 12 and Count 30. The file name comes from the navigation
            // property, while supplier and dates come from fichiersDict.
            return fos.ToDictionary(fo => fo.IdFichier
                , fo => new ImportSearchData()
                {
                    listData = new ImportListData(fo.IdFichier)
                    {
                        NomFichier = fo.ImportsFichiers_Fichier.Nom,
                        IdFournisseur = (Fournisseur)fichiersDict[fo.IdFichier].IdFournisseur,
                        NomFournisseur = fo.SenderName,
                        NbEAN = mouvCounts[fo.IdFichier].Item1,
                        NbEANNouveau = new CountedId<int>() {Id = fo.IdLotNouveau.Value, Count = lotEanCount[fo.IdLotNouveau.Value]},
                        NbEANExistant = new CountedId<int>() {Id = fo.IdLotExistant.Value, Count = lotEanCount[fo.IdLotExistant.Value]},
                        NbEANNouveauRejet = new CountedId<int>() {Id = fo.IdLotNouveauRejet.Value, Count = lotEanCount[fo.IdLotNouveauRejet.Value]},
                        NbEANExistantRejet = new CountedId<int>() {Id = fo.IdLotExistantRejet.Value, Count = lotEanCount[fo.IdLotExistantRejet.Value]},
                        NbNonVisible = mouvCounts[fo.IdFichier].Item2,
                        QuandLivraison = fichiersDict[fo.IdFichier].QuandLivraison,
                        QuandImport = fichiersDict[fo.IdFichier].QuandImport,
                        QuandFinImport = fo.QuandFinImport,
                        NbFeuilletageTéléchargé = mouvCounts[fo.IdFichier].Item3,
                        NbFeuilletageMAJ = mouvCounts[fo.IdFichier].Item4,
                        NbFeuilletageSupprimé = mouvCounts[fo.IdFichier].Item5,
                        NbEANEnAttente = mouvCounts[fo.IdFichier].Item6
                    }
                });
        }

        public ImportData GetImportData(int idFichier, RefonteDataContext rdc)
        {
            // SingleOrDefault throws if more than one ONIX row has this file id. When there is
            // none, the method returns null.
            var fo = rdc.ImportsFichiers_FichierONIX.SingleOrDefault(f => f.IdFichier == idFichier);

            if (fo == null)
                return null;

            var importData = new ImportData(fo.IdFichier);
            // Reuses the batch summary with a single-element list, so the detail shows the same
            // counts as a list row.
            var listData = GetImportSearchData(new List<ImportsFichiers_FichierONIX> {fo}, rdc)[fo.IdFichier].listData;
            // Copies each field that GetImportSearchData sets on the list row across to the detail
            // object.
            importData.NomFichier = listData.NomFichier;
            importData.IdFournisseur = listData.IdFournisseur;
            importData.NomFournisseur = listData.NomFournisseur;
            importData.NbEAN = listData.NbEAN;
            importData.NbEANNouveau = listData.NbEANNouveau;
            importData.NbEANExistant = listData.NbEANExistant;
            importData.NbEANNouveauRejet = listData.NbEANNouveauRejet;
            importData.NbEANExistantRejet = listData.NbEANExistantRejet;
            importData.NbEANEnAttente = listData.NbEANEnAttente;
            importData.NbNonVisible = listData.NbNonVisible;
            importData.QuandLivraison = listData.QuandLivraison;
            importData.QuandImport = listData.QuandImport;
            importData.QuandFinImport = listData.QuandFinImport;
            importData.NbFeuilletageTéléchargé = listData.NbFeuilletageTéléchargé;
            importData.NbFeuilletageMAJ = listData.NbFeuilletageMAJ;
            importData.NbFeuilletageSupprimé = listData.NbFeuilletageSupprimé;

            return importData;
        }
    }
}
