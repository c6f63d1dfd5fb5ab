/*
 * Fetches the XML export of one record during construction and lets the user save it to a file
 * path picked through the dialog service.
 */
using System.IO;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class XMLExportViewModel : ViewModelBase
    {
        EntiteReference m_EntiteReference;
        
        public System.Windows.Input.ICommand SaveCommand { get; private set; }

        public XMLExportViewModel(EntiteReference entite)
        {
            // The command can always run. It reads Data, which Load assigns before the constructor
            // returns.
            SaveCommand = new DelegateCommand(Save, ()=>true);
            m_EntiteReference = entite;
            Load();
        }

        void Load()
        {
            using (var reader = ServiceFactory.CreateService<IEnregistrementService>())
            {
                this.Data = reader.Proxy.GetEnregistrementXMLExport(m_EntiteReference.Id);
            }
        }

        void Save()
        {
            // The suggested name embeds the record id, e.g. XMLExport_42.xml for record 42.
            var fileName = string.Format("XMLExport_{0}.xml", Data.IdEnregistrement);
            var saveFile = Resolve<IDialogService>().SaveFile("Choisissez le répertoire de sauvegarde", fileName);
            // A null, empty or blank path from the dialog is treated as cancel, and nothing is
            // written.
            if (string.IsNullOrWhiteSpace(saveFile))
                return;

            // Writes the XML text as UTF-8, replacing any existing file at that path.
            File.WriteAllText(saveFile, Data.XML, Encoding.UTF8);
        }

        private XMLExportData m_Data;
        /// <summary>
        /// Only a different reference is stored and announced through PropertyChanged.
        /// </summary>
        public XMLExportData Data { get { return m_Data; } set { if (value != m_Data) { m_Data = value; this.OnPropertyChanged("Data"); } } }
        }
    }
