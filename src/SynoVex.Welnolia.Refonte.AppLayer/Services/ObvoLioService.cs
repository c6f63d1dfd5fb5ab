/*
 * Serves ObvoLio import, movement and notice reads by handing each query and the data context from
 * Run to ObvoLioDataService, and builds merge candidates for a subject or author heading itself.
 * GetRapprochementData loads the heading and runs a LIKE query on the head of its form, taken by
 * FormeTete. It then loads the matching headings in chunks, keeps those of the same category and
 * ranks them with Score. FormeTete and Score are static and hold no state, so they can be called
 * without an instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using TypeRapprochement = SynoVex.Welnolia.Refonte.Constants.ObvoLio.TypeRapprochement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>ObvoLio imports, movements and notices through the ObvoLioDataService; matching candidates on the model.</summary>
    public class ObvoLioService : ServiceBase, IObvoLioService
    {
        /// <summary>
        /// Cap on the candidates kept, applied after sorting, so the 50 best ranked remain.
        /// </summary>
        private const int MaxCandidats = 50;

        /// <summary>
        /// One row for each of the three author tables; MatiereService.FormeSql combines the rows
        /// with the IdAuteur column into the query kept in s_AuteurFormeSql.
        /// </summary>
        private static readonly string[][] s_AuteurFormeTables =
        {
            new[] { "Auteur.AuteurPersonne", "IdPersonne", "Personne.", "ObvoLio.PersonneForme" },
            new[] { "Auteur.AuteurCollectivite", "IdCollectivite", "Collectivite.", "ObvoLio.CollectiviteForme" },
            new[] { "Auteur.AuteurCongres", "IdCongres", "Congres.", "ObvoLio.CongresForme" },
        };

        /// <summary>
        /// Built once with the type; GetRapprochementData runs it with a single argument, the LIKE
        /// pattern made from the heading's head.
        /// </summary>
        private static readonly string s_AuteurFormeSql = MatiereService.FormeSql("IdAuteur", s_AuteurFormeTables);

        public VentilatedResultList<ImportListData, ImportVentilateur> SearchAndVentilateImport(ImportQuery query, SortParam<ImportOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            // The data context from Run is passed through, and the data service both searches and
            // breaks the results down by orderBy.
            return Run(rdc => DataServices.ObvoLioDataService.SearchAndVentilateImport(query, sort, from, count, orderBy, rdc));
        }

        public VentilatedResultList<MouvementListData, MouvementVentilateur> SearchAndVentilateMouvement(MouvementQuery query, SortParam<MouvementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc => DataServices.ObvoLioDataService.SearchAndVentilateMouvement(query, sort, from, count, orderBy, rdc));
        }

        public NoticeData GetNoticeData(string idNotice)
        {
            return Run(rdc => DataServices.ObvoLioDataService.GetNoticeData(idNotice, rdc));
        }

        /// <summary>
        /// An author or subject heading and the others of its category whose forms start like its authority form,
        /// best scored first: the ones the user may merge it with.
        /// </summary>
        public RapprochementData GetRapprochementData(EntiteReference entiteReference)
        {
            // Only IdTypeEntite picks the branch below; any type other than subject authority or
            // author throws before anything is returned.
            int id = entiteReference.Id;
            return Run(rdc =>
            {
                // The candidate list starts empty, so a heading with no match returns an empty
                // list rather than null.
                var data = new RapprochementData { CandidatsList = new List<RapprochementData.CandidatData>() };
                if (entiteReference.IdTypeEntite == TypeEntite.IdMatiereAutorite)
                {
                    var matiere = DataServices.MatiereDataService.GetMatiereListData(new[] { id }, rdc)[id];
                    data.Forme = matiere.Libelle;
                    data.NoCalipse = matiere.NoCalipse;
                    data.IdAutorite = id;
                    data.IdTypeEmploi = matiere.IdTypeEmploi;
                    data.IdTypeSubGeo = matiere.IdTypeSubGeo;
                    // Null referral flags are read as false, here and for each candidate.
                    data.RenvoiEquivalence = matiere.RenvoiEquivalence ?? false;
                    data.RenvoiOrientation = matiere.RenvoiOrientation ?? false;
                    data.HasGenreForme = matiere.HasGenreForme;
                    // Counts the distinct records that link this subject in any of the six slots
                    // of a vedette.
                    data.NbEnregistrementSurAutorite = NbEnregistrementsMatiere(id, rdc);
                    // Searches by the head only, so 'Paris -- Histoire' is looked up through
                    // 'Paris'; the heading's own id is dropped and repeated ids are removed.
                    var ids = rdc.ExecuteQuery<int>(MatiereService.AutoriteFormeSql, MatiereService.LikePattern(FormeTete(matiere.Libelle)))
                        .Where(i => i != id).Distinct().ToList();
                    // Loaded in chunks, then kept only within the heading's category and with a
                    // positive Score, that is the same form (100) or the same head (50). Ties put
                    // headings that have an ObvoLio notice first, and only the first 50 are kept.
                    var candidats = MatiereService.Chunks(ids).SelectMany(c => DataServices.MatiereDataService.GetMatiereListData(c, rdc).Values)
                        .Where(m => m.IdCategorie == matiere.IdCategorie)
                        .Select(m => new { m, Score = Score(matiere.Libelle, m.Libelle) }).Where(m => m.Score > 0)
                        .OrderByDescending(m => m.Score).ThenByDescending(m => m.m.IdNoticeObvoLio != null).Take(MaxCandidats).ToList();
                    // Each kept candidate costs one more count query for its record total.
                    foreach (var c in candidats)
                    {
                        data.CandidatsList.Add(new RapprochementData.CandidatData
                        {
                            EntiteReference = c.m.EntiteReference,
                            IdAutorite = c.m.EntiteReference.Id,
                            Forme = c.m.Libelle,
                            IdNotice = c.m.IdNoticeObvoLio,
                            NoCalipse = c.m.NoCalipse,
                            IdTypeEmploi = c.m.IdTypeEmploi,
                            IdTypeSubGeo = c.m.IdTypeSubGeo,
                            RenvoiEquivalence = c.m.RenvoiEquivalence ?? false,
                            RenvoiOrientation = c.m.RenvoiOrientation ?? false,
                            NbEnregistrementSurAutorite = NbEnregistrementsMatiere(c.m.EntiteReference.Id, rdc),
                            IdTypeRapprochement = TypeRapprochement.ParRecherche,
                            Score = c.Score
                        });
                    }
                }
                else if (entiteReference.IdTypeEntite == TypeEntite.IdAuteur)
                {
                    // Same steps as for subjects, over the author tables; the employment, sub-geo
                    // and referral fields stay unset for authors.
                    var auteur = AuteurDataService.GetAuteurListData2(new[] { id }, rdc)[id];
                    data.Forme = auteur.Libelle;
                    data.NoCalipse = auteur.NoCalipse;
                    data.IdAuteur = id;
                    data.NbEnregistrementSurAutorite = NbEnregistrementsAuteur(id, rdc);
                    var ids = rdc.ExecuteQuery<int>(s_AuteurFormeSql, MatiereService.LikePattern(FormeTete(auteur.Libelle)))
                        .Where(i => i != id).Distinct().ToList();
                    // Unlike the subject branch, each chunk is copied to an array before the
                    // author list data is loaded.
                    var candidats = MatiereService.Chunks(ids).SelectMany(c => AuteurDataService.GetAuteurListData2(c.ToArray(), rdc).Values)
                        .Where(a => a.IdCategorie == auteur.IdCategorie)
                        .Select(a => new { a, Score = Score(auteur.Libelle, a.Libelle) }).Where(a => a.Score > 0)
                        .OrderByDescending(a => a.Score).ThenByDescending(a => a.a.IdNoticeObvoLio != null).Take(MaxCandidats).ToList();
                    foreach (var c in candidats)
                    {
                        data.CandidatsList.Add(new RapprochementData.CandidatData
                        {
                            EntiteReference = c.a.EntiteReference,
                            IdAuteur = c.a.EntiteReference.Id,
                            Forme = c.a.Libelle,
                            IdNotice = c.a.IdNoticeObvoLio,
                            NoCalipse = c.a.NoCalipse,
                            NbEnregistrementSurAutorite = NbEnregistrementsAuteur(c.a.EntiteReference.Id, rdc),
                            IdTypeRapprochement = TypeRapprochement.ParRecherche,
                            Score = c.Score
                        });
                    }
                }
                else
                {
                    // Only subject authorities and authors can be merged; any other entity type
                    // ends here.
                    throw new ArgumentException("Rapprochement d'auteurs ou de matières seulement", nameof(entiteReference));
                }
                return data;
            });
        }

        private static int NbEnregistrementsMatiere(int id, RefonteDataContext rdc)
        {
            // A record is counted once even when it links the subject in several slots or several
            // vedettes.
            return rdc.Enregistrement_LiaisonMatiere.Where(l => l.IdMatiere1 == id || l.IdMatiere2 == id || l.IdMatiere3 == id
                || l.IdMatiere4 == id || l.IdMatiere5 == id || l.IdMatiere6 == id).Select(l => l.IdEnregistrement).Distinct().Count();
        }

        private static int NbEnregistrementsAuteur(int id, RefonteDataContext rdc)
        {
            // Reaches the author through the work's author link; a record that links the author
            // through several works is counted once.
            return rdc.Enregistrement_LiaisonAuteur.Where(l => l.Oeuvre_LiaisonAuteur.IdAuteur == id).Select(l => l.IdEnregistrement).Distinct().Count();
        }

        /// <summary>The head of a form: what comes before its first qualifier, subdivision, comma or full stop.</summary>
        public static string FormeTete(string forme)
        {
            // Null is treated as empty, which yields an empty head.
            forme = forme ?? "";
            // Takes the earliest separator found past index 0; one at the very start is ignored,
            // and with none the whole form is kept. Example: in 'Dupont, Jean (1900-)' the ',' is
            // at 6 and ' (' at 12, the minimum is 6, so the head is 'Dupont'.
            int end = new[] { " (", ",", " -- ", ". " }.Select(s => forme.IndexOf(s, StringComparison.Ordinal)).Where(i => i > 0).DefaultIfEmpty(forme.Length).Min();
            return forme.Substring(0, end).Trim();
        }

        /// <summary>100 for the same form (case and accents aside), 50 for the same head, 0 otherwise.</summary>
        public static int Score(string forme, string candidat)
        {
            // Invariant-culture comparison ignoring case and diacritics, so 'Été' and 'ete' give
            // 100; null counts as empty, so two null forms also give 100.
            var compare = CultureInfo.InvariantCulture.CompareInfo;
            const CompareOptions options = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;
            if (compare.Compare((forme ?? "").Trim(), (candidat ?? "").Trim(), options) == 0)
                return 100;
            // Falls back to the heads: 'Paris -- Histoire' and 'Paris (France)' both have the head
            // 'Paris' and give 50.
            return compare.Compare(FormeTete(forme), FormeTete(candidat), options) == 0 ? 50 : 0;
        }
    }
}
