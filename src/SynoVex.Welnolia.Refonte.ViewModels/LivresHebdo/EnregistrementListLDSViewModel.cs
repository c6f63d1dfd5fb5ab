/*
 * Manages the list of records attached to one LDS planning line, identified by its LH number. The
 * constructor sets the visible columns and the permissions that follow from the line's fixed and
 * exported state. It then builds a two-slot query that InitQuery fills from the line. The
 * overridden hooks count, add and delete records through ILivresHebdoService, opening a fresh
 * service holder for every call. Modify, validate and export run their service work in a
 * background process, then update the line or lock the list once that work returns.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class EnregistrementListLDSViewModel : EnregistrementListViewModelBase<PlanningLDSLineViewModel>
    {
        public EnregistrementListLDSViewModel(PlanningLDSLineViewModel line)
            : base(line)
        {
            Title = string.Format("LDS LH {0}", line.NumeroLH);
            ToolTip = string.Format("Enregistrements du planning LDS pour LH #{0}", line.NumeroLH);

            m_ListWithVentilateur.List.SetDefaultVisibleColumnDefinitions(2,
                EnregistrementColumn.DeweyLHCodes.Name,
				EnregistrementColumn.Title.Name,
                EnregistrementColumn.Auteur.Name,
                EnregistrementColumn.Couverture.Name,
                EnregistrementColumn.Marque.Name,
                EnregistrementColumn.Serie.Name,
                EnregistrementColumn.NumerosPartie.Name,
				EnregistrementColumn.Isbn13.Name,
                EnregistrementColumn.DateParut.Name,
                EnregistrementColumn.NoCalipse.Name,
                EnregistrementColumn.Dispo.Name,
                EnregistrementColumn.Distributeur.Name,
                EnregistrementColumn.Prix.Name,
                EnregistrementColumn.Etat.Name);

            // The list can be modified only once the line is fixed and not yet exported, and
            // permanent deletion is allowed until the export date is set, fixed or not. Delta
            // search is always off for this list.
            m_ListWithVentilateur.CanModifyList = line.IsFixed && line.DateExport == null;
            m_ListWithVentilateur.CanSearchDelta = false;
            m_ListWithVentilateur.CanDeletePermanently = line.DateExport == null;

            // Pour une ligne de ce type, on a le thème en plus.
            m_QueryModel.Parameters = new[] { new EnregistrementQuery.QueryParameters(), new EnregistrementQuery.QueryParameters() };

            // InitQuery must run after the two-slot Parameters array is assigned, because the
            // unfixed branch writes to index 1.
            InitQuery();

            // The print tab receives this view model, so it can reach NumeroLH, SortParams and the
            // query methods.
            Tabs.Tabs.Add(new EnregistrementListLDSPrintViewModel(this));
        }

        public int NumeroLH { get { return Line.NumeroLH; } }

        /// <summary>
        /// Sends the whole current query model along with the LH number, and Export uses this to
        /// collect every record id it writes.
        /// </summary>
        public ICollection<int> GetIdEnregistrementSet()
        {
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetIdEnregistrementSetLDS(Line.NumeroLH, m_QueryModel);
            }
        }

        /// <summary>
        /// The key is passed to the service unchanged; Export passes the line's NumeroLH.
        /// </summary>
        public IList<string> GetNewMarques(int key)
        {
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetNewMarquesLDS(key);
            }
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass of the line's type never matches, then
        /// matches only on an equal NumeroLH.
        /// </summary>
        public override bool IsMatch(object argument)
        {
            if (argument == null || argument.GetType() != Line.GetType())
            {
                return false;
            }
            var line = argument as PlanningLDSLineViewModel;
            return line != null && line.NumeroLH == Line.NumeroLH;
        }

        /// <summary>
        /// A fixed line is queried by its LH number alone and leaves Parameters[1] as it was. An
        /// unfixed line builds its query from the Du..Au range, all categories and the supplier
        /// list.
        /// </summary>
        protected override void InitQuery()
        {
            if (Line.IsFixed)
            {
                m_QueryModel.Parameters[0].InitializeLHLDS(Line.NumeroLH);
            }
            else
            {
                // GetFournisseurs_LDSLH is called once here and once again for the second slot,
                // each call opening its own service holder.
                m_QueryModel.Parameters[0].InitializeLHLDS(Line.Du, Line.Au, ClientLayer.InstanceData.Instance.DescriptionPhysique.AllCategorie.List, 74, GetFournisseurs_LDSLH());

                // The exclusion list is asked for using the slot just initialized, so it must come
                // after InitializeLHLDS. It is then stored on that same slot.
                var excludeEnregistrement = GetExcludeIdEnregistrementList(m_QueryModel.Parameters[0]);
                m_QueryModel.Parameters[0].ExcludeIdEnregistrementList = excludeEnregistrement;

                // Pour une ligne de ce type, on a le thème en plus.
                m_QueryModel.Parameters[1].InitializeLHLDS_More(Line.Du, Line.Au, ClientLayer.InstanceData.Instance.DescriptionPhysique.AllCategorie.List, 74, GetFournisseurs_LDSLH(), GetTheme_LDS_More().ToList());
            }
        }

        /// <summary>
        /// Ventilation is cleared on a new EnregistrementQuery built from m_QueryModel, not on
        /// m_QueryModel itself, so the count leaves the ventilation filter out while the live query
        /// keeps it.
        /// </summary>
        protected override int GetEnregistrementCount()
        {
            var queryClone = new EnregistrementQuery(m_QueryModel);
            queryClone.ClearVentilation();
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetEnregistrementLDSCount(Line.NumeroLH, queryClone);
            }
        }

        /// <summary>
        /// The query for picking records to add has a single slot, initialized with -1 in place of
        /// a line's LH number.
        /// </summary>
        protected override EnregistrementQuery GetAddEnregistrementBaseQuery()
        {
            var query = EnregistrementQuery.CreateSingle();
            query.Parameters[0].InitializeLHLDS(-1);
            return query;
        }

        public IList<int> GetExcludeIdEnregistrementList(EnregistrementQuery.QueryParameters pQuery)
        {
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetExcludeIdEnregistrementList(pQuery);
            }
        }

        /// <summary>
        /// Every added id is linked to this line's LH number in one service call.
        /// </summary>
        protected override void AddEnregistrements(ICollection<int> idEnregistrementList)
        {
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                serviceHolder.Proxy.AddEnregistrementsToPlanningLDS(Line.NumeroLH, idEnregistrementList);
            }
        }

        /// <summary>
        /// The permanently flag is passed through unchanged; the constructor only permits it while
        /// DateExport is null.
        /// </summary>
        protected override void DeleteEnregistrements(ICollection<int> idsEnregistrement, bool permanently)
        {
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                serviceHolder.Proxy.DeleteEnregistrementsFromPlanningLDS(Line.NumeroLH, idsEnregistrement, permanently);
            }
        }

        public IList<byte> GetFournisseurs_LDSLH()
        {
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetFournisseurs_LDSLH();
            }
        }

        public IList<int> GetTheme_LDS_More()
        {
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetTheme_LDS_More();
            }
        }

        /// <summary>
        /// A cancelled or blank file choice ends here; otherwise Export runs in the background with
        /// the chosen path, followed by ExportDone.
        /// </summary>
        protected override void OnExportCommand()
        {
            string result = Resolve<IDialogService>().ChooseFile("Choisissez le fichier d'export");
            if (string.IsNullOrWhiteSpace(result))
            {
                return;
            }

            BackgroundProcess.Run(Export, ExportDone, result);
        }

        /// <summary>
        /// Each read builds new arrays, sorting the main groups by author and the subgroups by
        /// brand.
        /// </summary>
        public SortParams SortParams
        {
            get
            {
                var mainFields = new[] { Field.Auteur };
                var subFields = new[] { Field.Marque };
                return new SortParams(mainFields, subFields);
            }
        }

        private void Export(string fileName)
        {
            List<Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementISBDData> list = GetAllEnregistrementISBDData(GetIdEnregistrementSet());
            // The LH form is applied to the list before grouping, so the groups are built from the
            // converted data.
            ISBDGenerator.UseFormeLH(list);

            var newMarques = GetNewMarques(Line.NumeroLH);

            var groups = Grouping.Process(SortParams, list);

            // sMonth is the month name and year in the French culture, while m is the month number
            // with no padding, such as 3 for March.
            string sMonth = Line.Sortie.ToString("MMMM yyyy", FrenchCulture.CultureInfo);
            string m = Line.Sortie.Month.ToString();

            var exportMode = new ExportMode {HasAuteurIndex = true, HasTitleIndex = false, ExportEncoding = ExportMode.Encoding.ANSI};
            LDSLDMExport.Run(fileName, "LS", Line.Sortie, sMonth, m, Line.NumeroLH, exportMode, groups, newMarques);

            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // The date returned by the service becomes Line.DateExport, which the constructor
                // checks to turn off modification and permanent deletion when the list is opened
                // again.
                Line.DateExport = serviceHolder.Proxy.SetExportDatePlanningLDS(Line.NumeroLH);
            }
        }

        /// <summary>
        /// Sets all three flags to false, matching what the constructor would derive for an
        /// exported line.
        /// </summary>
        private void ExportDone()
        {
            m_ListWithVentilateur.CanModifyList = false;
            m_ListWithVentilateur.CanSearchDelta = false;
            m_ListWithVentilateur.CanDeletePermanently = false;
        }

        /// <summary>
        /// Line property changes are blocked and the line is made partly editable while the dialog
        /// is open. The finally block restores both even if the dialog throws.
        /// </summary>
        protected override void OnModifySearch()
        {
            BlockLinePropertyChanges = true;
            Line.IsFullyEditable = false;
            try
            {
                // Affichage de la fenêtre de modification
                if (EditDialogViewModel.ExecuteDialog("PlanningLDSLine",
                                         Line, string.Format("Planning LH {0}", Line.NumeroLH)) == true)
                {
                    // The background step saves the edited line, rebuilds the query from its new
                    // values and counts again. InitQuery must come before the count because the
                    // count reads m_QueryModel.
                    BackgroundProcess.Run(delegate
                    {
                        // Sauvegarde de la ligne de planning
                        using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                        {
                            serviceHolder.Proxy.UpdatePlanningLDS(Line.Line);
                        }
                        InitQuery();
                        return GetEnregistrementCount();
                    }, delegate(int enregistrementCount)
                    {
                        Line.SetEnregistrementCount(enregistrementCount, Line.IsFixed);
                        // The count is stored first, then the query is rebuilt and the list
                        // refreshed on the completion callback.
                        InitQueryAndRefresh();
                    });
                }
            }
            finally
            {
                BlockLinePropertyChanges = false;
                Line.IsFullyEditable = true;
            }
        }

        /// <summary>
        /// Validating freezes the search. The ids the service returns are added to the include set
        /// and the exclude set is emptied, so the line's selection no longer depends on exclusions.
        /// </summary>
        protected override void OnValidateSearch()
        {
            BackgroundProcess.Run(
                delegate
                {
                    // Dans le cadre du log
                    const string filename = @"LivresHebdo/PlanningLDS/FigerLaRecherche";
                    // A missing setting becomes an empty string, so TraceIt never gets null for
                    // either path.
                    string pathTraceLog = ConfigurationManager.AppSettings["TraceLog"] ?? "";
                    string pathTraceLogPath = ConfigurationManager.AppSettings["TraceLogPath"] ?? "";
                    var trace = new TraceIt(pathTraceLog, this, MethodInfo.GetCurrentMethod().Name, pathTraceLogPath, filename);
                    trace.BeginTrace();
                    using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                    {
                        m_QueryModel.IdsEnregistrementToInclude.UnionWith(serviceHolder.Proxy.ValidateSearchPlanningLDS(Line.NumeroLH, m_QueryModel));
                    }
                    m_QueryModel.IdsEnregistrementToExclude.Clear();
                    trace.EndTrace();
                    // With IsFixed now true, later InitQuery calls use the LH-number-only branch,
                    // and the completion callback passes true to SetEnregistrementCount.
                    Line.IsFixed = true;
                    return GetEnregistrementCount();
                }, delegate(int enregistrementCount)
                {
                    Line.SetEnregistrementCount(enregistrementCount, Line.IsFixed);
                    DoPostValidateSearch();
                });
        }
    }
}
