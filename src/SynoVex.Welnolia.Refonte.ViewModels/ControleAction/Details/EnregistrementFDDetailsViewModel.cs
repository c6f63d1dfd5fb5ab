/*
 * Presents one EnregistrementFD question/answer record held in Data and lets the user edit the
 * question, write an answer and send it. Sending goes through SendAnswer, which stamps
 * DateResolution, calls IEnregistrementDomainService.FicheDialogueAnswer, swaps in the returned
 * record and drops the lazily built Emetteur, Summary and ParameterizedEntiteReference caches so
 * they rebuild from it. DateResolution drives the state: while it is null the question is open and
 * editable. IEditableObject snapshots Reponse and DateResolution so that a cancelled edit restores
 * them.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
    using SynoVex.Welnolia.Refonte.Shared.Security;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;
    using Constants = SynoVex.Welnolia.Refonte.Constants;
    using System;
    using System.Collections.Generic;
    using SynoVex.Utility.ViewModels.Commands;
    using System.Windows.Input;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.WCF;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;

    /// <summary>
    /// Détails d'un contrôle d'action de type Demande/Réponse
    /// </summary>
    public class EnregistrementFDDetailsViewModel : DetailsViewModel<EnregistrementFDControleActionRowDetailsData>, System.ComponentModel.IEditableObject
    {
        /// <summary>
        /// Lazy cache built from the current record; reset to null after an answer so that it is
        /// rebuilt.
        /// </summary>
        private ParameterizedEntiteReference m_ParameterizedEntiteReference = null;

        private EnregistrementSummaryViewModel m_Summary;

        /// <summary>
        /// Cached sender name; null means it has not yet been fetched from the user service.
        /// </summary>
        private string m_Emetteur =null;

        /// <summary>
        /// Commands are created on first get and then reused, so bindings keep one instance.
        /// </summary>
        private ICommand m_ReponseDialogCommand;

        private ICommand m_QuestionDialogCommand;

        private ICommand m_AnswerOnlyCommand;

        private ICommand m_AnswerAndTakeControlCommand;


        /// <summary>
        /// Used when a parent CAViewModel supplies the row data.
        /// </summary>
        public EnregistrementFDDetailsViewModel(CAViewModel parent, EnregistrementFDControleActionRowDetailsData data)
            : base(parent, data)
        {

        }

        /// <summary>
        /// Standalone form: no parent, and the record is wrapped in a new row-details data object.
        /// </summary>
        public EnregistrementFDDetailsViewModel(EnregistrementFD details)
            : base(null, new DataContracts.Data.ControleAction.EnregistrementFDControleActionRowDetailsData() { EnregistrementFD = details })
        {

        }

        #region méthodes privées

        /// <summary>
        /// Opens this view model in the answer dialog; AnswerOnly and AnswerAndTakeControl end it
        /// through CloseDialog.
        /// </summary>
        private void AnswerDialog()
        {
            this.ExecuteDialog("EnregistrementFDDetails", "EnregistrementFDDialogWindow", "Fiche dialogue enregistrement", null, null);
        }
        private void QuestionDialog()
        {
            var vm = new NewFicheDialogueViewModel(this.Data.EnregistrementFD);
            // ret is a nullable bool; GetValueOrDefault(false) treats a null result as a cancel,
            // so only an explicit true replaces the record.
            var ret = vm.ExecuteDialog("NewFicheDialogue", "DialogWindow", "Edition Fiche Dialogue");
            if (ret.GetValueOrDefault(false))
            {
                // The whole record is swapped for the one built by the edit dialog, and only
                // Question is announced again.
                this.Data.EnregistrementFD = vm.NewEnregistrementFD;
                this.OnPropertyChanged("Question");
            }

        }

        private void CloseDialog(bool result)
        {
            // Ends the modal dialog that shows this view model, with the given result.
            Resolve<IUIVisualizerService>().EndDialog(this, result);
        }

        private void SendAnswer(bool answerOnly)
        {
            // Set before the call, so if the service throws, the local record already carries a
            // resolution date and the question reads as closed.
            DateResolution = DateTime.Now;
            using (var endpoint = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                // The record returned by the server replaces the local one; its values, not the
                // local ones, are shown afterwards.
                this.Data.EnregistrementFD = endpoint.Proxy.FicheDialogueAnswer(this.Data.EnregistrementFD.Id, this.Reponse, answerOnly);
            }

            this.OnPropertyChanged("Question");
            this.OnPropertyChanged("Reponse");
            this.OnPropertyChanged("DateResolution");
            this.OnPropertyChanged("IsOpenQuestion");
            this.OnPropertyChanged("CanAnswer");
            this.OnPropertyChanged("HasAnswer");

            // Clearing the caches makes the next get rebuild them from the new record.
            m_Emetteur = null;
            this.OnPropertyChanged("Emetteur");
            m_Summary = null;
            this.OnPropertyChanged("Summary");
            m_ParameterizedEntiteReference = null;
            this.OnPropertyChanged("ParameterizedEntiteReference");
        }

        /// <summary>
        /// Sends with answerOnly true, then closes with true; an exception from the send skips the
        /// close.
        /// </summary>
        private void AnswerOnly()
        {
            SendAnswer(true);
            CloseDialog(true);
        }

        /// <summary>
        /// Same as AnswerOnly, but passes false as answerOnly.
        /// </summary>
        private void AnswerAndTakeControl()
        {
            SendAnswer(false);
            CloseDialog(true);
        }

        #endregion

        #region propriétés

        /// <summary>
        /// Open while no resolution date is set: a null DateResolution gives true, and any date
        /// gives false.
        /// </summary>
        public bool IsOpenQuestion
        {
            get { return DateResolution.HasValue == false; }
        }

        public bool CanAnswer
        {
            // Evaluated on every get from the current client's roles and the record's IdType.
            get { return CustomPrincipal.ClientIsInRole(Constants.Utilisateur.Habilitation.CA.FD.Action(Data.EnregistrementFD.IdType)); }
        }

        public bool HasAnswer
        {
            get { return !IsOpenQuestion; }
        }


        public ParameterizedEntiteReference ParameterizedEntiteReference
        {
            get
            {
                if (m_ParameterizedEntiteReference == null)
                {
                    m_ParameterizedEntiteReference = new ParameterizedEntiteReference()
                    {
                        EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, Data.EnregistrementFD.IdEnregistrement),
                        Parameter = Data.EnregistrementFD.IdType
                    };
                }
                return m_ParameterizedEntiteReference;
            }
        }


        public EnregistrementSummaryViewModel Summary
        {
            get
            {
                if (m_Summary == null)
                {
                    m_Summary = new EnregistrementSummaryViewModel(Data.EnregistrementFD.IdEnregistrement);
                }
                return m_Summary;
            }
        }


        public string Emetteur
        {
            get
            {
                if (m_Emetteur == null)
                {
                    using (var endpoint = ServiceFactory.CreateService<IUtilisateurService>())
                    {
                        // If the service returns a null FullName, the cache stays empty and each
                        // get queries again.
                        this.m_Emetteur = endpoint.Proxy.GetUtilisateurInfo(Data.EnregistrementFD.IdEmetteur).FullName;
                    }
                }
                return m_Emetteur;
            }
        }


        public string Question
        {
            get { return Data.EnregistrementFD.Question; }
        }

        /// <summary>
        /// Same condition as IsOpenQuestion, so the question can be edited only while it is
        /// unresolved.
        /// </summary>
        public bool HasQuestionEditable
        {
            get { return IsOpenQuestion; }
        }

        public string Reponse
        {
            get { return Data.EnregistrementFD.Reponse; }
            set
            {
                // Writes and notifies only when the value differs, so setting the same text again
                // raises nothing.
                if (value != Data.EnregistrementFD.Reponse)
                {
                    Data.EnregistrementFD.Reponse = value;
                    this.OnPropertyChanged("Reponse");
                }
            }
        }

        public DateTime? DateResolution
        {
            get { return Data.EnregistrementFD.DateResolution; }
            set
            {
                // Changing the date also re-announces the state properties that are read alongside
                // it.
                if (value != Data.EnregistrementFD.DateResolution)
                {
                    Data.EnregistrementFD.DateResolution = value;
                    this.OnPropertyChanged("DateResolution");
                    this.OnPropertyChanged("IsOpenQuestion");
                    this.OnPropertyChanged("CanAnswer");
                    this.OnPropertyChanged("HasAnswer");
                }
            }
        }

        public ICommand ReponseCommand
        {
            get
            {
                if (m_ReponseDialogCommand == null)
                {
                    // Always executable.
                    m_ReponseDialogCommand = new DelegateCommand(AnswerDialog, () => true);
                }
                return m_ReponseDialogCommand;
            }
        }

        public ICommand QuestionCommand
        {
            get
            {
                if (m_QuestionDialogCommand == null)
                {
                    // Can execute only while IsOpenQuestion holds.
                    m_QuestionDialogCommand = new DelegateCommand(QuestionDialog, () => IsOpenQuestion);
                }
                return m_QuestionDialogCommand;
            }
        }



        public ICommand AnswerOnlyCommand
        {
            get
            {
                if (m_AnswerOnlyCommand == null)
                {
                    // Built without a can-execute predicate.
                    m_AnswerOnlyCommand = new DelegateCommand(AnswerOnly);
                }
                return m_AnswerOnlyCommand;
            }
        }

        public ICommand AnswerAndTakeControlCommand
        {
            get
            {
                if (m_AnswerAndTakeControlCommand == null)
                {
                    m_AnswerAndTakeControlCommand = new DelegateCommand(AnswerAndTakeControl);
                }
                return m_AnswerAndTakeControlCommand;
            }
        }

        #endregion

        #region IEditableObject Membres

        /// <summary>
        /// Snapshot taken by BeginEdit; it is not cleared afterwards.
        /// </summary>
        private string m_BackupReponse;
        private DateTime? m_BackupDateResolution;

        public void BeginEdit()
        {
            m_BackupReponse = this.Reponse;
            m_BackupDateResolution = this.DateResolution;
        }

        /// <summary>
        /// Restores through the setters so that change notifications fire; without a prior
        /// BeginEdit, both values become null.
        /// </summary>
        public void CancelEdit()
        {
            this.Reponse = m_BackupReponse;
            this.DateResolution = m_BackupDateResolution;
        }

        /// <summary>
        /// Edits are already written into the record, so nothing is committed here.
        /// </summary>
        public void EndEdit()
        {

        }
        #endregion


    }
}
