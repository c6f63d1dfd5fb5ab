/*
 * Shows and edits the list of enregistrements belonging to one dossier line, talking to the server
 * through service proxies created and disposed per call. The constructor restores the saved
 * grouping/sorting setting and sets the edit permissions from IsFixed and DateExport. It then
 * builds the query and adds the print and campaign tabs. InitQuery fills m_QueryModel.Parameters,
 * and the modify and validate paths rebuild it before counting. Export resolves inaccessible
 * records, asks whether the export is final, then runs DoMiseEnForme, which persists changed
 * settings. The data fetch, file write and export bookkeeping then run in the background.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using SynoVex.Welnolia.Refonte.Search.Enregistrement;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.Xml.Linq;
    using SynoVex.Utility.WCF;

    public class EnregistrementListDossierViewModel : EnregistrementListViewModelBase<DossierConstitueLineViewModel>
    {
        /// <summary>La clef utilisée pour sauvegarder les paramètres de l'utilisateur.</summary>
        private const string GroupSorterViewModelSettingCode = "GroupSorterViewModel";
        /// <summary>
        /// Last setting XML known to be stored on the server, loaded here or saved by
        /// DoMiseEnForme, so that an unchanged setting is not saved again; it stays null if nothing
        /// was loaded.
        /// </summary>
        private XElement m_PrevGroupSorterViewModelSettingValue;

        public GroupSorterViewModel GroupSorter { get; private set; }

        public EnregistrementListDossierViewModel(DossierConstitueLineViewModel line)
            : base(line)
        {
            // Created before the load attempt so GroupSorter exists with its defaults even when
            // the service call or LoadFromXml throws.
            GroupSorter = new GroupSorterViewModel();
            try
            {
                XmlData xmlData;
                using (var systemeService = ServiceFactory.CreateService<ISystemeService>())
                {
                    xmlData = systemeService.Proxy.LoadUserSetting(GroupSorterViewModelSettingCode);
                }
                if (xmlData != null)
                {
                    m_PrevGroupSorterViewModelSettingValue = xmlData.Xml;
                    GroupSorter.LoadFromXml(m_PrevGroupSorterViewModelSettingValue);
                }
            }
            catch
            {
                // On ignore les exceptions de chargement des paramètres
            }

            // Editing is allowed only on a fixed dossier that has never been exported, e.g.
            // IsFixed true with DateExport set gives false; OnExportCommand's completion step
            // applies the same lock after a final export.
            var canModify = line.IsFixed && !line.DateExport.HasValue;
            m_ListWithVentilateur.CanSearchDelta = canModify;
            m_ListWithVentilateur.CanModifyList = canModify;
            m_ListWithVentilateur.CanDeletePermanently = false;

            // Registers InitQueryAndRefresh with the base line observer under the name
            // IdSujetRubrique.
            m_LineObserver.RegisterHandler("IdSujetRubrique", a => InitQueryAndRefresh());
            // Parameters must exist before any count or refresh, so the query is built here rather
            // than on first use.
            InitQuery();

            Tabs.Tabs.Add(new EnregistrementListDossierPrintViewModel(this));
            Tabs.Tabs.Add(new CampagneViewModel(line));
        }

        /// <summary>Identifiant du dossier en cours d'édition.</summary>
        public int IdLineDossier
        {
            // Id is nullable and .Value throws InvalidOperationException when it is null; the
            // other server calls in this class read it the same way.
            get { return Line.Line.Id.Value; }
        }

        protected override void InitQuery()
        {
            var parameters = new List<EnregistrementQuery.QueryParameters>();
            // A fixed dossier is queried by its own id as one parameter, and OnSearchDeltaCommand
            // relies on that shape. Otherwise each query of the rubrique becomes one parameter
            // copied from its first model parameter and initialized with the line's Du and Au
            // dates.
            if (Line.IsFixed)
            {
                var par = new EnregistrementQuery.QueryParameters { IdPlanningDossier = Line.Line.Id.Value };
                parameters.Add(par);
            }
            else
            {
                foreach (var item in this.Line.Rubrique.Queries.List)
                {
                    var par = new EnregistrementQuery.QueryParameters(item.Content.Model.Parameters[0]);
                    par.InitializeDossierLH(this.Line.Du, this.Line.Au, 74);
                    parameters.Add(par);
                }
            }
            m_QueryModel.Parameters = parameters;
        }

        protected override int GetEnregistrementCount()
        {
            var query = new EnregistrementQuery(m_QueryModel);
            // Ventilation is cleared on the query object before the count request, so the count is
            // asked for without it.
            query.ClearVentilation();
            using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return livresHebdoService.Proxy.GetEnregistrementDossierCount(Line.Line.Id.Value, query);
            }
        }

        public override bool IsMatch(object argument)
        {
            var dossierLine = argument as DossierConstitueLineViewModel;
            // Ids are nullable ints, so two lines that both lack an id also compare equal here.
            return dossierLine != null && dossierLine.Line.Id == Line.Line.Id;
        }

        public ICollection<int> GetIdEnregistrementSet()
        {
            using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return livresHebdoService.Proxy.GetIdEnregistrementSetDossier(Line.Line.Id.Value, m_QueryModel);
            }
        }

        public bool DoMiseEnForme()
        {
            // The result only reports whether the dialog was confirmed. The setting is compared
            // and saved either way, so a cancelled dialog can still persist changes made to
            // GroupSorter.
            bool result = EditDialogViewModel.ExecuteDialog(
                "GroupSorter", GroupSorter, "Mise en forme") == true;
            var setting = GroupSorter.SaveToXml();
            // When no setting was ever loaded the previous value is null, so the first call with a
            // non-null setting always saves.
            if (!XNode.DeepEquals(setting, m_PrevGroupSorterViewModelSettingValue))
            {
                try
                {
                    using (var systemeService = ServiceFactory.CreateService<ISystemeService>())
                    {
                        systemeService.Proxy.SaveUserSetting(GroupSorterViewModelSettingCode, new XmlData(setting));
                    }
                    // Updated only after a successful save, so a failed save is retried the next
                    // time the setting is compared.
                    m_PrevGroupSorterViewModelSettingValue = setting;
                }
                catch
                {
                    // On ignore les exceptions de sauvegarde des paramètres
                }
            }

            return result;
        }


        protected override void OnSearchDeltaCommand()
        {
            // Delta search only makes sense for a single-parameter query carrying
            // IdPlanningDossier, which InitQuery builds for a fixed dossier; anything else returns
            // silently.
            if ((m_QueryModel.Parameters == null) || (m_QueryModel.Parameters.Count != 1))
            {
                return;
            }

            var idPlanningDossier = m_QueryModel.Parameters[0].IdPlanningDossier;
            if (!idPlanningDossier.HasValue)
            {
                return;
            }

            var vm = new DossierDeltaViewModel(idPlanningDossier.Value);
            bool result = EditDialogViewModel.ExecuteDialog(
                "DossierDelta", vm, "Delta") == true;
            if (result)
            {
                // Ids of the records checked in the missing list and in the excess list are
                // collected and handed to ApplyDeltaInBackground.
                var idsEnregistrementMissingSet = vm.EnregistrementListMissingViewModel.EnumerateChecked().Select(eld => eld.EntiteReference.Id).ToList();
                var idsEnregistrementExcessSet = vm.EnregistrementListExcessViewModel.EnumerateChecked().Select(eld => eld.EntiteReference.Id).ToList();
                ApplyDeltaInBackground(idsEnregistrementMissingSet, idsEnregistrementExcessSet);
            }
        }

        protected override void OnExportCommand()
        {
            try
            {
                SynoVex.Welnolia.Refonte.DataContracts.Data.LivresHebdo.PlanningDossierExportData exportData;
                using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
                {
                    exportData = livresHebdoService.Proxy.GetPlanningDossierExportData(Line.Line.Id.Value);
                }
                // No keeps the export data unchanged and continues. Yes replaces exportData with
                // the server's result after removal. Cancel or any other reply aborts the export.
                if (exportData.IdEnregistrementInaccessibleSet != null)
                {
                    var inaccessibleEnregistrements = exportData.IdEnregistrementInaccessibleSet.OrderBy(id => id).IdsToString(id => Enregistrement.NoCalipse(id, false), ", ");
                    var msgBoxResult = UIVisualizerService.ShowWarning(
                        MessageBoxReply.YesNoCancel,
                        "Le dossier contient des enregistrements inaccessibles, voulez-vous les supprimer du dossier avant de continuer:\n" + inaccessibleEnregistrements,
                        "Le dossier contient des enregistrements inaccessibles");
                    switch (msgBoxResult)
                    {
                        case MessageBoxReply.No:
                            break;

                        case MessageBoxReply.Yes:
                            using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
                            {
                                exportData = livresHebdoService.Proxy.UpdatePlannningDossierRemovingInaccessible(Line.Line.Id.Value);
                            }
                            break;

                        default:
                            return;
                    }
                }

                bool isFinalExport;
                // After a first final export, every later export is treated as intermediate
                // without asking.
                if (Line.DateExport.HasValue)
                {
                    isFinalExport = false;
                }
                else
                {
                    switch (UIVisualizerService.ShowQuestion(MessageBoxReply.YesNoCancel,
                        "Oui pour un export intermédiaire\nNon pour l'export final", "Voulez-vous faire un export intermédiaire?"))
                    {
                        case MessageBoxReply.Yes:
                            isFinalExport = false;
                            break;

                        case MessageBoxReply.No:
                            isFinalExport = true;
                            break;

                        default:
                            return;
                    }
                }

                // A null delta set marks a first export. With a delta of 3 records,
                // CanExportDeltaOnly is true and ExportDeltaCount is 3. An empty delta gives false
                // and 0.
                GroupSorter.IsFirstExport = exportData.IdEnregistrementDeltaSet == null;
                GroupSorter.CanExportDeltaOnly = !GroupSorter.IsFirstExport && exportData.IdEnregistrementDeltaSet.Count != 0;
                GroupSorter.ExportDeltaCount = GroupSorter.CanExportDeltaOnly ? exportData.IdEnregistrementDeltaSet.Count : 0;

                // The file is chosen only after the formatting dialog is confirmed; an empty or
                // whitespace name aborts.
                if (DoMiseEnForme())
                {
                    string filename = DialogService.ChooseFile("Choisissez le fichier d'export");
                    if (string.IsNullOrWhiteSpace(filename))
                    {
                        return;
                    }

                    // The first delegate does the server work and the file write; the second
                    // adjusts list permissions afterwards.
                    BackgroundProcess.Run(() =>
                        {
                            List<EnregistrementISBDData> enregistrements = new List<EnregistrementISBDData>();
                            // Only the delta ids are used when a delta exists and the user chose
                            // delta-only; this same set is later recorded as exported.
                            var idEnregistrementSet = (GroupSorter.CanExportDeltaOnly && GroupSorter.ExportDeltaOnly) ?
                                exportData.IdEnregistrementDeltaSet : exportData.IdEnregistrementSet;
                            using (var enregistrementService = ServiceFactory.CreateService<IEnregistrementService>())
                            {
                                // Ids are requested through AsChunks(256), one GetISBDData call
                                // per chunk, rather than as one single request.
                                foreach (var idEnregistrementChunk in idEnregistrementSet.AsChunks(256))
                                {
                                    enregistrements.AddRange(enregistrementService.Proxy.GetISBDData(idEnregistrementChunk));
                                }
                            }
                            DossierLHExport.Run(
                                filename,
                                GroupSorter.ExportMode,
                                GroupSorter.GetGrouping(enregistrements));

                            using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
                            {
                                // Met à jour les informations d'export dans la base en finalisation
                                if (isFinalExport)
                                {
                                    // The returned export date is stored on the line, which makes
                                    // later exports intermediate and keeps editing locked.
                                    Line.DateExport = livresHebdoService.Proxy.SetExportDatePlanningDossier(Line.Line.Id.Value);
                                }
                                else // Met à jour les informations d'export dans la base en intermédiaire
                                {
                                    livresHebdoService.Proxy.UpdatePlanningDossierExported(Line.Line.Id.Value, idEnregistrementSet);
                                }
                            }
                        },
                        () =>
                        {
                            // Mirrors the constructor's rule: once finally exported, the list can
                            // no longer be changed.
                            if (isFinalExport)
                            {
                                m_ListWithVentilateur.CanSearchDelta = false;
                                m_ListWithVentilateur.CanModifyList = false;
                                m_ListWithVentilateur.CanDeletePermanently = false;
                            }
                        });
                }
            }
            catch (System.Exception ex)
            {
                // Any exception raised in this method, including service and dialog failures, is
                // shown to the user instead of propagating.
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        protected override void OnModifySearch()
        {
            var modified = EditDialogViewModel.ExecuteDialogEx(
                "DossierRubrique", Line.Rubrique, "Edition de la rubrique");
            // ExecuteDialogEx returns a nullable bool; only an explicit true saves the rubrique.
            if (modified == true)
            {
                BackgroundProcess.Run(
                    () =>
                    {
                        using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
                        {
                            livresHebdoService.Proxy.UpdateRubrique(Line.Rubrique.Data);
                        }
                        // The query must be rebuilt from the edited rubrique before counting, or
                        // the count would use the old queries.
                        InitQuery();
                        return GetEnregistrementCount();
                    },
                    (enregistrementCount) =>
                    {
                        // The count is applied on the line before the list is refreshed with the
                        // rebuilt query.
                        Line.SetEnregistrementCount(enregistrementCount, Line.IsFixed);
                        InitQueryAndRefresh();
                    });
            }
        }

        protected override void OnValidateSearch()
        {
            BackgroundProcess.Run(
                () =>
                {
                    using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
                    {
                        // Ids returned by the server's validation join the include set and the
                        // exclude set is emptied, so the query model is left without pending
                        // exclusions.
                        m_QueryModel.IdsEnregistrementToInclude.UnionWith(
                            livresHebdoService.Proxy.ValidateSearchPlanningDossier(Line.Line.Id.Value, m_QueryModel));
                    }
                    m_QueryModel.IdsEnregistrementToExclude.Clear();
                    // Setting IsFixed and rebuilding the query before counting makes the count
                    // come from the frozen dossier.
                    Line.IsFixed = true;
                    InitQuery();
                    return GetEnregistrementCount();
                },
                (enregistrementCount) =>
                {
                    // Runs after the background work: records the count, runs the dossier-specific
                    // follow-up, then enables delta search on the now-fixed dossier.
                    Line.SetEnregistrementCount(enregistrementCount, Line.IsFixed);
                    DoPostValidateSearch();   // Exécute les actions spécifiques à certains types de dossier
                    m_ListWithVentilateur.CanSearchDelta = true;
                });
        }

        protected override void AddEnregistrements(ICollection<int> idEnregistrementList)
        {
            using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // Adds the given ids to this dossier on the server; the refresh after it is left
                // to the caller.
                livresHebdoService.Proxy.AddEnregistrementsToPlanningDossier(Line.Line.Id.Value, idEnregistrementList);
            }
        }

        /// <summary>
        /// Méthode appelé pour supprimer les enregistrements sélectionnés
        /// </summary>
        /// <param name="idsEnregistrement">Id des enregistrements à supprimer</param>
        protected override void DeleteEnregistrements(ICollection<int> idsEnregistrement, bool permanently)
        {
            // Permanent deletion is rejected; the constructor and final export set
            // CanDeletePermanently to false, so only removal from the dossier is supported.
            if (permanently)
            {
                throw new NotSupportedException();
            }

            using (var livresHebdoService = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                livresHebdoService.Proxy.DeleteEnregistrementsFromPlanningDossier(Line.Line.Id.Value, idsEnregistrement);
            }
        }
    }
}
