/*
 * Loads the ONIX record of one movement or registration from the ImportONIX service as soon as it
 * is created. It exposes the record together with label lookups for its category and file format,
 * and lets the user save the record's stored XML history to a file.
 */
using System;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Attributes;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System.IO;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    [ViewModelReference]
    public class ONIXViewModel : ViewModelBase
    {
        /// <summary>
        /// Identifies the record to load; its type id chooses the service call in Load.
        /// </summary>
        EntiteReference m_EntiteReference;

        ONIXData m_Data;
        public ONIXData Data
        {
            get { return m_Data; }
            set { if (value != m_Data) { m_Data = value; OnPropertyChanged("Data"); } }
        }

        /// <summary>
        /// Label taken from the shared category table; null when the product has no category id.
        /// </summary>
        public String Categorie
        {
            get
            {
                if (Data.ProductInfo.IdCategorie.HasValue)
                {
                    return InstanceData.Instance.DescriptionPhysique.AllCategorie.GetLibelle(Data.ProductInfo.IdCategorie.Value);
                }
                return null;
            }
        }
        /// <summary>
        /// Label taken from the shared file-format table; null when the product has no format id.
        /// </summary>
        public String FormatFichier
        {
            get
            {
                if (Data.ProductInfo.IdFormatFichier.HasValue)
                {
                    return InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(Data.ProductInfo.IdFormatFichier.Value);
                }
                return null;
            }
        }

        public ICommand SaveCommand { get; private set; }

        public ONIXViewModel(EntiteReference entite)
        {
            // The command can always execute.
            SaveCommand = new DelegateCommand(Save, () => true);
            m_EntiteReference = entite;
            Load();
        }

        private void Load()
        {
            using (var service = ServiceFactory.CreateService<ServiceContracts.IImportONIXService>())
            {
            // Only the movement and registration types load anything; any other type leaves Data
            // unchanged.
            if (m_EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdMouvement)
            {
                Data = service.Proxy.GetMouvementONIXData(m_EntiteReference.Id);
            }
            else if (m_EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdEnregistrement)
            {
                Data = service.Proxy.GetEnregistrementONIXData(m_EntiteReference.Id);
            }
        }

        }

        private void Save()
        {
            // Proposes a name built from the digital EAN; for example "123" gives "ONIX_123.xml".
            var fileName = String.Format("ONIX_{0}.xml", Data.ProductInfo.EANNumerique);
            var sFileName = Resolve<IDialogService>().SaveFile("Choisissez le répertoire de sauvegarde",fileName);
            // An empty or blank path ends the save without writing anything.
            if (String.IsNullOrWhiteSpace(sFileName)) return;
            // Writes the XML history text as UTF-8 and replaces any existing file at that path.
            File.WriteAllText(sFileName, Data.HistoriqueXML, Encoding.UTF8);
        }
    }
}
