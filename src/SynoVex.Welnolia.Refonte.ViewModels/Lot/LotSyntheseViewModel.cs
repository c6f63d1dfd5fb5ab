/*
 * Presents one lot as a summary for display and printing, and exports its scanned items to a text
 * file. The summary getters derive their text on each read from the current LotData: numbered item
 * lines, the flow colour, a "processed by" line and scanned-versus-total counts for the basket.
 * Export asks the dialog service for a target file and then writes the file through a
 * BackgroundProcessViewModel. It is only enabled when the view model was created for the scanning
 * operator. LocalIsuDataDetails copies an item and adds its line number and lot id so that each
 * row can show them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotSyntheseViewModel : ViewModelBase
	{
        LotData m_Data;
        /// <summary>
        /// Fixed at construction and never changed; it is the only input to CanExport.
        /// </summary>
        bool m_ForScanneriste;
        BackgroundProcessViewModel m_BackgroundProcess;

        public LotSyntheseViewModel(LotData data, bool forScanneriste)
        {
            m_ForScanneriste = forScanneriste;
            m_Data = data;
            this.ExportCommand = new DelegateCommand(Export, CanExport);
            m_BackgroundProcess = new BackgroundProcessViewModel();
        }

        public LotData Data 
        {
            get
            {
                return m_Data;
            }
            set 
            {
                if (value != m_Data) 
                {
                    m_Data = value;
                    this.OnPropertyChanged("Data");
                }
            }
        }
        
        public List<LocalIsuDataDetails> IsusDetais
        {
            get 
            {
                List<LocalIsuDataDetails> result = new List<LocalIsuDataDetails>();
                int index = 0;
                foreach (LotData.LocalIsuData isu in this.Data.Isus)
                {
                    index += 1;
                    result.Add(new LocalIsuDataDetails(isu, index, this.Data.IdLot));
                }
                return result;
            }
             
        }

        public string Pastie
        {
            // Colour looked up from the shared instance data using the lot's flow id.
            get { return InstanceData.Instance.Lot.GetFluxColor(this.Data.IdFlux); }
        }
        

        public string MessageTraitement
        {
            get 
            {
                // Returns an empty string when no editorial pole is set, so the template with its
                // blank date is not printed.
                if (this.Data.PoleRedacteur == null)
                {
                    return string.Empty;
                }

                return string.Format("Traité par {0} le ___ / ___ / _____", this.Data.PoleRedacteur.Libelle);
            }
            
        }
        public bool ForScanneriste
        {
            get { return m_ForScanneriste; }
        }

        /// <summary>
        /// Scanned EAN count over the total, for example 12 scanned out of 40 gives "12/40"; empty
        /// when the lot has no basket data.
        /// </summary>
        public string NbEANRapport
        {
            get 
            {
                if (this.Data.PanierData == null)
                {
                    return "";
                }
                return string.Format("{0}/{1}", this.Data.PanierData.NbEANScanne, this.Data.PanierData.NbEAN); 
            }
        }
        /// <summary>
        /// Same format as NbEANRapport, applied to the lots of the basket.
        /// </summary>
        public string NbLotRapport
        {
            get 
            {
                if (this.Data.PanierData == null)
                {
                    return "";
                }
                return string.Format("{0}/{1}", this.Data.PanierData.NbLotScanne, this.Data.PanierData.NbLot); 
            }
        }

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }

        #region Command ExportCommand
        public ICommand ExportCommand { get; private set; }

        /// <summary>
        /// The suggested file name is the lot id plus ".txt", so lot 1234 suggests "1234.txt"; an
        /// empty or blank path means the dialog was cancelled and nothing is written.
        /// </summary>
        public void Export()
        {                                   
            string fileName = String.Format("{0}.txt", m_Data.IdLot);
            string fullFilePath = Resolve<IDialogService>().SaveFile("Choisissez le répertoire de l'export", fileName);
            if (string.IsNullOrWhiteSpace(fullFilePath))
                return;

            this.BackgroundProcess.Run(delegate()
            {
                // FileMode.Create overwrites an existing file, and FileShare.None locks the file
                // while it is being written.
                using (FileStream fileStream = File.Open(fullFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (StreamWriter writer = new StreamWriter(fileStream))
                    {
                        // Only items that have a scan time are exported, one line each: item id,
                        // native EAN and lot id, separated by tabs.
                        IEnumerable<LotData.LocalIsuData> isus = m_Data.Isus.Where(i => i.QuandScan.HasValue);
                        foreach (LotData.LocalIsuData isu in isus)
                        {
                            writer.WriteLine("{0}\t{1}\t{2}", isu.IdIsu, isu.EanNatif, m_Data.IdLot);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Export is offered only in the scanning-operator mode chosen in the constructor.
        /// </summary>
        public bool CanExport()
        {
            return ForScanneriste;
        }
        #endregion
    }

    /// <summary>
    /// Flattened copy of one lot item that adds its position in the list and the id of its lot, for
    /// display rows.
    /// </summary>
    public class LocalIsuDataDetails : LotData.LocalIsuData
    { 
        /// <summary>
        /// Copies the id through the base constructor, then the EAN, marks and scan time; other
        /// members of the source item are not copied.
        /// </summary>
        public LocalIsuDataDetails(LotData.LocalIsuData pIsuBase, int pLineNumber, int pIdLot) :
            base(pIsuBase.IdIsu)
        {
            EanNatif = pIsuBase.EanNatif;
            Marques = pIsuBase.Marques;
            QuandScan = pIsuBase.QuandScan;
            this.LineNumber = pLineNumber;
            this.IdLot = pIdLot;
        }

        public int LineNumber { get; set; }
        public int IdLot { get; set; }
    }
}
