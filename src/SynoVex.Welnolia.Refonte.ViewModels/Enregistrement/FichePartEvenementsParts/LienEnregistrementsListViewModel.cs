/*
 * Shows the records linked to an event as a registration list. The constructor stores the links,
 * turns off export and grouped modification, and refreshes at once. Loading fetches list data for
 * every linked record id in one service call and reports it as a single page starting at 0,
 * whatever index or count is asked.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.FichePartEvenementsParts {
    using System.Collections.Generic;
    using System.Linq;
    using SynoVex.Welnolia.Refonte.Search.Enregistrement;
    using DataContracts;
    using DataContracts.Data.Enregistrement;
    using static DataContracts.Domain.Enregistrement.Evenement;
    using ViewModels;
    using SynoVex.Utility.WCF;
    using ClientLayer;
    using ClientLayer.Services;
    using ServiceContracts;

    public class LienEnregistrementsListViewModel : EnregistrementListViewModel {
        private IList<LienEnregistrement> m_LienEnregistrementList;

        public LienEnregistrementsListViewModel(IList<LienEnregistrement> lienEnregistrementList)
            : base(false) {
            this.m_LienEnregistrementList = lienEnregistrementList;
            this.Exportable = false;
            this.ModificationGroupéeAble = false;
            Refresh();
        }

        public override string TotalCountString {
            get {
                // The singular wording is used only for exactly one result; 0 or 5 results give
                // the plural form, e.g. "(5 trouvés)".
                if (TotalCount == 1) {
                    return "Liste d'enregistrements (1 trouvé)";
                } else {
                    return "Liste d'enregistrements (" + TotalCount.ToString() + " trouvés)";
                }
            }
        }

        public void Refresh() {
            EnregistrementQuery query = EnregistrementQuery.CreateSingle();
            base.Refresh(query, Load(query));
        }
        
        protected override ResultList<EnregistrementListData> Load(EnregistrementQuery query, int startIndex, int count) {
            // No links, or a null list, gives an empty result with TotalCount 0 without calling
            // the service.
            if (m_LienEnregistrementList == null || m_LienEnregistrementList.Count == 0) {
                return new ResultList<EnregistrementListData>() { From = 0, TotalCount = 0 };
            }

            // Ids are sent in link order; startIndex and count are not used, so all linked records
            // come back at once.
            List<int> enregIdList = m_LienEnregistrementList.Select(le => le.IdEnregistrement).ToList();
            try {
                using (ServiceHolder<IEnregistrementService> service = ServiceFactory.CreateService<IEnregistrementService>()) {
                    var resultList = service.Proxy.GetEnregistrementListData(enregIdList);
                    return new ResultList<EnregistrementListData>(resultList) {
                        From = 0,
                        TotalCount = resultList.Count
                    };
                }
            } catch (System.Exception ex) {
                // On any failure the error is shown in a dialog and null is returned instead of a
                // result list.
                ExceptionDialogViewModel.ShowDialog(ex);
            }

            return null;
        }
    }
}
