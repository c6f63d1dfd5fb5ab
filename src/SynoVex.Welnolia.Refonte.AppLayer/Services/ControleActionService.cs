/*
 * Searches project each Systeme_ControleAction into a Row query, narrow it with Filter by the
 * caller's read habilitations and the query's criteria, and turn it into one page with Sort and
 * Page; SearchAndVentilate also counts the same filtered rows by kind, priority, blocking flag and
 * entry pole. Details of one C/A come from whichever linked row it has, or else from its first
 * DILICOM movement or MAJCOM article through Ligne and ImportDetails. Other methods pick users
 * holding every habilitation a set of C/A needs, assign or delete C/A, and set which profiles hold
 * each kind's habilitations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants.DILICOM;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ControleAction;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using ImportDILICOM = SynoVex.Welnolia.Refonte.Constants.Systeme.TypeControleAction.ImportDILICOM;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Controls/actions (C/A): search with breakdown, details, users in charge, deletion, and each kind's profiles.</summary>
    public class ControleActionService : ServiceBase, IControleActionService
    {
        /// <summary>One C/A as the search filters, sorts and lists it.</summary>
        public class Row
        {
            public int Id { get; set; }
            public string Libelle { get; set; }
            public short IdType { get; set; }
            public string Type { get; set; }
            public byte Priorite { get; set; }
            public bool Bloquant { get; set; }
            /// <summary>
            /// Compared with the caller's roles in Filter; a row whose kind's read habilitation the
            /// caller lacks never appears.
            /// </summary>
            public string HabilitationLecture { get; set; }
            public int IdEmetteur { get; set; }
            public string Emetteur { get; set; }
            public DateTime DateCreation { get; set; }
            public DateTime? DateResolution { get; set; }
            /// <summary>
            /// Null means no user in charge; Filter matches such rows only when NoUser is asked
            /// for.
            /// </summary>
            public int? IdUtilisateurResponsable { get; set; }
            public string Responsable { get; set; }
            /// <summary>
            /// Reached through the record link and its lot, so it is null for a C/A with no record
            /// link; such rows are left out of the pole breakdown.
            /// </summary>
            public short? IdPoleSaisie { get; set; }
            public string PoleSaisie { get; set; }
        }

        public ResultList<ControleActionListData> Search(ControleActionQuery query, SortParam<ControleActionOrderBy>[] sort, int from, int count)
        {
            // Roles are read before Run and passed in, so Filter depends only on its arguments.
            var roles = CustomPrincipal.Current.Roles;
            return Run(rdc => Page(Filter(Rows(rdc), query, roles), sort, from, count));
        }

        public VentilatedResultList<ControleActionListData, ControleActionVentilator> SearchAndVentilate(ControleActionQuery query, SortParam<ControleActionOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            var roles = CustomPrincipal.Current.Roles;
            return Run(rdc =>
            {
                // rows stays an unexecuted query, so Page and each Count below run their own
                // database queries over the same filter.
                var rows = Filter(Rows(rdc), query, roles);
                var page = Page(rows, sort, from, count);
                var typeControleAction = DataServices.ControleActionDataService.TypeControleAction;
                // The breakdown total is the page's TotalCount, the size of the whole filtered set
                // rather than of the page.
                return new VentilatedResultList<ControleActionListData, ControleActionVentilator>
                {
                    ResultList = page,
                    Ventilator = new ControleActionVentilator(page.TotalCount)
                    {
                        IdType = OrderVentilation(Count(rows, r => r.IdType), orderBy, id => typeControleAction.GetLibelle(id)),
                        Priorite = OrderVentilation(Count(rows, r => r.Priorite), orderBy, id => id.ToString()),
                        Bloquant = OrderVentilation(Count(rows, r => r.Bloquant), orderBy, id => id ? "Bloquant" : "Non bloquant"),
                        IdPoleSaisie = OrderVentilation(Count(rows.Where(r => r.IdPoleSaisie != null), r => r.IdPoleSaisie.Value), orderBy,
                            id => DataServices.LotDataService.GetPole(id))
                    }
                };
            });
        }

        /// <summary>
        /// What a supplier-import C/A's DILICOM movement (or MAJCOM article) gives its details, the records and
        /// distributors read only when the details' class has them.
        /// </summary>
        public class ImportLigne
        {
            /// <summary>The record of its EAN.</summary>
            public Func<EnregistrementSummaryData> Original { get; set; }
            /// <summary>Its availability (Constants.Enregistrement.Disponibilite).</summary>
            public byte? Disponibilite { get; set; }
            /// <summary>
            /// Taken from the movement's DILICOM article, which may be absent, or else from the
            /// MAJCOM article's publication date.
            /// </summary>
            public DateTime? DateParution { get; set; }
            /// <summary>The records carrying its EAN.</summary>
            public Func<List<EnregistrementSummaryData>> Enregistrements { get; set; }
            /// <summary>The distributors its distributor code names.</summary>
            public Func<List<DepartementCommercialData>> Distributeurs { get; set; }
            /// <summary>Its distributor.</summary>
            public Func<DepartementCommercialData> Distributeur { get; set; }
            /// <summary>The distributor of its record on the French market.</summary>
            public Func<DepartementCommercialData> DistributeurEnregistrement { get; set; }
        }

        /// <summary>The details of the C/A's kind: dialogue sheet, entity, file, package, the supplier-import kinds' own; else Generic; null when it is gone.</summary>
        public ControleActionRowDetailsData GetControleActionDetails(int idControleAction)
        {
            return Run(rdc =>
            {
                // SingleOrDefault yields null for an id that no longer exists, which the method
                // hands back as is.
                var ca = rdc.Systeme_ControleAction.SingleOrDefault(c => c.Id == idControleAction);
                if (ca == null)
                {
                    return null;
                }
                // A linked dialogue sheet wins over every other link and is returned as built,
                // without the Init call or the movement count below.
                var ficheDialogue = ca.Enregistrement_FicheDialogue.FirstOrDefault();
                if (ficheDialogue != null)
                {
                    return ControleActionDataService.GetEnregistrementFDControleActionRowDetailsData(ficheDialogue);
                }
                ControleActionRowDetailsData details;
                // Links are tried in this fixed order and the first one present decides the
                // details; any others are ignored.
                if (ca.Auteur_ControleAction != null)
                    details = Entite(TypeEntite.IdAuteur, ca.Auteur_ControleAction.IdAuteur, ca.Auteur_ControleAction.Contexte);
                else if (ca.Serie_ControleAction != null)
                    details = Entite(TypeEntite.IdSerie, ca.Serie_ControleAction.IdSerie, ca.Serie_ControleAction.Contexte);
                else if (ca.Oeuvre_ControleAction != null)
                    details = Entite(TypeEntite.IdOeuvre, ca.Oeuvre_ControleAction.IdOeuvre, ca.Oeuvre_ControleAction.Contexte);
                else if (ca.Matiere_ControleAction != null)
                    details = Entite(TypeEntite.IdMatiereAutorite, ca.Matiere_ControleAction.IdAutorite, ca.Matiere_ControleAction.Contexte);
                else if (ca.Enregistrement_ControleAction != null)
                    details = Entite(TypeEntite.IdEnregistrement, ca.Enregistrement_ControleAction.IdEnregistrement, ca.Enregistrement_ControleAction.Contexte);
                else if (ca.ImportsFichiers_ControleActionFichier != null)
                {
                    var fichier = ca.ImportsFichiers_ControleActionFichier.ImportsFichiers_Fichier;
                    // File and package details take their delivery date, name and supplier from
                    // the imported file or package row.
                    details = new FichierControleActionRowDetailsData { IdFichier = fichier.Id, DateLivraison = fichier.QuandLivraison, Nom = fichier.Nom, IdFournisseur = fichier.IdFournisseur };
                }
                else if (ca.ImportsFichiers_ControleActionValise != null)
                {
                    var valise = ca.ImportsFichiers_ControleActionValise.ImportsFichiers_Valise;
                    details = new ValiseControleActionRowDetailsData { IdValise = valise.Id, DateLivraison = valise.QuandLivraison, Nom = valise.Nom, IdFournisseur = valise.IdFournisseur };
                }
                else
                {
                    // With no link row the C/A is read as a supplier import; a C/A with no
                    // movement or article, or of a kind ImportDetails does not handle, gets
                    // Generic details.
                    var ligne = Ligne(ca, rdc);
                    details = (ligne != null ? ImportDetails(ca.IdType, ligne) : null) ?? new GenericControleActionRowDetailsData();
                }
                ControleActionDataService.Init(details, ca);
                // Counts DILICOM and MAJCOM links together: two movements and one article give 3.
                details.MouvementsAffectes = ca.ImportsDILICOM_ControleAction.Count + ca.ImportsMAJCOM_ControleAction.Count;
                return details;
            });
        }

        public ICollection<int> GetPossibleIdUtilisateurResponsables(List<int> idsControleAction)
        {
            return Run(rdc =>
            {
                // The action habilitation of each selected C/A's kind, without duplicates.
                var habilitations = rdc.Systeme_ControleAction.Where(ca => idsControleAction.Contains(ca.Id))
                    .Select(ca => ca.Systeme_TypeControleAction.HabilitationAction).Distinct().ToList();
                // One (user, habilitation) pair per user of a profile holding one of them;
                // Distinct drops pairs repeated when several profiles of a user hold the same
                // habilitation, and the tuples are built in memory after AsEnumerable.
                var utilisateurHabilitations = rdc.Systeme_ProfilHabilitation.Where(ph => habilitations.Contains(ph.IdHabilitation))
                    .SelectMany(ph => ph.Systeme_Profil.Systeme_UtilisateurProfil.Select(up => new { up.IdUtilisateur, ph.IdHabilitation }))
                    .Distinct().AsEnumerable().Select(uh => Tuple.Create(uh.IdUtilisateur, uh.IdHabilitation));
                // An empty id list gives no habilitation and so no pair, hence an empty result.
                return UtilisateursAyantToutes(utilisateurHabilitations, habilitations);
            });
        }

        public void SetUtilisateurResponsable(List<int> idsControleAction, int? idUtilisateurResponsable)
        {
            // Needs only the C/A management read role; a null responsible clears the assignment,
            // and ids with no C/A are ignored.
            CustomPrincipal.DemandRole(Habilitation.CA.Gestion.Lecture);
            Run(rdc =>
            {
                foreach (var ca in rdc.Systeme_ControleAction.Where(c => idsControleAction.Contains(c.Id)))
                {
                    ca.IdUtilisateurResponsable = idUtilisateurResponsable;
                }
                rdc.SubmitChanges("ControleAction.SetUtilisateurResponsable");
            });
        }

        /// <summary>
        /// Deletes the C/A with their one-to-one entity, file and package rows (no cascade in the base for them);
        /// the import rows go by cascade and the dialogue sheets are unlinked by the base.
        /// </summary>
        public void DeleteIds(List<int> idsControleAction)
        {
            CustomPrincipal.DemandRole(Habilitation.CA.Gestion.Lecture);
            Run(rdc =>
            {
                // The C/A are loaded into a list before their rows are queued for deletion; every
                // deletion goes in the single submit below.
                foreach (var ca in rdc.Systeme_ControleAction.Where(c => idsControleAction.Contains(c.Id)).ToList())
                {
                    DeleteIf(rdc, ca.Auteur_ControleAction);
                    DeleteIf(rdc, ca.Serie_ControleAction);
                    DeleteIf(rdc, ca.Oeuvre_ControleAction);
                    DeleteIf(rdc, ca.Matiere_ControleAction);
                    DeleteIf(rdc, ca.Enregistrement_ControleAction);
                    DeleteIf(rdc, ca.ImportsFichiers_ControleActionFichier);
                    DeleteIf(rdc, ca.ImportsFichiers_ControleActionValise);
                    rdc.Systeme_ControleAction.DeleteOnSubmit(ca);
                }
                rdc.SubmitChanges("ControleAction.DeleteIds");
            });
        }

        public void GetUtilisateurs(out ICollection<int> emetteurs, out ICollection<int> responsables)
        {
            // Both lists come from one Run over every C/A, not only those the caller may read:
            // distinct emitters, and distinct responsible users with nulls left out.
            var found = Run(rdc => Tuple.Create(
                rdc.Systeme_ControleAction.Select(ca => ca.IdEmetteur).Distinct().ToList(),
                rdc.Systeme_ControleAction.Where(ca => ca.IdUtilisateurResponsable != null).Select(ca => ca.IdUtilisateurResponsable.Value).Distinct().ToList()));
            emetteurs = found.Item1;
            responsables = found.Item2;
        }

        /// <summary>Every kind by label, with the profiles holding its read and its action habilitation.</summary>
        public ICollection<TypeControleActionData> GetTypesControleAction()
        {
            return Run(rdc =>
            {
                // All profile-habilitation rows are loaded once into a lookup; a habilitation that
                // no profile holds gives an empty list rather than an error.
                var profils = rdc.Systeme_ProfilHabilitation.ToLookup(ph => ph.IdHabilitation, ph => ph.IdProfil);
                // AsEnumerable moves the projection into memory, where the lookup can be used; the
                // kinds are already ordered by label in the query.
                return (ICollection<TypeControleActionData>)rdc.Systeme_TypeControleAction.OrderBy(t => t.Libelle).AsEnumerable()
                    .Select(t => new TypeControleActionData(t.Id, t.Libelle)
                    {
                        ProfilsLecture = profils[t.HabilitationLecture].ToList(),
                        ProfilsAction = profils[t.HabilitationAction].ToList()
                    }).ToList();
            });
        }

        /// <summary>Gives the kind's read and action habilitations to exactly the profiles checked (SYNOVEX kept unless AccesSysteme).</summary>
        public void UpdateTypeControleAction(TypeControleActionData typeControleAction)
        {
            CustomPrincipal.DemandRole(Habilitation.Ecriture);
            // The reference id is narrowed to short to match the kind's key.
            short id = (short)typeControleAction.EntiteReference.Id;
            // Whether the caller has AccesSysteme is read before Run and given to both SetProfils
            // calls.
            bool accesSysteme = CustomPrincipal.Current.IsInRole(Habilitation.AccesSysteme);
            Run(rdc =>
            {
                var type = rdc.Systeme_TypeControleAction.Single(t => t.Id == id);
                SetProfils(rdc, type.HabilitationLecture, typeControleAction.ProfilsLecture, accesSysteme);
                SetProfils(rdc, type.HabilitationAction, typeControleAction.ProfilsAction, accesSysteme);
                rdc.SubmitChanges("ControleAction.UpdateTypeControleAction");
            });
        }

        /// <summary>The C/A the search reads: the only readable ones are the kinds whose read habilitation the caller holds.</summary>
        public static IQueryable<Row> Filter(IQueryable<Row> rows, ControleActionQuery query, ICollection<string> roles)
        {
            // When the query names read habilitations, only those the caller also holds count,
            // else all the caller's roles: roles {R1, R2} with query {R2, R3} keep R2 only, and an
            // empty intersection matches no row.
            var habilitations = query.IdHabilitationLecture.Count > 0 ? query.IdHabilitationLecture.Intersect(roles).ToList() : roles.ToList();
            rows = rows.Where(r => habilitations.Contains(r.HabilitationLecture));
            // Each criterion below applies only when given; an empty list or a missing bound does
            // not filter.
            if (query.Id.Count > 0)
            {
                var ids = query.Id.ToList();
                rows = rows.Where(r => ids.Contains(r.Id));
            }
            if (query.IdType.Count > 0)
            {
                var types = query.IdType.ToList();
                rows = rows.Where(r => types.Contains(r.IdType));
            }
            if (query.Priorite.Count > 0)
            {
                var priorites = query.Priorite.ToList();
                rows = rows.Where(r => priorites.Contains(r.Priorite));
            }
            if (query.Bloquant.HasValue)
            {
                bool bloquant = query.Bloquant.Value;
                rows = rows.Where(r => r.Bloquant == bloquant);
            }
            if (query.IdEmetteur.Count > 0)
            {
                var emetteurs = query.IdEmetteur.ToList();
                rows = rows.Where(r => emetteurs.Contains(r.IdEmetteur));
            }
            if (query.IdUtilisateurResponsable.Count > 0)
            {
                // NoUser (0) stands for "Sans affectation".
                bool sansAffectation = query.IdUtilisateurResponsable.Contains(ControleActionQuery.NoUser);
                // Ids are made nullable so Contains compares with the nullable column; query {0,
                // 12} keeps unassigned C/A and those of user 12.
                var responsables = query.IdUtilisateurResponsable.Select(id => (int?)id).ToList();
                rows = rows.Where(r => r.IdUtilisateurResponsable == null ? sansAffectation : responsables.Contains(r.IdUtilisateurResponsable));
            }
            if (query.IdPoleSaisie.Count > 0)
            {
                var poles = query.IdPoleSaisie.Select(id => (short?)id).ToList();
                // A C/A with no pole never matches a pole filter, since null is not in the list.
                rows = rows.Where(r => poles.Contains(r.IdPoleSaisie));
            }
            if (query.DateCreation.Min.HasValue)
            {
                var min = query.DateCreation.Min.Value;
                // Both date bounds are inclusive.
                rows = rows.Where(r => r.DateCreation >= min);
            }
            if (query.DateCreation.Max.HasValue)
            {
                var max = query.DateCreation.Max.Value;
                rows = rows.Where(r => r.DateCreation <= max);
            }
            if (query.DateResolution.Min.HasValue)
            {
                var min = query.DateResolution.Min.Value;
                // A C/A without a resolution date fails either bound, so a resolution range keeps
                // only resolved C/A.
                rows = rows.Where(r => r.DateResolution >= min);
            }
            if (query.DateResolution.Max.HasValue)
            {
                var max = query.DateResolution.Max.Value;
                rows = rows.Where(r => r.DateResolution <= max);
            }
            return rows;
        }

        /// <summary>Sorted by each sort asked in turn, then by id so that pages don't overlap.</summary>
        public static IQueryable<Row> Sort(IQueryable<Row> rows, IEnumerable<SortParam<ControleActionOrderBy>> sort)
        {
            // then is false until the first key is applied, so the first sort uses OrderBy and
            // later ones ThenBy.
            bool then = false;
            foreach (var s in sort ?? Enumerable.Empty<SortParam<ControleActionOrderBy>>())
            {
                switch (s.Sort)
                {
                    case ControleActionOrderBy.Id: rows = OrderBy(rows, r => r.Id, s.Descending, then); break;
                    case ControleActionOrderBy.Emetteur: rows = OrderBy(rows, r => r.Emetteur, s.Descending, then); break;
                    case ControleActionOrderBy.Type: rows = OrderBy(rows, r => r.Type, s.Descending, then); break;
                    case ControleActionOrderBy.DateCreation: rows = OrderBy(rows, r => r.DateCreation, s.Descending, then); break;
                    case ControleActionOrderBy.DateResolution: rows = OrderBy(rows, r => r.DateResolution, s.Descending, then); break;
                    case ControleActionOrderBy.UtilisateurResponsable: rows = OrderBy(rows, r => r.Responsable, s.Descending, then); break;
                    case ControleActionOrderBy.Priorite: rows = OrderBy(rows, r => r.Priorite, s.Descending, then); break;
                    case ControleActionOrderBy.Bloquant: rows = OrderBy(rows, r => r.Bloquant, s.Descending, then); break;
                    case ControleActionOrderBy.PoleSaisie: rows = OrderBy(rows, r => r.PoleSaisie, s.Descending, then); break;
                }
                then = true;
            }
            // Id ascending always comes last; with no sort asked it is the only ordering.
            return OrderBy(rows, r => r.Id, false, then);
        }

        /// <summary>Breakdown by count (largest first) or by label.</summary>
        public static IList<CountedId<T>> OrderVentilation<T>(IEnumerable<CountedId<T>> counts, VentilateOrderBy orderBy, Func<T, string> label)
        {
            // Labels A:3, B:5, C:3 by count give B, A, C (ties by label in the current culture);
            // by label they give A, B, C.
            return (orderBy == VentilateOrderBy.Count
                ? counts.OrderByDescending(c => c.Count).ThenBy(c => label(c.Id), StringComparer.CurrentCulture)
                : counts.OrderBy(c => label(c.Id), StringComparer.CurrentCulture)).ToList();
        }

        /// <summary>The users holding every one of the habilitations, from (user, habilitation) pairs.</summary>
        public static ICollection<int> UtilisateursAyantToutes(IEnumerable<Tuple<int, string>> utilisateurHabilitations, ICollection<string> habilitations)
        {
            // Groups pairs by user and keeps a user only if each habilitation appears in the
            // group: with {H1, H2}, user 5 holding H1 and H2 is kept and user 7 holding H1 only is
            // dropped. With no habilitation every user in the pairs is kept.
            return utilisateurHabilitations.GroupBy(uh => uh.Item1)
                .Where(g => habilitations.All(h => g.Any(uh => uh.Item2 == h)))
                .Select(g => g.Key).ToList();
        }

        private static IQueryable<Row> Rows(RefonteDataContext rdc)
        {
            // Stays a database query: names of the kind, emitter, responsible and pole are taken
            // through associations in the projection, and a missing responsible or pole gives
            // null.
            return rdc.Systeme_ControleAction.Select(ca => new Row
            {
                Id = ca.Id,
                Libelle = ca.Libelle,
                IdType = ca.IdType,
                Type = ca.Systeme_TypeControleAction.Libelle,
                Priorite = ca.Systeme_TypeControleAction.Priorite,
                Bloquant = ca.Systeme_TypeControleAction.Bloquant,
                HabilitationLecture = ca.Systeme_TypeControleAction.HabilitationLecture,
                IdEmetteur = ca.IdEmetteur,
                Emetteur = ca.Systeme_Utilisateur.UserName,
                DateCreation = ca.DateCreation,
                DateResolution = ca.DateResolution,
                IdUtilisateurResponsable = ca.IdUtilisateurResponsable,
                Responsable = ca.IdUtilisateurResponsableSysteme_Utilisateur.UserName,
                IdPoleSaisie = ca.Enregistrement_ControleAction.Enregistrement_Enregistrement.Lot_Lot.IdPoleSaisie,
                PoleSaisie = ca.Enregistrement_ControleAction.Enregistrement_Enregistrement.Lot_Lot.IdPoleSaisieSysteme_Pole.Libelle
            });
        }

        private static ResultList<ControleActionListData> Page(IQueryable<Row> rows, SortParam<ControleActionOrderBy>[] sort, int from, int count)
        {
            // Sorting, Skip and Take run in the database; only the page's rows are then turned
            // into list data in memory. From 40 with count 20 over 53 rows gives 13 items.
            var list = Sort(rows, sort).Skip(from).Take(count).AsEnumerable().Select(r => new ControleActionListData(r.Id, r.Libelle)
            {
                IdType = r.IdType,
                Priorite = r.Priorite,
                IdEmetteur = r.IdEmetteur,
                DateCreation = r.DateCreation,
                DateResolution = r.DateResolution,
                IdUtilisateurResponsable = r.IdUtilisateurResponsable,
                IdPoleSaisie = r.IdPoleSaisie
            }).ToList();
            // TotalCount is a separate count of the filtered rows, independent of paging.
            return new ResultList<ControleActionListData>(list) { From = from, TotalCount = rows.Count() };
        }

        private static IEnumerable<CountedId<TKey>> Count<TKey>(IQueryable<Row> rows, Expression<Func<Row, TKey>> key)
        {
            // Grouping and counting run in the database; the CountedId values are built in memory
            // after AsEnumerable.
            return rows.GroupBy(key).Select(g => new { g.Key, Count = g.Count() }).AsEnumerable().Select(g => CountedId.New(g.Key, g.Count));
        }

        private static IQueryable<Row> OrderBy<TKey>(IQueryable<Row> rows, Expression<Func<Row, TKey>> key, bool descending, bool then)
        {
            // then may be true only once rows has been ordered, since it is cast to
            // IOrderedQueryable to chain ThenBy.
            if (then)
            {
                var ordered = (IOrderedQueryable<Row>)rows;
                return descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key);
            }
            return descending ? rows.OrderByDescending(key) : rows.OrderBy(key);
        }

        /// <summary>The details class the supplier-import kind names (Constants.Systeme.TypeControleAction), filled from its row; null for another kind.</summary>
        public static ControleActionRowDetailsData ImportDetails(short idType, ImportLigne l)
        {
            // Each case invokes only the ImportLigne functions its class shows, so the other
            // lookups never query; ChangementExclusivite reads nothing, and
            // TransitionVersAParaitre comes from TypeControleAction rather than the DILICOM group.
            switch (idType)
            {
                case ImportDILICOM.EanGencodAmbigus: return new EanGencodAmbigusRowDetailsData { Enregistrements = l.Enregistrements() };
                case ImportDILICOM.SuspicionAbandonProjet: return new SuspicionAbandonProjetRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case ImportDILICOM.Suppression: return new SuppressionRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case ImportDILICOM.EAN13NouvelleEditionAbsent: return new EAN13NouvelleEditionAbsentRowDetailsData { Original = l.Original() };
                case ImportDILICOM.ChangementDeTitre: return new ChangementDeTitreRowDetailsData { Original = l.Original() };
                case ImportDILICOM.DistributeurAbsent: return new DistributeurAbsentRowDetailsData { Original = l.Original() };
                case ImportDILICOM.DistributeurAmbigu: return new DistributeurAmbiguRowDetailsData { Original = l.Original(), Distributeurs = l.Distributeurs() };
                case ImportDILICOM.NeSeraPlusDistribue: return new NeSeraPlusDistribueRowDetailsData { Original = l.Original() };
                case ImportDILICOM.ChangementDeDistributeur:
                    return new ChangementDeDistributeurRowDetailsData { Original = l.Original(), AncienDistributeur = l.DistributeurEnregistrement(), NouveauDistributeur = l.Distributeur() };
                case ImportDILICOM.PrixDeCessionLibraires: return new PrixDeCessionLibrairesRowDetailsData { Original = l.Original() };
                case ImportDILICOM.ChangementExclusivite: return new ChangementExclusiviteRowDetailsData();
                case ImportDILICOM.TransitionDeAParaitre: return new TransitionDeAParaitreRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case ImportDILICOM.NeSeraPlusDistribueDeAP: return new NeSeraPlusDistribueDeAPRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case ImportDILICOM.PrixAbsentSurDisponible: return new PrixAbsentSurDisponibleRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case ImportDILICOM.ParuEnAbandonDeProjet: return new ParuEnAbandonDeProjetRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case ImportDILICOM.ImpressionDemande: return new ImpressionDemandeRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case ImportDILICOM.RejetDateParutionSurAP: return new RejetDateParutionSurAPDetailsData { Original = l.Original(), DateParution = l.DateParution };
                case ImportDILICOM.MouvementApresAbandonProjet: return new MouvementApresAbandonProjetRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                case TypeControleAction.TransitionVersAParaitre: return new TransitionVersAParaitreRowDetailsData { Original = l.Original(), Disponibilite = l.Disponibilite };
                default: return null;
            }
        }

        /// <summary>
        /// The C/A's first DILICOM movement (its price row's availability code as the record's availability), else its
        /// first MAJCOM article, as ImportDetails reads it; null when it has none.
        /// </summary>
        public static ImportLigne Ligne(Systeme_ControleAction ca, RefonteDataContext rdc)
        {
            // Only the first linked movement and the first linked article are looked at.
            var mouvement = ca.ImportsDILICOM_ControleAction.Select(x => x.ImportsDILICOM_MouvementArticle).FirstOrDefault();
            var article = ca.ImportsMAJCOM_ControleAction.Select(x => x.ImportsMAJCOM_Article).FirstOrDefault();
            if (mouvement == null && article == null)
                return null;
            // When both exist the DILICOM movement supplies the EAN row and code, and the article
            // is used only for a C/A without a movement.
            var ean = mouvement != null ? mouvement.Enregistrement_EAN : article.Enregistrement_EAN;
            string code = mouvement != null ? mouvement.EAN13 : article.EAN;
            // No movement, or no price row, leaves the availability null on the DILICOM path.
            var tarif = mouvement?.ImportsDILICOM_Tarif.FirstOrDefault();
            // The helpers capture rdc, so the ImportLigne functions must be invoked inside the
            // same Run, as GetControleActionDetails does.
            Func<int, EnregistrementSummaryData> enregistrement = id => DataServices.EnregistrementDataService.GetEnregistrementSummaryData(id, rdc);
            Func<int?, DepartementCommercialData> departement = id => id.HasValue ? DataServices.ActeurJuridiqueDataService.GetDepartementCommercialData(id.Value, rdc) : null;
            // Original is null without an EAN row; Enregistrements gathers the distinct records
            // with the same EAN code, dropping summaries that come back null; Distributeurs is
            // empty for a MAJCOM article, else the departments whose CnufDistributeur equals the
            // movement's distributor gencod; DistributeurEnregistrement takes the first non-null
            // distributor of the record's market in IdPaysMarche, and a null id gives a null
            // department.
            return new ImportLigne
            {
                Original = () => ean != null ? enregistrement(ean.IdEnregistrement) : null,
                Disponibilite = mouvement != null ? (tarif != null ? (byte?)CodeDisponibilite.MapDisponibilite(tarif.Disponibilite) : null) : article.IdDisponibilite,
                DateParution = mouvement != null ? mouvement.ImportsDILICOM_Article?.DateParution : article.DateParut,
                Enregistrements = () => rdc.Enregistrement_EAN.Where(e => e.EAN == code).Select(e => e.IdEnregistrement).Distinct().ToList()
                    .Select(enregistrement).Where(e => e != null).ToList(),
                Distributeurs = () => mouvement == null ? new List<DepartementCommercialData>()
                    : rdc.Societe_DepartementCommercial.Where(d => d.CnufDistributeur == mouvement.GencodDistributeur).Select(d => (int?)d.IdActeurJuridique).ToList()
                        .Select(departement).Where(d => d != null).ToList(),
                Distributeur = () => departement(mouvement?.IdDistributeur),
                DistributeurEnregistrement = () => departement(ean?.Enregistrement_Marche.Where(m => m.IdPays == EnregistrementDataService.IdPaysMarche)
                    .SelectMany(m => m.Enregistrement_Distribution).Select(d => d.IdDistributeur).FirstOrDefault(id => id != null))
            };
        }

        private static EntiteControleActionRowDetailsData Entite(byte idTypeEntite, int id, XElement contexte)
        {
            // The entity kind and id form the reference; the C/A row's context XML is passed along
            // as is.
            return new EntiteControleActionRowDetailsData { EntiteReference = new EntiteReference(idTypeEntite, id), Contexte = contexte };
        }

        private static void DeleteIf<T>(RefonteDataContext rdc, T row) where T : class
        {
            // A missing one-to-one row is skipped; GetTable<T> finds the table from the row's
            // type.
            if (row != null)
            {
                rdc.GetTable<T>().DeleteOnSubmit(row);
            }
        }

        private static void SetProfils(RefonteDataContext rdc, string idHabilitation, IEnumerable<string> profils, bool accesSysteme)
        {
            // Loads the profiles currently holding the habilitation; ProfilsToSave works out the
            // set to keep from the checked ones, the current ones and AccesSysteme, and
            // UpdateDbSet aligns the rows with it by IdProfil, creating missing rows with the
            // factory.
            var current = rdc.Systeme_ProfilHabilitation.Where(ph => ph.IdHabilitation == idHabilitation).ToList();
            rdc.UpdateDbSet(current, UtilisateurService.ProfilsToSave(profils, current.Select(ph => ph.IdProfil).ToList(), accesSysteme), ph => ph.IdProfil,
                idProfil => new Systeme_ProfilHabilitation { IdProfil = idProfil, IdHabilitation = idHabilitation });
        }
    }
}
