/*
 * Shows sociétés as a paged virtual list: Load fetches one page at a time from the société
 * service's Search, using the current query, sort and paging window. Each row becomes a
 * SocieteLineViewModel through the Create factory handed to the base constructor. The constructor
 * sets the default sort, the grid columns and the frozen column count. AddColumsForRapide or
 * AddColumsForActeurJuridique can then widen that column set for particular screens. Export and
 * grouped modification both walk the list through an Enumerable built on this view model; grouped
 * modification also depends on a role check made once at construction.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Constants.Extensions;


namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class SocieteListViewModel : CommonVirtualListViewModel<
    SocieteQuery,
    SocieteListViewModel.SocieteLineViewModel,
    SocieteListData,
    SocieteOrderBy>
    {
        #region static fields
        /// <summary>
        /// Sorts by Libelle ascending; assigned to Sort in the constructor and later passed to
        /// Search in Load.
        /// </summary>
        private static readonly SortParam<SocieteOrderBy>[] m_DefaultSort = new SortParam<SocieteOrderBy>[]
        {
            new SortParam<SocieteOrderBy>
            {
                Sort = SocieteOrderBy.Libelle,
                Descending = false
            }
        };
        /// <summary>
        /// The third argument of each entry names a property of SocieteLineViewModel and must match
        /// it exactly, for example "CNUFs" reads the CnufEditeur value and "CntMarques" the marque
        /// count.
        /// </summary>
        private static readonly ExportColumn[] m_AvailableExportColumns =
        {
            new ExportColumn("Libellé", typeof (SocieteLineViewModel), "Libelle"),
            new ExportColumn("N°Calipse", typeof (SocieteLineViewModel), "NoCalipse"),
            new ExportColumn("Etat", typeof (SocieteLineViewModel), "Etat"),
            new ExportColumn("Statut", typeof (SocieteLineViewModel), "Statut"),
            new ExportColumn("Segments ISBN", typeof (SocieteLineViewModel), "SegmentsISBN"),
            new ExportColumn("Type entité", typeof (SocieteLineViewModel), "TypeEntiteRapide"),
            new ExportColumn("Nationalité", typeof (SocieteLineViewModel), "Nationalite"),
            new ExportColumn("CNUF distributeur", typeof (SocieteLineViewModel), "CNUFDistributeur"),
            new ExportColumn("Cnuf Editeur", typeof (SocieteLineViewModel), "CNUFs"),
            new ExportColumn("SIREN/SIRET", typeof (SocieteLineViewModel), "IdentifiantsNationaux"),
            new ExportColumn("Marques", typeof (SocieteLineViewModel), "CntMarques"),
            new ExportColumn("Suivi par", typeof (SocieteLineViewModel), "SuiviPar")
        };

        #endregion
        /// <summary>
        /// Création de la liste société.
        /// </summary>
        public SocieteListViewModel(bool? isSingleSelect, bool withEditBtn)
            : base(SocieteLineViewModel.Create, isSingleSelect, 100)
        {
            Sort = m_DefaultSort;

            // The details and check columns are added before the data columns, so they take the
            // first positions that the later Insert(3, …) calls count from.
            AddDetailsColumn();
            AddCheckColumn();
            m_ColumnDefinitions.AddRange
            (
                withEditBtn ? SocieteColumn.LibelleWithEdit : SocieteColumn.Libelle,
                SocieteColumn.NoCalipse,
                SocieteColumn.Etat,
                SocieteColumn.Statut,
                SocieteColumn.SuiviPar,
                SocieteColumn.SegmentsISBN
            );
            // With IsSingleChecked null, 2 columns are frozen; with true or false, 3.
            m_ColumnDefinitions.FrozenColumnCount = 2 + (IsSingleChecked.HasValue ? 1 : 0);

            // The role is read only here, so a change of the client's roles after construction is
            // not reflected; CanModificationGroupee also requires a non-empty list.
            ModificationGroupéeAble = CustomPrincipal.ClientIsInRole("Marque.SuiviPar.Ecriture");
        }

        /// <summary>
        /// Meant to be called after the constructor; puts TypeEntite at position 3, between the
        /// columns set up there, and appends Nationalite at the end.
        /// </summary>
        public void AddColumsForRapide()
        {
            #region Insertions
            m_ColumnDefinitions.Insert(3, SocieteColumn.TypeEntite); 
            #endregion
            #region Ajoutes
            m_ColumnDefinitions.Add(SocieteColumn.Nationalite);
            #endregion
        }
        /// <summary>
        /// Same insertion as AddColumsForRapide, then appends the legal-entity columns in the order
        /// given.
        /// </summary>
        public void AddColumsForActeurJuridique()
        {
            #region Insertions
            m_ColumnDefinitions.Insert(3, SocieteColumn.TypeEntite);
            #endregion
            #region Ajoutes
            m_ColumnDefinitions.AddRange
            (
                SocieteColumn.Nationalite,
                SocieteColumn.CNUFDistributeur,
                SocieteColumn.CNUF,
                SocieteColumn.IdentifiantsNationaux,
                SocieteColumn.Marques
            );
            #endregion
        }

        #region Properties
        /// <summary>
        /// Référence à un line view model. Dans cette liste, on associe un line view model vraiment particulier
        ///  à certain type d'entité. Même si une partie de l'information peut rester dans la ligne.
        /// <see cref="SocieteLineViewModel"/>
        /// </summary>
        public class SocieteLineViewModel<T> : CommonLineViewModel<T>
            where T : SocieteListData
        {
            /// <summary>
            /// Builds the details-row content for one row, choosing the summary view model from the
            /// row's entity type; a Contact row, for instance, gets a ContactSummaryViewModel built
            /// from the same data.
            /// </summary>
            public static object GetRowDetails(SocieteListData data)
            {
                switch (data.EntiteReference.IdTypeEntite)
                {
                    case Constants.Global.TypeEntite.IdActeurJuridique:
                        return new ActeurJuridiqueSummaryViewModel(data);
                    case Constants.Global.TypeEntite.IdDepartementCommercial:
                        return new DepartementCommercialSummaryViewModel(data);
                    case Constants.Global.TypeEntite.IdDepartementEditorial:
                        return new DepartementEditorialSummaryViewModel(data);
                    case Constants.Global.TypeEntite.IdMarque:
                        return new Marque.MarqueSummaryViewModel(data);
                    case Constants.Global.TypeEntite.IdSerie:
                        return new SocieteSerieSummaryViewModel(data);
                    case Constants.Global.TypeEntite.IdContact:
                        return new ContactSummaryViewModel(data);
                }

                // Reached for any entity type without a case above, so a row of another type fails
                // as soon as its details are requested.
                throw new ArgumentException("Unable to generate summary view model for TypeEntite " + data.EntiteReference.IdTypeEntite, "data");
            }

            /// <summary>
            /// GetRowDetails is passed as a method group, so every line of this type uses the same
            /// type switch for its details.
            /// </summary>
            public SocieteLineViewModel(int index, System.Windows.Input.ICommand openLinkCommand, T data)
                : base(index, openLinkCommand, data, GetRowDetails)
            {
            }

            public string NoCalipse
            {
                get { return Content.NoCalipse; }
            }
            public string SegmentsISBN
            {
                get { return Content.SegmentsISBN; }
            }
            public string SuiviPar
            {
                // Returns the ready-made label of the following user, not the user id.
                get { return Content.IdUtilisateurSuiviParLibelle; }
            }
            public string CNUFDistributeur
            {
                get { return Content.CNUFDistributeur; }
            }
            public string CNUFs
            {
                get { return Content.CnufEditeur; }
            }

            public string IdentifiantsNationaux
            {
                get { return Content.IdentifiantsNationaux; }
            }
            public int? CntMarques
            {
                get { return Content.CntMarques; }
            }

            public string Statut
            {
                // Statut is turned into an id with GetId and then into a label through the shared
                // instance data.
                get { return InstanceData.Instance.Global.GetStatut(Content.Statut.GetId()); }
            }
            public string Etat
            {
                get { return InstanceData.Instance.Global.GetEtat(Content.Etat); }
            }
            /// <summary>
            /// Virtual so that a derived line type can supply its own nationality text.
            /// </summary>
            public virtual string Nationalite
            {
                get { return InstanceData.Instance.Global.GetLocalite(Content.IdNationalite); }
            }

            /// <summary>
            /// For an acteur juridique the legal category label replaces the generic entity-type
            /// label; every other type shows its entity-type label. The "Type entité" export column
            /// reads this property.
            /// </summary>
            public string TypeEntiteRapide
            {
                get
                {
                    SocieteListData c = Content;
                    return c.EntiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdActeurJuridique
                        ? InstanceData.Instance.Global.GetTypeEntite(c.EntiteReference.IdTypeEntite) 
                        : InstanceData.Instance.ActeurJuridique.GetCategorieJuridique(c.IdCategorieJuridique);
                }
            }

            public string CategorieJuridique
            {
                get { return InstanceData.Instance.ActeurJuridique.GetCategorieJuridique(Content.IdCategorieJuridique); }
            }
        }
        /// <summary>
        /// Closes the generic line over SocieteListData; its Create has the signature the list's
        /// base constructor expects.
        /// </summary>
        public class SocieteLineViewModel : SocieteLineViewModel<SocieteListData>
        {
            public SocieteLineViewModel(int index, System.Windows.Input.ICommand openLinkCommand, SocieteListData data) 
                : base(index, openLinkCommand, data)
            {
            }
            public static SocieteLineViewModel Create(int index, System.Windows.Input.ICommand openLinkcommand, SocieteListData data)
            {
                return new SocieteLineViewModel(index, openLinkcommand, data);
            }
        }
        #endregion

        #region Search - ViewModel versions
        /// <summary>
        /// The service holder is disposed by the using block once Search returns. Both catch blocks
        /// show the error to the user and fall through to return null rather than rethrowing, so a
        /// failed page load yields null. QueryParserException must stay before the general
        /// Exception catch.
        /// </summary>
        protected override ResultList<SocieteListData> Load(SocieteQuery query, int startIndex, int count)
        {
            try
            {
                using (var holder = ServiceFactory.CreateService<ISocieteService>())
                {
                    return holder.Proxy.Search(query, Sort, startIndex, count);
                }
            }
            catch (QueryParserException ex)
            {
                UIVisualizerService.InvokeError(ex);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            return null;
        }
        #endregion

        #region Export - ViewModel versions
        /// <summary>
        /// Export is offered only when the list holds at least one row.
        /// </summary>
        protected override bool CanExport()
        {
            return List.Count > 0;
        }
        protected override void Export()
        {
            // The same Enumerable supplies both the rows and the total count given to the dialog.
            var enumrable = new Enumerable(this);
            ExportDialogViewModel.Run("SocieteList", m_AvailableExportColumns, enumrable, enumrable.Count);
        }
        #endregion

        internal bool ModificationGroupéeAble { get; set; }

        #region Modification Groupée - ViewModel versions
        protected override bool CanModificationGroupee()
        {
            // Both the role flag set in the constructor and a non-empty list are required.
            return ModificationGroupéeAble && List.Count > 0;
        }

        protected override void ModificationGroupee()
        {
            var enumrable = new Enumerable(this);
            // The list is reloaded only when the dialog returns true; the last two arguments are
            // passed as null.
            if (ModificationGroupeeDialogViewModel.Run<SocieteLineViewModel, SocieteListData>(enumrable, enumrable.Count, new ModificationGroupeeViewModel(), null, null))
                RefreshList();
        }
        #endregion
    }
}
