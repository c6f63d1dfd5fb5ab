/*
 * Loads one record's title data for an ISU and drives title drafting on it: starting, validating,
 * cancelling, unlinking and converting its category. The constructor fetches the data once through
 * the registration service. It turns each title block into a display row with a background brush,
 * a header and a read-only tree, and turns the problem list into the validate tooltip. Every
 * command's can-execute reads that loaded snapshot, with null guards in case the load failed. Each
 * action calls a domain service with an id and a version, reports lock or state errors, and then
 * asks the parent view model to refresh with a change type.
 */
namespace SynoVex.Welnolia.Refonte.UserInterface.Enregistrement
{
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
    using SynoVex.Welnolia.Refonte.ViewModels;
    using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
    using SynoVex.Welnolia.Refonte.ViewModels.Isu;

    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;
    using System.Windows.Media;

    using SynoVex.Utility;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;

    /// <summary>
    /// No member here reassigns m_OeuvreProduitData after the constructor, so every can-execute
    /// check reads the state captured at load time.
    /// </summary>
    public class OeuvreProduitViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared by all instances; CreateBackgroundBrush parses a new brush from a string on every
        /// call instead of reusing brushes.
        /// </summary>
        private static readonly BrushConverter m_BrushConverter = new BrushConverter();
        /// <summary>
        /// Used for the initial load and for unlinking; the other actions send the record's
        /// IdEnregistrement instead.
        /// </summary>
        private readonly int m_IdIsu;
        /// <summary>
        /// Receives a Refresh call with a change type after each action, including after caught
        /// failures.
        /// </summary>
        private readonly EnregistrementEditViewModel m_ParentViewModel;
        private ICommand m_UnlinkCommand;
        private ICommand m_CommencerCommand;
        private ICommand m_ValiderCommand;
        private ICommand m_AnnulerCommand;
        /// <summary>
        /// Stays null if the service call in the constructor throws, which is why the Is* and Can*
        /// members test it for null first.
        /// </summary>
        private OeuvreProduitData m_OeuvreProduitData;
        /// <summary>
        /// Null when the loaded data reports no problems.
        /// </summary>
        private string m_ValiderButtonToolTip;
       
        public OeuvreProduitViewModel(int idIsu, EnregistrementEditViewModel parentViewModel)
        {
            m_IdIsu = idIsu;
            m_ParentViewModel = parentViewModel;

            // The three conversion commands are built eagerly, before the data load, so they exist
            // even when loading fails. The other four commands are created lazily in their
            // getters. Every command takes a can-execute delegate that is evaluated again on each
            // query.
            ConvertirOeuvreCommand = new DelegateCommand(ConvertirOeuvre, CanConvertirOeuvre);
            ConvertirRevueCommand = new DelegateCommand(ConvertirRevue, CanConvertirRevue);
            ConvertirProduitCommand = new DelegateCommand(ConvertirProduit, CanConvertirProduit);

            try
            {
                // The using block disposes the service host right after the single fetch.
                using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementService>())
                {
                    m_OeuvreProduitData = host.Proxy.GetOeuvreProduitData(m_IdIsu, true);
                }
                // The dialogue view model is keyed to the record id rather than the ISU id. It is
                // then filled with the fiches list that came back in the same data, so no second
                // call is made.
                OpenFichesDialogueOeuvre = new OpenFichesDialogueViewModel(
                    m_OeuvreProduitData.IdEnregistrement,
                    Constants.Systeme.TypeControleAction.FdCProblemeOeuvre,
                    null);
                OpenFichesDialogueOeuvre.Reload(m_OeuvreProduitData._FichesDialogueList);

                // Computed once over all blocks, because the brush of a non-contenu row depends on
                // whether any row in the whole set is a titre contenu.
                bool hasTitresContenus = m_OeuvreProduitData.BlocTitreDetails.Any(btdd => btdd.IsTitreContenu);

                // Each row is an anonymous object, which is why BlockTitreDetails is a non-generic
                // IEnumerable; bindings must use the member names Brush, Header,
                // OeuvreTreeViewModel and btdd. Header checks run in order: a block flagged both
                // ensemble and contenu is labelled "titre d'ensemble", and "titre revue" applies
                // only when neither flag is set. ToList materialises the rows so each tree view
                // model is created once, not on every enumeration.
                var blockTitreDetails =
                    m_OeuvreProduitData.BlocTitreDetails
                        .Select(btdd => new
                            {
                                Brush = CreateBackgroundBrush(btdd.IsTitreEnsemble, btdd.IsTitreContenu, hasTitresContenus),
                                Header =
                                    btdd.IsTitreEnsemble ? "titre d'ensemble" :
                                        btdd.IsTitreContenu ? "titre contenu" :
                                            btdd.IsSerieRevue ? "titre revue" :
                                                "titre courant",
                                OeuvreTreeViewModel =
                                    new OeuvreTreeViewModel(btdd.OeuvreTreeInfo)
                                    {
                                        Type = OeuvreTreeViewModel.TreeType.ReadOnly
                                    },
                                btdd,
                            })
                        .ToList();
                BlockTitreDetails = blockTitreDetails;

                // Null when there are no problems. The tooltip is therefore absent exactly when
                // the problem collection is empty, which is the same collection CanValider tests.
                ValiderButtonToolTip = ConvertProblemeCollectionToString(m_OeuvreProduitData.ProblemeCollection);
            }
            catch (Exception ex)
            {
                // Clears the rows for binding. m_OeuvreProduitData may be null or already loaded,
                // depending on which step threw.
                BlockTitreDetails = null;

                ExceptionDiagnostics.ShowExceptionMessageBox("Chargement", ex);
            }
        }

        /// <summary>
        /// Gets the validate button tool tip.
        /// </summary>
        public string ValiderButtonToolTip
        {
            get
            {
                return m_ValiderButtonToolTip;
            }
            set
            {
                // String != compares by value, so assigning the same text again raises no
                // PropertyChanged.
                if (value != m_ValiderButtonToolTip)
                {
                    m_ValiderButtonToolTip = value;
                    OnPropertyChanged(nameof(ValiderButtonToolTip));
                }
            }
        }

        /// <summary>
        /// Each problem becomes one line, using the text from ProblemeToStringDictionary or, when
        /// the lookup yields null, probleme.ToString(). For example, TitreIncomplet then
        /// TitrailleVide gives "Il y a au moins un titre incomplet" and "La titraille est vide",
        /// each followed by a line break, including a trailing one. Duplicates produce repeated
        /// lines. An empty collection returns null rather than an empty string, and a null
        /// collection makes Any throw.
        /// </summary>
        internal static string ConvertProblemeCollectionToString(ICollection<OeuvreProduitData.Probleme> problemeCollection)
        {
            if(!problemeCollection.Any())
            {
                return null;
            }
            
            var stringBuilder = new StringBuilder();
            
            foreach(var probleme in problemeCollection)
            {
                stringBuilder.AppendLine(
                    ProblemeToStringDictionary.ItemOrDefault(probleme) 
                    ?? probleme.ToString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The call site passes IsTitreEnsemble as isOpp. Precedence: an ensemble row gets the
        /// first brush regardless of the other flags, then the contenu rule, then the remaining
        /// brush.
        /// </summary>
        private static System.Windows.Media.Brush CreateBackgroundBrush(
            bool isOpp,
            bool isTitreContenu,
            bool hasTitresContenus)
        {
            if (isOpp)
            {
                return (Brush)m_BrushConverter.ConvertFromString("#ffffcc");
            }
            // Example: when no row is a titre contenu, every non-ensemble row gets this brush.
            // When at least one is, only contenu rows get it, and titre courant or titre revue
            // rows fall through to the last brush.
            if (isTitreContenu || !hasTitresContenus)
            {
                return (Brush)m_BrushConverter.ConvertFromString("#ccffcc");
            }
            return (Brush)m_BrushConverter.ConvertFromString("#99ffff");
        }

        public IEnumerable BlockTitreDetails
        {
            get
            {
                return m_BlockTitreDetails;
            }
            set
            {
                // Compares by reference, so PropertyChanged is raised only when a different
                // object, or null, replaces the current one.
                if (value != m_BlockTitreDetails)
                {
                    m_BlockTitreDetails = value;
                    OnPropertyChanged(nameof(BlockTitreDetails));
                }
            }
        }

        /// <summary>
        /// Supplies the user-facing text for each known problem. PlusQueUnTitreCourant and the
        /// other entries are looked up by ConvertProblemeCollectionToString.
        /// IsuSansTitreAvecUnSeulTitreContenu and OeuvreOCTSansTitreAvecUnSeulTitreContenu share
        /// one message, so both present give two identical lines. A problem absent from this map is
        /// shown through its ToString.
        /// </summary>
        private static Dictionary<OeuvreProduitData.Probleme, string> ProblemeToStringDictionary =
            new Dictionary<OeuvreProduitData.Probleme, string>
            {
                { OeuvreProduitData.Probleme.PlusQueUnTitreCourant, "Il y a plus qu'un titre courant" },
                { OeuvreProduitData.Probleme.TitreIncomplet, "Il y a au moins un titre incomplet" },
                { OeuvreProduitData.Probleme.OeuvreOCTSansTitresContenus, "Vous avez sélectionné une OCT en titre courant sans mentionner de titre(s) contenu(s)" },
                { OeuvreProduitData.Probleme.OeuvreOSAvecTitresContenus, "Merci de remplacer l'œuvre simple du titre courant par une OCT" },
                { OeuvreProduitData.Probleme.IsuSansTitreAvecUnSeulTitreContenu, "Merci de renseigner un titre courant défini ou d'ajouter un autre titre contenu" },
                { OeuvreProduitData.Probleme.OeuvreOCTSansTitreAvecUnSeulTitreContenu, "Merci de renseigner un titre courant défini ou d'ajouter un autre titre contenu" },
                { OeuvreProduitData.Probleme.GroupeDeTitreNonValide, "Veuillez valider les groupes de titres contenus" },
                { OeuvreProduitData.Probleme.TitreDeRevueManque, "Merci de renseigner un titre de revue" },
                { OeuvreProduitData.Probleme.TitreDEnsembleVide, "Un des titres d'ensemble est vide" },
                { OeuvreProduitData.Probleme.TitreContenuVide, "Un des titres contenus est vide" },
                { OeuvreProduitData.Probleme.TitrailleVide, "La titraille est vide" },
            };

        /// <summary>
        /// Used only by CanCommencer, together with IsLinked.
        /// </summary>
        private bool IsFiche => m_OeuvreProduitData != null && m_OeuvreProduitData.IsFiche;

        public bool IsLinked => m_OeuvreProduitData != null && m_OeuvreProduitData.IsLinked;

        public bool IsRedaction => m_OeuvreProduitData != null && m_OeuvreProduitData.IsRedaction;
        
        /// <summary>
        /// Conversion is offered only during drafting and only when the category is known. Each
        /// Convertir can-execute further excludes the record's current category, so the command for
        /// the category it already has stays disabled.
        /// </summary>
        public bool CanConvertir => m_OeuvreProduitData != null && m_OeuvreProduitData.IsRedaction && m_OeuvreProduitData.Categorie != CategorieEnregistrement.Inconnu;


        #region commencer command

        /// <summary>
        /// Starting is offered only outside drafting, and only when the record is a fiche or is
        /// linked.
        /// </summary>
        private bool CanCommencer => m_OeuvreProduitData != null && !m_OeuvreProduitData.IsRedaction && (IsFiche || IsLinked);

        private void Commencer()
        {
            var msgTrace = "Enregistrement/Oeuvre/Commencer la rédaction des titres";
            // Both trace settings come from application settings, and a missing key becomes an
            // empty string.
            var er_log = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? ""
                                                    , this, System.Reflection.MethodBase.GetCurrentMethod().Name
                                                    , System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? ""
                                                    , msgTrace);
            er_log. BeginTrace();
            try
            {
                using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementDomainService>())
                {
                    // The record version is sent along with the id so the service can reject work
                    // on stale data; that rejection surfaces as OptimisticLockViolationException
                    // or InvalidStateException below.
                    host.Proxy.StartEditTitres(m_OeuvreProduitData.IdEnregistrement, m_OeuvreProduitData.EnregistrementVersion);
                }
            }
            catch (InvalidStateException exception)
            {
                // A state conflict gets a reload warning with the service's message, followed by
                // an UpdateFailed refresh.
                UIVisualizerService.ShowWarning(
                    MessageBoxReply.OK,
                    "Cette fiche n'est plus à jour et doit être rechargée",
                    exception.Message);

                m_ParentViewModel.Refresh(new ExtraInfo
                {
                    Change = ExtraInfo.ChangeType.UpdateFailed
                });
            }
            catch (OptimisticLockViolationException optEx)
            {
                UIVisualizerService.ShowExceptionError(optEx, false);
                m_ParentViewModel.Refresh(new ExtraInfo
                {
                    Change = ExtraInfo.ChangeType.UpdateFailed
                });
            }
            catch (Exception ex)
            {
                // Any other failure only shows a message box, with no UpdateFailed refresh.
                ExceptionDiagnostics.ShowExceptionMessageBox("Commencer la rédaction des titres", ex);
            }

            // Runs after success and after every caught failure, so a failed start sends
            // UpdateFailed and then StartEdit to the parent. EndTrace comes after it, so tracing
            // is closed whichever branch ran.
            m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.StartEdit });
            er_log.EndTrace();
        }

        #endregion

        #region valider command

        /// <summary>
        /// Gets a value indicating whether it is valid to call validate titles for this record.
        /// </summary>
        private bool CanValider => m_OeuvreProduitData != null && m_OeuvreProduitData.IsRedaction
            && !m_OeuvreProduitData.ProblemeCollection.Any();

        /// <summary>
        /// Unlike Commencer, the trace lives inside the try, so EndTrace runs only when
        /// ValidateTitres returns normally. There is no dedicated InvalidStateException handler
        /// here; such an exception goes to the generic handler.
        /// </summary>
        private void Valider()
        {
            try
            {
                var msgTrace = "Enregistrement/Oeuvres/Valider les titres";
                var er_log = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? ""
                                                        , this, System.Reflection.MethodBase.GetCurrentMethod().Name
                                                        , System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? ""
                                                        , msgTrace);
                er_log. BeginTrace();
                using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementDomainService>())
                {
                    host.Proxy.ValidateTitres(m_OeuvreProduitData.IdEnregistrement, m_OeuvreProduitData.EnregistrementVersion);
                }

                er_log.EndTrace();
            }
            catch (OptimisticLockViolationException optEx)
            {
                UIVisualizerService.ShowExceptionError(optEx, false);
                m_ParentViewModel.Refresh(new ExtraInfo
                {
                    Change = ExtraInfo.ChangeType.UpdateFailed
                });
            }
            catch (Exception ex)
            {
                ExceptionDiagnostics.ShowExceptionMessageBox("Valider les titres", ex);
            }

            // Runs after success and after caught failures alike.
            m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.TitresValidated });
        }

        #endregion

        #region annuler command

        /// <summary>
        /// Gets a value indicating whether this instance can cancel record title drafting.
        /// </summary>
        private bool CanAnnuler => m_OeuvreProduitData != null && m_OeuvreProduitData.IsRedaction;

        /// <summary>
        /// Cancels record title drafting.
        /// </summary>
        private void Annuler()
        {
            // Same error handling as Commencer, without tracing.
            try
            {
                using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementDomainService>())
                {
                    host.Proxy.CancelEditTitres(m_OeuvreProduitData.IdEnregistrement, m_OeuvreProduitData.EnregistrementVersion);
                }
            }
            catch (OptimisticLockViolationException ex)
            {
                UIVisualizerService.ShowExceptionError(ex, false);
                m_ParentViewModel.Refresh(new ExtraInfo
                                              {
                                                  Change = ExtraInfo.ChangeType.UpdateFailed
                                              });
            }
            catch (InvalidStateException exception)
            {
                UIVisualizerService.ShowWarning(
                    MessageBoxReply.OK,
                    "Cette fiche n'est plus à jour et doit être rechargée",
                    exception.Message);

                m_ParentViewModel.Refresh(new ExtraInfo
                {
                    Change = ExtraInfo.ChangeType.UpdateFailed
                });
            }
            catch (Exception ex)
            {
                ExceptionDiagnostics.ShowExceptionMessageBox("Annuler la rédaction des titres", ex);
            }

            // Sent after every outcome, so a failed cancel produces UpdateFailed followed by
            // CancelledEditTitres.
            m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.CancelledEditTitres });
        }

        #endregion

        #region unlink command

        /// <summary>
        /// Unlinking is offered for a linked record outside drafting.
        /// </summary>
        private bool CanUnlink => IsLinked && m_OeuvreProduitData != null && !m_OeuvreProduitData.IsRedaction;

        private void Unlink()
        {
            var result = UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.Yes | MessageBoxReply.No, "Êtes-vous sûr", "Annuler la rédaction des titres");

            // Only a Yes answer reaches the service call.
            if(result == MessageBoxReply.Yes)
            {
                try
                {
                    using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementDomainService>())
                    {
                        // Sends the ISU id and the data's Version, whereas the other actions send
                        // IdEnregistrement and EnregistrementVersion.
                        host.Proxy.UnlinkEnregistrementLie(m_IdIsu, m_OeuvreProduitData.Version);
                    }
                }
                catch (OptimisticLockViolationException ex)
                {
                    UIVisualizerService.ShowExceptionError(ex, false);
                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (InvalidStateException exception)
                {
                    UIVisualizerService.ShowWarning(
                        MessageBoxReply.OK,
                        "Cette fiche n'est plus à jour et doit être rechargée",
                        exception.Message);

                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (Exception ex)
                {
                    ExceptionDiagnostics.ShowExceptionMessageBox("Délier l'isu de cet enregistrement", ex);
                }
            }

            // Placed outside the Yes branch, so the Unlinked refresh is sent even when the user
            // answers No.
            m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.Unlinked });
        }

        #endregion

        #region convertir commands

        /// <summary>
        /// For example, a record in drafting with category Revue enables this command and the
        /// Produit one, but not the Revue one.
        /// </summary>
        private bool CanConvertirOeuvre()
        {
            return CanConvertir && m_OeuvreProduitData.Categorie != CategorieEnregistrement.Oeuvre;
        }

        /// <summary>
        /// Asks for confirmation first. The ConvertedToOeuvre refresh is inside the Yes branch, so
        /// declining sends nothing to the parent, unlike Unlink.
        /// </summary>
        private void ConvertirOeuvre()
        {
            MessageBoxReply result = UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.Yes | MessageBoxReply.No, "Êtes-vous sûr", "Convertir en œuvre");

            if (result == MessageBoxReply.Yes)
            { 
                try
                {
                    using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementDomainService>())
                    {
                        host.Proxy.ConvertToOeuvre(m_OeuvreProduitData.IdEnregistrement, m_OeuvreProduitData.EnregistrementVersion);
                    }
                }
                catch (OptimisticLockViolationException ex)
                {
                    UIVisualizerService.ShowExceptionError(ex, false);
                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (InvalidStateException exception)
                {
                    UIVisualizerService.ShowWarning(
                        MessageBoxReply.OK,
                        "Cette fiche n'est plus à jour et doit être rechargée",
                        exception.Message);

                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (Exception ex)
                {
                    ExceptionDiagnostics.ShowExceptionMessageBox("Convertir cet enregistrement en œuvre", ex);
                }

                // Reached after success and after caught failures within the Yes branch.
                m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.ConvertedToOeuvre });
            }
        }


        private bool CanConvertirRevue()
        {
            return CanConvertir && m_OeuvreProduitData.Categorie != CategorieEnregistrement.Revue;
        }

        /// <summary>
        /// Same flow as ConvertirOeuvre, but the confirmation goes through ShowQuestion and the
        /// call is ConvertToRevue.
        /// </summary>
        private void ConvertirRevue()
        {
            MessageBoxReply result = UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, "Êtes-vous sûr", "Convertir en  revue");

            if (result == MessageBoxReply.Yes)
            { 
                try
                {
                    using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementDomainService>())
                    {
                        host.Proxy.ConvertToRevue(m_OeuvreProduitData.IdEnregistrement, m_OeuvreProduitData.EnregistrementVersion);
                    }
                }
                catch (OptimisticLockViolationException ex)
                {
                    UIVisualizerService.ShowExceptionError(ex, false);
                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (InvalidStateException exception)
                {
                    UIVisualizerService.ShowWarning(
                        MessageBoxReply.OK,
                        "Cette fiche n'est plus à jour et doit être rechargée",
                        exception.Message);

                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (Exception ex)
                {
                    ExceptionDiagnostics.ShowExceptionMessageBox("Convertir cet enregistrement en revue", ex);
                }

                m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.ConvertedToRevue });
            }
        }


        private bool CanConvertirProduit()
        {
            return CanConvertir && m_OeuvreProduitData.Categorie != CategorieEnregistrement.Produit;
        }

        /// <summary>
        /// Same flow as ConvertirRevue, ending with a ConvertedToProduit refresh.
        /// </summary>
        private void ConvertirProduit()
        {
            MessageBoxReply result = UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, "Êtes-vous sûr", "Convertir en produit");

            if (result == MessageBoxReply.Yes)
            {
                try
                {
                    using (var host = ServiceFactory.CreateService<ServiceContracts.IEnregistrementDomainService>())
                    {
                        host.Proxy.ConvertToProduit(m_OeuvreProduitData.IdEnregistrement, m_OeuvreProduitData.EnregistrementVersion);
                    }
                }
                catch (OptimisticLockViolationException ex)
                {
                    UIVisualizerService.ShowExceptionError(ex, false);
                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (InvalidStateException exception)
                {
                    UIVisualizerService.ShowWarning(
                        MessageBoxReply.OK,
                        "Cette fiche n'est plus à jour et doit être rechargée",
                        exception.Message);

                    m_ParentViewModel.Refresh(new ExtraInfo
                    {
                        Change = ExtraInfo.ChangeType.UpdateFailed
                    });
                }
                catch (Exception ex)
                {
                    ExceptionDiagnostics.ShowExceptionMessageBox("Convertir cet enregistrement en produit", ex);
                }

                m_ParentViewModel.Refresh(new ExtraInfo { Change = ExtraInfo.ChangeType.ConvertedToProduit });
            }
        }
        
        #endregion

        public ICommand UnlinkCommand
        {
            get
            {
                if (m_UnlinkCommand == null)
                {
                    // Created on first access; the lambda re-reads CanUnlink on each can-execute
                    // query.
                    m_UnlinkCommand = new DelegateCommand(Unlink, () => CanUnlink);
                }
                return m_UnlinkCommand;
            }
        }
       
        public ICommand CommencerCommand
        {
            get
            {
                if (m_CommencerCommand == null)
                {
                    // Created on first access; the lambda re-reads CanCommencer on each query.
                    m_CommencerCommand = new DelegateCommand(Commencer, () => CanCommencer);
                }
                return m_CommencerCommand;
            }
        }

        public ICommand ValiderCommand
        {
            get
            {
                if (m_ValiderCommand == null)
                {
                    // Created on first access; the lambda re-reads CanValider, which stays false
                    // while any problem remains.
                    m_ValiderCommand = new DelegateCommand(Valider, () => CanValider);
                }
                return m_ValiderCommand;
            }
        }

        public ICommand AnnulerCommand
        {
            get
            {
                if (m_AnnulerCommand == null)
                {
                    // Created on first access; the lambda re-reads CanAnnuler on each query.
                    m_AnnulerCommand = new DelegateCommand(Annuler, () => CanAnnuler);
                }
                return m_AnnulerCommand;
            }
        }

        /// <summary>
        /// If the data never loaded, CanConvertir is false and this command stays disabled.
        /// </summary>
        public ICommand ConvertirOeuvreCommand { get; private set; }

        public ICommand ConvertirRevueCommand { get; private set; }

        public ICommand ConvertirProduitCommand { get; private set; }

        /// <summary>
        /// Holds the list of anonymous rows built in the constructor, or null after a failed load.
        /// </summary>
        private IEnumerable m_BlockTitreDetails;

        /// <summary>
        /// Assigned only after the data fetch succeeds; it stays null if GetOeuvreProduitData
        /// throws.
        /// </summary>
        public OpenFichesDialogueViewModel OpenFichesDialogueOeuvre { get; private set; }
    }
}
