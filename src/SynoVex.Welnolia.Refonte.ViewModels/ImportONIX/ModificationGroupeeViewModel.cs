/*
 * Collects the Ids of the selected movement lines during a group modification, then sends them in
 * one call to the domain service, along with a single PurgeChange operation. The calls must come
 * in order: BeginModify, then Modify for each item, then EndModify. Modify and EndModify use the
 * list that BeginModify creates. Validation always passes, since Error and the indexer return null
 * and PostProcess returns true.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class ModificationGroupeeViewModel : ModificationGroupeeDialogViewModel<MouvementListData>.ModificationGroupeeViewModel
    {
        #region attributs
        private Operation m_PurgeChange ;

        private List<int> m_IdsMouvement ;
        #endregion attributs
        #region proprietes
        public Constants.Operation PurgeChange
        {
            get { return m_PurgeChange; }
            set
            {
                if (value != m_PurgeChange)
                {
                    m_PurgeChange = value;
                    OnPropertyChanged("PurgeChange");
                }
            }
        }
        #endregion proprietes

        #region methodes
        public override void BeginModify(int count)
        {
            // The count only presizes the list, and a later BeginModify discards any Ids collected
            // before it.
            m_IdsMouvement = new List<int>(count);
        }

        public override void Modify(CommonLineViewModel<MouvementListData> item)
        {
            // Only the line's EntiteReference Id is kept, and a line added twice is sent twice.
            m_IdsMouvement.Add(item.Content.EntiteReference.Id);
        }

        public override void EndModify()
        {
            // Drops spare capacity when fewer items were added than the count given to
            // BeginModify.
            m_IdsMouvement.TrimExcess();
            // PurgeChange is read now, so its value at EndModify applies to every collected Id.
            ModificationGroupee modificationGroupee = new ModificationGroupee() 
            { 
                IdsMouvement = m_IdsMouvement ,
                PurgeChange = PurgeChange
            };
            using (ServiceHolder<IImportONIXDomainService> service = ServiceFactory.CreateService<IImportONIXDomainService>())
            {
                service.Proxy.ModificationGroupee(modificationGroupee);
            }

        }

        public override bool PostProcess(bool cancelled)
        {
            return true;
        }

        public override string Error
        {
            get { return null ; }
        }

        public override string this[string columnName]
        {
            get { return null; }
        }
        #endregion methodes
    }
}
