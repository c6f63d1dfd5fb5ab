/*
 * List view model for an AP planning line. It builds its single query from the line: from the LH
 * number once the planning is fixed, or from the Du/Au date window and the APLH supplier list
 * while it is not. The export command makes sure the planning is fixed before anything is written,
 * asking for a password, and then adds the returned record ids to the query's inclusion set. The
 * export itself runs in the background and groups the ISBD data with the same SortParams that the
 * print tab uses.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using Enregistrement;
    using Shared.TableData;

    //==============================================================================================================        
    //===============================================================================================================
    /// <summary>
    /// Enregistrement List ViewModel.    
    /// </summary>
    public class EnregistrementListAPViewModel : EnregistrementListSimpleViewModel<PlanningAPLineViewModel>
    {
        public const int ChunkSize = 256;

        //=============================================================================================================        
        //=============================================================================================================        
        //=============================================================================================================        
        /// <summary>
        /// Constructor.
        /// </summary>
        public EnregistrementListAPViewModel(PlanningAPLineViewModel line) : base(line)
        {
            // Init 
            Title = $"AP LH {line.NumeroLH}";
            ToolTip = $"Enregistrements du planning AP pour LH #{line.NumeroLH}";

            // InitQuery writes into Parameters[0], so this single-element array has to exist
            // before InitQuery is called.
            m_QueryModel.Parameters = new EnregistrementQuery.QueryParameters[] { new EnregistrementQuery.QueryParameters() };
            
            InitQuery();

            // The print tab keeps a reference to this view model and reads its SortParams and id
            // set when printing.
            Tabs.Tabs.Add(new EnregistrementListAPPrintViewModel(line.NumeroLH, this));
        }

        //=============================================================================================================        
        //=============================================================================================================        
        //=============================================================================================================        
        protected override void InitQuery()
        {
            if (Line.IsFixed)
            {
                // A fixed planning is queried by LH number alone.
                m_QueryModel.Parameters[0].InitializeLHAP(Line.NumeroLH, false);
            }
            else
            {
                // While the planning is not fixed, the set depends on the Du/Au window, every
                // physical-description category and the supplier list fetched from the service.
                m_QueryModel.Parameters[0].InitializeLHAP(Line.Du, Line.Au, ClientLayer.InstanceData.Instance.DescriptionPhysique.AllCategorie.List, 74, GetFournisseurs_APLH());
            }
        }

        //=============================================================================================================        
        /// <summary>
        /// Retourne la liste d'ids des enregistrements qui intègrent le planning 
        /// </summary>
        /// <returns></returns>
        public ICollection<int> GetIdEnregistrementSet()
        {
            using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.ILivresHebdoService>())
            {
                // Sends the whole query model, inclusion and exclusion sets included, so the
                // server resolves the id set from the list's current state.
                return serviceHolder.Proxy.GetIdEnregistrementSetAP(Line.NumeroLH, m_QueryModel);
            }
        }

        //=============================================================================================================
        public IList<byte> GetFournisseurs_APLH()
        {
            using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.ILivresHebdoService>())
            {
                // Makes a new service call each time, and InitQuery calls it on every run of the
                // not-fixed branch.
                return serviceHolder.Proxy.GetFournisseurs_APLH();
            }
        }
        
        /// <summary>
        /// Grouped by publisher, release date and LH class, the headings the AP export writes.
        /// </summary>
        public SortParams SortParams
        {
            // A new instance is built on every read. Auteur is passed as the second field list,
            // apart from the three grouping fields.
            get { return new SortParams(new[] { Field.Marque, Field.DateParution, Field.DeweyLH }, new[] { Field.Auteur }); }
        }

        //==========================================================================       
        void Export(string fileName)
        {
            // This runs on the background thread started by OnExportCommand and fetches the ids
            // and their ISBD data again at export time.
            var isbdDataList = GetAllEnregistrementISBDData(GetIdEnregistrementSet());

            // The export uses a default ExportMode, which this code never changes.
            var exportMode = new ExportMode();
            var groupedData = Grouping.Process(SortParams, isbdDataList);
            
            APExport.Run(fileName, exportMode, groupedData);
        }

        //==========================================================================       
        protected override void OnExportCommand()
        {
            // PLEASE: test the dialog ListAPSecureConfirm if you modify this code
            while (!Header.IsFixed)
            {
                var dialogViewModel = new SecureConfirmViewModel { Text = "ATTENTION: Le premier export fixera à tout jamais l'ensemble des enregistrements pour ce planning AP." };
                // A null dialog result counts as a cancel, because GetValueOrDefault turns it into
                // false.
                if (!EditDialogViewModel.ExecuteDialog("ListAPSecureConfirm", dialogViewModel, "Confirmation").GetValueOrDefault())
                {
                    return;
                }

                using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.ILivresHebdoService>())
                {
                    // A null result means the password was refused. Otherwise the list holds the
                    // ids of the enregistrements fixed in the planning.
                    var resultList = serviceHolder.Proxy.FixPlanningAP(Header.NumeroLH, dialogViewModel.Password);
                    if (resultList != null)
                    {
                        Header.IsFixed = true;
                        // InitQuery runs again after IsFixed is set, and the returned ids then
                        // become the inclusion set, with exclusions cleared.
                        InitQuery();
                        m_QueryModel.IdsEnregistrementToInclude.UnionWith(resultList);
                        m_QueryModel.IdsEnregistrementToExclude.Clear();
                    }
                    else
                    {
                        UIVisualizerService.ShowError(MessageBoxReply.OK, "Mot de passe incorrect. Veuillez renseigner votre mot de passe correct, ou annuler l'opération", "Mot de passe incorrect");
                    }
                }
            }
            
            var fileName = DialogService.ChooseFile("Choisissez le fichier d'export");
            // A blank file name counts as a cancel, and nothing is exported.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return;
            }

            BackgroundProcess.Run(Export, fileName);
        }
    }
}
