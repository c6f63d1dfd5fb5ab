/*
 * Defines the author result grid: a virtual list over `AuteurQuery` whose rows are
 * `AuteurLineViewModel` instances wrapping `AuteurListData`. The constructor sets the default
 * sort, adds the details and check columns, appends the data columns and sets the frozen column
 * count. `Load` fetches one page from the author service with the current sort. Failures are shown
 * in a dialog and null is returned. Export and bulk modification both enumerate the whole list,
 * and each is enabled only when its flag is set and the list has rows. The line view model turns
 * stored ids into display labels through the shared `InstanceData` lookups.
 */
using System;
using System.Windows.Input;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.Constants;


namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurListViewModel : CommonVirtualListViewModel<AuteurQuery, AuteurListViewModel.AuteurLineViewModel, AuteurListData, AuteurOrderBy>
    {
        public AuteurListViewModel(bool? isSingleSelect, bool withEditBtn)
            : base(AuteurLineViewModel.Create, isSingleSelect, 100)
        {
            // The grid starts sorted ascending on the normalised form (see `m_DefaultSort`).
            Sort = m_DefaultSort;

            AddDetailsColumn();
            AddCheckColumn();

            // `withEditBtn` only chooses between the two variants of the form column. The
            // remaining columns are appended in this order after the details and check columns.
            m_ColumnDefinitions.AddRange(withEditBtn ? AuteurColumn.FormeWithEdit : AuteurColumn.Forme,
                AuteurColumn.Source,
                AuteurColumn.Rapproche,
                AuteurColumn.LngEcriture,
                AuteurColumn.LngTraduction, 
                AuteurColumn.Nationalite, 
                AuteurColumn.NoObvoLio, 
                AuteurColumn.NoCalipse, 
                AuteurColumn.Distinction, 
                AuteurColumn.PrixLitteraire, 
                AuteurColumn.Etat,
                AuteurColumn.Sexe, 
                AuteurColumn.DateNaissance,
                AuteurColumn.DateMort,
                AuteurColumn.Epoque,
                AuteurColumn.PeriodeHistorique,
                AuteurColumn.TypeNom,
                AuteurColumn.ISNI,
                AuteurColumn.ARK,
                AuteurColumn.Statut);

            // The details and check columns are always frozen. When `IsSingleChecked` is non-null
            // one more column is frozen, giving 3 instead of 2.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked != null ? 1 : 0);

            Exportable = true;
            ModificationGroupéeAble = true;
        }

        protected override ResultList<AuteurListData> Load(AuteurQuery query, int startIndex, int count)
        {
            try
            {
                // The `using` disposes the service holder after the call, including when `Search`
                // throws.
                using (ServiceHolder<IAuteurService> holder = ServiceFactory.CreateService<IAuteurService>())
                {
                    return holder.Proxy.Search(query, Sort, startIndex, count);
                }
            }
            catch (QueryParserException ex)
            {
                // Query syntax errors are reported through `InvokeError`, and any other exception
                // opens the full exception dialog. Neither is rethrown.
                UIVisualizerService.InvokeError(ex);
            }
            catch (Exception exception)
            {
                ExceptionDialogViewModel.ShowDialog(exception);
            }

            // Reached only after an exception, so callers receive null instead of a page.
            return null;
        }
        
        #region Exporter  
        internal bool Exportable
        {
            get;
            set;
        }

        protected override bool CanExport()
        {
            // Disabled for an empty list even when `Exportable` is true.
            return Exportable && List.Count > 0;
        }

        protected override void Export()
        {
            // The same wrapper supplies both the rows and their count to the export dialog.
            Enumerable enumerable = new Enumerable(this);

            ExportDialogViewModel.Run("AuteurList", m_AvailableExportColumns, enumerable, enumerable.Count);
        }

        /// <summary>
        /// Each entry pairs a header with a property name that must exist on `AuteurLineViewModel`;
        /// for example "N°Calipse" reads `NoAuteur`. `Statut` is a grid column but has no export
        /// entry here.
        /// </summary>
        private static readonly ExportColumn[] m_AvailableExportColumns = new ExportColumn[]
		{
			new ExportColumn("Forme", typeof(AuteurLineViewModel), "Libelle"),
			new ExportColumn("Source", typeof(AuteurLineViewModel), "Source"),
			new ExportColumn("Rapproché", typeof(AuteurLineViewModel), "Rapproche"),
			new ExportColumn("Langues d'écriture", typeof(AuteurLineViewModel), "LangueEcriture"),
			new ExportColumn("Langues de traduction", typeof(AuteurLineViewModel), "LangueTraduction"),
			new ExportColumn("Nationalité", typeof(AuteurLineViewModel), "Nationalite"),
			new ExportColumn("N°ObvoLio", typeof(AuteurLineViewModel), "NoObvolio"),
			new ExportColumn("N°Calipse", typeof(AuteurLineViewModel), "NoAuteur"),
			new ExportColumn("Distinction", typeof(AuteurLineViewModel), "Distinction"),
			new ExportColumn("Prix Littéraire", typeof(AuteurLineViewModel), "PrixLitteraire"),
			new ExportColumn("Etat", typeof(AuteurLineViewModel), "Etat"),
			new ExportColumn("Sexe", typeof(AuteurLineViewModel), "Sexe"),
			new ExportColumn("Date de naissance", typeof(AuteurLineViewModel), "DateDebutNaissance"),
			new ExportColumn("Date de mort", typeof(AuteurLineViewModel), "DateFinMort"),
			new ExportColumn("Epoque", typeof(AuteurLineViewModel), "Epoque"),
			new ExportColumn("Période historique", typeof(AuteurLineViewModel), "PeriodeHistorique"),
			new ExportColumn("Genre du nom", typeof(AuteurLineViewModel), "TypeNom"),
			new ExportColumn("ISNI", typeof(AuteurLineViewModel), "ISNI"),
			new ExportColumn("ARK", typeof(AuteurLineViewModel), "ARK"),
		};
        #endregion

        internal bool ModificationGroupéeAble
        {
            get;
            set;
        }

        protected override bool CanModificationGroupee()
        {
            // Same rule as export: the flag must be set and the list must not be empty.
            return ModificationGroupéeAble && List.Count > 0;
        }

        protected override void ModificationGroupee()
        {
            Enumerable enumerable = new Enumerable(this);

            // The list is reloaded only when `Run` returns true; otherwise the rows stay as they
            // were.
            if (ModificationGroupeeDialogViewModel.Run<AuteurLineViewModel, AuteurListData>(enumerable, enumerable.Count, new ModificationGroupeeViewModel()))
            {
                RefreshList();
            }
        }

        #region AuteurLineViewModel
        public class AuteurLineViewModel : CommonLineViewModel<AuteurListData>
        {
            /// <summary>
            /// `GetRowDetails` is passed to the base class so each row can build its own details
            /// content.
            /// </summary>
            public AuteurLineViewModel(int index, ICommand openLinkCommand, AuteurListData data) : base(index, openLinkCommand, data, GetRowDetails)
            { }

            public bool Rapproche
            {
                get { return Content.Rapproche; }
            }

            public string NoObvolio
            {
                get { return Content.NoObvolio; }
            }

            public string NoAuteur
            {
                get { return Content.NoAuteur; }
            }

            public string DateDebutNaissance
            {
                get { return Content.DateDebutNaissance; }
            }

            public string DateFinMort
            {
                get { return Content.DateFinMort; }
            }

            public string Source
            {
                // `Source` and `Fournisseur` convert the stored value with `GetId` and then look
                // up its label in the global reference data.
                get { return InstanceData.Instance.Global.GetSource(Content.Source.GetId()); }
            }

            public string Fournisseur
            {
                get { return InstanceData.Instance.Global.GetFournisseur(Content.Fournisseur.GetId()); }
            }

            public string LangueEcriture
            {
                get
                {
                    // The language ids are mapped to labels and joined with ", ".
                    // `LangueTraduction`, `Distinction` and `PrixLitteraire` build their text the
                    // same way.
                    return Content.IdLangueEcritureList.IdsToString(item => InstanceData.Instance.Global.GetLangue(item), ", ");
                }
            }
            public string LangueTraduction
            {
                get
                {
                    return Content.IdLangueTraductionList.IdsToString(item => InstanceData.Instance.Global.GetLangue(item), ", ");
                }
            }

            public string Nationalite
            {
                get { return InstanceData.Instance.Global.GetLocalite(Content.IdNationalite); }
            }
            public string Distinction
            {
                get { return Content.IdDistinction.IdsToString(item => InstanceData.Instance.Auteur.GetDistinctionHonorifique(item), ", "); }
            }
            public string PrixLitteraire
            {
                get { return Content.IdPrixLitteraire.IdsToString(item => InstanceData.Instance.Global.GetPrixLitteraire(item), ", "); }
            }

            public string Etat
            {
                get { return InstanceData.Instance.Global.GetEtat(Content.Etat); }
            }

            public string Sexe
            {
                get { return InstanceData.Instance.Global.GetSexe(Content.Sexe); }
            }

            public string Epoque
            {
                // `Epoque` and `PeriodeHistorique` use the `...If` lookups of the person reference
                // data for their ids.
                get { return InstanceData.Instance.Personne.GetEpoqueIf(Content.IdEpoque); }
            }
            
            public string PeriodeHistorique
            {
                get { return InstanceData.Instance.Personne.GetPeriodeHistoriqueIf(Content.IdPeriodeHistorique); }
            }

            public string TypeNom
            {
                get
                {
                    // Uses only the first authority form. An empty list or a null first entry
                    // gives an empty string, but `FormeAutorite` itself must not be null.
                    return Content.FormeAutorite.Count != 0 && Content.FormeAutorite[0] != null
                        ? InstanceData.Instance.Personne.GetTypeNom(Content.FormeAutorite[0].IdTypeForme)
                        : string.Empty;
                }
            }

            public string ISNI
            {
                get { return Content.ISNI; }
            }

            public string ARK
            {
                get { return Content.ARK; }
            }

            public Constants.Global.Statut Statut
            {
                get { return Content.Statut; }
            }

            private static object GetRowDetails(AuteurListData data)
            {
                // A new summary view model is built from the row's data each time the details are
                // requested.
                return new AuteurSummaryViewModel(data, false);
            }

            /// <summary>
            /// Hides the base `Create` and is the factory given to the base constructor, so the
            /// list builds `AuteurLineViewModel` rows.
            /// </summary>
            public new static CommonLineViewModel Create(int index, ICommand openLinkCommand, AuteurListData data)
            {
                return new AuteurLineViewModel(index, openLinkCommand, data);
            }
        }
        #endregion

        /// <summary>
        /// A single ascending sort key on the normalised form, assigned to `Sort` in the
        /// constructor.
        /// </summary>
        private static readonly SortParam<AuteurOrderBy>[] m_DefaultSort = new[]
                                                                      {
                                                                          new SortParam<AuteurOrderBy>
                                                                              {
                                                                                  Sort = AuteurOrderBy.FormeNormee, Descending = false
                                                                              },
                                                                      };
    }
}
