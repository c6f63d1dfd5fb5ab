/*
 * Edits one link from an author to another author for an editable grid, through IEditableObject
 * and IDataErrorInfo. The link is set either on the search tab, by checking an existing author in
 * AuteurPickerVM, or on the proposal tab, by filling in a new author in NewAuteurVM. BeginEdit
 * snapshots the model, CancelEdit restores it, and EndEdit writes the chosen author or form into
 * Model according to SelectedTabTag. Error validates the same tab choice: a missing or
 * self-referencing pick on the search tab, or incomplete data on the proposal tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurLienViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
    {
        public AuteurLien Model { get; private set; }
        public AuteurPickerViewModel AuteurPickerVM { get; private set; }
        public NewAuteurViewModel NewAuteurVM { get; private set; }
        public IList<IdLibelle<byte>> TypeLiaisonList { get; private set; }

        /// <summary>
        /// Id of the author that owns the link; Error uses it to refuse linking an author to
        /// itself.
        /// </summary>
        private int m_IdAuteur;

        /// <summary>
        /// Snapshot of Model taken by BeginEdit and cleared by CancelEdit or EndEdit.
        /// </summary>
        private AuteurLien m_BackupModel;

        /// <summary>
        /// Tag onglet Recherche auteur
        /// </summary>
        private const string SearchTabTag = "Search";

        /// <summary>
        /// Tag onglet Proposer un auteur
        /// </summary>
        private const string PropositionTabTag = "Proposition";

        /// <summary>
        /// Holds SearchTabTag or PropositionTabTag; EndEdit and Error branch on it, and any other
        /// value makes both do nothing.
        /// </summary>
        private string m_SelectedTabTag;
        /// <summary>
        /// Onglet sélectionné
        /// </summary>
        public string SelectedTabTag
        {
            get
            {
                return m_SelectedTabTag;
            }
            set
            {
                if (value != m_SelectedTabTag)
                {
                    m_SelectedTabTag = value;
                    OnPropertyChanged("SelectedTabTag");
                }
            }
        }


        /// <summary>
        /// Builds the editor for an existing link, or for an empty AuteurLien when model is null,
        /// and opens on the search tab.
        /// </summary>
        public AuteurLienViewModel(AuteurLien model, int idAuteur)
        {
            m_IdAuteur = idAuteur;
            TypeLiaisonList = InstanceData.Instance.Auteur.TypeLiaisonList;

            this.Model = model ?? new AuteurLien();

            this.EntiteReferenceAuteurLie = new EntiteReference(Constants.Global.TypeEntite.IdAuteur, Model.IdAuteurLie);

            // Shows the head label of the authority form, with an empty string passed as the
            // fallback.
            Forme = Model.FormeAutorite.IfNotNull(f => f.LibelleTete, "");

            // The third argument puts the picker in single-selection mode.
            AuteurPickerVM = new AuteurPickerViewModel(null, new SimpleMultiCategorieQueryViewModel(), true);
            AuteurPickerVM.List.OpenLink += OpenLinkCommand.PopupSynthese;
            NewAuteurVM = new NewAuteurViewModel();

            // The unknown category is filtered out of the categories offered for a new author.
            this.NewAuteurVM.CategorieList = InstanceData.Instance.Auteur.CategorieList.Where(idLibelle => idLibelle.Id != Constants.Auteur.Categorie.IdInconnu).ToList();
            
            SelectedTabTag = SearchTabTag;
        }

        /// <summary>
        /// Builds a proposal editor from a form: it has no linked reference yet and opens on the
        /// proposal tab.
        /// </summary>
        public AuteurLienViewModel(FormeBaseData forme, int idAuteur)
        {
            m_IdAuteur = idAuteur;

            TypeLiaisonList = InstanceData.Instance.Auteur.TypeLiaisonList;

            EntiteReferenceAuteurLie = null;

            AuteurPickerVM = new AuteurPickerViewModel(null, new SimpleMultiCategorieQueryViewModel(), true);
            AuteurPickerVM.List.OpenLink += OpenLinkCommand.PopupSynthese;
            NewAuteurVM = new NewAuteurViewModel(forme);
            NewAuteurVM.CategorieList = InstanceData.Instance.Auteur.CategorieList.Where(idLibelle => idLibelle.Id != Constants.Auteur.Categorie.IdInconnu).ToList();
            
            Model = new AuteurLien();
            // Model takes the same form object that NewAuteurVM edits.
            Model.FormeAutorite = NewAuteurVM.FormeViewModel.Model;
            Forme = Model.FormeAutorite.LibelleTete;

            SelectedTabTag = PropositionTabTag;
        }

        public Boolean IsProposition()
        {
            // True while Model has no Id, whichever tab the link was set from.
            return !Model.Id.HasValue;
        }


        public byte IdTypeLiaison
        {
            get
            {
                return Model.IdTypeLiaison;
            }
            set
            {
                if (value != Model.IdTypeLiaison)
                {
                    Model.IdTypeLiaison = value;
                    OnPropertyChanged("IdTypeLiaison");
                    // TypeLiaison is derived from IdTypeLiaison, so it is announced as changed as
                    // well.
                    OnPropertyChanged("TypeLiaison");
                }
            }
        }

        public string TypeLiaison
        {
            get { return InstanceData.Instance.Auteur.GetTypeLiaison(IdTypeLiaison); }
        }

        public byte IdSource
        {
            get { return Model.IdSource; }
            set
            {
                if (value != Model.IdSource)
                {
                    Model.IdSource = value;
                    OnPropertyChanged("IdSource");
                }
            }
        }

        private EntiteReference m_EntiteReferenceAuteurLie;
        public EntiteReference EntiteReferenceAuteurLie
        {
            get
            {
                return m_EntiteReferenceAuteurLie;
            }
            set
            {
                if (value != m_EntiteReferenceAuteurLie)
                {
                    m_EntiteReferenceAuteurLie = value;
                    OnPropertyChanged("EntiteReferenceAuteurLie");
                }
            }
        }

        public string Source
        {
            get
            {
                return InstanceData.Instance.Global.GetSource(IdSource);
            }
        }

        private string m_Forme;
        public String Forme
        {
            get
            {
                return m_Forme;
            }
            set
            {
                if (value != m_Forme)
                {
                    m_Forme = value;
                    OnPropertyChanged("Forme");
                }
            }
        }

        /// <summary>
        /// Delegates to NewAuteurVM to create the proposed author and return its reference.
        /// </summary>
        public EntiteReference CreateNow()
        {
            return NewAuteurVM.CreateNow();
        }

        public void BeginEdit()
        {
            m_BackupModel = new AuteurLien();
            // Model is copied into a new object, so later edits do not touch the snapshot.
            Model.CopyTo(m_BackupModel);

            NewAuteurVM.BeginEdit();
        }

        /// <summary>
        /// Expects a prior BeginEdit, because it copies from m_BackupModel.
        /// </summary>
        public void CancelEdit()
        {
            m_BackupModel.CopyTo(Model);

            // The reference is rebuilt from the restored IdAuteurLie, so the displayed link
            // matches the rolled-back model.
            this.EntiteReferenceAuteurLie = new EntiteReference(Constants.Global.TypeEntite.IdAuteur, Model.IdAuteurLie);

            NewAuteurVM.CancelEdit();

            m_BackupModel = null;
        }
        public void EndEdit()
        {
            NewAuteurVM.EndEdit();

            if (SelectedTabTag == SearchTabTag ) // recherche d'un auteur existant en base
            {
                // Each checked author overwrites the fields in turn, so with several checked the
                // last one wins; the picker here is single-selection.
                foreach (AuteurListData auteur in AuteurPickerVM.List.EnumerateChecked())
                {
                    // A link to an author picked from the database always takes the Welnolia
                    // source.
                    this.IdSource = Constants.Global.Source.Welnolia.GetId();
                    // The display form is the normalised text of the author's first authority
                    // form.
                    this.Forme = auteur.FormeAutorite[0].FormeNormee;
                    this.EntiteReferenceAuteurLie = auteur.EntiteReference;
                    this.Model.IdAuteurLie = auteur.EntiteReference.Id;
                }
            }
            else if (SelectedTabTag == PropositionTabTag) // proposition d'un nouvel auteur
            {
                // A proposal keeps the link with IdAuteurLie 0 and no reference; the new
                // author is created later through CreateNow.
                this.Model.FormeAutorite = NewAuteurVM.FormeViewModel.Model;
                this.Forme = NewAuteurVM.FormeViewModel.FormeNormee;
                this.EntiteReferenceAuteurLie = null;
                this.Model.IdAuteurLie = 0;
            }

            m_BackupModel = null;
        }

        /// <summary>
        /// An empty string means the row is valid; each message is appended as its own line.
        /// </summary>
        public string Error
        {
            get 
            {
                StringBuilder error = new StringBuilder();

                if (SelectedTabTag == SearchTabTag)
                {
                    if (AuteurPickerVM.List.EnumerateChecked().Count() == 0)
                    {
                        error.AppendLine("Sélectionnez un auteur");
                    }
                    else if (AuteurPickerVM.List.EnumerateChecked().First().EntiteReference.Id == m_IdAuteur)
                    {
                        error.AppendLine("Sélectionnez un autre auteur que lui même");
                    }
                }
                else if (SelectedTabTag == PropositionTabTag)
                {
                    // Any error reported by the new-author editor becomes one generic message.
                    if (!String.IsNullOrEmpty(NewAuteurVM.Error))
                    {
                        error.AppendLine("Complétez les données de l'auteur");
                    }
                }
                return error.ToString();
            }
        }

        public string this[string columnName]
        {
            get 
            {
                // No per-column errors are reported; validation goes only through Error.
                return null;
            }
        }
    }
}
