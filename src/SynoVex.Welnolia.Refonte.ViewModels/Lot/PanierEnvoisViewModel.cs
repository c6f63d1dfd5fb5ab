/*
 * Loads one basket's shipment counts from ILotDomainService through the basket id in PanierData,
 * and lets the user edit them in text boxes. The user also types a control total, which must match
 * the sum of the counts before labels can be printed or the shipment validated. Print saves the
 * counts, reloads the basket and opens the label print dialog on the rebuilt Lots. Valider saves
 * the counts, asks the service to validate the basket, and reloads it. Once the reloaded model
 * carries ValidationEnvois, editing is closed and the total is recomputed from the stored counts.
 * The nested lot view model turns each lot of the basket into the text a shipping label needs.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Implements IDataErrorInfo so that a binding on Total can show the mismatch message from the
    /// indexer below. FicheChanged starts with an empty handler, so it can be raised without a null
    /// check.
    /// </summary>
    public class PanierEnvoisViewModel : ViewModelBase, IDataErrorInfo, INotifyFicheChanged
    {
        /// <summary>
        /// Supplies IdPanier, both for fetching the basket and for tagging each lot view model.
        /// </summary>
        private PanierData m_Data;
        /// <summary>
        /// Every count property reads and writes this object's fields directly. Edits reach the
        /// server only when Print or Valider pass it to UpdatePaniersEnvois. Each Reload replaces
        /// it, so edits not yet sent are dropped.
        /// </summary>
        private PanierEnvois m_Model;
        /// <summary>
        /// The user-typed control total, where 0 stands for an empty box. This class never copies
        /// it into m_Model. The indexer compares it with TotalCalcule.
        /// </summary>
        private int m_Total;

        /// <summary>
        /// Enabled only while the typed total matches the computed sum; see CanPrint.
        /// </summary>
        public ICommand PrintCommand { get; set; }
        /// <summary>
        /// Enabled only once the basket carries ValidationEnvois.
        /// </summary>
        public ICommand PrintTBCommand { get; set; }
        /// <summary>
        /// Enabled only for a basket not yet validated whose typed total matches the sum.
        /// </summary>
        public ICommand ValiderCommand { get; set; }

        public ObservableCollection<PanierEnvoisLotViewModel> Lots { get; private set; }

        /// <summary>
        /// Initialised with a no-op delegate, so subscribers are optional.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (sender, args) => { };

        /// <summary>
        /// Lots must exist before Reload, because Reload clears and refills it. m_Model is set only
        /// by Reload, and the command predicates read it.
        /// </summary>
        public PanierEnvoisViewModel(PanierData data)
        {
            PrintCommand = new DelegateCommand(Print, CanPrint);
            PrintTBCommand = new DelegateCommand(PrintTB, CanPrintTB);
            ValiderCommand = new DelegateCommand(Valider, CanValider);
            PropertyChanged += PanierEnvoisViewModel_PropertyChanged;

            Lots = new ObservableCollection<PanierEnvoisLotViewModel>();

            m_Data = data;
            Reload();
        }

        void PanierEnvoisViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Fetches a fresh model for the basket and rebuilds the lot list. If the basket is not yet
        /// validated, m_Total keeps whatever the user typed. After Print, the typed total therefore
        /// survives the reload.
        /// </summary>
        protected void Reload()
        {
            // The service holder is disposed as soon as the single call returns.
            using (ServiceHolder<ILotDomainService> service = ServiceFactory.CreateService<ILotDomainService>())
                m_Model = service.Proxy.GetPaniersEnvois(m_Data.IdPanier);
            
            // Les etiquettes ont déjà été imprimées, on calcule le total 
            // mais on ne permet pas de l'écraser
            if (null != m_Model.ValidationEnvois)
                m_Total = this.TotalCalcule();


            // Clearing and refilling keeps the same collection instance, so a view bound to Lots
            // stays attached.
            Lots.Clear();
            Lots.AddValues(m_Model.Lots.Select(l => new PanierEnvoisLotViewModel(l, m_Data.IdPanier)));
            // These three properties depend on m_Model, which has just been replaced, so bindings
            // must re-read them.
            OnPropertyChanged("IsEditable");
            OnPropertyChanged("ValidationEnvois");
            OnPropertyChanged("Total");
        }

        /// <summary>
        /// Error is empty only when the typed total is nonzero and equals TotalCalcule.
        /// </summary>
        private bool CanPrint()
        {
            return string.IsNullOrEmpty(Error);
        }

        /// <summary>
        /// The order matters. Saving first means the dialog is built from the server's current
        /// state. The reload refreshes IsEditable and the lot list before the dialog receives them.
        /// </summary>
        private void Print()
        {
            using (ServiceHolder<ILotDomainService> service = ServiceFactory.CreateService<ILotDomainService>())
                service.Proxy.UpdatePaniersEnvois(m_Model);
            
            // Recharger l'affichage pour ne pas permettre la saisie
            Reload();

            // The dialog gets the freshly rebuilt Lots together with their count.
            EtiquettePrintDialogViewModel prt = new EtiquettePrintDialogViewModel(Lots, Lots.Count());
            prt.ExecuteDialog("EtiquettePrintDialog", "EtiquettePrintDialogView", "Impression des étiquettes");
        }

        /// <summary>
        /// Three conditions must all hold: the total check passes, the basket is not validated, and
        /// a total has been typed. Example: counts summing to 12 with "12" typed and no
        /// ValidationEnvois enables the command.
        /// </summary>
        private bool CanValider()
        {
            return string.IsNullOrEmpty(Error) && null == m_Model.ValidationEnvois && Total != string.Empty;
        }

        /// <summary>
        /// Saves the counts before validating, so the validation applies to the counts the user
        /// just checked against the total. The two calls use separate service holders, one disposed
        /// per call.
        /// </summary>
        private void Valider()
        {
            using (ServiceHolder<ILotDomainService> service = ServiceFactory.CreateService<ILotDomainService>())
                service.Proxy.UpdatePaniersEnvois(m_Model);

            using (ServiceHolder<ILotDomainService> service = ServiceFactory.CreateService<ILotDomainService>())
                service.Proxy.ValidationEnvoisPanier(m_Model.IdPanier);
            
            // After this reload ValidationEnvois is set. IsEditable turns false, m_Total is
            // recomputed, CanValider becomes false and CanPrintTB becomes true.
            Reload();
        }

        /// <summary>
        /// Tied to validation state alone, without any total check.
        /// </summary>
        private bool CanPrintTB()
        {
            return null != m_Model.ValidationEnvois;
        }

        private void PrintTB()
        {
        }

        #region TextBoxes du panier

        /// <summary>
        /// Displays 0 as an empty box. The setter compares display strings, so typing "0" over an
        /// empty box stores 0 and raises the change; the box then shows empty again. Typing "abc"
        /// also stores 0.
        /// </summary>
        public string Total
        {
            get { return GetValue(m_Total); }
            set
            {
                if (Total != value)
                {
                    m_Total = SetValue(value);
                    OnPropertyChanged("Total");
                }
            }
        }
        /// <summary>
        /// TextBoxes enabled
        /// </summary>
        public bool IsEditable { get { return null == m_Model.ValidationEnvois; } }
        
        /// <summary>
        /// Converts a stored count to box text. Only 0 becomes empty; any other value, negatives
        /// included, is shown as its number.
        /// </summary>
        private string GetValue(int val)
        {
            if (val == 0) return string.Empty;
            return val.ToString();
        }
        /// <summary>
        /// Converts box text to a count. Null, empty or unparseable text yields 0, so bad input
        /// clears the field instead of raising an error. Example: "12" gives 12, while "1.5" gives
        /// 0.
        /// </summary>
        private int SetValue(string val)
        {
            if (string.IsNullOrEmpty(val)) return 0;
            int ret;
            if (int.TryParse(val, out ret))
                return ret;
            else
                return 0;
        }

        // on affiche n° panier parce que la doc est enregistrée sans référence donc il faut pouvoir la retrouver
        public string HeaderPanier { get { return string.Format("Panier n°{0} du {1:dd/MM/yyyy}", m_Model.IdPanier, m_Model.ValidationEnvois.Quand); } }

        /// <summary>
        /// Every count property below follows this pattern: read and write the m_Model field
        /// through GetValue and SetValue. A change happens only when the display text differs.
        /// </summary>
        public string TelemosRouge
        {
            get { return GetValue(m_Model.TelemosRouge); }
            set
            {
                if (TelemosRouge != value)
                {
                    m_Model.TelemosRouge = SetValue(value); 
                    OnPropertyChanged("TelemosRouge");
                    // Total's stored value is unchanged here, but raising it makes the binding
                    // query the indexer again. The mismatch message then reflects the new sum.
                    OnPropertyChanged("Total");
                }
            }
        }
        /// <summary>
        /// Same pattern; this field is one term of TotalCalcule.
        /// </summary>
        public string IDCRouge
        {
            get { return GetValue(m_Model.IDCRouge); }
            set
            {
                if (IDCRouge != value)
                {
                    m_Model.IDCRouge = SetValue(value);
                    OnPropertyChanged("IDCRouge");
                    OnPropertyChanged("Total");
                }
            }
        }
        /// <summary>
        /// Same pattern; this field is one term of TotalCalcule.
        /// </summary>
        public string SYNOVEXRouge
        {
            get { return GetValue(m_Model.SYNOVEXRouge); }
            set
            {
                if (SYNOVEXRouge != value)
                {
                    m_Model.SYNOVEXRouge = SetValue(value);
                    OnPropertyChanged("SYNOVEXRouge");
                    OnPropertyChanged("Total");
                }
            }
        }
        /// <summary>
        /// Same pattern. This count has no companion for the other colours and sits with the first
        /// group in TotalCalcule.
        /// </summary>
        public string ScanRouge
        {
            get { return GetValue(m_Model.ScanRouge); }
            set
            {
                if (ScanRouge != value)
                {
                    m_Model.ScanRouge = SetValue(value);
                    OnPropertyChanged("ScanRouge");
                    OnPropertyChanged("Total");
                }
            }
        }

        /// <summary>
        /// The yellow group of three counts, each summed in TotalCalcule.
        /// </summary>
        public string TelemosJaune
        {
            get { return GetValue(m_Model.TelemosJaune); }
            set
            {
                if (TelemosJaune != value)
                { 
                    m_Model.TelemosJaune = SetValue(value);
                     OnPropertyChanged("TelemosJaune");
                     OnPropertyChanged("Total");
                }
            }
        }
        public string IDCJaune
        {
            get { return GetValue(m_Model.IDCJaune); }
            set
            {
                if (IDCJaune != value)
                {
                    m_Model.IDCJaune = SetValue(value);
                    OnPropertyChanged("IDCJaune");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string SYNOVEXJaune
        {
            get { return GetValue(m_Model.SYNOVEXJaune); }
            set
            {
                if (SYNOVEXJaune != value)
                {
                    m_Model.SYNOVEXJaune = SetValue(value);
                    OnPropertyChanged("SYNOVEXJaune");
                    OnPropertyChanged("Total");
                }
            }
        }    
    
        /// <summary>
        /// The colourless group of three counts, each summed in TotalCalcule.
        /// </summary>
        public string TelemosIncolore
        {
            get { return GetValue(m_Model.TelemosIncolore); }
            set
            {
                if (TelemosIncolore != value)
                {
                    m_Model.TelemosIncolore = SetValue(value);
                    OnPropertyChanged("TelemosIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string IDCIncolore
        {
            get { return GetValue(m_Model.IDCIncolore); }
            set
            {
                if (IDCIncolore != value)
                {
                    m_Model.IDCIncolore = SetValue(value);
                    OnPropertyChanged("IDCIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string SYNOVEXIncolore
        {
            get { return GetValue(m_Model.SYNOVEXIncolore); }
            set
            {
                if (SYNOVEXIncolore != value)
                {
                    m_Model.SYNOVEXIncolore = SetValue(value);
                    OnPropertyChanged("SYNOVEXIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }     
    
        /// <summary>
        /// The background group of three counts, each summed in TotalCalcule.
        /// </summary>
        public string TelemosFonds
        {
            get { return GetValue(m_Model.TelemosFonds); }
            set
            {
                if (TelemosFonds != value)
                {
                    m_Model.TelemosFonds = SetValue(value);
                    OnPropertyChanged("TelemosFonds");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string IDCFonds
        {
            get { return GetValue(m_Model.IDCFonds); }
            set
            {
                if (IDCFonds != value)
                {
                    m_Model.IDCFonds = SetValue(value);
                    OnPropertyChanged("IDCFonds");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string SYNOVEXFonds
        {
            get { return GetValue(m_Model.SYNOVEXFonds); }
            set
            {
                if (SYNOVEXFonds != value)
                {
                    m_Model.SYNOVEXFonds = SetValue(value);
                    OnPropertyChanged("SYNOVEXFonds");
                    OnPropertyChanged("Total");
                }
            }
        }     

        /// <summary>
        /// These two counts are the last two terms of TotalCalcule.
        /// </summary>
        public string TDMFonds
        {
            get { return GetValue(m_Model.TDMFonds); }
            set
            {
                if (TDMFonds != value)
                {
                    m_Model.TDMFonds = SetValue(value);
                    OnPropertyChanged("TDMFonds");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string TDMRouge
        {
            get { return GetValue(m_Model.TDMRouge); }
            set
            {
                if (TDMRouge != value)
                {
                    m_Model.TDMRouge = SetValue(value);
                    OnPropertyChanged("TDMRouge");
                    OnPropertyChanged("Total");
                }
            }
        }    

        /// <summary>
        /// The yellow group of three counts with the TDM prefix.
        /// </summary>
        public string TelemosTDMJaune
        {
            get { return GetValue(m_Model.TelemosTDMJaune); }
            set
            {
                if (TelemosTDMJaune != value)
                {
                    m_Model.TelemosTDMJaune = SetValue(value);
                    OnPropertyChanged("TelemosTDMJaune");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string IDCTDMJaune
        {
            get { return GetValue(m_Model.IDCTDMJaune); }
            set
            {
                if (IDCTDMJaune != value)
                {
                    m_Model.IDCTDMJaune = SetValue(value);
                    OnPropertyChanged("IDCTDMJaune");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string BVDTDMJaune
        {
            get { return GetValue(m_Model.BVDTDMJaune); }
            set
            {
                if (BVDTDMJaune != value)
                {
                    m_Model.BVDTDMJaune = SetValue(value);
                    OnPropertyChanged("BVDTDMJaune");
                    OnPropertyChanged("Total");
                }
            }
        }     
  
        /// <summary>
        /// The colourless group of three counts with the TDM prefix.
        /// </summary>
        public string TelemosTDMIncolore
        {
            get { return GetValue(m_Model.TelemosTDMIncolore); }
            set
            {
                if (TelemosTDMIncolore != value)
                {
                    m_Model.TelemosTDMIncolore = SetValue(value);
                    OnPropertyChanged("TelemosTDMIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string IDCTDMIncolore
        {
            get { return GetValue(m_Model.IDCTDMIncolore); }
            set
            {
                if (IDCTDMIncolore != value)
                {
                    m_Model.IDCTDMIncolore = SetValue(value);
                    OnPropertyChanged("IDCTDMIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string BVDTDMIncolore
        {
            get { return GetValue(m_Model.BVDTDMIncolore); }
            set
            {
                if (BVDTDMIncolore != value)
                {
                    m_Model.BVDTDMIncolore = SetValue(value);
                    OnPropertyChanged("BVDTDMIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }     
    
        /// <summary>
        /// These two COM counts are listed in TotalCalcule under its separate note.
        /// </summary>
        public string COMRouge
        {
            get { return GetValue(m_Model.COMRouge); }
            set
            {
                if (COMRouge != value)
                {
                    m_Model.COMRouge = SetValue(value);
                    OnPropertyChanged("COMRouge");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string COMFonds
        {
            get { return GetValue(m_Model.COMFonds); }
            set
            {
                if (COMFonds != value)
                {
                    m_Model.COMFonds = SetValue(value);
                    OnPropertyChanged("COMFonds");
                    OnPropertyChanged("Total");
                }
            }
        }     
        
        /// <summary>
        /// The yellow group of three COM counts.
        /// </summary>
        public string TelemosComJaune
        {
            get { return GetValue(m_Model.TelemosComJaune); }
            set
            {
                if (TelemosComJaune != value)
                {
                    m_Model.TelemosComJaune = SetValue(value);
                    OnPropertyChanged("TelemosComJaune");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string IDCComJaune
        {
            get { return GetValue(m_Model.IDCComJaune); }
            set
            {
                if (IDCComJaune != value)
                {
                    m_Model.IDCComJaune = SetValue(value);
                    OnPropertyChanged("IDCComJaune");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string SYNOVEXComJaune
        {
            get { return GetValue(m_Model.SYNOVEXComJaune); }
            set
            {
                if (SYNOVEXComJaune != value)
                {
                    m_Model.SYNOVEXComJaune = SetValue(value);
                    OnPropertyChanged("SYNOVEXComJaune");
                    OnPropertyChanged("Total");
                }
            }
        }     
        
        
        /// <summary>
        /// The colourless group of three TDM and COM counts.
        /// </summary>
        public string TelemosTDMComIncolore
        {
            get { return GetValue(m_Model.TelemosTDMComIncolore); }
            set
            {
                if (TelemosTDMComIncolore != value)
                {
                    m_Model.TelemosTDMComIncolore = SetValue(value);
                    OnPropertyChanged("TelemosTDMComIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string IDCTDMComIncolore
        {
            get { return GetValue(m_Model.IDCTDMComIncolore); }
            set
            {
                if (IDCTDMComIncolore != value)
                {
                    m_Model.IDCTDMComIncolore = SetValue(value);
                    OnPropertyChanged("IDCTDMComIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string BVDTDMComIncolore
        {
            get { return GetValue(m_Model.BVDTDMComIncolore); }
            set
            {
                if (BVDTDMComIncolore != value)
                {
                    m_Model.BVDTDMComIncolore = SetValue(value);
                    OnPropertyChanged("BVDTDMComIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }     
  
        /// <summary>
        /// First of the three yellow TDM and COM counts; the other two follow after the TDM_COM
        /// pair.
        /// </summary>
        public string TelemosTDMComJaune
        {
            get { return GetValue(m_Model.TelemosTDMComJaune); }
            set
            {
                if (TelemosTDMComJaune != value)
                {
                    m_Model.TelemosTDMComJaune = SetValue(value);
                    OnPropertyChanged("TelemosTDMComJaune");
                    OnPropertyChanged("Total");
                }
            }
        }    
        /// <summary>
        /// These two TDM_COM counts are also summed in TotalCalcule.
        /// </summary>
        public string TDM_COMRouge
        {
            get { return GetValue(m_Model.TDM_COMRouge); }
            set
            {
                if (TDM_COMRouge != value)
                {
                    m_Model.TDM_COMRouge = SetValue(value);
                    OnPropertyChanged("TDM_COMRouge");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string TDM_COMFonds
        {
            get { return GetValue(m_Model.TDM_COMFonds); }
            set
            {
                if (TDM_COMFonds != value)
                {
                    m_Model.TDM_COMFonds = SetValue(value);
                    OnPropertyChanged("TDM_COMFonds");
                    OnPropertyChanged("Total");
                }
            }
        }     

        /// <summary>
        /// The remaining two yellow TDM and COM counts.
        /// </summary>
        public string IDCTDMComJaune
        {
            get { return GetValue(m_Model.IDCTDMComJaune); }
            set
            {
                if (IDCTDMComJaune != value)
                {
                    m_Model.IDCTDMComJaune = SetValue(value);
                    OnPropertyChanged("IDCTDMComJaune");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string BVDTDMComJaune
        {
            get { return GetValue(m_Model.BVDTDMComJaune); }
            set
            {
                if (BVDTDMComJaune != value)
                {
                    m_Model.BVDTDMComJaune = SetValue(value);
                    OnPropertyChanged("BVDTDMComJaune");
                    OnPropertyChanged("Total");
                }
            }
        }     
         
        
        /// <summary>
        /// The colourless group of three COM counts, the last editable fields.
        /// </summary>
        public string TelemosComIncolore
        {
            get { return GetValue(m_Model.TelemosComIncolore); }
            set
            {
                if (TelemosComIncolore != value)
                {
                    m_Model.TelemosComIncolore = SetValue(value);
                    OnPropertyChanged("TelemosComIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string IDCComIncolore
        {
            get { return GetValue(m_Model.IDCComIncolore); }
            set
            {
                if (IDCComIncolore != value)
                {
                    m_Model.IDCComIncolore = SetValue(value);
                    OnPropertyChanged("IDCComIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }
        public string SYNOVEXComIncolore
        {
            get { return GetValue(m_Model.SYNOVEXComIncolore); }
            set
            {
                if (SYNOVEXComIncolore != value)
                {
                    m_Model.SYNOVEXComIncolore = SetValue(value);
                    OnPropertyChanged("SYNOVEXComIncolore");
                    OnPropertyChanged("Total");
                }
            }
        }

        #endregion

        /// <summary>
        /// Null until the service validates the basket. It drives IsEditable, CanValider,
        /// CanPrintTB and the total recomputation in Reload.
        /// </summary>
        public QuandQui ValidationEnvois { get { return m_Model.ValidationEnvois; } }

        /// <summary>
        /// Adds every count field exposed by the properties above, 37 terms in all. Example: red
        /// counts of 2, 1, 0 and 3 with every other field at 0 give 6, so the user must type 6 in
        /// Total.
        /// </summary>
        private int TotalCalcule()
        {
            return m_Model.TelemosRouge + m_Model.IDCRouge + m_Model.SYNOVEXRouge + m_Model.ScanRouge
                        + m_Model.TelemosJaune + m_Model.IDCJaune + m_Model.SYNOVEXJaune
                        + m_Model.TelemosIncolore + m_Model.IDCIncolore + m_Model.SYNOVEXIncolore
                        + m_Model.TelemosFonds + m_Model.IDCFonds + m_Model.SYNOVEXFonds
                        + m_Model.TelemosTDMJaune + m_Model.IDCTDMJaune + m_Model.BVDTDMJaune
                        + m_Model.TelemosTDMIncolore + m_Model.IDCTDMIncolore + m_Model.BVDTDMIncolore
                        + m_Model.TelemosComJaune + m_Model.IDCComJaune + m_Model.SYNOVEXComJaune
                        + m_Model.TelemosTDMComIncolore + m_Model.IDCTDMComIncolore + m_Model.BVDTDMComIncolore
                        + m_Model.TelemosTDMComJaune + m_Model.IDCTDMComJaune + m_Model.BVDTDMComJaune
                        + m_Model.TelemosComIncolore + m_Model.IDCComIncolore + m_Model.SYNOVEXComIncolore
                        // + commu
                        + m_Model.COMRouge + m_Model.COMFonds
                        + m_Model.TDM_COMRouge + m_Model.TDM_COMFonds
                        + m_Model.TDMRouge + m_Model.TDMFonds;
        }

        #region IDataError

        /// <summary>
        /// Builds its text from the Total check only. CanPrint and CanValider treat an empty result
        /// as valid.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder error = new StringBuilder();
                error.AppendLineIf(this["Total"]);
                return error.ToString();
            }
        }
        /// <summary>
        /// Only "Total" is checked; any other column name yields null. A typed total of 0 always
        /// fails, even when the sum is 0, so an all-zero basket can never be printed or validated.
        /// Example: 6 typed against a sum of 7 gives the message.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Total":
                        if (m_Total == 0 || m_Total != this.TotalCalcule())
                            return "Le total n'est pas correct";
                        break;
                }

                return null;
            }
        }

        #endregion

        /// <summary>
        /// Wraps one lot of the basket with the fields a shipping label shows. The recipient text
        /// is fixed at construction.
        /// </summary>
        public class PanierEnvoisLotViewModel : ViewModelBase
        {
            public PanierEnvois.Lot Data { get; set; }
            public int IdPanier { get; set; }

            /// <summary>
            /// The scan check comes first, so a direct-scan lot gets the scan recipient whatever
            /// its pole. Otherwise the recipient comes from the writer pole. A pole matching none
            /// of the three, or no pole at all, leaves every recipient field null. The short scan
            /// name and the send date are fixed strings.
            /// </summary>
            public PanierEnvoisLotViewModel(PanierEnvois.Lot lot, int idPanier)
            {
                Data = lot;
                IdPanier = idPanier;
                // IsScan reads Data, so Data must be assigned before this test.
                if (IsScan)
                {
                    NomDestinataire = "PUCE ET PLUME";
                    NomCourtDestinataire = "PUCE ET PLUME";
                    AdresseDestinataire = "30, rue de l'Exemple";
                    VilleDestinataire = "93100 Montreuil";
                    TelephonneDestinataire = "";
                }
                else if (lot.IdPoleRedacteur == Constants.Systeme.Pole.IdTELEMOS)
                {
                    NomDestinataire = "TELEMOS";
                    NomCourtDestinataire = "TELEMOS";
                    AdresseDestinataire = "20, rue de l'Exemple";
                    VilleDestinataire = "75017 Paris";
                    TelephonneDestinataire = "Tel. 01.00.00.00.01";
                }
                else if (lot.IdPoleRedacteur == Constants.Systeme.Pole.IdIDC)
                {
                    NomDestinataire = "I.D. CONNEXION";
                    NomCourtDestinataire = "IDC";
                    AdresseDestinataire = "30, rue de l'Exemple";
                    VilleDestinataire = "93100 Montreuil";
                    TelephonneDestinataire = "";
                }
                else if (lot.IdPoleRedacteur == Constants.Systeme.Pole.IdSYNOVEX)
                {
                    NomDestinataire = "Société Exemple Diffusion";
                    NomCourtDestinataire = "SYNOVEX";
                    AdresseDestinataire = "10, rue de l'Exemple";
                    VilleDestinataire = "75002 Paris";
                    TelephonneDestinataire = "Tel. 01.00.00.00.02";
                }
                NomCourtScan = "Puce et Plume";
                DateEnvoi = "01/04/2011";
                // The barcode text is the lot id in its default string form.
                LotBarCode = Data.IdLot.ToString();
            }
            
            public string NomDestinataire
            {get; set;}
            public string NomCourtDestinataire
            {get; set;}
            public string AdresseDestinataire
            { get; set; }
            public string VilleDestinataire
            { get; set; }
            public string TelephonneDestinataire
            { get; set; }
            public string NomCourtScan
            { get; set; }
            public string DateEnvoi
            {get; set;}
            public string LotBarCode
            { get; set; }
            /// <summary>
            /// Looked up in the shared InstanceData on every read; nothing is cached.
            /// </summary>
            public string Flux
            {
                get { return InstanceData.Instance.Lot.GetFlux(Data.IdFlux); }
            }
            public bool IsScan
            {
                // True only for the direct-scan lot type.
                get { return Data.IdType == Constants.Lot.Type.IdLotScanDirect; }
            }
            /// <summary>
            /// A new FluxViewModel is built on each read.
            /// </summary>
            public FluxViewModel FluxVM
            {
                get { return new FluxViewModel(Data.IdFlux); }
            }
            
            public string Type
            {
                // Looked up in the shared InstanceData on every read.
                get { return InstanceData.Instance.Lot.GetType(Data.IdType);
                }
            }

            public string Pastie1
            {
                // Colour of the lot's flux from InstanceData, used for the first marker.
                get { return InstanceData.Instance.Lot.GetFluxColor(Data.IdFlux); }
            }
            public string Pastie2
            {
                // The second marker is "Green" when the lot contains a book in communication,
                // otherwise "White".
                get { return Data.ContientLivreEnCommunication ? "Green" : "White"; }
            }
             
            public string PoleRedacteur
            {
                get
                {
                    // A lot with no writer pole shows an empty string, not a lookup result.
                    if (!Data.IdPoleRedacteur.HasValue)
                        return string.Empty;
                    return InstanceData.Instance.Lot.GetPole(Data.IdPoleRedacteur.Value);
                }
            }

            public FluxViewModel FluxComVM
            {
                // Null for lots without a book in communication, so a bound view has nothing to
                // show for them.
                get { return Data.ContientLivreEnCommunication ? new FluxViewModel("green") : null; }
            }
        }
    }
}
