/*
 * Answers company searches and reads for legal entities, commercial and editorial departments,
 * brands and contacts, with each public method doing its work inside Run on one data context. A
 * search first builds lightweight Row records in FindRows, with one query for each entity type
 * whose filters the query allows. Sort then orders those rows, and Page loads full list data only
 * for the requested window. SearchAndVentilate adds facet counts over the same rows after
 * SetCommercialisation has filled each row's diffusers and distributors from the marketing links.
 * Libelles and the label helpers fill display labels in place: contacts from the contact table,
 * other entities through the entity data service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Companies (legal entities, departments, brands, contacts): search, data, labels, hierarchy, contacts, marketing.</summary>
    public class SocieteService : ServiceBase, ISocieteService
    {
        public ResultList<SocieteListData> Search(SocieteQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count)
        {
            // FindRows, Sort and Page share the one data context that Run provides, so rows are
            // found, labelled for sorting and turned into list data in the same call. The total
            // count covers every matching row, not only the page.
            return Run(rdc => Page(Sort(FindRows(query, rdc), sort, rdc), from, count, rdc));
        }

        public VentilatedResultList<SocieteListData, SocieteVentilator> SearchAndVentilate(SocieteQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc =>
            {
                var rows = FindRows(query, rdc);
                // When the query picks diffusers or distributors, FindRows has already filled
                // these rows, and this call skips them because their Diffuseurs is already set.
                SetCommercialisation(rows, rdc);
                // Each facet counts over every matching row, not just the page. The follower facet
                // skips rows with no follower and, like the others, orders by count descending or
                // by id. Example: followers 4, 4 and 9 give 4:2 then 9:1 when ordered by count.
                var ventilator = new SocieteVentilator(rows.Count)
                {
                    IdTypeEntite = AuteurService.Ventilate(rows, r => (byte?)r.IdTypeEntite, orderBy),
                    IdCategorieJuridique = AuteurService.Ventilate(rows, r => r.IdCategorieJuridique, orderBy),
                    IdEtat = AuteurService.Ventilate(rows, r => r.IdEtat, orderBy),
                    IdStatut = AuteurService.Ventilate(rows, r => r.IdStatut, orderBy),
                    IdSuiviPar = rows.Where(r => r.IdSuiviPar.HasValue).GroupBy(r => r.IdSuiviPar.Value)
                        .Select(g => CountedId.New(new EntiteReference(TypeEntite.IdUtilisateur, g.Key), g.Count()))
                        .OrderBy(c => orderBy == VentilateOrderBy.Count ? -c.Count : c.Id.Id).ToList(),
                    IdDiffuseur = Ventilate(rows, r => r.Diffuseurs, orderBy),
                    IdDistributeur = Ventilate(rows, r => r.Distributeurs, orderBy),
                };
                // Rows are sorted and paged after the counts are taken, so the counts do not
                // depend on from or count.
                return new VentilatedResultList<SocieteListData, SocieteVentilator> { ResultList = Page(Sort(rows, sort, rdc), from, count, rdc), Ventilator = ventilator };
            });
        }

        public SocieteListData GetListData(EntiteReference entiteReference)
        {
            return Run(rdc => DataServices.GetSocieteListData(entiteReference, rdc));
        }

        public CommonData GetSocieteData(EntiteReference entiteReference)
        {
            return Run(rdc => DataServices.GetSocieteData(entiteReference, rdc));
        }

        public IList<string> GetLibelles(ICollection<EntiteReference> entiteReferences)
        {
            // Wraps each reference in a label holder, fills the labels in place through Libelles
            // and returns them in the input order; an empty collection gives an empty list.
            return Run(rdc => (IList<string>)Libelles(entiteReferences.Select(er => new EntiteReferenceLibelle(er)).ToList(), rdc).Select(erl => erl.Libelle).ToList());
        }

        /// <summary>The label of each distributor (commercial department, as Enregistrement.Distribution.IdDistributeur names it), by its id.</summary>
        public Dictionary<int, EntiteReferenceLibelleFormeClassement> GetEntiteCommercialeEntiteReferenceLibelleDict(List<int> idsEntiteCommerciale)
        {
            return Run(rdc =>
            {
                // Distinct comes first because ToDictionary throws on a repeated id; each id
                // becomes a commercial-department reference.
                var libelles = idsEntiteCommerciale.Distinct().ToDictionary(id => id, id => new EntiteReferenceLibelle(EntiteReference.NewForDepartementCommercial(id)));
                var formesClassement = DataServices.EntiteDataService.SetLibelles(libelles.Values, rdc);
                // SetLibelles fills each holder's Libelle and returns, keyed by holder, the
                // ordering form that is paired with the label here.
                return libelles.ToDictionary(kv => kv.Key, kv => new EntiteReferenceLibelleFormeClassement(kv.Value.EntiteReference, kv.Value.Libelle, formesClassement[kv.Value]));
            });
        }

        public SocieteConstellation GetSocieteConstellation(EntiteReference entiteReference, bool onlyHierarchique, bool includeMarques)
        {
            return Run(rdc => SocieteDataService.GetSocieteConstellation(entiteReference, onlyHierarchique, includeMarques, rdc));
        }

        public MoyenDeLiaisonData GetMoyenDeLiaisonData(EntiteReference entiteReference)
        {
            return Run(rdc => DataServices.MoyenDeLiaisonDataService.GetMoyenDeLiaisonData(entiteReference, rdc));
        }

        public LienContactData GetLienContactData(EntiteReference entiteReference)
        {
            return Run(rdc => DataServices.ContactDataService.GetLienContactData(entiteReference, rdc));
        }

        public CommercialisationParData GetCommercialisationParData(EntiteReference entiteReference)
        {
            return Run(rdc => DataServices.CommercialisationDataService.GetCommercialisationParData(entiteReference, rdc));
        }

        public FondsActeurJuridiqueData GetFondsData(int idActeurJuridique)
        {
            return Run(rdc => FondsDataFactory.GetFondsData(idActeurJuridique, rdc));
        }

        /// <summary>The brand buy-outs where the legal entity sold or bought, oldest first.</summary>
        public List<RachatMarqueData> GetRachatMarqueDataListForActeurJuridique(int idActeurJuridique)
        {
            // Matches either side of the buy-out. The ordering by Date is done in the query, and
            // AsEnumerable moves the conversion to RachatMarqueData into memory after the rows are
            // read.
            return Run(rdc => rdc.Societe_RachatMarque
                .Where(rm => rm.IdActeurJuridiqueSrc == idActeurJuridique || rm.IdActeurJuridiqueDst == idActeurJuridique)
                .OrderBy(rm => rm.Date).AsEnumerable().Select(rm => rm.NewRachatMarqueData()).ToList());
        }

        public IList<KeyValuePair<EntiteReferenceLibelle, IList<LienWithContactable>>> GetSimilarContacts(string prenom, string nom, ICollection<int> idsContactLies)
        {
            // Null names become empty and both are trimmed before the query. An empty first name
            // then matches any first name, while the last name must be equal even when it is
            // empty.
            prenom = (prenom ?? "").Trim();
            nom = (nom ?? "").Trim();
            return Run(rdc =>
            {
                var contacts = rdc.Contact_Contact.Where(c => c.Nom == nom && (prenom == "" || c.Prenom == prenom)).ToList();
                // Each match is paired with its label and with its links to contactable entities,
                // both read through the same context.
                return (IList<KeyValuePair<EntiteReferenceLibelle, IList<LienWithContactable>>>)contacts
                    .Select(c => new KeyValuePair<EntiteReferenceLibelle, IList<LienWithContactable>>(
                        DataServices.ContactDataService.NewEntiteReferenceLibelle(c),
                        ContactDomainService.LiensWithContactable(c, rdc)))
                    .ToList();
            });
        }

        /// <summary>Fills the labels of company entities and contacts; returns the same list.</summary>
        internal static IList<EntiteReferenceLibelle> Libelles(IList<EntiteReferenceLibelle> entites, RefonteDataContext rdc)
        {
            // Contacts are labelled here from the contact table; every other type goes to
            // SetLibelles below.
            var contacts = entites.Where(e => e.EntiteReference.IdTypeEntite == TypeEntite.IdContact).ToList();
            if (contacts.Count > 0)
            {
                // One query reads every named contact, with the ids deduplicated first.
                var ids = contacts.Select(c => c.EntiteReference.Id).Distinct().ToList();
                var dbContacts = rdc.Contact_Contact.Where(c => ids.Contains(c.Id)).ToDictionary(c => c.Id);
                foreach (var contact in contacts)
                {
                    // A contact id missing from the table still gets a label, its number from
                    // NoCalipse between « and », so no contact label stays unset.
                    contact.Libelle = dbContacts.TryGetValue(contact.EntiteReference.Id, out var dbContact)
                        ? DataServices.ContactDataService.NewEntiteReferenceLibelle(dbContact).Libelle
                        : "«" + Constants.Contact.Contact.NoCalipse(contact.EntiteReference.Id) + "»";
                }
            }
            // Non-contact entities are labelled in place; the value returned by SetLibelles is not
            // used.
            DataServices.EntiteDataService.SetLibelles(entites.Where(e => e.EntiteReference.IdTypeEntite != TypeEntite.IdContact), rdc);
            return entites;
        }

        #region Search

        /// <summary>One matching company entity with the values the facets and sorts read.</summary>
        public class Row
        {
            public byte IdTypeEntite;
            /// <summary>
            /// For commercial departments, FindRows stores the legal entity's id here.
            /// </summary>
            public int Id;
            /// <summary>
            /// Filled by FindRows: departments copy all three from their legal entity, brands copy
            /// only the category from it, and contacts leave all three null.
            /// </summary>
            public byte? IdCategorieJuridique, IdEtat, IdStatut;
            /// <summary>
            /// Set only for brands.
            /// </summary>
            public int? IdSuiviPar;
            /// <summary>The marketing holder of the entity, and that of its legal entity whose links it inherits.</summary>
            public int? IdCommercialisable, IdCommercialisableHerite;
            /// <summary>The commercial departments that diffuse and distribute it (SetCommercialisation).</summary>
            public List<EntiteReference> Diffuseurs, Distributeurs;
        }

        /// <summary>One marketing link of a holder: its hierarchy row, its type (diffusion, distribution or both) and its commercial department.</summary>
        public class LienC15n
        {
            /// <summary>
            /// IdDepartementCommercial is read from the link's IdActeurJuridique.
            /// </summary>
            public int IdLienHierarchie, IdCommercialisable, IdDepartementCommercial;
            /// <summary>
            /// Compared with the diffusion, distribution and combined type constants.
            /// </summary>
            public byte IdType;
        }

        /// <summary>Reads the marketing links of the rows' holders and the inherited links they leave, then sets the rows' diffusers and distributors.</summary>
        internal static void SetCommercialisation(List<Row> rows, RefonteDataContext rdc)
        {
            // Only rows not yet filled are handled, so a second call reads nothing for them. The
            // local rows is rebound, while the caller's list keeps all its rows.
            rows = rows.Where(r => r.Diffuseurs == null).ToList();
            // Both own and inherited holders are read, each once.
            var ids = rows.SelectMany(r => new[] { r.IdCommercialisable, r.IdCommercialisableHerite }).Where(id => id.HasValue).Select(id => id.Value).Distinct().ToList();
            var liens = new List<LienC15n>();
            // Pairs of hierarchy link and holder that a holder leaves out of inheritance, taken
            // from heritage rows whose Inclure is false.
            var exclus = new HashSet<Tuple<int, int>>();
            // Ids go to the database in chunks from MatiereService.Chunks; the links and
            // exclusions of every chunk are gathered before any row is set.
            foreach (var chunk in MatiereService.Chunks(ids))
            {
                liens.AddRange(rdc.Commercialisation_LienHierarchie.Where(h => chunk.Contains(h.IdCommercialisable)).Select(h => new LienC15n
                    { IdLienHierarchie = h.Id, IdCommercialisable = h.IdCommercialisable, IdType = h.Commercialisation_Lien.IdType, IdDepartementCommercial = h.Commercialisation_Lien.IdActeurJuridique }));
                exclus.UnionWith(rdc.Commercialisation_LienHierarchieHeritage.Where(x => !x.Inclure && chunk.Contains(x.IdCommercialisable))
                    .Select(x => new { x.IdLienHierarchie, x.IdCommercialisable }).AsEnumerable().Select(x => Tuple.Create(x.IdLienHierarchie, x.IdCommercialisable)));
            }
            SetCommercialisation(rows, liens, exclus);
        }

        /// <summary>
        /// Each row's diffusers and distributors: the commercial departments of its own holder's links and of the links of its
        /// legal entity's holder that it does not leave (exclus: hierarchy link, holder that leaves it), by link type.
        /// </summary>
        public static void SetCommercialisation(IEnumerable<Row> rows, IEnumerable<LienC15n> liens, ICollection<Tuple<int, int>> exclus)
        {
            // A lookup gives an empty sequence for a holder with no links, so such rows get empty
            // lists rather than null.
            var parCommercialisable = liens.ToLookup(l => l.IdCommercialisable);
            foreach (var r in rows)
            {
                var own = r.IdCommercialisable.HasValue ? parCommercialisable[r.IdCommercialisable.Value] : new LienC15n[0];
                var herites = r.IdCommercialisableHerite.HasValue ? parCommercialisable[r.IdCommercialisableHerite.Value] : new LienC15n[0];
                // An inherited link drops out when the pair of its hierarchy link and the row's
                // own holder is in exclus; a row without a holder of its own checks against holder
                // 0. Example: own holder 5 with a diffusion link to department 10, and inherited
                // holder 7 with distribution hierarchy link 3 to department 11 and (3, 5)
                // excluded, give diffusers [10] and distributors [].
                var all = own.Concat(herites.Where(l => !exclus.Contains(Tuple.Create(l.IdLienHierarchie, r.IdCommercialisable ?? 0)))).ToList();
                // A combined diffusion-distribution link puts its department in both lists.
                r.Diffuseurs = all.Where(l => l.IdType == Constants.Commercialisation.Type.IdDiffusion || l.IdType == Constants.Commercialisation.Type.IdDiffusionDistribution)
                    .Select(l => EntiteReference.NewForDepartementCommercial(l.IdDepartementCommercial)).Distinct().ToList();
                r.Distributeurs = all.Where(l => l.IdType == Constants.Commercialisation.Type.IdDistribution || l.IdType == Constants.Commercialisation.Type.IdDiffusionDistribution)
                    .Select(l => EntiteReference.NewForDepartementCommercial(l.IdDepartementCommercial)).Distinct().ToList();
            }
        }

        /// <summary>The rows diffused and distributed by the ones chosen in the facets (an empty choice keeps all).</summary>
        public static List<Row> Ventiles(List<Row> rows, ICollection<EntiteReference> diffuseurs, ICollection<EntiteReference> distributeurs)
        {
            // Needs SetCommercialisation first, since it reads Diffuseurs and Distributeurs. A row
            // passes when any of its diffusers is chosen and any of its distributors is, and each
            // test is skipped when that choice is empty.
            return rows.Where(r => (diffuseurs.Count == 0 || r.Diffuseurs.Any(diffuseurs.Contains)) && (distributeurs.Count == 0 || r.Distributeurs.Any(distributeurs.Contains))).ToList();
        }

        /// <summary>Counts the rows by each value they hold, as the facets of one value do.</summary>
        public static ICollection<CountedId<EntiteReference>> Ventilate(IEnumerable<Row> rows, Func<Row, IEnumerable<EntiteReference>> key, VentilateOrderBy orderBy)
        {
            // A row with several departments counts once per department, so totals can exceed the
            // row count. Example: diffusers [A, B] and [A] give A:2 and B:1. Ordering by count
            // negates it to put A first; otherwise ordering is by the numeric id.
            return rows.SelectMany(key).GroupBy(er => er).Select(g => CountedId.New(g.Key, g.Count()))
                .OrderBy(c => orderBy == VentilateOrderBy.Count ? -c.Count : c.Id.Id).ToList();
        }

        /// <summary>
        /// The entity types a company search may return; FindRows intersects the requested types
        /// with them.
        /// </summary>
        private static readonly byte[] s_TypesSociete =
            { TypeEntite.IdActeurJuridique, TypeEntite.IdDepartementCommercial, TypeEntite.IdDepartementEditorial, TypeEntite.IdMarque, TypeEntite.IdContact };

        /// <summary>Like pattern of a typed text (null when empty): the text anywhere, wildcards typed taken as they are.</summary>
        public static string LikePattern(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            // Escapes [ first, so the brackets added for % and _ are not escaped again. Those
            // characters then match literally, and * becomes the any-text wildcard. Example: "
            // a_b*c " gives %a[_]b%c%.
            return "%" + text.Trim().Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]").Replace('*', '%') + "%";
        }

        private static List<Row> FindRows(SocieteQuery query, RefonteDataContext rdc)
        {
            // No requested type means all five company types; requested types outside the list are
            // dropped.
            var types = query.IdTypeEntite.Count > 0 ? query.IdTypeEntite.Intersect(s_TypesSociete).ToList() : s_TypesSociete.ToList();
            EntiteReference noCalipse = null;
            if (!string.IsNullOrWhiteSpace(query.NoCalipse))
            {
                // An unparsable number returns no rows at all; a valid one narrows the types to
                // its own.
                if (!EntiteReference.TryParse(query.NoCalipse.Trim(), out noCalipse)) return new List<Row>();
                types = types.Where(t => t == noCalipse.IdTypeEntite).ToList();
            }
            int? idNoCalipse = noCalipse == null ? (int?)null : noCalipse.Id;
            // The label text wins over the quick-search text, which is used only when the label is
            // empty.
            var libelle = LikePattern(query.Libelle) ?? LikePattern(query.Rapide);
            // Limiting to both active and past appellations, or to neither, applies no limit.
            bool actives = query.LimiterAppellationsActives && !query.LimiterAppellationsPassees;
            bool passees = query.LimiterAppellationsPassees && !query.LimiterAppellationsActives;
            var categories = query.IdCategorieJuridique.ToList();
            var formes = query.IdFormeJuridique.Select(f => (short?)f).ToList();
            var nationalites = query.IdNationalite.ToList();
            var etats = query.Gestion.EtatCollection.Select(e => (byte)e).ToList();
            var statuts = query.Gestion.StatutCollection.Select(s => (byte)s).ToList();
            var suiviPar = query.IdUtilisateurSuiviPar.ToList();
            var activitesDc = (query.IdActiviteCommerciale ?? new HashSet<short>()).ToList();
            var identifiant = LikePattern(query.IdentifiantNational);
            var segment = LikePattern(query.SegmentIsbn);
            // Legal-entity criteria: the department and brand branches apply them through their
            // legal entity, and they keep contacts out.
            bool ajCriteria = categories.Count > 0 || formes.Count > 0 || nationalites.Count > 0;
            // Entities named in the responses for the external id, grouped by type. A type with
            // none gives an empty id list, so that branch matches nothing.
            var velralor = string.IsNullOrWhiteSpace(query.IdExterneVelralor) ? null : EntitesVelralor(query.IdExterneVelralor.Trim(), rdc).ToLookup(er => er.IdTypeEntite, er => er.Id);
            var rows = new List<Row>();

            // Each branch runs only when the query has no criterion its entity type cannot meet; a
            // follower or segment criterion, for example, leaves only brands. Branch results are
            // appended, with one query for each type.
            if (types.Contains(TypeEntite.IdActeurJuridique) && suiviPar.Count == 0 && activitesDc.Count == 0 && segment == null && query.AnnonceurLH == null && string.IsNullOrWhiteSpace(query.CNUF) && string.IsNullOrWhiteSpace(query.CnufEditeur))
            {
                var q = FilterActeurJuridique(rdc.Societe_ActeurJuridique, categories, formes, nationalites, identifiant, query);
                if (idNoCalipse.HasValue) q = q.Where(aj => aj.Id == idNoCalipse.Value);
                if (velralor != null) { var ids = velralor[TypeEntite.IdActeurJuridique].ToList(); q = q.Where(aj => ids.Contains(aj.Id)); }
                // An appellation matches through its sort form or one of its long labels; an empty
                // DateFin counts as current.
                if (libelle != null) q = q.Where(aj => aj.Societe_AppellationActeurJuridique.Any(ap => (!actives || ap.DateFin == "") && (!passees || ap.DateFin != "") && (System.Data.Linq.SqlClient.SqlMethods.Like(ap.FormeClassement, libelle) || ap.Societe_LibelleActeurJuridique.Any(l => System.Data.Linq.SqlClient.SqlMethods.Like(l.FormeLongue, libelle)))));
                if (etats.Count > 0) q = q.Where(aj => etats.Contains(aj.IdEtat));
                if (statuts.Count > 0) q = q.Where(aj => statuts.Contains(aj.IdStatut));
                if (query.RecenseWelnolia.HasValue) q = q.Where(aj => aj.RecenseWelnoliaCalculated == query.RecenseWelnolia.Value);
                if (query.PerimetreWelnolia.HasValue) q = q.Where(aj => aj.PerimetreWelnolia == query.PerimetreWelnolia.Value);
                // Legal entities carry their own marketing holder and no inherited one.
                rows.AddRange(q.Select(aj => new Row { IdTypeEntite = TypeEntite.IdActeurJuridique, Id = aj.Id, IdCategorieJuridique = aj.IdCategorieJuridique, IdEtat = aj.IdEtat, IdStatut = aj.IdStatut, IdCommercialisable = aj.IdCommercialisable }));
            }
            if (types.Contains(TypeEntite.IdDepartementCommercial) && suiviPar.Count == 0 && segment == null && query.AnnonceurLH == null && string.IsNullOrWhiteSpace(query.CnufEditeur) && query.PerimetreWelnolia == null && query.RecenseWelnolia == null)
            {
                var q = rdc.Societe_DepartementCommercial.AsQueryable();
                // The legal-entity filter is composed into this query on the department's legal
                // entity rather than read first.
                if (ajCriteria || identifiant != null)
                {
                    var ajs = FilterActeurJuridique(rdc.Societe_ActeurJuridique, categories, formes, nationalites, identifiant, query).Select(aj => aj.Id);
                    q = q.Where(dc => ajs.Contains(dc.IdActeurJuridique));
                }
                // A commercial department's number is its legal entity's id.
                if (idNoCalipse.HasValue) q = q.Where(dc => dc.IdActeurJuridique == idNoCalipse.Value);
                if (velralor != null) { var ids = velralor[TypeEntite.IdDepartementCommercial].ToList(); q = q.Where(dc => ids.Contains(dc.IdActeurJuridique)); }
                if (libelle != null) q = q.Where(dc => dc.Societe_ActeurJuridique.Societe_AppellationActeurJuridique.Any(ap => (!actives || ap.DateFin == "") && (!passees || ap.DateFin != "") && (System.Data.Linq.SqlClient.SqlMethods.Like(ap.FormeClassement, libelle) || ap.Societe_LibelleActeurJuridique.Any(l => System.Data.Linq.SqlClient.SqlMethods.Like(l.FormeLongue, libelle)))));
                if (!string.IsNullOrWhiteSpace(query.CNUF)) q = q.Where(dc => dc.CnufDistributeur == query.CNUF.Trim());
                if (activitesDc.Count > 0) q = q.Where(dc => activitesDc.Contains(dc.IdActiviteDepartementCommercial));
                if (etats.Count > 0) q = q.Where(dc => etats.Contains(dc.Societe_ActeurJuridique.IdEtat));
                if (statuts.Count > 0) q = q.Where(dc => statuts.Contains(dc.Societe_ActeurJuridique.IdStatut));
                // Commercial-department rows get no marketing holder, so SetCommercialisation
                // leaves their diffusers and distributors empty.
                rows.AddRange(q.Select(dc => new Row { IdTypeEntite = TypeEntite.IdDepartementCommercial, Id = dc.IdActeurJuridique, IdCategorieJuridique = dc.Societe_ActeurJuridique.IdCategorieJuridique, IdEtat = dc.Societe_ActeurJuridique.IdEtat, IdStatut = dc.Societe_ActeurJuridique.IdStatut }));
            }
            if (types.Contains(TypeEntite.IdDepartementEditorial) && suiviPar.Count == 0 && activitesDc.Count == 0 && segment == null && query.AnnonceurLH == null && string.IsNullOrWhiteSpace(query.CNUF) && query.PerimetreWelnolia == null && query.RecenseWelnolia == null)
            {
                var q = rdc.Societe_DepartementEditorial.AsQueryable();
                if (ajCriteria || identifiant != null)
                {
                    var ajs = FilterActeurJuridique(rdc.Societe_ActeurJuridique, categories, formes, nationalites, identifiant, query).Select(aj => aj.Id);
                    q = q.Where(de => ajs.Contains(de.IdActeurJuridique));
                }
                // Editorial departments are matched on their own id.
                if (idNoCalipse.HasValue) q = q.Where(de => de.Id == idNoCalipse.Value);
                if (velralor != null) { var ids = velralor[TypeEntite.IdDepartementEditorial].ToList(); q = q.Where(de => ids.Contains(de.Id)); }
                if (libelle != null) q = q.Where(de => de.Societe_AppellationDepartementEditorial.Any(ap => (!actives || ap.DateFin == "") && (!passees || ap.DateFin != "") && (System.Data.Linq.SqlClient.SqlMethods.Like(ap.FormeClassement, libelle) || ap.Societe_LibelleDepartementEditorial.Any(l => System.Data.Linq.SqlClient.SqlMethods.Like(l.FormeLongue, libelle)))));
                if (!string.IsNullOrWhiteSpace(query.CnufEditeur)) q = q.Where(de => de.CnufEditeur == query.CnufEditeur.Trim());
                if (etats.Count > 0) q = q.Where(de => etats.Contains(de.Societe_ActeurJuridique.IdEtat));
                if (statuts.Count > 0) q = q.Where(de => statuts.Contains(de.Societe_ActeurJuridique.IdStatut));
                // Editorial departments inherit the marketing links of their legal entity.
                rows.AddRange(q.Select(de => new Row { IdTypeEntite = TypeEntite.IdDepartementEditorial, Id = de.Id, IdCategorieJuridique = de.Societe_ActeurJuridique.IdCategorieJuridique, IdEtat = de.Societe_ActeurJuridique.IdEtat, IdStatut = de.Societe_ActeurJuridique.IdStatut, IdCommercialisableHerite = de.Societe_ActeurJuridique.IdCommercialisable }));
            }
            // Brands accept the follower, segment and advertiser criteria that the other types
            // refuse.
            if (types.Contains(TypeEntite.IdMarque) && activitesDc.Count == 0 && string.IsNullOrWhiteSpace(query.CNUF))
            {
                var q = rdc.Societe_Marque.AsQueryable();
                if (ajCriteria || identifiant != null)
                {
                    var ajs = FilterActeurJuridique(rdc.Societe_ActeurJuridique, categories, formes, nationalites, identifiant, query).Select(aj => aj.Id);
                    q = q.Where(m => ajs.Contains(m.IdActeurJuridiqueProprietaire));
                }
                if (idNoCalipse.HasValue) q = q.Where(m => m.Id == idNoCalipse.Value);
                if (velralor != null) { var ids = velralor[TypeEntite.IdMarque].ToList(); q = q.Where(m => ids.Contains(m.Id)); }
                // Brands also match on the normalized label form.
                if (libelle != null) q = q.Where(m => m.Societe_AppellationMarque.Any(ap => (!actives || ap.DateFin == "") && (!passees || ap.DateFin != "") && (System.Data.Linq.SqlClient.SqlMethods.Like(ap.FormeClassement, libelle) || ap.Societe_LibelleMarque.Any(l => System.Data.Linq.SqlClient.SqlMethods.Like(l.FormeLongue, libelle) || System.Data.Linq.SqlClient.SqlMethods.Like(l.FormeNormee, libelle)))));
                if (!string.IsNullOrWhiteSpace(query.CnufEditeur)) q = q.Where(m => m.CnufEditeur == query.CnufEditeur.Trim());
                if (segment != null) q = q.Where(m => m.Societe_LienMarqueSegmentISBN.Any(s => System.Data.Linq.SqlClient.SqlMethods.Like(s.Velralor_SegmentISBN.Affichage, segment) || System.Data.Linq.SqlClient.SqlMethods.Like(s.Velralor_SegmentISBN.Code, segment)));
                if (suiviPar.Count > 0) q = q.Where(m => suiviPar.Contains(m.IdUtilisateurSuiviPar));
                if (query.AnnonceurLH.HasValue) q = q.Where(m => m.AnnonceurLH == query.AnnonceurLH.Value);
                if (query.RecenseWelnolia.HasValue) q = q.Where(m => m.RecenseWelnoliaCalculated == query.RecenseWelnolia.Value);
                if (query.PerimetreWelnolia.HasValue) q = q.Where(m => m.PerimetreWelnolia == query.PerimetreWelnolia.Value);
                if (etats.Count > 0) q = q.Where(m => etats.Contains(m.IdEtat));
                if (statuts.Count > 0) q = q.Where(m => statuts.Contains(m.IdStatut));
                // Brands carry their own holder and, as inherited, their legal entity's.
                rows.AddRange(q.Select(m => new Row { IdTypeEntite = TypeEntite.IdMarque, Id = m.Id, IdCategorieJuridique = m.Societe_ActeurJuridique.IdCategorieJuridique, IdEtat = m.IdEtat, IdStatut = m.IdStatut, IdSuiviPar = m.IdUtilisateurSuiviPar, IdCommercialisable = m.IdCommercialisable, IdCommercialisableHerite = m.Societe_ActeurJuridique.IdCommercialisable }));
            }
            // Contacts are searched only when no company criterion is set; only the number, the
            // external id and the name apply to them.
            if (types.Contains(TypeEntite.IdContact) && !ajCriteria && identifiant == null && suiviPar.Count == 0 && activitesDc.Count == 0 && segment == null && query.AnnonceurLH == null
                && string.IsNullOrWhiteSpace(query.CNUF) && string.IsNullOrWhiteSpace(query.CnufEditeur) && query.PerimetreWelnolia == null && query.RecenseWelnolia == null && etats.Count == 0 && statuts.Count == 0)
            {
                var q = rdc.Contact_Contact.AsQueryable();
                if (idNoCalipse.HasValue) q = q.Where(c => c.Id == idNoCalipse.Value);
                if (velralor != null) { var ids = velralor[TypeEntite.IdContact].ToList(); q = q.Where(c => ids.Contains(c.Id)); }
                // The name matches the last name alone, or the first name, a space and the last
                // name.
                if (libelle != null) q = q.Where(c => System.Data.Linq.SqlClient.SqlMethods.Like(c.Nom, libelle) || System.Data.Linq.SqlClient.SqlMethods.Like(c.Prenom + " " + c.Nom, libelle));
                rows.AddRange(q.Select(c => new Row { IdTypeEntite = TypeEntite.IdContact, Id = c.Id }));
            }
            // A facet choice on diffusers or distributors first needs every row's marketing links,
            // then keeps only the matching rows.
            if (query.VentilationIdDiffuseur.Count > 0 || query.VentilationIdDistributeur.Count > 0)
            {
                SetCommercialisation(rows, rdc);
                rows = Ventiles(rows, query.VentilationIdDiffuseur, query.VentilationIdDistributeur);
            }
            return rows;
        }

        /// <summary>
        /// The company entities that the responses to the Velralor web-service requests of that external id name (by their Calipse
        /// number, as the legal entity card's FluxVelralor part finds its requests).
        /// </summary>
        private static List<EntiteReference> EntitesVelralor(string idExterne, RefonteDataContext rdc)
        {
            // Only responses whose request has form type 1 or 2 and exactly this external id are
            // read, and their contents are scanned for numbers.
            return EntitesNommees(rdc.Ws_Response.Where(r => (r.Ws_Request.FormType == 1 || r.Ws_Request.FormType == 2) && r.Ws_Request.IdExterne == idExterne)
                .Select(r => r.ResponseContent).ToList());
        }

        /// <summary>
        /// A prefix and digits, not preceded by a letter or digit and not followed by a digit:
        /// "voir AJ12, M7" gives AJ12 and M7, while "XAJ12" gives nothing.
        /// </summary>
        private static readonly Regex s_NoCalipseSociete = new Regex(@"(?<![A-Za-z0-9])(AJ|DCAJ|DE|M|CT)[0-9]+(?![0-9])");

        /// <summary>The company entities (legal entities, departments, brands, contacts) that texts name by their Calipse number.</summary>
        public static List<EntiteReference> EntitesNommees(IEnumerable<string> textes)
        {
            var entites = new List<EntiteReference>();
            // Null texts are skipped.
            foreach (Match m in textes.Where(t => t != null).SelectMany(t => s_NoCalipseSociete.Matches(t).Cast<Match>()))
            {
                EntiteReference er;
                // Matches that do not parse are skipped and repeats dropped, so each entity
                // appears once, in order of first mention.
                if (EntiteReference.TryParse(m.Value, out er) && !entites.Contains(er)) entites.Add(er);
            }
            return entites;
        }

        private static IQueryable<Societe_ActeurJuridique> FilterActeurJuridique(IQueryable<Societe_ActeurJuridique> q, List<byte> categories, List<short?> formes, List<int> nationalites, string identifiant, SocieteQuery query)
        {
            // Each non-empty criterion narrows the query; empty ones add nothing.
            if (categories.Count > 0) q = q.Where(aj => categories.Contains(aj.IdCategorieJuridique));
            if (formes.Count > 0) q = q.Where(aj => formes.Contains(aj.IdFormeJuridique));
            if (nationalites.Count > 0) q = q.Where(aj => nationalites.Contains(aj.IdLocaliteNationalite));
            if (identifiant != null) q = q.Where(aj => aj.Societe_IdentifiantNationalActeurJuridique.Any(i => System.Data.Linq.SqlClient.SqlMethods.Like(i.Identifiant, identifiant)));
            // Dates are compared as strings, so the bounds follow the text order of the stored
            // dates; entities with no start date are excluded when either bound is set.
            if (!string.IsNullOrWhiteSpace(query.DateDebutDe)) q = q.Where(aj => aj.DateDebut != "" && aj.DateDebut.CompareTo(query.DateDebutDe) >= 0);
            if (!string.IsNullOrWhiteSpace(query.DateDebutA)) q = q.Where(aj => aj.DateDebut != "" && aj.DateDebut.CompareTo(query.DateDebutA) <= 0);
            return q;
        }

        private static List<Row> Sort(List<Row> rows, SortParam<SocieteOrderBy>[] sort, RefonteDataContext rdc)
        {
            // Only the first sort parameter is used; none means by label, ascending.
            var first = sort != null && sort.Length > 0 ? sort[0] : SortParam.New(SocieteOrderBy.Libelle);
            Func<Row, IComparable> key;
            switch (first.Sort)
            {
                case SocieteOrderBy.TypeEntite: key = r => r.IdTypeEntite; break;
                // The type times 100000000 plus the id orders by type then id while ids stay below
                // that factor; type 3, id 42 gives 300000042.
                case SocieteOrderBy.NoCalipse: key = r => r.IdTypeEntite * 100000000L + r.Id; break;
                case SocieteOrderBy.CategorieJuridique: key = r => r.IdCategorieJuridique; break;
                case SocieteOrderBy.IdUtilisateurSuiviPar: key = r => r.IdSuiviPar; break;
                default:
                    // Labels are filled 2000 entities per Libelles call and normalized for French
                    // comparison; a null label sorts as empty text.
                    var libelles = rows.Select(r => new EntiteReferenceLibelle(new EntiteReference(r.IdTypeEntite, r.Id))).ToList();
                    var formesClassement = new Dictionary<Tuple<byte, int>, string>();
                    foreach (var chunk in libelles.Select((l, i) => new { l, i }).GroupBy(x => x.i / 2000, x => x.l))
                    {
                        var erls = chunk.ToList();
                        Libelles(erls, rdc);
                        foreach (var erl in erls)
                            formesClassement[Tuple.Create(erl.EntiteReference.IdTypeEntite, erl.EntiteReference.Id)] = Shared.FrenchCulture.NormalizeCompareString(erl.Libelle ?? "");
                    }
                    // Every row has a key, since each was labelled above.
                    key = r => formesClassement[Tuple.Create(r.IdTypeEntite, r.Id)];
                    break;
            }
            // Ties are broken by type then id, ascending whatever the direction, so the order and
            // the pages stay the same between calls.
            return (first.Descending ? rows.OrderByDescending(key) : rows.OrderBy(key)).ThenBy(r => r.IdTypeEntite).ThenBy(r => r.Id).ToList();
        }

        private static ResultList<SocieteListData> Page(List<Row> rows, int from, int count, RefonteDataContext rdc)
        {
            // TotalCount counts every row; From echoes the requested start.
            var result = new ResultList<SocieteListData> { TotalCount = rows.Count, From = from };
            // A negative count takes every row after from; a from past the end gives an empty
            // page.
            foreach (var row in rows.Skip(from).Take(count < 0 ? int.MaxValue : count))
            {
                // Full list data is read one entity at a time, only for the rows in the page.
                result.Rows.Add(DataServices.GetSocieteListData(new EntiteReference(row.IdTypeEntite, row.Id), rdc));
            }
            return result;
        }

        #endregion
    }
}
