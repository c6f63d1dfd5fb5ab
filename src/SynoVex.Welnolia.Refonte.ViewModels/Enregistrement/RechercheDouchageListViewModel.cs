/*
 * Keeps douchage search results in a local dictionary keyed by EAN and serves them to the
 * virtualized base list one page at a time. The base list calls Load, which runs
 * SearchAndVentilate. That method narrows the stored records by every facet value set on the
 * query, counts each remaining facet value for the ventilator, sorts by the first sort parameter
 * and cuts out the requested page. Callers fill or empty the dictionary through AddItems,
 * DeleteItems and DeleteAllItems, and each of these ends with RefreshList. LineViewModel wraps one
 * record and turns its ids and flags into the text and icon flags the grid columns and export
 * name. Group edit reloads the edited records from the enregistrement service and merges them back
 * by EAN.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// The type arguments tie together the query, the line wrapper, the record type and the sort
    /// key; the overrides below plug loading, export, print and group edit into the base list.
    /// </summary>
    public class RechercheDouchageListViewModel : CommonVirtualListViewModel<RechercheDouchageQuery, RechercheDouchageListViewModel.LineViewModel, RechercheDouchageListData, RechercheDouchageOrderBy>
    {
        /// <summary>
        /// Wraps one RechercheDouchageListData, exposed as Content. Each property getter recomputes
        /// its value on every read, including the lookups against InstanceData, so the displayed
        /// text follows the shared reference data rather than a cached copy.
        /// </summary>
        public class LineViewModel : CommonLineViewModel<RechercheDouchageListData>
        {
            private FluxViewModel m_FluxVM;
            private DisponibiliteViewModel m_DisponibiliteVM;

            /// <summary>
            /// The flux and disponibilité child view models are built once here from the record's
            /// nullable ids, so they keep the ids the record had when the line was created.
            /// </summary>
            public LineViewModel(int index, ICommand openLinkCommand, RechercheDouchageListData data) :
                base(index, openLinkCommand, data, GetRowDetails)
            {
                // VM
                m_FluxVM = new FluxViewModel(data.IdFlux);
                m_DisponibiliteVM = new DisponibiliteViewModel(data.IdDisponibilité);
            }

            /// <summary>
            /// Passed to the base constructor as the row-detail factory; returning null means no
            /// detail content is produced for any row.
            /// </summary>
            static object GetRowDetails(RechercheDouchageListData data)
            {
                return null;
            }

            // delegate for Create in base class
            public static LineViewModel Create(int index,
                ICommand openLinkCommand, RechercheDouchageListData data)
            {
                // Matches the factory signature the outer constructor hands to its base, which
                // builds each line through this method.
                return new LineViewModel(index, openLinkCommand, data);
            }

            public FluxViewModel FluxVM { get { return m_FluxVM; } }
            public DisponibiliteViewModel DisponibiliteVM { get { return m_DisponibiliteVM; } }

            /// <summary>
            /// False when the record has no linked enregistrement data; otherwise true as soon as
            /// one image in ImageCouvertureList has the Scannériste supplier.
            /// </summary>
            public bool HasCouvertureDuScannériste
            {
                get
                {
                    return (Content.EnregistrementListData != null && Content.EnregistrementListData.ImageCouvertureList.Any(t => t.Fournisseur == SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur.Scannériste));
                }
            }

            /// <summary>
            /// Null when the record has no IdEnregistrement, so bindings on this reference must
            /// accept null; otherwise a new reference is built on each read.
            /// </summary>
            public EntiteReference EnregistrementEntiteReference
            {
                get
                {
                    if (!Content.IdEnregistrement.HasValue)
                        return null;
                    return new EntiteReference(TypeEntite.IdEnregistrement, Content.IdEnregistrement.Value);
                }
            }

            public Boolean IsEnregistrement
            {
                get
                {
                    return Content.IdEnregistrement.HasValue;
                }
            }

            public string EAN
            {
                get
                {
                    return Content.EAN;
                }
            }

            /// <summary>
            /// Returns the flux colour text from the shared lot data, not a flux name; empty when
            /// the record has no flux.
            /// </summary>
            public string Flux
            {
                get
                {
                    if (!Content.IdFlux.HasValue)
                        return string.Empty;
                    return InstanceData.Instance.Lot.GetFluxColor(Content.IdFlux.Value);
                }
            }

            public string Titre
            {
                get
                {
                    return Content.Titre;
                }
            }

            public string Marque
            {
                get
                {
                    return Content.Marque;
                }
            }

            public string Distributeur
            {
                get
                {
                    return Content.Distributeur;
                }
            }

            public string CodesDistributeur
            {
                get
                {
                    return Content.CodesDistributeur;
                }
            }

            public string SuiviPar
            {
                get
                {
                    return Content.IdUtilisateurSuiviPar;
                }
            }

            public string Source
            {
                get
                {
                    return Content.Source;
                }
            }

            public string DateParution
            {
                get
                {
                    return DateUtils.ToDisplayDateList(Content.DateParution);
                }
            }

            /// <summary>
            /// Shows the code of the disponibilité looked up in the shared enregistrement data, not
            /// its id; empty for a null id.
            /// </summary>
            public string Disponibilité
            {
                get
                {
                    if (!Content.IdDisponibilité.HasValue)
                        return string.Empty;
                    return InstanceData.Instance.Enregistrement.GetDisponibilite(Content.IdDisponibilité.Value).Code;
                }
            }

            public string Collection
            {
                get
                {
                    return Content.Collection;
                }
            }

            /// <summary>
            /// Formatted with two decimals in French culture, so 12.5 becomes "12,50". Unlike the
            /// other text lookups, this one yields null rather than an empty string when the price
            /// is missing.
            /// </summary>
            public string PrixTTC
            {
                get
                {
                    var price = Content.PrixTTC;
                    if (!price.HasValue)
                        return null;
                    return price.Value.ToString("0.00", FrenchCulture.CultureInfo);
                }
            }

            /// <summary>
            /// Looks up the completeness label from the shared level data; empty when the record
            /// has no level.
            /// </summary>
            public string Complétude
            {
                get
                {
                    if (!Content.IdNiveauComplétude.HasValue)
                        return string.Empty;
                    return InstanceData.Instance.Enregistrement.NiveauCompletudeData.GetLibelle(Content.IdNiveauComplétude.Value);
                }
            }

            public string LotOuvert
            {
                get
                {
                    return Content.LotOuvert;
                }
            }

            /// <summary>
            /// These four flags render booleans as the literal words oui or non, and the export
            /// entries below name these same properties.
            /// </summary>
            public string LivreEnMain
            {
                get
                {
                    return Content.LivreEnMain ? "oui" : "non";
                }
            }

            public string Couverture
            {
                get
                {
                    return Content.Couverture ? "oui" : "non";
                }
            }

            public string QuatrièmeCouverture
            {
                get
                {
                    return Content.QuatrièmeCouverture ? "oui" : "non";
                }
            }

            public string TDM
            {
                get
                {
                    return Content.TDM ? "oui" : "non";
                }
            }

            /// <summary>
            /// Shows the user code of the CRE user id, taken from the shared system data; empty
            /// when there is no id.
            /// </summary>
            public string CRE
            {
                get
                {
                    if (!Content.IdUtilisateurCRE.HasValue)
                        return string.Empty;
                    return InstanceData.Instance.Systeme.UtilisateurData.GetCode(Content.IdUtilisateurCRE.Value);
                }
            }

            /// <summary>
            /// Each of the five completeness icon flags compares the level with one constant, so a
            /// null level leaves every icon hidden.
            /// </summary>
            public bool IconCompletudeFinVisible
            {
                get
                {
                    return Content.IdNiveauComplétude == NiveauCompletude.IdRedaction ? true : false;
                }
            }

            public bool IconCompletudeVertVisible
            {
                get
                {
                    return Content.IdNiveauComplétude == NiveauCompletude.IdComplet ? true : false;
                }
            }

            public bool IconCompletudeBleuVisible
            {
                get
                {
                    return Content.IdNiveauComplétude == NiveauCompletude.IdMinimum ? true : false;
                }
            }

            public bool IconCompletudeJauneVisible
            {
                get
                {
                    return Content.IdNiveauComplétude == NiveauCompletude.IdIncomplet ? true : false;
                }
            }

            public bool IconCompletudeRougeVisible
            {
                get
                {
                    return Content.IdNiveauComplétude == NiveauCompletude.IdSeulementIssueDuCLL ? true : false;
                }
            }

            /// <summary>
            /// Always the opposite of IconLivreEnMainRougeVisible, so exactly one of the two
            /// livre-en-main icons shows for a line.
            /// </summary>
            public bool IconLivreEnMainVertVisible
            {
                get
                {
                    return Content.LivreEnMain;
                }
            }

            public bool IconLivreEnMainRougeVisible
            {
                get
                {
                    return !Content.LivreEnMain;
                }
            }

            /// <summary>
            /// Compares Source with the name GlobalExtensions gives Source.FluxAuto using plain
            /// string equality, so any difference in case or spacing makes it false.
            /// </summary>
            public bool isSourceFluxAuto
            {
                get
                {
                    return Content.Source == GlobalExtensions.GetName(SynoVex.Welnolia.Refonte.Constants.Global.Source.FluxAuto);
                }
            }
        }

        /// <summary>
        /// Default sort applied by the constructor: Rang ascending, which SearchAndVentilate maps
        /// to EntiteReference.Id.
        /// </summary>
        static SortParam<RechercheDouchageOrderBy>[] m_DefaultSort = new SortParam<RechercheDouchageOrderBy>[] 
        {
            new SortParam<RechercheDouchageOrderBy> { Sort = RechercheDouchageOrderBy.Rang, Descending = false }
        };

        /// <summary>
        /// Create is the factory the base list uses to build each LineViewModel; itemsPerCacheBlock
        /// goes to the base unchanged.
        /// </summary>
        public RechercheDouchageListViewModel(bool? isSingleSelect, int itemsPerCacheBlock)
            : base(RechercheDouchageListViewModel.LineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
        {
            // Keyed by EAN, so the store holds at most one row per EAN; AddItems relies on this to
            // replace a record instead of duplicating it.
            m_DataDict = new Dictionary<string, RechercheDouchageListData>(); // Clé = EAN

            Sort = m_DefaultSort;

            AddCheckColumn();

            m_ColumnDefinitions.AddRange
            (
                RechercheDouchageColumn.EAN,
                RechercheDouchageColumn.Flux,
                RechercheDouchageColumn.Titre,
                RechercheDouchageColumn.Marque,
                RechercheDouchageColumn.DateParution,
                RechercheDouchageColumn.Disponibilité,
                RechercheDouchageColumn.PrixTTC,
                RechercheDouchageColumn.Distributeur,
                RechercheDouchageColumn.CodesDistributeur,
                RechercheDouchageColumn.SuiviPar,
                RechercheDouchageColumn.Complétude,
                RechercheDouchageColumn.LotOuvert,
                RechercheDouchageColumn.LivreEnMain,
                RechercheDouchageColumn.Couverture,
                RechercheDouchageColumn.QuatrièmeCouverture,
                RechercheDouchageColumn.TDM,
                RechercheDouchageColumn.CRE,
                RechercheDouchageColumn.Source,
                RechercheDouchageColumn.Collection,
                RechercheDouchageColumn.FluxAuto
            );

            // Two frozen columns when IsSingleChecked has a value, otherwise one. EAN is the first
            // data column, so freezing keeps the identifier in view while the grid scrolls
            // sideways.
            m_ColumnDefinitions.FrozenColumnCount = 1 + ((IsSingleChecked.HasValue) ? 1 : 0);// Checkbox + EAN
        }

        /// <summary>
        /// Uses 100 items per cache block.
        /// </summary>
        public RechercheDouchageListViewModel(bool? isSingleSelect)
            : this(isSingleSelect, 100)
        {

        }

        // Prend query depuis 1 browser
        protected override ResultList<RechercheDouchageListData> Load(RechercheDouchageQuery query, int startIndex, int count)
        {
            // Uses the view model's current Sort, so a sort change takes effect on the next load.
            // The ventilator is dropped here and only the page is returned.
            return SearchAndVentilate(query, Sort, startIndex, count).ResultList;
        }

        /// <summary>
        /// Works only on the local dictionary and makes no service call. The filter steps are
        /// deferred LINQ, so Count and each GroupBy below re-run the whole filter chain over the
        /// dictionary values. sort must hold at least one entry; only sort[0] is used and later
        /// entries are ignored.
        /// </summary>
        public VentilatedResultList<RechercheDouchageListData, RechercheDouchageVentilator>
            SearchAndVentilate(RechercheDouchageQuery query, SortParam<RechercheDouchageOrderBy>[] sort, int from, int count)
        {
            // Gestion locale du Ventilator
            IEnumerable<RechercheDouchageListData> data = m_DataDict.Values.Select(l => l);

            // Ventilation
            if (query.VentilationIdFlux != null)
            {
                var ventilationIdFlux = (int?)query.VentilationIdFlux;
                // A flux value of 0 selects records with no flux. This matches the ventilator,
                // which reports the null IdFlux group under Id 0 through GetValueOrDefault.
                if (ventilationIdFlux == 0)
                {
                    data = data.Where(l => l.IdFlux == null);
                }
                else
                {
                    data = data.Where(l => l.IdFlux == query.VentilationIdFlux);
                }
            }
            // Each facet filter is an exact equality test and is skipped when the query leaves
            // that facet null; facets that are set combine, so a record must match all of them.
            if (query.VentilationMarque != null)
                data = data.Where(l => l.Marque == query.VentilationMarque);
            if (query.VentilationDistributeur != null)
                data = data.Where(l => l.Distributeur == query.VentilationDistributeur);
            if (query.VentilationSource != null)
                data = data.Where(l => l.Source == query.VentilationSource);
            if (query.VentilationDateParution != null)
                data = data.Where(l => l.DateParution == query.VentilationDateParution);
            if (query.VentilationIdDisponibilité != null)
                data = data.Where(l => l.IdDisponibilité == query.VentilationIdDisponibilité);
            if (query.VentilationCollection != null)
                data = data.Where(l => l.Collection == query.VentilationCollection);
            if (query.VentilationIdNiveauComplétude != null)
            {
				// valeur à 255 pour filtrer les null
                if(query.VentilationIdNiveauComplétude == 255)
                {
                    // 255 pairs with the ventilator, which lists the null level group under
                    // byte.MaxValue. Picking that facet entry sends 255 back and keeps only
                    // records that have no level.
                    data = data.Where(l=> l.IdNiveauComplétude == null);
                }
                else
                {
                    data = data.Where(l => l.IdNiveauComplétude == query.VentilationIdNiveauComplétude);
                }
            }
            if (query.VentilationLotOuvert != null)
                data = data.Where(l => l.LotOuvert == query.VentilationLotOuvert);
            if (query.VentilationLivreEnMain != null)
                data = data.Where(l => l.LivreEnMain == query.VentilationLivreEnMain);
            if (query.VentilationCouverture != null)
                data = data.Where(l => l.Couverture == query.VentilationCouverture);
            if (query.VentilationQuatrièmeCouverture != null)
                data = data.Where(l => l.QuatrièmeCouverture == query.VentilationQuatrièmeCouverture);
            if (query.VentilationTDM != null)
                data = data.Where(l => l.TDM == query.VentilationTDM);
            if (query.VentilationIdUtilisateurCRE != null)
                data = data.Where(l => l.IdUtilisateurCRE == query.VentilationIdUtilisateurCRE);
			
            // Counts every filtered record, not just the requested page; this becomes TotalCount
            // on the result list.
            int TotalCount = data.Count();
            // Each facet list groups the filtered records by one field and orders the groups by
            // count, largest first. For example, IdFlux values 2, 2 and null give Id 2 with Count
            // 2, then Id 0 with Count 1. Nullable keys that are not remapped, such as
            // IdDisponibilité or IdUtilisateurCRE, keep an entry with a null Id.
            var Ventilator = new RechercheDouchageVentilator(TotalCount)
            {
                IdFlux = data.GroupBy(l => l.IdFlux)
                                           .Select(grouping => new { grouping, countedId = new CountedId<byte>() { Id = grouping.Key.GetValueOrDefault(), Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                Marque = data.GroupBy(l => l.Marque)
                                           .Select(grouping => new { grouping, countedId = new CountedId<string>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                Distributeur = data.GroupBy(l => l.Distributeur)
                                           .Select(grouping => new { grouping, countedId = new CountedId<string>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                Source = data.GroupBy(l => l.Source)
                                           .Select(grouping => new { grouping, countedId = new CountedId<string>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                DateParution = data.GroupBy(l => l.DateParution)
                                           .Select(grouping => new { grouping, countedId = new CountedId<DateTime?>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                IdDisponibilité = data.GroupBy(l => l.IdDisponibilité)
                                           .Select(grouping => new { grouping, countedId = new CountedId<byte?>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                Collection = data.GroupBy(l => l.Collection)
                                           .Select(grouping => new { grouping, countedId = new CountedId<String>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                IdNiveauComplétude = data.GroupBy(l => l.IdNiveauComplétude)
                                           .Select(grouping => new { grouping, countedId = new CountedId<byte>() { Id = grouping.Key.GetValueOrDefault(byte.MaxValue), Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                LotOuvert = data.GroupBy(l => l.LotOuvert)
                                           .Select(grouping => new { grouping, countedId = new CountedId<String>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                LivreEnMain = data.GroupBy(l => l.LivreEnMain)
                                           .Select(grouping => new { grouping, countedId = new CountedId<bool> { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                Couverture = data.GroupBy(l => l.Couverture)
                                           .Select(grouping => new { grouping, countedId = new CountedId<bool> { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                QuatrièmeCouverture = data.GroupBy(l => l.QuatrièmeCouverture)
                                           .Select(grouping => new { grouping, countedId = new CountedId<bool> { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                TDM = data.GroupBy(l => l.TDM)
                                           .Select(grouping => new { grouping, countedId = new CountedId<bool> { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
				IdUtilisateurCRE = data.GroupBy(l => l.IdUtilisateurCRE)
                                           .Select(grouping => new { grouping, countedId = new CountedId<int?>() { Id = grouping.Key, Count = grouping.Count() } })
                                           .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList()

            };
            IEnumerable<RechercheDouchageListData> orderedData = null;
            
            // Only sort[0] decides the order. With the default comparers, null keys come before
            // any value in ascending order and last in descending order, and strings compare under
            // the current culture.
            switch 
            (
                sort[0].Sort 
            )
            {
                // Rang has no field of its own; it orders by the id of the record's
                // EntiteReference.
                case RechercheDouchageOrderBy.Rang:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.EntiteReference.Id)
                        : data.OrderBy(l => l.EntiteReference.Id);
                    break;
                case RechercheDouchageOrderBy.EAN:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.EAN)
                        : data.OrderBy(l => l.EAN);
                    break;
                case RechercheDouchageOrderBy.Flux:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.IdFlux)
                        : data.OrderBy(l => l.IdFlux);
                    break;
                case RechercheDouchageOrderBy.Titre:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.Titre)
                        : data.OrderBy(l => l.Titre);
                    break;
                case RechercheDouchageOrderBy.Marque:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.Marque)
                        : data.OrderBy(l => l.Marque);
                    break;
                case RechercheDouchageOrderBy.Distributeur:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.Distributeur)
                        : data.OrderBy(l => l.Distributeur);
                    break;
                case RechercheDouchageOrderBy.Source:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.Source)
                        : data.OrderBy(l => l.Source);
                    break;
                case RechercheDouchageOrderBy.DateParution:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.DateParution)
                        : data.OrderBy(l => l.DateParution);
                    break;
                case RechercheDouchageOrderBy.Disponibilité:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.IdDisponibilité)
                        : data.OrderBy(l => l.IdDisponibilité);
                    break;
                case RechercheDouchageOrderBy.Collection:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.Collection)
                        : data.OrderBy(l => l.Collection);
                    break;
                case RechercheDouchageOrderBy.Prix:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.PrixTTC)
                        : data.OrderBy(l => l.PrixTTC);
                    break;
                case RechercheDouchageOrderBy.Complétude:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.IdNiveauComplétude)
                        : data.OrderBy(l => l.IdNiveauComplétude);
                    break;
                case RechercheDouchageOrderBy.LotOuvert:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.LotOuvert)
                        : data.OrderBy(l => l.LotOuvert);
                    break;
                // For boolean keys, false sorts before true in ascending order.
                case RechercheDouchageOrderBy.LivreEnMain:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.LivreEnMain)
                        : data.OrderBy(l => l.LivreEnMain);
                    break;
                case RechercheDouchageOrderBy.Couverture:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.Couverture)
                        : data.OrderBy(l => l.Couverture);
                    break;
                case RechercheDouchageOrderBy.QuatrièmeCouverture:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.QuatrièmeCouverture)
                        : data.OrderBy(l => l.QuatrièmeCouverture);
                    break;
                case RechercheDouchageOrderBy.TDM:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.TDM)
                        : data.OrderBy(l => l.TDM);
                    break;
                case RechercheDouchageOrderBy.CRE:
                    orderedData = sort[0].Descending
                        ? data.OrderByDescending(l => l.IdUtilisateurCRE)
                        : data.OrderBy(l => l.IdUtilisateurCRE);
                    break;
                default:
                    System.Diagnostics.Debug.Fail(sort[0] + " non géré !");
                    break;
            }
            orderedData.Skip(from).Take(count).ToList();
			
            // The page is cut from the sorted sequence with Skip and Take. For example, 250
            // filtered records with from 200 and count 100 give 50 rows, with From 200 and
            // TotalCount 250; a from past the end gives an empty page.
            return new VentilatedResultList<RechercheDouchageListData, RechercheDouchageVentilator>
            {
                ResultList = new ResultList<RechercheDouchageListData>(orderedData.Skip(from).Take(count).ToList())
                {
                    From = from,
                    TotalCount = TotalCount
                },
                Ventilator = Ventilator
            };
        }

        /// <summary>
        /// Works as an upsert by EAN: Remove runs first so that Add never meets a duplicate key,
        /// and a later item with the same EAN in one batch replaces an earlier one. EAN must not be
        /// null, because the dictionary rejects null keys. RefreshList runs once, after the whole
        /// batch.
        /// </summary>
        public void AddItems(IList<RechercheDouchageListData> items)
        {
            foreach (RechercheDouchageListData d in items)
            {
                m_DataDict.Remove(d.EAN);
                m_DataDict.Add(d.EAN, d);
            }
            RefreshList();
        }

        /// <summary>
        /// An EAN that is not in the store is ignored by Remove, so deleting unknown items does
        /// nothing.
        /// </summary>
        public void DeleteItems(IList<RechercheDouchageListData> items)
        {
            foreach (RechercheDouchageListData d in items)
            {
                m_DataDict.Remove(d.EAN);
            }
            RefreshList();
        }

        /// <summary>
        /// After clearing, searches see no records, so a load returns zero rows, a TotalCount of 0
        /// and empty facet lists.
        /// </summary>
        public void DeleteAllItems()
        {
            m_DataDict.Clear();
            RefreshList();
        }

        /// <summary>
        /// Each entry pairs a header label with the name of a LineViewModel property; when a
        /// property is renamed, its name string here must change with it.
        /// </summary>
        static ExportColumn[] m_AvailableExportColumns = new ExportColumn[] { 
                    new ExportColumn("EAN", typeof(LineViewModel), "EAN"),
                    new ExportColumn("Flux", typeof(LineViewModel), "Flux"),
                    new ExportColumn("Titre", typeof(LineViewModel), "Titre"),
                    new ExportColumn("Marque", typeof(LineViewModel), "Marque"),
                    new ExportColumn("Distributeur", typeof(LineViewModel), "Distributeur"),
                    new ExportColumn("Codes Distributeur", typeof(LineViewModel), "CodesDistributeur"),
                    new ExportColumn("SuiviPar", typeof(LineViewModel), "SuiviPar"),
                    new ExportColumn("Source", typeof(LineViewModel), "Source"),
                    new ExportColumn("Date parution", typeof(LineViewModel), "DateParution"),
                    new ExportColumn("Disponibilité", typeof(LineViewModel), "Disponibilité"),
                    new ExportColumn("Prix", typeof(LineViewModel), "PrixTTC"),
                    new ExportColumn("Collection", typeof(LineViewModel), "Collection"),
                    new ExportColumn("Complétude", typeof(LineViewModel), "Complétude"),
                    new ExportColumn("Lot ouvert", typeof(LineViewModel), "LotOuvert"),
                    new ExportColumn("Livre en main", typeof(LineViewModel), "LivreEnMain"),
                    new ExportColumn("Couverture", typeof(LineViewModel), "Couverture"),
                    new ExportColumn("4e couverture", typeof(LineViewModel), "QuatrièmeCouverture"),
                    new ExportColumn("TDM", typeof(LineViewModel), "TDM"),
                    new ExportColumn("CRE", typeof(LineViewModel), "CRE"),
                };

        /// <summary>
        /// Export, group edit and print are each enabled only while the list holds at least one
        /// row.
        /// </summary>
        protected override bool CanExport()
        {
            return List.Count > 0;
        }

        protected override void Export()
        {
            Enumerable l = new Enumerable(this);
            ExportDialogViewModel.Run("RechercheDouchageExport", m_AvailableExportColumns, l, l.Count);
        }

        protected override bool CanModificationGroupee()
        {
            return List.Count > 0;
        }

        protected override void ModificationGroupee()
        {
            Enumerable enumerable = new Enumerable(this);
            // Only rows linked to enregistrement data become editable lines, each wrapped with
            // index -1 and no link command. The query is lazy, so Count and the dialog each
            // enumerate it and build fresh wrappers.
            IEnumerable<EnregistrementLineViewModel> lines = enumerable.Where(e => e.Content.EnregistrementListData != null).Select(e => new EnregistrementLineViewModel(-1, null, e.Content.EnregistrementListData));

            // The grid is refreshed only when the dialog returns true.
            if (ModificationGroupeeDialogViewModel.Run<EnregistrementLineViewModel, EnregistrementListData>(lines, lines.Count(), new ModificationGroupeeViewModel(), 540, 690))
            {
                // References come from every row the enumerable yields, including rows with no
                // enregistrement data, not just the edited lines.
                var references = enumerable.Select(i => i.Content.Reference).ToList();

                // Mise à jour grid
                if (references.Count > 0)
                {
                    // The using block disposes the service holder once the reload finishes, even
                    // when the call throws.
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    {
                        IList<RechercheDouchageListData> data = serviceHolder.Proxy.RechercheDouchageEAN(references);
                        // Reloaded records go through AddItems and replace the stored rows with
                        // the same EAN; rows the service does not return stay as they were.
                        AddItems(data);
                    }
                }
            }
        }

        protected override bool CanPrint()
        {
            return List.Count > 0;
        }

        protected override void Print()
        {
            // IBoundPrint is resolved anew on each print and receives the row enumerable.
            IBoundPrint docPrinter = Resolve<IBoundPrint>();
            Enumerable enumerable = new Enumerable(this);
            docPrinter.Print(enumerable);
        }

        /// <summary>
        /// Local store behind the list: every search, facet count and page is computed from its
        /// values.
        /// </summary>
        private Dictionary<String, RechercheDouchageListData> m_DataDict;
    }
}
