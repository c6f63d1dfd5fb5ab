/*
 * Holds the feuilletage data for one entity, fetched once during construction. The constructor
 * stores the entity reference and the flag, then calls Load. Load either asks the import service
 * for the data by entity Id or sets Data to null. Data raises a change notification only when the
 * new reference differs from the stored one.
 */
using System.Runtime.CompilerServices;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class FeuilletageViewModel : ViewModelBase
    {
        private EntiteReference m_EntiteReference;
        private FeuilletageData m_Data ;
        
        public FeuilletageViewModel(EntiteReference entite,bool hasFeuilletage)
        {
            m_EntiteReference = entite;
            HasFeuilletage = hasFeuilletage;
            Load();
        }

        private void Load()
        {
            if (HasFeuilletage)
            {
                // The service holder is disposed right after the single call, even if that call
                // throws.
                using (var imp = ServiceFactory.CreateService<IImportONIXService>())
                {
                    Data = imp.Proxy.GetEnregistrementFeuilletageData(m_EntiteReference.Id);
                }
            }
            else
                Data = null;
        }
        
        /// <summary>
        /// Changing this after construction does not reload Data, because Load runs only from the
        /// constructor.
        /// </summary>
        public bool HasFeuilletage { get; set; }

        public FeuilletageData Data
        {
            get { return m_Data; }
            set
            {
                if (value != m_Data)
                {
                    m_Data = value;
                    OnPropertyChanged("Data");
                }
            }
        }
    }
}
