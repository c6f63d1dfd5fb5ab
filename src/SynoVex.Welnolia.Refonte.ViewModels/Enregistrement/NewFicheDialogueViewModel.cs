/*
 * Dialog view model that creates a Fiche Dialogue on the domain service. It works in two modes:
 * turning a question that is already being handled (it has an id) into a fiche, or creating a new
 * fiche for an enregistrement from a chosen type and a question text. CanSend is the single
 * validation rule. It decides whether the close command is enabled, guards Send, and feeds the
 * IDataErrorInfo messages. On success Send stores the returned fiche in NewEnregistrementFD and
 * closes the dialog. On failure it shows the exception and leaves the dialog open. The static
 * ExecuteDialog helpers build the new-fiche mode and run it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class NewFicheDialogueViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
    {
        //Données passées par le constructeur
        private readonly int m_IdEnregistrement;
        /// <summary>
        /// Only the new-fiche constructor sets this, and it is sent only on that path; the question
        /// constructor leaves it null.
        /// </summary>
        private readonly short? m_RangTitre;

        /// <summary>
        /// The shared type table backs the combo, gives the label sent by Send, and maps codes to
        /// ids in the code-based ExecuteDialog.
        /// </summary>
        private readonly CodeLibelleData<short> m_TypesControleActionFicheDialogue;

        //Id de la question en cours de traitement
        private int? m_Id;

        //Liste des types pour la combo
        /// <summary>
        /// Retourne la liste des types
        /// </summary>
        public IList<IdCodeLibelle<short>> TypeControleActionList
        {
            get { return m_TypesControleActionFicheDialogue.List; }
        }

        //Id du type de fiche dialogue
        private short? m_IdTypeControleAction;
        /// <summary>
        /// Obtient ou définit l'id du type de fiche dialogue
        /// </summary>
        public short? IdTypeControleAction
        {
            get { return m_IdTypeControleAction; }
            set
            {
                // The change event is raised only when the value really changes.
                if (value != m_IdTypeControleAction)
                {
                    m_IdTypeControleAction = value;
                    OnPropertyChanged("IdTypeControleAction");
                }
            }
        }

        // Fixe la possibilité d'éditer le type
        public bool TypeSelectionEnabled { get; private set; }

        //La question de la fiche dialogue
        private string m_Question;
        /// <summary>
        /// Q de la fiche dialogue
        /// </summary>
        public string Question
        {
            get { return m_Question; }
            set
            {
                if (value != m_Question)
                {
                    m_Question = value;
                    OnPropertyChanged("Question");
                }
            }
        }

        /// <summary>
        /// Commande de fermeture
        /// </summary>
        public ICommand CloseDialogCommand { get; private set; }

        /// <summary>
        /// Constructeur pour une nouvelle Fiche Dialogue
        /// </summary>
        /// <param name="idEnregistrement">Id de l'enregistrement</param>
        /// <param name="idTypeControleAction">Id du type de Fiche Dialogue (optionnel)</param>
        /// <param name="rangTitre">Rang textuel (optionnel)</param>
        public NewFicheDialogueViewModel(int idEnregistrement, short? idTypeControleAction, short? rangTitre = null)
        {
            // A null id selects the new-fiche branch in Send.
            m_Id = null;
            // The question starts as "" rather than null, because CanSend and the indexer call
            // Trim on it.
            m_Question = "";
            m_IdEnregistrement = idEnregistrement;
            m_RangTitre = rangTitre;
            m_IdTypeControleAction = idTypeControleAction;
            m_TypesControleActionFicheDialogue = InstanceData.Instance.ControleAction.TypeControleActionFicheDialogue;
            // The type combo can be edited only when the caller did not impose a type.
            TypeSelectionEnabled = idTypeControleAction == null;

            // Both constructors wire the same Send/CanSend pair, so the close command stays
            // disabled until a type and a non-blank question are present.
            CloseDialogCommand = new DelegateCommand(Send, CanSend);
        }

        /// <summary>
        /// Constructeur pour une question FE22 en cours de traitement
        /// </summary>
        /// <param name="enregistrementFD"></param>
        public NewFicheDialogueViewModel(EnregistrementFD enregistrementFD)
        {
            // A non-null id sends Send down the question branch, so m_IdEnregistrement (left at 0)
            // and m_RangTitre (left null) are never used in this mode.
            m_Id = enregistrementFD.Id;
            m_Question = enregistrementFD.Question;
            m_IdTypeControleAction = enregistrementFD.IdType;
            m_TypesControleActionFicheDialogue = InstanceData.Instance.ControleAction.TypeControleActionFicheDialogue;
            // The type comes from the existing fiche and cannot be changed.
            TypeSelectionEnabled = false;

            CloseDialogCommand = new DelegateCommand(Send, CanSend);
        }

        /// <summary>
        /// Obtient la fiche dialogue qui a été créée
        /// </summary>
        public EnregistrementFD NewEnregistrementFD { get; private set; }

        private void Send()
        {
            // The check is repeated here, so a direct call with missing data throws before any
            // service is created.
            if (!CanSend())
            {
                throw new InvalidOperationException();
            }
            try
            {
                // The id set by the constructor chooses which service operation creates the fiche.
                if (m_Id != null)
                {
                    using (var service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    {
                        //Création de la Fiche Dialogue à partir de la question
                        NewEnregistrementFD = service.Proxy.FicheDialogueQuestion(m_Id.Value, m_Question);
                    }
                }
                else
                {
                    // Value cannot fail here, because CanSend has just checked that the type is
                    // not null.
                    var idtypecontroleaction = m_IdTypeControleAction.Value;
                    // The label is resolved on the client from the type table and sent along with
                    // the id.
                    var libelleType = m_TypesControleActionFicheDialogue.GetLibelle(idtypecontroleaction);

                    using (var service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    {
                        //Création de la Fiche Dialogue par l'utilisateur
                        NewEnregistrementFD = service.Proxy.NewFicheDialogue(m_IdEnregistrement, idtypecontroleaction, libelleType, m_Question, m_RangTitre);
                    }
                }
                // The dialog closes only after the service call returns; if the call throws, this
                // line is skipped and NewEnregistrementFD keeps its earlier value.
                this.EndDialog();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the user can retry from the
                // same dialog.
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        private bool CanSend()
        {
            // A question of "   " trims to length 0, so it is refused just like an empty one.
            return m_IdTypeControleAction != null &&
                   m_Question.Trim().Length > 0;
        }

        /// <summary>
        /// The IEditableObject members do nothing, so CancelEdit does not restore earlier values.
        /// </summary>
        public void BeginEdit()
        {
        }

        public void CancelEdit()
        {
        }

        public void EndEdit()
        {
        }

        public string Error
        {
            // Returns one generic message whenever any required field is missing.
            get { return CanSend() ? "" : "Il manque des données"; }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the two bound fields get messages; any other column name returns "", which
                // means no error.
                switch (columnName)
                {
                    case "IdTypeControleAction":
                        return m_IdTypeControleAction == null ? "Le type de Fiche Dialogue est obligatoire" : "";
                    case "Question":
                        return m_Question.Trim().Length == 0 ? "Le texte est obligatoire" : "";
                }
                return "";
            }
        }

        /// <summary>
        /// Opens the dialog in new-fiche mode with no rang titre; the caller reads the bool?
        /// result.
        /// </summary>
        public static bool? ExecuteDialog(int idEnregistrement, short? idTypeControleAction)
        {
            return new NewFicheDialogueViewModel(idEnregistrement, idTypeControleAction).ExecuteDialog("NewFicheDialogue", "DialogWindow",
                                                                                                       "Nouvelle Fiche Dialogue");
        }

        public static bool? ExecuteDialog(int idEnregistrement, string code)
        {
            short idtypecontroleaction;
            // An unknown code gives a null type, which turns the type combo on. For example, a
            // code missing from the table opens the dialog with an empty, editable type.
            var canComputeIdFromCode = InstanceData.Instance.ControleAction.TypeControleActionFicheDialogue.TryGetIdFromCode(code, out idtypecontroleaction);
            return ExecuteDialog(idEnregistrement, canComputeIdFromCode
                                                       ? (short?)idtypecontroleaction
                                                       : null);
        }
    }
}
