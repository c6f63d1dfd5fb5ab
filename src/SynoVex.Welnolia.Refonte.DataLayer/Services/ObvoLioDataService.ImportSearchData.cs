/*
 * Builds, for each given import file, a summary that joins the file's own fields (name, notice
 * count, delivery and import times) with counts of its movements. The movements of all the files
 * are filtered and grouped by file in one query on the data context, then each group is reduced to
 * an ImportCount. Files with no counted movement get a fresh ImportCount, so the final projection
 * can index the count dictionary for every file.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ObvoLioDataService : ObvoLioTableData
    {
        /// <summary>
        /// File Ids must be distinct, since they become dictionary keys here and in the result; a
        /// duplicate makes ToDictionary throw.
        /// </summary>
        internal Dictionary<int, ImportSearchData> GetImportSearchData(List<ObvoLio_Fichier> fos, RefonteDataContext rdc)
        {
            var idsFichier = fos.Select(f => f.Id).ToList();
            var fosDic = fos.ToDictionary(f => f.Id, f => f);

            //on récupère tous les mouvements en attendant de les compter
            //on ne prend pas les mouvements de fusion (donc l'id etat fusion 1)
            var groupes = rdc.ObvoLio_Mouvement.Where(m => idsFichier.Contains(m.IdFichier) && m.IdEtat != 1).GroupBy(m => m.IdFichier);
            // A movement can add to several counters at once (its entity type, Maj, pending state,
            // deletion), so the counters do not add up to the group size: two Personne movements
            // with Maj true plus one Oeuvre with Maj false give Personne 2, Oeuvre 1, Existant 2,
            // Nouveau 1.
            var dcn = groupes.Select(gr => new
            {
                gr.Key,
                Counts = new ImportCount
                {
                    Personne = gr.Count(g => g.IdTypeEntite == TypeEntite.Personne),
                    Collectivite = gr.Count(g => g.IdTypeEntite == TypeEntite.Collectivité),
                    Congres = gr.Count(g => g.IdTypeEntite == TypeEntite.Congrès),
                    Geographique = gr.Count(g => g.IdTypeEntite == TypeEntite.Géographique),
                    Chronologique = gr.Count(g => g.IdTypeEntite == TypeEntite.Chronologique),
                    NomCommun = gr.Count(g => g.IdTypeEntite == TypeEntite.NomCommun),
                    GenreForme = gr.Count(g => g.IdTypeEntite == TypeEntite.GenreForme),
                    Serie = gr.Count(g => g.IdTypeEntite == TypeEntite.Série),
                    Oeuvre = gr.Count(g => g.IdTypeEntite == TypeEntite.Oeuvre),
                    Bibliographique = gr.Count(g => g.IdTypeEntite == TypeEntite.Bibliographique),
                    PubliEnSerie = gr.Count(g => g.IdTypeEntite == TypeEntite.PubliEnSérie),
                    Nouveau = gr.Count(g => g.Maj == false),
                    Existant = gr.Count(g => g.Maj == true),
                    EnAttente = gr.Count(g => EtatMouvement.EnAttenteList.Contains(g.IdEtat)),
                    Suppression = gr.Count(g => g.Suppression),
                }
            });


            // Only files with at least one movement left after the filter get a key here.
            var mouvCounts = dcn.ToDictionary(c => c.Key, c => c.Counts);
            // Without this fill-in, the mouvCounts lookups below would throw KeyNotFoundException
            // for a file with no movements.
            foreach (var ifo in idsFichier)
            {
                if (!mouvCounts.ContainsKey(ifo))
                {
                    mouvCounts.Add(ifo, new ImportCount());
                }
            }
            // Result is keyed by file Id and keeps one entry per input file.
            return fos.ToDictionary(fo => fo.Id, fo => new ImportSearchData
            {
                listData = new ImportListData(fo.Id)
                {
                    NomFichier = fo.Nom,
                    NbNotice = fo.NbNotice,
                    NbNoticeAutoritePersonne = mouvCounts[fo.Id].Personne,
                    NbNoticeAutoriteCollectivite = mouvCounts[fo.Id].Collectivite,
                    NbNoticeAutoriteCongres = mouvCounts[fo.Id].Congres,
                    NbNoticeAutoriteGeographique = mouvCounts[fo.Id].Geographique,
                    NbNoticeAutoriteChronologique = mouvCounts[fo.Id].Chronologique,
                    NbNoticeAutoriteNomCommun = mouvCounts[fo.Id].NomCommun,
                    NbNoticeAutoriteGenreForme = mouvCounts[fo.Id].GenreForme,
                    NbNoticeAutoriteSerie = mouvCounts[fo.Id].Serie,
                    NbNoticeAutoriteOeuvre = mouvCounts[fo.Id].Oeuvre,
                    NbNoticeBiblio = mouvCounts[fo.Id].Bibliographique,
                    NbNoticePubliEnSerie = mouvCounts[fo.Id].PubliEnSerie,
                    NbNoticeNouveau = mouvCounts[fo.Id].Nouveau,
                    NbNoticeExistant = mouvCounts[fo.Id].Existant,
                    NbNoticeEnAttente = mouvCounts[fo.Id].EnAttente,
                    NbNoticeSupprime = mouvCounts[fo.Id].Suppression,
                    QuandLivraison = fo.QuandLivraison,
                    QuandImport = fo.QuandImport,
                }
            });
        }
    }
}
