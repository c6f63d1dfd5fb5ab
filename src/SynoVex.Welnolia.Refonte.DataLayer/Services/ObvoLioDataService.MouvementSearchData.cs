/*
 * Builds search data for a list of mouvement rows, keyed by each row's Id. It first loads the
 * files the rows belong to and gets their import data from GetImportSearchData, so that file name
 * and import time can be copied onto each row. It then maps each notice id to one author id and
 * one subject-authority id by querying several link tables through the context. Every row's list
 * data is then put together from the row itself, its file's import data and those two maps.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ObvoLioDataService : ObvoLioTableData
    {
        internal Dictionary<int, MouvementSearchData> GetMouvementSearchData(List<ObvoLio_Mouvement> foms, RefonteDataContext rdc)
        {
            // Distinct file ids keep the file query and the import lookup to one entry per file,
            // even when many mouvements share a file.
            List<int> idsFichier = foms.Select(f => f.IdFichier).Distinct().ToList();
            List<ObvoLio_Fichier> fichiersInvolved = rdc.ObvoLio_Fichier.Where(f => idsFichier.Contains(f.Id)).Select(f => f).ToList();
            // Every IdFichier in foms must have a key here, because the indexer used further down
            // throws KeyNotFoundException for a missing file.
            Dictionary<int, ImportSearchData> importsDictionary = GetImportSearchData(fichiersInvolved, rdc);

            List<string> idsNotice = foms.Select(f => f.IdNotice).Distinct().ToList();

            // Both maps are replaced by the ToDictionary results below, so these empty instances
            // are never read.
            Dictionary<string, int> idsNoticeToIdAuteur = new Dictionary<string, int>();
            Dictionary<string, int> idsNoticeToIdMatiere = new Dictionary<string, int>();

            // These three queries are deferred and only run when the combined sequence is
            // enumerated by ToDictionary. Each pairs an author id with the notice id reached
            // through its personne, collectivite or congres record.
            var auteurPerso = rdc.Auteur_AuteurPersonne.Where(ap => idsNotice.Contains(ap.Personne_Personne.Personne_NoticeObvoLio.IdNotice)).Select(ap => new { IdAuteur = ap.IdAuteur, IdNotice = ap.Personne_Personne.Personne_NoticeObvoLio.IdNotice });
            var auteurCollec = rdc.Auteur_AuteurCollectivite.Where(ap => idsNotice.Contains(ap.Collectivite_Collectivite.Collectivite_NoticeObvoLio.IdNotice)).Select(ap => new { IdAuteur = ap.IdAuteur, IdNotice = ap.Collectivite_Collectivite.Collectivite_NoticeObvoLio.IdNotice });
            var auteurCongres = rdc.Auteur_AuteurCongres.Where(ap => idsNotice.Contains(ap.Congres_Congres.Congres_NoticeObvoLio.IdNotice)).Select(ap => new { IdAuteur = ap.IdAuteur, IdNotice = ap.Congres_Congres.Congres_NoticeObvoLio.IdNotice });
            // ToDictionary keeps one author per notice and throws ArgumentException when two rows,
            // from the same table or different ones, share an IdNotice.
            idsNoticeToIdAuteur = auteurPerso.Concat(auteurCollec).Concat(auteurCongres).ToDictionary(a => a.IdNotice, a => a.IdAuteur);

            // The eight subject-authority queries follow the same pattern as the author queries,
            // one per kind of authority.
            var matierePerso = rdc.Matiere_AutoritePersonne.Where(ap => idsNotice.Contains(ap.Personne_Personne.Personne_NoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Personne_Personne.Personne_NoticeObvoLio.IdNotice });
            var matiereCollec = rdc.Matiere_AutoriteCollectivite.Where(ap => idsNotice.Contains(ap.Collectivite_Collectivite.Collectivite_NoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Collectivite_Collectivite.Collectivite_NoticeObvoLio.IdNotice });
            var matiereChrono = rdc.Matiere_AutoriteChronologique.Where(ap => idsNotice.Contains(ap.Matiere_Chronologique.Matiere_ChronologiqueNoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Matiere_Chronologique.Matiere_ChronologiqueNoticeObvoLio.IdNotice });
            var matiereGeo = rdc.Matiere_AutoriteGeographique.Where(ap => idsNotice.Contains(ap.Matiere_Geographique.Matiere_GeographiqueNoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Matiere_Geographique.Matiere_GeographiqueNoticeObvoLio.IdNotice });
            var matiereNomCommun = rdc.Matiere_AutoriteNomCommun.Where(ap => idsNotice.Contains(ap.Matiere_NomCommun.Matiere_NomCommunNoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Matiere_NomCommun.Matiere_NomCommunNoticeObvoLio.IdNotice });
            var matiereGenreF = rdc.Matiere_AutoriteGenreForme.Where(ap => idsNotice.Contains(ap.Matiere_GenreForme.Matiere_GenreFormeNoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Matiere_GenreForme.Matiere_GenreFormeNoticeObvoLio.IdNotice });
            var matiereOeuvre = rdc.Matiere_AutoriteOeuvre.Where(ap => idsNotice.Contains(ap.Matiere_Oeuvre.Matiere_OeuvreNoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Matiere_Oeuvre.Matiere_OeuvreNoticeObvoLio.IdNotice });
            var matiereSerie = rdc.Matiere_AutoriteSerie.Where(ap => idsNotice.Contains(ap.Matiere_Serie.Matiere_SerieNoticeObvoLio.IdNotice)).Select(ap => new { IdAutorite = ap.IdAutorite, IdNotice = ap.Matiere_Serie.Matiere_SerieNoticeObvoLio.IdNotice });
            // As with authors, a notice linked to more than one authority across these tables
            // makes ToDictionary throw instead of picking one.
            idsNoticeToIdMatiere = matierePerso.Concat(matiereCollec).Concat(matiereChrono).Concat(matiereGeo).Concat(matiereNomCommun).Concat(matiereGenreF).Concat(matiereOeuvre).Concat(matiereSerie).ToDictionary(a => a.IdNotice, a => a.IdAutorite);

            // The result is keyed by mouvement Id, so duplicate Ids in foms make ToDictionary
            // throw.
            return foms.ToDictionary(fom => fom.Id, fom => {
                // NomFichier and QuandImport come from the file's import data, and the other
                // fields come from the mouvement. An author or subject reference is set only when
                // its map holds the notice id, otherwise it stays null. For example, a notice
                // found only in the author map gets an AuteurReference and a null
                // MatiereReference.
                return new MouvementSearchData()
                {
                    listData = new MouvementListData(fom.Id)
                    {
                        IdFichier = fom.IdFichier,
                        NomFichier = importsDictionary[fom.IdFichier].listData.NomFichier,
                        IdNotice = fom.IdNotice,
                        QuandImport = importsDictionary[fom.IdFichier].listData.QuandImport,
                        QuandTraitement = fom.QuandTraitement,
                        IdTypeEntite = fom.IdTypeEntite,
                        IdEtat = fom.IdEtat,
                        Suppression = fom.Suppression,
                        AuteurReference = idsNoticeToIdAuteur.ContainsKey(fom.IdNotice) ? new DataContracts.Data.EntiteReference(Constants.Global.TypeEntite.IdAuteur, idsNoticeToIdAuteur[fom.IdNotice]) : null,
                        MatiereReference = idsNoticeToIdMatiere.ContainsKey(fom.IdNotice) ? new DataContracts.Data.EntiteReference(Constants.Global.TypeEntite.IdMatiereAutorite, idsNoticeToIdMatiere[fom.IdNotice]) : null,
                        N039 = fom.N039
                    }
                };
            });
        }
    }
}
