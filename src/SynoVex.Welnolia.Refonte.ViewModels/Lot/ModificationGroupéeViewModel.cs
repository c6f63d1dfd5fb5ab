/*
 * Runs a grouped change over selected lots that assigns one editor to every item of each lot. The
 * constructor loads the editor list from the system service and builds a picker from it. The
 * dialog then calls BeginModify with the count, Modify for each selected line, EndModify to push
 * the assignment, and finally PostProcess.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.ViewModels;
    using SynoVex.Welnolia.Refonte.ViewModels.Systeme;
    using SynoVex.Utility.WCF;

    public class ModificationGroupéeViewModel : ModificationGroupeeDialogViewModel<LotListData>.ModificationGroupeeViewModel
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModificationGroupéeViewModel" /> class.
        /// </summary>
        public ModificationGroupéeViewModel()
        {
            IList<DataContracts.IdCodeLibelle<int>> utilisateurs;
            try
            {
                using (var systemeService = ServiceFactory.CreateService<ISystemeService>())
                {
                    // If loading the editors fails, the error is shown and the picker stays null,
                    // so EndModify then changes nothing and PostProcess reports it as not made.
                    utilisateurs = systemeService.Proxy.GetUtilisateursPP("RED", 10);
                }
            }
            catch (Exception exception)
            {
                ExceptionDialogViewModel.ShowDialog("Chargement de la liste des rédacteurs", exception);
                return;
            }

            // Entry 0 "Aucun rédacteur" is placed first so the picker offers a choice of no editor
            // next to the loaded ones.
            utilisateurs.Insert(0, new DataContracts.IdCodeLibelle<int>(0, "aucun", "Aucun rédacteur"));

            this.UtilisateurPickerViewModel = new UtilisateurPickerViewModel(utilisateurs);
        }

        #endregion

        #region Public Properties

        public UtilisateurPickerViewModel UtilisateurPickerViewModel { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Must run before Modify, since it creates the list that Modify appends to; the count only
        /// sizes the list up front.
        /// </summary>
        public override void BeginModify(int count)
        {
            m_IdLotList = new List<int>(count);
        }

        /// <summary>
        /// Only the lot id is collected here; no service call happens until EndModify.
        /// </summary>
        public override void Modify(CommonLineViewModel<LotListData> item)
        {
            m_IdLotList.Add(item.Content.IdLot);
        }

        public override void EndModify()
        {
            if (this.UtilisateurPickerViewModel == null)
            {
                return;
            }

            int? reqIdUtilisateur = this.UtilisateurPickerViewModel.IdUtilisateur;

            // One domain service proxy serves the whole loop, while a fresh lot service is opened
            // and disposed for each lot. Lots that come back null or with no items are skipped.
            // The others get a single bulk assignment of all their item ids.
            using (var enregistrementService = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                foreach (var reqIdLot in m_IdLotList)
                {
                    using (var lotService = ServiceFactory.CreateService<ILotService>())
                    {
                        var lot = lotService.Proxy.GetLotData(reqIdLot, false);

                        if ((lot != null) && (lot.Isus.Count > 0))
                        {
                            m_IdIsuList = lot.Isus.Select(x => x.IdIsu).ToList();
                            enregistrementService.Proxy.BulkAssignRedacteur(m_IdIsuList, this.UtilisateurPickerViewModel.IdUtilisateur);
                        }
                    }
                }
            }
        }

        public override bool PostProcess(bool cancelled)
        {
            // no picker to fill out before the modification; without editors nothing was assigned
            return this.UtilisateurPickerViewModel != null;
        }

        #endregion

        /// <summary>
        /// The form has nothing to validate, so neither the whole object nor any column reports an
        /// error.
        /// </summary>
        public override string Error
        {
            get
            {
                return null;
            }
        }

        public override string this[string columnName]
        {
            get
            {
                return null;
            }
        }
        #region Private Fields

        /// <summary>
        /// Lot ids gathered between BeginModify and EndModify.
        /// </summary>
        private List<int> m_IdLotList;
        /// <summary>
        /// Holds only the item ids of the lot handled last; it is rebuilt for each lot inside
        /// EndModify.
        /// </summary>
        private List<int> m_IdIsuList;

        #endregion
    }
}
