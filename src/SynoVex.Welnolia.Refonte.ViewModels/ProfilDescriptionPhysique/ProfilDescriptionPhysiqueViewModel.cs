/*
 * Base classes for the physical-description profile view models. The non-generic class holds the
 * untyped PDD model, the category id and the model-mode flag. It provides change tracking through
 * SignalChanged and IsChanged, plus window titles. It leaves the summary, the profile title and
 * the IEditableObject steps to subclasses. The generic class swaps a null model for a new T and
 * exposes it typed as Model.
 */
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility.ViewModels;
using JetBrains.Annotations;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    /// <summary>
    /// Classe de base abstraite du ViewModel d'un type PDD_*
    /// </summary>
    public abstract class ProfilDescriptionPhysiqueViewModel : ViewModelBase, IEditableObject
    {
        #region - Fields -

        /// <summary>
        /// Shared model instance, never null once it comes through the generic constructor; Model
        /// casts this same reference back to T.
        /// </summary>
        public readonly PDD UntypedModel;
        private readonly short m_IdCategorie;
        /// <summary>
        /// True when the view model edits a category model rather than a real profile; subclasses
        /// read it to switch validation off.
        /// </summary>
        protected readonly bool m_ForModel;
        private bool m_IsChanged;
        private ICommand m_CloseDialogCommand;

        #endregion

        #region - Constructors -

        protected ProfilDescriptionPhysiqueViewModel(PDD model, short idCategorie, bool forModel)
        {
            UntypedModel = model;
            m_IdCategorie = idCategorie;
            m_ForModel = forModel;
        }

        #endregion

        #region - Suivi de changement -

        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }
        /// <summary>
        /// Every model-backed setter in the subclasses goes through here, so any edit refreshes
        /// DescriptionSommaire and sets IsChanged in one step.
        /// </summary>
        protected void SignalChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
            OnPropertyChanged("DescriptionSommaire");
            IsChanged = true;
        }

        #endregion

        #region - Propriétés de définition de l'IHM -

        public string Categorie
        {
            // The label is looked up again in the shared category list on every read, from the id
            // given at construction.
            get { return InstanceData.Instance.DescriptionPhysique.AllCategorie.GetLibelle(m_IdCategorie); }
        }

        public string Title
        {
            // Model mode shows "Modèle " followed by the category label; otherwise it shows the
            // subclass's ProfileTitle.
            get { return m_ForModel ? "Modèle " + Categorie : ProfileTitle; }
        }

        public bool IsAccessible
        {
            get { return false; }
        }

        public bool IsNotAccessible
        {
            get { return false; }
        }

        #endregion

        public abstract string DescriptionSommaire { get; }
        public abstract string ProfileTitle { get; }

        public abstract void BeginEdit();

        public abstract void EndEdit();

        public abstract void CancelEdit();
    }

    /// <summary>
    /// ViewModel générique qui devrait spécifier dans la compilation quel type PDD_* décrire
    /// </summary>
    public abstract class ProfilDescriptionPhysiqueViewModel<T> : ProfilDescriptionPhysiqueViewModel where T : PDD, new()
    {
        #region - Constructors -

        /// <summary>
        /// A null model is replaced by new T(), which the new() constraint allows, so Model and
        /// UntypedModel are never null.
        /// </summary>
        protected ProfilDescriptionPhysiqueViewModel(T model, short idCategorie, bool forModel)
            : base(model ?? new T(), idCategorie, forModel)
        {
        }

        #endregion

        #region - Propriétés du modele -

        [UsedImplicitly]
        public T Model
        {
            // The cast cannot fail, because the only constructor stores a T.
            get { return (T) UntypedModel; }
        }

        #endregion
    }
}
