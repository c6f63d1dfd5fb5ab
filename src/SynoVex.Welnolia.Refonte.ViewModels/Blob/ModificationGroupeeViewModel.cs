/*
 * Drives a bulk change over selected blob rows in one of three modes: change their category,
 * attach them to an EAN of an enregistrement, or delete them. PreProcess gathers user input or
 * confirmation, BeginModify and Modify collect each row's entity reference, EndModify performs the
 * attachment, and PostProcess performs a category change or deletion. The calls depend on that
 * order, since BeginModify creates the list and PreProcess sets the EAN used later. The modes are
 * independent flags tested in a fixed order, so ChangeCategorieBlob wins over Attach, and Attach
 * wins over Supprimer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class ModificationGroupeeViewModel : ModificationGroupeeDialogViewModel<BlobListData>.ModificationGroupeeViewModel
    {
        #region MÉTHODES
        #region CONSTRUCTION
        public ModificationGroupeeViewModel()
        {
            // Sauf les rapports d'analyse d'échantillonage, qui sont mis a jour automatiquement
            CategorieBlobCollection = InstanceData.Instance.Global.CategorieBlobData.List.Where(il => il.Id != CategorieBlob.RapportAnalyseLot).ToList();
            // The dialog opens in category-change mode with Echantillonnage preselected.
            ChangeCategorieBlob        = true;
            CategorieBlob = CategorieBlob.Echantillonnage;
        }
        #endregion
        #region RESULTAT
        #endregion
        #region ACTION
        /// <summary>
        /// Returns whether the run should go on; count is not used. Category change needs no
        /// preparation, Attach asks for an enregistrement and then possibly an EAN, and Supprimer
        /// asks for confirmation.
        /// </summary>
        public override bool PreProcess(int count)
        {
            if (ChangeCategorieBlob)
            {
                return true;
            }
            else if (Attach)
            {
                var enregistrementSearchViewModel = new Enregistrement.EnregistrementLinkSearchViewModel() { IsMandatory = true, IsExpanded = true };
                // The dialog result is a nullable bool, and null counts as a cancel.
                if (EditDialogViewModel.ExecuteDialog("EnregistrementLinkSearch", enregistrementSearchViewModel, "Choisir un enregistrement") ?? false)
                {
                    try
                    {
                        IList<EanEntry> eans;
                        using (var ser = ServiceFactory.CreateService<IEnregistrementService>())
                        {
                            eans = ser.Proxy.GetEanEntries((int)enregistrementSearchViewModel.IdEnregistrement, true);
                        }
                        // Exactly one EAN is taken without asking. Any other count, zero included,
                        // goes through the picker dialog.
                        if (eans.Count == 1)
                        {
                            m_IdEanToAttachTo = eans[0].IdEan;
                            // ON NE FAIT RIEN
                            return true;
                        }
                        else
                        {
                            var vm = new EanPickerViewModel(eans);
                            if (EditDialogViewModel.ExecuteDialog("EanPicker", vm, "Choisissez un EAN de l'enregistrement") ?? false)
                            {
                                // The chosen EAN id is kept for EndModify, which sends the
                                // collected rows to it.
                                m_IdEanToAttachTo = vm.List[vm.SelectedIndex].IdEan;
                                // ON NE FAIT RIEN
                                return true;
                            }
                            return false;
                        }                        
                    }
                    catch (Exception exception)
                    {
                        // A failure in the service call or the dialogs is shown to the user and
                        // stops the run by returning false.
                        ExceptionDialogViewModel.ShowDialog(exception);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else if (Supprimer)
            {
                var suppressionConfirmed = UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.Yes | MessageBoxReply.No, "Etes-vous sûr de vouloir supprimer ces éléments de couverture?", "Suppression");
                // Only an explicit Yes lets the deletion go ahead.
                return suppressionConfirmed == MessageBoxReply.Yes;
            }
            // Reached only when no mode flag is set.
            throw new NotImplementedException();
        }

        public override void BeginModify(int count)
        {
            // Each run starts with a fresh list sized for the row count. Modify relies on this
            // list existing, so BeginModify must come first.
            m_EntiteReferenceList = new List<EntiteReference>(count);
        }

        public override void Modify(CommonLineViewModel<BlobListData> item)
        {
            // Only the reference is recorded here; the actual change is made later in one call for
            // all rows.
            m_EntiteReferenceList.Add(item.EntiteReference);
        }

        public override void EndModify()
        {
            // Only Attach acts here. Category change and deletion wait for PostProcess, where they
            // can ask for confirmation over the whole list.
            if (!ChangeCategorieBlob)
            {
                if (Attach)
                {
                    using (var ser = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    {
                        // All collected references go in a single call, together with the EAN
                        // chosen in PreProcess.
                        ser.Proxy.AddBlob(m_IdEanToAttachTo, m_EntiteReferenceList);
                    }
                }
                else if (Supprimer)
                {
                }
                else
                {
                    // Reached when no mode flag is set.
                    throw new NotSupportedException();
                }
            }
        }

        public override bool PostProcess(bool cancelled)
        {
            // A cancelled run returns true without calling any service.
            if (cancelled)
            {
                return true;
            }
            if (ChangeCategorieBlob)
            {
                try
                {
                    bool doUpdate;
                    using (var ser = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    {
                        // The first call passes false. A false result leads to the warning that
                        // some items are still linked. For example, with three rows of which one
                        // is still linked, the user is asked, and Yes repeats the call with true,
                        // whose result is returned.
                        doUpdate = ser.Proxy.UpdateCategorieBlob(m_EntiteReferenceList, CategorieBlob, false);
                    }
                    if (doUpdate)
                    {
                        return true;
                    }
                    else
                    {
                        var updateConfirmed = UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.Yes | MessageBoxReply.No,
                            "Certains éléments de couverture sont encore liés à des enregistrements.  Voulez-vous continuer?",
                            "Attention!") == MessageBoxReply.Yes;

                        if (!updateConfirmed)
                        {
                            return false;
                        }
                        else
                        {
                            // A new service is created for the second call because the first one
                            // has already been disposed.
                            using (var ser = ServiceFactory.CreateService<IEnregistrementDomainService>())
                            {
                                return ser.Proxy.UpdateCategorieBlob(m_EntiteReferenceList, CategorieBlob, true);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    ExceptionDialogViewModel.ShowDialog(exception);
                    return false;
                }
            }
            else if (Attach)
            {
                // The attachment was already done in EndModify, so nothing remains.
                return true;
            }
            else if (Supprimer)
            {
                try
                {
                    bool doDelete;
                    using (var ser = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    {
                        // Deletion follows the same two-step pattern: try with false, then ask,
                        // and if confirmed repeat with true.
                        doDelete = ser.Proxy.DeleteBlob(m_EntiteReferenceList, false);
                    }
                    if (doDelete)
                    {
                        return true;
                    }
                    else
                    {
                        var deleteConfirmed = UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.Yes | MessageBoxReply.No,
                            "Certains éléments de couverture sont encore liées à des enregistrements.  Voulez-vous continuer?",
                            "Attention!") == MessageBoxReply.Yes;

                        if (!deleteConfirmed)
                        {
                            return false;
                        }
                        else
                        {
                            using (var ser = ServiceFactory.CreateService<IEnregistrementDomainService>())
                            {
                                return ser.Proxy.DeleteBlob(m_EntiteReferenceList, true);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    ExceptionDialogViewModel.ShowDialog(exception);
                    return false;
                }
            }
            // Reached when no mode flag is set, mirroring the exception thrown in PreProcess.
            throw new NotSupportedException();
        }
        #endregion
        #endregion

        #region PROPRIÉTÉS

        #region PUBLIC
        #region Dialog controls
        /// <summary>
        /// The mode flags are separate booleans, and nothing here clears the others when one is
        /// set. The fixed test order in the methods decides which mode runs.
        /// </summary>
        public bool ChangeCategorieBlob
        {
            get
            {
                return m_ChangeCategorieBlob;
            }
            set
            {
                if (value != m_ChangeCategorieBlob)
                {
                    m_ChangeCategorieBlob = value;
                    OnPropertyChanged("ChangeCategorieBlob");
                }
            }
        }
        public CategorieBlob CategorieBlob
        {
            get
            {
                return m_CategorieBlob;
            }
            set
            {
                if (value != m_CategorieBlob)
                {
                    m_CategorieBlob = value;
                    OnPropertyChanged("CategorieBlob");
                }
            }
        }

        public IList<IdLibelle<CategorieBlob>> CategorieBlobCollection { get; private set; }

        public bool Attach
        {
            get
            {
                return m_Attach;
            }
            set
            {
                if (value != m_Attach)
                {
                    m_Attach = value;
                    OnPropertyChanged("Attach");
                }
            }
        }
        public bool Supprimer
        {
            get
            {
                return m_Supprimer;
            }
            set
            {
                if (value != m_Supprimer)
                {
                    m_Supprimer = value;
                    OnPropertyChanged("Supprimer");
                }
            }
        }
        #endregion
        #region Validation
        public override string Error
        {
            get
            {
                // A null result tells the dialog that there are no validation errors.
                return null;
            }
        }
        public override string this[string columnName]
        {
            get
            {
                // Abstract class conservatively forces us to support all column names, but we don't have to
                return null;
            }
        }
        #endregion
        #endregion
        #region PRIVÉ
        #region Dialog controls
        private bool                                                m_ChangeCategorieBlob;
        private CategorieBlob                                       m_CategorieBlob;
        private bool                                                m_Attach;
        private bool                                                m_Supprimer;
        /// <summary>
        /// Set only on a successful Attach path in PreProcess and read in EndModify; it stays 0
        /// otherwise.
        /// </summary>
        private int															m_IdEanToAttachTo;
        /// <summary>
        /// Null until BeginModify runs; shared by Modify, EndModify and PostProcess.
        /// </summary>
        private List<EntiteReference>                               m_EntiteReferenceList;
        #endregion
        
        #endregion
        #endregion
    }
}
