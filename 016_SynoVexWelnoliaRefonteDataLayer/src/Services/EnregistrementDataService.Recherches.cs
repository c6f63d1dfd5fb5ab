using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;
using SynoVex.Welnolia.Refonte.Search.TitreForme;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>The record, title-form and title-check searches of the AppLayer, on the tables (titles are searched in their XML text).</summary>
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>Ids whose XML column, read as text, contains the words; the SQL is fixed, the text a parameter.</summary>
        private static HashSet<int> IdsWhereXmlContains(RefonteDataContext rdc, string table, string idColumn, string xmlColumn, string text)
        {
            string sql = "select " + idColumn + " from " + table + " where cast(" + xmlColumn + " as nvarchar(max)) like {0}";
            return new HashSet<int>(rdc.ExecuteQuery<int>(sql, "%" + text.Trim().Replace(' ', '%') + "%"));
        }

        /// <summary>The digits of a NoCalipse ("TDF12" gives 12), or null.</summary>
        public static int? IdFromNoCalipse(string noCalipse)
        {
            var digits = new string((noCalipse ?? "").Where(char.IsDigit).ToArray());
            int id;
            return int.TryParse(digits, out id) ? id : (int?)null;
        }

        #region TitreForme

        public TitreFormeResultTree SearchTitreForme(TitreFormeQuery query, RefonteDataContext rdc)
        {
            byte idCategorie = (byte)query.Categorie;
            IQueryable<TitreForme_TitreForme> titresFormes = rdc.TitreForme_TitreForme.Where(tf => tf.IdCategorie == idCategorie);
            int? idTitreForme = IdFromNoCalipse(query.NoCalipseTitreForme);
            if (idTitreForme.HasValue)
                titresFormes = titresFormes.Where(tf => tf.Id == idTitreForme.Value);
            if (query.CollectiviteAccueil.Ids.Count > 0)
            {
                var ids = query.CollectiviteAccueil.Ids.ToList();
                titresFormes = titresFormes.Where(tf => tf.IdCollectiviteAccueil != null && ids.Contains(tf.IdCollectiviteAccueil.Value));
            }
            if (query.PersonnePhysique.Ids.Count > 0)
            {
                var ids = query.PersonnePhysique.Ids.ToList();
                titresFormes = titresFormes.Where(tf => tf.IdPersonne != null && ids.Contains(tf.IdPersonne.Value));
            }
            if (!string.IsNullOrWhiteSpace(query.Ville))
                titresFormes = titresFormes.Where(tf => tf.Ville.Contains(query.Ville.Trim()));
            if (!string.IsNullOrWhiteSpace(query.DateDe))
                titresFormes = titresFormes.Where(tf => string.Compare(tf.Date, query.DateDe.Trim()) >= 0);
            if (!string.IsNullOrWhiteSpace(query.DateA))
                titresFormes = titresFormes.Where(tf => string.Compare(tf.Date, query.DateA.Trim()) <= 0);

            // Exposition criteria narrow the expositions; without any, only the title forms are asked for.
            HashSet<int> idsExposition = null;
            int? idExposition = IdFromNoCalipse(query.NoCalipseExposition);
            if (idExposition.HasValue)
                idsExposition = new HashSet<int> { idExposition.Value };
            if (!string.IsNullOrWhiteSpace(query.Titre))
                idsExposition = Intersect(idsExposition, IdsWhereXmlContains(rdc, "TitreForme.Exposition", "Id", "Titre", query.Titre));
            if (query.CollectiviteOrganisatrice.Ids.Count > 0)
            {
                var ids = query.CollectiviteOrganisatrice.Ids.ToList();
                idsExposition = Intersect(idsExposition, new HashSet<int>(rdc.TitreForme_LiaisonCollectiviteOrganisatrice.Where(l => ids.Contains(l.IdCollectivite)).Select(l => l.IdExposition)));
            }

            var result = new TitreFormeResult { IdTitreFormeSet = titresFormes.Select(tf => tf.Id).Take(MaxOeuvreRootsInResultTree * 16).ToList() };
            if (idsExposition != null)
                result.IdExpositionSet = idsExposition.ToList();
            return ConvertTitreFormeResult(result, rdc);
        }

        private static HashSet<int> Intersect(HashSet<int> set, HashSet<int> other)
        {
            if (set == null)
                return other;
            set.IntersectWith(other);
            return set;
        }

        #endregion

        #region RechercheControle

        /// <summary>
        /// The title check: works whose title holds one of the titles (and, when authors are given, credited to one
        /// of them), and the records carrying the EAN or one of the titles, as a tree of works, periodical series and
        /// records. Roots are truncated to the usual maxima.
        /// </summary>
        public RechercheControleResultTree SearchRechercheControle(RechercheControleQuery query, RefonteDataContext rdc)
        {
            var titres = (query.Titres ?? new List<string>()).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
            var auteurs = (query.Auteurs ?? new List<string>()).Where(a => !string.IsNullOrWhiteSpace(a)).Select(a => a.Trim()).ToList();

            var idsOeuvre = new HashSet<int>();
            var idsEnregistrement = new HashSet<int>();
            foreach (var titre in titres)
            {
                idsOeuvre.UnionWith(IdsWhereXmlContains(rdc, "Oeuvre.Oeuvre", "Id", "Titre", titre));
                idsEnregistrement.UnionWith(IdsWhereXmlContains(rdc, "Enregistrement.TitreMentionNumerotation", "IdEnregistrement", "Titre", titre));
            }
            if (auteurs.Count > 0 && titres.Count > 0)
            {
                var idsOeuvreAuteur = new HashSet<int>();
                foreach (var auteur in auteurs)
                    idsOeuvreAuteur.UnionWith(rdc.Enregistrement_LiaisonAuteur.Where(la => la.FormeNominale.Contains(auteur)).Select(la => la.Oeuvre_LiaisonAuteur.IdOeuvre));
                idsOeuvre.IntersectWith(idsOeuvreAuteur);
                idsEnregistrement.IntersectWith(new HashSet<int>(idsEnregistrement.AsChunks(ChunkSize)
                    .SelectMany(chunk => rdc.Enregistrement_LiaisonAuteur.Where(la => chunk.Contains(la.IdEnregistrement) && auteurs.Any(a => la.FormeNominale.Contains(a))).Select(la => la.IdEnregistrement).ToList())));
            }
            if (!string.IsNullOrWhiteSpace(query.Ean))
                idsEnregistrement.UnionWith(GetIdEnregistrementsFromEAN(rdc, query.Ean.Trim()));

            // Works: by category, source and supplier as asked.
            var oeuvres = idsOeuvre.AsChunks(ChunkSize).SelectMany(chunk => rdc.Oeuvre_Oeuvre.Where(o => chunk.Contains(o.Id))
                .Select(o => new { o.Id, o.IdCategorie, o.IdSource, o.IdFournisseur }).ToList()).ToList();
            idsOeuvre = new HashSet<int>(oeuvres
                .Where(o => !query.OnlyOpp || o.IdCategorie == Constants.Oeuvre.Categorie.IdOPP)
                .Where(o => query.SourceCollection == null || query.SourceCollection.Count == 0 || query.SourceCollection.Contains((Constants.Global.Source)o.IdSource))
                .Where(o => query.FournisseurCollection == null || query.FournisseurCollection.Count == 0 || query.FournisseurCollection.Contains((Constants.Systeme.Fournisseur)o.IdFournisseur))
                .Select(o => o.Id));
            if (!query.IncludeOeuvres)
                idsOeuvre.Clear();

            // Records: by source and supplier, then as nodes with their brands and series for the ventilators.
            idsEnregistrement = new HashSet<int>(idsEnregistrement.AsChunks(ChunkSize).SelectMany(chunk => rdc.Enregistrement_Fiche
                .Where(f => chunk.Contains(f.IdEnregistrement)).Select(f => new { f.IdEnregistrement, f.IdSource, f.IdFournisseur }).ToList())
                .Where(f => query.SourceCollection == null || query.SourceCollection.Count == 0 || query.SourceCollection.Contains((Constants.Global.Source)f.IdSource))
                .Where(f => query.FournisseurCollection == null || query.FournisseurCollection.Count == 0 || query.FournisseurCollection.Contains((Constants.Systeme.Fournisseur)f.IdFournisseur))
                .Select(f => f.IdEnregistrement));
            var nodes = idsEnregistrement.Select(id => new RechercheControleResultTree.EnregistrementNode(id, true)).ToList();
            FillEnregistrementNodes(rdc, nodes, new Dictionary<int, string>(), new Dictionary<int, string[]>());
            nodes = nodes.Where(n => (!query.OnlyNonNumerique || n.IdFormatFichier == null)
                                     && (query.VentilationIdMarque.Count == 0 || n.Marques.Any(m => query.VentilationIdMarque.Contains(m.Id)))
                                     && (query.VentilationIdSerie.Count == 0 || n.Series.Any(s => query.VentilationIdSerie.Contains(s.Id)))).ToList();
            var marqueVentilator = Ventilate(nodes.SelectMany(n => n.Marques));
            var serieVentilator = Ventilate(nodes.SelectMany(n => n.Series));

            // Work roots (masters first) carry the records filed under them.
            var idOeuvreToNode = new Dictionary<int, RechercheControleResultTree.OeuvreNode>();
            var oeuvreRoots = CreateSummaryNodes(idOeuvreToNode, idsOeuvre, rdc);
            bool oeuvresTruncated = oeuvreRoots.Count > MaxOeuvreRootsInResultTree;
            oeuvreRoots = oeuvreRoots.Take(MaxOeuvreRootsInResultTree).ToList();
            idOeuvreToNode.Clear();
            RebuildIdOeuvreToNode(idOeuvreToNode, oeuvreRoots);
            if (idOeuvreToNode.Count > 0)
                FillOeuvreNodes(rdc, idsOeuvre, idOeuvreToNode);
            var remaining = new HashSet<int>(nodes.Select(n => n.IdEnregistrement));
            var nodeById = nodes.ToDictionary(n => n.IdEnregistrement);
            foreach (var chunk in nodes.Select(n => n.IdEnregistrement).AsChunks(ChunkSize))
            {
                foreach (var t in rdc.Enregistrement_TitreMentionNumerotation.Where(t => chunk.Contains(t.IdEnregistrement)).Select(t => new { t.IdEnregistrement, t.IdOeuvre }).ToList())
                {
                    RechercheControleResultTree.OeuvreNode oeuvreNode;
                    if (idOeuvreToNode.TryGetValue(t.IdOeuvre, out oeuvreNode) && !oeuvreNode.Enregistrements.Contains(nodeById[t.IdEnregistrement]))
                    {
                        oeuvreNode.Enregistrements.Add(nodeById[t.IdEnregistrement]);
                        remaining.Remove(t.IdEnregistrement);
                    }
                }
            }

            // Periodicals gather their issues under their series; what is left stands alone.
            var revueRoots = new List<RechercheControleResultTree.SerieRevueNode>();
            if (query.IncludeRevues)
            {
                var revueEnregistrements = CreateRevueNodes(rdc, new HashSet<int>(), idsEnregistrement, remaining, revueRoots).ToList();
                FillEnregistrementNodes(rdc, revueEnregistrements, new Dictionary<int, string>(), new Dictionary<int, string[]>());
                FillRevueNodes(rdc, new HashSet<int>(), revueRoots);
            }
            bool revuesTruncated = revueRoots.Count > MaxSerieRevueRootsInResultTree;
            var enregistrementRoots = query.IncludeProduits ? nodes.Where(n => remaining.Contains(n.IdEnregistrement)).ToList() : new List<RechercheControleResultTree.EnregistrementNode>();
            bool enregistrementsTruncated = enregistrementRoots.Count > MaxEnregistrementRootsInResultTree;

            return new RechercheControleResultTree(oeuvreRoots, oeuvresTruncated,
                revueRoots.Take(MaxSerieRevueRootsInResultTree).ToList(), revuesTruncated,
                enregistrementRoots.Take(MaxEnregistrementRootsInResultTree).ToList(), enregistrementsTruncated, nodes.Count,
                marqueVentilator, serieVentilator);
        }

        private static IList<CountedId<IdLibelle<int>>> Ventilate(IEnumerable<IdLibelle<int>> items)
        {
            return items.GroupBy(i => i.Id).Select(g => CountedId.New(g.First(), g.Count())).OrderByDescending(c => c.Count).ToList();
        }

        #endregion

        #region Enregistrement

        /// <summary>
        /// The record search: each parameter block's criteria are ANDed, blocks are ORed (ANDed with AndAllParameters),
        /// then the ventilation choices narrow the result. Counts cover every match; rows are one page, by record id
        /// unless sorted by state or publication date.
        /// </summary>
        public VentilatedResultList<EnregistrementListData, EnregistrementVentilator> SearchAndVentilate(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort,
            int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            IQueryable<Enregistrement_Fiche> fiches = null;
            foreach (var parameters in query.Parameters ?? new List<EnregistrementQuery.QueryParameters>())
            {
                var block = Filter(rdc.Enregistrement_Fiche, parameters, rdc);
                fiches = fiches == null ? block : query.AndAllParameters ? fiches.Intersect(block) : fiches.Union(block);
            }
            fiches = fiches ?? rdc.Enregistrement_Fiche.Where(f => false);
            if (query.IdsEnregistrementToInclude.Count > 0)
            {
                var include = query.IdsEnregistrementToInclude.ToList();
                fiches = fiches.Union(rdc.Enregistrement_Fiche.Where(f => include.Contains(f.IdEnregistrement)));
            }
            if (query.IdsEnregistrementToExclude.Count > 0)
            {
                var exclude = query.IdsEnregistrementToExclude.ToList();
                fiches = fiches.Where(f => !exclude.Contains(f.IdEnregistrement));
            }
            fiches = Ventilation(fiches, query);

            var ids = fiches.Select(f => f.IdEnregistrement);
            var ventilator = new EnregistrementVentilator(fiches.Count())
            {
                IdEtat = fiches.GroupBy(f => f.IdEtat).Select(g => CountedId.New(g.Key, g.Count())).ToList(),
                IdNiveauCompletude = fiches.GroupBy(f => f.IdNiveauCompletude).Select(g => CountedId.New(g.Key, g.Count())).ToList(),
                IdMarque = rdc.Enregistrement_LiaisonMarque.Where(l => ids.Contains(l.IdEnregistrement)).GroupBy(l => l.IdMarque).Select(g => CountedId.New(g.Key, g.Count())).ToList(),
                IdSerie = rdc.Enregistrement_LiaisonSerie.Where(l => ids.Contains(l.IdEnregistrement)).GroupBy(l => l.IdSerie).Select(g => CountedId.New(g.Key, g.Count())).ToList(),
                IdGenre = rdc.Enregistrement_LiaisonGenre.Where(l => ids.Contains(l.IdEnregistrement)).GroupBy(l => l.IdGenre).Select(g => CountedId.New(g.Key, g.Count())).ToList(),
                IdPublic = rdc.Enregistrement_LiaisonPublic.Where(l => ids.Contains(l.IdEnregistrement)).GroupBy(l => l.IdPublic).Select(g => CountedId.New(g.Key, g.Count())).ToList(),
                IdTheme = rdc.Enregistrement_LiaisonTheme.Where(l => ids.Contains(l.IdEnregistrement)).GroupBy(l => l.IdTheme).Select(g => CountedId.New(g.Key, g.Count())).ToList(),
            };
            ventilator.IdEtatTotal = ventilator.IdEtat.Count;
            ventilator.IdNiveauCompletudeTotal = ventilator.IdNiveauCompletude.Count;
            ventilator.IdMarqueTotal = ventilator.IdMarque.Count;
            ventilator.IdSerieTotal = ventilator.IdSerie.Count;
            ventilator.IdGenreTotal = ventilator.IdGenre.Count;
            ventilator.IdPublicTotal = ventilator.IdPublic.Count;
            ventilator.IdThemeTotal = ventilator.IdTheme.Count;

            var first = sort != null && sort.Length > 0 ? sort[0] : SortParam.New(EnregistrementOrderBy.IdEnregistrement, true);
            IOrderedQueryable<Enregistrement_Fiche> sorted;
            switch (first.Sort)
            {
                case EnregistrementOrderBy.Etat:
                    sorted = first.Descending ? fiches.OrderByDescending(f => f.IdEtat) : fiches.OrderBy(f => f.IdEtat);
                    break;
                case EnregistrementOrderBy.DateParution:
                    sorted = first.Descending
                        ? fiches.OrderByDescending(f => f.Enregistrement_EAN.SelectMany(e => e.Enregistrement_Marche).Where(m => m.IdPays == IdPaysMarche).Min(m => m.DateParution))
                        : fiches.OrderBy(f => f.Enregistrement_EAN.SelectMany(e => e.Enregistrement_Marche).Where(m => m.IdPays == IdPaysMarche).Min(m => m.DateParution));
                    break;
                default:
                    sorted = first.Descending ? fiches.OrderByDescending(f => f.IdEnregistrement) : fiches.OrderBy(f => f.IdEnregistrement);
                    break;
            }
            var pageIds = sorted.Select(f => f.IdEnregistrement).Skip(from).Take(count).ToList();
            var rows = GetEnregistrementListData(pageIds, rdc, false);
            return new VentilatedResultList<EnregistrementListData, EnregistrementVentilator>
            {
                ResultList = new ResultList<EnregistrementListData>(pageIds.Where(rows.ContainsKey).Select(id => rows[id]).ToList()) { TotalCount = ventilator.TotalCount, From = from },
                Ventilator = ventilator
            };
        }

        private IQueryable<Enregistrement_Fiche> Filter(IQueryable<Enregistrement_Fiche> fiches, EnregistrementQuery.QueryParameters p, RefonteDataContext rdc)
        {
            var eans = new List<string>();
            if (p.IsbnsEans != null)
                eans.AddRange(p.IsbnsEans.Where(e => !string.IsNullOrWhiteSpace(e)).Select(e => e.Trim()));
            if (!string.IsNullOrWhiteSpace(p.IsbnEan))
                eans.Add(p.IsbnEan.Trim());
            if (eans.Count > 0)
                fiches = fiches.Where(f => f.Enregistrement_EAN.Any(e => eans.Contains(e.EAN)));
            int? id = Constants.Enregistrement.Enregistrement.ParseNoCalipse(p.NoCalipse, true);
            if (!string.IsNullOrWhiteSpace(p.NoCalipse))
                fiches = fiches.Where(f => f.IdEnregistrement == (id ?? -1));
            if (p.IdLot.HasValue)
                fiches = fiches.Where(f => f.Enregistrement_Enregistrement.Any(ee => ee.IdLot == p.IdLot.Value));
            if (!string.IsNullOrWhiteSpace(p.Titre))
            {
                var idsTitre = IdsWhereXmlContains(rdc, "Enregistrement.TitreMentionNumerotation", "IdEnregistrement", "Titre", p.Titre).ToList();
                fiches = fiches.Where(f => idsTitre.Contains(f.IdEnregistrement));
            }
            if (p.Auteur != null && p.Auteur.Ids.Count > 0)
            {
                var idsAuteur = p.Auteur.Ids.ToList();
                fiches = fiches.Where(f => f.Enregistrement_LiaisonAuteur.Any(la => idsAuteur.Contains(la.Oeuvre_LiaisonAuteur.IdAuteur)));
            }
            if (p.Serie.Ids.Count > 0)
            {
                var idsSerie = p.Serie.Ids.ToList();
                fiches = fiches.Where(f => rdc.Enregistrement_LiaisonSerie.Any(l => l.IdEnregistrement == f.IdEnregistrement && idsSerie.Contains(l.IdSerie)));
            }
            if (p.Marque.Ids.Count > 0)
            {
                var idsMarque = p.Marque.Ids.ToList();
                fiches = fiches.Where(f => rdc.Enregistrement_LiaisonMarque.Any(l => l.IdEnregistrement == f.IdEnregistrement && idsMarque.Contains(l.IdMarque)));
            }
            if (p.Genre.Ids.Count > 0)
            {
                var idsGenre = p.Genre.Ids.ToList();
                fiches = fiches.Where(f => rdc.Enregistrement_LiaisonGenre.Any(l => l.IdEnregistrement == f.IdEnregistrement && idsGenre.Contains(l.IdGenre)));
            }
            if (p.Public.Ids.Count > 0)
            {
                var idsPublic = p.Public.Ids.ToList();
                fiches = fiches.Where(f => rdc.Enregistrement_LiaisonPublic.Any(l => l.IdEnregistrement == f.IdEnregistrement && idsPublic.Contains(l.IdPublic)));
            }
            if (p.Theme.Ids.Count > 0)
            {
                var idsTheme = p.Theme.Ids.ToList();
                fiches = fiches.Where(f => rdc.Enregistrement_LiaisonTheme.Any(l => l.IdEnregistrement == f.IdEnregistrement && idsTheme.Contains(l.IdTheme)));
            }
            if (p.IdCategorie.Count > 0)
            {
                var idsCategorie = p.IdCategorie.ToList();
                fiches = fiches.Where(f => idsCategorie.Contains(f.IdCategorie));
            }
            if (p.IdNiveauCompletude.Count > 0)
            {
                var idsNiveau = p.IdNiveauCompletude.ToList();
                fiches = fiches.Where(f => idsNiveau.Contains(f.IdNiveauCompletude));
            }
            if (p.SourceCollection != null && p.SourceCollection.Count > 0)
            {
                var idsSource = p.SourceCollection.Select(s => (byte)s).ToList();
                fiches = fiches.Where(f => idsSource.Contains(f.IdSource));
            }
            if (p.FournisseurCollection != null && p.FournisseurCollection.Count > 0)
            {
                var idsFournisseur = p.FournisseurCollection.Select(s => (byte)s).ToList();
                fiches = fiches.Where(f => idsFournisseur.Contains(f.IdFournisseur));
            }
            if (p.ExcludeIdEnregistrementList != null && p.ExcludeIdEnregistrementList.Count > 0)
            {
                var exclude = p.ExcludeIdEnregistrementList.ToList();
                fiches = fiches.Where(f => !exclude.Contains(f.IdEnregistrement));
            }
            if (p.PNB.HasValue)
                fiches = fiches.Where(f => f.PNB == p.PNB.Value);
            if (p.POD.HasValue)
                fiches = fiches.Where(f => f.POD == p.POD.Value);
            if (p.LivreEnMain.HasValue)
                fiches = fiches.Where(f => f.LivreEnMain == p.LivreEnMain.Value);
            if (p.Accessibilite.HasValue)
                fiches = fiches.Where(f => f.Accessibilite == p.Accessibilite.Value);
            if (p.ContenuCoffret.HasValue)
                fiches = fiches.Where(f => f.ContenuCoffret == p.ContenuCoffret.Value);
            if (p.EmbargoResume.HasValue)
                fiches = fiches.Where(f => f.EmbargoResume == p.EmbargoResume.Value);
            if (p.HasResume.HasValue)
                fiches = p.HasResume.Value ? fiches.Where(f => f.Resume != null && f.Resume != "") : fiches.Where(f => f.Resume == null || f.Resume == "");
            return fiches;
        }

        private IQueryable<Enregistrement_Fiche> Ventilation(IQueryable<Enregistrement_Fiche> fiches, EnregistrementQuery query)
        {
            if (query.VentilationIdEtat.Count > 0)
            {
                var etats = query.VentilationIdEtat.Select(e => (byte)e).ToList();
                fiches = fiches.Where(f => etats.Contains(f.IdEtat));
            }
            if (query.VentilationIdNiveauCompletude.Count > 0)
            {
                var niveaux = query.VentilationIdNiveauCompletude.ToList();
                fiches = fiches.Where(f => niveaux.Contains(f.IdNiveauCompletude));
            }
            if (query.VentilationIdMarque.Count > 0)
            {
                var ids = query.VentilationIdMarque.ToList();
                fiches = fiches.Where(f => f.Enregistrement_LiaisonMarque.Any(l => ids.Contains(l.IdMarque)));
            }
            if (query.VentilationIdGenre.Count > 0)
            {
                var ids = query.VentilationIdGenre.ToList();
                fiches = fiches.Where(f => f.Enregistrement_LiaisonGenre.Any(l => ids.Contains(l.IdGenre)));
            }
            if (query.VentilationIdPublic.Count > 0)
            {
                var ids = query.VentilationIdPublic.ToList();
                fiches = fiches.Where(f => f.Enregistrement_LiaisonPublic.Any(l => ids.Contains(l.IdPublic)));
            }
            if (query.VentilationPNB.Count > 0)
            {
                var values = query.VentilationPNB.ToList();
                fiches = fiches.Where(f => values.Contains(f.PNB));
            }
            if (query.VentilationPOD.Count > 0)
            {
                var values = query.VentilationPOD.ToList();
                fiches = fiches.Where(f => values.Contains(f.POD));
            }
            return fiches;
        }

        #endregion
    }
}
