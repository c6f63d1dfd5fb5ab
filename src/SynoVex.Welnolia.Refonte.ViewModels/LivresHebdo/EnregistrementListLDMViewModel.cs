/*
 * Lists the records of one monthly LDM planning line and exports them to a file. The constructor
 * stores the year, sets the title and default columns, and builds the query through InitQuery,
 * which adds one or two parameter sets for each LDS in the line. It then adds a print tab. The
 * public helpers each open their own Livres Hebdo service connection for a single call and close
 * it afterwards. Export works from a separate id set that the service returns for the issue, year
 * and month, not from the displayed query results. It runs in the background after OnExportCommand
 * has picked a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class EnregistrementListLDMViewModel : EnregistrementListSimpleViewModel<PlanningLDMLineViewModel>
    {
        /// <summary>
        /// Year of the planning, kept for GetIdEnregistrementSet at export time. The print tab gets
        /// its own copy in the constructor.
        /// </summary>
        private readonly int m_Year;

        public EnregistrementListLDMViewModel(int year, PlanningLDMLineViewModel line)
            : base(line)
        {
            m_Year = year;

            // The month label of the line names both the tab title and its tooltip.
            Title = String.Format("LDM LH {0}",  line.LibelleMois);
            ToolTip = String.Format("Enregistrements du planning LDM pour {0}", line.LibelleMois);
            // Default visible columns, in display order. The leading 2 is passed through as given.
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

            // InitQuery starts by clearing this list, so the list has to exist before the first
            // call.
            m_QueryModel.Parameters = new List<EnregistrementQuery.QueryParameters>();

            InitQuery();

            // The print tab gets the issue id, the year and the line's month number, and keeps a
            // reference back to this list.
            Tabs.Tabs.Add(new EnregistrementListLDMPrintViewModel(line.Issue.Id, year, line.Line.Mois, this));
        }

        /// <summary>
        /// Builds one parameter set for each LDS whose record count is known, and two for each LDS
        /// without one. Example: three LDS, one counted and two not, give 1 + 2 × 2 = 5 parameter
        /// sets.
        /// </summary>
        protected override void InitQuery()
        {
            m_QueryModel.Parameters.Clear();
            foreach (var lds in Line.Line.LDS)
            {
                // A counted LDS is queried by its LH number alone.
                if (lds.EnregistrementCount.HasValue)
                {
                    var parameters = new EnregistrementQuery.QueryParameters();
                    parameters.InitializeLHLDS(lds.Issue.NumeroLH, false);

                    m_QueryModel.Parameters.Add(parameters);
                }
                else
                {
                    var parameters = new EnregistrementQuery.QueryParameters();
                    // An uncounted LDS is queried by its Du–Au date range, with every
                    // physical-description category, the constant 74 and the supplier list from
                    // the service.
                    parameters.InitializeLHLDS(lds.Du, lds.Au, ClientLayer.InstanceData.Instance.DescriptionPhysique.AllCategorie.List, 74, GetFournisseurs_LDSLH());

                    // The exclusion list is computed from this parameters object before it is
                    // attached, so the service sees the query without any exclusion. An uncounted
                    // LDS therefore costs four service calls: suppliers twice, exclusions and
                    // themes.
                    var allEnregistrementList = GetExcludeIdEnregistrementList(parameters);
                    parameters.ExcludeIdEnregistrementList = allEnregistrementList;

                    m_QueryModel.Parameters.Add(parameters);

                    var parameters_more = new EnregistrementQuery.QueryParameters();
                    // The second query for the same range adds the theme list, copied to a List
                    // with ToList before it is passed.
                    parameters_more.InitializeLHLDS_More(lds.Du, lds.Au, ClientLayer.InstanceData.Instance.DescriptionPhysique.AllCategorie.List, 74, GetFournisseurs_LDSLH(), GetTheme_LDS_More().ToList());

                    m_QueryModel.Parameters.Add(parameters_more);
                }
            }
        }

        /// <summary>
        /// Each helper below creates a service holder, makes one proxy call and disposes the holder
        /// when the using block ends, even if the call throws.
        /// </summary>
        public IList<int> GetExcludeIdEnregistrementList(EnregistrementQuery.QueryParameters pQuery)
        {
            using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return service.Proxy.GetExcludeIdEnregistrementList(pQuery);
            }
        }

        public IList<int> GetTheme_LDS_More()
        {
            using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return service.Proxy.GetTheme_LDS_More();
            }
        }

        /// <summary>
        /// Ids of the records to export, looked up by the line's issue id, the stored year and the
        /// line's month.
        /// </summary>
        public ICollection<int> GetIdEnregistrementSet()
        {
            using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return service.Proxy.GetIdEnregistrementSetLDM(Line.Issue.Id, m_Year, Line.Line.Mois);
            }
        }

        public IList<string> GetNewMarques(int idIssue, int year, short month)
        {
            using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return service.Proxy.GetNewMarquesLDM(idIssue, year, month);
            }
        }

        public IList<byte> GetFournisseurs_LDSLH()
        {
            using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return service.Proxy.GetFournisseurs_LDSLH();
            }
        }

        /// <summary>
        /// A new instance is built on each read: DeweyLH as the first field array, Auteur as the
        /// second, and eleven flags all set to false.
        /// </summary>
        public SortParams SortParams
        {
            get
            {
                return new SortParams(new[] { Field.DeweyLH },
                                      new[] { Field.Auteur },
                                      false,
                                      false,
                                      false,
                                      false,
                                      false,
                                      false,
                                      false,
                                      false,
                                      false,
                                      false,
                                      false);
            }
        }

        /// <summary>
        /// Runs on a background thread. It loads the ISBD data of every exported id, applies
        /// UseFormeLH to that data, fetches the new publishers for the month, groups the data by
        /// SortParams, and writes the file in UTF-16 with author and title indexes.
        /// </summary>
        private void Export(string fileName)
        {
            // The cast throws InvalidCastException if Header is not an LDM line.
            var ldm = (PlanningLDMLineViewModel)Header;
            var allEnregistrementData = GetAllEnregistrementISBDData(GetIdEnregistrementSet(), true);
            // The LH form is applied to the data before grouping, so the groups are built from
            // that data.
            ISBDGenerator.UseFormeLH(allEnregistrementData);
            var marques = GetNewMarques(ldm.Issue.Id, m_Year, ldm.Line.Mois);
            var groupings = Grouping.Process(SortParams, allEnregistrementData);
            var exportMode = new ExportMode
            { HasAuteurIndex = true, HasTitleIndex = true, ExportEncoding = ExportMode.Encoding.UTF16 };
            // The "LM" code, the issue release date and the line's labels and number go into the
            // file together with the groups and the publisher list.
            LDSLDMExport.Run(fileName, "LM", ldm.Issue.Sortie, ldm.LibelleMois, ldm.LibelleNumero, ldm.NumeroLH, exportMode, groupings, marques);
        }

        /// <summary>
        /// If the line is not fixed, the user is warned but the export still goes ahead. A
        /// cancelled or blank file choice ends the command without exporting.
        /// </summary>
        protected override void OnExportCommand()
        {
            if (!Line.Line.IsFixed)
            {
                UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Au moins un LDS est 'en cours': l'export ne sera donc pas définitif", "Export d'un LDM en cours");
            }
            var fileName = DialogService.ChooseFile("Choisissez le fichier d'export");
            if (String.IsNullOrWhiteSpace(fileName))
            {
                return;
            }
            BackgroundProcess.Run(Export, fileName);
        }
    }
}
