/*
 * Reads series records from the Refonte data context and builds the list, detail, ObvoLio-only,
 * title, indexation, export and deletion-impact views that callers ask for. Each view starts from
 * the local fiche and its active appellation. Fields that are still empty are then filled from the
 * series' linked ObvoLio row, which one shared compiled query loads. Titles not taken from ObvoLio
 * are then prefixed with the titles of the collection-parent chain, where each series' parent is
 * picked by link source rank. The batch paths walk that chain one level per query, and the
 * single-series paths recurse through GetTitreParents; visited sets stop both at cycles.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    using SynoVex.Welnolia.Refonte.Constants;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.Constants.Serie;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
    using SynoVex.Welnolia.Refonte.DataLayer.Data;
    using SynoVex.Welnolia.Refonte.DataLayer.Domain;
    using SynoVex.Welnolia.Refonte.DataLayer.Linq;
    using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
    using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
    using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
    using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
    using SynoVex.Welnolia.Refonte.Shared;
    using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using SynoVex.Utility;
    using Enregistrement = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
    using SerieTypeLiaison = SynoVex.Welnolia.Refonte.Constants.Serie.TypeLiaison;
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    public partial class SerieDataService : SerieTableData
    {
        #region Fields
        /// <see cref="SerieDataService.GetSerieData"/>
        private class SerieObvoLioQueryData
        {
            public string IdObvoLio { get; set; }

            public string TitreNorme { get; set; }

            public string TitreCleNorme { get; set; }

            /// <summary>
            /// Languages of the ObvoLio row, kept as the raw XML element; every caller copies it
            /// unchanged into an IdLangue field.
            /// </summary>
            public XElement IdLangue { get; set; }

            public byte? IdStatut { get; set; }

            public short IdPeriodicite { get; set; }

            public byte IdTypeNumerotation { get; set; }

            /// <summary>
            /// Built by the Mentions() extension on the ObvoLio row. The export path enumerates it
            /// without a null check, so it must hold a list, possibly empty.
            /// </summary>
            public IList<string> Mentions { get; set; }

            public string ISSN { get; set; }

            public byte? IdCategorieSerie { get; set; }

            public DateTime? QuandCreation { get; set; }
        }

        /// <summary>
        /// Compiled once and shared by every static and instance caller. It joins ObvoLio_Serie to
        /// Serie_LiaisonObvoLio on the notice id and keeps the row linked to idSerie.
        /// SingleOrDefault yields null when the series has no ObvoLio link and throws if several
        /// link rows match, so a series may have at most one.
        /// </summary>
        private static readonly Func<RefonteDataContext, int, SerieObvoLioQueryData> m_Query_SerieObvoLio = CompiledQuery.Compile(
           (RefonteDataContext context, int idSerie) =>
           (from serie in context.ObvoLio_Serie
            join liaison in context.Serie_LiaisonObvoLio
            on serie.IdNoticeSerie equals liaison.IdObvoLio
            where liaison.IdSerie == idSerie
            select new SerieObvoLioQueryData
            {
                IdObvoLio = serie.IdNoticeSerie,
                TitreNorme = serie.TitreNorme(TitreFormat.Welnolia),
                TitreCleNorme = serie.TitreCleNorme,
                IdStatut = serie.IdStatut,
                IdPeriodicite = serie.IdPeriodicite,
                IdTypeNumerotation = serie.IdTypeNumerotation,
                Mentions = serie.Mentions(),
                ISSN = serie.ISSN,
                IdCategorieSerie = serie.IdCategorie,
                IdLangue = serie.IdLangues,
                QuandCreation = serie.QuandCreation
            }).SingleOrDefault()
        );

        private readonly GlobalDataService m_GlobalDataService;
        private readonly ContactDataService m_ContactDataService;
        private readonly CommercialisationDataService m_CommercialisationDataService;
        private readonly IndexationDataService m_IndexationDataService;
        private readonly AuteurDataService m_AuteurDataService;
        private readonly DescriptionPhysiqueDataService m_DescriptionPhysiqueDataService;
        #endregion

        #region Methods
        /// <summary>
        /// Packs the reference lists exposed by the SerieTableData base into one contract object,
        /// so a client gets every lookup list in a single call.
        /// </summary>
        public SynoVex.Welnolia.Refonte.DataContracts.Serie.TableData GetTableData()
        {
            return new SynoVex.Welnolia.Refonte.DataContracts.Serie.TableData
            {
                CategorieList = CategorieList,
                PeriodiciteList = PeriodiciteList,
                TypeNumerotationList = TypeNumerotationList,
                TypeLiaisonList = TypeLiaisonList,
                TypeLiaisonInverseDictionary = TypeLiaisonInverseDictionary,
                TypeAppellationList = TypeAppellationList
            };
        }

        public short[] GetPeriodiciteSortedIds()
        {
            return periodiciteSortedIds;
        }

        private volatile short[] periodiciteSortedIds;

        private volatile IList<SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<short>> m_BlockGestionList;

        /// <returns>Toujours renvoie une instance valide (idem <see cref="SerieListData.ORM_Id"/>). 
        /// Si la s&#233;rie n'existe pas en DB, seuls les champs
        /// <see cref="SerieListData.ORM_Id"/> et
        /// <see cref="SerieListData.NoSerie"/> sont renseign&#233;s.
        /// </returns>
        public static SerieListData GetSerieListData(int idSerie, RefonteDataContext rdc)
        {
            Serie_Serie serie = rdc.Serie_Serie.SingleOrDefault(a => a.Id == idSerie);

            if (serie == null)
            {
                return new SerieListData(idSerie);
            }

            return GetSerieListData(serie, rdc);
        }

        /// <returns>Toujours renvoie une instance valide (idem <see cref="SerieListData.ORM_Id"/>). 
        /// Si la s&#233;rie n'existe pas en DB, seuls les champs
        /// <see cref="SerieListData.ORM_Id"/> et
        /// <see cref="SerieListData.NoSerie"/> sont renseign&#233;s.
        /// </returns>
        public static SerieListData GetSerieListData(Serie_Serie serie, RefonteDataContext rdc)
        {
            // Fills the list view in three passes whose order matters: first the local fiche and
            // active appellation, then ObvoLio values for whatever is still empty, then the
            // parent-title prefix. The ObvoLio pass records which titles it supplied, and those
            // titles are exempt from prefixing.
            SerieListData serieData = new SerieListData(serie.Id);
            serieData.NoSerie = serie.NoSerie();
            serieData.IdEtat = serie.IdEtat;
            serieData.IdStatut = (Constants.Global.Statut)serie.IdStatut;
            serieData.IdSource = serie.IdSource;

            Serie_Fiche serieFiche = serie.Serie_Fiche;
            // Set from the rapprochement timestamp alone, so it is filled even when the series has
            // no fiche.
            serieData.Rapproche = serie.QuandRapprochement != null;
            bool titreNormeFromObvoLio;
            bool titreCleNormeFromObvoLio;

            if (serieFiche != null)
            {
                Serie_Appellation appellationActive = serieFiche.AppellationActive;

                if (appellationActive != null)
                {
                    serieData.TitreNorme = appellationActive.GetTitre(TitreFormat.Welnolia);
                    // The flag is read through the appellation's own fiche and rendered as the
                    // strings "Oui" or "Non". Without an active appellation it stays unset, and so
                    // do TitreNorme and Variantes.
                    serieData.TitreSignificatif = appellationActive.Serie_Fiche.TitreSignificatif ? "Oui" : "Non";
                    serieData.Variantes = appellationActive.GetVariantes(TitreFormat.Welnolia);
                }

                    // These fiche fields are copied even when no appellation is active. The key
                    // title can then be present while TitreNorme is empty, and the ObvoLio pass
                    // fills only the missing one.
                    serieData.TitreCleNorme = serieFiche.GetTitreCle();
                    serieData.IdCategorieSerie = serieFiche.IdCategorie;
                    serieData.IdPeriodicite = serieFiche.IdPeriodicite;
                    serieData.IdTypeNumerotation = serieFiche.IdTypeNumerotation;
                    serieData.IdLangue = serieFiche.IdLangues;
                    serieData.ISSN = serieFiche.ISSN;
                    serieData.Presentation = serieFiche.Presentation;
                    serieData.Consigne = serieFiche.Consigne;
                    // Dates go through Cleanup here, while CreateSerieData formats the same fiche
                    // dates with ToDisplayDateString(false).
                    serieData.DateDebut = serieFiche.DateDebut.Cleanup();
                    serieData.DateFin = serieFiche.DateFin.Cleanup();

                // Marques are loaded only when a fiche exists, so a series with no fiche has none
                // in this view. CreateSerieData loads them unconditionally.
                serieData.Marques = GetMarques(serie.Id, rdc);
            }

            // titreNormeFromObvoLio and titreCleNormeFromObvoLio record whether the full title and the key title came from the
            // national library. Such titles are not prefixed with the parent titles.
            titreNormeFromObvoLio = false;
            titreCleNormeFromObvoLio = false;
            // Queried even when the fiche is complete, because IdObvoLio is taken from the link
            // whenever one exists, whatever the other fields hold.
            var serieObvoLio = m_Query_SerieObvoLio(rdc, serie.Id);

            if (serieObvoLio != null)
            {
                // Titles count as missing when null or empty. ISSN and language are replaced only
                // when null, and the nullable ids only when they have no value.
                if (string.IsNullOrEmpty(serieData.TitreCleNorme))
                {
                    serieData.TitreCleNorme = serieObvoLio.TitreCleNorme;
                    titreCleNormeFromObvoLio = true;
                }

                if (string.IsNullOrEmpty(serieData.TitreNorme))
                {
                    serieData.TitreNorme = serieObvoLio.TitreNorme;
                    titreNormeFromObvoLio = true;
                }

                if (serieData.ISSN == null)
                    serieData.ISSN = serieObvoLio.ISSN;

                if (!serieData.IdCategorieSerie.HasValue)
                    serieData.IdCategorieSerie = serieObvoLio.IdCategorieSerie;

                serieData.IdObvoLio = serieObvoLio.IdObvoLio;

                if (!serieData.IdPeriodicite.HasValue)
                    serieData.IdPeriodicite = serieObvoLio.IdPeriodicite;

                if (!serieData.IdTypeNumerotation.HasValue)
                    serieData.IdTypeNumerotation = serieObvoLio.IdTypeNumerotation;

                if (serieData.IdLangue == null)
                    serieData.IdLangue = serieObvoLio.IdLangue;
            }

            // A title is prefixed unless ObvoLio supplied it. With parent chain "Alpha" and own
            // title "Beta", TitreNorme becomes "Alpha. Beta". The key title is handled separately
            // with parentTitres[1], so one title can be prefixed while the other is not.
            if (!titreNormeFromObvoLio || !titreCleNormeFromObvoLio)
            {
                //Recherche dans les titres parents
                string[] parentTitres = GetTitreParents(serie.Id, rdc);

                if ((!titreNormeFromObvoLio) && (!string.IsNullOrEmpty(parentTitres[0])))
                {
                    serieData.TitreNorme = parentTitres[0] + ". " + serieData.TitreNorme;
                }

                if ((!titreCleNormeFromObvoLio) && (!string.IsNullOrEmpty(parentTitres[1])))
                {
                    serieData.TitreCleNorme = parentTitres[1] + ". " + serieData.TitreCleNorme;
                }
            }

            // Copied after prefixing, so the display label carries the whole ancestor chain.
            serieData.Libelle = serieData.TitreNorme;

            return serieData;
        }

        public SerieData GetSerieData(int idSerie, RefonteDataContext rdc)
        {
            // A missing id returns null here, while GetSerieListData still returns an object that
            // holds only the id.
            Serie_Serie serie = rdc.Serie_Serie.SingleOrDefault(a => a.Id == idSerie);

            if (serie == null)
            {
                return null;
            }
            return CreateSerieData(serie, rdc);
        }

        public SerieDataObvoLio GetSerieDataObvoLio(int idSerie, RefonteDataContext rdc)
        {
            // Returns null when the series is absent, and CreateSerieDataObvoLio also returns null
            // when the series has no ObvoLio link.
            Serie_Serie serie = rdc.Serie_Serie.SingleOrDefault(a => a.Id == idSerie);

            if (serie == null)
            {
                return null;
            }
            return CreateSerieDataObvoLio(serie, rdc);
        }

        internal SerieDataService(GlobalDataService globalDataService, ContactDataService contactDataService,
            CommercialisationDataService commercialisationDataService, IndexationDataService indexationDataService,
            AuteurDataService auteurDataService, DescriptionPhysiqueDataService descriptionPhysiqueDataService)
        {
            this.m_GlobalDataService = globalDataService;
            this.m_ContactDataService = contactDataService;
            this.m_CommercialisationDataService = commercialisationDataService;
            this.m_IndexationDataService = indexationDataService;
            this.m_AuteurDataService = auteurDataService;
            this.m_DescriptionPhysiqueDataService = descriptionPhysiqueDataService;
        }

		/// <summary>
		/// Walks the collection links breadth first from the given ids and maps each child to
		/// exactly one parent. Parents found on one pass become the next pass's frontier, so the
		/// result covers every ancestor, not only the direct parents of the inputs. The loop ends
		/// once a pass discovers no series that has not been seen before.
		/// </summary>
		public static Dictionary<int, int> GetIdChildToIdParentDictionary(IEnumerable<int> idSerieList, RefonteDataContext rdc)
		{
			var idSeries = new HashSet<int>(idSerieList);
			var idToDoList = idSeries.ToList();
			var dictionary = new Dictionary<int, int>();

			// Ranks link sources by indexing with IdSource, where a lower rank is preferred.
			// Source 2 gets rank 3 and source 3 gets rank 2, so a link from source 3 beats one
			// from source 2. Every IdSource must lie between 0 and 3 to index this array.
			var sourceOrder = new byte[] { 0, 1, 3, 2 };
			while (idToDoList.Count != 0)
			{
				// One query per pass fetches the collection links of the whole frontier. ToList
				// before ordering moves the sort into memory, where the local sourceOrder array
				// can be indexed. Ordering by child first groups each child's candidate links
				// together.
				var list = rdc.Serie_Liaison
					.Where(sl => idToDoList.Contains(sl.IdSerie) &&
						sl.IdTypeLiaison == SerieTypeLiaison.Collection.GetId())
					.Select(sl => new { IdChild = sl.IdSerie, IdParent = sl.IdSerieLie, sl.IdSource })
					.ToList()
					.OrderBy(c => c.IdChild)
					.ThenBy(c => sourceOrder[c.IdSource])
					.ToList();

				idToDoList.Clear();
				foreach (var item in list)
				{
					// After the sort, the first row for a child is its best-ranked link, and later
					// rows for that child are ignored. idSeries.Add succeeds only for a series
					// never seen, so a shared ancestor or a cycle is queued once, which guarantees
					// the loop ends. For example, with input 5, links 5→9 (source 2) and 5→7
					// (source 3) give 5→7, and 7 is queued.
					if (!dictionary.ContainsKey(item.IdChild))
					{
						dictionary[item.IdChild] = item.IdParent;
						if (idSeries.Add(item.IdParent))
						{
							idToDoList.Add(item.IdParent);
						}
					}
				}
			}
			return dictionary;
		}

        /// <summary>
        /// Builds one LocalSerieData per requested id, with its ancestors attached through Parent.
        /// It loads active appellations for the inputs and all their ancestors in one query, then
        /// asks ObvoLio only for series missing a key field. Any id still absent gets a numbered
        /// placeholder, and finally the parent objects are linked.
        /// </summary>
        private static IDictionary<int, LocalSerieData> GetLocalSerieData(IEnumerable<int> idsSeries, RefonteDataContext rdc)
        {
            var inputList = SynoVex.Utility.CollectionUtils.EnsureList(idsSeries);
            if (inputList.Count == 0)
            {
                return new Dictionary<int, LocalSerieData>();
            }

            
            Dictionary<int, int> idChildToIdParent = GetIdChildToIdParentDictionary(inputList, rdc);
            // Ancestors are included so their data objects exist to be chained as Parent below.
            // Union also drops duplicates between inputs and parents.
            List<int> allIds = inputList.Union(idChildToIdParent.Values).ToList();

            // The ToDictionary below throws unless each series has at most one active appellation.
            var query = rdc.Serie_Appellation
                .Where(appellation => allIds.Contains(appellation.IdSerie) &&
                    appellation.IdTypeAppellation == Constants.Serie.TypeAppellation.IdActif)
                .Select(appellation => new LocalSerieData
                {
                    IdSerie = appellation.IdSerie,
                    TitreDetails = appellation.GetTitreDetails(),
                    IsTitreObvoLio = false,
                    ISSN = appellation.Serie_Fiche.ISSN,
                    TitreSignificatif = appellation.Serie_Fiche.TitreSignificatif,
                    DateDebut = appellation.Serie_Fiche.DateDebut,
                    Presentation = appellation.Serie_Fiche.Presentation,
                    IdCategorie = appellation.Serie_Fiche.IdCategorie
                });
            var allIdsDictionary = query.ToDictionary(f => f.IdSerie);
            // A series counts as complete only with a non-empty title, an ISSN, a start date and a
            // category. TitreSignificatif and Presentation are not checked, so a series missing
            // only those is never looked up in ObvoLio.
            var completedIds = new HashSet<int>(allIdsDictionary.Values
                .Where(lsd => !lsd.TitreDetails.IsEmpty() && lsd.ISSN != null
                    && lsd.DateDebut != null && lsd.IdCategorie.HasValue)
                .Select(lsd => lsd.IdSerie));
            var uncompletedIds = allIds.Where(id => !completedIds.Contains(id)).ToList();

            if (uncompletedIds.Count > 0)
            {
                // A single query fetches the ObvoLio data for every incomplete series. Series
                // without an ObvoLio link return no row, so they keep their local values or
                // receive a placeholder later.
                var uncompletedQuery = rdc.ObvoLio_Serie.Where(obvolio => uncompletedIds.Contains(obvolio.Serie_LiaisonObvoLio.IdSerie))
                    .Select(obvolio => new
                    {
                        obvolio.Serie_LiaisonObvoLio.IdSerie,
                        Titre = obvolio.TitreNorme(TitreFormat.Welnolia),
                        ISSN = obvolio.ISSN,
                        TitreSignificatif = obvolio.IsTitreSignificatif,
                        QuandCreation = obvolio.QuandCreation,
                        IdCategorie = obvolio.IdCategorie
                    });
                foreach (var item in uncompletedQuery)
                {
                    LocalSerieData localSerieData;
                    if (allIdsDictionary.TryGetValue(item.IdSerie, out localSerieData))
                    {
                        // National-library values only fill empty fields. A local value always
                        // wins. IsTitreObvoLio marks that the title came from the national library.
                        if (localSerieData.TitreDetails.IsEmpty())
                        {
                            // This writes into the existing TitreDetails object rather than
                            // replacing it, so any other parts of that object are kept.
                            localSerieData.TitreDetails.Titre.Libelle = item.Titre;
                            localSerieData.IsTitreObvoLio = true;
                        }
                        if (localSerieData.ISSN == null)
                        {
                            localSerieData.ISSN = item.ISSN;
                        }
                        if (localSerieData.DateDebut == null)
                        {
                            localSerieData.DateDebut = item.QuandCreation.ToObvoLioDate();
                        }
                        if (!localSerieData.IdCategorie.HasValue)
                        {
                            localSerieData.IdCategorie = item.IdCategorie;
                        }
                    }
                    else
                    {
                        // A series with no active appellation takes every value from ObvoLio,
                        // including TitreSignificatif, which the fill branch above never
                        // overwrites.
                        allIdsDictionary[item.IdSerie] = new LocalSerieData
                            {
                                IdSerie = item.IdSerie,
                                TitreDetails = new TitreDetails(item.Titre),
                                IsTitreObvoLio = true,
                                ISSN = item.ISSN,
                                TitreSignificatif = item.TitreSignificatif,
                                DateDebut = item.QuandCreation.ToObvoLioDate(),
                                IdCategorie = item.IdCategorie
                            };
                    }
                }
            }
            // Ids that neither source returned get an object whose only title is the series number
            // between guillemets, so every id in allIds has an entry before linking.
            CollectionUtils.EnsureKeysExist(allIdsDictionary, allIds, id => new LocalSerieData
            {
                IdSerie = id,
                TitreDetails = new TitreDetails("«" + Serie.NoCalipse(id) + "»")
            });
            // Before a parent is attached, its ancestor chain is walked to see whether it already
            // reaches the child. With links 5→7 and 7→5, the first pair sets 5.Parent = 7. For the
            // second pair the walk goes from 5 to its Parent 7, which is the child, so the link is
            // skipped. Which link survives depends on the dictionary's enumeration order.
            foreach (var pair in idChildToIdParent)
            {
                LocalSerieData parentData;
                LocalSerieData childData;
                if (allIdsDictionary.TryGetValue(pair.Value, out parentData) &&
                    allIdsDictionary.TryGetValue(pair.Key, out childData))
                {
                    // A cycle of parent links is cut where it would close, as GetTitreParents
                    // stops at a series already visited.
                    var ancestor = parentData;
                    while (ancestor != null && ancestor != childData)
                        ancestor = ancestor.Parent;
                    if (ancestor == null)
                        childData.Parent = parentData;
                }
            }

            // Only the requested ids are returned, and ancestors stay reachable through Parent.
            // Duplicate input ids make ToDictionary throw, which is why GetIssnTitresAutorites
            // applies Distinct first.
            return inputList
                .ToDictionary(id => id, id => allIdsDictionary[id]);
        }

        /// <summary>
        /// When needsSerieDetails is true, also fills the director, publics and models of every
        /// returned series and of every ancestor. Each kind of detail takes one batched query plus
        /// in-memory lookups.
        /// </summary>
        public static IDictionary<int, LocalSerieData> GetLocalSerieData(IEnumerable<int> idsSeries, RefonteDataContext rdc, bool needsSerieDetails)
        {
            var localSerieDataDictionary = GetLocalSerieData(idsSeries, rdc);

            if (needsSerieDetails)
            {
                // Collects every object on each Parent chain. An ancestor shared by several inputs
                // is added several times, and the lookup then just assigns the same values to it
                // more than once.
                var localSeriesDataList = new List<LocalSerieData>();
                foreach (var localSeriesData in localSerieDataDictionary.Values)
                {
                    LocalSerieData item = localSeriesData;
                    do
                    {
                        localSeriesDataList.Add(item);
                        item = item.Parent;
                    }
                    while (item != null);
                }
                var lookUpIdSerieToLocalSerieData = localSeriesDataList.ToLookup(item => item.IdSerie);

                var idsSerie = localSeriesDataList.Select(item => item.IdSerie).Distinct();
                // Directors are author links with contribution code S01. If a series has several,
                // each assignment overwrites the previous one, so the last row read wins.
                var qDirecteurs = rdc.Serie_LiaisonAuteur.Where(l => idsSerie.Contains(l.IdSerie) &&
                    l.IdCodeContribution == Constants.Auteur.CodeContribution.S01);
                var sDirecteurs = qDirecteurs.Select(l => new { l.IdSerie, l.IdAuteur }).ToList();
                var dictFormesAutoritesNormees = AuteurDataService.GetFormesAutorites(sDirecteurs.Select(l => l.IdAuteur).Distinct().ToList(), false, rdc, false);

                foreach (var auteur in sDirecteurs)
                {
                    AuteurDataService.FormeAutorite formeAutorite;
                    // A director whose authority form is not in the returned dictionary is skipped
                    // and leaves Directeur unset.
                    if (dictFormesAutoritesNormees.TryGetValue(auteur.IdAuteur, out formeAutorite))
                    {
                        foreach (var item in lookUpIdSerieToLocalSerieData[auteur.IdSerie])
                        {
                            item.Directeur = formeAutorite.Libelle;
                        }
                    }
                }
                var qPublics = rdc.Serie_LiaisonPublic.Where(p => idsSerie.Contains(p.IdSerie));
                var sPublics = qPublics.Select(p => new { p.IdSerie, p.IdPublic }).ToList();
                foreach (var lookUpIdSerieToPublics in sPublics.ToLookup(item => item.IdSerie, item => item.IdPublic))
                {
                    foreach (var item in lookUpIdSerieToLocalSerieData[lookUpIdSerieToPublics.Key])
                    {
                        // Replaces the whole list with this series' publics, so series with no
                        // public rows keep whatever IdPublic already held.
                        item.IdPublic = lookUpIdSerieToPublics.ToList();
                    }
                }
                var qModeles = rdc.Serie_Modele.Where(m => idsSerie.Contains(m.IdSerie));
                var sModeles = qModeles.Select(m => new { m.IdSerie, m.IdCategorie, m.ModelePDD }).ToList();
                // Each model's category is paired with its PDD, which is deserialized from the
                // stored binary column while the lookup is built in memory.
                foreach (var lookUpIdSerieToModeles in sModeles
                    .ToLookup(item => item.IdSerie, item => Tuple.Create(item.IdCategorie, SerializationHelper.ConvertFromBinary<Enregistrement.PDD>(item.ModelePDD))))
                {
                    foreach (var item in lookUpIdSerieToLocalSerieData[lookUpIdSerieToModeles.Key])
                    {
                        item.Modele = lookUpIdSerieToModeles.ToList();
                    }
                }

            }

            return localSerieDataDictionary;
        }

        /// <summary>
        /// Returns, for each distinct id, a two-element array holding the ISSN and the title given
        /// by GetTitle(false), both taken from the merged local and ObvoLio data.
        /// </summary>
        public static IDictionary<int, string[]> GetIssnTitresAutorites(ICollection<int> idsSeries, RefonteDataContext rdc)
        {
            var dictionary = GetLocalSerieData(idsSeries.Distinct().ToList(), rdc, false);
            var result = new Dictionary<int, string[]>();

            foreach (var pair in dictionary)
            {
                result.Add(pair.Key, new[] { pair.Value.ISSN, pair.Value.GetTitle(false) });
            }

            return result;
        }

        private static string[] GetTitreParents(int idSerie, RefonteDataContext rdc)
        {
            // Seeds the visited set with the starting series, so a parent chain that loops back to
            // it stops instead of recursing forever.
            return GetTitreParents(idSerie, rdc, new HashSet<int> { idSerie });
        }

        /// <summary>
        /// Returns the ancestor titles as [full title chain, key title chain], without the series'
        /// own titles. For chain 1→2→3 called with 1, it reads the titles of 2, then recurses on 2
        /// to get those of 3. s[0] becomes "T3. T2", and the caller adds its own title after that.
        /// Both slots stay null when there is no parent.
        /// </summary>
        private static string[] GetTitreParents(int idSerie, RefonteDataContext rdc, HashSet<int> visited)
        {
            string[] s = new string[2];
            s[0] = s[1] = null;

            byte[] sourceOrder = new byte[] { 0, 1, 3, 2 };

            // Only the best-ranked parent is kept, using the same sourceOrder ranking as
            // GetIdChildToIdParentDictionary. AsEnumerable moves the ordering into memory so the
            // local array can be indexed.
            var sIdParent = rdc.Serie_Liaison.Where(sl => sl.IdSerie == idSerie &&
                sl.IdTypeLiaison == SerieTypeLiaison.Collection.GetId())
                .Select(sl => new { sl.IdSerieLie, sl.IdSource });
            var idParent = sIdParent.Select(i => new { i.IdSerieLie, i.IdSource })
                .AsEnumerable()
                .OrderBy(c => sourceOrder[c.IdSource])
                .Select(i => (int?)i.IdSerieLie)
                .FirstOrDefault();

			if (idParent.HasValue)
			{
				// A parent with no fiche leaves both slots null here, so only ObvoLio can supply
				// its titles.
				Serie_Fiche serieFicheParent = rdc.Serie_Fiche.SingleOrDefault(s1 => s1.IdSerie == idParent.Value);			
				if (serieFicheParent != null)
				{
					Serie_Appellation appellationActive = serieFicheParent.AppellationActive;
                    if (appellationActive != null)
                    {
                        s[0] = appellationActive.GetTitre(TitreFormat.Welnolia);
                    }
                    s[1] = serieFicheParent.GetTitreCle();
				}

				// ObvoLio fills only the slots left empty. A flag set here exempts that title from
				// the grand-parent prefix, matching how the callers treat their own ObvoLio
				// titles.
				SerieObvoLioQueryData serieObvoLio = m_Query_SerieObvoLio(rdc, idParent.Value);

				bool titreNormeFromObvoLio = false, titreCleNormeFromObvoLio = false;
				if (serieObvoLio != null)
				{
					if (string.IsNullOrEmpty(s[0]))
					{
						s[0] = serieObvoLio.TitreNorme;
						titreNormeFromObvoLio = true;
					}

					if (string.IsNullOrEmpty(s[1]))
					{
						s[1] = serieObvoLio.TitreCleNorme;
						titreCleNormeFromObvoLio = true;
					}
				}

				// The recursion stops once both parent titles came from ObvoLio. visited.Add also
				// returns false for a series already on the path, which cuts cycles.
				if ((!titreNormeFromObvoLio || !titreCleNormeFromObvoLio) && visited.Add(idParent.Value))
				{
					//Recherche dans les titres parents
					string[] parentTitres = GetTitreParents(idParent.Value, rdc, visited);

					if ((!titreNormeFromObvoLio) && (!string.IsNullOrEmpty(parentTitres[0])))
					{
						s[0] = parentTitres[0] + ". " + s[0];
					}

					if ((!titreCleNormeFromObvoLio) && (!string.IsNullOrEmpty(parentTitres[1])))
					{
						s[1] = parentTitres[1] + ". " + s[1];
					}
				}
			}

			return s;
		}

        /// <summary>
        /// Builds the full detail view in a fixed order: management data, fiche, marques and
        /// authors, ObvoLio fallback, parent prefix, linked series, contacts, then indexation
        /// lists. The display label is set only after prefixing, so it reflects the final titles.
        /// </summary>
        private SerieData CreateSerieData(Serie_Serie dbSerie, RefonteDataContext rdc)
        {
            SerieData serieData = new SerieData(dbSerie.Id);

            CommonDataUtils.SetCreationMiseAJour(serieData, dbSerie);
            CommonDataUtils.SetGestionData(serieData, dbSerie, rdc.Serie_Historique, sh => sh.IdSerie == dbSerie.Id);
            CommonDataUtils.SetBlockGestionDataList(serieData, m_BlockGestionList, rdc.Serie_Gestion, sg => sg.IdSerie == dbSerie.Id);
            serieData.NoCalipse = dbSerie.NoSerie();

            Serie_Fiche serieFiche = dbSerie.Serie_Fiche;
            serieData.Ingres_co_cnonotice = dbSerie.Ingres_co_cnonotice;
            serieData.Ingres_ds_cnodoc = dbSerie.Ingres_ds_cnodoc;
            if (serieFiche != null)
            {
                Serie_Appellation appellationActive = serieFiche.AppellationActive;

                if (appellationActive != null)
                {
                    serieData.TitreNorme = appellationActive.GetTitre(TitreFormat.Welnolia);
                    serieData.TitreSignificatif = (appellationActive.Serie_Fiche.TitreSignificatif) ? "Oui" : "Non";
                    serieData.Variantes = appellationActive.GetVariantes(TitreFormat.Welnolia);
                }

                    serieData.TitreCleNorme = serieFiche.GetTitreCle();
                    serieData.IdCategorieSerie = serieFiche.IdCategorie;
                    serieData.IdPeriodicite = serieFiche.IdPeriodicite;
                    serieData.IdLangue = serieFiche.IdLangues;
                    serieData.IdTypeNumerotation = serieFiche.IdTypeNumerotation;
                    serieData.ISSN = serieFiche.ISSN;
                    serieData.Presentation = serieFiche.Presentation;
                    serieData.Consigne = serieFiche.Consigne;
                    serieData.DateDebut = serieFiche.DateDebut.ToDisplayDateString(false);
                    serieData.DateFin = serieFiche.DateFin.ToDisplayDateString(false);
                    serieData.Graphique = serieFiche.Graphique;
                    serieData.MentionWelnolia = serieFiche.MentionResponsabilite;
            }

            // Loaded for every series, with or without a fiche, unlike GetSerieListData.
            serieData.Marques = GetMarques(dbSerie.Id, rdc);
            serieData.Auteurs = GetAuteurs(dbSerie.Id, rdc).Auteurs;

            bool titreNormeFromObvoLio = false, titreCleNormeFromObvoLio = false; // pour savoir si on trouve un titre lors de la recherche dans ObvoLio

            // IdObvoLio is copied whenever a link exists. The remaining fields are filled only
            // where the local value is empty.
            var serieObvoLio = m_Query_SerieObvoLio(rdc, dbSerie.Id);

            if (serieObvoLio != null)
            {
                serieData.IdObvoLio = serieObvoLio.IdObvoLio;

                if (string.IsNullOrEmpty(serieData.TitreNorme))
                {
                    serieData.TitreNorme = serieObvoLio.TitreNorme;
                    titreNormeFromObvoLio = true;
                }

                if (string.IsNullOrEmpty(serieData.TitreCleNorme))
                {
                    serieData.TitreCleNorme = serieObvoLio.TitreCleNorme;
                    titreCleNormeFromObvoLio = true;
                }

                // An empty ISSN is replaced here as well, while GetSerieListData and the export
                // path replace only a null ISSN.
                if (string.IsNullOrEmpty(serieData.ISSN))
                    serieData.ISSN = serieObvoLio.ISSN;

                if (!serieData.IdTypeNumerotation.HasValue)
                    serieData.IdTypeNumerotation = serieObvoLio.IdTypeNumerotation;

                if (serieData.IdLangue == null)
                    serieData.IdLangue = serieObvoLio.IdLangue;

                if (!serieData.IdCategorieSerie.HasValue)
                    serieData.IdCategorieSerie = serieObvoLio.IdCategorieSerie;

                if (!serieData.IdPeriodicite.HasValue)
                    serieData.IdPeriodicite = serieObvoLio.IdPeriodicite;

                // Only filled when an ObvoLio row exists, so MentionsObvoLio stays unset for
                // unlinked series.
                serieData.MentionsObvoLio = serieObvoLio.Mentions;
            }

            if (!titreNormeFromObvoLio || !titreCleNormeFromObvoLio)
            {
                //Recherche dans les titres parents
                string[] parentTitres = GetTitreParents(dbSerie.Id, rdc);

                if ((!titreNormeFromObvoLio) && (!string.IsNullOrEmpty(parentTitres[0])))
                {
                    serieData.TitreNorme = parentTitres[0] + ". " + serieData.TitreNorme;
                }

                if ((!titreCleNormeFromObvoLio) && (!string.IsNullOrEmpty(parentTitres[1])))
                {
                    serieData.TitreCleNorme = parentTitres[1] + ". " + serieData.TitreCleNorme;
                }
            }

            // Linked series are grouped into one entry per link type. Each linked series is
            // resolved through GetSerieListData, which runs its own fiche, ObvoLio and
            // parent-title queries for each link. A link whose target series is missing is
            // skipped.
            Dictionary<short, SerieData.Liaison> dictionary = new Dictionary<short, SerieData.Liaison>();
            foreach (Serie_Liaison liaison in dbSerie.Serie_Liaison)
            {
                Serie_Serie serieLie = liaison.IdSerieLieSerie_Serie;

				if (serieLie != null)
				{
					var serieListData = GetSerieListData(serieLie.Id, rdc);
					SerieData.Liaison liaison_;
					if (!dictionary.TryGetValue(liaison.IdTypeLiaison, out liaison_))
					{
						liaison_ = new SerieData.Liaison { IdTypeLiaison = liaison.IdTypeLiaison, Libelle = GetTypeLiaison(liaison.IdTypeLiaison) };
						dictionary.Add(liaison.IdTypeLiaison, liaison_);
					}
					liaison_.Items.Add(new SerieData.Liaison.Item
					{
						IdSerie = serieLie.Id,
						TitreSerie = serieListData.TitreNorme,
						IdObvoLio = serieListData.IdObvoLio,
						ISSN = serieListData.ISSN
					});
				}
			}
            // Groups are listed by ascending type id, not by the order the links were read.
            serieData.Liaisons = dictionary.Values.OrderBy(l => l.IdTypeLiaison).ToList();

            serieData.LienContactData =
                m_ContactDataService.GetLienContactData(
                    new EntiteReference(2, serieData.IdSerie), rdc);
            
            // The reference label prefers the key title and falls back to the full title when the
            // key title is null or empty; both already carry any parent prefix.
            serieData.EntiteReferenceLibelle.Libelle = !string.IsNullOrEmpty(serieData.TitreCleNorme) ? serieData.TitreCleNorme : serieData.TitreNorme;
            // Themes and publics are ordered by id, and genres by their Rang. Theme labels come
            // from the indexation service, while public and genre labels use LibelleFr.
            serieData.IdsTheme = (from slt in dbSerie.Serie_LiaisonTheme
                                  orderby slt.IdTheme
                                  select new SynoVex.Welnolia.Refonte.DataContracts.IdCodeLibelle<int>(slt.IdTheme, 
                                  slt.Indexation_Theme.Code, 
                                  m_IndexationDataService.GetThemeLibelle(slt.IdTheme, true))).ToList();

            serieData.IdsPublic = (from slp in dbSerie.Serie_LiaisonPublic
                                   orderby slp.IdPublic
                                   select new SynoVex.Welnolia.Refonte.DataContracts.IdCodeLibelle<int>(slp.IdPublic, 
                                   slp.Indexation_Public.Code, 
                                   slp.Indexation_Public.LibelleFr)).ToList();

            serieData.IdsGenre =
                (from slg in dbSerie.Serie_LiaisonGenre
                 orderby slg.Rang
                 select new SynoVex.Welnolia.Refonte.DataContracts.IdCodeLibelle<int>(slg.IdGenre, 
                 slg.Indexation_Genre.Code, 
                 slg.Indexation_Genre.LibelleFr)).ToList();
            // AsEnumerable stops the database query at the raw columns, so the Dewey code and
            // label service calls run in memory for each row. Rows are ordered by IdDewey, while
            // FillIndexationData orders them by Rang.
            var query = (from p in dbSerie.Serie_LiaisonDewey orderby p.IdDewey 
                         select new { p.IdDewey, p.IdNotationGeographique, OC = p.OeuvreOuCritique }).AsEnumerable()
                         .Select(p => new SynoVex.Welnolia.Refonte.DataContracts.IdCodeLibelle<int>(
                         p.IdDewey,
                         m_IndexationDataService.GetDeweyIndiceNgOcCode(p.IdDewey, p.IdNotationGeographique, LienDeweyHelpers.LienDeweyUtils.OCFromDb(p.OC)),
                         m_IndexationDataService.GetDeweyIndiceNgLibelle(p.IdDewey, p.IdNotationGeographique)));
            serieData.IdsDewey = query.ToList();
            return serieData;
        }

        /// <summary>
        /// Builds a view from ObvoLio data only, with no local fiche values. It returns null when
        /// the series has no ObvoLio link. Labels for category, periodicity, language and numbering
        /// type are resolved from the ids read.
        /// </summary>
        private SerieDataObvoLio CreateSerieDataObvoLio(Serie_Serie serie, RefonteDataContext rdc)
        {
            SerieDataObvoLio serieData = new SerieDataObvoLio();
            var serieObvoLio = m_Query_SerieObvoLio(rdc, serie.Id);
            if (serieObvoLio == null)
            {
                return null;
            }

            serieData.TitreCleNorme = serieObvoLio.TitreCleNorme;
            // Trailing whitespace is removed from the ISSN, and a null ISSN stays null.
            serieData.ISSN = serieObvoLio.ISSN != null ? serieObvoLio.ISSN.TrimEnd() : null;
            serieData.IdCategorieSerie = serieObvoLio.IdCategorieSerie;
            serieData.TitreNorme = serieObvoLio.TitreNorme;
            // The fixed prefix is added only to this top-level id. Linked items below keep the raw
            // id from GetSerieListData.
            serieData.IdObvoLio = "FRBNF" + serieObvoLio.IdObvoLio;
            serieData.IdPeriodicite = serieObvoLio.IdPeriodicite;
            serieData.IdTypeNumerotation = serieObvoLio.IdTypeNumerotation;
            serieData.IdLangue = serieObvoLio.IdLangue;
            serieData.IdStatut = serieObvoLio.IdStatut;
            serieData.Mentions = serieObvoLio.Mentions;

            serieData.Categorie = GetCategorie(serieData.IdCategorieSerie);
            serieData.Periodicite = GetPeriodicite(serieData.IdPeriodicite);
            serieData.Langue = m_GlobalDataService.IdLanguesToString(serieData.IdLangue);
            serieData.TypeNumerotation = GetTypeNumerotation(serieData.IdTypeNumerotation);

            var dictionary = new Dictionary<short, SerieDataObvoLio.Liaison>();
            // Links come from the ObvoLio side and are mapped back to local series through their
            // own ObvoLio link. SingleOrDefault requires at most one local series per ObvoLio id,
            // and ObvoLio targets with no local series are skipped.
            foreach (ObvoLio_SerieLiaison l in rdc.ObvoLio_SerieLiaison.Where(l => l.IdObvoLioSerie == serieObvoLio.IdObvoLio))
            {
                Serie_Serie serieLie = rdc.Serie_Serie.SingleOrDefault(s =>
                    s.Serie_LiaisonObvoLio.IdObvoLio == l.IdObvoLioSerieLie);

				if (serieLie != null)
				{
					var serieListData = GetSerieListData(serieLie.Id, rdc);
					SerieDataObvoLio.Liaison liaison_;
					if (!dictionary.TryGetValue(l.IdTypeLiaison, out liaison_))
					{
						liaison_ = new SerieDataObvoLio.Liaison {IdTypeLiaison = l.IdTypeLiaison, Libelle = GetTypeLiaison(l.IdTypeLiaison)};
						dictionary.Add(l.IdTypeLiaison, liaison_);
					}
					// Linked items show the key title here, while CreateSerieData shows TitreNorme
					// for its linked items.
					liaison_.Items.Add(new SerieDataObvoLio.Liaison.Item
					{
						TitreSerie = serieListData.TitreCleNorme,
						IdObvoLio = serieListData.IdObvoLio,
						ISSN = serieListData.ISSN
					});
				}
			}
            serieData.Liaisons = dictionary.Values.OrderBy(l => l.IdTypeLiaison).ToList();
            serieData.CreationObvoLioQuand = serieObvoLio.QuandCreation.ToDisplayWeekdayDateTime();
            return serieData;
        }

        /// <summary>
        /// Remplit les données du <paramref name="indexationData"/> relatives
        /// à la série d'identifiant <paramref name="idSerie"/>.
        /// </summary>
        /// <param name="indexationData">L'objet où seront remplis les données. CE PARAMETRE PEUT NE PAS ETRE UN NOUVEAU (il peut deja contenir des informations)</param>
        /// <param name="idSerie">L'identifiant de la série à usiner.</param>
        /// <param name="rdc">Le DataContext à utiliser.</param>
        public void FillIndexationData(IndexationData indexationData, int idSerie, RefonteDataContext rdc)
        {
            // Each of the four lists is replaced outright. Other fields of indexationData, which
            // may already be filled, are left untouched. Theme, genre and Dewey follow Rang, while
            // publics come in no specified order.
            indexationData.Theme =
                (from p in rdc.Serie_LiaisonTheme.OrderBy(p => p.Rang)
                 where p.IdSerie == idSerie
                 select p.IdTheme).ToList();

            indexationData.Genre =
                (from p in rdc.Serie_LiaisonGenre.OrderBy(p => p.Rang)
                 where p.IdSerie == idSerie
                 select p.IdGenre).ToList();

            indexationData.Public =
                (from p in rdc.Serie_LiaisonPublic
                 where p.IdSerie == idSerie
                 select p.IdPublic).ToList();

            indexationData.Dewey =
                (from p in rdc.Serie_LiaisonDewey.OrderBy(p => p.Rang)
                 where p.IdSerie == idSerie
                    select new LienDewey
                    {
                        IdDewey = p.IdDewey,
                        IdNotationGeographique = p.IdNotationGeographique,
                        OeuvreOuCritique = LienDeweyHelpers.LienDeweyUtils.OCFromDb(p.OeuvreOuCritique)
                    }).ToList();
        }

        public static SerieMarqueLiaisonsData GetMarques(int idSerie,
            RefonteDataContext rdc)
        {
            // All marque links of the series are read once, then split in memory into active and
            // historical links.
            var serieLiaisonMarque = rdc.Serie_LiaisonMarque.Where(sm => sm.IdSerie == idSerie)
                .ToList();
            var idsMarques = serieLiaisonMarque.Select(m => m.IdMarque).ToList();
            // Labels for every marque are fetched in one call. The indexer below expects a label
            // for each IdMarque and throws on a missing key.
            var libellesMarque = MarqueDataService.GetFormeLongueReferenceActive(idsMarques, rdc);
            var result = new SerieMarqueLiaisonsData();
            // Active links are those not flagged Historique, kept in their Rang order.
            var actives =
                 serieLiaisonMarque
                    .Where(lm => !lm.Historique)
                    .OrderBy(lm => lm.Rang)
                    .Select(lm => new SerieMarqueLiaisonData() { Marque = new EntiteReferenceLibelle(7, lm.IdMarque, libellesMarque[lm.IdMarque]), DateDebut = lm.DateDebut, DateFin = lm.DateFin, Coéditeur = lm.Coediteur });
            result.Actives = actives.ToList();
            
            // Historical links come newest first by end date. A null end is treated as the latest
            // possible date, so an open-ended link sorts first. Ties fall back to the start date,
            // also descending, with a null start treated as the earliest date and so sorted last.
            var historiques =
                serieLiaisonMarque.Where(lm => lm.Historique)
                    .OrderByDescending(lm => (lm.DateFin != null) ? lm.DateFin.Value : DateTime.MaxValue)
                    .ThenByDescending(lm => (lm.DateDebut != null) ? lm.DateDebut.Value : DateTime.MinValue)
                    .Select(lm => new SerieMarqueLiaisonData() { Marque = new EntiteReferenceLibelle(7, lm.IdMarque, libellesMarque[lm.IdMarque]), DateDebut = lm.DateDebut, DateFin = lm.DateFin, Coéditeur = lm.Coediteur });
            result.Historiques = historiques.ToList();
            return result;
        }

        /// <summary>
        /// Returns the series' authors in Rang order with their contribution codes. Each author id
        /// must have an authority form in the returned dictionary, because the indexer throws
        /// otherwise.
        /// </summary>
        public SerieAuteurs GetAuteurs(int idSerie, RefonteDataContext rdc)
        {
            var serieAuteurs = rdc.Serie_LiaisonAuteur.Where(sa => sa.IdSerie == idSerie)
                .OrderBy(sa => sa.Rang)
                .Select(sa => new { sa.IdAuteur, sa.IdCodeContribution })
                .ToList();
            var dictFormesAutoritesNormees = AuteurDataService.GetFormesAutorites(serieAuteurs.Select(i => i.IdAuteur).ToList(), true, rdc, false);

            var auteurs = serieAuteurs
                .Select(auteur => new SerieAuteurData
                {
                    AuteurERL = new EntiteReferenceLibelle(1, auteur.IdAuteur, dictFormesAutoritesNormees[auteur.IdAuteur].Libelle),
                    IdContribution = auteur.IdCodeContribution
                });
            return new SerieAuteurs
            {
                Auteurs = auteurs.ToList()
            };
        }

        /// <summary>
        /// Collects every title form of a series, the ObvoLio forms first and then the local fiche
        /// forms, each parsed from its stored XML. Appellations is always a list, empty when the
        /// series has no fiche.
        /// </summary>
        public static SerieTitres GetTitres(int idSerie, RefonteDataContext rdc)
        {
            var serieTitres = new SerieTitres();
            serieTitres.Appellations = new List<Appellation>();
            // SingleOrDefault expects at most one ObvoLio row linked to the series.
            ObvoLio_Serie obvolioSerie = rdc.ObvoLio_Serie.SingleOrDefault(a => a.Serie_LiaisonObvoLio.IdSerie == idSerie);

            if (obvolioSerie != null)
            {
                serieTitres.TitreCleObvoLio = ObvoLioFormeUtils.TitreCleFromObvoLioTitreXml(obvolioSerie.TitreCle);
                serieTitres.TitreCleAbregeObvoLio = ObvoLioFormeUtils.TitreCleFromObvoLioTitreXml(obvolioSerie.TitreCleAbrege);
                serieTitres.TitresObvoLio = ObvoLioFormeUtils.ListTitreFromObvoLioTitreXml(obvolioSerie.Titre);
                serieTitres.VariantesObvoLio = ObvoLioFormeUtils.ListTitreFromObvoLioTitreXml(obvolioSerie.Variantes);
                serieTitres.TitresPrecedentsObvoLio = ObvoLioFormeUtils.ListTitreFromObvoLioTitreXml(obvolioSerie.TitrePrecedent);
                serieTitres.TitreDosObvoLio = ObvoLioFormeUtils.ListTitreFromObvoLioTitreXml(obvolioSerie.TitreDos);
                serieTitres.TitreCouvertureObvoLio = ObvoLioFormeUtils.ListTitreFromObvoLioTitreXml(obvolioSerie.TitreCouverture);
            }

            Serie_Fiche serieFiche = rdc.Serie_Fiche.SingleOrDefault(a => a.IdSerie == idSerie);

            // Without a fiche the result holds only the ObvoLio titles, or nothing at all when
            // there is no link either.
            if (serieFiche == null)
            {
                return serieTitres;
            }

            // Each local title column is parsed only when present, so an absent column leaves the
            // matching property null.
            if (serieFiche.TitreCle != null)
            {
                serieTitres.TitreCle = TitreCalipseUtils.TitreDetailsFromXml(serieFiche.TitreCle);
            }

            if (serieFiche.TitreAbrege != null)
            {
                serieTitres.TitreAbrege = TitreCalipseUtils.TitreDetailsFromXml(serieFiche.TitreAbrege);
            }

            if (serieFiche.TitreCouverture != null)
            {
                serieTitres.TitreCouverture = TitreCalipseUtils.TitreDetailsFromXml(serieFiche.TitreCouverture);
            }

            if (serieFiche.TitreDos != null)
            {
                serieTitres.TitreDos = TitreCalipseUtils.TitreDetailsFromXml(serieFiche.TitreDos);
            }

            if (serieFiche.TitreJaquette != null)
            {
                serieTitres.TitreJaquette = TitreCalipseUtils.TitreDetailsFromXml(serieFiche.TitreJaquette);
            }

            if (serieFiche.Titre4emeCouverture != null)
            {
                serieTitres.Titre4emeCouverture = TitreCalipseUtils.TitreDetailsFromXml(serieFiche.Titre4emeCouverture);
            }

            serieTitres.TitreSignificatif = serieFiche.TitreSignificatif;

            // Appellations of every type are returned, not only the active one. Each child element
            // of Variante becomes one variant, and a null Variante gives an empty variant list.
            foreach (Serie_Appellation appellation in serieFiche.Serie_Appellation)
            {
                Appellation a = Appellation.ServerCreate(appellation.Id, appellation.IdTypeAppellation);
                a.Variantes = new List<TitreDetails.SingleTitre>();
                a.Titre = TitreCalipseUtils.TitreDetailsFromXml(appellation.Titre);
                a.DateDebut = appellation.DateDebut;
                a.DateFin = appellation.DateFin;
                serieTitres.Appellations.Add(a);

                if (appellation.Variante != null)
                {
                    foreach (XElement titre in appellation.Variante.Elements())
                    {
                        TitreDetails.SingleTitre t = TitreCalipseUtils.SingleTitreFromXml(titre);
                        a.Variantes.Add(t);
                    }
                }
            }

            return serieTitres;
        }

        /// <summary>
        /// Starts the recursive fill with a copy of the input as the known set, so parents that are
        /// themselves among the inputs reuse the caller's objects.
        /// </summary>
        internal static void FillSerieExportData(Dictionary<int, SerieExportData> idSerieToSerieExportData, RefonteDataContext rdc)
        {
            FillSerieExportData(idSerieToSerieExportData, rdc, new Dictionary<int, SerieExportData>(idSerieToSerieExportData));
        }

        /// <summary>
        /// Fills the export objects for one level of series, then recurses on their collection
        /// parents not yet in known. Each child's surCollection is then pointed at its parent's
        /// object. The ObvoLio fallback runs last, so it only touches fields the local queries left
        /// empty. Every key of idSerieToSerieExportData must come from the same call, because the
        /// loops index it directly.
        /// </summary>
        private static void FillSerieExportData(Dictionary<int, SerieExportData> idSerieToSerieExportData, RefonteDataContext rdc, Dictionary<int, SerieExportData> known)
        {
            var idsSerie = idSerieToSerieExportData.Keys.ToArray();

            var serieQuery = from serieSerie in rdc.Serie_Serie
                             where idsSerie.Contains(serieSerie.Id)
                             select
                                 new
                                     {
                                         serieSerie.Id,
                                         serieSerie.Ingres_co_cnonotice
                                     };
            foreach (var serieItem in serieQuery)
            {
                var id = serieItem.Id;

                idSerieToSerieExportData[id].Ingres_co_cnonotice = serieItem.Ingres_co_cnonotice;
            }

            var fichesQuery = from serieFiche in rdc.Serie_Fiche
                              where idsSerie.Contains(serieFiche.IdSerie)
                              select
                                  new
                                      {
                                          serieFiche.IdSerie,
                                          serieFiche
                                      };
            foreach (var ficheItem in fichesQuery)
            {
                var id = ficheItem.IdSerie;
                var serieFiche = ficheItem.serieFiche;
                var serieExportData = idSerieToSerieExportData[id];
                var serieListData = serieExportData.listData;
                serieListData.IdCategorieSerie = serieFiche.IdCategorie;
                serieListData.IdTypeNumerotation = serieFiche.IdTypeNumerotation;
                serieListData.ISSN = serieFiche.ISSN;
                // The start date is cleaned, then trimmed; the null-conditional keeps a null date
                // null.
                serieListData.DateDebut = serieFiche.DateDebut.Cleanup()?.Trim();

                serieExportData.hasTitreSignificatif = serieFiche.TitreSignificatif;
                // The fiche's own mention goes into the list before any ObvoLio mentions, which
                // are appended at the end of this method.
                if (serieFiche.MentionResponsabilite != null && serieFiche.MentionResponsabilite.Length > 0)
                {
                    serieExportData.mentionResponsabiliteList.Add(serieFiche.MentionResponsabilite);
                }
            }

            // Only the active appellation supplies TitreNorme. Series without one leave it empty
            // for the ObvoLio step to fill.
            var appellationQuery = from sf in rdc.Serie_Fiche
                                   join sa in rdc.Serie_Appellation on sf.IdSerie equals sa.IdSerie
                                   where idsSerie.Contains(sf.IdSerie) && sa.IdTypeAppellation == Constants.Serie.TypeAppellation.IdActif
                                   select new { sf.IdSerie, Serie_Appellation = sa};
            foreach (var sAppellationItem in appellationQuery)
            {
                var id = sAppellationItem.IdSerie;
                var serieAppellation = sAppellationItem.Serie_Appellation;
                idSerieToSerieExportData[id].listData.TitreNorme = serieAppellation.GetTitre(TitreFormat.Welnolia);
            }

            var liaisonGenreQuery =
                rdc.Serie_LiaisonGenre.Where(lg => idsSerie.Contains(lg.IdSerie) && lg.Indexation_Genre.Code == "GRPO000");
            // A link to the genre whose code is GRPO000 marks the series; any number of such links
            // gives the same result.
            foreach (var serieGenre in liaisonGenreQuery.Select(lg => new { lg.IdSerie, lg }))
            {
                var id = serieGenre.IdSerie;
                idSerieToSerieExportData[id].isPoche = true;
            }
            var liaisonMarqueQuery = rdc.Serie_LiaisonMarque.Where(lm => idsSerie.Contains(lm.IdSerie));
            // When a series has several marque links, each row overwrites idMarque, so the last
            // row returned wins.
            foreach (var smItem in liaisonMarqueQuery.Select(lm => new { lm.IdSerie, lm }))
            {
                var id = smItem.IdSerie;
                idSerieToSerieExportData[id].idMarque = smItem.lm.IdMarque;
            }

            // This query joins marque links to the marque table. A non-null source id overwrites
            // the previous one, so with several marques the last non-null value wins.
            var qId = from sm in rdc.Serie_LiaisonMarque join s in rdc.Societe_Marque on sm.IdMarque equals s.Id
                      where idsSerie.Contains(sm.IdSerie)
                      select new
                                 {
                                     sm.IdSerie,
                                     IdSource = s.Ingres_so_irefsocie
                                 };
            foreach (var item in qId)
            {
                var id = item.IdSerie;
                var serieExportData = idSerieToSerieExportData[id];
                if (item.IdSource != null)
                {
                    serieExportData.Ingres_so_irefsocie = item.IdSource.Value;
                }
            }
            // These are the collection links of this level. A child with several parents ends with
            // the last one processed as its surCollection, not necessarily the best-ranked one.
            var query =
                rdc.Serie_Liaison.Where(sl => idsSerie.Contains(sl.IdSerie) &&
                    sl.IdTypeLiaison == SerieTypeLiaison.Collection.GetId());
            var sidParentOrChild = query.Select(sl => new { IdChild = sl.IdSerie, IdParent = sl.IdSerieLie });
            var idParents = sidParentOrChild.Select(x => x.IdParent).Distinct().ToArray();
            // Stops the recursion through FillSerieExportData once a level has no parents.
            if (idParents.Count() > 0)
            {
                // known is shared by every level of the recursion, so an ancestor reached from
                // several children maps to one export object. Only parents not yet in known are
                // created and filled.
                var pidSerieToPidSerieExportData = idParents.Where(idParent => !known.ContainsKey(idParent))
                    .ToDictionary(idParent => idParent, idParent => new SerieExportData(idParent));
                foreach (var pair in pidSerieToPidSerieExportData)
                {
                    known.Add(pair.Key, pair.Value);
                }
                // Parents already known were filled, or are being filled, further up.
                if (pidSerieToPidSerieExportData.Count > 0)
                    FillSerieExportData(pidSerieToPidSerieExportData, rdc, known);
                // This runs after the recursive call, so each parent object is already filled when
                // the child links to it.
                foreach (var item in sidParentOrChild)
                {
                    var id = item.IdChild;
                    var serieExportData = idSerieToSerieExportData[id];
                    if (known.ContainsKey(item.IdParent))
                    {
                        serieExportData.surCollection = known[item.IdParent];
                    }
                }
            }

            var obvolioSerieQuery = rdc.ObvoLio_Serie;
            var obvolioSerieLiaisonQuery = rdc.Serie_LiaisonObvoLio;
            // Loads, in one query, the ObvoLio data for every series of this level that has a
            // link, projected into the same shape as the compiled single-series query.
            var sObvoLioSerieQuery = obvolioSerieQuery
                .Join(obvolioSerieLiaisonQuery, bs => bs.IdNoticeSerie, liaison => liaison.IdObvoLio, (serie, liaison) => new { serie, liaison })
                .Where(h => idsSerie.Contains(h.liaison.IdSerie))
                .Select(h => new
                {
                    h.liaison.IdSerie,
                    Serie_Obvolio = new SerieObvoLioQueryData
                    {
                        IdObvoLio = h.liaison.ObvoLio_Serie.IdNoticeSerie,
                        IdPeriodicite = h.liaison.ObvoLio_Serie.IdPeriodicite,
                        IdStatut = h.liaison.ObvoLio_Serie.IdStatut,
                        IdTypeNumerotation = h.liaison.ObvoLio_Serie.IdTypeNumerotation,
                        TitreCleNorme = h.liaison.ObvoLio_Serie.TitreCleNorme,
                        TitreNorme = h.liaison.ObvoLio_Serie.TitreNorme(TitreFormat.Welnolia),
                        Mentions = h.liaison.ObvoLio_Serie.Mentions(),
                        ISSN = h.liaison.ObvoLio_Serie.ISSN,
                        IdCategorieSerie = h.liaison.ObvoLio_Serie.IdCategorie,
                        IdLangue = h.liaison.ObvoLio_Serie.IdLangues
                    }
                });
            foreach (var serieObvoLioItem in sObvoLioSerieQuery)
            {
                int id = serieObvoLioItem.IdSerie;
                SerieObvoLioQueryData serieObvoLio = serieObvoLioItem.Serie_Obvolio;
                SerieExportData serieExportData = idSerieToSerieExportData[id];
                var serieListData = serieExportData.listData;

                // National-library data only fills empty fields, except IdObvoLio, which is always
                // set.
                if (string.IsNullOrEmpty(serieListData.TitreNorme))
                {
                    serieListData.TitreNorme = serieObvoLio.TitreNorme;
                }

                if (serieListData.ISSN == null)
                    serieListData.ISSN = serieObvoLio.ISSN;

                if (!serieListData.IdCategorieSerie.HasValue)
                    serieListData.IdCategorieSerie = serieObvoLio.IdCategorieSerie;

                serieListData.IdObvoLio = serieObvoLio.IdObvoLio;

                if (!serieListData.IdTypeNumerotation.HasValue)
                    serieListData.IdTypeNumerotation = serieObvoLio.IdTypeNumerotation;

                // Every ObvoLio mention is appended after any fiche mention, with no duplicate
                // check.
                foreach (var m in serieObvoLio.Mentions)
                {
                    serieExportData.mentionResponsabiliteList.Add(m);
                }

            }
        }

        /// <summary>
        /// Ids must be unique, because ToDictionary throws on a duplicate. The returned dictionary
        /// holds only the requested ids, and parents are reachable through surCollection.
        /// </summary>
        public static Dictionary<int, SerieExportData> GetSerieExportData(int[] uniqueIdsSerie, RefonteDataContext rdc)
        {
            var idSerieToSerieExportData = uniqueIdsSerie.ToDictionary(id => id, id => new SerieExportData(id));

            FillSerieExportData(idSerieToSerieExportData, rdc);

            return idSerieToSerieExportData;
        }

        /// <summary>
        /// Convient au mode export
        /// </summary>
        public void GetSerieModeles(ModelesData mo, Serie_Serie serieData)
        {
            // Appends to the lists already in mo without clearing them: accompanying materials
            // first, then each model with its PDD deserialized from binary.
            var modeles = serieData.Serie_Modele.ToList();

            foreach (var m in serieData.Serie_MaterielAccompagnement.ToList())
            {
                mo.MaterielsAccompagnement.Add(new MaterielData { Description = m.Texte });
            }
            foreach (var o in modeles)
            {
                mo.Modeles.Add(new ModeleBaseData(o.Id, o.IdCategorie, SerializationHelper.ConvertFromBinary<Enregistrement.PDD>(o.ModelePDD)));
            }
        }

        public static string GetSerieDeletionImpact(int idSerie, RefonteDataContext rdc)
        {
            // Unlike the other lookups, a missing series raises EntityNotFoundException here
            // instead of returning null.
            Serie_Serie serie = rdc.Serie_Serie.SingleOrDefault(a => a.Id == idSerie);
            if (serie == null)
            {
                throw new EntityNotFoundException(typeof(SerieData), idSerie);
            }
            return GetSerieDeletionImpact(serie);
        }

        /// <summary>The deletion impact of the series loaded; its own marketing links (Commercialisation.LienHierarchie) keep it too.</summary>
        public static string GetSerieDeletionImpact(Serie_Serie serie)
        {
            // Writes one line per kind of dependency found, giving its count; an empty string
            // means none was found. For example, three linked recordings add "Fiche Série liée à
            // des enregistrements (3)".
            StringBuilder sb = new StringBuilder();

            if (serie.Serie_LiaisonObvoLio != null)
            {
                sb.AppendLine("Fiche Série ObvoLio");
            }
            int num = serie.Enregistrement_LiaisonSerie.Count();

            if (num != 0)
            {
                sb.AppendFormat("Fiche Série liée à des enregistrements ({0})", num).AppendLine();
            }
            num = serie.Enregistrement_RedactionTitre.Count();
            if (num != 0)
            {
                sb.AppendFormat("Fiche Série liée à des enregistrements en rédaction ({0})", num).AppendLine();
            }
            num = serie.Serie_Liaison.Count();
            if (num != 0)
            {
                sb.AppendFormat("Fiche Série liée à d'autres fiches série ({0})", num).AppendLine();
            }
            num = serie.Serie_LiaisonAuteur.Count();
            if (num != 0)
            {
                sb.AppendFormat("Fiche Série liée à des auteurs ({0})", num).AppendLine();
            }
            // A series with no commercialisable entity counts as having no marketing links.
            num = serie.Commercialisation_Commercialisable == null ? 0 : serie.Commercialisation_Commercialisable.Commercialisation_LienHierarchie.Count;
            if (num != 0)
            {
                sb.AppendFormat("Fiche Série liée à des liens de commercialisation ({0})", num).AppendLine();
            }
            return sb.ToString();
        }
        #endregion
    }
}
